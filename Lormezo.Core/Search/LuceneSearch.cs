/*
 * Keeps a Lucene full-text index of a project's articles, references and attached files in an
 * "_index_" folder under the project's base directory, and answers searches against it. The
 * constructor subscribes to the project controller's add, change, rename and delete events, and
 * each handler queues a thread-pool work item. That work item takes the shared lock, opens an
 * IndexWriter, deletes, adds or replaces one document keyed by its "id" term, and disposes the
 * writer. CreateFullIndex builds all documents synchronously through a single writer when no index
 * exists yet. GetSearchResults parses the query, adds extension, type and date constraints, and
 * turns the hits into highlighted result items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;
using Lormezo.Core.Utilities;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using File=Lormezo.Core.Serialization.File;

namespace Lormezo.Core.Search
{
    /// <summary>
    /// An instance is tied to one FileProjectController: the index folder, the project data read
    /// while indexing and the event subscriptions all come from it, and SuspendIndexing and
    /// ResumeIndexing switch those subscriptions off and on.
    /// </summary>
    public class LuceneSearch
    {
        #region public events

        /// <summary>
        /// Raised with the display name of each item as its document is built; for queued work this
        /// happens on a thread-pool thread, so handlers run on that thread.
        /// </summary>
        public event EventHandler<ProgressReportStartedEventArgs> IndexingStarted;

        /// <summary>
        /// Raised after each single queued add of an article, reference or file, and once at the
        /// end of CreateFullIndex, where the per-item raises are suppressed.
        /// </summary>
        public event EventHandler IndexingFinished;
        #endregion

        #region private variables
        /// <summary>
        /// Taken from the controller's Project in the constructor and read only by CreateFullIndex
        /// for its list of articles.
        /// </summary>
        private DomainArticle domain;
        private FileProjectController projectController;
        /// <summary>
        /// Set while a single document is being added or deleted and exposed through IsBusy; it is
        /// a plain field written from pool threads.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Guards SuspendIndexing and ResumeIndexing so the handlers are never subscribed twice or
        /// removed twice.
        /// </summary>
        private bool isSuspending = false;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LuceneSearch));
        /// <summary>
        /// Monitor for every index write. Lucene allows one open IndexWriter per directory, so
        /// every method that opens a writer does so inside lock(lockvar). The change handlers take
        /// it again on the same thread through nested calls, which works because C# lock is
        /// reentrant.
        /// </summary>
        private object lockvar = "";
        /// <summary>
        /// UI culture captured on the calling thread and applied by AddReferenceIndex(object) on
        /// its pool thread; being static, it is shared by all instances and the latest capture
        /// wins.
        /// </summary>
        private static CultureInfo currentCulture = null;
        /// <summary>
        /// Wraps each tag in the stored "tags" field; tagRegex strips it again when tags are read
        /// back from a result.
        /// </summary>
        public const string TagSeparator = "xxx";
        /// <summary>
        /// The greedy (.*) captures everything between the first and the last separator found in
        /// one tag piece.
        /// </summary>
        private static readonly Regex tagRegex = new Regex(TagSeparator + "(.*)" + TagSeparator, RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// These type names are stored in the "type" field and mapped back by GetDocumentType; the
        /// stored value keeps this exact text while the indexed token is lowercased by the
        /// analyzer.
        /// </summary>
        private const string ArticleDocument = "Article";
        private const string FileDocument = "File";
        private const string ReferenceDocument = "Reference";
        #endregion

        #region public methods
        /// <summary>
        /// Subscribes at once, so the index follows project changes from construction on; a locked
        /// index found here is only logged, and UnlockIndex is what clears it on request.
        /// </summary>
        public LuceneSearch(FileProjectController projectController)
        {
            this.domain = projectController.Project;
            this.projectController = projectController;

            RegisterProjectControllerEvents();

            string indexPath = GetIndexPath();
            if (System.IO.Directory.Exists(indexPath))
            {
                if (IndexWriter.IsLocked(FSDirectory.Open(indexPath)))
                {
                    log.Error("Search index " + indexPath + " is locked!");
                }
            }
        }


        /// <summary>
        /// Ten subscriptions, mirrored one for one in UnregisterProjectControllerEvents; the two
        /// lists must stay in step or a suspend would leave a handler attached.
        /// </summary>
        private void RegisterProjectControllerEvents()
        {
            projectController.ArticleChanged += this.DomainController_ArticleChanged;
            projectController.ArticleRenamed += this.DomainController_ArticleRenamed;
            projectController.ArticleAdded += this.DomainController_TermAdded;
            projectController.ArticleDeleted += this.DomainController_TermDeleted;
            projectController.ReferenceAdded += this.projectController_ReferenceAdded;
            projectController.ReferenceChanged += this.projectController_ReferenceChanged;
            projectController.ReferenceDeleted += this.projectController_ReferenceDeleted;
            projectController.FileAdded += this.projectController_FileAdded;
            projectController.FileDeleted += this.projectController_FileDeleted;
            projectController.FileChanged += this.projectController_FileChanged;
        }

        private void UnregisterProjectControllerEvents()
        {
            projectController.ArticleChanged -= this.DomainController_ArticleChanged;
            projectController.ArticleRenamed -= this.DomainController_ArticleRenamed;
            projectController.ArticleAdded -= this.DomainController_TermAdded;
            projectController.ArticleDeleted -= this.DomainController_TermDeleted;
            projectController.ReferenceAdded -= this.projectController_ReferenceAdded;
            projectController.ReferenceChanged -= this.projectController_ReferenceChanged;
            projectController.ReferenceDeleted -= this.projectController_ReferenceDeleted;
            projectController.FileAdded -= this.projectController_FileAdded;
            projectController.FileDeleted -= this.projectController_FileDeleted;
            projectController.FileChanged -= this.projectController_FileChanged;
        }

        /// <summary>
        /// Events raised while suspended are neither queued nor replayed; ResumeIndexing only
        /// re-subscribes, so such changes reach the index only through a later event for the same
        /// item or a deleted and rebuilt index.
        /// </summary>
        public void SuspendIndexing()
        {
            if (!isSuspending)
            {
                log.Debug("SuspendIndexing");
                UnregisterProjectControllerEvents();
                isSuspending = true;
            }
        }

        public void ResumeIndexing()
        {
            if (isSuspending)
            {
                log.Debug("ResumeIndexing");
                RegisterProjectControllerEvents();
                isSuspending = false;
            }
        }

        /// <summary>
        /// The file and reference delete/add handlers pass the id to the string overloads, which
        /// only queue the work; the project lookup and the index write happen later on the pool
        /// thread.
        /// </summary>
        private void projectController_FileDeleted(object sender, FileEventArgs e)
        {
            this.DeleteFileIndex(e.Id);
        }

        private void projectController_FileAdded(object sender, FileEventArgs e)
        {
            this.AddFileIndex(e.Id);
        }

        private void projectController_ReferenceDeleted(object sender, ReferenceEventArgs e)
        {
            DeleteReferenceIndex(e.ReferenceId);
        }

        /// <summary>
        /// The old document is removed by id and a new one is added, both in one pool work item
        /// inside the index lock, so the removal always runs first. If the reference no longer
        /// exists, only the removal is done.
        /// </summary>
        private void projectController_ReferenceChanged(object sender, ReferenceEventArgs e)
        {
            Reference reference = projectController.ReferenceController.GetReferenceById(e.ReferenceId);
            // Captures the UI culture on the event thread before queuing, because
            // AddReferenceIndex(object), which runs inside the work item, applies currentCulture
            // to the pool thread.
            currentCulture = Application.CurrentCulture;
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (lockvar)
                {
                    // The object casts select the overloads that work on the current thread; the
                    // string and Reference overloads would each queue a separate work item, and
                    // the delete and add could then run in either order.
                    this.DeleteReferenceIndex((object)e.ReferenceId);
                    if(reference != null)
                        this.AddReferenceIndex((object)reference);
                }
            });
        }

        /// <summary>
        /// Deletes and re-adds by file id in one pool work item inside the index lock, so the
        /// stored name, dates and extracted content are taken fresh from disk.
        /// </summary>
        private void projectController_FileChanged(object sender, FileEventArgs e)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                lock (lockvar)
                {
                    // Same cast reason as for references; the file is looked up again by id inside
                    // AddFileIndex, so a file no longer in the project ends up with no document.
                    this.DeleteFileIndex((object)e.Id);
                    this.AddFileIndex((object)e.Id);
                }
            });
        }

        private void projectController_ReferenceAdded(object sender, ReferenceEventArgs e)
        {
            // The reference is resolved on the event thread; an unknown id gives null and no work
            // is queued.
            Reference reference = projectController.ReferenceController.GetReferenceById(e.ReferenceId);
            if (reference != null)
                this.AddReferenceIndex(reference);
        }

        /// <summary>
        /// Short-circuits to false when the index folder does not exist, so FSDirectory.Open is
        /// only called on an existing folder.
        /// </summary>
        public bool IsIndexLocked
        {
            get
            {
                string indexPath = GetIndexPath();
                return System.IO.Directory.Exists(indexPath) && IndexWriter.IsLocked(FSDirectory.Open(indexPath));
            }
        }

        /// <summary>
        /// Force-removes the index write lock without taking lockvar; any error is logged and not
        /// rethrown.
        /// </summary>
        public void UnlockIndex()
        {
            if (this.IsIndexLocked)
            {
                try
                {
                    string indexPath = GetIndexPath();
                    IndexWriter.Unlock(FSDirectory.Open(indexPath));
                }
                catch (Exception ex)
                {
                    log.Error("Exception in UnlockIndex", ex);
                }
            }
        }

        /// <summary>
        /// Clears the lock, then removes the folder and everything in it; failures are logged only,
        /// so the folder may remain afterwards, and lockvar is not taken.
        /// </summary>
        public void DeleteSearchIndex()
        {
            string indexPath = GetIndexPath();
            try
            {
                if (System.IO.Directory.Exists(indexPath))
                {
                    this.UnlockIndex();
                    System.IO.Directory.Delete(indexPath,true);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in DeleteSearchIndex:", ex);
            }
        }

        /// <summary>
        /// Runs on the caller's thread and blocks on lockvar until queued work releases it. A build
        /// happens only when no index exists, so on an intact index the call does nothing beyond
        /// ensuring the folder.
        /// </summary>
        public void CreateFullIndex()
        {
            string indexPath = GetIndexPath();
            if (!System.IO.Directory.Exists(indexPath))
            {
                System.IO.Directory.CreateDirectory(indexPath);
            }

            bool indexExists = false;
            try
            {
                // An exception here is treated as a corrupt index: the folder is removed and
                // recreated, indexExists stays false, and the full build below runs on the empty
                // folder.
                indexExists = DirectoryReader.IndexExists(FSDirectory.Open(indexPath));
            }
            catch (Exception ex)
            {
                // index was corrupt => delete it
                log.Error("Exception in CreateFullIndex:", ex);
                this.DeleteSearchIndex();
                System.IO.Directory.CreateDirectory(indexPath);
            }

            if (!indexExists)
            {
                log.Debug("Creating full index for " + indexPath);
                Stopwatch sw = new Stopwatch();
                sw.Start();
                try
                {
                    lock (lockvar)
                    {
                        // CREATE discards any existing segments, so the rebuild starts from
                        // nothing instead of adding duplicates of existing ids.
                        IndexWriter writer = OpenWriter(OpenMode.CREATE);

                        foreach (TermEntry termEntry in domain.Articles)
                        {
                            log.Debug("calling AddArticleIndex for " + termEntry.Title);
                            // Passing true suppresses each item's IndexingFinished so subscribers
                            // see one finish after all three loops, which run articles, then
                            // references, then files.
                            this.AddArticleIndex(writer, termEntry.Id, true);
                        }

                        foreach (Reference reference in this.projectController.ReferenceController.References)
                        {
                            log.Debug("calling AddReferenceIndex for " + reference.Id);
                            this.AddReferenceIndex(writer, reference, true);
                        }

                        foreach (File file in this.projectController.Project.Files)
                        {
                            log.Debug("calling AddFileIndex for " + file.Filename);
                            this.AddFileIndex(writer, file.Id, true);
                        }
                        // The finish event is raised before the merge and dispose, so the writing
                        // of the result happens after subscribers have been told.
                        this.OnIndexingFinished();
                        // Collapses all segments written during the build into one before the
                        // writer is disposed.
                        writer.ForceMerge(1);
                        writer.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Log(null, "Exception creating index: " + ex.Message);
                }
                sw.Stop();
                TimeSpan ts = sw.Elapsed;
                // Example: 65.237 seconds elapsed gives Hours 0, Minutes 1, Seconds 5 and 237 / 10
                // = 23, formatted as "00:01:05.23"; Hours is the hour component only, so whole
                // days are not shown.
                string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
                Log(null, "Creating index done. Elapsed time: " + elapsedTime);
            }
        }

        public void AddReferenceIndex(Reference reference)
        {

            // The comparison only skips a redundant assignment; afterwards currentCulture always
            // equals the caller's culture, and the queued work item picks it up.
            if (currentCulture != Application.CurrentCulture)
            {
                currentCulture = Application.CurrentCulture;
            }
            ThreadPool.QueueUserWorkItem(new WaitCallback(AddReferenceIndex), reference);
        }

        private void AddReferenceIndex(object reference)
        {
            if (currentCulture != null)
            {
                // Applies the captured culture to both CurrentCulture and CurrentUICulture of the
                // pool thread before the lock is taken, so culture-dependent work for this
                // reference uses the caller's culture.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = currentCulture;
            }
            IndexWriter writer;
            lock (lockvar)
            {
                try
                {
                    // CREATE_OR_APPEND creates the index on first use, so a single add works even
                    // before CreateFullIndex has run; every single-document add is followed by a
                    // full merge and a dispose.
                    writer = OpenWriter(OpenMode.CREATE_OR_APPEND);
                    AddReferenceIndex(writer, (Reference)reference);
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// Raises only when there is a subscriber, on whatever thread is doing the indexing.
        /// </summary>
        private void OnIndexingStarted(string title)
        {
            if (IndexingStarted != null)
                IndexingStarted(this, new ProgressReportStartedEventArgs { Title = title });
        }

        private void OnIndexingFinished()
        {
            if (IndexingFinished != null)
                IndexingFinished(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Builds one reference document and adds it to the given writer; the caller owns the
        /// writer and disposes it. Exceptions are logged and swallowed, so one failing reference
        /// does not stop a full build.
        /// </summary>
        private void AddReferenceIndex(IndexWriter writer, Reference reference, bool suspendFinishEvent = false)
        {
            try
            {
                log.Debug("start AddReferenceIndex for " + reference.Id);
                if (reference != null)
                {
                    isBusy = true;
                    OnIndexingStarted(reference.ShortTitle);

                    Document doc = new Document();
                    // NOT_ANALYZED keeps the exact id as one term, which the delete methods match
                    // with Term("id", id).
                    doc.Add(new Field("id", reference.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    doc.Add(new Field("url", string.Format("{0}{1}", Constants.REFERENCE_PROTOCOL, reference.Id), Field.Store.YES, Field.Index.NOT_ANALYZED));
                    // Analyzed, so the indexed token is the lowercased type name; type filters
                    // parsed through the same analyzer produce the same token.
                    doc.Add(new Field("type", ReferenceDocument, Field.Store.YES, Field.Index.ANALYZED));
                    // The fixed 14-digit form from DateToLuceneRangeString stays a single number
                    // token under StandardAnalyzer, so TermRangeQuery can compare it as text.
                    string modifyDateRange = DateToLuceneRangeString(reference.ModifyDate);
                    doc.Add(new Field("modifydate", modifyDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    // User fields are added only when present, so a result without them leaves the
                    // item's user properties unset.
                    if (!String.IsNullOrEmpty(reference.ModifyUser))
                    {
                        doc.Add(new Field("modifyuser", reference.ModifyUser, Field.Store.YES, Field.Index.ANALYZED));
                    }
                    string createDateRange = DateToLuceneRangeString(reference.CreateDate);
                    doc.Add(new Field("createdate", createDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    if (!String.IsNullOrEmpty(reference.CreateUser))
                    {
                        doc.Add(new Field("createuser", reference.CreateUser, Field.Store.YES, Field.Index.ANALYZED));
                    }
                    log.Debug(string.Format("Adding document for reference \"{0}\" ({1})", reference.Title, reference.Id));
                    Field titleField = new Field("title", reference.LongTitle, Field.Store.YES, Field.Index.ANALYZED);
                    // A boost of 5 weights title matches above body matches in the relevance score
                    // that the default sort uses.
                    titleField.Boost = 5;
                    doc.Add(titleField);
                    StringBuilder sb = new StringBuilder();
                    
                    // The search field joins the formatted reference string, the abstract and the
                    // notes with spaces, so one query covers all three; an empty abstract or empty
                    // notes are left out.
                    string refString = projectController.ReferenceController.GetReferenceString(reference.Id, false);
                    sb.Append(refString);
                    sb.Append(" ");
                    if (!string.IsNullOrEmpty(reference.Abstract))
                    {
                        sb.Append(reference.Abstract);
                        sb.Append(" ");
                    }
                    if (!string.IsNullOrEmpty(reference.Notes))
                    {
                        sb.Append(reference.Notes);
                    }
                    doc.Add(new Field("search", sb.ToString(), Field.Store.YES, Field.Index.ANALYZED));

                    AddTagsDocument(reference, doc);

                    writer.AddDocument(doc);
                    // Full builds pass true so only the single-item path raises IndexingFinished
                    // per document.
                    if (!suspendFinishEvent)
                    {
                        OnIndexingFinished();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception adding reference index.", ex);
            }
            isBusy = false;
            log.Debug("AddArticleIndex done");
        }

        /// <summary>
        /// Only queues the deletion; the call returns before the index changes.
        /// </summary>
        private void DeleteReferenceIndex(string referenceId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteReferenceIndex), referenceId);
        }

        private void DeleteReferenceIndex(object referenceId)
        {
            lock (lockvar)
            {
                try
                {
                    isBusy = true;
                    // APPEND opens only an existing index; with none, the open throws and the
                    // catch logs it at debug level with nothing deleted. Any document whose id
                    // term equals this id is removed, whatever its type.
                    IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                    deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", referenceId.ToString()));
                    deleter.Dispose();
                    isBusy = false;
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// Only queues the add; the file is resolved by id later on the pool thread.
        /// </summary>
        private void AddFileIndex(string fileId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(AddFileIndex), fileId);
        }

        private void AddFileIndex(object fileId)
        {
            IndexWriter writer;
            lock (lockvar)
            {
                try
                {
                    // Same writer lifecycle as the reference path, but no captured culture is
                    // applied to this thread.
                    writer = OpenWriter(OpenMode.CREATE_OR_APPEND);
                    this.AddFileIndex(writer, fileId.ToString());
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }
        
        /// <summary>
        /// Adds nothing when the id is unknown, when the project record says the file is missing,
        /// or when the resolved path is not on disk; each case only logs a warning.
        /// </summary>
        private void AddFileIndex(IndexWriter writer, string fileId, bool suspendFinishEvent = false)
        {
            File file = this.projectController.GetFileById(fileId);
            if (file == null)
            {
                log.Warn(string.Format("AddFileIndex - file with id {0} not found.", fileId));
            }

            if (file != null )
            {
                OnIndexingStarted(file.Filename);
            }

            if (file != null && !file.Exists)
            {
                log.Warn(string.Format("AddFileIndex - file {0} does not exist.", file.Filename));
            }

            if (file != null && file.Exists)
            {
                OnIndexingStarted(file.Filename);
                log.Debug("Parsing file: " + file.Filename);
                try
                {
                    // Resolves the project record to a full path, and FileInfo then checks the
                    // disk again independently of file.Exists.
                    string fileName = this.projectController.GetFullPathForFile(file);
                    FileInfo fileInfo = new FileInfo(fileName);
                    if (!fileInfo.Exists)
                    {
                        log.Warn(string.Format("AddFileIndex - file {0} does not exist (2).", fileInfo.FullName));
                        return;
                    }
                    Document doc = new Document();
                    doc.Add(new Field("id", fileId, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    // The url is the full path on disk, while articles and references use a
                    // protocol prefix followed by the id.
                    doc.Add(new Field("url", fileName, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    // title is NOT_ANALYZED, so the whole name is one term and single words of it
                    // would not match there; the name is therefore also indexed in the analyzed
                    // Filename field and put at the start of search, which GetSearchResults
                    // queries.
                    doc.Add(new Field("title", fileInfo.Name, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    doc.Add(new Field("Filename", fileInfo.Name, Field.Store.YES, Field.Index.ANALYZED));
                    // Stores the extension without its leading dot, for example ".pdf" becomes
                    // "pdf", and a name without extension stores "". The extension filter in
                    // GetSearchResults compares against this exact text.
                    doc.Add(new Field("extension", fileInfo.Extension.TrimStart('.'), Field.Store.YES, Field.Index.NOT_ANALYZED));
                    // sourcetype appears only on file documents; GetSearchResults maps it to
                    // SourceDocumentType.
                    doc.Add(new Field("sourcetype", FileDocument, Field.Store.YES, Field.Index.ANALYZED));
                    doc.Add(new Field("type", FileDocument, Field.Store.YES, Field.Index.ANALYZED));
                    // File dates come from the filesystem (last write and creation time) rather
                    // than from project metadata.
                    string modifyDateRange = DateToLuceneRangeString(fileInfo.LastWriteTime);
                    doc.Add(new Field("modifydate", modifyDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    string createDateRange = DateToLuceneRangeString(fileInfo.CreationTime);
                    doc.Add(new Field("createdate", createDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    StringBuilder sb = new StringBuilder();
                    sb.Append(fileInfo.Name);
                    sb.Append(" ");
                    // attachment
                    if (IFilter.DefaultParser.IsParseable(fileName))
                    {
                        // Text is extracted only when the parser accepts the path; otherwise only
                        // the file name is searchable, and debug logging shows at most the first
                        // 50 characters of the content.
                        string content = IFilter.DefaultParser.Extract(fileName);
                        if (!string.IsNullOrEmpty(content))
                        {
                            sb.Append(content);
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("Adding file content to index:s");
                                string debugString = content;
                                if (debugString.Length > 50)
                                    debugString = debugString.Substring(0, 50);
                                log.Debug(debugString);
                            }
                        }
                    }
                    else
                    {
                        log.Warn(string.Format("AddFileIndex - file {0} not parsable", file.Filename));
                    }
                    doc.Add(new Field("search", sb.ToString(), Field.Store.YES, Field.Index.ANALYZED));

                    AddTagsDocument(file, doc);

                    writer.AddDocument(doc);
                }
                catch (Exception ex)
                {
                    log.Error("Exception adding attachment" + file.Filename, ex);
                }
                // Sits after the catch, so the finish event is raised even when building the
                // document threw; the early return above skips it.
                if (!suspendFinishEvent)
                {
                    OnIndexingFinished();
                }
            }
        }

        private void DeleteFileIndex(string fileId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteFileIndex), fileId);
        }

        /// <summary>
        /// Same delete-by-id path as for references: an APPEND writer, exact id term, then dispose.
        /// </summary>
        private void DeleteFileIndex(object fileId)
        {
            lock (lockvar)
            {
                try
                {
                    isBusy = true;
                    IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                    deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", fileId.ToString()));
                    deleter.Dispose();
                    isBusy = false;
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// Builds the article document and adds it to the caller's writer. The article is looked up
        /// before the try, and an unknown id adds nothing and raises no events.
        /// </summary>
        private void AddArticleIndex(IndexWriter writer, string termId, bool suspendFinishEvent = false)
        {
            Article term = projectController.GetTermArticleById(termId);
            try
            {
                Log(term, "AddArticleIndex start");
                if (term != null)
                {
                    isBusy = true;
                    OnIndexingStarted(term.Title);
                    
                    Document doc = new Document();
                    doc.Add(new Field("id", term.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    // The url is the term protocol constant followed by the article id.
                    doc.Add(new Field("url", string.Format("{0}{1}", Constants.TERM_PROTOCOL, term.Id), Field.Store.YES, Field.Index.NOT_ANALYZED));
                    doc.Add(new Field("type", ArticleDocument, Field.Store.YES, Field.Index.ANALYZED));
                    string modifyDateRange = DateToLuceneRangeString(term.ModifyDate);
                    doc.Add(new Field("modifydate", modifyDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    doc.Add(new Field("modifyuser", term.ModifyUser, Field.Store.YES, Field.Index.ANALYZED));
                    string createDateRange = DateToLuceneRangeString(term.CreateDate);
                    doc.Add(new Field("createdate", createDateRange, Field.Store.YES, Field.Index.ANALYZED));
                    doc.Add(new Field("createuser", term.CreateUser, Field.Store.YES, Field.Index.ANALYZED));

                    // The exact title as one untokenized term; Tag searches sort on it, and of the
                    // three document kinds only articles add it.
                    doc.Add(new Field("sorttitle", term.Title, Field.Store.YES, Field.Index.NOT_ANALYZED));
                    log.Debug(string.Format("Adding document for article \"{0}\" ({1})", term.Title, term.Id));
                    Field titleField = new Field("title", term.Title, Field.Store.YES, Field.Index.ANALYZED);
                    titleField.Boost = 5;
                    doc.Add(titleField);
                    
                    string strippedTitle = null;
                    // HTML articles are read as text and stripped of markup; any other format is
                    // read as a DOCX package for its plain text.
                    string fullPath = this.projectController.GetArticleContentFullname(term);
                    if (term.Format == ArticleFormat.Html)
                    {
                        log.Debug("Getting HTML content for article");
                        string htmlString = Serializer.ReadAllText(fullPath);
                        strippedTitle = CheckNull(HtmlParser.GetInstance().GetTextFromHtml(htmlString));
                    }
                    else
                    {
                        log.Debug("Getting DOCX content for article");
                        strippedTitle = DocxPackage.GetPlainText(fullPath);
                        log.Debug("Done.");
                    }

                    // Guarantees a non-null value for the search field when the DOCX reader
                    // returns nothing.
                    if (strippedTitle==null)
                        strippedTitle = string.Empty;

                    if (log.IsDebugEnabled)
                    {
                        if (string.IsNullOrEmpty(strippedTitle))
                            log.Debug("No text found.");
                        else if (strippedTitle.Length > 30)
                            log.Debug("Parsed text: " + strippedTitle.Substring(0, 30));
                        else
                            log.Debug("Parsed text: " + strippedTitle);
                    }

                    // Holds only the article's body text; the title is indexed separately above
                    // with its boost.
                    doc.Add(new Field("search", strippedTitle, Field.Store.YES, Field.Index.ANALYZED));
                    
                    AddTagsDocument(term, doc);

                    writer.AddDocument(doc);
                    if (!suspendFinishEvent)
                    {
                        OnIndexingFinished();
                    }
                }
                
            }
            catch (Exception ex)
            {
                log.Error("Exception adding article index.", ex);
            }
            isBusy = false;
            log.Debug("AddArticleIndex done");
        }

        /// <summary>
        /// Adds nothing when the container has no tags, so such documents have neither a tags nor a
        /// searchtags field.
        /// </summary>
        private static void AddTagsDocument(ITagContainer container, Document doc)
        {
            if (container.Tags != null && container.Tags.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder sbSearchTags = new StringBuilder();
                bool first = true;
                foreach (string tag in container.Tags)
                {
                    if (!first)
                        sb.Append("|");
                    else
                        first = false;
                    // Example: tags "a" and "b c" give tags = "xxxaxxx|xxxb cxxx" and searchtags =
                    // "a b c"; searchtags is what the default search fields query.
                    sb.Append(string.Format("{0}{1}{0}", TagSeparator, tag));
                    sbSearchTags.Append(tag);
                    sbSearchTags.Append(" ");
                }
                
                log.Debug("Adding tags: " + sb.ToString());
                doc.Add(new Field("tags", sb.ToString().Trim(), Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field("searchtags", sbSearchTags.ToString().Trim(), Field.Store.YES, Field.Index.ANALYZED));
            }
        }
        
        /// <summary>
        /// Fixed width, year first and invariant digits make lexical order equal chronological
        /// order, which the inclusive TermRangeQuery in GetSearchResults needs; fractions of a
        /// second are dropped.
        /// </summary>
        private static string DateToLuceneRangeString(DateTime date)
        {
            return date.ToString(@"yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// An 8-character value is read as a date at midnight and anything else as the 14-digit
        /// form; an empty value or any parse failure yields DateTime.MinValue.
        /// </summary>
        public static DateTime LuceneRangeStringToDate(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    if (text.Length == 8)
                        return DateTime.ParseExact(text, @"yyyyMMdd", CultureInfo.InvariantCulture);
                    else
                        return DateTime.ParseExact(text, @"yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    // couldn't convert
                }
            }
            return DateTime.MinValue;
        }

        private void Log(Article article, string message)
        {
        }

        private string GetIndexPath()
        {
            // The index lives in an "_index_" subfolder of the project's BaseDirectory property.
            return Path.Combine(projectController.Properties["BaseDirectory"].ToString(), "_index_");
        }

        /// <summary>
        /// The empty stop-word set keeps every word, so common words are indexed and searchable.
        /// GetSearchResults builds the same analyzer, and the two must match so that query tokens
        /// equal indexed tokens.
        /// </summary>
        private IndexWriter OpenWriter(OpenMode mode)
        {
            Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48, Lucene.Net.Analysis.Util.CharArraySet.EMPTY_SET);
            return new IndexWriter(FSDirectory.Open(GetIndexPath()), new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = mode });
        }
        /// <summary>
        /// A null or empty query string returns an empty list with count 0. On an exception the
        /// items collected so far are returned with the count set before it, and count is the total
        /// number of hits, not the number of items.
        /// </summary>
        public SearchResult GetSearchResults(SearchQuery searchQuery)
        {
            Lucene.Net.Search.BooleanQuery query;
            int count = 0;
            var results = new List<SearchResultItem>();
            try
            {
                // A new reader is opened per search, so it sees the last committed index; work
                // still queued is not visible yet.
                IndexSearcher searcher = new IndexSearcher(DirectoryReader.Open(FSDirectory.Open(GetIndexPath())));
                Lucene.Net.Analysis.Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48, Lucene.Net.Analysis.Util.CharArraySet.EMPTY_SET);

                if (searchQuery.QueryString != null && searchQuery.QueryString != string.Empty)
                {
                    string[] unscapedFields;

                    IndexReader qreader = searcher.IndexReader;

                    query = new Lucene.Net.Search.BooleanQuery();

                    // All, Article and Reference search title, search and searchtags; Tag searches
                    // only tags; any other type, such as File, searches only the search field.
                    if (searchQuery.DocumentType == DocumentType.All || searchQuery.DocumentType == DocumentType.Article || searchQuery.DocumentType == DocumentType.Reference)
                    {
                        unscapedFields = new string[] { "title", "search", "searchtags" };
                        Lucene.Net.QueryParsers.Classic.MultiFieldQueryParser queryParser = new MultiFieldQueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, unscapedFields, analyzer);
                        queryParser.AllowLeadingWildcard = searchQuery.AllowLeadingWildcards;
                        Lucene.Net.Search.Query q_searchString = queryParser.Parse(searchQuery.QueryString);
                        // Rewriting against the reader expands wildcard and prefix terms into the
                        // concrete terms present in the index.
                        q_searchString = q_searchString.Rewrite(qreader);
                        query.Add(q_searchString, Occur.MUST);
                    }
                    else if (searchQuery.DocumentType == DocumentType.Tag)
                    {
                        // The Tag branch leaves AllowLeadingWildcard at the parser's default
                        // instead of taking it from the query.
                        Lucene.Net.QueryParsers.Classic.QueryParser queryParser = new Lucene.Net.QueryParsers.Classic.QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, "tags", analyzer);
                        Lucene.Net.Search.Query q_searchString = queryParser.Parse(searchQuery.QueryString);
                        q_searchString = q_searchString.Rewrite(qreader);
                        query.Add(q_searchString, Occur.MUST);
                    }
                    else
                    {
                        Lucene.Net.QueryParsers.Classic.QueryParser queryParser = new Lucene.Net.QueryParsers.Classic.QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, "search", analyzer);
                        queryParser.AllowLeadingWildcard = searchQuery.AllowLeadingWildcards;
                        Lucene.Net.Search.Query q_searchString = queryParser.Parse(searchQuery.QueryString);
                        q_searchString = q_searchString.Rewrite(qreader);
                        query.Add(q_searchString, Occur.MUST);
                    }

                    if (searchQuery.FileExtension != null)
                    {
                        // A TermQuery is not analyzed, so the value is compared with the stored
                        // extension text exactly as given.
                        Lucene.Net.Search.TermQuery fileExtQuery = new Lucene.Net.Search.TermQuery(new Lucene.Net.Index.Term("extension", searchQuery.FileExtension));
                        query.Add(fileExtQuery, Occur.MUST);
                    }

                    // apply search filter: filter for articles/file/all
                    Lucene.Net.Search.QueryWrapperFilter queryFilter = null;
                    // Applied as a filter, so it restricts which documents match without changing
                    // their scores. The type text is parsed through the same analyzer, so "File"
                    // becomes the lowercase token indexed for file documents.
                    if (searchQuery.DocumentType != DocumentType.All && searchQuery.DocumentType != DocumentType.Tag)
                    {
                        string filterString = ArticleDocument;
                        if (searchQuery.DocumentType == DocumentType.File)
                        {
                            filterString = FileDocument;
                        }
                        QueryParser typeparser = new Lucene.Net.QueryParsers.Classic.QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, "type", analyzer);
                        queryFilter = new QueryWrapperFilter(typeparser.Parse(filterString));
                    }

                    // apply range filter
                    if (searchQuery.DateFilter != DateFilter.None)
                    {
                        // The date filter targets modifydate unless the query asks for the
                        // creation date.
                        string luceneField = "modifydate";
                        if (searchQuery.DateFilter == DateFilter.CreateDate)
                        {
                            luceneField = "createdate";
                        }
                        // Both ends start at the current time, so a DateTimeRange not handled
                        // below leaves a window of about one second.
                        DateTime fromDate = DateTime.Now;
                        DateTime toDate = DateTime.Now;
                        if (searchQuery.DateTimeRange == DateTimeRange.Today)
                        {
                            fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month , DateTime.Now.Day,  0, 0, 0);
                            // Today runs from midnight to 23:59:59; stored stamps are whole
                            // seconds, so anything in the last second formats to 235959 and is
                            // still included.
                            toDate = fromDate.AddDays(1).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.Yesterday)
                        {
                            fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month , DateTime.Now.Day,  0, 0, 0).AddDays(-1);
                            toDate = fromDate.AddDays(1).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.ThisWeek)
                        {
                            fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month , DateTime.Now.Day,  0, 0, 0);
                            // Steps back one day at a time to Monday: a Wednesday takes two steps,
                            // a Monday none, and the range then covers Monday 00:00:00 to Sunday
                            // 23:59:59.
                            while(fromDate.DayOfWeek != DayOfWeek.Monday)
                                fromDate = fromDate.AddDays(-1);
                            toDate = fromDate.AddDays(7).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.LastWeek)
                        {
                            // Goes back seven days first, then to Monday: from a Wednesday that
                            // reaches the previous Wednesday and then two more steps to the Monday
                            // of the previous week.
                            fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0).AddDays(-7);
                            while (fromDate.DayOfWeek != DayOfWeek.Monday)
                                fromDate = fromDate.AddDays(-1);
                            toDate = fromDate.AddDays(7).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.ThisMonth)
                        {
                            fromDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1,0,0,0);
                            // Adding one month to the first and subtracting a second yields the
                            // last second of the month whatever its length.
                            toDate = fromDate.AddMonths(1).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.LastMonth)
                        {
                            // AddMonths(-1) rolls January back to December of the previous year.
                            fromDate = (new DateTime(DateTime.Now.Year,DateTime.Now.Month,1,0,0,0)).AddMonths(-1);
                            toDate = fromDate.AddMonths(1).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.ThisYear)
                        {
                            fromDate = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
                            toDate = fromDate.AddYears(1).AddSeconds(-1);
                        }
                        else if (searchQuery.DateTimeRange == DateTimeRange.LastYear)
                        {
                            fromDate = new DateTime(DateTime.Now.Year - 1, 1, 1, 0, 0, 0);
                            toDate = fromDate.AddYears(1).AddSeconds(-1);
                        }

                        Lucene.Net.Index.Term fromDateTerm = new Lucene.Net.Index.Term(luceneField, DateToLuceneRangeString( fromDate));
                        Lucene.Net.Index.Term toDateTerm = new Lucene.Net.Index.Term(luceneField, DateToLuceneRangeString(toDate));
                        // Both bounds are inclusive; the terms only serve to turn the formatted
                        // strings into bytes.
                        TermRangeQuery rangeQuery = new TermRangeQuery(luceneField, fromDateTerm.Bytes, toDateTerm.Bytes, true, true);
                        query.Add(rangeQuery, Occur.MUST);
                    }

                    // Rewrite query to avoid "number of terms exceed boolean query limit" exception
                    // This (also) happens with DateTimeRange queries
                    Lucene.Net.Search.Query query2 = query.Rewrite(qreader);
                    Lucene.Net.Search.TopDocs hits = null;

                    // The default Sort orders by relevance; Tag searches instead sort by sorttitle
                    // as a string.
                    Lucene.Net.Search.Sort sortCriterion = new Sort();                    
                    if (searchQuery.DocumentType == DocumentType.Tag)
                    {
                        sortCriterion = new Sort(new SortField("sorttitle", SortFieldType.STRING));
                    }

                    if (sortCriterion != null)
                        hits = searcher.Search(query2, queryFilter, searchQuery.Last , sortCriterion); 
                    else if (queryFilter != null)
                    {
                        hits = searcher.Search(query2, queryFilter, searchQuery.Last, sortCriterion);
                    }
                    else
                    {
                        hits = searcher.Search(query2, searchQuery.Last);
                    }

                    // Clamping Last to the total keeps the loop within ScoreDocs. Example: First
                    // 0, Last 20 and 7 hits make Last 7, and items 0 to 6 are read; the caller's
                    // SearchQuery is changed by this.
                    count = hits.TotalHits;
                    if (searchQuery.Last > count)
                    {
                        searchQuery.Last = count;
                    }

                    // Scoring with the rewritten query lets expanded wildcard terms be
                    // highlighted; the default SimpleHTMLFormatter marks matches with HTML bold
                    // tags.
                    Highlighter highlighter = new Highlighter(new SimpleHTMLFormatter(), new QueryScorer(query2));

                    var hitsDocs = hits.ScoreDocs;
                    for (int i = searchQuery.First; i < searchQuery.Last; i++)
                    {
                        Lucene.Net.Search.ScoreDoc result = hitsDocs[i];
                        Document doc = searcher.Doc(result.Doc);
                        string context = doc.Get("search");
                        if (string.IsNullOrEmpty(context))
                        {
                            // An empty body becomes "-" so the highlighter and the result item
                            // always get some text.
                            context = "-";
                        }
                        string title = doc.Get("title");

                        // highlight matches
                        Lucene.Net.Analysis.TokenStream tokenStream = analyzer.GetTokenStream("search", new StringReader(context));
                        try
                        {
                            // Keeps at most three best fragments joined by "..."; if highlighting
                            // throws, the unhighlighted body text is kept.
                            context = highlighter.GetBestFragments(tokenStream, context, 3, "...");
                            tokenStream = analyzer.GetTokenStream("title", new StringReader(title));
                        }
                        catch (Exception)
                        {
                        }

                        // CheckNull turns missing stored fields into empty strings for the
                        // constructor.
                        SearchResultItem item = new SearchResultItem(CheckNull(doc.Get("id")),
                            CheckNull(doc.Get("url")), CheckNull(title), CheckNull(context));

                        // Only file documents store Filename, so only they get Filename and
                        // Extension on the item.
                        if (doc.Get("Filename") != null)
                        {
                            item.Filename = doc.Get("Filename");
                            item.Extension = doc.Get("extension");
                        }
                        if (doc.Get("modifydate") != null)
                        {
                            item.ModifyDate = LuceneRangeStringToDate(doc.Get("modifydate"));
                        }
                        if (doc.Get("modifyuser") != null)
                        {
                            item.ModifyUser = doc.Get("modifyuser");
                        }
                        if (doc.Get("createdate") != null)
                        {
                            item.CreateDate = LuceneRangeStringToDate(doc.Get("createdate"));
                        }
                        if (doc.Get("createuser") != null)
                        {
                            item.CreateUser = doc.Get("createuser");
                        }
                        if (doc.Get("tags") != null)
                        {
                            // Pieces are trimmed and surrounding braces removed, then rejoined
                            // with "|"; the TagSeparator wrapping stays and is removed by
                            // GetTagsForSearchResultItem.
                            string[] tags = doc.Get("tags").Split('|');
                            StringBuilder sb = new StringBuilder();
                            bool first = true;
                            foreach (string tag in tags)
                            {
                                if (!first)
                                    sb.Append("|");
                                else
                                    first = false;
                                string currentTag = tag.Trim();

                                if (currentTag.StartsWith("{") && currentTag.EndsWith("}"))
                                    currentTag = currentTag.Substring(1, currentTag.Length - 2);

                                sb.Append(currentTag);
                            }
                            item.Tags = sb.ToString();
                        }
                        if (doc.Get("type") != null)
                        {
                            item.DocumentType = GetDocumentType(doc.Get("type"));
                        }
                        if (doc.Get("sourcetype") != null)
                        {
                            item.SourceDocumentType = GetDocumentType(doc.Get("sourcetype"));
                        }
                        results.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                log.Error("Exception in GetSearchResults:", e);
            }
            return new SearchResult(results, count);
        }

        /// <summary>
        /// Works on the stored original text, not the lowercased token, so the constants match
        /// exactly; any other text gives DocumentType.None.
        /// </summary>
        private DocumentType GetDocumentType(string typeString)
        {
            switch (typeString)
            {
                case ArticleDocument :
                    return DocumentType.Article;

                case FileDocument :
                    return DocumentType.File;

                case ReferenceDocument :
                    return DocumentType.Reference;

                default :
                    return DocumentType.None;
            }
        }

        /// <summary>
        /// An iterator, so splitting runs only when the result is enumerated. Example:
        /// "xxxaxxx|xxxb cxxx" yields "a" and "b c"; a piece without the wrapping is returned
        /// trimmed but otherwise unchanged.
        /// </summary>
        public static IEnumerable<string> GetTagsForSearchResultItem(SearchResultItem resultItem)
        {
            string[] tags = resultItem.Tags.Split('|');
            foreach (string tag in tags)
            {
                string currentTag = tag.Trim();
                Match match = tagRegex.Match(currentTag);
                if (match.Success && match.Groups.Count > 1)
                    currentTag = match.Groups[1].Value;
                yield return currentTag;
            }
        }

        /// <summary>
        /// Null becomes an empty string; anything else is its ToString().
        /// </summary>
        private static string CheckNull(object o)
        {
            if (o == null)
            {
                return string.Empty;
            }
            else
            {
                return o.ToString();
            }
        }

        /// <summary>
        /// Only queues the deletion; it runs later on a pool thread under lockvar.
        /// </summary>
        public void DeleteArticleIndex(string termId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteArticleIndex), termId);
        }

        private void DeleteArticleIndex(object termId)
        {
            lock (lockvar)
            {
                try
                {
                    isBusy = true;
                    IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                    deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", termId.ToString()));
                    deleter.Dispose();
                    isBusy = false;
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        public void UpdateArticleIndex(string termId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateArticleIndex), termId);
        }

        /// <summary>
        /// The delete and the re-add run under one lock, so no other index work can run between
        /// them and leave the article missing or duplicated.
        /// </summary>
        private void UpdateArticleIndex(object termId)
        {
            Log(null, "UpdateArticleIndex for " + termId + ". Waiting for lock.");
            lock (lockvar)
            {
                Log(null, "UpdateArticleIndex for " + termId + ". Got lock...");
                string indexPath = GetIndexPath();

                bool indexExists = Lucene.Net.Index.DirectoryReader.IndexExists(FSDirectory.Open(indexPath));
                bool isLocked = Lucene.Net.Index.IndexWriter.IsLocked(FSDirectory.Open(indexPath));
                
                try
                {
                    // The delete writer is disposed before the add writer opens, since only one
                    // writer may hold the index. Both steps share one try, so an exception while
                    // deleting also skips the re-add.
                    IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                    deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", termId.ToString()));
                    deleter.Dispose();
                    IndexWriter writer = OpenWriter(OpenMode.CREATE_OR_APPEND);
                    this.AddArticleIndex(writer, termId.ToString());
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
            Log(null, "UpdateArticleIndex for " + termId + " done.");
        }

        /// <summary>
        /// Only queues the add; the article is looked up by id on the pool thread.
        /// </summary>
        public void AddArticleIndex(string termId)
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(AddArticleIndex), termId);
        }

        private void AddArticleIndex(object termId)
        {
            IndexWriter writer;
            lock (lockvar)
            {
                try
                {
                    // Same writer lifecycle as the other single adds: open or create, add one
                    // document, merge to one segment, dispose.
                    writer = OpenWriter(OpenMode.CREATE_OR_APPEND);
                    this.AddArticleIndex(writer, termId.ToString());
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// A change and a rename both replace the whole document, since the title, sorttitle and
        /// body are all rebuilt from the article.
        /// </summary>
        private void DomainController_ArticleChanged(object sender, ArticleChangedEventArgs args)
        {
            this.UpdateArticleIndex(args.Id);
        }

        private void DomainController_ArticleRenamed(object sender, ArticleRenamedEventArgs args)
        {
            this.UpdateArticleIndex(args.Id);
        }

        /// <summary>
        /// Added and deleted articles use the queued add and delete paths directly.
        /// </summary>
        private void DomainController_TermAdded(object sender, ArticleEventArgs args)
        {
            this.AddArticleIndex(args.Id);
        }

        private void DomainController_TermDeleted(object sender, ArticleEventArgs args)
        {
            this.DeleteArticleIndex(args.Id);
        }

        #endregion

        #region properties
        /// <summary>
        /// The setter lets callers overwrite the flag, which indexing work also sets from pool
        /// threads.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; }
        }
        #endregion
    }
}

/*
 * Keeps a Lucene full-text index in an "_index_" folder under the domain's base directory and
 * answers searches against it. Each term article and the domain article get one document built
 * from their HTML page, plus one document per parseable attachment. All of these documents carry
 * the owning article's id, so deleting by that id removes the page and its attachments together.
 * Controller events queue thread-pool work that deletes and re-adds documents by id, one job at a
 * time under lockvar. GetSearchResults parses a query over the title and search fields and returns
 * SearchResult objects with highlighted fragments, using the same stop-word analyzer as indexing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Search;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Store;
using System.IO;
using Lormezo.Core.Utilities.IFilter;


namespace Lormezo.Core.Utilities
{
    /// <summary>
    /// Summary description for LuceneSearch.
    /// </summary>
    public class LuceneSearch
    {
        /// <summary>
        /// Passed as a CharArraySet with ignoreCase true, so "Der" is dropped as well as "der".
        /// Indexing and querying both build their analyzer from this list, so query words are
        /// filtered the same way as the stored text.
        /// </summary>
        private static readonly string[] GERMAN_STOP_WORDS = { "einer", "eine", "eines", "einem", "einen", "der", "die", "das", "dass", "daß", "du", "er", "sie", "es", "was", "wer", "wie", "wir", "und", "oder", "ohne", "mit", "am", "im", "in", "aus", "auf", "ist", "sein", "war", "wird", "ihr", "ihre", "ihres", "als", "für", "von", "dich", "dir", "mich", "mir", "mein", "kein", "durch", "wegen" };

        private DomainArticle _domain;
        private DomainController _domainController;

        /// <summary>
        /// Serialises all background index work of this instance, so a writer deleting and a writer
        /// adding never overlap.
        /// </summary>
        private object lockvar = "";

        public LuceneSearch(DomainController domainController)
        {
            // The domain is read once here, and every later domain reindex uses this captured
            // reference.
            _domain = domainController.Domain;
            _domainController = domainController;
            _domainController.ArticleChanged += new DomainController.ArticleEventHandler(DomainController_ArticleChanged);
            _domainController.ArticleRenamed += new DomainController.ArticleEventHandler(DomainController_ArticleRenamed);
            _domainController.TermAdded += new DomainController.ArticleEventHandler(DomainController_TermAdded);
            _domainController.TermDeleted += new DomainController.ArticleEventHandler(DomainController_TermDeleted);
        }



        /// <summary>
        /// Builds the index only when none exists at the index path; an existing index is kept as
        /// is. OpenMode.CREATE starts a new, empty index.
        /// </summary>
        public void CreateFullIndex()
        {
            // An index that already exists is left untouched, even if articles changed since it
            // was built; keeping it current is left to the event handlers.
            if (!DirectoryReader.IndexExists(FSDirectory.Open(GetIndexPath())))
            {
                IndexWriter writer = OpenWriter(OpenMode.CREATE);

                // index domain
                AddDomainIndex(writer, _domain);

                // index terms
                TermEntry[] terms = _domain.Terms.ToArray() as TermEntry[];
                foreach (TermEntry entry in terms)
                {
                    AddTermIndex(writer, entry.Id);
                }

                // Merges everything into one segment before Dispose commits the changes and
                // releases the index write lock.
                writer.ForceMerge(1);
                writer.Dispose();
            }
        }

        /// <summary>
        /// Adds nothing when the controller has no term with this id. Otherwise it adds the page
        /// document first and then one document per attachment, all with the same id.
        /// </summary>
        private void AddTermIndex(IndexWriter writer, string termId)
        {
            TermArticle term = _domainController.GetTermArticleById(termId);

            if (term != null)
            {
                Document doc = new Document();
                // The id is not analyzed, so it is stored as one exact token; this is what lets
                // DeleteDocuments(new Term("id", ...)) remove exactly this article's documents.
                doc.Add(new Field("id", term.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                doc.Add(new Field("url", Constants.TERM_PROTOCOL + term.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                Field titleField = new Field("title", term.Title, Field.Store.YES, Field.Index.ANALYZED);
                // Title matches on the page document weigh five times as much; attachment
                // documents get their title without this boost.
                titleField.Boost = 5.0f;
                doc.Add(titleField);

                string filename = Path.Combine(_domainController.BaseDirectory, term.Id + ".html");
                // CheckNull turns a missing page text into an empty string, so the field always
                // has a value.
                string text = CheckNull(HtmlParser.GetInstance().GetTextFromFile(filename));
                doc.Add(new Field("search", text, Field.Store.YES, Field.Index.ANALYZED));

                writer.AddDocument(doc);

                // index attachments
                if (term.Attachments != null && term.Attachments.Count > 0)
                {
                    foreach (string s in term.Attachments)
                    {
                        // Each attachment is handled inside its own try, so a file that fails to
                        // extract is skipped and the remaining attachments are still indexed.
                        string f = _domainController.GetAttachmentFilename(term, s);
                        try
                        {
                            if (System.IO.File.Exists(f) && DefaultParser.IsParseable(f))
                            {
                                FileInfo fi = new FileInfo(f);
                                text = DefaultParser.Extract(f);
                                if (text != null && text != string.Empty)
                                {
                                    doc = new Document();
                                    doc.Add(new Field("id", term.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                    doc.Add(new Field("url", "file:///" + fi.FullName, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                    doc.Add(new Field("title", term.Title, Field.Store.YES, Field.Index.ANALYZED));
                                    doc.Add(new Field("filename", fi.Name, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                    // Drops the leading dot, so ".pdf" becomes "pdf". A file
                                    // without an extension stores "".
                                    doc.Add(new Field("extension", fi.Extension.TrimStart('.'), Field.Store.YES, Field.Index.NOT_ANALYZED));
                                    doc.Add(
                                        new Field("search", text, Field.Store.YES, Field.Index.ANALYZED));
                                    writer.AddDocument(doc);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // ignore it
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the same kind of documents as AddTermIndex, but from the base directory's
        /// index.html and with the domain protocol url.
        /// </summary>
        private void AddDomainIndex(IndexWriter writer, DomainArticle domain)
        {
            Document doc = new Document();
            doc.Add(new Field("id", domain.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
            doc.Add(new Field("url", Constants.DOMAIN_PROTOCOL + domain.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
            Field titleField = new Field("title", domain.Title, Field.Store.YES, Field.Index.ANALYZED);
            titleField.Boost = 5.0f;
            doc.Add(titleField);

            string filename = Path.Combine(_domainController.BaseDirectory, "index.html");
            string text = CheckNull(HtmlParser.GetInstance().GetTextFromFile(filename));
            doc.Add(new Field("search", text, Field.Store.YES, Field.Index.ANALYZED));

            writer.AddDocument(doc);

            // index attachments
            if (domain.Attachments != null && domain.Attachments.Count > 0)
            {
                foreach (string s in domain.Attachments)
                {
                    string f = _domainController.GetAttachmentFilename(domain, s);
                    try
                    {
                        if (System.IO.File.Exists(f) && DefaultParser.IsParseable(f))
                        {
                            FileInfo fi = new FileInfo(f);
                            text = DefaultParser.Extract(f);
                            if (text != null && text != string.Empty)
                            {
                                doc = new Document();
                                doc.Add(new Field("id", domain.Id, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                doc.Add(new Field("url", "file:///" + fi.FullName, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                doc.Add(new Field("title", domain.Title, Field.Store.YES, Field.Index.ANALYZED));
                                doc.Add(new Field("filename", fi.Name, Field.Store.YES, Field.Index.NOT_ANALYZED));
                                doc.Add(new Field("extension", fi.Extension.TrimStart('.'), Field.Store.YES, Field.Index.NOT_ANALYZED));
                                doc.Add(
                                    new Field("search", text, Field.Store.YES, Field.Index.ANALYZED));
                                writer.AddDocument(doc);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // ignore it
                    }
                }
            }
        }

        /// <summary>
        /// Creating the index, searching it and every writer all use this one folder.
        /// </summary>
        private string GetIndexPath()
        {
            return Path.Combine(_domainController.BaseDirectory, "_index_");
        }

        /// <summary>
        /// A new analyzer is built for each writer. OpenMode.APPEND needs an index to exist
        /// already, so the update, add and delete work depends on CreateFullIndex having created
        /// it.
        /// </summary>
        private IndexWriter OpenWriter(OpenMode mode)
        {
            Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48, new Lucene.Net.Analysis.Util.CharArraySet(Lucene.Net.Util.LuceneVersion.LUCENE_48, GERMAN_STOP_WORDS, true));
            return new IndexWriter(FSDirectory.Open(GetIndexPath()), new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = mode });
        }

        /// <summary>
        /// Returns an empty list when the query is null or empty and whenever anything fails, such
        /// as a missing index or a query that does not parse. For example, the query "Vertrag" is
        /// searched in both title and search.
        /// </summary>
        public ArrayList GetSearchResults(string queryString)
        {
            ArrayList result = new ArrayList();
            try
            {
                IndexSearcher searcher = new IndexSearcher(DirectoryReader.Open(FSDirectory.Open(GetIndexPath())));
                Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48, new Lucene.Net.Analysis.Util.CharArraySet(Lucene.Net.Util.LuceneVersion.LUCENE_48, GERMAN_STOP_WORDS, true));
                if (queryString != null && queryString != string.Empty)
                {
                    IndexReader indexReader = searcher.IndexReader;
                    string[] s = { "title", "search" };
                    MultiFieldQueryParser parser = new MultiFieldQueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, s, analyzer);
                    // Wildcard and prefix queries are expanded into boolean queries over the terms
                    // that actually occur. After Rewrite against the reader, the QueryScorer sees
                    // concrete terms it can highlight.
                    parser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                    Query query = parser.Parse(queryString);
                    query = query.Rewrite(indexReader);
                    
                    // Asking for int.MaxValue hits returns every match, ordered by score.
                    TopDocs hits = searcher.Search(query, int.MaxValue);

                    Highlighter highlighter =
                    new Highlighter(new SimpleHTMLFormatter(), new QueryScorer(query));

                    // The stored search text of each hit is analyzed again so the highlighter can
                    // find the query terms in it. The text keeps up to 3 best fragments joined by
                    // "...", and the title keeps its single best fragment.
                    for (int i = 0; i < hits.ScoreDocs.Length; i++)
                    {
                        Document doc = searcher.Doc(hits.ScoreDocs[i].Doc);
                        string text = doc.Get("search");
                        string title = doc.Get("title");
                        TokenStream stream = analyzer.GetTokenStream("search", new StringReader(text));
                        try
                        {
                            text = highlighter.GetBestFragments(stream, text, 3, "...");
                            stream = analyzer.GetTokenStream("title", new StringReader(title));
                            title = highlighter.GetBestFragments(stream, title, 1, "");
                        }
                        catch (Exception)
                        {
                            // ignore it
                        }
                        // If the title contains no query term, highlighting yields an empty
                        // string, so the plain stored title is used. If highlighting throws
                        // partway, the text can already be highlighted while the title stays
                        // plain.
                        if (title == null || title == string.Empty)
                            title = doc.Get("title");
                        SearchResult res = new SearchResult(CheckNull(doc.Get("id")), CheckNull(doc.Get("url")), CheckNull(title), CheckNull(text));
                        // Only attachment documents have a filename field, so page hits keep null
                        // Filename and Extension.
                        if (doc.Get("filename") != null)
                        {
                            res.Filename = doc.Get("filename");
                            res.Extension = doc.Get("extension");
                        }
                        result.Add(res);
                    }
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        private static string CheckNull(object o)
        {
            // Any non-null value is returned through ToString.
            return (o == null) ? string.Empty : o.ToString();
        }


        public void DeleteTermIndex(string termId)
        {
            // Returns at once; later searches see the deletion only after the queued work has run.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteTermIndex), termId);
        }


        /// <summary>
        /// Removes every document whose id equals the term id, which covers the page and all its
        /// attachment documents. Any failure is swallowed, and the index stays as it was.
        /// </summary>
        private void DeleteTermIndex(object termId)
        {
            lock (lockvar)
            {
                try
                {
                    // open an IndexWriter and delete the term
                    IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                    deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", termId.ToString()));
                    deleter.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        public void UpdateTermIndex(string termId)
        {
            // Queues the work and returns at once; the delete and re-add happen later on a pool
            // thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateTermIndex), termId);
        }

        /// <summary>
        /// Delete, then re-add. The deleting writer must be closed before the next one opens, because both
        /// take the index write lock.
        /// </summary>
        private void UpdateTermIndex(object termId)
        {
            // Holding the lock across both steps keeps any other queued job from running between
            // the delete and the add.
            lock (lockvar)
            {
                // open an IndexWriter and delete the term
                IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", termId.ToString()));
                deleter.Dispose();

                // open an IndexWriter and add the term
                IndexWriter writer = OpenWriter(OpenMode.APPEND);
                // This rebuilds the attachment documents as well, because the delete above removed
                // them together with the page.
                AddTermIndex(writer, termId.ToString());

                writer.ForceMerge(1);
                writer.Dispose();
            }
        }


        public void UpdateDomainIndex()
        {
            // The callback receives null as its state; the domain id comes from _domain.
            ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateDomainIndex));
        }

        private void UpdateDomainIndex(object o)
        {
            lock (lockvar)
            {
                // open an IndexWriter and delete the domain
                IndexWriter deleter = OpenWriter(OpenMode.APPEND);
                // Deletes the domain page and its attachment documents by the domain id before
                // they are rebuilt.
                deleter.DeleteDocuments(new Lucene.Net.Index.Term("id", _domain.Id));
                deleter.Dispose();

                // open an IndexWriter and add the domain
                IndexWriter writer = OpenWriter(OpenMode.APPEND);
                AddDomainIndex(writer, _domain);

                writer.ForceMerge(1);
                writer.Dispose();
            }
        }

        public void AddTermIndex(string termId)
        {
            // WaitCallback takes a single object parameter, so it binds to the object overload
            // below rather than to this string one.
            ThreadPool.QueueUserWorkItem(new WaitCallback(AddTermIndex), termId);
        }

        /// <summary>
        /// Failures are swallowed; if the writer cannot open, for example because no index exists
        /// yet, the term is simply not indexed.
        /// </summary>
        private void AddTermIndex(object termId)
        {
            // open an IndexWriter and add the term
            lock (lockvar)
            {
                try
                {
                    IndexWriter writer = OpenWriter(OpenMode.APPEND);
                    AddTermIndex(writer, termId.ToString());
                    writer.ForceMerge(1);
                    writer.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }


        private void DomainController_ArticleChanged(object sender, ArticleEventArgs args)
        {
            // Article types other than Term and Domain cause no reindexing.
            if (args.Article.Type == ArticleType.Term)
            {
                UpdateTermIndex(args.Article.Id);
            }
            else if (args.Article.Type == ArticleType.Domain)
            {
                UpdateDomainIndex();
            }
        }

        private void DomainController_ArticleRenamed(object sender, ArticleEventArgs args)
        {
            // Reindexing refreshes the stored title, which search results display. Renames of the
            // domain article are not handled here.
            if (args.Article.Type == ArticleType.Term)
            {
                UpdateTermIndex(args.Article.Id);
            }
        }

        private void DomainController_TermAdded(object sender, ArticleEventArgs args)
        {
            // Queued like every other index job, so the new term becomes searchable once the job
            // has run.
            AddTermIndex(args.Article.Id);
        }

        private void DomainController_TermDeleted(object sender, ArticleEventArgs args)
        {
            // Queues removal of the term's page and attachment documents.
            DeleteTermIndex(args.Article.Id);
        }
    }

    /// <summary>
    /// One search hit. Id is the owning article's id even when the hit is an attachment, and Url
    /// points either to the article or to the attachment file.
    /// </summary>
    public class SearchResult
    {
        public string Id;
        public string Url;
        public string Title;
        public string Text;
        public string Filename;
        public string Extension;

        public SearchResult(string id, string url, string title, string text)
        {
            Id = id;
            Url = url;
            Title = title;
            Text = text;
            Filename = null;
            Extension = null;
        }
    }

}

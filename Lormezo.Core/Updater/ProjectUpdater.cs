/*
 * Converts a file-based project to the version 4 layout. Article files are moved into the content
 * directory, old attachments and reference PDF links are imported as project files with entity
 * links, the project is stamped with the running assembly's version, images are regenerated and
 * the search index is rebuilt. PerformUpdate runs these steps in a fixed order. ProgressChanged
 * fires once per article, once per reference and once for images, matching TotalProgressValue. An
 * exception for a single item is logged and sets conversionFailed, and when that flag is set the
 * old attachments folder is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lormezo.Core.Serialization;
using System.IO;
using log4net;
using System.Reflection;

namespace Lormezo.Core.Updater
{
    public class ProjectUpdater
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ProjectUpdater));

        private IProjectController projectController;
        /// <summary>
        /// 1-based step index reported in progress events. It is shared by the article, reference
        /// and image steps and reset to 1 at the start of each PerformUpdate.
        /// </summary>
        private int currentItem;
        /// <summary>
        /// Reset at the start of each update. articles and references count items handled without
        /// an exception, and files counts attachments that were imported.
        /// </summary>
        private int articles, files, references;
        /// <summary>
        /// Set when any article or reference throws; it is read at the end of PerformUpdate to
        /// decide whether the attachments folder is deleted.
        /// </summary>
        private bool conversionFailed;

        public ProjectUpdater(IProjectController projectController)
        {
            this.projectController = projectController;
        }

        public event EventHandler<UpdateProgressEventArgs> ProgressChanged;

        public bool IsUpdateRequired
        {
            get
            {
                // Example: version "3.2" gives 3, which is below 4, so an update is required;
                // "4.0" gives 4, so none is needed.
                return MajorProjectVersion < 4;
            }
        }

        public int MajorProjectVersion
        {
            get
            {
                // A null or empty version counts as 1. If the text cannot be parsed, int.TryParse
                // sets projectVersion to 0. Examples: "2.1" has its dot at index 1, giving "2" and
                // so 2; "12" has no dot and yields 12.
                int projectVersion = 1;
                if (!String.IsNullOrEmpty(projectController.Project.Version))
                {
                    int dotPos = projectController.Project.Version.IndexOf('.');
                    string firstPart = dotPos >= 0 ? projectController.Project.Version.Substring(0, dotPos) : projectController.Project.Version;
                    int.TryParse(firstPart, out projectVersion);
                }
                return projectVersion;
            }
        }

        public int TotalProgressValue
        {
            get
            {
                int articleCount = projectController.Project.Articles.Count;
                int referenceCount = projectController.ReferenceController.References.Count;
                // The extra 1 is the image step. For example, 10 articles and 5 references give
                // 16: articles report indices 1–10, references 11–15 and images 16.
                int otherCount = 1;
                return articleCount + referenceCount + otherCount;
            }
        }

        public int Articles
        {
            get { return articles; }
        }

        public int References
        {
            get { return references; }
        }

        public int Files
        {
            get { return files; }
        }

        public IProjectController ProjectController { get { return projectController; } }

        #region instance properties

        private string BackupPath
        {
            get
            {
                return Path.Combine(projectController.Properties["BaseDirectory"].ToString(), "upgrade4");
            }
        }

        #endregion

        #region instance methods

        public void PerformUpdate()
        {
            log.Debug("PerformUpdate start");
            // Non-file controllers are only logged in the else branch; nothing is changed there.
            if (projectController is FileProjectController)
            {
                FileProjectController fpc = projectController as FileProjectController;

                // Indexing is suspended and the old index deleted before any content moves.
                // Indexing resumes only after CreateFullSearchIndex has rebuilt the index.
                fpc.SearchEngine.SuspendIndexing();
                
                fpc.SearchEngine.DeleteSearchIndex();
                currentItem = 1;
                
                articles = 0;
                references = 0;
                files = 0;
                conversionFailed = false;

                // The project's file list starts empty, so the files recorded after conversion are
                // those added by AddFile during this run.
                projectController.Project.Files = new List<Serialization.File>();

                log.Debug("Updating articles...");
                UpdateArticles();

                log.Debug("Saving index...");
                projectController.SaveIndex();
                log.Debug("Saving file list...");
                fpc.SaveFileList();

                log.Debug("Updating references...");
                UpdateReferences();
                
                log.Debug("Updating project...");
                // After this step MajorProjectVersion reads the running assembly's major version,
                // so IsUpdateRequired turns false once that major version is 4 or higher.
                UpdateProject();

                log.Debug("Updating images...");
                UpdateImages();

                log.Debug("Saving references...");
                fpc.SaveReferences();

                log.Debug("Saving tag list...");
                fpc.SaveTagList();

                log.Debug("Creating search index...");
                fpc.CreateFullSearchIndex();
                
                fpc.SearchEngine.ResumeIndexing();

                // The old attachments folder is deleted only if no article or reference threw;
                // otherwise it is left in place.
                if (!conversionFailed)
                {
                    log.Debug("Deleting attachments folder...");
                    DeleteAttachmentsFolder(fpc);
                }

                log.Debug("PerformUpdate done.");
            }
            else
            {
                log.Error("Update only possible on FileProjectController!");
            }
        }

        private static void DeleteAttachmentsFolder(FileProjectController fileProjectController)
        {
            try
            {
                string attachmentsPath = Path.Combine(fileProjectController.BaseDirectory, "attachments");
                // Deletes the folder recursively. Any failure, such as a missing folder, is logged
                // and not rethrown.
                Directory.Delete(attachmentsPath, true);
            }
            catch (Exception ex)
            {
                log.Error("Exception deleting attachments folder", ex);
            }
        }

        private void UpdateImages()
        {
            log.Debug("UpdateImages");
            // currentItem advances only when a handler is attached. That is harmless because the
            // index is used only in events.
            if (ProgressChanged != null)
            {
                UpdateProgressEventArgs ea = new UpdateProgressEventArgs();
                ea.ItemIndex = currentItem++;
                ea.ProgressItem = "";
                ea.ProgressMessage = global::Lormezo.Core.resources.CoreStrings.ProjectUpdateImages;
                ProgressChanged(this, ea);
            }
            projectController.GenerateImages();
        }

        private void UpdateProject()
        {
            log.Debug("UpdateProject");
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            projectController.Project.Version = version.ToString(2);
            projectController.SaveProject();
        }

        private void UpdateReferences()
        {
            foreach (var r in projectController.ReferenceController.References)
            {
                if (ProgressChanged != null)
                {
                    UpdateProgressEventArgs ea = new UpdateProgressEventArgs();
                    ea.ItemIndex = currentItem++;
                    ea.ProgressItem = r.LongTitle;
                    ea.ProgressMessage = global::Lormezo.Core.resources.CoreStrings.ProjectUpdateReferences;
                    ProgressChanged(this, ea);
                }
                UpdateReference(r);
            }
        }

        /// <summary>
        /// Turns a reference's single PDFLink into a project file linked to the reference.
        /// Afterwards FileIds holds at most one id and PDFLink is cleared. Rooted paths are passed
        /// to AddFile with the flag set to true and are not deleted. Relative names are resolved
        /// with GetReferenceAttachmentFilename, added, and then the source file is deleted.
        /// </summary>
        private void UpdateReference(Reference reference)
        {
            log.Debug("UpdateReference: " + reference.ShortTitle);
            try
            {
                FileProjectController fpc = projectController as FileProjectController;
                if (reference.PDFLink != null)
                {
                    log.Debug("Reference has an attachment: " + reference.PDFLink);
                    List<string> fileIds = new List<string>();
                    global::Lormezo.Core.Serialization.File f = null;
                    if (Path.IsPathRooted(reference.PDFLink))
                    {
                        f = fpc.AddFile(reference.PDFLink, true);
                    }
                    else
                    {
                        string filename = fpc.GetReferenceAttachmentFilename(reference.PDFLink);
                        f = fpc.AddFile(filename);
                        DeleteFile(filename);
                    }

                    if (f != null)
                    {
                        fpc.AddFileEntity(f.Id, EntityType.Reference, reference.Id);
                        fileIds.Add(f.Id);
                        files++;
                    }
                    reference.FileIds = fileIds;
                    // With PDFLink cleared, a later run skips this reference's attachment.
                    reference.PDFLink = null;
                }
                // References without a PDFLink are counted as well.
                references++;
            }
            catch (Exception ex)
            {
                log.Error("Exception in UpdateReference:", ex);
                conversionFailed = true;
            }
        }

        private void UpdateArticles()
        {
            log.Debug("UpdateArticles: total articles " + projectController.Project.Articles.Count);
            foreach (var a in projectController.Project.Articles)
            {
                if (ProgressChanged != null)
                {
                    UpdateProgressEventArgs ea = new UpdateProgressEventArgs();
                    ea.ItemIndex = currentItem++;
                    ea.ProgressItem = a.Title;
                    ea.ProgressMessage = global::Lormezo.Core.resources.CoreStrings.ProjectUpdateArticles;
                    ProgressChanged(this, ea);
                }
                UpdateArticle(a);
            }
        }
        
        /// <summary>
        /// Loads the article for an index entry and moves its metadata and content files from the
        /// base directory into ContentDirectory. It copies the creation date and user onto the
        /// entry when the entry has none. It then imports old attachments as project files and
        /// records entity links to the article's references. Article data is saved only when
        /// attachments or references were present.
        /// </summary>
        private void UpdateArticle(TermEntry entry)
        {
            try
            {
                Article article = projectController.GetTermArticleById(entry.Id);
                if (article != null)
                {
                    log.Debug("UpdateArticle " + entry.Title);
                    // Generate filenames
                    FileProjectController fpc = projectController as FileProjectController;
                    string sourceMetadataPath = Path.Combine(fpc.BaseDirectory, FileProjectController.GetArticleFilename(entry.Id));
                    string sourceDataPath = Path.Combine(fpc.BaseDirectory, FileProjectController.GetArticleContentFilename(entry.Id, article.Format));
                    string destMetadataPath = Path.Combine(fpc.ContentDirectory, FileProjectController.GetArticleFilename(entry.Id));
                    string destDataPath = Path.Combine(fpc.ContentDirectory, FileProjectController.GetArticleContentFilename(entry.Id, article.Format));
                    // Move existing files to Content directory
                    if (System.IO.File.Exists(sourceMetadataPath))
                    {
                        System.IO.File.Move(sourceMetadataPath, destMetadataPath);
                    }
                    if (System.IO.File.Exists(sourceDataPath))
                    {
                        System.IO.File.Move(sourceDataPath, destDataPath);
                    }
                    // Set date of creation and user
                    if (!entry.CreateDate.HasValue)
                    {
                        entry.CreateDate = article.CreateDate;
                        entry.CreateUser = article.CreateUser;
                    }

                    // Articles with neither attachments nor references are not saved again.
                    bool needsSaveData = (article.Attachments != null && article.Attachments.Count > 0)
                        || (article.References != null && article.References.Count > 0);
                    if (needsSaveData)
                    {
                        if (article.Attachments != null && article.Attachments.Count > 0)
                        {
                            log.Debug("Article has attachments: " + article.Attachments.Count);
                            List<string> fileIds = new List<string>();

                            // Import attachments according to new style. Delete old files.
                            foreach (string attName in article.Attachments)
                            {
                                log.Debug("Updating attachment " + attName);
                                Lormezo.Core.Serialization.File fileEntry = null;
                                if (Path.IsPathRooted(attName))
                                {
                                    fileEntry = fpc.AddFile(attName, true);
                                }
                                else
                                {
                                    // Relative attachment names are resolved under the article's
                                    // attachment location and deleted after import; rooted paths
                                    // are added with the flag set to true and left where they are.
                                    string filename = fpc.GetAttachmentFilename(entry.Id, attName);
                                    fileEntry = fpc.AddFile(filename);
                                    DeleteFile(filename);
                                }

                                if (fileEntry != null)
                                {
                                    fpc.AddFileEntity(fileEntry.Id, EntityType.Article, article.Id);
                                    fileIds.Add(fileEntry.Id);
                                    files++;
                                }
                            }
                            article.FileIds = fileIds;
                            // Attachments is cleared so the saved article keeps only FileIds.
                            article.Attachments = null;
                        }

                        if (article.References != null && article.References.Count > 0)
                        {
                            foreach (string refId in article.References)
                            {
                                // The References list is left unchanged; only entity links to the
                                // article are added.
                                fpc.AddReferenceEntity(refId, EntityType.Article, article.Id);
                            }
                        }
                        log.Debug("Saving data");
                        projectController.SaveArticleData(article);
                    }
                }
                // This counts entries that did not throw, including those whose article was not
                // found.
                articles++;
            }
            catch (Exception ex)
            {
                log.Error("Exception in UpdateArticle " + entry.Id, ex);
                conversionFailed = true;
            }
        }

        /// <summary>
        /// Deletes a file if it exists. A missing file does nothing, and errors are logged and not
        /// rethrown.
        /// </summary>
        private void DeleteFile(string filename)
        {
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    System.IO.File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception deleting file " + filename, ex);
            }
        }

        #endregion

    }
}

/*
 * Supplies the shared base for project controllers: it holds the loaded project, its outline tree
 * of TermEntry nodes, per-user settings, a reference controller and an article cache. Everything
 * tied to a storage medium (saving, loading, files, references, search) is declared abstract for
 * subclasses. A subclass assigns project and then calls InitializeProject, which flushes the cache
 * and builds the reference controller and user settings. CloseProject writes those settings back
 * and drops the state again. The concrete helpers generate unique ids, titles and file names by
 * probing project.Articles and Project.Files. The protected Outline* methods move nodes in the
 * outline tree and keep each article's Parents and Children id lists in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using log4net;
using Microsoft.Practices.EnterpriseLibrary.Caching;
using Microsoft.Practices.EnterpriseLibrary.Caching.Expirations;
using System.Drawing;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using Lormezo.Core.Generic;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;
using Lormezo.Core.Properties;
using Lormezo.Core.Search;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using File = Lormezo.Core.Serialization.File;
using Image = System.Drawing.Image;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.Core
{
    /// <summary>
    /// Implements IProjectController only in part. Members that need no storage are concrete here,
    /// and they reach stored data through the abstract members below. Examples are
    /// GetTermArticleById, FileExists(string) via GetFileByName, and the File overloads of OpenFile
    /// and DeleteFile.
    /// </summary>
    public abstract class BaseProjectController : IProjectController
    {
        #region fields
        /// <summary>
        /// Instance random source used only by GenerateId, seeded from the current time when the
        /// controller is created.
        /// </summary>
        private Random rnd = new Random((int)(DateTime.Now.Ticks / 1000));
        protected object lockobject = "lock";

        /// <summary>
        /// The loaded project, null until a subclass assigns it. Many members here read
        /// project.Articles or Project.Files without a null check, so they need a loaded project.
        /// </summary>
        protected DomainArticle project;

        protected ITree<TermEntry> outline; // note: private accessor should be used instead of private field, to update layouting!
        /// <summary>
        /// Per-user settings for the loaded project. They are fetched in InitializeProject, then
        /// serialized and cleared in CloseProject.
        /// </summary>
        protected UserProjectSettings userProjectSettings;
        /// <summary>
        /// Created in InitializeProject with this controller as its argument, and set back to null
        /// in CloseProject.
        /// </summary>
        protected ReferenceController referenceController;

        /// <summary>
        /// Created on first use by the CacheManager property. Code should go through that property
        /// rather than read this field, which can still be null.
        /// </summary>
        private ICacheManager cacheManager;
        /// <summary>
        /// Backs IsOutlineChanged. It is protected so subclasses can mark the outline dirty without
        /// going through the property.
        /// </summary>
        protected bool isOutlineChanged = false;

        /// <summary>
        /// Backs ReadOnly. The UserCan* permission defaults for editing, adding and deleting are
        /// the negation of this flag.
        /// </summary>
        private bool readOnly = false;

        /// <summary>
        /// Backs Properties. CloseProject sets it to null, so Properties returns null after a close
        /// until a new dictionary is assigned.
        /// </summary>
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        /// <summary>
        /// Shared logger for every controller instance. Here it only records file ids that
        /// GetFileById cannot resolve.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(BaseProjectController));
        #endregion

        #region events
        /// <summary>
        /// All events are abstract, so each subclass supplies its own delegate storage and decides
        /// when to raise them. No event is raised anywhere in this class.
        /// </summary>
        public abstract event EventHandler<ProjectChangedEventArgs> ProjectChanged;
        public abstract event ArticleEventHandler ArticleDeleted;
        public abstract event ArticleEventHandler ArticleAdded;
        public abstract event EventHandler<ArticleChangedEventArgs> ArticleChanged;
        public abstract event EventHandler<ArticleRenamedEventArgs> ArticleRenamed;
        public abstract event ArticleEventHandler HomeArticleChanged;
        public abstract event ArticleEventHandler ArticleImagesChanged;
        public abstract event EventHandler TagsChanged;
        public abstract event EventHandler ImagesChanged;
        public abstract event EventHandler<FileEventArgs> FileAdded; 
        public abstract event EventHandler<FileEventArgs> FileDeleted; 
        public abstract event EventHandler<FileEventArgs> FileChanged;
        public abstract event EventHandler<OutlineChangedEventArgs> OutlineChanged;
        public abstract event EventHandler LoadOutlineStarted;
        public abstract event EventHandler LoadOutlineFinished;
        public abstract event EventHandler LoadIndexStarted;
        public abstract event EventHandler LoadIndexFinished;
        public abstract event EventHandler ReferencesChanged;
        public abstract event EventHandler<ReferenceEventArgs> ReferenceAdded;
        public abstract event EventHandler<ReferenceEventArgs> ReferenceChanged;
        public abstract event EventHandler<ReferenceEventArgs> ReferenceDeleted;
        public abstract event EventHandler ReferencesLockChanged;
        public abstract event ArticleEventHandler ArticleFileChanged;
        public abstract event ArticleEventHandler LockStatusChanged;
        public abstract event EventHandler<ProgressReportStartedEventArgs> ProgressReportStarted;
        public abstract event EventHandler ProgressReportFinished;
        public abstract event EventHandler<StreamProgressChangedEventArgs> ProgressReportChanged;
        public abstract event EventHandler<SaveFileAsEventArgs> OnSaveFileAs; 
        #endregion

        #region abstract methods
        /// <summary>
        /// Storage-specific operations. The concrete helpers further down call several of these
        /// (GetTermArticleById, AddArticle, MoveArticleToParent, MoveNode, UpdateTagList,
        /// AddReference, SaveReferences and the File overloads), so their implementations decide
        /// how those helpers behave.
        /// </summary>
        public abstract void RenameProject(string title);
        public abstract void SaveProject();
        public abstract string Name { get; }
        public abstract string Version { get; }
        public abstract void RenameTag(Tag tag, string newTitle);
        public abstract void DeleteArticle(string articleId, bool moveChildrenToParent, string newParentId, bool cascadeDeleteChildren, bool deleteArticlesWithOtherParents = false);
        public abstract void RenameArticle(string articleId, string newTitle);
        public abstract void MoveArticleToChild(string articleId, string currentParentId, string newParentId, int? index = null, bool silentMode = false);
        public abstract void MoveArticleToParent(string articleId, string currentParentId, string newParentId, bool silentMode);
        public abstract void MoveNode(string articleId, string parentArticleId, bool next);
        public abstract void MoveNode(string articleId, string parentArticleId, int index);
        public abstract void RemoveArticleFromOutline(string articleId);
        public abstract void SaveArticleData(Article term);
        public abstract void SaveArticleContent(Article article, byte[] content);
        public abstract void RecreateOutline();
        public abstract void SaveOutline();
        public abstract void LoadOutline();
        public abstract Article GetTermArticleById(string id);
        public abstract Article GetTermArticleById(string id, bool forceReload);
        public abstract void AddArticle(Article term, string parentId, bool openEditMode);
        public abstract void AddNewArticle(Article article, string parentId = null, int? index = null, bool silentMode = false, bool autoSave = true);
        public abstract void UpdateTermArticle(Article term);
        public abstract void SaveArticlePreview(string articleId, Bitmap previewImage);
        public abstract void UpdateTagList(List<string> tagsToAdd, List<string> tagsToRemove, bool silentMode);
        public abstract void SaveTagList();
        public abstract void GenerateTags();
        public abstract void SaveImageList();
        public abstract void GenerateImages();
        public abstract void SaveFileList();
        public abstract void UpdateImagesForArticle(string articleId, List<string> images);
        public abstract void SaveIndex();
        public abstract void LoadIndex();
        public abstract void SaveTermArticle(string termId);
        public abstract string DuplicateArticle(string articleId, bool copyFiles, bool copyReferences, bool copyTags);
        public abstract List<Reference> LoadReferences();
        public abstract void SaveReferences();
        public abstract void UpdateReference(Reference reference);
        public abstract void DeleteReference(string referenceId);
        public abstract void AddReference(Reference reference, bool silentMode);
        public abstract List<TermEntry> GetArticlesWithReference(string referenceId);
        public abstract void SaveReferenceCover(string referenceId, Image cover);
        public abstract Image GetReferenceCover(string referenceId);
        public abstract void DeleteReferenceCover(string referenceId);
        public abstract void AddReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true);
        public abstract void RemoveReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true);
        public abstract byte[] GetTemplateContent();
        public abstract void SaveTemplateContent(byte[] content);
        public abstract byte[] GetArticleContent(string articleId, ArticleFormat format);
        public abstract List<ArticleImagePreview> GetArticleImagesPreviews(string articleId);
        public abstract Image GetArticlePreviewImage(string articleId, int width, int height);
        public abstract Image GetImage(string articleId, string filename);
        public abstract void OpenArticleAttachment(string articleId, string attachment, bool isLink);
        public abstract void OpenArticleAttachmentWith(string articleId, string attachment, bool isLink);
        public abstract void ArticleAttachmentProperties(string articleId, string attachment, bool isLink);
        public abstract void SaveArticleAttachmentAs(string articleId, string attachment, bool isLink);
        public abstract void SaveArticleAttachments(string articleId, List<string> sourceFiles);
        public abstract void DeleteArticleAttachment(string articleId, string filename);
        public abstract List<TermEntry> GetArticlesWithFile(string fileId);
        public abstract List<string> GetReferencesWithFile(string fileId);
        public abstract File AddFile(string sourcePath, bool isReference = false, bool isTemporary = false, bool overrideExisting = false);
        public abstract void AddFile(File file);
        public abstract void SaveTemporaryFile(File file);
        public abstract void AddFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true);
        public abstract void RemoveFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true);
        public abstract void UpdateFile(string fileId, File newFile);
        public abstract void FillFileFromDisk(File file, string sourcePath, bool isReference = false, bool isTemporary = false);
        public abstract void RenameFile(string fileId, string newName);
        public abstract bool FileExists(File file);
        public abstract void CopyFile(File file, string targetPath);
        public abstract void OpenFile(File file);
        public abstract void OpenFileWith(File file);
        public abstract void FileProperties(File file);
        public abstract void SaveFileAs(File file);
        public abstract void DeleteFile(File file);

        /// <summary>
        /// Overload that also takes a user id. The base version forwards only the file to the
        /// single-argument abstract DeleteFile.
        /// </summary>
        public void DeleteFile(File file, string userId)
        {
            DeleteFile(file);
        }
        public abstract void SetHomeArticleId(string articleId);
        public abstract SearchResult GetSearchResults(SearchQuery searchQuery);
        public abstract void SortChildrenByName(INode<TermEntry> parent, SortOrder sortOrder);
        public abstract void SortChildrenByModifiedDate(INode<TermEntry> parent, SortOrder sortOrder);
        public abstract void RaiseOutlineChangedEvent();
        #endregion
        
        /// <summary>
        /// Prepares shared state for the project a subclass has just assigned, so it must run after
        /// project is set. With a null project it still flushes the cache but creates nothing.
        /// </summary>
        protected void InitializeProject() 
        {
            // The cache is flushed first and unconditionally, so GetArticleFromCache can never
            // return an Article left over from a previously opened project.
            this.CacheManager.Flush();

            if (project != null) 
            {
                // The reference controller is built around this controller, and the settings are
                // fetched from Serializer using the project id as key.
                this.referenceController = new ReferenceController(this);
                this.userProjectSettings = Serializer.GetExistingOrDefaultUserProjectSettings(project.Id);
            }
        }

        /// <summary>
        /// Returns the existing cache manager instance or creates a new one.
        /// </summary>
        protected ICacheManager CacheManager 
        {
            get
            {
                // Lazy creation: the Enterprise Library CacheFactory is asked for the default
                // cache manager on first access, and the result is kept for later calls.
                if (cacheManager == null) 
                {
                    cacheManager = CacheFactory.GetCacheManager();
                }

                return cacheManager;
            }
        }

        protected void AddArticleToCache(Article article) 
        {
            if (article != null)
            {
                // Articles are cached under their id with a two-minute sliding expiration. An
                // entry therefore survives as long as it is touched at least once every two
                // minutes. A null article is ignored.
                this.CacheManager.Add(article.Id, article, 
                    CacheItemPriority.Normal, 
                    null,  
                    new SlidingTime(TimeSpan.FromMinutes(2)));
            }
        }

        protected void RemoveArticleFromCache(string articleId) 
        {
            this.CacheManager.Remove(articleId);
        }

        protected Article GetArticleFromCache(string articleId) 
        {
            // The Contains check avoids reading a missing key. The as cast turns anything stored
            // under the key that is not an Article into null, so callers only ever get an Article
            // or null.
            if (CacheManager.Contains(articleId))
            {
                return CacheManager[articleId] as Article;
            }

            return null;
        }

        protected void ClearCache() 
        {
            // Flush drops every item held by the cache manager, not only the articles added
            // through AddArticleToCache.
            CacheManager.Flush();
        }
        
        /// <summary>
        /// True if UI controls should be disabled while project is loading.
        /// </summary>
        public virtual bool DisableControlsWhileLoading {
            // The base controller loads without blocking the UI; subclasses that load remotely can
            // return true.
            get { return false; }
        }

        public virtual void CloseProject() 
        {
            // Does nothing when no project is loaded. Settings are serialized before the field is
            // cleared, so the user's changes for this project are kept. Clearing outline means the
            // next Outline access builds a fresh, empty tree.
            if (project != null) 
            {
                Serializer.SerializeUserProjectSettings(this.userProjectSettings, project.Id);
                this.userProjectSettings = null;

                this.referenceController = null;
                this.outline = null;
                this.properties = null;
                this.CacheManager.Flush();
            }
        }

        #region IProjectController Members

        /// <summary>
        /// Contains the outline structure of the project. All articles are wrapped by TermEntry 
        /// objects so the outline can be displayed in a tree-like structure.
        /// If outline is accessed for the first time it will be initialized.
        /// To load the outline from disk call LoadOutline().
        /// </summary>
        public ITree<TermEntry> Outline 
        {
            get 
            {
                // On first access the getter only creates an empty tree through InitOutline.
                // Loading the outline from storage still needs LoadOutline.
                if (this.outline == null) 
                {
                    InitOutline();
                }

                return outline;
            }
            // The setter bypasses InitOutline; assigning null makes the next get create a new
            // empty tree.
            set { outline = value; }
        }

        /// <summary>
        /// Gets the current project. If project is not set null will be returned.
        /// </summary>
        /// <returns>Currently loaded project or null if no project is loaded.</returns>
        public DomainArticle Project
        {
            get { return project; }
        }

        /// <summary>
        /// Gets the reference controller for the current project.
        /// </summary>
        /// <returns>Reference controller for the currently loaded project.</returns>
        public ReferenceController ReferenceController
        {
            get { return this.referenceController; }
        }

        /// <summary>
        /// Gets the settings for the current project and the current user.
        /// </summary>
        public UserProjectSettings UserProjectSettings
        {
            get { return this.userProjectSettings; }
        }
        
        /// <summary>
        /// Gets the properties hashtable. 
        /// Properties are different on each controller and can
        /// store any additional key-value configuration information.
        /// </summary>
        public Dictionary<string, object> Properties
        {
            get { return this.properties; }
            set { this.properties = value; }
        }

        /// <summary>
        /// Gets all term entries that belong to the current project as IEnumerable.
        /// This is a shortcut to Project.Articles.
        /// </summary>
        public IEnumerable<TermEntry> TermEntries 
        {
            get 
            {
                // Iterator: Project.Articles is only read once enumeration starts, not when the
                // property is read. A project must therefore be loaded by the time the caller
                // enumerates.
                foreach (TermEntry te in Project.Articles)
                {
                    yield return te;
                }
            }
        }

        /// <summary>
        /// Returns article ids in outline order;
        /// </summary>
        public IEnumerable<string> OutlineArticleIds
        {
            get {
                // Walks every node of the tree through AllChildren. An article placed under
                // several parents has several nodes (see GetNodesWithArticleId), so its id is
                // yielded once per node and ids can repeat.
                foreach (TermEntry entry in this.Outline.AllChildren.Values) 
                {
                    yield return entry.Id;
                }
            }
        }


        /// <summary>
        /// Yields the ids of all project articles sorted by a named field. The four recognised
        /// names pick the key, and any other value, including null, sorts by Title. LINQ ordering
        /// is stable, so ties keep Project.Articles order. Because this is an iterator, the sort
        /// runs only when the result is enumerated.
        /// </summary>
        public IEnumerable<string> GetIndexArticleIds(string sortField, bool sortDescending = false)
        {
            IEnumerable<TermEntry> entries;

            if (!sortDescending)
            {
                switch (sortField)
                {
                    case "ModifyUser":
                        entries = this.TermEntries.OrderBy(t => t.ModifyUser);
                        break;
                    case "ModifyDate":
                        entries = this.TermEntries.OrderBy(t => t.ModifyDate);
                        break;
                    case "CreateDate":
                        entries = this.TermEntries.OrderBy(t => t.CreateDate);
                        break;
                    case "CreateUser":
                        entries = this.TermEntries.OrderBy(t => t.CreateUser);
                        break;
                    default:
                        entries = this.TermEntries.OrderBy(t => t.Title);
                        break;
                }
            }
            else
            {
                switch (sortField)
                {
                    case "ModifyUser":
                        entries = this.TermEntries.OrderByDescending(t => t.ModifyUser);
                        break;
                    case "ModifyDate":
                        entries = this.TermEntries.OrderByDescending(t => t.ModifyDate);
                        break;
                    case "CreateDate":
                        entries = this.TermEntries.OrderByDescending(t => t.CreateDate);
                        break;
                    case "CreateUser":
                        entries = this.TermEntries.OrderByDescending(t => t.CreateUser);
                        break;
                    default:
                        entries = this.TermEntries.OrderByDescending(t => t.Title);
                        break;
                }
            }
            
            // The ordered sequence is consumed here, so the sort is performed during the caller's
            // first MoveNext.
            foreach (TermEntry entry in entries)
            {
                yield return entry.Id;
            }
        }
        
        /// <summary>
        /// Indicates if the current project is read-only. 
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }
       
        /// <summary>
        /// Same value as ReadOnly, exposed under the interface's name.
        /// </summary>
        public bool IsReadOnly { get { return ReadOnly; } }

        /// <summary>
        /// Raised by controllers that work over a connection; a file project has none to lose.
        /// </summary>
        public event EventHandler OnConnectionLost;

        public IEnumerable<ArticleEntry> ArticleEntries
        {
            // Deferred Select: each enumeration converts the current articles again with
            // ToArticleEntry, so the result reflects later changes to the list.
            get { return Project.Articles.Select(t => t.ToArticleEntry()); }
        }

        public ArticleEntry GetArticleEntryById(string id)
        {
            // Returns null when no article has the id; the conversion only runs for a found entry.
            var entry = Project.Articles.FirstOrDefault(t => t.Id == id);
            return entry != null ? entry.ToArticleEntry() : null;
        }

        public List<ArticleNode> GetChildArticles(string articleId)
        {
            var children = new List<ArticleNode>();
            // The parent is loaded through the abstract GetTermArticleById, and an unknown id
            // gives an empty list. Each child id is loaded the same way, and ids that resolve to
            // null are dropped. The result can therefore be shorter than Children, but it keeps
            // the Children order.
            var article = GetTermArticleById(articleId);
            if (article != null)
            {
                foreach (var child in article.Children.Select(id => GetTermArticleById(id)).Where(a => a != null))
                    children.Add(new ArticleNode { Id = child.Id, Title = child.Title, HexColor = child.HexColor, HasChildren = child.HasChildren });
            }
            return children;
        }

        /// <summary>
        /// Base returns the stored title unchanged; overrides can vary it per user.
        /// </summary>
        public virtual string GetUserArticleTitle(ArticleEntry entry)
        {
            return entry.Title;
        }

        public bool HasValidHomeArticle
        {
            // True only when a home id is set and an article with that id still exists. Deleting
            // the home article therefore makes this false without clearing HomeArticleId.
            get { return Project.HomeArticleId != null && Project.Articles.Any(t => t.Id == Project.HomeArticleId); }
        }

        /// <summary>
        /// Versions are kept only where Project.IsVersioningEnabled; without them there is no
        /// draft to see or publish and nothing to restore.
        /// </summary>
        public virtual bool UserCanViewDraftVersion { get { return false; } }
        /// <summary>
        /// Base controllers keep no versions, so publishing and restoring are denied by default.
        /// </summary>
        public virtual bool UserCanPublishDraftVersion { get { return false; } }
        public virtual bool UserCanRestoreVersion { get { return false; } }

        public virtual List<ArticleVersion> GetArticleVersions(string articleId)
        {
            // No versions in the base, so callers always get an empty list.
            return new List<ArticleVersion>();
        }

        public virtual ArticleVersion GetArticleVersionForArticle(string articleId, Version version)
        {
            // Matches on major and minor number only. With the base's empty list the result is
            // always null until GetArticleVersions is overridden.
            return GetArticleVersions(articleId).FirstOrDefault(v => v.MajorVersion == version.Major && v.MinorVersion == version.Minor);
        }

        public virtual void PublishMajorVersion(string articleId, Version version, string comments, string userId)
        {
            // The base keeps no versions. This and the other version operations below throw until
            // a versioning subclass overrides them.
            throw new NotSupportedException();
        }

        public virtual void UnpublishMajorVersion(string articleId, Version version, string userId)
        {
            throw new NotSupportedException();
        }

        public virtual void DeleteAllArticleVersions(string articleId)
        {
            throw new NotSupportedException();
        }

        public virtual void DeleteAllMinorArticleVersions(string articleId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Indicates if there is an active user for the current connection.
        /// </summary>
        public virtual bool HasCurrentUser
        {
            // Base controllers have no connection-bound user.
            get { return false; }
        }

        /// <summary>
        /// Returns a summary of the user with all his group profiles.
        /// </summary>
        public virtual string UserSummary 
        {
            get {
                // Empty string in the base, since there is no user account to summarise.
                return "";
            }
        }

        /// <summary>
        /// Indicates if the user is allowed to modify articles.
        /// </summary>
        public virtual bool UserCanEditArticle { get { return !ReadOnly; } }

        /// <summary>
        /// Indicates if the user is allowed to view articles.
        /// </summary>
        public virtual bool UserCanReadArticle { get { return true; } }

        /// <summary>
        /// Indicates if the user is allowed to add new articles.
        /// </summary>
        public virtual bool UserCanAddArticle { get { return !ReadOnly; } }

        /// <summary>
        /// Indicates if the user is allowed to delete articles.
        /// </summary>
        public virtual bool UserCanDeleteArticle { get { return !ReadOnly; } }

        /// <summary>
        /// Gets a value indicating whether [user can edit outline].
        /// </summary>
        public virtual bool UserCanEditOutline { get { return !ReadOnly; } }

        /// <summary>
        /// Gets a value indicating whether [user can edit references].
        /// </summary>
        public virtual bool UserCanEditReferences { get { return !ReadOnly; } }

        /// <summary>
        /// Gets a value indicating whether [user can edit style sheet].
        /// </summary>
        public virtual bool UserCanEditStyleSheet { get { return !ReadOnly; } }

        /// <summary>
        /// Gets a value indicating whether [user can edit files].
        /// </summary>
        public virtual bool UserCanEditFiles { get { return !ReadOnly; } }

        /// <summary>
        /// Export and import stay allowed even when ReadOnly is set, unlike the edit, add and
        /// delete permissions above.
        /// </summary>
        public virtual bool UserCanExport { get { return true; } }

        public virtual bool UserCanImport { get { return true; } }

        /// <summary>
        /// Indicates if articles can be added.
        /// </summary>
        public virtual bool CanAddArticles { get { return true; } }

        /// <summary>
        /// Indicates if the article with the specified id can be deleted.
        /// </summary>
        /// <param name="articleId">The article id.</param>
        /// <returns>Returns true if an article can be deleted else false.</returns>
        public virtual bool CanDeleteArticle(string articleId) 
        {
            // The base check ignores articleId and only follows UserCanDeleteArticle, so with
            // ReadOnly set no article can be deleted. Overrides can also test the specific
            // article.
            if (!UserCanDeleteArticle)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if the specified article can be edited.
        /// </summary>
        /// <param name="articleId">The article id.</param>
        /// <returns>Returns true if the specified article can be edited else false.</returns>
        public virtual bool CanEditArticle(string articleId) 
        {
            // Like CanDeleteArticle, the base ignores articleId and defers to UserCanEditArticle,
            // which is false whenever ReadOnly is set.
            if (!UserCanEditArticle) 
            {
                return false;
            }

            return true;
        }

        public bool CanEditArticles(string article1, string article2) 
        {
            // && stops at the first article that fails, so later ids are not checked once one is
            // refused.
            return CanEditArticle(article1) && CanEditArticle(article2);
        }

        public bool CanEditArticles(string article1, string article2, string article3) 
        {
            return CanEditArticle(article1) && CanEditArticle(article2) && CanEditArticle(article3);
        }

        /// <summary>
        /// Creates a new article with the specified title.
        /// </summary>
        /// <param name="title">The article title.</param>
        /// <returns></returns>
        public Article CreateArticle(string title) 
        {
            // Builds an article that is not yet part of the project; the caller still has to add
            // it, for example through AddArticle. The title is made unique only against articles
            // already in project.Articles. Two articles created before either is added can
            // therefore get the same title. The id is drawn until it is unused among those
            // articles.
            Article article = new Article();
            // Create and modify fields share one timestamp and one user, so a new article looks
            // unmodified.
            article.CreateDate = article.ModifyDate = DateTime.Now;
            article.CreateUser = article.ModifyUser = CurrentUserId;
            article.Title = GetLegalArticleTitle(title);
            // New articles always start in WordprocessingML format.
            article.Format = ArticleFormat.WordprocessingML;
            article.Id = GenerateArticleId();

            return article;
        }

        /// <summary>
        /// Gets the term item by specified id.
        /// </summary>
        /// <param name="termId">The term id.</param>
        /// <returns>Returns TermEntry or null if the specified term id is unknown.</returns>
        public TermEntry GetTermEntryById(string termId)
        {
            // Linear search of project.Articles; returns null for an unknown id and needs a loaded
            // project.
            return project.Articles.FirstOrDefault(a => a.Id == termId);
        }

        /// <summary>
        /// Gets the title of an article with the specified id.
        /// </summary>
        /// <param name="articleId">The article id.</param>
        /// <returns>Returns the title or null if the article with articleId was not found.</returns>
        public string GetArticleTitleById(string articleId) 
        {
            // Resolves through GetTermEntryById, so it reads the article list rather than loading
            // the full Article.
            TermEntry entry = GetTermEntryById(articleId);
            if (entry != null) 
            {
                return entry.Title;
            }

            return null;
        }

        /// <summary>
        /// Adds a term to the collection of all terms and to the outline structure.
        /// Adding a term does NOT automatically trigger a save operation of the outline and the term.
        /// To save outline and term to disk call SaveOutline() and SaveTermArticle(...).
        /// </summary>
        /// <param name="term">The term to add.</param>
        public void AddArticle(Article term, bool openEditMode) 
        {
            // Passes a null parent id; the abstract three-argument overload decides where an
            // article without a parent goes.
            AddArticle(term, null, openEditMode);
        }

        /// <summary>
        /// Returns the user to be used as the CreateUser or ModifyUser for new / modified articles.
        /// </summary>
        public virtual string CurrentUserId 
        {
            get 
            {
                // The base uses the username as the user id. That is why GetUsernameById can
                // return an id unchanged.
                return this.CurrentUsername;
            }
        }

        public virtual string CurrentUsername 
        {
            get
            {
                // A non-empty UserName setting takes precedence. Otherwise the logon name from
                // Environment.UserName is used.
                if (!string.IsNullOrEmpty(Settings.Default.UserName))
                {
                    return Settings.Default.UserName;
                }

                return Environment.UserName;
            }
        }

        public virtual string GetUsernameById(string userId) 
        {
            // Null or empty ids display as a dash. Any other id is returned as is, since ids are
            // usernames in the base controller.
            if (string.IsNullOrEmpty(userId)) 
            {
                return "-";
            }

            return userId;
        }

        /// <summary>
        /// Indicates if the outline structure was changed. You should call SaveOutline() and SaveTermArticle
        /// to save the outline and all changed terms.
        /// </summary>
        public bool IsOutlineChanged {
            // Nothing in this class sets the flag; subclasses and callers set it after outline
            // changes and clear it after saving.
            get { return isOutlineChanged; }
            set { isOutlineChanged = value; }
        }

        /// <summary>
        /// Called before the user starts to edit the article.
        /// </summary>
        /// <param name="articleId">The article id.</param>
        public virtual bool BeginEditingArticle(string articleId)
        {
            // The base has no locking, so editing may always begin.
            return true;
        }

        /// <summary>
        /// Called after the user has finished to edit the article.
        /// </summary>
        /// <param name="articleId">The article id.</param>
        public virtual void EndEditingArticle(string articleId)
        {
        }

        /// <summary>
        /// Returns the username who has locked the specified article.
        /// </summary>
        /// <param name="articleId"></param>
        /// <returns></returns>
        public string GetLockedUserName(string articleId)
        {
            // Not virtual; the base keeps no locks and returns null for every article.
            return null;
        }

        /// <summary>
        /// Can be overriden to indicate if tags can be added to an article.
        /// </summary>
        public virtual bool CanEditTags 
        {
            // Base allows tags to be edited without any lock.
            get { return true; }
        }

        /// <summary>
        /// Called before a tag is edited, can be used to lock the current tag set.
        /// </summary>
        public virtual void BeginEditingTags() 
        { }

        /// <summary>
        /// Called after the tag set has been edited, can be used to unlock the tag set.
        /// </summary>
        public virtual void EndEditingTags() 
        { }

        /// <summary>
        /// Moves an article from currentParentId (null meaning top level) under newParentId. It
        /// first changes the outline tree, then the Parents and Children id lists of the articles.
        /// The tree part runs in two restartable passes over all nodes: one removes the article
        /// from its current parent, one attaches it to every node of the new parent.
        /// </summary>
        protected void OutlineMoveArticleToChild(string articleId, string currentParentId, string newParentId) 
        {
            // FIRST remove item at the parent (anywhere)

            bool restart = false;
            ITree<TermEntry> outlineItem = null;
            // Each Cut changes the tree being enumerated, so the foreach is left and the pass
            // restarts. The loop ends after a pass that cuts nothing. By then every node of the
            // article under currentParentId (or directly under the root when that id is null) has
            // been removed.
            do
            {
                restart = false;
                foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
                {
                    if (node.Data.Id == articleId)
                    {
                        bool removeFromParent = false;
                        // A node counts as under currentParentId only when its direct, non-root
                        // parent is that article. A null currentParentId instead means the node
                        // must sit directly under the root.
                        if (currentParentId != null && !node.Parent.IsRoot)
                        {
                            TermEntry parentEntry = node.Parent.Data;
                            removeFromParent = parentEntry.Id == currentParentId;
                        }
                        else if (currentParentId == null && node.Parent.IsRoot)
                        {
                            removeFromParent = true;
                        }

                        if (removeFromParent)
                        {
                            outlineItem = node.Cut();
                            restart = true;
                            break;
                        }
                        else 
                        {
                            // Nodes under other parents are copied, not cut. outlineItem is
                            // therefore still set when the article appears in the outline but not
                            // under currentParentId. Any later find in the same pass overwrites
                            // it.
                            outlineItem = node.Copy();
                        }
                    }
                }
            }
            while (restart);

            // Only when the article has no node at all is the move abandoned, and then it returns
            // before any Parents or Children list is touched.
            if (outlineItem == null) 
            {
                // article to move not found in the outline
                return;
            }

            // THEN add item to the new parent
            do
            {
                restart = false;
                foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
                {
                    // Every node of newParentId gets the item unless one of its direct children
                    // already carries the article id. After each AddChild the pass restarts
                    // because the tree changed. The already-added check is what lets the loop end.
                    if (node.Data.Id == newParentId)
                    {
                        bool alreadyAdded = false;
                        // check if item has already been added
                        foreach (TermEntry child in node.DirectChildren.Values)
                        {
                            if (child.Id == articleId)
                            {
                                alreadyAdded = true;
                                break;
                            }
                        }

                        if (!alreadyAdded)
                        {
                            node.AddChild(outlineItem);
                            restart = true;
                            break;
                        }
                    }
                }
            }
            while (restart);

            // With the tree updated, the id lists are brought in line. The article leaves the
            // current parent's Children and its own Parents. newParentId is then added to Parents
            // and the article id to the new parent's Children, each only if not already present.
            Article article = GetTermArticleById(articleId);
            Article newParentArticle = GetTermArticleById(newParentId);
            Article currentParentArticle = null;
            if (currentParentId != null)
                currentParentArticle = GetTermArticleById(currentParentId);

            List<string> parents = article.Parents;
            if (currentParentId != null)
            {
                List<string> currentParentChildren = currentParentArticle.Children;
                currentParentChildren.Remove(articleId);
                parents.Remove(currentParentId);
            }
            if (parents != null && !parents.Contains(newParentId))
                parents.Add(newParentId);

            if (newParentArticle != null)
            {
                List<string> children = newParentArticle.Children;
                if (children != null && !children.Contains(articleId))
                    children.Add(articleId);
            }

        }

        /// <summary>
        /// Moves an article out of currentParentId, usually up one level. Example: Root &gt; A &gt;
        /// B &gt; C, moving C from B to A. C's parent B matches, its grandparent A equals
        /// newParentId, so moveToParent is false. A has no direct child C, so MoveToParent lifts
        /// the node, giving A &gt; B and A &gt; C. The Parents and Children lists are then updated
        /// to match.
        /// </summary>
        protected void OutlineMoveArticleToParent(string articleId, string currentParentId, string newParentId)
        {
            bool restart = false;
            do
            {
                restart = false;
                foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
                {
                    // Only nodes whose direct, non-root parent is currentParentId are handled;
                    // nodes at top level never match.
                    if (node.Data.Id == articleId && !node.Parent.IsRoot)
                    {
                        TermEntry parentEntry = node.Parent.Data;
                        if (parentEntry.Id == currentParentId)
                        {
                            bool moveToParent = false;
                            // Grandparent is an article: lifting is right only when that
                            // grandparent is the target. Otherwise the node is marked to be cut.
                            if (!node.Parent.Parent.IsRoot)
                            {
                                TermEntry grandParentEntry = node.Parent.Parent.Data;
                                if (grandParentEntry.Id != newParentId)
                                {
                                    moveToParent = true;
                                }
                            }
                            else if (newParentId == null)
                            {
                                // Grandparent is the root and the target is top level. When the
                                // article has no parents listed, or currentParentId is its only
                                // parent, the node itself is lifted to the root. When it has other
                                // parents, the node is cut instead.
                                Article movedArticle = GetTermArticleById(articleId);
                                if (movedArticle.Parents != null && movedArticle.Parents.Count > 0)
                                {
                                    if (movedArticle.Parents.Count == 1 && movedArticle.Parents.Contains(currentParentId))
                                        moveToParent = false;
                                    else
                                        moveToParent = true;
                                }
                                else
                                    moveToParent = false;
                            }
                            else
                            {
                                // Grandparent is the root but a named target is given, so the node
                                // cannot simply be lifted and is marked to be cut.
                                moveToParent = true;
                            }

                            if (!moveToParent)
                            {
                                // Before lifting, the grandparent's direct children are checked.
                                // If the article is already there, lifting would create a second
                                // sibling for it, so the node is cut instead.
                                bool alreadyAdded = false;
                                // check if item has already been added to new parent
                                foreach (INode<TermEntry> child in node.Parent.Parent.DirectChildren.Nodes)
                                {
                                    if (child.Data.Id == articleId)
                                    {
                                        alreadyAdded = true;
                                        break;
                                    }
                                }

                                // already added, move node instead of article
                                if (!alreadyAdded)
                                {
                                    node.MoveToParent();
                                }
                                else
                                {
                                    moveToParent = true;
                                }
                            }

                            if (moveToParent)
                            {
                                // When newParentId is null, the cut subtree is attached to the
                                // root only if no other node of the article remains anywhere. When
                                // newParentId names an article, this method only removes the node
                                // here and attaches nothing to the tree.
                                ITree<TermEntry> outlineItem = node.Cut();

                                if (newParentId == null)
                                {
                                    bool outlineItemAdded = false;
                                    foreach (INode<TermEntry> node2 in outline.Root.AllChildren.Nodes)
                                    {
                                        if (node2.Data.Id == articleId)
                                        {
                                            outlineItemAdded = true;
                                            break;
                                        }
                                    }

                                    if (!outlineItemAdded)
                                    {
                                        outline.Root.AddChild(outlineItem);
                                    }
                                }
                            }

                            // The tree changed, so enumeration restarts. A lifted or cut node no
                            // longer sits under currentParentId, so the loop ends once no such
                            // node is left.
                            restart = true;
                            break;
                        }
                    }
                }
            }
            while (restart);

            // The article lists follow the tree. The article is removed from the current parent's
            // Children and from its own Parents. For a named target, newParentId is added to
            // Parents if missing and the article id to the target's Children. If the article
            // cannot be loaded, no list is updated.
            Article article = GetTermArticleById(articleId);
            Article currentParentArticle = GetTermArticleById(currentParentId);
            Article newParentArticle = null;
            if (newParentId != null)
                newParentArticle = GetTermArticleById(newParentId);

            if (article != null)
            {
                List<string> parents = article.Parents;
                if (currentParentArticle != null)
                {
                    List<string> currentChildren = currentParentArticle.Children;
                    currentChildren.Remove(articleId);
                    if (parents != null && parents.Count > 0)
                        parents.Remove(currentParentId);
                }

                if (newParentId != null)
                {
                    if (!parents.Contains(newParentId))
                        parents.Add(newParentId);

                    List<string> newChildren = newParentArticle.Children;
                    newChildren.Add(articleId);
                }
            }
        }

        public void MoveArticleToParent(string articleId, string currentParentId, string newParentId) 
        {
            // Convenience overload with silentMode set to false.
            MoveArticleToParent(articleId, currentParentId, newParentId, false);
        }

        public void MoveNode(INode<TermEntry> node, bool next) 
        {
            string parentId = null;
            // The root's children have no parent article, so parentId stays null for a top-level
            // node when it is passed to the abstract MoveNode.
            if (node.Parent != null && !node.Parent.IsRoot) 
            {
                parentId = node.Parent.Data.Id; 
            }
            MoveNode(node.Data.Id, parentId, next);
        }

        protected void OutlineMoveNode(string articleId, string parentArticleId, bool next) 
        {
            // Shifts each matching node one place among its siblings. The CanMoveTo checks make a
            // move past either end a no-op instead of an error.
            List<INode<TermEntry>> nodes = GetNodesWithArticleId(articleId, parentArticleId);
            nodes.ForEach(inode => 
            {
                if (next && inode.CanMoveToNext)
                    inode.MoveToNext();
                else if (inode.CanMoveToPrevious)
                    inode.MoveToPrevious();
            });
        }

        /// <summary>
        /// Places each matching node at a zero-based index among its siblings: it is moved first,
        /// then stepped forward index times. Steps past the last sibling are skipped, so a large
        /// index leaves it last. Example: siblings A,B,C,D with D and index 2 gives D,A,B,C, then
        /// A,D,B,C, then A,B,D,C.
        /// </summary>
        protected void OutlineMoveNode(string articleId, string parentArticleId, int index) 
        {
            List<INode<TermEntry>> nodes = GetNodesWithArticleId(articleId, parentArticleId);
            nodes.ForEach(inode =>
            {
                if (inode.CanMoveToFirst)
                    inode.MoveToFirst();

                for (int i = 0; i < index; i++)
                {
                    if (inode.CanMoveToNext)
                        inode.MoveToNext();
                }
            });
        }

        /// <summary>
        /// Creates the tree only when it is missing, but always clears it afterwards. Calling this
        /// on a loaded outline therefore empties it.
        /// </summary>
        public void InitOutline() 
        {
            if (this.outline == null) 
            {
                outline = NodeTree<TermEntry>.NewTree();
            }

            outline.Clear();
        }

        /// <summary>
        /// Rejects null or empty titles and any exact, case-sensitive match with an existing title.
        /// Find is List's method, so project.Articles must be loaded.
        /// </summary>
        public bool IsLegalArticleTitle(string title)
        {
            if (title == null || title.Length == 0) return false;

            TermEntry existingTerm = project.Articles.Find(t => (t.Title == title));
            return existingTerm == null;
        }

        /// <summary>
        /// Returns the title unchanged when no article uses it. Otherwise it appends " (n)",
        /// counting n up from 1 until the result matches no title. Example: with "Notes" and "Notes
        /// (1)" taken, "Notes" yields "Notes (2)". Null or empty input is first replaced by a fixed
        /// default title, which goes through the same check.
        /// </summary>
        public string GetLegalArticleTitle(string title) 
        {
            // check for empty articles
            if (title == null || title == string.Empty) 
            {
                title = "Neuer Artikel";
            }

            // Snapshot of the current articles. Every probe below tests this array with exact,
            // case-sensitive equality.
            TermEntry[] terms = project.Articles.ToArray();

            // check if default title pattern is in use
            bool isContained = Array.Exists(terms, t => t.Title == title);
            if (!isContained) 
            {
                return title;
            }

            string checkTitle = title;
            isContained = false; // is false because of forced check above.

            int counter = 1;
            do
            {
                // counter is used before it is incremented, so the first candidate is "title (1)".
                checkTitle = string.Format("{0} ({1})", title, counter++);
                isContained = Array.Exists(terms, t => { return t.Title == checkTitle; });
            }
            while (isContained);

            return checkTitle;
        }

        /// <summary>
        /// Produces 32 hexadecimal characters: the default Guid text with its four hyphens removed.
        /// It is static and needs no loaded project.
        /// </summary>
        public static string GenerateProjectId() 
        {
            return Guid.NewGuid().ToString().Replace("-", string.Empty);
        }
        
        /// <summary>
        /// Builds a string of length letters. For each position, rnd.Next(2) picks the lower-case
        /// or the upper-case range with equal chance, and a second call picks a code from that
        /// range. A length of 0 or less returns an empty string. Uniqueness is not checked here.
        /// </summary>
        public string GenerateId(int length) 
        {
            string s = "";

            for (int i = 0; i < length; i++)
            {
                int randomLetter = rnd.Next(2);
                char c = 'x';
                switch (randomLetter)
                {
                    case 0:
                        c = (char)rnd.Next(97, 122); // random lower-case letter
                        break;
                    case 1:
                        c = (char)rnd.Next(65, 90); // random upper-case letter
                        break;
                }
                
                s = s + c.ToString();
            }

            return s;
        }

        /// <summary>
        /// Draws 16-letter ids until one matches no article in project.Articles. Only that list is
        /// checked, so the loop normally runs once.
        /// </summary>
        public string GenerateArticleId() 
        {
            string id = null;
            TermEntry entry = null;

            do
            {
                id = GenerateId(16);
                entry = GetTermEntryById(id);
            }
            while (entry != null);

            return id;
        }

        public string GetArticleIdByName(string name) 
        {
            return GetArticleIdByName(name, false);
        }

        /// <summary>
        /// Returns the id of the first article whose title equals name, or null. string.Compare
        /// with the bool overload compares with the current culture and optionally ignores case.
        /// With ignoreCase, "notes" can match a title "Notes".
        /// </summary>
        public string GetArticleIdByName(string name, bool ignoreCase) 
        {
            TermEntry[] terms = project.Articles.ToArray();
            TermEntry entry = Array.Find(terms, t => string.Compare(name, t.Title, ignoreCase) == 0);

            if (entry != null) 
            {
                return entry.Id;
            }

            return null;
        }

        public void UpdateTagList(List<string> tagsToAdd, List<string> tagsToRemove) 
        {
            // Convenience overload with silentMode set to false.
            UpdateTagList(tagsToAdd, tagsToRemove, false);
        }

        /// <summary>
        /// Indicates if a reference can be edited.
        /// </summary>
        /// <remarks>
        /// Can be used for implementations that support only one editor at a time.
        /// </remarks>
        /// <returns></returns>
        public virtual bool CanEditReference(string referenceId) 
        {
            // Base allows every reference to be edited, with no single-editor rule.
            return true;
        }

        /// <summary>
        /// Locks the reference for editing and reloads it if neccessary.
        /// </summary>
        /// <param name="referenceId">The reference id to edit.</param>
        public virtual void BeginEditingReference(string referenceId) 
        { }

        /// <summary>
        /// Saves all reference changes.
        /// </summary>
        /// <param name="referenceId"></param>
        public virtual void EndEditingReference(string referenceId) 
        {
            // Saves the whole reference list through the abstract SaveReferences, not only the
            // reference that was edited.
            SaveReferences();
        }

        public void AddReference(Reference reference) 
        {
            // Convenience overload with silentMode set to false.
            AddReference(reference, false);
        }

        public virtual List<File> GetArticleFiles(string articleId)
        {
            // Loads the article through the abstract GetTermArticleById. A null result still gives
            // an empty list, because GetFiles accepts a null container.
            Article article = GetTermArticleById(articleId);
            return GetFiles(article);
        }

        /// <summary>
        /// Resolves each id in container.FileIds through GetFileById, keeping FileIds order. Ids
        /// with no matching file are left out and logged by GetFileById. A null container or null
        /// FileIds gives an empty list.
        /// </summary>
        public virtual List<File> GetFiles(Interfaces.IFileContainer container)
        {
            List<File> files = new List<File>();

            if (container != null && container.FileIds != null)
            {
                foreach (string fileId in container.FileIds)
                {
                    File file = GetFileById(fileId);
                    if (file != null)
                    {
                        files.Add(file);
                    }
                }
            }

            return files;
        }

        public virtual File GetFileByName(string filename)
        {
            // Only the name part of the argument is compared, so a full path ending in a.txt
            // matches a stored Filename of a.txt. The comparison is exact and case-sensitive. A
            // null Files list or an empty name returns null.
            if (Project.Files != null && !string.IsNullOrEmpty(filename))
            {
                // get the filename only (without path info) and check against file list
                return Project.Files.FirstOrDefault(f => { return (f.Filename == Path.GetFileName(filename)); });
            }

            return null;
        }

        public virtual File GetFileByUrl(string fullPath)
        {
            if (Project.Files != null)
            {
                // Exact, case-sensitive match of the stored Url against the given path, with no
                // normalisation.
                return Project.Files.FirstOrDefault(f => f.Url == fullPath);
            }

            return null;
        }

        public virtual File GetFileById(string id) 
        {
            if (Project.Files != null)
            {
                // Returns the first file with that id. A miss is logged as a warning and returns
                // null.
                File file = Project.Files.FirstOrDefault(f => f.Id == id);

                if (file == null) 
                {
                    // note: when this happens than cleanup code failed to clean a reference for a removed file...
                    log.Warn("GetFileById: could not find file with id " + id);
                }

                return file;
            }

            return null;
        }

        /// <summary>
        /// Makes a name unique within the project's file list. Example: when report.pdf exists, the
        /// result is "report (1).pdf", or "report (2).pdf" when that is taken too.
        /// </summary>
        public virtual string GetValidFilename(string filename)
        {
            string filenameWithoutExt = Path.GetFileNameWithoutExtension(filename);
            string fileExt = Path.GetExtension(filename);

            int counter = 1;
            // Probes through the virtual FileExists(string), so the project's file list is checked
            // rather than the disk. Once a suffix is added, any directory part of the input is
            // dropped, because only the name without extension and the extension are kept.
            while (FileExists(filename))
            {
                filename = string.Format("{0} ({1}){2}", filenameWithoutExt, counter++, fileExt);
            }

            return filename;
        }

        public virtual bool FileExists(string filename)
        {
            // Existence here means a project file with the same name part, as found by
            // GetFileByName.
            File file = GetFileByName(filename);
            return (file != null);
        }

        public virtual void OpenFile(string fileId)
        {
            // The string-id overloads below resolve the File with GetFileById and hand it to the
            // abstract File overload. An unknown id passes null on.
            File file = GetFileById(fileId);
            OpenFile(file);
        }

        public virtual void OpenFileWith(string fileId)
        {
            File file = GetFileById(fileId);
            OpenFileWith(file);
        }

        public virtual void FileProperties(string fileId)
        {
            File file = GetFileById(fileId);
            FileProperties(file);
        }

        public virtual void SaveFileAs(string fileId)
        {
            File file = GetFileById(fileId);
            SaveFileAs(file);
        }

        public virtual void DeleteFile(string fileId)
        {
            File file = GetFileById(fileId);
            DeleteFile(file);
        }

        #endregion

        #region base helpers

        /// <summary>
        /// ChangePassword is meant to be used by the ActiveDirectory controller
        /// </summary>
        /// <param name="newPasswordHash"></param>
        public virtual void ChangePassword(string newPasswordHash)
        {
        }

        /// <summary>
        /// Collects every node of the article at any depth and under any parent. It reads the
        /// outline field directly, so the outline must already exist.
        /// </summary>
        protected List<INode<TermEntry>> GetNodesWithArticleId(string articleId) 
        {
            List<INode<TermEntry>> nodeList = new List<INode<TermEntry>>();

            foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
            {
                if (node.Data.Id == articleId)
                {
                    nodeList.Add(node);
                }
            }

            return nodeList;
        }

        /// <summary>
        /// Filters the article's nodes by the id of their direct parent. A null parentArticleId
        /// accepts every node of the article, whatever its parent, so a top-level MoveNode call
        /// reaches all of them.
        /// </summary>
        protected List<INode<TermEntry>> GetNodesWithArticleId(string articleId, string parentArticleId) 
        {
            List<INode<TermEntry>> nodeList = new List<INode<TermEntry>>();

            INode<TermEntry> parentNode;
            foreach (INode<TermEntry> node in outline.Root.AllChildren.Nodes)
            {
                if (node.Data.Id == articleId)
                {
                    parentNode = node.Parent;
                    if (parentArticleId == null || (parentNode != null && parentNode.Data.Id == parentArticleId))
                    {
                        nodeList.Add(node);
                    }
                }
            }

            return nodeList;
        }
        #endregion
    }
}

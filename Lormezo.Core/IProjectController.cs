using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Lormezo.Core.Generic;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;
using Lormezo.Core.Search;
using Lormezo.Utilities;
using File = Lormezo.Core.Serialization.File;
using Image = System.Drawing.Image;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.Core
{
    /// <summary>
    /// Contract for one open project: its outline, articles, tags, references, files and images,
    /// with per-user locks and permissions. Most mutating members return void, so callers learn of
    /// changes through the events below.
    /// </summary>
    public interface IProjectController
    {
        event EventHandler<ProjectChangedEventArgs> ProjectChanged;
        event ArticleEventHandler ArticleDeleted;
        event ArticleEventHandler ArticleAdded;
        event EventHandler<ArticleChangedEventArgs> ArticleChanged;
        event EventHandler<ArticleRenamedEventArgs> ArticleRenamed;
        event ArticleEventHandler HomeArticleChanged;
        event ArticleEventHandler ArticleImagesChanged;
        event EventHandler<SaveFileAsEventArgs> OnSaveFileAs;
        event EventHandler<FileEventArgs> FileAdded;
        event EventHandler<FileEventArgs> FileDeleted;
        event EventHandler<FileEventArgs> FileChanged;

        /// <summary>
        /// These events carry only plain EventArgs, so handlers must query the controller again to
        /// learn what changed.
        /// </summary>
        event EventHandler TagsChanged;
        event EventHandler ImagesChanged;
        event EventHandler<OutlineChangedEventArgs> OutlineChanged;
        event EventHandler LoadOutlineStarted;
        event EventHandler LoadOutlineFinished;
        event EventHandler LoadIndexStarted;
        event EventHandler LoadIndexFinished;
        event EventHandler ReferencesChanged;
        event EventHandler<ReferenceEventArgs> ReferenceAdded;
        event EventHandler<ReferenceEventArgs> ReferenceChanged;
        event EventHandler<ReferenceEventArgs> ReferenceDeleted;
        event EventHandler ReferencesLockChanged;
        event ArticleEventHandler ArticleFileChanged;
        event ArticleEventHandler LockStatusChanged;
        /// <summary>
        /// Progress is reported as a start, change, finish sequence; only start and change carry
        /// data.
        /// </summary>
        event EventHandler<ProgressReportStartedEventArgs> ProgressReportStarted;
        event EventHandler ProgressReportFinished;
        event EventHandler<StreamProgressChangedEventArgs> ProgressReportChanged;

        /// <summary>
        /// Reference Controller
        /// </summary>
        ReferenceController ReferenceController { get; }
        UserProjectSettings UserProjectSettings { get; }
        /// <summary>
        /// Indicates whether all controls should be disabled while loading a project.
        /// </summary>
        bool DisableControlsWhileLoading { get; }
        string CurrentUsername { get; }
        string UserSummary { get; }
        string CurrentUserId { get; }
        bool IsOutlineChanged { get; set; }
        ITree<TermEntry> Outline { get; set; }
        DomainArticle Project { get; }
        /// <summary>
        /// Get username by userId.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns>Username</returns>
        string GetUsernameById(string userId);

        IEnumerable<TermEntry> TermEntries { get; }
        IEnumerable<string> OutlineArticleIds { get; }
        /// <summary>
        /// Omitting sortDescending passes false.
        /// </summary>
        IEnumerable<string> GetIndexArticleIds(string sortField, Boolean sortDescending = false);

        /// <summary>
        /// Returns bool, unlike BeginEditingTags and BeginEditingReference, which return nothing;
        /// pair each true result with EndEditingArticle.
        /// </summary>
        bool BeginEditingArticle(string articleId);

        /// <summary>
        /// Releases a lock on term article.
        /// Throw exception if the user don't have the lock.
        /// </summary>
        /// <param name="term"></param>
        void EndEditingArticle(string articleId);

        /// <summary>
        /// Check if an termId is being modified by another user.
        /// </summary>
        /// <param name="term"></param>
        /// <returns></returns>
        bool CanEditArticle(string articleId);
        /// <summary>
        /// Fixed-arity overloads for checking two or three articles at once; MoveArticleToParent,
        /// for example, takes three ids.
        /// </summary>
        bool CanEditArticles(string article1, string article2);
        bool CanEditArticles(string article1, string article2, string article3);
        string GetLockedUserName(string articleId);
        /// <summary>
        /// Check if a user is logged in.
        /// </summary>
        bool HasCurrentUser { get; }

        /// <summary>
        /// Denotes whether the project is Read Only or Read/Write.
        /// </summary>
        bool ReadOnly { get; set; }

        bool CanEditTags { get; }

        /// <summary>
        /// Try to obtain lock on index. 
        /// Throw em if cannot. (index lock shoudl be renewed during operation periodically)
        /// </summary>
        void BeginEditingTags();
        void EndEditingTags();
        void GenerateTags();

        /// <summary>
        /// Rename a tag, update definitions in all relevant articles.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="newTitle"></param>
        void RenameTag(Tag tag, string newTitle);
        void GenerateImages();

        // User permissions properties
        bool UserCanEditArticle { get; }
        bool UserCanReadArticle { get; }
        bool UserCanAddArticle { get; }
        bool UserCanDeleteArticle { get; }

        bool UserCanEditOutline { get; }
        bool UserCanEditReferences { get; }
        bool UserCanEditStyleSheet { get; }
        bool UserCanEditFiles { get; }

        bool UserCanExport { get; }
        bool UserCanImport { get; }
        /// <summary>
        /// A separate member from UserCanAddArticle; don't assume the two return the same value.
        /// </summary>
        bool CanAddArticles { get; }

        // Article methods
        bool CanDeleteArticle(string articleId);
        Article CreateArticle(string title);

        /// <summary>
        /// moveChildrenToParent and cascadeDeleteChildren name two fates for child articles, and
        /// newParentId is the target for the first; deleteArticlesWithOtherParents defaults to
        /// false.
        /// </summary>
        void DeleteArticle(string articleId, bool moveChildrenToParent, string newParentId, bool cascadeDeleteChildren,
            bool deleteArticlesWithOtherParents = false);
        void RenameArticle(string articleId, string newTitle);
        void MoveArticleToParent(string articleId, string currentParentId, string newParentId);
        /// <summary>
        /// Same move with an explicit silentMode; the shorter overload omits it.
        /// </summary>
        void MoveArticleToParent(string articleId, string currentParentId, string newParentId, bool silentMode);
        /// <summary>
        /// With index null, no position is passed; silentMode defaults to false.
        /// </summary>
        void MoveArticleToChild(string articleId, string currentParentId, string newParentId, int? index = null,
            bool silentMode = false);

        void RaiseOutlineChangedEvent();

        /// <summary>
        /// next picks the direction of a one-step move; the int overload moves to an absolute
        /// position instead.
        /// </summary>
        void MoveNode(string articleId, string parentArticleId, bool next);
        void MoveNode(string articleId, string parentArticleId, int index);

        void MoveNode(INode<TermEntry> node, bool next);
        void RemoveArticleFromOutline(string articleId);

        void SaveArticleData(Article article);

        /// <summary>
        /// Saves the term file into an open project.
        /// throws if the user don't have the lock.
        /// </summary>
        void SaveArticleContent(Article article, byte[] content);

        /// <summary>
        /// Takes a Bitmap, while GetArticlePreviewImage returns a sized Image.
        /// </summary>
        void SaveArticlePreview(string articleId, Bitmap previewImage);

        string GenerateArticleId();

        byte[] GetTemplateContent();

        byte[] GetArticleContent(string articleId, ArticleFormat format);
        void SaveTemplateContent(byte[] content);

        void LoadOutline();
        void InitOutline();

        /// <summary>
        /// Recreate the outline based on the term articles
        /// </summary>
        void RecreateOutline();

        void SaveOutline();

        // Project methods
        void RenameProject(string title);

        void SaveProject();
        void CloseProject();
        void SetHomeArticleId(string articleId);

        TermEntry GetTermEntryById(string termId);

        /// <summary>
        /// Reurns term with the id given.
        /// May return an empty term if the term doesnt exist.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Article GetTermArticleById(string id);
        /// <summary>
        /// forceReload asks for a fresh read instead of a held copy.
        /// </summary>
        Article GetTermArticleById(string id, bool forceReload);

        /// <summary>
        /// Check whether a title of anew term is legal (no selected yet)
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        bool IsLegalArticleTitle(string title);

        /// <summary>
        /// Remove all chars that cannot appear in an article title for a project.
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        string GetLegalArticleTitle(string title);

        /// <summary>
        /// Returns an article id by name
        /// may return null
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        string GetArticleIdByName(string name);
        /// <summary>
        /// The overload without ignoreCase leaves case handling to the implementation.
        /// </summary>
        string GetArticleIdByName(string name, bool ignoreCase);

        string GetArticleTitleById(string articleId);

        /// <summary>
        /// Add a new article to the project (Term Outline can be later modified independently).
        /// Throws if a term with this name exists.
        /// </summary>
        /// <param name="term">Article object</param>
        /// <param name="openEditMode">Open in edit mode or not</param>
        void AddArticle(Article article, bool openEditMode);

        void AddArticle(Article article, string parentId, bool openEditMode);

        /// <summary>
        /// With all defaults, no parent or index is given, events are not silenced and autoSave is
        /// true.
        /// </summary>
        void AddNewArticle(Article article, string parentId = null, int? index = null, bool silentMode = false,
            bool autoSave = true);

        void UpdateTermArticle(Article article);

        void UpdateTagList(List<string> tagsToAdd, List<string> tagsToRemove);

        /// <summary>
        /// Tags named in tagsToAdd and tagsToRemove are applied in one call; silentMode is the only
        /// difference from the overload above.
        /// </summary>
        void UpdateTagList(List<string> tagsToAdd, List<string> tagsToRemove, bool silentMode);

        void UpdateImagesForArticle(string articleId, List<string> images);

        /// <summary>
        /// LoadIndexStarted and LoadIndexFinished are the events named for the index load.
        /// </summary>
        void SaveIndex();
        void LoadIndex();

        void SaveTermArticle(string termId);

        /// <summary>
        /// Duplicate an article
        /// </summary>
        string DuplicateArticle(string articleId, bool copyFiles, bool copyReferences, bool copyTags);

        #region Article Operations

        /// <summary>
        /// Returns a copy of the reference list.
        /// </summary>
        /// <returns></returns>
        List<Reference> LoadReferences();

        void SaveReferences();
        void UpdateReference(Reference reference);

        void DeleteReference(string referenceId);
        /// <summary>
        ///  Add reference to new or edited etities
        /// </summary>
        /// <param name="reference"></param>
        void AddReference(Reference reference);

        void AddReference(Reference reference, bool silentMode);

        bool CanEditReference(string referenceId);
        void BeginEditingReference(string referenceId);
        void EndEditingReference(string referenceId);
        void SaveReferenceCover(string referenceId, Image cover);
        Image GetReferenceCover(string referenceId);
        void DeleteReferenceCover(string referenceId);
        /// <summary>
        /// entityType says whether id names an article, file, reference or image; autoSave defaults
        /// to true.
        /// </summary>
        void AddReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true);

        /// <summary>
        /// A file or a term was deleted - remove it from the file/term's reference list.
        /// </summary>
        /// <param name="articleId"></param>
        void RemoveReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true);

        #endregion

        List<TermEntry> GetArticlesWithReference(string referenceId);

        List<ArticleImagePreview> GetArticleImagesPreviews(string articleId);
        Image GetArticlePreviewImage(string articleId, int width, int height);
        Image GetImage(string articleId, string filename);

        void OpenArticleAttachment(string articleId, string attachment, bool isLink);
        void OpenArticleAttachmentWith(string articleId, string attachment, bool isLink);
        void ArticleAttachmentProperties(string articleId, string attachment, bool isLink);
        void SaveArticleAttachmentAs(string articleId, string attachment, bool isLink);

        void SaveArticleAttachments(string articleId, List<string> sourceFiles);
        void DeleteArticleAttachment(string articleId, string filename);
        List<TermEntry> GetArticlesWithFile(string fileId);
        List<string> GetReferencesWithFile(string fileId);

        #region File handling

        /// <summary>
        /// Article-only shortcut; GetFiles accepts any IFileContainer.
        /// </summary>
        List<File> GetArticleFiles(string articleId);

        /// <summary>
        /// Get all the files in a container (article or reference).
        /// </summary>
        /// <param name="fileIds"></param>
        /// <returns></returns>
        List<File> GetFiles(IFileContainer container);
        File GetFileByName(string filename);
        File GetFileByUrl(string fullPath);
        File GetFileById(string id);
        string GetValidFilename(string filename);

        /// <summary>
        /// Add a file to the project
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <returns></returns>
        File AddFile(string sourcePath, bool isReference = false, bool isTemporary = false, bool overrideExisting = false);
        /// <summary>
        /// Adds an already built File, unlike the path-based overload above, which returns the
        /// File.
        /// </summary>
        void AddFile(File file);
        void SaveTemporaryFile(File file);
        bool FileExists(string filename);

        void OpenFile(string fileId);
        void OpenFileWith(string fileId);
        void FileProperties(string fileId);
        void SaveFileAs(string fileId);
        /// <summary>
        /// Id-based variants; the File-based overloads below cover callers that already hold the
        /// object.
        /// </summary>
        void DeleteFile(string fileId);

        void OpenFile(File file);
        void OpenFileWith(File file);
        void FileProperties(File file);
        void SaveFileAs(File file);
        void DeleteFile(File file);
        /// <summary>
        /// Deletes on behalf of the given user; a file project has no per-user rights.
        /// </summary>
        void DeleteFile(File file, string userId);

        /// <summary>
        ///  Add reference to new or edited etities
        /// </summary>
        /// <param name="fileId"></param>
        /// <param name="file"></param>
        void AddFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true);

        /// <summary>
        /// A file or a term was deleted - remove it from the file/term's reference list.
        /// </summary>
        /// <param name="fileId"></param>
        void RemoveFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true);

        /// <summary>
        /// Assigns the new file to the file with the given id.
        /// </summary>
        /// <param name="fileId"></param>
        /// <param name="newFile"></param>
        void UpdateFile(string fileId, File newFile);
        /// <summary>
        /// The isReference and isTemporary flags mirror those of AddFile.
        /// </summary>
        void FillFileFromDisk(File file, string sourcePath, bool isReference = false, bool isTemporary = false);
        void RenameFile(string fileId, string newName);
        bool FileExists(File file);
        void CopyFile(File file, string targetPath);

        #endregion

        string Name { get; }
        string Version { get; }
        /// <summary>
        /// Values are typed as object, so readers must cast to the stored type.
        /// </summary>
        Dictionary<string, object> Properties { get; }

        /// <summary>
        /// The parameter is named as a hash; pass the value in that form.
        /// </summary>
        void ChangePassword(string newPasswordHash);

        SearchResult GetSearchResults(SearchQuery searchQuery);
        /// <summary>
        /// Uses this namespace's SortOrder, not the Windows Forms enum of the same name.
        /// </summary>
        void SortChildrenByName(INode<TermEntry> parent, SortOrder sortOrder);
        void SortChildrenByModifiedDate(INode<TermEntry> parent, SortOrder sortOrder);

        // Index entries as the screens list them
        IEnumerable<ArticleEntry> ArticleEntries { get; }
        ArticleEntry GetArticleEntryById(string id);
        List<ArticleNode> GetChildArticles(string articleId);
        string GetUserArticleTitle(ArticleEntry entry);
        bool HasValidHomeArticle { get; }
        bool IsReadOnly { get; }
        event EventHandler OnConnectionLost;

        // Versions of articles (kept by projects with IsVersioningEnabled)
        bool UserCanViewDraftVersion { get; }
        bool UserCanPublishDraftVersion { get; }
        bool UserCanRestoreVersion { get; }
        List<ArticleVersion> GetArticleVersions(string articleId);
        ArticleVersion GetArticleVersionForArticle(string articleId, Version version);
        void PublishMajorVersion(string articleId, Version version, string comments, string userId);
        void UnpublishMajorVersion(string articleId, Version version, string userId);
        void DeleteAllArticleVersions(string articleId);
        void DeleteAllMinorArticleVersions(string articleId);
    }

    public delegate void TagEventHandler(object sender, TagEventArgs args);

    /// <summary>
    /// The two formats a project is handled in: Document or Html.
    /// </summary>
    public enum ProjectFormat
    {
        Document,
        Html
    }

    /// <summary>
    /// Has no None member, unlike System.Windows.Forms.SortOrder; this file imports no Windows
    /// Forms namespace, so the name doesn't clash here.
    /// </summary>
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}

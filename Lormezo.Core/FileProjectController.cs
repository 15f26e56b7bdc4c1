/*
 * Keeps one project as files in the folder that holds the project file. Article metadata and
 * content sit in a content subfolder, and index, outline, tag, image, file and reference lists sit
 * beside the project file as separate files. Attachments, extracted images, previews and copied
 * files go in their own subfolders. Most changes follow the same pattern: edit the in-memory
 * project or outline, write the matching file, then raise the matching event if it has
 * subscribers. Article reads go through the base cache, and SaveArticleData evicts an entry so the
 * next read reloads it from disk. The outline is written only when isOutlineChanged is set and the
 * project is not read-only.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Lormezo.Core.Search;
using Lormezo.Core.Generic;
using Lormezo.Core.Interfaces;
using Lormezo.Core.resources;
using Lormezo.Core.Serialization;
using Lormezo.Core.Utilities;

using log4net;

using Microsoft.Practices.EnterpriseLibrary.Caching;

using File = Lormezo.Core.Serialization.File;
using Image = System.Drawing.Image;
using LuceneSearch = Lormezo.Core.Search.LuceneSearch;
using SearchResult = Lormezo.Core.Search.SearchResult;
using Lormezo.Utilities;
using IWin32Window = System.Windows.Forms.IWin32Window;

#endregion

namespace Lormezo.Core
{
  #region

  #endregion
  public class FileProjectController : BaseProjectController, IDisposable
  {
    private static readonly ILog _Log = LogManager.GetLogger(typeof(FileProjectController));

    /// <summary>
    /// Folder that holds the project file. Every path this class builds is rooted here.
    /// </summary>
    private string baseDirectory;
    /// <summary>
    /// Full path of the project file. RenameProject replaces it after a successful move.
    /// </summary>
    private string filename;
    /// <summary>
    /// Created last in the constructor and set to null by CloseProject. Members that call it
    /// directly need it to be non-null.
    /// </summary>
    private LuceneSearch searchEngine;
    /// <summary>
    /// Set after the first Dispose call, so the managed cleanup runs at most once.
    /// </summary>
    private bool isDisposed;
    /// <summary>
    /// Serializes tag list edits and saves. RenameTag holds it while it calls UpdateTagList-style
    /// logic, and C# locks are reentrant on the same thread.
    /// </summary>
    private object tagLock = new object();
    /// <summary>
    /// Taken only around writing references.xml.
    /// </summary>
    private object referenceLock = new object();
    /// <summary>
    /// Guards reading and writing outline.lcf so the two never overlap.
    /// </summary>
    private object outlineLock = new object();

    // Constructors
    public FileProjectController(DomainArticle domainArticle, string filename)
    {
      project = domainArticle;

      // For example, a project file at "C:\Docs\Notes.lex" gives the base directory "C:\Docs" and
      // the content folder "C:\Docs\content".
      baseDirectory = Path.GetDirectoryName(filename);
      this.filename = filename;

      // The content folder must exist before any article metadata or content file is read or
      // written under it.
      EnsureContentDirectoryExists();
      InitializeProject();

      // CloseProject reads BaseDirectory back from Properties, and RenameProject replaces the
      // Filename entry after a move.
      this.Properties.Add("BaseDirectory", baseDirectory);
      this.Properties.Add("Filename", filename);

      // If loading fails, the tag list and image list rebuild themselves from article data
      // (GenerateTags, GenerateImages). Those fallbacks use the cache and the serializer but not
      // the search engine, which is created only afterwards.
      LoadTagList();
      LoadImageList();
      LoadFileList();

      // The engine receives this controller and is created last, once the lists it may read are
      // loaded.
      InitializeSearchEngine();
    }

    private void EnsureContentDirectoryExists()
    {
      if (!Directory.Exists(ContentDirectory))
      {
        Directory.CreateDirectory(ContentDirectory);
      }
    }

    public string BaseDirectory
    {
      get { return baseDirectory; }
    }

    public string Filename
    {
      get { return filename; }
    }

    private void InitializeSearchEngine()
    {
      searchEngine = new LuceneSearch(this);

      // If the index reports a lock when the project opens, that lock is released so this session
      // can write to the index.
      if (searchEngine.IsIndexLocked)
      {
        searchEngine.UnlockIndex();
      }
    }

    public LuceneSearch SearchEngine
    {
      get { return searchEngine; }
    }

    public bool IsSearchEngineBusy
    {
      // Returns false while there is no engine, as after CloseProject.
      get { return (searchEngine != null) && searchEngine.IsBusy; }
    }

    public void CreateFullSearchIndex()
    {
      // The full rebuild runs on a background thread, so this call returns at once and the thread
      // does not keep the process alive on exit. IsSearchEngineBusy reports whether the engine is
      // still working.
      var thread = new Thread(searchEngine.CreateFullIndex) { IsBackground = true };
      thread.Start();
    }


    // ProjectController
    public override event EventHandler<ProjectChangedEventArgs> ProjectChanged;
    public override event ArticleEventHandler ArticleDeleted;
    public override event ArticleEventHandler ArticleAdded;
    public override event EventHandler<ArticleChangedEventArgs> ArticleChanged;
    public override event EventHandler<ArticleRenamedEventArgs> ArticleRenamed;
    public override event ArticleEventHandler HomeArticleChanged;
    public override event ArticleEventHandler ArticleImagesChanged;
    public override event EventHandler TagsChanged;
    public override event EventHandler ImagesChanged;
    public override event EventHandler<FileEventArgs> FileAdded;
    public override event EventHandler<FileEventArgs> FileDeleted;
    public override event EventHandler<FileEventArgs> FileChanged;
    public override event EventHandler<OutlineChangedEventArgs> OutlineChanged;
    public override event EventHandler LoadOutlineStarted;
    public override event EventHandler LoadOutlineFinished;
    public override event EventHandler LoadIndexStarted;
    public override event EventHandler LoadIndexFinished;
    public override event EventHandler ReferencesChanged;
    public override event EventHandler<ReferenceEventArgs> ReferenceAdded;
    public override event EventHandler<ReferenceEventArgs> ReferenceChanged;
    public override event EventHandler<ReferenceEventArgs> ReferenceDeleted;
    public override event EventHandler ReferencesLockChanged;
    public override event ArticleEventHandler ArticleFileChanged;
    public override event ArticleEventHandler LockStatusChanged;
    public override event EventHandler<ProgressReportStartedEventArgs> ProgressReportStarted;
    public override event EventHandler ProgressReportFinished;
    public override event EventHandler<StreamProgressChangedEventArgs> ProgressReportChanged;
    public override event EventHandler<SaveFileAsEventArgs> OnSaveFileAs;


    /// <summary>
    /// Removes an article and everything stored under its id. The steps are: evict from the cache
    /// and delete the preview; take it out of the index; handle its children; unlink its references
    /// and files; remove its outline nodes; delete its attachment and image folders and its
    /// metadata and content files; decrement its tag counts; raise ArticleDeleted. The article file
    /// may fail to load, so the steps that need the loaded Article check it for null.
    /// </summary>
    public override void DeleteArticle(string articleId, bool moveChildrenToParent, string newParentId, bool cascadeDeleteChildren, bool deleteArticlesWithOtherParents = false)
    {
      // A null id returns at once and raises no event.
      if (articleId == null)
      {
        return;
      }

      // This is null when the metadata file is missing or cannot be read. The id-based steps below
      // still run in that case.
      var articleToDelete = GetTermArticleById(articleId);
      RemoveArticleFromCache(articleId);
      if (articleToDelete != null)
      {
        DeleteArticlePreview(articleToDelete);
      }

      var termEntry = project.Articles.FirstOrDefault(te => (te.Id == articleId));
      if (termEntry != null)
      {
        // SaveIndex takes indexLock itself. The nested lock on the same thread does not block,
        // because C# locks are reentrant.
        lock (indexLock)
        {
          project.Articles.Remove(termEntry);
          SaveIndex();
        }
      }

      if (articleToDelete != null && articleToDelete.HasChildren)
      {
        if (cascadeDeleteChildren)
        {
          // A child linked to other parents is only unlinked from this one and kept, unless
          // deleteArticlesWithOtherParents is set. A child that does not list this article as a
          // parent is skipped; one whose file cannot be loaded is deleted.
          foreach (var childId in articleToDelete.Children)
          {
            if (!deleteArticlesWithOtherParents)
            {
              var articleChild = GetTermArticleById(childId);
              if (articleChild != null && articleChild.HasParents)
              {
                if (!articleChild.Parents.Contains(articleId))
                  continue;

                // Example: child C has Parents [A, B] and A is being deleted. A is removed from
                // C's parents, C is saved, and C is kept. If C's Parents were just [A], C would be
                // deleted recursively below.
                if (articleChild.Parents.Count > 1)
                {
                  articleChild.Parents.Remove(articleId);
                  SaveArticleData(articleChild);
                  continue;
                }
              
              }
            }

            // The recursive call keeps cascade on and passes the same flag on, so the whole
            // subtree follows one rule.
            DeleteArticle(childId, false, null, true, deleteArticlesWithOtherParents);
          }
        }
        else if (moveChildrenToParent)
        {
          var children = articleToDelete.Children.Select(a => a);

          // Each child is moved from this article to newParentId. newParentId may be null.
          foreach (string childId in children)
          {
            MoveArticleToParent(childId, articleId, newParentId);
          }
        }
        else
        {
          // An article with children where neither cascadeDeleteChildren nor moveChildrenToParent
          // is set ends in InvalidOperationException.
          throw new InvalidOperationException("Invalid or missing specification for deletion of term with children");    
        }
      }

      if (articleToDelete != null && articleToDelete.HasReferences)
      {
        foreach (string reference in articleToDelete.References)
        {
          // autoSave is false so that references.xml is written once after the loop rather than
          // once per reference.
          RemoveReferenceEntity(reference, EntityType.Article, articleId, false);
        }

        SaveReferences();
      }

      // This does nothing for a null article. Otherwise it unlinks every file and saves files.xml
      // once.
      DeleteFileEntitiesForContainer(articleToDelete, EntityType.Article);

      // Besides dropping every node with this id, this removes the id from each parent's Children
      // list and saves those parents. The outline is then written right away.
      RemoveArticleFromOutline(articleId);
      SaveOutline();

      // This is the same folder that GetAttachmentsPath builds. For example, id "a1" gives
      // "<base>\attachments\a1". Only top-level files are deleted before the folder itself. Any
      // failure, such as a folder that is still not empty, is logged and deletion carries on.
      var attachmentsPath = Path.Combine(baseDirectory, "attachments\\" + articleId);
      if (Directory.Exists(attachmentsPath))
      {
        try
        {
          var attachments = Directory.GetFiles(attachmentsPath);
          foreach (var attachment in attachments)
          {
            System.IO.File.Delete(attachment);
          }

          Directory.Delete(attachmentsPath);
        }
        catch (Exception ex)
        {
          _Log.Error("Exception deleting attachments for article", ex);
        }
      }

      // This matches GetArticleImagesPath without creating the shared images folder. Errors are
      // logged and deletion continues.
      var imagesPath = Path.Combine(baseDirectory, "images\\" + articleId);
      if (Directory.Exists(imagesPath))
      {
        try 
	      {
            var images = Directory.GetFiles(imagesPath);
            foreach (var image in images)
            {
              System.IO.File.Delete(image);
            }
            Directory.Delete(imagesPath);
	      }
	      catch (Exception ex)
	      { 
		      _Log.Error("Exception deleting images for article",ex);
	      }
      }

      // This local hides the filename field for the rest of the method. It is the metadata path in
      // the content folder, "<id>.lml".
      var filename = GetArticleFullname(articleId);

      if (System.IO.File.Exists(filename))
      {
        System.IO.File.Delete(filename);
      }

      // The content file is named for the article's format (.docx or .html).
      filename = (articleToDelete != null) ? GetArticleContentFullname(articleToDelete) : GetArticleContentFullname(articleId);

      if (System.IO.File.Exists(filename))
      {
        System.IO.File.Delete(filename);
      }

      // When nothing could be loaded, an Article holding only the id is built so that tag cleanup
      // and the event still receive an object.
      if (articleToDelete == null)
      {
        articleToDelete = new Article
                       {
                         Id = articleId
                       };
      }

      DeleteTagsForContainer(articleToDelete);

      // Removing it from the outline read it into the cache again.
      RemoveArticleFromCache(articleId);
      // The event is raised last, after every file and list update is finished.
      OnArticleDelete(articleToDelete);
    }

    /// <summary>
    /// Does nothing for a null container or one with no files. Otherwise it unlinks each file from
    /// the container without saving, then writes files.xml once.
    /// </summary>
    private void DeleteFileEntitiesForContainer(IFileContainer container, EntityType entityType)
    {
      if (container != null && container.HasFiles)
      {
        foreach (var fileId in container.FileIds)
        {
          RemoveFileEntity(fileId, entityType, container.Id, false);
        }

        SaveFileList();
      }
    }

    /// <summary>
    /// Each of the container's tags is passed as a removal, which lowers its count or drops it. The
    /// container must not be null.
    /// </summary>
    private void DeleteTagsForContainer(ITagContainer container)
    {
      if (container.HasTags)
      {
        UpdateTagList(null, container.Tags);
      }
    }

    public override string Name
    {
      get { return "FileProjectController"; }
    }

    public override string Version
    {
      get { return "1.0"; }
    }

    /// <summary>
    /// Renames an article in four places: the index entry (saved), every outline node carrying the
    /// id (an article can sit under several parents), the article's metadata file (with modify date
    /// and user stamped), and the outline changed flag. The metadata file must load, because the
    /// loaded article is used without a null check. The outline itself is not written here.
    /// </summary>
    public override void RenameArticle(string articleId, string newTitle)
    {
      // This stays null when the index has no entry for the id, and the rename event then carries
      // a null OriginalTitle.
      string oldTitle = null;
      if (!IsLegalArticleTitle(newTitle))
      {
        // A title that fails IsLegalArticleTitle is replaced by GetLegalArticleTitle before
        // anything is stored.
        newTitle = GetLegalArticleTitle(newTitle);
      }

      var termEntry = GetTermEntryById(articleId);
      if (termEntry != null)
      {
        oldTitle = termEntry.Title;
        termEntry.Title = newTitle;
      }

      SaveIndex();

      var nodes = outline.Root.AllChildren.Nodes.Where(n => n.Data.Id == articleId);

      foreach (var node in nodes)
      {        
        node.Data.Title = newTitle;          
      }     
     
      var term = GetTermArticleById(articleId);
      term.ModifyDate = DateTime.Now;
      term.ModifyUser = CurrentUsername;

      term.Title = newTitle;
      SaveArticleData(term);

      // Only the flag is set. The outline is written by the next SaveOutline call.
      isOutlineChanged = true;
      OnArticleRename(term, oldTitle);
    }

    #region Events

    protected virtual void OnArticleRename(Article article, string oldTitle)
    {
      if (ArticleRenamed != null)
      {
        var e = new ArticleRenamedEventArgs
                  {
                    Id = article.Id,
                    Title = article.Title,
                    OriginalTitle = oldTitle
                  };
        
        ArticleRenamed(this, e);
      }
    }
    #endregion

    /// <summary>
    /// Rebuilds tag counts from scratch. It empties the list, collects every tag occurrence from
    /// loadable articles, from file records and from references, with repeats kept, and feeds them
    /// all to UpdateTagList. Example: tag "x" on two articles and one file. The first occurrence
    /// creates the Tag and the other two each call IncreaseCount.
    /// </summary>
    public override void GenerateTags()
    {
      var allTags = new List<string>();
      Project.Tags.Clear();
      
      foreach (var termEntry in Project.Articles)
      {
        // Articles whose metadata cannot be loaded add no tags.
        var term = GetTermArticleById(termEntry.Id);
        
        if (term != null)
        {
          if (term.Tags != null && term.Tags.Count > 0)
          {
            foreach (var tag in term.Tags)
            {
              allTags.Add(tag);
            }
          }
        }        
      }

      foreach (var fileEntry in Project.Files)
      {
        if (fileEntry.Tags != null)
        {
          foreach (var tag in fileEntry.Tags)
          {
            allTags.Add(tag);
          }
        }
      }

      // Reference tags count toward the same list as article and file tags.
      foreach (var reference in ReferenceController.References)
      {
        if (reference.Tags != null)
        {
          foreach (var tag in reference.Tags)
          {
            allTags.Add(tag);
          }
        }
      }

      UpdateTagList(allTags, null);
    }

    /// <summary>
    /// Rebuilds the image index from each loadable article's Images list, keyed by article id.
    /// Articles with no images get no key. The index is saved and ImagesChanged is raised.
    /// </summary>
    public override void GenerateImages()
    {
      var allImages = new Dictionary<string, List<Serialization.Image>>();
      Project.ImageIndex.Clear();

      foreach (var termEntry in Project.Articles)
      {
        var term = GetTermArticleById(termEntry.Id);

        if (term != null && term.Images != null)
        {
          foreach (string image in term.Images)
          {
            var i = new Serialization.Image
            {
              ArticleId = termEntry.Id,
              Filename = image
            };

            if (!allImages.ContainsKey(term.Id))
            {
              var list = new List<Serialization.Image>();
              list.Add(i);
              allImages.Add(term.Id, list);
            }
            else
            {
              var list = allImages[term.Id];
              list.Add(i);
            }
          }
        }
      }

      Project.ImageIndex = allImages;
      SaveImageList();

      if (ImagesChanged != null)
      {
        ImagesChanged(this, EventArgs.Empty);
      }
    }


    /// <summary>
    /// Replaces the article's entry in the image index with the given names. A null or empty list
    /// leaves no key for the article. The index is saved and ArticleImagesChanged is raised with
    /// the id.
    /// </summary>
    public override void UpdateImagesForArticle(string articleId, List<string> images)
    {
      if (Project.ImageIndex.ContainsKey(articleId))
      {
        Project.ImageIndex.Remove(articleId);
      }

      if (images != null)
      {
        foreach (var image in images)
        {
          var i = new Serialization.Image
          {
            ArticleId = articleId,
            Filename = image
          };

          // The key is removed above, so the first image creates the list and later ones append to
          // it.
          if (!Project.ImageIndex.ContainsKey(articleId))
          {
            var list = new List<Serialization.Image>();
            list.Add(i);
            Project.ImageIndex.Add(articleId, list);
          }
          else
          {
            var list = Project.ImageIndex[articleId];
            list.Add(i);
          }
        }
      }

      SaveImageList();

      if (ArticleImagesChanged != null)
      {
        ArticleImagesChanged(this, new ArticleEventArgs(articleId, null));
      }
    }

    /// <summary>
    /// Under tagLock, this rewrites the tag in the matching articles first, then moves the count in
    /// the tag list, then saves the list and raises TagsChanged.
    /// </summary>
    public override void RenameTag(Tag tag, string newTitle)
    {
      lock (tagLock)
      {
        RenameTagsWithinContainers(tag, newTitle);
        MergeTags(tag, newTitle);

        SaveTagList();
        OnTagsChanged();
      }
    }

    /// <summary>
    /// Example: "draft" with Count 3 is renamed to "drafts", which already has Count 2. "draft" is
    /// removed and "drafts" ends at Count 5. Without an existing "drafts", a new Tag "drafts" is
    /// added with Count 3.
    /// </summary>
    private void MergeTags(Tag tag, string newTitle)
    {
      project.Tags.Remove(tag);

      var existingTag = project.Tags.FirstOrDefault(t => t.Title == newTitle);
      if (existingTag != null)
      {
        existingTag.Count += tag.Count;
      }
      else
      {
        var addTag = new Tag(newTitle);
        addTag.Count = tag.Count;
        project.Tags.Add(addTag);
      }
    }

    /// <summary>
    /// Finds tagged items through the search engine and edits only results of document type
    /// Article. Each changed article is saved and re-indexed.
    /// </summary>
    private void RenameTagsWithinContainers(Tag tag, string newTitle)
    {
      // For a tag titled "draft", QueryString becomes "\"xxxdraftxxx\"", a quoted phrase with the
      // title wrapped in the same marker on both sides. Results are asked for from position 0 up
      // to 32768.
      var searchQuery = new SearchQuery
                        {
                          DocumentType = DocumentType.Tag,
                          QueryString =
                            String.Format("\"{0}{1}{0}\"",
                                          "xxx",
                                          tag.Title),
                          First = 0,
                          Last = 32768
                        };

      // The search engine must exist here. After CloseProject it is null.
      var searchResult = searchEngine.GetSearchResults(searchQuery);

      foreach (var item in searchResult.Items)
      {
        var tags = LuceneSearch.GetTagsForSearchResultItem(item);
        // Each hit is checked against its real tag list, so only items that carry exactly the old
        // title are changed.
        var tagNamePresentInItem = tags.FirstOrDefault(s => s == tag.Title);
        
        if ((tagNamePresentInItem != null) &&
            (item.DocumentType == DocumentType.Article))
        {
          var article = GetTermArticleById(item.Id);
          if (article != null)
          {
            article.Tags.Remove(tag.Title);
            article.Tags.Add(newTitle);
            SaveArticleData(article);
            // Re-indexing each article lets later tag searches find the new title instead of the
            // old one.
            searchEngine.UpdateArticleIndex(article.Id);
          }
        }
      }

    }


    /// <summary>
    /// Removals are applied before additions. A removed title whose Count is above 1 is
    /// decremented; otherwise it is dropped, and unknown titles are ignored. Each added title
    /// either increments an existing tag or creates a new one. A title that appears twice in a list
    /// is handled twice. The list is saved inside tagLock, and TagsChanged is raised outside it
    /// unless silentMode is set.
    /// </summary>
    public override void UpdateTagList(List<string> tagsToAdd, List<string> tagsToRemove, bool silentMode)
    {
      lock (tagLock)
      {
        if (tagsToRemove != null)
        {
          foreach (string title in tagsToRemove)
          {
            var removeTag = project.Tags.FirstOrDefault(t => (t.Title == title));
            
            if (removeTag != null)
            {
              if (removeTag.Count > 1)
              {
                removeTag.DecreaseCount();
              }
              else
              {
                project.Tags.Remove(removeTag);
              }
            }
          }
        }

        if (tagsToAdd != null)
        {
          foreach (string title in tagsToAdd)
          {
            var updateTag = project.Tags.FirstOrDefault(t => (t.Title == title));
            
            if (updateTag != null)
            {
              updateTag.IncreaseCount();
            }
            else
            {
              project.Tags.Add(new Tag(title));
            }
          }
        }

        SaveTagList();
      }

      if (!silentMode)
      {
        OnTagsChanged();
      }
    }

    private void OnTagsChanged()
    {
      if (TagsChanged != null)
      {
        TagsChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Rebuilds the outline from the articles' own parent and child data. Articles without parents
    /// become root nodes, sorted by title, and each one's Children are added recursively. An
    /// article listed under several parents therefore appears once under each. The result is
    /// flagged and written.
    /// </summary>
    public override void RecreateOutline()
    {
      InitOutline();

      var parents = GetTermsWithoutParents();
      foreach (var term in parents)
      {
        // GetTermsWithoutParents yields only entries whose article loaded.
        var article = GetTermArticleById(term.Id);
        var childNode = outline.Root.AddChild(new TermEntry(article.Id, article.Title, article.HexColor, article.CreateDate, article.CreateUser, article.ModifyDate, article.ModifyUser));
        AddChildrenToNodeForTerm(childNode, article);
      }

      isOutlineChanged = true;
      SaveOutline();
    }

    /// <summary>
    /// Walks Children depth first and appends one node per child that loads. Child ids whose
    /// metadata is missing are skipped, along with their subtrees.
    /// </summary>
    protected void AddChildrenToNodeForTerm(INode<TermEntry> node, Article term)
    {
      if (term.Children == null ||
          term.Children.Count == 0)
      {
        return;
      }

      foreach (var childId in term.Children)
      {
        var child = GetTermArticleById(childId);
        if (child != null)
        {
          var childNode = node.AddChild(new TermEntry(child.Id, child.Title, child.HexColor, child.CreateDate, child.CreateUser, child.ModifyDate, child.ModifyUser));
          AddChildrenToNodeForTerm(childNode, child);
        }
      }
    }

    /// <summary>
    /// Because this uses yield, nothing runs until the result is enumerated. Collection happens
    /// under lockobject, and sorting uses string.CompareTo, which is culture-sensitive and needs
    /// non-null titles.
    /// </summary>
    protected IEnumerable<TermEntry> GetTermsWithoutParents()
    {
      var terms = new List<TermEntry>();

      lock (lockobject)
      {
        foreach (var term in Project.Articles)
        {
          var article = GetTermArticleById(term.Id);
          if (article != null && !article.HasParents)
          {
            terms.Add(term);
          }
        }
      }

      terms.Sort(delegate(TermEntry x, TermEntry y)
      {
        return x.Title.CompareTo(y.Title);
      });

      foreach (var currentTerm in terms)
      {
        yield return currentTerm;
      }
    }

    /// <summary>
    /// The base outline move runs first. Then the moved article and each given parent that loads
    /// are written back to disk, and the outline is flagged but not saved. OutlineChanged is raised
    /// unless silentMode is set.
    /// </summary>
    public override void MoveArticleToParent(string articleId, string currentParentId, string newParentId, bool silentMode)
    {
      OutlineMoveArticleToParent(articleId, currentParentId, newParentId);
      isOutlineChanged = true;
      var item = GetTermArticleById(articleId);
      Article newParentTerm = null;

      if (newParentId != null)
      {
        newParentTerm = GetTermArticleById(newParentId);
      }

      Article currentParentTerm = null;
      if (currentParentId != null)
      {
        currentParentTerm = GetTermArticleById(currentParentId);
      }

      if (currentParentTerm != null)
      {
        SaveArticleData(currentParentTerm);
      }

      if (newParentTerm != null)
      {
        SaveArticleData(newParentTerm);
      }

      SaveArticleData(item);

      if (!silentMode)
      {
        RaiseOutlineChangedEvent();
      }
    }

    /// <summary>
    /// Works like MoveArticleToParent. When an index is given, the node is then placed at that
    /// position among the new parent's children.
    /// </summary>
    public override void MoveArticleToChild(string articleId, string currentParentId, string newParentId, int? index = null, bool silentMode = false)
    {
      OutlineMoveArticleToChild(articleId, currentParentId, newParentId);

      if (index != null)
      {
        MoveNode(articleId, newParentId, index.Value);
      }

      isOutlineChanged = true;
      var item = GetTermArticleById(articleId);
      Article newParentTerm = null;

      if (newParentId != null)
      {
        newParentTerm = GetTermArticleById(newParentId);
      }

      Article currentParentTerm = null;

      if (currentParentId != null)
      {
        currentParentTerm = GetTermArticleById(currentParentId);
      }

      SaveArticleData(item);

      if (currentParentTerm != null)
      {
        SaveArticleData(currentParentTerm);
      }

      if (newParentTerm != null)
      {
        SaveArticleData(newParentTerm);
      }
      if (!silentMode)
      {
        RaiseOutlineChangedEvent();
      }
    }

    /// <summary>
    /// These overloads change only node order in the outline and set the flag. No article file and
    /// no outline file is written.
    /// </summary>
    public override void MoveNode(string articleId, string parentArticleId, bool next)
    {
      OutlineMoveNode(articleId, parentArticleId, next);
      isOutlineChanged = true;
    }

    public override void MoveNode(string articleId, string parentArticleId, int index)
    {     
      OutlineMoveNode(articleId, parentArticleId, index);
      isOutlineChanged = true;
    }

    /// <summary>
    /// Takes every node with the id out of the outline, then removes the id from each parent
    /// article's Children and saves those parents. Example: an article under two parents needs two
    /// passes of the loop, and a third pass finds nothing and stops.
    /// </summary>
    public override void RemoveArticleFromOutline(string articleId)
    {
      bool wasFound = false;

      do
      {
        wasFound = false;

        // We should iterate through all children in the outline and remove all nodes corresponding to all instances of the article with the given articleId.
        foreach (var node in outline.Root.AllChildren.Nodes)
        {
          if (node.Data.Id == articleId)
          {
            node.Remove();
            wasFound = true;
            break; // since the node has been removed from the Nodes collection we cannot continue to enumerate it.
          }
        }
      } while (wasFound);

      // Loading the article here puts it back in the cache, which is why DeleteArticle evicts it
      // again afterwards.
      var article = GetTermArticleById(articleId);
      if ((article != null) && (article.Parents != null) && (article.Parents.Count > 0))
      {
        foreach (var parent in article.Parents)
        {
          var parentArticle = GetTermArticleById(parent);
          if (parentArticle != null)
          {
            var children = parentArticle.Children;
            if ((children != null) && children.Contains(articleId))
            {
              children.Remove(articleId);
            }

            parentArticle.Children = children;
            SaveArticleData(parentArticle);
          }
        }
      }

      isOutlineChanged = true;
    }

    /// <summary>
    /// Writes the metadata as "&lt;id&gt;.lml" in the content folder, then evicts the cached copy
    /// so the next read comes from disk. A failure, including a null article, is logged and is not
    /// reported to the caller.
    /// </summary>
    public override void SaveArticleData(Article term)
    {
      try
      {
        var filename = GetArticleFullname(term.Id);
        Serializer.SaveArticle(term, filename);
        RemoveArticleFromCache(term.Id);
      }
      catch (Exception ex)
      {
        _Log.Error("Exception saving article data.", ex);
      }
    }

    /// <summary>
    /// Writes the raw bytes to the content file whose extension follows the article's format, then
    /// extracts images from it. Extraction changes article.Images in memory and rewrites the image
    /// index, but this method does not write the article's metadata file.
    /// </summary>
    public override void SaveArticleContent(Article article, byte[] content)
    {
      var filename = GetArticleContentFullname(article);
      System.IO.File.WriteAllBytes(filename, content);
      ExtractArticleImages(article);
    }

    /// <summary>
    /// Content other than HTML is a Word package (as the search reads it) and has its images pulled
    /// out. The folder is emptied first, so images dropped from the document do not stay behind.
    /// A folder left with no images is deleted.
    /// </summary>
    private void ExtractArticleImages(Article article)
    {
      if ((article != null) && (article.Format != ArticleFormat.Html))
      {
        try
        {
          var contentFilename = GetArticleContentFullname(article);
          var imagesPath = GetArticleImagesPath(baseDirectory, article.Id);
          // Emptying the folder before copying means the folder ends up holding exactly the images
          // the document currently contains.
          ClearDirectory(imagesPath);
          var images = DocxPackage.CopyImages(contentFilename, imagesPath);
          _Log.Debug(String.Format("Extracted {0} images from article {1}", images.Count, article.Id));
          
          article.Images = new System.Collections.ArrayList(images);
          // This saves images.xml and raises ArticleImagesChanged for this article.
          UpdateImagesForArticle(article.Id, images);
          if (article.Images.Count == 0 && Directory.Exists(imagesPath))
          {
            // The delete is recursive, so the folder goes even if something besides files was left
            // in it.
            Directory.Delete(imagesPath, true);
          }
        }
        catch (Exception ex)
        {
          _Log.Error("Exception in ExtractArticleImages " + article, ex);
        }
      }
    }

    /// <summary>
    /// Creates "&lt;base&gt;\images" if it is missing. Every lookup that goes through this has that
    /// side effect, reads included.
    /// </summary>
    public static string GetAndPrepareImagesPath(string baseDirectory)
    {
      var imagesPath = Path.Combine(baseDirectory, "images");
      if (!Directory.Exists(imagesPath))
      {
        Directory.CreateDirectory(imagesPath);
      }

      return imagesPath;
    }

    /// <summary>
    /// Example: base "C:\P" and id "a1" give "C:\P\images\a1". Only the shared images folder is
    /// created, not the per-article one.
    /// </summary>
    public static string GetArticleImagesPath(string baseDirectory, string articleId)
    {
      var imagesPath = GetAndPrepareImagesPath(baseDirectory);
      return Path.Combine(imagesPath, articleId);
    }

    /// <summary>
    /// Deletes the files directly inside the folder and leaves subfolders and the folder itself.
    /// The first failure stops the loop and is logged.
    /// </summary>
    static void ClearDirectory(string path)
    {
      if (Directory.Exists(path))
      {
        try
        {
          var directory = new DirectoryInfo(path);
          foreach (var file in directory.GetFiles())
          {
            file.Delete();
          }
        }
        catch (Exception e)
        {
          _Log.Error("Exception deleting directory " + path, e);
        }
      }
    }

    /// <summary>
    /// Writes "&lt;base&gt;\images\preview\&lt;id&gt;.png", the same path GetArticlePreviewFilename
    /// returns. A null bitmap writes nothing, though the images folder is still created.
    /// </summary>
    public override void SaveArticlePreview(string articleId, Bitmap previewImage)
    {
      var imagesPath = GetAndPrepareImagesPath(baseDirectory);

      if (previewImage != null)
      {
        var previewPath = Path.Combine(imagesPath, "preview");
        if (!Directory.Exists(previewPath))
        {
          Directory.CreateDirectory(previewPath);
        }

        var previewName = Path.Combine(previewPath, String.Format("{0}.png", articleId));

        previewImage.Save(previewName, ImageFormat.Png);
      }
    }

    /// <summary>
    /// Image.FromFile keeps the file open until the returned image is disposed. Compare
    /// GetReferenceCover, which loads from a copy in memory instead. A missing file or a load error
    /// returns null.
    /// </summary>
    public override Image GetImage(string articleId, string filename)
    {
      var imagesPath = GetArticleImagesPath(baseDirectory, articleId);

      try
      {
        var imageName = Path.Combine(imagesPath, filename);

        if (System.IO.File.Exists(imageName))
        {
          return Image.FromFile(imageName);
        }
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in GetImage", ex);
      }      

      return null;
    }

    protected void OnArticleChanged(Article article)
    {
      if (ArticleChanged != null)
      {
        ArticleChanged(this, new ArticleChangedEventArgs(article.Id, article.Title));
      }
    }

    [Obsolete]
    public string GetAttachmentFilename(Article article, string attachment)
    {
      return GetAttachmentFilename(article.Id, attachment);
    }

    /// <summary>
    /// A relative attachment name resolves under the article's attachment folder. For example, id
    /// "a1" and "doc.pdf" give "&lt;base&gt;\attachments\a1\doc.pdf". A rooted path is returned
    /// unchanged.
    /// </summary>
    [Obsolete]
    public string GetAttachmentFilename(string articleId, string attachment)
    {
      var attachmentRoot = Path.GetPathRoot(attachment);

      var path = GetRelativeAttachmentFilename(articleId, baseDirectory, attachment);

      // GetPathRoot returns an empty string only for a path with no root at all.
      if (attachmentRoot.Length == 0)
      {
        return Path.Combine(baseDirectory, path);
      }

      return attachment;
    }

    [Obsolete]
    public string GetReferenceAttachmentFilename(string filename)
    {
      return GetReferenceAttachmentFilename(baseDirectory, filename);
    }

    /// <summary>
    /// A relative name resolves under "&lt;base&gt;\attachments\references". A rooted name is
    /// returned as given.
    /// </summary>
    [Obsolete]
    public static string GetReferenceAttachmentFilename(string baseDirectory, string filename)
    {
      if (!Path.IsPathRooted(filename))
      {
        var attachmentPath = Path.Combine(baseDirectory, "attachments\\references");
        filename = Path.Combine(attachmentPath, filename);
      }
      return filename;
    }

    /// <summary>
    /// Returns a path relative to the base directory, for example "attachments\a1\doc.pdf", for
    /// relative names. Rooted names come back unchanged.
    /// </summary>
    public static string GetRelativeAttachmentFilename(string articleId, string baseDirectory, string attachment)
    {
      var attachmentRoot = Path.GetPathRoot(attachment);

      if (attachmentRoot.Length == 0)
      {
        string relativePath = "attachments\\" + articleId;
        return Path.Combine(relativePath, attachment);
      }
      return attachment;
    }

    public override Article GetTermArticleById(string id)
    {
      return GetTermArticleById(id, false);
    }

    /// <summary>
    /// Under lockobject, this checks the cache unless forceReload is set. It then tries
    /// "content\&lt;id&gt;.lml" and falls back to "&lt;base&gt;\&lt;id&gt;.lml", loads the article,
    /// and caches it. A missing title becomes CoreStrings.UnknownTitle. Load errors are logged and
    /// give null, as does a missing file.
    /// </summary>
    public override Article GetTermArticleById(string id, bool forceReload)
    {
      lock(lockobject)
      {
        //Check the cache first
        if (!forceReload)
        {
          var cachedArticle = GetArticleFromCache(id);
          if (cachedArticle != null)
            return cachedArticle;
        }


        string filename = GetArticleFullname(id);
        if (!System.IO.File.Exists(filename))
        {
          // After this fallback, the warning below names the legacy path when neither file exists.
          filename = GetLegacyArticleFullname(id);
        }

        if (System.IO.File.Exists(filename))
        {
          try
          {
            var article = Serializer.LoadArticle(filename);
            if (article.Title == null)
            {
              _Log.Warn("GetTermArticleById: title is null!");
              article.Title = CoreStrings.UnknownTitle;
            }

            // With forceReload set, the freshly loaded copy is what ends up in the cache.
            AddArticleToCache(article);

            return article;

          }
          catch (Exception ex)
          {
            _Log.Error("Exception loading article " + filename, ex);
          }
        }
        else
        {
          _Log.Warn(String.Format("Article file {0} could not be found!", filename));
        }
      }

      return null;
    }

    /// <summary>
    /// Under indexLock, this adds an index entry (saved at once) and a root outline node. It then
    /// moves the node under each listed parent and moves each listed child under it. Parents and
    /// Children must be non-null. The article's metadata file is not written here, so
    /// DuplicateArticle saves it before calling. The outline is saved and ArticleAdded is raised
    /// with edit mode on.
    /// </summary>
    public override void AddArticle(Article term, string parentId, bool openEditMode)
    {
      lock (indexLock)
      {
        var termEntry = new TermEntry(term.Id, term.Title, Color.Empty.ToKnownColor().ToString(), DateTime.Now, CurrentUsername);
        project.Articles.Add(termEntry);
        SaveIndex();

        outline.Root.AddChild(termEntry);
        foreach (var parent in term.Parents)
        {
          MoveArticleToChild(term.Id, null, parent, null);
        }

        foreach (var child in term.Children)
        {
          MoveArticleToChild(child, null, term.Id, null);
        }      
        isOutlineChanged = true;
        SaveOutline();
        OnArticleAdded(term, true);
      }
    }

    /// <summary>
    /// Under indexLock, this adds an index entry and a root node, then places the node under
    /// parentId at the given index, or at the given root position when there is no parent. The
    /// metadata file is not written here.
    /// </summary>
    public override void AddNewArticle(Article article, string parentId = null, int? index = null, bool silentMode = false, bool autoSave = true)
    {
      lock (indexLock)
      {
        var termEntry = new TermEntry(article.Id, article.Title, article.HexColor, DateTime.Now, CurrentUsername);
        project.Articles.Add(termEntry);

        outline.Root.AddChild(termEntry);

        if (parentId != null)
        {
          MoveArticleToChild(article.Id, null, parentId, index, silentMode);
        }
        else if (index.HasValue)
        {
          MoveNode(article.Id, null, index.Value);
        }

        isOutlineChanged = true;

        // Silent mode skips ArticleAdded and adds the article to the search index directly.
        if (!silentMode)
        {
          OnArticleAdded(article, true, parentId);
        }
        else
        {
          searchEngine.AddArticleIndex(article.Id);
        }

        // With autoSave off, nothing is written. The caller must call SaveOutline and SaveIndex
        // later, for example after adding a batch.
        if (autoSave)
        {
          SaveOutline();
          SaveIndex();
        }
      }
    }

    /// <summary>
    /// Copies color and modify fields onto the index entry, or adds a full entry when the id is
    /// missing from the index. It then recolors every outline node with the id and saves the
    /// article and the index. The index title is not changed here, and the outline is flagged only
    /// when a node matched; it is not written.
    /// </summary>
    public override void UpdateTermArticle(Article article)
    {
      RemoveArticleFromCache(article.Id);

      var termEntry = GetTermEntryById(article.Id);
      if (termEntry != null)
      {
        termEntry.Color = article.HexColor;
        termEntry.ModifyDate = article.ModifyDate;
        termEntry.ModifyUser = article.ModifyUser;
      }
      else
      {
        termEntry = new TermEntry(article.Id, article.Title, article.HexColor, article.CreateDate, article.CreateUser, article.ModifyDate, article.ModifyUser);
        project.Articles.Add(termEntry);
      }

      foreach (var node in outline.Root.AllChildren.Nodes)
      {
        if (node.Data.Id == termEntry.Id)
        {
          node.Data.Color = article.HexColor;
          isOutlineChanged = true;
        }
      }


      SaveArticleData(article);

      SaveIndex();

      OnArticleChanged(article);
    }

    /// <summary>
    /// Writes "&lt;base&gt;\tags.xml".
    /// </summary>
    public override void SaveTagList()
    {
      var filename = GetTagListFilename();
      Serializer.SaveTags(project.Tags, filename);
    }

    string GetTagListFilename()
    {
      return Path.Combine(baseDirectory, "tags.xml");
    }

    /// <summary>
    /// On any load error the list is rebuilt from articles, files and references by GenerateTags,
    /// which also saves it.
    /// </summary>
    void LoadTagList()
    {
      try
      {
        var filename = GetTagListFilename();
        project.Tags = Serializer.LoadTags(filename);        
      }
      catch (Exception ex)
      {
        _Log.Error("Exception loading tag list", ex);
        GenerateTags();
      }

    }

    /// <summary>
    /// Adds the link only if this file does not already have it. files.xml is written only when a
    /// link was added and autoSave is on. An unknown file id does nothing.
    /// </summary>
    public override void AddFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true)
    {
      var file = GetFileById(fileId);
      if (file != null)
      {
        var entity = file.Entities.FirstOrDefault(e => (e.Type == entityType) && (e.Id == id));

        if (entity == null)
        {
          file.Entities.Add(new Entity(entityType, id));

          if (autoSave)
          {
            SaveFileList();
          }
        }
      }
    }

    /// <summary>
    /// With autoSave on, files.xml is written whenever the file exists, even when no link was
    /// found.
    /// </summary>
    public override void RemoveFileEntity(string fileId, EntityType entityType, string id, bool autoSave = true)
    {
      var file = GetFileById(fileId);
      if (file != null)
      {
        var entity = file.Entities.FirstOrDefault(e => (e.Type == entityType) && (e.Id == id));

        if (entity != null)
        {
          file.Entities.Remove(entity);
        }

        if (autoSave)
        {
          SaveFileList();
        }
      }

    }

    /// <summary>
    /// Copies every field of newFile onto the stored record and keeps the record's Id. If the
    /// filename differs, the old copy on disk is deleted first (this applies only to copied,
    /// non-temporary files). newFile's own content is not copied anywhere. FileChanged is raised
    /// before files.xml is saved.
    /// </summary>
    public override void UpdateFile(string fileId, File newFile)
    {
      var file = GetFileById(fileId);
      if(file != null)
      {
        if(file.Filename != newFile.Filename)
        {
          DeleteFileFromDisk(file);
        }
        file.CreateDate = newFile.CreateDate;
        file.Description = newFile.Description;
        file.Entities = newFile.Entities;
        file.Exists = newFile.Exists;
        file.Filename = newFile.Filename;
        file.FileType = newFile.FileType;
        file.IsReference = newFile.IsReference;
        file.ModifyDate = newFile.ModifyDate;
        file.Size = newFile.Size;
        file.Tags = newFile.Tags;
        file.Url = newFile.Url;

        if (FileChanged != null)
        {
          FileChanged(this, new FileEventArgs(){Id = file.Id});
        }
        SaveFileList();    
      }
    }    

    /// <summary>
    /// Renames the file on disk inside its current folder, which is the Url for a reference and the
    /// files folder otherwise, then updates the record. Example: Url "D:\x\a.pdf" and "b.pdf" move
    /// the file to "D:\x\b.pdf" and set Url to that path. Any failure, such as an existing target
    /// that File.Move refuses to overwrite, leaves the record as it was and raises no event.
    /// </summary>
    public override void RenameFile(string fileId, string newName)
    {
      var file = GetFileById(fileId);
      if (file != null)
      {
        try
        {
          string currentPath = null;
          if (file.IsReference)
          {
            currentPath = file.Url;
          }
          else
          {
            currentPath = GetFullPathForFile(file);
          }

          string directory = Path.GetDirectoryName(currentPath);
          string moveTarget = Path.Combine(directory, newName);

          System.IO.File.Move(currentPath, moveTarget);

          file.Filename = newName;

          if (file.IsReference)
          {
            file.Url = moveTarget;
          }

          if (FileChanged != null)
          {
            FileChanged(this, new FileEventArgs(){Id = file.Id});
          }

          SaveFileList();
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Resolves the path the same way GetFullPathForFile does. File.Exists returns false rather
    /// than throwing for a null or malformed path.
    /// </summary>
    public override bool FileExists(File file)
    {
      string fullPath = GetFullPathForFile(file);

      try
      {
        return System.IO.File.Exists(fullPath);
      }
      catch (Exception)
      {
      }

      return false;
    }

    /// <summary>
    /// Writes "&lt;base&gt;\files.xml".
    /// </summary>
    public override void SaveFileList()
    {
      var filename = GetFileListFilename();
      Serializer.SaveFiles(project.Files, filename);
    }

    string GetFileListFilename()
    {
      return Path.Combine(baseDirectory, "files.xml");
    }

    /// <summary>
    /// On a load error this only logs, and Project.Files keeps whatever it held before.
    /// </summary>
    void LoadFileList()
    {
      try
      {
        var filename = GetFileListFilename();
        project.Files = Serializer.LoadFiles(filename);
      }
      catch (Exception ex)
      {
        _Log.Error("Exception loading file list", ex);
      }
    }

    /// <summary>
    /// Writes "&lt;base&gt;\images.xml".
    /// </summary>
    public override void SaveImageList()
    {
      var filename = GetImageListFilename();
      Serializer.SaveImages(project.ImageIndex, filename);
    }

    string GetImageListFilename()
    {
      return Path.Combine(baseDirectory, "images.xml");
    }

    /// <summary>
    /// On a load error the index is rebuilt from article data by GenerateImages, which also saves
    /// it and raises ImagesChanged.
    /// </summary>
    void LoadImageList()
    {
      try
      {
        var filename = GetImageListFilename();
        project.ImageIndex = Serializer.LoadImages(filename);        
      }
      catch (Exception ex)
      {
        _Log.Error("Exception loading image list", ex);
        GenerateImages();
      }
    }

    /// <summary>
    /// Writes "&lt;base&gt;\index.xml" under indexLock. Nothing happens when no project is set.
    /// </summary>
    public override void SaveIndex()
    {
      lock (indexLock)
      {
        if (project != null)
        {
          var filename = GetIndexFilename();
          Serializer.SaveIndex(project.Articles, filename);
        }
      }
    }

    /// <summary>
    /// Replaces the article list from index.xml and gives any entry with a null title the
    /// UnknownTitle text. That repair is not written back here.
    /// </summary>
    public override void LoadIndex()
    {
      lock (indexLock)
      {
        if (project != null)
        {
          var filename = GetIndexFilename();
          project.Articles = Serializer.LoadIndex(filename);

          var terms = project.Articles.Where(t => (t.Title == null));
          foreach (var term in terms)
          {
            term.Title = CoreStrings.UnknownTitle;
          }
        }
      }
    }

    public string GetIndexFilename()
    {
      return Path.Combine(baseDirectory, "index.xml");
    }

    public void CreateDomainPreview()
    {
    }

    /// <summary>
    /// Returns "&lt;base&gt;\images\preview\&lt;id&gt;.png". Building the path creates the preview
    /// folder if needed.
    /// </summary>
    public string GetArticlePreviewFilename(string articleId)
    {
      return Path.Combine(GetArticlePreviewDirectory(), articleId + ".png");
    }

    /// <summary>
    /// Removes the preview if it exists. Errors are ignored.
    /// </summary>
    private void DeleteArticlePreview(Article article)
    {
      var filename = GetArticlePreviewFilename(article.Id);

      try
      {
        if (System.IO.File.Exists(filename))
        {
          System.IO.File.Delete(filename);
        }
      }
      catch (Exception)
      {
      }
    }

    private string GetArticlePreviewDirectory()
    {
      var path = Path.Combine(baseDirectory, "images\\preview");

      if (!Directory.Exists(path))
      {
        Directory.CreateDirectory(path);
      }

      return path;
    }

    /// <summary>
    /// Reads the article through the cache and writes it back to its metadata file.
    /// </summary>
    public override void SaveTermArticle(string termId)
    {
      SaveArticleData(GetTermArticleById(termId));
    }

    /// <summary>
    /// Reads "&lt;base&gt;\outline.lcf" under outlineLock and hands this controller to the
    /// serializer. Errors are logged and rethrown to the caller.
    /// </summary>
    public override void LoadOutline()
    {
      _Log.Debug("LoadOutline()");

      try
      {
        var filename = Path.Combine(baseDirectory, "outline.lcf");

        lock (outlineLock)
        {
          _Log.Debug("LoadOutline() received lock. deserializing outline...");
          Serializer.OpenOutline(filename, this);
          _Log.Debug("LoadOutline() deserializing done. Releasing lock");
        }
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in LoadOutline:", ex);
        throw ex;
      }

    }
    
    /// <summary>
    /// Nothing is written for a read-only project or when nothing is flagged. A successful write
    /// clears the flag, so repeated calls without changes cost nothing.
    /// </summary>
    public override void SaveOutline()
    {
      _Log.Debug("SaveOutline()");

      if (!ReadOnly && isOutlineChanged)
      {
        lock (outlineLock)
        {
          _Log.Debug("SaveOutline() received lock. serializing outline...");
          Serializer.SaveOutline(Path.Combine(baseDirectory, "outline.lcf"), this.Outline);
          isOutlineChanged = false;
          _Log.Debug("SaveOutline() serializing done. Releasing lock");
        }
      }

      _Log.Debug("SaveOutline() done."); 
    }

 
    /// <summary>
    /// The title is made filename-safe with '_' as the replacement character, then ".lex" is added.
    /// For example, "Notes" gives "Notes.lex".
    /// </summary>
    public static string GetProjectFilename(string title)
    {
      var path = Helper.GetValidFilename(title, '_');
      return String.Format("{0}.lex", path);      
    }

    /// <summary>
    /// The new title is set in memory even when the file move fails. On success the project file is
    /// moved within the base directory, and the field and the Filename property follow it. A failed
    /// move, for instance onto an existing name, is only logged. The title is not saved here.
    /// </summary>
    public override void RenameProject(string title)
    {
      if (!ReadOnly)
      {
        this.Project.Title = title;

        try
        {
          string currentName = this.filename;
          string moveTarget = Path.Combine(baseDirectory, GetProjectFilename(title));

          System.IO.File.Move(currentName, moveTarget);

          this.filename = moveTarget;
          this.Properties["Filename"] = this.filename;
        }
        catch(Exception ex)
        {
          _Log.Error("Excpeption in RenameProject:", ex);          
        }
      }
    }

    /// <summary>
    /// Does nothing when read-only. Otherwise it writes the project file, which throws on failure,
    /// then raises ProjectChanged.
    /// </summary>
    public override void SaveProject()
    {
      if (!ReadOnly)
      {
        SerializeProjectFile();

        if(ProjectChanged != null)
        {
          ProjectChanged(this, new ProjectChangedEventArgs());
        }
      }
    }

    /// <summary>
    /// Errors from the serializer are passed on to the caller.
    /// </summary>
    private void SerializeProjectFile()
    {
      try
      {
        Serializer.SaveProject(Project, filename);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    protected virtual void OnArticleDelete(Article article)
    {
      if (ArticleDeleted != null)
      {
        ArticleDeleted(this, new ArticleEventArgs(article));
      }
    }

    protected virtual void OnArticleAdded(Article article, bool openEditMode = false, string parentId = null)
    {
      if (ArticleAdded != null)
      {
        var args = new ArticleEventArgs(article);
        args.OpenEditMode = openEditMode;
        args.ParentId = parentId;

        ArticleAdded(this, args);
      }
    }

    #region GetFullname
    /// <summary>
    /// Metadata files are named "&lt;id&gt;.lml" inside the content folder.
    /// </summary>
    public string GetArticleFullname(Article article)
    {
      return Path.Combine(ContentDirectory, GetArticleFilename(article));
    }

    public string GetArticleFullname(string articleId)
    {
      return Path.Combine(ContentDirectory, GetArticleFilename(articleId));
    }

    /// <summary>
    /// Legacy files sit directly in the base directory rather than in the content folder.
    /// </summary>
    public string GetLegacyArticleFullname(string articleId)
    {
      return Path.Combine(BaseDirectory, GetArticleFilename(articleId));
    }

    /// <summary>
    /// The legacy content name always uses the .docx form, whatever the article's format.
    /// </summary>
    public string GetLegacyArticleContentFullname(string articleId)
    {
      return Path.Combine(BaseDirectory, GetArticleContentFilename(articleId));
    }

    public string GetArticleContentFullname(Article article)
    {
      return Path.Combine(ContentDirectory, GetArticleContentFilename(article));
    }

    /// <summary>
    /// A file project keeps no versions, so every version reads the one content file.
    /// </summary>
    public string GetArticleContentFullname(Article article, Version version)
    {
      return GetArticleContentFullname(article);
    }

    public string GetArticleContentFullname(string articleId)
    {
      return Path.Combine(ContentDirectory, GetArticleContentFilename(articleId));
    }

    public string TemplateDirectory
    {
      get { return Path.Combine(baseDirectory, "template"); }
    }

    /// <summary>
    /// For example, base "C:\P" gives "C:\P\content".
    /// </summary>
    public string ContentDirectory
    {
      get { return GetContentDirectory(baseDirectory) ; }
    }

    public static string GetContentDirectory(string baseDirectory)
    {
      return Path.Combine(baseDirectory, "content");
    }

    public string GetTemplateFile()
    {
      return Path.Combine(TemplateDirectory, TemplateFilename);
    }

    /// <summary>
    /// Returns an empty array when "template\template.txd" does not exist.
    /// </summary>
    public override byte[] GetTemplateContent()
    {
      string filename = GetTemplateFile();
      if (System.IO.File.Exists(filename))
      {
        return System.IO.File.ReadAllBytes(filename);
      }

      return new byte[0];
    }

    /// <summary>
    /// File.WriteAllBytes does not create folders, so the template folder must already exist.
    /// </summary>
    public override void SaveTemplateContent(byte[] content)
    {
      var filename = GetTemplateFile();
      System.IO.File.WriteAllBytes(filename, content);
    }

    /// <summary>
    /// First tries "content\&lt;id&gt;.html" or "content\&lt;id&gt;.docx" according to format, then
    /// the legacy "&lt;base&gt;\&lt;id&gt;.docx". It returns an empty array when neither exists.
    /// </summary>
    public override byte[] GetArticleContent(string articleId, ArticleFormat format)
    {
      string file = Path.Combine(ContentDirectory, GetArticleContentFilename(articleId, format));
      if (System.IO.File.Exists(file))
      {
        return System.IO.File.ReadAllBytes(file);
      }
      else
      {
        file = GetLegacyArticleContentFullname(articleId);
        if (System.IO.File.Exists(file))
        {
          return System.IO.File.ReadAllBytes(file);
        }
      }

      return new byte[0];
    }
    #endregion

    #region GetFilename
    public static string TemplateFilename
    {
      get { return "template.txd"; }
    }

    public static string GetArticleFilename(string articleId)
    {
      return String.Format("{0}.lml", articleId);
    }

    public static string GetArticleFilename(Article article)
    {
      return GetArticleFilename(article.Id);
    }

    public static string GetArticleContentFilename(string articleId)
    {
      return String.Format("{0}.docx", articleId);
    }

    public static string GetArticleContentFilename(string articleId, ArticleFormat format)
    {
      // Only Html gets ".html". Every other format maps to ".docx".
      return (format == ArticleFormat.Html) ? String.Format("{0}.html", articleId) : GetArticleContentFilename(articleId);
    }

    public static string GetArticleContentFilename(Article article)
    {
      return (article != null) ? GetArticleContentFilename(article.Id, article.Format) : null;
    }
    #endregion

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Managed cleanup runs only when disposing is true; the finalizer passes false and so only
    /// sets the flag. After disposal, outline is null.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!isDisposed)
      {
        if (disposing)
        {
          project.Dispose();
          ClearCache();

          outline.Clear();
          outline = null;
        }

      }

      isDisposed = true;
    }

    ~FileProjectController()
    {
      Dispose(false);
    }  


    /// <summary>
    /// Creates a new article with a fresh id and the current user and time, copying format, notes
    /// and image names. The title becomes "&lt;title&gt; - &lt;CoreStrings.Copy&gt;", made legal.
    /// The content file and preview are copied to the new id's names, overwriting any existing
    /// files. File, reference and tag lists are carried over only when asked for and non-null, and
    /// carried tags raise the tag counts. The metadata file is saved before AddArticle so the new
    /// index entry points at an existing file. The original must load.
    /// </summary>
    public override string DuplicateArticle(string articleId, bool copyFiles, bool copyReferences, bool copyTags)
    {
      var article = GetTermArticleById(articleId);

      var dupArticle = new Article();
      dupArticle.Id = GenerateArticleId();
      dupArticle.CreateDate = DateTime.Now;
      dupArticle.CreateUser = CurrentUsername;
      dupArticle.ModifyUser = CurrentUsername;
      dupArticle.ModifyDate = DateTime.Now;
      dupArticle.Format = article.Format;
      dupArticle.Notes = article.Notes;

      string title = String.Format("{0} - {1}", article.Title, CoreStrings.Copy);

      dupArticle.Title = GetLegalArticleTitle(title);
      dupArticle.Images = article.Images;

      string filename = GetArticleContentFullname(article);
      string newFilename = GetArticleContentFullname(dupArticle);

      if (System.IO.File.Exists(filename))
      {
        System.IO.File.Copy(filename, newFilename, true);
      }
      else
      {
        // A missing content file only logs a warning. The duplicate is still created.
        _Log.Warn(String.Format("Content file for {0} not found!",article));
      }

      if (copyFiles && (article.FileIds != null))
      {
        dupArticle.FileIds = article.FileIds;
      }

      if (copyReferences && (article.References != null))
      {
        dupArticle.References = article.References;
      }

      if (copyTags && (article.Tags != null))
      {
        dupArticle.Tags = article.Tags;
        // Each copied tag counts once more in the tag list, and TagsChanged is raised.
        UpdateTagList(dupArticle.Tags, null);
      }

      var articlePreviewFile = GetArticlePreviewFilename(article.Id);
      if (System.IO.File.Exists(articlePreviewFile))
      {
        var dupArticlePreviewFile = GetArticlePreviewFilename(dupArticle.Id);

        try
        {
          System.IO.File.Copy(articlePreviewFile, dupArticlePreviewFile, true);          
        }
        catch (Exception ex)
        {
          _Log.Error(String.Format("Error copying preview image. source: {0}, target {1}:", articlePreviewFile, dupArticlePreviewFile), ex);
        }
      }

      SaveArticleData(dupArticle);
      AddArticle(dupArticle, false);

      return dupArticle.Id;
    }

    /// <summary>
    /// Reads "&lt;base&gt;\references.xml". A missing file or a load error gives a new empty list.
    /// </summary>
    public override List<Reference> LoadReferences()
    {
      var filename = Path.Combine(baseDirectory, "references.xml");

      if (System.IO.File.Exists(filename))
      {
        try
        {
          return Serializer.LoadReferences(filename);
        }
        catch (Exception ex)
        {
          _Log.Error("Exception loading References.", ex);
        }        
      }

      return new List<Reference>();
    }

    /// <summary>
    /// Writes the reference controller's list under referenceLock. Failures are logged and not
    /// reported to the caller.
    /// </summary>
    public override void SaveReferences()
    {
      lock (referenceLock)
      {
        var filename = Path.Combine(baseDirectory, "references.xml");
 
        try
        {
          Serializer.SaveReferences(referenceController.References, filename);
        }
        catch (Exception ex)
        {         
          _Log.Error("Exception saving reference " + filename, ex);
        }
      }
    }

    /// <summary>
    /// Replaces the stored reference with the one passed in, at the same position, after stamping
    /// that instance's modify date and user. Nothing is saved here. The break ends the loop right
    /// after the replacement; for a List&lt;T&gt;, continuing to enumerate after the indexer write
    /// would throw.
    /// </summary>
    public override void UpdateReference(Reference reference)
    {
      foreach (var r in ReferenceController.References)
      {
        if (r.Id == reference.Id)
        {
          reference.ModifyDate = DateTime.Now;
          reference.ModifyUser = CurrentUsername;
          var index = ReferenceController.References.IndexOf(r);
          ReferenceController.References[index] = reference;

          if(ReferenceChanged != null)
          {
            ReferenceChanged(this, new ReferenceEventArgs(){ReferenceId = reference.Id});
          }
          break;
        }
      }
    }

    /// <summary>
    /// Removes the reference, lowers the counts of its tags, unlinks its files and saves files.xml,
    /// then raises ReferenceDeleted. An unknown id does nothing.
    /// </summary>
    public override void DeleteReference(string referenceId)
    {
      var reference = ReferenceController.GetReferenceById(referenceId);
      if (reference != null)
      {
        ReferenceController.DeleteReference(referenceId);
        DeleteTagsForContainer(reference);
        DeleteFileEntitiesForContainer(reference, EntityType.Reference);

        if (ReferenceDeleted != null)
        {
          ReferenceDeleted(this, new ReferenceEventArgs() { ReferenceId = referenceId });
        }
      }
    }

    /// <summary>
    /// Create and modify stamps get the same time and user. The reference is appended without a
    /// duplicate check and is not saved here.
    /// </summary>
    public override void AddReference(Reference reference, bool silentMode)
    {
      reference.CreateDate = reference.ModifyDate = DateTime.Now;
      reference.CreateUser = reference.ModifyUser = CurrentUsername;

      ReferenceController.References.Add(reference);

      if (!silentMode)
      {
        if (ReferenceAdded != null)
        {
          ReferenceAdded(this, new ReferenceEventArgs() { ReferenceId = reference.Id });
        }
      }
    }

    /// <summary>
    /// Resolves the reference's article links to index entries, drops ids missing from the index,
    /// and sorts by title. An unknown reference gives an empty list.
    /// </summary>
    public override List<TermEntry> GetArticlesWithReference(string referenceId)
    {
      var articles = new List<TermEntry>();

      var reference = ReferenceController.GetReferenceById(referenceId);
      if (reference != null)
      {
        var articleIds = from entity in reference.Entities
                         where entity.Type == EntityType.Article
                         select entity.Id;

        foreach (var articleId in articleIds)
        {
          var article = GetTermEntryById(articleId);
          if (article != null)
          {
            articles.Add(article);
          }
        }

        articles = (from x in articles
                   orderby x.Title
                   select x).ToList();
      }

      return articles;
    }

    /// <summary>
    /// Returns "&lt;base&gt;\images\references\&lt;id&gt;.png". Both folders are created if
    /// missing.
    /// </summary>
    public static string GetReferenceCoverFilename(string referenceId, string baseDirectory)
    {
      var referencePath = GetAndPrepareReferencesCoverPath(baseDirectory);
      var filename = Path.Combine(referencePath, String.Format("{0}.png", referenceId));
      return filename;
    }

    static string GetAndPrepareReferencesCoverPath(string baseDirectory)
    {
      var imagesPath = GetAndPrepareImagesPath(baseDirectory);
      var referencePath = Path.Combine(imagesPath, "references");
      if (!Directory.Exists(referencePath))
      {
        Directory.CreateDirectory(referencePath);
      }

      return referencePath;
    }

    /// <summary>
    /// Saves as PNG. Failures, including a null image, are logged.
    /// </summary>
    public override void SaveReferenceCover(string referenceId, Image cover)
    {
      var filename = GetReferenceCoverFilename(referenceId, baseDirectory);
      try
      {
        cover.Save(filename, ImageFormat.Png);
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in SaveReferenceCover:", ex);
      }      
    }

    /// <summary>
    /// Missing file or load errors return null rather than throwing. The image reads from a copy in
    /// memory, which stays open with it, so the file itself is not kept locked.
    /// </summary>
    public override Image GetReferenceCover(string referenceId)
    {
      var filename = GetReferenceCoverFilename(referenceId, baseDirectory);

      try
      {
        if (System.IO.File.Exists(filename))
        {
          using (var fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
          {
            // The memory stream is left open because Image.FromStream needs its stream for as long
            // as the image is used.
            var ms = new MemoryStream();
            fs.CopyTo(ms);
            ms.Position = 0;
            return Image.FromStream(ms);
          }
        }
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in GetReferenceCover:", ex);
      }

      return null;
    }

    public override void DeleteReferenceCover(string referenceId)
    {
      var filename = GetReferenceCoverFilename(referenceId, baseDirectory);

      try
      {
        if (System.IO.File.Exists(filename))
        {
          System.IO.File.Delete(filename);
        }
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in DeleteReferenceCover:", ex);
      }
    }

    private void OnReferencesChanged()
    {
      if (ReferencesChanged != null)
      {
        ReferencesChanged(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// The link is added only when absent. With autoSave on, references.xml is written even when
    /// nothing changed.
    /// </summary>
    public override void AddReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true)
    {
      var reference = ReferenceController.GetReferenceById(referenceId);
      if (reference != null)
      {
        var entity = reference.Entities.FirstOrDefault(e => (e.Type == entityType) && (e.Id == id));

        if (entity == null)
        {
          reference.Entities.Add(new Entity(entityType, id));
        }

        if (autoSave)
        {
          SaveReferences();
        }
      }
    }

    /// <summary>
    /// With autoSave on, references.xml is written even when no link was removed.
    /// </summary>
    public override void RemoveReferenceEntity(string referenceId, EntityType entityType, string id, bool autoSave = true)
    {
      var reference = ReferenceController.GetReferenceById(referenceId);
      if (reference != null)
      {
        var entity = reference.Entities.FirstOrDefault(e => (e.Type == entityType) && (e.Id == id));

        if (entity != null)
        {
          reference.Entities.Remove(entity);
        }

        if (autoSave)
        {
          SaveReferences();
        }
      }
    }

    /// <summary>
    /// For each indexed image name, this looks in the article's images folder first and then in the
    /// base directory. Names found in neither place are skipped. The index entry may be null and is
    /// passed along as is.
    /// </summary>
    public override List<Serialization.ArticleImagePreview> GetArticleImagesPreviews(string articleId)
    {
      var list = new List<Serialization.ArticleImagePreview>();

      if ((Project.ImageIndex != null) && (Project.ImageIndex.ContainsKey(articleId)))
      {
        var images = Project.ImageIndex[articleId];
        var articleEntry = GetTermEntryById(articleId);

        foreach (var image in images)
        {
          var imagesPath = GetArticleImagesPath(baseDirectory, articleId);
          var imageName = Path.Combine(imagesPath, image.Filename);

          if (!System.IO.File.Exists(imageName))
          {
            imageName = Path.Combine(baseDirectory, image.Filename);
          }

          if (System.IO.File.Exists(imageName))
          {
            var preview = Core.Utilities.ArticlePreview.GetArticleImagePreview(articleEntry, imageName);
            list.Add(preview);
          }
        }  
      }

      return list;
    }


    /// <summary>
    /// Builds a thumbnail of the requested size from the stored preview PNG. The file is closed
    /// once the thumbnail is made. A missing file or a load error gives null.
    /// </summary>
    public override Image GetArticlePreviewImage(string articleId, int width, int height)
    {
      var articlePreviewName = GetArticlePreviewFilename(articleId);

      if (System.IO.File.Exists(articlePreviewName))
      {
        try
        {
          using (var fs = new FileStream(articlePreviewName, FileMode.Open, FileAccess.Read))
          {
            var image = Image.FromStream(fs);
            return ImageTools.GetFixedImageContainingThumbnail(width, height, image);
          }
        }
        catch (Exception ex)
        {
          _Log.Error("Exception getting preview image for article " + articleId, ex);
        }
      }

      return null;
    }

    /// <summary>
    /// When isLink is set, the attachment string is used as the full path. Otherwise it is resolved
    /// under the article's attachment folder. A missing file produces an error dialog.
    /// </summary>
    public override void OpenArticleAttachment(string articleId, string attachment, bool isLink)
    {
      string filename = attachment;

      if (!isLink)
      {
        filename = GetAttachmentFilename(articleId, attachment);
      }

      OpenFile(new FileInfo(filename));
    }

    /// <summary>
    /// Shows the shell's open-with choice only when the resolved file exists.
    /// </summary>
    public override void OpenArticleAttachmentWith(string articleId, string attachment, bool isLink)
    {
      string filename = attachment;

      if (!isLink)
      {
        filename = GetAttachmentFilename(articleId, attachment);
      }

      if (System.IO.File.Exists(filename))
      {
        ShellServices.OpenFileAs(filename);
      }
    }

    public override void ArticleAttachmentProperties(string articleId, string attachment, bool isLink)
    {
      string filename = attachment;

      if (!isLink)
      {
        filename = GetAttachmentFilename(articleId, attachment);
      }

      if (System.IO.File.Exists(filename))
      {
        ShellServices.ShowFileProperties(filename);
      }
    }

    /// <summary>
    /// Only raises OnSaveFileAs with the resolved path. The subscribers do the actual saving.
    /// </summary>
    public override void SaveArticleAttachmentAs(string articleId, string attachment, bool isLink)
    {
      string filename = attachment;

      if (!isLink)
      {
        filename = GetAttachmentFilename(articleId, attachment);
      }

      if (OnSaveFileAs != null)
      {
        OnSaveFileAs(this, new SaveFileAsEventArgs { Filename = filename });
      }
    }

    /// <summary>
    /// Copies each existing source into "&lt;base&gt;\attachments\&lt;id&gt;", keeping its file
    /// name and overwriting. Two sources with the same name leave only the later one. Missing
    /// sources are skipped without a log entry, and copy errors are logged per file.
    /// </summary>
    public override void SaveArticleAttachments(string articleId, List<string> sourceFiles)
    {
      var attachmentsPath = GetAttachmentsPath(articleId);

      if (!Directory.Exists(attachmentsPath))
      {
        Directory.CreateDirectory(attachmentsPath);
      }

      foreach (var sourceFile in sourceFiles)
      {
        var target = Path.Combine(attachmentsPath, Path.GetFileName(sourceFile));

        try
        {
          if (System.IO.File.Exists(sourceFile))
          {
            System.IO.File.Copy(sourceFile, target, true);
          }
        }
        catch (Exception ex)
        {
          _Log.Error("Exception in SaveArticleAttachment.", ex);
        }
      }
    }

    public string GetAttachmentsPath(string articleId)
    {
      var attachmentsPath = Path.Combine(baseDirectory, "attachments\\" + articleId);
      return attachmentsPath;
    }

    /// <summary>
    /// A rooted filename is deleted as given, and a relative one is resolved under the article's
    /// attachment folder. Errors are ignored.
    /// </summary>
    public override void DeleteArticleAttachment(string articleId, string filename)
    {
      if (!Path.IsPathRooted(filename))
      {
        filename = GetAttachmentFilename(articleId, filename);
      }

      try
      {
        if (System.IO.File.Exists(filename))
        {
          System.IO.File.Delete(filename);
        }
      }
      catch (Exception)
      {
      }
    }

    public override void CloseProject()
    {
      // Delete all temporary html-files
      try
      {
        // Deletes files matching "~*.html" in the base directory. Any error stops this cleanup and
        // is logged.
        var files = Directory.GetFiles(this.Properties["BaseDirectory"].ToString(),
                          "~*.html");

        foreach (var fileName in files)
        {
          System.IO.File.Delete(fileName);
        }
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in CloseProject", ex);
      }
      // After this, IsSearchEngineBusy reports false and search-based members have no engine to
      // use.
      searchEngine = null;
      base.CloseProject();
    }

    public override SearchResult GetSearchResults(SearchQuery searchQuery)
    {
      return searchEngine.GetSearchResults(searchQuery);
    }
    #region Outline tree sorting
    /// <summary>
    /// Ascending uses string.CompareTo on titles, and descending swaps the arguments. Every child
    /// needs a non-null title.
    /// </summary>
    public override void SortChildrenByName(INode<TermEntry> parent, SortOrder sortOrder)
    {
      SortOutlineTreeNode(parent, delegate(TermEntry x, TermEntry y)
      {
        if (sortOrder == SortOrder.Ascending)
        {
          return x.Title.CompareTo(y.Title);
        }
        else
        {
          return y.Title.CompareTo(x.Title);
        }
      });
    }

    /// <summary>
    /// Every direct child must have a ModifyDate, because .Value is read for each comparison.
    /// </summary>
    public override void SortChildrenByModifiedDate(INode<TermEntry> parent, SortOrder sortOrder)
    {
      SortOutlineTreeNode(parent, delegate(TermEntry x, TermEntry y)
      {
        if (sortOrder == SortOrder.Ascending)
        {
          return DateTime.Compare(x.ModifyDate.Value,y.ModifyDate.Value);
        }
        else
        {
          return - DateTime.Compare(x.ModifyDate.Value, y.ModifyDate.Value);
        }
      });
    }

    /// <summary>
    /// Cuts every direct child off the parent and sorts their data with the comparison, then
    /// re-attaches the cut subtrees in sorted order and saves the outline. Example: children B then
    /// A come back as A then B. List.Sort is not stable, so children that compare equal may swap.
    /// </summary>
    private void SortOutlineTreeNode(INode<TermEntry> parent, Comparison<TermEntry> comparison)
    {
      if (parent == null)
      {
        return;
      }

      var list = new List<TermEntry>();
      var nodes = new List<ITree<TermEntry>>();

      // Each cut removes the current first child, so the loop ends when none are left.
      while (parent.DirectChildCount > 0)
      {
        var node = parent.Child;
        list.Add(node.Data);
        nodes.Add(node.Cut());
      }

      list.Sort(comparison);

      foreach (var entry in list)
      {
        var termEntry = entry;
        // A subtree already put back has handed its node on and is empty.
        var node = nodes.FirstOrDefault(n => ((INode<TermEntry>)n).HasChild && ((INode<TermEntry>)n).Child.Data.Id == termEntry.Id);
        if (node != null)
        {
          // Adding the cut subtree empties it. If the same article appears twice under this
          // parent, the second lookup therefore finds the other subtree.
          parent.AddChild(node);
        }
      }

      isOutlineChanged = true;
      SaveOutline();
    }
    #endregion
    #region Index
    /// <summary>
    /// Being static, this lock is shared by every controller instance in the process, so index work
    /// in two open projects is serialized.
    /// </summary>
    static object indexLock = new object();
    #endregion
    /// <summary>
    /// Serializes all articles (.lml-files) within the current project directory 
    /// as a list into index.xml. Also drops any previous index.
    /// </summary>
    /// <returns>Total number of .lml-files processed</returns>
    public int RecreateIndex()
    {
      // Only "*.lml" files in the content folder are read. Legacy files in the base directory are
      // not included.
      var di = new DirectoryInfo(ContentDirectory);
      int counter = 0;
      var newIndex = new List<TermEntry>();

      foreach (var file in di.GetFiles("*.lml"))
      { 
        try
        {
          var loaded = Serializer.LoadArticle(file.FullName);
          
          // Files that fail to load are skipped without logging and are not counted.
          if(loaded != null)
          {
            var ent = new TermEntry() {
              Id = loaded.Id, 
              Title = loaded.Title, 
              MarkColor = loaded.HexColor, 
              ModifyDate = loaded.ModifyDate, 
              ModifyUser = loaded.ModifyUser, 
              CreateDate = loaded.CreateDate, 
              CreateUser = loaded.CreateUser};

            if (ent.Title == null)
            {
              ent.Title = CoreStrings.UnknownTitle;
            }

            newIndex.Add(ent);   
            counter++;
          }
        }
        catch(Exception)
        {
        }
      }

      // The outline is not touched. SaveProject writes nothing when read-only, while SaveIndex
      // always writes.
      project.Articles = newIndex;
      SaveProject();
      SaveIndex();

      return counter;
    }

    public override void RaiseOutlineChangedEvent()
    {
      if (OutlineChanged != null)
      {
        OutlineChanged(this, new OutlineChangedEventArgs());
      }
    }

    /// <summary>
    /// Writes the project file directly, which throws on failure, then raises HomeArticleChanged
    /// with the id.
    /// </summary>
    public override void SetHomeArticleId(string articleId)
    {
      project.HomeArticleId = articleId;
      SerializeProjectFile();

      if(HomeArticleChanged != null)
      {
        HomeArticleChanged(this, new ArticleEventArgs(articleId, null));
      }
    }

    private string FilesDirectory
    {
      get { return GetFilesDirectory(baseDirectory); }
    }

    /// <summary>
    /// For example, base "C:\P" gives "C:\P\files".
    /// </summary>
    public static string GetFilesDirectory(string baseDirectory)
    {
      return Path.Combine(baseDirectory, "files");
    }

    private void EnsureFilesDirectoryExists()
    {
      if (!Directory.Exists(FilesDirectory))
      {
        Directory.CreateDirectory(FilesDirectory);
      }
    }

    /// <summary>
    /// A file whose id is already listed is ignored and raises no event. Otherwise the file is
    /// added, files.xml is saved, and FileAdded is raised.
    /// </summary>
    public override void AddFile(File file)
    {
      var existingFile = GetFileById(file.Id);
      if (existingFile == null)
      {
        Project.Files.Add(file);
        SaveFileList();

        if (FileAdded != null)
        {
          FileAdded(this, new FileEventArgs() { Id = file.Id });
        }
      }
    }

    /// <summary>
    /// Builds a file record from a path on disk. A reference reuses the existing record with the
    /// same Url or points a new one at the source. A copied file is copied into the files folder
    /// under its name, or keeps its source as Url when temporary. The returned record may be an
    /// existing one, which is then refreshed from disk without saving files.xml.
    /// </summary>
    public override File AddFile(string sourcePath, bool isReference = false, bool isTemporary = false, bool overrideExisting = false)
    {
      var file = new File();

      file.IsReference = isReference;
      file.IsTemporary = isTemporary;
      bool shouldAdd = false;

      if (isReference)
      {
        var existingFile = GetFileByUrl(sourcePath);
        if (existingFile == null)
        {
          file.Filename = Path.GetFileName(sourcePath);
          file.Url = sourcePath;
          shouldAdd = true;
        }
        else
        {
          file = existingFile;
        }
      }
      else
      {
        file.Filename = Path.GetFileName(sourcePath);
        file.OverrideExisting = overrideExisting;

        shouldAdd = true;

        // Example: "C:\in\a.pdf" when the files folder already has "a.pdf". Without
        // overrideExisting, the copy gets the name chosen by GetValidFilename. With it, the
        // existing record is reused, marked temporary, and not added again, and unless isTemporary
        // is set the copy overwrites the existing file on disk.
        var fileWithSameName = GetFileByName(file.Filename);
        if (fileWithSameName != null)
        {
          if (!overrideExisting)
          {
            file.Filename = GetValidFilename(file.Filename);
          }
          else
          {
            shouldAdd = false;
            file = fileWithSameName;
            file.IsTemporary = true;
          }
        }

        if (!isTemporary)
        {
          CopyFileToFilesDirectory(sourcePath, file.Filename);
        }
        else
        {
          file.Url = sourcePath;
        }
      }

      // Size, dates and type come from the source path. A missing source only sets Exists to
      // false.
      if (System.IO.File.Exists(sourcePath))
      {
        var fi = new FileInfo(sourcePath);
        file.Size = fi.Length;
        file.ModifyDate = fi.LastWriteTime;
        file.CreateDate = fi.CreationTime;
        file.Exists = true;
        file.FileType = FileInfoHelper.GetFileType(sourcePath);
      }
      else
      {
        file.Exists = false;
      }

      if (shouldAdd)
      {
        AddFile(file);
      }

      return file;
    }

    /// <summary>
    /// Fills an existing record the same way as AddFile, but with no name-clash handling and
    /// without adding or saving. A null file does nothing.
    /// </summary>
    public override void FillFileFromDisk(File file, string sourcePath, bool isReference = false, bool isTemporary = false)
    {
      if (file != null)
      {
        file.IsReference = isReference;
        file.IsTemporary = isTemporary;

        if (isReference)
        {
          file.Filename = Path.GetFileName(sourcePath);
          file.Url = sourcePath;
        }
        else
        {
          file.Filename = Path.GetFileName(sourcePath);

          if (!isTemporary)
          {
            CopyFileToFilesDirectory(sourcePath, file.Filename);
          }
          else
          {
            file.Url = sourcePath;
          }
        }

        if (System.IO.File.Exists(sourcePath))
        {
          var fi = new FileInfo(sourcePath);
          file.Size = fi.Length;
          file.ModifyDate = fi.LastWriteTime;
          file.CreateDate = fi.CreationTime;
          file.Exists = true;
          file.FileType = FileInfoHelper.GetFileType(sourcePath);
        }
        else
        {
          file.Exists = false;
        }
      }
    }

    /// <summary>
    /// For a copied file, the temporary source is copied into the files folder and Url is cleared,
    /// so GetFullPathForFile resolves to that folder afterwards. The flag is cleared either way,
    /// and files.xml is not saved here.
    /// </summary>
    public override void SaveTemporaryFile(File file)
    {
      if (file != null && file.IsTemporary)
      {
        if (file.IsCopy)
        {
          CopyFileToFilesDirectory(file.Url, file.Filename);
          file.Url = null;
        }

        file.IsTemporary = false;
      }
    }

    /// <summary>
    /// Creates the files folder on demand and overwrites any existing target. Errors are logged and
    /// are not reported to the caller.
    /// </summary>
    public void CopyFileToFilesDirectory(string sourcePath, string targetFilename)
    {
      try
      {
        EnsureFilesDirectoryExists();
      
        var targetFullName = Path.Combine(FilesDirectory, targetFilename);
      
        System.IO.File.Copy(sourcePath, targetFullName, true);
      }
      catch (Exception ex)
      {
        _Log.Error("Exception in CopyFileToFilesDirectory: ", ex);
      }
    }

    /// <summary>
    /// References and temporary files resolve to their Url, and copied files to
    /// "&lt;base&gt;\files\&lt;Filename&gt;". A null file gives null.
    /// </summary>
    public string GetFullPathForFile(File file)
    {
      if (file != null)
      {
        if (file.IsReference || file.IsTemporary)
        {
          return file.Url;
        }
        else
        {
          return Path.Combine(FilesDirectory, file.Filename);
        }
      }

      return null;
    }

    public override void OpenFile(File file)
    {
      string fullPath = GetFullPathForFile(file);

      if (fullPath != null)
      {
        OpenFile(new FileInfo(fullPath));
      }
    }

    public override void OpenFileWith(File file)
    {
      string fullPath = GetFullPathForFile(file);

      if (fullPath != null)
      {
        OpenFileWith(new FileInfo(fullPath));
      }
    }

    /// <summary>
    /// Copies into targetPath under the source's file name without overwriting, so an existing
    /// target fails and is logged. A missing source copies nothing.
    /// </summary>
    public override void CopyFile(File file, string targetPath)
    {
      var sourcePath = GetFullPathForFile(file);
      var target = Path.Combine(targetPath, Path.GetFileName(sourcePath));

      if (!String.IsNullOrEmpty(sourcePath) && System.IO.File.Exists(sourcePath))
      {
        try
        {
          System.IO.File.Copy(sourcePath, target);
        }
        catch (Exception ex)
        {
          _Log.Error("Exception in CopyFile:", ex);
        }
      }
    }

    /// <summary>
    /// Opens the file with its shell association. A failure or a missing file is shown to the user
    /// in an error dialog rather than thrown.
    /// </summary>
    public static void OpenFile(FileInfo fileInfo)
    {
      if (fileInfo.Exists)
      {
        try
        {
          Lormezo.Utilities.ShellServices.OpenFile(fileInfo.FullName);
        }
        catch (Exception ex)
        {
          MessageBox.Show(
            String.Format(CoreStrings.OpenFileError,
                          fileInfo.FullName,
                          ex.Message),
            CoreStrings.OpenFile,
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
      }
      else
      {
        MessageBox.Show(
          String.Format(CoreStrings.FileNotFoundError
                        , fileInfo.FullName),
          CoreStrings.OpenFile,
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Errors from the open-with call are not caught here.
    /// </summary>
    public static void OpenFileWith(FileInfo file)
    {
      if (file.Exists)
      {
        ShellServices.OpenFileAs(file.FullName);
      }
      else
      {
        MessageBox.Show(
          String.Format(CoreStrings.FileNotFoundError
                        , file.FullName),
          CoreStrings.OpenFile,
          MessageBoxButtons.OK,
          MessageBoxIcon.Error);
      }
    }

    public override void FileProperties(File file)
    {
      string fullPath = GetFullPathForFile(file);
      if (fullPath != null)
      {
        FileProperties(new FileInfo(fullPath));
      }
    }

    public static void FileProperties(FileInfo fileInfo)
    {
    }

    public override void SaveFileAs(File file)
    {
      string fullPath = GetFullPathForFile(file);
      if (OnSaveFileAs != null)
      {
        OnSaveFileAs(this, new SaveFileAsEventArgs() { Filename = fullPath });
      }
    }

    /// <summary>
    /// Deletes the copy on disk if there is one, then removes every record with this id and lowers
    /// the counts of the file's tags. FileDeleted is raised before files.xml is written.
    /// </summary>
    public override void DeleteFile(File file)
    {
      DeleteFileFromDisk(file);

      Project.Files.RemoveAll(f => f.Id == file.Id);

      DeleteTagsForContainer(file);

      if (FileDeleted != null)
      {
        FileDeleted(this, new FileEventArgs() { Id = file.Id });
      }
      
      SaveFileList();
    }

    /// <summary>
    /// Only copied, non-temporary files are touched; references and temporary files stay on disk.
    /// The file goes to the recycle bin, and a dialog appears only on error. Exceptions are logged.
    /// </summary>
    private void DeleteFileFromDisk(File file)
    {
      if (file.IsCopy && !file.IsTemporary)
      {
        string fullPath = GetFullPathForFile(file);
        try
        {

          if (System.IO.File.Exists(fullPath))
          {
            Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(
            fullPath,
            Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
            Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
          }
        }
        catch (Exception ex)
        {
          _Log.Error("Exception in DeleteFileFromDisk:", ex);
        }
      }
    }

    /// <summary>
    /// Resolves the file's article links to index entries, drops ids missing from the index, and
    /// sorts by title. The file id must exist, because the record is used without a null check.
    /// </summary>
    public override List<TermEntry> GetArticlesWithFile(string fileId)
    {
      var file = GetFileById(fileId);
      var articles = from entity in file.Entities
                     where entity.Type == EntityType.Article
                     select GetTermEntryById(entity.Id) into a
                     where a != null
                     select a;

      return articles.OrderBy(a => a.Title).ToList();
    }

    /// <summary>
    /// Returns the linked reference ids in link order, unsorted and unresolved.
    /// </summary>
    public override List<string> GetReferencesWithFile(string fileId)
    {
      var file = GetFileById(fileId);
      var references = from entity in file.Entities
                       where entity.Type == EntityType.Reference
                       select entity.Id;

      return references.ToList();
    }
  }
}

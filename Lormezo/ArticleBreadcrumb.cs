/*
 * Shows the outline ancestry of the current article as a crumb bar, one crumb per article from a
 * project root crumb down to the article, and lets the user switch between the several ancestries
 * an article can have. SetArticleId looks the article up through the project controller.
 * GetPathsToArticle collects every separator-joined id path from a parentless article down to it.
 * RefreshPathSelector fills the up/down selector with one entry per path, and
 * RefreshArticleBreadcrumb builds the crumbs for the chosen path. Selecting a crumb raises
 * SelectionChanged and pushes the selected path to SynchronizedOutlineControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using lormeZo.Infrastructure;
using Lormezo.CommonControls.Interfaces;
using Lormezo.Core;

namespace Lormezo
{
    public partial class ArticleBreadcrumb : UserControl, IOutlineControl
    {
        /// <summary>
        /// Name of the root crumb; it is not an article id, so the selection handler maps it to the
        /// project's home article and SelectedPath leaves it out.
        /// </summary>
        private const string RootNodeName = "root";
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ArticleBreadcrumb));

        public ArticleBreadcrumb()
        {
            InitializeComponent();
        }

        public IProjectController ProjectController
        {
            get { return projectController; } 
            // Setting the controller clears the breadcrumb, then subscribes to the new
            // controller's article events; the lookups in the other methods all go through this
            // controller, so it has to be set before an article is shown.
            set
            {
                projectController = value;
                Reset();

                if (projectController != null)
                {
                    projectController.ArticleChanged += new EventHandler<ArticleChangedEventArgs>(projectController_ArticleChanged);
                    projectController.ArticleRenamed += new EventHandler<ArticleRenamedEventArgs>(projectController_ArticleRenamed);
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Copies a new title into every crumb named with the renamed article's id. The selected
        /// crumb is redrawn at once, and RenameItems then walks the whole tree under the root,
        /// because the same article can appear under several parents.
        /// </summary>
        void projectController_ArticleRenamed(object sender, ArticleRenamedEventArgs e)
        {
            this.EnsureUiThread(() =>
                {
                    if (crumbBar.SelectedItem != null && crumbBar.SelectedItem.Name == e.Id)
                    {
                        crumbBar.SelectedItem.Text = e.Title;
                        crumbBar.Refresh();
                    }
                    if (crumbBar.Items.Count > 0)
                    {
                        RenameItems(crumbBar.Items[0].SubItems, e.Id, e.Title);
                    }
                });
        }

        void projectController_ArticleChanged(object sender, ArticleChangedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Depth-first recursion over the crumb tree. Each item whose Name equals the id gets the
        /// title, and its sub-items are still searched after a match, since the article may appear
        /// again deeper down. A null collection ends that branch.
        /// </summary>
        private void RenameItems(SubItemsCollection items, string articleId, string newTitle)
        {
            if (items == null)
            {
                return;
            }

            foreach (CrumbBarItem item in items)
            {
                if (item.Name == articleId)
                {
                    item.Text = newTitle;
                }
                RenameItems(item.SubItems, articleId, newTitle);
            }
        }


        #region ArticleId

        /// <summary>
        /// Id of currentArticle, or null when no article is shown; SetArticleId compares against it
        /// to skip rebuilding for the same article.
        /// </summary>
        private string ArticleId
        {
            get
            {
                if (currentArticle != null)
                {
                    return currentArticle.Id;
                }
                return null;
            }
        }

        #endregion

        #region Methods

        public void Reset()
        {
            ClearBreadcrumb();
        }

        private void SetArticleId(string articleId, string selectedPath)
        {
            // Rebuilds only when the id differs from the shown one, so selecting the current
            // article again keeps the crumbs as they are.
            if (articleId != ArticleId)
            {
                // A null selectedPath falls back to the path currently selected in the crumb bar,
                // read here before ClearBreadcrumb removes the items it is computed from.
                if (selectedPath == null)
                {
                    selectedPath = SelectedPath;
                }

                ClearBreadcrumb();

                if (articleId != null)
                {
                    currentArticle = projectController.GetTermArticleById(articleId);

                    if (currentArticle != null)
                    {
                        #region Create and fill the paths

                        pathsToArticle = GetPathsToArticle(currentArticle, null);
                        // Falls back to the first path when the wanted one is not among the
                        // article's ancestries; e.g. paths ["A|B|C", "D|C"] with selectedPath
                        // "D|C" gives index 1.
                        int pathIndex = 0;
                        if (pathsToArticle.Contains(selectedPath))
                        {
                            pathIndex = pathsToArticle.IndexOf(selectedPath);
                        }

                        #endregion

                        RefreshPathSelector();
                        RefreshArticleBreadcrumb(pathIndex, true);
                    }
                }
                else
                {
                    // A null id leaves the bar empty and forgets the article.
                    currentArticle = null;
                }
            }
        }

        private void RefreshPathSelector()
        {
            // The selector is shown only for an article with more than one ancestry. Entry i is
            // built from the XOfY format with i + 1 and the path count, so its index lines up with
            // pathsToArticle.
            domainUpDown.Visible = pathsToArticle.Count > 1;
            if (domainUpDown.Visible)
            {
                domainUpDown.Items.Clear();

                for (int i = 0; i < pathsToArticle.Count; i++)
                {
                    domainUpDown.Items.Add(String.Format(resources.MainFormStrings.XOfY, i + 1, pathsToArticle.Count));
                }
            }
        }

        /// <summary>
        /// Builds the crumbs for one path: a root crumb for the project whose children are the
        /// outline's top articles, then, walking the path's ids in order, the crumb matching each
        /// id is found among the previous crumb's children and given that article's children as
        /// sub-items. If an id has no matching crumb, lastItem becomes null and the later ids add
        /// nothing.
        /// </summary>
        private void RefreshArticleBreadcrumb(int pathIndex, bool autoSelect = true)
        {
            log.Debug(string.Format("RefreshArticleBreadcrumb: pathIndex: {0}, autoSelect: {1}", pathIndex, autoSelect));

            // An index of -1, which the selector reports when it has no selection, or an empty
            // path list leaves the bar as it is.
            if (pathIndex == -1 || pathsToArticle == null || pathsToArticle.Count == 0)
            {
                return;
            }

            if (pathsToArticle.Count < pathIndex)
            {
                pathIndex = 0;
            }

            string path = pathsToArticle[pathIndex];
            log.Debug("path: " + path);
            // E.g. "A|B|C" with the default separator gives ids A, B, C, ordered from the top
            // article down to the shown one.
            string[] aids = path.Split(new string[] { PathSeparator }, StringSplitOptions.None);

            #region Add root node
            CrumbBarItem rootNode = new CrumbBarItem();
            rootNode.Text = projectController.Project.Title;
            rootNode.Name = RootNodeName;
            crumbBar.Items.Add(rootNode);        
            
            #region Add root children (the top articles)
            foreach (var topArticleNode in projectController.Outline.DirectChildren.Nodes)
            {
                var item = CreateItem(topArticleNode.Data, true);
                rootNode.SubItems.Add(item);
            }
            #endregion

            #endregion

            #region Iterate the components of the path and add them
            // Starts at the root so the first id is matched against the top articles added above.
            CrumbBarItem lastItem = rootNode;

            foreach (string aid in aids)
            {
                var article = projectController.GetTermArticleById(aid);

                //check to see if the crumbbar node exists; it may not since it is possible that the breadcrumb
                //doesn't match the current selected path, or that the user clicked onto a sibiling link,
                //in which case the lastItem list is not null, but not up-to-date either.
                CrumbBarItem currentItem = null;
                if (lastItem != null)
                {
                    foreach (CrumbBarItem item in lastItem.SubItems)
                    {
                        if (item.Name == aid)
                        {
                            currentItem = item;
                            break;
                        }
                    }
                }

                //if the node exists and has children, crawl them and add them
                if (currentItem != null && article.HasChildren)
                {
                    // Child ids that do not resolve to a term entry are skipped.
                    foreach (string childArticleId in article.Children)
                    {
                        TermEntry te = projectController.GetTermEntryById(childArticleId);
                        if (te != null)
                        {
                            CrumbBarItem siblingItem = CreateItem(te, true);
                            currentItem.SubItems.Add(siblingItem);
                        }
                    }
                }

                lastItem = currentItem;
            }

            if (autoSelect)
            {
                // With autoSelect the deepest matched crumb becomes the selection, which is the
                // shown article when the whole path matched.
                crumbBar.SelectedItem = lastItem;

                if (domainUpDown.Visible && domainUpDown.Items.Count > 0)
                {
                    //synchronize
                    domainUpDown.SelectedItemChanged -= new EventHandler(domainUpDown_SelectedItemChanged);
                    // The selector's handler is detached while its index is set, so that setting
                    // it does not call back into this method and rebuild the crumbs a second time.
                    domainUpDown.SelectedIndex = pathIndex;
                    domainUpDown.SelectedItemChanged += new EventHandler(domainUpDown_SelectedItemChanged);
                }

                if (SynchronizedOutlineControl != null)
                {
                    // Passes the newly selected path so the other outline shows the same ancestry.
                    SynchronizedOutlineControl.SetSelectedPath(SelectedPath, ArticleId);
                }
            }
            #endregion
        }

        private CrumbBarItem CreateItem(TermEntry termEntry, bool showChildCount)
        {
            CrumbBarItem item = new CrumbBarItem();

            if (!string.IsNullOrEmpty(termEntry.Title))
            {
                // Ampersands are doubled so the crumb shows a literal "&" instead of treating it
                // as a mnemonic marker.
                item.Text = termEntry.Title.Replace("&", "&&");
            }

            // Name carries the article id, which RenameItems, the path matching and SelectedPath
            // all read back.
            item.Name = termEntry.Id;

            return item;
        }

        private void ClearBreadcrumb()
        {
            crumbBar.Items.Clear();
        }

        /// <summary>
        /// Climbs parent links recursively, prefixing each ancestor's id to the trail, and returns
        /// one path per parentless ancestor reached. Example: C with parent B, whose parent A has
        /// none, runs (C, null) → (B, "C") → (A, "B|C") and returns ["A|B|C"]; an article with two
        /// parents yields a path through each. A null article gives an empty list.
        /// </summary>
        private List<string> GetPathsToArticle(Article article, string trailPath)
        {
            List<string> paths = new List<string>();

            if (article != null)
            {
                string path = article.Id;

                if (!string.IsNullOrEmpty(trailPath))
                {
                    // If the id already occurs in the trail, the parent links form a cycle; that
                    // branch is dropped with a warning instead of recursing without end.
                    if (trailPath.Split(new string[] { pathSeparator }, StringSplitOptions.None).Contains(path))
                    {
                        log.Warn("Potential recursive outline in GetPathsToArticle. Article: " + article.ToString());
                        return paths;
                    }

                    path = path + pathSeparator + trailPath;
                }

                if (!article.HasParents)
                {
                    paths.Add(path);
                }
                else
                {
                    foreach (string parentArticleId in article.Parents)
                    {
                        Article parentArticle = projectController.GetTermArticleById(parentArticleId);
                        var parentPaths = GetPathsToArticle(parentArticle, path);

                        paths.AddRange(parentPaths);
                    }
                }
            }

            return paths;
        }

        #endregion

        #region Event Handlers

        private void domainUpDown_SelectedItemChanged(object sender, EventArgs e)
        {
            // Switches the crumbs to the ancestry picked in the selector.
            RefreshArticleBreadcrumb(domainUpDown.SelectedIndex, true);
        }

        private void crumbBar_SelectedItemChanged(object sender, CrumbBarSelectionEventArgs e)
        {
            // Does nothing unless SelectionChanged has a handler. The synchronized outline is told
            // first, then the breadcrumb is rebuilt for the chosen article, then listeners are
            // notified.
            if (e.NewSelectedItem != null && SelectionChanged != null)
            {
                string selectedArticleId = null;
                if (e.NewSelectedItem.Name == RootNodeName)
                {
                    // The root crumb stands for the project's home article.
                    selectedArticleId = projectController.Project.HomeArticleId;
                }
                else
                {
                    selectedArticleId = e.NewSelectedItem.Name;
                }

                if (SynchronizedOutlineControl != null)
                {
                    SynchronizedOutlineControl.SetSelectedPath(SelectedPath, selectedArticleId);
                }
                SetArticleId(selectedArticleId, SelectedPath);

                SelectionChanged(this, new ArticleEventArgs(selectedArticleId, null));
            }
        }

        #endregion

        private void labelItem1_Click(object sender, EventArgs e)
        {

        }


        #region Public interface

        public event ArticleEventHandler SelectionChanged;

        public IOutlineControl SynchronizedOutlineControl { get; set; }

        /// <summary>
        /// Joins the ids from the top article down to the selected crumb, stopping at the crumb
        /// with no parent, which is the root, so the root is not in the path; e.g. root → A → B → C
        /// with C selected gives "A|B|C". Null when nothing or the root is selected.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                var item = crumbBar.SelectedItem;
                if (item != null && item.Name != RootNodeName)
                {
                    var ids = new List<string>();
                    while (item.Parent != null)
                    {
                        ids.Add(item.Name);
                        item = item.Parent as CrumbBarItem;
                    }

                    var sb = new StringBuilder();
                    bool firstItem = true;

                    for (int i = ids.Count - 1; i >= 0; i--)
                    {
                        if (!firstItem)
                        {                            
                            sb.Append(PathSeparator);
                        }
                        else
                        {
                            firstItem = false;
                        }

                        sb.Append(ids[i]);
                    }
                    return sb.ToString();
                }
                return null;
            }
        }

        /// <summary>
        /// Shows the article first, then switches to fullPath if it is one of the article's
        /// ancestries and differs from the one selected.
        /// </summary>
        public void SetSelectedPath(string fullPath, string selectedArticleId)
        {
            SetArticleId(selectedArticleId, fullPath);
            if (!string.IsNullOrEmpty(fullPath) && fullPath != SelectedPath && pathsToArticle.Contains(fullPath))
            {
                RefreshArticleBreadcrumb(pathsToArticle.IndexOf(fullPath), true);
            }
        }

        #endregion


        #region Private fields

        private IProjectController projectController;

        private Article currentArticle;
        private List<string> pathsToArticle;
        /// <summary>
        /// Separator between ids in path strings; GetPathsToArticle reads this field directly and
        /// the other methods read PathSeparator, which returns it.
        /// </summary>
        private string pathSeparator = "|";

        #endregion

        bool IOutlineControl.Visible
        {
            // Forwards to the control's own Visible.
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        public string PathSeparator
        {
            get { return pathSeparator; }
            set { pathSeparator = value; }
        }
    }

}

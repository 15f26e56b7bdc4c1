/*
 * Lets the user edit an article's parent and child links and insert links, dates and pasted text
 * into the article being edited. The two grids and the cached article lookup dialog collect the
 * user's choices. The CanAdd checks reject bad choices before the project controller is called.
 * Link insertion, zoom and paste are passed on to `currentEditor`. `CreateArticle` builds and
 * registers a new article, and the controller's ArticleAdded event then finishes the setup by
 * recording the parent and focusing the title box. The state shared by all these members is
 * `currentArticle`, `currentEditor`, `projectController` and the cached `lookupArticle` field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using lormeZo.Infrastructure;
using lormeZo.Infrastructure.Interfaces;
using lormeZo.Service.Contracts.Data;
using File = Lormezo.Core.Serialization.File;
using log4net;
using Lormezo.Core;

namespace Lormezo.ContentControl
{
    public partial class ArticleView : UserControl, IZoomable, IEditableView 
    {
        /// <summary>
        /// Does nothing unless at least one parent row is selected and the controller allows
        /// outline editing. Each selected row is removed from the grid, and `MoveArticleToParent`
        /// is called with the current article's id first and that parent's id second.
        /// </summary>
        protected void RemoveSelectedParents()
        {
            if (parentsDataGridView.SelectedRows.Count > 0 && projectController.UserCanEditOutline)
            {
                // The selection is copied into a separate list first, so the loop below removes
                // rows without enumerating the grid's own selection while it changes.
                List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow selectedRow in parentsDataGridView.SelectedRows)
                {
                    selectedRows.Add(selectedRow);
                }

                foreach (DataGridViewRow row in selectedRows)
                {
                    ArticleEntry parent = row.Tag as ArticleEntry;
                    parentsDataGridView.Rows.Remove(row);
                    projectController.MoveArticleToParent(currentArticle.Id, parent.Id, null);
                }
                // The remove button stays enabled only if some rows are still selected after the
                // removals.
                removeParentButtonItem.Enabled = parentsDataGridView.SelectedRows.Count > 0;
                OnArticleChanged();
            }
        }

        /// <summary>
        /// Works like `RemoveSelectedParents`, but the ids are passed in the other order: the
        /// child's id first, then the current article's id.
        /// </summary>
        protected void RemoveSelectedChildren()
        {
            if (childrenDataGridView.SelectedRows.Count > 0 && projectController.UserCanEditOutline)
            {
                List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow selectedRow in childrenDataGridView.SelectedRows)
                {
                    selectedRows.Add(selectedRow);
                }

                foreach (DataGridViewRow selectedRow in selectedRows)
                {
                    ArticleEntry child = selectedRow.Tag as ArticleEntry;
                    // A row is removed only if it is still in the grid, but the controller call
                    // runs for every selected row either way.
                    if (childrenDataGridView.Rows.Contains(selectedRow))
                    {
                        childrenDataGridView.Rows.Remove(selectedRow);                        
                    }
                    projectController.MoveArticleToParent(child.Id, currentArticle.Id, null);
                }
                removeChildButtonItem.Enabled = childrenDataGridView.SelectedRows.Count > 0;
                OnArticleChanged();
            }
        }

        public BrowserProtocol Protocol {
            get { return currentProtocol; }
            set { currentProtocol = value; }
        }

        public Uri Uri {
            get { return currentUri; }
        }

        /// <summary>
        /// Creates the dialog on first access with the project controller and reuses it after that.
        /// Setting the field to null forces a fresh dialog on the next access.
        /// </summary>
        private CommonControls.LookupArticle LookupArticle
        {
            get
            {
                if (lookupArticle == null)
                {
                    lookupArticle = new CommonControls.LookupArticle(projectController);
                }
                return lookupArticle;
            }
        }

        private void editAddParentButton_Click(object sender, EventArgs e)
        {
            log.Debug("editAddParentButton_Click");

            // Clearing the cached dialog makes the property below build a new one, so settings
            // left by the link dialogs do not carry over.
            lookupArticle = null;

            this.LookupArticle.AllowMultipleSelection = true;

            this.LookupArticle.Text = addParentButtonItem.Text;
            var result = LookupArticle.ShowDialog();
            if (result == DialogResult.OK)
            {
                log.Debug("result: OK");

                // If the dialog returns no selection list, nothing is added and `isDirty` is left
                // unchanged.
                var selectedEntries = LookupArticle.SelectedTermArticles;
                if (selectedEntries != null)
                {
                    log.Debug("selectedEntries: " + selectedEntries.Count);

                    foreach (var newParent in selectedEntries)
                    {
                        log.Debug("adding " + newParent.Title);
                        AddParentArticle(newParent.Id);
                    }
                    isDirty = true;
                }
            }
        }

        /// <summary>
        /// Returns false, after showing a warning, in three cases: the id is the current article,
        /// the id is already a parent, or the id is already a child. For example, if article B is a
        /// child of A, choosing B as a parent of A is found in the children grid and rejected. A
        /// row whose Tag is not an ArticleEntry never matches.
        /// </summary>
        private bool CanAddArticleAsParent(string articleId)
        {
            log.Debug("CanAddArticleAsParent " + articleId);

            // When there is no current article, the self check is skipped and only the grids are
            // checked.
            if (currentArticle != null && currentArticle.Id == articleId)
            {
                MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddSameParent, addParentButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            log.Debug("Checking parents...");
            foreach (DataGridViewRow row in parentsDataGridView.Rows)
            {
                ArticleEntry parentItem = row.Tag as ArticleEntry;
                log.Debug("parent " + parentItem.Title);
                if (parentItem != null && parentItem.Id == articleId)
                {
                    MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddParentAsChild, addParentButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            log.Debug("Checking children...");

            foreach (DataGridViewRow row in childrenDataGridView.Rows)
            {
                ArticleEntry childItem = row.Tag as ArticleEntry;
                log.Debug("child " + childItem.Title);

                if (childItem != null && childItem.Id == articleId)
                {
                    MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddChildAsParent, addParentButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            log.Debug("ok. CanAddArticleAsParent returns true.");
            return true;
        }

        /// <summary>
        /// Runs the same three checks as `CanAddArticleAsParent`, in this order: the article
        /// itself, an existing child, then an existing parent.
        /// </summary>
        private bool CanAddArticleAsChild(string articleId)
        {
            log.Debug("CanAddArticleAsChild " + articleId);

            if (currentArticle != null && currentArticle.Id == articleId)
            {
                MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddSameChild, addChildButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            log.Debug("Checking chilren...");
            foreach (DataGridViewRow row in childrenDataGridView.Rows)
            {
                ArticleEntry childItem = row.Tag as ArticleEntry;
                log.Debug("child " + childItem.Title);
                if (childItem != null && childItem.Id == articleId)
                {
                    MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddChildAsParent, addParentButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            
            log.Debug("Checking parents...");
            foreach (DataGridViewRow row in parentsDataGridView.Rows)
            {
                ArticleEntry parentItem = row.Tag as ArticleEntry;
                log.Debug("parent " + parentItem.Title);
                if (parentItem != null && parentItem.Id == articleId)
                {
                    MessageBoxEx.Show(Lormezo.ContentControl.resources.TermBrowserStrings.AddParentAsChild, addParentButtonItem.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            log.Debug("ok. CanAddArticleAsChild returns true.");

            return true;
        }


        /// <summary>
        /// Calls `MoveArticleToChild` with the current article's id first and the chosen id third;
        /// `AddChildArticle` swaps these two. A controller exception is logged and swallowed, so
        /// one failing entry does not stop the loop over a multi-selection.
        /// </summary>
        private void AddParentArticle(string articleId)
        {
            if (CanAddArticleAsParent(articleId))
            {
                try
                {
                    projectController.MoveArticleToChild(currentArticle.Id, null, articleId);
                }
                catch (Exception e)
                {
                    log.Error("Exception in AddParentArticle for " + articleId, e);
                }
            }
        }

        private void AddChildArticle(string articleId)
        {
            if (CanAddArticleAsChild(articleId))
            {
                try
                {
                    projectController.MoveArticleToChild(articleId, null, currentArticle.Id);
                }
                catch (Exception e)
                {
                    log.Error("Exception in AddChildArticle for " + articleId, e);
                }
            }
        }

        /// <summary>
        /// Reuses the cached dialog rather than recreating it, so any properties set by earlier
        /// calls stay in effect except the two set here. After the loop it raises
        /// `OnArticleChanged` instead of setting `isDirty`.
        /// </summary>
        private void editAddChildButton_Click(object sender, EventArgs e)
        {
            log.Debug("editAddChildButton_Click");

            this.LookupArticle.Text = addChildButtonItem.Text;
            this.LookupArticle.AllowMultipleSelection = true;

            var result = LookupArticle.ShowDialog();
            if (result == DialogResult.OK)
            {
                log.Debug("result: OK");

                var selectedEntries = LookupArticle.SelectedTermArticles;
                if (selectedEntries != null)
                {
                    log.Debug("selectedEntries: " + selectedEntries.Count);

                    foreach (var newChild in selectedEntries)
                    {
                        log.Debug("adding " + newChild.Title);
                        AddChildArticle(newChild.Id);
                    }
                    this.OnArticleChanged();
                }
            }
        }

        /// <summary>
        /// Raises `AddArticle` with a null id, the given title and `OpenInNewWindow` set to true.
        /// When the view is in editing mode, a one-shot handler is subscribed to ArticleAdded
        /// first. It is attached before the event is raised, so it is in place even if ArticleAdded
        /// fires during that call.
        /// </summary>
        private void OnAddArticle(string title)
        {
            if (AddArticle != null)
            {
                if (isEditing)
                {
                    // The handler variable is declared before the delegate is assigned, so the
                    // delegate can refer to itself when it unsubscribes.
                    Core.ArticleEventHandler handler = null;
                    handler = delegate(object sender, ArticleEventArgs e)
                                  {
                                      // Matches by title only. The handler stays subscribed until
                                      // an article with exactly this title is added; then it
                                      // inserts a link to it and detaches.
                                      if (e.Title == title)
                                      {
                                          currentEditor.InsertArticleLink(e.Id, e.Title, true, null);                                                      
                                          projectController.ArticleAdded -= handler;                                          
                                      }                      
                                  };
                    projectController.ArticleAdded += handler;                    
                }
                ArticleEventArgs newArticleEventArgs = new ArticleEventArgs(null, title);
                newArticleEventArgs.OpenInNewWindow = true;
                AddArticle(this, newArticleEventArgs);
            }
        }

        /// <summary>
        /// Always shows the format dialog first.
        /// </summary>
        public void InsertDateTime()
        {
            InsertDateTime(true);
        }

        /// <summary>
        /// Starts from format "d" (the culture's short date pattern) and the current UI culture.
        /// With the dialog, text is inserted only when the user presses OK, using the chosen format
        /// and culture. Without the dialog, the stored settings replace the defaults wherever they
        /// are not null.
        /// </summary>
        public void InsertDateTime(bool showFormatDialog)
        {
            string format = "d";
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // This flag stays false only when the format dialog is cancelled, which skips the
            // insertion.
            bool cont = false;

            if (showFormatDialog)
            {
                var form = new InsertDateTime();
                if (form.ShowDialog() == DialogResult.OK)
                {
                    format = form.SelectedFormat;
                    culture = form.SelectedCulture;
                    cont = true;
                }
            }
            else 
            {
                if (Settings.Default.DefaultInsertDateTimeCulture != null)
                {
                    // A culture name that .NET does not recognise makes the CultureInfo
                    // constructor throw a CultureNotFoundException.
                    culture = new CultureInfo(Settings.Default.DefaultInsertDateTimeCulture);
                }

                if (Settings.Default.DefaultInsertDateTimeFormat != null)
                {
                    format = Settings.Default.DefaultInsertDateTimeFormat;
                }

                cont = true;
            }


            if (cont)
            {
                var text = DateTime.Now.ToString(format, culture);
                // The text goes into the title box when it has focus, and into the editor at its
                // caret otherwise.
                if (titleTextBox.Focused)
                {
                    // The start is saved before the selected text is cleared. Assigning Text
                    // replaces the whole contents, so the caret is placed again explicitly. For
                    // example, with the caret at 5 and a 10-character date, the caret ends at 15.
                    var selectionStart = titleTextBox.SelectionStart;
                    if (titleTextBox.SelectionLength > 0)
                    {
                        titleTextBox.SelectedText = string.Empty;
                    }
                    titleTextBox.Text = titleTextBox.Text.Insert(titleTextBox.SelectionStart, text);
                    titleTextBox.SelectionStart = selectionStart + text.Length;
                    titleTextBox.SelectionLength = 0;
                }
                else
                {
                    currentEditor.InsertText(text);
                }
            }
        }


        public List<string> CurrentReferenceIds
        {
            get
            {
                // Returns the list itself, not a copy. `CreateArticle` replaces it with a new
                // empty list.
                return referenceIds;
            }
        }

        private void newSourceLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            InsertNewReferenceLink();
        }

        /// <summary>
        /// Looks up the reference through the controller's ReferenceController and passes the
        /// result to the editor.
        /// </summary>
        public void InsertReferenceLink(string referenceId)
        {
            var @ref = projectController.ReferenceController.GetReferenceById(referenceId);
            currentEditor.InsertReferenceLink(@ref);
        }

        public void InsertFileLink(File file)
        {
            currentEditor.AddFileLink(file);
        }

        private void newAttachmentLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            InsertNewAttachmentLink();
        }

        private void editDeleteParentButton_Click(object sender, EventArgs e)
        {
            RemoveSelectedParents();
        }

        private void editDeleteChildButton_Click(object sender, EventArgs e)
        {
            RemoveSelectedChildren();
        }

        /// <summary>
        /// Exposes the view's project controller through the IProjectController interface.
        /// </summary>
        public IProjectController DomainController
        {
            get
            {
                return projectController;
            }
        }

        private void removeLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.RemoveLink();
        }

        private void Link_Activate(object sender, EventArgs e)
        {
            currentEditor.ExecuteLink();
        }

        private void editLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.EditLink();
        }

        public List<File> CurrentFiles
        {
            get { return editFilesGrid.CurrentFiles; }
        }

        /// <summary>
        /// Adds a file link in the editor for each file returned by the grid's `AddNewFiles`, in
        /// the order they are returned.
        /// </summary>
        public void InsertNewAttachmentLink()
        {
            var newFilesList = editFilesGrid.AddNewFiles();
            foreach (File file in newFilesList)
            {
                currentEditor.AddFileLink(file);
            }            
        }

        public void InsertNewReferenceLink()
        {
        }

        /// <summary>
        /// Allows a single selection with target choice, and pre-fills the search with the editor's
        /// selected text. If the user confirms and an article is chosen, the editor inserts a link
        /// with that article's id, its title and the chosen target name.
        /// </summary>
        public void InsertArticleLinkDialog()
        {
            LookupArticle.AllowMultipleSelection = false;
            LookupArticle.ShowTargetSelection = true;
            LookupArticle.SelectedArticleTitle = currentEditor.SelectedText;
            var result = LookupArticle.ShowDialog();
            if (result == DialogResult.OK && LookupArticle.SelectedTermArticle != null)
            {
                var article = LookupArticle.SelectedTermArticle;
                var title = article.Title;
                currentEditor.InsertArticleLink(article.Id, title, true, LookupArticle.TargetName);
                this.Focus();
            }
        }

        /// <summary>
        /// Uses the same dialog setup without pre-filling the title. The editor then changes the
        /// existing link to the chosen id and target.
        /// </summary>
        public void EditArticleLink()
        {
            LookupArticle.AllowMultipleSelection = false;
            LookupArticle.ShowTargetSelection = true;
            var result = LookupArticle.ShowDialog();
            if (result == DialogResult.OK && LookupArticle.SelectedTermArticle != null)
            {
                var article = LookupArticle.SelectedTermArticle;
                var title = article.Title;
                currentEditor.EditArticleLink(article.Id, LookupArticle.TargetName);
                this.Focus();
            }
        }

        public void FormatForeColor()
        {
        }

        private void addNewReferenceButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void termLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            InsertArticleLinkDialog();
            // The editor gets focus back whatever the dialog's result was.
            currentEditor.Focus();
        }

        private void hyperlinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            currentEditor.InsertHyperlink();
            currentEditor.Focus();
        }

        private void existingSourceLinkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            InsertExistingReferenceLink();
        }

        /// <summary>
        /// Each reference returned by `AddExistingReferences` is inserted as a reference link, in
        /// the order returned.
        /// </summary>
        public void InsertExistingReferenceLink()
        {
            var newReferencesList = AddExistingReferences();
            foreach (Reference reference in newReferencesList)
            {
                currentEditor.InsertReferenceLink(reference);
            }            
        }

        public void InsertExistingFileLink()
        {
            // Links each file returned by the grid's `AddExistingFiles`, in the order returned.
            var newFilesList = editFilesGrid.AddExistingFiles();
            foreach (File file in newFilesList)
            {
                currentEditor.AddFileLink(file);
            }
        }

        private void viewOutlineMenuButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void viewFilesMenuButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void viewReferencesMenuButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void viewTagsMenuButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void viewPropertiesMenuButtonItem_Activate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The zoom members are passed straight to `currentEditor`, so they always reflect
        /// whichever editor is current.
        /// </summary>
        public int ZoomFactor
        {
            get
            {
                return currentEditor.ZoomFactor;
            }
            set
            {
                currentEditor.ZoomFactor = value;
            }
        }

        public bool CanZoomIn
        {
            get
            {
                return currentEditor.CanZoomIn;
            }
        }

        public bool CanZoomOut
        {
            get
            {
                return currentEditor.CanZoomOut;
            }
        }

        public void ZoomIn()
        {
            currentEditor.ZoomIn();
        }

        public void ZoomOut()
        {
            currentEditor.ZoomOut();
        }
       

        /// <summary>
        /// Raises the event with a new EventArgs, and only when there are subscribers.
        /// </summary>
        public void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new EventArgs());
            }
        }

        public void OnFormatChanged()
        {
            if (FormatChanged != null)
            {
                FormatChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Resets the view for a blank article: it shows the warning, hides the context panel,
        /// clears both grids and replaces the reference list. It then fills in a legal title, a
        /// generated id, timestamps, the current user and RTF format. The article data is saved and
        /// editing is turned on before `AddNewArticle` registers it under `parentId` at `index`.
        /// </summary>
        public void CreateArticle(string newTitle, string parentId, int? index = null)
        {
            log.DebugFormat("CreateArticle: {0} parentId: {1}", newTitle, parentId);
            ShowSystemProjectWarning();
            HideContextPanel();
            this.currentArticle = new Article();

            childrenDataGridView.Rows.Clear();
            parentsDataGridView.Rows.Clear();
            referenceIds = new List<string>();

            RefreshReferencesGrid();

            currentArticle.Title = projectController.GetLegalArticleTitle(newTitle);
            currentArticle.Id = projectController.GenerateArticleId();
            // The chained assignment reads DateTime.Now once, so the create and modify times are
            // identical.
            currentArticle.CreateDate = currentArticle.ModifyDate = DateTime.Now;
            currentArticle.CreateUser = currentArticle.ModifyUser = projectController.CurrentUserId;
            currentArticle.Format = ArticleFormat.Rtf;
            createArticle = true;
            // The title box shows `newTitle` exactly as passed, while the article holds the
            // controller's legalised title, and the two can differ.
            titleTextBox.Text = newTitle;
            titleTextBox.ForeColor = SystemColors.ControlText;

            currentEditor.CreateEmptyArticle();
            projectController.SaveArticleData(currentArticle);
            this.IsEditing = true;            

            projectController.AddNewArticle(this.currentArticle, parentId, index, false, false);
            // The new article becomes the home article when no valid home article exists and it is
            // the only article in the project.
            if (!projectController.HasValidHomeArticle && projectController.Project.Articles.Count == 1)
            {
                //set home article to first article created:
                projectController.SetHomeArticleId(currentArticle.Id);                
            }
            log.DebugFormat("CreateArticle done.");
        }

        /// <summary>
        /// Runs its body on the UI thread through `EnsureUiThread`. It reacts only while an article
        /// is being created and the added id matches the current article. For example,
        /// `CreateArticle("X", "p1")` leads to an event whose ParentId is "p1", and "p1" is added
        /// to Parents once, even if the event repeats.
        /// </summary>
        private void projectController_ArticleAdded(object sender, Core.ArticleEventArgs args)
        {
            this.EnsureUiThread(() =>
            {
                log.Debug("projectController_ArticleAdded");
                if (IsCreating && currentArticle != null && currentArticle.Id == args.Id)
                {
                    log.Debug("ArticleAdded - Added article is current article with id " + args.Id);
                    log.Debug("ArticleAdded - Setting editMode to true...");

                    if (args.ParentId != null)
                    {
                        if (!currentArticle.Parents.Contains(args.ParentId))
                        {
                            currentArticle.Parents.Add(args.ParentId);                            
                            RefreshParents();
                        }
                    }
                    IsEditing = true;
                    // Focus goes to the control first and then to the title box, so the caret ends
                    // up in the title.
                    this.Focus();
                    titleTextBox.Focus();
                    
                }
            });
        }
        
        /// <summary>
        /// Pastes into whichever text box has focus: the title box first, then the notes box,
        /// otherwise the editor.
        /// </summary>
        public void Paste()
        {
            if (titleTextBox.Focused)
            {
                titleTextBox.Paste();
            }
            else if (notesTextBox.Focused)
            {
                notesTextBox.Paste();
            }
            else
            {
                currentEditor.Paste();
            }
        }
    }
}

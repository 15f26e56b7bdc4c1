/*
 * Hosts a DocumentEditor for one article and switches the view between reading and editing it.
 * Project controller events are run on the UI thread and refresh the title, the parent and child
 * grids, or the warning boxes for the current article. Editor link events are resolved to attached
 * files or file paths, or passed on through the view's own events. The IsEditing setter takes the
 * article's edit lock with BeginEditingArticle, fills the edit panels from currentArticle, and on
 * leaving edit mode releases the lock with EndEditingArticle. Dispose removes every controller and
 * editor handler that the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using lormeZo.Service.Contracts.Data;
using log4net;
using lormeZo.Infrastructure;
using System.Collections;
using Lormezo.ContentControl.resources;
using Lormezo.Core;
using lormeZo.Infrastructure.Interfaces;
using Lormezo.Utilities;
using Lormezo.CommonControls.Controls;
using Lormezo.ContentControl.Editors;
using File = Lormezo.Core.Serialization.File;
using System.Drawing;

namespace Lormezo.ContentControl
{
    public partial class ArticleView : UserControl, IZoomable, IDisposable, IEditableView
    {
        public event EventHandler<TagEventArgs> OpenTag;
        public event EventHandler<FileEventArgs> OpenFile;
        public event EventHandler<ArticleEventArgs> OpenArticleVersion;
        public event ArticleEventHandler OnCloseRestoreVersion;

        /// <summary>
        /// Copied from the controller in the constructor; while true, the IsEditing setter refuses
        /// to enter edit mode.
        /// </summary>
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Wires the view to the controller and builds the editor; handlers attached here are
        /// removed again in Dispose(true).
        /// </summary>
        public ArticleView(Lormezo.Core.IProjectController controller, Lormezo.CommonControls.Controls.OutlineGrid outlineGrid)
        {
            InitializeComponent();

            // With AutoSize off, the title box can keep the 35-pixel minimum height set on the
            // next line.
            titleTextBox.AutoSize = false;
            titleTextBox.MinimumSize = new System.Drawing.Size(0, 35);

            projectController = controller;
            this.outlineGrid = outlineGrid;

            editFilesGrid.ProjectController = controller;
            editTagsGrid.ProjectController = controller;

            projectController.ArticleChanged += projectController_ArticleChanged;
            projectController.ArticleRenamed += projectController_ArticleRenamed;
            projectController.OutlineChanged += projectController_OutlineChanged;
            projectController.ArticleAdded += projectController_ArticleAdded;
            projectController.OnConnectionLost += projectController_OnConnectionLost;
            projectController.ProjectChanged += projectController_ProjectChanged;

            IsReadOnly = projectController.IsReadOnly;
            insertTagString = insertTagToolStripMenuItem.Text;

            // Navigation history starts empty, with the current index at 0.
            history = new System.Collections.ArrayList();
            currentHistoryIndex = 0;

            // Removing a parent or child starts disabled; adding one depends on whether the user
            // may edit the outline.
            removeChildButtonItem.Enabled = removeParentButtonItem.Enabled =
                false;

            addParentButtonItem.Enabled = addChildButtonItem.Enabled = projectController.UserCanEditOutline;
            // The editor is created with this view and the controller, docked to fill EditorPanel,
            // and kept in currentEditor so IsEditing and Dispose can reach it.
            Lormezo.ContentControl.Editors.DocumentEditor e = new Editors.DocumentEditor(this, projectController);
            e.Dock = System.Windows.Forms.DockStyle.Fill;
            EditorPanel.Controls.Add(e);
            e.UpdateViewPanel();

            currentEditor = e;

            currentEditor.HoverLink += currentEditor_HoverLink;
            currentEditor.OpenLink += currentEditor_OpenLink;

            currentEditor.OpenReference += handleOpenReference;

            // Splitter position, expansion and zoom are restored from the user's saved settings.
            expandableSplitter.SplitPosition = Settings.Default.AdditionalPanelHeight;
            expandableSplitter.Expanded = Settings.Default.IsAdditionalPanelExpanded;

            UpdateVersioningControls();

            ZoomFactor = Settings.Default.ZoomFactor;

        }

        /// <summary>
        /// Wrapped in EnsureUiThread so the versioning controls are updated on the UI thread,
        /// whichever thread raises the event.
        /// </summary>
        protected void projectController_ProjectChanged(object sender, ProjectChangedEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                log.Debug("projectController_ProjectChanged");
                UpdateVersioningControls();
            });
        }


        /// <summary>
        /// Shows the connection warning only while editing; outside edit mode the same assignment
        /// hides it.
        /// </summary>
        private void projectController_OnConnectionLost(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
                connectionWarningBox.Visible = IsEditing
            );
        }


        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set and no handlers are
        /// removed.
        /// </summary>
        ~ArticleView()
        {
            Dispose(false);
        }

        /// <summary>
        /// Runs the full cleanup and suppresses the finalizer, since Dispose(true) has already done
        /// its work.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The isDisposed guard makes handler removal run at most once; the controller and editor
        /// are set to null after unhooking so nothing here reaches them again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (projectController != null)
                    {
                        projectController.ArticleChanged -= projectController_ArticleChanged;
                        projectController.ArticleRenamed -= projectController_ArticleRenamed;
                        projectController.OutlineChanged -= projectController_OutlineChanged;
                        projectController.ProjectChanged -= projectController_ProjectChanged;
                        projectController.ArticleAdded -= projectController_ArticleAdded;
                        projectController.OnConnectionLost -= projectController_OnConnectionLost;
                        projectController = null;
                    }

                    if (currentEditor != null)
                    {
                        currentEditor.HoverLink -= currentEditor_HoverLink;
                        currentEditor.OpenLink -= currentEditor_OpenLink;

                        currentEditor.OpenReference -= handleOpenReference;

                        currentEditor = null;
                    }
                    currentArticle = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            isDisposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Ignores events for other articles; only attachment changes to the shown article refresh
        /// the context items.
        /// </summary>
        void projectController_AttachmentsChanged(object sender, ArticleEventArgs args)
        {
            if (currentArticle != null && args.Id == currentArticle.Id)
            {
                RefreshContextItems();
            }
        }

        void projectController_OutlineChanged(object sender, OutlineChangedEventArgs e)
        {
            OutlineChanged();
        }

        /// <summary>
        /// Reloads currentArticle by id so the view holds the object as it is after the outline
        /// change. In view mode only the context items are refreshed. In edit mode the grids are
        /// rebound and the parent and child lists rebuilt, then focus returns to the title for a
        /// new article or to the editor otherwise.
        /// </summary>
        void OutlineChanged()
        {
            log.Debug("OutlineChanged");
            
            this.EnsureUiThread(() =>
            {
                if (currentArticle != null)
                {
                    log.Debug("OutlineChanged - Reloading article " + currentArticle.Id);

                    //refresh attachment
                    currentArticle = projectController.GetTermArticleById(currentArticle.Id);

                    if (!isEditing)
                    {
                        log.Debug("OutlineChanged - RefreshAdditionalInfos");
                        RefreshContextItems();
                    }
                    else
                    {
                        // The file and tag grids still point at the old article instance, so they
                        // are pointed at the reloaded one.
                        editFilesGrid.UpdateContainerReference(currentArticle);
                        editTagsGrid.UpdateContainerReference(currentArticle);

                        RefreshParents();
                        RefreshChildren();

                        this.Focus();
                        if (createArticle)
                            titleTextBox.Focus();
                        else
                            currentEditor.Focus();
                    }
                }
            });
        }

        /// <summary>
        /// Passes editor reference events on with this view as the sender.
        /// </summary>
        private void handleOpenReference(object sender, ReferenceEventArgs e)
        {
            if (this.OpenReference != null)
            {
                this.OpenReference(this, e);
            }
        }

        void currentEditor_Edit(object sender, EventArgs e)
        {
            EditArticle();
        }

        /// <summary>
        /// Handles three kinds of link. An attachment link has its prefix stripped and is first
        /// matched against copied files of the article, then looked up by name. A file-protocol
        /// link opens the path directly. Any other link is passed on through OpenLink. A
        /// FileNotFoundException from opening shows a message box.
        /// </summary>
        void currentEditor_OpenLink(object sender, HyperlinkEventArgs e)
        {
            try
            {
                if (e.Href.StartsWith(Lormezo.Core.Constants.ATTACHMENT_PROTOCOL))
                {
                    string cleanFilename = e.Href.Substring(Lormezo.Core.Constants.ATTACHMENT_PROTOCOL.Length);
                    // Only copied files are checked for a numbered name: link "report.pdf" opens a
                    // copy named "report (2).pdf", because the extensions match and "report (2)"
                    // matches the pattern "report \(\d+\)". The match is not anchored, so "old
                    // report (2).pdf" would also match.
                    if (currentArticle.HasFiles)
                    {
                        //First check for links to attached files!
                        string extension = System.IO.Path.GetExtension(cleanFilename);
                        string nameOnly = System.IO.Path.GetFileNameWithoutExtension(cleanFilename);

                        foreach (string fileId in currentArticle.FileIds)
                        {
                            File f = projectController.GetFileById(fileId);
                            if (f != null && f.IsCopy)
                            {
                                string fileExtension = System.IO.Path.GetExtension(f.Filename);
                                string fileNameOnly = System.IO.Path.GetFileNameWithoutExtension(f.Filename);

                                if (extension == fileExtension)
                                {
                                    Regex pattern = new Regex(Regex.Escape(nameOnly) + @" \(\d+\)", RegexOptions.Singleline);
                                    bool found = pattern.IsMatch(fileNameOnly);
                                    if (found)
                                    {
                                        projectController.OpenFile(f);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // When no numbered copy matches, the file is looked up by its exact name from
                    // the link.
                    File cachedFile = projectController.GetFileByName(cleanFilename);
                    projectController.OpenFile(cachedFile);
                    return;
                }

                if (e.Href.StartsWith(Lormezo.Core.Constants.LormeZoFileProtocol))
                {
                    string filePath = e.Href.Substring(Lormezo.Core.Constants.LormeZoFileProtocol.Length);
                    projectController.OpenFile(filePath);
                    return;
                }

                if (this.OpenLink != null)
                {
                    this.OpenLink(sender, e);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this, DocumentEditorStrings.FileRemovedFromProject, TermBrowserStrings.OpenFile, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Passes the hover event on with the editor's original sender.
        /// </summary>
        void currentEditor_HoverLink(object sender, lormeZo.Infrastructure.HyperlinkEventArgs e)
        {
            if (this.HoverLink != null)
            {
                this.HoverLink(sender, e);
            }
        }

        /// <summary>
        /// Updates the title field and box only when the renamed article is the one shown, but
        /// renames matching rows in the context grids for any article.
        /// </summary>
        void projectController_ArticleRenamed(object sender, ArticleRenamedEventArgs args)
        {
            this.EnsureUiThread(() =>
            {
                if (currentArticle != null && args.Id == currentArticle.Id)
                {
                    //update language titles
                    currentArticle.Title = titleTextBox.Text = args.Title;
                }

                RenameContextArticles(args);
            });
        }

        /// <summary>
        /// In each grid only the first row whose tagged ArticleEntry has the renamed id is updated,
        /// because of the break. Cell 0 is the title cell built by CreateArticleRow.
        /// </summary>
        private void RenameContextArticles(ArticleRenamedEventArgs args)
        {
            log.Debug(string.Format("RenameContextArticles id: {0} new: {1}", args.Id, args.Title));

            foreach (DataGridViewRow r in childrenDataGridView.Rows)
            {
                ArticleEntry article = r.Tag as ArticleEntry;
                if (article != null && article.Id == args.Id)
                {
                    r.Cells[0].Value = args.Title;
                    break;
                }
            }

            foreach (DataGridViewRow r in parentsDataGridView.Rows)
            {
                ArticleEntry article = r.Tag as ArticleEntry;
                if (article != null && article.Id == args.Id)
                {
                    r.Cells[0].Value = args.Title;
                    break;
                }
            }

        }

        /// <summary>
        /// Reacts only to changes made from another client to the article shown. While the warning
        /// is already visible the message is not rebuilt, so it keeps the first remote user's name.
        /// When no foreign user id is given the name shows as "-".
        /// </summary>
        void projectController_ArticleChanged(object sender, ArticleChangedEventArgs args)
        {
            this.EnsureUiThread(() =>
            {
                //only notify of a change by another user on other clients
                if (args.IsForeignClient && currentArticle != null && currentArticle.Id == args.Id)
                {
                    if (!articleChangedWarningBox.Visible)
                    {
                        string username = "-";
                        if (args.ForeignUserId != null)
                            username = projectController.GetUsernameById(args.ForeignUserId);

                        string msg = string.Format(TermBrowserStrings.ArticleChangedRemotely, currentArticle.Title, username);
                        articleChangedWarningBox.Text = msg;
                        ArticleChangedRemotely = true;
                    }
                }

            });
        }

        /// <summary>
        /// Clicking the warning reloads the current article without adding a history entry.
        /// </summary>
        void articleChangedWarningBox_OptionsClick(object sender, EventArgs e)
        {
            NavigateArticleId(currentArticle.Id, false);
        }

        /// <summary>
        /// The setter keeps the flag and the warning box visibility equal, so clearing the flag
        /// also hides the box.
        /// </summary>
        bool ArticleChangedRemotely
        {
            get { return articleChangedRemotely; }
            set
            {
                articleChangedRemotely = articleChangedWarningBox.Visible = value;
            }
        }






        public List<Lormezo.Core.Serialization.ArticleAttachment> ArticleAttachments
        {
            get { return null; }
        }

        /// <summary>
        /// Convenience overload that discards the target part of the link.
        /// </summary>
        public static string GetArticleIdFromUrl(string url)
        {
            string targetName = null;
            return GetArticleIdFromUrl(url,out targetName);
        }

        public static string GetArticleIdFromUrl(string url,out string targetName)
        {
            targetName = null;
            string pattern = @"term\://(?<termId>\w+)(#+(?<target>.*))?";
            Regex r = new Regex(pattern, RegexOptions.Compiled);
            System.Text.RegularExpressions.Match m = r.Match(url);
            if (m.Success)
            {
                string termId = m.Result("${termId}");
                targetName = m.Result("${target}");
                return termId;
            }
            return null;
        }

        /// <summary>
        /// Null once the view has been disposed.
        /// </summary>
        public IEditor Editor
        {
            get
            {
                return currentEditor;
            }
        }

        public bool ImagesChanged
        {
            get { return imagesChanged; }
        }


        /// <summary>
        /// The setter does nothing when there is no article, when the protocol is not Term, when
        /// the value is unchanged, or when entering edit mode on a read-only view. A pending remote
        /// change asks first: Cancel aborts, Yes reloads the article and continues, and No clears
        /// the warning and continues with the loaded content.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                if (currentArticle == null || currentProtocol != lormeZo.Infrastructure.BrowserProtocol.Term)
                    return;

                log.Debug("IsEditing set to " + value.ToString());
                if (isEditing == value)
                    return;

                if (value && IsReadOnly)
                    return;

                if (articleChangedRemotely)
                {
                    DialogResult result = DevComponents.DotNetBar.MessageBoxEx.Show(this, TermBrowserStrings.ArticleChangedRemoteleyMessage,
                        TermBrowserStrings.ArticleChangedRemotelyTitle,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    if (result == DialogResult.Cancel)
                        return;
                    else if (result == DialogResult.Yes)
                        NavigateArticleId(currentArticle.Id, false);
                    else
                        ArticleChangedRemotely = false;
                }

                // Takes the edit lock before any state changes. On ItemLockedException the lock
                // owner's name is shown, isEditing stays false and the exception is rethrown, so
                // the caller sees that edit mode was not entered.
                if (value && currentArticle != null)
                {
                    ShowSystemProjectWarning();

                    try
                    {
                        projectController.BeginEditingArticle(currentArticle.Id);
                    }
                    catch (Lormezo.Core.ItemLockedException ex)
                    {
                        string username = projectController.GetUsernameById(ex.LockedUserId);

                        DevComponents.DotNetBar.MessageBoxEx.Show(this,
                            string.Format(TermBrowserStrings.ArticleLocked, currentArticle.Title, username),
                            TermBrowserStrings.ArticleLockedTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        isEditing = false;
                        throw ex;
                    }
                }

                // The flag and the editor's mode are set before the panels are filled, so the fill
                // code below sees the new mode.
                isEditing = value;
                currentEditor.EditMode = isEditing;

                try
                {
                    // Layout is suspended while the panels are filled. Any exception from filling
                    // is logged and not rethrown, and the ResumeLayout calls sit after the catch
                    // so they run either way.
                    this.SuspendLayout();

                    //Hide warning box
                    this.UpdateVersioningWarnings(null);

                    //resume afterwards
                    EditorPanel.SuspendLayout();

                    if (isEditing)
                    {
                        UpdateDictionary();

                        removeReferenceButtonItem.Enabled = false;

                        isDirty = false;

                        // References are copied into a new list, so edits to the grid do not
                        // change currentArticle.References directly, and the list of references to
                        // remove from starts empty for each session.
                        referenceIds = new List<string>();
                    referencesToRemoveFrom = new System.Collections.Generic.List<string>();
                        referencesDataGridView.Rows.Clear();
                        if (currentArticle.References != null && currentArticle.References.Count > 0)
                        {
                            foreach (string id in currentArticle.References)
                            {
                                referenceIds.Add(id);
                            };
                            RefreshReferencesGrid();
                        }


                        UpdateDateAndUserLabels();

                        if (!string.IsNullOrEmpty(currentArticle.Notes))
                            notesTextBox.Text = currentArticle.Notes.Replace("\n", "\r\n");
                        else
                            notesTextBox.Text = string.Empty; // not null: Mono takes null on an empty box for a change, which marked the view dirty

                        idTextBox.Text = currentArticle.Id;

                        UpdateMarkColorComboBox();

                        editFilesGrid.FileContainer = currentArticle;
                        editTagsGrid.TagContainer = currentArticle;

                        // Keeps the title as it was when editing began.
                        originalTitle = currentArticle.Title;

                        this.RefreshParents();
                        this.RefreshChildren();

                        versionNotesTextBox.Text = string.Empty; // not null, as for the notes above

                        this.RefreshVersions();

                        titleTextBox.Text = currentArticle.Title;
                        titleTextBox.TextAlign = HorizontalAlignment.Center;

                        // Lets pending window messages run before layout is resumed.
                        Application.DoEvents();
                    }
                    else
                    {
                        editFilesGrid.FileContainer = null;
                        editTagsGrid.TagContainer = null;

                        // When edit mode ends while the read-only title has focus, its selection
                        // is cleared and focus moves to the editor.
                        if (titleTextBox.Focused)
                        {
                            titleTextBox.SelectionStart = 0;
                            titleTextBox.SelectionLength = 0;

                            currentEditor.Focus();
                        }

                    }

                    // The edit tabs and their splitter are visible only in edit mode; outside it
                    // the title is read-only and has no border.
                    editSuperTabControl.Visible = editExpandableSplitter.Visible = isEditing;

                    titleTextBox.ReadOnly = !isEditing;
                    titleTextBox.Border.Border = isEditing ? DevComponents.DotNetBar.eStyleBorderType.Solid : DevComponents.DotNetBar.eStyleBorderType.None;

                }
                catch (Exception e)
                {
                    log.Error(e);
                }

                EditorPanel.ResumeLayout();
                this.ResumeLayout();
                
                RefreshContextItems();

                Application.DoEvents();

                if (isEditing)
                {
                    // The check box handlers are detached while the saved spelling and hyphenation
                    // settings are loaded, so setting Checked does not run them; they are attached
                    // again afterwards.
                    spellAsTouTypeCheckBox.CheckedChanged -= new EventHandler(spellAsTouTypeCheckBox_CheckedChanged);
                    hyphenationCheckBox.CheckedChanged -= new EventHandler(hyphenationCheckBox_CheckedChanged);
                    currentEditor.CheckAsYouType = spellAsTouTypeCheckBox.Checked = projectController.UserProjectSettings.SpellAsYouType;
                    currentEditor.IsHyphenationEnabled = hyphenationCheckBox.Checked = projectController.UserProjectSettings.EnableHyphenation;
                    spellAsTouTypeCheckBox.CheckedChanged += new EventHandler(spellAsTouTypeCheckBox_CheckedChanged);
                    hyphenationCheckBox.CheckedChanged += new EventHandler(hyphenationCheckBox_CheckedChanged);

                    // A newly created article gets focus in the title box so it can be named
                    // first.
                    if (!createArticle)
                    {
                        currentEditor.Focus();
                    }
                    else
                    {
                        log.Debug("setting focus on titleTextBox...");
                        titleTextBox.Focus();
                    }
                }
                else
                {
                    // Leaving edit mode turns off spell checking and releases the edit lock.
                    currentEditor.CheckAsYouType = false;
                    projectController.EndEditingArticle(currentArticle.Id);
                }
            }
        }

        /// <summary>
        /// Shows the project system project warning, if the current article is 
        /// part of a so-called system project.
        /// </summary>
        public void ShowSystemProjectWarning()
        {
            // After the message is shown, HideSystemWarning is set and the project saved, so the
            // warning appears once per project rather than once per edit.
            if (projectController.Project.IsSystem
                && !projectController.Project.HideSystemWarning)
            {
                DevComponents.DotNetBar.MessageBoxEx.Show(this,
                    string.Format(TermBrowserStrings.EditSystemProjectMessage, projectController.Project.Title),
                    TermBrowserStrings.EditSystemProjectTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                projectController.Project.HideSystemWarning = true;
                projectController.SaveProject();
            }
        }

        /// <summary>
        /// Maps the colour name to a combo box index, for example "Gold" to 3; any other name,
        /// including null, selects index 0. The change handler is detached meanwhile, so selecting
        /// the index does not run markColorComboBoxEx_SelectedIndexChanged.
        /// </summary>
        void UpdateMarkColorComboBox()
        {
            markColorComboBoxEx.SelectedIndexChanged -= new EventHandler(markColorComboBoxEx_SelectedIndexChanged);
            int index = 0;
            switch (currentArticle.HexColor)
            {
                case "Red":
                    index = 1;
                    break;
                case "Blue":
                    index = 2;
                    break;
                case "Gold":
                    index = 3;
                    break;
                case "Green":
                    index = 4;
                    break;
                case "Orange":
                    index = 5;
                    break;
                case "Purple":
                    index = 6;
                    break;
                default:
                    index = 0;
                    break;
            }
            markColorComboBoxEx.SelectedIndex = index;
            markColorComboBoxEx.SelectedIndexChanged += new EventHandler(markColorComboBoxEx_SelectedIndexChanged);
        }

        /// <summary>
        /// Dates are shown as the abbreviated weekday, two-digit day, abbreviated month, four-digit
        /// year and 24-hour time, with names from the current culture.
        /// </summary>
        void UpdateDateAndUserLabels()
        {
            if (currentArticle.ModifyDate != null)
            {
                modifyDateLabel.Text = currentArticle.ModifyDate.ToString("ddd, dd MMM yyyy HH:mm:ss");
                modifyUserLabel.Text = projectController.GetUsernameById(currentArticle.ModifyUser);
            }

            if (currentArticle.CreateDate != null)
            {
                createDateLabel.Text = currentArticle.CreateDate.ToString("ddd, dd MMM yyyy HH:mm:ss");
                createUserLabel.Text = projectController.GetUsernameById(currentArticle.CreateUser);
            }
        }

        /// <summary>
        /// Rebuilds the children grid from currentArticle.Children; empty ids and ids the
        /// controller cannot find are skipped. The selection is cleared afterwards so that no row
        /// starts selected.
        /// </summary>
        void RefreshChildren()
        {
            childrenDataGridView.SuspendLayout();
            childrenDataGridView.Rows.Clear();

            if (currentArticle.HasChildren)
            {
                foreach (string childId in currentArticle.Children)
                {
                    AddChildRow(childId);
                }
            }
            childrenDataGridView.ResumeLayout();
            childrenDataGridView.ClearSelection();
        }

        private void AddChildRow(string articleId)
        {
            if (!string.IsNullOrEmpty(articleId))
            {
                ArticleEntry child = projectController.GetArticleEntryById(articleId);
                if (child != null)
                {
                    DataGridViewRow row = CreateArticleRow(child);
                    childrenDataGridView.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Each row has one title cell and holds its ArticleEntry in Tag, which
        /// RenameContextArticles reads back to find rows by id.
        /// </summary>
        private static DataGridViewRow CreateArticleRow(ArticleEntry article)
        {
            DataGridViewRow messageRow = new DataGridViewRow();
            messageRow.Tag = article;

            DataGridViewTextBoxCell messageCell = new DataGridViewTextBoxCell();
            messageCell.Value = article.Title;
            messageRow.Cells.Add(messageCell);

            return messageRow;
        }

        /// <summary>
        /// Same rebuild as RefreshChildren, using currentArticle.Parents and the parents grid.
        /// </summary>
        void RefreshParents()
        {
            parentsDataGridView.SuspendLayout();
            parentsDataGridView.Rows.Clear();

            if (currentArticle.HasParents)
            {
                foreach (string parentId in currentArticle.Parents)
                {
                    AddParentRow(parentId);
                }
            }
            parentsDataGridView.ResumeLayout();
            parentsDataGridView.ClearSelection();
        }

        private void AddParentRow(string articleId)
        {
            if (!string.IsNullOrEmpty(articleId))
            {
                ArticleEntry parent = projectController.GetArticleEntryById(articleId);

                if (parent != null)
                {
                    DataGridViewRow row = CreateArticleRow(parent);
                    parentsDataGridView.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Sets the editor's dictionary only when the project names a language; otherwise the
        /// editor keeps its current one.
        /// </summary>
        [Obsolete]
        void UpdateDictionary()
        {
            if (!string.IsNullOrEmpty(projectController.Project.DictionaryLanguage))
            {
                currentEditor.DictionaryLanguage = projectController.Project.DictionaryLanguage;
            }
        }

        /// <summary>
        /// The setter only replaces the field; it does not refresh the grids, title or editor.
        /// </summary>
        public Article CurrentArticle
        {
            get
            {
                return currentArticle;
            }
            set
            {
                currentArticle = value;
            }
        }


        #region IArticleNavigation Members

        /// <summary>
        /// Opens the article without changing the browser history
        /// </summary>
        public void NavigateArticleId(string articleId)
        {
            // Passes true for addHistory, the same as the two-argument overload called with true.
            OpenArticle(articleId, null, null, true);
        }

        /// <summary>
        /// Opens the article with or without changing the browser history
        /// </summary>
        public void NavigateArticleId(string articleId, bool addHistory)
        {
            // Called with false by the remote-change reload paths, so reloading the current
            // article adds no history entry.
            OpenArticle(articleId, null, null, addHistory);
        }

        #endregion
    }
}

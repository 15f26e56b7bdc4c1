/*
 * Builds the article view's context menus, starts drag operations from the parents, children and
 * references grids, and runs the versions tab. When the main menu opens, each item's visibility is
 * recomputed from the editor selection, the editing flag and the controller's permissions.
 * Proofing suggestions are added to the front of that menu by ShowContextMenu. File actions turn
 * the editor's current hyperlink into a File through one of two URL prefixes. In the versions tab,
 * the single selected grid row (SelectedVersion) feeds the view, restore and unpublish commands,
 * and the row painting draws notes and a published-version banner at heights computed in
 * GetDetailRowHeight.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Utilities;
using Lormezo.CommonControls;
using lormeZo.Service.Contracts.Data;
using File = Lormezo.Core.Serialization.File;
using MessageBox = DevComponents.DotNetBar.MessageBoxEx;
using Drawing = System.Drawing;
using lormeZo.Infrastructure.Interfaces;
using System.Drawing;
using DevComponents.DotNetBar.SuperGrid;
using System.ComponentModel;
using TXTextControl;
using DevComponents.DotNetBar;

namespace Lormezo.ContentControl
{
    public partial class ArticleView : UserControl, IZoomable, IEditableView
    {
        /// <summary>
        /// contextMenuStrip_Opening fills the Tag with the trimmed selection text that has no
        /// matching article. If the sender is not a menu item or the Tag is null, nothing happens.
        /// </summary>
        private void addArticleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                if (menu.Tag != null)
                {
                    OnAddArticle(menu.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// The Tag holds the article id that contextMenuStrip_Opening found with
        /// GetArticleIdByName. The link is placed over the editor's current selection.
        /// </summary>
        private void linkArticleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;

            if (menu != null)
            {
                if (menu.Tag != null)
                {
                    currentEditor.InsertArticleLink(menu.Tag.ToString(), currentEditor.SelectedText, true, null);
                }
            }
        }

        /// <summary>
        /// The dropdown is rebuilt every time it opens. The first two entries stay, and the
        /// separator and file items from the previous opening are removed. For example, a previous
        /// opening that added a separator and three files left 6 items, so the loop removes 4. Any
        /// exception is logged and swallowed, so the dropdown then shows whatever was added before
        /// the failure.
        /// </summary>
        private void fileLinkToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // Removing from the end keeps the two fixed entries at indexes 0 and 1.
                while (fileLinkToolStripMenuItem.DropDownItems.Count > 2)
                {
                    fileLinkToolStripMenuItem.DropDownItems.RemoveAt(fileLinkToolStripMenuItem.DropDownItems.Count - 1);
                }

                if (editFilesGrid.CurrentFiles != null && editFilesGrid.CurrentFiles.Count > 0)
                {
                    // The separator is added once any file exists, before the loop filters out
                    // files that are null or have no name.
                    fileLinkToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
                    foreach (File hit in editFilesGrid.CurrentFiles)
                    {
                        if (hit != null && !string.IsNullOrEmpty(hit.Filename))
                        {
                            ToolStripMenuItem menuItem = new ToolStripMenuItem();

                            menuItem.Tag = hit;
                            menuItem.Text = hit.Filename;
                            menuItem.Image = IconService.GetFileIcon(hit);
                            // The handler reads the File back from the sender's Tag, the same
                            // object stored just above.
                            menuItem.Click += (s, a) => InsertFileLink((s as ToolStripMenuItem).Tag as File);

                            fileLinkToolStripMenuItem.DropDownItems.Add(menuItem);

                        }
                    }
                }

            }
            catch (Exception exc)
            {
                log.Error("Exception in fileLinkToolStripMenuItem_DropDownOpening:", exc);
            }
        }

        /// <summary>
        /// The menu is cancelled when no article is loaded, but the item states below are still
        /// computed. showContextMenu only decides whether the separator before the navigation items
        /// is shown.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool showContextMenu = false;

            e.Cancel = currentArticle == null;

            // Depends on editor state
            copyToolStripMenuItem.Enabled = currentEditor.CanCopy;

            // Chane visiblity of menu items
            openToolStripMenuItem.Visible = openInNewTabToolStripMenuItem.Visible = false;
            // All selection-driven items start hidden, and the block below shows only those that
            // apply to the current selection.
            addArticleToolStripMenuItem.Visible = false;
            linkArticleToolStripMenuItem.Visible = false;
            insertTagToolStripMenuItem.Visible = false;
            backToolStripMenuItem.Visible = forwardToolStripMenuItem.Visible = !isEditing;

            // currentEditor is used without a null check here and in the lines above, so it must
            // be set before this menu can open.
            string selectedText = currentEditor.SelectedText;

            if (!string.IsNullOrEmpty(selectedText) && selectedText.Trim().Length > 0 && !IsReadOnly)
            {
                // Line breaks become spaces, so a selection that spans lines still counts as
                // words. Split(' ') keeps empty entries: "a  b" with two spaces gives 3 tokens.
                string findText = selectedText.Replace("\r\n", " ").Trim();

                string[] tokens = findText.Split(' ');

                // Article lookup runs only for short selections. With MaxWordsForContextMenu at 3,
                // for example, "red apple tree" is looked up and a four-word selection is not.
                if (tokens.Length <= MaxWordsForContextMenu)
                {
                    // A null id means no article has this exact name.
                    string id = projectController.GetArticleIdByName(findText);
                    bool found = id != null;

                    // An unknown name offers to create the article, shown only if the user may add
                    // articles. The Tag carries the text to addArticleToolStripMenuItem_Click.
                    if (!found)
                    {
                        addArticleToolStripMenuItem.Visible = projectController.UserCanAddArticle;
                        addArticleToolStripMenuItem.Text = string.Format(resources.TermBrowserStrings.AddTermMenu, findText);
                        addArticleToolStripMenuItem.Tag = findText;
                        showContextMenu = true;
                    }

                    // A known name while not editing shows neither the add item nor the link item.
                    if (found && isEditing)
                    {
                        linkArticleToolStripMenuItem.Visible = true;
                        linkArticleToolStripMenuItem.Tag = id;
                        linkArticleToolStripMenuItem.Text = string.Format(resources.TermBrowserStrings.InsertLinkMenu, findText);
                        showContextMenu = true;
                    }
                }

                // The tag item does not depend on the word limit. A one-word selection "alpha"
                // while editing offers to insert the tag "alpha".
                if (tokens.Length == 1 && isEditing)
                {
                    insertTagToolStripMenuItem.Text = string.Format(insertTagString, tokens[0]);
                    insertTagToolStripMenuItem.Tag = tokens[0];
                    insertTagToolStripMenuItem.Visible = true;
                    showContextMenu = true;
                }
            }

            if (isEditing)
            {
                tableToolStripMenuItem.Visible = currentEditor.IsTableSelected;

                // Depenadsan on editor state
                cutToolStripMenuItem.Enabled = currentEditor.CanCut;
                pasteToolStripMenuItem.Enabled = currentEditor.CanPaste;
                // The data object may be null, so the null-conditional check leaves paste-as-text
                // disabled unless the clipboard holds text.
                pasteAsTextToolStripMenuItem.Enabled = Clipboard.GetDataObject()?.GetDataPresent(DataFormats.Text) == true;

                // In editing mode the delete-table and show-grid items are made visible.
                deleteTableToolStripMenuItem.Visible = showGridToolStripMenuItem.Visible = true;
            }
            else
            {
                // Back and forward are shown only outside editing mode, so their enabled state is
                // set only here.
                backToolStripMenuItem.Enabled = CanGoBack;
                forwardToolStripMenuItem.Enabled = CanGoForward;
                tableToolStripMenuItem.Visible = false;
            }


            // Show the edit article item only in viewing mode and if user has rights to edit this article
            editToolStripMenuItem.Visible = !isEditing && !IsReadOnly && !projectController.IsReadOnly && currentArticle != null && projectController.CanEditArticle(currentArticle.Id);

            // ALL OTHER ITEMS THAT ARE NEVER VISIBLE IN VIEW MODE
            referenceLinkToolStripMenuItem.Visible =
                fileLinkToolStripMenuItem.Visible =
                articleLinkToolStripMenuItem.Visible =
                hyperlinkToolStripMenuItem.Visible =
                linkFolderToolStripMenuItem.Visible =
                cutToolStripMenuItem.Visible =
                pasteToolStripMenuItem.Visible =
                pasteAsTextToolStripMenuItem.Visible = isEditing;

            // The separators are set last because each one copies the visibility of the items next
            // to it, which is decided above.
            toolStripSeparatorAfterTable.Visible = editToolStripMenuItem.Visible;

            toolStripSeparatorBeforeTable.Visible = tableToolStripMenuItem.Visible;
            // The separator before the edit items shows when text is selected, when the open item
            // is visible, or in view mode.
            toolStripSeparatorBeforeEdit.Visible = !string.IsNullOrEmpty(currentEditor.SelectedText) || openToolStripMenuItem.Visible || !isEditing;
            // The separator before the navigation items shows only in view mode and when a
            // selection-based item was made visible.
            toolStripSeparatorBeforeNavigate.Visible = showContextMenu && !isEditing;
        }

        private void pasteAsTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentEditor.PasteAsText();
        }

        private void insertExistingFileLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertExistingFileLink();
        }

        /// <summary>
        /// Any move with the left button held that differs from the stored mouse-down point, even
        /// by one pixel, starts a drag. The row's Tag is offered as an ArticleEntry with the Link
        /// effect. Header cells (RowIndex -1) start nothing.
        /// </summary>
        private void parentsDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                if (parentsDataGridMouseDown.X != e.X || parentsDataGridMouseDown.Y != e.Y)
                {
                    log.Debug("parentsDataGridView_CellMouseMove - DO DRAGDROP");
                    DataGridViewRow row = e.RowIndex >= 0 ? parentsDataGridView.Rows[e.RowIndex] : null;
                    if (row != null)
                    {
                        parentsDataGridView.DoDragDrop(row.Tag as ArticleEntry, DragDropEffects.Link);
                    }
                }
            }
        }

        /// <summary>
        /// The press position is stored so that parentsDataGridView_CellMouseMove can tell a click
        /// from a drag.
        /// </summary>
        private void parentsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            parentsDataGridMouseDown = new Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// The press position is stored for the same click-versus-drag test in
        /// childrenDataGridView_CellMouseMove.
        /// </summary>
        private void childrenDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            childrenDataGridMouseDown = new Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// This works like the parents grid handler: a move away from the stored press point with
        /// the left button held drags the row's ArticleEntry.
        /// </summary>
        private void childrenDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                if (childrenDataGridMouseDown.X != e.X || childrenDataGridMouseDown.Y != e.Y)
                {
                    log.Debug("childrenDataGridView_CellMouseMove - DO DRAGDROP");
                    DataGridViewRow row = e.RowIndex >= 0 ? childrenDataGridView.Rows[e.RowIndex] : null;
                    if (row != null)
                    {
                        childrenDataGridView.DoDragDrop(row.Tag as ArticleEntry, DragDropEffects.Link);
                    }
                }
            }
        }

        /// <summary>
        /// The press position is stored for the click-versus-drag test in
        /// referencesDataGridView_CellMouseMove.
        /// </summary>
        private void referencesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            referencesDataGridMouseDown = new Drawing.Point(e.X, e.Y);
        }

        /// <summary>
        /// This works like the other grids, but the row's Tag is dragged as a Reference instead of
        /// an ArticleEntry.
        /// </summary>
        private void referencesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
            {
                if (referencesDataGridMouseDown.X != e.X || referencesDataGridMouseDown.Y != e.Y)
                {
                    log.Debug("referencesDataGridView_CellMouseMove - DO DRAGDROP");
                    DataGridViewRow row = e.RowIndex >= 0 ? referencesDataGridView.Rows[e.RowIndex] : null;
                    if (row != null)
                    {
                        referencesDataGridView.DoDragDrop(row.Tag as Reference, DragDropEffects.Link);
                    }
                }
            }
        }

        /// <summary>
        /// The three flags set the items' enabled state before the menu is shown at a position
        /// relative to control. By default all three items are enabled.
        /// </summary>
        public void ShowLinkContextMenu(Control control, Drawing.Point position, bool canEditLink = true, bool canDeleteLink = true, bool canOpenLink = true)
        {
            openLinkToolStripMenuItem.Enabled = canOpenLink;
            editLinkToolStripMenuItem.Enabled = canEditLink;
            deleteLinkToolStripMenuItem.Enabled = canDeleteLink;

            linkContextMenuStrip.Show(control, position);
        }

        /// <summary>
        /// Everything in front of addArticleToolStripMenuItem is removed first. That clears the
        /// suggestions and separator added by the previous call. The new items are then put at the
        /// top in their original order: for [A, B], the reverse pass inserts B at 0 and then A at
        /// 0, which gives A, B. The separator goes at index 2. The loop relies on
        /// addArticleToolStripMenuItem staying in the strip.
        /// </summary>
        public void ShowContextMenu(Control control, Drawing.Point position, TXTextControl.Proofing.MenuItem[] items)
        {
            // Make sure menu is empty
            while (contextMenuStrip.Items[0] != addArticleToolStripMenuItem)
            {
                contextMenuStrip.Items.RemoveAt(0);
            }

            if (items != null)
            {
                foreach (TXTextControl.Proofing.MenuItem item in Enumerable.Reverse(items))
                {
                    contextMenuStrip.Items.Insert(0, item);
                }

                // The separator is placed at items.Length, directly after the suggestions. It is
                // also added when the array is empty.
                contextMenuStrip.Items.Insert(items.Length, new ToolStripSeparator());
            }

            // Show raises contextMenuStrip_Opening, which can still cancel the menu when no
            // article is loaded.
            contextMenuStrip.Show(control, position);
        }

        public void ShowFileContextMenu(Control control, Drawing.Point position)
        {
            fileContextMenuStrip.Show(control, position);
        }

        /// <summary>
        /// Prompt user for folder to link to
        /// </summary>
        private void linkFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Editor.InsertFolderLink();
        }

        /// <summary>
        /// Scrolling is passed through to the editor with the same image number.
        /// </summary>
        public void ScrollToImage(int imageNumber)
        {
            Editor.ScrollToImage(imageNumber);
        }

        /// <summary>
        /// Opens the file behind the link under the cursor. Nothing happens if HandleFileAction
        /// cannot resolve a file.
        /// </summary>
        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HandleFileAction(
               file =>
               {
                   projectController.OpenFile(file);
               });
        }

        /// <summary>
        /// Lets the user choose the program used to open the linked file, again only if
        /// HandleFileAction resolves one.
        /// </summary>
        private void openFileWithToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HandleFileAction(
               file =>
               {
                   projectController.OpenFileWith(file);
               });
        }

        /// <summary>
        /// Saves a copy of the linked file through the controller when HandleFileAction resolves
        /// one.
        /// </summary>
        private void saveFileAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HandleFileAction(
               file =>
               {
                   projectController.SaveFileAs(file);
               });
        }

        /// <summary>
        /// The editor's current hyperlink URL is resolved to a File. The attachment prefix is
        /// looked up by file name and the file prefix by id. For example, ATTACHMENT_PROTOCOL +
        /// "report.pdf" looks up "report.pdf". Other URLs, a null URL, or a failed lookup skip the
        /// action.
        /// </summary>
        private void HandleFileAction(Action<File> action)
        {
            if (Editor.CurrentHyperlinkUrl != null)
            {
                File file = null;

                string url = Editor.CurrentHyperlinkUrl;

                // The attachment prefix is tested first, so a URL starting with it is never
                // treated as a file-id URL.
                if (url.StartsWith(Constants.ATTACHMENT_PROTOCOL))
                {
                    string filename = url.Substring(Constants.ATTACHMENT_PROTOCOL.Length);

                    file = projectController.GetFileByName(filename);
                }
                else if (url.StartsWith(Constants.LormeZoFileProtocol))
                {
                    string id = url.Substring(Constants.LormeZoFileProtocol.Length);
                    file = projectController.GetFileById(id);
                }

                if (file != null)
                    action(file);
            }
        }

        private void saveImageAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Editor.SaveImageAs();
        }

        /// <summary>
        /// The grid color table is re-applied to the three link grids and to the editor, files grid
        /// and tags grid, so all of them match after a theme change.
        /// </summary>
        public void UpdateColorTable()
        {
            DataGridViewXBaseGrid.UpdateGridColorTable(parentsDataGridView);
            DataGridViewXBaseGrid.UpdateGridColorTable(childrenDataGridView);
            DataGridViewXBaseGrid.UpdateGridColorTable(referencesDataGridView);

            Editor.UpdateColorTable();
            editFilesGrid.UpdateColorTable();
            editTagsGrid.UpdateColorTable();
        }

        /// <summary>
        /// View and delete need at least one selected row. Restore also needs restore permission.
        /// Unpublish is shown only in major/minor versioning mode for users who may publish. It is
        /// enabled only when exactly one row is selected and that row's major.minor equals the
        /// article's public version.
        /// </summary>
        private void versionsContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            bool rowSelected = versionsGridControl.PrimaryGrid.SelectedRowCount > 0;

            viewVersionToolStripMenuItem.Enabled = deleteVersionToolStripMenuItem.Enabled = rowSelected;
            restoreVersionToolStripMenuItem.Enabled = rowSelected && projectController.UserCanRestoreVersion;
            unpublishToolStripMenuItem.Visible = projectController.Project.CreateMajorAndMinorVersionsOnEdit && projectController.UserCanPublishDraftVersion;
            unpublishToolStripMenuItem.Enabled = SelectedVersion != null && currentArticle.PublicVersion != null && SelectedVersion.MajorVersion == currentArticle.PublicVersion.Major && SelectedVersion.MinorVersion == currentArticle.PublicVersion.Minor;
        }

        private void viewVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewSelectedVersion();
        }

        /// <summary>
        /// Returns the data item of the one selected row. With zero or several selected rows, or
        /// when the item is not an ArticleVersion, it returns null. The loop returns on its first
        /// pass.
        /// </summary>
        private ArticleVersion SelectedVersion
        {
            get
            {
                if (versionsGridControl.PrimaryGrid.SelectedRowCount == 1)
                {
                    foreach (GridRow row in versionsGridControl.PrimaryGrid.SelectedRows)
                    {
                        return row.DataItem as ArticleVersion;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Raises OpenArticleVersion for the selected version in a new window, building the Version
        /// from its major and minor numbers. Nothing happens without a single selection or without
        /// a subscriber.
        /// </summary>
        private void ViewSelectedVersion()
        {
            ArticleVersion version = SelectedVersion;
            if (version != null)
            {
                if (OpenArticleVersion != null)
                {
                    OpenArticleVersion(this, new ArticleEventArgs { Id = version.ArticleId, Title = version.Title, OpenInNewWindow = true, Version = new Version(version.MajorVersion, version.MinorVersion) });
                }
            }
        }

        private void versionsGridControl_RowDoubleClick(object sender, GridRowDoubleClickEventArgs e)
        {
            ViewSelectedVersion();
        }

        private void deleteVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// RestoreVersion ignores a null SelectedVersion, so a click with zero or several selected
        /// rows does nothing.
        /// </summary>
        private void restoreVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestoreVersion(SelectedVersion);
        }

        /// <summary>
        /// Restores the version this view is showing (currentArticleVersion), if there is one.
        /// </summary>
        public void RestoreVersion()
        {
            if (currentArticleVersion != null)
            {
                RestoreVersion(currentArticleVersion);
            }
        }

        /// <summary>
        /// Asks for confirmation and acts only on Yes while the view is editing. It loads that
        /// version's content into the editor and then renames the article to the version's stored
        /// title.
        /// </summary>
        private void RestoreVersion(ArticleVersion articleVersion)
        {
            if (articleVersion != null)
            {
                string restoreMessage = string.Empty;

                // With major versions on edit, only the date is passed to the format. Otherwise
                // the version label is passed as well.
                if (projectController.Project.CreateMajorVersionsOnEdit)
                {
                    restoreMessage = string.Format(resources.TermBrowserStrings.RestoreVersionMajorMessage, articleVersion.Date);
                }
                else
                {
                    restoreMessage = string.Format(resources.TermBrowserStrings.RestoreVersionMajorMessage, articleVersion.Date, articleVersion.Version);
                }

                DialogResult result = MessageBox.Show(restoreMessage, resources.TermBrowserStrings.RestoreVersionTtitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes && IsEditing)
                {
                    // Initial load of new version
                    Editor.LoadArticle(new Version(articleVersion.MajorVersion, articleVersion.MinorVersion));

                    // Important; title IS NOT stored with each version so it must be handled separately
                    // If title is different from the existing article then save the OLD title in the grid as
                    // the title for the reloaded version
                    string newTitle = titleTextBox.Text;
                    projectController.RenameArticle(currentArticle.Id, articleVersion.Title);
                }
            }
        }

        /// <summary>
        /// After confirmation, every stored version of the article is deleted and the grid is
        /// rebound so the removed rows disappear.
        /// </summary>
        private void deleteAllVersionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(string.Format(resources.TermBrowserStrings.DeleteAllVersionsMessage, CurrentArticle.Title),
                                                 resources.TermBrowserStrings.DeleteAllVersionsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                projectController.DeleteAllArticleVersions(CurrentArticle.Id);
                RefreshVersions();
            }
        }

        /// <summary>
        /// The grid is rebound only when versioning is enabled. Otherwise it keeps its current data
        /// source.
        /// </summary>
        private void RefreshVersions()
        {
            if (projectController.Project.IsVersioningEnabled)
            {
                versionsGridControl.PrimaryGrid.DataSource = projectController.GetArticleVersions(CurrentArticle.Id);
            }
        }

        /// <summary>
        /// The versions tab shows only in projects that keep versions.
        /// </summary>
        private void UpdateVersioningControls()
        {
            versionsTabItem.Visible = projectController.Project.IsVersioningEnabled;
        }

        /// <summary>
        /// After confirmation, only the minor versions are deleted, and the grid is rebound.
        /// </summary>
        private void deleteAllMinorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(string.Format(resources.TermBrowserStrings.DeleteAllMinorVersionsMessage, CurrentArticle.Title),
                                                 resources.TermBrowserStrings.DeleteAllMinorVersionsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                projectController.DeleteAllMinorArticleVersions(CurrentArticle.Id);
                RefreshVersions();
            }
        }

        /// <summary>
        /// The dialog collects publish comments. On OK, CurrentVersion is published as a major
        /// version under the current user, and the article is reopened by id and title so the view
        /// shows the new version state.
        /// </summary>
        public void PublishDraftArticle()
        {
            PublishVersion dialog = new PublishVersion();
            DialogResult result = dialog.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                projectController.PublishMajorVersion( currentArticle.Id, CurrentVersion, dialog.Comments, projectController.CurrentUserId);

                // Reload
                OpenArticle(currentArticle.Id, currentArticle.Title, null, false);
            }
        }

        /// <summary>
        /// The draft warning's options button starts the same publish flow as PublishDraftArticle.
        /// </summary>
        private void articleDraftWarningBox_OptionsClick(object sender, EventArgs e)
        {
            PublishDraftArticle();
        }

        /// <summary>
        /// Closing the warning only hides it. The draft state itself does not change.
        /// </summary>
        private void articleDraftWarningBox_CloseClick(object sender, EventArgs e)
        {
            articleDraftWarningBox.Visible = false;
        }

        /// <summary>
        /// Only the link with HRef "public" is handled. It opens the article's public version in a
        /// new window.
        /// </summary>
        private void articleDraftWarningBox_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            if (e.HRef == "public")
            {
                if (OpenArticleVersion != null)
                {
                    OpenArticleVersion(this, new ArticleEventArgs { Id = currentArticle.Id, Title = currentArticle.Title, OpenInNewWindow = true, Version = currentArticle.PublicVersion });
                }
            }
        }


        /// <summary>
        /// An explicitly opened version wins. Otherwise the draft is used when the user may view
        /// drafts, a draft exists and major/minor mode is on; failing that, the public version.
        /// With public 2.0 and draft 2.3, a user allowed to see drafts gets 2.3 and any other user
        /// gets 2.0. With no article loaded, the result is null.
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                if (HasVersion)
                {
                    return currentVersion;
                }
                else if (currentArticle != null)
                {
                    if (projectController.UserCanViewDraftVersion && currentArticle.DraftVersion != null && projectController.Project.CreateMajorAndMinorVersionsOnEdit)
                    {
                        return currentArticle.DraftVersion;
                    }
                    else
                    {
                        return currentArticle.PublicVersion;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public ArticleVersion CurrentArticleVersion
        {
            get
            {
                return currentArticleVersion;
            }
        }

        /// <summary>
        /// True only when a specific version was opened into this view, which makes CurrentVersion
        /// return that version.
        /// </summary>
        public bool HasVersion
        {
            get
            {
                return currentVersion != null;
            }
        }

        private void versionsGridControl_PreRenderRow(object sender, GridPreRenderRowEventArgs e)
        {
        }

        /// <summary>
        /// The notes are drawn in gray in the post-detail area under the row, sized by
        /// versionsGridControl_GetDetailRowHeight. A banner is drawn above the row only when a
        /// pre-detail height was reserved.
        /// </summary>
        private void versionsGridControl_PostRenderRow(object sender, GridPostRenderRowEventArgs e)
        {
            GridRow row = e.GridRow as GridRow;
            if (row != null)
            {
                if (row.Cells["notesGridColumn"].Value != null)
                {
                    Rectangle bounds = row.FirstVisibleCell.ContentBounds;

                    bounds.Width = row.Bounds.Right;
                    bounds.X = 4;
                    // The notes box sits 2 pixels above the row's bottom edge. With Bottom 100 and
                    // a post-detail height of 20, it starts at y 78.
                    bounds.Y = e.Bounds.Bottom - row.EffectivePostDetailRowHeight - 2;
                    bounds.Height = row.EffectivePostDetailRowHeight;

                    string notes = row.Cells["notesGridColumn"].Value.ToString();
                    TextRenderer.DrawText(e.Graphics, notes, System.Drawing.SystemFonts.DefaultFont, bounds, Color.Gray, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);

                    // A pre-detail height is reserved only for the published version's row, and
                    // only when that row has notes.
                    if (row.EffectivePreDetailRowHeight > 0)
                    {
                        string message = resources.TermBrowserStrings.CurrentPublishedMajorVersion;

                        bounds.X = 0;
                        bounds.Y = e.Bounds.Y;
                        bounds.Width = row.Bounds.Width;
                        bounds.Height = row.EffectivePreDetailRowHeight;

                        e.Graphics.FillRectangle(Brushes.LemonChiffon, bounds);

                        bounds.X = 4;
                        TextRenderer.DrawText(e.Graphics, message, System.Drawing.SystemFonts.DefaultFont, bounds, Color.Gray, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                    }
                }
            }
        }

        /// <summary>
        /// The notes are measured at the row width minus 10 with zero height, so word wrapping
        /// decides the height. Two 13-pixel lines give 26, and the post-detail height becomes 30.
        /// Rows without notes get no detail area and no published banner.
        /// </summary>
        private void versionsGridControl_GetDetailRowHeight(object sender, GridGetDetailRowHeightEventArgs e)
        {
            GridRow row = e.GridRow as GridRow;
            if (row != null)
            {
                if (row.Cells["notesGridColumn"].Value != null)
                {
                    string notes = row.Cells["notesGridColumn"].Value.ToString();
                    Size sizeNeeded = e.SizeNeeded;

                    sizeNeeded.Height = 0;
                    sizeNeeded.Width = row.Bounds.Right - 10;
                    Size size = TextRenderer.MeasureText(notes, System.Drawing.SystemFonts.DefaultFont, sizeNeeded, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                    e.PostDetailHeight = size.Height + 4;

                    ArticleVersion version = (row.DataItem as ArticleVersion);
                    bool isPublished = IsPublishedVersion(version);
                    if (isPublished)
                    {
                        // The banner height is measured with the same width and flags used to draw
                        // it in versionsGridControl_PostRenderRow.
                        size = TextRenderer.MeasureText(resources.TermBrowserStrings.CurrentPublishedMajorVersion, System.Drawing.SystemFonts.DefaultFont, sizeNeeded, TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPadding);
                        e.PreDetailHeight = size.Height + 4;
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, the selected version is unpublished for the current user and the
        /// grid is rebound. SelectedVersion must be non-null, which the menu's enabled state
        /// ensures.
        /// </summary>
        private void unpublishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(resources.TermBrowserStrings.UnpublishConfirmation, resources.TermBrowserStrings.UnpublishTitle,
                                                  MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                projectController.UnpublishMajorVersion(currentArticle.Id, new Version(SelectedVersion.MajorVersion, SelectedVersion.MinorVersion), projectController.CurrentUserId);
                RefreshVersions();
            }

        }

        /// <summary>
        /// Requires major/minor mode, draft rights and an existing draft. The draft counts when
        /// there is no public version or its major is at least the public major. With public 3.0,
        /// draft 3.2 counts and draft 2.5 does not.
        /// </summary>
        public bool HasDraftVersion
        {
            get
            {
                return currentArticle != null && projectController.UserCanViewDraftVersion && projectController.Project.CreateMajorAndMinorVersionsOnEdit &&  currentArticle.DraftVersion != null &&
                ((currentArticle.PublicVersion != null && currentArticle.DraftVersion.Major >= currentArticle.PublicVersion.Major) ||
                 currentArticle.PublicVersion == null);
            }
        }

        /// <summary>
        /// Publishing needs major/minor mode, a visible draft, publish permission and a view that
        /// is not read-only.
        /// </summary>
        public bool CanPublish
        {
            get
            {
                return projectController.Project.CreateMajorAndMinorVersionsOnEdit && HasDraftVersion && projectController.UserCanPublishDraftVersion && !IsReadOnly;
            }
        }

        /// <summary>
        /// Only an explicitly opened version can be restored, and not the one that is currently
        /// published.
        /// </summary>
        public bool CanRestore
        {
            get
            {
                if (HasVersion && CurrentVersion != null)
                {
                    bool isPublished = IsPublishedVersion(CurrentVersion);
                    return !isPublished;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// A version counts as published when its major and minor equal the article's public
        /// version. currentArticle must be non-null.
        /// </summary>
        private bool IsPublishedVersion(ArticleVersion articleVersion)
        {
            return articleVersion != null &&
            currentArticle.PublicVersion != null && articleVersion.MajorVersion == currentArticle.PublicVersion.Major &&
            articleVersion.MinorVersion == currentArticle.PublicVersion.Minor;
        }

        /// <summary>
        /// The Version is wrapped in an ArticleVersion that carries only major and minor, so the
        /// same comparison can be reused. version must be non-null.
        /// </summary>
        private bool IsPublishedVersion(Version version)
        {
            ArticleVersion articleVersion = new lormeZo.Service.Contracts.Data.ArticleVersion() { MajorVersion = version.Major, MinorVersion = version.Minor };
            return IsPublishedVersion(articleVersion);
        }

        /// <summary>
        /// The user column holds a user id, which is replaced by the user name for display. Null
        /// values are left as they are.
        /// </summary>
        private void versionsGridControl_GetCellValue(object sender, GridGetCellValueEventArgs e)
        {
            if (e.GridCell.GridColumn.Name == "versionUserGridColumn")
            {
                if (e.Value != null)
                {
                    e.Value = projectController.GetUsernameById(e.Value.ToString());
                }
            }
        }

        /// <summary>
        /// Editing the version notes marks the view dirty.
        /// </summary>
        private void versionNotesTextBox_TextChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        private void hyphenationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is copied straight to the editor's hyphenation setting.
            currentEditor.IsHyphenationEnabled = hyphenationCheckBox.Checked;
        }

        /// <summary>
        /// The toolbar buttons follow the same rules as the versions context menu: view needs a
        /// selected row, and restore also needs restore permission.
        /// </summary>
        private void versionsGridControl_SelectionChanged(object sender, GridEventArgs e)
        {
            bool rowSelected = versionsGridControl.PrimaryGrid.SelectedRowCount > 0;
            viewVersionButtonItem.Enabled = rowSelected;
            restoreVersionButtonItem.Enabled = rowSelected && projectController.UserCanRestoreVersion;
        }
    }
}

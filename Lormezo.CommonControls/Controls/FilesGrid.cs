/*
 * Shows a project's files in a virtual-mode grid that asks for cell values on demand, filling them
 * from the ordered file ids in fileIds and a per-id cache of File objects. RefreshFiles rebuilds
 * fileIds by sorting, then filtering, the controller's Project.Files, then resets the row count
 * and repaints. Controller events and the filter box trigger that rebuild, but controller events
 * are ignored until firstTimeRefreshDone is set by the first Refresh or by a lost connection.
 * Selection, context-menu, keyboard and drag-and-drop handlers pass single-file actions to the
 * project controller, and file adds come from the open-file dialogs or from dropped paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SortOrder = System.Windows.Forms.SortOrder;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using lormeZo.Infrastructure;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.CommonControls.resources;
using File=Lormezo.Core.Serialization.File;
using log4net;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Lormezo.CommonControls.Controls
{
    public partial class FilesGrid : DataGridViewXBaseGrid
    {
        /// <summary>
        /// Raised by EditSelectedFile with the id of the single selected file.
        /// </summary>
        public event EventHandler<FileEventArgs> EditFile;
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised from UpdateEditButtons whenever a new controller is set or the selection changes,
        /// so hosts can re-evaluate their toolbar state.
        /// </summary>
        public event EventHandler UpdateButtons;

        /// <summary>
        /// When false, double-click and the Open menu item skip opening the file but still call
        /// OnDoubleClickOrEnter.
        /// </summary>
        public bool OpenFileOnDoubleClick { get; set; }

        /// <summary>
        /// Cell-relative position of the last mouse-down on a data row; CellMouseMove compares
        /// against it to decide when a drag starts.
        /// </summary>
        Point mouseDownCoordinates = new Point();

        /// <summary>
        /// Maps each virtual row index to a file id; rebuilt by RefreshFiles and read by
        /// CellValueNeeded, selection lookups and SelectFileRow.
        /// </summary>
        private List<string> fileIds = new List<string>();

        private static readonly ILog log = LogManager.GetLogger(typeof(FilesGrid));

        public FilesGrid()
        {
            // Grid and FilterTextBox must be assigned after InitializeComponent, because they
            // point the base class at the designer-created controls.
            InitializeComponent();
            Grid = filesDataGridView;
            FilterTextBox = filterTextBox;

            OpenFileOnDoubleClick = true;
            // In virtual mode the grid holds no values; every visible cell is filled by
            // filesDataGridView_CellValueNeeded from fileIds.
            filesDataGridView.VirtualMode = true;
            filesDataGridView.CellValueNeeded += filesDataGridView_CellValueNeeded;

            // Index 1 is the name column, so the initial order is by file name, and the header
            // shows the glyph for the current sortOrder.
            sortColumnIndex = 1;
            filesDataGridView.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = sortOrder;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public IProjectController ProjectController
        {
            get { return base.projectController; }
            set
            {
                // Reassigning the same controller does nothing, so handlers are never attached
                // twice.
                if (projectController != value)
                {
                    // Detaches from the old controller before the field is overwritten, otherwise
                    // its events would keep reaching this grid.
                    UnsubscribeControllerEvents();
                    projectController = value;
                    if (projectController != null)
                    {
                        // Setting null instead takes the Reset branch, which empties the rows and
                        // cache.
                        SubscribeControllerEvents();
                        UpdateEditButtons();
                    }
                    else
                        Reset();
                }
            }
        }

        public void SubscribeControllerEvents()
        {
            projectController.FileAdded += projectController_FileAdded;
            projectController.FileDeleted += projectController_FileDeleted;
            projectController.FileChanged += projectController_FileChanged;
            projectController.ArticleDeleted += projectController_ArticleDeleted;
            projectController.OnConnectionLost += projectController_OnConnectionLost;
        }

        public void UnsubscribeControllerEvents()
        {
            if (projectController != null)
            {
                projectController.FileAdded -= projectController_FileAdded;
                projectController.FileDeleted -= projectController_FileDeleted;
                projectController.FileChanged -= projectController_FileChanged;
                projectController.ArticleDeleted -= projectController_ArticleDeleted;
                projectController.OnConnectionLost -= projectController_OnConnectionLost;
            }
        }

        /// <summary>
        /// Marshals to the UI thread, disables the grid and marks the refresh as done, so a plain
        /// Refresh() call becomes a no-op until Refresh(true) or Reset.
        /// </summary>
        private void projectController_OnConnectionLost(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                filesDataGridView.Enabled = false;
                firstTimeRefreshDone = true;
            });
        }

        private void projectController_FileChanged(object sender, FileEventArgs e)
        {
            // File changes before the first refresh are ignored; the first RefreshFiles will load
            // the current list anyway.
            if (!firstTimeRefreshDone)
                return;

            this.EnsureUiThread(() =>
            {
                // The cached File is dropped first so GetFileForRowIndex refetches it and
                // re-checks its existence on the repaint that RefreshFiles triggers.
                RemoveItemFromCache(e.Id);
                RefreshFiles();
            });
        }

        private void projectController_FileDeleted(object sender, FileEventArgs e)
        {
            if (!firstTimeRefreshDone)
                return;

            this.EnsureUiThread(() =>
            {
                RemoveItemFromCache(e.Id);
                RefreshFiles();
                filesDataGridView.ClearSelection();
            });
        }

        private void projectController_ArticleDeleted(object sender, ArticleEventArgs args)
        {
            if (!firstTimeRefreshDone)
                return;

            // Tag is unboxed as bool; only a true tag clears the whole file cache and rebuilds the
            // list, other article deletions leave the grid alone.
            if (args.Tag != null && (bool)args.Tag)
                this.EnsureUiThread(() =>
                {
                    ClearCache();
                    RefreshFiles();
                    filesDataGridView.ClearSelection();
                });
        }

        private void projectController_FileAdded(object sender, FileEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                // Here the first-refresh check runs inside the UI-thread callback, so it reads the
                // flag when the callback runs rather than when the event fires.
                if (!firstTimeRefreshDone)
                    return;

                RefreshFiles();
                // After the rebuild the new file is scrolled into view and selected, provided the
                // current filter lets it through.
                SelectFileRow(e.Id);
            });
        }

        private void UpdateEditButtons()
        {
            if (UpdateButtons != null)
                UpdateButtons(this, EventArgs.Empty);
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsRefreshDone
        {
            get
            {
                bool result;
                // The flag is read under refreshLock, the same lock Refresh uses, so a caller sees
                // it either before or after a refresh decision.
                lock (refreshLock)
                {
                    result = firstTimeRefreshDone;
                }
                return (result);
            }
        }

        public override void Refresh()
        {
            lock (refreshLock)
            {
                // Loads files only once: the flag is set before RefreshFiles, so later calls skip
                // until Refresh(true) clears it.
                if (projectController != null && !firstTimeRefreshDone)
                {
                    firstTimeRefreshDone = true;
                    RefreshFiles();
                }
            }
        }

        public void Refresh(bool forceRefresh)
        {
            // Monitor locks are reentrant, so calling Refresh() while already holding refreshLock
            // does not block; clearing the flag and reloading happen as one step for other lock
            // users.
            lock (refreshLock)
            {
                if (forceRefresh)
                    firstTimeRefreshDone = false;
                Refresh();
            }
        }

        public override void Reset()
        {
            // RowCount goes to zero before the cache is cleared so the grid asks for no values of
            // rows whose ids are about to be dropped.
            filesDataGridView.RowCount = 0;
            filesDataGridView.Invalidate();
            ClearCache();
            // Re-enables a grid that projectController_OnConnectionLost disabled.
            filesDataGridView.Enabled = true;
            base.Reset();
        }

        private void RefreshFiles()
        {
            // Starts from an empty list, so with no controller or no Files collection
            // GetFileForRowIndex returns null for every row.
            fileIds = new List<string>();

            if (projectController != null && projectController.Project.Files != null)
            {
                // Sorting happens before filtering; both steps only compose the deferred query,
                // which runs once at ToList.
                var query = projectController.Project.Files.Select(file => file);
                query = SortFiles(query);
                query = FilterFiles(query);

                fileIds = query.Select(f => f.Id).ToList();

                // The row count is what makes the grid request values; row i shows the file whose
                // id is fileIds[i].
                filesDataGridView.RowCount = fileIds.Count;
            }
            // Invalidate forces a repaint, so CellValueNeeded runs again for visible rows even
            // when the count is unchanged.
            filesDataGridView.Invalidate();
        }

        private IEnumerable<File> FilterFiles(IEnumerable<File> query)
        {
            if (!String.IsNullOrEmpty(filterTextBox.Text))
            {
                // Two trailing spaces switch to an exact, case-insensitive match of the trimmed
                // text, for example "notes.txt  " keeps only a file named "Notes.TXT".
                if (filterTextBox.Text.EndsWith("  "))
                {
                    query = query.Where(f => String.Compare(f.Filename, filterTextBox.Text.Trim(), true) == 0);
                }
                else
                {
                    // Otherwise the trimmed, lower-cased text is split on single spaces and each
                    // file name is tested against all parts with the Contains extension.
                    string[] parts = filterTextBox.Text.Trim().ToLower().Split(' ');

                    query = query.Where(f => f.Filename.Contains(parts));
                }
            }
            return (query);
        }

        private IEnumerable<File> SortFiles(IEnumerable<File> query)
        {
            if (sortOrder != SortOrder.None)
            {
                if (sortOrder == SortOrder.Ascending)
                {
                    // LINQ OrderBy is stable, so the second OrderBy makes Exists the primary key
                    // and keeps FileType order within each group; ascending puts missing files
                    // first.
                    if (sortColumnIndex == 0)
                        query = query.OrderBy(f => f.FileType).OrderBy(f => f.Exists);
                    else if (sortColumnIndex == 1)
                        query = query.OrderBy(f => f.Filename);
                    else if (sortColumnIndex == 2)
                        query = query.OrderBy(f => f.ModifyDate);
                    else if (sortColumnIndex == 3)
                        query = query.OrderBy(f => f.FileType);
                    else if (sortColumnIndex == 4)
                        query = query.OrderBy(f => f.Size);
                }
                else
                {
                    // Descending mirrors the icon ordering: existing files first, and file types
                    // in reverse order within each group.
                    if (sortColumnIndex == 0)
                        query = query.OrderByDescending(f => f.FileType).OrderByDescending(f => f.Exists);
                    else if (sortColumnIndex == 1)
                        query = query.OrderByDescending(f => f.Filename);
                    else if (sortColumnIndex == 2)
                        query = query.OrderByDescending(f => f.ModifyDate);
                    else if (sortColumnIndex == 3)
                        query = query.OrderByDescending(f => f.FileType);
                    else if (sortColumnIndex == 4)
                        query = query.OrderByDescending(f => f.Size);
                }
            }
            return (query);
        }

        private void filesDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Returns null when fileIds is empty, leaving the cell value unset.
            File file = GetFileForRowIndex(e.RowIndex);
            if (file != null)
            {
                if (e.ColumnIndex == 0)        // 0 = IconFieldName
                {
                    // Files missing from storage show the error icon instead of the file's own
                    // icon.
                    if (!file.Exists)
                        e.Value = Properties.Resources.error;
                    else
                        e.Value = IconService.GetFileIcon(file);
                }
                else if (e.ColumnIndex == 1)   // 1 = filename
                    e.Value = System.IO.Path.GetFileName(file.Filename);
                else if (e.ColumnIndex == 2)   // 2 = ModifyDate
                    e.Value = String.Format("{0:g}", file.ModifyDate);
                else if (e.ColumnIndex == 3)   // 3 = FileType
                    e.Value = file.FileType;
                else if (e.ColumnIndex == 4)   // 4 = FileSize
                    e.Value = FileInfoHelper.GetFileSizeAsString(file.Size);
            }
        }

        public void VerifyFileExists(File file)
        {
            // The controller decides existence; a missing file gets DateTime.MinValue, so it sorts
            // before all others by date ascending.
            file.Exists = projectController.FileExists(file);
            if (!file.Exists)
                file.ModifyDate = DateTime.MinValue;
        }

        public void DeleteFile()
        {
            if (HasSelectedItems)
            {
                // Each selected file gets its own confirmation, worded differently for a reference
                // and for a stored copy.
                foreach (File file in SelectedFiles)
                {
                    string question = null;
                    if (file.IsReference)
                        question = String.Format(CommonControlsStrings.DeleteFileReference, file.Filename);
                    else
                        question = String.Format(CommonControlsStrings.DeleteFileCopy, file.Filename);
                    // Only Yes deletes; any other answer skips this file and moves on to the next.
                    DialogResult result = MessageBoxEx.Show(question, CommonControlsStrings.DeleteFileTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Cancel)
                        break;
                    else if (result == DialogResult.Yes)
                        projectController.DeleteFile(file, projectController.CurrentUserId);
                }
            }
        }

        private void OnOpenFile()
        {
            if (HasSingleSelectedItem)
                projectController.OpenFile(SelectedFile);
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public File SelectedFile
        {
            get 
            {
                // Resolves the selected row through fileIds, so the result may come from the cache
                // rather than a fresh controller fetch.
                if (HasSingleSelectedItem)
                {
                    File file = GetFileForRowIndex(SelectedItem.Index);
                    return (file);
                }
                else
                    return (null);
            }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public IEnumerable<File> SelectedFiles
        {
            get
            {
                if (HasSelectedItems)
                {
                    // An iterator, so files are resolved lazily as the caller enumerates, in the
                    // grid's SelectedRows order.
                    foreach (DataGridViewRow row in filesDataGridView.SelectedRows)
                    {
                        File file = GetFileForRowIndex(row.Index);
                        yield return file;
                    }
                }
            }
        }
        
        private void openAttachmentWithMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingleSelectedItem)
                projectController.OpenFileWith(SelectedFile);
        }

        private void filePropertiesMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingleSelectedItem)
                projectController.FileProperties(SelectedFile);
        }

        /// <summary>
        /// Raises UpdateButtons first, then SelectionChanged, so hosts refresh button state before
        /// reacting to the new selection.
        /// </summary>
        protected override void OnSelectionChanged()
        {
            UpdateEditButtons();
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        private void attachmentSaveAsMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingleSelectedItem)
                projectController.SaveFileAs(SelectedFile);
        }

        private void AttachmentsGrid_Load(object sender, EventArgs e)
        {

        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The filter is cleared before the forced reload so the reload shows the full list.
            ClearFilter();
            Refresh(true);
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                // Rebuilds the list with the new filter text; when exactly one file remains it is
                // selected automatically and SelectionChanged is raised.
                RefreshFiles();
                if (filesDataGridView.RowCount == 1)
                {
                    SelectFileRow(fileIds[0]);
                    OnSelectionChanged();
                }
                // Focus and the caret are put back at the end of the filter text, because
                // selecting a row can move focus to the grid.
                FilterTextBox.Focus();
                FilterTextBox.SelectionStart = FilterTextBox.Text.Length;
                FilterTextBox.SelectionLength = 0;
            });
        }

        private void deleteFilterToolStripButton_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            FilterTextBoxKeyDown(e);
        }

        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A read-only project hides Add, Remove and their separator; open, open-with, save-as
            // and properties need exactly one selected file.
            addFileToolStripMenuItem.Visible = removeToolStripMenuItem.Visible = toolStripSeparator1.Visible = !projectController.IsReadOnly;
            openToolStripMenuItem.Enabled = openWithToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = propertiesToolStripMenuItem.Enabled = HasSingleSelectedItem;
            // Remove needs both a single selection and edit rights, while Add needs only edit
            // rights.
            removeToolStripMenuItem.Enabled = HasSingleSelectedItem && projectController.UserCanEditFiles;
            addFileToolStripMenuItem.Enabled = projectController.UserCanEditFiles;
        }

        protected override bool IsFilteredOut(DataGridViewRow row)
        {
            bool result = false;

            // Row-level version of the filter rules in FilterFiles; true means the row is hidden.
            if (filterTextBox.Text != String.Empty)
            {
                File file = GetFileForRowIndex(row.Index);

                string fileName = file.Filename.ToLower();

                // Two trailing spaces mean an exact, case-insensitive name match, as in
                // FilterFiles.
                if (filterTextBox.Text.EndsWith("  "))
                    result = (String.Compare(file.Filename, filterTextBox.Text.Trim(), true) != 0);
                else
                {
                    string[] parts = filterTextBox.Text.Trim().ToLower().Split(' ');
                    // A single word is searched using the untrimmed, lower-cased filter text as
                    // one substring.
                    if (parts.Length == 1)
                        result = !fileName.Contains(filterTextBox.Text.ToLower());
                    else
                    {
                        // With several words every part must appear; the loop stops at the first
                        // missing one, for example "annual report" keeps "q3_annual_report.pdf"
                        // but hides "annual.pdf".
                        foreach (string part in parts)
                        {
                            result = !fileName.Contains(part);
                            if (result)
                                break;
                        }
                    }
                }
            }

            return (result);
        }

        public void AddFile()
        {
            List<string> filenames = new List<string>();

            // The newer common dialog is used where the platform supports it, otherwise the
            // WinForms dialog; both allow multi-select with an all-files filter.
            if (CommonFileDialog.IsPlatformSupported)
            {
                CommonOpenFileDialog dlg = new CommonOpenFileDialog();
                dlg.Title = CommonControlsStrings.AddAttachmentTitle;
                dlg.Multiselect = true;
                dlg.Filters.Add(new CommonFileDialogFilter(CommonControlsStrings.AllFiles, "*.*"));

                if (dlg.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    foreach (var filename in dlg.FileNames)
                    {
                        filenames.Add(filename);
                    }
                }
            }
            else
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Title = CommonControlsStrings.AddAttachmentTitle;
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = String.Format("{0} (*.*)|*.*", CommonControlsStrings.AllFiles);

                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (var filename in openFileDialog.FileNames)
                    {
                        filenames.Add(filename);
                    }
                }
            }

            // Each chosen path goes through AddFile(string) on its own, so the user answers the
            // add-mode dialog once per file.
            if (filenames.Count > 0)
                foreach (string filename in filenames)
                {
                    AddFile(filename);
                }
        }

        protected void AddFile(string filename)
        {
            // The task dialog asks how the file is to be added; anything but OK adds nothing.
            AddFileTaskDialogResult result = AddFileTaskDialog.ShowDialog(filename);

            if (result.DialogResult == DialogResult.OK)
            {
                bool overwriteFile = false;

                if (result.Mode == AddFileMode.Copy)
                {
                    // Name clashes are checked by file name only, since a copied file is looked up
                    // under that name in the project.
                    string filenameOnly = System.IO.Path.GetFileName(filename);

                    var existingFile = ProjectController.GetFileByName(filenameOnly);

                    if (existingFile != null)
                    {
                        var validFilename = ProjectController.GetValidFilename(filename);

                        // The user can overwrite the existing file or accept the suggested valid
                        // name; Cancel abandons this file only.
                        CopyFileExistsTaskDialogResult result2 = CopyFileExistsTaskDialog.ShowDialog(filenameOnly, validFilename);
                        if (result2.DialogResult == DialogResult.Cancel)
                            return;
                        overwriteFile = result2.Override;
                    }
                }

                // Link and Copy modes become the two boolean flags, and overwriteFile stays false
                // unless the clash dialog chose overwrite.
                File file = projectController.AddFile(filename, result.Mode == AddFileMode.Link, result.Mode == AddFileMode.Copy, overwriteFile);

                // A file returned as temporary is passed on to SaveTemporaryFile straight after it
                // is added.
                if (file.IsTemporary)
                    ProjectController.SaveTemporaryFile(file);
            }
        }

        private void filesDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row clicks only publish the selection change for the left button; a negative row
            // index means a header click.
            if (e.RowIndex >= 0)
            {
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                    OnSelectionChanged();
            }
            else
            {
                // The base handles the header click, then the list is rebuilt so SortFiles uses
                // the current sortColumnIndex and sortOrder.
                OnHeaderCellMouseUp(e);
                RefreshFiles();
            }
        }

        private void filesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                mouseDownCoordinates = new Point(e.X, e.Y);
                // A right-click selects just the clicked row, so the context menu acts on the row
                // under the pointer.
                if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    filesDataGridView.ClearSelection();
                    filesDataGridView.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        //http://stackoverflow.com/questions/182048/how-to-achieve-dodragdrop-support-while-maintaining-a-well-behaved-click-event
        //http://forums.asp.net/t/1484453.aspx?DataGridView+1+prevents+DataGridView2+to+fire+the+dragdrop+event

        private void filesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A drag starts only while the left button is down and the pointer has moved more than
            // 3 pixels on either axis since mouse-down, so ordinary clicks still work.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                int dragDelta = Math.Abs(mouseDownCoordinates.X - e.X);
                int dropDelta = Math.Abs(mouseDownCoordinates.Y - e.Y);

                if (dragDelta > 3 || dropDelta > 3)
                {
                    if (e.RowIndex >= 0)
                    {
                        File draggedFile = GetFileForRowIndex(e.RowIndex);

                        // The File object itself is the drag payload, offered only as a link.
                        if (draggedFile != null)
                            filesDataGridView.DoDragDrop(draggedFile, DragDropEffects.Link);
                    }
                }
            }
        }

        public bool ShowFilter
        {
            get { return filterPanel.Visible; }
            set { filterPanel.Visible = value; }
        }

        public bool MultiSelect
        {
            get { return filesDataGridView.MultiSelect; }
            set { filesDataGridView.MultiSelect = value; }
        }

        public bool ShowContextMenu
        {
            get { return filesDataGridView.ContextMenuStrip != null; }
            // Turning the menu off detaches the strip from the grid; turning it on reattaches the
            // designer-created one.
            set { if (value)
                filesDataGridView.ContextMenuStrip = contextMenuStrip;
                else
                filesDataGridView.ContextMenuStrip = null;
            }
        }

        public bool AllowDrop
        {
            get { return filesDataGridView.AllowDrop; }
            set { filesDataGridView.AllowDrop = value; }
        }

        private void filesDataGridView_DragEnter(object sender, DragEventArgs e)
        {
            // Only Explorer-style file drops are accepted, and always as Link.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
        }

        private void filesDataGridView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Every dropped path goes through AddFile(string), so each one gets the add-mode
                // dialog.
                string[] filenames = (string[])e.Data.GetData(DataFormats.FileDrop);
                foreach (string filename in filenames)
                {
                    AddFile(filename);
                }
            }
        }

        private void filesDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on header cells (row index -1) are ignored.
            if (e.RowIndex >= 0)
                OnDoubleClick();
        }

        private void OnDoubleClick()
        {
            if (OpenFileOnDoubleClick)
                OnOpenFile();
            // OnDoubleClickOrEnter is called whether or not the file was opened.
            OnDoubleClickOrEnter();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Open menu item shares the double-click path, so it too respects
            // OpenFileOnDoubleClick.
            OnDoubleClick();
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFile();
        }

        private void addFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddFile();
        }

        public void EditSelectedFile()
        {
            if (HasSingleSelectedItem && EditFile != null)
                EditFile(this, new FileEventArgs() {Id = SelectedFile.Id});
        }

        private void filesDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter does not open the file; it publishes the selection and calls
            // OnDoubleClickOrEnter, and Handled stops the grid moving to the next row.
            if (e.KeyCode == Keys.Return && HasSingleSelectedItem)
            {
                OnSelectionChanged();
                OnDoubleClickOrEnter();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F5)
                Refresh(true);
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        public string SelectedFileId
        {
            get
            {
                if (HasSingleSelectedItem)
                    return SelectedFile.Id;
                else
                    return (null);
            }
            set
            {
                // Setting the current id again does nothing; null clears the selection without
                // raising SelectionChanged.
                if (SelectedFileId != value)
                {
                    filesDataGridView.ClearSelection();
                    if (value != null)
                    {
                        SelectFileRow(value);
                        OnSelectionChanged();
                    }
                }
            }
        }

        private void SelectFileRow(string fileId)
        {
            if (fileIds != null)
            {
                // IndexOf returns -1 when the id is filtered out or unknown, and then the
                // selection is left unchanged.
                int rowIndex = fileIds.IndexOf(fileId);
                if (rowIndex >= 0)
                {
                    filesDataGridView.ClearSelection();
                    // Scrolls the row into view, makes its name cell current and selects it.
                    filesDataGridView.FirstDisplayedScrollingRowIndex = rowIndex;
                    filesDataGridView.CurrentCell = filesDataGridView.Rows[rowIndex].Cells[1];
                    filesDataGridView.Rows[rowIndex].Selected = true;
                }
            }
        }

        private File GetFileForRowIndex(int index)
        {
            if (fileIds == null || fileIds.Count == 0)
                return (null);

            var id = fileIds[index];

            // A cached File is returned directly, so the controller fetch and existence check run
            // once per id until the entry is removed or the cache is cleared.
            if (cache[id] != null)
                return (cache[id] as File);

            File file = projectController.GetFileById(id);

            if (file != null)
            {
                // Existence is checked before caching, so the icon, date and sort order of missing
                // files stay consistent for the cached object.
                VerifyFileExists(file);
                AddFileToCache(file);
            }

            return (file);
        }

        private void AddFileToCache(File file)
        {
            AddItemToCache(file.Id, file);
        }

        private void filesDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are logged instead of being left to the grid's default error
            // handling.
            log.Error("filesDataGridView_DataError: ", e.Exception);
        }
    }
}

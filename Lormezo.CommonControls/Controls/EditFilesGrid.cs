/*
 * Shows the files attached to one container in a grid and stages edits to that list until the host
 * calls Save or Cancel. Assigning FileContainer copies the container's file ids, clears the
 * pending lists and rebuilds the rows. New files from the file dialog, shell drops, Thunderbird
 * drops or Outlook are registered with ProjectController right away but only recorded in
 * filesToAdd or filesToOverride; files already in the project are staged through AddProjectFile,
 * and removals are recorded in filesToDelete. Save applies these lists to the container and the
 * controller, while Cancel deletes files created during the session and clears the state. Every
 * row's Tag holds the object that the menu, sort and drag handlers act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Lormezo.Core.Utilities;
using Lormezo.Utilities;
using System.Collections;
using Lormezo.Core;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;
using lormeZo.Service.Contracts.Data;
using File = Lormezo.Core.Serialization.File;

namespace Lormezo.CommonControls.Controls
{
    public partial class EditFilesGrid : UserControl
    {
        /// <summary>
        /// Raised through OnFilesChanged after AddNewFile proceeds with a chosen mode, and once
        /// after a lookup-dialog selection. Adds made directly through AddFileToProjectController
        /// or AddProjectFile, removals and Save do not raise it.
        /// </summary>
        public event EventHandler FilesChanged;

        /// <summary>
        /// Working copy of the container's linked file ids, so removals in the grid leave
        /// container.FileIds alone until Save. RemoveSelectedFiles drops ids from it, and Save
        /// appends the ids it commits.
        /// </summary>
        private List<string> fileIds = new List<string>();
        /// <summary>
        /// Files registered with the controller during this session but not yet linked to the
        /// container. Save links each one; Cancel deletes those not also listed in
        /// existingFilesToAdd.
        /// </summary>
        private List<File> filesToAdd = new List<File>();
        /// <summary>
        /// Pending additions that were already project files (lookup dialog or drag). Cancel only
        /// unlinks them.
        /// </summary>
        private List<File> existingFilesToAdd = new List<File>();
        /// <summary>
        /// Copy-mode additions where the user chose to override a same-named project file.
        /// RefreshFiles shows each one in place of any linked or pending row with the same Id.
        /// </summary>
        private List<File> filesToOverride = new List<File>();
        /// <summary>
        /// Ids of already linked files that the user removed; Save unlinks them from the container
        /// and the controller.
        /// </summary>
        private List<DeletedFile> filesToDelete = new List<DeletedFile>();

        /// <summary>
        /// Supplies Id, EntityType and FileIds to Save and to the attachment menu handlers.
        /// </summary>
        private IFileContainer container;

        /// <summary>
        /// Where the last cell mouse-down happened; CellMouseMove starts a drag only after the
        /// pointer leaves this point.
        /// </summary>
        private Point mouseDownCoordinates = new Point();

        private bool isLeftMouseButtonDown = false;


        /// <summary>
        /// Must be set before FileContainer is assigned, because RefreshFiles, CurrentFiles and
        /// every add path resolve files through it.
        /// </summary>
        public IProjectController ProjectController { get; set; }

        public EditFilesGrid()
        {
            InitializeComponent();
            Initialize();
        }

        public IFileContainer FileContainer
        {
            get { return container; }
            // Assigning the same reference again is ignored, so staged edits survive. A new
            // container replaces fileIds with a fresh copy of its ids, discards every pending list
            // and rebuilds the grid; assigning null leaves an empty grid.
            set
            {
                if (container != value)
                {
                    container = value;
                    fileIds = new List<string>();

                    if (container != null)
                    {
                        if (fileIds == null)
                            fileIds = new List<string>();

                        foreach (string id in container.FileIds)
                            fileIds.Add(id);
                    }

                    Initialize();
                    RefreshFiles();
                }
            }

        }

        /// <summary>
        /// Swaps the container without copying its ids, resetting pending lists or refreshing, so
        /// edits already staged are later saved against the new reference.
        /// </summary>
        public void UpdateContainerReference(IFileContainer fileContainer)
        {
            this.container = fileContainer;
        }

        /// <summary>
        /// Resolves each linked id through the controller, skipping ids it no longer knows, then
        /// appends the pending additions; overrides are not included. Example: fileIds {a, b} where
        /// b is unknown, filesToAdd {c} gives [a, c].
        /// </summary>
        public List<File> CurrentFiles
        {
            get
            {
                List<File> files = new List<File>();

                File file;
                foreach (string fileId in fileIds)
                {
                    file = ProjectController.GetFileById(fileId);
                    if (file != null)
                        files.Add(file);
                }

                foreach (File file2 in filesToAdd)
                    files.Add(file2);

                return files;
            }
        }

        /// <summary>
        /// Replaces the four pending lists with empty ones and leaves fileIds and container as they
        /// are; it runs at construction, on a container change and at the end of Save.
        /// </summary>
        private void Initialize()
        {
            filesToDelete = new List<DeletedFile>();
            filesToAdd = new List<File>();
            existingFilesToAdd = new List<File>();
            filesToOverride = new List<File>();
        }
        
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(EditFilesGrid));
        /// <summary>
        /// Rebuilds the grid in three passes, with the override list winning over both linked ids
        /// and pending additions, so each Id appears once. Example: fileIds {a, b}, filesToAdd {c},
        /// filesToOverride {b'} with Id b gives rows a, c, b'. The null checks recreate lists that
        /// Cleanup sets to null.
        /// </summary>
        public void RefreshFiles()
        { 
            log.Debug("RefreshFiles - start");

            Cursor.Current = Cursors.WaitCursor;

            filesDataGridView.Rows.Clear();

            if (fileIds == null)
                fileIds = new List<string>();

            if (filesToAdd == null)
                filesToAdd = new List<File>();

            if (filesToOverride == null)
                filesToOverride = new List<File>();

            foreach (string fileId in fileIds)
            {
                File overrideFile = filesToOverride.FirstOrDefault(f => f.Id == fileId);
                if (overrideFile == null)
                    AddFileRow(fileId);
            }

            foreach (File file in filesToAdd)
            {
                File overrideFile = filesToOverride.FirstOrDefault(f => f.Id == file.Id);
                if (overrideFile == null)
                    AddFileRow(file);
            }

            foreach (File file in filesToOverride)
            {
                AddFileRow(file);
            }

            // With no row selected after the rebuild, the next line disables the remove button.
            filesDataGridView.ClearSelection();

            removeFileButtonItem.Enabled = HasSelectedFiles;

            log.Debug("RefreshFiles - done.");
        }

        /// <summary>
        /// Builds a File from disk metadata (existence, size, last write time, type) only when the
        /// path exists, so a missing path still gets a row showing "-" for date and size. The row
        /// Tag is then replaced with the AddedFile, which sends the open and properties handlers to
        /// their FileInfo branch.
        /// </summary>
        private DataGridViewRow AddFileRow(AddedFile addedFile)
        {
            File file = new File();
            file.Exists = System.IO.File.Exists(addedFile.Url);
            file.Filename = addedFile.Filename;
                
            if (file.Exists)
            {
                FileInfo fileInfo = new FileInfo(addedFile.Url);
                file.Size = fileInfo.Length;
                file.ModifyDate = fileInfo.LastWriteTime;
                file.FileType = FileInfoHelper.GetFileType(addedFile.Url);
            }

            DataGridViewRow row = AddFileRow(file);
            if (row != null)
                row.Tag = addedFile;

            return row;
        }


        /// <summary>
        /// An id the controller does not know resolves to null, and no row is added for it.
        /// </summary>
        private DataGridViewRow AddFileRow(string fileId)
        {
            File file = ProjectController.GetFileById(fileId);
            return AddFileRow(file);
        }

        /// <summary>
        /// Cells are added in the designer's column order: icon, name, modify date, type, size. The
        /// name cell shows only the last path segment. Tag holds the File read by sorting, the
        /// menus and dragging; a null file adds nothing and returns null.
        /// </summary>
        private DataGridViewRow AddFileRow(File file)
        {
            if (file != null)
            {
                DataGridViewRow row = new DataGridViewRow();

                DataGridViewImageCell imageCell = new DataGridViewImageCell();
                imageCell.ImageLayout = DataGridViewImageCellLayout.Normal;
                imageCell.Value = IconService.GetFileIcon(file);
                row.Cells.Add(imageCell);

                row.Tag = file;

                DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
                textCell.Value = Path.GetFileName(file.Filename);
                row.Cells.Add(textCell);

                textCell = new DataGridViewTextBoxCell();

                // "g" gives the general short date and short time pattern of the current culture.
                if (file.Exists)
                    textCell.Value = string.Format("{0:g}", file.ModifyDate);
                else
                    textCell.Value = "-";
                row.Cells.Add(textCell);

                textCell = new DataGridViewTextBoxCell();
                textCell.Value = file.FileType;
                row.Cells.Add(textCell);

                textCell = new DataGridViewTextBoxCell();

                if (file.Exists)
                {
                    textCell.Value = FileInfoHelper.GetFileSizeAsString(file.Size);
                }
                else
                    textCell.Value = "-";

                row.Cells.Add(textCell);

                filesDataGridView.Rows.Add(row);

                return row;
            }

            return null;
        }

        /// <summary>
        /// The designer sets MultiSelect to false, so the selected row count is normally zero or
        /// one.
        /// </summary>
        private bool HasSingledSelectedFile
        {
            get
            {
                return this.filesDataGridView.SelectedRows.Count == 1;
            }
        }

        private bool HasSelectedFiles
        {
            get
            {
                return this.filesDataGridView.SelectedRows.Count > 0;
            }
        }

        private DataGridViewRow SelectedFileRow
        {
            get
            {
                if (HasSingledSelectedFile)
                    return this.filesDataGridView.SelectedRows[0];

                return null;
            }
        }

        /// <summary>
        /// Lazy iterator over the live selection; RemoveSelectedFiles copies the rows into a list
        /// before deleting any, since removing rows changes SelectedRows.
        /// </summary>
        private IEnumerable<DataGridViewRow> SelectedFileRows
        {
            get
            {
                if (HasSelectedFiles)
                    foreach (DataGridViewRow row in filesDataGridView.SelectedRows)
                        yield return row;
            }
        }

        private void openAttachmentButton_Click(object sender, EventArgs e)
        {
            OpenSelectedFile();
        }

        /// <summary>
        /// Each selected row's Tag is read as an ArticleAttachment and opened by container id,
        /// filename and link flag.
        /// </summary>
        private void openAttachmentWithMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSelectedFiles)
                foreach (DataGridViewRow row in filesDataGridView.SelectedRows)
                {
                    ArticleAttachment attachment = row.Tag as ArticleAttachment;
                    ProjectController.OpenArticleAttachmentWith(container.Id, attachment.Filename, attachment.IsLink);
                }
        }

        private void attachmentPropertiesMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingledSelectedFile)
            {
                ArticleAttachment attachment = (SelectedFileRow.Tag as ArticleAttachment);
                ProjectController.ArticleAttachmentProperties(container.Id, attachment.Filename, attachment.IsLink);
            }
        }


        /// <summary>
        /// Acts only with exactly one row selected, passing that row's File to the controller's
        /// save dialog.
        /// </summary>
        private void saveAttachmentAsMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingledSelectedFile)
            {
                File file = (SelectedFileRow.Tag as File);
                ProjectController.SaveFileAs(file);
            }
        }

        /// <summary>
        /// Keeps the toolbar remove button enabled only while at least one row is selected.
        /// </summary>
        private void filesDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            removeFileButtonItem.Enabled = HasSelectedFiles;
        }

        private void filesDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (HasSingledSelectedFile)
            {
                if (Control.ModifierKeys == Keys.Alt)
                {
                    object tag = SelectedFileRow.Tag;
                }
            }
        }

        /// <summary>
        /// Delete removes the selection through the same path as the remove button.
        /// </summary>
        private void filesDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                if (HasSelectedFiles)
                    RemoveSelectedFiles();
            }
        }

        /// <summary>
        /// Open, delete, remove, open with and save as all follow whether any row is selected.
        /// Properties needs exactly one selected File that is either a reference or managed by a
        /// FileProjectController.
        /// </summary>
        private void filesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            openToolStripMenuItem.Enabled =
            deleteToolStripMenuItem.Enabled =
            removeFileButtonItem.Enabled =
            openWithToolStripMenuItem.Enabled = 
            saveAsToolStripMenuItem.Enabled = 
            HasSelectedFiles;

            if (HasSingledSelectedFile)
            {
                File file = SelectedFileRow.Tag as File;
                propertiesToolStripMenuItem.Enabled = file.IsReference || this.ProjectController is FileProjectController;
            }
            else
                propertiesToolStripMenuItem.Enabled = false;
        }


        /// <summary>
        /// Adds a new file to the project.
        /// 
        /// If mode is set to none, the user has to choose whether to link or copy the file.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="mode"></param>
        /// <param name="autoRefresh"></param>
        public File AddNewFile(string filename, AddFileMode mode, bool autoRefresh)
        {
            File file = null;

            // The choice dialog only runs for None; cancelling it keeps None, so nothing is added,
            // no event fires and null is returned.
            if (mode == AddFileMode.None)
            {
                AddFileTaskDialogResult result = AddFileTaskDialog.ShowDialog(filename);
                if (result.DialogResult == DialogResult.OK)
                    mode = result.Mode;
            }

            if (mode != AddFileMode.None)
            {
                file = AddFileToProjectController(filename, mode, autoRefresh);
                OnFilesChanged();
            }

            return file;
        }

        /// <summary>
        /// Copy mode first looks for a project file with the same bare name. If one exists, a
        /// dialog shows that name next to a free alternative from GetValidFilename; Cancel returns
        /// null, and Override stages the new file as an override. Link mode skips the check.
        /// Example: copying C:\docs\report.pdf while report.pdf exists and choosing Override calls
        /// AddFile with the override flag set and puts the result in filesToOverride.
        /// </summary>
        protected File AddFileToProjectController(string filename, AddFileMode mode, bool autoRefresh)
        {

            bool fileNameExists = false;
            if (mode == AddFileMode.Copy)
            {
                string newFilename = Path.GetFileName(filename);
                File existingFile = ProjectController.GetFileByName(newFilename);

                if (existingFile != null)
                {
                    // get a new temp filename
                    string tempFilename = ProjectController.GetValidFilename(filename);

                    // The alternative name is only shown to the user; AddFile still receives the
                    // original path, and a non-override answer stages the file as an ordinary
                    // addition.
                    CopyFileExistsTaskDialogResult result = CopyFileExistsTaskDialog.ShowDialog(newFilename, tempFilename);
                    if (result.DialogResult == DialogResult.Cancel)
                        return null;

                    fileNameExists = result.Override;
                }
            }

            File file = ProjectController.AddFile(filename, mode == AddFileMode.Link, mode == AddFileMode.Copy, fileNameExists);

            // Override files wait in their own list so that Save can avoid duplicating ids that
            // are already linked.
            if (fileNameExists)
                filesToOverride.Add(file);
            else
                filesToAdd.Add(file);

            if (autoRefresh)
                RefreshFiles();

            return file;
         
        }

        protected string AddReferenceFilex(string filename, bool autoRefresh)
        {
            if (System.IO.File.Exists(filename))
            {
                ArrayList list = new ArrayList();

                if (list.Contains(filename))
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(this, string.Format(Lormezo.CommonControls.resources.CommonControlsStrings.ReferenceAttachmentExists, filename), Lormezo.CommonControls.resources.CommonControlsStrings.AddAttachmentTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                list.Add(filename);

                if (autoRefresh)
                    RefreshFiles();

                return filename;
            }

            return null;
        }

        /// <summary>
        /// Reads the current selection of Outlook's active explorer. Each mail is saved as a .msg
        /// file in the temp folder under its escaped subject, or the default subject when it has
        /// none, then copied into the project, followed by each of its attachments under their own
        /// file names. Each add refreshes the grid, and FilesChanged is not raised. The returned
        /// list can hold null where a name dialog was cancelled, and an exception ends the loop
        /// while keeping the files added so far.
        /// </summary>
        public List<File> AddSelectedOutlookMessages()
        {
            List<File> files = new List<File>();

            log.Debug("AddSelectedOutlookMessagesAsAttachment");

            try
            {
                string TempPath = System.IO.Path.GetTempPath();

                NetOffice.OutlookApi.Application oApp = new NetOffice.OutlookApi.Application();
                NetOffice.OutlookApi._Explorer oActiveWin = oApp.ActiveExplorer();
                NetOffice.OutlookApi.Selection oSelection = oActiveWin.Selection;
                foreach (Object SelectedItem in oSelection)
                {
                    if (SelectedItem is NetOffice.OutlookApi.MailItem)
                    {
                        NetOffice.OutlookApi.MailItem tempMailItem = (NetOffice.OutlookApi.MailItem)SelectedItem;

                        string tempMailFileName = null;
                        if (tempMailItem.Subject != null)
                            tempMailFileName = Helper.EscapeFilename(tempMailItem.Subject);
                        else
                            tempMailFileName = Helper.EscapeFilename(Lormezo.CommonControls.resources.CommonControlsStrings.DefaultEmailSubject);

                        log.Debug("Mailitem with subject " + tempMailItem.Subject);
                        string tempPathMailItem = System.IO.Path.Combine(TempPath, tempMailFileName + ".msg");
                        log.Debug("Saving file as " + tempPathMailItem);
                        tempMailItem.SaveAs(tempPathMailItem, NetOffice.OutlookApi.Enums.OlSaveAsType.olMSG);
                        File file = AddFileToProjectController(tempPathMailItem, AddFileMode.Copy, true);
                        // The first file for a mail keeps the Outlook item in its Tag so that
                        // callers can map it back.
                        if (file != null)
                            file.Tag = tempMailItem;
                        files.Add(file);

                        foreach (NetOffice.OutlookApi.Attachment oAttach in tempMailItem.Attachments)
                        {
                            tempPathMailItem = System.IO.Path.Combine(TempPath, System.IO.Path.GetFileName(oAttach.FileName));
                            log.Debug("Saving attachment " + tempPathMailItem);
                            oAttach.SaveAsFile(tempPathMailItem);
                            file = AddFileToProjectController(tempPathMailItem, AddFileMode.Copy, true);
                            files.Add(file);
                        }
                    }
                    else if (SelectedItem is NetOffice.OutlookApi.ContactItem)
                    {
                        string tempMailFileName;
                        NetOffice.OutlookApi.ContactItem contactItem = SelectedItem as NetOffice.OutlookApi.ContactItem;

                        log.Debug("Found contact " + contactItem.LastNameAndFirstName);

                        NetOffice.OutlookApi.MailItem oContact = contactItem.ForwardAsVcard();

                        // For a contact, only the first saved file is tagged with the contact
                        // item.
                        bool tag = true;
                        foreach (NetOffice.OutlookApi.Attachment oAttach in oContact.Attachments)
                        {
                            tempMailFileName = System.IO.Path.Combine(TempPath, System.IO.Path.GetFileName(oAttach.FileName));
                            oAttach.SaveAsFile(tempMailFileName);

                            File file = AddFileToProjectController(tempMailFileName, AddFileMode.Copy, true);
                            if (tag)
                            {
                                if (file != null)
                                    file.Tag = contactItem;
                                tag = false;
                            }
                            files.Add(file);
                        }
                        // The vCard mail created by ForwardAsVcard is only needed for its
                        // attachments, so it is deleted once they are saved.
                        oContact.Delete();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }

            return files;
        }

        protected void OnFilesChanged()
        {
            if (FilesChanged != null)
                FilesChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies the staged edits in a fixed order, then Initialize clears the lists so a second
        /// Save does not relink anything. Example: fileIds {a, b}, filesToAdd {c}, filesToOverride
        /// {a'} with Id a, filesToDelete {b} leaves container.FileIds {a, c}, calls AddFileEntity
        /// for c and a, and calls RemoveFileEntity for b.
        /// </summary>
        public void Save()
        {

            if (filesToAdd != null)
                foreach (File file in filesToAdd)
                {
                    container.FileIds.Add(file.Id);
                    fileIds.Add(file.Id);
                    ProjectController.AddFileEntity(file.Id, container.EntityType, container.Id, true);
                }

            // An override may reuse an id that is already linked, so ids are added only when
            // missing, yet the entity link is always renewed.
            if (filesToOverride != null)
                foreach (File file in filesToOverride)
                {
                    if (!container.FileIds.Contains(file.Id))
                        container.FileIds.Add(file.Id);
                    if (!fileIds.Contains(file.Id))
                        fileIds.Add(file.Id);

                    ProjectController.AddFileEntity(file.Id, container.EntityType, container.Id, true);
                }
            
            // The null checks cover lists that Cleanup has set to null.
            if (filesToDelete != null)
                foreach (DeletedFile deletedFile in filesToDelete)
                {
                    container.FileIds.Remove(deletedFile.FileId);
                    ProjectController.RemoveFileEntity(deletedFile.FileId, container.EntityType, container.Id, true);
                }
               
            // Temporary files are persisted only after every link and unlink above, and their
            // local copies are deleted afterwards.
            if (filesToAdd != null)
                foreach (File file in filesToAdd)
                    if (file.IsTemporary)
                    {
                        ProjectController.SaveTemporaryFile(file);
                        DeleteTemporaryFile(file);
                    }
            
            if (filesToOverride != null)
                foreach (File file in filesToOverride)
                    if (file.IsTemporary)
                    {
                        ProjectController.SaveTemporaryFile(file);
                        DeleteTemporaryFile(file);
                    }
               
        
            Initialize();
        }

        /// <summary>
        /// Deletes the local file only when it is a copy with an existing path; any IO error is
        /// swallowed so that one failed delete does not stop Save.
        /// </summary>
        private void DeleteTemporaryFile(File file)
        {
            try
            {
                if (file.IsCopy && !string.IsNullOrEmpty(file.Url) && System.IO.File.Exists(file.Url))
                    System.IO.File.Delete(file.Url);
            }
            catch (Exception)
            {
            }
        }
        
        public void Cancel()
        {
            // Files created during this session are deleted from the project as the current user.
            // Those chosen from the lookup dialog or dragged in already belonged to the project,
            // so they are only dropped from the list.
            foreach (File file in filesToAdd)
                if (!existingFilesToAdd.Contains(file))
                    ProjectController.DeleteFile(file, ProjectController.CurrentUserId);

            // remove temp flag from overrides
            foreach (File file in filesToOverride)
                file.IsTemporary = false;
        
            // Staged deletions and linked ids are simply discarded, leaving the container as it
            // was.
            Cleanup();
        }

        /// <summary>
        /// Sets filesToAdd, filesToDelete and container to null, while fileIds, filesToOverride and
        /// existingFilesToAdd keep their contents. RefreshFiles recreates filesToAdd, and Save
        /// skips the null lists.
        /// </summary>
        public void Cleanup()
        {
            filesToAdd = null;
            filesToDelete = null;
            container = null;
        }

        /// <summary>
        /// Size and date cells hold formatted text, so these two columns compare the raw File.Size
        /// and ModifyDate from the row Tags, making the order follow the values rather than the
        /// strings. The other columns use the default comparison.
        /// </summary>
        private void filesDataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column == sizeColumn || e.Column == modifyDateColumn)
            {
                File file1 = filesDataGridView.Rows[e.RowIndex1].Tag as File;
                File file2 = filesDataGridView.Rows[e.RowIndex2].Tag as File;

                if (e.Column == sizeColumn)
                    e.SortResult = file1.Size.CompareTo(file2.Size);
                else if (e.Column == modifyDateColumn)
                    e.SortResult = file1.ModifyDate.CompareTo(file2.ModifyDate);

                e.Handled = true;
            }
        }

        private void addNewFileButtonItem_Click(object sender, EventArgs e)
        {
            AddNewFiles();
        }

        /// <summary>
        /// The open dialog allows multiple selection. Each chosen file goes through AddNewFile in
        /// None mode, so the link or copy question appears once per file and FilesChanged fires per
        /// file. The grid refreshes once at the end, and cancelled files appear as null in the
        /// returned list.
        /// </summary>
        public List<File> AddNewFiles()
        {
            List<File> files = new List<File>();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {

                foreach (string filename in openFileDialog.FileNames)
                {
                    File file = AddNewFile(filename, AddFileMode.None, false);
                    files.Add(file);
                }

                RefreshFiles();
            }

            return files;
        }

        private void addExistingFileButtonItem_Click(object sender, EventArgs e)
        {
            AddExistingFiles();
        }

        /// <summary>
        /// Files picked in the lookup dialog are staged through AddProjectFile, which skips
        /// duplicates, but every pick is still returned. FilesChanged fires once for the batch, and
        /// an exception is logged while the files gathered so far are returned.
        /// </summary>
        public List<File> AddExistingFiles()
        {
            List<File> files = new List<File>();

            try
            {
                using (LookupFile lookupFile = new LookupFile(ProjectController))
                {
                    if (lookupFile.ShowDialog() == DialogResult.OK)
                    {
                        foreach (File file in lookupFile.SelectedFiles)
                        {
                            AddProjectFile(file);
                            files.Add(file);
                        }

                        OnFilesChanged();
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in AddExistingFiles:", ex);
            }

            return files;
        }

        private void removeFileButtonItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedFiles();
        }

        /// <summary>
        /// Clearing IsTemporary on an override keeps it from being deleted on the following line.
        /// Other temporary files are deleted from the project at once. Pending additions are simply
        /// unstaged, while any other File becomes a DeletedFile and leaves fileIds. Example:
        /// override b' with Id b is dropped from filesToOverride, kept in the project, and b is
        /// then unlinked. Rows whose Tag is not a File are only removed from the grid.
        /// </summary>
        private void RemoveSelectedFiles()
        { 
            if (HasSelectedFiles)
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();

                foreach (DataGridViewRow row in SelectedFileRows)
                {
                    if (row.Tag is File)
                    {
                        File file = row.Tag as File;
                        if (filesToOverride.Remove(file))
                            file.IsTemporary = false;
                        if (file.IsTemporary)
                            ProjectController.DeleteFile(file, ProjectController.CurrentUserId);

                        if (filesToAdd.Contains(file))
                            filesToAdd.Remove(file);
                        else
                        {
                            filesToDelete.Add(new DeletedFile { FileId = file.Id });
                            fileIds.Remove(file.Id);
                        }
                    }
                    // The rows are collected first and removed afterwards, because removing a row
                    // changes the selection being enumerated.
                    rows.Add(row);
                }

                foreach (DataGridViewRow row in rows)
                    filesDataGridView.Rows.Remove(row);
            }
        }
        
        /// <summary>
        /// Accepts internal File drags, shell file lists, virtual-file descriptors and Mozilla URL
        /// drops that also carry a file list. Anything else leaves Effect at None, so the drop is
        /// refused.
        /// </summary>
        private void filesDataGridView_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(File)) ||
                e.Data.GetDataPresent(DataFormats.FileDrop) ||
                e.Data.GetDataPresent("FileGroupDescriptor") ||
                (e.Data.GetDataPresent("text/x-moz-url") && e.Data.GetDataPresent("FileDrop")))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// The order of the checks matters. Thunderbird data also carries FileDrop, so it is tested
        /// before plain shell drops. A descriptor that comes with contents and no text is saved as
        /// a single attachment, while any other descriptor is read from the live Outlook selection.
        /// Each shell file then asks link or copy and refreshes the grid.
        /// </summary>
        private void filesDataGridView_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(File)))
            {
                File file = e.Data.GetData(typeof(File)) as File;
                AddProjectFile(file);
            }
            
            else if (e.Data.GetDataPresent("text/x-moz-url") && e.Data.GetDataPresent("FileDrop"))
            {
                AddThunderbirdMessage(e.Data);
            }
            
            else if (e.Data.GetDataPresent("FileGroupDescriptor") && e.Data.GetDataPresent("FileContents") && !e.Data.GetDataPresent(DataFormats.Text))
            {
                AddOutlookAttachmentFile(e.Data);
            }
            
            else if (e.Data.GetDataPresent("FileGroupDescriptor"))
            {
                AddSelectedOutlookMessages();
            }
            
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] filenames = (String[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string filename in filenames)
                {
                    AddNewFile(filename, AddFileMode.None, true);    
                }
            }
        }
        
        /// <summary>
        /// Acts only when exactly one path is dropped and copies it without asking; otherwise, or
        /// on an exception, which is logged, it returns null.
        /// </summary>
        public File AddThunderbirdMessage(IDataObject data)
        {
            try
            {
                if (data.GetDataPresent("FileDrop"))
                {
                    String[] files = (String[])data.GetData("FileDrop");
                    if (files.Length == 1)
                    {
                        string filename = files[0];

                        return AddNewFile(filename, AddFileMode.Copy, true);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in AddThunderbirdMessage:", ex);
            }

            return null;
        }
         
        private void DumpDataObject(IDataObject data)
        {
        }


        /// <summary>
        /// Reads the first 512 bytes of the descriptor stream and builds the name one char per
        /// byte, from a fixed offset up to the first zero byte. Path.GetFileName strips any
        /// directory part so the file lands in the temp folder. The contents are written there with
        /// FileMode.Create, replacing any same-named file, and then copied into the project. Any
        /// exception is logged and returns null.
        /// </summary>
        public File AddOutlookAttachmentFile(IDataObject data)
        {
            DumpDataObject(data);

            try
            {
                // get File name 
                Stream fileGroupDescriptorStream = (Stream)data.GetData("FileGroupDescriptor");
                byte[] dataByte = new byte[512];
                fileGroupDescriptorStream.Read(dataByte, 0, 512);
                StringBuilder sb = new StringBuilder();
                int i;
                for (i = 76; dataByte[i] != 0; i++)
                    sb.Append(Convert.ToChar(dataByte[i]));
                fileGroupDescriptorStream.Close();

                string tempPath = Path.GetTempPath();
                string tempPathFile = Path.Combine(tempPath, Path.GetFileName(sb.ToString()));

                MemoryStream fileContentsMemoryStream = (MemoryStream)data.GetData("FileContents", true);
                byte[] dataBytes = new byte[fileContentsMemoryStream.Length];
                fileContentsMemoryStream.Position = 0;
                fileContentsMemoryStream.Read(dataBytes, 0, (int)fileContentsMemoryStream.Length);

                // write file contents to temp file
                FileStream fileStream = new FileStream(tempPathFile, FileMode.Create);
                fileStream.Write(dataBytes, 0, dataBytes.Length);
                fileStream.Close();


                if (System.IO.File.Exists(tempPathFile))
                {
                    return AddNewFile(tempPathFile, AddFileMode.Copy, true);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception in AddOutlookAttachmentFile:", ex);
            }

            return null;
        }

        /// <summary>
        /// Stages a file that already belongs to the project, unless it is already pending or
        /// linked. existingFilesToAdd protects it from deletion by Cancel. Only its own row is
        /// appended, with no full refresh and no FilesChanged.
        /// </summary>
        public void AddProjectFile(File file)
        {
            if (!filesToAdd.Contains(file) && !fileIds.Contains(file.Id))
            {
                filesToAdd.Add(file);
                existingFilesToAdd.Add(file);
                AddFileRow(file);
            }
        }

        public void UpdateColorTable()
        {
            DataGridViewXBaseGrid.UpdateGridColorTable(filesDataGridView);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSelectedFile();
        }

        /// <summary>
        /// File rows open through the project controller. Any other row is treated as an AddedFile
        /// and opened from its Url through FileProjectController's static method; the Open With and
        /// Properties handlers below branch the same way.
        /// </summary>
        private void OpenSelectedFile()
        {
            if (HasSingledSelectedFile)
            {
                if (SelectedFileRow.Tag is File)
                    ProjectController.OpenFile(SelectedFileRow.Tag as File);
                else
                {
                    AddedFile addedFile = SelectedFileRow.Tag as AddedFile;
                    FileProjectController.OpenFile(new FileInfo(addedFile.Url));
                }
            }
        }

        private void openWithToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSelectedFileWith();
        }

        private void OpenSelectedFileWith()
        {
            if (HasSingledSelectedFile)
            {
                if (SelectedFileRow.Tag is File)
                    ProjectController.OpenFileWith(SelectedFileRow.Tag as File);
                else
                {
                    AddedFile addedFile = SelectedFileRow.Tag as AddedFile;
                    FileProjectController.OpenFileWith(new FileInfo(addedFile.Url));
                }
            }
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenSelectedFileProperties();
        }

        private void OpenSelectedFileProperties()
        {
            if (HasSingledSelectedFile)
            {
                if (SelectedFileRow.Tag is File)
                    ProjectController.FileProperties(SelectedFileRow.Tag as File);
                else
                {
                    AddedFile addedFile = SelectedFileRow.Tag as AddedFile;
                    FileProjectController.FileProperties(new FileInfo(addedFile.Url));
                }
            }
        }
      
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void filesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            mouseDownCoordinates = new Point(e.X, e.Y);
        }

        /// <summary>
        /// A drag starts only while the left button is held over a data row (RowIndex -1 is the
        /// header) and the pointer has moved from the mouse-down point, even by one pixel. It
        /// carries the row's File as a Link effect, which the drop handlers accept through
        /// typeof(File).
        /// </summary>
        private void filesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                if (e.RowIndex > -1)
                    if (mouseDownCoordinates.X != e.X || mouseDownCoordinates.Y != e.Y)
                    {
                        DataGridViewRow row = filesDataGridView.Rows[e.RowIndex];
                        if (row != null)
                        {
                            this.filesDataGridView.DoDragDrop(row.Tag as File, DragDropEffects.Link);
                        }
                    }
        }

        private void filesDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        #region Windows-generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip filesContextMenuStrip;

        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openWithToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        /// <summary>
        /// The designer makes the grid read-only, full-row-select and single-select, and lets it
        /// accept drops.
        /// </summary>
        private DataGridViewXEx filesDataGridView;
        private DevComponents.DotNetBar.Bar bar3;
        private DevComponents.DotNetBar.ButtonItem addExistingFileButtonItem;
        private DevComponents.DotNetBar.ButtonItem removeFileButtonItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevComponents.DotNetBar.ButtonItem addNewFileButtonItem;
        private ToolStripMenuItem addNewToolStripMenuItem;
        /// <summary>
        /// AddFileRow adds cells positionally, so these columns must keep this order.
        /// </summary>
        private DataGridViewImageColumn iconColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn modifyDateColumn;
        private DataGridViewTextBoxColumn typeColumn;
        private DataGridViewTextBoxColumn sizeColumn;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFilesGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.filesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.addNewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filesDataGridView = new Lormezo.CommonControls.DataGridViewXEx();
            this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifyDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bar3 = new DevComponents.DotNetBar.Bar();
            this.addNewFileButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.addExistingFileButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.removeFileButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.filesContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filesDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).BeginInit();
            this.SuspendLayout();
            // 
            // filesContextMenuStrip
            // 
            this.filesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openWithToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.addNewToolStripMenuItem,
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.propertiesToolStripMenuItem});
            this.filesContextMenuStrip.Name = "filesContextMenuStrip";
            resources.ApplyResources(this.filesContextMenuStrip, "filesContextMenuStrip");
            this.filesContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.filesContextMenuStrip_Opening);
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // openWithToolStripMenuItem
            // 
            this.openWithToolStripMenuItem.Name = "openWithToolStripMenuItem";
            resources.ApplyResources(this.openWithToolStripMenuItem, "openWithToolStripMenuItem");
            this.openWithToolStripMenuItem.Click += new System.EventHandler(this.openWithToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.save_as;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAttachmentAsMenuButtonItem_Activate);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // addNewToolStripMenuItem
            // 
            this.addNewToolStripMenuItem.Name = "addNewToolStripMenuItem";
            resources.ApplyResources(this.addNewToolStripMenuItem, "addNewToolStripMenuItem");
            this.addNewToolStripMenuItem.Click += new System.EventHandler(this.addNewFileButtonItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addExistingFileButtonItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete2;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.removeFileButtonItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // filesDataGridView
            // 
            this.filesDataGridView.AllowDrop = true;
            this.filesDataGridView.AllowUserToAddRows = false;
            this.filesDataGridView.AllowUserToDeleteRows = false;
            this.filesDataGridView.AllowUserToOrderColumns = true;
            this.filesDataGridView.AllowUserToResizeRows = false;
            this.filesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.filesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.filesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.filesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconColumn,
            this.nameColumn,
            this.modifyDateColumn,
            this.typeColumn,
            this.sizeColumn});
            this.filesDataGridView.ContextMenuStrip = this.filesContextMenuStrip;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.filesDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.filesDataGridView, "filesDataGridView");
            this.filesDataGridView.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.filesDataGridView.HighlightSelectedColumnHeaders = false;
            this.filesDataGridView.MultiSelect = false;
            this.filesDataGridView.Name = "filesDataGridView";
            this.filesDataGridView.ReadOnly = true;
            this.filesDataGridView.RowHeadersVisible = false;
            this.filesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.filesDataGridView.ShowCellErrors = false;
            this.filesDataGridView.ShowCellToolTips = false;
            this.filesDataGridView.ShowEditingIcon = false;
            this.filesDataGridView.ShowRowErrors = false;
            this.filesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.filesDataGridView_CellMouseDown);
            this.filesDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.filesDataGridView_CellMouseMove);
            this.filesDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.filesDataGridView_CellMouseUp);
            this.filesDataGridView.SelectionChanged += new System.EventHandler(this.filesDataGridView_SelectionChanged);
            this.filesDataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.filesDataGridView_SortCompare);
            this.filesDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.filesDataGridView_DragDrop);
            this.filesDataGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.filesDataGridView_DragEnter);
            this.filesDataGridView.DoubleClick += new System.EventHandler(this.openAttachmentButton_Click);
            this.filesDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.filesDataGridView_KeyUp);
            // 
            // iconColumn
            // 
            this.iconColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.iconColumn, "iconColumn");
            this.iconColumn.Name = "iconColumn";
            this.iconColumn.ReadOnly = true;
            this.iconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // modifyDateColumn
            // 
            this.modifyDateColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            resources.ApplyResources(this.modifyDateColumn, "modifyDateColumn");
            this.modifyDateColumn.Name = "modifyDateColumn";
            this.modifyDateColumn.ReadOnly = true;
            // 
            // typeColumn
            // 
            this.typeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.typeColumn.FillWeight = 50F;
            resources.ApplyResources(this.typeColumn, "typeColumn");
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.ReadOnly = true;
            // 
            // sizeColumn
            // 
            this.sizeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sizeColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.sizeColumn.FillWeight = 30F;
            resources.ApplyResources(this.sizeColumn, "sizeColumn");
            this.sizeColumn.Name = "sizeColumn";
            this.sizeColumn.ReadOnly = true;
            // 
            // bar3
            // 
            this.bar3.AntiAlias = true;
            this.bar3.CanCustomize = false;
            this.bar3.CanDockBottom = false;
            this.bar3.CanDockLeft = false;
            this.bar3.CanDockRight = false;
            this.bar3.CanDockTab = false;
            this.bar3.CanDockTop = false;
            this.bar3.CanReorderTabs = false;
            this.bar3.CanUndock = false;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addNewFileButtonItem,
            this.addExistingFileButtonItem,
            this.removeFileButtonItem});
            this.bar3.Name = "bar3";
            this.bar3.RoundCorners = false;
            this.bar3.Stretch = true;
            this.bar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar3.TabStop = false;
            // 
            // addNewFileButtonItem
            // 
            this.addNewFileButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addNewFileButtonItem.Image = global::Lormezo.CommonControls.Properties.Resources.star_yellow;
            this.addNewFileButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.addNewFileButtonItem.Name = "addNewFileButtonItem";
            resources.ApplyResources(this.addNewFileButtonItem, "addNewFileButtonItem");
            this.addNewFileButtonItem.Click += new System.EventHandler(this.addNewFileButtonItem_Click);
            // 
            // addExistingFileButtonItem
            // 
            this.addExistingFileButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addExistingFileButtonItem.Image = global::Lormezo.CommonControls.Properties.Resources.add2;
            this.addExistingFileButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.addExistingFileButtonItem.Name = "addExistingFileButtonItem";
            resources.ApplyResources(this.addExistingFileButtonItem, "addExistingFileButtonItem");
            this.addExistingFileButtonItem.Click += new System.EventHandler(this.addExistingFileButtonItem_Click);
            // 
            // removeFileButtonItem
            // 
            this.removeFileButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.removeFileButtonItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete22;
            this.removeFileButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.removeFileButtonItem.Name = "removeFileButtonItem";
            resources.ApplyResources(this.removeFileButtonItem, "removeFileButtonItem");
            this.removeFileButtonItem.Click += new System.EventHandler(this.removeFileButtonItem_Click);
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.Multiselect = true;
            // 
            // EditFilesGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.filesDataGridView);
            this.Controls.Add(this.bar3);
            this.Name = "EditFilesGrid";
            this.filesContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filesDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

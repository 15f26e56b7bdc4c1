/*
 * Displays one project file record and lets the user edit it through an IProjectController. A
 * caller sets File, which binds the tag grid and calls RefreshDetails to fill the labels, the
 * thumbnail and the context panel. Turning IsEditing on clones the file twice: one clone is kept
 * as the snapshot for Cancel and the other is edited. The browse button, the name box and the tag
 * grid mark the view dirty through IsDirty. Save writes tag changes, swapped content and a rename
 * through the controller, then reloads the file. DirtyChanged and OnUpdateButtons let the host
 * react to changes in state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lormezo.Core;
using lormeZo.Infrastructure.Interfaces;

namespace Lormezo.ContentControl
{
    /// <summary>
    /// Shows one project file with its thumbnail, type, dates, link target and the articles,
    /// references and tags that use it. In edit mode it lets the user rename the file, replace its
    /// content and edit its tags.
    /// </summary>
    public class FileDetailsView : UserControl, IEditableView
    {
        /// <summary>
        /// Assigned through the ProjectController property, so the tag grid always receives the
        /// same instance.
        /// </summary>
        IProjectController projectController;
        /// <summary>
        /// The record on display. In edit mode this is a clone of the record the caller set, not
        /// the caller's own object.
        /// </summary>
        Lormezo.Core.Serialization.File file;
        /// <summary>
        /// Untouched clone taken when edit mode starts, kept for Cancel.
        /// </summary>
        Lormezo.Core.Serialization.File originalFile;
        /// <summary>
        /// Set after the browse dialog fills the record from a new path, so that Save stores the
        /// temporary content. Each switch of IsEditing resets it.
        /// </summary>
        bool fileChanged;
        /// <summary>
        /// Base name without its extension, as last loaded by RefreshDetails. For "report.pdf" this
        /// holds "report". Save renames only when the text box no longer matches it.
        /// </summary>
        string originalFilename;
        
        /// <summary>
        /// The current delegates are read when RefreshContextPanel runs and passed to the context
        /// helpers, so handlers attached later reach only panels built after that.
        /// </summary>
        public event EventHandler<ArticleEventArgs> OpenArticle;
        public event EventHandler<TagEventArgs> OpenTag;
        public event EventHandler<ReferenceEventArgs> OpenReference;

        /// <summary>
        /// RefreshDetails reads this to choose between the context panel and the edit tabs.
        /// </summary>
        bool isEditing;

        public FileDetailsView(IProjectController projectController)
        {
            InitializeComponent();

            // Goes through the property so the tag grid is given the controller as well.
            ProjectController = projectController;

            isEditing = false;
            
            browseButton.Visible = nameLabel.Visible = nameFlowLayoutPanel.Visible = false;
            // Restores the splitter height the user last chose. The SplitterMoved handler saves
            // it.
            expandableSplitter.SplitPosition = Settings.Default.FileDetailsContextPanelHeight;
        }

        /// <summary>
        /// This constructor leaves the project controller null, so any member that uses it needs
        /// the other constructor.
        /// </summary>
        public FileDetailsView()
        {
            InitializeComponent();
        }

        IProjectController ProjectController
        {
            get { return projectController; }
            set
            {
                // The tag grid needs the same controller to load and save tags.
                projectController = value;
                editTagsGrid.ProjectController = projectController;
            }
        }

        /// <summary>
        /// Setting this replaces the record outright, even in edit mode, and leaves originalFile as
        /// it was. A null value clears the display and unbinds the tag grid.
        /// </summary>
        public Lormezo.Core.Serialization.File File
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
                editTagsGrid.TagContainer = file;
                RefreshDetails();
            }
        }

        bool isDirty = false;
        /// <summary>
        /// Set by name edits, tag edits and the browse dialog. Cleared by Save, Cancel and each
        /// switch of IsEditing.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set
            {
                // DirtyChanged and OnUpdateButtons fire only on a real change, so setting the same
                // value again raises nothing.
                if (isDirty != value)
                {
                    isDirty = value;
                    if (DirtyChanged != null)
                    {
                        DirtyChanged(this, EventArgs.Empty);
                    }
                    UpdateButtons();
                }
            }
        }

        /// <summary>
        /// Entering edit mode needs both a controller and a non-null file, because the rights check
        /// reads the controller and the file is cloned below.
        /// </summary>
        public bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                // Assigning the current value again does nothing, so no refresh and no dirty reset
                // take place.
                if (value != IsEditing)
                {
                    if (value)
                    {
                        // A user without edit rights stays in view mode, and nothing reports that
                        // the request was refused.
                        if (projectController.UserCanEditFiles == false)
                        {
                            return;
                        }

                        try
                        {
                            isEditing = value;
                        }
                        catch (ItemLockedException)
                        {
                        }
                    }

                    // Each switch into or out of edit mode forgets any file swapped in before it.
                    isEditing = value;
                    fileChanged = false;

                    browseButton.Visible = nameLabel.Visible = nameFlowLayoutPanel.Visible = value;

                    // This refresh runs with isEditing already set, so the context panel is hidden
                    // and the edit tabs are shown. Filling nameTextBox here fires TextChanged,
                    // which marks the view dirty; IsDirty is cleared again at the end for that
                    // reason.
                    RefreshDetails();
                
                    if (isEditing)
                    {
                        // Two clones are taken from the untouched file. originalFile is the
                        // snapshot that Cancel restores. The new file is the working copy that the
                        // tag grid and browse button change, so the caller's object stays as it
                        // was until Save.
                        originalFile = (Lormezo.Core.Serialization.File)file.Clone();
                        file = (Lormezo.Core.Serialization.File)file.Clone();
                        editTagsGrid.TagContainer = file;
                    }
                    else
                    {
                        editTagsGrid.TagContainer = null;
                    }

                    UpdateButtons();
                    // This must come after RefreshDetails so the dirty flag raised by filling the
                    // name box is dropped.
                    IsDirty = false;
                }
            }
        }

        /// <summary>
        /// Raised from IsDirty and IsEditing, so a handler can read both again and update its
        /// buttons to match.
        /// </summary>
        protected void UpdateButtons()
        {
            if (OnUpdateButtons != null)
            {
                OnUpdateButtons(this, EventArgs.Empty);
            }
        }

        public event EventHandler OnUpdateButtons;

        /// <summary>
        /// This view only edits existing files, so it always reports false.
        /// </summary>
        public bool IsCreating
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Steps run in this order: tags, then content, then rename, then reload. Reloading last
        /// means the view shows the controller's record after all three writes.
        /// </summary>
        public void Save()
        {
            // When only tags changed, this leads to one UpdateFile call with the working copy.
            if (editTagsGrid.IsDirty)
            {
                editTagsGrid.Save();
                // When a new file was also chosen, the update below writes the file once with the
                // tag changes included.
                if (!fileChanged)
                    ProjectController.UpdateFile(this.file.Id, this.file);
            }

            if (fileChanged)
            {
                // The temporary content is stored before the record is updated to point at it.
                ProjectController.SaveTemporaryFile(file);
                ProjectController.UpdateFile(this.file.Id, this.file);
                this.fileChanged = false;
            }

            // Only the base name can be edited. The extension is added back from the label, so
            // "report" with ".pdf" is renamed to "report.pdf".
            if (originalFilename != nameTextBox.Text)
            {
                ProjectController.RenameFile(file.Id, string.Format("{0}{1}", nameTextBox.Text, extensionLabel.Text));
            }

            IsDirty = false;
            // The file is reloaded from the controller, so the view shows the stored state. The
            // File setter also rebinds the tag grid and refreshes the display.
            File = ProjectController.GetFileById(file.Id);
        }

        public void SaveAndClose()
        {
            // Save must run before leaving edit mode, because leaving edit mode unbinds the tag
            // grid.
            Save();

            IsEditing = false;
        }

        public string TabTitle
        {
            // Needs File to be set, because a null file throws here.
            get { return file.Filename; }
        }

        #region IEditableControl Members

        /// <summary>
        /// Always returns true, so a cancel is never refused.
        /// </summary>
        public bool Cancel()
        {
            // Tag edits are undone by the grid itself. The file object is put back only when a new
            // file was swapped in.
            editTagsGrid.Cancel();

            if (fileChanged)
            {
                file = originalFile;
            }

            // Leaving edit mode also unbinds the tag grid and refreshes the display from file.
            IsEditing = false;
            IsDirty = false;
            return true;
        }

        #endregion

        /// <summary>
        /// Rebuilds every visible field from file and the current mode. It is called when File is
        /// set, on each mode switch and after a browse.
        /// </summary>
        private void RefreshDetails()
        {
            contextItemPanel.Visible = !isEditing;
            editSuperTabControl.Visible = isEditing;
            // Fields are cleared first, so a null file leaves the panel empty and hides the
            // picture.
            modifyLabel.Text = createLabel.Text = typeLabel.Text = null;
            pictureBox.Image = null;
            linkLabel.Visible = targetLinkLabel.Visible = false;

            if (file != null)
            {
                filenameLinkLabel.Text = file.Filename;

                // Only the last extension is split off. For "notes.v2.txt" the box gets "notes.v2"
                // and the label gets ".txt".
                nameTextBox.Text = System.IO.Path.GetFileNameWithoutExtension(file.Filename);
                extensionLabel.Text = System.IO.Path.GetExtension(file.Filename);
                // Reset on every refresh, so after a rename is saved and the file reloaded, the
                // new name becomes the baseline.
                originalFilename = nameTextBox.Text;

                // Shell thumbnails need a full path on disk, which only FileProjectController
                // supplies.
                if (Microsoft.WindowsAPICodePack.Shell.ShellObject.IsPlatformSupported && projectController is FileProjectController)
                {
                    var filePath = ((FileProjectController)projectController).GetFullPathForFile(file);
                    try
                    {
                        Microsoft.WindowsAPICodePack.Shell.ShellObject shellFile =
                            Microsoft.WindowsAPICodePack.Shell.ShellObject.FromParsingName(filePath);
                        // Any exception leaves Image null, so the icon fallback below applies.
                        pictureBox.Image = shellFile.Thumbnail.MediumBitmapSource;
                    } catch (Exception)
                    {
                        //do nothing
                    }
                }

                if (pictureBox.Image == null)
                {
                    pictureBox.Image = IconService.GetLargeFileIcon(file);
                }

                // The link caption and the target path show only for referenced files.
                linkLabel.Visible = targetLinkLabel.Visible = file.IsReference;
                if (file.IsReference)
                {
                    // For a linked file, whether it exists and its dates are read live from the
                    // target. These values overwrite the ones stored on the file object.
                    System.IO.FileInfo fi = new System.IO.FileInfo(file.Url);
                    // Exists is written back to the record, so a link whose target was removed
                    // shows the not-found label and no dates.
                    file.Exists = fi.Exists;
                    if (file.Exists)
                    {
                        file.ModifyDate = fi.LastWriteTime;
                        file.CreateDate = fi.CreationTime;
                    }
                    targetLinkLabel.Text = file.Url;
                }

                notFoundLabel.Visible = !file.Exists;
                typeLabel.Visible = file.Exists;

                if (file.Exists)
                {
                    // The "g" format gives the short date and short time of the current culture.
                    modifyLabel.Text = file.ModifyDate.ToString("g");
                    createLabel.Text = file.CreateDate.ToString("g");
                    typeLabel.Text = file.FileType;
                }

                // The context panel is rebuilt only in view mode, where it is shown.
                if (!isEditing)
                {
                    RefreshContextPanel();
                }
            }

            // The picture box is hidden when neither a thumbnail nor an icon was found, or when
            // file is null.
            pictureBox.Visible = !(pictureBox.Image == null);
        }

        /// <summary>
        /// Extensions are held without the leading dot. Contains compares them case-sensitively, so
        /// "JPG" does not match.
        /// </summary>
        static System.Collections.Generic.List<string> imageExtensions = new System.Collections.Generic.List<string>()
        {
            {"jpg"},
            {"png"},
            {"bmp"},
            {"gif"},
            {"jpeg"}
        };

        /// <summary>
        /// For "photo.JPEG", GetExtension gives ".JPEG" and the trimmed value "JPEG", which is not
        /// in the list, so the result is false.
        /// </summary>
        bool IsImageFile(string path)
        {
            var extension = System.IO.Path.GetExtension(path);

            // GetExtension returns ".jpg" with the dot, and the list holds "jpg" without it. A
            // path with no extension gives an empty string, which is not in the list.
            if (extension.StartsWith("."))
            {
                extension = extension.Substring(1);
            }

            return imageExtensions.Contains(extension);
        }

        private void RefreshContextPanel()
        {
            // Items are added in one batch, so the panel lays out once instead of once per item.
            contextItemPanel.SuspendLayout();
            contextItemPanel.BeginUpdate();
            contextItemPanel.Items.Clear();

            // Each lookup uses the file's Id, so file must not be null. RefreshDetails calls this
            // only inside its null check.
            var articles = projectController.GetArticlesWithFile(file.Id).ConvertAll(t => t.ToArticleEntry());
            bool hasArticles = Lormezo.CommonControls.ContextHelper.AddArticlesContextItems(articles, contextItemPanel,
                Lormezo.ContentControl.resources.TermBrowserStrings.FileArticles, OpenArticle);

            var references = projectController.GetReferencesWithFile(file.Id);
            bool hasReferences = Lormezo.CommonControls.ContextHelper.AddReferencesContextItems(references, contextItemPanel,
               Lormezo.ContentControl.resources.TermBrowserStrings.FileReferences, projectController, OpenReference);

            var hasTags = Lormezo.CommonControls.ContextHelper.AddTagsContextItems(file, contextItemPanel,
              Lormezo.ContentControl.resources.TermBrowserStrings.Tags, OpenTag);

            contextItemPanel.EndUpdate();
            contextItemPanel.ResumeLayout();
            // When there are no articles, references or tags, the panel and its splitter are
            // hidden.
            expandableSplitter.Visible = contextItemPanel.Visible = hasTags || hasArticles || hasReferences;
        }

        /// <summary>
        /// Opens the path shown in the label, which is the link target, through the static helper.
        /// </summary>
        private void targetLinkLabel_Click(object sender, EventArgs e)
        {
            FileProjectController.OpenFile(new System.IO.FileInfo(targetLinkLabel.Text));
        }

        private void filenameLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the record itself through the controller instance, unlike the link target
            // above.
            projectController.OpenFile(file);
        }

        private void editTagsGrid_TagsChanged(object sender, EventArgs e)
        {
            // Fires for tag grid changes. Save checks the grid's own IsDirty separately to decide
            // whether to write the tags.
            IsDirty = true;
        }

        private void expandableSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The setting is written only when the height has actually changed.
            if (Settings.Default.FileDetailsContextPanelHeight != expandableSplitter.SplitPosition)
            {
                // Only the in-memory setting value changes here. Nothing in this view persists the
                // settings.
                Settings.Default.FileDetailsContextPanelHeight = expandableSplitter.SplitPosition;
            }
        }

        /// <summary>
        /// Uses the shell common dialog where the platform supports it, otherwise the Windows Forms
        /// dialog. Both allow one file and list every file type.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            string path = null;

            if (Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog.IsPlatformSupported)
            {
                Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog ofd = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                ofd.Multiselect = false;
                ofd.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(resources.TermBrowserStrings.AllFilesFilter, "*.*"));
                if (ofd.ShowDialog() == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                {
                    path = ofd.FileName;
                }
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                // The filter takes the form "caption (*.*)|*.*", a display text and a pattern
                // separated by a bar.
                ofd.Filter = string.Format("{0} (*.*)|*.*", resources.TermBrowserStrings.AllFilesFilter);
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    path = ofd.FileName;
                }
            }

            // A cancelled dialog leaves path null, and nothing changes.
            if (!string.IsNullOrEmpty(path))
            {
                // The task dialog asks how the chosen file should be added. Any result other than
                // OK drops the choice without changing anything.
                var result = CommonControls.AddFileTaskDialog.ShowDialog(path);
                if (result.DialogResult == DialogResult.OK)
                {
                    // The flags are set before the file is filled from disk, so Save stores the
                    // temporary content and Cancel can restore originalFile. The Copy and
                    // Link modes are passed to FillFileFromDisk as two separate flags.
                    this.fileChanged = true;
                    IsDirty = true;

                    projectController.FillFileFromDisk(file, path,
                        result.Mode == CommonControls.AddFileMode.Link,
                        result.Mode == CommonControls.AddFileMode.Copy);
                    // The refresh shows the new file's thumbnail, type, dates and link target
                    // right away.
                    RefreshDetails();
                }
            }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any text change marks the view dirty, including text that RefreshDetails sets
            // itself.
            IsDirty = true;
        }

        

        #region IEditableView Members

        /// <summary>
        /// Raised only from the IsDirty setter, and only when the value actually changes.
        /// </summary>
        public event EventHandler DirtyChanged;

        #endregion

        #region IColorView Members

        /// <summary>
        /// Passes the color refresh on to the tag grid, the only child here that takes it.
        /// </summary>
        public void UpdateColorTable()
        {
            editTagsGrid.UpdateColorTable();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds non-control components that the layout code may create, so that Dispose can
        /// release them.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Releases those components only on an explicit dispose, then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most sizes, positions and texts come from ApplyResources and the resource file. Layout
        /// is suspended while the children are added and resumed once at the end, so the form lays
        /// out a single time.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileDetailsView));
            this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.contextItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.editSuperTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.editTagsGrid = new Lormezo.CommonControls.Controls.EditTagsGrid();
            this.tagsSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.browseButton = new DevComponents.DotNetBar.ButtonX();
            this.typeLabel = new System.Windows.Forms.Label();
            this.notFoundLabel = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.nameFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.extensionLabel = new DevComponents.DotNetBar.LabelX();
            this.linkLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.createLabel = new System.Windows.Forms.Label();
            this.modifyLabel = new System.Windows.Forms.Label();
            this.targetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.filenameLinkLabel = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).BeginInit();
            this.editSuperTabControl.SuspendLayout();
            this.superTabControlPanel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.nameFlowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // expandableSplitter
            // 
            this.expandableSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.expandableSplitter, "expandableSplitter");
            this.expandableSplitter.Expandable = false;
            this.expandableSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.expandableSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.expandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.expandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemCheckedBackground;
            this.expandableSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter.Name = "expandableSplitter";
            this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter.TabStop = false;
            this.expandableSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.expandableSplitter_SplitterMoved);
            // 
            // contextItemPanel
            // 
            resources.ApplyResources(this.contextItemPanel, "contextItemPanel");
            this.contextItemPanel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.contextItemPanel.BackgroundStyle.BackColorGradientAngle = 90;
            this.contextItemPanel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.contextItemPanel.BackgroundStyle.Class = "ItemPanel";
            this.contextItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.contextItemPanel.ContainerControlProcessDialogKey = true;
            this.contextItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.contextItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.contextItemPanel.Name = "contextItemPanel";
            this.contextItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // editSuperTabControl
            // 
            this.editSuperTabControl.BackColor = System.Drawing.Color.White;
            this.editSuperTabControl.ControlBox.CloseBox.Name = "";
            this.editSuperTabControl.ControlBox.MenuBox.Name = "";
            this.editSuperTabControl.ControlBox.Name = "";
            this.editSuperTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.editSuperTabControl.ControlBox.MenuBox,
            this.editSuperTabControl.ControlBox.CloseBox});
            this.editSuperTabControl.ControlBox.Visible = false;
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel4);
            resources.ApplyResources(this.editSuperTabControl, "editSuperTabControl");
            this.editSuperTabControl.ForeColor = System.Drawing.Color.Black;
            this.editSuperTabControl.Name = "editSuperTabControl";
            this.editSuperTabControl.ReorderTabsEnabled = true;
            this.editSuperTabControl.SelectedTabIndex = 0;
            this.editSuperTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.editSuperTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tagsSuperTabItem});
            this.editSuperTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            this.editSuperTabControl.TabVerticalSpacing = 10;
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.editTagsGrid);
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.tagsSuperTabItem;
            // 
            // editTagsGrid
            // 
            resources.ApplyResources(this.editTagsGrid, "editTagsGrid");
            this.editTagsGrid.Name = "editTagsGrid";
            this.editTagsGrid.ProjectController = null;
            this.editTagsGrid.TagContainer = null;
            this.editTagsGrid.TagsChanged += new System.EventHandler(this.editTagsGrid_TagsChanged);
            // 
            // tagsSuperTabItem
            // 
            this.tagsSuperTabItem.AttachedControl = this.superTabControlPanel4;
            this.tagsSuperTabItem.GlobalItem = false;
            this.tagsSuperTabItem.Name = "tagsSuperTabItem";
            resources.ApplyResources(this.tagsSuperTabItem, "tagsSuperTabItem");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.nameLabel, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.browseButton, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.typeLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.notFoundLabel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.nameFlowLayoutPanel, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.linkLabel, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.createLabel, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.modifyLabel, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.targetLinkLabel, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.nameLabel.Name = "nameLabel";
            // 
            // browseButton
            // 
            this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.tableLayoutPanel2.SetColumnSpan(this.browseButton, 2);
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.tableLayoutPanel2.SetColumnSpan(this.typeLabel, 2);
            this.typeLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.typeLabel.Name = "typeLabel";
            // 
            // notFoundLabel
            // 
            resources.ApplyResources(this.notFoundLabel, "notFoundLabel");
            this.notFoundLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel2.SetColumnSpan(this.notFoundLabel, 2);
            this.notFoundLabel.ForeColor = System.Drawing.Color.Red;
            this.notFoundLabel.Name = "notFoundLabel";
            this.notFoundLabel.WordWrap = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // nameFlowLayoutPanel
            // 
            this.nameFlowLayoutPanel.Controls.Add(this.nameTextBox);
            this.nameFlowLayoutPanel.Controls.Add(this.extensionLabel);
            resources.ApplyResources(this.nameFlowLayoutPanel, "nameFlowLayoutPanel");
            this.nameFlowLayoutPanel.Name = "nameFlowLayoutPanel";
            // 
            // nameTextBox
            // 
            this.nameTextBox.BackColor = System.Drawing.Color.White;
            this.nameTextBox.Border.Class = "TextBoxBorder";
            this.nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.nameTextBox.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
            // 
            // extensionLabel
            // 
            resources.ApplyResources(this.extensionLabel, "extensionLabel");
            this.extensionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.extensionLabel.Name = "extensionLabel";
            // 
            // linkLabel
            // 
            resources.ApplyResources(this.linkLabel, "linkLabel");
            this.linkLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linkLabel.Name = "linkLabel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label1.Name = "label1";
            // 
            // createLabel
            // 
            resources.ApplyResources(this.createLabel, "createLabel");
            this.createLabel.Name = "createLabel";
            // 
            // modifyLabel
            // 
            resources.ApplyResources(this.modifyLabel, "modifyLabel");
            this.modifyLabel.Name = "modifyLabel";
            // 
            // targetLinkLabel
            // 
            resources.ApplyResources(this.targetLinkLabel, "targetLinkLabel");
            this.targetLinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.targetLinkLabel.Name = "targetLinkLabel";
            this.targetLinkLabel.TabStop = true;
            this.targetLinkLabel.Click += new System.EventHandler(this.targetLinkLabel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label6.Name = "label6";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.pictureBox);
            this.flowLayoutPanel1.Controls.Add(this.filenameLinkLabel);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // filenameLinkLabel
            // 
            this.filenameLinkLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.filenameLinkLabel, "filenameLinkLabel");
            this.filenameLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.filenameLinkLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.filenameLinkLabel.Name = "filenameLinkLabel";
            this.filenameLinkLabel.TabStop = true;
            this.filenameLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.filenameLinkLabel_LinkClicked);
            // 
            // FileDetailsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.expandableSplitter);
            this.Controls.Add(this.contextItemPanel);
            this.Controls.Add(this.editSuperTabControl);
            this.Name = "FileDetailsView";
            ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).EndInit();
            this.editSuperTabControl.ResumeLayout(false);
            this.superTabControlPanel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.nameFlowLayoutPanel.ResumeLayout(false);
            this.nameFlowLayoutPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Several of these controls, such as the static captions and layout panels, are used only
        /// inside InitializeComponent. The rest are read or changed by the view's code above.
        /// </summary>
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter;
        private DevComponents.DotNetBar.ItemPanel contextItemPanel;
        private DevComponents.DotNetBar.SuperTabControl editSuperTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
        private Lormezo.CommonControls.Controls.EditTagsGrid editTagsGrid;
        private DevComponents.DotNetBar.SuperTabItem tagsSuperTabItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label modifyLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label linkLabel;
        private System.Windows.Forms.LinkLabel targetLinkLabel;
        private System.Windows.Forms.Label typeLabel;
        private System.Windows.Forms.Label createLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.LinkLabel filenameLinkLabel;
        private DevComponents.DotNetBar.LabelX notFoundLabel;
        private DevComponents.DotNetBar.ButtonX browseButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.FlowLayoutPanel nameFlowLayoutPanel;
        private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;
        private DevComponents.DotNetBar.LabelX extensionLabel;

        #endregion
    }
}

using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Lormezo.CommonControls;
using Lormezo.CommonControls.Controls;
using Lormezo.ContentControl.Properties;
using System;
using Label = DevComponents.DotNetBar.LabelX;

namespace Lormezo.ContentControl
{
    partial class ArticleView
    {
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleView));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding1 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding2 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding3 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn5 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
            this.labelItem6 = new DevComponents.DotNetBar.LabelItem();
            this.contextPanel = new DevComponents.DotNetBar.PanelEx();
            this.contextItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.EditorPanel = new System.Windows.Forms.Panel();
            this.titleContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveImageAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.imagePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.linkContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addArticleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkArticleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openInNewTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeNavigate = new System.Windows.Forms.ToolStripSeparator();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeLinks = new System.Windows.Forms.ToolStripSeparator();
            this.fileLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.insertExistingFileLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.referenceLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.articleLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hyperlinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorBeforeTable = new System.Windows.Forms.ToolStripSeparator();
            this.tableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRowBelowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRowAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addColumnAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addColumnBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorAfterTable = new System.Windows.Forms.ToolStripSeparator();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAttachmentsPanel = new System.Windows.Forms.Panel();
            this.editHomePanel = new System.Windows.Forms.Panel();
            this.label4 = new Label();
            this.editOutlinePanel = new System.Windows.Forms.Panel();
            this.editSourcesPanel = new System.Windows.Forms.Panel();
            this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveImageFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.checkBox1 = new CheckBoxX();
            this.label16 = new Label();
            this.label17 = new Label();
            this.titleTextBox = new ReadOnlyTextBoxX();
            this.editSuperTabControl = new SuperTabControl();
            this.superTabControlPanel1 = new SuperTabControlPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.childrenDataGridView = new DataGridViewXEx();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bar2 = new Bar();
            this.labelItem4 = new LabelItem();
            this.addChildButtonItem = new ButtonItem();
            this.removeChildButtonItem = new ButtonItem();
            this.bar1 = new Bar();
            this.labelItem1 = new LabelItem();
            this.addParentButtonItem = new ButtonItem();
            this.removeParentButtonItem = new ButtonItem();
            this.parentsDataGridView = new DataGridViewXEx();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx1 = new PanelEx();
            this.outlineTabItem = new SuperTabItem();
            this.superTabControlPanel6 = new SuperTabControlPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.versionsGridControl = new SuperGridControl();
            this.versionsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteAllVersionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllMinorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.publishToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.unpublishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bar3 = new Bar();
            this.labelItem2 = new LabelItem();
            this.viewVersionButtonItem = new ButtonItem();
            this.restoreVersionButtonItem = new ButtonItem();
            this.versionNotesTextBox = new TextBoxX();
            this.bar5 = new Bar();
            this.labelItem3 = new LabelItem();
            this.versionsTabItem = new SuperTabItem();
            this.superTabControlPanel3 = new SuperTabControlPanel();
            this.referencesDataGridView = new DataGridViewXEx();
            this.dataGridViewLabelXColumn1 = new DataGridViewLabelXColumn();
            this.bar4 = new Bar();
            this.addNewReferenceButtonItem = new ButtonItem();
            this.addReferenceButtonItem = new ButtonItem();
            this.removeReferenceButtonItem = new ButtonItem();
            this.referencesTabItem = new SuperTabItem();
            this.superTabControlPanel5 = new SuperTabControlPanel();
            this.propertiesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.hyphenationCheckBox = new CheckBoxX();
            this.notesTextBox = new TextBoxX();
            this.label10 = new Label();
            this.createUserLabel = new Label();
            this.modifyUserLabel = new Label();
            this.label5 = new Label();
            this.label3 = new Label();
            this.createDateLabel = new Label();
            this.label9 = new Label();
            this.label8 = new Label();
            this.modifyDateLabel = new Label();
            this.spellAsTouTypeCheckBox = new CheckBoxX();
            this.label1 = new Label();
            this.markColorComboBoxEx = new ComboBoxEx();
            this.categoryNoneComboItem = new ComboItem();
            this.categoryRedComboItem = new ComboItem();
            this.comboItem1 = new ComboItem();
            this.comboItem2 = new ComboItem();
            this.comboItem3 = new ComboItem();
            this.comboItem4 = new ComboItem();
            this.comboItem5 = new ComboItem();
            this.label2 = new Label();
            this.idTextBox = new TextBoxX();
            this.propertiesSuperTabItem = new SuperTabItem();
            this.superTabControlPanel4 = new SuperTabControlPanel();
            this.editTagsGrid = new EditTagsGrid();
            this.tagsSuperTabItem = new SuperTabItem();
            this.superTabControlPanel2 = new SuperTabControlPanel();
            this.editFilesGrid = new EditFilesGrid();
            this.attachmentsTabItem = new SuperTabItem();
            this.editExpandableSplitter = new ExpandableSplitter();
            this.articleChangedWarningBox = new WarningBox();
            this.articleVersionWarningBox = new WarningBox();
            this.articleDraftWarningBox = new WarningBox();
            this.connectionWarningBox = new WarningBox();
            this.contextPanel.SuspendLayout();
            this.titleContextMenuStrip.SuspendLayout();
            this.imageContextMenuStrip.SuspendLayout();
            this.linkContextMenuStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.fileContextMenuStrip.SuspendLayout();
            this.editHomePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).BeginInit();
            this.editSuperTabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.childrenDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parentsDataGridView)).BeginInit();
            this.superTabControlPanel6.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.versionsContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar5)).BeginInit();
            this.superTabControlPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.referencesDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).BeginInit();
            this.superTabControlPanel5.SuspendLayout();
            this.propertiesTableLayoutPanel.SuspendLayout();
            this.superTabControlPanel4.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // expandableSplitter
            this.expandableSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.expandableSplitter.Expandable = false;
            this.expandableSplitter.ExpandableControl = this.contextPanel;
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
            this.expandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.expandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.expandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.expandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            resources.ApplyResources(this.expandableSplitter, "expandableSplitter");
            this.expandableSplitter.Name = "expandableSplitter";
            this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.expandableSplitter.TabStop = false;
            this.expandableSplitter.ExpandedChanged += new DevComponents.DotNetBar.ExpandChangeEventHandler(this.expandableSplitter_ExpandedChanged);
            this.expandableSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.expandableSplitter_SplitterMoved);
            // labelItem6
            this.labelItem6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem6.Name = "labelItem6";
            this.labelItem6.PaddingLeft = 3;
            this.labelItem6.Stretch = true;
            resources.ApplyResources(this.labelItem6, "labelItem6");
            // contextPanel
            this.contextPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.contextPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.contextPanel.Controls.Add(this.contextItemPanel);
            resources.ApplyResources(this.contextPanel, "contextPanel");
            this.contextPanel.MarkupUsesStyleAlignment = true;
            this.contextPanel.Name = "contextPanel";
            this.contextPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.contextPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.contextPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.contextPanel.Style.GradientAngle = 90;
            this.contextPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            // contextItemPanel
            this.contextItemPanel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.contextItemPanel.BackgroundStyle.BackColorGradientAngle = 90;
            this.contextItemPanel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.contextItemPanel.BackgroundStyle.Class = DevComponents.DotNetBar.ElementStyleClassKeys.ItemPanelKey;
            this.contextItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.contextItemPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.contextItemPanel, "contextItemPanel");
            this.contextItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.contextItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.contextItemPanel.Name = "contextItemPanel";
            this.contextItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // EditorPanel
            this.EditorPanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.EditorPanel, "EditorPanel");
            this.EditorPanel.Name = "EditorPanel";
            // titleContextMenuStrip
            this.titleContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutTitleToolStripMenuItem,
            this.copyTitleToolStripMenuItem,
            this.pasteTitleToolStripMenuItem});
            this.titleContextMenuStrip.Name = "titleContextMenuStrip";
            resources.ApplyResources(this.titleContextMenuStrip, "titleContextMenuStrip");
            this.titleContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.titleContextMenuStrip_Opening);
            // cutTitleToolStripMenuItem
            this.cutTitleToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.cut;
            this.cutTitleToolStripMenuItem.Name = "cutTitleToolStripMenuItem";
            resources.ApplyResources(this.cutTitleToolStripMenuItem, "cutTitleToolStripMenuItem");
            this.cutTitleToolStripMenuItem.Click += new System.EventHandler(this.cutTitleMenuButtonItem_Activate);
            // copyTitleToolStripMenuItem
            this.copyTitleToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.copy;
            this.copyTitleToolStripMenuItem.Name = "copyTitleToolStripMenuItem";
            resources.ApplyResources(this.copyTitleToolStripMenuItem, "copyTitleToolStripMenuItem");
            this.copyTitleToolStripMenuItem.Click += new System.EventHandler(this.copyTitleMenuButtonItem_Activate);
            // pasteTitleToolStripMenuItem
            this.pasteTitleToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.paste;
            this.pasteTitleToolStripMenuItem.Name = "pasteTitleToolStripMenuItem";
            resources.ApplyResources(this.pasteTitleToolStripMenuItem, "pasteTitleToolStripMenuItem");
            this.pasteTitleToolStripMenuItem.Click += new System.EventHandler(this.pasteTitleMenuButtonItem_Activate);
            // imageContextMenuStrip
            this.imageContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyImageToolStripMenuItem,
            this.saveImageAsToolStripMenuItem,
            this.cutImageToolStripMenuItem,
            this.imageToolStripSeparator,
            this.imagePropertiesToolStripMenuItem});
            this.imageContextMenuStrip.Name = "imageContextMenuStrip";
            resources.ApplyResources(this.imageContextMenuStrip, "imageContextMenuStrip");
            // copyImageToolStripMenuItem
            this.copyImageToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.copy;
            this.copyImageToolStripMenuItem.Name = "copyImageToolStripMenuItem";
            resources.ApplyResources(this.copyImageToolStripMenuItem, "copyImageToolStripMenuItem");
            this.copyImageToolStripMenuItem.Click += new System.EventHandler(this.copyMenuItem_Activate);
            // saveImageAsToolStripMenuItem
            this.saveImageAsToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.save_as;
            this.saveImageAsToolStripMenuItem.Name = "saveImageAsToolStripMenuItem";
            resources.ApplyResources(this.saveImageAsToolStripMenuItem, "saveImageAsToolStripMenuItem");
            this.saveImageAsToolStripMenuItem.Click += new System.EventHandler(this.saveImageAsToolStripMenuItem_Click);
            // cutImageToolStripMenuItem
            this.cutImageToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.cut;
            this.cutImageToolStripMenuItem.Name = "cutImageToolStripMenuItem";
            resources.ApplyResources(this.cutImageToolStripMenuItem, "cutImageToolStripMenuItem");
            this.cutImageToolStripMenuItem.Click += new System.EventHandler(this.cutMenuItem_Activate);
            // imageToolStripSeparator
            this.imageToolStripSeparator.Name = "imageToolStripSeparator";
            resources.ApplyResources(this.imageToolStripSeparator, "imageToolStripSeparator");
            // imagePropertiesToolStripMenuItem
            this.imagePropertiesToolStripMenuItem.Name = "imagePropertiesToolStripMenuItem";
            resources.ApplyResources(this.imagePropertiesToolStripMenuItem, "imagePropertiesToolStripMenuItem");
            this.imagePropertiesToolStripMenuItem.Click += new System.EventHandler(this.imageMenuButtonItem_Activate);
            // openFileDialog
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.Multiselect = true;
            // linkContextMenuStrip
            this.linkContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openLinkToolStripMenuItem,
            this.deleteLinkToolStripMenuItem,
            this.toolStripSeparator1,
            this.editLinkToolStripMenuItem});
            this.linkContextMenuStrip.Name = "linkContextMenuStrip";
            resources.ApplyResources(this.linkContextMenuStrip, "linkContextMenuStrip");
            // openLinkToolStripMenuItem
            this.openLinkToolStripMenuItem.Name = "openLinkToolStripMenuItem";
            resources.ApplyResources(this.openLinkToolStripMenuItem, "openLinkToolStripMenuItem");
            this.openLinkToolStripMenuItem.Click += new System.EventHandler(this.Link_Activate);
            // deleteLinkToolStripMenuItem
            this.deleteLinkToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.delete21;
            this.deleteLinkToolStripMenuItem.Name = "deleteLinkToolStripMenuItem";
            resources.ApplyResources(this.deleteLinkToolStripMenuItem, "deleteLinkToolStripMenuItem");
            this.deleteLinkToolStripMenuItem.Click += new System.EventHandler(this.removeLinkMenuButtonItem_Activate);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // editLinkToolStripMenuItem
            this.editLinkToolStripMenuItem.Name = "editLinkToolStripMenuItem";
            resources.ApplyResources(this.editLinkToolStripMenuItem, "editLinkToolStripMenuItem");
            this.editLinkToolStripMenuItem.Click += new System.EventHandler(this.editLinkMenuButtonItem_Activate);
            // contextMenuStrip
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addArticleToolStripMenuItem,
            this.linkArticleToolStripMenuItem,
            this.insertTagToolStripMenuItem,
            this.openToolStripMenuItem,
            this.openInNewTabToolStripMenuItem,
            this.toolStripSeparatorBeforeNavigate,
            this.backToolStripMenuItem,
            this.forwardToolStripMenuItem,
            this.toolStripSeparatorBeforeEdit,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.pasteAsTextToolStripMenuItem,
            this.toolStripSeparatorBeforeLinks,
            this.fileLinkToolStripMenuItem,
            this.referenceLinkToolStripMenuItem,
            this.articleLinkToolStripMenuItem,
            this.linkFolderToolStripMenuItem,
            this.hyperlinkToolStripMenuItem,
            this.toolStripSeparatorBeforeTable,
            this.tableToolStripMenuItem,
            this.toolStripSeparatorAfterTable,
            this.editToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // addArticleToolStripMenuItem
            this.addArticleToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.element_add;
            this.addArticleToolStripMenuItem.Name = "addArticleToolStripMenuItem";
            resources.ApplyResources(this.addArticleToolStripMenuItem, "addArticleToolStripMenuItem");
            this.addArticleToolStripMenuItem.Click += new System.EventHandler(this.addArticleToolStripMenuItem_Click);
            // linkArticleToolStripMenuItem
            this.linkArticleToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.link_add;
            this.linkArticleToolStripMenuItem.Name = "linkArticleToolStripMenuItem";
            resources.ApplyResources(this.linkArticleToolStripMenuItem, "linkArticleToolStripMenuItem");
            this.linkArticleToolStripMenuItem.Click += new System.EventHandler(this.linkArticleToolStripMenuItem_Click);
            // insertTagToolStripMenuItem
            this.insertTagToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.bookmark_new;
            this.insertTagToolStripMenuItem.Name = "insertTagToolStripMenuItem";
            resources.ApplyResources(this.insertTagToolStripMenuItem, "insertTagToolStripMenuItem");
            this.insertTagToolStripMenuItem.Click += new System.EventHandler(this.insertTagMenuButtonItem_Activate);
            // openToolStripMenuItem
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // openInNewTabToolStripMenuItem
            this.openInNewTabToolStripMenuItem.Name = "openInNewTabToolStripMenuItem";
            resources.ApplyResources(this.openInNewTabToolStripMenuItem, "openInNewTabToolStripMenuItem");
            this.openInNewTabToolStripMenuItem.Click += new System.EventHandler(this.openInNewTabToolStripMenuItem_Click);
            // toolStripSeparatorBeforeNavigate
            this.toolStripSeparatorBeforeNavigate.Name = "toolStripSeparatorBeforeNavigate";
            resources.ApplyResources(this.toolStripSeparatorBeforeNavigate, "toolStripSeparatorBeforeNavigate");
            // backToolStripMenuItem
            this.backToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.nav_left_green;
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            resources.ApplyResources(this.backToolStripMenuItem, "backToolStripMenuItem");
            this.backToolStripMenuItem.Click += new System.EventHandler(this.backMenuItem_Click);
            // forwardToolStripMenuItem
            this.forwardToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.nav_right_green;
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            resources.ApplyResources(this.forwardToolStripMenuItem, "forwardToolStripMenuItem");
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.forwardMenuItem_Click);
            // toolStripSeparatorBeforeEdit
            this.toolStripSeparatorBeforeEdit.Name = "toolStripSeparatorBeforeEdit";
            resources.ApplyResources(this.toolStripSeparatorBeforeEdit, "toolStripSeparatorBeforeEdit");
            // cutToolStripMenuItem
            this.cutToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.cut;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutMenuItem_Activate);
            // copyToolStripMenuItem
            this.copyToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.copy;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyMenuItem_Activate);
            // pasteToolStripMenuItem
            this.pasteToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.paste;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Activate);
            // pasteAsTextToolStripMenuItem
            this.pasteAsTextToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.paste_text;
            this.pasteAsTextToolStripMenuItem.Name = "pasteAsTextToolStripMenuItem";
            resources.ApplyResources(this.pasteAsTextToolStripMenuItem, "pasteAsTextToolStripMenuItem");
            this.pasteAsTextToolStripMenuItem.Click += new System.EventHandler(this.pasteAsTextToolStripMenuItem_Click);
            // toolStripSeparatorBeforeLinks
            this.toolStripSeparatorBeforeLinks.Name = "toolStripSeparatorBeforeLinks";
            resources.ApplyResources(this.toolStripSeparatorBeforeLinks, "toolStripSeparatorBeforeLinks");
            // fileLinkToolStripMenuItem
            this.fileLinkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.insertExistingFileLinkToolStripMenuItem});
            this.fileLinkToolStripMenuItem.Name = "fileLinkToolStripMenuItem";
            resources.ApplyResources(this.fileLinkToolStripMenuItem, "fileLinkToolStripMenuItem");
            this.fileLinkToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileLinkToolStripMenuItem_DropDownOpening);
            // toolStripMenuItem2
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.newAttachmentLinkMenuButtonItem_Activate);
            // insertExistingFileLinkToolStripMenuItem
            this.insertExistingFileLinkToolStripMenuItem.Name = "insertExistingFileLinkToolStripMenuItem";
            resources.ApplyResources(this.insertExistingFileLinkToolStripMenuItem, "insertExistingFileLinkToolStripMenuItem");
            this.insertExistingFileLinkToolStripMenuItem.Click += new System.EventHandler(this.insertExistingFileLinkToolStripMenuItem_Click);
            // referenceLinkToolStripMenuItem
            this.referenceLinkToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6});
            this.referenceLinkToolStripMenuItem.Name = "referenceLinkToolStripMenuItem";
            resources.ApplyResources(this.referenceLinkToolStripMenuItem, "referenceLinkToolStripMenuItem");
            this.referenceLinkToolStripMenuItem.DropDownOpening += new System.EventHandler(this.referenceLinkToolStripMenuItem_DropDownOpening);
            // toolStripMenuItem6
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.existingSourceLinkMenuButtonItem_Activate);
            // articleLinkToolStripMenuItem
            this.articleLinkToolStripMenuItem.Name = "articleLinkToolStripMenuItem";
            resources.ApplyResources(this.articleLinkToolStripMenuItem, "articleLinkToolStripMenuItem");
            this.articleLinkToolStripMenuItem.Click += new System.EventHandler(this.termLinkMenuButtonItem_Activate);
            // linkFolderToolStripMenuItem
            this.linkFolderToolStripMenuItem.Name = "linkFolderToolStripMenuItem";
            resources.ApplyResources(this.linkFolderToolStripMenuItem, "linkFolderToolStripMenuItem");
            this.linkFolderToolStripMenuItem.Click += new System.EventHandler(this.linkFolderToolStripMenuItem_Click);
            // hyperlinkToolStripMenuItem
            this.hyperlinkToolStripMenuItem.Name = "hyperlinkToolStripMenuItem";
            resources.ApplyResources(this.hyperlinkToolStripMenuItem, "hyperlinkToolStripMenuItem");
            this.hyperlinkToolStripMenuItem.Click += new System.EventHandler(this.hyperlinkMenuButtonItem_Activate);
            // toolStripSeparatorBeforeTable
            this.toolStripSeparatorBeforeTable.Name = "toolStripSeparatorBeforeTable";
            resources.ApplyResources(this.toolStripSeparatorBeforeTable, "toolStripSeparatorBeforeTable");
            // tableToolStripMenuItem
            this.tableToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRowBelowToolStripMenuItem,
            this.addRowAboveToolStripMenuItem,
            this.deleteRowToolStripMenuItem,
            this.toolStripSeparator2,
            this.addColumnAfterToolStripMenuItem,
            this.addColumnBeforeToolStripMenuItem,
            this.deleteColumnToolStripMenuItem,
            this.toolStripSeparator3,
            this.deleteTableToolStripMenuItem,
            this.toolStripSeparator4,
            this.propertiesToolStripMenuItem,
            this.toolStripSeparator5,
            this.showGridToolStripMenuItem});
            this.tableToolStripMenuItem.Name = "tableToolStripMenuItem";
            resources.ApplyResources(this.tableToolStripMenuItem, "tableToolStripMenuItem");
            this.tableToolStripMenuItem.DropDownOpening += new System.EventHandler(this.tableToolStripMenuItem_DropDownOpening);
            // addRowBelowToolStripMenuItem
            this.addRowBelowToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.row_add_after;
            this.addRowBelowToolStripMenuItem.Name = "addRowBelowToolStripMenuItem";
            resources.ApplyResources(this.addRowBelowToolStripMenuItem, "addRowBelowToolStripMenuItem");
            this.addRowBelowToolStripMenuItem.Click += new System.EventHandler(this.tableInsertRowMenuItem_Click);
            // addRowAboveToolStripMenuItem
            this.addRowAboveToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.row_add_before;
            this.addRowAboveToolStripMenuItem.Name = "addRowAboveToolStripMenuItem";
            resources.ApplyResources(this.addRowAboveToolStripMenuItem, "addRowAboveToolStripMenuItem");
            this.addRowAboveToolStripMenuItem.Click += new System.EventHandler(this.tableInsertRowAboveMenuButtonItem_Activate);
            // deleteRowToolStripMenuItem
            this.deleteRowToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.row_delete;
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            resources.ApplyResources(this.deleteRowToolStripMenuItem, "deleteRowToolStripMenuItem");
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.tableDeleteRowMenuItem4_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // addColumnAfterToolStripMenuItem
            this.addColumnAfterToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.column_add_after;
            this.addColumnAfterToolStripMenuItem.Name = "addColumnAfterToolStripMenuItem";
            resources.ApplyResources(this.addColumnAfterToolStripMenuItem, "addColumnAfterToolStripMenuItem");
            this.addColumnAfterToolStripMenuItem.Click += new System.EventHandler(this.tableInsertColRightMenuButtonItem_Activate);
            // addColumnBeforeToolStripMenuItem
            this.addColumnBeforeToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.column_add_before;
            this.addColumnBeforeToolStripMenuItem.Name = "addColumnBeforeToolStripMenuItem";
            resources.ApplyResources(this.addColumnBeforeToolStripMenuItem, "addColumnBeforeToolStripMenuItem");
            this.addColumnBeforeToolStripMenuItem.Click += new System.EventHandler(this.tableInsertColMenuButtonItem_Activate);
            // deleteColumnToolStripMenuItem
            this.deleteColumnToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.column_delete;
            this.deleteColumnToolStripMenuItem.Name = "deleteColumnToolStripMenuItem";
            resources.ApplyResources(this.deleteColumnToolStripMenuItem, "deleteColumnToolStripMenuItem");
            this.deleteColumnToolStripMenuItem.Click += new System.EventHandler(this.tableDeleteColumnMenuButtonItem_Activate);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // deleteTableToolStripMenuItem
            this.deleteTableToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.table_delete;
            this.deleteTableToolStripMenuItem.Name = "deleteTableToolStripMenuItem";
            resources.ApplyResources(this.deleteTableToolStripMenuItem, "deleteTableToolStripMenuItem");
            this.deleteTableToolStripMenuItem.Click += new System.EventHandler(this.deleteTableMenuButtonItem_Activate);
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // propertiesToolStripMenuItem
            this.propertiesToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.table_preferences;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.tablePropsMenuItem_Click);
            // toolStripSeparator5
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // showGridToolStripMenuItem
            this.showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            resources.ApplyResources(this.showGridToolStripMenuItem, "showGridToolStripMenuItem");
            this.showGridToolStripMenuItem.Click += new System.EventHandler(this.tableGridMenuButtonItem_Activate);
            // toolStripSeparatorAfterTable
            this.toolStripSeparatorAfterTable.Name = "toolStripSeparatorAfterTable";
            resources.ApplyResources(this.toolStripSeparatorAfterTable, "toolStripSeparatorAfterTable");
            // editToolStripMenuItem
            this.editToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.element_edit16;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editMenuItem_Click);
            // fileContextMenuStrip
            this.fileContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.openFileWithToolStripMenuItem,
            this.toolStripSeparator6,
            this.saveFileAsToolStripMenuItem,
            this.filePropertiesToolStripMenuItem});
            this.fileContextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.fileContextMenuStrip, "fileContextMenuStrip");
            // openFileToolStripMenuItem
            resources.ApplyResources(this.openFileToolStripMenuItem, "openFileToolStripMenuItem");
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.openFileToolStripMenuItem_Click);
            // openFileWithToolStripMenuItem
            this.openFileWithToolStripMenuItem.Name = "openFileWithToolStripMenuItem";
            resources.ApplyResources(this.openFileWithToolStripMenuItem, "openFileWithToolStripMenuItem");
            this.openFileWithToolStripMenuItem.Click += new System.EventHandler(this.openFileWithToolStripMenuItem_Click);
            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // saveFileAsToolStripMenuItem
            this.saveFileAsToolStripMenuItem.Image = global::Lormezo.ContentControl.Properties.Resources.save_as;
            this.saveFileAsToolStripMenuItem.Name = "saveFileAsToolStripMenuItem";
            resources.ApplyResources(this.saveFileAsToolStripMenuItem, "saveFileAsToolStripMenuItem");
            this.saveFileAsToolStripMenuItem.Click += new System.EventHandler(this.saveFileAsToolStripMenuItem_Click);
            // filePropertiesToolStripMenuItem
            this.filePropertiesToolStripMenuItem.Name = "filePropertiesToolStripMenuItem";
            resources.ApplyResources(this.filePropertiesToolStripMenuItem, "filePropertiesToolStripMenuItem");
            // editAttachmentsPanel
            resources.ApplyResources(this.editAttachmentsPanel, "editAttachmentsPanel");
            this.editAttachmentsPanel.Name = "editAttachmentsPanel";
            // editHomePanel
            this.editHomePanel.Controls.Add(this.label4);
            resources.ApplyResources(this.editHomePanel, "editHomePanel");
            this.editHomePanel.Name = "editHomePanel";
            // label4
            this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // editOutlinePanel
            resources.ApplyResources(this.editOutlinePanel, "editOutlinePanel");
            this.editOutlinePanel.Name = "editOutlinePanel";
            // editSourcesPanel
            resources.ApplyResources(this.editSourcesPanel, "editSourcesPanel");
            this.editSourcesPanel.Name = "editSourcesPanel";
            // openImageDialog
            resources.ApplyResources(this.openImageDialog, "openImageDialog");
            // saveImageFileDialog
            resources.ApplyResources(this.saveImageFileDialog, "saveImageFileDialog");
            // tableLayoutPanel1
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label6, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label7, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label12, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label15, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.checkBox1, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // label6
            this.label6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // label7
            this.label7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // label11
            this.label11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // label12
            this.label12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // label13
            this.label13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // label14
            this.label14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // label15
            this.label15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // checkBox1
            this.checkBox1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            // label16
            this.label16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // label17
            this.label17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // titleTextBox
            this.titleTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Border.Class = "TextBoxBorder";
            this.titleTextBox.Border.CornerDiameter = 4;
            this.titleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.titleTextBox.Border.MarginBottom = 2;
            this.titleTextBox.Border.MarginLeft = 2;
            this.titleTextBox.Border.MarginRight = 2;
            this.titleTextBox.Border.MarginTop = 2;
            this.titleTextBox.Border.PaddingLeft = 2;
            this.titleTextBox.Border.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.titleTextBox.Border.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.titleTextBox.ContextMenuStrip = this.titleContextMenuStrip;
            this.titleTextBox.ForeColor = System.Drawing.Color.Black;
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.PreventEnterBeep = true;
            this.titleTextBox.ReadOnlyBackColor = System.Drawing.SystemColors.Window;
            this.titleTextBox.TabStop = false;
            this.titleTextBox.WatermarkColor = System.Drawing.SystemColors.ControlDark;
            this.titleTextBox.TextChanged += new System.EventHandler(this.titleTextBox_TextChanged);
            this.titleTextBox.Enter += new System.EventHandler(this.titleTextBox_Enter);
            this.titleTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.titleTextBox_KeyDown);
            this.titleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.titleTextBox_KeyPress);
            this.titleTextBox.Leave += new System.EventHandler(this.titleTextBox_Leave);
            // editSuperTabControl
            this.editSuperTabControl.BackColor = System.Drawing.Color.White;
            this.editSuperTabControl.ControlBox.CloseBox.Name = "";
            this.editSuperTabControl.ControlBox.MenuBox.Name = "";
            this.editSuperTabControl.ControlBox.Name = "";
            this.editSuperTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.editSuperTabControl.ControlBox.MenuBox,
            this.editSuperTabControl.ControlBox.CloseBox});
            this.editSuperTabControl.ControlBox.Visible = false;
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel1);
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel6);
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel3);
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel5);
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel4);
            this.editSuperTabControl.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.editSuperTabControl, "editSuperTabControl");
            this.editSuperTabControl.ForeColor = System.Drawing.Color.Black;
            this.editSuperTabControl.Name = "editSuperTabControl";
            this.editSuperTabControl.ReorderTabsEnabled = false;
            this.editSuperTabControl.SelectedTabIndex = 0;
            this.editSuperTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.editSuperTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.outlineTabItem,
            this.attachmentsTabItem,
            this.referencesTabItem,
            this.tagsSuperTabItem,
            this.versionsTabItem,
            this.propertiesSuperTabItem});
            this.editSuperTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            this.editSuperTabControl.TabVerticalSpacing = 10;
            // superTabControlPanel1
            this.superTabControlPanel1.CanvasColor = System.Drawing.Color.Transparent;
            this.superTabControlPanel1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.outlineTabItem;
            // tableLayoutPanel2
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.Controls.Add(this.childrenDataGridView, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.bar2, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.bar1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.parentsDataGridView, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panelEx1, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // childrenDataGridView
            this.childrenDataGridView.AllowDrop = true;
            this.childrenDataGridView.AllowUserToAddRows = false;
            this.childrenDataGridView.AllowUserToDeleteRows = false;
            this.childrenDataGridView.AllowUserToOrderColumns = true;
            this.childrenDataGridView.AllowUserToResizeColumns = false;
            this.childrenDataGridView.AllowUserToResizeRows = false;
            this.childrenDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.childrenDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.childrenDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.childrenDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.childrenDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.childrenDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.childrenDataGridView.ColumnHeadersVisible = false;
            this.childrenDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.childrenDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.childrenDataGridView, "childrenDataGridView");
            this.childrenDataGridView.EnableHeadersVisualStyles = false;
            this.childrenDataGridView.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.childrenDataGridView.Name = "childrenDataGridView";
            this.childrenDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.childrenDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.childrenDataGridView.RowHeadersVisible = false;
            this.childrenDataGridView.RowTemplate.Height = 24;
            this.childrenDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.childrenDataGridView.ShowCellErrors = false;
            this.childrenDataGridView.ShowEditingIcon = false;
            this.childrenDataGridView.ShowRowErrors = false;
            this.childrenDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.childrenDataGridView_CellMouseDown);
            this.childrenDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.childrenDataGridView_CellMouseMove);
            this.childrenDataGridView.SelectionChanged += new System.EventHandler(this.childrenDataGridView_SelectionChanged);
            this.childrenDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.childrenDataGridView_DragDrop);
            this.childrenDataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.parentsDataGridView_DragOver);
            this.childrenDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.childrenDataGridView_KeyUp);
            // dataGridViewTextBoxColumn1
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // bar2
            this.bar2.AntiAlias = true;
            this.bar2.CanDockBottom = false;
            this.bar2.CanDockLeft = false;
            this.bar2.CanDockRight = false;
            this.bar2.CanDockTab = false;
            this.bar2.CanDockTop = false;
            this.bar2.CanReorderTabs = false;
            this.bar2.CanUndock = false;
            resources.ApplyResources(this.bar2, "bar2");
            this.bar2.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4,
            this.addChildButtonItem,
            this.removeChildButtonItem});
            this.bar2.Name = "bar2";
            this.bar2.RoundCorners = false;
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar2.TabStop = false;
            // labelItem4
            this.labelItem4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.PaddingLeft = 3;
            this.labelItem4.Stretch = true;
            resources.ApplyResources(this.labelItem4, "labelItem4");
            // addChildButtonItem
            this.addChildButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addChildButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addChildButtonItem.Image")));
            this.addChildButtonItem.Name = "addChildButtonItem";
            resources.ApplyResources(this.addChildButtonItem, "addChildButtonItem");
            this.addChildButtonItem.Click += new System.EventHandler(this.editAddChildButton_Click);
            // removeChildButtonItem
            this.removeChildButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.removeChildButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("removeChildButtonItem.Image")));
            this.removeChildButtonItem.Name = "removeChildButtonItem";
            resources.ApplyResources(this.removeChildButtonItem, "removeChildButtonItem");
            this.removeChildButtonItem.Click += new System.EventHandler(this.editDeleteChildButton_Click);
            // bar1
            this.bar1.AntiAlias = true;
            this.bar1.CanDockBottom = false;
            this.bar1.CanDockLeft = false;
            this.bar1.CanDockRight = false;
            this.bar1.CanDockTab = false;
            this.bar1.CanDockTop = false;
            this.bar1.CanReorderTabs = false;
            this.bar1.CanUndock = false;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.addParentButtonItem,
            this.removeParentButtonItem});
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar1.TabStop = false;
            // labelItem1
            this.labelItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingLeft = 3;
            this.labelItem1.Stretch = true;
            resources.ApplyResources(this.labelItem1, "labelItem1");
            // addParentButtonItem
            this.addParentButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addParentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addParentButtonItem.Image")));
            this.addParentButtonItem.Name = "addParentButtonItem";
            resources.ApplyResources(this.addParentButtonItem, "addParentButtonItem");
            this.addParentButtonItem.Click += new System.EventHandler(this.editAddParentButton_Click);
            // removeParentButtonItem
            this.removeParentButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.removeParentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("removeParentButtonItem.Image")));
            this.removeParentButtonItem.Name = "removeParentButtonItem";
            resources.ApplyResources(this.removeParentButtonItem, "removeParentButtonItem");
            this.removeParentButtonItem.Click += new System.EventHandler(this.editDeleteParentButton_Click);
            // parentsDataGridView
            this.parentsDataGridView.AllowDrop = true;
            this.parentsDataGridView.AllowUserToAddRows = false;
            this.parentsDataGridView.AllowUserToDeleteRows = false;
            this.parentsDataGridView.AllowUserToOrderColumns = true;
            this.parentsDataGridView.AllowUserToResizeColumns = false;
            this.parentsDataGridView.AllowUserToResizeRows = false;
            this.parentsDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.parentsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.parentsDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.parentsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.parentsDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.parentsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.parentsDataGridView.ColumnHeadersVisible = false;
            this.parentsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.parentsDataGridView.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.parentsDataGridView, "parentsDataGridView");
            this.parentsDataGridView.EnableHeadersVisualStyles = false;
            this.parentsDataGridView.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.parentsDataGridView.Name = "parentsDataGridView";
            this.parentsDataGridView.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.parentsDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.parentsDataGridView.RowHeadersVisible = false;
            this.parentsDataGridView.RowTemplate.Height = 24;
            this.parentsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.parentsDataGridView.ShowCellErrors = false;
            this.parentsDataGridView.ShowEditingIcon = false;
            this.parentsDataGridView.ShowRowErrors = false;
            this.parentsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.parentsDataGridView_CellMouseDown);
            this.parentsDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.parentsDataGridView_CellMouseMove);
            this.parentsDataGridView.SelectionChanged += new System.EventHandler(this.parentsDataGridView_SelectionChanged);
            this.parentsDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.parentsDataGridView_DragDrop);
            this.parentsDataGridView.DragOver += new System.Windows.Forms.DragEventHandler(this.parentsDataGridView_DragOver);
            this.parentsDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.parentsDataGridView_KeyUp);
            // Column1
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.tableLayoutPanel2.SetRowSpan(this.panelEx1, 2);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // outlineTabItem
            this.outlineTabItem.AttachedControl = this.superTabControlPanel1;
            this.outlineTabItem.GlobalItem = false;
            this.outlineTabItem.Name = "outlineTabItem";
            resources.ApplyResources(this.outlineTabItem, "outlineTabItem");
            // superTabControlPanel6
            this.superTabControlPanel6.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.superTabControlPanel6, "superTabControlPanel6");
            this.superTabControlPanel6.Name = "superTabControlPanel6";
            this.superTabControlPanel6.TabItem = this.versionsTabItem;
            // tableLayoutPanel3
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.versionsGridControl, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.bar3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.versionNotesTextBox, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.bar5, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // versionsGridControl
            resources.ApplyResources(this.versionsGridControl, "versionsGridControl");
            this.versionsGridControl.BackColor = System.Drawing.Color.White;
            this.versionsGridControl.ContextMenuStrip = this.versionsContextMenuStrip;
            this.versionsGridControl.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.versionsGridControl.ForeColor = System.Drawing.Color.Black;
            this.versionsGridControl.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.versionsGridControl.Name = "versionsGridControl";
            this.versionsGridControl.PrimaryGrid.AllowEdit = false;
            this.versionsGridControl.PrimaryGrid.AutoGenerateColumns = false;
            this.versionsGridControl.PrimaryGrid.ColumnHeader.RowHeight = 22;
            this.versionsGridControl.PrimaryGrid.ColumnHeaderClickBehavior = DevComponents.DotNetBar.SuperGrid.ColumnHeaderClickBehavior.None;
            gridColumn1.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.TopRight;
            padding1.Left = 2;
            padding1.Right = 2;
            gridColumn1.CellStyles.Default.Margin = padding1;
            gridColumn1.DataPropertyName = "Date";
            gridColumn1.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDateTimeInputEditControl);
            gridColumn1.HeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridColumn1.MinimumWidth = 100;
            gridColumn1.Name = "";
            gridColumn1.ReadOnly = true;
            gridColumn1.Width = 140;
            gridColumn2.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.ColumnHeader;
            padding2.Left = 2;
            padding2.Right = 2;
            gridColumn2.CellStyles.Default.Margin = padding2;
            gridColumn2.DataPropertyName = "User";
            gridColumn2.HeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridColumn2.MinimumWidth = 50;
            gridColumn2.Name = "versionUserGridColumn";
            gridColumn2.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            gridColumn2.Width = 150;
            gridColumn3.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            gridColumn3.DataPropertyName = "Version";
            gridColumn3.HeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridColumn3.Name = "";
            gridColumn3.Width = 75;
            gridColumn4.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.AllCells;
            padding3.Left = 2;
            padding3.Right = 2;
            gridColumn4.CellStyles.Default.Margin = padding3;
            gridColumn4.DataPropertyName = "Title";
            gridColumn4.HeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridColumn4.MinimumWidth = 20;
            gridColumn4.Name = "";
            gridColumn4.Width = 120;
            gridColumn5.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            padding4.Left = 2;
            padding4.Right = 2;
            gridColumn5.CellStyles.Default.Margin = padding4;
            gridColumn5.DataPropertyName = "Notes";
            gridColumn5.HeaderStyles.Default.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridColumn5.Name = "notesGridColumn";
            this.versionsGridControl.PrimaryGrid.Columns.Add(gridColumn1);
            this.versionsGridControl.PrimaryGrid.Columns.Add(gridColumn2);
            this.versionsGridControl.PrimaryGrid.Columns.Add(gridColumn3);
            this.versionsGridControl.PrimaryGrid.Columns.Add(gridColumn4);
            this.versionsGridControl.PrimaryGrid.Columns.Add(gridColumn5);
            this.versionsGridControl.PrimaryGrid.GridLines = DevComponents.DotNetBar.SuperGrid.GridLines.Horizontal;
            this.versionsGridControl.PrimaryGrid.MultiSelect = false;
            this.versionsGridControl.PrimaryGrid.ReadOnly = true;
            this.versionsGridControl.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Row;
            this.versionsGridControl.PrimaryGrid.ShowRowHeaders = false;
            this.versionsGridControl.PrimaryGrid.UseAlternateRowStyle = true;
            this.versionsGridControl.GetCellValue += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridGetCellValueEventArgs>(this.versionsGridControl_GetCellValue);
            this.versionsGridControl.PreRenderRow += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridPreRenderRowEventArgs>(this.versionsGridControl_PreRenderRow);
            this.versionsGridControl.RowDoubleClick += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowDoubleClickEventArgs>(this.versionsGridControl_RowDoubleClick);
            this.versionsGridControl.SelectionChanged += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridEventArgs>(this.versionsGridControl_SelectionChanged);
            // versionsContextMenuStrip
            this.versionsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewVersionToolStripMenuItem,
            this.restoreVersionToolStripMenuItem,
            this.deleteVersionToolStripMenuItem,
            this.toolStripSeparator7,
            this.deleteAllVersionsToolStripMenuItem,
            this.deleteAllMinorToolStripMenuItem,
            this.publishToolStripSeparator,
            this.unpublishToolStripMenuItem});
            this.versionsContextMenuStrip.Name = "versionsContextMenuStrip";
            resources.ApplyResources(this.versionsContextMenuStrip, "versionsContextMenuStrip");
            this.versionsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.versionsContextMenuStrip_Opening);
            // viewVersionToolStripMenuItem
            resources.ApplyResources(this.viewVersionToolStripMenuItem, "viewVersionToolStripMenuItem");
            this.viewVersionToolStripMenuItem.Name = "viewVersionToolStripMenuItem";
            this.viewVersionToolStripMenuItem.Click += new System.EventHandler(this.viewVersionToolStripMenuItem_Click);
            // restoreVersionToolStripMenuItem
            this.restoreVersionToolStripMenuItem.Name = "restoreVersionToolStripMenuItem";
            resources.ApplyResources(this.restoreVersionToolStripMenuItem, "restoreVersionToolStripMenuItem");
            this.restoreVersionToolStripMenuItem.Click += new System.EventHandler(this.restoreVersionToolStripMenuItem_Click);
            // deleteVersionToolStripMenuItem
            this.deleteVersionToolStripMenuItem.Name = "deleteVersionToolStripMenuItem";
            resources.ApplyResources(this.deleteVersionToolStripMenuItem, "deleteVersionToolStripMenuItem");
            this.deleteVersionToolStripMenuItem.Click += new System.EventHandler(this.deleteVersionToolStripMenuItem_Click);
            // toolStripSeparator7
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // deleteAllVersionsToolStripMenuItem
            this.deleteAllVersionsToolStripMenuItem.Name = "deleteAllVersionsToolStripMenuItem";
            resources.ApplyResources(this.deleteAllVersionsToolStripMenuItem, "deleteAllVersionsToolStripMenuItem");
            this.deleteAllVersionsToolStripMenuItem.Click += new System.EventHandler(this.deleteAllVersionsToolStripMenuItem_Click);
            // deleteAllMinorToolStripMenuItem
            this.deleteAllMinorToolStripMenuItem.Name = "deleteAllMinorToolStripMenuItem";
            resources.ApplyResources(this.deleteAllMinorToolStripMenuItem, "deleteAllMinorToolStripMenuItem");
            this.deleteAllMinorToolStripMenuItem.Click += new System.EventHandler(this.deleteAllMinorToolStripMenuItem_Click);
            // publishToolStripSeparator
            this.publishToolStripSeparator.Name = "publishToolStripSeparator";
            resources.ApplyResources(this.publishToolStripSeparator, "publishToolStripSeparator");
            // unpublishToolStripMenuItem
            this.unpublishToolStripMenuItem.Name = "unpublishToolStripMenuItem";
            resources.ApplyResources(this.unpublishToolStripMenuItem, "unpublishToolStripMenuItem");
            this.unpublishToolStripMenuItem.Click += new System.EventHandler(this.unpublishToolStripMenuItem_Click);
            // bar3
            this.bar3.AntiAlias = true;
            this.bar3.CanDockBottom = false;
            this.bar3.CanDockDocument = true;
            this.bar3.CanDockLeft = false;
            this.bar3.CanDockRight = false;
            this.bar3.CanDockTab = false;
            this.bar3.CanDockTop = false;
            this.bar3.CanMove = false;
            this.bar3.CanReorderTabs = false;
            this.bar3.CanUndock = false;
            resources.ApplyResources(this.bar3, "bar3");
            this.bar3.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.viewVersionButtonItem,
            this.restoreVersionButtonItem});
            this.bar3.Name = "bar3";
            this.bar3.RoundCorners = false;
            this.bar3.Stretch = true;
            this.bar3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar3.TabStop = false;
            // labelItem2
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingLeft = 1;
            resources.ApplyResources(this.labelItem2, "labelItem2");
            // viewVersionButtonItem
            this.viewVersionButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.viewVersionButtonItem.Enabled = false;
            this.viewVersionButtonItem.Image = global::Lormezo.ContentControl.Properties.Resources.component_view;
            this.viewVersionButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.viewVersionButtonItem.Name = "viewVersionButtonItem";
            resources.ApplyResources(this.viewVersionButtonItem, "viewVersionButtonItem");
            this.viewVersionButtonItem.Click += new System.EventHandler(this.viewVersionToolStripMenuItem_Click);
            // restoreVersionButtonItem
            this.restoreVersionButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.restoreVersionButtonItem.Enabled = false;
            this.restoreVersionButtonItem.Image = global::Lormezo.ContentControl.Properties.Resources.component_replace;
            this.restoreVersionButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.restoreVersionButtonItem.Name = "restoreVersionButtonItem";
            resources.ApplyResources(this.restoreVersionButtonItem, "restoreVersionButtonItem");
            this.restoreVersionButtonItem.Click += new System.EventHandler(this.restoreVersionToolStripMenuItem_Click);
            // versionNotesTextBox
            resources.ApplyResources(this.versionNotesTextBox, "versionNotesTextBox");
            this.versionNotesTextBox.BackColor = System.Drawing.Color.White;
            this.versionNotesTextBox.Border.Class = "TextBoxBorder";
            this.versionNotesTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.versionNotesTextBox.ForeColor = System.Drawing.Color.Black;
            this.versionNotesTextBox.Name = "versionNotesTextBox";
            this.versionNotesTextBox.PreventEnterBeep = true;
            this.versionNotesTextBox.TextChanged += new System.EventHandler(this.versionNotesTextBox_TextChanged);
            // bar5
            this.bar5.AntiAlias = true;
            this.bar5.CanDockBottom = false;
            this.bar5.CanDockLeft = false;
            this.bar5.CanDockRight = false;
            this.bar5.CanDockTab = false;
            this.bar5.CanDockTop = false;
            this.bar5.CanMove = false;
            this.bar5.CanReorderTabs = false;
            this.bar5.CanUndock = false;
            resources.ApplyResources(this.bar5, "bar5");
            this.bar5.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3});
            this.bar5.Name = "bar5";
            this.bar5.Stretch = true;
            this.bar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar5.TabStop = false;
            // labelItem3
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingLeft = 1;
            this.labelItem3.PaddingTop = 3;
            resources.ApplyResources(this.labelItem3, "labelItem3");
            // versionsTabItem
            this.versionsTabItem.AttachedControl = this.superTabControlPanel6;
            this.versionsTabItem.GlobalItem = false;
            this.versionsTabItem.Name = "versionsTabItem";
            resources.ApplyResources(this.versionsTabItem, "versionsTabItem");
            // superTabControlPanel3
            this.superTabControlPanel3.Controls.Add(this.referencesDataGridView);
            this.superTabControlPanel3.Controls.Add(this.bar4);
            resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.TabItem = this.referencesTabItem;
            // referencesDataGridView
            this.referencesDataGridView.AllowDrop = true;
            this.referencesDataGridView.AllowUserToAddRows = false;
            this.referencesDataGridView.AllowUserToDeleteRows = false;
            this.referencesDataGridView.AllowUserToResizeColumns = false;
            this.referencesDataGridView.AllowUserToResizeRows = false;
            this.referencesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.referencesDataGridView.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referencesDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.referencesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.referencesDataGridView.ColumnHeadersVisible = false;
            this.referencesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewLabelXColumn1});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.referencesDataGridView.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.referencesDataGridView, "referencesDataGridView");
            this.referencesDataGridView.EnableHeadersVisualStyles = false;
            this.referencesDataGridView.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.referencesDataGridView.HighlightSelectedColumnHeaders = false;
            this.referencesDataGridView.MultiSelect = false;
            this.referencesDataGridView.Name = "referencesDataGridView";
            this.referencesDataGridView.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.referencesDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.referencesDataGridView.RowHeadersVisible = false;
            this.referencesDataGridView.RowTemplate.Height = 24;
            this.referencesDataGridView.SelectAllSignVisible = false;
            this.referencesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.referencesDataGridView.ShowCellErrors = false;
            this.referencesDataGridView.ShowCellToolTips = false;
            this.referencesDataGridView.ShowEditingIcon = false;
            this.referencesDataGridView.ShowRowErrors = false;
            this.referencesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseDown);
            this.referencesDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseMove);
            this.referencesDataGridView.SelectionChanged += new System.EventHandler(this.referencesDataGridView_SelectionChanged);
            this.referencesDataGridView.DragDrop += new System.Windows.Forms.DragEventHandler(this.referencesDataGridView_DragDrop);
            this.referencesDataGridView.DragEnter += new System.Windows.Forms.DragEventHandler(this.referencesDataGridView_DragEnter);
            this.referencesDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.referencesDataGridView_KeyUp);
            // dataGridViewLabelXColumn1
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewLabelXColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.dataGridViewLabelXColumn1, "dataGridViewLabelXColumn1");
            this.dataGridViewLabelXColumn1.Name = "dataGridViewLabelXColumn1";
            this.dataGridViewLabelXColumn1.PaddingBottom = 1;
            this.dataGridViewLabelXColumn1.PaddingLeft = 2;
            this.dataGridViewLabelXColumn1.PaddingRight = 2;
            this.dataGridViewLabelXColumn1.PaddingTop = 1;
            this.dataGridViewLabelXColumn1.ReadOnly = true;
            // bar4
            this.bar4.AntiAlias = true;
            this.bar4.CanDockBottom = false;
            this.bar4.CanDockLeft = false;
            this.bar4.CanDockRight = false;
            this.bar4.CanDockTab = false;
            this.bar4.CanDockTop = false;
            this.bar4.CanReorderTabs = false;
            this.bar4.CanUndock = false;
            resources.ApplyResources(this.bar4, "bar4");
            this.bar4.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.bar4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addNewReferenceButtonItem,
            this.addReferenceButtonItem,
            this.removeReferenceButtonItem});
            this.bar4.Name = "bar4";
            this.bar4.RoundCorners = false;
            this.bar4.Stretch = true;
            this.bar4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar4.TabStop = false;
            // addNewReferenceButtonItem
            this.addNewReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addNewReferenceButtonItem.Image = global::Lormezo.ContentControl.Properties.Resources.star_yellow;
            this.addNewReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.addNewReferenceButtonItem.Name = "addNewReferenceButtonItem";
            resources.ApplyResources(this.addNewReferenceButtonItem, "addNewReferenceButtonItem");
            this.addNewReferenceButtonItem.Visible = false;
            this.addNewReferenceButtonItem.Click += new System.EventHandler(this.addNewReferenceButtonItem_Activate);
            // addReferenceButtonItem
            this.addReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addReferenceButtonItem.Image = global::Lormezo.ContentControl.Properties.Resources.add2;
            this.addReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.addReferenceButtonItem.Name = "addReferenceButtonItem";
            resources.ApplyResources(this.addReferenceButtonItem, "addReferenceButtonItem");
            this.addReferenceButtonItem.Click += new System.EventHandler(this.addReferenceButton_Click);
            // removeReferenceButtonItem
            this.removeReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.removeReferenceButtonItem.Image = global::Lormezo.ContentControl.Properties.Resources.delete22;
            this.removeReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.removeReferenceButtonItem.Name = "removeReferenceButtonItem";
            resources.ApplyResources(this.removeReferenceButtonItem, "removeReferenceButtonItem");
            this.removeReferenceButtonItem.Click += new System.EventHandler(this.deleteSourceButton_Click);
            // referencesTabItem
            this.referencesTabItem.AttachedControl = this.superTabControlPanel3;
            this.referencesTabItem.GlobalItem = false;
            this.referencesTabItem.Name = "referencesTabItem";
            resources.ApplyResources(this.referencesTabItem, "referencesTabItem");
            // superTabControlPanel5
            resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
            this.superTabControlPanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.superTabControlPanel5.Controls.Add(this.propertiesTableLayoutPanel);
            this.superTabControlPanel5.Name = "superTabControlPanel5";
            this.superTabControlPanel5.TabItem = this.propertiesSuperTabItem;
            // propertiesTableLayoutPanel
            resources.ApplyResources(this.propertiesTableLayoutPanel, "propertiesTableLayoutPanel");
            this.propertiesTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.propertiesTableLayoutPanel.Controls.Add(this.hyphenationCheckBox, 0, 8);
            this.propertiesTableLayoutPanel.Controls.Add(this.notesTextBox, 2, 1);
            this.propertiesTableLayoutPanel.Controls.Add(this.label10, 2, 0);
            this.propertiesTableLayoutPanel.Controls.Add(this.createUserLabel, 1, 1);
            this.propertiesTableLayoutPanel.Controls.Add(this.modifyUserLabel, 1, 4);
            this.propertiesTableLayoutPanel.Controls.Add(this.label5, 0, 4);
            this.propertiesTableLayoutPanel.Controls.Add(this.label3, 0, 1);
            this.propertiesTableLayoutPanel.Controls.Add(this.createDateLabel, 1, 0);
            this.propertiesTableLayoutPanel.Controls.Add(this.label9, 0, 2);
            this.propertiesTableLayoutPanel.Controls.Add(this.label8, 0, 0);
            this.propertiesTableLayoutPanel.Controls.Add(this.modifyDateLabel, 1, 2);
            this.propertiesTableLayoutPanel.Controls.Add(this.spellAsTouTypeCheckBox, 0, 7);
            this.propertiesTableLayoutPanel.Controls.Add(this.label1, 0, 5);
            this.propertiesTableLayoutPanel.Controls.Add(this.markColorComboBoxEx, 1, 5);
            this.propertiesTableLayoutPanel.Controls.Add(this.label2, 0, 6);
            this.propertiesTableLayoutPanel.Controls.Add(this.idTextBox, 1, 6);
            this.propertiesTableLayoutPanel.Name = "propertiesTableLayoutPanel";
            // hyphenationCheckBox
            this.hyphenationCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.hyphenationCheckBox, "hyphenationCheckBox");
            this.propertiesTableLayoutPanel.SetColumnSpan(this.hyphenationCheckBox, 2);
            this.hyphenationCheckBox.Name = "hyphenationCheckBox";
            this.hyphenationCheckBox.CheckedChanged += new System.EventHandler(this.hyphenationCheckBox_CheckedChanged);
            // notesTextBox
            this.notesTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.notesTextBox, "notesTextBox");
            this.notesTextBox.Border.Class = "TextBoxBorder";
            this.notesTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.notesTextBox.ForeColor = System.Drawing.Color.Black;
            this.notesTextBox.Name = "notesTextBox";
            this.propertiesTableLayoutPanel.SetRowSpan(this.notesTextBox, 8);
            this.notesTextBox.TextChanged += new System.EventHandler(this.notesTextBox_TextChanged);
            // label10
            this.label10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // createUserLabel
            this.createUserLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.createUserLabel, "createUserLabel");
            this.createUserLabel.Name = "createUserLabel";
            // modifyUserLabel
            this.modifyUserLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.modifyUserLabel, "modifyUserLabel");
            this.modifyUserLabel.Name = "modifyUserLabel";
            // label5
            this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // label3
            this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // createDateLabel
            this.createDateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.createDateLabel, "createDateLabel");
            this.createDateLabel.Name = "createDateLabel";
            // label9
            this.label9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // label8
            this.label8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // modifyDateLabel
            this.modifyDateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.modifyDateLabel, "modifyDateLabel");
            this.modifyDateLabel.Name = "modifyDateLabel";
            // spellAsTouTypeCheckBox
            this.spellAsTouTypeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.spellAsTouTypeCheckBox, "spellAsTouTypeCheckBox");
            this.propertiesTableLayoutPanel.SetColumnSpan(this.spellAsTouTypeCheckBox, 2);
            this.spellAsTouTypeCheckBox.Name = "spellAsTouTypeCheckBox";
            this.spellAsTouTypeCheckBox.CheckedChanged += new System.EventHandler(this.spellAsTouTypeCheckBox_CheckedChanged);
            // label1
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // markColorComboBoxEx
            this.markColorComboBoxEx.DisplayMember = "Text";
            this.markColorComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.markColorComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.markColorComboBoxEx.FormattingEnabled = true;
            resources.ApplyResources(this.markColorComboBoxEx, "markColorComboBoxEx");
            this.markColorComboBoxEx.Items.AddRange(new object[] {
            this.categoryNoneComboItem,
            this.categoryRedComboItem,
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.markColorComboBoxEx.Name = "markColorComboBoxEx";
            this.markColorComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.markColorComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.markColorComboBoxEx_SelectedIndexChanged);
            // categoryNoneComboItem
            resources.ApplyResources(this.categoryNoneComboItem, "categoryNoneComboItem");
            // categoryRedComboItem
            resources.ApplyResources(this.categoryRedComboItem, "categoryRedComboItem");
            // comboItem1
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // comboItem2
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // comboItem3
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // comboItem4
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // comboItem5
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // label2
            this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // idTextBox
            this.idTextBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.idTextBox, "idTextBox");
            this.idTextBox.Border.Class = "TextBoxBorder";
            this.idTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.idTextBox.ForeColor = System.Drawing.Color.Black;
            this.idTextBox.Name = "idTextBox";
            this.idTextBox.ReadOnly = true;
            // propertiesSuperTabItem
            this.propertiesSuperTabItem.AttachedControl = this.superTabControlPanel5;
            this.propertiesSuperTabItem.GlobalItem = false;
            this.propertiesSuperTabItem.Name = "propertiesSuperTabItem";
            resources.ApplyResources(this.propertiesSuperTabItem, "propertiesSuperTabItem");
            // superTabControlPanel4
            this.superTabControlPanel4.Controls.Add(this.editTagsGrid);
            resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.TabItem = this.tagsSuperTabItem;
            // editTagsGrid
            resources.ApplyResources(this.editTagsGrid, "editTagsGrid");
            this.editTagsGrid.Name = "editTagsGrid";
            this.editTagsGrid.ProjectController = null;
            this.editTagsGrid.TagContainer = null;
            this.editTagsGrid.TagsChanged += new System.EventHandler(this.editTagsGrid_TagsChanged);
            // tagsSuperTabItem
            this.tagsSuperTabItem.AttachedControl = this.superTabControlPanel4;
            this.tagsSuperTabItem.GlobalItem = false;
            this.tagsSuperTabItem.Name = "tagsSuperTabItem";
            resources.ApplyResources(this.tagsSuperTabItem, "tagsSuperTabItem");
            // superTabControlPanel2
            this.superTabControlPanel2.Controls.Add(this.editFilesGrid);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.attachmentsTabItem;
            // editFilesGrid
            resources.ApplyResources(this.editFilesGrid, "editFilesGrid");
            this.editFilesGrid.FileContainer = null;
            this.editFilesGrid.Name = "editFilesGrid";
            this.editFilesGrid.ProjectController = null;
            this.editFilesGrid.FilesChanged += new System.EventHandler(this.editFilesGrid_FilesChanged);
            // attachmentsTabItem
            this.attachmentsTabItem.AttachedControl = this.superTabControlPanel2;
            this.attachmentsTabItem.GlobalItem = false;
            this.attachmentsTabItem.Name = "attachmentsTabItem";
            resources.ApplyResources(this.attachmentsTabItem, "attachmentsTabItem");
            // editExpandableSplitter
            this.editExpandableSplitter.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.editExpandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
            this.editExpandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editExpandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            resources.ApplyResources(this.editExpandableSplitter, "editExpandableSplitter");
            this.editExpandableSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.editExpandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editExpandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.editExpandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.editExpandableSplitter.ForeColor = System.Drawing.Color.Black;
            this.editExpandableSplitter.GripDarkColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.editExpandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.editExpandableSplitter.GripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.editExpandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.editExpandableSplitter.HotBackColor = System.Drawing.Color.FromArgb(252, 151, 61);
            this.editExpandableSplitter.HotBackColor2 = System.Drawing.Color.FromArgb(255, 184, 94);
            this.editExpandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.editExpandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.editExpandableSplitter.HotExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.editExpandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editExpandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.editExpandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.editExpandableSplitter.HotGripDarkColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.editExpandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editExpandableSplitter.HotGripLightColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.editExpandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.editExpandableSplitter.Name = "editExpandableSplitter";
            this.editExpandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
            this.editExpandableSplitter.TabStop = false;
            // articleChangedWarningBox
            this.articleChangedWarningBox.BackColor = System.Drawing.Color.FromArgb(255, 230, 159);
            resources.ApplyResources(this.articleChangedWarningBox, "articleChangedWarningBox");
            this.articleChangedWarningBox.CloseButtonVisible = false;
            this.articleChangedWarningBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
            this.articleChangedWarningBox.ForeColor = System.Drawing.Color.Black;
            this.articleChangedWarningBox.Name = "articleChangedWarningBox";
            this.articleChangedWarningBox.OptionsClick += new System.EventHandler(this.articleChangedWarningBox_OptionsClick);
            // articleVersionWarningBox
            this.articleVersionWarningBox.BackColor = System.Drawing.Color.FromArgb(255, 230, 159);
            resources.ApplyResources(this.articleVersionWarningBox, "articleVersionWarningBox");
            this.articleVersionWarningBox.CloseButtonVisible = false;
            this.articleVersionWarningBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
            this.articleVersionWarningBox.ForeColor = System.Drawing.Color.Black;
            this.articleVersionWarningBox.Name = "articleVersionWarningBox";
            this.articleVersionWarningBox.OptionsButtonVisible = false;
            // articleDraftWarningBox
            this.articleDraftWarningBox.BackColor = System.Drawing.Color.FromArgb(255, 230, 159);
            resources.ApplyResources(this.articleDraftWarningBox, "articleDraftWarningBox");
            this.articleDraftWarningBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
            this.articleDraftWarningBox.ForeColor = System.Drawing.Color.Black;
            this.articleDraftWarningBox.Name = "articleDraftWarningBox";
            this.articleDraftWarningBox.CloseClick += new System.EventHandler(this.articleDraftWarningBox_CloseClick);
            this.articleDraftWarningBox.OptionsClick += new System.EventHandler(this.articleDraftWarningBox_OptionsClick);
            this.articleDraftWarningBox.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.articleDraftWarningBox_MarkupLinkClick);
            // connectionWarningBox
            this.connectionWarningBox.BackColor = System.Drawing.Color.FromArgb(255, 230, 159);
            this.connectionWarningBox.CloseButtonVisible = false;
            this.connectionWarningBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
            resources.ApplyResources(this.connectionWarningBox, "connectionWarningBox");
            this.connectionWarningBox.ForeColor = System.Drawing.Color.Black;
            this.connectionWarningBox.Name = "connectionWarningBox";
            this.connectionWarningBox.OptionsButtonVisible = false;
            // ArticleView
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.EditorPanel);
            this.Controls.Add(this.expandableSplitter);
            this.Controls.Add(this.editExpandableSplitter);
            this.Controls.Add(this.contextPanel);
            this.Controls.Add(this.editSuperTabControl);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.articleChangedWarningBox);
            this.Controls.Add(this.articleVersionWarningBox);
            this.Controls.Add(this.connectionWarningBox);
            this.Controls.Add(this.articleDraftWarningBox);
            this.Name = "ArticleView";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.TermBrowser_Resize);
            this.contextPanel.ResumeLayout(false);
            this.titleContextMenuStrip.ResumeLayout(false);
            this.imageContextMenuStrip.ResumeLayout(false);
            this.linkContextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.fileContextMenuStrip.ResumeLayout(false);
            this.editHomePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).EndInit();
            this.editSuperTabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.childrenDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parentsDataGridView)).EndInit();
            this.superTabControlPanel6.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.versionsContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar5)).EndInit();
            this.superTabControlPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.referencesDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar4)).EndInit();
            this.superTabControlPanel5.ResumeLayout(false);
            this.superTabControlPanel5.PerformLayout();
            this.propertiesTableLayoutPanel.ResumeLayout(false);
            this.propertiesTableLayoutPanel.PerformLayout();
            this.superTabControlPanel4.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}

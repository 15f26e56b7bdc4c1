namespace Lormezo.References
{
  partial class ReferenceDetailsView
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferenceDetailsView));
      this.contextItemPanel = new DevComponents.DotNetBar.ItemPanel();
      this.expandableSplitter = new DevComponents.DotNetBar.ExpandableSplitter();
      this.editSuperTabControl = new DevComponents.DotNetBar.SuperTabControl();
      this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.editFilesGrid = new Lormezo.CommonControls.Controls.EditFilesGrid();
      this.attachmentsTabItem = new DevComponents.DotNetBar.SuperTabItem();
      this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.editTagsGrid = new Lormezo.CommonControls.Controls.EditTagsGrid();
      this.tagsSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
      this.superTabControlPanel5 = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.propertiesTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.createUserLabel = new DevComponents.DotNetBar.LabelX();
      this.modifyUserLabel = new DevComponents.DotNetBar.LabelX();
      this.label5 = new DevComponents.DotNetBar.LabelX();
      this.label3 = new DevComponents.DotNetBar.LabelX();
      this.createDateLabel = new DevComponents.DotNetBar.LabelX();
      this.label9 = new DevComponents.DotNetBar.LabelX();
      this.label8 = new DevComponents.DotNetBar.LabelX();
      this.modifyDateLabel = new DevComponents.DotNetBar.LabelX();
      this.label2 = new DevComponents.DotNetBar.LabelX();
      this.idTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.propertiesSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
      this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
      this.addChildButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.removeChildButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
      this.addParentButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.removeParentButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.outlineTabItem = new DevComponents.DotNetBar.SuperTabItem();
      this.addNewReferenceButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.addReferenceButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.removeReferenceButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.editFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.typeFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label21 = new DevComponents.DotNetBar.LabelX();
      this.typeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.authorPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label1 = new DevComponents.DotNetBar.LabelX();
      this.authorTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.titlePanel = new System.Windows.Forms.FlowLayoutPanel();
      this.titleLabel = new DevComponents.DotNetBar.LabelX();
      this.webTitleButton = new DevComponents.DotNetBar.ButtonX();
      this.loadTitleButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.titleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.secondaryTitlePanel = new System.Windows.Forms.FlowLayoutPanel();
      this.secondaryTitleLabel = new DevComponents.DotNetBar.LabelX();
      this.secondaryTitletextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.publisherPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label7 = new DevComponents.DotNetBar.LabelX();
      this.publisherTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.cityPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label11 = new DevComponents.DotNetBar.LabelX();
      this.cityTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.yearPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label4 = new DevComponents.DotNetBar.LabelX();
      this.yearIntegerInput = new DevComponents.Editors.IntegerInput();
      this.volumePanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label12 = new DevComponents.DotNetBar.LabelX();
      this.volumeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.pagesPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label13 = new DevComponents.DotNetBar.LabelX();
      this.pagesTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.sectionPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.sectionLabel = new DevComponents.DotNetBar.LabelX();
      this.sectionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.editionPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label14 = new DevComponents.DotNetBar.LabelX();
      this.editionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.isbnPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.isbnLabel = new DevComponents.DotNetBar.LabelX();
      this.isbnTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.downloadDetailsByIsbnButton = new DevComponents.DotNetBar.ButtonX();
      this.urlPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label15 = new DevComponents.DotNetBar.LabelX();
      this.urlTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.accessDatePanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label16 = new DevComponents.DotNetBar.LabelX();
      this.accessDateTimeInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
      this.numberPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.numberLabel = new DevComponents.DotNetBar.LabelX();
      this.numberTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.abstractFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label22 = new DevComponents.DotNetBar.LabelX();
      this.abstractTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.datePanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label17 = new DevComponents.DotNetBar.LabelX();
      this.dateTimeInput = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
      this.notesPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label18 = new DevComponents.DotNetBar.LabelX();
      this.referenceNotesTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.custom1Panel = new System.Windows.Forms.FlowLayoutPanel();
      this.label19 = new DevComponents.DotNetBar.LabelX();
      this.custom1TextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.custom2Panel = new System.Windows.Forms.FlowLayoutPanel();
      this.label20 = new DevComponents.DotNetBar.LabelX();
      this.custom2TextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.tagFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.label23 = new DevComponents.DotNetBar.LabelX();
      this.tagTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.coverFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.coverButton = new DevComponents.DotNetBar.ButtonX();
      this.addCoverFromFileButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.pasteCoverButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.downloadCoverButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.webScreenshotButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.deleteCoverButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.coverPanelEx = new DevComponents.DotNetBar.PanelEx();
      this.coverPictureBox = new System.Windows.Forms.PictureBox();
      this.editPanel = new System.Windows.Forms.Panel();
      this.contentPanel = new System.Windows.Forms.Panel();
      this.detailsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.coverImage = new DevComponents.DotNetBar.Controls.ReflectionImage();
      this.textControl = new TXTextControl.TextControl();
      this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).BeginInit();
      this.editSuperTabControl.SuspendLayout();
      this.superTabControlPanel2.SuspendLayout();
      this.superTabControlPanel4.SuspendLayout();
      this.superTabControlPanel5.SuspendLayout();
      this.propertiesTableLayoutPanel.SuspendLayout();
      this.editFlowLayoutPanel.SuspendLayout();
      this.typeFlowLayoutPanel.SuspendLayout();
      this.authorPanel.SuspendLayout();
      this.titlePanel.SuspendLayout();
      this.secondaryTitlePanel.SuspendLayout();
      this.publisherPanel.SuspendLayout();
      this.cityPanel.SuspendLayout();
      this.yearPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.yearIntegerInput)).BeginInit();
      this.volumePanel.SuspendLayout();
      this.pagesPanel.SuspendLayout();
      this.sectionPanel.SuspendLayout();
      this.editionPanel.SuspendLayout();
      this.isbnPanel.SuspendLayout();
      this.urlPanel.SuspendLayout();
      this.accessDatePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.accessDateTimeInput)).BeginInit();
      this.numberPanel.SuspendLayout();
      this.abstractFlowLayoutPanel.SuspendLayout();
      this.datePanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput)).BeginInit();
      this.notesPanel.SuspendLayout();
      this.custom1Panel.SuspendLayout();
      this.custom2Panel.SuspendLayout();
      this.tagFlowLayoutPanel.SuspendLayout();
      this.coverFlowLayoutPanel.SuspendLayout();
      this.coverPanelEx.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).BeginInit();
      this.editPanel.SuspendLayout();
      this.contentPanel.SuspendLayout();
      this.detailsTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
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
      // expandableSplitter
      // 
      this.expandableSplitter.BackColor2 = System.Drawing.Color.FromArgb(101, 147, 207);
      this.expandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.expandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      resources.ApplyResources(this.expandableSplitter, "expandableSplitter");
      this.expandableSplitter.Expandable = false;
      this.expandableSplitter.ExpandFillColor = System.Drawing.Color.FromArgb(101, 147, 207);
      this.expandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.expandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.expandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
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
      this.expandableSplitter.Name = "expandableSplitter";
      this.expandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Office2007;
      this.expandableSplitter.TabStop = false;
      this.expandableSplitter.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.expandableSplitter_SplitterMoved);
      // 
      // editSuperTabControl
      // 
      this.editSuperTabControl.ControlBox.CloseBox.Name = "";
      this.editSuperTabControl.ControlBox.MenuBox.Name = "";
      this.editSuperTabControl.ControlBox.Name = "";
      this.editSuperTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.editSuperTabControl.ControlBox.MenuBox,
            this.editSuperTabControl.ControlBox.CloseBox});
      this.editSuperTabControl.ControlBox.Visible = false;
      this.editSuperTabControl.Controls.Add(this.superTabControlPanel2);
      this.editSuperTabControl.Controls.Add(this.superTabControlPanel4);
      this.editSuperTabControl.Controls.Add(this.superTabControlPanel5);
      resources.ApplyResources(this.editSuperTabControl, "editSuperTabControl");
      this.editSuperTabControl.Name = "editSuperTabControl";
      this.editSuperTabControl.ReorderTabsEnabled = true;
      this.editSuperTabControl.SelectedTabIndex = 0;
      this.editSuperTabControl.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
      this.editSuperTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.attachmentsTabItem,
            this.tagsSuperTabItem,
            this.propertiesSuperTabItem});
      this.editSuperTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
      this.editSuperTabControl.TabVerticalSpacing = 10;
      // 
      // superTabControlPanel2
      // 
      this.superTabControlPanel2.Controls.Add(this.editFilesGrid);
      resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
      this.superTabControlPanel2.Name = "superTabControlPanel2";
      this.superTabControlPanel2.TabItem = this.attachmentsTabItem;
      // 
      // editFilesGrid
      // 
      resources.ApplyResources(this.editFilesGrid, "editFilesGrid");
      this.editFilesGrid.FileContainer = null;
      this.editFilesGrid.Name = "editFilesGrid";
      this.editFilesGrid.ProjectController = null;
      this.editFilesGrid.FilesChanged += new System.EventHandler(this.editFilesGrid_FilesChanged);
      // 
      // attachmentsTabItem
      // 
      this.attachmentsTabItem.AttachedControl = this.superTabControlPanel2;
      this.attachmentsTabItem.GlobalItem = false;
      this.attachmentsTabItem.Name = "attachmentsTabItem";
      resources.ApplyResources(this.attachmentsTabItem, "attachmentsTabItem");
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
      // superTabControlPanel5
      // 
      this.superTabControlPanel5.Controls.Add(this.propertiesTableLayoutPanel);
      resources.ApplyResources(this.superTabControlPanel5, "superTabControlPanel5");
      this.superTabControlPanel5.Name = "superTabControlPanel5";
      this.superTabControlPanel5.TabItem = this.propertiesSuperTabItem;
      // 
      // propertiesTableLayoutPanel
      // 
      this.propertiesTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.propertiesTableLayoutPanel, "propertiesTableLayoutPanel");
      this.propertiesTableLayoutPanel.Controls.Add(this.createUserLabel, 1, 1);
      this.propertiesTableLayoutPanel.Controls.Add(this.modifyUserLabel, 1, 4);
      this.propertiesTableLayoutPanel.Controls.Add(this.label5, 0, 4);
      this.propertiesTableLayoutPanel.Controls.Add(this.label3, 0, 1);
      this.propertiesTableLayoutPanel.Controls.Add(this.createDateLabel, 1, 0);
      this.propertiesTableLayoutPanel.Controls.Add(this.label9, 0, 2);
      this.propertiesTableLayoutPanel.Controls.Add(this.label8, 0, 0);
      this.propertiesTableLayoutPanel.Controls.Add(this.modifyDateLabel, 1, 2);
      this.propertiesTableLayoutPanel.Controls.Add(this.label2, 0, 5);
      this.propertiesTableLayoutPanel.Controls.Add(this.idTextBox, 1, 5);
      this.propertiesTableLayoutPanel.Name = "propertiesTableLayoutPanel";
      // 
      // createUserLabel
      // 
      resources.ApplyResources(this.createUserLabel, "createUserLabel");
      this.createUserLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.createUserLabel.Name = "createUserLabel";
      // 
      // modifyUserLabel
      // 
      resources.ApplyResources(this.modifyUserLabel, "modifyUserLabel");
      this.modifyUserLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.modifyUserLabel.Name = "modifyUserLabel";
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label5.Name = "label5";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label3.Name = "label3";
      // 
      // createDateLabel
      // 
      resources.ApplyResources(this.createDateLabel, "createDateLabel");
      this.createDateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.createDateLabel.Name = "createDateLabel";
      // 
      // label9
      // 
      resources.ApplyResources(this.label9, "label9");
      this.label9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label9.Name = "label9";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label8.Name = "label8";
      // 
      // modifyDateLabel
      // 
      resources.ApplyResources(this.modifyDateLabel, "modifyDateLabel");
      this.modifyDateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.modifyDateLabel.Name = "modifyDateLabel";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label2.Name = "label2";
      // 
      // idTextBox
      // 
      this.idTextBox.Border.Class = "TextBoxBorder";
      this.idTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.idTextBox, "idTextBox");
      this.idTextBox.Name = "idTextBox";
      this.idTextBox.ReadOnly = true;
      // 
      // propertiesSuperTabItem
      // 
      this.propertiesSuperTabItem.AttachedControl = this.superTabControlPanel5;
      this.propertiesSuperTabItem.GlobalItem = false;
      this.propertiesSuperTabItem.Name = "propertiesSuperTabItem";
      resources.ApplyResources(this.propertiesSuperTabItem, "propertiesSuperTabItem");
      // 
      // labelItem4
      // 
      this.labelItem4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelItem4.Name = "labelItem4";
      this.labelItem4.PaddingLeft = 3;
      this.labelItem4.Stretch = true;
      resources.ApplyResources(this.labelItem4, "labelItem4");
      // 
      // addChildButtonItem
      // 
      this.addChildButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.addChildButtonItem.Image = global::Lormezo.References.Properties.Resources.add2;
      this.addChildButtonItem.Name = "addChildButtonItem";
      resources.ApplyResources(this.addChildButtonItem, "addChildButtonItem");
      // 
      // removeChildButtonItem
      // 
      this.removeChildButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.removeChildButtonItem.Image = global::Lormezo.References.Properties.Resources.delete22;
      this.removeChildButtonItem.Name = "removeChildButtonItem";
      resources.ApplyResources(this.removeChildButtonItem, "removeChildButtonItem");
      // 
      // labelItem1
      // 
      this.labelItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelItem1.Name = "labelItem1";
      this.labelItem1.PaddingLeft = 3;
      this.labelItem1.Stretch = true;
      resources.ApplyResources(this.labelItem1, "labelItem1");
      // 
      // addParentButtonItem
      // 
      this.addParentButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.addParentButtonItem.Image = global::Lormezo.References.Properties.Resources.add2;
      this.addParentButtonItem.Name = "addParentButtonItem";
      resources.ApplyResources(this.addParentButtonItem, "addParentButtonItem");
      // 
      // removeParentButtonItem
      // 
      this.removeParentButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.removeParentButtonItem.Image = global::Lormezo.References.Properties.Resources.delete22;
      this.removeParentButtonItem.Name = "removeParentButtonItem";
      resources.ApplyResources(this.removeParentButtonItem, "removeParentButtonItem");
      // 
      // outlineTabItem
      // 
      this.outlineTabItem.GlobalItem = false;
      this.outlineTabItem.Name = "outlineTabItem";
      resources.ApplyResources(this.outlineTabItem, "outlineTabItem");
      // 
      // addNewReferenceButtonItem
      // 
      this.addNewReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.addNewReferenceButtonItem.Image = global::Lormezo.References.Properties.Resources.star_yellow;
      this.addNewReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.addNewReferenceButtonItem.Name = "addNewReferenceButtonItem";
      resources.ApplyResources(this.addNewReferenceButtonItem, "addNewReferenceButtonItem");
      // 
      // addReferenceButtonItem
      // 
      this.addReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.addReferenceButtonItem.Image = global::Lormezo.References.Properties.Resources.add2;
      this.addReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.addReferenceButtonItem.Name = "addReferenceButtonItem";
      resources.ApplyResources(this.addReferenceButtonItem, "addReferenceButtonItem");
      // 
      // removeReferenceButtonItem
      // 
      this.removeReferenceButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.removeReferenceButtonItem.Image = global::Lormezo.References.Properties.Resources.delete22;
      this.removeReferenceButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.removeReferenceButtonItem.Name = "removeReferenceButtonItem";
      resources.ApplyResources(this.removeReferenceButtonItem, "removeReferenceButtonItem");
      // 
      // editFlowLayoutPanel
      // 
      resources.ApplyResources(this.editFlowLayoutPanel, "editFlowLayoutPanel");
      this.editFlowLayoutPanel.Controls.Add(this.typeFlowLayoutPanel);
      this.editFlowLayoutPanel.Controls.Add(this.authorPanel);
      this.editFlowLayoutPanel.Controls.Add(this.titlePanel);
      this.editFlowLayoutPanel.Controls.Add(this.secondaryTitlePanel);
      this.editFlowLayoutPanel.Controls.Add(this.publisherPanel);
      this.editFlowLayoutPanel.Controls.Add(this.cityPanel);
      this.editFlowLayoutPanel.Controls.Add(this.yearPanel);
      this.editFlowLayoutPanel.Controls.Add(this.volumePanel);
      this.editFlowLayoutPanel.Controls.Add(this.pagesPanel);
      this.editFlowLayoutPanel.Controls.Add(this.sectionPanel);
      this.editFlowLayoutPanel.Controls.Add(this.editionPanel);
      this.editFlowLayoutPanel.Controls.Add(this.isbnPanel);
      this.editFlowLayoutPanel.Controls.Add(this.urlPanel);
      this.editFlowLayoutPanel.Controls.Add(this.accessDatePanel);
      this.editFlowLayoutPanel.Controls.Add(this.numberPanel);
      this.editFlowLayoutPanel.Controls.Add(this.abstractFlowLayoutPanel);
      this.editFlowLayoutPanel.Controls.Add(this.datePanel);
      this.editFlowLayoutPanel.Controls.Add(this.notesPanel);
      this.editFlowLayoutPanel.Controls.Add(this.custom1Panel);
      this.editFlowLayoutPanel.Controls.Add(this.custom2Panel);
      this.editFlowLayoutPanel.Controls.Add(this.tagFlowLayoutPanel);
      this.editFlowLayoutPanel.Controls.Add(this.coverFlowLayoutPanel);
      this.editFlowLayoutPanel.Name = "editFlowLayoutPanel";
      // 
      // typeFlowLayoutPanel
      // 
      resources.ApplyResources(this.typeFlowLayoutPanel, "typeFlowLayoutPanel");
      this.typeFlowLayoutPanel.Controls.Add(this.label21);
      this.typeFlowLayoutPanel.Controls.Add(this.typeComboBox);
      this.typeFlowLayoutPanel.Name = "typeFlowLayoutPanel";
      // 
      // label21
      // 
      resources.ApplyResources(this.label21, "label21");
      this.label21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label21.Name = "label21";
      // 
      // typeComboBox
      // 
      resources.ApplyResources(this.typeComboBox, "typeComboBox");
      this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.typeComboBox.FormattingEnabled = true;
      this.typeComboBox.Name = "typeComboBox";
      this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.typeComboBox_SelectedIndexChanged);
      // 
      // authorPanel
      // 
      resources.ApplyResources(this.authorPanel, "authorPanel");
      this.authorPanel.Controls.Add(this.label1);
      this.authorPanel.Controls.Add(this.authorTextBox);
      this.authorPanel.Name = "authorPanel";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label1.Name = "label1";
      // 
      // authorTextBox
      // 
      this.authorTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.authorTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.authorTextBox.Border.Class = "TextBoxBorder";
      this.authorTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.authorTextBox, "authorTextBox");
      this.authorTextBox.Name = "authorTextBox";
      this.authorTextBox.TextChanged += new System.EventHandler(this.tagUpdaterChanged);
      // 
      // titlePanel
      // 
      resources.ApplyResources(this.titlePanel, "titlePanel");
      this.titlePanel.Controls.Add(this.titleLabel);
      this.titlePanel.Controls.Add(this.webTitleButton);
      this.titlePanel.Controls.Add(this.titleTextBox);
      this.titlePanel.Name = "titlePanel";
      // 
      // titleLabel
      // 
      this.titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.titleLabel, "titleLabel");
      this.titleLabel.Name = "titleLabel";
      // 
      // webTitleButton
      // 
      this.webTitleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.webTitleButton.AutoExpandOnClick = true;
      this.webTitleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.webTitleButton, "webTitleButton");
      this.webTitleButton.Name = "webTitleButton";
      this.webTitleButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.webTitleButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.loadTitleButtonItem});
      this.webTitleButton.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
      this.webTitleButton.PopupOpen += new System.EventHandler(this.webTitleButton_PopupOpen);
      // 
      // loadTitleButtonItem
      // 
      this.loadTitleButtonItem.Name = "loadTitleButtonItem";
      resources.ApplyResources(this.loadTitleButtonItem, "loadTitleButtonItem");
      this.loadTitleButtonItem.Click += new System.EventHandler(this.loadTitleButtonItem_Click);
      // 
      // titleTextBox
      // 
      this.titleTextBox.Border.Class = "TextBoxBorder";
      this.titleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.titleTextBox, "titleTextBox");
      this.titleTextBox.Name = "titleTextBox";
      this.titleTextBox.PreventEnterBeep = true;
      this.titleTextBox.TextChanged += new System.EventHandler(this.tagUpdaterChanged);
      // 
      // secondaryTitlePanel
      // 
      resources.ApplyResources(this.secondaryTitlePanel, "secondaryTitlePanel");
      this.secondaryTitlePanel.Controls.Add(this.secondaryTitleLabel);
      this.secondaryTitlePanel.Controls.Add(this.secondaryTitletextBox);
      this.secondaryTitlePanel.Name = "secondaryTitlePanel";
      // 
      // secondaryTitleLabel
      // 
      this.secondaryTitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.secondaryTitleLabel, "secondaryTitleLabel");
      this.secondaryTitleLabel.Name = "secondaryTitleLabel";
      // 
      // secondaryTitletextBox
      // 
      this.secondaryTitletextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.secondaryTitletextBox.Border.Class = "TextBoxBorder";
      this.secondaryTitletextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.secondaryTitletextBox, "secondaryTitletextBox");
      this.secondaryTitletextBox.Name = "secondaryTitletextBox";
      this.secondaryTitletextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // publisherPanel
      // 
      resources.ApplyResources(this.publisherPanel, "publisherPanel");
      this.publisherPanel.Controls.Add(this.label7);
      this.publisherPanel.Controls.Add(this.publisherTextBox);
      this.publisherPanel.Name = "publisherPanel";
      // 
      // label7
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label7.Name = "label7";
      // 
      // publisherTextBox
      // 
      this.publisherTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.publisherTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.publisherTextBox.Border.Class = "TextBoxBorder";
      this.publisherTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.publisherTextBox, "publisherTextBox");
      this.publisherTextBox.Name = "publisherTextBox";
      this.publisherTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // cityPanel
      // 
      resources.ApplyResources(this.cityPanel, "cityPanel");
      this.cityPanel.Controls.Add(this.label11);
      this.cityPanel.Controls.Add(this.cityTextBox);
      this.cityPanel.Name = "cityPanel";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label11.Name = "label11";
      // 
      // cityTextBox
      // 
      this.cityTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.cityTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.cityTextBox.Border.Class = "TextBoxBorder";
      this.cityTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.cityTextBox, "cityTextBox");
      this.cityTextBox.Name = "cityTextBox";
      this.cityTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // yearPanel
      // 
      resources.ApplyResources(this.yearPanel, "yearPanel");
      this.yearPanel.Controls.Add(this.label4);
      this.yearPanel.Controls.Add(this.yearIntegerInput);
      this.yearPanel.Name = "yearPanel";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label4.Name = "label4";
      // 
      // yearIntegerInput
      // 
      this.yearIntegerInput.AllowEmptyState = false;
      this.yearIntegerInput.BackgroundStyle.Class = "DateTimeInputBackground";
      this.yearIntegerInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.yearIntegerInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
      resources.ApplyResources(this.yearIntegerInput, "yearIntegerInput");
      this.yearIntegerInput.MaxValue = 5000;
      this.yearIntegerInput.Name = "yearIntegerInput";
      this.yearIntegerInput.ShowCheckBox = true;
      this.yearIntegerInput.ShowUpDown = true;
      this.yearIntegerInput.Value = 2011;
      this.yearIntegerInput.ValueChanged += new System.EventHandler(this.dirtyChanged);
      this.yearIntegerInput.LockUpdateChanged += new System.EventHandler(this.dirtyChanged);
      this.yearIntegerInput.TextChanged += new System.EventHandler(this.tagUpdaterChanged);
      // 
      // volumePanel
      // 
      resources.ApplyResources(this.volumePanel, "volumePanel");
      this.volumePanel.Controls.Add(this.label12);
      this.volumePanel.Controls.Add(this.volumeTextBox);
      this.volumePanel.Name = "volumePanel";
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label12.Name = "label12";
      // 
      // volumeTextBox
      // 
      this.volumeTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.volumeTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.volumeTextBox.Border.Class = "TextBoxBorder";
      this.volumeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.volumeTextBox, "volumeTextBox");
      this.volumeTextBox.Name = "volumeTextBox";
      this.volumeTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // pagesPanel
      // 
      resources.ApplyResources(this.pagesPanel, "pagesPanel");
      this.pagesPanel.Controls.Add(this.label13);
      this.pagesPanel.Controls.Add(this.pagesTextBox);
      this.pagesPanel.Name = "pagesPanel";
      // 
      // label13
      // 
      resources.ApplyResources(this.label13, "label13");
      this.label13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label13.Name = "label13";
      // 
      // pagesTextBox
      // 
      this.pagesTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.pagesTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.pagesTextBox.Border.Class = "TextBoxBorder";
      this.pagesTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.pagesTextBox, "pagesTextBox");
      this.pagesTextBox.Name = "pagesTextBox";
      this.pagesTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // sectionPanel
      // 
      resources.ApplyResources(this.sectionPanel, "sectionPanel");
      this.sectionPanel.Controls.Add(this.sectionLabel);
      this.sectionPanel.Controls.Add(this.sectionTextBox);
      this.sectionPanel.Name = "sectionPanel";
      // 
      // sectionLabel
      // 
      resources.ApplyResources(this.sectionLabel, "sectionLabel");
      this.sectionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.sectionLabel.Name = "sectionLabel";
      // 
      // sectionTextBox
      // 
      this.sectionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.sectionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.sectionTextBox.Border.Class = "TextBoxBorder";
      this.sectionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.sectionTextBox, "sectionTextBox");
      this.sectionTextBox.Name = "sectionTextBox";
      this.sectionTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // editionPanel
      // 
      resources.ApplyResources(this.editionPanel, "editionPanel");
      this.editionPanel.Controls.Add(this.label14);
      this.editionPanel.Controls.Add(this.editionTextBox);
      this.editionPanel.Name = "editionPanel";
      // 
      // label14
      // 
      resources.ApplyResources(this.label14, "label14");
      this.label14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label14.Name = "label14";
      // 
      // editionTextBox
      // 
      this.editionTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.editionTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.editionTextBox.Border.Class = "TextBoxBorder";
      this.editionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.editionTextBox, "editionTextBox");
      this.editionTextBox.Name = "editionTextBox";
      this.editionTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // isbnPanel
      // 
      resources.ApplyResources(this.isbnPanel, "isbnPanel");
      this.isbnPanel.Controls.Add(this.isbnLabel);
      this.isbnPanel.Controls.Add(this.isbnTextBox);
      this.isbnPanel.Controls.Add(this.downloadDetailsByIsbnButton);
      this.isbnPanel.Name = "isbnPanel";
      // 
      // isbnLabel
      // 
      resources.ApplyResources(this.isbnLabel, "isbnLabel");
      this.isbnLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.isbnLabel.Name = "isbnLabel";
      // 
      // isbnTextBox
      // 
      resources.ApplyResources(this.isbnTextBox, "isbnTextBox");
      this.isbnTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.isbnTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.isbnTextBox.Border.Class = "TextBoxBorder";
      this.isbnTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.isbnTextBox.Name = "isbnTextBox";
      this.isbnTextBox.TextChanged += new System.EventHandler(this.isbnTextBox_TextChanged);
      // 
      // downloadDetailsByIsbnButton
      // 
      this.downloadDetailsByIsbnButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.downloadDetailsByIsbnButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.downloadDetailsByIsbnButton, "downloadDetailsByIsbnButton");
      this.downloadDetailsByIsbnButton.Name = "downloadDetailsByIsbnButton";
      this.downloadDetailsByIsbnButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.downloadDetailsByIsbnButton.Click += new System.EventHandler(this.downloadDetailsByIsbnButton_Click);
      // 
      // urlPanel
      // 
      resources.ApplyResources(this.urlPanel, "urlPanel");
      this.urlPanel.Controls.Add(this.label15);
      this.urlPanel.Controls.Add(this.urlTextBox);
      this.urlPanel.Name = "urlPanel";
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label15.Name = "label15";
      // 
      // urlTextBox
      // 
      this.urlTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.urlTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
      this.urlTextBox.Border.Class = "TextBoxBorder";
      this.urlTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.urlTextBox, "urlTextBox");
      this.urlTextBox.ForeColor = System.Drawing.SystemColors.HotTrack;
      this.urlTextBox.Name = "urlTextBox";
      this.urlTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      this.urlTextBox.DoubleClick += new System.EventHandler(this.urlTextBox_DoubleClick);
      // 
      // accessDatePanel
      // 
      resources.ApplyResources(this.accessDatePanel, "accessDatePanel");
      this.accessDatePanel.Controls.Add(this.label16);
      this.accessDatePanel.Controls.Add(this.accessDateTimeInput);
      this.accessDatePanel.Name = "accessDatePanel";
      // 
      // label16
      // 
      resources.ApplyResources(this.label16, "label16");
      this.label16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label16.Name = "label16";
      // 
      // accessDateTimeInput
      // 
      this.accessDateTimeInput.AllowEmptyState = false;
      this.accessDateTimeInput.BackgroundStyle.Class = "DateTimeInputBackground";
      this.accessDateTimeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.accessDateTimeInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.accessDateTimeInput.ButtonDropDown.Visible = true;
      this.accessDateTimeInput.IsPopupCalendarOpen = false;
      resources.ApplyResources(this.accessDateTimeInput, "accessDateTimeInput");
      this.accessDateTimeInput.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("accessDateTimeInput.MonthCalendar.AnnuallyMarkedDates")));
      this.accessDateTimeInput.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
      this.accessDateTimeInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.accessDateTimeInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
      this.accessDateTimeInput.MonthCalendar.ClearButtonVisible = true;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.accessDateTimeInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.accessDateTimeInput.MonthCalendar.DisplayMonth = new System.DateTime(2011, 2, 1, 0, 0, 0, 0);
      this.accessDateTimeInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      this.accessDateTimeInput.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("accessDateTimeInput.MonthCalendar.MarkedDates")));
      this.accessDateTimeInput.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("accessDateTimeInput.MonthCalendar.MonthlyMarkedDates")));
      this.accessDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.accessDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.accessDateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.accessDateTimeInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.accessDateTimeInput.MonthCalendar.TodayButtonVisible = true;
      this.accessDateTimeInput.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("accessDateTimeInput.MonthCalendar.WeeklyMarkedDays")));
      this.accessDateTimeInput.Name = "accessDateTimeInput";
      this.accessDateTimeInput.ShowCheckBox = true;
      this.accessDateTimeInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.accessDateTimeInput.ValueChanged += new System.EventHandler(this.dirtyChanged);
      this.accessDateTimeInput.LockUpdateChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // numberPanel
      // 
      resources.ApplyResources(this.numberPanel, "numberPanel");
      this.numberPanel.Controls.Add(this.numberLabel);
      this.numberPanel.Controls.Add(this.numberTextBox);
      this.numberPanel.Name = "numberPanel";
      // 
      // numberLabel
      // 
      resources.ApplyResources(this.numberLabel, "numberLabel");
      this.numberLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.numberLabel.Name = "numberLabel";
      // 
      // numberTextBox
      // 
      this.numberTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.numberTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.numberTextBox.Border.Class = "TextBoxBorder";
      this.numberTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.numberTextBox, "numberTextBox");
      this.numberTextBox.Name = "numberTextBox";
      this.numberTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // abstractFlowLayoutPanel
      // 
      resources.ApplyResources(this.abstractFlowLayoutPanel, "abstractFlowLayoutPanel");
      this.abstractFlowLayoutPanel.Controls.Add(this.label22);
      this.abstractFlowLayoutPanel.Controls.Add(this.abstractTextBox);
      this.abstractFlowLayoutPanel.Name = "abstractFlowLayoutPanel";
      // 
      // label22
      // 
      this.label22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.label22, "label22");
      this.label22.Name = "label22";
      // 
      // abstractTextBox
      // 
      this.abstractTextBox.Border.Class = "TextBoxBorder";
      this.abstractTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.abstractTextBox, "abstractTextBox");
      this.abstractTextBox.Name = "abstractTextBox";
      this.abstractTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // datePanel
      // 
      resources.ApplyResources(this.datePanel, "datePanel");
      this.datePanel.Controls.Add(this.label17);
      this.datePanel.Controls.Add(this.dateTimeInput);
      this.datePanel.Name = "datePanel";
      // 
      // label17
      // 
      resources.ApplyResources(this.label17, "label17");
      this.label17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label17.Name = "label17";
      // 
      // dateTimeInput
      // 
      this.dateTimeInput.AllowEmptyState = false;
      this.dateTimeInput.BackgroundStyle.Class = "DateTimeInputBackground";
      this.dateTimeInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
      this.dateTimeInput.ButtonDropDown.Visible = true;
      this.dateTimeInput.IsPopupCalendarOpen = false;
      resources.ApplyResources(this.dateTimeInput, "dateTimeInput");
      this.dateTimeInput.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput.MonthCalendar.AnnuallyMarkedDates")));
      this.dateTimeInput.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
      this.dateTimeInput.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
      this.dateTimeInput.MonthCalendar.ClearButtonVisible = true;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
      this.dateTimeInput.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput.MonthCalendar.DisplayMonth = new System.DateTime(2011, 2, 1, 0, 0, 0, 0);
      this.dateTimeInput.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
      this.dateTimeInput.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput.MonthCalendar.MarkedDates")));
      this.dateTimeInput.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeInput.MonthCalendar.MonthlyMarkedDates")));
      this.dateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.dateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
      this.dateTimeInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.dateTimeInput.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.dateTimeInput.MonthCalendar.TodayButtonVisible = true;
      this.dateTimeInput.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeInput.MonthCalendar.WeeklyMarkedDays")));
      this.dateTimeInput.Name = "dateTimeInput";
      this.dateTimeInput.ShowCheckBox = true;
      this.dateTimeInput.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.dateTimeInput.ValueChanged += new System.EventHandler(this.dirtyChanged);
      this.dateTimeInput.LockUpdateChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // notesPanel
      // 
      resources.ApplyResources(this.notesPanel, "notesPanel");
      this.notesPanel.Controls.Add(this.label18);
      this.notesPanel.Controls.Add(this.referenceNotesTextBox);
      this.notesPanel.Name = "notesPanel";
      // 
      // label18
      // 
      this.label18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.label18, "label18");
      this.label18.Name = "label18";
      // 
      // referenceNotesTextBox
      // 
      this.referenceNotesTextBox.Border.Class = "TextBoxBorder";
      this.referenceNotesTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.referenceNotesTextBox, "referenceNotesTextBox");
      this.referenceNotesTextBox.Name = "referenceNotesTextBox";
      this.referenceNotesTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // custom1Panel
      // 
      resources.ApplyResources(this.custom1Panel, "custom1Panel");
      this.custom1Panel.Controls.Add(this.label19);
      this.custom1Panel.Controls.Add(this.custom1TextBox);
      this.custom1Panel.Name = "custom1Panel";
      // 
      // label19
      // 
      resources.ApplyResources(this.label19, "label19");
      this.label19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label19.Name = "label19";
      // 
      // custom1TextBox
      // 
      this.custom1TextBox.Border.Class = "TextBoxBorder";
      this.custom1TextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.custom1TextBox, "custom1TextBox");
      this.custom1TextBox.Name = "custom1TextBox";
      this.custom1TextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // custom2Panel
      // 
      resources.ApplyResources(this.custom2Panel, "custom2Panel");
      this.custom2Panel.Controls.Add(this.label20);
      this.custom2Panel.Controls.Add(this.custom2TextBox);
      this.custom2Panel.Name = "custom2Panel";
      // 
      // label20
      // 
      resources.ApplyResources(this.label20, "label20");
      this.label20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label20.Name = "label20";
      // 
      // custom2TextBox
      // 
      this.custom2TextBox.Border.Class = "TextBoxBorder";
      this.custom2TextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.custom2TextBox, "custom2TextBox");
      this.custom2TextBox.Name = "custom2TextBox";
      this.custom2TextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // tagFlowLayoutPanel
      // 
      resources.ApplyResources(this.tagFlowLayoutPanel, "tagFlowLayoutPanel");
      this.tagFlowLayoutPanel.Controls.Add(this.label23);
      this.tagFlowLayoutPanel.Controls.Add(this.tagTextBox);
      this.tagFlowLayoutPanel.Name = "tagFlowLayoutPanel";
      // 
      // label23
      // 
      resources.ApplyResources(this.label23, "label23");
      this.label23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label23.Name = "label23";
      // 
      // tagTextBox
      // 
      this.tagTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.tagTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.tagTextBox.Border.Class = "TextBoxBorder";
      this.tagTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.tagTextBox, "tagTextBox");
      this.tagTextBox.Name = "tagTextBox";
      this.tagTextBox.TextChanged += new System.EventHandler(this.dirtyChanged);
      // 
      // coverFlowLayoutPanel
      // 
      resources.ApplyResources(this.coverFlowLayoutPanel, "coverFlowLayoutPanel");
      this.coverFlowLayoutPanel.Controls.Add(this.coverButton);
      this.coverFlowLayoutPanel.Controls.Add(this.coverPanelEx);
      this.coverFlowLayoutPanel.Name = "coverFlowLayoutPanel";
      // 
      // coverButton
      // 
      this.coverButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.coverButton.AutoExpandOnClick = true;
      this.coverButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      resources.ApplyResources(this.coverButton, "coverButton");
      this.coverButton.Name = "coverButton";
      this.coverButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.coverButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.addCoverFromFileButtonItem,
            this.pasteCoverButtonItem,
            this.downloadCoverButtonItem,
            this.webScreenshotButtonItem,
            this.deleteCoverButtonItem});
      this.coverButton.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
      this.coverButton.PopupOpen += new System.EventHandler(this.coverButton_PopupOpen);
      // 
      // addCoverFromFileButtonItem
      // 
      this.addCoverFromFileButtonItem.Name = "addCoverFromFileButtonItem";
      resources.ApplyResources(this.addCoverFromFileButtonItem, "addCoverFromFileButtonItem");
      this.addCoverFromFileButtonItem.Click += new System.EventHandler(this.addCoverFromFileButtonItem_Click);
      // 
      // pasteCoverButtonItem
      // 
      this.pasteCoverButtonItem.Name = "pasteCoverButtonItem";
      resources.ApplyResources(this.pasteCoverButtonItem, "pasteCoverButtonItem");
      this.pasteCoverButtonItem.Click += new System.EventHandler(this.pasteCoverButtonItem_Click);
      // 
      // downloadCoverButtonItem
      // 
      this.downloadCoverButtonItem.Name = "downloadCoverButtonItem";
      resources.ApplyResources(this.downloadCoverButtonItem, "downloadCoverButtonItem");
      this.downloadCoverButtonItem.Click += new System.EventHandler(this.downloadCoverButtonItem_Click);
      // 
      // webScreenshotButtonItem
      // 
      this.webScreenshotButtonItem.Name = "webScreenshotButtonItem";
      resources.ApplyResources(this.webScreenshotButtonItem, "webScreenshotButtonItem");
      this.webScreenshotButtonItem.Click += new System.EventHandler(this.webScreenshotButtonItem_Click);
      // 
      // deleteCoverButtonItem
      // 
      this.deleteCoverButtonItem.Image = global::Lormezo.References.Properties.Resources.delete2;
      this.deleteCoverButtonItem.Name = "deleteCoverButtonItem";
      resources.ApplyResources(this.deleteCoverButtonItem, "deleteCoverButtonItem");
      this.deleteCoverButtonItem.Click += new System.EventHandler(this.deleteCoverButtonItem_Click);
      // 
      // coverPanelEx
      // 
      this.coverPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
      this.coverPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.coverPanelEx.Controls.Add(this.coverPictureBox);
      resources.ApplyResources(this.coverPanelEx, "coverPanelEx");
      this.coverPanelEx.Name = "coverPanelEx";
      this.coverPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.coverPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.coverPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
      this.coverPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.coverPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.coverPanelEx.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.coverPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.coverPanelEx.Style.GradientAngle = 90;
      // 
      // coverPictureBox
      // 
      resources.ApplyResources(this.coverPictureBox, "coverPictureBox");
      this.coverPictureBox.Name = "coverPictureBox";
      this.coverPictureBox.TabStop = false;
      this.coverPictureBox.DoubleClick += new System.EventHandler(this.addCoverFromFileButtonItem_Click);
      // 
      // editPanel
      // 
      resources.ApplyResources(this.editPanel, "editPanel");
      this.editPanel.Controls.Add(this.editFlowLayoutPanel);
      this.editPanel.Name = "editPanel";
      // 
      // contentPanel
      // 
      this.contentPanel.Controls.Add(this.detailsTableLayoutPanel);
      this.contentPanel.Controls.Add(this.editPanel);
      resources.ApplyResources(this.contentPanel, "contentPanel");
      this.contentPanel.Name = "contentPanel";
      // 
      // detailsTableLayoutPanel
      // 
      resources.ApplyResources(this.detailsTableLayoutPanel, "detailsTableLayoutPanel");
      this.detailsTableLayoutPanel.Controls.Add(this.coverImage, 0, 0);
      this.detailsTableLayoutPanel.Controls.Add(this.textControl, 1, 0);
      this.detailsTableLayoutPanel.Name = "detailsTableLayoutPanel";
      // 
      // coverImage
      // 
      this.coverImage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.coverImage.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.coverImage.BackgroundStyle.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.coverImage.Image = ((System.Drawing.Image)(resources.GetObject("coverImage.Image")));
      resources.ApplyResources(this.coverImage, "coverImage");
      this.coverImage.Name = "coverImage";
      // 
      // textControl
      // 
      this.textControl.AllowUndo = false;
      resources.ApplyResources(this.textControl, "textControl");
      this.textControl.EditMode = TXTextControl.EditMode.ReadOnly;
      this.textControl.Name = "textControl";
      this.textControl.ViewMode = TXTextControl.ViewMode.SimpleControl;
      this.textControl.HypertextLinkClicked += new TXTextControl.HypertextLinkEventHandler(this.textControl_HypertextLinkClicked);
      // 
      // openImageDialog
      // 
      resources.ApplyResources(this.openImageDialog, "openImageDialog");
      // 
      // ReferenceDetailsView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.expandableSplitter);
      this.Controls.Add(this.contentPanel);
      this.Controls.Add(this.contextItemPanel);
      this.Controls.Add(this.editSuperTabControl);
      this.Name = "ReferenceDetailsView";
      this.Load += new System.EventHandler(this.ReferenceDetailsView_Load);
      ((System.ComponentModel.ISupportInitialize)(this.editSuperTabControl)).EndInit();
      this.editSuperTabControl.ResumeLayout(false);
      this.superTabControlPanel2.ResumeLayout(false);
      this.superTabControlPanel4.ResumeLayout(false);
      this.superTabControlPanel5.ResumeLayout(false);
      this.propertiesTableLayoutPanel.ResumeLayout(false);
      this.propertiesTableLayoutPanel.PerformLayout();
      this.editFlowLayoutPanel.ResumeLayout(false);
      this.editFlowLayoutPanel.PerformLayout();
      this.typeFlowLayoutPanel.ResumeLayout(false);
      this.authorPanel.ResumeLayout(false);
      this.titlePanel.ResumeLayout(false);
      this.secondaryTitlePanel.ResumeLayout(false);
      this.publisherPanel.ResumeLayout(false);
      this.cityPanel.ResumeLayout(false);
      this.yearPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.yearIntegerInput)).EndInit();
      this.volumePanel.ResumeLayout(false);
      this.pagesPanel.ResumeLayout(false);
      this.sectionPanel.ResumeLayout(false);
      this.editionPanel.ResumeLayout(false);
      this.isbnPanel.ResumeLayout(false);
      this.urlPanel.ResumeLayout(false);
      this.accessDatePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.accessDateTimeInput)).EndInit();
      this.numberPanel.ResumeLayout(false);
      this.abstractFlowLayoutPanel.ResumeLayout(false);
      this.datePanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput)).EndInit();
      this.notesPanel.ResumeLayout(false);
      this.custom1Panel.ResumeLayout(false);
      this.custom2Panel.ResumeLayout(false);
      this.tagFlowLayoutPanel.ResumeLayout(false);
      this.coverFlowLayoutPanel.ResumeLayout(false);
      this.coverPanelEx.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.coverPictureBox)).EndInit();
      this.editPanel.ResumeLayout(false);
      this.editPanel.PerformLayout();
      this.contentPanel.ResumeLayout(false);
      this.detailsTableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.ItemPanel contextItemPanel;
    private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter;
    private DevComponents.DotNetBar.SuperTabControl editSuperTabControl;
    private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel5;
    private System.Windows.Forms.TableLayoutPanel propertiesTableLayoutPanel;
    private DevComponents.DotNetBar.LabelX createUserLabel;
    private DevComponents.DotNetBar.LabelX modifyUserLabel;
    private DevComponents.DotNetBar.LabelX label5;
    private DevComponents.DotNetBar.LabelX label3;
    private DevComponents.DotNetBar.LabelX createDateLabel;
    private DevComponents.DotNetBar.LabelX label9;
    private DevComponents.DotNetBar.LabelX label8;
    private DevComponents.DotNetBar.LabelX modifyDateLabel;
    private DevComponents.DotNetBar.LabelX label2;
    private DevComponents.DotNetBar.Controls.TextBoxX idTextBox;
    private DevComponents.DotNetBar.SuperTabItem propertiesSuperTabItem;
    private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel4;
    private DevComponents.DotNetBar.SuperTabItem tagsSuperTabItem;
    private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
    private DevComponents.DotNetBar.SuperTabItem attachmentsTabItem;
    private DevComponents.DotNetBar.LabelItem labelItem4;
    private DevComponents.DotNetBar.ButtonItem addChildButtonItem;
    private DevComponents.DotNetBar.ButtonItem removeChildButtonItem;
    private DevComponents.DotNetBar.LabelItem labelItem1;
    private DevComponents.DotNetBar.ButtonItem addParentButtonItem;
    private DevComponents.DotNetBar.ButtonItem removeParentButtonItem;
    private DevComponents.DotNetBar.SuperTabItem outlineTabItem;
    private DevComponents.DotNetBar.ButtonItem addNewReferenceButtonItem;
    private DevComponents.DotNetBar.ButtonItem addReferenceButtonItem;
    private DevComponents.DotNetBar.ButtonItem removeReferenceButtonItem;
    private Lormezo.CommonControls.Controls.EditFilesGrid editFilesGrid;
    private Lormezo.CommonControls.Controls.EditTagsGrid editTagsGrid;
    private System.Windows.Forms.FlowLayoutPanel editFlowLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel authorPanel;
    private DevComponents.DotNetBar.LabelX label1;
    private DevComponents.DotNetBar.Controls.TextBoxX authorTextBox;
    private System.Windows.Forms.FlowLayoutPanel yearPanel;
    private DevComponents.DotNetBar.LabelX label4;
    private System.Windows.Forms.FlowLayoutPanel titlePanel;
    private DevComponents.DotNetBar.LabelX titleLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX titleTextBox;
    private System.Windows.Forms.FlowLayoutPanel secondaryTitlePanel;
    private DevComponents.DotNetBar.LabelX secondaryTitleLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX secondaryTitletextBox;
    private System.Windows.Forms.FlowLayoutPanel publisherPanel;
    private DevComponents.DotNetBar.LabelX label7;
    private DevComponents.DotNetBar.Controls.TextBoxX publisherTextBox;
    private System.Windows.Forms.FlowLayoutPanel cityPanel;
    private DevComponents.DotNetBar.LabelX label11;
    private DevComponents.DotNetBar.Controls.TextBoxX cityTextBox;
    private System.Windows.Forms.FlowLayoutPanel volumePanel;
    private DevComponents.DotNetBar.LabelX label12;
    private DevComponents.DotNetBar.Controls.TextBoxX volumeTextBox;
    private System.Windows.Forms.FlowLayoutPanel pagesPanel;
    private DevComponents.DotNetBar.LabelX label13;
    private DevComponents.DotNetBar.Controls.TextBoxX pagesTextBox;
    private System.Windows.Forms.FlowLayoutPanel sectionPanel;
    private DevComponents.DotNetBar.LabelX sectionLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX sectionTextBox;
    private System.Windows.Forms.FlowLayoutPanel editionPanel;
    private DevComponents.DotNetBar.LabelX label14;
    private DevComponents.DotNetBar.Controls.TextBoxX editionTextBox;
    private System.Windows.Forms.FlowLayoutPanel isbnPanel;
    private DevComponents.DotNetBar.LabelX isbnLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX isbnTextBox;
    private System.Windows.Forms.FlowLayoutPanel urlPanel;
    private DevComponents.DotNetBar.LabelX label15;
    private DevComponents.DotNetBar.Controls.TextBoxX urlTextBox;
    private System.Windows.Forms.FlowLayoutPanel accessDatePanel;
    private DevComponents.DotNetBar.LabelX label16;
    private System.Windows.Forms.FlowLayoutPanel numberPanel;
    private DevComponents.DotNetBar.LabelX numberLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX numberTextBox;
    private System.Windows.Forms.FlowLayoutPanel datePanel;
    private DevComponents.DotNetBar.LabelX label17;
    private System.Windows.Forms.FlowLayoutPanel notesPanel;
    private DevComponents.DotNetBar.LabelX label18;
    private DevComponents.DotNetBar.Controls.TextBoxX referenceNotesTextBox;
    private System.Windows.Forms.FlowLayoutPanel custom1Panel;
    private DevComponents.DotNetBar.LabelX label19;
    private DevComponents.DotNetBar.Controls.TextBoxX custom1TextBox;
    private System.Windows.Forms.FlowLayoutPanel custom2Panel;
    private DevComponents.DotNetBar.LabelX label20;
    private DevComponents.DotNetBar.Controls.TextBoxX custom2TextBox;
    private System.Windows.Forms.FlowLayoutPanel typeFlowLayoutPanel;
    private DevComponents.DotNetBar.LabelX label21;
    private DevComponents.DotNetBar.Controls.ComboBoxEx typeComboBox;
    private DevComponents.Editors.IntegerInput yearIntegerInput;
    private System.Windows.Forms.FlowLayoutPanel abstractFlowLayoutPanel;
    private DevComponents.DotNetBar.LabelX label22;
    private DevComponents.DotNetBar.Controls.TextBoxX abstractTextBox;
    private System.Windows.Forms.Panel editPanel;
    private System.Windows.Forms.FlowLayoutPanel tagFlowLayoutPanel;
    private DevComponents.DotNetBar.LabelX label23;
    private DevComponents.DotNetBar.Controls.TextBoxX tagTextBox;
    private DevComponents.DotNetBar.ButtonX downloadDetailsByIsbnButton;
    private System.Windows.Forms.FlowLayoutPanel coverFlowLayoutPanel;
    private System.Windows.Forms.PictureBox coverPictureBox;
    private System.Windows.Forms.Panel contentPanel;
    private DevComponents.DotNetBar.ButtonX coverButton;
    private DevComponents.DotNetBar.ButtonItem addCoverFromFileButtonItem;
    private DevComponents.DotNetBar.ButtonItem pasteCoverButtonItem;
    private DevComponents.DotNetBar.ButtonItem downloadCoverButtonItem;
    private DevComponents.DotNetBar.ButtonItem webScreenshotButtonItem;
    private DevComponents.DotNetBar.ButtonItem deleteCoverButtonItem;
    private System.Windows.Forms.OpenFileDialog openImageDialog;
    private DevComponents.DotNetBar.PanelEx coverPanelEx;
    private DevComponents.DotNetBar.ButtonX webTitleButton;
    private DevComponents.DotNetBar.ButtonItem loadTitleButtonItem;
    private DevComponents.Editors.DateTimeAdv.DateTimeInput accessDateTimeInput;
    private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput;
    private System.Windows.Forms.TableLayoutPanel detailsTableLayoutPanel;
    private DevComponents.DotNetBar.Controls.ReflectionImage coverImage;
    private TXTextControl.TextControl textControl;
  }
}

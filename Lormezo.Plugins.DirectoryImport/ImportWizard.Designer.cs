namespace Lormezo.Plugins.DirectoryImport {
  partial class ImportWizard {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizard));
      System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle sizeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
      this.comboItem1 = new DevComponents.Editors.ComboItem();
      this.comboItem2 = new DevComponents.Editors.ComboItem();
      this.comboItem3 = new DevComponents.Editors.ComboItem();
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.wizard2 = new DevComponents.DotNetBar.Wizard();
      this.introWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new DevComponents.DotNetBar.LabelX();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.label2 = new DevComponents.DotNetBar.LabelX();
      this.basePathTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.browseButton = new DevComponents.DotNetBar.ButtonX();
      this.advancedCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.label6 = new System.Windows.Forms.Label();
      this.projectLabel = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.selectFolderWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.editFilterButton = new DevComponents.DotNetBar.ButtonX();
      this.filterLabel = new DevComponents.DotNetBar.LabelX();
      this.filesDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
      this.iconColumn = new System.Windows.Forms.DataGridViewImageColumn();
      this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.modifyDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.folderTree = new DevComponents.AdvTree.AdvTree();
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
      this.optionsWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.promptAttachmentStandardLabel = new DevComponents.DotNetBar.LabelX();
      this.flowLayoutPanel7 = new System.Windows.Forms.FlowLayoutPanel();
      this.copyRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.linkRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.label3 = new DevComponents.DotNetBar.LabelX();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.perFolderRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.label4 = new DevComponents.DotNetBar.LabelX();
      this.perFolderAndFileRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.label5 = new DevComponents.DotNetBar.LabelX();
      this.perFolderAndFileFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.importFileContentCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.fileTypesFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.docxCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBox3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBox4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBox5 = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.checkBox6 = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
      this.pdfCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.pdfOptionsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
      this.confirmWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.labelX4 = new DevComponents.DotNetBar.LabelX();
      this.summaryTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.wizard2.SuspendLayout();
      this.introWizardPage.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.selectFolderWizardPage.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.groupPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.filesDataGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.folderTree)).BeginInit();
      this.optionsWizardPage.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.flowLayoutPanel7.SuspendLayout();
      this.flowLayoutPanel2.SuspendLayout();
      this.perFolderAndFileFlowLayoutPanel.SuspendLayout();
      this.fileTypesFlowLayoutPanel.SuspendLayout();
      this.flowLayoutPanel3.SuspendLayout();
      this.confirmWizardPage.SuspendLayout();
      this.SuspendLayout();
      // 
      // comboItem1
      // 
      resources.ApplyResources(this.comboItem1, "comboItem1");
      // 
      // comboItem2
      // 
      resources.ApplyResources(this.comboItem2, "comboItem2");
      // 
      // comboItem3
      // 
      resources.ApplyResources(this.comboItem3, "comboItem3");
      // 
      // folderBrowserDialog
      // 
      this.folderBrowserDialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
      this.folderBrowserDialog.ShowNewFolderButton = false;
      // 
      // wizard2
      // 
      resources.ApplyResources(this.wizard2, "wizard2");
      this.wizard2.BackColor = System.Drawing.SystemColors.Window;
      this.wizard2.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
      this.wizard2.Cursor = System.Windows.Forms.Cursors.Default;
      this.wizard2.FinishButtonTabIndex = 3;
      this.wizard2.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
      this.wizard2.FooterStyle.Class = "";
      this.wizard2.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wizard2.ForeColor = System.Drawing.Color.FromArgb(15, 57, 129);
      this.wizard2.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.wizard2.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.wizard2.HeaderDescriptionIndent = 62;
      this.wizard2.HeaderDescriptionVisible = false;
      this.wizard2.HeaderHeight = 70;
      this.wizard2.HeaderImage = global::Lormezo.Plugins.DirectoryImport.Properties.Resources.lormezo4_48;
      this.wizard2.HeaderImageAlignment = DevComponents.DotNetBar.eWizardTitleImageAlignment.Left;
      this.wizard2.HeaderStyle.BackColor = System.Drawing.Color.Transparent;
      this.wizard2.HeaderStyle.BackColorGradientAngle = 90;
      this.wizard2.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.wizard2.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(121, 157, 182);
      this.wizard2.HeaderStyle.BorderBottomWidth = 1;
      this.wizard2.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
      this.wizard2.HeaderStyle.BorderLeftWidth = 1;
      this.wizard2.HeaderStyle.BorderRightWidth = 1;
      this.wizard2.HeaderStyle.BorderTopWidth = 1;
      this.wizard2.HeaderStyle.Class = "";
      this.wizard2.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wizard2.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.wizard2.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.wizard2.HeaderTitleIndent = 62;
      this.wizard2.HelpButtonVisible = false;
      this.wizard2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.wizard2.Name = "wizard2";
      this.wizard2.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.introWizardPage,
            this.selectFolderWizardPage,
            this.optionsWizardPage,
            this.confirmWizardPage});
      this.wizard2.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard2_FinishButtonClick);
      // 
      // introWizardPage
      // 
      resources.ApplyResources(this.introWizardPage, "introWizardPage");
      this.introWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.introWizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.introWizardPage.Controls.Add(this.tableLayoutPanel1);
      this.introWizardPage.Controls.Add(this.label6);
      this.introWizardPage.Controls.Add(this.projectLabel);
      this.introWizardPage.Controls.Add(this.label8);
      this.introWizardPage.InteriorPage = false;
      this.introWizardPage.Name = "introWizardPage";
      this.introWizardPage.Style.BackgroundImage = global::Lormezo.Plugins.DirectoryImport.Properties.Resources.lexi_wizard_left;
      this.introWizardPage.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
      this.introWizardPage.Style.Class = "";
      this.introWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.introWizardPage.StyleMouseDown.Class = "";
      this.introWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.introWizardPage.StyleMouseOver.Class = "";
      this.introWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.introWizardPage.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.introWizardPage_NextButtonClick);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.advancedCheckBox, 0, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackgroundStyle.Class = "";
      this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label1.Name = "label1";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.label2);
      this.flowLayoutPanel1.Controls.Add(this.basePathTextBox);
      this.flowLayoutPanel1.Controls.Add(this.browseButton);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.BackgroundStyle.Class = "";
      this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label2.Name = "label2";
      // 
      // basePathTextBox
      // 
      this.basePathTextBox.Border.Class = "TextBoxBorder";
      this.basePathTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.basePathTextBox, "basePathTextBox");
      this.basePathTextBox.Name = "basePathTextBox";
      this.basePathTextBox.TextChanged += new System.EventHandler(this.basePathTextBox_TextChanged);
      // 
      // browseButton
      // 
      this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
      resources.ApplyResources(this.browseButton, "browseButton");
      this.browseButton.Name = "browseButton";
      this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
      // 
      // advancedCheckBox
      // 
      resources.ApplyResources(this.advancedCheckBox, "advancedCheckBox");
      this.advancedCheckBox.BackgroundStyle.Class = "";
      this.advancedCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.advancedCheckBox.Name = "advancedCheckBox";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.BackColor = System.Drawing.Color.Transparent;
      this.label6.Name = "label6";
      // 
      // projectLabel
      // 
      resources.ApplyResources(this.projectLabel, "projectLabel");
      this.projectLabel.BackColor = System.Drawing.Color.Transparent;
      this.projectLabel.Name = "projectLabel";
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.BackColor = System.Drawing.Color.Transparent;
      this.label8.Name = "label8";
      // 
      // selectFolderWizardPage
      // 
      resources.ApplyResources(this.selectFolderWizardPage, "selectFolderWizardPage");
      this.selectFolderWizardPage.AntiAlias = false;
      this.selectFolderWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.selectFolderWizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.selectFolderWizardPage.Controls.Add(this.tableLayoutPanel3);
      this.selectFolderWizardPage.Name = "selectFolderWizardPage";
      this.selectFolderWizardPage.Style.Class = "";
      this.selectFolderWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectFolderWizardPage.StyleMouseDown.Class = "";
      this.selectFolderWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectFolderWizardPage.StyleMouseOver.Class = "";
      this.selectFolderWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectFolderWizardPage.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.selectFolderWizardPage_BeforePageDisplayed);
      this.selectFolderWizardPage.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.selectFolderWizardPage_NextButtonClick);
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.groupPanel1, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.filesDataGridView, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.folderTree, 0, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // groupPanel1
      // 
      resources.ApplyResources(this.groupPanel1, "groupPanel1");
      this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.groupPanel1.Controls.Add(this.editFilterButton);
      this.groupPanel1.Controls.Add(this.filterLabel);
      this.groupPanel1.DrawTitleBox = false;
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Style.BackColor = System.Drawing.Color.Transparent;
      this.groupPanel1.Style.BackColor2 = System.Drawing.Color.Transparent;
      this.groupPanel1.Style.BackColorGradientAngle = 90;
      this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderBottomWidth = 1;
      this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderLeftWidth = 1;
      this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderRightWidth = 1;
      this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.groupPanel1.Style.BorderTopWidth = 1;
      this.groupPanel1.Style.Class = "";
      this.groupPanel1.Style.CornerDiameter = 4;
      this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
      this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      this.groupPanel1.StyleMouseDown.Class = "";
      this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.StyleMouseOver.Class = "";
      this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // editFilterButton
      // 
      this.editFilterButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.editFilterButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
      resources.ApplyResources(this.editFilterButton, "editFilterButton");
      this.editFilterButton.Name = "editFilterButton";
      this.editFilterButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.editFilterButton.Click += new System.EventHandler(this.editFilterButton_Click);
      // 
      // filterLabel
      // 
      this.filterLabel.BackColor = System.Drawing.Color.Transparent;
      this.filterLabel.BackgroundStyle.Class = "";
      this.filterLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.filterLabel, "filterLabel");
      this.filterLabel.Name = "filterLabel";
      this.filterLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.filterLabel.WordWrap = true;
      // 
      // filesDataGridView
      // 
      this.filesDataGridView.AllowDrop = true;
      this.filesDataGridView.AllowUserToAddRows = false;
      this.filesDataGridView.AllowUserToDeleteRows = false;
      this.filesDataGridView.AllowUserToOrderColumns = true;
      this.filesDataGridView.AllowUserToResizeRows = false;
      resources.ApplyResources(this.filesDataGridView, "filesDataGridView");
      this.filesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
      this.filesDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      this.filesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.filesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconColumn,
            this.nameColumn,
            this.modifyDateColumn,
            this.typeColumn,
            this.sizeColumn});
      defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
      defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      defaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(15, 57, 129);
      defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      defaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(15, 57, 129);
      defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.filesDataGridView.DefaultCellStyle = defaultCellStyle;
      this.filesDataGridView.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
      this.filesDataGridView.HighlightSelectedColumnHeaders = false;
      this.filesDataGridView.Name = "filesDataGridView";
      this.filesDataGridView.ReadOnly = true;
      this.filesDataGridView.RowHeadersVisible = false;
      this.filesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.filesDataGridView.ShowCellErrors = false;
      this.filesDataGridView.ShowCellToolTips = false;
      this.filesDataGridView.ShowEditingIcon = false;
      this.filesDataGridView.ShowRowErrors = false;
      this.filesDataGridView.DoubleClick += new System.EventHandler(this.filesDataGridView_DoubleClick);
      // 
      // iconColumn
      // 
      resources.ApplyResources(this.iconColumn, "iconColumn");
      this.iconColumn.Name = "iconColumn";
      this.iconColumn.ReadOnly = true;
      this.iconColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      // 
      // nameColumn
      // 
      resources.ApplyResources(this.nameColumn, "nameColumn");
      this.nameColumn.Name = "nameColumn";
      this.nameColumn.ReadOnly = true;
      // 
      // modifyDateColumn
      // 
      resources.ApplyResources(this.modifyDateColumn, "modifyDateColumn");
      this.modifyDateColumn.Name = "modifyDateColumn";
      this.modifyDateColumn.ReadOnly = true;
      // 
      // typeColumn
      // 
      resources.ApplyResources(this.typeColumn, "typeColumn");
      this.typeColumn.Name = "typeColumn";
      this.typeColumn.ReadOnly = true;
      // 
      // sizeColumn
      // 
      sizeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.sizeColumn.DefaultCellStyle = sizeCellStyle;
      resources.ApplyResources(this.sizeColumn, "sizeColumn");
      this.sizeColumn.Name = "sizeColumn";
      this.sizeColumn.ReadOnly = true;
      // 
      // folderTree
      // 
      this.folderTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.folderTree.AllowDrop = true;
      resources.ApplyResources(this.folderTree, "folderTree");
      this.folderTree.BackColor = System.Drawing.SystemColors.Window;
      this.folderTree.BackgroundStyle.Class = "TreeBorderKey";
      this.folderTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.folderTree.DragDropEnabled = false;
      this.folderTree.DragDropNodeCopyEnabled = false;
      this.folderTree.HotTracking = true;
      this.folderTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.folderTree.MultiNodeDragCountVisible = false;
      this.folderTree.MultiNodeDragDropAllowed = false;
      this.folderTree.Name = "folderTree";
      this.folderTree.NodesConnector = this.nodeConnector1;
      this.folderTree.NodeStyle = this.elementStyle1;
      this.folderTree.PathSeparator = ";";
      this.tableLayoutPanel3.SetRowSpan(this.folderTree, 2);
      this.folderTree.Styles.Add(this.elementStyle1);
      this.folderTree.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.folderTree_AfterCheck);
      this.folderTree.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.folderTree_BeforeExpand);
      this.folderTree.SelectionChanged += new System.EventHandler(this.folderTree_SelectionChanged);
      // 
      // nodeConnector1
      // 
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyle1
      // 
      this.elementStyle1.Class = "";
      this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyle1.Name = "elementStyle1";
      this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
      // 
      // optionsWizardPage
      // 
      resources.ApplyResources(this.optionsWizardPage, "optionsWizardPage");
      this.optionsWizardPage.AntiAlias = false;
      this.optionsWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.optionsWizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.optionsWizardPage.Controls.Add(this.tableLayoutPanel2);
      this.optionsWizardPage.Name = "optionsWizardPage";
      this.optionsWizardPage.Style.Class = "";
      this.optionsWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.optionsWizardPage.StyleMouseDown.Class = "";
      this.optionsWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.optionsWizardPage.StyleMouseOver.Class = "";
      this.optionsWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.promptAttachmentStandardLabel, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel7, 1, 0);
      this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
      this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel2, 1, 1);
      this.tableLayoutPanel2.Controls.Add(this.perFolderAndFileFlowLayoutPanel, 1, 2);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // promptAttachmentStandardLabel
      // 
      resources.ApplyResources(this.promptAttachmentStandardLabel, "promptAttachmentStandardLabel");
      this.promptAttachmentStandardLabel.BackgroundStyle.Class = "";
      this.promptAttachmentStandardLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.promptAttachmentStandardLabel.Name = "promptAttachmentStandardLabel";
      // 
      // flowLayoutPanel7
      // 
      resources.ApplyResources(this.flowLayoutPanel7, "flowLayoutPanel7");
      this.flowLayoutPanel7.Controls.Add(this.copyRadioButton);
      this.flowLayoutPanel7.Controls.Add(this.linkRadioButton);
      this.flowLayoutPanel7.Name = "flowLayoutPanel7";
      // 
      // copyRadioButton
      // 
      resources.ApplyResources(this.copyRadioButton, "copyRadioButton");
      this.copyRadioButton.BackgroundStyle.Class = "";
      this.copyRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.copyRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.copyRadioButton.Name = "copyRadioButton";
      // 
      // linkRadioButton
      // 
      resources.ApplyResources(this.linkRadioButton, "linkRadioButton");
      this.linkRadioButton.BackgroundStyle.Class = "";
      this.linkRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.linkRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.linkRadioButton.Name = "linkRadioButton";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.BackgroundStyle.Class = "";
      this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label3.Name = "label3";
      // 
      // flowLayoutPanel2
      // 
      resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
      this.flowLayoutPanel2.Controls.Add(this.perFolderRadioButton);
      this.flowLayoutPanel2.Controls.Add(this.label4);
      this.flowLayoutPanel2.Controls.Add(this.perFolderAndFileRadioButton);
      this.flowLayoutPanel2.Controls.Add(this.label5);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      // 
      // perFolderRadioButton
      // 
      resources.ApplyResources(this.perFolderRadioButton, "perFolderRadioButton");
      this.perFolderRadioButton.BackgroundStyle.Class = "";
      this.perFolderRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.perFolderRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.perFolderRadioButton.Checked = true;
      this.perFolderRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.perFolderRadioButton.CheckValue = "Y";
      this.perFolderRadioButton.Name = "perFolderRadioButton";
      // 
      // label4
      // 
      this.label4.BackgroundStyle.Class = "";
      this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      this.label4.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.label4.WordWrap = true;
      // 
      // perFolderAndFileRadioButton
      // 
      resources.ApplyResources(this.perFolderAndFileRadioButton, "perFolderAndFileRadioButton");
      this.perFolderAndFileRadioButton.BackgroundStyle.Class = "";
      this.perFolderAndFileRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.perFolderAndFileRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.perFolderAndFileRadioButton.Name = "perFolderAndFileRadioButton";
      this.perFolderAndFileRadioButton.CheckedChanged += new System.EventHandler(this.perFolderAndFileRadioButton_CheckedChanged);
      // 
      // label5
      // 
      this.label5.BackgroundStyle.Class = "";
      this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      this.label5.TextLineAlignment = System.Drawing.StringAlignment.Near;
      this.label5.WordWrap = true;
      // 
      // perFolderAndFileFlowLayoutPanel
      // 
      resources.ApplyResources(this.perFolderAndFileFlowLayoutPanel, "perFolderAndFileFlowLayoutPanel");
      this.perFolderAndFileFlowLayoutPanel.Controls.Add(this.importFileContentCheckBox);
      this.perFolderAndFileFlowLayoutPanel.Controls.Add(this.fileTypesFlowLayoutPanel);
      this.perFolderAndFileFlowLayoutPanel.Name = "perFolderAndFileFlowLayoutPanel";
      // 
      // importFileContentCheckBox
      // 
      resources.ApplyResources(this.importFileContentCheckBox, "importFileContentCheckBox");
      this.importFileContentCheckBox.BackgroundStyle.Class = "";
      this.importFileContentCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.importFileContentCheckBox.Name = "importFileContentCheckBox";
      this.importFileContentCheckBox.CheckedChanged += new System.EventHandler(this.importFileContentCheckBox_CheckedChanged);
      // 
      // fileTypesFlowLayoutPanel
      // 
      this.fileTypesFlowLayoutPanel.Controls.Add(this.docxCheckBox);
      this.fileTypesFlowLayoutPanel.Controls.Add(this.checkBox3);
      this.fileTypesFlowLayoutPanel.Controls.Add(this.checkBox4);
      this.fileTypesFlowLayoutPanel.Controls.Add(this.checkBox5);
      this.fileTypesFlowLayoutPanel.Controls.Add(this.checkBox6);
      this.fileTypesFlowLayoutPanel.Controls.Add(this.flowLayoutPanel3);
      resources.ApplyResources(this.fileTypesFlowLayoutPanel, "fileTypesFlowLayoutPanel");
      this.fileTypesFlowLayoutPanel.Name = "fileTypesFlowLayoutPanel";
      // 
      // docxCheckBox
      // 
      resources.ApplyResources(this.docxCheckBox, "docxCheckBox");
      this.docxCheckBox.BackgroundStyle.Class = "";
      this.docxCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.docxCheckBox.Checked = true;
      this.docxCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.docxCheckBox.CheckValue = "Y";
      this.docxCheckBox.Name = "docxCheckBox";
      this.docxCheckBox.Tag = ".docx";
      // 
      // checkBox3
      // 
      resources.ApplyResources(this.checkBox3, "checkBox3");
      this.checkBox3.BackgroundStyle.Class = "";
      this.checkBox3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBox3.Checked = true;
      this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox3.CheckValue = "Y";
      this.checkBox3.Name = "checkBox3";
      this.checkBox3.Tag = ".doc";
      // 
      // checkBox4
      // 
      resources.ApplyResources(this.checkBox4, "checkBox4");
      this.checkBox4.BackgroundStyle.Class = "";
      this.checkBox4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBox4.Checked = true;
      this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox4.CheckValue = "Y";
      this.checkBox4.Name = "checkBox4";
      this.checkBox4.Tag = ".rtf";
      // 
      // checkBox5
      // 
      resources.ApplyResources(this.checkBox5, "checkBox5");
      this.checkBox5.BackgroundStyle.Class = "";
      this.checkBox5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBox5.Checked = true;
      this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox5.CheckValue = "Y";
      this.checkBox5.Name = "checkBox5";
      this.checkBox5.Tag = ".htm";
      // 
      // checkBox6
      // 
      resources.ApplyResources(this.checkBox6, "checkBox6");
      this.checkBox6.BackgroundStyle.Class = "";
      this.checkBox6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.checkBox6.Checked = true;
      this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
      this.checkBox6.CheckValue = "Y";
      this.checkBox6.Name = "checkBox6";
      this.checkBox6.Tag = ".txt";
      // 
      // flowLayoutPanel3
      // 
      resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
      this.flowLayoutPanel3.Controls.Add(this.pdfCheckBox);
      this.flowLayoutPanel3.Controls.Add(this.labelX1);
      this.flowLayoutPanel3.Controls.Add(this.pdfOptionsComboBox);
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      // 
      // pdfCheckBox
      // 
      resources.ApplyResources(this.pdfCheckBox, "pdfCheckBox");
      this.pdfCheckBox.BackgroundStyle.Class = "";
      this.pdfCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.pdfCheckBox.Checked = true;
      this.pdfCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.pdfCheckBox.CheckValue = "Y";
      this.pdfCheckBox.Name = "pdfCheckBox";
      this.pdfCheckBox.Tag = ".pdf";
      this.pdfCheckBox.CheckedChanged += new System.EventHandler(this.pdfCheckBox_CheckedChanged);
      // 
      // labelX1
      // 
      resources.ApplyResources(this.labelX1, "labelX1");
      this.labelX1.BackgroundStyle.Class = "";
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX1.Name = "labelX1";
      // 
      // pdfOptionsComboBox
      // 
      this.pdfOptionsComboBox.DisplayMember = "Text";
      this.pdfOptionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.pdfOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.pdfOptionsComboBox.FormattingEnabled = true;
      resources.ApplyResources(this.pdfOptionsComboBox, "pdfOptionsComboBox");
      this.pdfOptionsComboBox.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3});
      this.pdfOptionsComboBox.Name = "pdfOptionsComboBox";
      this.pdfOptionsComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // confirmWizardPage
      // 
      resources.ApplyResources(this.confirmWizardPage, "confirmWizardPage");
      this.confirmWizardPage.AntiAlias = false;
      this.confirmWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.confirmWizardPage.Controls.Add(this.labelX4);
      this.confirmWizardPage.Controls.Add(this.summaryTextBox);
      this.confirmWizardPage.Controls.Add(this.labelX2);
      this.confirmWizardPage.Controls.Add(this.labelX3);
      this.confirmWizardPage.InteriorPage = false;
      this.confirmWizardPage.Name = "confirmWizardPage";
      this.confirmWizardPage.Style.BackgroundImage = global::Lormezo.Plugins.DirectoryImport.Properties.Resources.lexi_wizard_left;
      this.confirmWizardPage.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopLeft;
      this.confirmWizardPage.Style.Class = "";
      this.confirmWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.confirmWizardPage.StyleMouseDown.Class = "";
      this.confirmWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.confirmWizardPage.StyleMouseOver.Class = "";
      this.confirmWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.confirmWizardPage.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.confirmWizardPage_BeforePageDisplayed);
      this.confirmWizardPage.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.confirmWizardPage_BackButtonClick);
      // 
      // labelX4
      // 
      resources.ApplyResources(this.labelX4, "labelX4");
      this.labelX4.BackColor = System.Drawing.Color.Transparent;
      this.labelX4.BackgroundStyle.Class = "";
      this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX4.Name = "labelX4";
      // 
      // summaryTextBox
      // 
      this.summaryTextBox.Border.Class = "TextBoxBorder";
      this.summaryTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.summaryTextBox, "summaryTextBox");
      this.summaryTextBox.Name = "summaryTextBox";
      this.summaryTextBox.ReadOnly = true;
      // 
      // labelX2
      // 
      resources.ApplyResources(this.labelX2, "labelX2");
      this.labelX2.BackColor = System.Drawing.Color.Transparent;
      this.labelX2.BackgroundStyle.Class = "";
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX2.Name = "labelX2";
      // 
      // labelX3
      // 
      resources.ApplyResources(this.labelX3, "labelX3");
      this.labelX3.BackColor = System.Drawing.Color.Transparent;
      this.labelX3.BackgroundStyle.Class = "";
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.labelX3.Name = "labelX3";
      // 
      // ImportWizard
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.wizard2);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportWizard";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.ImportWizard_Load);
      this.wizard2.ResumeLayout(false);
      this.introWizardPage.ResumeLayout(false);
      this.introWizardPage.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.selectFolderWizardPage.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.groupPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.filesDataGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.folderTree)).EndInit();
      this.optionsWizardPage.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.flowLayoutPanel7.ResumeLayout(false);
      this.flowLayoutPanel7.PerformLayout();
      this.flowLayoutPanel2.ResumeLayout(false);
      this.flowLayoutPanel2.PerformLayout();
      this.perFolderAndFileFlowLayoutPanel.ResumeLayout(false);
      this.perFolderAndFileFlowLayoutPanel.PerformLayout();
      this.fileTypesFlowLayoutPanel.ResumeLayout(false);
      this.fileTypesFlowLayoutPanel.PerformLayout();
      this.flowLayoutPanel3.ResumeLayout(false);
      this.flowLayoutPanel3.PerformLayout();
      this.confirmWizardPage.ResumeLayout(false);
      this.confirmWizardPage.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevComponents.DotNetBar.LabelX label1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private DevComponents.DotNetBar.LabelX label2;
    private DevComponents.DotNetBar.Controls.TextBoxX basePathTextBox;
    private DevComponents.DotNetBar.ButtonX browseButton;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private DevComponents.DotNetBar.Controls.TextBoxX summaryTextBox;
    private DevComponents.DotNetBar.ButtonX editFilterButton;
    private DevComponents.DotNetBar.LabelX filterLabel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel7;
    private DevComponents.DotNetBar.Controls.CheckBoxX copyRadioButton;
    private DevComponents.DotNetBar.Controls.CheckBoxX linkRadioButton;
    private DevComponents.DotNetBar.LabelX promptAttachmentStandardLabel;
    private DevComponents.DotNetBar.Controls.CheckBoxX advancedCheckBox;
    private DevComponents.DotNetBar.LabelX label3;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private DevComponents.DotNetBar.Controls.CheckBoxX perFolderRadioButton;
    private DevComponents.DotNetBar.LabelX label4;
    private DevComponents.DotNetBar.Controls.CheckBoxX perFolderAndFileRadioButton;
    private DevComponents.DotNetBar.LabelX label5;
    private System.Windows.Forms.FlowLayoutPanel perFolderAndFileFlowLayoutPanel;
    private DevComponents.DotNetBar.Controls.CheckBoxX importFileContentCheckBox;
    private System.Windows.Forms.FlowLayoutPanel fileTypesFlowLayoutPanel;
    private DevComponents.DotNetBar.Controls.CheckBoxX docxCheckBox;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBox3;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBox4;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBox5;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBox6;
    private DevComponents.AdvTree.AdvTree folderTree;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyle1;
    private DevComponents.DotNetBar.Controls.DataGridViewX filesDataGridView;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    private DevComponents.DotNetBar.Controls.CheckBoxX pdfCheckBox;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
    private DevComponents.DotNetBar.LabelX labelX1;
    private DevComponents.DotNetBar.Controls.ComboBoxEx pdfOptionsComboBox;
    private DevComponents.Editors.ComboItem comboItem1;
    private DevComponents.Editors.ComboItem comboItem2;
    private DevComponents.Editors.ComboItem comboItem3;
    private DevComponents.DotNetBar.Wizard wizard2;
    private DevComponents.DotNetBar.WizardPage introWizardPage;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label projectLabel;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private DevComponents.DotNetBar.WizardPage selectFolderWizardPage;
    private DevComponents.DotNetBar.WizardPage optionsWizardPage;
    private DevComponents.DotNetBar.WizardPage confirmWizardPage;
    private DevComponents.DotNetBar.LabelX labelX2;
    private DevComponents.DotNetBar.LabelX labelX3;
    private DevComponents.DotNetBar.LabelX labelX4;
    private System.Windows.Forms.DataGridViewImageColumn iconColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn modifyDateColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn typeColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn sizeColumn;
  }
}

namespace Lormezo
{
    partial class EditProject
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProject));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.spellAsYouTypeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label7 = new System.Windows.Forms.Label();
            this.dictionaryComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.folderTextBox = new System.Windows.Forms.TextBox();
            this.folderButton = new DevComponents.DotNetBar.ButtonX();
            this.label2 = new System.Windows.Forms.Label();
            this.authorTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.titleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.termsCountLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.formatFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.setupPageButton = new DevComponents.DotNetBar.ButtonX();
            this.label9 = new System.Windows.Forms.Label();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.backgroundColorPanel = new System.Windows.Forms.Panel();
            this.changeColorButton = new DevComponents.DotNetBar.ButtonX();
            this.label4 = new System.Windows.Forms.Label();
            this.editTemplateStylesButton = new DevComponents.DotNetBar.ButtonX();
            this.titleFormatComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.templateTextControl = new TXTextControl.TextControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel8 = new System.Windows.Forms.FlowLayoutPanel();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.tabItemPanel1 = new Lormezo.CommonControls.TabItemPanel();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.generalSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.formatSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.editLabel = new DevComponents.DotNetBar.LabelX();
            this.editFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.documentRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.htmlRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.enableLockingLabel = new DevComponents.DotNetBar.LabelX();
            this.enableLockingCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.recreateSearchIndexButton = new DevComponents.DotNetBar.ButtonX();
            this.advancedTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.formatFlowLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.editFlowLayoutPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.spellAsYouTypeCheckBox, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.dictionaryComboBox, 1, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // spellAsYouTypeCheckBox
            // 
            resources.ApplyResources(this.spellAsYouTypeCheckBox, "spellAsYouTypeCheckBox");
            this.spellAsYouTypeCheckBox.BackgroundStyle.Class = "";
            this.spellAsYouTypeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tableLayoutPanel5.SetColumnSpan(this.spellAsYouTypeCheckBox, 2);
            this.spellAsYouTypeCheckBox.Name = "spellAsYouTypeCheckBox";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dictionaryComboBox
            // 
            resources.ApplyResources(this.dictionaryComboBox, "dictionaryComboBox");
            this.dictionaryComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.dictionaryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.dictionaryComboBox.FormattingEnabled = true;
            this.dictionaryComboBox.Name = "dictionaryComboBox";
            this.dictionaryComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel3, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.authorTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.titleTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.termsCountLabel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel3
            // 
            resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
            this.flowLayoutPanel3.Controls.Add(this.folderTextBox);
            this.flowLayoutPanel3.Controls.Add(this.folderButton);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            // 
            // folderTextBox
            // 
            resources.ApplyResources(this.folderTextBox, "folderTextBox");
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.ReadOnly = true;
            // 
            // folderButton
            // 
            this.folderButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.folderButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.folderButton.Image = global::Lormezo.Properties.Resources.folder;
            resources.ApplyResources(this.folderButton, "folderButton");
            this.folderButton.Name = "folderButton";
            this.folderButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.folderButton.Click += new System.EventHandler(this.folderButton_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // authorTextBox
            // 
            resources.ApplyResources(this.authorTextBox, "authorTextBox");
            this.authorTextBox.BackColor = System.Drawing.Color.White;
            this.authorTextBox.Border.Class = "TextBoxBorder";
            this.authorTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.authorTextBox.ForeColor = System.Drawing.Color.Black;
            this.authorTextBox.Name = "authorTextBox";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.BackColor = System.Drawing.Color.White;
            this.titleTextBox.Border.Class = "TextBoxBorder";
            this.titleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.titleTextBox.ForeColor = System.Drawing.Color.Black;
            this.titleTextBox.Name = "titleTextBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // termsCountLabel
            // 
            resources.ApplyResources(this.termsCountLabel, "termsCountLabel");
            this.termsCountLabel.Name = "termsCountLabel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.BackColor = System.Drawing.Color.White;
            this.descriptionTextBox.Border.Class = "TextBoxBorder";
            this.descriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.descriptionTextBox.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.descriptionTextBox, "descriptionTextBox");
            this.descriptionTextBox.Name = "descriptionTextBox";
            // 
            // formatFlowLayoutPanel
            // 
            this.formatFlowLayoutPanel.Controls.Add(this.labelX5);
            this.formatFlowLayoutPanel.Controls.Add(this.labelX4);
            this.formatFlowLayoutPanel.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.formatFlowLayoutPanel, "formatFlowLayoutPanel");
            this.formatFlowLayoutPanel.Name = "formatFlowLayoutPanel";
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Image = ((System.Drawing.Image)(resources.GetObject("labelX5.Image")));
            this.labelX5.Name = "labelX5";
            this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX4
            // 
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.labelX4.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.labelX4.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX4.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.BackgroundStyle.MarginLeft = 1;
            this.labelX4.BackgroundStyle.PaddingBottom = 5;
            this.labelX4.BackgroundStyle.PaddingLeft = 5;
            this.labelX4.BackgroundStyle.PaddingRight = 5;
            this.labelX4.BackgroundStyle.PaddingTop = 5;
            this.labelX4.Name = "labelX4";
            this.labelX4.PaddingLeft = 3;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.setupPageButton, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.editTemplateStylesButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.titleFormatComboBox, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label6, 2, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // setupPageButton
            // 
            this.setupPageButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.setupPageButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.tableLayoutPanel2.SetColumnSpan(this.setupPageButton, 2);
            resources.ApplyResources(this.setupPageButton, "setupPageButton");
            this.setupPageButton.Name = "setupPageButton";
            this.setupPageButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.setupPageButton.Click += new System.EventHandler(this.setupPageButton_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // flowLayoutPanel4
            // 
            resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
            this.tableLayoutPanel2.SetColumnSpan(this.flowLayoutPanel4, 2);
            this.flowLayoutPanel4.Controls.Add(this.backgroundColorPanel);
            this.flowLayoutPanel4.Controls.Add(this.changeColorButton);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            // 
            // backgroundColorPanel
            // 
            this.backgroundColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.backgroundColorPanel, "backgroundColorPanel");
            this.backgroundColorPanel.Name = "backgroundColorPanel";
            this.backgroundColorPanel.DoubleClick += new System.EventHandler(this.changeColorButton_Click);
            // 
            // changeColorButton
            // 
            this.changeColorButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.changeColorButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.changeColorButton, "changeColorButton");
            this.changeColorButton.Name = "changeColorButton";
            this.changeColorButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.changeColorButton.Click += new System.EventHandler(this.changeColorButton_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // editTemplateStylesButton
            // 
            this.editTemplateStylesButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.editTemplateStylesButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.tableLayoutPanel2.SetColumnSpan(this.editTemplateStylesButton, 2);
            resources.ApplyResources(this.editTemplateStylesButton, "editTemplateStylesButton");
            this.editTemplateStylesButton.Name = "editTemplateStylesButton";
            this.editTemplateStylesButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.editTemplateStylesButton.Click += new System.EventHandler(this.editTemplateStylesButton_Click);
            // 
            // titleFormatComboBox
            // 
            resources.ApplyResources(this.titleFormatComboBox, "titleFormatComboBox");
            this.titleFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.titleFormatComboBox.FormattingEnabled = true;
            this.titleFormatComboBox.Name = "titleFormatComboBox";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // templateTextControl
            // 
            this.templateTextControl.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
            resources.ApplyResources(this.templateTextControl, "templateTextControl");
            this.templateTextControl.Name = "templateTextControl";
            this.templateTextControl.ScrollBars = System.Windows.Forms.ScrollBars.None;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel8, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.tabItemPanel1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panelEx1, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // flowLayoutPanel8
            // 
            resources.ApplyResources(this.flowLayoutPanel8, "flowLayoutPanel8");
            this.flowLayoutPanel8.Controls.Add(this.okButton);
            this.flowLayoutPanel8.Controls.Add(this.cancelButton);
            this.flowLayoutPanel8.Name = "flowLayoutPanel8";
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // tabItemPanel1
            // 
            resources.ApplyResources(this.tabItemPanel1, "tabItemPanel1");
            this.tabItemPanel1.BackgroundStyle.Class = "ItemPanel";
            this.tabItemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tabItemPanel1.ContainerControlProcessDialogKey = true;
            this.tabItemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.tabItemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tabItemPanel1.Name = "tabItemPanel1";
            this.tabItemPanel1.TabControl = this.superTabControl1;
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.White;
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.ControlBox.Visible = false;
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            resources.ApplyResources(this.superTabControl1, "superTabControl1");
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabIndex = 0;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.generalSuperTabItem,
            this.formatSuperTabItem,
            this.advancedTabItem});
            this.superTabControl1.TabStripTabStop = false;
            this.superTabControl1.TabsVisible = false;
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.generalSuperTabItem;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelX2);
            this.flowLayoutPanel1.Controls.Add(this.labelX3);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.labelX1);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // labelX2
            // 
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Image = ((System.Drawing.Image)(resources.GetObject("labelX2.Image")));
            this.labelX2.Name = "labelX2";
            this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX3
            // 
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.labelX3.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.labelX3.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX3.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.BackgroundStyle.MarginLeft = 1;
            this.labelX3.BackgroundStyle.PaddingBottom = 5;
            this.labelX3.BackgroundStyle.PaddingLeft = 5;
            this.labelX3.BackgroundStyle.PaddingRight = 5;
            this.labelX3.BackgroundStyle.PaddingTop = 5;
            this.labelX3.Name = "labelX3";
            this.labelX3.PaddingLeft = 3;
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.labelX1.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.labelX1.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX1.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackgroundStyle.MarginLeft = 1;
            this.labelX1.BackgroundStyle.PaddingBottom = 5;
            this.labelX1.BackgroundStyle.PaddingLeft = 5;
            this.labelX1.BackgroundStyle.PaddingRight = 5;
            this.labelX1.BackgroundStyle.PaddingTop = 5;
            this.labelX1.Name = "labelX1";
            this.labelX1.PaddingLeft = 3;
            // 
            // generalSuperTabItem
            // 
            this.generalSuperTabItem.AttachedControl = this.superTabControlPanel1;
            this.generalSuperTabItem.GlobalItem = false;
            this.generalSuperTabItem.Name = "generalSuperTabItem";
            resources.ApplyResources(this.generalSuperTabItem, "generalSuperTabItem");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.formatFlowLayoutPanel);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.formatSuperTabItem;
            // 
            // formatSuperTabItem
            // 
            this.formatSuperTabItem.AttachedControl = this.superTabControlPanel2;
            this.formatSuperTabItem.GlobalItem = false;
            this.formatSuperTabItem.Name = "formatSuperTabItem";
            resources.ApplyResources(this.formatSuperTabItem, "formatSuperTabItem");
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.flowLayoutPanel2);
            resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.TabItem = this.advancedTabItem;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.labelX6);
            this.flowLayoutPanel2.Controls.Add(this.editLabel);
            this.flowLayoutPanel2.Controls.Add(this.editFlowLayoutPanel);
            this.flowLayoutPanel2.Controls.Add(this.enableLockingLabel);
            this.flowLayoutPanel2.Controls.Add(this.enableLockingCheckBox);
            this.flowLayoutPanel2.Controls.Add(this.labelX9);
            this.flowLayoutPanel2.Controls.Add(this.recreateSearchIndexButton);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // labelX6
            // 
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Image = ((System.Drawing.Image)(resources.GetObject("labelX6.Image")));
            this.labelX6.Name = "labelX6";
            this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // editLabel
            // 
            resources.ApplyResources(this.editLabel, "editLabel");
            this.editLabel.BackColor = System.Drawing.Color.Transparent;
            this.editLabel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.editLabel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.editLabel.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editLabel.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.editLabel.BackgroundStyle.Class = "";
            this.editLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.editLabel.BackgroundStyle.MarginLeft = 1;
            this.editLabel.BackgroundStyle.PaddingBottom = 5;
            this.editLabel.BackgroundStyle.PaddingLeft = 5;
            this.editLabel.BackgroundStyle.PaddingRight = 5;
            this.editLabel.BackgroundStyle.PaddingTop = 5;
            this.editLabel.Name = "editLabel";
            this.editLabel.PaddingLeft = 3;
            // 
            // editFlowLayoutPanel
            // 
            this.editFlowLayoutPanel.Controls.Add(this.documentRadioButton);
            this.editFlowLayoutPanel.Controls.Add(this.htmlRadioButton);
            resources.ApplyResources(this.editFlowLayoutPanel, "editFlowLayoutPanel");
            this.editFlowLayoutPanel.Name = "editFlowLayoutPanel";
            // 
            // documentRadioButton
            // 
            resources.ApplyResources(this.documentRadioButton, "documentRadioButton");
            this.documentRadioButton.BackgroundStyle.Class = "";
            this.documentRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.documentRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.documentRadioButton.Checked = true;
            this.documentRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.documentRadioButton.CheckValue = "Y";
            this.documentRadioButton.Name = "documentRadioButton";
            // 
            // htmlRadioButton
            // 
            resources.ApplyResources(this.htmlRadioButton, "htmlRadioButton");
            this.htmlRadioButton.BackgroundStyle.Class = "";
            this.htmlRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.htmlRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.htmlRadioButton.Name = "htmlRadioButton";
            // 
            // enableLockingLabel
            // 
            resources.ApplyResources(this.enableLockingLabel, "enableLockingLabel");
            this.enableLockingLabel.BackColor = System.Drawing.Color.Transparent;
            this.enableLockingLabel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.enableLockingLabel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.enableLockingLabel.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.enableLockingLabel.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.enableLockingLabel.BackgroundStyle.Class = "";
            this.enableLockingLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableLockingLabel.BackgroundStyle.MarginLeft = 1;
            this.enableLockingLabel.BackgroundStyle.PaddingBottom = 5;
            this.enableLockingLabel.BackgroundStyle.PaddingLeft = 5;
            this.enableLockingLabel.BackgroundStyle.PaddingRight = 5;
            this.enableLockingLabel.BackgroundStyle.PaddingTop = 5;
            this.enableLockingLabel.Name = "enableLockingLabel";
            this.enableLockingLabel.PaddingLeft = 3;
            // 
            // enableLockingCheckBox
            // 
            resources.ApplyResources(this.enableLockingCheckBox, "enableLockingCheckBox");
            this.enableLockingCheckBox.BackgroundStyle.Class = "";
            this.enableLockingCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.enableLockingCheckBox.Name = "enableLockingCheckBox";
            // 
            // labelX9
            // 
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.BackColor = System.Drawing.Color.Transparent;
            this.labelX9.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.labelX9.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.labelX9.BackgroundStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX9.BackgroundStyle.BorderLeftColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.BackgroundStyle.MarginLeft = 1;
            this.labelX9.BackgroundStyle.PaddingBottom = 5;
            this.labelX9.BackgroundStyle.PaddingLeft = 5;
            this.labelX9.BackgroundStyle.PaddingRight = 5;
            this.labelX9.BackgroundStyle.PaddingTop = 5;
            this.labelX9.Name = "labelX9";
            this.labelX9.PaddingLeft = 3;
            // 
            // recreateSearchIndexButton
            // 
            this.recreateSearchIndexButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.recreateSearchIndexButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.recreateSearchIndexButton, "recreateSearchIndexButton");
            this.recreateSearchIndexButton.Name = "recreateSearchIndexButton";
            this.recreateSearchIndexButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recreateSearchIndexButton.Click += new System.EventHandler(this.recreateSearchIndexButton_Click);
            // 
            // advancedTabItem
            // 
            this.advancedTabItem.AttachedControl = this.superTabControlPanel3;
            this.advancedTabItem.GlobalItem = false;
            this.advancedTabItem.Name = "advancedTabItem";
            resources.ApplyResources(this.advancedTabItem, "advancedTabItem");
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.superTabControl1);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // EditProject
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(211)))), ((int)(((byte)(211)))));
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.templateTextControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.EditDomain_Shown);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.formatFlowLayoutPanel.ResumeLayout(false);
            this.formatFlowLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.editFlowLayoutPanel.ResumeLayout(false);
            this.editFlowLayoutPanel.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.TextBox folderTextBox;
        private DevComponents.DotNetBar.ButtonX folderButton;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.TextBoxX authorTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX titleTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label termsCountLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevComponents.DotNetBar.Controls.CheckBoxX spellAsYouTypeCheckBox;
        private System.Windows.Forms.Label label7;
        private DevComponents.DotNetBar.Controls.ComboBoxEx dictionaryComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.ButtonX editTemplateStylesButton;
        private DevComponents.DotNetBar.Controls.ComboBoxEx titleFormatComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.FlowLayoutPanel formatFlowLayoutPanel;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel backgroundColorPanel;
        private DevComponents.DotNetBar.ButtonX changeColorButton;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private TXTextControl.TextControl templateTextControl;
        private System.Windows.Forms.Label label8;
        private DevComponents.DotNetBar.Controls.TextBoxX descriptionTextBox;
        private DevComponents.DotNetBar.ButtonX setupPageButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel8;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private Lormezo.CommonControls.TabItemPanel tabItemPanel1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem generalSuperTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.SuperTabItem formatSuperTabItem;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX editLabel;
        private System.Windows.Forms.FlowLayoutPanel editFlowLayoutPanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX documentRadioButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX htmlRadioButton;
        private DevComponents.DotNetBar.LabelX enableLockingLabel;
        private DevComponents.DotNetBar.Controls.CheckBoxX enableLockingCheckBox;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.ButtonX recreateSearchIndexButton;
        private DevComponents.DotNetBar.SuperTabItem advancedTabItem;
    }
}

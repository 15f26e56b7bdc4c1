namespace Lormezo.Plugins.ProjectImport
{
  partial class ProjectImportWizard
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectImportWizard));
      this.wizard1 = new DevComponents.DotNetBar.Wizard();
      this.introWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
      this.fullProjectCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.selectionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.label2 = new DevComponents.DotNetBar.LabelX();
      this.label4 = new DevComponents.DotNetBar.LabelX();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.projectFileTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.browseButton = new DevComponents.DotNetBar.ButtonX();
      this.label5 = new DevComponents.DotNetBar.LabelX();
      this.selectWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.indexOutlineSelection = new Lormezo.CommonControls.Controls.IndexOutlineSelection();
      this.targetWizardPage = new DevComponents.DotNetBar.WizardPage();
      this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
      this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
      this.filesCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.referencesCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.tagsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.rootRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.belowExistingRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.belowNewRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
      this.existingFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.existingArticleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.selectArticleButton = new DevComponents.DotNetBar.ButtonX();
      this.newArticleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
      this.wizardPage3 = new DevComponents.DotNetBar.WizardPage();
      this.label6 = new DevComponents.DotNetBar.LabelX();
      this.label7 = new DevComponents.DotNetBar.LabelX();
      this.wizard1.SuspendLayout();
      this.introWizardPage.SuspendLayout();
      this.flowLayoutPanel3.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.selectWizardPage.SuspendLayout();
      this.targetWizardPage.SuspendLayout();
      this.groupPanel1.SuspendLayout();
      this.flowLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.existingFlowLayoutPanel.SuspendLayout();
      this.wizardPage3.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizard1
      // 
      resources.ApplyResources(this.wizard1, "wizard1");
      this.wizard1.BackColor = System.Drawing.SystemColors.Window;
      this.wizard1.ButtonStyle = DevComponents.DotNetBar.eWizardStyle.Office2007;
      this.wizard1.Cursor = System.Windows.Forms.Cursors.Default;
      this.wizard1.FinishButtonTabIndex = 3;
      // 
      // 
      // 
      this.wizard1.FooterStyle.BackColor = System.Drawing.SystemColors.Control;
      this.wizard1.FooterStyle.Class = "";
      this.wizard1.FooterStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wizard1.ForeColor = System.Drawing.Color.FromArgb(15, 57, 129);
      this.wizard1.HeaderCaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
      this.wizard1.HeaderDescriptionFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.wizard1.HeaderDescriptionIndent = 62;
      this.wizard1.HeaderDescriptionVisible = false;
      this.wizard1.HeaderHeight = 70;
      this.wizard1.HeaderImage = global::Lormezo.Plugins.ProjectImport.Properties.Resources.lormezo4_48;
      this.wizard1.HeaderImageAlignment = DevComponents.DotNetBar.eWizardTitleImageAlignment.Left;
      // 
      // 
      // 
      this.wizard1.HeaderStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
      this.wizard1.HeaderStyle.BackColorGradientAngle = 90;
      this.wizard1.HeaderStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.wizard1.HeaderStyle.BorderBottomColor = System.Drawing.Color.FromArgb(121, 157, 182);
      this.wizard1.HeaderStyle.BorderBottomWidth = 1;
      this.wizard1.HeaderStyle.BorderColor = System.Drawing.SystemColors.Control;
      this.wizard1.HeaderStyle.BorderLeftWidth = 1;
      this.wizard1.HeaderStyle.BorderRightWidth = 1;
      this.wizard1.HeaderStyle.BorderTopWidth = 1;
      this.wizard1.HeaderStyle.Class = "";
      this.wizard1.HeaderStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.wizard1.HeaderStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
      this.wizard1.HeaderStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.wizard1.HeaderTitleIndent = 62;
      this.wizard1.HelpButtonVisible = false;
      this.wizard1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
      this.wizard1.Name = "wizard1";
      this.wizard1.WizardPages.AddRange(new DevComponents.DotNetBar.WizardPage[] {
            this.introWizardPage,
            this.selectWizardPage,
            this.targetWizardPage,
            this.wizardPage3});
      this.wizard1.FinishButtonClick += new System.ComponentModel.CancelEventHandler(this.wizard1_FinishButtonClick);
      // 
      // introWizardPage
      // 
      resources.ApplyResources(this.introWizardPage, "introWizardPage");
      this.introWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.introWizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.introWizardPage.Controls.Add(this.flowLayoutPanel3);
      this.introWizardPage.Controls.Add(this.label2);
      this.introWizardPage.Controls.Add(this.label4);
      this.introWizardPage.Controls.Add(this.flowLayoutPanel1);
      this.introWizardPage.Controls.Add(this.label5);
      this.introWizardPage.InteriorPage = false;
      this.introWizardPage.Name = "introWizardPage";
      // 
      // 
      // 
      this.introWizardPage.Style.BackgroundImage = global::Lormezo.Plugins.ProjectImport.Properties.Resources.lexi_wizard_left;
      this.introWizardPage.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomLeft;
      this.introWizardPage.Style.Class = "";
      this.introWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.introWizardPage.StyleMouseDown.Class = "";
      this.introWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.introWizardPage.StyleMouseOver.Class = "";
      this.introWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.introWizardPage.NextButtonClick += new System.ComponentModel.CancelEventHandler(this.introWizardPage_NextButtonClick);
      // 
      // flowLayoutPanel3
      // 
      resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
      this.flowLayoutPanel3.Controls.Add(this.fullProjectCheckBox);
      this.flowLayoutPanel3.Controls.Add(this.selectionCheckBox);
      this.flowLayoutPanel3.Name = "flowLayoutPanel3";
      // 
      // fullProjectCheckBox
      // 
      resources.ApplyResources(this.fullProjectCheckBox, "fullProjectCheckBox");
      // 
      // 
      // 
      this.fullProjectCheckBox.BackgroundStyle.Class = "";
      this.fullProjectCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.fullProjectCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.fullProjectCheckBox.Checked = true;
      this.fullProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.fullProjectCheckBox.CheckValue = "Y";
      this.fullProjectCheckBox.Name = "fullProjectCheckBox";
      this.fullProjectCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      // 
      // selectionCheckBox
      // 
      resources.ApplyResources(this.selectionCheckBox, "selectionCheckBox");
      // 
      // 
      // 
      this.selectionCheckBox.BackgroundStyle.Class = "";
      this.selectionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectionCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.selectionCheckBox.Name = "selectionCheckBox";
      this.selectionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.label2.BackgroundStyle.Class = "";
      this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label2.Name = "label2";
      this.label2.WordWrap = true;
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.label4.BackgroundStyle.Class = "";
      this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label4.Name = "label4";
      this.label4.WordWrap = true;
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.projectFileTextBox);
      this.flowLayoutPanel1.Controls.Add(this.browseButton);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // projectFileTextBox
      // 
      resources.ApplyResources(this.projectFileTextBox, "projectFileTextBox");
      // 
      // 
      // 
      this.projectFileTextBox.Border.Class = "TextBoxBorder";
      this.projectFileTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.projectFileTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("projectFileTextBox.ButtonCustom.DisplayPosition")));
      this.projectFileTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("projectFileTextBox.ButtonCustom.Image")));
      this.projectFileTextBox.ButtonCustom.Text = resources.GetString("projectFileTextBox.ButtonCustom.Text");
      this.projectFileTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("projectFileTextBox.ButtonCustom2.DisplayPosition")));
      this.projectFileTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("projectFileTextBox.ButtonCustom2.Image")));
      this.projectFileTextBox.ButtonCustom2.Text = resources.GetString("projectFileTextBox.ButtonCustom2.Text");
      this.projectFileTextBox.Name = "projectFileTextBox";
      this.projectFileTextBox.TextChanged += new System.EventHandler(this.projectFileTextBox_TextChanged);
      // 
      // browseButton
      // 
      resources.ApplyResources(this.browseButton, "browseButton");
      this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.browseButton.Name = "browseButton";
      this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
      // 
      // label5
      // 
      this.label5.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.BackgroundStyle.Class = "";
      this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label5.Name = "label5";
      // 
      // selectWizardPage
      // 
      resources.ApplyResources(this.selectWizardPage, "selectWizardPage");
      this.selectWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.selectWizardPage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.selectWizardPage.Controls.Add(this.indexOutlineSelection);
      this.selectWizardPage.FinishButtonEnabled = DevComponents.DotNetBar.eWizardButtonState.False;
      this.selectWizardPage.Name = "selectWizardPage";
      // 
      // 
      // 
      this.selectWizardPage.Style.Class = "";
      this.selectWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.selectWizardPage.StyleMouseDown.Class = "";
      this.selectWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.selectWizardPage.StyleMouseOver.Class = "";
      this.selectWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.selectWizardPage.BeforePageDisplayed += new DevComponents.DotNetBar.WizardCancelPageChangeEventHandler(this.selectWizardPage_BeforePageDisplayed);
      // 
      // indexOutlineSelection
      // 
      resources.ApplyResources(this.indexOutlineSelection, "indexOutlineSelection");
      this.indexOutlineSelection.Name = "indexOutlineSelection";
      this.indexOutlineSelection.ProjectController = null;
      // 
      // targetWizardPage
      // 
      resources.ApplyResources(this.targetWizardPage, "targetWizardPage");
      this.targetWizardPage.AntiAlias = false;
      this.targetWizardPage.BackColor = System.Drawing.Color.Transparent;
      this.targetWizardPage.Controls.Add(this.groupPanel1);
      this.targetWizardPage.Controls.Add(this.tableLayoutPanel1);
      this.targetWizardPage.Name = "targetWizardPage";
      // 
      // 
      // 
      this.targetWizardPage.Style.Class = "";
      this.targetWizardPage.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.targetWizardPage.StyleMouseDown.Class = "";
      this.targetWizardPage.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.targetWizardPage.StyleMouseOver.Class = "";
      this.targetWizardPage.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.targetWizardPage.BackButtonClick += new System.ComponentModel.CancelEventHandler(this.targetWizardPage_BackButtonClick);
      // 
      // groupPanel1
      // 
      resources.ApplyResources(this.groupPanel1, "groupPanel1");
      // 
      // 
      // 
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
      this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
      // 
      // 
      // 
      this.groupPanel1.StyleMouseDown.Class = "";
      this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.groupPanel1.StyleMouseOver.Class = "";
      this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
      this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.groupPanel1.Controls.Add(this.flowLayoutPanel2);
      this.groupPanel1.DrawTitleBox = false;
      this.groupPanel1.Name = "groupPanel1";
      // 
      // flowLayoutPanel2
      // 
      resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
      this.flowLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
      this.flowLayoutPanel2.Controls.Add(this.filesCheckBox);
      this.flowLayoutPanel2.Controls.Add(this.referencesCheckBox);
      this.flowLayoutPanel2.Controls.Add(this.tagsCheckBox);
      this.flowLayoutPanel2.Name = "flowLayoutPanel2";
      // 
      // filesCheckBox
      // 
      this.filesCheckBox.BackgroundStyle.Class = "";
      this.filesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.filesCheckBox, "filesCheckBox");
      this.filesCheckBox.Checked = true;
      this.filesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.filesCheckBox.CheckValue = "Y";
      this.filesCheckBox.Name = "filesCheckBox";
      // 
      // referencesCheckBox
      // 
      this.referencesCheckBox.BackgroundStyle.Class = "";
      this.referencesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.referencesCheckBox, "referencesCheckBox");
      this.referencesCheckBox.Checked = true;
      this.referencesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.referencesCheckBox.CheckValue = "Y";
      this.referencesCheckBox.Name = "referencesCheckBox";
      // 
      // tagsCheckBox
      // 
      this.tagsCheckBox.BackgroundStyle.Class = "";
      this.tagsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.tagsCheckBox, "tagsCheckBox");
      this.tagsCheckBox.Checked = true;
      this.tagsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tagsCheckBox.CheckValue = "Y";
      this.tagsCheckBox.Name = "tagsCheckBox";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.rootRadioButton, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.belowExistingRadioButton, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.belowNewRadioButton, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.existingFlowLayoutPanel, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.newArticleTextBox, 1, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // rootRadioButton
      // 
      resources.ApplyResources(this.rootRadioButton, "rootRadioButton");
      // 
      // 
      // 
      this.rootRadioButton.BackgroundStyle.Class = "";
      this.rootRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.rootRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.rootRadioButton.Checked = true;
      this.rootRadioButton.CheckState = System.Windows.Forms.CheckState.Checked;
      this.rootRadioButton.CheckValue = "Y";
      this.rootRadioButton.Name = "rootRadioButton";
      this.rootRadioButton.CheckedChanged += new System.EventHandler(this.rootRadioButton_CheckedChanged);
      // 
      // belowExistingRadioButton
      // 
      resources.ApplyResources(this.belowExistingRadioButton, "belowExistingRadioButton");
      // 
      // 
      // 
      this.belowExistingRadioButton.BackgroundStyle.Class = "";
      this.belowExistingRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.belowExistingRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.belowExistingRadioButton.Name = "belowExistingRadioButton";
      this.belowExistingRadioButton.CheckedChanged += new System.EventHandler(this.belowExistingRadioButton_CheckedChanged);
      // 
      // belowNewRadioButton
      // 
      resources.ApplyResources(this.belowNewRadioButton, "belowNewRadioButton");
      // 
      // 
      // 
      this.belowNewRadioButton.BackgroundStyle.Class = "";
      this.belowNewRadioButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.belowNewRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
      this.belowNewRadioButton.Name = "belowNewRadioButton";
      this.belowNewRadioButton.CheckedChanged += new System.EventHandler(this.belowNewRadioButton_CheckedChanged);
      // 
      // existingFlowLayoutPanel
      // 
      resources.ApplyResources(this.existingFlowLayoutPanel, "existingFlowLayoutPanel");
      this.existingFlowLayoutPanel.Controls.Add(this.existingArticleTextBox);
      this.existingFlowLayoutPanel.Controls.Add(this.selectArticleButton);
      this.existingFlowLayoutPanel.Name = "existingFlowLayoutPanel";
      // 
      // existingArticleTextBox
      // 
      resources.ApplyResources(this.existingArticleTextBox, "existingArticleTextBox");
      // 
      // 
      // 
      this.existingArticleTextBox.Border.Class = "TextBoxBorder";
      this.existingArticleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.existingArticleTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("existingArticleTextBox.ButtonCustom.DisplayPosition")));
      this.existingArticleTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("existingArticleTextBox.ButtonCustom.Image")));
      this.existingArticleTextBox.ButtonCustom.Text = resources.GetString("existingArticleTextBox.ButtonCustom.Text");
      this.existingArticleTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("existingArticleTextBox.ButtonCustom2.DisplayPosition")));
      this.existingArticleTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("existingArticleTextBox.ButtonCustom2.Image")));
      this.existingArticleTextBox.ButtonCustom2.Text = resources.GetString("existingArticleTextBox.ButtonCustom2.Text");
      this.existingArticleTextBox.Name = "existingArticleTextBox";
      this.existingArticleTextBox.ReadOnly = true;
      // 
      // selectArticleButton
      // 
      resources.ApplyResources(this.selectArticleButton, "selectArticleButton");
      this.selectArticleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.selectArticleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.selectArticleButton.Name = "selectArticleButton";
      this.selectArticleButton.Click += new System.EventHandler(this.selectArticleButton_Click);
      // 
      // newArticleTextBox
      // 
      resources.ApplyResources(this.newArticleTextBox, "newArticleTextBox");
      // 
      // 
      // 
      this.newArticleTextBox.Border.Class = "TextBoxBorder";
      this.newArticleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.newArticleTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("newArticleTextBox.ButtonCustom.DisplayPosition")));
      this.newArticleTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("newArticleTextBox.ButtonCustom.Image")));
      this.newArticleTextBox.ButtonCustom.Text = resources.GetString("newArticleTextBox.ButtonCustom.Text");
      this.newArticleTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("newArticleTextBox.ButtonCustom2.DisplayPosition")));
      this.newArticleTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("newArticleTextBox.ButtonCustom2.Image")));
      this.newArticleTextBox.ButtonCustom2.Text = resources.GetString("newArticleTextBox.ButtonCustom2.Text");
      this.newArticleTextBox.Name = "newArticleTextBox";
      this.newArticleTextBox.TextChanged += new System.EventHandler(this.newArticleTextBox_TextChanged);
      // 
      // wizardPage3
      // 
      resources.ApplyResources(this.wizardPage3, "wizardPage3");
      this.wizardPage3.AntiAlias = false;
      this.wizardPage3.BackColor = System.Drawing.Color.Transparent;
      this.wizardPage3.Controls.Add(this.label6);
      this.wizardPage3.Controls.Add(this.label7);
      this.wizardPage3.InteriorPage = false;
      this.wizardPage3.Name = "wizardPage3";
      // 
      // 
      // 
      this.wizardPage3.Style.BackgroundImage = global::Lormezo.Plugins.ProjectImport.Properties.Resources.lexi_wizard_left;
      this.wizardPage3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomLeft;
      this.wizardPage3.Style.Class = "";
      this.wizardPage3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.wizardPage3.StyleMouseDown.Class = "";
      this.wizardPage3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.wizardPage3.StyleMouseOver.Class = "";
      this.wizardPage3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // label6
      // 
      this.label6.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.BackgroundStyle.Class = "";
      this.label6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label6.Name = "label6";
      // 
      // label7
      // 
      this.label7.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      resources.ApplyResources(this.label7, "label7");
      this.label7.BackgroundStyle.Class = "";
      this.label7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.label7.Name = "label7";
      // 
      // ProjectImportWizard
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.wizard1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ProjectImportWizard";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.wizard1.ResumeLayout(false);
      this.introWizardPage.ResumeLayout(false);
      this.introWizardPage.PerformLayout();
      this.flowLayoutPanel3.ResumeLayout(false);
      this.flowLayoutPanel3.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.selectWizardPage.ResumeLayout(false);
      this.targetWizardPage.ResumeLayout(false);
      this.groupPanel1.ResumeLayout(false);
      this.groupPanel1.PerformLayout();
      this.flowLayoutPanel2.ResumeLayout(false);
      this.flowLayoutPanel2.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.existingFlowLayoutPanel.ResumeLayout(false);
      this.wizardPage3.ResumeLayout(false);
      this.wizardPage3.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.Wizard wizard1;
    private DevComponents.DotNetBar.WizardPage introWizardPage;
    private DevComponents.DotNetBar.WizardPage selectWizardPage;
    private DevComponents.DotNetBar.WizardPage targetWizardPage;
    private DevComponents.DotNetBar.Controls.CheckBoxX rootRadioButton;
    private DevComponents.DotNetBar.Controls.CheckBoxX belowExistingRadioButton;
    private DevComponents.DotNetBar.Controls.CheckBoxX belowNewRadioButton;
    private System.Windows.Forms.FlowLayoutPanel existingFlowLayoutPanel;
    private DevComponents.DotNetBar.Controls.TextBoxX existingArticleTextBox;
    private DevComponents.DotNetBar.ButtonX selectArticleButton;
    private DevComponents.DotNetBar.Controls.TextBoxX newArticleTextBox;
    private DevComponents.DotNetBar.WizardPage wizardPage3;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
    private DevComponents.DotNetBar.Controls.CheckBoxX filesCheckBox;
    private DevComponents.DotNetBar.Controls.CheckBoxX referencesCheckBox;
    private DevComponents.DotNetBar.Controls.CheckBoxX tagsCheckBox;
    private Lormezo.CommonControls.Controls.IndexOutlineSelection indexOutlineSelection;
    private DevComponents.DotNetBar.LabelX label6;
    private DevComponents.DotNetBar.LabelX label7;
    private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
    private DevComponents.DotNetBar.LabelX label2;
    private DevComponents.DotNetBar.LabelX label4;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevComponents.DotNetBar.LabelX label5;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
    private DevComponents.DotNetBar.Controls.CheckBoxX fullProjectCheckBox;
    private DevComponents.DotNetBar.Controls.CheckBoxX selectionCheckBox;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private DevComponents.DotNetBar.Controls.TextBoxX projectFileTextBox;
    private DevComponents.DotNetBar.ButtonX browseButton;
  }
}

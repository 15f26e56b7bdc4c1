namespace Lormezo.Plugins.FolderExport
{
    partial class FolderExportOptions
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderExportOptions));
            this.exportOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.exportButton = new DevComponents.DotNetBar.ButtonX();
            this.optionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.copyFilesCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.selectionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.completeProjectCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.documentTypesPanel = new DevComponents.DotNetBar.PanelEx();
            this.documentItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.docxButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.docButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.pdfButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.rtfButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.txtButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.htmlButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.exportTitleLabel = new DevComponents.DotNetBar.LabelX();
            this.exportOptionsPanel.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.documentTypesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportOptionsPanel
            // 
            resources.ApplyResources(this.exportOptionsPanel, "exportOptionsPanel");
            this.exportOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportOptionsPanel.Controls.Add(this.panelEx3);
            this.exportOptionsPanel.Controls.Add(this.optionsPanel);
            this.exportOptionsPanel.Controls.Add(this.panelEx1);
            this.exportOptionsPanel.Controls.Add(this.documentTypesPanel);
            this.exportOptionsPanel.Controls.Add(this.exportTitleLabel);
            this.exportOptionsPanel.Name = "exportOptionsPanel";
            this.exportOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.exportOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.exportOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.exportOptionsPanel.Style.GradientAngle = 90;
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Controls.Add(this.exportButton);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.exportButton.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.exportButton.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.folder_into1;
            this.exportButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.exportButton.Name = "exportButton";
            this.exportButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // optionsPanel
            // 
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.optionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.optionsPanel.Controls.Add(this.copyFilesCheckBox);
            this.optionsPanel.Controls.Add(this.labelX8);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.optionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.optionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.optionsPanel.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.optionsPanel.Style.GradientAngle = 90;
            // 
            // copyFilesCheckBox
            // 
            // 
            // 
            // 
            this.copyFilesCheckBox.BackgroundStyle.Class = "";
            this.copyFilesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.copyFilesCheckBox, "copyFilesCheckBox");
            this.copyFilesCheckBox.Checked = true;
            this.copyFilesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.copyFilesCheckBox.CheckValue = "Y";
            this.copyFilesCheckBox.Name = "copyFilesCheckBox";
            this.copyFilesCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX8.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.labelX8.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.BackgroundStyle.PaddingBottom = 7;
            this.labelX8.BackgroundStyle.PaddingLeft = 7;
            this.labelX8.BackgroundStyle.PaddingRight = 7;
            this.labelX8.BackgroundStyle.PaddingTop = 7;
            this.labelX8.Name = "labelX8";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.selectionCheckBox);
            this.panelEx1.Controls.Add(this.completeProjectCheckBox);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // selectionCheckBox
            // 
            // 
            // 
            // 
            this.selectionCheckBox.BackgroundStyle.Class = "";
            this.selectionCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.selectionCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.selectionCheckBox, "selectionCheckBox");
            this.selectionCheckBox.Name = "selectionCheckBox";
            this.selectionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // completeProjectCheckBox
            // 
            // 
            // 
            // 
            this.completeProjectCheckBox.BackgroundStyle.Class = "";
            this.completeProjectCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.completeProjectCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.completeProjectCheckBox, "completeProjectCheckBox");
            this.completeProjectCheckBox.Checked = true;
            this.completeProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.completeProjectCheckBox.CheckValue = "Y";
            this.completeProjectCheckBox.Name = "completeProjectCheckBox";
            this.completeProjectCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // labelX5
            // 
            resources.ApplyResources(this.labelX5, "labelX5");
            // 
            // 
            // 
            this.labelX5.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX5.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.labelX5.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.BackgroundStyle.PaddingBottom = 7;
            this.labelX5.BackgroundStyle.PaddingLeft = 7;
            this.labelX5.BackgroundStyle.PaddingRight = 7;
            this.labelX5.BackgroundStyle.PaddingTop = 7;
            this.labelX5.Name = "labelX5";
            // 
            // documentTypesPanel
            // 
            resources.ApplyResources(this.documentTypesPanel, "documentTypesPanel");
            this.documentTypesPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.documentTypesPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.documentTypesPanel.Controls.Add(this.documentItemPanel);
            this.documentTypesPanel.Controls.Add(this.labelX1);
            this.documentTypesPanel.Name = "documentTypesPanel";
            this.documentTypesPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.documentTypesPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.documentTypesPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.documentTypesPanel.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.documentTypesPanel.Style.GradientAngle = 90;
            // 
            // documentItemPanel
            // 
            resources.ApplyResources(this.documentItemPanel, "documentItemPanel");
            // 
            // 
            // 
            this.documentItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.documentItemPanel.BackgroundStyle.Class = "";
            this.documentItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.documentItemPanel.BackgroundStyle.MarginTop = 5;
            this.documentItemPanel.ContainerControlProcessDialogKey = true;
            this.documentItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.docxButtonItem,
            this.docButtonItem,
            this.pdfButtonItem,
            this.rtfButtonItem,
            this.txtButtonItem,
            this.htmlButtonItem});
            this.documentItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.documentItemPanel.MultiLine = true;
            this.documentItemPanel.Name = "documentItemPanel";
            // 
            // docxButtonItem
            // 
            this.docxButtonItem.AutoCheckOnClick = true;
            this.docxButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.docxButtonItem.Checked = true;
            this.docxButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.docxButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.word;
            resources.ApplyResources(this.docxButtonItem, "docxButtonItem");
            this.docxButtonItem.Name = "docxButtonItem";
            this.docxButtonItem.OptionGroup = "Format";
            // 
            // docButtonItem
            // 
            this.docButtonItem.AutoCheckOnClick = true;
            this.docButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.docButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.docButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.word;
            resources.ApplyResources(this.docButtonItem, "docButtonItem");
            this.docButtonItem.Name = "docButtonItem";
            this.docButtonItem.OptionGroup = "Format";
            // 
            // pdfButtonItem
            // 
            this.pdfButtonItem.AutoCheckOnClick = true;
            this.pdfButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.pdfButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.pdfButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.pdf;
            resources.ApplyResources(this.pdfButtonItem, "pdfButtonItem");
            this.pdfButtonItem.Name = "pdfButtonItem";
            this.pdfButtonItem.OptionGroup = "Format";
            // 
            // rtfButtonItem
            // 
            this.rtfButtonItem.AutoCheckOnClick = true;
            this.rtfButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.rtfButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.rtfButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.word;
            resources.ApplyResources(this.rtfButtonItem, "rtfButtonItem");
            this.rtfButtonItem.Name = "rtfButtonItem";
            this.rtfButtonItem.OptionGroup = "Format";
            // 
            // txtButtonItem
            // 
            this.txtButtonItem.AutoCheckOnClick = true;
            this.txtButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.txtButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.txtButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.txt1;
            resources.ApplyResources(this.txtButtonItem, "txtButtonItem");
            this.txtButtonItem.Name = "txtButtonItem";
            this.txtButtonItem.OptionGroup = "Format";
            // 
            // htmlButtonItem
            // 
            this.htmlButtonItem.AutoCheckOnClick = true;
            this.htmlButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.htmlButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.htmlButtonItem.Image = global::Lormezo.Plugins.FolderExport.Properties.Resources.html;
            resources.ApplyResources(this.htmlButtonItem, "htmlButtonItem");
            this.htmlButtonItem.Name = "htmlButtonItem";
            this.htmlButtonItem.OptionGroup = "Format";
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX1.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackgroundStyle.PaddingBottom = 7;
            this.labelX1.BackgroundStyle.PaddingLeft = 7;
            this.labelX1.BackgroundStyle.PaddingRight = 7;
            this.labelX1.BackgroundStyle.PaddingTop = 7;
            this.labelX1.Name = "labelX1";
            // 
            // exportTitleLabel
            // 
            resources.ApplyResources(this.exportTitleLabel, "exportTitleLabel");
            // 
            // 
            // 
            this.exportTitleLabel.BackgroundStyle.BorderBottomWidth = 1;
            this.exportTitleLabel.BackgroundStyle.Class = "";
            this.exportTitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.exportTitleLabel.Name = "exportTitleLabel";
            this.exportTitleLabel.PaddingBottom = 5;
            this.exportTitleLabel.PaddingTop = 5;
            this.exportTitleLabel.WordWrap = true;
            // 
            // FolderExportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.exportOptionsPanel);
            this.Name = "FolderExportOptions";
            this.exportOptionsPanel.ResumeLayout(false);
            this.exportOptionsPanel.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.documentTypesPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx exportOptionsPanel;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonX exportButton;
        private DevComponents.DotNetBar.PanelEx optionsPanel;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.PanelEx documentTypesPanel;
        private DevComponents.DotNetBar.ItemPanel documentItemPanel;
        private DevComponents.DotNetBar.ButtonItem docxButtonItem;
        private DevComponents.DotNetBar.ButtonItem docButtonItem;
        private DevComponents.DotNetBar.ButtonItem pdfButtonItem;
        private DevComponents.DotNetBar.ButtonItem rtfButtonItem;
        private DevComponents.DotNetBar.ButtonItem txtButtonItem;
        private DevComponents.DotNetBar.ButtonItem htmlButtonItem;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX exportTitleLabel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX selectionCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX completeProjectCheckBox;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX copyFilesCheckBox;
    }
}

using DevComponents.DotNetBar;
using Lormezo.Plugins.FileImport.Resources;
using Lormezo.Plugins.FileImport.Properties;
namespace Lormezo.Plugins.FileImport
{
	partial class FileImportOptions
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FileImportOptions));
            this.exportOptionsPanel = new PanelEx();
            this.panelEx3 = new PanelEx();
            this.importButton = new ButtonX();
            this.optionsPanel = new PanelEx();
            this.labelX4 = new LabelX();
            this.textFrameCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new LabelX();
            this.paragraphCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new LabelX();
            this.plainTextCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX8 = new LabelX();
            this.documentTypesPanel = new PanelEx();
            this.documentItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.docxButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.docButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.pdfButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.rtfButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.txtButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.htmlButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.labelX1 = new LabelX();
            this.exportTitleLabel = new LabelX();
            this.exportOptionsPanel.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.documentTypesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportOptionsPanel
            // 
            resources.ApplyResources(this.exportOptionsPanel, "exportOptionsPanel");
            this.exportOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.exportOptionsPanel.Controls.Add(this.panelEx3);
            this.exportOptionsPanel.Controls.Add(this.optionsPanel);
            this.exportOptionsPanel.Controls.Add(this.documentTypesPanel);
            this.exportOptionsPanel.Controls.Add(this.exportTitleLabel);
            this.exportOptionsPanel.Name = "exportOptionsPanel";
            this.exportOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.exportOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.exportOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
            this.exportOptionsPanel.Style.GradientAngle = 90;
            // 
            // panelEx3
            // 
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.importButton);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BorderColor.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // importButton
            // 
            this.importButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.importButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.importButton.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.document_into1;
            this.importButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.Name = "importButton";
            this.importButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.importButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // optionsPanel
            // 
            resources.ApplyResources(this.optionsPanel, "optionsPanel");
            this.optionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.optionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.optionsPanel.Controls.Add(this.labelX4);
            this.optionsPanel.Controls.Add(this.textFrameCheckBox);
            this.optionsPanel.Controls.Add(this.labelX3);
            this.optionsPanel.Controls.Add(this.paragraphCheckBox);
            this.optionsPanel.Controls.Add(this.labelX2);
            this.optionsPanel.Controls.Add(this.plainTextCheckBox);
            this.optionsPanel.Controls.Add(this.labelX8);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.optionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.optionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.optionsPanel.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.optionsPanel.Style.GradientAngle = 90;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.PaddingBottom = 5;
            this.labelX4.PaddingLeft = 20;
            // 
            // textFrameCheckBox
            // 
            // 
            // 
            // 
            this.textFrameCheckBox.BackgroundStyle.Class = "";
            this.textFrameCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textFrameCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.textFrameCheckBox, "textFrameCheckBox");
            this.textFrameCheckBox.Name = "textFrameCheckBox";
            this.textFrameCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.PaddingBottom = 5;
            this.labelX3.PaddingLeft = 20;
            // 
            // paragraphCheckBox
            // 
            // 
            // 
            // 
            this.paragraphCheckBox.BackgroundStyle.Class = "";
            this.paragraphCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.paragraphCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.paragraphCheckBox, "paragraphCheckBox");
            this.paragraphCheckBox.Name = "paragraphCheckBox";
            this.paragraphCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.PaddingBottom = 5;
            this.labelX2.PaddingLeft = 20;
            // 
            // plainTextCheckBox
            // 
            // 
            // 
            // 
            this.plainTextCheckBox.BackgroundStyle.Class = "";
            this.plainTextCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.plainTextCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.plainTextCheckBox.Checked = true;
            this.plainTextCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.plainTextCheckBox.CheckValue = "Y";
            resources.ApplyResources(this.plainTextCheckBox, "plainTextCheckBox");
            this.plainTextCheckBox.Name = "plainTextCheckBox";
            this.plainTextCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX8
            // 
            // 
            // 
            // 
            this.labelX8.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX8.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.labelX8.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.BackgroundStyle.PaddingBottom = 7;
            this.labelX8.BackgroundStyle.PaddingLeft = 7;
            this.labelX8.BackgroundStyle.PaddingRight = 7;
            this.labelX8.BackgroundStyle.PaddingTop = 7;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // documentTypesPanel
            // 
            resources.ApplyResources(this.documentTypesPanel, "documentTypesPanel");
            this.documentTypesPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.documentTypesPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.documentItemPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.documentItemPanel.MultiLine = true;
            this.documentItemPanel.Name = "documentItemPanel";
            // 
            // docxButtonItem
            // 
            this.docxButtonItem.AutoCheckOnClick = true;
            this.docxButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.docxButtonItem.Checked = true;
            this.docxButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.docxButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.word;
            this.docxButtonItem.Name = "docxButtonItem";
            this.docxButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.docxButtonItem, "docxButtonItem");
            this.docxButtonItem.CheckedChanged += new System.EventHandler(this.docxButtonItem_CheckedChanged);
            // 
            // docButtonItem
            // 
            this.docButtonItem.AutoCheckOnClick = true;
            this.docButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.docButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.docButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.word;
            this.docButtonItem.Name = "docButtonItem";
            this.docButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.docButtonItem, "docButtonItem");
            this.docButtonItem.CheckedChanged += new System.EventHandler(this.docxButtonItem_CheckedChanged);
            // 
            // pdfButtonItem
            // 
            this.pdfButtonItem.AutoCheckOnClick = true;
            this.pdfButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.pdfButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.pdfButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.pdf;
            this.pdfButtonItem.Name = "pdfButtonItem";
            this.pdfButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.pdfButtonItem, "pdfButtonItem");
            this.pdfButtonItem.CheckedChanged += new System.EventHandler(this.pdfButtonItem_CheckedChanged);
            // 
            // rtfButtonItem
            // 
            this.rtfButtonItem.AutoCheckOnClick = true;
            this.rtfButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.rtfButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.rtfButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.word;
            this.rtfButtonItem.Name = "rtfButtonItem";
            this.rtfButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.rtfButtonItem, "rtfButtonItem");
            this.rtfButtonItem.CheckedChanged += new System.EventHandler(this.docxButtonItem_CheckedChanged);
            // 
            // txtButtonItem
            // 
            this.txtButtonItem.AutoCheckOnClick = true;
            this.txtButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.txtButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.txtButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.txt1;
            this.txtButtonItem.Name = "txtButtonItem";
            this.txtButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.txtButtonItem, "txtButtonItem");
            this.txtButtonItem.CheckedChanged += new System.EventHandler(this.docxButtonItem_CheckedChanged);
            // 
            // htmlButtonItem
            // 
            this.htmlButtonItem.AutoCheckOnClick = true;
            this.htmlButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.htmlButtonItem.FixedSize = new System.Drawing.Size(250, 50);
            this.htmlButtonItem.Image = global::Lormezo.Plugins.FileImport.Properties.Resources.html;
            this.htmlButtonItem.Name = "htmlButtonItem";
            this.htmlButtonItem.OptionGroup = "Format";
            resources.ApplyResources(this.htmlButtonItem, "htmlButtonItem");
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX1.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.BackgroundStyle.PaddingBottom = 7;
            this.labelX1.BackgroundStyle.PaddingLeft = 7;
            this.labelX1.BackgroundStyle.PaddingRight = 7;
            this.labelX1.BackgroundStyle.PaddingTop = 7;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // exportTitleLabel
            // 
            // 
            // 
            // 
            this.exportTitleLabel.BackgroundStyle.BorderBottomWidth = 1;
            this.exportTitleLabel.BackgroundStyle.Class = "";
            this.exportTitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.exportTitleLabel, "exportTitleLabel");
            this.exportTitleLabel.Name = "exportTitleLabel";
            this.exportTitleLabel.PaddingBottom = 5;
            this.exportTitleLabel.PaddingTop = 5;
            this.exportTitleLabel.WordWrap = true;
            // 
            // FileImportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.exportOptionsPanel);
            this.Name = "FileImportOptions";
            this.exportOptionsPanel.ResumeLayout(false);
            this.exportOptionsPanel.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.optionsPanel.ResumeLayout(false);
            this.documentTypesPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

		private DevComponents.DotNetBar.PanelEx exportOptionsPanel;
		
		private LabelX exportTitleLabel;
		private DevComponents.DotNetBar.ButtonX importButton;
		private DevComponents.DotNetBar.PanelEx optionsPanel;
		private LabelX labelX8;
		private DevComponents.DotNetBar.PanelEx panelEx3;
		private DevComponents.DotNetBar.PanelEx documentTypesPanel;
		private DevComponents.DotNetBar.ItemPanel documentItemPanel;
		private DevComponents.DotNetBar.ButtonItem docxButtonItem;
		private DevComponents.DotNetBar.ButtonItem docButtonItem;
		private DevComponents.DotNetBar.ButtonItem pdfButtonItem;
		private DevComponents.DotNetBar.ButtonItem rtfButtonItem;
		private DevComponents.DotNetBar.ButtonItem txtButtonItem;
		private LabelX labelX1;
		private LabelX labelX2;
		private DevComponents.DotNetBar.Controls.CheckBoxX plainTextCheckBox;
		private DevComponents.DotNetBar.Controls.CheckBoxX paragraphCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX textFrameCheckBox;
        private LabelX labelX3;
        private LabelX labelX4;
        private DevComponents.DotNetBar.ButtonItem htmlButtonItem;
	}
}

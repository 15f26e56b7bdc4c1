namespace Lormezo.Plugins.DirectoryImport
{
    partial class DirectoryImportOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectoryImportOptions));
            this.exportOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.importButton = new DevComponents.DotNetBar.ButtonX();
            this.exportTitleLabel = new DevComponents.DotNetBar.LabelX();
            this.exportOptionsPanel.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportOptionsPanel
            // 
            resources.ApplyResources(this.exportOptionsPanel, "exportOptionsPanel");
            this.exportOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.exportOptionsPanel.Controls.Add(this.panelEx3);
            this.exportOptionsPanel.Controls.Add(this.exportTitleLabel);
            this.exportOptionsPanel.Name = "exportOptionsPanel";
            this.exportOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.exportOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.exportOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.exportOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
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
            this.importButton.Image = global::Lormezo.Plugins.DirectoryImport.Properties.Resources.folder_into;
            this.importButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.Name = "importButton";
            this.importButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // exportTitleLabel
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
            // DirectoryImportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.exportOptionsPanel);
            this.Name = "DirectoryImportOptions";
            this.exportOptionsPanel.ResumeLayout(false);
            this.exportOptionsPanel.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx exportOptionsPanel;
        private DevComponents.DotNetBar.LabelX exportTitleLabel;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonX importButton;
    }
}

namespace Lormezo.Plugins.ProjectImport
{
    partial class ProjectImportOptions
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectImportOptions));
            this.exportOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.importButton = new DevComponents.DotNetBar.ButtonX();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.filesCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.referencesCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label1 = new DevComponents.DotNetBar.LabelX();
            this.tagsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.newArticleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.existingArticleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.belowExistingCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.belowNewCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.selectArticleButton = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.fullProjectCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.selectionCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.exportTitleLabel = new DevComponents.DotNetBar.LabelX();
            this.exportOptionsPanel.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.panelEx4.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // exportOptionsPanel
            // 
            resources.ApplyResources(this.exportOptionsPanel, "exportOptionsPanel");
            this.exportOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.exportOptionsPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.exportOptionsPanel.Controls.Add(this.panelEx3);
            this.exportOptionsPanel.Controls.Add(this.panelEx4);
            this.exportOptionsPanel.Controls.Add(this.panelEx2);
            this.exportOptionsPanel.Controls.Add(this.panelEx1);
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
            this.importButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.importButton.Image = global::Lormezo.Plugins.ProjectImport.Properties.Resources.folder_cubes1;
            this.importButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            resources.ApplyResources(this.importButton, "importButton");
            this.importButton.Name = "importButton";
            this.importButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // panelEx4
            // 
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx4.Controls.Add(this.filesCheckBox);
            this.panelEx4.Controls.Add(this.referencesCheckBox);
            this.panelEx4.Controls.Add(this.label1);
            this.panelEx4.Controls.Add(this.tagsCheckBox);
            this.panelEx4.Controls.Add(this.labelX2);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.panelEx4.Style.GradientAngle = 90;
            // 
            // filesCheckBox
            // 
            // 
            // 
            // 
            this.filesCheckBox.BackgroundStyle.Class = "";
            this.filesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filesCheckBox.Checked = true;
            this.filesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filesCheckBox.CheckValue = "Y";
            resources.ApplyResources(this.filesCheckBox, "filesCheckBox");
            this.filesCheckBox.Name = "filesCheckBox";
            // 
            // referencesCheckBox
            // 
            // 
            // 
            // 
            this.referencesCheckBox.BackgroundStyle.Class = "";
            this.referencesCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.referencesCheckBox.Checked = true;
            this.referencesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.referencesCheckBox.CheckValue = "Y";
            resources.ApplyResources(this.referencesCheckBox, "referencesCheckBox");
            this.referencesCheckBox.Name = "referencesCheckBox";
            // 
            // label1
            // 
            // 
            // 
            // 
            this.label1.BackgroundStyle.Class = "";
            this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tagsCheckBox
            // 
            // 
            // 
            // 
            this.tagsCheckBox.BackgroundStyle.Class = "";
            this.tagsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tagsCheckBox.Checked = true;
            this.tagsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tagsCheckBox.CheckValue = "Y";
            resources.ApplyResources(this.tagsCheckBox, "tagsCheckBox");
            this.tagsCheckBox.Name = "tagsCheckBox";
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.labelX2.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.labelX2.BackgroundStyle.BorderBottomWidth = 1;
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.BackgroundStyle.PaddingBottom = 7;
            this.labelX2.BackgroundStyle.PaddingLeft = 7;
            this.labelX2.BackgroundStyle.PaddingRight = 7;
            this.labelX2.BackgroundStyle.PaddingTop = 7;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            // 
            // panelEx2
            // 
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.newArticleTextBox);
            this.panelEx2.Controls.Add(this.existingArticleTextBox);
            this.panelEx2.Controls.Add(this.belowExistingCheckBox);
            this.panelEx2.Controls.Add(this.belowNewCheckBox);
            this.panelEx2.Controls.Add(this.labelX3);
            this.panelEx2.Controls.Add(this.checkBoxX1);
            this.panelEx2.Controls.Add(this.selectArticleButton);
            this.panelEx2.Controls.Add(this.labelX1);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // newArticleTextBox
            // 
            // 
            // 
            // 
            this.newArticleTextBox.Border.Class = "TextBoxBorder";
            this.newArticleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.newArticleTextBox, "newArticleTextBox");
            this.newArticleTextBox.Name = "newArticleTextBox";
            // 
            // existingArticleTextBox
            // 
            // 
            // 
            // 
            this.existingArticleTextBox.Border.Class = "TextBoxBorder";
            this.existingArticleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.existingArticleTextBox, "existingArticleTextBox");
            this.existingArticleTextBox.Name = "existingArticleTextBox";
            // 
            // belowExistingCheckBox
            // 
            // 
            // 
            // 
            this.belowExistingCheckBox.BackgroundStyle.Class = "";
            this.belowExistingCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.belowExistingCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.belowExistingCheckBox, "belowExistingCheckBox");
            this.belowExistingCheckBox.Name = "belowExistingCheckBox";
            this.belowExistingCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.belowExistingCheckBox.CheckedChanged += new System.EventHandler(this.belowExistingCheckBox_CheckedChanged);
            // 
            // belowNewCheckBox
            // 
            // 
            // 
            // 
            this.belowNewCheckBox.BackgroundStyle.Class = "";
            this.belowNewCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.belowNewCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.belowNewCheckBox, "belowNewCheckBox");
            this.belowNewCheckBox.Name = "belowNewCheckBox";
            this.belowNewCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.belowNewCheckBox.CheckedChanged += new System.EventHandler(this.belowNewCheckBox_CheckedChanged);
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
            this.labelX3.WordWrap = true;
            // 
            // checkBoxX1
            // 
            // 
            // 
            // 
            this.checkBoxX1.BackgroundStyle.Class = "";
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // selectArticleButton
            // 
            this.selectArticleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.selectArticleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            resources.ApplyResources(this.selectArticleButton, "selectArticleButton");
            this.selectArticleButton.Name = "selectArticleButton";
            this.selectArticleButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.selectArticleButton.Click += new System.EventHandler(this.selectArticleButton_Click);
            // 
            // labelX1
            // 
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
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.fullProjectCheckBox);
            this.panelEx1.Controls.Add(this.selectionCheckBox);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.SystemColors.ControlLight;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // fullProjectCheckBox
            // 
            // 
            // 
            // 
            this.fullProjectCheckBox.BackgroundStyle.Class = "";
            this.fullProjectCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fullProjectCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.fullProjectCheckBox.Checked = true;
            this.fullProjectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fullProjectCheckBox.CheckValue = "Y";
            resources.ApplyResources(this.fullProjectCheckBox, "fullProjectCheckBox");
            this.fullProjectCheckBox.Name = "fullProjectCheckBox";
            this.fullProjectCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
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
            this.selectionCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX5
            // 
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
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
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
            // ProjectImportOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.exportOptionsPanel);
            this.Name = "ProjectImportOptions";
            this.exportOptionsPanel.ResumeLayout(false);
            this.exportOptionsPanel.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx exportOptionsPanel;
        private DevComponents.DotNetBar.ButtonX importButton;
        private DevComponents.DotNetBar.LabelX exportTitleLabel;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.CheckBoxX fullProjectCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX selectionCheckBox;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX selectArticleButton;
        private DevComponents.DotNetBar.LabelX label1;
        private DevComponents.DotNetBar.Controls.CheckBoxX filesCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX referencesCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX tagsCheckBox;
        private DevComponents.DotNetBar.Controls.TextBoxX newArticleTextBox;
        private DevComponents.DotNetBar.Controls.TextBoxX existingArticleTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX belowExistingCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX belowNewCheckBox;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;

    }
}

namespace Lormezo.ContentControl
{
    partial class SearchResultView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchResultView));
            this.resultItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
            this.resultLabel = new DevComponents.DotNetBar.LabelX();
            this.resultPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.resultNavigationPanel = new DevComponents.DotNetBar.PanelEx();
            this.navigationItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.queryTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.queryOptionsComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.singleTermComboItem = new DevComponents.Editors.ComboItem();
            this.allTermsComboItem = new DevComponents.Editors.ComboItem();
            this.exactComboItem = new DevComponents.Editors.ComboItem();
            this.allowLeadingWildcardCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.resultPanelEx.SuspendLayout();
            this.resultNavigationPanel.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // resultItemPanel
            // 
            resources.ApplyResources(this.resultItemPanel, "resultItemPanel");
            this.resultItemPanel.BackgroundStyle.Class = "ItemPanel";
            this.resultItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.resultItemPanel.ContainerControlProcessDialogKey = true;
            this.resultItemPanel.FitButtonsToContainerWidth = true;
            this.resultItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2,
            this.buttonItem6});
            this.resultItemPanel.ItemSpacing = 6;
            this.resultItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.resultItemPanel.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.resultItemPanel.Name = "resultItemPanel";
            this.resultItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonItem1
            // 
            this.buttonItem1.BeginGroup = true;
            this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.ImageFixedSize = new System.Drawing.Size(80, 80);
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.ShowSubItems = false;
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3});
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            // 
            // labelItem3
            // 
            this.labelItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem3.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem3.Name = "labelItem3";
            this.labelItem3.PaddingBottom = 1;
            this.labelItem3.PaddingLeft = 10;
            this.labelItem3.PaddingTop = 1;
            this.labelItem3.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem3, "labelItem3");
            // 
            // buttonItem2
            // 
            this.buttonItem2.BeginGroup = true;
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Checked = true;
            this.buttonItem2.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem2.Image")));
            this.buttonItem2.ImageFixedSize = new System.Drawing.Size(80, 80);
            this.buttonItem2.ImagePaddingHorizontal = 20;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.ShowSubItems = false;
            this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2});
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            // 
            // labelItem2
            // 
            this.labelItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingBottom = 1;
            this.labelItem2.PaddingLeft = 10;
            this.labelItem2.PaddingTop = 1;
            this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem2, "labelItem2");
            // 
            // buttonItem6
            // 
            this.buttonItem6.BeginGroup = true;
            this.buttonItem6.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem6.Image = global::Lormezo.ContentControl.Properties.Resources.address_book23;
            this.buttonItem6.ImageFixedSize = new System.Drawing.Size(80, 80);
            this.buttonItem6.ImagePaddingHorizontal = 20;
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.ShowSubItems = false;
            this.buttonItem6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem4});
            resources.ApplyResources(this.buttonItem6, "buttonItem6");
            // 
            // labelItem4
            // 
            this.labelItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem4.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem4.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem4.Name = "labelItem4";
            this.labelItem4.PaddingBottom = 1;
            this.labelItem4.PaddingLeft = 10;
            this.labelItem4.PaddingTop = 1;
            this.labelItem4.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem4, "labelItem4");
            // 
            // resultLabel
            // 
            this.resultLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.resultLabel, "resultLabel");
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.PaddingBottom = 5;
            this.resultLabel.PaddingLeft = 5;
            this.resultLabel.PaddingRight = 5;
            this.resultLabel.PaddingTop = 5;
            this.resultLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resultLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // resultPanelEx
            // 
            this.resultPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.resultPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resultPanelEx.Controls.Add(this.resultItemPanel);
            this.resultPanelEx.Controls.Add(this.resultNavigationPanel);
            resources.ApplyResources(this.resultPanelEx, "resultPanelEx");
            this.resultPanelEx.Name = "resultPanelEx";
            this.resultPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.resultPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.resultPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.resultPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.resultPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.resultPanelEx.Style.GradientAngle = 90;
            // 
            // resultNavigationPanel
            // 
            this.resultNavigationPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.resultNavigationPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.resultNavigationPanel.Controls.Add(this.navigationItemPanel);
            resources.ApplyResources(this.resultNavigationPanel, "resultNavigationPanel");
            this.resultNavigationPanel.Name = "resultNavigationPanel";
            this.resultNavigationPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.resultNavigationPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.resultNavigationPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.resultNavigationPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.resultNavigationPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.resultNavigationPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.resultNavigationPanel.Style.GradientAngle = 90;
            // 
            // navigationItemPanel
            // 
            this.navigationItemPanel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.navigationItemPanel.BackgroundStyle.BackColorGradientAngle = 90;
            this.navigationItemPanel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.navigationItemPanel.BackgroundStyle.Class = "ItemPanel";
            this.navigationItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.navigationItemPanel.BackgroundStyle.PaddingBottom = 4;
            this.navigationItemPanel.BackgroundStyle.PaddingLeft = 4;
            this.navigationItemPanel.BackgroundStyle.PaddingRight = 4;
            this.navigationItemPanel.BackgroundStyle.PaddingTop = 4;
            this.navigationItemPanel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.navigationItemPanel, "navigationItemPanel");
            this.navigationItemPanel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.navigationItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem3,
            this.buttonItem4,
            this.buttonItem5});
            this.navigationItemPanel.ItemSpacing = 5;
            this.navigationItemPanel.LicenseKey = "00000000-0000-0000-0000-000000000000";
            this.navigationItemPanel.Name = "navigationItemPanel";
            this.navigationItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonItem3
            // 
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem3.Image = global::Lormezo.ContentControl.Properties.Resources.arrow_left_green;
            this.buttonItem3.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem3.Name = "buttonItem3";
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            // 
            // buttonItem4
            // 
            this.buttonItem4.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem4.Name = "buttonItem4";
            resources.ApplyResources(this.buttonItem4, "buttonItem4");
            // 
            // buttonItem5
            // 
            this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem5.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem5.Image = global::Lormezo.ContentControl.Properties.Resources.arrow_right_green;
            this.buttonItem5.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.buttonItem5.Name = "buttonItem5";
            resources.ApplyResources(this.buttonItem5, "buttonItem5");
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.queryTextBox);
            this.flowLayoutPanel1.Controls.Add(this.queryOptionsComboBox);
            this.flowLayoutPanel1.Controls.Add(this.allowLeadingWildcardCheckBox);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // queryTextBox
            // 
            resources.ApplyResources(this.queryTextBox, "queryTextBox");
            this.queryTextBox.Border.Class = "TextBoxBorder";
            this.queryTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryTextBox.ButtonCustom.Image = global::Lormezo.ContentControl.Properties.Resources.view;
            this.queryTextBox.ButtonCustom.Visible = true;
            this.queryTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.queryTextBox.Name = "queryTextBox";
            this.queryTextBox.ButtonCustomClick += new System.EventHandler(this.queryTextBox_ButtonCustomClick);
            this.queryTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.queryTextBox_KeyDown);
            // 
            // queryOptionsComboBox
            // 
            resources.ApplyResources(this.queryOptionsComboBox, "queryOptionsComboBox");
            this.queryOptionsComboBox.DisplayMember = "Text";
            this.queryOptionsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.queryOptionsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.queryOptionsComboBox.FormattingEnabled = true;
            this.queryOptionsComboBox.Items.AddRange(new object[] {
            this.singleTermComboItem,
            this.allTermsComboItem,
            this.exactComboItem});
            this.queryOptionsComboBox.Name = "queryOptionsComboBox";
            this.queryOptionsComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // singleTermComboItem
            // 
            resources.ApplyResources(this.singleTermComboItem, "singleTermComboItem");
            // 
            // allTermsComboItem
            // 
            resources.ApplyResources(this.allTermsComboItem, "allTermsComboItem");
            // 
            // exactComboItem
            // 
            resources.ApplyResources(this.exactComboItem, "exactComboItem");
            // 
            // allowLeadingWildcardCheckBox
            // 
            resources.ApplyResources(this.allowLeadingWildcardCheckBox, "allowLeadingWildcardCheckBox");
            this.allowLeadingWildcardCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.allowLeadingWildcardCheckBox.Name = "allowLeadingWildcardCheckBox";
            this.allowLeadingWildcardCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // SearchResultView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resultPanelEx);
            this.Controls.Add(this.resultLabel);
            this.Controls.Add(this.panelEx2);
            this.Name = "SearchResultView";
            this.resultPanelEx.ResumeLayout(false);
            this.resultNavigationPanel.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ItemPanel resultItemPanel;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.LabelX resultLabel;
        private DevComponents.DotNetBar.PanelEx resultPanelEx;
        private DevComponents.DotNetBar.PanelEx resultNavigationPanel;
        private DevComponents.DotNetBar.ItemPanel navigationItemPanel;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.LabelItem labelItem4;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.Controls.TextBoxX queryTextBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx queryOptionsComboBox;
        private DevComponents.Editors.ComboItem singleTermComboItem;
        private DevComponents.Editors.ComboItem allTermsComboItem;
        private DevComponents.Editors.ComboItem exactComboItem;
        private DevComponents.DotNetBar.Controls.CheckBoxX allowLeadingWildcardCheckBox;
    }
}

namespace Lormezo.Backstage
{
    partial class PrintContent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintContent));
            this.printItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.currentArticleButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.projectButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // printItemPanel
            // 
            resources.ApplyResources(this.printItemPanel, "printItemPanel");
            this.printItemPanel.BackColor = System.Drawing.Color.Transparent;
            this.printItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(175, 255, 255, 255);
            this.printItemPanel.BackgroundStyle.Class = "";
            this.printItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.printItemPanel.ContainerControlProcessDialogKey = true;
            this.printItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.currentArticleButtonItem,
            this.projectButtonItem,
            this.buttonItem3,
            this.buttonItem4,
            this.buttonItem5});
            this.printItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.printItemPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.printItemPanel.Name = "printItemPanel";
            // 
            // currentArticleButtonItem
            // 
            resources.ApplyResources(this.currentArticleButtonItem, "currentArticleButtonItem");
            this.currentArticleButtonItem.AutoCheckOnClick = true;
            this.currentArticleButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.currentArticleButtonItem.Checked = true;
            this.currentArticleButtonItem.Image = global::Lormezo.Properties.Resources.element1;
            this.currentArticleButtonItem.ImagePaddingHorizontal = 14;
            this.currentArticleButtonItem.Name = "currentArticleButtonItem";
            this.currentArticleButtonItem.OptionGroup = "content";
            this.currentArticleButtonItem.Click += new System.EventHandler(this.currentArticleButtonItem_Click_1);
            // 
            // projectButtonItem
            // 
            resources.ApplyResources(this.projectButtonItem, "projectButtonItem");
            this.projectButtonItem.AutoCheckOnClick = true;
            this.projectButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.projectButtonItem.Image = global::Lormezo.Properties.Resources.box;
            this.projectButtonItem.ImagePaddingHorizontal = 14;
            this.projectButtonItem.Name = "projectButtonItem";
            this.projectButtonItem.OptionGroup = "content";
            this.projectButtonItem.Click += new System.EventHandler(this.currentArticleButtonItem_Click_1);
            // 
            // buttonItem3
            // 
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            this.buttonItem3.AutoCheckOnClick = true;
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Image = global::Lormezo.Properties.Resources.branch;
            this.buttonItem3.ImagePaddingHorizontal = 14;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.OptionGroup = "content";
            this.buttonItem3.Click += new System.EventHandler(this.currentArticleButtonItem_Click_1);
            // 
            // buttonItem4
            // 
            resources.ApplyResources(this.buttonItem4, "buttonItem4");
            this.buttonItem4.AutoCheckOnClick = true;
            this.buttonItem4.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem4.Image = global::Lormezo.Properties.Resources.index;
            this.buttonItem4.ImagePaddingHorizontal = 14;
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.OptionGroup = "content";
            this.buttonItem4.Click += new System.EventHandler(this.currentArticleButtonItem_Click_1);
            // 
            // buttonItem5
            // 
            resources.ApplyResources(this.buttonItem5, "buttonItem5");
            this.buttonItem5.AutoCheckOnClick = true;
            this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem5.Image = global::Lormezo.Properties.Resources.address_book23;
            this.buttonItem5.ImagePaddingHorizontal = 14;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.OptionGroup = "content";
            this.buttonItem5.Click += new System.EventHandler(this.currentArticleButtonItem_Click_1);
            // 
            // PrintContent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.printItemPanel);
            this.Name = "PrintContent";
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ItemPanel printItemPanel;
        private DevComponents.DotNetBar.ButtonItem currentArticleButtonItem;
        private DevComponents.DotNetBar.ButtonItem projectButtonItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
    }
}

namespace Lormezo
{
    partial class ArticleBreadcrumb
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticleBreadcrumb));
            this.crumbBar = new DevComponents.DotNetBar.CrumbBar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.domainUpDown = new System.Windows.Forms.DomainUpDown();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // crumbBar
            // 
            resources.ApplyResources(this.crumbBar, "crumbBar");
            // 
            // 
            // 
            this.crumbBar.BackgroundStyle.Class = "CrumbBarBackgroundKey";
            this.crumbBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.crumbBar.ContainerControlProcessDialogKey = true;
            this.crumbBar.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.crumbBar.Name = "crumbBar";
            this.crumbBar.Style = DevComponents.DotNetBar.eCrumbBarStyle.OfficeOrb;
            this.crumbBar.SelectedItemChanged += new DevComponents.DotNetBar.CrumBarSelectionEventHandler(this.crumbBar_SelectedItemChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.domainUpDown, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.crumbBar, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelX1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // domainUpDown
            // 
            resources.ApplyResources(this.domainUpDown, "domainUpDown");
            this.domainUpDown.Name = "domainUpDown";
            this.domainUpDown.SelectedItemChanged += new System.EventHandler(this.domainUpDown_SelectedItemChanged);
            // 
            // labelX1
            // 
            resources.ApplyResources(this.labelX1, "labelX1");
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Name = "labelX1";
            // 
            // ArticleBreadcrumb
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ArticleBreadcrumb";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.CrumbBar crumbBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DomainUpDown domainUpDown;
        private DevComponents.DotNetBar.LabelX labelX1;

    }
}

namespace Lormezo
{
    partial class NewProject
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewProject));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.titleTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pathTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.browseButton = new DevComponents.DotNetBar.ButtonX();
            this.openExamplesDomainCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.titleTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.openExamplesDomainCheckBox, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.BackColor = System.Drawing.Color.White;
            this.titleTextBox.Border.Class = "TextBoxBorder";
            this.titleTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.titleTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("titleTextBox.ButtonCustom.DisplayPosition")));
            this.titleTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("titleTextBox.ButtonCustom.Image")));
            this.titleTextBox.ButtonCustom.Text = resources.GetString("titleTextBox.ButtonCustom.Text");
            this.titleTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("titleTextBox.ButtonCustom2.DisplayPosition")));
            this.titleTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("titleTextBox.ButtonCustom2.Image")));
            this.titleTextBox.ButtonCustom2.Text = resources.GetString("titleTextBox.ButtonCustom2.Text");
            this.titleTextBox.ForeColor = System.Drawing.Color.Black;
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.TextChanged += new System.EventHandler(this.titleTextBox_TextChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.pathTextBox);
            this.flowLayoutPanel2.Controls.Add(this.browseButton);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // pathTextBox
            // 
            resources.ApplyResources(this.pathTextBox, "pathTextBox");
            this.pathTextBox.BackColor = System.Drawing.Color.White;
            this.pathTextBox.Border.Class = "TextBoxBorder";
            this.pathTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.pathTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("pathTextBox.ButtonCustom.DisplayPosition")));
            this.pathTextBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("pathTextBox.ButtonCustom.Image")));
            this.pathTextBox.ButtonCustom.Text = resources.GetString("pathTextBox.ButtonCustom.Text");
            this.pathTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("pathTextBox.ButtonCustom2.DisplayPosition")));
            this.pathTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("pathTextBox.ButtonCustom2.Image")));
            this.pathTextBox.ButtonCustom2.Text = resources.GetString("pathTextBox.ButtonCustom2.Text");
            this.pathTextBox.ForeColor = System.Drawing.Color.Black;
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.ReadOnly = true;
            this.pathTextBox.TextChanged += new System.EventHandler(this.pathTextBox_TextChanged);
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.browseButton.Image = global::Lormezo.Properties.Resources.folder1;
            this.browseButton.Name = "browseButton";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // openExamplesDomainCheckBox
            // 
            resources.ApplyResources(this.openExamplesDomainCheckBox, "openExamplesDomainCheckBox");
            this.openExamplesDomainCheckBox.BackgroundStyle.Class = "";
            this.openExamplesDomainCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.openExamplesDomainCheckBox.Checked = true;
            this.openExamplesDomainCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.openExamplesDomainCheckBox.CheckValue = "Y";
            this.openExamplesDomainCheckBox.Name = "openExamplesDomainCheckBox";
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.cancelButton);
            this.flowLayoutPanel1.Controls.Add(this.okButton);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Name = "panel1";
            // 
            // NewProject
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewDomainWizard_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevComponents.DotNetBar.Controls.TextBoxX titleTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevComponents.DotNetBar.ButtonX browseButton;
        private DevComponents.DotNetBar.Controls.TextBoxX pathTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX openExamplesDomainCheckBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.ButtonX okButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
    }
}

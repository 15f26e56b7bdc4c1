namespace Lormezo.Backstage
{
    partial class PrintPrinters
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
            this.printersItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.SuspendLayout();
            // 
            // printersItemPanel
            // 
            this.printersItemPanel.AutoScroll = true;
            this.printersItemPanel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.printersItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.printersItemPanel.BackgroundStyle.Class = "";
            this.printersItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.printersItemPanel.ContainerControlProcessDialogKey = true;
            this.printersItemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printersItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.printersItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.printersItemPanel.Location = new System.Drawing.Point(0, 0);
            this.printersItemPanel.Name = "printersItemPanel";
            this.printersItemPanel.Size = new System.Drawing.Size(377, 379);
            this.printersItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.printersItemPanel.TabIndex = 4;
            // 
            // PrintPrinters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.printersItemPanel);
            this.Name = "PrintPrinters";
            this.Size = new System.Drawing.Size(377, 379);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.ItemPanel printersItemPanel;
    }
}

namespace Lormezo.CommonControls.Controls
{
	partial class ImagesGrid
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImagesGrid));
			this.imagesRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.filterTextBox = new FilterTextBoxX();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.imagesListView = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.previewImageList = new System.Windows.Forms.ImageList(this.components);
			this.panelEx2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imagesRefreshBackgroundWorker
			// 
			this.imagesRefreshBackgroundWorker.WorkerReportsProgress = true;
			this.imagesRefreshBackgroundWorker.WorkerSupportsCancellation = true;
			this.imagesRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.imagesRefreshBackgroundWorker_DoWork);
			this.imagesRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.imagesRefreshBackgroundWorker_ProgressChanged);
			this.imagesRefreshBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.imagesRefreshBackgroundWorker_RunWorkerCompleted);
			// 
			// filterTextBox
			// 
			resources.ApplyResources(this.filterTextBox, "filterTextBox");
			this.filterTextBox.Border.Class = "TextBoxBorder";
			this.filterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.filterTextBox.ButtonCustom.DisplayPosition = ((int)(resources.GetObject("filterTextBox.ButtonCustom.DisplayPosition")));
			this.filterTextBox.ButtonCustom.Image = global::Lormezo.CommonControls.Properties.Resources.navigate_cross;
			this.filterTextBox.ButtonCustom.Text = resources.GetString("filterTextBox.ButtonCustom.Text");
			this.filterTextBox.ButtonCustom.Visible = true;
			this.filterTextBox.ButtonCustom2.DisplayPosition = ((int)(resources.GetObject("filterTextBox.ButtonCustom2.DisplayPosition")));
			this.filterTextBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("filterTextBox.ButtonCustom2.Image")));
			this.filterTextBox.ButtonCustom2.Text = resources.GetString("filterTextBox.ButtonCustom2.Text");
			this.filterTextBox.Interval = 500D;
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.FilterTextChanged += new System.EventHandler(this.filterTextBox_FilterTextChanged);
			this.filterTextBox.ButtonCustomClick += new System.EventHandler(this.deleteFilterToolStripButton_Click);
			this.filterTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterTextBox_KeyDown);
			// 
			// panelEx2
			// 
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.panelEx2.Controls.Add(this.filterTextBox);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			// 
			// imagesListView
			// 
			resources.ApplyResources(this.imagesListView, "imagesListView");
			this.imagesListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.imagesListView.Border.Class = "ListViewBorder";
			this.imagesListView.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.imagesListView.LargeImageList = this.previewImageList;
			this.imagesListView.MultiSelect = false;
			this.imagesListView.Name = "imagesListView";
			this.imagesListView.ShowGroups = false;
			this.imagesListView.ShowItemToolTips = true;
			this.imagesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.imagesListView.UseCompatibleStateImageBehavior = false;
			this.imagesListView.SelectedIndexChanged += new System.EventHandler(this.imagesListView_SelectedIndexChanged);
			this.imagesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imagesListView_MouseDoubleClick);
			// 
			// previewImageList
			// 
			this.previewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			resources.ApplyResources(this.previewImageList, "previewImageList");
			this.previewImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ImagesGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.imagesListView);
			this.Controls.Add(this.panelEx2);
			this.Name = "ImagesGrid";
			this.Load += new System.EventHandler(this.Images_Load);
			this.panelEx2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.BackgroundWorker imagesRefreshBackgroundWorker;
		private FilterTextBoxX filterTextBox;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.Controls.ListViewEx imagesListView;
		private System.Windows.Forms.ImageList previewImageList;
	}
}

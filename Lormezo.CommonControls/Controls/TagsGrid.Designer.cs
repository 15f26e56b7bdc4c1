namespace Lormezo.CommonControls.Controls
{
    partial class TagsGrid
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagsGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.generateTagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tagsDataGridViewX = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.tagColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.filterTextBox = new FilterTextBoxX();
            this.tagsTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.cloudItemContainer = new DevComponents.DotNetBar.ItemContainer();
            this.tagCloutTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tagsDataGridViewX)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateTagsToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // generateTagsToolStripMenuItem
            // 
            this.generateTagsToolStripMenuItem.Name = "generateTagsToolStripMenuItem";
            resources.ApplyResources(this.generateTagsToolStripMenuItem, "generateTagsToolStripMenuItem");
            this.generateTagsToolStripMenuItem.Click += new System.EventHandler(this.generateTagsToolStripMenuItem_Click);
            // 
            // superTabControl
            // 
            this.superTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            // 
            // 
            // 
            // 
            // 
            // 
            this.superTabControl.ControlBox.CloseBox.Name = "";
            // 
            // 
            // 
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.Name = "";
            this.superTabControl.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl.ControlBox.MenuBox,
            this.superTabControl.ControlBox.CloseBox});
            this.superTabControl.ControlBox.Visible = false;
            this.superTabControl.Controls.Add(this.superTabControlPanel1);
            this.superTabControl.Controls.Add(this.superTabControlPanel2);
            resources.ApplyResources(this.superTabControl, "superTabControl");
            this.superTabControl.Name = "superTabControl";
            this.superTabControl.ReorderTabsEnabled = true;
            this.superTabControl.SelectedTabIndex = 0;
            this.superTabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tagsTabItem,
            this.tagCloutTabItem});
            this.superTabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl_SelectedTabChanged);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.tagsDataGridViewX);
            this.superTabControlPanel1.Controls.Add(this.panelEx2);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.tagsTabItem;
            // 
            // tagsDataGridViewX
            // 
            this.tagsDataGridViewX.AllowUserToAddRows = false;
            this.tagsDataGridViewX.AllowUserToDeleteRows = false;
            this.tagsDataGridViewX.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tagsDataGridViewX.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.tagsDataGridViewX.BackgroundColor = System.Drawing.SystemColors.Window;
            this.tagsDataGridViewX.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tagsDataGridViewX.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tagsDataGridViewX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tagsDataGridViewX.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tagColumn,
            this.countColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tagsDataGridViewX.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.tagsDataGridViewX, "tagsDataGridViewX");
            this.tagsDataGridViewX.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.tagsDataGridViewX.HighlightSelectedColumnHeaders = false;
            this.tagsDataGridViewX.MultiSelect = false;
            this.tagsDataGridViewX.Name = "tagsDataGridViewX";
            this.tagsDataGridViewX.ReadOnly = true;
            this.tagsDataGridViewX.RowHeadersVisible = false;
            this.tagsDataGridViewX.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.tagsDataGridViewX.SelectAllSignVisible = false;
            this.tagsDataGridViewX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tagsDataGridViewX.ShowCellErrors = false;
            this.tagsDataGridViewX.ShowEditingIcon = false;
            this.tagsDataGridViewX.ShowRowErrors = false;
            this.tagsDataGridViewX.UseCustomBackgroundColor = true;
            this.tagsDataGridViewX.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.tagsDataGridViewX_CellBeginEdit);
            this.tagsDataGridViewX.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.tagsDataGridViewX_CellEndEdit);
            this.tagsDataGridViewX.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tagsDataGridViewX_CellMouseUp);
            // 
            // tagColumn
            // 
            this.tagColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.tagColumn.FillWeight = 152.2843F;
            resources.ApplyResources(this.tagColumn, "tagColumn");
            this.tagColumn.Name = "tagColumn";
            this.tagColumn.ReadOnly = true;
            // 
            // countColumn
            // 
            this.countColumn.FillWeight = 47.71573F;
            resources.ApplyResources(this.countColumn, "countColumn");
            this.countColumn.Name = "countColumn";
            this.countColumn.ReadOnly = true;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.filterTextBox);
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
            // filterTextBox
            // 
            // 
            // 
            // 
            this.filterTextBox.Border.Class = "TextBoxBorder";
            this.filterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterTextBox.ButtonCustom.Image = global::Lormezo.CommonControls.Properties.Resources.navigate_cross;
            this.filterTextBox.ButtonCustom.Visible = true;
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Interval = 500D;
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.FilterTextChanged += new System.EventHandler(this.filterTextBox_FilterTextChanged);
            this.filterTextBox.ButtonCustomClick += new System.EventHandler(this.deleteFilterToolStripButton_Click);
            this.filterTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterTextBox_KeyDown);
            // 
            // tagsTabItem
            // 
            this.tagsTabItem.AttachedControl = this.superTabControlPanel1;
            this.tagsTabItem.GlobalItem = false;
            this.tagsTabItem.Name = "tagsTabItem";
            resources.ApplyResources(this.tagsTabItem, "tagsTabItem");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.itemPanel1);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.tagCloutTabItem;
            // 
            // itemPanel1
            // 
            resources.ApplyResources(this.itemPanel1, "itemPanel1");
            // 
            // 
            // 
            this.itemPanel1.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cloudItemContainer});
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            // 
            // cloudItemContainer
            // 
            // 
            // 
            // 
            this.cloudItemContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cloudItemContainer.MultiLine = true;
            this.cloudItemContainer.Name = "cloudItemContainer";
            // 
            // 
            // 
            this.cloudItemContainer.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tagCloutTabItem
            // 
            this.tagCloutTabItem.AttachedControl = this.superTabControlPanel2;
            this.tagCloutTabItem.GlobalItem = false;
            this.tagCloutTabItem.Name = "tagCloutTabItem";
            resources.ApplyResources(this.tagCloutTabItem, "tagCloutTabItem");
            // 
            // TagsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superTabControl);
            this.Name = "TagsGrid";
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tagsDataGridViewX)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem generateTagsToolStripMenuItem;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private DevComponents.DotNetBar.ItemContainer cloudItemContainer;
        private DevComponents.DotNetBar.SuperTabItem tagCloutTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.SuperTabItem tagsTabItem;
        private DevComponents.DotNetBar.Controls.DataGridViewX tagsDataGridViewX;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private FilterTextBoxX filterTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn tagColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countColumn;
    }
}

namespace Lormezo.CommonControls.Controls
{
    partial class EditTagsGrid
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTagsGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bar5 = new DevComponents.DotNetBar.Bar();
            this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
            this.newTagComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
            this.addTagButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.removeTagButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.tagsDataGridView = new DataGridViewXEx();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bar5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bar5
            // 
            this.bar5.AntiAlias = true;
            this.bar5.CanCustomize = false;
            this.bar5.CanDockBottom = false;
            this.bar5.CanDockLeft = false;
            this.bar5.CanDockRight = false;
            this.bar5.CanDockTab = false;
            this.bar5.CanDockTop = false;
            this.bar5.CanReorderTabs = false;
            this.bar5.CanUndock = false;
            resources.ApplyResources(this.bar5, "bar5");
            this.bar5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem3,
            this.newTagComboBoxItem,
            this.addTagButtonItem,
            this.removeTagButtonItem});
            this.bar5.Name = "bar5";
            this.bar5.RoundCorners = false;
            this.bar5.Stretch = true;
            this.bar5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar5.TabStop = false;
            // 
            // labelItem3
            // 
            this.labelItem3.Name = "labelItem3";
            resources.ApplyResources(this.labelItem3, "labelItem3");
            // 
            // newTagComboBoxItem
            // 
            this.newTagComboBoxItem.ComboWidth = 200;
            this.newTagComboBoxItem.DropDownHeight = 106;
            this.newTagComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.newTagComboBoxItem.DropDownWidth = 200;
            this.newTagComboBoxItem.Name = "newTagComboBoxItem";
            this.newTagComboBoxItem.PreventEnterBeep = true;
            this.newTagComboBoxItem.WatermarkEnabled = false;
            // 
            // addTagButtonItem
            // 
            this.addTagButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.addTagButtonItem.Image = Lormezo.CommonControls.Properties.Resources.add2;
            this.addTagButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.addTagButtonItem.Name = "addTagButtonItem";
            resources.ApplyResources(this.addTagButtonItem, "addTagButtonItem");
            this.addTagButtonItem.Click += new System.EventHandler(this.addTagButtonItem_Activate);
            // 
            // removeTagButtonItem
            // 
            this.removeTagButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.removeTagButtonItem.Image = Lormezo.CommonControls.Properties.Resources.delete2;
            this.removeTagButtonItem.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.removeTagButtonItem.Name = "removeTagButtonItem";
            resources.ApplyResources(this.removeTagButtonItem, "removeTagButtonItem");
            this.removeTagButtonItem.Click += new System.EventHandler(this.removeTagButtonItem_Activate);
            // 
            // tagsDataGridView
            // 
            this.tagsDataGridView.AllowUserToAddRows = false;
            this.tagsDataGridView.AllowUserToDeleteRows = false;
            this.tagsDataGridView.AllowUserToResizeColumns = false;
            this.tagsDataGridView.AllowUserToResizeRows = false;
            this.tagsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.tagsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.tagsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tagsDataGridView.ColumnHeadersVisible = false;
            this.tagsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tagsDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.tagsDataGridView, "tagsDataGridView");
            this.tagsDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.tagsDataGridView.Name = "tagsDataGridView";
            this.tagsDataGridView.ReadOnly = true;
            this.tagsDataGridView.RowHeadersVisible = false;
            this.tagsDataGridView.SelectAllSignVisible = false;
            this.tagsDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tagsDataGridView.ShowCellErrors = false;
            this.tagsDataGridView.ShowCellToolTips = false;
            this.tagsDataGridView.ShowEditingIcon = false;
            this.tagsDataGridView.ShowRowErrors = false;
            this.tagsDataGridView.SelectionChanged += new System.EventHandler(this.tagsDataGridView_SelectionChanged);
            this.tagsDataGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tagsDataGridView_KeyUp);
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // EditTagsGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tagsDataGridView);
            this.Controls.Add(this.bar5);
            this.Name = "EditTagsGrid";
            ((System.ComponentModel.ISupportInitialize)(this.bar5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tagsDataGridView)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Bar bar5;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.ComboBoxItem newTagComboBoxItem;
        private DevComponents.DotNetBar.ButtonItem addTagButtonItem;
        private DevComponents.DotNetBar.ButtonItem removeTagButtonItem;
        private DataGridViewXEx tagsDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    }
}

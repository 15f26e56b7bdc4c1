namespace Lormezo.References
{
    partial class ReferencesGrid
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReferencesGrid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.filterPanel = new DevComponents.DotNetBar.PanelEx();
            this.filterTextBox = new Lormezo.CommonControls.FilterTextBoxX();
            this.typeFilterComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.referencesDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column1 = new DevComponents.DotNetBar.Controls.DataGridViewLabelXColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.referencesDataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // filterPanel
            // 
            this.filterPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.filterPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.filterPanel.Controls.Add(this.filterTextBox);
            this.filterPanel.Controls.Add(this.typeFilterComboBox);
            resources.ApplyResources(this.filterPanel, "filterPanel");
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.filterPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.filterPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.filterPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.filterPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.filterPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.filterPanel.Style.GradientAngle = 90;
            // 
            // filterTextBox
            // 
            this.filterTextBox.Border.Class = "TextBoxBorder";
            this.filterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.filterTextBox.ButtonCustom.Image = global::Lormezo.References.Properties.Resources.navigate_cross;
            this.filterTextBox.ButtonCustom.Visible = true;
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Interval = 500D;
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.FilterTextChanged += new System.EventHandler(this.filterTextBox_FilterTextChanged);
            this.filterTextBox.ButtonCustomClick += new System.EventHandler(this.deleteFilterToolStripButton_Click);
            this.filterTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterTextBox_KeyDown);
            // 
            // typeFilterComboBox
            // 
            this.typeFilterComboBox.DisplayMember = "Text";
            resources.ApplyResources(this.typeFilterComboBox, "typeFilterComboBox");
            this.typeFilterComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.typeFilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeFilterComboBox.FormattingEnabled = true;
            this.typeFilterComboBox.Name = "typeFilterComboBox";
            this.typeFilterComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.typeFilterComboBox.SelectedIndexChanged += new System.EventHandler(this.typeFilterComboBox_SelectedIndexChanged);
            // 
            // referencesDataGridView
            // 
            this.referencesDataGridView.AllowUserToAddRows = false;
            this.referencesDataGridView.AllowUserToDeleteRows = false;
            this.referencesDataGridView.AllowUserToResizeColumns = false;
            this.referencesDataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.referencesDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.referencesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.referencesDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.referencesDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.referencesDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.referencesDataGridView.ColumnHeadersVisible = false;
            this.referencesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.referencesDataGridView.ContextMenuStrip = this.contextMenuStrip;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.referencesDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.referencesDataGridView, "referencesDataGridView");
            this.referencesDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.referencesDataGridView.HighlightSelectedColumnHeaders = false;
            this.referencesDataGridView.MultiSelect = false;
            this.referencesDataGridView.Name = "referencesDataGridView";
            this.referencesDataGridView.ReadOnly = true;
            this.referencesDataGridView.RowHeadersVisible = false;
            this.referencesDataGridView.SelectAllSignVisible = false;
            this.referencesDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.referencesDataGridView.ShowCellErrors = false;
            this.referencesDataGridView.ShowCellToolTips = false;
            this.referencesDataGridView.ShowEditingIcon = false;
            this.referencesDataGridView.ShowRowErrors = false;
            this.referencesDataGridView.UseCustomBackgroundColor = true;
            this.referencesDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseDoubleClick);
            this.referencesDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseDown);
            this.referencesDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseMove);
            this.referencesDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.referencesDataGridView_CellMouseUp);
            this.referencesDataGridView.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.referencesDataGridView_RowPrePaint);
            this.referencesDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.referencesDataGridView_KeyDown);
            this.referencesDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.referencesDataGridView_MouseUp);
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.PaddingBottom = 1;
            this.Column1.PaddingLeft = 2;
            this.Column1.PaddingRight = 2;
            this.Column1.PaddingTop = 1;
            this.Column1.ReadOnly = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addReferenceToolStripMenuItem,
            this.editReferenceToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // addReferenceToolStripMenuItem
            // 
            this.addReferenceToolStripMenuItem.Name = "addReferenceToolStripMenuItem";
            resources.ApplyResources(this.addReferenceToolStripMenuItem, "addReferenceToolStripMenuItem");
            this.addReferenceToolStripMenuItem.Click += new System.EventHandler(this.addMenuButtonItem_Activate);
            // 
            // editReferenceToolStripMenuItem
            // 
            this.editReferenceToolStripMenuItem.Name = "editReferenceToolStripMenuItem";
            resources.ApplyResources(this.editReferenceToolStripMenuItem, "editReferenceToolStripMenuItem");
            this.editReferenceToolStripMenuItem.Click += new System.EventHandler(this.editMenuButtonItem_Activate);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Lormezo.References.Properties.Resources.delete2;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteMenuButtonItem_Activate);
            // 
            // ReferencesGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.referencesDataGridView);
            this.Controls.Add(this.filterPanel);
            this.Name = "ReferencesGrid";
            this.filterPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.referencesDataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx filterPanel;
        private Lormezo.CommonControls.FilterTextBoxX filterTextBox;
        private DevComponents.DotNetBar.Controls.ComboBoxEx typeFilterComboBox;
        private DevComponents.DotNetBar.Controls.DataGridViewX referencesDataGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addReferenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editReferenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private DevComponents.DotNetBar.Controls.DataGridViewLabelXColumn Column1;
    }
}

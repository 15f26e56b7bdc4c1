namespace Lormezo.CommonControls.Controls
{
    partial class IndexOutlineSelection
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexOutlineSelection));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.superTabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.indexDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Checked = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifyDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modifyUserColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createUserColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.outlineTree = new DevComponents.AdvTree.AdvTree();
            this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
            this.outlineContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addAllNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllNodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.addOutlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeOutlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node3 = new DevComponents.AdvTree.Node();
            this.node4 = new DevComponents.AdvTree.Node();
            this.node7 = new DevComponents.AdvTree.Node();
            this.node8 = new DevComponents.AdvTree.Node();
            this.node5 = new DevComponents.AdvTree.Node();
            this.node6 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.outlineSuperTabItem = new DevComponents.DotNetBar.SuperTabItem();
            this.articleCountLabel = new DevComponents.DotNetBar.LabelX();
            this.indexBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.outlineBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).BeginInit();
            this.superTabControl.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).BeginInit();
            this.indexContextMenuStrip.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineTree)).BeginInit();
            this.outlineContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.superTabControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.articleCountLabel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // superTabControl
            // 
            // 
            // 
            // 
            this.superTabControl.ControlBox.CloseBox.Name = "";
            this.superTabControl.ControlBox.MenuBox.Name = "";
            this.superTabControl.ControlBox.Name = global::Lormezo.CommonControls.resources.CommonControlsStrings.SelectArticlesAllSortDescending;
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
            this.indexSuperTabItem,
            this.outlineSuperTabItem});
            this.superTabControl.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            this.superTabControl.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabControl_SelectedTabChanged);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.Controls.Add(this.indexDataGridView);
            resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.TabItem = this.indexSuperTabItem;
            // 
            // indexDataGridView
            // 
            this.indexDataGridView.AllowDrop = true;
            this.indexDataGridView.AllowUserToAddRows = false;
            this.indexDataGridView.AllowUserToDeleteRows = false;
            this.indexDataGridView.AllowUserToOrderColumns = true;
            this.indexDataGridView.AllowUserToResizeRows = false;
            this.indexDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.indexDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.indexDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Checked,
            this.nameColumn,
            this.modifyDateColumn,
            this.modifyUserColumn,
            this.createDateColumn,
            this.createUserColumn});
            this.indexDataGridView.ContextMenuStrip = this.indexContextMenuStrip;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.indexDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.indexDataGridView, "indexDataGridView");
            this.indexDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.indexDataGridView.HighlightSelectedColumnHeaders = false;
            this.indexDataGridView.Name = "indexDataGridView";
            this.indexDataGridView.RowHeadersVisible = false;
            this.indexDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexDataGridView.ShowCellErrors = false;
            this.indexDataGridView.ShowCellToolTips = false;
            this.indexDataGridView.ShowEditingIcon = false;
            this.indexDataGridView.ShowRowErrors = false;
            this.indexDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseUp);
            this.indexDataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.indexDataGridView_SortCompare);
            this.indexDataGridView.DoubleClick += new System.EventHandler(this.indexDataGridView_DoubleClick);
            this.indexDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.indexDataGridView_KeyDown);
            // 
            // Checked
            // 
            this.Checked.Checked = false;
            this.Checked.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.Checked.CheckValue = "N";
            this.Checked.CheckValueChecked = "Y";
            this.Checked.CheckValueUnchecked = "N";
            resources.ApplyResources(this.Checked, "Checked");
            this.Checked.Name = "Checked";
            this.Checked.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Checked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "nameColumn");
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // modifyDateColumn
            // 
            resources.ApplyResources(this.modifyDateColumn, "modifyDateColumn");
            this.modifyDateColumn.Name = "modifyDateColumn";
            this.modifyDateColumn.ReadOnly = true;
            // 
            // modifyUserColumn
            // 
            resources.ApplyResources(this.modifyUserColumn, "modifyUserColumn");
            this.modifyUserColumn.Name = "modifyUserColumn";
            this.modifyUserColumn.ReadOnly = true;
            // 
            // createDateColumn
            // 
            resources.ApplyResources(this.createDateColumn, "createDateColumn");
            this.createDateColumn.Name = "createDateColumn";
            this.createDateColumn.ReadOnly = true;
            // 
            // createUserColumn
            // 
            resources.ApplyResources(this.createUserColumn, "createUserColumn");
            this.createUserColumn.Name = "createUserColumn";
            this.createUserColumn.ReadOnly = true;
            // 
            // indexContextMenuStrip
            // 
            this.indexContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addSelectionToolStripMenuItem,
            this.removeSelectionToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addAllToolStripMenuItem,
            this.removeAllToolStripMenuItem});
            this.indexContextMenuStrip.Name = "indexContextMenuStrip";
            resources.ApplyResources(this.indexContextMenuStrip, "indexContextMenuStrip");
            this.indexContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.indexContextMenuStrip_Opening);
            // 
            // addSelectionToolStripMenuItem
            // 
            this.addSelectionToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.add2;
            this.addSelectionToolStripMenuItem.Name = "addSelectionToolStripMenuItem";
            resources.ApplyResources(this.addSelectionToolStripMenuItem, "addSelectionToolStripMenuItem");
            this.addSelectionToolStripMenuItem.Click += new System.EventHandler(this.addSelectionToolStripMenuItem_Click);
            // 
            // removeSelectionToolStripMenuItem
            // 
            this.removeSelectionToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete2;
            this.removeSelectionToolStripMenuItem.Name = "removeSelectionToolStripMenuItem";
            resources.ApplyResources(this.removeSelectionToolStripMenuItem, "removeSelectionToolStripMenuItem");
            this.removeSelectionToolStripMenuItem.Click += new System.EventHandler(this.removeSelectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // addAllToolStripMenuItem
            // 
            this.addAllToolStripMenuItem.Name = "addAllToolStripMenuItem";
            resources.ApplyResources(this.addAllToolStripMenuItem, "addAllToolStripMenuItem");
            this.addAllToolStripMenuItem.Click += new System.EventHandler(this.addAllToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            resources.ApplyResources(this.removeAllToolStripMenuItem, "removeAllToolStripMenuItem");
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // indexSuperTabItem
            // 
            this.indexSuperTabItem.AttachedControl = this.superTabControlPanel1;
            this.indexSuperTabItem.GlobalItem = false;
            this.indexSuperTabItem.Image = global::Lormezo.CommonControls.Properties.Resources.index;
            this.indexSuperTabItem.Name = "indexSuperTabItem";
            resources.ApplyResources(this.indexSuperTabItem, "indexSuperTabItem");
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.outlineTree);
            resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.TabItem = this.outlineSuperTabItem;
            // 
            // outlineTree
            // 
            this.outlineTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.outlineTree.AllowDrop = true;
            this.outlineTree.AllowUserToResizeColumns = false;
            this.outlineTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.outlineTree.BackgroundStyle.Class = "TreeBorderKey";
            this.outlineTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.outlineTree.Columns.Add(this.columnHeader1);
            this.outlineTree.ColumnsVisible = false;
            this.outlineTree.ContextMenuStrip = this.outlineContextMenuStrip;
            resources.ApplyResources(this.outlineTree, "outlineTree");
            this.outlineTree.HotTracking = true;
            this.outlineTree.LicenseKey = "<license-key>";
            this.outlineTree.MultiNodeDragCountVisible = false;
            this.outlineTree.MultiNodeDragDropAllowed = false;
            this.outlineTree.MultiSelect = true;
            this.outlineTree.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
            this.outlineTree.Name = "outlineTree";
            this.outlineTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node2});
            this.outlineTree.NodesConnector = this.nodeConnector1;
            this.outlineTree.NodeStyle = this.elementStyle1;
            this.outlineTree.PathSeparator = ";";
            this.outlineTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
            this.outlineTree.Styles.Add(this.elementStyle1);
            this.outlineTree.AfterCheck += new DevComponents.AdvTree.AdvTreeCellEventHandler(this.outlineTree_AfterCheck);
            this.outlineTree.SelectionChanged += new System.EventHandler(this.outlineTree_SelectionChanged);
            this.outlineTree.DoubleClick += new System.EventHandler(this.outlineTree_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.StretchToFill = true;
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            this.columnHeader1.Width.Absolute = 150;
            this.columnHeader1.Width.AutoSize = true;
            // 
            // outlineContextMenuStrip
            // 
            this.outlineContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAllNodesToolStripMenuItem,
            this.removeAllNodesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.addOutlineToolStripMenuItem,
            this.removeOutlineToolStripMenuItem});
            this.outlineContextMenuStrip.Name = "outlineContextMenuStrip";
            resources.ApplyResources(this.outlineContextMenuStrip, "outlineContextMenuStrip");
            this.outlineContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.outlineContextMenuStrip_Opening);
            // 
            // addAllNodesToolStripMenuItem
            // 
            this.addAllNodesToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.add2;
            this.addAllNodesToolStripMenuItem.Name = "addAllNodesToolStripMenuItem";
            resources.ApplyResources(this.addAllNodesToolStripMenuItem, "addAllNodesToolStripMenuItem");
            this.addAllNodesToolStripMenuItem.Click += new System.EventHandler(this.addAllNodesToolStripMenuItem_Click);
            // 
            // removeAllNodesToolStripMenuItem
            // 
            this.removeAllNodesToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete2;
            this.removeAllNodesToolStripMenuItem.Name = "removeAllNodesToolStripMenuItem";
            resources.ApplyResources(this.removeAllNodesToolStripMenuItem, "removeAllNodesToolStripMenuItem");
            this.removeAllNodesToolStripMenuItem.Click += new System.EventHandler(this.removeAllNodesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // addOutlineToolStripMenuItem
            // 
            this.addOutlineToolStripMenuItem.Name = "addOutlineToolStripMenuItem";
            resources.ApplyResources(this.addOutlineToolStripMenuItem, "addOutlineToolStripMenuItem");
            this.addOutlineToolStripMenuItem.Click += new System.EventHandler(this.addOutlineToolStripMenuItem_Click);
            // 
            // removeOutlineToolStripMenuItem
            // 
            this.removeOutlineToolStripMenuItem.Name = "removeOutlineToolStripMenuItem";
            resources.ApplyResources(this.removeOutlineToolStripMenuItem, "removeOutlineToolStripMenuItem");
            this.removeOutlineToolStripMenuItem.Click += new System.EventHandler(this.removeOutlineToolStripMenuItem_Click);
            // 
            // node1
            // 
            // 
            // 
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node3,
            this.node4,
            this.node5,
            this.node6});
            resources.ApplyResources(this.node1, "node1");
            // 
            // node3
            // 
            // 
            // 
            // 
            this.node3.CheckBoxVisible = true;
            this.node3.Name = "node3";
            resources.ApplyResources(this.node3, "node3");
            // 
            // node4
            // 
            // 
            // 
            // 
            this.node4.Expanded = true;
            this.node4.Name = "node4";
            this.node4.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node7,
            this.node8});
            resources.ApplyResources(this.node4, "node4");
            // 
            // node7
            // 
            // 
            // 
            // 
            this.node7.Name = "node7";
            resources.ApplyResources(this.node7, "node7");
            // 
            // node8
            // 
            // 
            // 
            // 
            this.node8.Name = "node8";
            resources.ApplyResources(this.node8, "node8");
            // 
            // node5
            // 
            // 
            // 
            // 
            this.node5.Name = "node5";
            resources.ApplyResources(this.node5, "node5");
            // 
            // node6
            // 
            // 
            // 
            // 
            this.node6.Name = "node6";
            resources.ApplyResources(this.node6, "node6");
            // 
            // node2
            // 
            // 
            // 
            // 
            this.node2.Name = "node2";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = global::Lormezo.CommonControls.resources.CommonControlsStrings.SelectArticlesAllSortDescending;
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.MarginBottom = 1;
            this.elementStyle1.MarginTop = 1;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // outlineSuperTabItem
            // 
            this.outlineSuperTabItem.AttachedControl = this.superTabControlPanel2;
            this.outlineSuperTabItem.GlobalItem = false;
            this.outlineSuperTabItem.Image = global::Lormezo.CommonControls.Properties.Resources.branch;
            this.outlineSuperTabItem.Name = "outlineSuperTabItem";
            resources.ApplyResources(this.outlineSuperTabItem, "outlineSuperTabItem");
            // 
            // articleCountLabel
            // 
            resources.ApplyResources(this.articleCountLabel, "articleCountLabel");
            // 
            // 
            // 
            this.articleCountLabel.BackgroundStyle.Class = global::Lormezo.CommonControls.resources.CommonControlsStrings.SelectArticlesAllSortDescending;
            this.articleCountLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.articleCountLabel.Name = "articleCountLabel";
            this.articleCountLabel.PaddingLeft = 5;
            // 
            // indexBackgroundWorker
            // 
            this.indexBackgroundWorker.WorkerReportsProgress = true;
            this.indexBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.indexBackgroundWorker_DoWork);
            this.indexBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.indexBackgroundWorker_ProgressChanged);
            this.indexBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.indexBackgroundWorker_RunWorkerCompleted);
            // 
            // outlineBackgroundWorker
            // 
            this.outlineBackgroundWorker.WorkerReportsProgress = true;
            this.outlineBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.outlineBackgroundWorker_DoWork);
            this.outlineBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.outlineBackgroundWorker_ProgressChanged);
            this.outlineBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.outlineBackgroundWorker_RunWorkerCompleted);
            // 
            // IndexOutlineSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IndexOutlineSelection";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl)).EndInit();
            this.superTabControl.ResumeLayout(false);
            this.superTabControlPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).EndInit();
            this.indexContextMenuStrip.ResumeLayout(false);
            this.superTabControlPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.outlineTree)).EndInit();
            this.outlineContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.SuperTabControl superTabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        private DevComponents.DotNetBar.Controls.DataGridViewX indexDataGridView;
        private DevComponents.DotNetBar.SuperTabItem indexSuperTabItem;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel2;
        private DevComponents.AdvTree.AdvTree outlineTree;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.Node node3;
        private DevComponents.AdvTree.Node node4;
        private DevComponents.AdvTree.Node node7;
        private DevComponents.AdvTree.Node node8;
        private DevComponents.AdvTree.Node node5;
        private DevComponents.AdvTree.Node node6;
        private DevComponents.AdvTree.Node node2;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.SuperTabItem outlineSuperTabItem;
        private DevComponents.DotNetBar.LabelX articleCountLabel;
        private System.Windows.Forms.ContextMenuStrip indexContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem addAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip outlineContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem addAllNodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllNodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem addOutlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeOutlineToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker indexBackgroundWorker;
        private System.ComponentModel.BackgroundWorker outlineBackgroundWorker;
        private DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn Checked;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn modifyDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn modifyUserColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createDateColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createUserColumn;
    }
}

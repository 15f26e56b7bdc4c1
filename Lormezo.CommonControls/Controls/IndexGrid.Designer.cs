namespace Lormezo.CommonControls.Controls {
	partial class IndexGrid {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexGrid));
			this.indexPanel = new System.Windows.Forms.Panel();
			this.indexDataGridView = new DevComponents.DotNetBar.Controls.DataGridViewX();
			this.markColorColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.titleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.modifyDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.modifyUserColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.createDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.createUserColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openNewTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.duplicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.setAsHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.treeViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recreateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.recreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.filterTextBox = new FilterTextBoxX();
			this.indexTree = new DevComponents.AdvTree.AdvTree();
			this.titleColumnHeader = new DevComponents.AdvTree.ColumnHeader();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.node1 = new DevComponents.AdvTree.Node();
			this.node2 = new DevComponents.AdvTree.Node();
			this.cell1 = new DevComponents.AdvTree.Cell();
			this.cell2 = new DevComponents.AdvTree.Cell();
			this.cell3 = new DevComponents.AdvTree.Cell();
			this.cell4 = new DevComponents.AdvTree.Cell();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.headElementStyle = new DevComponents.DotNetBar.ElementStyle();
			this.node3 = new DevComponents.AdvTree.Node();
			this.node4 = new DevComponents.AdvTree.Node();
			this.node5 = new DevComponents.AdvTree.Node();
			this.node6 = new DevComponents.AdvTree.Node();
			this.treeRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.indexPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.panelEx2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.indexTree)).BeginInit();
			this.SuspendLayout();
			// 
			// indexPanel
			// 
			this.indexPanel.Controls.Add(this.indexTree);
			this.indexPanel.Controls.Add(this.indexDataGridView);
			this.indexPanel.Controls.Add(this.panelEx2);
			resources.ApplyResources(this.indexPanel, "indexPanel");
			this.indexPanel.Name = "indexPanel";
			// 
			// indexDataGridView
			// 
			this.indexDataGridView.AllowUserToAddRows = false;
			this.indexDataGridView.AllowUserToDeleteRows = false;
			this.indexDataGridView.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.indexDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.indexDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
			this.indexDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.indexDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.indexDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.indexDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.indexDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.markColorColumn,
			this.titleColumn,
			this.modifyDateColumn,
			this.modifyUserColumn,
			this.createDateColumn,
			this.createUserColumn});
			this.indexDataGridView.ContextMenuStrip = this.contextMenuStrip1;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.indexDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
			resources.ApplyResources(this.indexDataGridView, "indexDataGridView");
			this.indexDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.indexDataGridView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
			this.indexDataGridView.HighlightSelectedColumnHeaders = false;
			this.indexDataGridView.MultiSelect = false;
			this.indexDataGridView.Name = "indexDataGridView";
			this.indexDataGridView.ReadOnly = true;
			this.indexDataGridView.RowHeadersVisible = false;
			this.indexDataGridView.SelectAllSignVisible = false;
			this.indexDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.indexDataGridView.ShowCellErrors = false;
			this.indexDataGridView.ShowEditingIcon = false;
			this.indexDataGridView.ShowRowErrors = false;
			this.indexDataGridView.UseCustomBackgroundColor = true;
			this.indexDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.indexDataGridView_CellFormatting);
			this.indexDataGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseDoubleClick);
			this.indexDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseDown);
			this.indexDataGridView.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseMove);
			this.indexDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseUp);
			this.indexDataGridView.SelectionChanged += new System.EventHandler(this.indexDataGridView_SelectionChanged);
			this.indexDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.indexDataGridView_KeyDown);
			// 
			// markColorColumn
			// 
			this.markColorColumn.FillWeight = 1F;
			resources.ApplyResources(this.markColorColumn, "markColorColumn");
			this.markColorColumn.Name = "markColorColumn";
			this.markColorColumn.ReadOnly = true;
			this.markColorColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.markColorColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// titleColumn
			// 
			this.titleColumn.FillWeight = 70F;
			resources.ApplyResources(this.titleColumn, "titleColumn");
			this.titleColumn.Name = "titleColumn";
			this.titleColumn.ReadOnly = true;
			// 
			// modifyDateColumn
			// 
			this.modifyDateColumn.FillWeight = 30F;
			resources.ApplyResources(this.modifyDateColumn, "modifyDateColumn");
			this.modifyDateColumn.Name = "modifyDateColumn";
			this.modifyDateColumn.ReadOnly = true;
			// 
			// modifyUserColumn
			// 
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.modifyUserColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.modifyUserColumn.FillWeight = 25F;
			resources.ApplyResources(this.modifyUserColumn, "modifyUserColumn");
			this.modifyUserColumn.Name = "modifyUserColumn";
			this.modifyUserColumn.ReadOnly = true;
			// 
			// createDateColumn
			// 
			this.createDateColumn.FillWeight = 30F;
			resources.ApplyResources(this.createDateColumn, "createDateColumn");
			this.createDateColumn.Name = "createDateColumn";
			this.createDateColumn.ReadOnly = true;
			// 
			// createUserColumn
			// 
			this.createUserColumn.FillWeight = 25F;
			resources.ApplyResources(this.createUserColumn, "createUserColumn");
			this.createUserColumn.Name = "createUserColumn";
			this.createUserColumn.ReadOnly = true;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openToolStripMenuItem,
			this.openNewTabToolStripMenuItem,
			this.toolStripSeparator1,
			this.renameToolStripMenuItem,
			this.duplicateToolStripMenuItem,
			this.deleteToolStripMenuItem,
			this.editToolStripMenuItem,
			this.addToolStripMenuItem,
			this.toolStripMenuItem1,
			this.setAsHomeToolStripMenuItem,
			this.toolStripSeparator2,
			this.viewToolStripMenuItem,
			this.recreateToolStripSeparator,
			this.recreateToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openMenuItem_Activate);
			// 
			// openNewTabToolStripMenuItem
			// 
			this.openNewTabToolStripMenuItem.Name = "openNewTabToolStripMenuItem";
			resources.ApplyResources(this.openNewTabToolStripMenuItem, "openNewTabToolStripMenuItem");
			this.openNewTabToolStripMenuItem.Click += new System.EventHandler(this.openNewMenuItem_Activate);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
			this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameMenuButtonItem_Activate);
			// 
			// duplicateToolStripMenuItem
			// 
			this.duplicateToolStripMenuItem.Name = "duplicateToolStripMenuItem";
			resources.ApplyResources(this.duplicateToolStripMenuItem, "duplicateToolStripMenuItem");
			this.duplicateToolStripMenuItem.Click += new System.EventHandler(this.copyArticleMenuButtonItem2_Activate);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete2;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteTermMenuItem_Activate);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.element_edit16;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editTermMenuItem_Activate);
			// 
			// addToolStripMenuItem
			// 
			this.addToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.element_add;
			this.addToolStripMenuItem.Name = "addToolStripMenuItem";
			resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
			this.addToolStripMenuItem.Click += new System.EventHandler(this.addArticleMenuItem_Activate);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// setAsHomeToolStripMenuItem
			// 
			this.setAsHomeToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.home;
			this.setAsHomeToolStripMenuItem.Name = "setAsHomeToolStripMenuItem";
			resources.ApplyResources(this.setAsHomeToolStripMenuItem, "setAsHomeToolStripMenuItem");
			this.setAsHomeToolStripMenuItem.Click += new System.EventHandler(this.setAsHomeMenuButtonItem_Activate);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.gridViewToolStripMenuItem,
			this.treeViewToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
			// 
			// gridViewToolStripMenuItem
			// 
			this.gridViewToolStripMenuItem.Name = "gridViewToolStripMenuItem";
			resources.ApplyResources(this.gridViewToolStripMenuItem, "gridViewToolStripMenuItem");
			this.gridViewToolStripMenuItem.Click += new System.EventHandler(this.gridViewToolStripMenuItem_Click);
			// 
			// treeViewToolStripMenuItem
			// 
			this.treeViewToolStripMenuItem.Name = "treeViewToolStripMenuItem";
			resources.ApplyResources(this.treeViewToolStripMenuItem, "treeViewToolStripMenuItem");
			this.treeViewToolStripMenuItem.Click += new System.EventHandler(this.treeViewToolStripMenuItem_Click);
			// 
			// recreateToolStripSeparator
			// 
			this.recreateToolStripSeparator.Name = "recreateToolStripSeparator";
			resources.ApplyResources(this.recreateToolStripSeparator, "recreateToolStripSeparator");
			// 
			// recreateToolStripMenuItem
			// 
			this.recreateToolStripMenuItem.Name = "recreateToolStripMenuItem";
			resources.ApplyResources(this.recreateToolStripMenuItem, "recreateToolStripMenuItem");
			this.recreateToolStripMenuItem.Click += new System.EventHandler(this.recreateIndexMenuButtonItem_Activate);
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
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			// 
			// filterTextBox
			// 
			this.filterTextBox.BackColor = System.Drawing.Color.White;
			this.filterTextBox.Border.Class = "TextBoxBorder";
			this.filterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.filterTextBox.ButtonCustom.Image = global::Lormezo.CommonControls.Properties.Resources.navigate_cross;
			this.filterTextBox.ButtonCustom.Visible = true;
			resources.ApplyResources(this.filterTextBox, "filterTextBox");
			this.filterTextBox.ForeColor = System.Drawing.Color.Black;
			this.filterTextBox.Interval = 500D;
			this.filterTextBox.Name = "filterTextBox";
			this.filterTextBox.FilterTextChanged += new System.EventHandler(this.filterTextBox_FilterTextChanged);
			this.filterTextBox.ButtonCustomClick += new System.EventHandler(this.deleteFilterButton_Click);
			this.filterTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.filterTextBox_KeyDown);
			// 
			// indexTree
			// 
			this.indexTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.indexTree.AllowDrop = true;
			this.indexTree.BackColor = System.Drawing.SystemColors.Window;
			this.indexTree.BackgroundStyle.Class = "TreeBorderKey";
			this.indexTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.indexTree.Columns.Add(this.titleColumnHeader);
			this.indexTree.ColumnsBackgroundStyle = this.elementStyle2;
			this.indexTree.ColumnsVisible = false;
			this.indexTree.ContextMenuStrip = this.contextMenuStrip1;
			resources.ApplyResources(this.indexTree, "indexTree");
			this.indexTree.DoubleClickTogglesNode = false;
			this.indexTree.DragDropNodeCopyEnabled = false;
			this.indexTree.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			this.indexTree.ExpandWidth = 15;
			this.indexTree.GridColumnLines = false;
			this.indexTree.HotTracking = true;
			this.indexTree.Indent = 0;
			this.indexTree.LicenseKey = "00000000-0000-0000-0000-000000000000";
			this.indexTree.MultiNodeDragCountVisible = false;
			this.indexTree.MultiNodeDragDropAllowed = false;
			this.indexTree.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.indexTree.Name = "indexTree";
			this.indexTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.node1,
			this.node3,
			this.node6});
			this.indexTree.NodeSpacing = 0;
			this.indexTree.PathSeparator = ";";
			this.indexTree.Styles.Add(this.elementStyle1);
			this.indexTree.Styles.Add(this.headElementStyle);
			this.indexTree.Styles.Add(this.elementStyle2);
			this.indexTree.BeforeCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.indexTree_BeforeCellEdit);
			this.indexTree.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.indexTree_AfterCellEdit);
			this.indexTree.SelectionChanged += new System.EventHandler(this.indexTree_SelectionChanged);
			this.indexTree.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.indexTree_BeforeNodeDrop);
			this.indexTree.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.indexTree_NodeDoubleClick);
			this.indexTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.indexTree_KeyDown);
			this.indexTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.indexTree_MouseDown);
			this.indexTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.indexTree_MouseUp);
			// 
			// titleColumnHeader
			// 
			this.titleColumnHeader.MinimumWidth = 50;
			this.titleColumnHeader.Name = "titleColumnHeader";
			this.titleColumnHeader.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
			this.titleColumnHeader.SortingEnabled = false;
			this.titleColumnHeader.StretchToFill = true;
			resources.ApplyResources(this.titleColumnHeader, "titleColumnHeader");
			this.titleColumnHeader.Width.Absolute = 150;
			this.titleColumnHeader.Width.AutoSize = true;
			// 
			// elementStyle2
			// 
			this.elementStyle2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.elementStyle2.BackColorGradientAngle = 90;
			this.elementStyle2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle2.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
			this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle2.Class = "TreeColumnsHeaderKey";
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			// 
			// node1
			// 
			this.node1.Editable = false;
			this.node1.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
			this.node1.FullRowBackground = true;
			this.node1.Name = "node1";
			this.node1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.node2});
			this.node1.Style = this.headElementStyle;
			resources.ApplyResources(this.node1, "node1");
			// 
			// node2
			// 
			this.node2.Cells.Add(this.cell1);
			this.node2.Cells.Add(this.cell2);
			this.node2.Cells.Add(this.cell3);
			this.node2.Cells.Add(this.cell4);
			this.node2.Name = "node2";
			this.node2.Style = this.elementStyle1;
			resources.ApplyResources(this.node2, "node2");
			// 
			// cell1
			// 
			this.cell1.Name = "cell1";
			this.cell1.StyleMouseOver = null;
			resources.ApplyResources(this.cell1, "cell1");
			// 
			// cell2
			// 
			this.cell2.Name = "cell2";
			this.cell2.StyleMouseOver = null;
			resources.ApplyResources(this.cell2, "cell2");
			// 
			// cell3
			// 
			this.cell3.Name = "cell3";
			this.cell3.StyleMouseOver = null;
			resources.ApplyResources(this.cell3, "cell3");
			// 
			// cell4
			// 
			this.cell4.Name = "cell4";
			this.cell4.StyleMouseOver = null;
			resources.ApplyResources(this.cell4, "cell4");
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.MarginBottom = 2;
			this.elementStyle1.MarginTop = 2;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			// 
			// headElementStyle
			// 
			this.headElementStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.headElementStyle.BackColorGradientAngle = 90;
			this.headElementStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.headElementStyle.BorderBottomColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSeparator;
			this.headElementStyle.BorderBottomWidth = 1;
			this.headElementStyle.BorderLeftWidth = 1;
			this.headElementStyle.BorderRightWidth = 1;
			this.headElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.headElementStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.headElementStyle.MarginBottom = 1;
			this.headElementStyle.MarginRight = 1;
			this.headElementStyle.MarginTop = 1;
			this.headElementStyle.Name = "headElementStyle";
			this.headElementStyle.PaddingBottom = 2;
			this.headElementStyle.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			// 
			// node3
			// 
			this.node3.Expanded = true;
			this.node3.FullRowBackground = true;
			this.node3.Name = "node3";
			this.node3.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.node4,
			this.node5});
			this.node3.Style = this.headElementStyle;
			resources.ApplyResources(this.node3, "node3");
			// 
			// node4
			// 
			this.node4.Name = "node4";
			this.node4.Style = this.elementStyle1;
			resources.ApplyResources(this.node4, "node4");
			// 
			// node5
			// 
			this.node5.Name = "node5";
			this.node5.Style = this.elementStyle1;
			resources.ApplyResources(this.node5, "node5");
			// 
			// node6
			// 
			this.node6.Expanded = true;
			this.node6.Name = "node6";
			resources.ApplyResources(this.node6, "node6");
			// 
			// treeRefreshBackgroundWorker
			// 
			this.treeRefreshBackgroundWorker.WorkerReportsProgress = true;
			this.treeRefreshBackgroundWorker.WorkerSupportsCancellation = true;
			this.treeRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.indexRefreshBackgroundWorker_DoWork);
			this.treeRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.indexRefreshBackgroundWorker_ProgressChanged);
			this.treeRefreshBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.indexRefreshBackgroundWorker_RunWorkerCompleted);
			// 
			// IndexGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.indexPanel);
			this.Name = "IndexGrid";
			this.indexPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.panelEx2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.indexTree)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel indexPanel;
		private System.ComponentModel.BackgroundWorker treeRefreshBackgroundWorker;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private FilterTextBoxX filterTextBox;
		private DevComponents.AdvTree.AdvTree indexTree;
		private DevComponents.AdvTree.ColumnHeader titleColumnHeader;
		private DevComponents.AdvTree.Node node1;
		private DevComponents.AdvTree.Node node2;
		private DevComponents.AdvTree.Cell cell1;
		private DevComponents.AdvTree.Cell cell2;
		private DevComponents.AdvTree.Cell cell3;
		private DevComponents.AdvTree.Cell cell4;
		private DevComponents.AdvTree.Node node3;
		private DevComponents.AdvTree.Node node4;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.ElementStyle headElementStyle;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openNewTabToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem duplicateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem setAsHomeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator recreateToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem recreateToolStripMenuItem;
		private DevComponents.AdvTree.Node node5;
		private DevComponents.DotNetBar.ElementStyle elementStyle2;
		private DevComponents.AdvTree.Node node6;
		private DevComponents.DotNetBar.Controls.DataGridViewX indexDataGridView;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gridViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem treeViewToolStripMenuItem;
		private System.Windows.Forms.DataGridViewImageColumn markColorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn titleColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn modifyDateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn modifyUserColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn createDateColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn createUserColumn;
	}
}

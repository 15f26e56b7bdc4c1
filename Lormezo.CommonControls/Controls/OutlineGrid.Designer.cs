namespace Lormezo.CommonControls.Controls
{
	partial class OutlineGrid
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlineGrid));
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.outlineTree = new DevComponents.AdvTree.AdvTree();
			this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.addArticleBeforeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addArticleAfterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addSubArticleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAlphaAscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortAlphaDescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.sortDateAscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortDateDescToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setAsHomeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recreateToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.recreateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.node2 = new DevComponents.AdvTree.Node();
			this.node4 = new DevComponents.AdvTree.Node();
			this.node5 = new DevComponents.AdvTree.Node();
			this.node3 = new DevComponents.AdvTree.Node();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.nodeElementStyle = new DevComponents.DotNetBar.ElementStyle();
			this.mouseOverNodeElementStyle = new DevComponents.DotNetBar.ElementStyle();
			this.selectedNodeElementStyle = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.reloadWarningBox = new DevComponents.DotNetBar.Controls.WarningBox();
			((System.ComponentModel.ISupportInitialize)(this.outlineTree)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			// 
			// outlineTree
			// 
			this.outlineTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.outlineTree.AllowDrop = true;
			this.outlineTree.AllowUserToResizeColumns = false;
			this.outlineTree.BackColor = System.Drawing.SystemColors.Window;
			this.outlineTree.BackgroundStyle.Class = "TreeBorderKey";
			this.outlineTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.outlineTree.Columns.Add(this.columnHeader1);
			this.outlineTree.ColumnsVisible = false;
			this.outlineTree.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.outlineTree, "outlineTree");
			this.outlineTree.DropAsChildOffset = 35;
			this.outlineTree.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
			this.outlineTree.ExpandWidth = 16;
			this.outlineTree.GridColumnLines = false;
			this.outlineTree.HotTracking = true;
			this.outlineTree.Indent = 10;
			this.outlineTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.outlineTree.MultiNodeDragCountVisible = false;
			this.outlineTree.MultiNodeDragDropAllowed = false;
			this.outlineTree.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
			this.outlineTree.Name = "outlineTree";
			this.outlineTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.node2,
			this.node3});
			this.outlineTree.NodesConnector = this.nodeConnector2;
			this.outlineTree.NodeSpacing = 0;
			this.outlineTree.NodeStyle = this.nodeElementStyle;
			this.outlineTree.NodeStyleMouseOver = this.mouseOverNodeElementStyle;
			this.outlineTree.NodeStyleSelected = this.selectedNodeElementStyle;
			this.outlineTree.PathSeparator = ";";
			this.outlineTree.Styles.Add(this.nodeElementStyle);
			this.outlineTree.Styles.Add(this.selectedNodeElementStyle);
			this.outlineTree.Styles.Add(this.mouseOverNodeElementStyle);
			this.outlineTree.Styles.Add(this.elementStyle1);
			this.outlineTree.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.outlineTree_BeforeExpand);
			this.outlineTree.BeforeCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.outlineTree_BeforeCellEdit);
			this.outlineTree.AfterCellEdit += new DevComponents.AdvTree.CellEditEventHandler(this.outlineTree_AfterCellEdit);
			this.outlineTree.SelectionChanged += new System.EventHandler(this.outlineTree_SelectionChanged);
			this.outlineTree.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.outlineTree_AfterNodeSelect);
			this.outlineTree.BeforeNodeRemove += new DevComponents.AdvTree.TreeNodeCollectionEventHandler(this.outlineTree_BeforeNodeRemove);
			this.outlineTree.BeforeNodeInsert += new DevComponents.AdvTree.TreeNodeCollectionEventHandler(this.outlineTree_BeforeNodeInsert);
			this.outlineTree.AfterNodeInsert += new DevComponents.AdvTree.TreeNodeCollectionEventHandler(this.outlineTree_AfterNodeInsert);
			this.outlineTree.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.outlineTree_AfterNodeDrop);
			this.outlineTree.NodeMouseDown += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.outlineTree_NodeMouseDown);
			this.outlineTree.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.outlineTree_NodeDoubleClick);
			this.outlineTree.DragOver += new System.Windows.Forms.DragEventHandler(this.outlineTree_DragOver);
			this.outlineTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.outlineTreeView_KeyDown);
			this.outlineTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.outlineTree_MouseUp);
			this.outlineTree.Resize += new System.EventHandler(this.outlineTree_Resize);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Name = "columnHeader1";
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			this.columnHeader1.Width.Absolute = 150;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.leftToolStripMenuItem,
			this.rightToolStripMenuItem,
			this.toolStripSeparator1,
			this.addArticleBeforeToolStripMenuItem,
			this.addArticleAfterToolStripMenuItem,
			this.addSubArticleToolStripMenuItem,
			this.sortToolStripMenuItem,
			this.setAsHomeToolStripMenuItem,
			this.toolStripSeparator2,
			this.editToolStripMenuItem,
			this.renameToolStripMenuItem,
			this.copyToolStripMenuItem,
			this.deleteToolStripMenuItem,
			this.toolStripSeparator3,
			this.expandAllToolStripMenuItem,
			this.collapseAllToolStripMenuItem,
			this.recreateToolStripSeparator,
			this.recreateToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// leftToolStripMenuItem
			// 
			this.leftToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.arrow_left_green;
			this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
			resources.ApplyResources(this.leftToolStripMenuItem, "leftToolStripMenuItem");
			this.leftToolStripMenuItem.Click += new System.EventHandler(this.leftButton_Click);
			// 
			// rightToolStripMenuItem
			// 
			this.rightToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.arrow_right_green;
			this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
			resources.ApplyResources(this.rightToolStripMenuItem, "rightToolStripMenuItem");
			this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// addArticleBeforeToolStripMenuItem
			// 
			this.addArticleBeforeToolStripMenuItem.Name = "addArticleBeforeToolStripMenuItem";
			resources.ApplyResources(this.addArticleBeforeToolStripMenuItem, "addArticleBeforeToolStripMenuItem");
			this.addArticleBeforeToolStripMenuItem.Click += new System.EventHandler(this.addArticleBeforeToolStripMenuItem_Click);
			// 
			// addArticleAfterToolStripMenuItem
			// 
			this.addArticleAfterToolStripMenuItem.Name = "addArticleAfterToolStripMenuItem";
			resources.ApplyResources(this.addArticleAfterToolStripMenuItem, "addArticleAfterToolStripMenuItem");
			this.addArticleAfterToolStripMenuItem.Click += new System.EventHandler(this.addArticleAfterToolStripMenuItem_Click);
			// 
			// addSubArticleToolStripMenuItem
			// 
			this.addSubArticleToolStripMenuItem.Name = "addSubArticleToolStripMenuItem";
			resources.ApplyResources(this.addSubArticleToolStripMenuItem, "addSubArticleToolStripMenuItem");
			this.addSubArticleToolStripMenuItem.Click += new System.EventHandler(this.addSubArticleToolStripMenuItem_Click);
			// 
			// sortToolStripMenuItem
			// 
			this.sortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem1,
			this.toolStripMenuItem2});
			this.sortToolStripMenuItem.Name = "sortToolStripMenuItem";
			resources.ApplyResources(this.sortToolStripMenuItem, "sortToolStripMenuItem");
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sortAlphaAscToolStripMenuItem,
			this.sortAlphaDescToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			// 
			// sortAlphaAscToolStripMenuItem
			// 
			this.sortAlphaAscToolStripMenuItem.Name = "sortAlphaAscToolStripMenuItem";
			resources.ApplyResources(this.sortAlphaAscToolStripMenuItem, "sortAlphaAscToolStripMenuItem");
			this.sortAlphaAscToolStripMenuItem.Click += new System.EventHandler(this.sortAlphaAscMenuButtonItem_Activate);
			// 
			// sortAlphaDescToolStripMenuItem
			// 
			this.sortAlphaDescToolStripMenuItem.Name = "sortAlphaDescToolStripMenuItem";
			resources.ApplyResources(this.sortAlphaDescToolStripMenuItem, "sortAlphaDescToolStripMenuItem");
			this.sortAlphaDescToolStripMenuItem.Click += new System.EventHandler(this.sortAlphaDescMenuButtonItem_Activate);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.sortDateAscToolStripMenuItem,
			this.sortDateDescToolStripMenuItem});
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// sortDateAscToolStripMenuItem
			// 
			this.sortDateAscToolStripMenuItem.Name = "sortDateAscToolStripMenuItem";
			resources.ApplyResources(this.sortDateAscToolStripMenuItem, "sortDateAscToolStripMenuItem");
			this.sortDateAscToolStripMenuItem.Click += new System.EventHandler(this.sortModifyAscMenuButtonItem_Activate);
			// 
			// sortDateDescToolStripMenuItem
			// 
			this.sortDateDescToolStripMenuItem.Name = "sortDateDescToolStripMenuItem";
			resources.ApplyResources(this.sortDateDescToolStripMenuItem, "sortDateDescToolStripMenuItem");
			this.sortDateDescToolStripMenuItem.Click += new System.EventHandler(this.sortModifyDescMenuButtonItem_Activate);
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
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.document_edit1;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editTermMenuItem_Activate);
			// 
			// renameToolStripMenuItem
			// 
			this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
			resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
			this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameMenuButtonItem_Activate);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyArticleMenuButtonItem_Activate);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.delete2;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteTermMenuItem_Activate);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// expandAllToolStripMenuItem
			// 
			this.expandAllToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.down_plus;
			this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
			resources.ApplyResources(this.expandAllToolStripMenuItem, "expandAllToolStripMenuItem");
			this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
			// 
			// collapseAllToolStripMenuItem
			// 
			this.collapseAllToolStripMenuItem.Image = global::Lormezo.CommonControls.Properties.Resources.down_minus;
			this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
			resources.ApplyResources(this.collapseAllToolStripMenuItem, "collapseAllToolStripMenuItem");
			this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.collapseAllToolStripMenuItem_Click);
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
			this.recreateToolStripMenuItem.Click += new System.EventHandler(this.refreshOutlineMenuButtonItem_Activate);
			// 
			// node2
			// 
			this.node2.Expanded = true;
			this.node2.Name = "node2";
			this.node2.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
			this.node4,
			this.node5});
			resources.ApplyResources(this.node2, "node2");
			// 
			// node4
			// 
			this.node4.Name = "node4";
			resources.ApplyResources(this.node4, "node4");
			// 
			// node5
			// 
			this.node5.Name = "node5";
			resources.ApplyResources(this.node5, "node5");
			// 
			// node3
			// 
			this.node3.Name = "node3";
			resources.ApplyResources(this.node3, "node3");
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ScrollBar;
			// 
			// nodeElementStyle
			// 
			this.nodeElementStyle.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(42));
			this.nodeElementStyle.BackColorGradientAngle = 90;
			this.nodeElementStyle.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(41));
			this.nodeElementStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.nodeElementStyle.BorderBottomWidth = 1;
			this.nodeElementStyle.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(45));
			this.nodeElementStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.nodeElementStyle.BorderLeftWidth = 1;
			this.nodeElementStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.nodeElementStyle.BorderRightWidth = 1;
			this.nodeElementStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.nodeElementStyle.BorderTopWidth = 1;
			this.nodeElementStyle.CornerDiameter = 4;
			this.nodeElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.nodeElementStyle.Name = "nodeElementStyle";
			this.nodeElementStyle.PaddingBottom = 3;
			this.nodeElementStyle.PaddingLeft = 5;
			this.nodeElementStyle.PaddingTop = 3;
			this.nodeElementStyle.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(21));
			// 
			// mouseOverNodeElementStyle
			// 
			this.mouseOverNodeElementStyle.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(31));
			this.mouseOverNodeElementStyle.BackColorGradientAngle = 90;
			this.mouseOverNodeElementStyle.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(30));
			this.mouseOverNodeElementStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.mouseOverNodeElementStyle.BorderBottomWidth = 1;
			this.mouseOverNodeElementStyle.BorderColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(32));
			this.mouseOverNodeElementStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.mouseOverNodeElementStyle.BorderLeftWidth = 1;
			this.mouseOverNodeElementStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.mouseOverNodeElementStyle.BorderRightWidth = 1;
			this.mouseOverNodeElementStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.mouseOverNodeElementStyle.BorderTopWidth = 1;
			this.mouseOverNodeElementStyle.CornerDiameter = 4;
			this.mouseOverNodeElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.mouseOverNodeElementStyle.Name = "mouseOverNodeElementStyle";
			this.mouseOverNodeElementStyle.PaddingBottom = 3;
			this.mouseOverNodeElementStyle.PaddingLeft = 5;
			this.mouseOverNodeElementStyle.PaddingTop = 3;
			this.mouseOverNodeElementStyle.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(40));
			// 
			// selectedNodeElementStyle
			// 
			this.selectedNodeElementStyle.BackColor2SchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(31));
			this.selectedNodeElementStyle.BackColorGradientAngle = 90;
			this.selectedNodeElementStyle.BackColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(30));
			this.selectedNodeElementStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.selectedNodeElementStyle.BorderBottomWidth = 1;
			this.selectedNodeElementStyle.BorderColor = System.Drawing.Color.Crimson;
			this.selectedNodeElementStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.selectedNodeElementStyle.BorderLeftWidth = 1;
			this.selectedNodeElementStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.selectedNodeElementStyle.BorderRightWidth = 1;
			this.selectedNodeElementStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.selectedNodeElementStyle.BorderTopWidth = 1;
			this.selectedNodeElementStyle.CornerDiameter = 4;
			this.selectedNodeElementStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.selectedNodeElementStyle.Name = "selectedNodeElementStyle";
			this.selectedNodeElementStyle.PaddingBottom = 3;
			this.selectedNodeElementStyle.PaddingLeft = 5;
			this.selectedNodeElementStyle.PaddingTop = 3;
			this.selectedNodeElementStyle.TextColorSchemePart = ((DevComponents.DotNetBar.eColorSchemePart)(21));
			// 
			// elementStyle1
			// 
			this.elementStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
			this.elementStyle1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
			this.elementStyle1.BackColorGradientAngle = 90;
			this.elementStyle1.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderBottomWidth = 1;
			this.elementStyle1.BorderColor = System.Drawing.Color.DarkGray;
			this.elementStyle1.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderLeftWidth = 1;
			this.elementStyle1.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderRightWidth = 1;
			this.elementStyle1.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.elementStyle1.BorderTopWidth = 1;
			this.elementStyle1.CornerDiameter = 4;
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Description = "Blue";
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.PaddingBottom = 1;
			this.elementStyle1.PaddingLeft = 1;
			this.elementStyle1.PaddingRight = 1;
			this.elementStyle1.PaddingTop = 1;
			this.elementStyle1.TextColor = System.Drawing.Color.Black;
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// reloadWarningBox
			// 
			this.reloadWarningBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(159)))));
			this.reloadWarningBox.CloseButtonVisible = false;
			this.reloadWarningBox.ColorScheme = DevComponents.DotNetBar.Controls.eWarningBoxColorScheme.Yellow;
			resources.ApplyResources(this.reloadWarningBox, "reloadWarningBox");
			this.reloadWarningBox.Name = "reloadWarningBox";
			this.reloadWarningBox.OptionsClick += new System.EventHandler(this.reloadWarningBox_OptionsClick);
			// 
			// OutlineGrid
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.outlineTree);
			this.Controls.Add(this.reloadWarningBox);
			this.Name = "OutlineGrid";
			((System.ComponentModel.ISupportInitialize)(this.outlineTree)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private DevComponents.AdvTree.AdvTree outlineTree;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle nodeElementStyle;
		private DevComponents.AdvTree.Node node2;
		private DevComponents.AdvTree.Node node4;
		private DevComponents.AdvTree.Node node5;
		private DevComponents.AdvTree.Node node3;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem leftToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem addArticleBeforeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addArticleAfterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addSubArticleToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem expandAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sortToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem sortAlphaAscToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sortAlphaDescToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem sortDateAscToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sortDateDescToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setAsHomeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator recreateToolStripSeparator;
		private System.Windows.Forms.ToolStripMenuItem recreateToolStripMenuItem;
		private DevComponents.DotNetBar.ElementStyle mouseOverNodeElementStyle;
		private DevComponents.DotNetBar.ElementStyle selectedNodeElementStyle;
		private DevComponents.AdvTree.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.AdvTree.NodeConnector nodeConnector2;
		private DevComponents.DotNetBar.Controls.WarningBox reloadWarningBox;
	}
}

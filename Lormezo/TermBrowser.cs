/*
 * Builds the control tree: HTML editor, docked side panels, menus and event wiring.
 */
namespace Lormezo 
{
	public partial class TermBrowser : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Layout stays suspended until every child is added, then resumes once.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TermBrowser));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.parentsSandGrid = new Divelements.SandGrid.SandGrid();
			this.gridColumn2 = new Divelements.SandGrid.GridColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label13 = new System.Windows.Forms.Label();
			this.toolBar2 = new TD.SandBar.ToolBar();
			this.addParentButtonItem = new TD.SandBar.ButtonItem();
			this.removeParentButtonItem = new TD.SandBar.ButtonItem();
			this.childrenSandGrid = new Divelements.SandGrid.SandGrid();
			this.gridColumn3 = new Divelements.SandGrid.GridColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.toolBar3 = new TD.SandBar.ToolBar();
			this.addChildButtonItem = new TD.SandBar.ButtonItem();
			this.removeChildButtonItem = new TD.SandBar.ButtonItem();
			this.label14 = new System.Windows.Forms.Label();
			this.browserPanel = new System.Windows.Forms.Panel();
			this.HtmlEditor = new Comzept.Genesis.NetRix.HtmlEditor();
			this.HtmlRichTextBox = new System.Windows.Forms.RichTextBox();
			this.titlePanel = new System.Windows.Forms.Panel();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.toolBar1 = new TD.SandBar.ToolBar();
			this.saveButtonItem = new TD.SandBar.ButtonItem();
			this.cancelButtonItem = new TD.SandBar.ButtonItem();
			this.dockContainer1 = new TD.SandDock.DockContainer();
			this.outlineDockableWindow = new TD.SandDock.DockableWindow();
			this.attachmentsDockableWindow = new TD.SandDock.DockableWindow();
			this.attachmentsSandGrid = new Divelements.SandGrid.SandGrid();
			this.attIconGridColumn = new Divelements.SandGrid.GridColumn();
			this.attNameGridColumn = new Divelements.SandGrid.GridColumn();
			this.attTermGridColumn = new Divelements.SandGrid.GridColumn();
			this.attSizeGridIntegerColumn = new Divelements.SandGrid.Specialized.GridIntegerColumn();
			this.attTypeGridColumn = new Divelements.SandGrid.GridColumn();
			this.attModifiedGridDateTimeColumn = new Divelements.SandGrid.Specialized.GridDateTimeColumn();
			this.panel34 = new System.Windows.Forms.Panel();
			this.toolBar4 = new TD.SandBar.ToolBar();
			this.addAttachmentButtonItem = new TD.SandBar.ButtonItem();
			this.deleteAttachmentButtonItem = new TD.SandBar.ButtonItem();
			this.referencesDockableWindow = new TD.SandDock.DockableWindow();
			this.referencesSandGrid = new Divelements.SandGrid.SandGrid();
			this.gridColumn1 = new Divelements.SandGrid.GridColumn();
			this.gridColumn4 = new Divelements.SandGrid.GridColumn();
			this.panel31 = new System.Windows.Forms.Panel();
			this.toolBar5 = new TD.SandBar.ToolBar();
			this.addNewReferenceButtonItem = new TD.SandBar.ButtonItem();
			this.addSourceButtonItem = new TD.SandBar.ButtonItem();
			this.removeSourceButtonItem = new TD.SandBar.ButtonItem();
			this.propertiesDockableWindow = new TD.SandDock.DockableWindow();
			this.notesTextBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.propertiesDatePanel = new System.Windows.Forms.Panel();
			this.modifyDateLabel = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.createDateLabel = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.imagePropertiesDockableWindow = new TD.SandDock.DockableWindow();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.borderCheckBox = new System.Windows.Forms.CheckBox();
			this.marginPanel = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.leftMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.bottomMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.rightMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.topMarginNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.marginFlatComboBox = new TD.SandBar.FlatComboBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.toolBar6 = new TD.SandBar.ToolBar();
			this.imageLeftButtonItem = new TD.SandBar.ButtonItem();
			this.imageInlineButtonItem = new TD.SandBar.ButtonItem();
			this.imageRightButtonItem = new TD.SandBar.ButtonItem();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textWrappingLabel = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.imageLinkFlatComboBox = new TD.SandBar.FlatComboBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.imageKeepAspectRatioCheckBox = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.imageHeightNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.imageWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.imageSizeFlatComboBox = new TD.SandBar.FlatComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.imageTermLinkPanel = new System.Windows.Forms.Panel();
			this.editImageTermLinkButton = new System.Windows.Forms.Button();
			this.imageTermLinkLabel = new System.Windows.Forms.Label();
			this.imageOriginalLinkPanel = new System.Windows.Forms.Panel();
			this.imageSizeLabel = new System.Windows.Forms.Label();
			this.imageFilenameLabel = new System.Windows.Forms.Label();
			this.imageUrlLinkPanel = new System.Windows.Forms.Panel();
			this.editImageUrlLinkButton = new System.Windows.Forms.Button();
			this.imageUrlLinkLabel = new System.Windows.Forms.Label();
			this.sandDockManager = new TD.SandDock.SandDockManager();
			this.SandBarManager = new TD.SandBar.SandBarManager(this.components);
			this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
			this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
			this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
			this.containerBarTitleBarMenu8 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu7 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu6 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu5 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu4 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu3 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.containerBarTitleBarMenu2 = new TD.SandBar.ContainerBarTitleBarMenu();
			this.topSandBarDock = new TD.SandBar.ToolBarContainer();
			this.menuBar1 = new TD.SandBar.MenuBar();
			this.attachmentsContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
			this.openAttachmentMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.openAttachmentWithMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.addAttachmentMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.renameAttachmentMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.deleteAttachmentMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.attachmentPropertiesMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.referencesContextMenuBarItem1 = new TD.SandBar.ContextMenuBarItem();
			this.editReferenceMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.removeReferenceMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.browserContextMenu = new TD.SandBar.ContextMenuBarItem();
			this.insertTermMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.linkTermMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.onlineMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.googleMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.wikiMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.openMenuItem = new TD.SandBar.MenuButtonItem();
			this.openNewMenuItem = new TD.SandBar.MenuButtonItem();
			this.backMenuItem = new TD.SandBar.MenuButtonItem();
			this.forwardMenuItem = new TD.SandBar.MenuButtonItem();
			this.cutMenuItem = new TD.SandBar.MenuButtonItem();
			this.copyMenuItem = new TD.SandBar.MenuButtonItem();
			this.pasteMenuItem = new TD.SandBar.MenuButtonItem();
			this.pasteHTMLMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.delMenuItem = new TD.SandBar.MenuButtonItem();
			this.sourceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.newSourceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.existingSourceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.attachmentLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.newAttachmentLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.termLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.hyperlinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.tableMenuItem = new TD.SandBar.MenuButtonItem();
			this.tableInsertRowBelowMenuItem = new TD.SandBar.MenuButtonItem();
			this.tableInsertRowAboveMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.tableDeleteRowMenuItem4 = new TD.SandBar.MenuButtonItem();
			this.tableInsertColRightMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.tableInsertCoLeftlMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.tableDeleteColumnMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.tablePropsMenuItem = new TD.SandBar.MenuButtonItem();
			this.cellPropsMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.editMenuItem = new TD.SandBar.MenuButtonItem();
			this.linkContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
			this.openLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.editLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.removeLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.editAttachmentsPanel = new System.Windows.Forms.Panel();
			this.editHomePanel = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.editOutlinePanel = new System.Windows.Forms.Panel();
			this.editSourcesPanel = new System.Windows.Forms.Panel();
			this.openImageDialog = new System.Windows.Forms.OpenFileDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.browserPanel.SuspendLayout();
			this.titlePanel.SuspendLayout();
			this.dockContainer1.SuspendLayout();
			this.outlineDockableWindow.SuspendLayout();
			this.attachmentsDockableWindow.SuspendLayout();
			this.panel34.SuspendLayout();
			this.referencesDockableWindow.SuspendLayout();
			this.panel31.SuspendLayout();
			this.propertiesDockableWindow.SuspendLayout();
			this.propertiesDatePanel.SuspendLayout();
			this.imagePropertiesDockableWindow.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.marginPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageHeightNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageWidthNumericUpDown)).BeginInit();
			this.imageTermLinkPanel.SuspendLayout();
			this.imageOriginalLinkPanel.SuspendLayout();
			this.imageUrlLinkPanel.SuspendLayout();
			this.topSandBarDock.SuspendLayout();
			this.editHomePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.parentsSandGrid);
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.childrenSandGrid);
			this.splitContainer1.Panel2.Controls.Add(this.panel2);
			// 
			// parentsSandGrid
			// 
			this.parentsSandGrid.AllowDrop = true;
			this.parentsSandGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.parentsSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.gridColumn2});
			resources.ApplyResources(this.parentsSandGrid, "parentsSandGrid");
			this.parentsSandGrid.Name = "parentsSandGrid";
			this.parentsSandGrid.Renderer = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
			this.parentsSandGrid.ShowColumnHeaders = false;
			this.parentsSandGrid.SortColumn = this.gridColumn2;
			this.parentsSandGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.parentsSandGrid_DragDrop);
			this.parentsSandGrid.SelectionChanged += new Divelements.SandGrid.SelectionChangedEventHandler(this.parentsSandGrid_SelectionChanged);
			this.parentsSandGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.parentsSandGrid_DragOver);
			// 
			// gridColumn2
			// 
			this.gridColumn2.AutoSize = Divelements.SandGrid.ColumnAutoSizeMode.Spring;
			resources.ApplyResources(this.gridColumn2, "gridColumn2");
			this.gridColumn2.Width = 250;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label13);
			this.panel1.Controls.Add(this.toolBar2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// label13
			// 
			this.label13.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// toolBar2
			// 
			this.toolBar2.AddRemoveButtonsVisible = false;
			this.toolBar2.AllowHorizontalDock = false;
			this.toolBar2.AllowVerticalDock = false;
			this.toolBar2.Closable = false;
			resources.ApplyResources(this.toolBar2, "toolBar2");
			this.toolBar2.DrawActionsButton = false;
			this.toolBar2.Guid = new System.Guid("517596e6-00c6-41f7-a5e0-1b88a284763c");
			this.toolBar2.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addParentButtonItem,
            this.removeParentButtonItem});
			this.toolBar2.Movable = false;
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.Renderer = new TD.SandBar.Office2002Renderer();
			this.toolBar2.Resizable = false;
			this.toolBar2.Tearable = false;
			// 
			// addParentButtonItem
			// 
			this.addParentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addParentButtonItem.Image")));
			resources.ApplyResources(this.addParentButtonItem, "addParentButtonItem");
			this.addParentButtonItem.Activate += new System.EventHandler(this.editAddParentButton_Click);
			// 
			// removeParentButtonItem
			// 
			this.removeParentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("removeParentButtonItem.Image")));
			resources.ApplyResources(this.removeParentButtonItem, "removeParentButtonItem");
			this.removeParentButtonItem.Activate += new System.EventHandler(this.editDeleteParentButton_Click);
			// 
			// childrenSandGrid
			// 
			this.childrenSandGrid.AllowDrop = true;
			this.childrenSandGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.childrenSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.gridColumn3});
			resources.ApplyResources(this.childrenSandGrid, "childrenSandGrid");
			this.childrenSandGrid.Name = "childrenSandGrid";
			this.childrenSandGrid.Renderer = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
			this.childrenSandGrid.ShowColumnHeaders = false;
			this.childrenSandGrid.SortColumn = this.gridColumn3;
			this.childrenSandGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.childrenSandGrid_DragDrop);
			this.childrenSandGrid.SelectionChanged += new Divelements.SandGrid.SelectionChangedEventHandler(this.childrenSandGrid_SelectionChanged);
			this.childrenSandGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.parentsSandGrid_DragOver);
			// 
			// gridColumn3
			// 
			this.gridColumn3.AutoSize = Divelements.SandGrid.ColumnAutoSizeMode.Spring;
			resources.ApplyResources(this.gridColumn3, "gridColumn3");
			this.gridColumn3.Width = 250;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.toolBar3);
			this.panel2.Controls.Add(this.label14);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// toolBar3
			// 
			this.toolBar3.AddRemoveButtonsVisible = false;
			this.toolBar3.AllowHorizontalDock = false;
			this.toolBar3.AllowVerticalDock = false;
			this.toolBar3.Closable = false;
			resources.ApplyResources(this.toolBar3, "toolBar3");
			this.toolBar3.DrawActionsButton = false;
			this.toolBar3.Guid = new System.Guid("517596e6-00c6-41f7-a5e0-1b88a284763c");
			this.toolBar3.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addChildButtonItem,
            this.removeChildButtonItem});
			this.toolBar3.Movable = false;
			this.toolBar3.Name = "toolBar3";
			this.toolBar3.Renderer = new TD.SandBar.Office2002Renderer();
			this.toolBar3.Resizable = false;
			this.toolBar3.Tearable = false;
			// 
			// addChildButtonItem
			// 
			this.addChildButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addChildButtonItem.Image")));
			resources.ApplyResources(this.addChildButtonItem, "addChildButtonItem");
			this.addChildButtonItem.Activate += new System.EventHandler(this.editAddChildButton_Click);
			// 
			// removeChildButtonItem
			// 
			this.removeChildButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("removeChildButtonItem.Image")));
			resources.ApplyResources(this.removeChildButtonItem, "removeChildButtonItem");
			this.removeChildButtonItem.Activate += new System.EventHandler(this.editDeleteChildButton_Click);
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// browserPanel
			// 
			this.browserPanel.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.browserPanel.Controls.Add(this.HtmlEditor);
			this.browserPanel.Controls.Add(this.HtmlRichTextBox);
			this.browserPanel.Controls.Add(this.titlePanel);
			resources.ApplyResources(this.browserPanel, "browserPanel");
			this.browserPanel.Name = "browserPanel";
			// 
			// HtmlEditor
			// 
			this.HtmlEditor.AllowDrop = true;
			this.HtmlEditor.AutoUrlModeEnabled = true;
			this.HtmlEditor.BackColor = System.Drawing.Color.White;
			this.HtmlEditor.ChangeManager = null;
			this.HtmlEditor.DesignModeEnabled = false;
			resources.ApplyResources(this.HtmlEditor, "HtmlEditor");
			this.HtmlEditor.FlatScrollBars = true;
			this.HtmlEditor.GlyphsVisible = true;
			this.HtmlEditor.HtmlSite = null;
			this.HtmlEditor.IsFileBasedDocument = true;
			this.HtmlEditor.KeepSelection = true;
			this.HtmlEditor.LiveResize = true;
			this.HtmlEditor.Name = "HtmlEditor";
			this.HtmlEditor.Proxy = null;
			this.HtmlEditor.StopFocusOnLoad = true;
			this.HtmlEditor.UseRelativePath = false;
			this.HtmlEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HtmlEditor_KeyDown);
			this.HtmlEditor.ReadyStateComplete += new System.EventHandler(this.HtmlEditor_ReadyStateComplete);
			this.HtmlEditor.UpdateUI += new Comzept.Genesis.NetRix.Events.UpdateUIHandler(this.HtmlEditor_UpdateUI);
			this.HtmlEditor.TableBecomesInactive += new Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventBecomesInactiveHandler(this.HtmlEditor_TableBecomesInactive);
			this.HtmlEditor.ShowContextMenu += new Comzept.Genesis.NetRix.Events.ShowContextMenuEventHandler(this.HtmlEditor_ShowContextMenu);
			this.HtmlEditor.HtmlMouseOperation += new Comzept.Genesis.NetRix.Events.HtmlMouseEventHandler(this.HtmlEditor_HtmlMouseOperation);
			this.HtmlEditor.ShowTableContextMenu += new Comzept.Genesis.NetRix.Events.ShowContextMenuEventHandler(this.HtmlEditor_ShowTableContextMenu);
			this.HtmlEditor.BeforeShortcut += new Comzept.Genesis.NetRix.Events.BeforeShortcutEventHandler(this.HtmlEditor_BeforeShortcut);
			this.HtmlEditor.TableBecomesActive += new Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventBecomesActiveHandler(this.HtmlEditor_TableBecomesActive);
			this.HtmlEditor.BeforeNavigate += new Comzept.Genesis.NetRix.Events.BeforeNavigateEventHandler(this.HtmlEditor_BeforeNavigate);
			this.HtmlEditor.ContentChanged += new System.EventHandler(this.HtmlEditor_ContentChanged);
			// 
			// HtmlRichTextBox
			// 
			resources.ApplyResources(this.HtmlRichTextBox, "HtmlRichTextBox");
			this.HtmlRichTextBox.Name = "HtmlRichTextBox";
			// 
			// titlePanel
			// 
			this.titlePanel.BackColor = System.Drawing.SystemColors.Window;
			this.titlePanel.Controls.Add(this.titleTextBox);
			this.titlePanel.Controls.Add(this.toolBar1);
			resources.ApplyResources(this.titlePanel, "titlePanel");
			this.titlePanel.Name = "titlePanel";
			// 
			// titleTextBox
			// 
			resources.ApplyResources(this.titleTextBox, "titleTextBox");
			this.titleTextBox.Name = "titleTextBox";
			// 
			// toolBar1
			// 
			this.toolBar1.AddRemoveButtonsVisible = false;
			this.toolBar1.AllowHorizontalDock = false;
			this.toolBar1.AllowVerticalDock = false;
			this.toolBar1.Closable = false;
			resources.ApplyResources(this.toolBar1, "toolBar1");
			this.toolBar1.DrawActionsButton = false;
			this.toolBar1.Guid = new System.Guid("50e3059b-34db-4e5d-930c-eb8d940f2ce8");
			this.toolBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.saveButtonItem,
            this.cancelButtonItem});
			this.toolBar1.Movable = false;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.Overflow = TD.SandBar.ToolBarOverflow.AllowHide;
			this.toolBar1.Resizable = false;
			this.toolBar1.Stretch = true;
			this.toolBar1.Tearable = false;
			// 
			// saveButtonItem
			// 
			this.saveButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("saveButtonItem.Icon")));
			this.saveButtonItem.IconSize = new System.Drawing.Size(24, 24);
			this.saveButtonItem.Stretch = true;
			resources.ApplyResources(this.saveButtonItem, "saveButtonItem");
			this.saveButtonItem.Activate += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButtonItem
			// 
			this.cancelButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("cancelButtonItem.Icon")));
			this.cancelButtonItem.Stretch = true;
			resources.ApplyResources(this.cancelButtonItem, "cancelButtonItem");
			this.cancelButtonItem.Activate += new System.EventHandler(this.cancelButton_Click);
			// 
			// dockContainer1
			// 
			this.dockContainer1.Controls.Add(this.outlineDockableWindow);
			this.dockContainer1.Controls.Add(this.attachmentsDockableWindow);
			this.dockContainer1.Controls.Add(this.referencesDockableWindow);
			this.dockContainer1.Controls.Add(this.propertiesDockableWindow);
			this.dockContainer1.Controls.Add(this.imagePropertiesDockableWindow);
			resources.ApplyResources(this.dockContainer1, "dockContainer1");
			this.dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 768, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
            new TD.SandDock.ControlLayoutSystem(250, 361, new TD.SandDock.DockControl[] {
                        this.outlineDockableWindow,
                        this.attachmentsDockableWindow,
                        this.referencesDockableWindow}, this.attachmentsDockableWindow),
            new TD.SandDock.ControlLayoutSystem(250, 404, new TD.SandDock.DockControl[] {
                        this.propertiesDockableWindow,
                        this.imagePropertiesDockableWindow}, this.imagePropertiesDockableWindow)});
			this.dockContainer1.Manager = this.sandDockManager;
			this.dockContainer1.Name = "dockContainer1";
			// 
			// outlineDockableWindow
			// 
			this.outlineDockableWindow.AllowClose = false;
			this.outlineDockableWindow.AllowFloat = false;
			this.outlineDockableWindow.Controls.Add(this.splitContainer1);
			this.outlineDockableWindow.Guid = new System.Guid("3e3d687d-99a8-4e5e-a8be-44c2d745cbba");
			resources.ApplyResources(this.outlineDockableWindow, "outlineDockableWindow");
			this.outlineDockableWindow.Name = "outlineDockableWindow";
			this.outlineDockableWindow.ShowOptions = false;
			this.outlineDockableWindow.TabImage = ((System.Drawing.Image)(resources.GetObject("outlineDockableWindow.TabImage")));
			// 
			// attachmentsDockableWindow
			// 
			this.attachmentsDockableWindow.AllowClose = false;
			this.attachmentsDockableWindow.AllowFloat = false;
			this.attachmentsDockableWindow.Controls.Add(this.attachmentsSandGrid);
			this.attachmentsDockableWindow.Controls.Add(this.panel34);
			this.attachmentsDockableWindow.Guid = new System.Guid("fe06b5ca-7c93-477e-9c34-35ae98abb058");
			resources.ApplyResources(this.attachmentsDockableWindow, "attachmentsDockableWindow");
			this.attachmentsDockableWindow.Name = "attachmentsDockableWindow";
			this.attachmentsDockableWindow.ShowOptions = false;
			this.attachmentsDockableWindow.TabImage = ((System.Drawing.Image)(resources.GetObject("attachmentsDockableWindow.TabImage")));
			// 
			// attachmentsSandGrid
			// 
			this.attachmentsSandGrid.AllowDrop = true;
			this.attachmentsSandGrid.AllowMultipleSelection = false;
			this.attachmentsSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.attIconGridColumn,
            this.attNameGridColumn,
            this.attTermGridColumn,
            this.attSizeGridIntegerColumn,
            this.attTypeGridColumn,
            this.attModifiedGridDateTimeColumn});
			resources.ApplyResources(this.attachmentsSandGrid, "attachmentsSandGrid");
			this.attachmentsSandGrid.Name = "attachmentsSandGrid";
			this.attachmentsSandGrid.NullRepresentation = "";
			this.attachmentsSandGrid.PrimaryColumn = this.attNameGridColumn;
			this.attachmentsSandGrid.Renderer = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
			this.attachmentsSandGrid.RowDragBehavior = (Divelements.SandGrid.RowDragBehavior)(Divelements.SandGrid.RowDragBehavior.Copy | Divelements.SandGrid.RowDragBehavior.Move);
			this.attachmentsSandGrid.RowEditMode = Divelements.SandGrid.RowEditMode.ClickClick;
			this.attachmentsSandGrid.RowHighlightType = Divelements.SandGrid.RowHighlightType.FocusSelect;
			this.menuBar1.SetSandBarMenu(this.attachmentsSandGrid, this.attachmentsContextMenuBarItem);
			this.attachmentsSandGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.attachmentListView_DragDrop);
			this.attachmentsSandGrid.SelectionChanged += new Divelements.SandGrid.SelectionChangedEventHandler(this.attachmentsSandGrid_SelectionChanged);
			this.attachmentsSandGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.attachmentListView_DragOver);
			this.attachmentsSandGrid.DoubleClick += new System.EventHandler(this.openAttachmentButton_Click);
			this.attachmentsSandGrid.AfterEdit += new Divelements.SandGrid.GridAfterEditEventHandler(this.attachmentsSandGrid_AfterEdit);
			this.attachmentsSandGrid.BeforeEdit += new Divelements.SandGrid.GridBeforeEditEventHandler(this.attachmentsSandGrid_BeforeEdit);
			this.attachmentsSandGrid.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.attachmentsSandGrid_ItemDrag);
			this.attachmentsSandGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.attachmentsSandGrid_MouseDown);
			// 
			// attIconGridColumn
			// 
			this.attIconGridColumn.AllowEditing = false;
			this.attIconGridColumn.AllowReorder = false;
			this.attIconGridColumn.MinimumWidth = 24;
			this.attIconGridColumn.Width = 24;
			// 
			// attNameGridColumn
			// 
			resources.ApplyResources(this.attNameGridColumn, "attNameGridColumn");
			this.attNameGridColumn.MinimumWidth = 100;
			this.attNameGridColumn.UseCellForeColor = true;
			// 
			// attTermGridColumn
			// 
			resources.ApplyResources(this.attTermGridColumn, "attTermGridColumn");
			this.attTermGridColumn.MinimumWidth = 40;
			this.attTermGridColumn.UseCellForeColor = true;
			this.attTermGridColumn.Visible = false;
			this.attTermGridColumn.Width = 70;
			// 
			// attSizeGridIntegerColumn
			// 
			this.attSizeGridIntegerColumn.DataFormatString = "{0:n0} KB";
			resources.ApplyResources(this.attSizeGridIntegerColumn, "attSizeGridIntegerColumn");
			this.attSizeGridIntegerColumn.HorizontalAlignment = System.Drawing.StringAlignment.Far;
			this.attSizeGridIntegerColumn.UseCellForeColor = true;
			this.attSizeGridIntegerColumn.Width = 50;
			// 
			// attTypeGridColumn
			// 
			resources.ApplyResources(this.attTypeGridColumn, "attTypeGridColumn");
			this.attTypeGridColumn.UseCellForeColor = true;
			this.attTypeGridColumn.Width = 50;
			// 
			// attModifiedGridDateTimeColumn
			// 
			this.attModifiedGridDateTimeColumn.DataFormatString = "{0:g}";
			resources.ApplyResources(this.attModifiedGridDateTimeColumn, "attModifiedGridDateTimeColumn");
			this.attModifiedGridDateTimeColumn.ResizeBehavior = (Divelements.SandGrid.ElementResizeBehavior)(Divelements.SandGrid.ElementResizeBehavior.MouseAuto | Divelements.SandGrid.ElementResizeBehavior.Fill);
			this.attModifiedGridDateTimeColumn.UseCellForeColor = true;
			this.attModifiedGridDateTimeColumn.Width = 50;
			// 
			// panel34
			// 
			this.panel34.BackColor = System.Drawing.Color.Transparent;
			this.panel34.Controls.Add(this.toolBar4);
			resources.ApplyResources(this.panel34, "panel34");
			this.panel34.Name = "panel34";
			// 
			// toolBar4
			// 
			this.toolBar4.AddRemoveButtonsVisible = false;
			this.toolBar4.AllowHorizontalDock = false;
			this.toolBar4.AllowVerticalDock = false;
			this.toolBar4.Closable = false;
			resources.ApplyResources(this.toolBar4, "toolBar4");
			this.toolBar4.DrawActionsButton = false;
			this.toolBar4.Guid = new System.Guid("517596e6-00c6-41f7-a5e0-1b88a284763c");
			this.toolBar4.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addAttachmentButtonItem,
            this.deleteAttachmentButtonItem});
			this.toolBar4.Movable = false;
			this.toolBar4.Name = "toolBar4";
			this.toolBar4.Renderer = new TD.SandBar.Office2002Renderer();
			this.toolBar4.Resizable = false;
			this.toolBar4.Tearable = false;
			// 
			// addAttachmentButtonItem
			// 
			this.addAttachmentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addAttachmentButtonItem.Image")));
			resources.ApplyResources(this.addAttachmentButtonItem, "addAttachmentButtonItem");
			this.addAttachmentButtonItem.Activate += new System.EventHandler(this.addAttachmentButton_Click);
			// 
			// deleteAttachmentButtonItem
			// 
			this.deleteAttachmentButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteAttachmentButtonItem.Image")));
			resources.ApplyResources(this.deleteAttachmentButtonItem, "deleteAttachmentButtonItem");
			this.deleteAttachmentButtonItem.Activate += new System.EventHandler(this.deleteAttachmentButton_Click);
			// 
			// referencesDockableWindow
			// 
			this.referencesDockableWindow.AllowClose = false;
			this.referencesDockableWindow.AllowFloat = false;
			this.referencesDockableWindow.Controls.Add(this.referencesSandGrid);
			this.referencesDockableWindow.Controls.Add(this.panel31);
			this.referencesDockableWindow.Guid = new System.Guid("73439e2e-8592-4db9-a547-b21c17593cbf");
			resources.ApplyResources(this.referencesDockableWindow, "referencesDockableWindow");
			this.referencesDockableWindow.Name = "referencesDockableWindow";
			this.referencesDockableWindow.ShowOptions = false;
			this.referencesDockableWindow.TabImage = ((System.Drawing.Image)(resources.GetObject("referencesDockableWindow.TabImage")));
			// 
			// referencesSandGrid
			// 
			this.referencesSandGrid.AllowMultipleSelection = false;
			this.referencesSandGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.referencesSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.gridColumn1,
            this.gridColumn4});
			resources.ApplyResources(this.referencesSandGrid, "referencesSandGrid");
			this.referencesSandGrid.GridLines = Divelements.SandGrid.GridLinesDisplayType.Default;
			this.referencesSandGrid.Name = "referencesSandGrid";
			this.referencesSandGrid.Renderer = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
			this.referencesSandGrid.RowDragBehavior = (Divelements.SandGrid.RowDragBehavior)(Divelements.SandGrid.RowDragBehavior.Copy | Divelements.SandGrid.RowDragBehavior.Move);
			this.menuBar1.SetSandBarMenu(this.referencesSandGrid, this.referencesContextMenuBarItem1);
			this.referencesSandGrid.ShowColumnHeaders = false;
			this.referencesSandGrid.SelectionChanged += new Divelements.SandGrid.SelectionChangedEventHandler(this.referencesSandGrid_SelectionChanged);
			this.referencesSandGrid.DoubleClick += new System.EventHandler(this.editReferenceMenuButtonItem_Activate);
			this.referencesSandGrid.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.referencesSandGrid_ItemDrag);
			this.referencesSandGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.referencesSandGrid_MouseDown);
			// 
			// gridColumn1
			// 
			this.gridColumn1.AutoSize = Divelements.SandGrid.ColumnAutoSizeMode.Spring;
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.Width = 197;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AutoSize = Divelements.SandGrid.ColumnAutoSizeMode.Spring;
			resources.ApplyResources(this.gridColumn4, "gridColumn4");
			this.gridColumn4.MinimumWidth = 5;
			this.gridColumn4.Width = 53;
			// 
			// panel31
			// 
			this.panel31.BackColor = System.Drawing.Color.Transparent;
			this.panel31.Controls.Add(this.toolBar5);
			resources.ApplyResources(this.panel31, "panel31");
			this.panel31.Name = "panel31";
			// 
			// toolBar5
			// 
			this.toolBar5.AddRemoveButtonsVisible = false;
			this.toolBar5.AllowHorizontalDock = false;
			this.toolBar5.AllowVerticalDock = false;
			this.toolBar5.Closable = false;
			resources.ApplyResources(this.toolBar5, "toolBar5");
			this.toolBar5.DrawActionsButton = false;
			this.toolBar5.Guid = new System.Guid("517596e6-00c6-41f7-a5e0-1b88a284763c");
			this.toolBar5.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addNewReferenceButtonItem,
            this.addSourceButtonItem,
            this.removeSourceButtonItem});
			this.toolBar5.Movable = false;
			this.toolBar5.Name = "toolBar5";
			this.toolBar5.Renderer = new TD.SandBar.Office2002Renderer();
			this.toolBar5.Resizable = false;
			this.toolBar5.Tearable = false;
			// 
			// addNewReferenceButtonItem
			// 
			this.addNewReferenceButtonItem.Image = global::Lormezo.Properties.Resources.star_yellow;
			resources.ApplyResources(this.addNewReferenceButtonItem, "addNewReferenceButtonItem");
			this.addNewReferenceButtonItem.Activate += new System.EventHandler(this.addNewReferenceButtonItem_Activate);
			// 
			// addSourceButtonItem
			// 
			this.addSourceButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("addSourceButtonItem.Image")));
			resources.ApplyResources(this.addSourceButtonItem, "addSourceButtonItem");
			this.addSourceButtonItem.Activate += new System.EventHandler(this.addSourceButton_Click);
			// 
			// removeSourceButtonItem
			// 
			this.removeSourceButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("removeSourceButtonItem.Image")));
			resources.ApplyResources(this.removeSourceButtonItem, "removeSourceButtonItem");
			this.removeSourceButtonItem.Activate += new System.EventHandler(this.deleteSourceButton_Click);
			// 
			// propertiesDockableWindow
			// 
			this.propertiesDockableWindow.AllowClose = false;
			this.propertiesDockableWindow.AllowFloat = false;
			this.propertiesDockableWindow.Controls.Add(this.notesTextBox);
			this.propertiesDockableWindow.Controls.Add(this.label10);
			this.propertiesDockableWindow.Controls.Add(this.propertiesDatePanel);
			this.propertiesDockableWindow.Guid = new System.Guid("413355d7-2b31-404a-90e3-2e731b269e61");
			resources.ApplyResources(this.propertiesDockableWindow, "propertiesDockableWindow");
			this.propertiesDockableWindow.Name = "propertiesDockableWindow";
			this.propertiesDockableWindow.ShowOptions = false;
			// 
			// notesTextBox
			// 
			this.notesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.notesTextBox, "notesTextBox");
			this.notesTextBox.Name = "notesTextBox";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// propertiesDatePanel
			// 
			this.propertiesDatePanel.Controls.Add(this.modifyDateLabel);
			this.propertiesDatePanel.Controls.Add(this.label9);
			this.propertiesDatePanel.Controls.Add(this.createDateLabel);
			this.propertiesDatePanel.Controls.Add(this.label8);
			resources.ApplyResources(this.propertiesDatePanel, "propertiesDatePanel");
			this.propertiesDatePanel.Name = "propertiesDatePanel";
			// 
			// modifyDateLabel
			// 
			resources.ApplyResources(this.modifyDateLabel, "modifyDateLabel");
			this.modifyDateLabel.Name = "modifyDateLabel";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// createDateLabel
			// 
			resources.ApplyResources(this.createDateLabel, "createDateLabel");
			this.createDateLabel.Name = "createDateLabel";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// imagePropertiesDockableWindow
			// 
			this.imagePropertiesDockableWindow.AllowClose = false;
			this.imagePropertiesDockableWindow.AllowFloat = false;
			this.imagePropertiesDockableWindow.Controls.Add(this.tabControl1);
			this.imagePropertiesDockableWindow.Guid = new System.Guid("7eadfd07-d9ef-448a-ac0d-fc111d1156d3");
			resources.ApplyResources(this.imagePropertiesDockableWindow, "imagePropertiesDockableWindow");
			this.imagePropertiesDockableWindow.Name = "imagePropertiesDockableWindow";
			this.imagePropertiesDockableWindow.ShowOptions = false;
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Controls.Add(this.borderCheckBox);
			this.tabPage1.Controls.Add(this.marginPanel);
			this.tabPage1.Controls.Add(this.marginFlatComboBox);
			this.tabPage1.Controls.Add(this.panel4);
			this.tabPage1.Controls.Add(this.toolBar6);
			this.tabPage1.Controls.Add(this.panel3);
			this.tabPage1.Name = "tabPage1";
			// 
			// borderCheckBox
			// 
			resources.ApplyResources(this.borderCheckBox, "borderCheckBox");
			this.borderCheckBox.Name = "borderCheckBox";
			this.borderCheckBox.UseVisualStyleBackColor = true;
			this.borderCheckBox.CheckedChanged += new System.EventHandler(this.borderCheckBox_CheckedChanged);
			// 
			// marginPanel
			// 
			this.marginPanel.Controls.Add(this.label7);
			this.marginPanel.Controls.Add(this.label6);
			this.marginPanel.Controls.Add(this.label5);
			this.marginPanel.Controls.Add(this.label3);
			this.marginPanel.Controls.Add(this.leftMarginNumericUpDown);
			this.marginPanel.Controls.Add(this.bottomMarginNumericUpDown);
			this.marginPanel.Controls.Add(this.rightMarginNumericUpDown);
			this.marginPanel.Controls.Add(this.topMarginNumericUpDown);
			resources.ApplyResources(this.marginPanel, "marginPanel");
			this.marginPanel.Name = "marginPanel";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// leftMarginNumericUpDown
			// 
			this.leftMarginNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.leftMarginNumericUpDown, "leftMarginNumericUpDown");
			this.leftMarginNumericUpDown.Name = "leftMarginNumericUpDown";
			this.leftMarginNumericUpDown.ValueChanged += new System.EventHandler(this.marginNumericUpDown_ValueChanged);
			// 
			// bottomMarginNumericUpDown
			// 
			this.bottomMarginNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.bottomMarginNumericUpDown, "bottomMarginNumericUpDown");
			this.bottomMarginNumericUpDown.Name = "bottomMarginNumericUpDown";
			this.bottomMarginNumericUpDown.ValueChanged += new System.EventHandler(this.marginNumericUpDown_ValueChanged);
			// 
			// rightMarginNumericUpDown
			// 
			this.rightMarginNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.rightMarginNumericUpDown, "rightMarginNumericUpDown");
			this.rightMarginNumericUpDown.Name = "rightMarginNumericUpDown";
			this.rightMarginNumericUpDown.ValueChanged += new System.EventHandler(this.marginNumericUpDown_ValueChanged);
			// 
			// topMarginNumericUpDown
			// 
			this.topMarginNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.topMarginNumericUpDown, "topMarginNumericUpDown");
			this.topMarginNumericUpDown.Name = "topMarginNumericUpDown";
			this.topMarginNumericUpDown.ValueChanged += new System.EventHandler(this.marginNumericUpDown_ValueChanged);
			// 
			// marginFlatComboBox
			// 
			this.marginFlatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.marginFlatComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.marginFlatComboBox, "marginFlatComboBox");
			this.marginFlatComboBox.Items.AddRange(new object[] {
            resources.GetString("marginFlatComboBox.Items"),
            resources.GetString("marginFlatComboBox.Items1")});
			this.marginFlatComboBox.Name = "marginFlatComboBox";
			this.marginFlatComboBox.SelectedIndexChanged += new System.EventHandler(this.marginFlatComboBox_SelectedIndexChanged);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label1);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// toolBar6
			// 
			this.toolBar6.AddRemoveButtonsVisible = false;
			this.toolBar6.AllowHorizontalDock = false;
			this.toolBar6.AllowVerticalDock = false;
			this.toolBar6.Closable = false;
			this.toolBar6.DrawActionsButton = false;
			this.toolBar6.Guid = new System.Guid("8e36dee0-1188-4ef6-93cc-e91def279a15");
			this.toolBar6.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.imageLeftButtonItem,
            this.imageInlineButtonItem,
            this.imageRightButtonItem});
			resources.ApplyResources(this.toolBar6, "toolBar6");
			this.toolBar6.Movable = false;
			this.toolBar6.Name = "toolBar6";
			this.toolBar6.Overflow = TD.SandBar.ToolBarOverflow.AllowHide;
			this.toolBar6.Renderer = new TD.SandBar.Office2002Renderer();
			this.toolBar6.Resizable = false;
			this.toolBar6.Stretch = true;
			this.toolBar6.Tearable = false;
			this.toolBar6.TextAlign = TD.SandBar.ToolBarTextAlign.Right;
			// 
			// imageLeftButtonItem
			// 
			this.imageLeftButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("imageLeftButtonItem.Image")));
			resources.ApplyResources(this.imageLeftButtonItem, "imageLeftButtonItem");
			this.imageLeftButtonItem.Activate += new System.EventHandler(this.imageLeftButtonItem_Activate);
			// 
			// imageInlineButtonItem
			// 
			this.imageInlineButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("imageInlineButtonItem.Image")));
			resources.ApplyResources(this.imageInlineButtonItem, "imageInlineButtonItem");
			this.imageInlineButtonItem.Activate += new System.EventHandler(this.imageInlineButtonItem_Activate);
			// 
			// imageRightButtonItem
			// 
			this.imageRightButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("imageRightButtonItem.Image")));
			resources.ApplyResources(this.imageRightButtonItem, "imageRightButtonItem");
			this.imageRightButtonItem.Activate += new System.EventHandler(this.imageRightButtonItem_Activate);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.textWrappingLabel);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// textWrappingLabel
			// 
			resources.ApplyResources(this.textWrappingLabel, "textWrappingLabel");
			this.textWrappingLabel.Name = "textWrappingLabel";
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Controls.Add(this.imageLinkFlatComboBox);
			this.tabPage2.Controls.Add(this.panel6);
			this.tabPage2.Controls.Add(this.panel5);
			this.tabPage2.Controls.Add(this.imageSizeFlatComboBox);
			this.tabPage2.Controls.Add(this.label11);
			this.tabPage2.Controls.Add(this.imageTermLinkPanel);
			this.tabPage2.Controls.Add(this.imageOriginalLinkPanel);
			this.tabPage2.Controls.Add(this.imageUrlLinkPanel);
			this.tabPage2.Name = "tabPage2";
			// 
			// imageLinkFlatComboBox
			// 
			this.imageLinkFlatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.imageLinkFlatComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.imageLinkFlatComboBox, "imageLinkFlatComboBox");
			this.imageLinkFlatComboBox.Items.AddRange(new object[] {
            resources.GetString("imageLinkFlatComboBox.Items"),
            resources.GetString("imageLinkFlatComboBox.Items1"),
            resources.GetString("imageLinkFlatComboBox.Items2"),
            resources.GetString("imageLinkFlatComboBox.Items3")});
			this.imageLinkFlatComboBox.Name = "imageLinkFlatComboBox";
			this.imageLinkFlatComboBox.SelectedIndexChanged += new System.EventHandler(this.imageLinkFlatComboBox_SelectedIndexChanged);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label17);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.imageKeepAspectRatioCheckBox);
			this.panel5.Controls.Add(this.label16);
			this.panel5.Controls.Add(this.label15);
			this.panel5.Controls.Add(this.imageHeightNumericUpDown);
			this.panel5.Controls.Add(this.label12);
			this.panel5.Controls.Add(this.imageWidthNumericUpDown);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// imageKeepAspectRatioCheckBox
			// 
			this.imageKeepAspectRatioCheckBox.Checked = true;
			this.imageKeepAspectRatioCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.imageKeepAspectRatioCheckBox, "imageKeepAspectRatioCheckBox");
			this.imageKeepAspectRatioCheckBox.Name = "imageKeepAspectRatioCheckBox";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// imageHeightNumericUpDown
			// 
			this.imageHeightNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.imageHeightNumericUpDown, "imageHeightNumericUpDown");
			this.imageHeightNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.imageHeightNumericUpDown.Name = "imageHeightNumericUpDown";
			this.imageHeightNumericUpDown.ValueChanged += new System.EventHandler(this.imageHeightNumericUpDown_ValueChanged);
			this.imageHeightNumericUpDown.Leave += new System.EventHandler(this.imageHeightNumericUpDown_ValueChanged);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// imageWidthNumericUpDown
			// 
			this.imageWidthNumericUpDown.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			resources.ApplyResources(this.imageWidthNumericUpDown, "imageWidthNumericUpDown");
			this.imageWidthNumericUpDown.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.imageWidthNumericUpDown.Name = "imageWidthNumericUpDown";
			this.imageWidthNumericUpDown.ValueChanged += new System.EventHandler(this.imageWidthNumericUpDown_ValueChanged);
			this.imageWidthNumericUpDown.Leave += new System.EventHandler(this.imageWidthNumericUpDown_ValueChanged);
			// 
			// imageSizeFlatComboBox
			// 
			this.imageSizeFlatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.imageSizeFlatComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.imageSizeFlatComboBox, "imageSizeFlatComboBox");
			this.imageSizeFlatComboBox.Items.AddRange(new object[] {
            resources.GetString("imageSizeFlatComboBox.Items"),
            resources.GetString("imageSizeFlatComboBox.Items1"),
            resources.GetString("imageSizeFlatComboBox.Items2"),
            resources.GetString("imageSizeFlatComboBox.Items3"),
            resources.GetString("imageSizeFlatComboBox.Items4")});
			this.imageSizeFlatComboBox.Name = "imageSizeFlatComboBox";
			this.imageSizeFlatComboBox.SelectedIndexChanged += new System.EventHandler(this.imageSizeFlatComboBox_SelectedIndexChanged);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// imageTermLinkPanel
			// 
			this.imageTermLinkPanel.Controls.Add(this.editImageTermLinkButton);
			this.imageTermLinkPanel.Controls.Add(this.imageTermLinkLabel);
			resources.ApplyResources(this.imageTermLinkPanel, "imageTermLinkPanel");
			this.imageTermLinkPanel.Name = "imageTermLinkPanel";
			// 
			// editImageTermLinkButton
			// 
			resources.ApplyResources(this.editImageTermLinkButton, "editImageTermLinkButton");
			this.editImageTermLinkButton.Name = "editImageTermLinkButton";
			this.editImageTermLinkButton.Click += new System.EventHandler(this.editImageTermLinkButton_Click);
			// 
			// imageTermLinkLabel
			// 
			this.imageTermLinkLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.imageTermLinkLabel, "imageTermLinkLabel");
			this.imageTermLinkLabel.Name = "imageTermLinkLabel";
			// 
			// imageOriginalLinkPanel
			// 
			this.imageOriginalLinkPanel.Controls.Add(this.imageSizeLabel);
			this.imageOriginalLinkPanel.Controls.Add(this.imageFilenameLabel);
			resources.ApplyResources(this.imageOriginalLinkPanel, "imageOriginalLinkPanel");
			this.imageOriginalLinkPanel.Name = "imageOriginalLinkPanel";
			// 
			// imageSizeLabel
			// 
			this.imageSizeLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.imageSizeLabel, "imageSizeLabel");
			this.imageSizeLabel.Name = "imageSizeLabel";
			// 
			// imageFilenameLabel
			// 
			this.imageFilenameLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.imageFilenameLabel, "imageFilenameLabel");
			this.imageFilenameLabel.Name = "imageFilenameLabel";
			// 
			// imageUrlLinkPanel
			// 
			this.imageUrlLinkPanel.Controls.Add(this.editImageUrlLinkButton);
			this.imageUrlLinkPanel.Controls.Add(this.imageUrlLinkLabel);
			resources.ApplyResources(this.imageUrlLinkPanel, "imageUrlLinkPanel");
			this.imageUrlLinkPanel.Name = "imageUrlLinkPanel";
			// 
			// editImageUrlLinkButton
			// 
			resources.ApplyResources(this.editImageUrlLinkButton, "editImageUrlLinkButton");
			this.editImageUrlLinkButton.Name = "editImageUrlLinkButton";
			this.editImageUrlLinkButton.Click += new System.EventHandler(this.editImageUrlLinkButton_Click);
			// 
			// imageUrlLinkLabel
			// 
			this.imageUrlLinkLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			resources.ApplyResources(this.imageUrlLinkLabel, "imageUrlLinkLabel");
			this.imageUrlLinkLabel.Name = "imageUrlLinkLabel";
			// 
			// sandDockManager
			// 
			this.sandDockManager.DockingManager = TD.SandDock.DockingManager.Standard;
			this.sandDockManager.DockSystemContainer = this;
			this.sandDockManager.EnableTabbedDocuments = false;
			this.sandDockManager.OwnerForm = null;
			this.sandDockManager.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
			this.sandDockManager.SerializeTabbedDocuments = true;
			// 
			// SandBarManager
			// 
			this.SandBarManager.EnableContextMenu = false;
			this.SandBarManager.OwnerForm = null;
			// 
			// bottomSandBarDock
			// 
			resources.ApplyResources(this.bottomSandBarDock, "bottomSandBarDock");
			this.bottomSandBarDock.Guid = new System.Guid("d9162f3f-9a13-4ef4-99fc-4127b5f7b063");
			this.bottomSandBarDock.Manager = this.SandBarManager;
			this.bottomSandBarDock.Name = "bottomSandBarDock";
			// 
			// leftSandBarDock
			// 
			resources.ApplyResources(this.leftSandBarDock, "leftSandBarDock");
			this.leftSandBarDock.Guid = new System.Guid("db17e19d-152a-4ccd-99b3-e0c232f9817b");
			this.leftSandBarDock.Manager = this.SandBarManager;
			this.leftSandBarDock.Name = "leftSandBarDock";
			// 
			// rightSandBarDock
			// 
			resources.ApplyResources(this.rightSandBarDock, "rightSandBarDock");
			this.rightSandBarDock.Guid = new System.Guid("a5a1b5e2-d805-407f-b70c-6fc1d3609936");
			this.rightSandBarDock.Manager = this.SandBarManager;
			this.rightSandBarDock.Name = "rightSandBarDock";
			// 
			// topSandBarDock
			// 
			this.topSandBarDock.Controls.Add(this.menuBar1);
			resources.ApplyResources(this.topSandBarDock, "topSandBarDock");
			this.topSandBarDock.Guid = new System.Guid("5cc54ff5-4d32-4112-bb66-575a009aaaf4");
			this.topSandBarDock.Manager = this.SandBarManager;
			this.topSandBarDock.Name = "topSandBarDock";
			// 
			// menuBar1
			// 
			this.menuBar1.Guid = new System.Guid("5c4a37e5-40b8-4465-a226-a1a3ee6137ce");
			this.menuBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.browserContextMenu,
            this.attachmentsContextMenuBarItem,
            this.linkContextMenuBarItem,
            this.referencesContextMenuBarItem1});
			resources.ApplyResources(this.menuBar1, "menuBar1");
			this.menuBar1.Name = "menuBar1";
			this.menuBar1.OwnerForm = null;
			this.menuBar1.Renderer = new TD.SandBar.Office2007Renderer();
			// 
			// attachmentsContextMenuBarItem
			// 
			this.attachmentsContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.openAttachmentMenuButtonItem,
            this.openAttachmentWithMenuButtonItem,
            this.addAttachmentMenuButtonItem,
            this.renameAttachmentMenuButtonItem,
            this.deleteAttachmentMenuButtonItem,
            this.attachmentPropertiesMenuButtonItem});
			this.attachmentsContextMenuBarItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.editAttachmentsContextMenuBarItem_BeforePopup);
			// 
			// openAttachmentMenuButtonItem
			// 
			this.openAttachmentMenuButtonItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			resources.ApplyResources(this.openAttachmentMenuButtonItem, "openAttachmentMenuButtonItem");
			this.openAttachmentMenuButtonItem.Activate += new System.EventHandler(this.openAttachmentButton_Click);
			// 
			// openAttachmentWithMenuButtonItem
			// 
			resources.ApplyResources(this.openAttachmentWithMenuButtonItem, "openAttachmentWithMenuButtonItem");
			this.openAttachmentWithMenuButtonItem.Activate += new System.EventHandler(this.openAttachmentWithMenuButtonItem_Activate);
			// 
			// addAttachmentMenuButtonItem
			// 
			this.addAttachmentMenuButtonItem.BeginGroup = true;
			resources.ApplyResources(this.addAttachmentMenuButtonItem, "addAttachmentMenuButtonItem");
			this.addAttachmentMenuButtonItem.Activate += new System.EventHandler(this.addAttachmentButton_Click);
			// 
			// renameAttachmentMenuButtonItem
			// 
			resources.ApplyResources(this.renameAttachmentMenuButtonItem, "renameAttachmentMenuButtonItem");
			this.renameAttachmentMenuButtonItem.Activate += new System.EventHandler(this.renameAttachmentMenuButtonItem_Activate);
			// 
			// deleteAttachmentMenuButtonItem
			// 
			resources.ApplyResources(this.deleteAttachmentMenuButtonItem, "deleteAttachmentMenuButtonItem");
			this.deleteAttachmentMenuButtonItem.Activate += new System.EventHandler(this.deleteAttachmentButton_Click);
			// 
			// attachmentPropertiesMenuButtonItem
			// 
			this.attachmentPropertiesMenuButtonItem.BeginGroup = true;
			resources.ApplyResources(this.attachmentPropertiesMenuButtonItem, "attachmentPropertiesMenuButtonItem");
			this.attachmentPropertiesMenuButtonItem.Activate += new System.EventHandler(this.attachmentPropertiesMenuButtonItem_Activate);
			// 
			// referencesContextMenuBarItem1
			// 
			this.referencesContextMenuBarItem1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.editReferenceMenuButtonItem,
            this.removeReferenceMenuButtonItem});
			this.referencesContextMenuBarItem1.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.referencesContextMenuBarItem1_BeforePopup);
			// 
			// editReferenceMenuButtonItem
			// 
			this.editReferenceMenuButtonItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			resources.ApplyResources(this.editReferenceMenuButtonItem, "editReferenceMenuButtonItem");
			this.editReferenceMenuButtonItem.Activate += new System.EventHandler(this.editReferenceMenuButtonItem_Activate);
			// 
			// removeReferenceMenuButtonItem
			// 
			resources.ApplyResources(this.removeReferenceMenuButtonItem, "removeReferenceMenuButtonItem");
			this.removeReferenceMenuButtonItem.Activate += new System.EventHandler(this.deleteSourceButton_Click);
			// 
			// browserContextMenu
			// 
			this.browserContextMenu.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.insertTermMenuButtonItem,
            this.linkTermMenuButtonItem,
            this.onlineMenuButtonItem,
            this.openMenuItem,
            this.openNewMenuItem,
            this.backMenuItem,
            this.forwardMenuItem,
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.pasteHTMLMenuButtonItem,
            this.delMenuItem,
            this.sourceLinkMenuButtonItem,
            this.attachmentLinkMenuButtonItem,
            this.termLinkMenuButtonItem,
            this.hyperlinkMenuButtonItem,
            this.tableMenuItem,
            this.editMenuItem});
			resources.ApplyResources(this.browserContextMenu, "browserContextMenu");
			// 
			// insertTermMenuButtonItem
			// 
			this.insertTermMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("insertTermMenuButtonItem.Image")));
			resources.ApplyResources(this.insertTermMenuButtonItem, "insertTermMenuButtonItem");
			this.insertTermMenuButtonItem.Activate += new System.EventHandler(this.insertTermMenuButtonItem_Activate);
			// 
			// linkTermMenuButtonItem
			// 
			this.linkTermMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("linkTermMenuButtonItem.Image")));
			resources.ApplyResources(this.linkTermMenuButtonItem, "linkTermMenuButtonItem");
			this.linkTermMenuButtonItem.Activate += new System.EventHandler(this.linkTermMenuButtonItem_Activate);
			// 
			// onlineMenuButtonItem
			// 
			this.onlineMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.googleMenuButtonItem,
            this.wikiMenuButtonItem});
			resources.ApplyResources(this.onlineMenuButtonItem, "onlineMenuButtonItem");
			// 
			// googleMenuButtonItem
			// 
			this.googleMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("googleMenuButtonItem.Image")));
			resources.ApplyResources(this.googleMenuButtonItem, "googleMenuButtonItem");
			this.googleMenuButtonItem.Activate += new System.EventHandler(this.googleMenuButtonItem_Activate);
			// 
			// wikiMenuButtonItem
			// 
			this.wikiMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("wikiMenuButtonItem.Image")));
			resources.ApplyResources(this.wikiMenuButtonItem, "wikiMenuButtonItem");
			this.wikiMenuButtonItem.Activate += new System.EventHandler(this.wikiMenuButtonItem_Activate);
			// 
			// openMenuItem
			// 
			resources.ApplyResources(this.openMenuItem, "openMenuItem");
			this.openMenuItem.Activate += new System.EventHandler(this.openMenuItem_Activate);
			// 
			// openNewMenuItem
			// 
			resources.ApplyResources(this.openNewMenuItem, "openNewMenuItem");
			this.openNewMenuItem.Activate += new System.EventHandler(this.openNewMenuItem_Activate);
			// 
			// backMenuItem
			// 
			this.backMenuItem.Enabled = false;
			this.backMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("backMenuItem.Image")));
			resources.ApplyResources(this.backMenuItem, "backMenuItem");
			this.backMenuItem.Activate += new System.EventHandler(this.backMenuItem_Click);
			// 
			// forwardMenuItem
			// 
			this.forwardMenuItem.Enabled = false;
			this.forwardMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("forwardMenuItem.Image")));
			resources.ApplyResources(this.forwardMenuItem, "forwardMenuItem");
			this.forwardMenuItem.Activate += new System.EventHandler(this.forwardMenuItem_Click);
			// 
			// cutMenuItem
			// 
			this.cutMenuItem.BeginGroup = true;
			this.cutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutMenuItem.Image")));
			resources.ApplyResources(this.cutMenuItem, "cutMenuItem");
			this.cutMenuItem.Activate += new System.EventHandler(this.cutMenuItem_Activate);
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyMenuItem.Image")));
			resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
			this.copyMenuItem.Activate += new System.EventHandler(this.copyMenuItem_Activate);
			// 
			// pasteMenuItem
			// 
			this.pasteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteMenuItem.Image")));
			resources.ApplyResources(this.pasteMenuItem, "pasteMenuItem");
			this.pasteMenuItem.Activate += new System.EventHandler(this.pasteMenuItem_Activate);
			// 
			// pasteHTMLMenuButtonItem
			// 
			resources.ApplyResources(this.pasteHTMLMenuButtonItem, "pasteHTMLMenuButtonItem");
			this.pasteHTMLMenuButtonItem.Activate += new System.EventHandler(this.insertHTMLMenuButtonItem_Activate);
			// 
			// delMenuItem
			// 
			resources.ApplyResources(this.delMenuItem, "delMenuItem");
			this.delMenuItem.Activate += new System.EventHandler(this.delMenuItem_Activate);
			// 
			// sourceLinkMenuButtonItem
			// 
			this.sourceLinkMenuButtonItem.BeginGroup = true;
			this.sourceLinkMenuButtonItem.Image = global::Lormezo.Properties.Resources.address_book2;
			this.sourceLinkMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.newSourceLinkMenuButtonItem,
            this.existingSourceLinkMenuButtonItem});
			resources.ApplyResources(this.sourceLinkMenuButtonItem, "sourceLinkMenuButtonItem");
			this.sourceLinkMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.sourceLinkMenuButtonItem_BeforePopup);
			// 
			// newSourceLinkMenuButtonItem
			// 
			resources.ApplyResources(this.newSourceLinkMenuButtonItem, "newSourceLinkMenuButtonItem");
			this.newSourceLinkMenuButtonItem.Activate += new System.EventHandler(this.newSourceLinkMenuButtonItem_Activate);
			// 
			// existingSourceLinkMenuButtonItem
			// 
			resources.ApplyResources(this.existingSourceLinkMenuButtonItem, "existingSourceLinkMenuButtonItem");
			this.existingSourceLinkMenuButtonItem.Activate += new System.EventHandler(this.existingSourceLinkMenuButtonItem_Activate);
			// 
			// attachmentLinkMenuButtonItem
			// 
			this.attachmentLinkMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("attachmentLinkMenuButtonItem.Image")));
			this.attachmentLinkMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.newAttachmentLinkMenuButtonItem});
			resources.ApplyResources(this.attachmentLinkMenuButtonItem, "attachmentLinkMenuButtonItem");
			this.attachmentLinkMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.attachmentLinkMenuButtonItem_BeforePopup);
			// 
			// newAttachmentLinkMenuButtonItem
			// 
			resources.ApplyResources(this.newAttachmentLinkMenuButtonItem, "newAttachmentLinkMenuButtonItem");
			this.newAttachmentLinkMenuButtonItem.Activate += new System.EventHandler(this.newAttachmentLinkMenuButtonItem_Activate);
			// 
			// termLinkMenuButtonItem
			// 
			resources.ApplyResources(this.termLinkMenuButtonItem, "termLinkMenuButtonItem");
			this.termLinkMenuButtonItem.Activate += new System.EventHandler(this.termLinkMenuButtonItem_Activate);
			// 
			// hyperlinkMenuButtonItem
			// 
			resources.ApplyResources(this.hyperlinkMenuButtonItem, "hyperlinkMenuButtonItem");
			this.hyperlinkMenuButtonItem.Activate += new System.EventHandler(this.hyperlinkMenuButtonItem_Activate);
			// 
			// tableMenuItem
			// 
			this.tableMenuItem.BeginGroup = true;
			this.tableMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.tableInsertRowBelowMenuItem,
            this.tableInsertRowAboveMenuButtonItem,
            this.tableDeleteRowMenuItem4,
            this.tableInsertColRightMenuButtonItem,
            this.tableInsertCoLeftlMenuButtonItem,
            this.tableDeleteColumnMenuButtonItem,
            this.tablePropsMenuItem,
            this.cellPropsMenuButtonItem});
			resources.ApplyResources(this.tableMenuItem, "tableMenuItem");
			// 
			// tableInsertRowBelowMenuItem
			// 
			this.tableInsertRowBelowMenuItem.Image = global::Lormezo.Properties.Resources.row_add_after;
			resources.ApplyResources(this.tableInsertRowBelowMenuItem, "tableInsertRowBelowMenuItem");
			this.tableInsertRowBelowMenuItem.Activate += new System.EventHandler(this.tableInsertRowMenuItem_Click);
			// 
			// tableInsertRowAboveMenuButtonItem
			// 
			this.tableInsertRowAboveMenuButtonItem.Image = global::Lormezo.Properties.Resources.row_add_before;
			resources.ApplyResources(this.tableInsertRowAboveMenuButtonItem, "tableInsertRowAboveMenuButtonItem");
			this.tableInsertRowAboveMenuButtonItem.Activate += new System.EventHandler(this.tableInsertRowAboveMenuButtonItem_Activate);
			// 
			// tableDeleteRowMenuItem4
			// 
			this.tableDeleteRowMenuItem4.Image = global::Lormezo.Properties.Resources.row_delete;
			resources.ApplyResources(this.tableDeleteRowMenuItem4, "tableDeleteRowMenuItem4");
			this.tableDeleteRowMenuItem4.Activate += new System.EventHandler(this.tableDeleteRowMenuItem4_Click);
			// 
			// tableInsertColRightMenuButtonItem
			// 
			this.tableInsertColRightMenuButtonItem.BeginGroup = true;
			this.tableInsertColRightMenuButtonItem.Image = global::Lormezo.Properties.Resources.column_add_after;
			resources.ApplyResources(this.tableInsertColRightMenuButtonItem, "tableInsertColRightMenuButtonItem");
			this.tableInsertColRightMenuButtonItem.Activate += new System.EventHandler(this.tableInsertColRightMenuButtonItem_Activate);
			// 
			// tableInsertCoLeftlMenuButtonItem
			// 
			this.tableInsertCoLeftlMenuButtonItem.Image = global::Lormezo.Properties.Resources.column_add_before;
			resources.ApplyResources(this.tableInsertCoLeftlMenuButtonItem, "tableInsertCoLeftlMenuButtonItem");
			this.tableInsertCoLeftlMenuButtonItem.Activate += new System.EventHandler(this.tableInsertColMenuButtonItem_Activate);
			// 
			// tableDeleteColumnMenuButtonItem
			// 
			this.tableDeleteColumnMenuButtonItem.Image = global::Lormezo.Properties.Resources.column_delete;
			resources.ApplyResources(this.tableDeleteColumnMenuButtonItem, "tableDeleteColumnMenuButtonItem");
			this.tableDeleteColumnMenuButtonItem.Activate += new System.EventHandler(this.tableDeleteColumnMenuButtonItem_Activate);
			// 
			// tablePropsMenuItem
			// 
			this.tablePropsMenuItem.BeginGroup = true;
			resources.ApplyResources(this.tablePropsMenuItem, "tablePropsMenuItem");
			this.tablePropsMenuItem.Activate += new System.EventHandler(this.tablePropsMenuItem_Click);
			// 
			// cellPropsMenuButtonItem
			// 
			resources.ApplyResources(this.cellPropsMenuButtonItem, "cellPropsMenuButtonItem");
			this.cellPropsMenuButtonItem.Activate += new System.EventHandler(this.cellPropsMenuButtonItem_Activate);
			// 
			// editMenuItem
			// 
			this.editMenuItem.BeginGroup = true;
			this.editMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editMenuItem.Image")));
			resources.ApplyResources(this.editMenuItem, "editMenuItem");
			this.editMenuItem.Activate += new System.EventHandler(this.editMenuItem_Click);
			// 
			// linkContextMenuBarItem
			// 
			this.linkContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.openLinkMenuButtonItem,
            this.editLinkMenuButtonItem,
            this.removeLinkMenuButtonItem});
			// 
			// openLinkMenuButtonItem
			// 
			resources.ApplyResources(this.openLinkMenuButtonItem, "openLinkMenuButtonItem");
			this.openLinkMenuButtonItem.Activate += new System.EventHandler(this.Link_Activate);
			// 
			// editLinkMenuButtonItem
			// 
			resources.ApplyResources(this.editLinkMenuButtonItem, "editLinkMenuButtonItem");
			this.editLinkMenuButtonItem.Activate += new System.EventHandler(this.editLinkMenuButtonItem_Activate);
			// 
			// removeLinkMenuButtonItem
			// 
			resources.ApplyResources(this.removeLinkMenuButtonItem, "removeLinkMenuButtonItem");
			this.removeLinkMenuButtonItem.Activate += new System.EventHandler(this.removeLinkMenuButtonItem_Activate);
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			this.openFileDialog.Multiselect = true;
			// 
			// editAttachmentsPanel
			// 
			resources.ApplyResources(this.editAttachmentsPanel, "editAttachmentsPanel");
			this.editAttachmentsPanel.Name = "editAttachmentsPanel";
			// 
			// editHomePanel
			// 
			this.editHomePanel.Controls.Add(this.label4);
			resources.ApplyResources(this.editHomePanel, "editHomePanel");
			this.editHomePanel.Name = "editHomePanel";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// editOutlinePanel
			// 
			resources.ApplyResources(this.editOutlinePanel, "editOutlinePanel");
			this.editOutlinePanel.Name = "editOutlinePanel";
			// 
			// editSourcesPanel
			// 
			resources.ApplyResources(this.editSourcesPanel, "editSourcesPanel");
			this.editSourcesPanel.Name = "editSourcesPanel";
			// 
			// openImageDialog
			// 
			resources.ApplyResources(this.openImageDialog, "openImageDialog");
			// 
			// TermBrowser
			// 
			this.Controls.Add(this.browserPanel);
			this.Controls.Add(this.leftSandBarDock);
			this.Controls.Add(this.rightSandBarDock);
			this.Controls.Add(this.bottomSandBarDock);
			this.Controls.Add(this.topSandBarDock);
			this.Controls.Add(this.dockContainer1);
			this.Name = "TermBrowser";
			resources.ApplyResources(this, "$this");
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.browserPanel.ResumeLayout(false);
			this.titlePanel.ResumeLayout(false);
			this.titlePanel.PerformLayout();
			this.dockContainer1.ResumeLayout(false);
			this.outlineDockableWindow.ResumeLayout(false);
			this.attachmentsDockableWindow.ResumeLayout(false);
			this.panel34.ResumeLayout(false);
			this.referencesDockableWindow.ResumeLayout(false);
			this.panel31.ResumeLayout(false);
			this.propertiesDockableWindow.ResumeLayout(false);
			this.propertiesDockableWindow.PerformLayout();
			this.propertiesDatePanel.ResumeLayout(false);
			this.imagePropertiesDockableWindow.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.marginPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.leftMarginNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomMarginNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightMarginNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.topMarginNumericUpDown)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageHeightNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageWidthNumericUpDown)).EndInit();
			this.imageTermLinkPanel.ResumeLayout(false);
			this.imageOriginalLinkPanel.ResumeLayout(false);
			this.imageUrlLinkPanel.ResumeLayout(false);
			this.topSandBarDock.ResumeLayout(false);
			this.editHomePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}

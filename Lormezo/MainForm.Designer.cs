using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Runtime.Serialization.Formatters.Soap;
using TD.Eyefinder;
using TD.SandBar;
using TD.SandDock;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;
using Divelements.SandGrid.Specialized;
using System.Deployment.Application;
using Lormezo.Utilities;
using WebBrowser = System.Windows.Forms.WebBrowser;
using HtmlElement = System.Windows.Forms.HtmlElement;
using HtmlDocument = System.Windows.Forms.HtmlDocument;
using Lormezo.PluginInterfaces;
using System.Security.Cryptography;


namespace Lormezo
{
    /// <summary>
    /// Main GUI element in which all userinteraction takes place.
    /// </summary>
    public partial class MainForm : Form, IPluginHost
    {
        /// <summary>
        /// Designer-generated layout: every control is created, then layouts are suspended so the
        /// many property and resource assignments apply without relayout; a FileSystemWatcher
        /// watches content.lcf writes, raising events on the UI thread via SynchronizingObject.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Divelements.SandGrid.Rendering.WindowsXPRenderer windowsXPRenderer1 = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
            Divelements.SandGrid.Rendering.WindowsXPRenderer windowsXPRenderer2 = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
            Divelements.SandGrid.Rendering.WindowsXPRenderer windowsXPRenderer3 = new Divelements.SandGrid.Rendering.WindowsXPRenderer();
            this.clientPanel = new System.Windows.Forms.Panel();
            this.headerControl = new TD.Eyefinder.HeaderControl();
            this.mainSplitter = new System.Windows.Forms.Splitter();
            this.navigationBar = new TD.Eyefinder.NavigationBar();
            this.historyNavigationPane = new TD.Eyefinder.NavigationPane();
            this.historyListBox = new System.Windows.Forms.ListBox();
            this.attachmentsNavigationPane = new TD.Eyefinder.NavigationPane();
            this.attachmentsSandGrid = new Divelements.SandGrid.SandGrid();
            this.attIconGridColumn = new Divelements.SandGrid.GridColumn();
            this.attNameGridColumn = new Divelements.SandGrid.GridColumn();
            this.attTermGridColumn = new Divelements.SandGrid.GridColumn();
            this.attSizeGridIntegerColumn = new Divelements.SandGrid.Specialized.GridIntegerColumn();
            this.attTypeGridColumn = new Divelements.SandGrid.GridColumn();
            this.attModifiedGridDateTimeColumn = new Divelements.SandGrid.Specialized.GridDateTimeColumn();
            this.imagesNavigationPane = new TD.Eyefinder.NavigationPane();
            this.imagesSandGrid = new Divelements.SandGrid.SandGrid();
            this.imagesFileGridColumn = new Divelements.SandGrid.GridColumn();
            this.imagesArticleGridColumn = new Divelements.SandGrid.GridColumn();
            this.imagesSizeGridColumn = new Divelements.SandGrid.GridColumn();
            this.imagesSizeGridIntegerColumn = new Divelements.SandGrid.Specialized.GridIntegerColumn();
            this.outlineNavigationPane = new TD.Eyefinder.NavigationPane();
            this.outlineTreeView2 = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.outlineToolBar = new TD.SandBar.ToolBar();
            this.upButtonItem = new TD.SandBar.ButtonItem();
            this.downButtonItem = new TD.SandBar.ButtonItem();
            this.leftButtonItem = new TD.SandBar.ButtonItem();
            this.rightButtonItem = new TD.SandBar.ButtonItem();
            this.expandAllButtonItem = new TD.SandBar.ButtonItem();
            this.collapseAllButtonItem = new TD.SandBar.ButtonItem();
            this.indexNavigationPane = new TD.Eyefinder.NavigationPane();
            this.panel2 = new System.Windows.Forms.Panel();
            this.indexSandGrid = new Divelements.SandGrid.SandGrid();
            this.indexMarkGridColumn = new Lormezo.GridMarkColumn();
            this.indexTermGridColumn = new Lormezo.GridAlphabetColumn();
            this.indexModifyDateTimeColumn = new Divelements.SandGrid.Specialized.GridDateTimeColumn();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.deleteFilterToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.navigationPane1 = new TD.Eyefinder.NavigationPane();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.sandBarManager = new TD.SandBar.SandBarManager(this.components);
            this.bottomSandBarDock = new TD.SandBar.ToolBarContainer();
            this.leftSandBarDock = new TD.SandBar.ToolBarContainer();
            this.rightSandBarDock = new TD.SandBar.ToolBarContainer();
            this.topSandBarDock = new TD.SandBar.ToolBarContainer();
            this.formatToolBar = new TD.SandBar.ToolBar();
            this.labelItem3 = new TD.SandBar.LabelItem();
            this.formatComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.fontNamesComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.fontSizesComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.normalButtonItem = new TD.SandBar.ButtonItem();
            this.normalMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.boldButtonItem = new TD.SandBar.ButtonItem();
            this.boldMenuItem = new TD.SandBar.MenuButtonItem();
            this.italicButtonItem = new TD.SandBar.ButtonItem();
            this.italicMenuItem = new TD.SandBar.MenuButtonItem();
            this.underlineButtonItem = new TD.SandBar.ButtonItem();
            this.underlineMenuItem = new TD.SandBar.MenuButtonItem();
            this.buttonItem1 = new TD.SandBar.ButtonItem();
            this.leftMenuItem = new TD.SandBar.MenuButtonItem();
            this.centerButtonItem = new TD.SandBar.ButtonItem();
            this.centerMenuItem = new TD.SandBar.MenuButtonItem();
            this.buttonItem2 = new TD.SandBar.ButtonItem();
            this.rightMenuItem = new TD.SandBar.MenuButtonItem();
            this.buttonItem3 = new TD.SandBar.ButtonItem();
            this.justifiedMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.orderedButtonItem = new TD.SandBar.ButtonItem();
            this.orderedListMenuItem = new TD.SandBar.MenuButtonItem();
            this.bulletButtonItem = new TD.SandBar.ButtonItem();
            this.bulletListMenuItem = new TD.SandBar.MenuButtonItem();
            this.outdentButtonItem = new TD.SandBar.ButtonItem();
            this.outdentMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.indentButtonItem = new TD.SandBar.ButtonItem();
            this.indentMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.fontColorButtonItem = new TD.SandBar.ButtonItem();
            this.fontColorMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.backColorButtonItem = new TD.SandBar.ButtonItem();
            this.backColorMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.editToolBar = new TD.SandBar.ToolBar();
            this.undoButtonItem = new TD.SandBar.ButtonItem();
            this.undoMenuItem = new TD.SandBar.MenuButtonItem();
            this.redoButtonItem = new TD.SandBar.ButtonItem();
            this.redoMenuItem = new TD.SandBar.MenuButtonItem();
            this.cutButtonItem = new TD.SandBar.ButtonItem();
            this.cutMenuItem = new TD.SandBar.MenuButtonItem();
            this.copyButtonItem = new TD.SandBar.ButtonItem();
            this.copyMenuItem = new TD.SandBar.MenuButtonItem();
            this.pasteButtonItem = new TD.SandBar.ButtonItem();
            this.pasteMenuItem = new TD.SandBar.MenuButtonItem();
            this.pasteTextButtonItem = new TD.SandBar.ButtonItem();
            this.pasteTextMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewDropDownMenuItem = new TD.SandBar.DropDownMenuItem();
            this.layoutViewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.htmlCodeMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.insertToolBar = new TD.SandBar.ToolBar();
            this.labelItem4 = new TD.SandBar.LabelItem();
            this.termLinkComboBox = new TD.SandBar.ComboBoxItem();
            this.termLinkButtonItem = new TD.SandBar.ButtonItem();
            this.insertImageButtonItem = new TD.SandBar.ButtonItem();
            this.insertTableButtonItem = new TD.SandBar.ButtonItem();
            this.insertTableMenuItem = new TD.SandBar.MenuButtonItem();
            this.insertLinkButtonItem = new TD.SandBar.ButtonItem();
            this.linkMenuItem = new TD.SandBar.MenuButtonItem();
            this.insertAttachmentLinkButtonItem = new TD.SandBar.ButtonItem();
            this.newAttachmentLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.insertReferenceLinkButtonItem = new TD.SandBar.ButtonItem();
            this.newReferenceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuBar = new TD.SandBar.MenuBar();
            this.attachmentContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
            this.openAttachmentMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.openAttachmentWithMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.refreshAttachmentsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.attViewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.attGroupMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem12 = new TD.SandBar.MenuButtonItem();
            this.filePropertiesMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.imagesContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
            this.openImageMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.openImageTabMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.openImageAsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.imagesRefreshMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.imagesViewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.imagesGroupMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem11 = new TD.SandBar.MenuButtonItem();
            this.imagePropertiesMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.termsListContextMenu = new TD.SandBar.ContextMenuBarItem();
            this.openMenuItem = new TD.SandBar.MenuButtonItem();
            this.openNewMenuItem = new TD.SandBar.MenuButtonItem();
            this.renameMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.deleteTermMenuItem = new TD.SandBar.MenuButtonItem();
            this.editTermMenuItem = new TD.SandBar.MenuButtonItem();
            this.addTermMenuItem = new TD.SandBar.MenuButtonItem();
            this.addSubTermMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.markColorMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem8 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem3 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem4 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem6 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem7 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem9 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem10 = new TD.SandBar.MenuButtonItem();
            this.sortMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem13 = new TD.SandBar.MenuButtonItem();
            this.sortAlphaAscMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.sortAlphaDescMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem15 = new TD.SandBar.MenuButtonItem();
            this.sortModifyAscMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.sortModifyDescMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.indexSortMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.indexSortGroupMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.indexShowModifyDateMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.indexShowMarkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.printCurrentViewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.printPreviewCurrentViewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.onlineMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.googleMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.wikiMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.refreshMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.toolbarContextMenuBarItem = new TD.SandBar.ContextMenuBarItem();
            this.fileMenuItem = new TD.SandBar.MenuBarItem();
            this.newDomainMenuItem = new TD.SandBar.MenuButtonItem();
            this.openDomainMenuItem = new TD.SandBar.MenuButtonItem();
            this.saveDomainAsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.closeMenuItem1 = new TD.SandBar.MenuButtonItem();
            this.saveMenuItem = new TD.SandBar.MenuButtonItem();
            this.saveAllMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.exportMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.printPageSetupMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.printMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.printPreviewMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.exitMenuItem = new TD.SandBar.MenuButtonItem();
            this.editMenuItem = new TD.SandBar.MenuBarItem();
            this.deleteMenuItem = new TD.SandBar.MenuButtonItem();
            this.searchPageMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.searchAndReplaceMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.formatMenuItem = new TD.SandBar.MenuBarItem();
            this.menuButtonItem2 = new TD.SandBar.MenuButtonItem();
            this.h1MenuItem = new TD.SandBar.MenuButtonItem();
            this.h2MenuItem = new TD.SandBar.MenuButtonItem();
            this.h3MenuItem = new TD.SandBar.MenuButtonItem();
            this.h4MenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.h5MenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.h6MenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.alignMenuItem = new TD.SandBar.MenuButtonItem();
            this.fontMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.insertMenuBarItem = new TD.SandBar.MenuBarItem();
            this.insertImageMenuItem = new TD.SandBar.MenuButtonItem();
            this.referenceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.existingReferenceLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.attachmentLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.insertTermLinkMenuItem = new TD.SandBar.MenuButtonItem();
            this.removeLinkMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.domainMenuItem = new TD.SandBar.MenuBarItem();
            this.addNewTermMenuItem = new TD.SandBar.MenuButtonItem();
            this.editCurrentTermMenuItem = new TD.SandBar.MenuButtonItem();
            this.delTermMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.sendTermEmailMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.manageSourcesMenuItem = new TD.SandBar.MenuButtonItem();
            this.editDomainMenuItem = new TD.SandBar.MenuButtonItem();
            this.navigationMenuItem = new TD.SandBar.MenuBarItem();
            this.backMenuItem = new TD.SandBar.MenuButtonItem();
            this.forwardMenuItem = new TD.SandBar.MenuButtonItem();
            this.homeMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewMenuBarItem = new TD.SandBar.MenuBarItem();
            this.viewIndexMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewOutlineMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewHistoryMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewPicturesMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.viewAttachmentsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.toolsMenuItem = new TD.SandBar.MenuBarItem();
            this.spellCheckmenuItem = new TD.SandBar.MenuButtonItem();
            this.optionsMenuItem = new TD.SandBar.MenuButtonItem();
            this.orderMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.updateMenuItem = new TD.SandBar.MenuButtonItem();
            this.licenseMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.tableMenuBarItem = new TD.SandBar.MenuBarItem();
            this.tableInsertRowAboveMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.tableInsertRowBelowMenuItem = new TD.SandBar.MenuButtonItem();
            this.tableDeleteRowMenuItem4 = new TD.SandBar.MenuButtonItem();
            this.tableInsertColLeftMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.tableInsertColRightMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.tableDeleteColumnMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.tablePropsMenuItem = new TD.SandBar.MenuButtonItem();
            this.cellPropsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuItem14 = new TD.SandBar.MenuBarItem();
            this.helpContentsMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.helpIndexMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.helpSearchMenuButtonItem = new TD.SandBar.MenuButtonItem();
            this.menuItem16 = new TD.SandBar.MenuButtonItem();
            this.navigationToolBar = new TD.SandBar.ToolBar();
            this.backButtonItem = new TD.SandBar.ButtonItem();
            this.forwardButtonItem = new TD.SandBar.ButtonItem();
            this.homeButtonItem = new TD.SandBar.ButtonItem();
            this.buttonItem7 = new TD.SandBar.ButtonItem();
            this.searchToolBar = new TD.SandBar.ToolBar();
            this.addTermButtonItem = new TD.SandBar.ButtonItem();
            this.editTermButtonItem = new TD.SandBar.ButtonItem();
            this.referencesButtonItem = new TD.SandBar.ButtonItem();
            this.labelItem1 = new TD.SandBar.LabelItem();
            this.searchComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.searchButtonItem = new TD.SandBar.ButtonItem();
            this.wikiToolBar = new TD.SandBar.ToolBar();
            this.wikiLangDropDownMenuItem = new TD.SandBar.DropDownMenuItem();
            this.wikiSearchComboBoxItem = new TD.SandBar.ComboBoxItem();
            this.wikiSearchButtonItem = new TD.SandBar.ButtonItem();
            this.importWikiButtonItem = new TD.SandBar.ButtonItem();
            this.tableEditToolBar = new TD.SandBar.ToolBar();
            this.tablePropertiesButtonItem = new TD.SandBar.ButtonItem();
            this.tableAddColumnBeforeButtonItem = new TD.SandBar.ButtonItem();
            this.tableAddColumnAfterButtonItem = new TD.SandBar.ButtonItem();
            this.tableColumnDeleteButtonItem = new TD.SandBar.ButtonItem();
            this.tableAddRowBeforeButtonItem = new TD.SandBar.ButtonItem();
            this.tableAddRowAfterButtonItem = new TD.SandBar.ButtonItem();
            this.tableDeleteRowButtonItem = new TD.SandBar.ButtonItem();
            this.tableMergeDownButtonItem = new TD.SandBar.ButtonItem();
            this.tableMergeUpButtonItem = new TD.SandBar.ButtonItem();
            this.tableMergeLeftButtonItem = new TD.SandBar.ButtonItem();
            this.tableMergeRightButtonItem = new TD.SandBar.ButtonItem();
            this.menuButtonItem5 = new TD.SandBar.MenuButtonItem();
            this.menuButtonItem1 = new TD.SandBar.MenuButtonItem();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.sandDockManager = new TD.SandDock.SandDockManager();
            this.contentFileSystemWatcher = new System.IO.FileSystemWatcher();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.updateStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.updateProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.recentDomainsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.outlineRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.imagesRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.attachmentsRefreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.clientPanel.SuspendLayout();
            this.navigationBar.SuspendLayout();
            this.historyNavigationPane.SuspendLayout();
            this.attachmentsNavigationPane.SuspendLayout();
            this.imagesNavigationPane.SuspendLayout();
            this.outlineNavigationPane.SuspendLayout();
            this.panel3.SuspendLayout();
            this.indexNavigationPane.SuspendLayout();
            this.panel2.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.topSandBarDock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentFileSystemWatcher)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.headerControl);
            this.clientPanel.Controls.Add(this.mainSplitter);
            this.clientPanel.Controls.Add(this.navigationBar);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            this.helpProvider.SetShowHelp(this.clientPanel, ((bool)(resources.GetObject("clientPanel.ShowHelp"))));
            // 
            // headerControl
            // 
            resources.ApplyResources(this.headerControl, "headerControl");
            this.headerControl.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.headerControl.Name = "headerControl";
            this.helpProvider.SetShowHelp(this.headerControl, ((bool)(resources.GetObject("headerControl.ShowHelp"))));
            this.headerControl.Click += new System.EventHandler(this.headerControl_Click);
            // 
            // mainSplitter
            // 
            resources.ApplyResources(this.mainSplitter, "mainSplitter");
            this.mainSplitter.Name = "mainSplitter";
            this.helpProvider.SetShowHelp(this.mainSplitter, ((bool)(resources.GetObject("mainSplitter.ShowHelp"))));
            this.mainSplitter.TabStop = false;
            // 
            // navigationBar
            // 
            this.navigationBar.Controls.Add(this.historyNavigationPane);
            this.navigationBar.Controls.Add(this.attachmentsNavigationPane);
            this.navigationBar.Controls.Add(this.imagesNavigationPane);
            this.navigationBar.Controls.Add(this.outlineNavigationPane);
            this.navigationBar.Controls.Add(this.indexNavigationPane);
            this.navigationBar.DrawActionsButton = false;
            this.navigationBar.HeaderFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            resources.ApplyResources(this.navigationBar, "navigationBar");
            this.navigationBar.Name = "navigationBar";
            this.navigationBar.PaneFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.navigationBar.SelectedPane = this.indexNavigationPane;
            this.helpProvider.SetShowHelp(this.navigationBar, ((bool)(resources.GetObject("navigationBar.ShowHelp"))));
            this.navigationBar.ShowPanes = 4;
            this.navigationBar.SelectedPaneChanged += new System.EventHandler(this.navigationBar_SelectedPaneChanged);
            // 
            // historyNavigationPane
            // 
            this.historyNavigationPane.BackColor = System.Drawing.Color.White;
            this.historyNavigationPane.Controls.Add(this.historyListBox);
            this.historyNavigationPane.LargeImage = ((System.Drawing.Image)(resources.GetObject("historyNavigationPane.LargeImage")));
            resources.ApplyResources(this.historyNavigationPane, "historyNavigationPane");
            this.historyNavigationPane.Name = "historyNavigationPane";
            this.helpProvider.SetShowHelp(this.historyNavigationPane, ((bool)(resources.GetObject("historyNavigationPane.ShowHelp"))));
            this.historyNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("historyNavigationPane.SmallImage")));
            // 
            // historyListBox
            // 
            this.historyListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.historyListBox, "historyListBox");
            this.historyListBox.Name = "historyListBox";
            this.helpProvider.SetShowHelp(this.historyListBox, ((bool)(resources.GetObject("historyListBox.ShowHelp"))));
            this.historyListBox.SelectedIndexChanged += new System.EventHandler(this.historyListBox_SelectedIndexChanged);
            // 
            // attachmentsNavigationPane
            // 
            this.attachmentsNavigationPane.Controls.Add(this.attachmentsSandGrid);
            this.attachmentsNavigationPane.LargeImage = ((System.Drawing.Image)(resources.GetObject("attachmentsNavigationPane.LargeImage")));
            resources.ApplyResources(this.attachmentsNavigationPane, "attachmentsNavigationPane");
            this.attachmentsNavigationPane.Name = "attachmentsNavigationPane";
            this.helpProvider.SetShowHelp(this.attachmentsNavigationPane, ((bool)(resources.GetObject("attachmentsNavigationPane.ShowHelp"))));
            this.attachmentsNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("attachmentsNavigationPane.SmallImage")));
            // 
            // attachmentsSandGrid
            // 
            this.attachmentsSandGrid.AllowMultipleSelection = false;
            this.attachmentsSandGrid.CellDragBehavior = Divelements.SandGrid.CellDragBehavior.RowElement;
            this.attachmentsSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.attIconGridColumn,
            this.attNameGridColumn,
            this.attTermGridColumn,
            this.attSizeGridIntegerColumn,
            this.attTypeGridColumn,
            this.attModifiedGridDateTimeColumn});
            resources.ApplyResources(this.attachmentsSandGrid, "attachmentsSandGrid");
            this.attachmentsSandGrid.Name = "attachmentsSandGrid";
            this.attachmentsSandGrid.Renderer = windowsXPRenderer1;
            this.attachmentsSandGrid.RowDragBehavior = Divelements.SandGrid.RowDragBehavior.Copy;
            this.attachmentsSandGrid.RowHighlightType = Divelements.SandGrid.RowHighlightType.Cell;
            this.menuBar.SetSandBarMenu(this.attachmentsSandGrid, this.attachmentContextMenuBarItem);
            this.helpProvider.SetShowHelp(this.attachmentsSandGrid, ((bool)(resources.GetObject("attachmentsSandGrid.ShowHelp"))));
            this.attachmentsSandGrid.DoubleClick += new System.EventHandler(this.attachmentsSandGrid_DoubleClick);
            this.attachmentsSandGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.attachmentsSandGrid_KeyUp);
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
            this.attModifiedGridDateTimeColumn.ResizeBehavior = Divelements.SandGrid.ElementResizeBehavior.FillExcessWidth;
            this.attModifiedGridDateTimeColumn.UseCellForeColor = true;
            this.attModifiedGridDateTimeColumn.Width = 50;
            // 
            // imagesNavigationPane
            // 
            this.imagesNavigationPane.Controls.Add(this.imagesSandGrid);
            this.imagesNavigationPane.LargeImage = ((System.Drawing.Image)(resources.GetObject("imagesNavigationPane.LargeImage")));
            resources.ApplyResources(this.imagesNavigationPane, "imagesNavigationPane");
            this.imagesNavigationPane.Name = "imagesNavigationPane";
            this.helpProvider.SetShowHelp(this.imagesNavigationPane, ((bool)(resources.GetObject("imagesNavigationPane.ShowHelp"))));
            this.imagesNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("imagesNavigationPane.SmallImage")));
            // 
            // imagesSandGrid
            // 
            this.imagesSandGrid.AllowMultipleSelection = false;
            this.imagesSandGrid.CellDragBehavior = Divelements.SandGrid.CellDragBehavior.RowElement;
            this.imagesSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.imagesFileGridColumn,
            this.imagesArticleGridColumn,
            this.imagesSizeGridColumn,
            this.imagesSizeGridIntegerColumn});
            resources.ApplyResources(this.imagesSandGrid, "imagesSandGrid");
            this.imagesSandGrid.Name = "imagesSandGrid";
            this.imagesSandGrid.Renderer = windowsXPRenderer2;
            this.imagesSandGrid.RowDragBehavior = Divelements.SandGrid.RowDragBehavior.Copy;
            this.imagesSandGrid.RowHighlightType = Divelements.SandGrid.RowHighlightType.Cell;
            this.menuBar.SetSandBarMenu(this.imagesSandGrid, this.imagesContextMenuBarItem);
            this.helpProvider.SetShowHelp(this.imagesSandGrid, ((bool)(resources.GetObject("imagesSandGrid.ShowHelp"))));
            this.imagesSandGrid.DoubleClick += new System.EventHandler(this.openImageMenuButtonItem_Activate);
            // 
            // imagesFileGridColumn
            // 
            resources.ApplyResources(this.imagesFileGridColumn, "imagesFileGridColumn");
            this.imagesFileGridColumn.MinimumWidth = 70;
            this.imagesFileGridColumn.Width = 80;
            // 
            // imagesArticleGridColumn
            // 
            this.imagesArticleGridColumn.AutoSize = Divelements.SandGrid.ColumnAutoSizeMode.DataCells;
            resources.ApplyResources(this.imagesArticleGridColumn, "imagesArticleGridColumn");
            this.imagesArticleGridColumn.Width = 63;
            // 
            // imagesSizeGridColumn
            // 
            resources.ApplyResources(this.imagesSizeGridColumn, "imagesSizeGridColumn");
            this.imagesSizeGridColumn.Visible = false;
            this.imagesSizeGridColumn.Width = 20;
            // 
            // imagesSizeGridIntegerColumn
            // 
            this.imagesSizeGridIntegerColumn.DataFormatString = "{0:n0} KB";
            resources.ApplyResources(this.imagesSizeGridIntegerColumn, "imagesSizeGridIntegerColumn");
            this.imagesSizeGridIntegerColumn.Visible = false;
            this.imagesSizeGridIntegerColumn.Width = 25;
            // 
            // outlineNavigationPane
            // 
            this.outlineNavigationPane.Controls.Add(this.outlineTreeView2);
            this.outlineNavigationPane.Controls.Add(this.panel3);
            this.outlineNavigationPane.LargeImage = ((System.Drawing.Image)(resources.GetObject("outlineNavigationPane.LargeImage")));
            resources.ApplyResources(this.outlineNavigationPane, "outlineNavigationPane");
            this.outlineNavigationPane.Name = "outlineNavigationPane";
            this.helpProvider.SetShowHelp(this.outlineNavigationPane, ((bool)(resources.GetObject("outlineNavigationPane.ShowHelp"))));
            this.outlineNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("outlineNavigationPane.SmallImage")));
            // 
            // outlineTreeView2
            // 
            this.outlineTreeView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.outlineTreeView2, "outlineTreeView2");
            this.outlineTreeView2.HideSelection = false;
            this.outlineTreeView2.HotTracking = true;
            this.outlineTreeView2.ItemHeight = 16;
            this.outlineTreeView2.Name = "outlineTreeView2";
            this.menuBar.SetSandBarMenu(this.outlineTreeView2, this.termsListContextMenu);
            this.helpProvider.SetShowHelp(this.outlineTreeView2, ((bool)(resources.GetObject("outlineTreeView2.ShowHelp"))));
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.outlineToolBar);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.helpProvider.SetShowHelp(this.panel3, ((bool)(resources.GetObject("panel3.ShowHelp"))));
            // 
            // outlineToolBar
            // 
            this.outlineToolBar.AddRemoveButtonsVisible = false;
            this.outlineToolBar.AllowHorizontalDock = false;
            this.outlineToolBar.AllowVerticalDock = false;
            this.outlineToolBar.Closable = false;
            this.outlineToolBar.DockLine = 3;
            this.outlineToolBar.DrawActionsButton = false;
            this.outlineToolBar.Guid = new System.Guid("128779d8-6770-4042-aba6-215f48e1b471");
            this.outlineToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.upButtonItem,
            this.downButtonItem,
            this.leftButtonItem,
            this.rightButtonItem,
            this.expandAllButtonItem,
            this.collapseAllButtonItem});
            resources.ApplyResources(this.outlineToolBar, "outlineToolBar");
            this.outlineToolBar.Movable = false;
            this.outlineToolBar.Name = "outlineToolBar";
            this.outlineToolBar.Renderer = new TD.SandBar.Office2007Renderer();
            this.outlineToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.outlineToolBar, ((bool)(resources.GetObject("outlineToolBar.ShowHelp"))));
            this.outlineToolBar.Tearable = false;
            // 
            // upButtonItem
            // 
            this.upButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("upButtonItem.Image")));
            resources.ApplyResources(this.upButtonItem, "upButtonItem");
            this.upButtonItem.Activate += new System.EventHandler(this.upButton_Click);
            // 
            // downButtonItem
            // 
            this.downButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("downButtonItem.Image")));
            resources.ApplyResources(this.downButtonItem, "downButtonItem");
            this.downButtonItem.Activate += new System.EventHandler(this.downButton_Click);
            // 
            // leftButtonItem
            // 
            this.leftButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("leftButtonItem.Image")));
            resources.ApplyResources(this.leftButtonItem, "leftButtonItem");
            this.leftButtonItem.Activate += new System.EventHandler(this.leftButton_Click);
            // 
            // rightButtonItem
            // 
            this.rightButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("rightButtonItem.Image")));
            resources.ApplyResources(this.rightButtonItem, "rightButtonItem");
            this.rightButtonItem.Activate += new System.EventHandler(this.rightButton_Click);
            // 
            // expandAllButtonItem
            // 
            this.expandAllButtonItem.BeginGroup = true;
            this.expandAllButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("expandAllButtonItem.Image")));
            resources.ApplyResources(this.expandAllButtonItem, "expandAllButtonItem");
            this.expandAllButtonItem.Activate += new System.EventHandler(this.expandAllButtonItem_Activate);
            // 
            // collapseAllButtonItem
            // 
            this.collapseAllButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("collapseAllButtonItem.Image")));
            resources.ApplyResources(this.collapseAllButtonItem, "collapseAllButtonItem");
            this.collapseAllButtonItem.Activate += new System.EventHandler(this.collapseAllButtonItem_Activate);
            // 
            // indexNavigationPane
            // 
            this.indexNavigationPane.Controls.Add(this.panel2);
            this.indexNavigationPane.LargeImage = ((System.Drawing.Image)(resources.GetObject("indexNavigationPane.LargeImage")));
            resources.ApplyResources(this.indexNavigationPane, "indexNavigationPane");
            this.indexNavigationPane.Name = "indexNavigationPane";
            this.helpProvider.SetShowHelp(this.indexNavigationPane, ((bool)(resources.GetObject("indexNavigationPane.ShowHelp"))));
            this.indexNavigationPane.SmallImage = ((System.Drawing.Image)(resources.GetObject("indexNavigationPane.SmallImage")));
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.indexSandGrid);
            this.panel2.Controls.Add(this.filterPanel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.helpProvider.SetShowHelp(this.panel2, ((bool)(resources.GetObject("panel2.ShowHelp"))));
            // 
            // indexSandGrid
            // 
            this.indexSandGrid.AllowMultipleSelection = false;
            this.indexSandGrid.CellDragBehavior = Divelements.SandGrid.CellDragBehavior.RowElement;
            this.indexSandGrid.Columns.AddRange(new Divelements.SandGrid.GridColumn[] {
            this.indexMarkGridColumn,
            this.indexTermGridColumn,
            this.indexModifyDateTimeColumn});
            resources.ApplyResources(this.indexSandGrid, "indexSandGrid");
            this.indexSandGrid.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.indexSandGrid.KeyboardEditMode = Divelements.SandGrid.KeyboardEditMode.ClickOnTextBoxContent;
            this.indexSandGrid.MouseEditMode = Divelements.SandGrid.MouseEditMode.FirstClick;
            this.indexSandGrid.Name = "indexSandGrid";
            this.indexSandGrid.PrimaryColumn = this.indexTermGridColumn;
            this.indexSandGrid.Renderer = windowsXPRenderer3;
            this.indexSandGrid.RowDragBehavior = Divelements.SandGrid.RowDragBehavior.Copy;
            this.indexSandGrid.RowHighlightType = Divelements.SandGrid.RowHighlightType.Cell;
            this.menuBar.SetSandBarMenu(this.indexSandGrid, this.termsListContextMenu);
            this.helpProvider.SetShowHelp(this.indexSandGrid, ((bool)(resources.GetObject("indexSandGrid.ShowHelp"))));
            this.indexSandGrid.VerticalScrollOverflow = Divelements.SandGrid.ScrollOverflowBehavior.MultiColumn;
            this.indexSandGrid.ColumnHeaderClick += new Divelements.SandGrid.GridColumnEventHandler(this.indexSandGrid_ColumnHeaderClick);
            // 
            // indexMarkGridColumn
            // 
            this.indexMarkGridColumn.AllowEditing = false;
            this.indexMarkGridColumn.AllowReorder = false;
            this.indexMarkGridColumn.MinimumWidth = 24;
            this.indexMarkGridColumn.ResizeBehavior = Divelements.SandGrid.ElementResizeBehavior.AddSubtractWidth;
            this.indexMarkGridColumn.Visible = false;
            this.indexMarkGridColumn.Width = 24;
            // 
            // indexTermGridColumn
            // 
            this.indexTermGridColumn.AllowReorder = false;
            resources.ApplyResources(this.indexTermGridColumn, "indexTermGridColumn");
            this.indexTermGridColumn.UseCellForeColor = true;
            this.indexTermGridColumn.Width = 164;
            // 
            // indexModifyDateTimeColumn
            // 
            this.indexModifyDateTimeColumn.AllowReorder = false;
            this.indexModifyDateTimeColumn.DataFormatString = "{0:g}";
            resources.ApplyResources(this.indexModifyDateTimeColumn, "indexModifyDateTimeColumn");
            this.indexModifyDateTimeColumn.Visible = false;
            this.indexModifyDateTimeColumn.Width = 98;
            // 
            // filterPanel
            // 
            this.filterPanel.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.filterPanel, "filterPanel");
            this.filterPanel.Name = "filterPanel";
            this.helpProvider.SetShowHelp(this.filterPanel, ((bool)(resources.GetObject("filterPanel.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.filterTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.toolStrip1, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.helpProvider.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Name = "filterTextBox";
            this.helpProvider.SetShowHelp(this.filterTextBox, ((bool)(resources.GetObject("filterTextBox.ShowHelp"))));
            this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.helpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteFilterToolStripButton});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.helpProvider.SetShowHelp(this.toolStrip1, ((bool)(resources.GetObject("toolStrip1.ShowHelp"))));
            // 
            // deleteFilterToolStripButton
            // 
            this.deleteFilterToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteFilterToolStripButton.Image = global::Lormezo.Properties.Resources.delete2_bw;
            resources.ApplyResources(this.deleteFilterToolStripButton, "deleteFilterToolStripButton");
            this.deleteFilterToolStripButton.Name = "deleteFilterToolStripButton";
            this.deleteFilterToolStripButton.Click += new System.EventHandler(this.deleteFilterButton_Click);
            // 
            // navigationPane1
            // 
            resources.ApplyResources(this.navigationPane1, "navigationPane1");
            this.navigationPane1.Name = "navigationPane1";
            this.helpProvider.SetShowHelp(this.navigationPane1, ((bool)(resources.GetObject("navigationPane1.ShowHelp"))));
            // 
            // sandBarManager
            // 
            this.sandBarManager.EnableContextMenu = false;
            this.sandBarManager.OwnerForm = this;
            // 
            // bottomSandBarDock
            // 
            resources.ApplyResources(this.bottomSandBarDock, "bottomSandBarDock");
            this.bottomSandBarDock.Guid = new System.Guid("7a812228-995d-4209-a7df-d208fe574384");
            this.bottomSandBarDock.Manager = this.sandBarManager;
            this.bottomSandBarDock.Name = "bottomSandBarDock";
            this.helpProvider.SetShowHelp(this.bottomSandBarDock, ((bool)(resources.GetObject("bottomSandBarDock.ShowHelp"))));
            // 
            // leftSandBarDock
            // 
            resources.ApplyResources(this.leftSandBarDock, "leftSandBarDock");
            this.leftSandBarDock.Guid = new System.Guid("3079b3f2-0353-4165-8268-baf9d21e180c");
            this.leftSandBarDock.Manager = this.sandBarManager;
            this.leftSandBarDock.Name = "leftSandBarDock";
            this.helpProvider.SetShowHelp(this.leftSandBarDock, ((bool)(resources.GetObject("leftSandBarDock.ShowHelp"))));
            // 
            // rightSandBarDock
            // 
            resources.ApplyResources(this.rightSandBarDock, "rightSandBarDock");
            this.rightSandBarDock.Guid = new System.Guid("eb2278df-7b93-4647-9d8a-9f76cd9f11c2");
            this.rightSandBarDock.Manager = this.sandBarManager;
            this.rightSandBarDock.Name = "rightSandBarDock";
            this.helpProvider.SetShowHelp(this.rightSandBarDock, ((bool)(resources.GetObject("rightSandBarDock.ShowHelp"))));
            // 
            // topSandBarDock
            // 
            this.topSandBarDock.Controls.Add(this.formatToolBar);
            this.topSandBarDock.Controls.Add(this.editToolBar);
            this.topSandBarDock.Controls.Add(this.insertToolBar);
            this.topSandBarDock.Controls.Add(this.menuBar);
            this.topSandBarDock.Controls.Add(this.navigationToolBar);
            this.topSandBarDock.Controls.Add(this.searchToolBar);
            this.topSandBarDock.Controls.Add(this.wikiToolBar);
            this.topSandBarDock.Controls.Add(this.tableEditToolBar);
            resources.ApplyResources(this.topSandBarDock, "topSandBarDock");
            this.topSandBarDock.Guid = new System.Guid("ee29896a-5db2-435a-9533-86122e26eb03");
            this.topSandBarDock.Manager = this.sandBarManager;
            this.topSandBarDock.Name = "topSandBarDock";
            this.menuBar.SetSandBarMenu(this.topSandBarDock, this.toolbarContextMenuBarItem);
            this.helpProvider.SetShowHelp(this.topSandBarDock, ((bool)(resources.GetObject("topSandBarDock.ShowHelp"))));
            // 
            // formatToolBar
            // 
            this.formatToolBar.Closable = false;
            this.formatToolBar.DockLine = 3;
            this.formatToolBar.Guid = new System.Guid("edbee0c7-3334-4085-81e5-850ba08b32e0");
            this.formatToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.labelItem3,
            this.formatComboBoxItem,
            this.fontNamesComboBoxItem,
            this.fontSizesComboBoxItem,
            this.normalButtonItem,
            this.boldButtonItem,
            this.italicButtonItem,
            this.underlineButtonItem,
            this.buttonItem1,
            this.centerButtonItem,
            this.buttonItem2,
            this.buttonItem3,
            this.orderedButtonItem,
            this.bulletButtonItem,
            this.outdentButtonItem,
            this.indentButtonItem,
            this.fontColorButtonItem,
            this.backColorButtonItem});
            resources.ApplyResources(this.formatToolBar, "formatToolBar");
            this.formatToolBar.Name = "formatToolBar";
            this.formatToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.formatToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.formatToolBar, ((bool)(resources.GetObject("formatToolBar.ShowHelp"))));
            this.formatToolBar.Tag = "0";
            this.formatToolBar.Tearable = false;
            // 
            // labelItem3
            // 
            this.labelItem3.BeginGroup = true;
            resources.ApplyResources(this.labelItem3, "labelItem3");
            // 
            // formatComboBoxItem
            // 
            this.formatComboBoxItem.ControlHeight = 21;
            this.formatComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBoxItem.Items.AddRange(new object[] {
            "Normal",
            "Formattiert",
            "Adresse",
            "Überschrift 1",
            "Überschrift 2",
            "Überschrift 3",
            "Überschrift 4",
            "Überschrift 5",
            "Überschrift 6",
            "Nummerierung",
            "Aufzählung",
            "Index",
            "Menü",
            "Definitionsbegriff",
            "Definition",
            "Absatz"});
            this.formatComboBoxItem.MinimumControlWidth = 121;
            resources.ApplyResources(this.formatComboBoxItem, "formatComboBoxItem");
            // 
            // fontNamesComboBoxItem
            // 
            this.fontNamesComboBoxItem.ControlHeight = 21;
            this.fontNamesComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontNamesComboBoxItem.MinimumControlWidth = 150;
            resources.ApplyResources(this.fontNamesComboBoxItem, "fontNamesComboBoxItem");
            // 
            // fontSizesComboBoxItem
            // 
            this.fontSizesComboBoxItem.ControlHeight = 21;
            this.fontSizesComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontSizesComboBoxItem.Items.AddRange(new object[] {
            "8",
            "10",
            "12",
            "14",
            "18",
            "24",
            "36"});
            this.fontSizesComboBoxItem.MinimumControlWidth = 50;
            resources.ApplyResources(this.fontSizesComboBoxItem, "fontSizesComboBoxItem");
            // 
            // normalButtonItem
            // 
            this.normalButtonItem.BeginGroup = true;
            this.normalButtonItem.BuddyMenu = this.normalMenuButtonItem;
            this.normalButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("normalButtonItem.Icon")));
            resources.ApplyResources(this.normalButtonItem, "normalButtonItem");
            // 
            // normalMenuButtonItem
            // 
            this.normalMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("normalMenuButtonItem.Image")));
            resources.ApplyResources(this.normalMenuButtonItem, "normalMenuButtonItem");
            this.normalMenuButtonItem.Activate += new System.EventHandler(this.normalButtonItem_Activate);
            // 
            // boldButtonItem
            // 
            this.boldButtonItem.BuddyMenu = this.boldMenuItem;
            this.boldButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("boldButtonItem.Icon")));
            resources.ApplyResources(this.boldButtonItem, "boldButtonItem");
            // 
            // boldMenuItem
            // 
            this.boldMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("boldMenuItem.Image")));
            resources.ApplyResources(this.boldMenuItem, "boldMenuItem");
            this.boldMenuItem.Activate += new System.EventHandler(this.boldButtonItem_Activate);
            // 
            // italicButtonItem
            // 
            this.italicButtonItem.BuddyMenu = this.italicMenuItem;
            this.italicButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("italicButtonItem.Icon")));
            resources.ApplyResources(this.italicButtonItem, "italicButtonItem");
            // 
            // italicMenuItem
            // 
            this.italicMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("italicMenuItem.Image")));
            resources.ApplyResources(this.italicMenuItem, "italicMenuItem");
            this.italicMenuItem.Activate += new System.EventHandler(this.italicButtonItem_Activate);
            // 
            // underlineButtonItem
            // 
            this.underlineButtonItem.BuddyMenu = this.underlineMenuItem;
            this.underlineButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("underlineButtonItem.Icon")));
            resources.ApplyResources(this.underlineButtonItem, "underlineButtonItem");
            // 
            // underlineMenuItem
            // 
            this.underlineMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("underlineMenuItem.Image")));
            resources.ApplyResources(this.underlineMenuItem, "underlineMenuItem");
            this.underlineMenuItem.Activate += new System.EventHandler(this.underlineButtonItem_Activate);
            // 
            // buttonItem1
            // 
            this.buttonItem1.BeginGroup = true;
            this.buttonItem1.BuddyMenu = this.leftMenuItem;
            this.buttonItem1.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem1.Icon")));
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            // 
            // leftMenuItem
            // 
            this.leftMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("leftMenuItem.Image")));
            resources.ApplyResources(this.leftMenuItem, "leftMenuItem");
            this.leftMenuItem.Activate += new System.EventHandler(this.leftButtonItem_Activate);
            // 
            // centerButtonItem
            // 
            this.centerButtonItem.BuddyMenu = this.centerMenuItem;
            this.centerButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("centerButtonItem.Icon")));
            resources.ApplyResources(this.centerButtonItem, "centerButtonItem");
            // 
            // centerMenuItem
            // 
            this.centerMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("centerMenuItem.Image")));
            resources.ApplyResources(this.centerMenuItem, "centerMenuItem");
            this.centerMenuItem.Activate += new System.EventHandler(this.centerButtonItem_Activate);
            // 
            // buttonItem2
            // 
            this.buttonItem2.BuddyMenu = this.rightMenuItem;
            this.buttonItem2.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem2.Icon")));
            resources.ApplyResources(this.buttonItem2, "buttonItem2");
            // 
            // rightMenuItem
            // 
            this.rightMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("rightMenuItem.Image")));
            resources.ApplyResources(this.rightMenuItem, "rightMenuItem");
            this.rightMenuItem.Activate += new System.EventHandler(this.rightButtonItem_Activate);
            // 
            // buttonItem3
            // 
            this.buttonItem3.BuddyMenu = this.justifiedMenuButtonItem;
            this.buttonItem3.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem3.Icon")));
            resources.ApplyResources(this.buttonItem3, "buttonItem3");
            // 
            // justifiedMenuButtonItem
            // 
            this.justifiedMenuButtonItem.Image = global::Lormezo.Properties.Resources.text_align_justified;
            resources.ApplyResources(this.justifiedMenuButtonItem, "justifiedMenuButtonItem");
            this.justifiedMenuButtonItem.Activate += new System.EventHandler(this.justifiedMenuButtonItem_Activate);
            // 
            // orderedButtonItem
            // 
            this.orderedButtonItem.BeginGroup = true;
            this.orderedButtonItem.BuddyMenu = this.orderedListMenuItem;
            this.orderedButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("orderedButtonItem.Icon")));
            resources.ApplyResources(this.orderedButtonItem, "orderedButtonItem");
            // 
            // orderedListMenuItem
            // 
            this.orderedListMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("orderedListMenuItem.Image")));
            resources.ApplyResources(this.orderedListMenuItem, "orderedListMenuItem");
            this.orderedListMenuItem.Activate += new System.EventHandler(this.orderedButtonItem_Activate);
            // 
            // bulletButtonItem
            // 
            this.bulletButtonItem.BuddyMenu = this.bulletListMenuItem;
            this.bulletButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("bulletButtonItem.Icon")));
            resources.ApplyResources(this.bulletButtonItem, "bulletButtonItem");
            // 
            // bulletListMenuItem
            // 
            this.bulletListMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("bulletListMenuItem.Image")));
            resources.ApplyResources(this.bulletListMenuItem, "bulletListMenuItem");
            this.bulletListMenuItem.Activate += new System.EventHandler(this.bulletButtonItem_Activate);
            // 
            // outdentButtonItem
            // 
            this.outdentButtonItem.BeginGroup = true;
            this.outdentButtonItem.BuddyMenu = this.outdentMenuButtonItem;
            this.outdentButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("outdentButtonItem.Icon")));
            resources.ApplyResources(this.outdentButtonItem, "outdentButtonItem");
            resources.ApplyResources(this.outdentMenuButtonItem, "outdentMenuButtonItem");
            this.outdentMenuButtonItem.Activate += new System.EventHandler(this.outdentButtonItem_Activate);
            // 
            // indentButtonItem
            // 
            this.indentButtonItem.BuddyMenu = this.indentMenuButtonItem;
            this.indentButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("indentButtonItem.Icon")));
            resources.ApplyResources(this.indentButtonItem, "indentButtonItem");
            this.indentMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.indentMenuButtonItem, "indentMenuButtonItem");
            this.indentMenuButtonItem.Activate += new System.EventHandler(this.indentButtonItem_Activate);
            // 
            // fontColorButtonItem
            // 
            this.fontColorButtonItem.BeginGroup = true;
            this.fontColorButtonItem.BuddyMenu = this.fontColorMenuButtonItem;
            this.fontColorButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("fontColorButtonItem.Icon")));
            resources.ApplyResources(this.fontColorButtonItem, "fontColorButtonItem");
            this.fontColorMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.fontColorMenuButtonItem, "fontColorMenuButtonItem");
            this.fontColorMenuButtonItem.Activate += new System.EventHandler(this.fontColorButtonItem_Activate);
            // 
            // backColorButtonItem
            // 
            this.backColorButtonItem.BuddyMenu = this.backColorMenuButtonItem;
            this.backColorButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("backColorButtonItem.Icon")));
            resources.ApplyResources(this.backColorButtonItem, "backColorButtonItem");
            resources.ApplyResources(this.backColorMenuButtonItem, "backColorMenuButtonItem");
            this.backColorMenuButtonItem.Activate += new System.EventHandler(this.backColorButtonItem_Activate);
            // 
            // editToolBar
            // 
            this.editToolBar.Closable = false;
            this.editToolBar.DockLine = 4;
            this.editToolBar.Guid = new System.Guid("8c971418-c3d9-43f1-a9ec-4eb298358883");
            this.editToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.undoButtonItem,
            this.redoButtonItem,
            this.cutButtonItem,
            this.copyButtonItem,
            this.pasteButtonItem,
            this.pasteTextButtonItem,
            this.viewDropDownMenuItem});
            resources.ApplyResources(this.editToolBar, "editToolBar");
            this.editToolBar.Name = "editToolBar";
            this.editToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.editToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.editToolBar, ((bool)(resources.GetObject("editToolBar.ShowHelp"))));
            this.editToolBar.Tag = "0";
            this.editToolBar.Tearable = false;
            // 
            // undoButtonItem
            // 
            this.undoButtonItem.BuddyMenu = this.undoMenuItem;
            this.undoButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("undoButtonItem.Icon")));
            resources.ApplyResources(this.undoButtonItem, "undoButtonItem");
            // 
            // undoMenuItem
            // 
            this.undoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoMenuItem.Image")));
            resources.ApplyResources(this.undoMenuItem, "undoMenuItem");
            this.undoMenuItem.Activate += new System.EventHandler(this.undoMenuItem_Click);
            // 
            // redoButtonItem
            // 
            this.redoButtonItem.BuddyMenu = this.redoMenuItem;
            this.redoButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("redoButtonItem.Icon")));
            resources.ApplyResources(this.redoButtonItem, "redoButtonItem");
            // 
            // redoMenuItem
            // 
            this.redoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redoMenuItem.Image")));
            resources.ApplyResources(this.redoMenuItem, "redoMenuItem");
            this.redoMenuItem.Activate += new System.EventHandler(this.redoMenuItem_Click);
            // 
            // cutButtonItem
            // 
            this.cutButtonItem.BeginGroup = true;
            this.cutButtonItem.BuddyMenu = this.cutMenuItem;
            this.cutButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("cutButtonItem.Icon")));
            resources.ApplyResources(this.cutButtonItem, "cutButtonItem");
            this.cutButtonItem.Activate += new System.EventHandler(this.cutMenuItem_Click);
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.BeginGroup = true;
            this.cutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutMenuItem.Image")));
            resources.ApplyResources(this.cutMenuItem, "cutMenuItem");
            this.cutMenuItem.Activate += new System.EventHandler(this.cutMenuItem_Click);
            // 
            // copyButtonItem
            // 
            this.copyButtonItem.BuddyMenu = this.copyMenuItem;
            this.copyButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("copyButtonItem.Icon")));
            resources.ApplyResources(this.copyButtonItem, "copyButtonItem");
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyMenuItem.Image")));
            resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
            this.copyMenuItem.Activate += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteButtonItem
            // 
            this.pasteButtonItem.BuddyMenu = this.pasteMenuItem;
            this.pasteButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("pasteButtonItem.Icon")));
            resources.ApplyResources(this.pasteButtonItem, "pasteButtonItem");
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteMenuItem.Image")));
            resources.ApplyResources(this.pasteMenuItem, "pasteMenuItem");
            this.pasteMenuItem.Activate += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // pasteTextButtonItem
            // 
            this.pasteTextButtonItem.BuddyMenu = this.pasteTextMenuButtonItem;
            this.pasteTextButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("pasteTextButtonItem.Icon")));
            resources.ApplyResources(this.pasteTextButtonItem, "pasteTextButtonItem");
            resources.ApplyResources(this.pasteTextMenuButtonItem, "pasteTextMenuButtonItem");
            this.pasteTextMenuButtonItem.Activate += new System.EventHandler(this.pasteTextMenuButtonItem_Activate);
            // 
            // viewDropDownMenuItem
            // 
            this.viewDropDownMenuItem.BeginGroup = true;
            this.viewDropDownMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.layoutViewMenuButtonItem,
            this.htmlCodeMenuButtonItem});
            resources.ApplyResources(this.viewDropDownMenuItem, "viewDropDownMenuItem");
            this.viewDropDownMenuItem.Activate += new System.EventHandler(this.viewDropDownMenuItem_Activate);
            this.viewDropDownMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.viewDropDownMenuItem_BeforePopup);
            // 
            // layoutViewMenuButtonItem
            // 
            resources.ApplyResources(this.layoutViewMenuButtonItem, "layoutViewMenuButtonItem");
            this.layoutViewMenuButtonItem.Activate += new System.EventHandler(this.layoutViewMenuButtonItem_Activate);
            // 
            // htmlCodeMenuButtonItem
            // 
            resources.ApplyResources(this.htmlCodeMenuButtonItem, "htmlCodeMenuButtonItem");
            this.htmlCodeMenuButtonItem.Activate += new System.EventHandler(this.htmlCodeMenuButtonItem_Activate);
            // 
            // insertToolBar
            // 
            this.insertToolBar.Closable = false;
            this.insertToolBar.DockLine = 4;
            this.insertToolBar.DockOffset = 1;
            this.insertToolBar.Guid = new System.Guid("21353052-271b-4603-af2e-7de1d963f39f");
            this.insertToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.labelItem4,
            this.termLinkComboBox,
            this.termLinkButtonItem,
            this.insertImageButtonItem,
            this.insertTableButtonItem,
            this.insertLinkButtonItem,
            this.insertAttachmentLinkButtonItem,
            this.insertReferenceLinkButtonItem});
            resources.ApplyResources(this.insertToolBar, "insertToolBar");
            this.insertToolBar.Name = "insertToolBar";
            this.insertToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.insertToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.insertToolBar, ((bool)(resources.GetObject("insertToolBar.ShowHelp"))));
            this.insertToolBar.Tag = "0";
            this.insertToolBar.Tearable = false;
            // 
            // labelItem4
            // 
            resources.ApplyResources(this.labelItem4, "labelItem4");
            // 
            // termLinkComboBox
            // 
            this.termLinkComboBox.ControlHeight = 21;
            this.termLinkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.termLinkComboBox.MinimumControlWidth = 180;
            resources.ApplyResources(this.termLinkComboBox, "termLinkComboBox");
            // 
            // termLinkButtonItem
            // 
            this.termLinkButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("termLinkButtonItem.Icon")));
            resources.ApplyResources(this.termLinkButtonItem, "termLinkButtonItem");
            this.termLinkButtonItem.Activate += new System.EventHandler(this.termLinkButtonItem_Activate);
            // 
            // insertImageButtonItem
            // 
            this.insertImageButtonItem.BeginGroup = true;
            this.insertImageButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("insertImageButtonItem.Icon")));
            resources.ApplyResources(this.insertImageButtonItem, "insertImageButtonItem");
            this.insertImageButtonItem.Activate += new System.EventHandler(this.insertImageButtonItem_Activate);
            // 
            // insertTableButtonItem
            // 
            this.insertTableButtonItem.BuddyMenu = this.insertTableMenuItem;
            this.insertTableButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("insertTableButtonItem.Icon")));
            resources.ApplyResources(this.insertTableButtonItem, "insertTableButtonItem");
            resources.ApplyResources(this.insertTableMenuItem, "insertTableMenuItem");
            this.insertTableMenuItem.Activate += new System.EventHandler(this.insertTableMenuItem_Click);
            // 
            // insertLinkButtonItem
            // 
            this.insertLinkButtonItem.BeginGroup = true;
            this.insertLinkButtonItem.BuddyMenu = this.linkMenuItem;
            this.insertLinkButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("insertLinkButtonItem.Icon")));
            resources.ApplyResources(this.insertLinkButtonItem, "insertLinkButtonItem");
            resources.ApplyResources(this.linkMenuItem, "linkMenuItem");
            this.linkMenuItem.Activate += new System.EventHandler(this.insertLinkButtonItem_Activate);
            // 
            // insertAttachmentLinkButtonItem
            // 
            this.insertAttachmentLinkButtonItem.BuddyMenu = this.newAttachmentLinkMenuButtonItem;
            this.insertAttachmentLinkButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("insertAttachmentLinkButtonItem.Icon")));
            resources.ApplyResources(this.insertAttachmentLinkButtonItem, "insertAttachmentLinkButtonItem");
            resources.ApplyResources(this.newAttachmentLinkMenuButtonItem, "newAttachmentLinkMenuButtonItem");
            this.newAttachmentLinkMenuButtonItem.Activate += new System.EventHandler(this.newAttachmentLinkMenuButtonItem_Activate);
            // 
            // insertReferenceLinkButtonItem
            // 
            this.insertReferenceLinkButtonItem.BuddyMenu = this.newReferenceLinkMenuButtonItem;
            this.insertReferenceLinkButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("insertReferenceLinkButtonItem.Icon")));
            resources.ApplyResources(this.insertReferenceLinkButtonItem, "insertReferenceLinkButtonItem");
            resources.ApplyResources(this.newReferenceLinkMenuButtonItem, "newReferenceLinkMenuButtonItem");
            this.newReferenceLinkMenuButtonItem.Activate += new System.EventHandler(this.newReferenceLinkMenuButtonItem_Activate);
            // 
            // menuBar
            // 
            this.menuBar.Guid = new System.Guid("a82e8b77-fd56-4d99-88dd-ddc802b9a5d6");
            this.menuBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.formatMenuItem,
            this.insertMenuBarItem,
            this.domainMenuItem,
            this.navigationMenuItem,
            this.viewMenuBarItem,
            this.toolsMenuItem,
            this.tableMenuBarItem,
            this.menuItem14,
            this.termsListContextMenu,
            this.imagesContextMenuBarItem,
            this.attachmentContextMenuBarItem,
            this.toolbarContextMenuBarItem});
            resources.ApplyResources(this.menuBar, "menuBar");
            this.menuBar.Name = "menuBar";
            this.menuBar.OwnerForm = this;
            this.menuBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.menuBar, ((bool)(resources.GetObject("menuBar.ShowHelp"))));
            this.menuBar.Tearable = false;
            // 
            // attachmentContextMenuBarItem
            // 
            this.attachmentContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.openAttachmentMenuButtonItem,
            this.openAttachmentWithMenuButtonItem,
            this.refreshAttachmentsMenuButtonItem,
            this.attViewMenuButtonItem,
            this.filePropertiesMenuButtonItem});
            // 
            // openAttachmentMenuButtonItem
            // 
            this.openAttachmentMenuButtonItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.openAttachmentMenuButtonItem, "openAttachmentMenuButtonItem");
            this.openAttachmentMenuButtonItem.Activate += new System.EventHandler(this.attachmentsSandGrid_DoubleClick);
            // 
            // openAttachmentWithMenuButtonItem
            // 
            resources.ApplyResources(this.openAttachmentWithMenuButtonItem, "openAttachmentWithMenuButtonItem");
            this.openAttachmentWithMenuButtonItem.Activate += new System.EventHandler(this.openAttachmentWithMenuButtonItem_Activate);
            // 
            // refreshAttachmentsMenuButtonItem
            // 
            resources.ApplyResources(this.refreshAttachmentsMenuButtonItem, "refreshAttachmentsMenuButtonItem");
            this.refreshAttachmentsMenuButtonItem.Activate += new System.EventHandler(this.refreshAttachmentsMenuButtonItem_Activate);
            // 
            // attViewMenuButtonItem
            // 
            this.attViewMenuButtonItem.BeginGroup = true;
            this.attViewMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.attGroupMenuButtonItem,
            this.menuButtonItem12});
            resources.ApplyResources(this.attViewMenuButtonItem, "attViewMenuButtonItem");
            this.attViewMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.attViewMenuButtonItem_BeforePopup);
            // 
            // attGroupMenuButtonItem
            // 
            resources.ApplyResources(this.attGroupMenuButtonItem, "attGroupMenuButtonItem");
            this.attGroupMenuButtonItem.Activate += new System.EventHandler(this.attGroupMenuButtonItem_Activate);
            // 
            // menuButtonItem12
            // 
            this.menuButtonItem12.BeginGroup = true;
            this.menuButtonItem12.Image = global::Lormezo.Properties.Resources.printer;
            resources.ApplyResources(this.menuButtonItem12, "menuButtonItem12");
            this.menuButtonItem12.Activate += new System.EventHandler(this.printCurrentViewMenuButtonItem_Activate);
            // 
            // filePropertiesMenuButtonItem
            // 
            this.filePropertiesMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.filePropertiesMenuButtonItem, "filePropertiesMenuButtonItem");
            this.filePropertiesMenuButtonItem.Activate += new System.EventHandler(this.filePropertiesMenuButtonItem_Activate);
            // 
            // imagesContextMenuBarItem
            // 
            this.imagesContextMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.openImageMenuButtonItem,
            this.openImageTabMenuButtonItem,
            this.openImageAsMenuButtonItem,
            this.imagesRefreshMenuButtonItem,
            this.imagesViewMenuButtonItem,
            this.imagePropertiesMenuButtonItem});
            this.imagesContextMenuBarItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.imagesContextMenuBarItem_BeforePopup);
            // 
            // openImageMenuButtonItem
            // 
            this.openImageMenuButtonItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            resources.ApplyResources(this.openImageMenuButtonItem, "openImageMenuButtonItem");
            this.openImageMenuButtonItem.Activate += new System.EventHandler(this.openImageMenuButtonItem_Activate);
            // 
            // openImageTabMenuButtonItem
            // 
            resources.ApplyResources(this.openImageTabMenuButtonItem, "openImageTabMenuButtonItem");
            this.openImageTabMenuButtonItem.Activate += new System.EventHandler(this.openImageTabMenuButtonItem_Activate);
            // 
            // openImageAsMenuButtonItem
            // 
            resources.ApplyResources(this.openImageAsMenuButtonItem, "openImageAsMenuButtonItem");
            this.openImageAsMenuButtonItem.Activate += new System.EventHandler(this.openImageAsMenuButtonItem_Activate);
            // 
            // imagesRefreshMenuButtonItem
            // 
            resources.ApplyResources(this.imagesRefreshMenuButtonItem, "imagesRefreshMenuButtonItem");
            this.imagesRefreshMenuButtonItem.Activate += new System.EventHandler(this.imagesRefreshMenuButtonItem_Activate);
            // 
            // imagesViewMenuButtonItem
            // 
            this.imagesViewMenuButtonItem.BeginGroup = true;
            this.imagesViewMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.imagesGroupMenuButtonItem,
            this.menuButtonItem11});
            resources.ApplyResources(this.imagesViewMenuButtonItem, "imagesViewMenuButtonItem");
            this.imagesViewMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.imagesViewMenuButtonItem_BeforePopup);
            // 
            // imagesGroupMenuButtonItem
            // 
            resources.ApplyResources(this.imagesGroupMenuButtonItem, "imagesGroupMenuButtonItem");
            this.imagesGroupMenuButtonItem.Activate += new System.EventHandler(this.imagesGroupMenuButtonItem_Activate);
            // 
            // menuButtonItem11
            // 
            this.menuButtonItem11.BeginGroup = true;
            this.menuButtonItem11.Image = global::Lormezo.Properties.Resources.printer;
            resources.ApplyResources(this.menuButtonItem11, "menuButtonItem11");
            this.menuButtonItem11.Activate += new System.EventHandler(this.printCurrentViewMenuButtonItem_Activate);
            // 
            // imagePropertiesMenuButtonItem
            // 
            this.imagePropertiesMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.imagePropertiesMenuButtonItem, "imagePropertiesMenuButtonItem");
            this.imagePropertiesMenuButtonItem.Activate += new System.EventHandler(this.imagePropertiesMenuButtonItem_Activate);
            // 
            // termsListContextMenu
            // 
            this.termsListContextMenu.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.openMenuItem,
            this.openNewMenuItem,
            this.renameMenuButtonItem,
            this.deleteTermMenuItem,
            this.editTermMenuItem,
            this.addTermMenuItem,
            this.addSubTermMenuButtonItem,
            this.markColorMenuButtonItem,
            this.sortMenuButtonItem,
            this.indexSortMenuButtonItem,
            this.onlineMenuButtonItem,
            this.refreshMenuButtonItem});
            resources.ApplyResources(this.termsListContextMenu, "termsListContextMenu");
            this.termsListContextMenu.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.termsListContextMenu_BeforePopup);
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
            // renameMenuButtonItem
            // 
            this.renameMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.renameMenuButtonItem, "renameMenuButtonItem");
            this.renameMenuButtonItem.Activate += new System.EventHandler(this.renameMenuButtonItem_Activate);
            // 
            // deleteTermMenuItem
            // 
            this.deleteTermMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteTermMenuItem.Image")));
            resources.ApplyResources(this.deleteTermMenuItem, "deleteTermMenuItem");
            this.deleteTermMenuItem.Activate += new System.EventHandler(this.deleteTermMenuItem_Click);
            // 
            // editTermMenuItem
            // 
            this.editTermMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editTermMenuItem.Image")));
            resources.ApplyResources(this.editTermMenuItem, "editTermMenuItem");
            this.editTermMenuItem.Activate += new System.EventHandler(this.editcurrentTermMenuItem_Click);
            // 
            // addTermMenuItem
            // 
            this.addTermMenuItem.BeginGroup = true;
            this.addTermMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addTermMenuItem.Image")));
            resources.ApplyResources(this.addTermMenuItem, "addTermMenuItem");
            this.addTermMenuItem.Activate += new System.EventHandler(this.newTermMenuItem_Click);
            // 
            // addSubTermMenuButtonItem
            // 
            resources.ApplyResources(this.addSubTermMenuButtonItem, "addSubTermMenuButtonItem");
            this.addSubTermMenuButtonItem.Activate += new System.EventHandler(this.addSubTermMenuButtonItem_Activate);
            // 
            // markColorMenuButtonItem
            // 
            this.markColorMenuButtonItem.BeginGroup = true;
            this.markColorMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem8,
            this.menuButtonItem3,
            this.menuButtonItem4,
            this.menuButtonItem6,
            this.menuButtonItem7,
            this.menuButtonItem9,
            this.menuButtonItem10});
            resources.ApplyResources(this.markColorMenuButtonItem, "markColorMenuButtonItem");
            this.markColorMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.markColorMenuButtonItem_BeforePopup);
            // 
            // menuButtonItem8
            // 
            this.menuButtonItem8.Tag = "ControlText";
            resources.ApplyResources(this.menuButtonItem8, "menuButtonItem8");
            this.menuButtonItem8.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem3
            // 
            this.menuButtonItem3.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem3.Image")));
            this.menuButtonItem3.Tag = "Red";
            resources.ApplyResources(this.menuButtonItem3, "menuButtonItem3");
            this.menuButtonItem3.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem4
            // 
            this.menuButtonItem4.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem4.Image")));
            this.menuButtonItem4.Tag = "Blue";
            resources.ApplyResources(this.menuButtonItem4, "menuButtonItem4");
            this.menuButtonItem4.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem6
            // 
            this.menuButtonItem6.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem6.Image")));
            this.menuButtonItem6.Tag = "Gold";
            resources.ApplyResources(this.menuButtonItem6, "menuButtonItem6");
            this.menuButtonItem6.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem7
            // 
            this.menuButtonItem7.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem7.Image")));
            this.menuButtonItem7.Tag = "Green";
            resources.ApplyResources(this.menuButtonItem7, "menuButtonItem7");
            this.menuButtonItem7.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem9
            // 
            this.menuButtonItem9.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem9.Image")));
            this.menuButtonItem9.Tag = "Orange";
            resources.ApplyResources(this.menuButtonItem9, "menuButtonItem9");
            this.menuButtonItem9.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // menuButtonItem10
            // 
            this.menuButtonItem10.Image = ((System.Drawing.Image)(resources.GetObject("menuButtonItem10.Image")));
            this.menuButtonItem10.Tag = "Purple";
            resources.ApplyResources(this.menuButtonItem10, "menuButtonItem10");
            this.menuButtonItem10.Activate += new System.EventHandler(this.markColorMenuItem_Activate);
            // 
            // sortMenuButtonItem
            // 
            this.sortMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.menuButtonItem13,
            this.menuButtonItem15});
            resources.ApplyResources(this.sortMenuButtonItem, "sortMenuButtonItem");
            // 
            // menuButtonItem13
            // 
            this.menuButtonItem13.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.sortAlphaAscMenuButtonItem,
            this.sortAlphaDescMenuButtonItem});
            resources.ApplyResources(this.menuButtonItem13, "menuButtonItem13");
            // 
            // sortAlphaAscMenuButtonItem
            // 
            resources.ApplyResources(this.sortAlphaAscMenuButtonItem, "sortAlphaAscMenuButtonItem");
            this.sortAlphaAscMenuButtonItem.Activate += new System.EventHandler(this.sortAlphaAscMenuButtonItem_Activate);
            // 
            // sortAlphaDescMenuButtonItem
            // 
            resources.ApplyResources(this.sortAlphaDescMenuButtonItem, "sortAlphaDescMenuButtonItem");
            this.sortAlphaDescMenuButtonItem.Activate += new System.EventHandler(this.sortAlphaDescMenuButtonItem_Activate);
            // 
            // menuButtonItem15
            // 
            this.menuButtonItem15.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.sortModifyAscMenuButtonItem,
            this.sortModifyDescMenuButtonItem});
            resources.ApplyResources(this.menuButtonItem15, "menuButtonItem15");
            // 
            // sortModifyAscMenuButtonItem
            // 
            resources.ApplyResources(this.sortModifyAscMenuButtonItem, "sortModifyAscMenuButtonItem");
            this.sortModifyAscMenuButtonItem.Activate += new System.EventHandler(this.sortModifyAscMenuButtonItem_Activate);
            // 
            // sortModifyDescMenuButtonItem
            // 
            resources.ApplyResources(this.sortModifyDescMenuButtonItem, "sortModifyDescMenuButtonItem");
            this.sortModifyDescMenuButtonItem.Activate += new System.EventHandler(this.sortModifyDescMenuButtonItem_Activate);
            // 
            // indexSortMenuButtonItem
            // 
            this.indexSortMenuButtonItem.BeginGroup = true;
            this.indexSortMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.indexSortGroupMenuButtonItem,
            this.indexShowModifyDateMenuButtonItem,
            this.indexShowMarkMenuButtonItem,
            this.printCurrentViewMenuButtonItem,
            this.printPreviewCurrentViewMenuButtonItem});
            resources.ApplyResources(this.indexSortMenuButtonItem, "indexSortMenuButtonItem");
            this.indexSortMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.indexSortMenuButtonItem_BeforePopup);
            // 
            // indexSortGroupMenuButtonItem
            // 
            this.indexSortGroupMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.indexSortGroupMenuButtonItem, "indexSortGroupMenuButtonItem");
            this.indexSortGroupMenuButtonItem.Activate += new System.EventHandler(this.indexSortGroupMenuButtonItem_Activate);
            // 
            // indexShowModifyDateMenuButtonItem
            // 
            this.indexShowModifyDateMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.indexShowModifyDateMenuButtonItem, "indexShowModifyDateMenuButtonItem");
            this.indexShowModifyDateMenuButtonItem.Activate += new System.EventHandler(this.indexShowModifyDateMenuButtonItem_Activate);
            // 
            // indexShowMarkMenuButtonItem
            // 
            resources.ApplyResources(this.indexShowMarkMenuButtonItem, "indexShowMarkMenuButtonItem");
            this.indexShowMarkMenuButtonItem.Activate += new System.EventHandler(this.indexShowMarkMenuButtonItem_Activate);
            // 
            // printCurrentViewMenuButtonItem
            // 
            this.printCurrentViewMenuButtonItem.BeginGroup = true;
            this.printCurrentViewMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("printCurrentViewMenuButtonItem.Image")));
            resources.ApplyResources(this.printCurrentViewMenuButtonItem, "printCurrentViewMenuButtonItem");
            this.printCurrentViewMenuButtonItem.Activate += new System.EventHandler(this.printCurrentViewMenuButtonItem_Activate);
            // 
            // printPreviewCurrentViewMenuButtonItem
            // 
            resources.ApplyResources(this.printPreviewCurrentViewMenuButtonItem, "printPreviewCurrentViewMenuButtonItem");
            this.printPreviewCurrentViewMenuButtonItem.Visible = false;
            this.printPreviewCurrentViewMenuButtonItem.Activate += new System.EventHandler(this.printPreviewCurrentViewMenuButtonItem_Activate);
            // 
            // onlineMenuButtonItem
            // 
            this.onlineMenuButtonItem.BeginGroup = true;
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
            // refreshMenuButtonItem
            // 
            this.refreshMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.refreshMenuButtonItem, "refreshMenuButtonItem");
            this.refreshMenuButtonItem.Visible = false;
            this.refreshMenuButtonItem.Activate += new System.EventHandler(this.refreshMenuButtonItem_Activate);
            // 
            // toolbarContextMenuBarItem
            // 
            this.toolbarContextMenuBarItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.toolbarContextMenuBarItem_BeforePopup);
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.newDomainMenuItem,
            this.openDomainMenuItem,
            this.saveDomainAsMenuButtonItem,
            this.closeMenuItem1,
            this.saveMenuItem,
            this.saveAllMenuButtonItem,
            this.exportMenuButtonItem,
            this.printPageSetupMenuButtonItem,
            this.printMenuButtonItem,
            this.printPreviewMenuButtonItem,
            this.exitMenuItem});
            resources.ApplyResources(this.fileMenuItem, "fileMenuItem");
            this.fileMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.fileMenuItem_BeforePopup);
            // 
            // newDomainMenuItem
            // 
            this.newDomainMenuItem.Icon = ((System.Drawing.Icon)(resources.GetObject("newDomainMenuItem.Icon")));
            resources.ApplyResources(this.newDomainMenuItem, "newDomainMenuItem");
            this.newDomainMenuItem.Activate += new System.EventHandler(this.newDomainMenuItem_Click);
            // 
            // openDomainMenuItem
            // 
            this.openDomainMenuItem.Icon = ((System.Drawing.Icon)(resources.GetObject("openDomainMenuItem.Icon")));
            resources.ApplyResources(this.openDomainMenuItem, "openDomainMenuItem");
            this.openDomainMenuItem.Activate += new System.EventHandler(this.openDomainMenuItem_Click);
            // 
            // saveDomainAsMenuButtonItem
            // 
            this.saveDomainAsMenuButtonItem.Enabled = false;
            this.saveDomainAsMenuButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("saveDomainAsMenuButtonItem.Icon")));
            resources.ApplyResources(this.saveDomainAsMenuButtonItem, "saveDomainAsMenuButtonItem");
            this.saveDomainAsMenuButtonItem.Activate += new System.EventHandler(this.saveDomainAsMenuButtonItem_Activate);
            // 
            // closeMenuItem1
            // 
            this.closeMenuItem1.Enabled = false;
            resources.ApplyResources(this.closeMenuItem1, "closeMenuItem1");
            this.closeMenuItem1.Activate += new System.EventHandler(this.closeMenuItem1_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.BeginGroup = true;
            this.saveMenuItem.Enabled = false;
            this.saveMenuItem.Icon = ((System.Drawing.Icon)(resources.GetObject("saveMenuItem.Icon")));
            resources.ApplyResources(this.saveMenuItem, "saveMenuItem");
            this.saveMenuItem.Activate += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAllMenuButtonItem
            // 
            this.saveAllMenuButtonItem.Enabled = false;
            this.saveAllMenuButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("saveAllMenuButtonItem.Icon")));
            resources.ApplyResources(this.saveAllMenuButtonItem, "saveAllMenuButtonItem");
            this.saveAllMenuButtonItem.Activate += new System.EventHandler(this.saveAllMenuButtonItem_Activate);
            // 
            // exportMenuButtonItem
            // 
            this.exportMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.exportMenuButtonItem, "exportMenuButtonItem");
            // 
            // printPageSetupMenuButtonItem
            // 
            this.printPageSetupMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.printPageSetupMenuButtonItem, "printPageSetupMenuButtonItem");
            this.printPageSetupMenuButtonItem.Activate += new System.EventHandler(this.printPageSetupMenuButtonItem_Activate);
            // 
            // printMenuButtonItem
            // 
            this.printMenuButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("printMenuButtonItem.Icon")));
            resources.ApplyResources(this.printMenuButtonItem, "printMenuButtonItem");
            this.printMenuButtonItem.Activate += new System.EventHandler(this.printMenuButtonItem_Activate);
            // 
            // printPreviewMenuButtonItem
            // 
            resources.ApplyResources(this.printPreviewMenuButtonItem, "printPreviewMenuButtonItem");
            this.printPreviewMenuButtonItem.Activate += new System.EventHandler(this.printPreviewMenuButtonItem_Activate);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.BeginGroup = true;
            resources.ApplyResources(this.exitMenuItem, "exitMenuItem");
            this.exitMenuItem.Activate += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.undoMenuItem,
            this.redoMenuItem,
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.pasteTextMenuButtonItem,
            this.deleteMenuItem,
            this.searchPageMenuButtonItem,
            this.searchAndReplaceMenuButtonItem});
            resources.ApplyResources(this.editMenuItem, "editMenuItem");
            this.editMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.editMenuItem_BeforePopup);
            // 
            // deleteMenuItem
            // 
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Activate += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // searchPageMenuButtonItem
            // 
            this.searchPageMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.searchPageMenuButtonItem, "searchPageMenuButtonItem");
            this.searchPageMenuButtonItem.Activate += new System.EventHandler(this.searchPageMenuButtonItem_Activate);
            // 
            // searchAndReplaceMenuButtonItem
            // 
            resources.ApplyResources(this.searchAndReplaceMenuButtonItem, "searchAndReplaceMenuButtonItem");
            this.searchAndReplaceMenuButtonItem.Activate += new System.EventHandler(this.searchAndReplaceMenuButtonItem_Activate);
            // 
            // formatMenuItem
            // 
            this.formatMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.normalMenuButtonItem,
            this.boldMenuItem,
            this.italicMenuItem,
            this.underlineMenuItem,
            this.menuButtonItem2,
            this.orderedListMenuItem,
            this.bulletListMenuItem,
            this.indentMenuButtonItem,
            this.outdentMenuButtonItem,
            this.alignMenuItem,
            this.fontColorMenuButtonItem,
            this.backColorMenuButtonItem,
            this.fontMenuButtonItem});
            resources.ApplyResources(this.formatMenuItem, "formatMenuItem");
            this.formatMenuItem.Visible = false;
            // 
            // menuButtonItem2
            // 
            this.menuButtonItem2.BeginGroup = true;
            this.menuButtonItem2.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.h1MenuItem,
            this.h2MenuItem,
            this.h3MenuItem,
            this.h4MenuButtonItem,
            this.h5MenuButtonItem,
            this.h6MenuButtonItem});
            resources.ApplyResources(this.menuButtonItem2, "menuButtonItem2");
            // 
            // h1MenuItem
            // 
            this.h1MenuItem.BeginGroup = true;
            resources.ApplyResources(this.h1MenuItem, "h1MenuItem");
            this.h1MenuItem.Activate += new System.EventHandler(this.h1MenuItem_Click);
            // 
            // h2MenuItem
            // 
            resources.ApplyResources(this.h2MenuItem, "h2MenuItem");
            this.h2MenuItem.Activate += new System.EventHandler(this.h2MenuItem_Click);
            // 
            // h3MenuItem
            // 
            resources.ApplyResources(this.h3MenuItem, "h3MenuItem");
            this.h3MenuItem.Activate += new System.EventHandler(this.h3MenuItem_Click);
            // 
            // h4MenuButtonItem
            // 
            resources.ApplyResources(this.h4MenuButtonItem, "h4MenuButtonItem");
            this.h4MenuButtonItem.Activate += new System.EventHandler(this.h4MenuButtonItem_Activate);
            // 
            // h5MenuButtonItem
            // 
            resources.ApplyResources(this.h5MenuButtonItem, "h5MenuButtonItem");
            this.h5MenuButtonItem.Activate += new System.EventHandler(this.h5MenuButtonItem_Activate);
            // 
            // h6MenuButtonItem
            // 
            resources.ApplyResources(this.h6MenuButtonItem, "h6MenuButtonItem");
            this.h6MenuButtonItem.Activate += new System.EventHandler(this.h6MenuButtonItem_Activate);
            // 
            // alignMenuItem
            // 
            this.alignMenuItem.BeginGroup = true;
            this.alignMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.leftMenuItem,
            this.centerMenuItem,
            this.rightMenuItem,
            this.justifiedMenuButtonItem});
            resources.ApplyResources(this.alignMenuItem, "alignMenuItem");
            // 
            // fontMenuButtonItem
            // 
            this.fontMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.fontMenuButtonItem, "fontMenuButtonItem");
            // 
            // insertMenuBarItem
            // 
            this.insertMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.insertImageMenuItem,
            this.insertTableMenuItem,
            this.referenceLinkMenuButtonItem,
            this.attachmentLinkMenuButtonItem,
            this.insertTermLinkMenuItem,
            this.linkMenuItem,
            this.removeLinkMenuButtonItem});
            resources.ApplyResources(this.insertMenuBarItem, "insertMenuBarItem");
            this.insertMenuBarItem.Visible = false;
            // 
            // insertImageMenuItem
            // 
            this.insertImageMenuItem.BeginGroup = true;
            this.insertImageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("insertImageMenuItem.Image")));
            resources.ApplyResources(this.insertImageMenuItem, "insertImageMenuItem");
            this.insertImageMenuItem.Activate += new System.EventHandler(this.insertImageButtonItem_Activate);
            // 
            // referenceLinkMenuButtonItem
            // 
            this.referenceLinkMenuButtonItem.BeginGroup = true;
            this.referenceLinkMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.newReferenceLinkMenuButtonItem,
            this.existingReferenceLinkMenuButtonItem});
            resources.ApplyResources(this.referenceLinkMenuButtonItem, "referenceLinkMenuButtonItem");
            this.referenceLinkMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.referenceLinkMenuButtonItem_BeforePopup);
            // 
            // existingReferenceLinkMenuButtonItem
            // 
            resources.ApplyResources(this.existingReferenceLinkMenuButtonItem, "existingReferenceLinkMenuButtonItem");
            this.existingReferenceLinkMenuButtonItem.Activate += new System.EventHandler(this.existingReferenceLinkMenuButtonItem_Activate);
            // 
            // attachmentLinkMenuButtonItem
            // 
            this.attachmentLinkMenuButtonItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.newAttachmentLinkMenuButtonItem});
            resources.ApplyResources(this.attachmentLinkMenuButtonItem, "attachmentLinkMenuButtonItem");
            this.attachmentLinkMenuButtonItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.attachmentLinkMenuButtonItem_BeforePopup);
            // 
            // insertTermLinkMenuItem
            // 
            resources.ApplyResources(this.insertTermLinkMenuItem, "insertTermLinkMenuItem");
            this.insertTermLinkMenuItem.Activate += new System.EventHandler(this.insertLinkMenuItem_Click);
            // 
            // removeLinkMenuButtonItem
            // 
            this.removeLinkMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.removeLinkMenuButtonItem, "removeLinkMenuButtonItem");
            this.removeLinkMenuButtonItem.Activate += new System.EventHandler(this.removeLinkMenuButtonItem_Activate);
            // 
            // domainMenuItem
            // 
            this.domainMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addNewTermMenuItem,
            this.editCurrentTermMenuItem,
            this.delTermMenuButtonItem,
            this.sendTermEmailMenuButtonItem,
            this.manageSourcesMenuItem,
            this.editDomainMenuItem});
            resources.ApplyResources(this.domainMenuItem, "domainMenuItem");
            this.domainMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.domainMenuItem_BeforePopup);
            // 
            // addNewTermMenuItem
            // 
            resources.ApplyResources(this.addNewTermMenuItem, "addNewTermMenuItem");
            this.addNewTermMenuItem.Activate += new System.EventHandler(this.newTermMenuItem_Click);
            // 
            // editCurrentTermMenuItem
            // 
            resources.ApplyResources(this.editCurrentTermMenuItem, "editCurrentTermMenuItem");
            this.editCurrentTermMenuItem.Activate += new System.EventHandler(this.editcurrentTermMenuItem_Click);
            // 
            // delTermMenuButtonItem
            // 
            resources.ApplyResources(this.delTermMenuButtonItem, "delTermMenuButtonItem");
            this.delTermMenuButtonItem.Activate += new System.EventHandler(this.delTermMenuButtonItem_Activate);
            // 
            // sendTermEmailMenuButtonItem
            // 
            resources.ApplyResources(this.sendTermEmailMenuButtonItem, "sendTermEmailMenuButtonItem");
            this.sendTermEmailMenuButtonItem.Visible = false;
            // 
            // manageSourcesMenuItem
            // 
            this.manageSourcesMenuItem.BeginGroup = true;
            this.manageSourcesMenuItem.Image = global::Lormezo.Properties.Resources.address_book2;
            resources.ApplyResources(this.manageSourcesMenuItem, "manageSourcesMenuItem");
            this.manageSourcesMenuItem.Activate += new System.EventHandler(this.manageSourcesMenuItem_Click);
            // 
            // editDomainMenuItem
            // 
            this.editDomainMenuItem.BeginGroup = true;
            resources.ApplyResources(this.editDomainMenuItem, "editDomainMenuItem");
            this.editDomainMenuItem.Activate += new System.EventHandler(this.editDomainMenuItem_Click);
            // 
            // navigationMenuItem
            // 
            this.navigationMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.backMenuItem,
            this.forwardMenuItem,
            this.homeMenuButtonItem});
            resources.ApplyResources(this.navigationMenuItem, "navigationMenuItem");
            this.navigationMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.navigationMenuItem_BeforePopup);
            // 
            // backMenuItem
            // 
            this.backMenuItem.Image = global::Lormezo.Properties.Resources.nav_left_green;
            resources.ApplyResources(this.backMenuItem, "backMenuItem");
            this.backMenuItem.Activate += new System.EventHandler(this.backMenuItem_Click);
            // 
            // forwardMenuItem
            // 
            this.forwardMenuItem.Image = global::Lormezo.Properties.Resources.nav_right_green;
            resources.ApplyResources(this.forwardMenuItem, "forwardMenuItem");
            this.forwardMenuItem.Activate += new System.EventHandler(this.forwardMenuItem_Click);
            // 
            // homeMenuButtonItem
            // 
            this.homeMenuButtonItem.Image = global::Lormezo.Properties.Resources.home;
            resources.ApplyResources(this.homeMenuButtonItem, "homeMenuButtonItem");
            this.homeMenuButtonItem.Activate += new System.EventHandler(this.homeMenuButtonItem_Activate);
            // 
            // viewMenuBarItem
            // 
            this.viewMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.viewIndexMenuButtonItem,
            this.viewOutlineMenuButtonItem,
            this.viewHistoryMenuButtonItem,
            this.viewPicturesMenuButtonItem,
            this.viewAttachmentsMenuButtonItem});
            resources.ApplyResources(this.viewMenuBarItem, "viewMenuBarItem");
            this.viewMenuBarItem.Visible = false;
            // 
            // viewIndexMenuButtonItem
            // 
            this.viewIndexMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewIndexMenuButtonItem.Image")));
            resources.ApplyResources(this.viewIndexMenuButtonItem, "viewIndexMenuButtonItem");
            this.viewIndexMenuButtonItem.Activate += new System.EventHandler(this.viewIndexMenuButtonItem_Activate);
            // 
            // viewOutlineMenuButtonItem
            // 
            this.viewOutlineMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewOutlineMenuButtonItem.Image")));
            resources.ApplyResources(this.viewOutlineMenuButtonItem, "viewOutlineMenuButtonItem");
            this.viewOutlineMenuButtonItem.Activate += new System.EventHandler(this.viewOutlineMenuButtonItem_Activate);
            // 
            // viewHistoryMenuButtonItem
            // 
            this.viewHistoryMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewHistoryMenuButtonItem.Image")));
            resources.ApplyResources(this.viewHistoryMenuButtonItem, "viewHistoryMenuButtonItem");
            this.viewHistoryMenuButtonItem.Activate += new System.EventHandler(this.viewHistoryMenuButtonItem_Activate);
            // 
            // viewPicturesMenuButtonItem
            // 
            this.viewPicturesMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewPicturesMenuButtonItem.Image")));
            resources.ApplyResources(this.viewPicturesMenuButtonItem, "viewPicturesMenuButtonItem");
            this.viewPicturesMenuButtonItem.Activate += new System.EventHandler(this.viewPicturesMenuButtonItem_Activate);
            // 
            // viewAttachmentsMenuButtonItem
            // 
            this.viewAttachmentsMenuButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewAttachmentsMenuButtonItem.Image")));
            resources.ApplyResources(this.viewAttachmentsMenuButtonItem, "viewAttachmentsMenuButtonItem");
            this.viewAttachmentsMenuButtonItem.Activate += new System.EventHandler(this.viewAttachmentsMenuButtonItem_Activate);
            // 
            // toolsMenuItem
            // 
            this.toolsMenuItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.spellCheckmenuItem,
            this.optionsMenuItem,
            this.orderMenuButtonItem,
            this.updateMenuItem,
            this.licenseMenuButtonItem});
            resources.ApplyResources(this.toolsMenuItem, "toolsMenuItem");
            this.toolsMenuItem.BeforePopup += new TD.SandBar.MenuItemBase.BeforePopupEventHandler(this.toolsMenuItem_BeforePopup);
            // 
            // spellCheckmenuItem
            // 
            resources.ApplyResources(this.spellCheckmenuItem, "spellCheckmenuItem");
            this.spellCheckmenuItem.Activate += new System.EventHandler(this.spellCheckmenuItem_Click);
            // 
            // optionsMenuItem
            // 
            resources.ApplyResources(this.optionsMenuItem, "optionsMenuItem");
            this.optionsMenuItem.Activate += new System.EventHandler(this.optionsMenuItem_Click);
            // 
            // orderMenuButtonItem
            // 
            this.orderMenuButtonItem.BeginGroup = true;
            resources.ApplyResources(this.orderMenuButtonItem, "orderMenuButtonItem");
            this.orderMenuButtonItem.Activate += new System.EventHandler(this.orderMenuButtonItem_Activate);
            // 
            // updateMenuItem
            // 
            this.updateMenuItem.BeginGroup = true;
            this.updateMenuItem.Image = global::Lormezo.Properties.Resources.server_view;
            resources.ApplyResources(this.updateMenuItem, "updateMenuItem");
            this.updateMenuItem.Activate += new System.EventHandler(this.updateMenuItem_Click);
            // 
            // licenseMenuButtonItem
            // 
            resources.ApplyResources(this.licenseMenuButtonItem, "licenseMenuButtonItem");
            this.licenseMenuButtonItem.Activate += new System.EventHandler(this.licenseMenuButtonItem_Activate);
            // 
            // tableMenuBarItem
            // 
            this.tableMenuBarItem.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.tableInsertRowAboveMenuButtonItem,
            this.tableInsertRowBelowMenuItem,
            this.tableDeleteRowMenuItem4,
            this.tableInsertColLeftMenuButtonItem,
            this.tableInsertColRightMenuButtonItem,
            this.tableDeleteColumnMenuButtonItem,
            this.tablePropsMenuItem,
            this.cellPropsMenuButtonItem});
            resources.ApplyResources(this.tableMenuBarItem, "tableMenuBarItem");
            this.tableMenuBarItem.Visible = false;
            // 
            // tableInsertRowAboveMenuButtonItem
            // 
            this.tableInsertRowAboveMenuButtonItem.Image = global::Lormezo.Properties.Resources.row_add_before;
            resources.ApplyResources(this.tableInsertRowAboveMenuButtonItem, "tableInsertRowAboveMenuButtonItem");
            this.tableInsertRowAboveMenuButtonItem.Activate += new System.EventHandler(this.tableInsertRowAboveMenuButtonItem_Activate);
            // 
            // tableInsertRowBelowMenuItem
            // 
            this.tableInsertRowBelowMenuItem.Image = global::Lormezo.Properties.Resources.row_add_after;
            resources.ApplyResources(this.tableInsertRowBelowMenuItem, "tableInsertRowBelowMenuItem");
            this.tableInsertRowBelowMenuItem.Activate += new System.EventHandler(this.tableInsertRowBelowMenuItem_Activate);
            // 
            // tableDeleteRowMenuItem4
            // 
            this.tableDeleteRowMenuItem4.Image = global::Lormezo.Properties.Resources.row_delete;
            resources.ApplyResources(this.tableDeleteRowMenuItem4, "tableDeleteRowMenuItem4");
            this.tableDeleteRowMenuItem4.Activate += new System.EventHandler(this.tableDeleteRowMenuItem4_Activate);
            // 
            // tableInsertColLeftMenuButtonItem
            // 
            this.tableInsertColLeftMenuButtonItem.BeginGroup = true;
            this.tableInsertColLeftMenuButtonItem.Image = global::Lormezo.Properties.Resources.column_add_before;
            resources.ApplyResources(this.tableInsertColLeftMenuButtonItem, "tableInsertColLeftMenuButtonItem");
            this.tableInsertColLeftMenuButtonItem.Activate += new System.EventHandler(this.tableInsertColLeftMenuButtonItem_Activate);
            // 
            // tableInsertColRightMenuButtonItem
            // 
            this.tableInsertColRightMenuButtonItem.Image = global::Lormezo.Properties.Resources.column_add_after;
            resources.ApplyResources(this.tableInsertColRightMenuButtonItem, "tableInsertColRightMenuButtonItem");
            this.tableInsertColRightMenuButtonItem.Activate += new System.EventHandler(this.tableInsertColRightMenuButtonItem_Activate);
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
            this.tablePropsMenuItem.Image = global::Lormezo.Properties.Resources.table_preferences;
            resources.ApplyResources(this.tablePropsMenuItem, "tablePropsMenuItem");
            this.tablePropsMenuItem.Activate += new System.EventHandler(this.tablePropsMenuItem_Activate);
            // 
            // cellPropsMenuButtonItem
            // 
            resources.ApplyResources(this.cellPropsMenuButtonItem, "cellPropsMenuButtonItem");
            this.cellPropsMenuButtonItem.Activate += new System.EventHandler(this.cellPropsMenuButtonItem_Activate);
            // 
            // menuItem14
            // 
            this.menuItem14.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.helpContentsMenuButtonItem,
            this.helpIndexMenuButtonItem,
            this.helpSearchMenuButtonItem,
            this.menuItem16});
            resources.ApplyResources(this.menuItem14, "menuItem14");
            // 
            // helpContentsMenuButtonItem
            // 
            resources.ApplyResources(this.helpContentsMenuButtonItem, "helpContentsMenuButtonItem");
            this.helpContentsMenuButtonItem.Activate += new System.EventHandler(this.htlpContentsMenuButtonItem_Activate);
            // 
            // helpIndexMenuButtonItem
            // 
            resources.ApplyResources(this.helpIndexMenuButtonItem, "helpIndexMenuButtonItem");
            this.helpIndexMenuButtonItem.Activate += new System.EventHandler(this.helpIndexMenuButtonItem_Activate);
            // 
            // helpSearchMenuButtonItem
            // 
            resources.ApplyResources(this.helpSearchMenuButtonItem, "helpSearchMenuButtonItem");
            this.helpSearchMenuButtonItem.Activate += new System.EventHandler(this.helpSearchMenuButtonItem_Activate);
            // 
            // menuItem16
            // 
            this.menuItem16.BeginGroup = true;
            resources.ApplyResources(this.menuItem16, "menuItem16");
            this.menuItem16.Activate += new System.EventHandler(this.menuItem16_Click);
            // 
            // navigationToolBar
            // 
            this.navigationToolBar.Closable = false;
            this.navigationToolBar.DockLine = 1;
            this.navigationToolBar.Guid = new System.Guid("fd8804f4-c7b0-4f53-a16d-cc5d30ef9f86");
            this.navigationToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.backButtonItem,
            this.forwardButtonItem,
            this.homeButtonItem,
            this.buttonItem7});
            resources.ApplyResources(this.navigationToolBar, "navigationToolBar");
            this.navigationToolBar.Name = "navigationToolBar";
            this.navigationToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.navigationToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.navigationToolBar, ((bool)(resources.GetObject("navigationToolBar.ShowHelp"))));
            this.navigationToolBar.Tearable = false;
            // 
            // backButtonItem
            // 
            this.backButtonItem.BeginGroup = true;
            this.backButtonItem.BuddyMenu = this.backMenuItem;
            this.backButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("backButtonItem.Icon")));
            resources.ApplyResources(this.backButtonItem, "backButtonItem");
            // 
            // forwardButtonItem
            // 
            this.forwardButtonItem.BuddyMenu = this.forwardMenuItem;
            this.forwardButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("forwardButtonItem.Icon")));
            resources.ApplyResources(this.forwardButtonItem, "forwardButtonItem");
            // 
            // homeButtonItem
            // 
            this.homeButtonItem.BuddyMenu = this.homeMenuButtonItem;
            this.homeButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("homeButtonItem.Icon")));
            resources.ApplyResources(this.homeButtonItem, "homeButtonItem");
            // 
            // buttonItem7
            // 
            this.buttonItem7.BeginGroup = true;
            this.buttonItem7.BuddyMenu = this.printMenuButtonItem;
            this.buttonItem7.Icon = ((System.Drawing.Icon)(resources.GetObject("buttonItem7.Icon")));
            resources.ApplyResources(this.buttonItem7, "buttonItem7");
            // 
            // searchToolBar
            // 
            this.searchToolBar.Closable = false;
            this.searchToolBar.DockLine = 1;
            this.searchToolBar.DockOffset = 1;
            this.searchToolBar.Guid = new System.Guid("5d94ab00-7e1d-48f0-bb8e-0ecd239096ee");
            this.searchToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.addTermButtonItem,
            this.editTermButtonItem,
            this.referencesButtonItem,
            this.labelItem1,
            this.searchComboBoxItem,
            this.searchButtonItem});
            resources.ApplyResources(this.searchToolBar, "searchToolBar");
            this.searchToolBar.Name = "searchToolBar";
            this.searchToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.searchToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.searchToolBar, ((bool)(resources.GetObject("searchToolBar.ShowHelp"))));
            this.searchToolBar.Tearable = false;
            // 
            // addTermButtonItem
            // 
            this.addTermButtonItem.BuddyMenu = this.addNewTermMenuItem;
            this.addTermButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("addTermButtonItem.Icon")));
            resources.ApplyResources(this.addTermButtonItem, "addTermButtonItem");
            // 
            // editTermButtonItem
            // 
            this.editTermButtonItem.BuddyMenu = this.editCurrentTermMenuItem;
            this.editTermButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("editTermButtonItem.Icon")));
            resources.ApplyResources(this.editTermButtonItem, "editTermButtonItem");
            // 
            // referencesButtonItem
            // 
            this.referencesButtonItem.BeginGroup = true;
            this.referencesButtonItem.BuddyMenu = this.manageSourcesMenuItem;
            this.referencesButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("referencesButtonItem.Icon")));
            resources.ApplyResources(this.referencesButtonItem, "referencesButtonItem");
            // 
            // labelItem1
            // 
            this.labelItem1.BeginGroup = true;
            resources.ApplyResources(this.labelItem1, "labelItem1");
            // 
            // searchComboBoxItem
            // 
            this.searchComboBoxItem.ControlHeight = 21;
            this.searchComboBoxItem.MinimumControlWidth = 121;
            resources.ApplyResources(this.searchComboBoxItem, "searchComboBoxItem");
            // 
            // searchButtonItem
            // 
            this.searchButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("searchButtonItem.Icon")));
            resources.ApplyResources(this.searchButtonItem, "searchButtonItem");
            this.searchButtonItem.Activate += new System.EventHandler(this.searchButtonItem_Activate);
            // 
            // wikiToolBar
            // 
            this.wikiToolBar.DockLine = 7;
            this.wikiToolBar.Guid = new System.Guid("0bab007f-5ff6-48d5-887d-920f01f29585");
            this.wikiToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.wikiLangDropDownMenuItem,
            this.wikiSearchComboBoxItem,
            this.wikiSearchButtonItem,
            this.importWikiButtonItem});
            resources.ApplyResources(this.wikiToolBar, "wikiToolBar");
            this.wikiToolBar.Name = "wikiToolBar";
            this.wikiToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.wikiToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.wikiToolBar, ((bool)(resources.GetObject("wikiToolBar.ShowHelp"))));
            this.wikiToolBar.Tearable = false;
            // 
            // wikiLangDropDownMenuItem
            // 
            resources.ApplyResources(this.wikiLangDropDownMenuItem, "wikiLangDropDownMenuItem");
            this.wikiLangDropDownMenuItem.Activate += new System.EventHandler(this.wikiLangDropDownMenuItem_Activate);
            // 
            // wikiSearchComboBoxItem
            // 
            this.wikiSearchComboBoxItem.ControlHeight = 21;
            this.wikiSearchComboBoxItem.MinimumControlWidth = 150;
            resources.ApplyResources(this.wikiSearchComboBoxItem, "wikiSearchComboBoxItem");
            // 
            // wikiSearchButtonItem
            // 
            this.wikiSearchButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("wikiSearchButtonItem.Icon")));
            resources.ApplyResources(this.wikiSearchButtonItem, "wikiSearchButtonItem");
            this.wikiSearchButtonItem.Activate += new System.EventHandler(this.wikiSearchButtonItem_Activate);
            // 
            // importWikiButtonItem
            // 
            this.importWikiButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("importWikiButtonItem.Icon")));
            resources.ApplyResources(this.importWikiButtonItem, "importWikiButtonItem");
            this.importWikiButtonItem.Activate += new System.EventHandler(this.importWikiButtonItem_Activate);
            // 
            // tableEditToolBar
            // 
            this.tableEditToolBar.Closable = false;
            this.tableEditToolBar.DockLine = 6;
            this.tableEditToolBar.Guid = new System.Guid("8bf93ae7-8186-4ca0-aa37-fa17694dac72");
            this.tableEditToolBar.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.tablePropertiesButtonItem,
            this.tableAddColumnBeforeButtonItem,
            this.tableAddColumnAfterButtonItem,
            this.tableColumnDeleteButtonItem,
            this.tableAddRowBeforeButtonItem,
            this.tableAddRowAfterButtonItem,
            this.tableDeleteRowButtonItem,
            this.tableMergeDownButtonItem,
            this.tableMergeUpButtonItem,
            this.tableMergeLeftButtonItem,
            this.tableMergeRightButtonItem});
            resources.ApplyResources(this.tableEditToolBar, "tableEditToolBar");
            this.tableEditToolBar.Name = "tableEditToolBar";
            this.tableEditToolBar.Overflow = TD.SandBar.ToolBarOverflow.Default;
            this.tableEditToolBar.Resizable = false;
            this.helpProvider.SetShowHelp(this.tableEditToolBar, ((bool)(resources.GetObject("tableEditToolBar.ShowHelp"))));
            this.tableEditToolBar.Tag = "0";
            this.tableEditToolBar.Tearable = false;
            // 
            // tablePropertiesButtonItem
            // 
            this.tablePropertiesButtonItem.BuddyMenu = this.tablePropsMenuItem;
            this.tablePropertiesButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tablePropertiesButtonItem.Icon")));
            resources.ApplyResources(this.tablePropertiesButtonItem, "tablePropertiesButtonItem");
            this.tablePropertiesButtonItem.Activate += new System.EventHandler(this.tablePropertiesButtonItem_Activate);
            // 
            // tableAddColumnBeforeButtonItem
            // 
            this.tableAddColumnBeforeButtonItem.BeginGroup = true;
            this.tableAddColumnBeforeButtonItem.BuddyMenu = this.tableInsertColLeftMenuButtonItem;
            this.tableAddColumnBeforeButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableAddColumnBeforeButtonItem.Icon")));
            this.tableAddColumnBeforeButtonItem.Activate += new System.EventHandler(this.tableAddColumnBeforeButtonItem_Activate);
            // 
            // tableAddColumnAfterButtonItem
            // 
            this.tableAddColumnAfterButtonItem.BuddyMenu = this.tableInsertColRightMenuButtonItem;
            this.tableAddColumnAfterButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableAddColumnAfterButtonItem.Icon")));
            this.tableAddColumnAfterButtonItem.Activate += new System.EventHandler(this.tableAddColumnAfterButtonItem_Activate);
            // 
            // tableColumnDeleteButtonItem
            // 
            this.tableColumnDeleteButtonItem.BuddyMenu = this.tableDeleteColumnMenuButtonItem;
            this.tableColumnDeleteButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableColumnDeleteButtonItem.Icon")));
            this.tableColumnDeleteButtonItem.Activate += new System.EventHandler(this.tableColumnDeleteButtonItem_Activate);
            // 
            // tableAddRowBeforeButtonItem
            // 
            this.tableAddRowBeforeButtonItem.BeginGroup = true;
            this.tableAddRowBeforeButtonItem.BuddyMenu = this.tableInsertRowAboveMenuButtonItem;
            this.tableAddRowBeforeButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableAddRowBeforeButtonItem.Icon")));
            this.tableAddRowBeforeButtonItem.Activate += new System.EventHandler(this.tableAddRowBeforeButtonItem_Activate);
            // 
            // tableAddRowAfterButtonItem
            // 
            this.tableAddRowAfterButtonItem.BuddyMenu = this.tableInsertRowBelowMenuItem;
            this.tableAddRowAfterButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableAddRowAfterButtonItem.Icon")));
            this.tableAddRowAfterButtonItem.Activate += new System.EventHandler(this.tableAddRowAfterButtonItem_Activate);
            // 
            // tableDeleteRowButtonItem
            // 
            this.tableDeleteRowButtonItem.BuddyMenu = this.tableDeleteRowMenuItem4;
            this.tableDeleteRowButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableDeleteRowButtonItem.Icon")));
            this.tableDeleteRowButtonItem.Activate += new System.EventHandler(this.tableDeleteRowButtonItem_Activate);
            // 
            // tableMergeDownButtonItem
            // 
            this.tableMergeDownButtonItem.BeginGroup = true;
            this.tableMergeDownButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableMergeDownButtonItem.Icon")));
            this.tableMergeDownButtonItem.Activate += new System.EventHandler(this.tableMergeDownButtonItem_Activate);
            // 
            // tableMergeUpButtonItem
            // 
            this.tableMergeUpButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableMergeUpButtonItem.Icon")));
            this.tableMergeUpButtonItem.Activate += new System.EventHandler(this.tableMergeUpButtonItem_Activate);
            // 
            // tableMergeLeftButtonItem
            // 
            this.tableMergeLeftButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableMergeLeftButtonItem.Icon")));
            this.tableMergeLeftButtonItem.Activate += new System.EventHandler(this.tableMergeLeftButtonItem_Activate);
            // 
            // tableMergeRightButtonItem
            // 
            this.tableMergeRightButtonItem.Icon = ((System.Drawing.Icon)(resources.GetObject("tableMergeRightButtonItem.Icon")));
            this.tableMergeRightButtonItem.Activate += new System.EventHandler(this.tableMergeRightButtonItem_Activate);
            // 
            // menuButtonItem5
            // 
            resources.ApplyResources(this.menuButtonItem5, "menuButtonItem5");
            // 
            // menuButtonItem1
            // 
            resources.ApplyResources(this.menuButtonItem1, "menuButtonItem1");
            // 
            // sandDockManager
            // 
            this.sandDockManager.DockSystemContainer = this.headerControl;
            this.sandDockManager.IntegralClose = true;
            this.sandDockManager.OwnerForm = this;
            this.sandDockManager.Renderer = new TD.SandDock.Rendering.Office2003Renderer();
            this.sandDockManager.ActiveTabbedDocumentChanged += new System.EventHandler(this.sandDockManager_ActiveTabbedDocumentChanged);
            this.sandDockManager.DockControlRemoved += new TD.SandDock.DockControlEventHandler(this.sandDockManager_DockControlRemoved);
            this.sandDockManager.DockControlClosing += new TD.SandDock.DockControlClosingEventHandler(this.sandDockManager_DockControlClosing);
            // 
            // contentFileSystemWatcher
            // 
            this.contentFileSystemWatcher.EnableRaisingEvents = true;
            this.contentFileSystemWatcher.Filter = "content.lcf";
            this.contentFileSystemWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.contentFileSystemWatcher.SynchronizingObject = this;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.updateStatusLabel1,
            this.updateProgressBar,
            this.recentDomainsToolStripDropDownButton});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.helpProvider.SetShowHelp(this.statusStrip1, ((bool)(resources.GetObject("statusStrip1.ShowHelp"))));
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            this.toolStripStatusLabel.Spring = true;
            // 
            // updateStatusLabel1
            // 
            this.updateStatusLabel1.Name = "updateStatusLabel1";
            resources.ApplyResources(this.updateStatusLabel1, "updateStatusLabel1");
            // 
            // updateProgressBar
            // 
            this.updateProgressBar.Name = "updateProgressBar";
            resources.ApplyResources(this.updateProgressBar, "updateProgressBar");
            // 
            // recentDomainsToolStripDropDownButton
            // 
            this.recentDomainsToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.recentDomainsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.testToolStripMenuItem});
            resources.ApplyResources(this.recentDomainsToolStripDropDownButton, "recentDomainsToolStripDropDownButton");
            this.recentDomainsToolStripDropDownButton.Name = "recentDomainsToolStripDropDownButton";
            this.recentDomainsToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.recentDomainsToolStripDropDownButton_DropDownOpening);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            resources.ApplyResources(this.testToolStripMenuItem, "testToolStripMenuItem");
            // 
            // indexRefreshBackgroundWorker
            // 
            this.indexRefreshBackgroundWorker.WorkerReportsProgress = true;
            this.indexRefreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.indexRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.indexRefreshBackgroundWorker_DoWork);
            this.indexRefreshBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.indexRefreshBackgroundWorker_RunWorkerCompleted);
            this.indexRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.indexRefreshBackgroundWorker_ProgressChanged);
            // 
            // outlineRefreshBackgroundWorker
            // 
            this.outlineRefreshBackgroundWorker.WorkerReportsProgress = true;
            this.outlineRefreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.outlineRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.outlineRefreshBackgroundWorker_DoWork);
            this.outlineRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.outlineRefreshBackgroundWorker_ProgressChanged);
            // 
            // imagesRefreshBackgroundWorker
            // 
            this.imagesRefreshBackgroundWorker.WorkerReportsProgress = true;
            this.imagesRefreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.imagesRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.imagesRefreshBackgroundWorker_DoWork);
            this.imagesRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.imagesRefreshBackgroundWorker_ProgressChanged);
            // 
            // attachmentsRefreshBackgroundWorker
            // 
            this.attachmentsRefreshBackgroundWorker.WorkerReportsProgress = true;
            this.attachmentsRefreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.attachmentsRefreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.attachmentsRefreshBackgroundWorker_DoWork);
            this.attachmentsRefreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.attachmentsRefreshBackgroundWorker_ProgressChanged);
            // 
            // helpProvider
            // 
            resources.ApplyResources(this.helpProvider, "helpProvider");
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.leftSandBarDock);
            this.Controls.Add(this.rightSandBarDock);
            this.Controls.Add(this.bottomSandBarDock);
            this.Controls.Add(this.topSandBarDock);
            this.Controls.Add(this.statusStrip1);
            this.Name = "MainForm";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.clientPanel.ResumeLayout(false);
            this.navigationBar.ResumeLayout(false);
            this.historyNavigationPane.ResumeLayout(false);
            this.attachmentsNavigationPane.ResumeLayout(false);
            this.imagesNavigationPane.ResumeLayout(false);
            this.outlineNavigationPane.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.indexNavigationPane.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.topSandBarDock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentFileSystemWatcher)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

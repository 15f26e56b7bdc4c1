/*
 * Holds the state of the main window, a Windows Forms form that also acts as the IPluginHost for
 * plugins. It declares menu items, toolbars, navigation panes, grids, dialogs, background workers
 * and a file watcher, mostly built from SandBar, SandDock and SandGrid types. It also keeps the
 * open domain, its file name and read-only flag, a search object, a license, the plugin list and
 * the flags used while the outline tree refreshes. When the window is disposed, Dispose first
 * releases the components container and then lets the base form release the window and its child
 * controls.
 */
using System.IO;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using TD.SandBar;
using TD.Eyefinder;

using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.PluginInterfaces;


using System.Resources;

using WordController;

using ToolBar = TD.SandBar.ToolBar;

namespace Lormezo
{
    public partial class MainForm : System.Windows.Forms.Form, IPluginHost
    {
        #region Declarations
        // Declare Windows Form Designer required objects.
        private System.ComponentModel.IContainer components;

        // The main panal in which the content of the current term or selected search result is shown.
        private Panel clientPanel;

        // Dialog objects neede to support standard Windows functionality.
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// FolderBrowserDialog is the standard Windows Forms folder picker; it returns a directory
        /// path, whereas openFileDialog above returns file names.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialog;

        // The SandBarContainer objects that maintains the menu and toolbars at each of the four fixed sides of the main window.
        private TD.SandBar.ToolBarContainer leftSandBarDock;
        /// <summary>
        /// The container names match the docking side they serve, so a toolbar placed in
        /// rightSandBarDock appears at the right edge of the window.
        /// </summary>
        private TD.SandBar.ToolBarContainer rightSandBarDock;
        private TD.SandBar.ToolBarContainer bottomSandBarDock;
        private TD.SandBar.ToolBarContainer topSandBarDock;

        // The main menu items that comprises of the main menu (Ribbon sorta).
        private TD.SandBar.MenuBarItem fileMenuItem;
        /// <summary>
        /// These File menu commands are SandBar MenuButtonItem objects, not Windows Forms
        /// ToolStripMenuItem objects, so they react through the SandBar item events rather than the
        /// ToolStrip ones.
        /// </summary>
        private TD.SandBar.MenuButtonItem newDomainMenuItem;
        private TD.SandBar.MenuButtonItem openDomainMenuItem;
        private TD.SandBar.MenuButtonItem saveMenuItem;
        private TD.SandBar.MenuButtonItem closeMenuItem1;
        private TD.SandBar.MenuButtonItem exitMenuItem;
        private TD.SandBar.MenuBarItem editMenuItem;
        private TD.SandBar.MenuButtonItem undoMenuItem;
        private TD.SandBar.MenuButtonItem redoMenuItem;
        private TD.SandBar.MenuButtonItem cutMenuItem;
        private TD.SandBar.MenuButtonItem copyMenuItem;
        private TD.SandBar.MenuButtonItem pasteMenuItem;
        private TD.SandBar.MenuButtonItem deleteMenuItem;
        /// <summary>
        /// The text-style commands (bold, italic, underline, headings, lists, alignment) each have
        /// their own menu item field, separate from the matching toolbar ButtonItem fields declared
        /// further down.
        /// </summary>
        private TD.SandBar.MenuButtonItem boldMenuItem;
        private TD.SandBar.MenuButtonItem italicMenuItem;
        private TD.SandBar.MenuButtonItem underlineMenuItem;
        private TD.SandBar.MenuButtonItem h1MenuItem;
        private TD.SandBar.MenuButtonItem h2MenuItem;
        private TD.SandBar.MenuButtonItem h3MenuItem;
        private TD.SandBar.MenuButtonItem orderedListMenuItem;
        private TD.SandBar.MenuButtonItem bulletListMenuItem;
        private TD.SandBar.MenuButtonItem alignMenuItem;
        private TD.SandBar.MenuButtonItem leftMenuItem;
        private TD.SandBar.MenuButtonItem centerMenuItem;
        private TD.SandBar.MenuButtonItem rightMenuItem;
        private TD.SandBar.MenuButtonItem insertImageMenuItem;
        private TD.SandBar.MenuButtonItem insertTableMenuItem;
        private TD.SandBar.MenuButtonItem insertTermLinkMenuItem;
        private TD.SandBar.MenuBarItem domainMenuItem;
        private TD.SandBar.MenuButtonItem addNewTermMenuItem;
        private TD.SandBar.MenuButtonItem manageSourcesMenuItem;
        private TD.SandBar.MenuButtonItem editDomainMenuItem;
        private TD.SandBar.MenuBarItem navigationMenuItem;
        private TD.SandBar.MenuButtonItem backMenuItem;
        private TD.SandBar.MenuButtonItem forwardMenuItem;
        private TD.SandBar.MenuButtonItem spellCheckmenuItem;
        private TD.SandBar.MenuButtonItem optionsMenuItem;
        private TD.SandBar.MenuButtonItem updateMenuItem;
        private TD.SandBar.MenuBarItem menuItem14;
        private TD.SandBar.MenuButtonItem menuItem16;
        /// <summary>
        /// A SandBar ContextMenuBarItem is a menu shown at the pointer rather than on the menu bar;
        /// its commands are held in their own MenuButtonItem fields.
        /// </summary>
        private TD.SandBar.ContextMenuBarItem termsListContextMenu;
        private TD.SandBar.MenuButtonItem openMenuItem;
        private TD.SandBar.MenuButtonItem openNewMenuItem;
        private TD.SandBar.MenuButtonItem deleteTermMenuItem;
        private TD.SandBar.MenuButtonItem editTermMenuItem;

        /// <summary>
        /// Declared with the fully qualified SandBar type; later fields use the short ToolBar name,
        /// which the alias at the top of the file maps to the same type.
        /// </summary>
        private TD.SandBar.ToolBar navigationToolBar;

        /// <summary>
        /// The SandBarManager is the SandBar component that coordinates the menu bar and toolbars
        /// held in the four ToolBarContainer docks.
        /// </summary>
        private TD.SandBar.SandBarManager sandBarManager;
        private TD.SandBar.MenuButtonItem linkMenuItem;
        /// <summary>
        /// A plain Windows Forms ListBox, unlike most controls here, so it uses the standard
        /// ListBox items and selection API.
        /// </summary>
        private System.Windows.Forms.ListBox historyListBox;
        private MenuBarItem toolsMenuItem;

        private HeaderControl headerControl;

        private MenuButtonItem saveAllMenuButtonItem;
        private MenuButtonItem normalMenuButtonItem;
        private MenuButtonItem delTermMenuButtonItem;
        private MenuButtonItem homeMenuButtonItem;
        private MenuButtonItem editCurrentTermMenuItem;
        private Panel panel2;
        private ComboBoxItem searchComboBoxItem;
        private ButtonItem searchButtonItem;
        private LabelItem labelItem1;
        /// <summary>
        /// Because System.Windows.Forms also defines a ToolBar type, the short name here is
        /// resolved to TD.SandBar.ToolBar only by the using alias; without that alias, this line
        /// and other short ToolBar declarations would be ambiguous.
        /// </summary>
        private ToolBar searchToolBar;
        private ButtonItem homeButtonItem;
        private MenuButtonItem printMenuButtonItem;
        private ButtonItem buttonItem7;
        private MenuButtonItem outdentMenuButtonItem;
        private MenuButtonItem indentMenuButtonItem;
        private MenuButtonItem removeLinkMenuButtonItem;
        private MenuButtonItem menuButtonItem5;
        private MenuButtonItem exportMenuButtonItem;
        private MenuButtonItem pasteTextMenuButtonItem;
        private NavigationPane outlineNavigationPane;
        private NavigationPane indexNavigationPane;
        private MenuButtonItem renameMenuButtonItem;
        private MenuButtonItem addSubTermMenuButtonItem;
        private MenuButtonItem licenseMenuButtonItem;
        private ButtonItem backButtonItem;
        private ButtonItem forwardButtonItem;
        private MenuButtonItem menuButtonItem3;
        private MenuButtonItem menuButtonItem4;
        private MenuButtonItem menuButtonItem6;
        private MenuButtonItem menuButtonItem7;
        private MenuButtonItem menuButtonItem8;
        private MenuButtonItem menuButtonItem9;
        private MenuButtonItem menuButtonItem10;
        private MenuButtonItem markColorMenuButtonItem;
        private MenuButtonItem refreshMenuButtonItem;
        private MenuButtonItem menuButtonItem1;
        private ButtonItem wikiSearchButtonItem;
        private ComboBoxItem wikiSearchComboBoxItem;
        private ToolBar wikiToolBar;
        private ButtonItem importWikiButtonItem;
        private MenuButtonItem onlineMenuButtonItem;
        private MenuButtonItem googleMenuButtonItem;
        private MenuButtonItem wikiMenuButtonItem;
        private MenuBar menuBar;
        private NavigationPane imagesNavigationPane;
        private ContextMenuBarItem imagesContextMenuBarItem;
        private MenuButtonItem openImageMenuButtonItem;
        private MenuButtonItem openImageTabMenuButtonItem;
        private TreeView outlineTreeView2;
        private Panel panel3;
        private NavigationBar navigationBar;
        private NavigationPane navigationPane1;
        private MenuButtonItem saveDomainAsMenuButtonItem;
        private MenuButtonItem fontColorMenuButtonItem;
        private MenuButtonItem backColorMenuButtonItem;
        private MenuBarItem formatMenuItem;
        private MenuButtonItem fontMenuButtonItem;
        private MenuButtonItem menuButtonItem2;
        private MenuButtonItem h4MenuButtonItem;
        private MenuButtonItem h5MenuButtonItem;
        private MenuButtonItem h6MenuButtonItem;
        private ButtonItem upButtonItem;
        private ButtonItem downButtonItem;
        private ButtonItem leftButtonItem;
        private ButtonItem rightButtonItem;
        private ButtonItem expandAllButtonItem;
        private ButtonItem collapseAllButtonItem;
        private ToolBar outlineToolBar;
        private Splitter mainSplitter;
        private NavigationPane historyNavigationPane;
        /// <summary>
        /// A ResourceManager looks up strings and objects by name for the current UI culture, so
        /// text read through it can change with the culture setting.
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        private System.Windows.Forms.Panel filterPanel;
        private MenuButtonItem orderMenuButtonItem;
        private NavigationPane attachmentsNavigationPane;
        /// <summary>
        /// The SandDockManager is the SandDock component that manages dockable windows; it is
        /// separate from the SandBarManager, which handles menus and toolbars.
        /// </summary>
        private TD.SandDock.SandDockManager sandDockManager;
        private MenuButtonItem printCurrentViewMenuButtonItem;
        /// <summary>
        /// The attachments grid uses plain GridColumn fields for name, term, type and icon, a
        /// GridIntegerColumn for size and a GridDateTimeColumn for the modified value.
        /// </summary>
        private Divelements.SandGrid.SandGrid attachmentsSandGrid;
        private ButtonItem addTermButtonItem;
        private ButtonItem editTermButtonItem;
        private ButtonItem referencesButtonItem;
        private MenuButtonItem addTermMenuItem;
        private MenuButtonItem sortMenuButtonItem;
        private MenuButtonItem sendTermEmailMenuButtonItem;
        private ContextMenuBarItem attachmentContextMenuBarItem;
        private MenuButtonItem openAttachmentMenuButtonItem;
        private MenuButtonItem openAttachmentWithMenuButtonItem;
        private MenuButtonItem refreshAttachmentsMenuButtonItem;
        private MenuButtonItem filePropertiesMenuButtonItem;
        private Divelements.SandGrid.GridColumn attNameGridColumn;
        private Divelements.SandGrid.GridColumn attTermGridColumn;
        private Divelements.SandGrid.Specialized.GridIntegerColumn attSizeGridIntegerColumn;
        private Divelements.SandGrid.GridColumn attTypeGridColumn;
        private Divelements.SandGrid.Specialized.GridDateTimeColumn attModifiedGridDateTimeColumn;
        private MenuButtonItem attViewMenuButtonItem;
        private MenuButtonItem attGroupMenuButtonItem;
        /// <summary>
        /// The images grid has its own columns, context menu and refresh worker, parallel to the
        /// attachments grid.
        /// </summary>
        private Divelements.SandGrid.SandGrid imagesSandGrid;
        private Divelements.SandGrid.GridColumn imagesFileGridColumn;
        private Divelements.SandGrid.GridColumn imagesArticleGridColumn;
        private Divelements.SandGrid.GridColumn imagesSizeGridColumn;
        private Divelements.SandGrid.Specialized.GridIntegerColumn imagesSizeGridIntegerColumn;
        private MenuButtonItem openImageAsMenuButtonItem;
        private MenuButtonItem imagesViewMenuButtonItem;
        private MenuButtonItem imagesGroupMenuButtonItem;
        private MenuButtonItem imagesRefreshMenuButtonItem;
        private MenuButtonItem imagePropertiesMenuButtonItem;
        private ContextMenuBarItem toolbarContextMenuBarItem;
        private Divelements.SandGrid.SandGrid indexSandGrid;
        private MenuBarItem insertMenuBarItem;
        /// <summary>
        /// The index grid combines a GridAlphabetColumn for terms with a date-time column for
        /// modification dates and a GridMarkColumn declared further down.
        /// </summary>
        private GridAlphabetColumn indexTermGridColumn;
        private Divelements.SandGrid.Specialized.GridDateTimeColumn indexModifyDateTimeColumn;
        private MenuButtonItem indexSortMenuButtonItem;
        private MenuButtonItem indexSortGroupMenuButtonItem;
        private MenuButtonItem indexShowModifyDateMenuButtonItem;
        private MenuBarItem viewMenuBarItem;
        private MenuButtonItem viewIndexMenuButtonItem;
        private MenuButtonItem viewOutlineMenuButtonItem;
        private MenuButtonItem viewHistoryMenuButtonItem;
        private MenuButtonItem viewPicturesMenuButtonItem;
        private MenuButtonItem viewAttachmentsMenuButtonItem;
        private ToolBar formatToolBar;
        private LabelItem labelItem3;
        private ComboBoxItem formatComboBoxItem;
        private ComboBoxItem fontNamesComboBoxItem;
        private ComboBoxItem fontSizesComboBoxItem;
        private ButtonItem normalButtonItem;
        private ButtonItem boldButtonItem;
        private ButtonItem italicButtonItem;
        private ButtonItem underlineButtonItem;
        private ButtonItem buttonItem1;
        private ButtonItem centerButtonItem;
        private ButtonItem buttonItem2;
        private ButtonItem orderedButtonItem;
        private ButtonItem bulletButtonItem;
        private ButtonItem outdentButtonItem;
        private ButtonItem indentButtonItem;
        private ButtonItem fontColorButtonItem;
        private ButtonItem backColorButtonItem;
        private ButtonItem insertImageButtonItem;
        private ButtonItem insertLinkButtonItem;
        private ToolBar insertToolBar;
        private LabelItem labelItem4;
        private ComboBoxItem termLinkComboBox;
        private ButtonItem termLinkButtonItem;
        private ToolBar editToolBar;
        private ButtonItem undoButtonItem;
        private ButtonItem redoButtonItem;
        private ButtonItem cutButtonItem;
        private ButtonItem copyButtonItem;
        private ButtonItem pasteButtonItem;
        private ButtonItem pasteTextButtonItem;
        private DropDownMenuItem viewDropDownMenuItem;
        private MenuButtonItem layoutViewMenuButtonItem;
        private MenuButtonItem htmlCodeMenuButtonItem;
        /// <summary>
        /// A FileSystemWatcher raises its events on a thread-pool thread unless its
        /// SynchronizingObject is set, and it can raise several change events for a single save.
        /// </summary>
        private System.IO.FileSystemWatcher contentFileSystemWatcher;
        private ButtonItem insertAttachmentLinkButtonItem;
        private ButtonItem insertReferenceLinkButtonItem;
        private ButtonItem insertTableButtonItem;
        private MenuButtonItem menuButtonItem11;
        private MenuButtonItem menuButtonItem12;
        private ToolBar tableEditToolBar;
        private ButtonItem tableAddColumnAfterButtonItem;
        private ButtonItem tableAddColumnBeforeButtonItem;
        private ButtonItem tableColumnDeleteButtonItem;
        private ButtonItem tableAddRowBeforeButtonItem;
        private ButtonItem tableAddRowAfterButtonItem;
        private ButtonItem tableDeleteRowButtonItem;
        private ButtonItem tablePropertiesButtonItem;
        private ButtonItem tableMergeDownButtonItem;
        private ButtonItem tableMergeUpButtonItem;
        private ButtonItem tableMergeLeftButtonItem;
        private ButtonItem tableMergeRightButtonItem;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private MenuButtonItem printPageSetupMenuButtonItem;
        private MenuButtonItem printPreviewMenuButtonItem;
        private DropDownMenuItem wikiLangDropDownMenuItem;
        /// <summary>
        /// Each of the four refresh tasks (index, outline, images, attachments) has its own
        /// BackgroundWorker, so they can run at the same time. Work done in DoWork runs off the UI
        /// thread and must not touch controls directly; ProgressChanged and RunWorkerCompleted are
        /// raised on the thread that called RunWorkerAsync when it has a synchronization context.
        /// </summary>
        private System.ComponentModel.BackgroundWorker indexRefreshBackgroundWorker;
        private System.ComponentModel.BackgroundWorker outlineRefreshBackgroundWorker;
        private System.ComponentModel.BackgroundWorker imagesRefreshBackgroundWorker;
        private System.ComponentModel.BackgroundWorker attachmentsRefreshBackgroundWorker;
        private GridMarkColumn indexMarkGridColumn;
        private MenuButtonItem indexShowMarkMenuButtonItem;
        private MenuButtonItem printPreviewCurrentViewMenuButtonItem;
        private MenuButtonItem searchPageMenuButtonItem;
        private MenuButtonItem searchAndReplaceMenuButtonItem;
        /// <summary>
        /// A Windows Forms ToolStrip item, not a SandBar item, so it belongs in a ToolStrip-based
        /// host such as the status strip rather than a SandBar container.
        /// </summary>
        private System.Windows.Forms.ToolStripDropDownButton recentDomainsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private MenuButtonItem menuButtonItem13;
        private MenuButtonItem sortAlphaAscMenuButtonItem;
        private MenuButtonItem sortAlphaDescMenuButtonItem;
        private MenuButtonItem menuButtonItem15;
        private MenuButtonItem sortModifyAscMenuButtonItem;
        private MenuButtonItem sortModifyDescMenuButtonItem;
        /// <summary>
        /// A status label and a progress bar in the ToolStrip family; their Text and Value must be
        /// set on the UI thread.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel updateStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar updateProgressBar;
        private MenuButtonItem referenceLinkMenuButtonItem;
        private MenuButtonItem attachmentLinkMenuButtonItem;
        private MenuButtonItem newReferenceLinkMenuButtonItem;
        private MenuButtonItem newAttachmentLinkMenuButtonItem;
        private MenuBarItem tableMenuBarItem;
        private MenuButtonItem tableDeleteColumnMenuButtonItem;
        private MenuButtonItem tableInsertColLeftMenuButtonItem;
        private MenuButtonItem tableInsertColRightMenuButtonItem;
        private MenuButtonItem tableInsertRowBelowMenuItem;
        private MenuButtonItem tableDeleteRowMenuItem4;
        private MenuButtonItem tableInsertRowAboveMenuButtonItem;
        private MenuButtonItem tablePropsMenuItem;
        private MenuButtonItem cellPropsMenuButtonItem;
        private MenuButtonItem existingReferenceLinkMenuButtonItem;
        private Divelements.SandGrid.GridColumn attIconGridColumn;
        private MenuButtonItem helpContentsMenuButtonItem;
        private MenuButtonItem helpIndexMenuButtonItem;
        private MenuButtonItem helpSearchMenuButtonItem;
        /// <summary>
        /// A HelpProvider attaches help text or a help file topic to individual controls, and shows
        /// it when the user presses F1 on a control.
        /// </summary>
        private HelpProvider helpProvider;
        private MenuButtonItem justifiedMenuButtonItem;
        private ButtonItem buttonItem3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The filter text box, its label and the delete-filter button are laid out by
        /// tableLayoutPanel1 inside filterPanel.
        /// </summary>
        private System.Windows.Forms.TextBox filterTextBox;
        private Label label1;
        private ToolStrip toolStrip1;
        private ToolStripButton deleteFilterToolStripButton;
        /// <summary>
        /// ArrayList is non-generic: it stores its items as object, so every read needs a cast, and
        /// a wrong item type only fails when it is read.
        /// </summary>
        private ArrayList browserHistory;
        /// <summary>
        /// Keeps a reference to a TreeNode from the outline tree; the reference stays valid only
        /// while that node is still in the tree.
        /// </summary>
        private TreeNode outlineTreeSelectedNode;
        /// <summary>
        /// Both lists hold SandBar toolbars, because of the ToolBar alias, and start as null until
        /// they are assigned.
        /// </summary>
        private List<ToolBar> toolbarItems;
        private List<ToolBar> editToolbarItems;
        #endregion
       

        /// <summary>
        /// The controller for the open domain; it is null until a domain is assigned, so any code
        /// that uses it needs a domain loaded first.
        /// </summary>
        private DomainController domainController;
        private string domainFilename;
        /// <summary>
        /// Defaults to false, so a domain is treated as writable unless this flag is set.
        /// </summary>
        private bool domainReadOnly;
        private LuceneSearch searcher;
        private License _license;
        /// <summary>
        /// The form implements IPluginHost, and this list holds the Plugin objects; like the other
        /// reference fields here, it starts as null until it is assigned.
        /// </summary>
        private List<Plugin> Plugins;

        long lastUpdateUITicks;        // Used for event handler to prevent duplicate updates from file gets modified notifications.
        /// <summary>
        /// Starts at zero; being a long, it can count sizes well past the Int32 range without
        /// overflow.
        /// </summary>
        long sizeOfUpdate = 0;

        /// <summary>
        /// Both outline flags start as false, the same as the bool default. One marks that an
        /// outline refresh is in progress and the other asks that refresh to stop; both are reset
        /// by assignment, not by any lock.
        /// </summary>
        bool isOutlineTreeViewRefreshing = false;
        bool cancelOutlineTreeViewRefresh = false;
        /// <summary>
        /// Typed as object, so a reader must check or cast the stored selection before using it; it
        /// starts as null, meaning nothing is selected.
        /// </summary>
        object oSelected = null;
        string selectedPath;
        /// <summary>
        /// Starts as false and tells keyboard-driven changes to the outline selection apart from
        /// other selection changes.
        /// </summary>
        bool keyDownOutlineSelectionChange = false;

        /// <summary>
        /// Holds at most one find-and-replace dialog at a time; it stays null until a dialog is
        /// assigned.
        /// </summary>
        FindAndReplace findAndReplaceDialog;

        #region Disposers
        /// <summary>
        /// Standard dispose pattern: disposing is true when called through Dispose() and false when
        /// called from a finalizer, where other managed objects may already be finalized and must
        /// not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the explicit dispose path; on the finalizer
            // path, only the base class cleanup below runs.
            if (disposing)
            {
                // The container is null when no component was ever added to it, so this check
                // keeps Dispose from throwing on a form that has none.
                if (components != null)
                {
                    // Disposing the container disposes every component that was added to it, such
                    // as non-visual components created with it.
                    components.Dispose();
                }
            }

            // Must run on both paths; the base Form releases the window handle and disposes the
            // controls in its Controls collection, and leaving this call out would leak those
            // resources.
            base.Dispose(disposing);
        }
        #endregion Disposers
    }
}

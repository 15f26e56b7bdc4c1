/*
 * A WinForms UserControl for an article, implementing IZoomable and IEditableView, split across
 * partial class files. This part holds declarations only and has no methods. It publishes events
 * for navigation, article edit, save, cancel, change, add and delete, term hierarchy, links,
 * references, selection, format, properties and dirty state. It also defines two integer limits
 * and a text-format flag set, and declares the state fields and the child controls, menus, dialogs
 * and grids the class works with. Every field starts at its language default: false, zero, null,
 * or a Point of (0,0).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using Lormezo.CommonControls;
using Lormezo.CommonControls.Controls;
using Lormezo.Core;
using Lormezo.References;
using lormeZo.Infrastructure;
using lormeZo.Infrastructure.Interfaces;
using lormeZo.Service.Contracts.Data;
using Point = System.Drawing.Point;

namespace Lormezo.ContentControl
{
  public partial class ArticleView : UserControl, IZoomable, IEditableView
  {
    #region Event Handlers

    /// <summary>
    /// These are field-like events: each stays null until a handler subscribes, so any code raising
    /// one must tolerate having no subscribers.
    /// </summary>
    public event NavigationEventHandler Navigation;
    /// <summary>
    /// The six article notifications share the Lormezo.Core delegate type. The full qualification
    /// binds them to that namespace whatever same-named types the other imports bring in.
    /// </summary>
    public event Lormezo.Core.ArticleEventHandler ArticleEdit;
    public event Lormezo.Core.ArticleEventHandler ArticleEditSave;
    public event Lormezo.Core.ArticleEventHandler ArticleEditCancel;
    public event Lormezo.Core.ArticleEventHandler ArticleChanged;
    public event Lormezo.Core.ArticleEventHandler AddArticle;
    /// <summary>
    /// The term-hierarchy event and the two hyperlink events each use their own delegate type
    /// rather than the article one.
    /// </summary>
    public event TermHierarchyEventHandler TermHierarchyChanged;
    public event HyperlinkEventHandler HoverLink;
    public event HyperlinkEventHandler OpenLink;
    public event Lormezo.Core.ArticleEventHandler ArticleDelete;
    /// <summary>
    /// These four carry only plain EventArgs, so subscribers learn that something changed but get
    /// no detail with the event itself.
    /// </summary>
    public event EventHandler SelectionChanged;
    public event EventHandler FormatChanged;
    public event EventHandler PropertiesChanged;
    public event EventHandler DirtyChanged;
    /// <summary>
    /// This is the only event here using the generic EventHandler form, with ReferenceEventArgs as
    /// its payload.
    /// </summary>
    public event EventHandler<ReferenceEventArgs> OpenReference;

    #endregion // Event Handlers

    #region Constants

    /// <summary>
    /// These are private compile-time constants whose values are fixed at compile time where used,
    /// so changing one only affects code in this class.
    /// </summary>
    const int MaxHistoryItems = 5;
    const int MaxWordsForContextMenu = 3;

    // To later set flags if required.
    const TextFormatFlags Tf = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis |
                               TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding;

    #endregion // Constants

    #region Fields

    /// <summary>
    /// The editing, image-change and dirty flags all start false.
    /// </summary>
    bool isEditing;
    bool imagesChanged;
    /// <summary>
    /// This starts null, so reading a member through it before an editor is assigned throws a
    /// NullReferenceException.
    /// </summary>
    IEditor currentEditor;
    bool isDirty;
    string originalTitle;
    /// <summary>
    /// The article, URI, controller and outline grid references all start null until assigned.
    /// </summary>
    Article currentArticle;
    BrowserProtocol currentProtocol;
    Uri currentUri;
    IProjectController projectController;
    OutlineGrid outlineGrid;
    /// <summary>
    /// Both lists start null rather than empty, so each must be created before an item can be
    /// added.
    /// </summary>
    List<string> referenceIds;
    List<string> referencesToRemoveFrom;
    /// <summary>
    /// This is a non-generic ArrayList, so entries are stored as object and need a cast when read
    /// back.
    /// </summary>
    ArrayList history;
    /// <summary>
    /// This starts at 0, which is a valid index into history only once that list exists and holds
    /// at least one item.
    /// </summary>
    int currentHistoryIndex;
    bool createArticle;
    bool articleChangedRemotely;
    string insertTagString;
    bool isDisposed;
    /// <summary>
    /// Point resolves to System.Drawing.Point through the alias at the top of the file. These three
    /// separate values each start at (0,0).
    /// </summary>
    Point parentsDataGridMouseDown;
    Point childrenDataGridMouseDown;
    Point referencesDataGridMouseDown;
    /// <summary>
    /// The version fields and the two lookup fields start null.
    /// </summary>
    Version currentVersion;
    ArticleVersion currentArticleVersion;
    LookupReference lookupReference;
    LookupArticle lookupArticle;
    /// <summary>
    /// This is the only field with an explicit private modifier. The others default to private
    /// anyway, so access is the same for all of them.
    /// </summary>
    private string titleEnter;

    #endregion // Fields

    #region Designer Fields

    /// <summary>
    /// This container is for components that are not child controls, and it is null until created.
    /// </summary>
    private IContainer components;
    private OpenFileDialog openFileDialog;
    private Panel editAttachmentsPanel;
    private Panel editHomePanel;
    private LabelX label4;
    private Panel editOutlinePanel;
    private Panel editSourcesPanel;
    private OpenFileDialog openImageDialog;
    private TableLayoutPanel propertiesTableLayoutPanel;
    private LabelX createDateLabel;
    private LabelX modifyDateLabel;
    private LabelX label10;
    private LabelX label9;
    private LabelX label8;
    private TextBoxX notesTextBox;
    private LabelX label2;
    private TextBoxX idTextBox;
    private CheckBoxX spellAsTouTypeCheckBox;
    private LabelX label1;
    /// <summary>
    /// This field is public, unlike most of the control fields, so code outside the class can reach
    /// the dialog directly.
    /// </summary>
    public SaveFileDialog saveImageFileDialog;
    private LabelX createUserLabel;
    private LabelX modifyUserLabel;
    private LabelX label5;
    private LabelX label3;
    private TableLayoutPanel tableLayoutPanel1;
    private LabelX label6;
    private LabelX label7;
    private LabelX label11;
    private LabelX label12;
    private LabelX label13;
    private LabelX label14;
    private LabelX label15;
    private CheckBoxX checkBox1;
    private LabelX label16;
    private LabelX label17;
    private ReadOnlyTextBoxX titleTextBox;
    private PanelEx contextPanel;
    private ItemPanel contextItemPanel;
    /// <summary>
    /// The tab control groups the outline, attachments, references, tags, properties and versions
    /// tab items, each paired with a SuperTabControlPanel.
    /// </summary>
    private SuperTabControl editSuperTabControl;
    private SuperTabControlPanel superTabControlPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private Bar bar1;
    private ButtonItem addParentButtonItem;
    private ButtonItem removeParentButtonItem;
    private SuperTabItem outlineTabItem;
    private Bar bar2;
    private LabelItem labelItem4;
    private ButtonItem addChildButtonItem;
    private ButtonItem removeChildButtonItem;
    /// <summary>
    /// The parent, child and reference lists are DataGridViewXEx grids. Files and tags use their
    /// own EditFilesGrid and EditTagsGrid types.
    /// </summary>
    private DataGridViewXEx parentsDataGridView;
    private DataGridViewTextBoxColumn Column1;
    private PanelEx panelEx1;
    private DataGridViewXEx childrenDataGridView;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private ExpandableSplitter editExpandableSplitter;
    private ExpandableSplitter expandableSplitter;
    private SuperTabControlPanel superTabControlPanel2;
    private SuperTabItem attachmentsTabItem;
    private SuperTabControlPanel superTabControlPanel3;
    private Bar bar4;
    private ButtonItem addNewReferenceButtonItem;
    private ButtonItem addReferenceButtonItem;
    private ButtonItem removeReferenceButtonItem;
    private SuperTabItem referencesTabItem;
    private LabelItem labelItem1;
    private SuperTabControlPanel superTabControlPanel4;
    private SuperTabItem tagsSuperTabItem;
    private SuperTabControlPanel superTabControlPanel5;
    private SuperTabItem propertiesSuperTabItem;
    private LabelItem labelItem6;
    private EditFilesGrid editFilesGrid;
    /// <summary>
    /// The color combo's entries are the ComboItem fields declared right after it: two category
    /// items and five generically named ones.
    /// </summary>
    private ComboBoxEx markColorComboBoxEx;
    private ComboItem categoryNoneComboItem;
    private ComboItem categoryRedComboItem;
    private ComboItem comboItem1;
    private ComboItem comboItem2;
    private ComboItem comboItem3;
    private ComboItem comboItem4;
    private ComboItem comboItem5;
    private EditTagsGrid editTagsGrid;
    private DataGridViewXEx referencesDataGridView;
    private DataGridViewLabelXColumn dataGridViewLabelXColumn1;
    /// <summary>
    /// This public field lets outside code read or replace the panel reference directly.
    /// </summary>
    public Panel EditorPanel;
    private ContextMenuStrip titleContextMenuStrip;
    private ToolStripMenuItem cutTitleToolStripMenuItem;
    private ToolStripMenuItem copyTitleToolStripMenuItem;
    private ToolStripMenuItem pasteTitleToolStripMenuItem;
    /// <summary>
    /// The image, link and general context menus and their listed items are internal, so they are
    /// visible to other code in the same assembly but not beyond it.
    /// </summary>
    internal ContextMenuStrip imageContextMenuStrip;
    internal ToolStripMenuItem copyImageToolStripMenuItem;
    internal ToolStripMenuItem cutImageToolStripMenuItem;
    internal ToolStripSeparator imageToolStripSeparator;
    internal ToolStripMenuItem imagePropertiesToolStripMenuItem;
    internal ContextMenuStrip linkContextMenuStrip;
    internal ToolStripMenuItem openLinkToolStripMenuItem;
    internal ToolStripMenuItem deleteLinkToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem editLinkToolStripMenuItem;
    private ToolStripMenuItem addArticleToolStripMenuItem;
    private ToolStripMenuItem linkArticleToolStripMenuItem;
    private ToolStripMenuItem insertTagToolStripMenuItem;
    private ToolStripMenuItem openToolStripMenuItem;
    private ToolStripMenuItem openInNewTabToolStripMenuItem;
    private ToolStripMenuItem backToolStripMenuItem;
    private ToolStripMenuItem forwardToolStripMenuItem;
    private ToolStripMenuItem cutToolStripMenuItem;
    private ToolStripMenuItem copyToolStripMenuItem;
    private ToolStripMenuItem pasteToolStripMenuItem;
    private ToolStripMenuItem pasteAsTextToolStripMenuItem;
    private ToolStripMenuItem fileLinkToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem2;
    private ToolStripMenuItem insertExistingFileLinkToolStripMenuItem;
    private ToolStripMenuItem articleLinkToolStripMenuItem;
    private ToolStripMenuItem referenceLinkToolStripMenuItem;
    private ToolStripMenuItem toolStripMenuItem6;
    private ToolStripMenuItem hyperlinkToolStripMenuItem;
    private ToolStripMenuItem tableToolStripMenuItem;
    private ToolStripMenuItem editToolStripMenuItem;
    private ToolStripMenuItem addRowBelowToolStripMenuItem;
    private ToolStripMenuItem addRowAboveToolStripMenuItem;
    private ToolStripMenuItem deleteRowToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem addColumnAfterToolStripMenuItem;
    private ToolStripMenuItem addColumnBeforeToolStripMenuItem;
    private ToolStripMenuItem deleteColumnToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem deleteTableToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem propertiesToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripMenuItem showGridToolStripMenuItem;
    internal ContextMenuStrip contextMenuStrip;
    private ToolStripSeparator toolStripSeparatorBeforeNavigate;
    private ToolStripSeparator toolStripSeparatorBeforeEdit;
    private ToolStripSeparator toolStripSeparatorBeforeLinks;
    private ToolStripSeparator toolStripSeparatorBeforeTable;
    private ToolStripSeparator toolStripSeparatorAfterTable;
    private ToolStripMenuItem linkFolderToolStripMenuItem;
    /// <summary>
    /// The file context menu offers open, open-with, save-as and properties items, separated by a
    /// ToolStripSeparator.
    /// </summary>
    private ContextMenuStrip fileContextMenuStrip;
    private ToolStripMenuItem openFileToolStripMenuItem;
    private ToolStripMenuItem openFileWithToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripMenuItem saveFileAsToolStripMenuItem;
    private ToolStripMenuItem filePropertiesToolStripMenuItem;
    private ToolStripMenuItem saveImageAsToolStripMenuItem;
    /// <summary>
    /// Four WarningBox fields are declared in this class: article changed, version, draft and
    /// connection.
    /// </summary>
    private WarningBox articleChangedWarningBox;
    private SuperTabControlPanel superTabControlPanel6;
    private SuperTabItem versionsTabItem;
    /// <summary>
    /// This is the only SuperGridControl here. The other grids in this class are DataGridView
    /// based.
    /// </summary>
    private SuperGridControl versionsGridControl;
    /// <summary>
    /// The versions menu covers viewing, restoring, deleting single or all versions, deleting all
    /// minor ones, and unpublishing.
    /// </summary>
    private ContextMenuStrip versionsContextMenuStrip;
    private ToolStripMenuItem viewVersionToolStripMenuItem;
    private ToolStripMenuItem restoreVersionToolStripMenuItem;
    private ToolStripMenuItem deleteVersionToolStripMenuItem;
    private WarningBox articleVersionWarningBox;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripMenuItem deleteAllVersionsToolStripMenuItem;
    private WarningBox articleDraftWarningBox;
    private ToolStripMenuItem deleteAllMinorToolStripMenuItem;
    private ToolStripSeparator publishToolStripSeparator;
    private ToolStripMenuItem unpublishToolStripMenuItem;
    private TableLayoutPanel tableLayoutPanel3;
    private TextBoxX versionNotesTextBox;
    private CheckBoxX hyphenationCheckBox;
    /// <summary>
    /// This bar's view and restore buttons sit alongside the matching versions menu items.
    /// </summary>
    private Bar bar3;
    private ButtonItem viewVersionButtonItem;
    private ButtonItem restoreVersionButtonItem;
    private LabelItem labelItem2;
    private Bar bar5;
    private LabelItem labelItem3;
    private WarningBox connectionWarningBox;

    #endregion // Designer Fields
  }
}

/*
 * A modal dialog for choosing one or more articles from three tabs (a recent list, an index grid
 * and an outline grid), with an optional choice of a target inside the chosen article. When the
 * dialog is shown, it picks its opening tab, refreshes that tab and loads the targets. Each tab's
 * selection then enables the OK button and reloads the targets combo box. The selection is always
 * read from whichever tab is active. On closing, the active tab index is saved to Settings and
 * every selected article id is added to the user's recently looked-up list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using lormeZo.Infrastructure;
using log4net;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core.Serialization;
using Lormezo.Core;
using Lormezo.CommonControls.Controls;
using lormeZo.Service.Contracts;
using DevComponents.DotNetBar.Controls;
using Lormezo.CommonControls.resources;

namespace Lormezo.CommonControls
{
	public class LookupArticle : Office2007Form
	{
	    private static readonly ILog log = LogManager.GetLogger(typeof(LookupArticle));

	    /// <summary>
	    /// Supplies article lookup, content and user project settings; the grids get the same
	    /// instance, and it is set to null once the form is disposed.
	    /// </summary>
	    protected IProjectController projectController;

	    /// <summary>
	    /// Gates RefreshRecent so the recent panel is rebuilt only once per showing; Shown sets it
	    /// back to true, so returning to the Recent tab keeps the existing buttons and their
	    /// checked state.
	    /// </summary>
	    private bool firstTimeRecentRefresh = true;

		#region Constructors

		/// <summary>
		/// The grids receive the controller here, before Shown first refreshes them.
		/// </summary>
		public LookupArticle(IProjectController projectController)
		{
			InitializeComponent();

			this.projectController = projectController;
		    indexGrid.ProjectController = projectController;
			outlineGrid.ProjectController = projectController;

			indexGrid.ViewMode = IndexViewMode.Table;

		    Disposed += LookupArticle_Disposed;
		}

        /// <summary>
        /// Empties the recent panel and drops the controller reference, then detaches itself so it
        /// cannot run again.
        /// </summary>
        void LookupArticle_Disposed(object sender, EventArgs e)
        {
            recentItemPanel.Items.Clear();
            projectController = null;
            Disposed -= LookupArticle_Disposed;
        }

        #endregion

        #region Publi Methods

        /// <summary>
        /// Rebuilds the recent panel as two sections sharing one option group. For example, stored
        /// ids ["a","b"] with SelectedArticleTitle resolving to "c" give buttons c (checked), a, b,
        /// followed by the viewed articles.
        /// </summary>
        private void RefreshRecent()
        {
            if (firstTimeRecentRefresh)
            { 
                // Items.Clear also removes the two designer label items, which is why each section
                // re-adds its label below.
                recentItemPanel.Items.Clear();
                string selectedTermId = null;
                if (!string.IsNullOrEmpty(SelectedArticleTitle))
                    selectedTermId = projectController.GetArticleIdByName(SelectedArticleTitle);

                var recentTermIds = projectController.UserProjectSettings.RecentlyLookedUpArticleIds;
                // The looked-up section, label included, appears only when there is a preselected
                // id or at least one stored id.
                if (selectedTermId != null ||
                   (recentTermIds != null && recentTermIds.Count > 0))
                {
                    if (recentTermIds == null)
                        recentTermIds = new List<string>();

                    // The Contains check keeps the preselected article from appearing twice; when
                    // it is already stored it stays at its stored position instead of moving to
                    // the front.
                    if (selectedTermId != null && !recentTermIds.Contains(selectedTermId))
                    {
                        recentTermIds.Insert(0, selectedTermId);
                    }

                    recentItemPanel.Items.Add(recentlyLookedUpLabelItem);

                    foreach (var recentTermId in recentTermIds)
                    {
                        // Ids that no longer resolve to an article are skipped without a button.
                        var recentTerm = projectController.GetArticleEntryById(recentTermId);

                        if (recentTerm != null)
                        {
                            var buttonItem = CreateRecentButtonItem(recentTerm.Id, recentTerm.Title);
                            // The preselected article opens already checked, with OK enabled.
                            if (recentTerm.Id == selectedTermId)
                            {
                                buttonItem.Checked = true;
                                okButton.Enabled = true;

                                LoadArticleTargets();
                            }
                            recentItemPanel.Items.Add(buttonItem);
                        }
                    }
                }

                // This section is added whenever the list is non-null, even if none of its entries
                // are articles, and an article may also appear in the section above.
                var recentlyViewed = projectController.UserProjectSettings.RecentlyViewed;
                if (recentlyViewed != null)
                {
                    recentItemPanel.Items.Add(recentlyViewedLabelItem);

                    foreach (var recentItem in recentlyViewed)
                    {
                        if (recentItem.Type == EntityType.Article)
                        {
                            var buttonItem = CreateRecentButtonItem(recentItem.Id, recentItem.Text);
                            recentItemPanel.Items.Add(buttonItem);
                        }
                    }                   
                }

                // The flag is cleared only after a full rebuild; later tab switches skip the whole
                // method.
                firstTimeRecentRefresh = false;
                recentItemPanel.Refresh();
            }
        }

        /// <summary>
        /// The Tag holds the article id that SelectedRecentArticleId reads back, and the shared
        /// OptionGroup keeps at most one recent button checked across both sections.
        /// </summary>
        private ButtonItem CreateRecentButtonItem(string id, string title)
        {
            var buttonItem = new ButtonItem();
            buttonItem.Text = title;
            buttonItem.Tag = id;
            buttonItem.AutoCheckOnClick = true;
            buttonItem.OptionGroup = "Recent";
            // Any check change re-derives OK from the currently checked button and reloads the
            // targets.
            buttonItem.CheckedChanged += (s, e) =>
            {
                okButton.Enabled = SelectedRecentArticleId != null;
                LoadArticleTargets();
            };
            // A double click goes through CloseDialog, which on this tab closes only when OK is
            // enabled.
            buttonItem.DoubleClick += (s, e) => CloseDialog();

            return buttonItem;
        }

        /// <summary>
        /// Returns the selection of the active tab, or null when that tab has nothing selected; the
        /// Recent tab yields a one-element list.
        /// </summary>
        public List<ArticleEntry> SelectedTermArticles
        {
            get
            {
                if (superTabControl.SelectedTab == indexSuperTabItem)
                {
                    if (indexGrid.HasSelectedItems)
                        return indexGrid.SelectedTermEntries;
                }
                else if (superTabControl.SelectedTab == outlineSuperTabItem)
                {
                    if (outlineGrid.HasSelectedItems)
                        return outlineGrid.SelectedTermEntries.ToList();
                }
                else if (superTabControl.SelectedTab == recentSuperTabItem)
                {
                    if (SelectedRecentArticleId != null)
                        return 
                            new List<ArticleEntry> { 
                                projectController.GetArticleEntryById(SelectedRecentArticleId) };
                }

                return null;
            }
        }

        /// <summary>
        /// With several rows selected, both grids return the first entry of their selection.
        /// </summary>
        public ArticleEntry SelectedTermArticle
        {
            get
            {
                if (superTabControl.SelectedTab == indexSuperTabItem)
                {                
                    if (indexGrid.HasSelectedItems)
                    {
                        if (indexGrid.HasSingleSelectedItem)
                            return indexGrid.SelectedTermEntry;
                        else
                            return indexGrid.SelectedTermEntries[0];
                    }
                }
                else if (superTabControl.SelectedTab == outlineSuperTabItem)
                {
                    if (outlineGrid.HasSelectedItems)
                    {
                        if (outlineGrid.HasSingleSelectedItem)
                            return outlineGrid.SelectedTermEntry;
                        else
                            return outlineGrid.SelectedTermEntries.FirstOrDefault();
                    }
                }
                else if (superTabControl.SelectedTab == recentSuperTabItem)
                {
                    if (SelectedRecentArticleId != null)
                        return projectController.GetArticleEntryById(SelectedRecentArticleId);
                }

               return null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// When non-empty before showing, the dialog opens on the Recent tab with this article's
        /// button checked.
        /// </summary>
        public string SelectedArticleTitle{get;set;}

        /// <summary>
        /// The note label's visibility doubles as the stored flag; only the index grid's
        /// MultiSelect follows it.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get { return multiSelectNoteLabel.Visible; }
            set
            {
                multiSelectNoteLabel.Visible = value;
                indexGrid.MultiSelect = value;
            }
        }

        /// <summary>
        /// When hidden, LoadArticleTargets returns at once, so the targets combo box is never
        /// filled.
        /// </summary>
        public bool ShowTargetSelection
        {
            get { return targetTableLayoutPanel.Visible; }
            set { targetTableLayoutPanel.Visible = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The tab change event is detached while the tab is set in code, so RefreshSelectedTab
        /// runs once, explicitly, and not also through the event.
        /// </summary>
        private void LookupArticle_Shown(object sender, EventArgs e)
        {
            firstTimeRecentRefresh = true;
            superTabControl.SelectedTabChanged -= superTabControl_SelectedTabChanged;
            if (!string.IsNullOrEmpty(SelectedArticleTitle))
            {
                superTabControl.SelectedTab = recentSuperTabItem;
            }
            else
            {
                // The index follows the designer's tab order: 0 recent, 1 index, 2 outline.
                superTabControl.SelectedTab =
                    superTabControl.Tabs[Settings.Default.LookupArticleTabIndex] as SuperTabItem;
            }

            superTabControl.SelectedTabChanged += superTabControl_SelectedTabChanged;
            RefreshSelectedTab();
            LoadArticleTargets();
            indexGrid.ClearFilter();
            superTabControl.Focus();
            if (superTabControl.SelectedTab == indexSuperTabItem)
                indexGrid.FocusFilter();

            // Paired with UnsubscribeControllerEvents in FormClosing.
            outlineGrid.SubscribeControllerEvents();
        }

        /// <summary>
        /// Runs on every close, whatever the DialogResult, so the selection at close time is
        /// recorded as looked up.
        /// </summary>
        private void LookupTerm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // IndexOf uses the same tab order that Shown indexes into when it restores the tab.
            Settings.Default.LookupArticleTabIndex = superTabControl.Tabs.IndexOf(superTabControl.SelectedTab);

            if (SelectedTermArticles != null)
            {
                foreach (var term in SelectedTermArticles)
                    projectController.UserProjectSettings.AddRecentlyLookedUp(term.Id);
            }

            outlineGrid.UnsubscribeControllerEvents();
        }

        private void indexGrid_SelectionChanged(object sender, ArticleEventArgs args)
        {
            okButton.Enabled = indexGrid.HasSelectedItems;
            LoadArticleTargets(); 
        }

        private void outlineGrid_SelectionChanged(object sender, ArticleEventArgs args)
        {
            okButton.Enabled = outlineGrid.HasSelectedItems;
            LoadArticleTargets();
        }

        private void superTabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            this.EnsureUiThread(() => RefreshSelectedTab(), null);
        }

        /// <summary>
        /// Each tab keeps its own selection, so OK is recomputed for the tab now showing. On
        /// Recent, RefreshRecent may enable it again when it checks the preselected article.
        /// </summary>
        private void RefreshSelectedTab()
        {
            if (superTabControl.SelectedTab == indexSuperTabItem)
            {
                indexGrid.FocusFilter();
                indexGrid.Refresh();
                indexGrid.ViewMode = IndexViewMode.Table; 
                okButton.Enabled = indexGrid.HasSelectedItems;
            }
            else if (superTabControl.SelectedTab == outlineSuperTabItem)
            {
                okButton.Enabled = outlineGrid.HasSelectedItems;
                outlineGrid.Refresh();
            }
            else if (superTabControl.SelectedTab == recentSuperTabItem)
            {
                okButton.Enabled = SelectedRecentArticleId != null;
                RefreshRecent();
            }
        }

        /// <summary>
        /// Returns the Tag of the first checked button, skipping the label items by the type test;
        /// null when nothing is checked.
        /// </summary>
        private string SelectedRecentArticleId
        {
            get
            {
                foreach (var item in recentItemPanel.Items)
                {
                    if (item is ButtonItem)
                    {
                        var buttonItem = item as ButtonItem;
                        if (buttonItem.Checked == true)
                            return buttonItem.Tag.ToString();
                    }
                }
                return null;
            }
        }

        private void indexGrid_DoubleClickOrEnter(object sender, EventArgs e)
        {
            CloseDialog();
        }

        /// <summary>
        /// Reached by double click or Enter in either grid and by double-clicking a recent button.
        /// DialogResult must be set before Close so the caller sees OK.
        /// </summary>
        private void CloseDialog()
        {
            if (CanCloseDialog)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// On the grids, closing by double click or Enter needs exactly one selected row, even in
        /// multi-select mode; a multiple selection closes only through the OK button, whose
        /// DialogResult is OK.
        /// </summary>
        private bool CanCloseDialog
        {
            get
            {
                if (superTabControl.SelectedTab == indexSuperTabItem)
                    return indexGrid.HasSingleSelectedItem;
                else if (superTabControl.SelectedTab == outlineSuperTabItem)
                    return outlineGrid.HasSingleSelectedItem;
                else
                    return okButton.Enabled;                
            }
        }

        /// <summary>
        /// Load the available targets of the selected article into the targets combobox
        /// </summary>
        private void LoadArticleTargets()
        {
            // Both the combo box and the refresh button keep their previous state while target
            // selection is hidden.
            if (!ShowTargetSelection)
                return;

            targetsComboBox.Text = "";
            targetsComboBox.Items.Clear();

            ArticleEntry termEntry = SelectedTermArticle;
            if (termEntry != null)
            {
                Article term = projectController.GetTermArticleById(termEntry.Id);

                if (term != null)
                {
                    //if we have targets, show them in the combobox - otherwise show button that updates targets
                    if (term.HasCheckedTargets)
                    {
                        foreach (var target in term.Targets)
                            targetsComboBox.Items.Add(target);
                    }
                    // The refresh button is offered only while the article's targets are
                    // unchecked; it reads the targets straight from the article content.
                    refreshTargetsButton.Visible = !term.HasCheckedTargets;
                }

            }
            UpdateTargetsComboBox();
        }

        /// <summary>
        /// Enabled is computed before the placeholder entry is inserted, so a list holding only
        /// that entry never exists. For example, targets A and B become None, A, B with None
        /// selected; no targets leave the box disabled and showing its watermark.
        /// </summary>
        private void UpdateTargetsComboBox()
        {
            targetsComboBox.Enabled = (targetsComboBox.Items.Count > 0);

            if (targetsComboBox.Items.Count > 0)
            {
                targetsComboBox.Items.Insert(0, CommonControlsStrings.TargetNone);
                targetsComboBox.SelectedIndex = 0;
            }
            else
                targetsComboBox.Text = targetsComboBox.WatermarkText;
        }

        public string TargetName
        {
            get
            {
                // Index 0 is the inserted none entry and -1 means no selection, so both give null.
                if (targetsComboBox.SelectedIndex > 0)
                    return ((Control)targetsComboBox).Text;
                else
                    return null;
            }
        }

        private void LookupArticle_Load(object sender, EventArgs e)
        {
        }

        private void refreshTargetsButton_Click(object sender, EventArgs e)
        {
            LoadTargetsFromContent();
        }

        /// <summary>
        /// Reads the targets from the article content instead of the stored list. Content is loaded
        /// only for RichText articles; for any other format no targets are found.
        /// </summary>
        private void LoadTargetsFromContent()
        {
            targetsComboBox.Text = "";
            targetsComboBox.Items.Clear();

            ArticleEntry termEntry = SelectedTermArticle;
            if (termEntry != null)
            {
                Article term = projectController.GetTermArticleById(termEntry.Id);

                if (term != null)
                {
                    try
                    {
                        var textControl = new TXTextControl.ServerTextControl();
                        textControl.Create();
                        var content = projectController.GetArticleContent(
                                term.Id, term.Format);
                        if (term.Format == ArticleFormat.RichText)
                            textControl.Load(content, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
                        
                        if (textControl.DocumentTargets != null)
                        {
                            foreach (TXTextControl.DocumentTarget target in textControl.DocumentTargets)
                            {
                                targetsComboBox.Items.Add(target.TargetName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error("Exception in refreshTargetsButton_Click:", ex);
                    }

                }
            }
            UpdateTargetsComboBox();
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private ButtonX okButton;
        private ButtonX cancelButton;
        private FlowLayoutPanel flowLayoutPanel2;
        private LabelX multiSelectNoteLabel;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem expandAllToolStripMenuItem;
        private ToolStripMenuItem collapseAllToolStripMenuItem;
        private SuperTabControl superTabControl;
        private SuperTabControlPanel superTabControlPanel1;
        private SuperTabItem indexSuperTabItem;
        private SuperTabControlPanel superTabControlPanel2;
        private SuperTabItem outlineSuperTabItem;
        private IndexGrid indexGrid;
        private OutlineGrid outlineGrid;
        private SuperTabControlPanel superTabControlPanel3;
        private SuperTabItem recentSuperTabItem;
        private ItemPanel recentItemPanel;
        private LabelItem recentlyLookedUpLabelItem;
        private LabelItem recentlyViewedLabelItem;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel targetTableLayoutPanel;
        private ComboBoxEx targetsComboBox;
        private LabelX labelX1;
        private ButtonX refreshTargetsButton;

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also wires the event handlers. SelectedTabChanged is subscribed here, which is why Shown
        /// detaches it around its own tab change, and both grids share one double-click-or-Enter
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(LookupArticle));
            okButton = new ButtonX();
            cancelButton = new ButtonX();
            contextMenuStrip1 = new ContextMenuStrip(components);
            expandAllToolStripMenuItem = new ToolStripMenuItem();
            collapseAllToolStripMenuItem = new ToolStripMenuItem();
            flowLayoutPanel2 = new FlowLayoutPanel();
            multiSelectNoteLabel = new LabelX();
            superTabControl = new SuperTabControl();
            superTabControlPanel3 = new SuperTabControlPanel();
            recentItemPanel = new ItemPanel();
            recentlyLookedUpLabelItem = new LabelItem();
            recentlyViewedLabelItem = new LabelItem();
            recentSuperTabItem = new SuperTabItem();
            superTabControlPanel1 = new SuperTabControlPanel();
            indexGrid = new IndexGrid();
            indexSuperTabItem = new SuperTabItem();
            superTabControlPanel2 = new SuperTabControlPanel();
            outlineGrid = new OutlineGrid();
            outlineSuperTabItem = new SuperTabItem();
            tableLayoutPanel1 = new TableLayoutPanel();
            targetTableLayoutPanel = new TableLayoutPanel();
            targetsComboBox = new ComboBoxEx();
            labelX1 = new LabelX();
            refreshTargetsButton = new ButtonX();
            contextMenuStrip1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)superTabControl).BeginInit();
            superTabControl.SuspendLayout();
            superTabControlPanel3.SuspendLayout();
            superTabControlPanel1.SuspendLayout();
            superTabControlPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            targetTableLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // okButton
            // 
            okButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(okButton, "okButton");
            okButton.ColorTable = eButtonColor.Office2007WithBackground;
            okButton.DialogResult = DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.ColorTable = eButtonColor.Office2007WithBackground;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                expandAllToolStripMenuItem,
                collapseAllToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            // 
            // expandAllToolStripMenuItem
            // 
            expandAllToolStripMenuItem.Image = Properties.Resources.down_plus;
            expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            resources.ApplyResources(expandAllToolStripMenuItem, "expandAllToolStripMenuItem");
            // 
            // collapseAllToolStripMenuItem
            // 
            collapseAllToolStripMenuItem.Image = Properties.Resources.down_minus;
            collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            resources.ApplyResources(collapseAllToolStripMenuItem, "collapseAllToolStripMenuItem");
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
            flowLayoutPanel2.Controls.Add(cancelButton);
            flowLayoutPanel2.Controls.Add(okButton);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // multiSelectNoteLabel
            // 
            multiSelectNoteLabel.BackgroundStyle.CornerType = eCornerType.Square;
            resources.ApplyResources(multiSelectNoteLabel, "multiSelectNoteLabel");
            multiSelectNoteLabel.Name = "multiSelectNoteLabel";
            // 
            // superTabControl
            // 
            resources.ApplyResources(superTabControl, "superTabControl");
            superTabControl.BackColor = Color.White;
            superTabControl.CloseButtonOnTabsAlwaysDisplayed = false;
            superTabControl.ControlBox.CloseBox.Name = "";
            superTabControl.ControlBox.MenuBox.Name = "";
            superTabControl.ControlBox.Name = "";
            superTabControl.ControlBox.SubItems.AddRange(new BaseItem[] {
                superTabControl.ControlBox.MenuBox,
                superTabControl.ControlBox.CloseBox});
            superTabControl.ControlBox.Visible = false;
            superTabControl.Controls.Add(superTabControlPanel3);
            superTabControl.Controls.Add(superTabControlPanel1);
            superTabControl.Controls.Add(superTabControlPanel2);
            superTabControl.ForeColor = Color.Black;
            superTabControl.Name = "superTabControl";
            superTabControl.ReorderTabsEnabled = false;
            superTabControl.SelectedTabIndex = 0;
            superTabControl.Tabs.AddRange(new BaseItem[] {
                recentSuperTabItem,
                indexSuperTabItem,
                outlineSuperTabItem});
            superTabControl.SelectedTabChanged += superTabControl_SelectedTabChanged;
            // 
            // superTabControlPanel3
            // 
            superTabControlPanel3.Controls.Add(recentItemPanel);
            resources.ApplyResources(superTabControlPanel3, "superTabControlPanel3");
            superTabControlPanel3.Name = "superTabControlPanel3";
            superTabControlPanel3.TabItem = recentSuperTabItem;
            // 
            // recentItemPanel
            // 
            resources.ApplyResources(recentItemPanel, "recentItemPanel");
            recentItemPanel.BackgroundStyle.Class = "ItemPanel";
            recentItemPanel.BackgroundStyle.CornerType = eCornerType.Square;
            recentItemPanel.ContainerControlProcessDialogKey = true;
            recentItemPanel.Items.AddRange(new BaseItem[] {
                recentlyLookedUpLabelItem,
                recentlyViewedLabelItem});
            recentItemPanel.LayoutOrientation = eOrientation.Vertical;
            recentItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            recentItemPanel.Name = "recentItemPanel";
            recentItemPanel.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // recentlyLookedUpLabelItem
            // 
            recentlyLookedUpLabelItem.BackColor = Color.Gainsboro;
            recentlyLookedUpLabelItem.BorderType = eBorderType.SingleLine;
            recentlyLookedUpLabelItem.Name = "recentlyLookedUpLabelItem";
            recentlyLookedUpLabelItem.PaddingBottom = 5;
            recentlyLookedUpLabelItem.PaddingLeft = 3;
            recentlyLookedUpLabelItem.PaddingTop = 5;
            resources.ApplyResources(recentlyLookedUpLabelItem, "recentlyLookedUpLabelItem");
            // 
            // recentlyViewedLabelItem
            // 
            recentlyViewedLabelItem.BackColor = Color.Gainsboro;
            recentlyViewedLabelItem.BorderType = eBorderType.SingleLine;
            recentlyViewedLabelItem.Name = "recentlyViewedLabelItem";
            recentlyViewedLabelItem.PaddingBottom = 5;
            recentlyViewedLabelItem.PaddingLeft = 3;
            recentlyViewedLabelItem.PaddingTop = 5;
            resources.ApplyResources(recentlyViewedLabelItem, "recentlyViewedLabelItem");
            // 
            // recentSuperTabItem
            // 
            recentSuperTabItem.AttachedControl = superTabControlPanel3;
            recentSuperTabItem.GlobalItem = false;
            recentSuperTabItem.Image = Properties.Resources.history2;
            recentSuperTabItem.Name = "recentSuperTabItem";
            resources.ApplyResources(recentSuperTabItem, "recentSuperTabItem");
            // 
            // superTabControlPanel1
            // 
            superTabControlPanel1.Controls.Add(indexGrid);
            superTabControlPanel1.Controls.Add(multiSelectNoteLabel);
            resources.ApplyResources(superTabControlPanel1, "superTabControlPanel1");
            superTabControlPanel1.Name = "superTabControlPanel1";
            superTabControlPanel1.TabItem = indexSuperTabItem;
            // 
            // indexGrid
            // 
            resources.ApplyResources(indexGrid, "indexGrid");
            indexGrid.IsReadOnly = true;
            indexGrid.MultiSelect = true;
            indexGrid.Name = "indexGrid";
            indexGrid.ShowContextMenu = false;
            indexGrid.ViewMode = IndexViewMode.Table;
            indexGrid.SelectionChanged += new ArticleEventHandler(indexGrid_SelectionChanged);
            indexGrid.DoubleClickOrEnter += indexGrid_DoubleClickOrEnter;
            // 
            // indexSuperTabItem
            // 
            indexSuperTabItem.AttachedControl = superTabControlPanel1;
            indexSuperTabItem.GlobalItem = false;
            indexSuperTabItem.Image = Properties.Resources.index;
            indexSuperTabItem.Name = "indexSuperTabItem";
            resources.ApplyResources(indexSuperTabItem, "indexSuperTabItem");
            // 
            // superTabControlPanel2
            // 
            superTabControlPanel2.Controls.Add(outlineGrid);
            resources.ApplyResources(superTabControlPanel2, "superTabControlPanel2");
            superTabControlPanel2.Name = "superTabControlPanel2";
            superTabControlPanel2.TabItem = outlineSuperTabItem;
            // 
            // outlineGrid
            // 
            resources.ApplyResources(outlineGrid, "outlineGrid");
            outlineGrid.IsReadOnly = true;
            outlineGrid.MultiSelect = true;
            outlineGrid.Name = "outlineGrid";
            outlineGrid.PathSeparator = ";";
            outlineGrid.SelectionChanged += new ArticleEventHandler(outlineGrid_SelectionChanged);
            outlineGrid.DoubleClickOrEnter += indexGrid_DoubleClickOrEnter;
            // 
            // outlineSuperTabItem
            // 
            outlineSuperTabItem.AttachedControl = superTabControlPanel2;
            outlineSuperTabItem.GlobalItem = false;
            outlineSuperTabItem.Image = Properties.Resources.branch;
            outlineSuperTabItem.Name = "outlineSuperTabItem";
            resources.ApplyResources(outlineSuperTabItem, "outlineSuperTabItem");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(targetTableLayoutPanel, 0, 1);
            tableLayoutPanel1.Controls.Add(superTabControl, 0, 0);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel2, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // targetTableLayoutPanel
            // 
            resources.ApplyResources(targetTableLayoutPanel, "targetTableLayoutPanel");
            targetTableLayoutPanel.Controls.Add(targetsComboBox, 1, 0);
            targetTableLayoutPanel.Controls.Add(labelX1, 0, 0);
            targetTableLayoutPanel.Controls.Add(refreshTargetsButton, 2, 0);
            targetTableLayoutPanel.Name = "targetTableLayoutPanel";
            // 
            // targetsComboBox
            // 
            targetsComboBox.DisplayMember = "Text";
            targetsComboBox.DrawMode = DrawMode.OwnerDrawFixed;
            targetsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            targetsComboBox.FormattingEnabled = true;
            resources.ApplyResources(targetsComboBox, "targetsComboBox");
            targetsComboBox.Name = "targetsComboBox";
            targetsComboBox.Style = eDotNetBarStyle.StyleManagerControlled;
            // 
            // labelX1
            // 
            resources.ApplyResources(labelX1, "labelX1");
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Name = "labelX1";
            // 
            // refreshTargetsButton
            // 
            refreshTargetsButton.AccessibleRole = AccessibleRole.PushButton;
            refreshTargetsButton.ColorTable = eButtonColor.OrangeWithBackground;
            refreshTargetsButton.Image = Properties.Resources.refresh;
            resources.ApplyResources(refreshTargetsButton, "refreshTargetsButton");
            refreshTargetsButton.Name = "refreshTargetsButton";
            refreshTargetsButton.Style = eDotNetBarStyle.StyleManagerControlled;
            refreshTargetsButton.Click += refreshTargetsButton_Click;
            // 
            // LookupArticle
            // 
            resources.ApplyResources(this, "$this");
            CancelButton = cancelButton;
            Controls.Add(tableLayoutPanel1);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LookupArticle";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += LookupTerm_FormClosing;
            Load += LookupArticle_Load;
            Shown += LookupArticle_Shown;
            contextMenuStrip1.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)superTabControl).EndInit();
            superTabControl.ResumeLayout(false);
            superTabControlPanel3.ResumeLayout(false);
            superTabControlPanel1.ResumeLayout(false);
            superTabControlPanel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            targetTableLayoutPanel.ResumeLayout(false);
            targetTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

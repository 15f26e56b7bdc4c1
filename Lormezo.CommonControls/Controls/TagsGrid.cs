using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SortOrder = System.Windows.Forms.SortOrder;
using DevComponents.DotNetBar;
using Lormezo.Core;
using lormeZo.Infrastructure;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.CommonControls.Controls
{
    public partial class TagsGrid : DataGridViewXBaseGrid
    {
        #region Ctor

        public TagsGrid()
        {
            InitializeComponent();
            // Virtual mode keeps the rows out of the grid. Every cell value comes from
            // CellValueNeeded through the tags list.
            tagsDataGridViewX.VirtualMode = true;
            tagsDataGridViewX.CellValueNeeded += tagsDataGridViewX_CellValueNeeded;
            Grid = tagsDataGridViewX;
            FilterTextBox = filterTextBox;
            // The grid starts sorted by the tag column, and the header glyph is set to match.
            sortColumnIndex = 0;
            tagsDataGridViewX.Columns[sortColumnIndex].HeaderCell.SortGlyphDirection = sortOrder;
        }

        #endregion Ctor

        #region Private Fields

        /// <summary>
        /// The logger class
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(TagsGrid));

        /// <summary>
        /// The min tag count
        /// </summary>
        private const int minTagCount = 1;

        /// <summary>
        /// The max tag count
        /// </summary>
        private const int maxTagCount = 20;

        /// <summary>
        /// The min font size
        /// </summary>
        private const float minFontSize = 9;

        /// <summary>
        /// The max font size
        /// </summary>
        private const float maxFontSize = 20;

        /// <summary>
        /// Occurs when [selection changed].
        /// </summary>
        public event TagEventHandler SelectionChanged;

        /// <summary>
        /// Indicates whether the tag grid must be refreshed
        /// </summary>
        private bool tagsGridNeedsRefresh = false;

        /// <summary>
        /// Indicates whether the tag cloud must be refreshed.
        /// </summary>
        private bool tagsCloudNeedsRefresh = false;

        /// <summary>
        /// The tags shown in the grid.
        /// </summary>
        private List<Tag> tags;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the project controller.
        /// </summary>
        /// <value>The project controller.</value>
        [Browsable(false)]
        [ReadOnly(true)]
        public IProjectController ProjectController
        {
            get { return projectController; }
            set
            {
                if (projectController != value)
                {
                    // Handlers are attached to each new controller and removed from the old one.
                    if (projectController != null)
                    {
                        projectController.TagsChanged -= domainController_TagsChanged;
                        projectController.OnConnectionLost -= projectController_OnConnectionLost;
                    }
                    projectController = value;

                    if (projectController != null)
                    {
                        projectController.TagsChanged += domainController_TagsChanged;
                        projectController.OnConnectionLost += projectController_OnConnectionLost;
                    }
                    else
                    {
                        // Clearing the controller also clears both views and re-enables them.
                        Reset();
                    }

                    // Regenerating tags is offered only for file-based projects. For any other
                    // controller the context menu is removed.
                    if (projectController != null && projectController is FileProjectController)
                    {
                        tagsDataGridViewX.ContextMenuStrip = contextMenuStrip;
                    }
                    else
                    {
                        tagsDataGridViewX.ContextMenuStrip = null;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnConnectionLost event of the projectController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void projectController_OnConnectionLost(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                tagsDataGridViewX.Enabled = cloudItemContainer.Enabled = false;
                // Setting the flag after a lost connection keeps the plain Refresh() from
                // reloading. Only a forced refresh or Reset clears it again.
                firstTimeRefreshDone = true;
            });
        }

        /// <summary>
        /// Handles the OnTagsChanged event of the domainController control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void domainController_TagsChanged(object sender, EventArgs e)
        {
            // Change notifications are ignored until the first refresh has run. The first refresh
            // loads the current tags anyway.
            if (!firstTimeRefreshDone)
            {
                return;
            }

            Refresh(true);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the size of the font.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <returns></returns>
        private float GetFontSize(Tag tag)
        {
            // Count is log-scaled between minTagCount and maxTagCount, so a count of 1 gives ratio
            // 0 and 20 gives ratio 1. For example, a count of 4 gives ln4/ln20 ≈ 0.46, which is
            // about 5 points above 9, so 14. Counts above 20 give a ratio over 1 and a font above
            // maxFontSize, since nothing clamps it.
            var ratio = (Math.Log(tag.Count) - Math.Log(minTagCount)) / (Math.Log(maxTagCount) - Math.Log(minTagCount));

            // The step is rounded to a whole point before adding, so sizes run from 9 to 20 in
            // whole steps for counts 1 to 20.
            var fontSize = (float)(minFontSize + Math.Round((maxFontSize - minFontSize) * ratio));

            return fontSize;
        }

        /// <summary>
        /// Called when [selection changed].
        /// </summary>
        protected override void OnSelectionChanged()
        {
            if (SelectionChanged != null && tagsDataGridViewX.SelectedRows.Count > 0)
            {
                Cursor = Cursors.WaitCursor;

                // The grid is disabled only while handlers run synchronously and is re-enabled
                // afterwards.
                if (projectController.DisableControlsWhileLoading)
                {
                    tagsDataGridViewX.Enabled = false;
                }

                // MultiSelect is off and FullRowSelect is set, so the first selected row is the
                // only one.
                var index = tagsDataGridViewX.SelectedRows[0];

                var tag = GetTagForRowIndex(index.Index);

                if (tag != null)
                {
                    SelectionChanged(this, new TagEventArgs(tag.Title));
                }

                if (projectController.DisableControlsWhileLoading)
                {
                    tagsDataGridViewX.Enabled = true;
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override void Refresh()
        {
            lock (refreshLock)
            {
                // The tags load only once, while a controller is set. Later calls do nothing until
                // the flag is cleared.
                if (projectController != null && !firstTimeRefreshDone)
                {
                    RefreshTags(true);

                    firstTimeRefreshDone = true;
                }
            }
        }

        /// <summary>
        /// Refreshes the specified force refresh.
        /// </summary>
        /// <param name="forceRefresh">if set to <c>true</c> [force refresh].</param>
        public void Refresh(bool forceRefresh)
        {
            lock (refreshLock)
            {
                if (forceRefresh)
                {
                    // Clearing the flag lets the parameterless Refresh reload. This is the only
                    // path besides Reset that reloads after the first load.
                    firstTimeRefreshDone = false;
                }

                // The nested lock on refreshLock is re-entrant because it is taken on the same
                // thread.
                Refresh();
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            firstTimeRefreshDone = false;
            tagsDataGridViewX.RowCount = 0;
            tagsDataGridViewX.Invalidate();

            cloudItemContainer.SubItems.Clear();

            tagsDataGridViewX.Enabled = cloudItemContainer.Enabled = true;

            base.Reset();
        }

        /// <summary>
        /// Indicates whether the grid refersh is done, or false otherwise.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(true)]
        public bool IsRefreshDone
        {
            get
            {
                lock (refreshLock)
                {
                    return firstTimeRefreshDone;
                }
            }
        }

        #endregion




        #region Private Methods

        /// <summary>
        /// Refreshes the tags.
        /// </summary>
        private void RefreshTags(bool forceRefresh)
        {
            this.EnsureUiThread(() =>
            {
                // A forced refresh marks both views stale, but only the visible tab is rebuilt
                // now. The other view is rebuilt when its tab is selected, through
                // RefreshTags(false).
                if (forceRefresh) tagsGridNeedsRefresh = tagsCloudNeedsRefresh = true;

                // Tab 0 is the list. Any other tab index means the cloud.
                if (superTabControl.SelectedTabIndex == 0)
                {
                    RefreshTagGrid(forceRefresh);
                    return;
                }

                RefreshTagCloud();
            });
        }

        /// <summary>
        /// Refreshes the tag grid.
        /// </summary>
        private void RefreshTagGrid(bool forceRefresh)
        {
            if (tagsGridNeedsRefresh || forceRefresh)
            {
                tags = new List<Tag>();

                if (projectController != null && projectController.Project.Tags != null)
                {
                    IEnumerable<Tag> query = projectController.Project.Tags.Select(tag => tag);

                    // Sorting comes before filtering. Both are deferred LINQ, so nothing runs
                    // until ToList.
                    query = SortTags(query);

                    query = FilterTags(query);

                    tags = query.ToList();

                    // In virtual mode the grid asks for cells by row index through
                    // CellValueNeeded, so RowCount must match tags.Count, or GetTagForRowIndex
                    // will index past the list.
                    tagsDataGridViewX.RowCount = tags.Count;
                }

                tagsDataGridViewX.Invalidate();

                tagsGridNeedsRefresh = false;
            }
        }

        /// <summary>
        /// Filters the tags.
        /// </summary>
        /// <param name="query">The query.</param>
        private IEnumerable<Tag> FilterTags(IEnumerable<Tag> query)
        {
            if (!string.IsNullOrEmpty(filterTextBox.Text))
            {
                // Two trailing spaces switch to an exact, case-insensitive title match on the
                // trimmed text. Any other text is split on single spaces into lower-case parts and
                // handed to Strings.Contains.
                if (filterTextBox.Text.EndsWith("  "))
                {
                    query = query.Where(f => string.Compare(f.Title, filterTextBox.Text.Trim(), true) == 0);
                }
                else
                {
                    var parts = filterTextBox.Text.Trim().ToLower().Split(' ');

                    query = query.Where(f => Strings.Contains(f.Title, parts));
                }
            }

            return query;


        }

        /// <summary>
        /// Sorts the tags.
        /// </summary>
        /// <param name="query">The query.</param>
        private IEnumerable<Tag> SortTags(IEnumerable<Tag> query)
        {
            if (sortOrder != SortOrder.None)
            {

                if (sortOrder == SortOrder.Ascending)
                {
                    if (sortColumnIndex == 0)
                    {
                        query = query.OrderBy(f => f.Title);
                    }
                    else if (sortColumnIndex == 1)
                    {
                        query = query.OrderBy(f => f.Count);
                    }
                }
                else
                {
                    if (sortColumnIndex == 0)
                    {
                        query = query.OrderByDescending(f => f.Title);
                    }
                    else if (sortColumnIndex == 1)
                    {
                        query = query.OrderByDescending(f => f.Count);
                    }
                }
            }

            return query;
        }

        /// <summary>
        /// Refreshes the tag cloud.
        /// </summary>
        private void RefreshTagCloud()
        {
            if (tagsCloudNeedsRefresh)
            {
                // Layout is suspended while the buttons are rebuilt so the container does not lay
                // out once for each item added.
                cloudItemContainer.SuspendLayout = true;
                cloudItemContainer.SubItems.Clear();

                if (projectController != null && projectController.Project.Tags != null)
                {
                    // The cloud is always ordered alphabetically and is not filtered. It ignores
                    // the grid's sort and filter.
                    foreach (var tag in projectController.Project.Tags.OrderBy(t => t.Title))
                    {
                        var fontSize = GetFontSize(tag);

                        var item = new ButtonItem();
                        // The title is kept in Tag because Text holds the font markup. item_Click
                        // reads the title back from Tag.
                        item.Tag = tag.Title;
                        // The size is cast to int for the font markup, which is safe since
                        // GetFontSize already rounds to a whole number.
                        item.Text = string.Format("<font size=\"{0:d}\">{1}</font>", (int)fontSize, tag.Title);
                        item.Click += item_Click;

                        cloudItemContainer.SubItems.Add(item);
                    }
                }

                cloudItemContainer.SuspendLayout = false;

                tagsCloudNeedsRefresh = false;
            }
        }

        /// <summary>
        /// Handles the CellValueNeeded event of the tagsDataGridViewX control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellValueEventArgs"/> instance containing the event data.</param>
        void tagsDataGridViewX_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var tag = GetTagForRowIndex(e.RowIndex);

            if (tag != null)
            {
                if (e.ColumnIndex == 0)
                {
                    e.Value = tag.Title;
                }
                else if (e.ColumnIndex == 1)
                {
                    e.Value = tag.Count;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void item_Click(object sender, EventArgs e)
        {
            var title = ((ButtonItem)sender).Tag.ToString();

            if (SelectionChanged != null)
            {
                SelectionChanged(this, new TagEventArgs(title));
            }
        }

        /// <summary>
        /// Handles the Click event of the generateTagsToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void generateTagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var result = MessageBoxEx.Show(this, Lormezo.CommonControls.resources.CommonControlsStrings.RecreateTagsMessage, Lormezo.CommonControls.resources.CommonControlsStrings.RecreateTagsTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (result == DialogResult.Yes)
            {
                // GenerateTags runs inside the modal progress box. The success message shows only
                // after the box closes.
                var progressMessageBox = new CirculaProgressMessageBox(Lormezo.CommonControls.resources.CommonControlsStrings.RecreateTagsTitle, Lormezo.CommonControls.resources.CommonControlsStrings.RecreatingTags, delegate
                       {
                           projectController.GenerateTags();
                       });
                progressMessageBox.ShowDialog();

                MessageBoxEx.Show(this, Lormezo.CommonControls.resources.CommonControlsStrings.RecreateTagsSuccess, Lormezo.CommonControls.resources.CommonControlsStrings.RecreateTagsTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        private void deleteFilterToolStripButton_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        private void tagsDataGridViewX_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tagsDataGridViewX_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {

        }

        private void filterTextBox_FilterTextChanged(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                RefreshTagGrid(true);

                // When the filter leaves exactly one row, that row is selected and reported
                // straight away, so the host gets that tag without a click.
                if (tagsDataGridViewX.RowCount == 1)
                {
                    tagsDataGridViewX.ClearSelection();
                    tagsDataGridViewX.FirstDisplayedScrollingRowIndex = 0;
                    tagsDataGridViewX.CurrentCell = tagsDataGridViewX.Rows[0].Cells[0];
                    tagsDataGridViewX.Rows[0].Selected = true;

                    // The selection is set in code, so OnSelectionChanged is called directly
                    // rather than through a click.
                    OnSelectionChanged();
                }
            });
        }

        private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            FilterTextBoxKeyDown(e);
        }

        private void tagsDataGridViewX_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative row index is a header click. It changes the sort, and then the grid is
            // rebuilt with the new order.
            if (e.RowIndex >= 0)
            {

                // Only a left click picks a tag. A right click opens the context menu without
                // changing the selection.
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                {
                    OnSelectionChanged();
                }

            }
            else
            {

                OnHeaderCellMouseUp(e);
                RefreshTagGrid(true);
            }
        }

        #region Private Methods

        /// <summary>
        /// Gets the tag for row index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private Tag GetTagForRowIndex(int index)
        {
            // A null or empty list gives null, which callers check for. A non-empty list is
            // indexed directly, so the index must be below tags.Count.
            if (tags == null || tags.Count == 0) return null;

            var tag = tags[index];

            return tag;
        }

        #endregion

        /// <summary>
        /// Handles the SelectedTabChanged event of the superTabControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs"/> instance containing the event data.</param>
        private void superTabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            RefreshTags(false);
        }
    }
}

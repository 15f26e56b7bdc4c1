/*
 * A base control that pairs a DevComponents DataGridViewX with a filter text box. FilterRows hides
 * each row a subclass rejects through IsFilteredOut, selects the row when exactly one stays
 * visible, and hands focus back to the filter box. FilterTextBoxKeyDown lets Up and Down move the
 * selection across visible rows while typing, lets Enter raise the selection and activation
 * callbacks, and lets Escape empty the filter text. Grid and FilterTextBox must both be assigned
 * before filtering or key handling, because these members use them without null checks.
 */
namespace Lormezo.CommonControls
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Caching;
    using System.Windows.Forms;

    public class DataGridViewXBaseGrid : BaseGrid
    {
        /// <summary>
        /// Minutes from insertion until an entry added by AddItemToCache expires, whether or not it
        /// is read in the meantime.
        /// </summary>
        public const int CacheTimeOut = 5;
        /// <summary>
        /// MemoryCache.Default is process-wide, so every instance shares the same keys. ClearCache
        /// casts this field to MemoryCache, so assigning any other ObjectCache type makes that cast
        /// throw.
        /// </summary>
        protected ObjectCache cache = MemoryCache.Default;
        private DataGridViewX grid;

        protected bool focusFilter;

        private IContainer components;
        /// <summary>
        /// Starts at 0. OnHeaderCellMouseUp clears the glyph on this column only when the value is
        /// zero or more.
        /// </summary>
        protected int sortColumnIndex;
        protected SortOrder sortOrder = SortOrder.Ascending;

        public FilterTextBoxX FilterTextBox { get; set; }

        public DataGridViewXBaseGrid()
        {
            this.InitializeComponent();
        }

        public DataGridViewX Grid
        {
            get
            {
                return this.grid;
            }

            // Setting the grid reapplies the white background at once.
            set
            {
                this.grid = value;
                this.UpdateColorTable();
            }
        }

        public void UpdateColorTable()
        {
            UpdateGridColorTable(Grid);
        }

        /// <summary>
        /// If the global renderer is an Office2007Renderer, this also whitens the DataGridView
        /// entry of its shared color table, which every grid drawn with it uses. A null grid does
        /// nothing, and any exception is swallowed.
        /// </summary>
        public static void UpdateGridColorTable(DataGridViewX grid)
        {
            try
            {
                if (grid != null)
                {
                    var r = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
                    if (r != null)
                    {
                        var renderer = r;
                        var colorTable = renderer.ColorTable;
                        colorTable.DataGridView.BackgroundColor = System.Drawing.Color.White;
                    }
                    grid.BackgroundColor = System.Drawing.Color.White;
                }
            }
            catch (Exception)
            {
            }
        }

        protected void FilterRows()
        {
            DataGridViewRow row = null;
            int rowsVisible = 0;

            foreach (DataGridViewRow gridRow in this.Grid.Rows)
            {
                bool filteredOut = IsFilteredOut(gridRow);

                gridRow.Visible = !filteredOut;

                if (gridRow.Visible)
                {
                    rowsVisible++;
                    // Remembers the first visible row, which is selected only if it turns out to
                    // be the only one.
                    if (row == null)
                    {
                        row = gridRow;
                    }
                }
            }

            // if there is only result
            if (rowsVisible == 1 && row != null)
            {
                this.Grid.ClearSelection();
                row.Selected = true;
                OnSelectionChanged();
            }

            // The caret goes to the end of the text so further typing appends to the filter.
            this.FilterTextBox.Focus();
            this.FilterTextBox.SelectionStart = this.FilterTextBox.Text.Length;
            this.FilterTextBox.SelectionLength = 0;
        }

        public void FocusFilter()
        {
            this.focusFilter = true;
            this.FilterTextBox.Focus();
        }

        /// <summary>
        /// By default no row is hidden, so FilterRows shows every row.
        /// </summary>
        protected virtual bool IsFilteredOut(DataGridViewRow row)
        {
            return false;
        }

        public bool HasSingleSelectedItem
        {
            get
            {
                return this.Grid.SelectedRows.Count == 1;
            }
        }

        public bool HasSelectedItems
        {
            get
            {
                return this.Grid.SelectedRows.Count > 0;
            }
        }

        [Browsable(false)]
        public DataGridViewRow SelectedItem
        {
            get
            {
                // Returns null when no rows or several rows are selected.
                if (this.HasSingleSelectedItem)
                {
                    return this.Grid.SelectedRows[0];
                }

                return null;
            }
        }

        protected void FilterTextBoxKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                if (this.Grid.Rows.Count == 0)
                {
                    e.Handled = true;
                    return;
                }

                // Without a visible single selection, both keys scan from row 0.
                int index = 0;
                int rowIndex = 0;
                var selectedRow = this.SelectedItem;
                if (selectedRow != null && selectedRow.Visible)
                {
                    rowIndex = index = this.Grid.Rows.IndexOf(selectedRow);
                }

                if (e.KeyCode == Keys.Down)
                {
                    // The current row is stepped past only when it is a valid visible selection.
                    // Otherwise Down starts checking at row 0 itself.
                    if (selectedRow != null && selectedRow.Visible && index < this.Grid.Rows.Count - 1)
                    {
                        index++;
                    }

                    // The scan stops at the last row even if that row is hidden, and the check
                    // below catches that case.
                    while (index < this.Grid.Rows.Count - 1 && !this.Grid.Rows[index].Visible)
                    {
                        index++;
                    }
                }
                else
                {
                    if (selectedRow != null && index > 0)
                    {
                        index--;
                    }

                    // This loop can run to -1 when no visible row lies above.
                    while (index >= 0 && !this.Grid.Rows[index].Visible)
                    {
                        index--;
                    }
                }

                // Example: rows 0, 1 and 2 with 0 selected and 1 and 2 hidden. Down walks to 2,
                // finds it hidden and falls back to row 0.
                if (index < 0 || !this.Grid.Rows[index].Visible)
                {
                    index = rowIndex;
                }

                this.Grid.ClearSelection();
                this.Grid.Rows[index].Selected = true;

                // Marking the key handled keeps the text box from acting on Up or Down itself.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter does nothing unless exactly one row is selected.
                if (this.HasSingleSelectedItem)
                {
                    OnSelectionChanged();
                    OnDoubleClickOrEnter();
                    this.FilterTextBox.Focus();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.ClearFilter();
            }
        }

        protected void ClearFilter()
        {
            this.FilterTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Lazily yields the visible rows and re-reads Grid.Rows on each enumeration.
        /// </summary>
        protected IEnumerable<DataGridViewRow> VisibleRows
        {
            get
            {
                foreach (DataGridViewRow row in this.Grid.Rows)
                {
                    if (row.Visible)
                    {
                        yield return row;
                    }
                }
            }
        }

        /// <summary>
        /// Only the glyph and the stored state change here, and no rows are reordered. The order
        /// toggles whichever column is clicked. Starting from Ascending, the first click shows
        /// Descending.
        /// </summary>
        protected void OnHeaderCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (this.sortColumnIndex >= 0)
            {
                this.Grid.Columns[this.sortColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            this.sortColumnIndex = e.ColumnIndex;

            if (this.sortOrder == SortOrder.None || this.sortOrder == SortOrder.Descending)
            {
                this.sortOrder = SortOrder.Ascending;
            }
            else
            {
                this.sortOrder = SortOrder.Descending;
            }

            this.Grid.Columns[this.sortColumnIndex].HeaderCell.SortGlyphDirection = this.sortOrder;
        }

        protected void AddItemToCache(string key, object item)
        {
            // ObjectCache.Add leaves an existing entry with the same key in place and returns
            // false, so this cannot replace an item.
            CacheItemPolicy policy = new CacheItemPolicy();
            policy.AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(CacheTimeOut);
            this.cache.Add(key, item, policy);
        }

        protected void RemoveItemFromCache(string key)
        {
            if (this.cache[key] != null)
            {
                this.cache.Remove(key);
            }
        }

        protected void ClearCache()
        {
            // Removes every entry in the shared default cache, not only those this grid added.
            foreach (var cacheItem in (MemoryCache)this.cache)
            {
                this.cache.Remove(cacheItem.Key);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The container exists so Dispose has components to release.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

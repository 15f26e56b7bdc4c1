/*
 * Shows a project's references as a virtual, single-column list with a text filter and a
 * reference-type filter, and turns grid clicks, keys and context-menu commands into OpenReference,
 * EditReference and UpdateButtons events. The grid holds no row data. RefreshReferences rebuilds
 * referenceIds, the ordered and filtered list of ids whose positions are the row indexes.
 * CellValueNeeded then renders each row on demand through GetReferenceForRowIndex, which reads the
 * shared cache or loads from the reference controller. Setting ProjectController wires the
 * controller's change events, which evict cached entries and rebuild the list on the UI thread.
 */
using DevComponents.DotNetBar;
using lormeZo.Service.Contracts.Data;
using Lormezo.Core;
using Lormezo.CommonControls;
using Lormezo.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using lormeZo.Infrastructure;

namespace Lormezo.References
{
    public partial class ReferencesGrid : DataGridViewXBaseGrid
    {
        /// <summary>
        /// Raised to show a reference when exactly one row is selected after a mouse-up, Enter or
        /// an automatic selection; OpenInNewTab is true when Ctrl was held at mouse-up.
        /// </summary>
        public event EventHandler<ReferenceEventArgs> OpenReference;
        /// <summary>
        /// Raised with an empty ReferenceEventArgs to add a reference, and with the selected id to
        /// edit one.
        /// </summary>
        public event EventHandler<ReferenceEventArgs> EditReference;
        /// <summary>
        /// Raised on selection, lock and controller changes so the host can re-evaluate its edit
        /// buttons.
        /// </summary>
        public event EventHandler UpdateButtons;

        /// <summary>
        /// Types present in the last rebuilt list; entry i backs combo item i + 1, because item 0
        /// is the show-all entry.
        /// </summary>
        List<ReferenceType> availableReferenceTypes;
        /// <summary>
        /// Cell-relative position of the last mouse-down, the origin for the drag threshold in
        /// CellMouseMove.
        /// </summary>
        Point mouseDownCoordinates = new Point();
        /// <summary>
        /// Ids in row order: the position of an id here is its row index in the virtual grid, so
        /// this list and RowCount must be replaced together.
        /// </summary>
        private List<string> referenceIds = new List<string>();
        private string refreshSelectedReferenceId;
        private bool isRefreshing;
        private readonly static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReferencesGrid));

        public ReferencesGrid()
            : base()
        {
            InitializeComponent();
            availableReferenceTypes = new List<ReferenceType>();

            // Handing the grid and filter box to the base class lets its selection, cache and
            // filter-key helpers work on these controls.
            Grid = referencesDataGridView;
            FilterTextBox = filterTextBox;
            // In virtual mode rows exist only as a count, and every cell text comes from
            // CellValueNeeded.
            referencesDataGridView.VirtualMode = true;

            referencesDataGridView.CellValueNeeded += referencesDataGridView_CellValueNeeded;
        }

        void typeFilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passing false keeps the type list and the chosen type, so the new choice filters the
            // rows instead of being reset.
            RefreshReferences(false);
        }

        #region Controller handling

        [ReadOnly(true)]
        [Browsable(false)]
        public IProjectController ProjectController
        {
            get { return projectController; }
            set
            {
                if (projectController != value)
                {
                    // Unsubscribing before the swap keeps the old controller from calling these
                    // handlers and rebuilding this grid afterwards.
                    UnsubscribeControllerEvents();
                    projectController = value;

                    if (projectController != null)
                    {
                        // A read-only project gets no context menu, so add, edit and delete are
                        // not offered there.
                        if (projectController.IsReadOnly)
                        {
                            referencesDataGridView.ContextMenuStrip = null;
						}
                        else
                        {
                            referencesDataGridView.ContextMenuStrip = contextMenuStrip;
                        }

                        SubscribeControllerEvents();

                        UpdateEditButtons();
                    }
                    else
                    {
                        // Without a controller the rows and cache are cleared and the grid is
                        // enabled again.
                        Reset();
                    }
                }
            }
        }

        /// <summary>
        /// Needs a non-null projectController, and each call adds another set of handlers, so the
        /// setter pairs it with UnsubscribeControllerEvents on every switch.
        /// </summary>
        public void SubscribeControllerEvents()
        {
            projectController.ReferenceAdded += projectController_ReferenceAdded;
            projectController.ReferenceChanged += projectController_ReferenceChanged;
            projectController.ReferenceDeleted += projectController_ReferenceDeleted;
            projectController.ReferencesLockChanged += projectController_ReferencesLockChanged;
            projectController.OnConnectionLost += projectController_OnConnectionLost;
        }

        public void UnsubscribeControllerEvents()
        {
            if (projectController != null)
            {
                projectController.ReferenceAdded -= projectController_ReferenceAdded;
                projectController.ReferenceChanged -= projectController_ReferenceChanged;
                projectController.ReferenceDeleted -= projectController_ReferenceDeleted;
                projectController.ReferencesLockChanged -= projectController_ReferencesLockChanged;
                projectController.OnConnectionLost -= projectController_OnConnectionLost;
            }
        }

        void projectController_OnConnectionLost(object sender, EventArgs e)
        {
            // Controller events may arrive off the UI thread, so grid work is marshalled. Marking
            // the first refresh as done stops the parameterless Refresh from reloading the
            // disconnected grid; Reset enables it again.
            this.EnsureUiThread(() =>
            {
                referencesDataGridView.Enabled = false;
                firstTimeRefreshDone = true;
            });
        }

        private void UpdateEditButtons()
        {
            if (UpdateButtons != null)
            {
                UpdateButtons(this, EventArgs.Empty);
            }
        }

        void projectController_ReferencesLockChanged(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                UpdateEditButtons();
            });
        }

        void projectController_ReferenceDeleted(object sender, ReferenceEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                // Dropping the cached copy makes the next CellValueNeeded load the current state,
                // and the full rebuild also rereads the type list.
                RemoveItemFromCache(e.ReferenceId);

                RefreshReferences(true);
            });
        }

        void projectController_ReferenceChanged(object sender, ReferenceEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                // The stale cached copy is evicted before rows are rebuilt, so the repainted row
                // shows the changed fields.
                RemoveItemFromCache(e.ReferenceId);

                RefreshReferences(true);
            });
        }

        void projectController_ReferenceAdded(object sender, ReferenceEventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                // Rebuilding first puts the new id into referenceIds so it can be found; if the
                // current filter excludes it, no row is selected and OnSelectionChanged raises
                // only UpdateButtons.
                RefreshReferences(true);

                SelectReferenceRow(e.ReferenceId);

                OnSelectionChanged();
            });
        }

        private void SelectReferenceRow(string referenceId)
        {
            // Selection is cleared first, so an id missing from the filtered list leaves no row
            // selected.
            referencesDataGridView.ClearSelection();
            if (referenceIds != null)
            {
                // The list position is the row index: an id at position 7 is row 7, which is
                // scrolled into view before it becomes current and selected.
                int index = referenceIds.IndexOf(referenceId);
                if (index >= 0)
                {
                    referencesDataGridView.FirstDisplayedScrollingRowIndex = index;
                    referencesDataGridView.CurrentCell = referencesDataGridView.Rows[index].Cells[0];
                    referencesDataGridView.Rows[index].Selected = true;
                }
            }
        }

        void projectController_ReferencesChanged(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {
                RefreshReferences(true);
            });
        }

        #endregion

        [Browsable(false)]
        [ReadOnly(true)]
        public string SelectedReferenceId
        {
            get
            {
                // Only a single selection yields an id; with no rows or several rows selected this
                // is null.
                if (HasSingleSelectedItem)
                {
                    var reference = GetReferenceForRowIndex(SelectedItem.Index);
                    if (reference != null)
                    {
                        return reference.Id;
                    }
                }
                return null;
            }
            set
            {
                // Comparing with the current id avoids re-raising OpenReference when the same
                // reference is set again. A null value clears the selection without raising any
                // event.
                if (SelectedReferenceId != value)
                {
                    if (value != null)
                    {
                        SelectReferenceRow(value);
                        OnSelectionChanged();
                    }
                    else
                    {
                        referencesDataGridView.ClearSelection();
                    }
                }
            }
        }

        public override void Refresh()
        {
            // Loads only once per controller; later calls do nothing until Refresh(true) clears
            // firstTimeRefreshDone.
            lock (refreshLock)
            {
                if (projectController != null && !firstTimeRefreshDone)
                {
                    RefreshReferences(true);
                    firstTimeRefreshDone = true;
                }
            }
        }

        public void Refresh(bool forceRefresh)
        {
            // C# locks are reentrant on the same thread, so the nested lock taken by Refresh()
            // does not block here.
            lock (refreshLock)
            {
                if (forceRefresh)
                {
                    firstTimeRefreshDone = false;
                }
                Refresh();
            }
        }

        public override void Reset()
        {
            referencesDataGridView.RowCount = 0;
            referencesDataGridView.Invalidate();

            ClearCache();

            // Enabling the grid undoes the disable done when the connection was lost.
            referencesDataGridView.Enabled = true;

            base.Reset();
        }

        void RefreshReferences(bool updateTypes)
        {
            // Starting from an empty list means that without a controller or references every row
            // resolves to null and renders blank.
            referenceIds = new List<string>();
			
            if (projectController != null && projectController.ReferenceController.References != null)
            {
                // Rows are ordered by Tag; the query is lazy, so the filters added below and both
                // ToList calls enumerate the references again.
                var query = projectController.ReferenceController.References
                    .OrderBy(r => r.Tag)
                    .Select(reference => reference);

                if (updateTypes)
                {
                    // The type filter is cleared before the rows are filtered, so they match the
                    // "show all" that the rebuild below selects.
                    typeFilterComboBox.SelectedIndexChanged -= typeFilterComboBox_SelectedIndexChanged;
                    // Index -1 makes FilterReferences skip the type filter, and with the handler
                    // detached this assignment starts no nested refresh.
                    typeFilterComboBox.SelectedIndex = -1;
                }
                query = FilterReferences(query);

                referenceIds = query.Select(r => r.Id).ToList();
                // Setting RowCount resizes the virtual grid to the filtered list; the rows
                // themselves are filled lazily.
                referencesDataGridView.RowCount = referenceIds.Count;

                if (updateTypes)
                {
                    // Built from the text-filtered query, so the combo offers each type once and
                    // only types occurring among references that match the current text.
                    availableReferenceTypes = query.Select(r => r.ReferenceType).Distinct().ToList();

                    typeFilterComboBox.SelectedIndexChanged -= typeFilterComboBox_SelectedIndexChanged;

                    typeFilterComboBox.Items.Clear();
                    // Item 0 is always the show-all entry, which is why FilterReferences filters
                    // by type only when SelectedIndex is above 0.
                    typeFilterComboBox.Items.Add(resources.ReferencesStrings.ShowAllTypes);
                    foreach (ReferenceType type in availableReferenceTypes)
                    {
                        // A type without a resource string is listed under its enum name.
                        var s = resources.ReferencesStrings.ResourceManager.GetString(type.ToString());
                        if (s == null)
                        {
                            s = type.ToString();
                        }
                        typeFilterComboBox.Items.Add(s);
                    }
                    // Selecting item 0 while the handler is still detached keeps this from
                    // triggering a second rebuild; the handler is attached again only afterwards.
                    typeFilterComboBox.SelectedIndex = 0;

                    typeFilterComboBox.SelectedIndexChanged += typeFilterComboBox_SelectedIndexChanged;
                }
            }

            // Invalidating repaints the visible rows, which requests fresh cell values for the new
            // id order.
            referencesDataGridView.Invalidate();
        }

        /// <summary>
        /// Builds the markup the label column renders: bold bracketed tag and authors, a small
        /// spacer, the bold title, then year and type. For example tag Smi, title Alpha and
        /// secondary title Beta give "[Smi]" and the authors, then "Alpha. Beta", then the type
        /// string, preceded by the year and " - " when a year is set. A row whose reference cannot
        /// be loaded is left without a value.
        /// </summary>
        void referencesDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            var reference = GetReferenceForRowIndex(e.RowIndex);
                    
            if (reference != null)
            {
                var result = new StringBuilder();

                result.Append("<font face=\"Arial\" size=\"9\">");

                if (!string.IsNullOrEmpty(reference.Tag))
                {
                    result.Append(string.Format("<b>[{0}]</b> ", reference.Tag));
                }

                var authorString = reference.AuthorsString;
                if (!string.IsNullOrEmpty(authorString))
                {
                    result.Append(Helper.GetButtonHtml(authorString));
                }

                StringBuilder title = new StringBuilder();
                if (!string.IsNullOrEmpty(reference.Title))
                {
                    title.Append(Helper.GetButtonHtml(reference.Title));
                }

                // The first line and its spacer are emitted only when a tag or authors exist;
                // otherwise the title starts at the top.
                if ((!string.IsNullOrEmpty(reference.Tag)) || (!string.IsNullOrEmpty(authorString)))
                {
                    result.Append("<br/>");
                    result.Append("<font size=\"-8\"><br/></font>");
                }

                result.Append("<b>");

                if (!string.IsNullOrEmpty(reference.SecondaryTitle))
                {
                    // The ". " separator appears only when both titles are present.
                    if (!string.IsNullOrEmpty(reference.Title))
                    {
                        title.Append(". ");
                    }
                    title.Append(Helper.GetButtonHtml(reference.SecondaryTitle));
                }

                result.Append(title.ToString());

                result.Append("</b>");

                result.Append("<br/>");

                result.Append("<font size=\"-8\"><br/></font>");

                if (!string.IsNullOrEmpty(reference.Year))
                {
                    result.Append(reference.Year);
                    result.Append(" - ");
                }

                result.Append(reference.ReferenceTypeString());

                result.Append("</font>");

                e.Value = result.ToString();
            }
        }

        protected override void OnSelectionChanged()
        {
            OnSelectionChanged(false);
        }

        /// <summary>
        /// Raises UpdateButtons on each call but OpenReference only for a single selected row, and
        /// returns focus to the grid after it.
        /// </summary>
        protected void OnSelectionChanged(bool openInNewTab)
        {
            if (!this.isRefreshing)
            {
                this.UpdateEditButtons();

                if (this.OpenReference != null && HasSingleSelectedItem)
                {
                    this.OpenReference(this, new ReferenceEventArgs() { ReferenceId = this.SelectedReference.Id, OpenInNewTab = openInNewTab });
                    this.referencesDataGridView.Focus();
                }
            }
        }

        IEnumerable<Reference> FilterReferences(IEnumerable<Reference> query)
        {
            // Combo item n maps to availableReferenceTypes[n - 1]; with two listed types, index 2
            // keeps only references of the second.
            if (typeFilterComboBox.SelectedIndex > 0)
            {
                ReferenceType filterType = availableReferenceTypes[typeFilterComboBox.SelectedIndex - 1];
                query = query.Where(r => r.ReferenceType == filterType);
            }

            if (!string.IsNullOrEmpty(filterTextBox.Text))
            {
                // Text ending in two spaces asks for an exact title: "alpha  " keeps only
                // references whose FilterTitle equals "alpha", ignoring case.
                if (filterTextBox.Text.EndsWith("  "))
                {
                    query = query.Where(r => String.Compare(r.FilterTitle, filterTextBox.Text.Trim(), true) == 0);
                }
                else
                {
                    // Otherwise the trimmed, lower-cased text is split at each space, "smith
                    // alpha" giving two words, and the words go to the string-array Contains
                    // applied to FilterTitle.
                    string[] parts = filterTextBox.Text.Trim().ToLower().Split(' ');
                    query = query.Where(r => r.FilterTitle.Contains(parts));
                }
            }
            return query;
        }

        private void deleteFilterToolStripButton_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        private void filterTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            FilterTextBoxKeyDown(e);
        }

        public bool ShowFilter
        {
            set
            {
                filterPanel.Visible = value;
            }
            get
            {
                return filterPanel.Visible;
            }
        }

        private void addMenuButtonItem_Activate(object sender, EventArgs e)
        {
            AddReference();
        }

        /// <summary>
        /// An event without a ReferenceId stands for a new reference; creating and saving it is
        /// left to the handler.
        /// </summary>
        public void AddReference()
        {
            if (EditReference != null)
            {
                EditReference(this, new ReferenceEventArgs());
            }
        }

        private void editMenuButtonItem_Activate(object sender, EventArgs e)
        {
            EditSelectedReference();
        }

        public void EditSelectedReference()
        {
            // Needs exactly one selected row and edit rights; projectController must be set, since
            // it is dereferenced here.
            if (HasSingleSelectedItem && projectController.UserCanEditReferences)
            {
                if (EditReference != null)
                {
                    EditReference(this, new ReferenceEventArgs() { ReferenceId = SelectedReference.Id });
                }
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public Reference SelectedReference
        {
            get
            {
                if (HasSingleSelectedItem)
                {
                    return GetReferenceForRowIndex(SelectedItem.Index);
				}
                return null;
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        public IEnumerable<Reference> SelectedReferences
        {
            // Lazy iterator: the selection is read when enumerated, and a row whose reference
            // cannot be loaded yields null.
            get
            {
                if (HasSelectedItems)
                {
                    foreach (DataGridViewRow row in referencesDataGridView.SelectedRows)
                    {
                        yield return GetReferenceForRowIndex(row.Index);
                    }
                }
            }
        }

        public bool MultiSelect
        {
            get { return referencesDataGridView.MultiSelect; }
            set { referencesDataGridView.MultiSelect = value; }
        }

        public bool ShowContextMenu
        {
            get
            {
                return (referencesDataGridView.ContextMenuStrip != null);
            }
            set
            {
                if (value)
                {
                    referencesDataGridView.ContextMenuStrip = contextMenuStrip;
                }
                else
                {
                    referencesDataGridView.ContextMenuStrip = null;
                }
            }
        }

        private void deleteMenuButtonItem_Activate(object sender, EventArgs e)
        {
            DeleteSelectedReference();
        }

        public void DeleteSelectedReference()
        {
            // Deletes only after confirmation and saves straight away; a lock held by another user
            // surfaces as ItemLockedException and is reported with that user's id.
            if (HasSingleSelectedItem && projectController.UserCanEditReferences)
            {
                string message = string.Format(resources.ReferencesStrings.DeleteReference, SelectedReference.ShortTitle);
                DialogResult result = MessageBoxEx.Show(message, resources.ReferencesStrings.DeleteReferencesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        projectController.DeleteReference(SelectedReference.Id);
                        projectController.SaveReferences();
                    }
                    catch(ItemLockedException ex)
                    {
                        MessageBoxEx.Show(string.Format(resources.ReferencesStrings.ReferenceDeleteLocked, ex.LockedUserId), resources.ReferencesStrings.DeleteReferencesTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void openFileMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (HasSingleSelectedItem)
            {
            }
        }

        void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Items are enabled anew on each opening from the current selection and edit rights,
            // so the menu matches the state at right-click time.
            editReferenceToolStripMenuItem.Enabled = deleteToolStripMenuItem.Enabled = HasSingleSelectedItem && projectController.UserCanEditReferences;
            addReferenceToolStripMenuItem.Enabled = projectController.UserCanEditReferences;
        }

        private void referencesDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Each mouse-up re-announces the selection; holding Ctrl asks for the reference in a
            // new tab.
            OnSelectionChanged((ModifierKeys == Keys.Control));
        }

        private void referencesDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("referencesDataGridView_CellMouseDown button: " + e.Button);
            mouseDownCoordinates = new Point(e.X, e.Y);
        }

        private void referencesDataGridView_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (e.RowIndex >= 0)
                {
                    // A drag starts once the left button moves more than 3 pixels on either axis:
                    // down at (10,10) and a move to (14,11) gives xDiff 4, so the reference is
                    // dragged.
                    int xDiff = Math.Abs(mouseDownCoordinates.X - e.X);
                    int yDiff = Math.Abs(mouseDownCoordinates.Y - e.Y);

                    if ((xDiff > 3 || yDiff > 3))
                    {
                        log.Debug("referencesDataGridView_CellMouseMove - DO DRAGDROP");
                        
                        Reference reference = GetReferenceForRowIndex(e.RowIndex);
                        if (reference != null)
                        {
                            // The Reference object itself is the drag data, offered only as a
                            // link; DoDragDrop blocks until the drop ends.
                            referencesDataGridView.DoDragDrop(reference, DragDropEffects.Link);
                        }
                    }
                }
            }
        }

        private void referencesDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            log.Debug("referencesDataGridView_CellMouseUp button: " + e.Button);
        }

        private void filterTextBox_FilterTextChanged(object sender, EventArgs e)
        {
            this.EnsureUiThread(() =>
            {

                // Each text change rebuilds rows and types; when exactly one reference matches it
                // is selected and opened, and RowCount 1 guarantees referenceIds[0] exists.
                RefreshReferences(true);
                if (referencesDataGridView.RowCount == 1)
                {
                    SelectReferenceRow(referenceIds[0]);
                    OnSelectionChanged();
                }
            });
        }

        private void referencesDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OnSelectionChanged();
                // Marking Enter handled keeps the grid from moving to the next row, so the row
                // opened stays current.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Resolves a row to its reference: an empty id list gives null, a cached entry is returned
        /// directly, and otherwise the reference controller loads it and a non-null result is
        /// cached. Null results are not cached, so they are looked up again on every request.
        /// </summary>
        Reference GetReferenceForRowIndex(int index)
        {
            if (referenceIds == null || referenceIds.Count == 0)
            {
                return null;
            }

            string referenceId = referenceIds[index];
            if (cache[referenceId] != null)
            {
                return cache[referenceId] as Reference;
            }
            else
            {
                log.Debug("loading from cache " + referenceId + " at index " + index);
            }

            var reference = projectController.ReferenceController.GetReferenceById(referenceId);

            if (reference != null)
            {
                AddReferenceToCache(reference);
            }

            return reference;
        }

        private void AddReferenceToCache(Reference reference)
        {
            AddItemToCache(reference.Id, reference);
        }

        private void referencesDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double-clicks on the header row, index -1, are ignored.
            if (e.RowIndex >= 0)
            {
                OnDoubleClick();
            }
        }

        private void OnDoubleClick()
        {
            // Raises EditReference for the selected reference, then always runs the base
            // double-click-or-Enter handling.
            if (EditReference != null && SelectedReference != null)
            {
                EditReference(this, new ReferenceEventArgs() { ReferenceId = SelectedReference.Id });
            }
            OnDoubleClickOrEnter();
        }

        private void referencesDataGridView_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Each row is resized to its content before painting, so the multi-line markup from
            // CellValueNeeded is not clipped.
            referencesDataGridView.AutoResizeRow(e.RowIndex);
        }
    }
}

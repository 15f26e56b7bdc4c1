/*
 * A user control that edits the tag strings of one ITagContainer, showing them as rows of a
 * single-column grid and offering a combo box of the project's tag titles for adding new ones.
 * Adding and removing only change the grid rows, open an edit session with
 * ProjectController.BeginEditingTags and mark the control dirty through OnTagsChanged. The
 * container itself is untouched until Save, which writes the rows back, reports the new list
 * together with the snapshot taken by Initialize to UpdateTagList and ends the session. Cancel
 * ends the session and reloads the rows from the container. ProjectController must be set before
 * the drop-down opens or a tag is added or removed, because those paths dereference it.
 */
using DevComponents.DotNetBar.Controls;
using Lormezo.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using log4net;
using Lormezo.Utilities;
using Lormezo.Core;

namespace Lormezo.CommonControls.Controls
{
    public partial class EditTagsGrid : UserControl
    {
        /// <summary>
        /// Lets ToggleTagEditing post itself back to the UI thread through BeginInvoke.
        /// </summary>
        private delegate void EmptyDelegate();
        private static readonly ILog log = LogManager.GetLogger(typeof(EditTagsGrid));

        /// <summary>
        /// Set only by OnTagsChanged and cleared only by Initialize; Save and Cancel do nothing
        /// while it is false.
        /// </summary>
        private bool isDirty;
        private ITagContainer container;
        /// <summary>
        /// Copy of the container's tags taken by Initialize; Save hands it to UpdateTagList next to
        /// the new list, so the controller sees both the before and the after state.
        /// </summary>
        private List<string> originalTags;
        /// <summary>
        /// Makes filling the combo a one-time step; Initialize clears the combo items and resets
        /// this flag, so the next drop-down reloads the titles.
        /// </summary>
        private bool existingTagsLoaded;

        public event EventHandler TagsChanged;
        public IProjectController ProjectController { get; set; }

        public EditTagsGrid()
        {
            InitializeComponent();

            // Text changes drive the enabled state of the add button, and Return in the combo adds
            // the typed tag.
            this.newTagComboBoxItem.ComboBoxEx.TextChanged += new EventHandler(this.newTagTextBox_TextChanged);
            this.newTagComboBoxItem.ComboBoxEx.KeyUp += tagsComboBoxEx_KeyUp;

            this.newTagComboBoxItem.ComboBoxEx.ItemHeight = 15;
            // Project tag titles are loaded lazily, on the first drop-down after each Initialize.
            this.newTagComboBoxItem.ComboBoxEx.DropDown += (s, e) =>
            {
                this.RefreshExistingTags();
 
            };
        }

        public ITagContainer TagContainer
        {
            get
            {
                return this.container;
            }
            // Nothing happens when the same instance is assigned again, so unsaved grid edits
            // survive that assignment.
            set
            {
                if (this.container != value)
                {
                    this.container = value;
                    this.Initialize();
                    this.RefreshTags();
                }
            }
        }

        /// <summary>
        /// Swaps the container without calling Initialize or RefreshTags, so the rows, originalTags
        /// and the dirty flag stay as they are and a later Save writes into the new container.
        /// </summary>
        public void UpdateContainerReference(ITagContainer tagContainer)
        {
            this.container = tagContainer;
        }

        private void Initialize()
        {
            this.newTagComboBoxItem.ComboBoxEx.Items.Clear();
            this.newTagComboBoxItem.ComboBoxEx.Text = "";
            // Sorted lists the titles alphabetically, and autocomplete draws its suggestions from
            // those loaded items.
            this.newTagComboBoxItem.ComboBoxEx.Sorted = true;
            this.newTagComboBoxItem.ComboBoxEx.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.newTagComboBoxItem.ComboBoxEx.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.addTagButtonItem.Enabled = false;
            this.removeTagButtonItem.Enabled = false;

            this.existingTagsLoaded = false;
            this.isDirty = false;


            if (this.container != null)
            {
                // A new list, so a later replacement of container.Tags or changes to its list
                // leave this snapshot as it was.
                this.originalTags = new List<string>(this.container.Tags.Select(t => t).ToList());
            }
            else
            {
                this.originalTags = new List<string>();
            }
        }

        public bool IsDirty
        {
            get { return this.isDirty; }
        }

        private void RefreshExistingTags()
        {
            if (!this.existingTagsLoaded)
            {
                log.Debug("Populating tags combobox...");
                // SuspendLayout brackets the bulk insertion of titles; this runs on the UI thread
                // inside the DropDown event.
                this.newTagComboBoxItem.SuspendLayout = true;
                foreach (var tag in ProjectController.Project.Tags)
                {
                    this.newTagComboBoxItem.ComboBoxEx.Items.Add(tag.Title);
                }
                this.newTagComboBoxItem.SuspendLayout = false;
                this.existingTagsLoaded = true;

                log.Debug("Tags background worker completed.");

            }
        }

        /// <summary>
        /// Rebuilds the grid from the container; a null container or a null Tags list leaves the
        /// grid empty.
        /// </summary>
        private void RefreshTags()
        {
            this.tagsDataGridView.Rows.Clear();
            if (this.container != null && this.container.Tags != null)
            {
                foreach (var tag in this.container.Tags)
                {
                    this.AddTagRow(tag);
                }
            }
        }

        private void AddTagRow(string tag)
        {
            var row = new DataGridViewRow();
            var cell = new DataGridViewTextBoxCell();
            cell.Value = tag;
            row.Cells.Add(cell);
            this.tagsDataGridView.Rows.Add(row);
        }

        private void tagsDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.removeTagButtonItem.Enabled = this.tagsDataGridView.SelectedRows.Count > 0;
        }

        /// <summary>
        /// False for null, empty or whitespace-only text; for example "  " trims to length 0.
        /// </summary>
        private bool IsValidTag(string tag)
        {
            return !string.IsNullOrEmpty(tag) && tag.Trim().Length > 0;
        }

        private void newTagTextBox_TextChanged(object sender, EventArgs e)
        {
            this.addTagButtonItem.Enabled = IsValidTag(this.newTagComboBoxItem.ComboBoxEx.Text);
        }

        private void addTagButtonItem_Activate(object sender, EventArgs e)
        {
            // The combo text is cleared even when AddTag rejects the tag as a duplicate or because
            // editing is not allowed.
            this.AddTag(this.newTagComboBoxItem.ComboBoxEx.Text.Trim());
            this.newTagComboBoxItem.ComboBoxEx.Text = "";
        }

        void tagsComboBoxEx_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    addTagButtonItem_Activate(sender, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Silently does nothing when the tag is invalid, CanEditTags is false, or the parsed tag
        /// already has a row. Duplicates are checked after ParseTag, so "a|b" and "a_b" count as
        /// the same tag.
        /// </summary>
        public void AddTag(string tag)
        {
            if (this.IsValidTag(tag) && ProjectController.CanEditTags)
            {
                tag = ParseTag(tag);
                bool containsString = TagExists(tag);

                if (!containsString)
                {
                    this.ProjectController.BeginEditingTags();

                    this.AddTagRow(tag);
                    this.OnTagsChanged();
                }
            }
        }

        private string ParseTag(string tag)
        {
            // For example "x{1}|y" becomes "x(1)_y".
            return tag.Replace('{', '(').Replace('}', ')').Replace('|', '_');
        }

        private bool TagExists(string tag)
        {
            // A linear scan with exact, case-sensitive string equality, so "Red" and "red" are
            // kept as two tags.
            foreach (DataGridViewRow row in this.tagsDataGridView.Rows)
            {
                if (row.Cells[0].Value.ToString() == tag)
                {
                    return true;
                }
            }

            return false;
        }

        private void removeTagButtonItem_Activate(object sender, EventArgs e)
        {
            this.RemoveSelectedTags();
        }

        private void tagsDataGridView_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    this.RemoveSelectedTags();
                    break;
            }
        }

        private void RemoveSelectedTags()
        {
            if (this.tagsDataGridView.SelectedRows.Count > 0 && ProjectController.CanEditTags)
            {
                this.ProjectController.BeginEditingTags();

                // The selected rows are copied first, because removing rows while enumerating
                // SelectedRows would change that collection mid-loop.
                List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();

                foreach (var row in this.tagsDataGridView.SelectedRows)
                {
                    rowsToRemove.Add((DataGridViewRow)row);
                }

                foreach (var row in rowsToRemove)
                {
                    this.tagsDataGridView.Rows.Remove((DataGridViewRow)row);
                }

                this.OnTagsChanged();
            }
        }

        protected void OnTagsChanged()
        {
            this.isDirty = true;

            if (this.TagsChanged != null)
            {
                this.TagsChanged(this, EventArgs.Empty);
            }
        }

        private void domainController_TagsLockChanged(object sender, EventArgs e)
        {
            ToggleTagEditing();
        }

        private void ToggleTagEditing()
        {
            // When called from another thread it queues itself on the UI thread without waiting
            // and returns. On the UI thread it sets all three bar items to CanEditTags, which
            // overrides the text-based and selection-based enabling until those events fire again.
            if (this.InvokeRequired)
            {
                var del = new EmptyDelegate(ToggleTagEditing);
                this.BeginInvoke(del);
            }
            else
            {
             var canEdit = ProjectController.CanEditTags;
                      this.newTagComboBoxItem.Enabled 
                                 = this.addTagButtonItem.Enabled 
                                 = this.removeTagButtonItem.Enabled = canEdit;
            }

          
        }

        public void Save()
        {
            // Rows are written in grid order. The container is updated first, so the following
            // Initialize takes its new snapshot from the saved list and later saves compare
            // against it.
            if (this.isDirty)
            {
                List<string> tags = new List<string>();

                if (this.tagsDataGridView.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in this.tagsDataGridView.Rows)
                    {
                        string tag = row.Cells[0].Value.ToString();
                        tags.Add(tag);
                    }
                }

                container.Tags = tags;

                ProjectController.UpdateTagList(tags, originalTags);
                ProjectController.EndEditingTags();

                this.Initialize();

            }
        }

        /// <summary>
        /// Ends the edit session and reloads the grid rows from the container, clearing the dirty flag.
        /// </summary>
        public void Cancel()
        {
            // A dirty state implies that this control called BeginEditingTags, because every add
            // or remove does so right before OnTagsChanged.
            if (this.isDirty)
            {
                ProjectController.EndEditingTags();
                this.Initialize();
                this.RefreshTags();
            }
        }


        public void UpdateColorTable()
        {
            // Grid colours are refreshed by the shared DataGridViewXBaseGrid helper, not by this
            // control.
            DataGridViewXBaseGrid.UpdateGridColorTable (this.tagsDataGridView);



        }
    }
}

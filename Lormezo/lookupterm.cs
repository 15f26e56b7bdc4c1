/*
 * A modal picker dialog that lists the domain's terms in a grid and lets the caller read back the
 * selected entries. The constructor restores grouping and saved layout from settings, then starts
 * a background load. The worker walks the domain's terms, drops the current term and any term not
 * matching the filter, and reports each kept row to the UI thread, where it is added and, if its
 * title matches a preset title, selected. Each change to the filter text cancels any running load,
 * clears the grid and starts a new one. Enter, Escape and double click set DialogResult, after
 * which callers read the selection properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lormezo.Core;
using Divelements.SandGrid;
using Divelements.SandGrid.Specialized;
using System.Drawing;
using Divelements.SandGrid.Rendering;

namespace Lormezo
{
    /// <summary>
    /// Term picker that returns one or several entries of the domain.
    /// </summary>
    public class LookupTerm : Form
    {
        #region Fields

        /// <summary>
        /// Supplies the term list walked by the loader and the full articles used to fill in
        /// missing dates and colours.
        /// </summary>
        protected DomainController domainController;

        private Button okButton;
        private Button cancelButton;
        private Panel panel1;
        private GroupBox groupBox1;
        private Container components;
        private Label multiSelectNoteLabel;
        private BackgroundWorker indexRefreshBackgroundWorker;
        private Button deleteFilterButton;
        private TextBox filterTextBox;
        private CheckBox groupCheckBox;
        private Label label1;
        private SandGrid indexSandGrid;
        private GridMarkColumn indexMarkGridColumn;
        private GridAlphabetColumn indexTermGridColumn;
        private GridDateTimeColumn indexModifyDateTimeColumn;

        private TermArticle currentTerm;
        /// <summary>
        /// Checked against each row as it arrives, so it only affects rows added after it is set.
        /// Null means nothing is preselected.
        /// </summary>
        private string termTitleToSelect;
        #endregion

        #region Constructors

        public LookupTerm(DomainController controller, Article article)
        {
            InitializeComponent();

            domainController = controller;
            // Other article types leave currentTerm null, so no term is excluded.
            if (article != null && article is TermArticle)
                currentTerm = (TermArticle) article;

            // Grouping and saved grid layout are restored before the checkbox is synced, so
            // setting it writes back the same value.
            indexSandGrid.Group = Settings.Default.IndexGroup;

            // A null or empty saved state leaves the grid layout set in InitializeComponent.
            if (Settings.Default.IndexSandGridState != null &&
                Settings.Default.IndexSandGridState != string.Empty)
            {
                indexSandGrid.DeserializeState(Settings.Default.IndexSandGridState);
            }

            groupCheckBox.Checked = indexSandGrid.Group;
            // Loading starts in the constructor, before the dialog is shown.
            RefreshTermsList();
        }

        #endregion

        #region Public Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Besides the layout, this wires the filter box, grid, form and background worker to the
        /// handlers below. Cancellation support on the worker is what lets RefreshTermsList stop a
        /// running load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LookupTerm));
            WindowsXPRenderer windowsXPRenderer1 = new WindowsXPRenderer();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.panel1 = new Panel();
            this.deleteFilterButton = new Button();
            this.filterTextBox = new TextBox();
            this.label1 = new Label();
            this.groupBox1 = new GroupBox();
            this.indexSandGrid = new SandGrid();
            this.indexMarkGridColumn = new GridMarkColumn();
            this.indexTermGridColumn = new GridAlphabetColumn();
            this.indexModifyDateTimeColumn = new GridDateTimeColumn();
            this.groupCheckBox = new CheckBox();
            this.multiSelectNoteLabel = new Label();
            this.indexRefreshBackgroundWorker = new BackgroundWorker();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.deleteFilterButton);
            this.panel1.Controls.Add(this.filterTextBox);
            this.panel1.Controls.Add(this.label1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // deleteFilterButton
            // 
            this.deleteFilterButton.BackColor = SystemColors.Window;
            resources.ApplyResources(this.deleteFilterButton, "deleteFilterButton");
            this.deleteFilterButton.Name = "deleteFilterButton";
            this.deleteFilterButton.UseVisualStyleBackColor = false;
            this.deleteFilterButton.Click += new EventHandler(this.deleteFilterButton_Click);
            // 
            // filterTextBox
            // 
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.KeyPress += new KeyPressEventHandler(this.filterTextBox_KeyPress);
            this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.indexSandGrid);
            this.groupBox1.Controls.Add(this.groupCheckBox);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // indexSandGrid
            // 
            this.indexSandGrid.CellDragBehavior = (CellDragBehavior) 2;
            this.indexSandGrid.Columns.AddRange(new GridColumn[] {
                this.indexMarkGridColumn,
                this.indexTermGridColumn,
                this.indexModifyDateTimeColumn});
            resources.ApplyResources(this.indexSandGrid, "indexSandGrid");
            this.indexSandGrid.Name = "indexSandGrid";
            this.indexSandGrid.Renderer = windowsXPRenderer1;
            this.indexSandGrid.RowDragBehavior = (RowDragBehavior) 3;
            this.indexSandGrid.RowHighlightType = (RowHighlightType) 1;
            this.indexSandGrid.PreviewKeyDown += new PreviewKeyDownEventHandler(this.indexSandGrid_PreviewKeyDown);
            this.indexSandGrid.DoubleClick += new EventHandler(this.indexSandGrid_DoubleClick);
            // 
            // indexMarkGridColumn
            // 
            this.indexMarkGridColumn.AllowReorder = false;
            this.indexMarkGridColumn.MinimumWidth = 16;
            this.indexMarkGridColumn.ResizeBehavior = (ElementResizeBehavior) 2;
            this.indexMarkGridColumn.UseCellForeColor = true;
            this.indexMarkGridColumn.Visible = false;
            this.indexMarkGridColumn.Width = 24;
            // 
            // indexTermGridColumn
            // 
            this.indexTermGridColumn.AllowReorder = false;
            this.indexTermGridColumn.AutoSize = (ColumnAutoSizeMode) 1;
            resources.ApplyResources(this.indexTermGridColumn, "indexTermGridColumn");
            this.indexTermGridColumn.ResizeBehavior = (ElementResizeBehavior) 2;
            this.indexTermGridColumn.UseCellForeColor = true;
            this.indexTermGridColumn.Width = 227;
            // 
            // indexModifyDateTimeColumn
            // 
            this.indexModifyDateTimeColumn.AllowReorder = false;
            this.indexModifyDateTimeColumn.AutoSize = (ColumnAutoSizeMode) 1;
            this.indexModifyDateTimeColumn.DataFormatString = "{0:g}";
            resources.ApplyResources(this.indexModifyDateTimeColumn, "indexModifyDateTimeColumn");
            this.indexModifyDateTimeColumn.ResizeBehavior = (ElementResizeBehavior) 2;
            this.indexModifyDateTimeColumn.Width = 139;
            // 
            // groupCheckBox
            // 
            resources.ApplyResources(this.groupCheckBox, "groupCheckBox");
            this.groupCheckBox.Name = "groupCheckBox";
            this.groupCheckBox.UseVisualStyleBackColor = true;
            this.groupCheckBox.CheckedChanged += new EventHandler(this.groupCheckBox_CheckedChanged);
            // 
            // multiSelectNoteLabel
            // 
            resources.ApplyResources(this.multiSelectNoteLabel, "multiSelectNoteLabel");
            this.multiSelectNoteLabel.Name = "multiSelectNoteLabel";
            // 
            // indexRefreshBackgroundWorker
            // 
            this.indexRefreshBackgroundWorker.WorkerReportsProgress = true;
            this.indexRefreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.indexRefreshBackgroundWorker.DoWork += new DoWorkEventHandler(this.indexRefreshBackgroundWorker_DoWork);
            this.indexRefreshBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.indexRefreshBackgroundWorker_RunWorkerCompleted);
            this.indexRefreshBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.indexRefreshBackgroundWorker_ProgressChanged);
            // 
            // LookupTerm
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.multiSelectNoteLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LookupTerm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.LookupTerm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null, not an empty list, when nothing is selected.
        /// </summary>
        public List<TermEntry> SelectedTermArticles
        {
            get
            {
                if (indexSandGrid.SelectedElementCount > 0)
                {
                    var selectedTermArticles = new List<TermEntry>();

                    // Rows come back in the order the grid lists them in SelectedElements.
                    foreach (TermGridRow row in indexSandGrid.SelectedElements)
                    {
                        selectedTermArticles.Add(row.TermEntry);
                    }
                    return selectedTermArticles;
                }
                return null;
            }
        }

        /// <summary>
        /// The first selected row only, or null when nothing is selected.
        /// </summary>
        public TermEntry SelectedTermArticle
        {
            get
            {
                if (indexSandGrid.SelectedElementCount > 0)
                {
                    TermGridRow firstSelectedRow = (TermGridRow) indexSandGrid.SelectedElements[0];
                    return firstSelectedRow.TermEntry;
                }

                return null;
            }
        }

        public bool AllowMultipleSelection
        {
            get
            {
                return indexSandGrid.AllowMultipleSelection;
            }
            
            set
            {
                indexSandGrid.AllowMultipleSelection = value;
                // The note is shown only while multiple selection is on.
                multiSelectNoteLabel.Visible = value;
            }
        }

        /// <summary>
        /// Write-only; the value is trimmed and compared case-insensitively in ProgressChanged.
        /// </summary>
        public string SelectedTermTitle
        {
            set { termTitleToSelect = value; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Cancels any running load, clears the grid and starts a new load with the current filter
        /// text. The text is passed as the worker argument, so the worker thread never reads the
        /// text box.
        /// </summary>
        private void RefreshTermsList()
        {
            if (indexRefreshBackgroundWorker.IsBusy)
            {
                indexRefreshBackgroundWorker.CancelAsync();
                // Pumps messages while the cancelled run finishes, so its queued progress and
                // completion callbacks run on the UI thread before the list is cleared.
                while (indexRefreshBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            indexSandGrid.Rows.Clear();

            // Lets the grid repaint empty before the new run starts adding rows.
            Application.DoEvents();

            // The DoEvents above can run a nested refresh, for example from a keystroke, and that
            // refresh may already have started the worker. This check stops a second start, which
            // RunWorkerAsync would reject while the worker is busy.
            if (!indexRefreshBackgroundWorker.IsBusy)
            {
                indexRefreshBackgroundWorker.RunWorkerAsync(filterTextBox.Text);
            }
        }

        private void indexSandGrid_DoubleClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, returning OK with whatever rows are
            // selected.
            this.DialogResult = DialogResult.OK;
        }

        private void applyFilterbutton_Click(object sender, EventArgs e)
        {
            RefreshTermsList();
        }

        private void deleteFilterButton_Click(object sender, EventArgs e)
        {
            filterTextBox.Text = string.Empty;
            RefreshTermsList();
        }

        /// <summary>
        /// Runs on a worker thread. With the filter "AB", the title "Crab cake" is kept because
        /// "ab" is found at index 2 of "crab cake". Each kept term is reported with the next count,
        /// so the third kept term is reported as 3.
        /// </summary>
        private void indexRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A running row count passed as the progress value, not a percentage.
            int i = 1;
            string filterText = (string) e.Argument;
            TermGridRow row;
            TermArticle currentCountryArticle;
            foreach (TermEntry termEntry in domainController.Domain.Terms)
            {
                // Checked once per term, so a cancelled run stops before its next term. Rows it
                // already reported are still delivered to ProgressChanged.
                if (indexRefreshBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The term being edited is never offered as a choice.
                if (currentTerm != null && termEntry.Id == currentTerm.Id) 
                    continue;
                
                // Case-insensitive substring match. An empty filter keeps every term.
                if (filterText != string.Empty && termEntry.Title.ToLower().IndexOf(filterText.ToLower()) < 0)
                    continue;
                
                // Fills a missing date or colour from the full article and stores it on the entry,
                // so later refreshes skip the lookup. If no article is found, the row is still
                // shown without them.
                if (!termEntry.ModifyDate.HasValue || termEntry.MarkColor == null)
                {
                    // Called only when the date or colour is missing, so entries already filled by
                    // an earlier load skip this lookup.
                    currentCountryArticle = 
                        domainController.GetTermArticleById(termEntry.Id);

                    if (currentCountryArticle != null)
                    {
                        termEntry.ModifyDate = currentCountryArticle.ModifyDate;
                        termEntry.MarkColor = currentCountryArticle.MarkColorString;
                    }
                }

                row = new TermGridRow(termEntry);
                // Rows reach the grid only through ProgressChanged, on the UI thread.
                indexRefreshBackgroundWorker.ReportProgress(i , row);
                i++;
            }
        }

        private void indexRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only rows from DoWork carry a UserState; any report without one is ignored.
            if (e.UserState != null)
            {
                TermGridRow row = (TermGridRow) e.UserState;
                indexSandGrid.Rows.Add(row);

                // Case is ignored, but only the preset title is trimmed. Every matching row is
                // selected and scrolled to.
                if (termTitleToSelect != null && row.TermEntry.Title.ToLower() == termTitleToSelect.Trim().ToLower())
                {
                    // Marks the row selected and also adds it to the grid's selection, so
                    // SelectedElements includes it.
                    row.Selected = true;
                    indexSandGrid.SelectElement(row);
                    indexSandGrid.ScrollElementIntoView(row);
                }
            }
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            FilterTermsList();
        }

        /// <summary>
        /// Reloads on every text change, so each keystroke restarts the load from the first term.
        /// </summary>
        private void FilterTermsList()
        {
            RefreshTermsList();
            if (filterTextBox.Text == string.Empty)
            {
                filterTextBox.BackColor = SystemColors.Window;
            }
            else
            {
                // Tints the box while a filter is active.
                filterTextBox.BackColor = Color.MistyRose;
            }
        }

        private void groupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Affects only the grid shown; the setting read in the constructor is not changed
            // here.
            indexSandGrid.Group = groupCheckBox.Checked;
        }

        /// <summary>
        /// Also runs after a cancelled load. RefreshTermsList waits for that and clears the grid,
        /// so a row selected here is removed before the next load.
        /// </summary>
        private void indexRefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A lone result is preselected so Enter or OK returns it directly.
            if (indexSandGrid.Rows.Count == 1)
            {
                indexSandGrid.Rows[0].Selected = true;
                indexSandGrid.SelectElement(indexSandGrid.Rows[0]);
            }
        }

        private void indexSandGrid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Same keys as the filter box, so the dialog can be confirmed or cancelled from either
            // control.
            if (e.KeyCode == Keys.Return)
            {
                // Close is called as well, because a form that is not shown modally does not close
                // when DialogResult is set.
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void LookupTerm_Shown(object sender, EventArgs e)
        {
            // Focusing the filter box lets typing filter at once, and its KeyPress handler then
            // takes Enter and Escape.
            filterTextBox.Focus();
        }

        private void filterTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter accepts the dialog and Escape cancels. Handled stops the key from reaching the
            // text box.
            if (e.KeyChar == '\r')
            {
                // The character '\r' is sent for Enter, and 27 is the Escape character.
                e.Handled = true;
                this.DialogResult = DialogResult.OK;
                Close();
            }
            else if (e.KeyChar == (char)27)
            {
                e.Handled = true;
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #endregion
    }
}

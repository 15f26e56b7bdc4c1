/*
 * Lets the user choose articles either from a flat grid of the project's articles or from a
 * checkable outline tree, and reports the choice for whichever tab is active. Setting
 * ProjectController starts two background workers. The index worker streams each article entry
 * back through progress reports, so grid rows are added on the UI thread. The outline worker
 * fetches the outline root, and its completion handler builds the tree nodes recursively. A
 * refresh asked for while a worker runs is replayed once when it finishes; check state lives in
 * the grid's first cell as text and in each tree node's Checked flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Core.Generic;
using lormeZo.Service.Contracts.Data;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using System.Collections;

namespace Lormezo.CommonControls.Controls
{
    public partial class IndexOutlineSelection : UserControl
    {
        /// <summary>
        /// These text values match CheckValueChecked and CheckValueUnchecked on the Checked column;
        /// counting and id collection compare cell values against CheckedText.
        /// </summary>
        private const string CheckedText = "Y";
        private const string UncheckedText = "N";

        /// <summary>
        /// Holds the label text loaded from resources as a format string whose {0} receives the
        /// selected count, kept because the label's own Text is overwritten on every update.
        /// </summary>
        private string articleCountLabelText;

        public IndexOutlineSelection()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the label text is only applied from resources
            // there.
            articleCountLabelText = articleCountLabel.Text;
        }

        private IProjectController projectController;
        /// <summary>
        /// Set when a refresh is requested while the matching worker is busy; the completion
        /// handler clears the flag and starts one more refresh, so several requests during one run
        /// collapse into a single rerun.
        /// </summary>
        private bool indexRefreshPending;
        private bool outlineRefreshPending;
        public IProjectController ProjectController
        {
            get
            {
                return projectController;
            }
            set
            {
                // Assigning the same controller again does nothing. A different one, including
                // null, reloads both views; with null the workers produce no rows and no nodes.
                if (projectController != value)
                {
                    projectController = value;
                    RefreshIndex();
                    RefreshOutline();
                    // The count is taken at once, while the workers may still be filling the
                    // views; later check changes update it again.
                    UpdateArticleCount();
                }
            }
        }

        private void RefreshIndex()
        {
            // While busy only the flag is set, and the grid is not cleared; the running load keeps
            // appending and the rerun clears it afterwards.
            if (indexBackgroundWorker.IsBusy)
            {
                indexRefreshPending = true;
                return;
            }
            indexDataGridView.Rows.Clear();
            indexBackgroundWorker.RunWorkerAsync();
        }

        private void indexBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (projectController != null)
            {
                // The progress value is only a running row number from 1; UserState carries the
                // entry. Project.Articles is enumerated on the worker thread, while
                // ProgressChanged is raised on the thread that started the worker, so the grid is
                // touched only there.
                int rowIndex = 1;
                foreach (ArticleEntry articleEntry in projectController.Project.Articles)
                {
                    indexBackgroundWorker.ReportProgress(rowIndex++, articleEntry);
                }
            }
        }

        private void indexBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                AddArticleRow((ArticleEntry)e.UserState);
            }
        }

        /// <summary>
        /// Cells are added by position in designer column order: check, title, modified date,
        /// modified user, created date, created user. Missing dates or users show "-", and dates
        /// use the culture's "g" short date and time form. Tag keeps the ArticleEntry for sorting
        /// and id collection.
        /// </summary>
        private void AddArticleRow(ArticleEntry entry)
        {
            DataGridViewRow row = new DataGridViewRow();
            row.Tag = entry;

            DataGridViewCheckBoxXCell checkedCell = new DataGridViewCheckBoxXCell();
            checkedCell.Value = UncheckedText;
            row.Cells.Add(checkedCell);

            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
            cell.Value = entry.Title;
            row.Cells.Add(cell);

            cell = new DataGridViewTextBoxCell();
            cell.Value = entry.ModifyDate != null ? string.Format("{0:g}", entry.ModifyDate.Value) : "-";
            row.Cells.Add(cell);

            cell = new DataGridViewTextBoxCell();
            cell.Value = entry.ModifyUser ?? "-";
            row.Cells.Add(cell);

            cell = new DataGridViewTextBoxCell();
            cell.Value = entry.CreateDate != null ? string.Format("{0:g}", entry.CreateDate.Value) : "-";
            row.Cells.Add(cell);

            cell = new DataGridViewTextBoxCell();
            cell.Value = entry.CreateUser ?? "-";
            row.Cells.Add(cell);

            indexDataGridView.Rows.Add(row);
        } 

        private void UpdateArticleCount()
        {
            this.articleCountLabel.Text = string.Format(articleCountLabelText, SelectedArticleCount);
        }

        private void indexBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Without a pending request nothing happens; otherwise the grid is cleared and
            // reloaded and the count refreshed.
            if (indexRefreshPending)
            {
                indexRefreshPending = false;
                RefreshIndex();
                UpdateArticleCount();
            }
        }

        private void indexDataGridView_DoubleClick(object sender, EventArgs e)
        {
            ToggleSelectedRows();
        }

        /// <summary>
        /// Each selected row flips between "Y" and "N"; for example, one checked and one unchecked
        /// row swap states and the total count stays the same.
        /// </summary>
        private void ToggleSelectedRows()
        {
            foreach (DataGridViewRow row in this.indexDataGridView.SelectedRows)
            {
                var cell = row.Cells[0] as DataGridViewCheckBoxXCell;
                cell.Value = cell.Value == CheckedText ? UncheckedText : CheckedText;
                UpdateArticleCount();
            }
        }

        private void indexContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Both entries are enabled only when at least one row is selected.
            removeSelectionToolStripMenuItem.Enabled = addSelectionToolStripMenuItem.Enabled = indexDataGridView.SelectedRows.Count > 0;
        }

        private void addSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectedRowsChecked = true;
        }

        /// <summary>
        /// Write-only: assigning applies the same state to every selected row, then updates the
        /// count once.
        /// </summary>
        private bool SelectedRowsChecked
        {
            set
            {
                foreach (DataGridViewRow row in this.indexDataGridView.SelectedRows)
                {
                    var cell = row.Cells[0] as DataGridViewCheckBoxXCell;
                    cell.Value = value ? CheckedText : UncheckedText;
                }
                UpdateArticleCount();
            }
        }

        /// <summary>
        /// Like SelectedRowsChecked but covers every row in the grid, selected or not.
        /// </summary>
        private bool AllRowsChecked
        {
            set
            {
                foreach (DataGridViewRow row in this.indexDataGridView.Rows)
                {
                    var cell = row.Cells[0] as DataGridViewCheckBoxXCell;
                    cell.Value = value ? CheckedText : UncheckedText;
                }
                UpdateArticleCount();
            }
        }

        private void removeSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SelectedRowsChecked = false;
        }

        private void indexDataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Only the two date columns get custom ordering; other columns use the grid's default
            // comparison of cell values. Dates are compared from the ArticleEntry in the row Tag
            // rather than the formatted text, which would not sort chronologically.
            if (e.Column == createDateColumn || e.Column == modifyDateColumn)
            {
                var articleEntry1 = indexDataGridView.Rows[e.RowIndex1].Tag as ArticleEntry;
                var articleEntry2 = indexDataGridView.Rows[e.RowIndex2].Tag as ArticleEntry;
                if (e.Column == createDateColumn) e.SortResult = CompareDates(articleEntry1.CreateDate, articleEntry2.CreateDate);
                else e.SortResult = CompareDates(articleEntry1.ModifyDate, articleEntry2.ModifyDate);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A missing date sorts before any real date, and two missing dates are equal; for example
        /// (null, some date) returns -1, so the empty row comes first when ascending.
        /// </summary>
        private int CompareDates(DateTime? date1, DateTime? date2)
        {
            if (date1 != null && date2 != null)
            {
                return date1.Value.CompareTo(date2.Value);
            }
            else if (date1 != null && date2 == null)
            {
                return 1;
            }
            else if (date1 == null && date2 != null)
            {
                return -1;
            }
            return 0;
        }

        private void superTabControl_SelectedTabChanged(object sender, DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs e)
        {
            UpdateArticleCount();
        }

        private void indexDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void indexDataGridView_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void indexDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column 0 is the check column, so a mouse-up there may have flipped a check and the
            // count is read again.
            if (e.ColumnIndex == 0)
            {
                UpdateArticleCount();
            }
        }

        private void indexDataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void indexDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Space and Return toggle every selected row, the same as a double click.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                ToggleSelectedRows();
            }
        }

        private void addAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AllRowsChecked = true;
        }

        private void removeAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AllRowsChecked = false;
        }

        private void RefreshOutline()
        {
            // Layout stays suspended until the worker completes; ResumeLayout runs in
            // outlineBackgroundWorker_RunWorkerCompleted. The nodes are cleared before the
            // completed handler fills them.
            if (outlineBackgroundWorker.IsBusy)
            {
                outlineRefreshPending = true;
                return;
            }
            this.outlineTree.SuspendLayout();
            this.outlineTree.Nodes.Clear();
            outlineBackgroundWorker.RunWorkerAsync();
        }

        private void outlineBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void outlineBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a worker error the tree stays empty, but ResumeLayout still runs to pair the
            // SuspendLayout in RefreshOutline.
            if (e.Error == null && !e.Cancelled)
            {
                // A null Result, as when no controller is set, adds nothing; the root itself gets
                // no tree node, only its descendants.
                PopulateArticleRows(e.Result as INode<TermEntry>, this.outlineTree.Nodes);
            }
            this.outlineTree.ResumeLayout();
            if (outlineRefreshPending)
            {
                outlineRefreshPending = false;
                RefreshOutline();
                UpdateArticleCount();
            }
        }

        private void outlineBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (projectController != null)
            {
                // Only the root is fetched on the worker thread; walking it and creating nodes
                // happens on the UI thread in the completion handler.
                e.Result = projectController.Outline.Root;
            }
        }

        /// <summary>
        /// Depth first: each child becomes a node in the given collection, and its own children are
        /// then added under that node's Nodes.
        /// </summary>
        private void PopulateArticleRows(INode<TermEntry> outlineNode, NodeCollection nodeCollection)
        {
            if (outlineNode != null)
            {
                foreach (var childNode in outlineNode.DirectChildren.Nodes)
                {
                    var adNode = CreateTreeNode(childNode);
                    nodeCollection.Add(adNode);
                    PopulateArticleRows(childNode, adNode.Nodes);
                }
            }
        }

        /// <summary>
        /// The node shows the title, uses the id as DataKey and Name, has a two-state check box,
        /// and keeps the source outline node in Tag for GetCheckedNodesArticleIds.
        /// </summary>
        private Node CreateTreeNode(INode<TermEntry> node)
        {
            return new Node(node.Data.Title)
            {
                DataKey = node.Data.Id,
                Name = node.Data.Id,
                CheckBoxVisible = true,
                CheckBoxThreeState = false,
                CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.CheckBox,
                Tag = node
            };
        }

        private void SetColor(Node node, string color, DevComponents.DotNetBar.ElementStyle nodeStyle)
        {
            // Empty, "0" and "ControlText" keep the shared node style; any other name gets a copy
            // of nodeStyle, so the text color and zeroed padding affect only this node.
            if (!string.IsNullOrEmpty(color) && color != "0" && color != "ControlText")
            {
                DevComponents.DotNetBar.ElementStyle style = new DevComponents.DotNetBar.ElementStyle();
                style.ApplyStyle(nodeStyle);
                style.TextColor = System.Drawing.Color.FromName(color);
                style.PaddingTop = 0;
                style.PaddingBottom = 0;
                style.PaddingLeft = 0;
                node.Style = style;
            }
        }

        private void outlineTree_SelectionChanged(object sender, EventArgs e)
        {
            // Selecting a collapsed node expands it.
            if (outlineTree.SelectedNode != null && !outlineTree.SelectedNode.Expanded)
            {
                outlineTree.SelectedNode.Expand(eTreeAction.Keyboard);
            }
        }

        private void outlineTree_DoubleClick(object sender, EventArgs e)
        {
            if (outlineTree.SelectedNode == null) return;
            // Changing Checked raises AfterCheck, which refreshes the count.
            outlineTree.SelectedNode.Checked = !outlineTree.SelectedNode.Checked;
        }

        private void outlineTree_AfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            UpdateArticleCount();
        }

        /// <summary>
        /// Counts "Y" cells across all rows, not only selected ones.
        /// </summary>
        private int CheckedIndexRowsCount
        {
            get
            {
                var count = 0;
                foreach (DataGridViewRow row in this.indexDataGridView.Rows)
                {
                    var cell = row.Cells[0] as DataGridViewCheckBoxXCell;
                    if (cell.Value.ToString() == CheckedText)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        private int CheckedOutlineNodesCount
        {
            get
            {
                return GetCheckedNodesCount(this.outlineTree.Nodes);
            }
        }

        /// <summary>
        /// Checked nodes count at every depth, independently of their parents: a checked node with
        /// two checked children counts as 3.
        /// </summary>
        private int GetCheckedNodesCount(NodeCollection nodes)
        {
            var count = 0;
            if (nodes != null)
            {
                foreach (Node node in nodes)
                {
                    if (node.Checked) count++;
                    count += GetCheckedNodesCount(node.Nodes);
                }
            }
            return count;
        }

        private void addAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSelectedNodeState(true);
        }

        /// <summary>
        /// AfterCheck is detached while the subtree is updated, so the count is not recomputed per
        /// node, then reattached and the count updated once. A selected node is expected; the
        /// context menu enables these entries only when one exists.
        /// </summary>
        private void SetSelectedNodeState(bool isChecked)
        {
            this.outlineTree.AfterCheck -= new AdvTreeCellEventHandler(outlineTree_AfterCheck);
            SetNodeState(this.outlineTree.SelectedNode, isChecked);
            this.outlineTree.AfterCheck += new AdvTreeCellEventHandler(outlineTree_AfterCheck);
            UpdateArticleCount();
        }

        private void SetAllNodesState(bool isChecked)
        {
            this.outlineTree.AfterCheck -= new AdvTreeCellEventHandler(outlineTree_AfterCheck);
            foreach (Node node in this.outlineTree.Nodes)
            {
                SetNodeState(node, isChecked);
            }
            this.outlineTree.AfterCheck += new AdvTreeCellEventHandler(outlineTree_AfterCheck);
            UpdateArticleCount();
        }

        /// <summary>
        /// Applies the state to the node and, recursively, to all its descendants.
        /// </summary>
        private void SetNodeState(Node node, bool isChecked)
        {
            node.Checked = isChecked;
            foreach (Node childNode in node.Nodes)
            {
                SetNodeState(childNode, isChecked);
            }
        }

        private void outlineContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            addAllNodesToolStripMenuItem.Enabled = removeAllNodesToolStripMenuItem.Enabled = this.outlineTree.SelectedNode != null;
        }

        private void removeAllNodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSelectedNodeState(false);
        }

        private void addOutlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllNodesState(true);
        }

        private void removeOutlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllNodesState(false);
        }

        public int SelectedArticleCount
        {
            get
            {
                int count = 0;

                // Tab index 0 is the index grid; any other tab reads the outline tree.
                if (superTabControl.SelectedTabIndex == 0)
                {
                    count = CheckedIndexRowsCount;
                }
                else
                {
                    count = CheckedOutlineNodesCount;
                }

                return count;
            }
        }

        public IEnumerable<string> SelectedArticleIds
        {
            get
            {
                // The tab is chosen when the property is read, but both sources are lazy
                // iterators, so check states are read only when the result is enumerated.
                if (superTabControl.SelectedTabIndex == 0)
                {
                    return CheckedIndexRowsArticleIds;
                }
                else
                {
                    return CheckedOutlineArticleIds;
                }
            }
        }

        /// <summary>
        /// Ids come out in the grid's current row order, including any sort applied by the user.
        /// </summary>
        private IEnumerable<string> CheckedIndexRowsArticleIds
        {
            get
            {
                foreach (DataGridViewRow row in this.indexDataGridView.Rows)
                {
                    var cell = row.Cells[0] as DataGridViewCheckBoxXCell;
                    if (cell.Value.ToString() == CheckedText)
                    {
                        var entry = row.Tag as ArticleEntry;
                        yield return entry.Id;
                    }
                }
            }
        }

        private IEnumerable<string> CheckedOutlineArticleIds
        {
            get
            {
                return GetCheckedNodesArticleIds(this.outlineTree.Nodes);
            }
        }

        /// <summary>
        /// Pre-order: a checked node's id comes before those of its checked descendants, and a
        /// checked parent and checked child both yield their ids.
        /// </summary>
        private IEnumerable<string> GetCheckedNodesArticleIds(NodeCollection nodes)
        {
            if (nodes != null)
            {
                foreach (Node node in nodes)
                {
                    if (node.Checked)
                    {
                        var outlineNode = node.Tag as INode<TermEntry>;
                        var articleId = outlineNode.Data.Id;
                        yield return articleId;
                    }

                    foreach (var id in GetCheckedNodesArticleIds(node.Nodes))
                    {
                        yield return id;
                    }
                }
            }
        }
    }        
}

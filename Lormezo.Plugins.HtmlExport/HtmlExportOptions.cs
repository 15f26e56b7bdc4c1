/*
 * Builds a modal dialog for a web export, where the user picks a target and an export mode. The
 * target is either a local folder or an FTP server text. The mode is either the whole collection,
 * limited by a depth, or a hand-picked set of outline terms. The constructor fills the default
 * folder, starts a BackgroundWorker that walks the controller's outline, and then sets the radio
 * defaults. The worker creates one TreeNode per term and passes each one through ReportProgress,
 * so ProgressChanged attaches it on the UI thread. Ticking a node spreads the new state to its
 * ancestors, its descendants and same-titled nodes, with AfterCheck detached while that happens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Core.Generic;

namespace Lormezo.Plugins.HtmlExport
{
    /// <summary>
    /// Options dialog for the web export. The caller reads the chosen target, the mode, the depth
    /// and the ticked term ids after the dialog closes.
    /// </summary>
    public class HtmlExportOptions: System.Windows.Forms.Form 
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RadioButton ftpRadioButton;
        private System.Windows.Forms.RadioButton localRadioButton;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private TextBox localDirTextBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox ftpServerTextBox;
        private System.Windows.Forms.GroupBox optionGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel levelsFlowLayoutPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown depthNumericUpDown;
        private System.Windows.Forms.RadioButton allRadioButton;
        private System.Windows.Forms.RadioButton termsRadioButton;
        private System.Windows.Forms.GroupBox outlineGroupBox;
        private System.Windows.Forms.TreeView outlineTreeView;
        private FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button exportButton;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem unselectAllToolStripMenuItem;
        private FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// Designer settings turn on progress reporting and cancellation. RefreshOutline relies on
        /// both: it cancels a running load, and AddNodes hands out nodes through progress reports.
        /// </summary>
        private System.ComponentModel.BackgroundWorker refreshBackgroundWorker;
        /// <summary>
        /// Set once in the constructor. It supplies the base directory, the domain title and the
        /// outline that RefreshOutline and DoWork read.
        /// </summary>
        private DomainController domainController;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The four groups sit in rows 0 to 3 of tableLayoutPanel1: target, options, outline,
        /// buttons. Export and Cancel carry DialogResult OK and Cancel and are the form's Accept
        /// and Cancel buttons, so Enter or Escape closes the dialog with that result. The context
        /// menu is created on components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HtmlExportOptions));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.outlineGroupBox = new System.Windows.Forms.GroupBox();
            this.outlineTreeView = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unselectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ftpRadioButton = new System.Windows.Forms.RadioButton();
            this.localRadioButton = new System.Windows.Forms.RadioButton();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.localDirTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.ftpServerTextBox = new System.Windows.Forms.TextBox();
            this.optionGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.levelsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.depthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.allRadioButton = new System.Windows.Forms.RadioButton();
            this.termsRadioButton = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.refreshBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.outlineGroupBox.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.optionGroupBox.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.levelsFlowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.depthNumericUpDown)).BeginInit();
            this.SuspendLayout();
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.outlineGroupBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.optionGroupBox, 0, 1);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AccessibleDescription = null;
            this.flowLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.BackgroundImage = null;
            this.flowLayoutPanel2.Controls.Add(this.cancelButton);
            this.flowLayoutPanel2.Controls.Add(this.exportButton);
            this.flowLayoutPanel2.Font = null;
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = null;
            this.cancelButton.Name = "cancelButton";
            // 
            // exportButton
            // 
            this.exportButton.AccessibleDescription = null;
            this.exportButton.AccessibleName = null;
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.BackgroundImage = null;
            this.exportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.exportButton.Font = null;
            this.exportButton.Name = "exportButton";
            // 
            // outlineGroupBox
            // 
            this.outlineGroupBox.AccessibleDescription = null;
            this.outlineGroupBox.AccessibleName = null;
            resources.ApplyResources(this.outlineGroupBox, "outlineGroupBox");
            this.outlineGroupBox.BackgroundImage = null;
            this.outlineGroupBox.Controls.Add(this.outlineTreeView);
            this.outlineGroupBox.Font = null;
            this.outlineGroupBox.Name = "outlineGroupBox";
            this.outlineGroupBox.TabStop = false;
            // 
            // outlineTreeView
            // 
            this.outlineTreeView.AccessibleDescription = null;
            this.outlineTreeView.AccessibleName = null;
            resources.ApplyResources(this.outlineTreeView, "outlineTreeView");
            this.outlineTreeView.BackgroundImage = null;
            this.outlineTreeView.CheckBoxes = true;
            this.outlineTreeView.ContextMenuStrip = this.contextMenuStrip1;
            this.outlineTreeView.Font = null;
            this.outlineTreeView.Name = "outlineTreeView";
            this.outlineTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
            this.outlineTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outlineTreeView_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleDescription = null;
            this.contextMenuStrip1.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.BackgroundImage = null;
            this.contextMenuStrip1.Font = null;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.unselectAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.AccessibleDescription = null;
            this.selectAllToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.BackgroundImage = null;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // unselectAllToolStripMenuItem
            // 
            this.unselectAllToolStripMenuItem.AccessibleDescription = null;
            this.unselectAllToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.unselectAllToolStripMenuItem, "unselectAllToolStripMenuItem");
            this.unselectAllToolStripMenuItem.BackgroundImage = null;
            this.unselectAllToolStripMenuItem.Name = "unselectAllToolStripMenuItem";
            this.unselectAllToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.unselectAllToolStripMenuItem.Click += new System.EventHandler(this.unselectAllToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AccessibleDescription = null;
            this.tableLayoutPanel2.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.BackgroundImage = null;
            this.tableLayoutPanel2.Controls.Add(this.ftpRadioButton, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.localRadioButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.ftpServerTextBox, 1, 1);
            this.tableLayoutPanel2.Font = null;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ftpRadioButton
            // 
            this.ftpRadioButton.AccessibleDescription = null;
            this.ftpRadioButton.AccessibleName = null;
            resources.ApplyResources(this.ftpRadioButton, "ftpRadioButton");
            this.ftpRadioButton.BackgroundImage = null;
            this.ftpRadioButton.Font = null;
            this.ftpRadioButton.Name = "ftpRadioButton";
            this.ftpRadioButton.TabStop = true;
            this.ftpRadioButton.UseVisualStyleBackColor = true;
            // 
            // localRadioButton
            // 
            this.localRadioButton.AccessibleDescription = null;
            this.localRadioButton.AccessibleName = null;
            resources.ApplyResources(this.localRadioButton, "localRadioButton");
            this.localRadioButton.BackgroundImage = null;
            this.localRadioButton.Font = null;
            this.localRadioButton.Name = "localRadioButton";
            this.localRadioButton.TabStop = true;
            this.localRadioButton.UseVisualStyleBackColor = true;
            this.localRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AccessibleDescription = null;
            this.flowLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.BackgroundImage = null;
            this.flowLayoutPanel1.Controls.Add(this.localDirTextBox);
            this.flowLayoutPanel1.Controls.Add(this.browseButton);
            this.flowLayoutPanel1.Font = null;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // localDirTextBox
            // 
            this.localDirTextBox.AccessibleDescription = null;
            this.localDirTextBox.AccessibleName = null;
            resources.ApplyResources(this.localDirTextBox, "localDirTextBox");
            this.localDirTextBox.BackgroundImage = null;
            this.localDirTextBox.Font = null;
            this.localDirTextBox.Name = "localDirTextBox";
            // 
            // browseButton
            // 
            this.browseButton.AccessibleDescription = null;
            this.browseButton.AccessibleName = null;
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.BackgroundImage = null;
            this.browseButton.Font = null;
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // ftpServerTextBox
            // 
            this.ftpServerTextBox.AccessibleDescription = null;
            this.ftpServerTextBox.AccessibleName = null;
            resources.ApplyResources(this.ftpServerTextBox, "ftpServerTextBox");
            this.ftpServerTextBox.BackgroundImage = null;
            this.ftpServerTextBox.Font = null;
            this.ftpServerTextBox.Name = "ftpServerTextBox";
            // 
            // optionGroupBox
            // 
            this.optionGroupBox.AccessibleDescription = null;
            this.optionGroupBox.AccessibleName = null;
            resources.ApplyResources(this.optionGroupBox, "optionGroupBox");
            this.optionGroupBox.BackgroundImage = null;
            this.optionGroupBox.Controls.Add(this.tableLayoutPanel3);
            this.optionGroupBox.Font = null;
            this.optionGroupBox.Name = "optionGroupBox";
            this.optionGroupBox.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AccessibleDescription = null;
            this.tableLayoutPanel3.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackgroundImage = null;
            this.tableLayoutPanel3.Controls.Add(this.levelsFlowLayoutPanel, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.allRadioButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.termsRadioButton, 0, 2);
            this.tableLayoutPanel3.Font = null;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // levelsFlowLayoutPanel
            // 
            this.levelsFlowLayoutPanel.AccessibleDescription = null;
            this.levelsFlowLayoutPanel.AccessibleName = null;
            resources.ApplyResources(this.levelsFlowLayoutPanel, "levelsFlowLayoutPanel");
            this.levelsFlowLayoutPanel.BackgroundImage = null;
            this.levelsFlowLayoutPanel.Controls.Add(this.label1);
            this.levelsFlowLayoutPanel.Controls.Add(this.depthNumericUpDown);
            this.levelsFlowLayoutPanel.Font = null;
            this.levelsFlowLayoutPanel.Name = "levelsFlowLayoutPanel";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // depthNumericUpDown
            // 
            this.depthNumericUpDown.AccessibleDescription = null;
            this.depthNumericUpDown.AccessibleName = null;
            resources.ApplyResources(this.depthNumericUpDown, "depthNumericUpDown");
            this.depthNumericUpDown.Font = null;
            this.depthNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.depthNumericUpDown.Name = "depthNumericUpDown";
            this.depthNumericUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // allRadioButton
            // 
            this.allRadioButton.AccessibleDescription = null;
            this.allRadioButton.AccessibleName = null;
            resources.ApplyResources(this.allRadioButton, "allRadioButton");
            this.allRadioButton.BackgroundImage = null;
            this.tableLayoutPanel3.SetColumnSpan(this.allRadioButton, 2);
            this.allRadioButton.Font = null;
            this.allRadioButton.Name = "allRadioButton";
            this.allRadioButton.TabStop = true;
            this.allRadioButton.UseVisualStyleBackColor = true;
            this.allRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // termsRadioButton
            // 
            this.termsRadioButton.AccessibleDescription = null;
            this.termsRadioButton.AccessibleName = null;
            resources.ApplyResources(this.termsRadioButton, "termsRadioButton");
            this.termsRadioButton.BackgroundImage = null;
            this.tableLayoutPanel3.SetColumnSpan(this.termsRadioButton, 2);
            this.termsRadioButton.Font = null;
            this.termsRadioButton.Name = "termsRadioButton";
            this.termsRadioButton.TabStop = true;
            this.termsRadioButton.UseVisualStyleBackColor = true;
            this.termsRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // refreshBackgroundWorker
            // 
            this.refreshBackgroundWorker.WorkerReportsProgress = true;
            this.refreshBackgroundWorker.WorkerSupportsCancellation = true;
            this.refreshBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.refreshBackgroundWorker_DoWork);
            this.refreshBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.refreshBackgroundWorker_ProgressChanged);
            this.refreshBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.refreshBackgroundWorker_RunWorkerCompleted);
            // 
            // HtmlExportOptions
            // 
            this.AcceptButton = this.exportButton;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HtmlExportOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.outlineGroupBox.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.optionGroupBox.ResumeLayout(false);
            this.optionGroupBox.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.levelsFlowLayoutPanel.ResumeLayout(false);
            this.levelsFlowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.depthNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The controller is dereferenced at once, so it must not be null.
        /// </summary>
        public HtmlExportOptions(DomainController controller)
        {
            InitializeComponent();
            this.domainController = controller;

            // The default target is the controller's base directory with the export\web subfolder
            // appended.
            this.localDirTextBox.Text = domainController.BaseDirectory + "\\export\\web";
            // The outline is loaded before any mode is chosen. UpdateOptions later hides the
            // outline group unless term mode is selected.
            RefreshOutline();

            // The radio defaults are set after InitializeComponent. UpdateOptions is then called
            // directly, so the enabled states are right even if no CheckedChanged fired.
            allRadioButton.Checked = true;
            localRadioButton.Checked = true;

            UpdateOptions();            
        }

        public string LocalTargetPath
        {
            get
            {
                // Null unless the local target is chosen. FtpServerPath works the other way, so at
                // most one of the two is non-null.
                return localRadioButton.Checked ? localDirTextBox.Text : null;
            }
        }

        /// <summary>
        /// When false, term mode is active. CheckedTermIDs then describes the selection, and
        /// ContentDepth belongs to the other mode.
        /// </summary>
        public bool ExportAll
        {
            get
            {
                return allRadioButton.Checked;
            }
        }

        public int ContentDepth
        {
            get
            {
                // Ranges from 0 to the designer maximum of 10, with a default of 3.
                return (int)depthNumericUpDown.Value;
            }
        }

        public string FtpServerPath
        {
            get
            {
                // The server text is returned exactly as typed.
                return ftpRadioButton.Checked ? ftpServerTextBox.Text : null;
            }
        }

        /// <summary>
        /// Called from each radio button's CheckedChanged and once from the constructor. The depth
        /// panel is usable only in whole-collection mode, and the outline only in term mode.
        /// </summary>
        protected void UpdateOptions()
        {
            levelsFlowLayoutPanel.Enabled = allRadioButton.Checked;
            outlineTreeView.Enabled = termsRadioButton.Checked;
            outlineGroupBox.Visible = termsRadioButton.Checked;
            // ftpRadioButton has no CheckedChanged handler of its own. It shares a container with
            // localRadioButton, so its changes arrive through that button's event.
            localDirTextBox.Enabled = browseButton.Enabled = localRadioButton.Checked;
            ftpServerTextBox.Enabled = ftpRadioButton.Checked;
        }

        /// <summary>
        /// Rebuilds the tree from scratch. A root node for the domain is added synchronously, and
        /// the worker attaches the term nodes beneath it.
        /// </summary>
        private void RefreshOutline()
        {
            // With no outline the tree stays empty and no load starts.
            if (domainController.Outline == null)
                return;

            // A running load must stop before the tree is cleared. Pumping messages lets pending
            // progress events run on this thread while the worker finishes.
            if (refreshBackgroundWorker.IsBusy)
            {
                refreshBackgroundWorker.CancelAsync();
                while (refreshBackgroundWorker.IsBusy)
                    Application.DoEvents();
            }

            outlineTreeView.Nodes.Clear();

            // The root takes the domain's title, so the domain must be an Article or the cast
            // throws.
            TreeNode root = new TreeNode(((Article)domainController.Domain).Title);
            root.Tag = domainController.Outline.Root;
            root.Checked = true;
            outlineTreeView.Nodes.Add(root);

            root.Expand();
            root.ExpandAll();

            // Lets the root node paint before the background load begins.
            Application.DoEvents();

            // RunWorkerAsync throws InvalidOperationException while the worker is busy, hence the
            // check. The root's child collection becomes the worker argument, and the top-level
            // terms are attached there.
            if (!refreshBackgroundWorker.IsBusy)
                refreshBackgroundWorker.RunWorkerAsync(root.Nodes);
        }

        /// <summary>
        /// Sets the state on the node and every descendant. AfterCheck still fires for each set
        /// unless the caller has detached it.
        /// </summary>
        protected void CheckNodes(TreeNode node, bool isChecked)
        {
            if (node == null)
                return;

            node.Checked = isChecked;

            foreach (TreeNode n in node.Nodes)
                CheckNodes(n, isChecked);
        }

        /// <summary>
        /// Example: ticking C under root &gt; A &gt; B ticks B and A, then C's subtree, then every
        /// node titled like C elsewhere. Unticking C clears only its subtree and its namesakes, and
        /// its ancestors stay ticked.
        /// </summary>
        private void outlineTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The handler below sets Checked on other nodes, and each of those sets would raise
            // AfterCheck again. Detaching it here stops that recursion, so it must be re-attached
            // on every path out.
            outlineTreeView.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);

            if (e.Node.Checked)
            {
                CheckParentNodes(e.Node);
                // Holding Ctrl while ticking checks only this node and its ancestors, leaving its
                // children as they were.
                if (Control.ModifierKeys != Keys.Control)                
                    CheckChildNodes(e.Node, true);

                e.Node.Expand();
            }
            else
            {
                // Unticking leaves ancestors ticked, so a parent can remain ticked with no ticked
                // children.
                CheckChildNodes(e.Node, false);
            }

            // The same term text can appear in several branches. Every node with that text takes
            // the new state, so all copies of a term agree.
            foreach (TreeNode node in outlineTreeView.Nodes)
                CheckNodeByName(node, e.Node.Text, e.Node.Checked);

            // The root stands for the whole collection and stays ticked even if the user unticks
            // it.
            outlineTreeView.Nodes[0].Checked = true;
            outlineTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
        }

        private void CheckParentNodes(TreeNode node)
        {
            // Only reached for a newly checked node, so this ticks every ancestor and a checked
            // term never sits under an unticked parent.
            if (node.Parent == null)
                return;

            if (node.Parent.Checked != node.Checked)
                node.Parent.Checked = node.Checked;

            CheckParentNodes(node.Parent);
        }

        /// <summary>
        /// The node itself is included, so this sets a whole subtree, starting point included, to
        /// one value.
        /// </summary>
        private void CheckChildNodes(TreeNode node, bool value)
        {
            if (node == null)
                return;

            node.Checked = value;

            if (node.Nodes == null || node.Nodes.Count == 0)
                return;

            foreach (TreeNode n in node.Nodes)
                CheckChildNodes(n, value);
        }

        /// <summary>
        /// Walks the full subtree and compares titles with an exact, case-sensitive string
        /// equality. A match's children change only if they match too.
        /// </summary>
        private void CheckNodeByName(TreeNode node, string text, bool isChecked)
        {
            if (node.Text == text)
            {
                if (node.Checked != isChecked)
                    node.Checked = isChecked;
            }

            foreach (TreeNode n in node.Nodes)
                CheckNodeByName(n, text, isChecked);
        }

        /// <summary>
        /// Expects the root node to exist. It gathers ids in the same way as CheckedTermIDs, but
        /// into an ArrayList.
        /// </summary>
        private ArrayList GetCheckedTerms()
        {
            ArrayList list = new ArrayList();

            // The root node is skipped. Its Tag is the outline root, not a term.
            foreach (TreeNode node in outlineTreeView.Nodes[0].Nodes)
                AddCheckedNodeToList(node, list);

            return list;
        }

        /// <summary>
        /// The walk continues through unticked nodes. A ticked node under an unticked parent, which
        /// the context menu can produce, is therefore still listed.
        /// </summary>
        private void AddCheckedNodeToList(TreeNode node, ArrayList list)
        {
            if (node.Checked)
            {
                // Every node below the root is tagged by AddNodes with its outline node, so this
                // cast holds for them.
                INode<TermEntry> termNode = (INode<TermEntry>)node.Tag;

                // A term placed in several branches is listed once, in the order first met.
                if (!list.Contains(termNode.Data.Id))
                    list.Add(termNode.Data.Id);
            }

            foreach (TreeNode n in node.Nodes)
                AddCheckedNodeToList(n, list);
        }

        /// <summary>
        /// Walks the outline depth-first and creates one ticked node per direct child, recursing
        /// into each. It returns the node matching oSelected, or null. On cancellation it returns
        /// null at once and leaves the remaining siblings unbuilt.
        /// </summary>
        private TreeNode AddNodes(TreeNodeCollection nodes, INode<TermEntry> parent, object oSelected)
        {
            TreeNode matchNode = null;
            // Every report sends the same value 1. ProgressChanged ignores the percentage and uses
            // only the user state.
            int progress = 1;

            // Runs on the worker thread, so nodes are not added to the tree here. Each node is
            // handed to ProgressChanged, which BackgroundWorker raises on the UI thread.
            foreach (INode<TermEntry> child in parent.DirectChildren.Nodes)
            {
                // Checked before each child at every depth, so a cancel stops the whole recursion
                // soon after it is requested.
                if (refreshBackgroundWorker.CancellationPending)
                    return null;
                
                TreeNode tn = new TreeNode(child.Data.Title);
                tn.Tag = child;
                // New nodes start ticked, like the root, so term mode begins with every term
                // selected.
                tn.Checked = true;
                tn.Expand();

                // set node's mark color if needed
                string strColor = child.Data.MarkColor;
                if (strColor != null)
                {
                    try
                    {
                        Color color = Color.FromName(strColor);
                        // Color.FromName yields a color with every ARGB component zero for a name
                        // it does not recognise. The alpha test then keeps the default text color.
                        if (color.A != 0)
                            tn.ForeColor = color;
                    }
                    catch (Exception) { }
                }
                

                // Pairs the node with the collection it belongs in. At the top level that is the
                // root's Nodes, and deeper down it is the parent TreeNode's Nodes.
                refreshBackgroundWorker.ReportProgress(progress, new TreeNodeProgress(nodes, tn));
                Application.DoEvents();

                // The last match found in depth-first order wins.
                if (child == oSelected)
                    matchNode = tn;

                // The children are built into tn.Nodes before tn is attached to the tree by the
                // queued progress event.
                TreeNode returned = AddNodes(tn.Nodes, child, oSelected);

                if (returned != null)
                    matchNode = returned;
            }

            return matchNode;
        }

        /// <summary>
        /// Receives the root's child collection that RefreshOutline passed to RunWorkerAsync.
        /// </summary>
        private void refreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // No node is looked for, so the result of AddNodes is not used.
            object selected = null;
            AddNodes((TreeNodeCollection)e.Argument, domainController.Outline.Root, selected);
        }

        /// <summary>
        /// This also runs after a cancelled load, expanding whatever part of the tree was attached.
        /// </summary>
        private void refreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (outlineTreeView.Nodes.Count > 0)
                outlineTreeView.Nodes[0].ExpandAll();
        }

        /// <summary>
        /// Raised on the UI thread, so the node is safely added to its target collection here.
        /// Reports without a TreeNodeProgress payload are ignored.
        /// </summary>
        private void refreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                TreeNodeProgress tnd = (TreeNodeProgress)e.UserState;
 
                if (tnd.Node != null && tnd.Nodes != null)
                    tnd.Nodes.Add(tnd.Node);
            }
        }

        /// <summary>
        /// Runs for any mouse button. A right-click therefore selects the node under the pointer
        /// before the context menu opens, and the menu items act on that node.
        /// </summary>
        private void outlineTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // set selected node to null if clicked on empty space.
            outlineTreeView.SelectedNode = outlineTreeView.GetNodeAt(e.X, e.Y);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Browsing starts at the current text. Cancelling leaves the text unchanged.
            folderBrowserDialog.SelectedPath = localDirTextBox.Text;
            DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                localDirTextBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateOptions();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only on the node under the last mouse press. A press on empty space clears it,
            // and the menu then does nothing.
            if (outlineTreeView.SelectedNode != null)
            {
                // Detached so only this subtree changes. Ancestors and same-named nodes elsewhere
                // are not updated.
                outlineTreeView.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
                CheckChildNodes(outlineTreeView.SelectedNode, true);
                outlineTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
            }
        }

        /// <summary>
        /// Unticks the selected subtree without touching ancestors or namesakes. Because AfterCheck
        /// is detached, the root is not re-ticked if it was the target.
        /// </summary>
        private void unselectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (outlineTreeView.SelectedNode != null)
            {
                outlineTreeView.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
                CheckChildNodes(outlineTreeView.SelectedNode, false);
                outlineTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.outlineTreeView_AfterCheck);
            }
        }

        /// <summary>
        /// Ids come in depth-first order of first appearance. The list is empty when the tree has
        /// no nodes, as with no outline, or when no term node is ticked.
        /// </summary>
        public List<string> CheckedTermIDs
        {
            get
            {
                List<string> list = new List<string>();

                // Same walk as GetCheckedTerms. The root is left out, and each id appears once.
                if (outlineTreeView.Nodes.Count == 0)
                    return list;

                foreach (TreeNode node in outlineTreeView.Nodes[0].Nodes)
                    AddCheckedNodeToList(node, list);

                return list;
            }
        }

        /// <summary>
        /// Same traversal as the ArrayList overload, typed for the public CheckedTermIDs property.
        /// </summary>
        private void AddCheckedNodeToList(TreeNode node, List<string> list)
        {
            if (node.Checked)
            {
                INode<TermEntry> termNode = (INode<TermEntry>)node.Tag;

                if (!list.Contains(termNode.Data.Id))
                    list.Add(termNode.Data.Id);
            }

            foreach (TreeNode n in node.Nodes)
                AddCheckedNodeToList(n, list);
        }

    }

    /// <summary>
    /// Carries a new node and the collection it belongs in from the worker to the UI thread.
    /// </summary>
    class TreeNodeProgress
    {
        /// <summary>
        /// The collection that should receive Node. ProgressChanged skips the pair if either field
        /// is null.
        /// </summary>
        public TreeNodeCollection Nodes;
        public TreeNode Node;

        public TreeNodeProgress(TreeNodeCollection nodes, TreeNode node)
        {
            this.Nodes = nodes;
            this.Node = node;
        }
    }

}

/*
 * Shows a fixed dialog that collects the settings for a Word export: the target file path, whether
 * to export all terms or only the current article, and for an all-terms export whether to follow
 * the outline or the index order. The constructor fills in a default path and enables the
 * current-article choice only for URLs with a known prefix. UpdateRadioBoxes then enables or
 * disables the dependent controls for whichever scope is selected. The caller reads the results
 * through the read-only properties after the dialog closes with OK from the export button.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Lormezo.Core;

namespace Lormezo.Plugins.WordExport
{
	public class WordExportOptions : Form
	{
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox targetGroupBox;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
		private System.Windows.Forms.TextBox filenameTextBox;
		private System.Windows.Forms.Button browseLocalButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton ownerRadioButton;
		private System.Windows.Forms.CheckBox includeChildrenCheckBox;
		private System.Windows.Forms.RadioButton allRadioButton;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.RadioButton outlineRadioButton;
		private System.Windows.Forms.RadioButton indexRadioButton;
		private System.Windows.Forms.RadioButton currentRadioButton;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox referenceCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button exportButton;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;


		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Domain specific fields

		/// <summary>
		/// Supplies the base directory and the domain title, which are used for the default path
		/// and for the save dialog's initial file name.
		/// </summary>
		private DomainController domainController;
		/// <summary>
		/// May be null, in which case the current-article option stays disabled.
		/// </summary>
		private string currentArticleUrl;

		#endregion
		#region Constructor

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordExportOptions));
			this.targetGroupBox = new System.Windows.Forms.GroupBox();
			this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
			this.filenameTextBox = new System.Windows.Forms.TextBox();
			this.browseLocalButton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.ownerRadioButton = new System.Windows.Forms.RadioButton();
			this.includeChildrenCheckBox = new System.Windows.Forms.CheckBox();
			this.allRadioButton = new System.Windows.Forms.RadioButton();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.outlineRadioButton = new System.Windows.Forms.RadioButton();
			this.indexRadioButton = new System.Windows.Forms.RadioButton();
			this.currentRadioButton = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.referenceCheckBox = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.exportButton = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.targetGroupBox.SuspendLayout();
			this.flowLayoutPanel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.flowLayoutPanel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// targetGroupBox
			// 
			this.targetGroupBox.Controls.Add(this.flowLayoutPanel3);
			resources.ApplyResources(this.targetGroupBox, "targetGroupBox");
			this.targetGroupBox.Name = "targetGroupBox";
			this.targetGroupBox.TabStop = false;
			// 
			// flowLayoutPanel3
			// 
			resources.ApplyResources(this.flowLayoutPanel3, "flowLayoutPanel3");
			this.flowLayoutPanel3.Controls.Add(this.filenameTextBox);
			this.flowLayoutPanel3.Controls.Add(this.browseLocalButton);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			// 
			// filenameTextBox
			// 
			resources.ApplyResources(this.filenameTextBox, "filenameTextBox");
			this.filenameTextBox.Name = "filenameTextBox";
			// 
			// browseLocalButton
			// 
			resources.ApplyResources(this.browseLocalButton, "browseLocalButton");
			this.browseLocalButton.Name = "browseLocalButton";
			this.browseLocalButton.Click += new System.EventHandler(this.browseLocalButton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.ownerRadioButton, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.includeChildrenCheckBox, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.allRadioButton, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.currentRadioButton, 0, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ownerRadioButton
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.ownerRadioButton, 2);
			resources.ApplyResources(this.ownerRadioButton, "ownerRadioButton");
			this.ownerRadioButton.Name = "ownerRadioButton";
			this.ownerRadioButton.CheckedChanged += new System.EventHandler(this.UpdaterChanged);
			// 
			// includeChildrenCheckBox
			// 
			resources.ApplyResources(this.includeChildrenCheckBox, "includeChildrenCheckBox");
			this.includeChildrenCheckBox.Name = "includeChildrenCheckBox";
			// 
			// allRadioButton
			// 
			this.allRadioButton.Checked = true;
			this.tableLayoutPanel1.SetColumnSpan(this.allRadioButton, 2);
			resources.ApplyResources(this.allRadioButton, "allRadioButton");
			this.allRadioButton.Name = "allRadioButton";
			this.allRadioButton.TabStop = true;
			this.allRadioButton.CheckedChanged += new System.EventHandler(this.UpdaterChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.label1);
			this.flowLayoutPanel1.Controls.Add(this.outlineRadioButton);
			this.flowLayoutPanel1.Controls.Add(this.indexRadioButton);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// outlineRadioButton
			// 
			resources.ApplyResources(this.outlineRadioButton, "outlineRadioButton");
			this.outlineRadioButton.Name = "outlineRadioButton";
			// 
			// indexRadioButton
			// 
			resources.ApplyResources(this.indexRadioButton, "indexRadioButton");
			this.indexRadioButton.Name = "indexRadioButton";
			// 
			// currentRadioButton
			// 
			resources.ApplyResources(this.currentRadioButton, "currentRadioButton");
			this.tableLayoutPanel1.SetColumnSpan(this.currentRadioButton, 2);
			this.currentRadioButton.Name = "currentRadioButton";
			this.currentRadioButton.CheckedChanged += new System.EventHandler(this.UpdaterChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.referenceCheckBox);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// referenceCheckBox
			// 
			resources.ApplyResources(this.referenceCheckBox, "referenceCheckBox");
			this.referenceCheckBox.Name = "referenceCheckBox";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.targetGroupBox, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel4, 0, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// flowLayoutPanel4
			// 
			resources.ApplyResources(this.flowLayoutPanel4, "flowLayoutPanel4");
			this.flowLayoutPanel4.Controls.Add(this.cancelButton);
			this.flowLayoutPanel4.Controls.Add(this.exportButton);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// exportButton
			// 
			resources.ApplyResources(this.exportButton, "exportButton");
			this.exportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.exportButton.Name = "exportButton";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "doc";
			// 
			// WordExportOptions
			// 
			this.AcceptButton = this.exportButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.Controls.Add(this.tableLayoutPanel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WordExportOptions";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.targetGroupBox.ResumeLayout(false);
			this.targetGroupBox.PerformLayout();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.flowLayoutPanel3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.flowLayoutPanel4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Initializes a new instance of the WordExportOptions class
		/// </summary>
		/// <param name="controller">The domain controller</param>
		/// <param name="currentUrl">The URL of the article currently viewed</param>
		public WordExportOptions(DomainController controller, string currentUrl)
		{
			this.InitializeComponent();

			this.domainController = controller;
			this.currentArticleUrl = currentUrl;

			// For example, BaseDirectory "C:\data" and Title "Glossary" give
			// "C:\data\Glossary.doc".
			this.filenameTextBox.Text = Path.Combine(this.domainController.BaseDirectory, this.domainController.Domain.Title + ".doc");

			// The null test runs first, so StartsWith is never called on a null URL.
			this.currentRadioButton.Enabled = 
				this.currentArticleUrl != null && 
					(this.currentArticleUrl.StartsWith(Constants.DOMAIN_PROTOCOL) ||
					this.currentArticleUrl.StartsWith(Constants.TERM_PROTOCOL));

			this.outlineRadioButton.Checked = true;
			// allRadioButton is checked in InitializeComponent before its CheckedChanged handler
			// is attached, so the initial enabled state has to be set here.
			this.UpdateRadioBoxes();
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the location of the file
		/// </summary>
		public string Filename
		{
			// Returns the text exactly as typed, with no check that the path is valid.
			get { return this.filenameTextBox.Text; }
			set { this.filenameTextBox.Text = value; }
		}

		/// <summary>
		/// Gets the URL of the currentArticle 
		/// </summary>
		public string CurrentArticleUrl
		{
			get { return this.currentArticleUrl; }
		}

		/// <summary>
		/// Gets whether to export the outline or the index
		/// </summary>
		public bool ExportOutline
		{
			// False means index order. This only matters when all terms are exported, because
			// these buttons are disabled otherwise but keep their checked state.
			get { return this.outlineRadioButton.Checked; }
		}

		/// <summary>
		/// Gets a value indicating wether to include children of the current article in the export
		/// </summary>
		public bool IncludeChildren
		{
			get { return this.includeChildrenCheckBox.Checked; }
		}

		/// <summary>
		/// Gets whether to export only the current article
		/// </summary>
		public bool ExportCurrentArticle
		{
			get { return this.currentRadioButton.Checked; }
		}

		#endregion

		#region Widget event handlers

		private void browseLocalButton_Click(object sender, EventArgs e)
		{
			// The extension "doc" is already set as DefaultExt, so only the title is used as the
			// starting name.
			this.saveFileDialog.FileName = this.domainController.Domain.Title;
			this.saveFileDialog.Title = resources.WordExportStrings.SaveAsTitle; 
			this.saveFileDialog.Filter = resources.WordExportStrings.SaveAsFilter;

			DialogResult d = this.saveFileDialog.ShowDialog();
			// On cancel, the previously shown path is kept.
			if (d == DialogResult.OK)
			{
				this.filenameTextBox.Text = this.saveFileDialog.FileName;
			}
		}

		/// <summary>
		/// Shared by three radio buttons. It fires both for the button that becomes unchecked and
		/// for the one that becomes checked, and recomputing the state twice gives the same result.
		/// </summary>
		private void UpdaterChanged(object sender, EventArgs e)
		{
			this.UpdateRadioBoxes();
		}

		private void UpdateRadioBoxes()
		{
			// Outline or index order applies only to an all-terms export, and including children
			// applies only to the current article. With the owner button selected, both are
			// disabled.
			this.indexRadioButton.Enabled = this.outlineRadioButton.Enabled = this.allRadioButton.Checked;
			this.includeChildrenCheckBox.Enabled = this.currentRadioButton.Checked;
		}

		#endregion
	}
}

/*
 * Shows a progress window while a BackgroundWorker builds one combined HTML file from the domain's
 * generated pages and passes it to WordOpener. The caller sets the properties and then shows the
 * form. Load sizes the progress bar to the expected number of steps and starts the worker. DoWork
 * takes the body of index.html or of the current article, appends the body of each term page in
 * outline or index order, removes font and anchor tags, and writes the result. It then calls
 * WordOpener with a temporary file, copies that file to the target path, deletes the intermediate
 * files and opens the target. Progress values are raw step counts rather than percentages, and
 * they are shown through ProgressChanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Text.RegularExpressions;

using WordController;

using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.Core.Generic;

namespace Lormezo.Plugins.WordExport
{
	public class WordExportWorker : Form
	{
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label progressTitleLabel;
		private BackgroundWorker backgroundWorker;

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Domain specific fields

		private DomainController domainController;
		private string filename;
		private bool exportAllTerms;
		private bool exportOutline;
		private bool exportCurrentArticle;
		private bool includeChildren;

		// Store the current culture, because the culture is not passed to child threads
		private CultureInfo currentCulture;
		/// <summary>
		/// Must be set before the form is shown whenever ExportCurrentArticle is true, because Load
		/// and DoWork call StartsWith on it.
		/// </summary>
		private string currentArticleUrl;

		#endregion
		#region Constructor

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WordExportWorker));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressTitleLabel = new System.Windows.Forms.Label();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AccessibleDescription = null;
			this.tableLayoutPanel1.AccessibleName = null;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.BackgroundImage = null;
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.progressTitleLabel, 0, 0);
			this.tableLayoutPanel1.Font = null;
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// progressBar
			// 
			this.progressBar.AccessibleDescription = null;
			this.progressBar.AccessibleName = null;
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.BackgroundImage = null;
			this.progressBar.Font = null;
			this.progressBar.Name = "progressBar";
			// 
			// progressTitleLabel
			// 
			this.progressTitleLabel.AccessibleDescription = null;
			this.progressTitleLabel.AccessibleName = null;
			resources.ApplyResources(this.progressTitleLabel, "progressTitleLabel");
			this.progressTitleLabel.Font = null;
			this.progressTitleLabel.Name = "progressTitleLabel";
			// 
			// backgroundWorker
			// 
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// WordExportWorker
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WordExportWorker";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.WordExportWorker_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initializes a new instance of the WordExportWorker class
		/// </summary>
		/// <param name="controller">The domain controller</param>
		/// <param name="targetFile">The file to write export to</param>
		public WordExportWorker(DomainController controller, string targetFile)
		{
			this.InitializeComponent();

			this.domainController = controller;
			this.filename = targetFile;

			this.exportAllTerms = true;
			this.exportOutline = false;
			this.exportCurrentArticle = false;

			// Captured on the UI thread, then reapplied inside DoWork.
			this.currentCulture = Thread.CurrentThread.CurrentCulture;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the URL associated with the current article
		/// </summary>
		public string CurrentArticleUrl
		{
			get { return this.currentArticleUrl; }
			set { this.currentArticleUrl = value; }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether children of the current article is to be included
		/// </summary>
		public bool IncludeChildren
		{
			get { return this.includeChildren; }
			set { this.includeChildren = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating wether to export outline or index
		/// </summary>
		public bool ExportOutline
		{
			get { return this.exportOutline; }
			set { this.exportOutline = value; }
		}

		/// <summary>
		/// Gets or sets whether to export the current article or all articles
		/// </summary>
		public bool ExportCurrentArticle
		{
			get { return this.exportCurrentArticle; }
			set { this.exportCurrentArticle = value; }
		}


		#endregion

		#region Widget event handlers

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// This only sets CancellationPending. DoWork checks it once, after the HTML file is
			// written, so a cancel request during term writing waits until then, and once Word has
			// started it has no effect.
			this.backgroundWorker.CancelAsync();
		}

		private void WordExportWorker_Load(object sender, EventArgs e)
		{
			this.progressTitleLabel.Text = string.Empty;
			this.progressBar.Value = 0;

			// For example, an outline export whose root has 10 descendants gives 3 + 10 = 13
			// steps.
			int count = 3;		// write start, word, delete temp files
			if (!this.exportCurrentArticle)
			{
				if (this.exportOutline)
				{
					count += this.domainController.Outline.AllChildren.Nodes.Count;
				}
				else
				{
					count += this.domainController.Domain.Terms.Count;
				}
			}
			else
			{
				// With no children, for example, Maximum is 1 while DoWork reports 0, 1, 2 and 3.
				// ProgressChanged skips the values above Maximum.
				count = 1;
				if (this.includeChildren && this.currentArticleUrl.StartsWith(Constants.TERM_PROTOCOL))
				{
					// The id is the remainder of the URL after the term prefix, and it is matched
					// against outline nodes without regard to case.
					string currentArticleId = this.currentArticleUrl.Substring(Constants.TERM_PROTOCOL.Length);
					// Finds the first matching node among all of the outline's descendants and
					// adds that node's own descendant count.
					foreach (INode<TermEntry> node in this.domainController.Outline.Root.AllChildren.Nodes)
					{
						if (string.Compare(node.Data.Id, currentArticleId, true) == 0)
						{
							count += node.AllChildren.Nodes.Count;
							break;
						}
					}
				}
			}

			this.progressBar.Minimum = 0;
			this.progressBar.Maximum = count;

			// Started only after the bar's range is set, so no reported value arrives before
			// Maximum is known.
			this.backgroundWorker.RunWorkerAsync();
		}

		#endregion

		#region Background thread worker

		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Use the same culture in the thread as in main
			Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = this.currentCulture;

			// Each ReportProgress passes this counter as the bar value, matching the step count
			// computed in Load.
			int counter = 0;
			Encoding encoding = Encoding.UTF8;
			// An intermediate file in the base directory, opened with append set to false so an
			// earlier copy is overwritten. It is deleted after the copy succeeds.
			string outFile = Path.Combine(
				this.domainController.BaseDirectory, 
				"lormezo" + this.domainController.Domain.Id + ".html");
			string indexHtml = Path.Combine(this.domainController.BaseDirectory, "index.html");
			// GetTempFileName creates an empty file and returns its path. The copy step below
			// treats this file as the finished document.
			string tempFilename = Path.GetTempFileName();
			string content;
			StreamWriter writer;

			if (!this.exportCurrentArticle)
			{
				// The body of the domain's index page opens the combined document.
				content = File.ReadAllText(indexHtml, Encoding.UTF8);
				content = this.getBodyContent(content);

				this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.WriteStart);
				Application.DoEvents();

				// Create an index file for all the terms
				writer = new StreamWriter(outFile, false, encoding);
				writer.WriteLine("<HTML>");
				writer.WriteLine("<HEAD>");
				writer.WriteLine("<TITLE>" + this.domainController.Domain.Title + "</TITLE>");
				writer.WriteLine("</HEAD>");
				writer.WriteLine(content);

				this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.WriteStart);
				if (this.exportOutline)
				{
					// Walks every descendant of the outline root, so the number of steps matches
					// the count used in Load.
					counter = this.GenerateOutlineTerms(this.domainController.Outline.Root, writer, int.MaxValue, counter);
				}
				else
				{
					counter = this.GenerateIndexTerms(writer, counter);

				}
				writer.WriteLine("</HTML>");
				writer.Close();
			}
			else
			{
				// If the URL matches neither prefix, targetFile stays null, ReadAllText throws,
				// and the error arrives in RunWorkerCompleted.
				string targetFile = null;
				INode<TermEntry> targetNode = null;
				if (this.currentArticleUrl.StartsWith(Constants.DOMAIN_PROTOCOL))
				{
					targetFile = indexHtml;
				}
				else if (this.currentArticleUrl.StartsWith(Constants.TERM_PROTOCOL))
				{
					string targetId = this.currentArticleUrl.Substring(Constants.TERM_PROTOCOL.Length); 
					targetFile = Path.Combine(
						this.domainController.BaseDirectory, 
						string.Format("{0}.html", targetId));
					// Without children, targetNode stays null and only the article's own page is
					// written.
					if (this.includeChildren)
					{
						foreach (INode<TermEntry> node in this.domainController.Outline.Root.AllChildren.Nodes)
						{
							if (string.Compare(node.Data.Id, targetId, true) == 0)
							{
								targetNode = node;
								break;
							}
						}
					}
				}

				content = File.ReadAllText(targetFile, Encoding.UTF8);
				content = this.getBodyContent(content);

				this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.WriteStart);
				Application.DoEvents();

				// Create a file for the current article
				writer = new StreamWriter(outFile, false, encoding);
				writer.WriteLine("<HTML>");
				writer.WriteLine("<HEAD>");
				writer.WriteLine("<TITLE>" + this.domainController.Domain.Title + "</TITLE>");
				writer.WriteLine("</HEAD>");
				writer.WriteLine(content);

				if (targetNode != null)
				{
					counter = this.GenerateOutlineTerms(targetNode, writer, int.MaxValue, counter);
				}

				writer.WriteLine("</HTML>");
				writer.Close();

				this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.WriteStart);
				Application.DoEvents();
			}

			// This is the only cancellation check, and it comes before Word is started.
			if (this.backgroundWorker.CancellationPending)
			{
				e.Cancel = true;
				return;
			}

			this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.StartWord);
			Application.DoEvents();

			WordOpener.OpenWordWithFile(outFile, tempFilename);

			this.backgroundWorker.ReportProgress(counter++, resources.WordExportStrings.DelTemp);
			Application.DoEvents();

			try
			{
				// Overwrites any existing target. If the copy or either delete fails, a message
				// box is shown and the export still goes on to set OK and open the file.
				File.Copy(tempFilename, this.filename, true);
				File.Delete(tempFilename);
				File.Delete(outFile);
			}
			catch (Exception ee)
			{	
				MessageBox.Show(resources.WordExportStrings.ErrorDelTemp + "\n" + ee.Message);
			}

			this.DialogResult = DialogResult.OK;
			Lormezo.Utilities.ShellServices.OpenFile(this.filename);
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An exception thrown in DoWork arrives here. Abort tells this failure apart from OK
			// and Cancel.
			if (e.Error != null)
			{
				MessageBox.Show(this, e.Error.Message);
				this.DialogResult = DialogResult.Abort;
			}
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// ProgressBar.Value throws if it is set above Maximum, and the counter can pass
			// Maximum, as traced in Load.
			if (e.ProgressPercentage <= this.progressBar.Maximum)
			{
				this.progressBar.Value = e.ProgressPercentage;
			}
			// UserState carries the status text that was passed to ReportProgress.
			if (e.UserState != null)
			{
				this.progressTitleLabel.Text = e.UserState.ToString();
			}
		}

		/// <summary>
		/// Generates terms extracting content from HTML-documents in the outline
		/// </summary>
		/// <param name="root">The root of the tree to generate terms from</param>
		/// <param name="writer">The stream to write content to</param>
		/// <param name="depth">Max-depth in the tree to include. 0 means only the root itself</param>
		/// <param name="i">The counter variable</param>
		/// <returns>The updated counter</returns>
		protected int GenerateOutlineTerms(INode<TermEntry> root, StreamWriter writer, int depth, int i)
		{
			string htmlFilename, content;
			foreach (INode<TermEntry> node in root.AllChildren.Nodes)
			{
				// Nodes with a null Id are skipped and do not advance the counter. A node whose
				// page file is missing still counts as a step but writes nothing.
				if (node.Data.Id != null)
				{
					this.backgroundWorker.ReportProgress(
						i++, 
						string.Format(resources.WordExportStrings.WriteTerm, node.Data.Title));
					Application.DoEvents();

					htmlFilename = Path.Combine(
						this.domainController.BaseDirectory, 
						string.Format("{0}.html", node.Data.Id));
					if (File.Exists(htmlFilename))
					{
						content = File.ReadAllText(htmlFilename, Encoding.UTF8);
						content = this.getBodyContent(content);
						writer.WriteLine(content);
					}
				}
			}

			return i;
		}

		/// <summary>
		/// Generates terms extracting content from HTML-documents in the SearchIndex
		/// </summary>
		/// <param name="writer">The stream to write content to</param>
		/// <param name="i">The counter variable</param>
		/// <returns>The updated counter</returns>
		protected int GenerateIndexTerms(StreamWriter writer, int i)
		{
			List<TermEntry> unorderedTerms = this.domainController.Domain.Terms;
			// Sorted with TermEntryComparer before writing, so the index export follows that
			// comparer's order.
			unorderedTerms.Sort(new TermEntryComparer());

			string htmlFilename, content;
			foreach (TermEntry term in unorderedTerms)
			{
				if (term.Id != null)
				{
					this.backgroundWorker.ReportProgress(
						i++, 
						string.Format(resources.WordExportStrings.WriteTerm, term.Title));
					Application.DoEvents();

					htmlFilename = Path.Combine(
						this.domainController.BaseDirectory, 
						string.Format("{0}.html", term.Id));
					if (File.Exists(htmlFilename))
					{
						content = File.ReadAllText(htmlFilename, Encoding.UTF8);
						content = this.getBodyContent(content);
						writer.WriteLine(content);
					}
				}
			}

			return i;
		}

		private string getBodyContent(string htmlContent)
		{
			// 1. Remove Body tags
			Regex bodyExp = new Regex(@"(?<bodyOpen>(<body).*?>)(?<innerBody>.*?)(?<bodyClose>(</body\s*>))", 
				RegexOptions.IgnoreCase | 
				RegexOptions.Compiled | 
				RegexOptions.Singleline);
			// Takes the text between the first body start tag and the first closing body tag,
			// across line breaks. If there is no body element, Result throws because the match
			// failed.
			string aspxContent = bodyExp.Match(htmlContent).Result("${innerBody}");

			// 3. Remove font elements
			// <font[ a="a"]>...</font>
			bodyExp = new Regex(@"<font(.|\n)+?>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			// Removes only the opening font tags and the closing tag on the next line, so the text
			// inside them stays in place.
			aspxContent = bodyExp.Replace(aspxContent, string.Empty);
			bodyExp = new Regex(@"</font>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			aspxContent = bodyExp.Replace(aspxContent, string.Empty);

			// 4. Remove a elements
			// <a[ a="a"]>...</a>
			bodyExp = new Regex(@"<a(.|\n)+?>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			// Removes the anchor tags but keeps the link text, so the exported document has no
			// hyperlinks.
			aspxContent = bodyExp.Replace(aspxContent, string.Empty);
			bodyExp = new Regex(@"</a>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			aspxContent = bodyExp.Replace(aspxContent, string.Empty);

			return aspxContent;
		}

		#endregion
	}
}

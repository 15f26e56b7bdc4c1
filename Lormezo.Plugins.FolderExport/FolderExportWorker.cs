/*
 * Exports a set of articles into a folder tree with one directory per article, each holding a
 * single exported file, and nests child articles inside their parent's directory. On load the form
 * prepares the target directory: it asks before deleting existing contents and creates the
 * directory if it is missing. It then starts a BackgroundWorker that walks either the project
 * outline from its root or only the top-most selected articles. Each visited article is rendered
 * into one shared ServerTextControl (title, optional title style, body) and saved, optionally with
 * its attached files copied next to it. Progress reaches the UI through ReportProgress with a
 * FolderProgress payload, and completion opens the target folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using lormeZo.Service.Contracts.Data;
using log4net;
using Lormezo.CommonControls;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Plugins.FolderExport.resources;
using Lormezo.TextControlUtilities;
using Lormezo.Utilities;
using Microsoft.WindowsAPICodePack.Taskbar;
using TXTextControl;

namespace Lormezo.Plugins.FolderExport
{
    public class FolderExportWorker : Office2007Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof (FolderExportWorker));
        private IProjectController projectController;
        /// <summary>
        /// Assigned only when the taskbar platform is supported, and every use is behind the same
        /// check, so it is never dereferenced while null.
        /// </summary>
        private TaskbarManager windowsTaskbar;
        /// <summary>
        /// Created on the UI thread in Load but used from the worker thread in ExportArticle; the
        /// one instance is cleared and reused for every article.
        /// </summary>
        private ServerTextControl serverTextControl;
        /// <summary>
        /// A running count of processed articles, reset in DoWork and passed as the
        /// ProgressPercentage value, so it is compared against ArticleCount rather than against
        /// 100.
        /// </summary>
        private int progress;
        /// <summary>
        /// Captured on the UI thread in Load so the worker thread can adopt the same culture before
        /// it formats or loads anything.
        /// </summary>
        private CultureInfo currentCulture;
        private TemplateStyles templateStyles;

        #region Properties

        public string Extension { get; set; }
        public StreamType ExportFormat { get; set; }
        /// <summary>
        /// Acts as a filter during traversal: an article whose id is absent here is skipped
        /// together with its whole subtree, even if its descendants are listed.
        /// </summary>
        public IEnumerable<string> ArticleIds { get; set; }
        /// <summary>
        /// Becomes the progress bar maximum; reported values above it are ignored in
        /// ProgressChanged.
        /// </summary>
        public int ArticleCount { get; set; }
        public string TargetPath { get; set; }
        /// <summary>
        /// When true, traversal starts from the selected ids that have no selected parent instead
        /// of from the outline root.
        /// </summary>
        public bool ExportSelectionOnly { get; set; }
        public bool CopyFiles { get; set; }

        #endregion

        #region Constructor

        public FolderExportWorker(IProjectController controller)
        {
            InitializeComponent();
            projectController = controller;

            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar = TaskbarManager.Instance;
            }
        }

        #endregion

        #region Form Events

        private void FolderExportWorker_Load(object sender, EventArgs e)
        {
            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar.SetProgressState(TaskbarProgressBarState.Normal);
            }

            currentCulture = Thread.CurrentThread.CurrentCulture;
            bool deleteDir = false;

            // Only an existing, non-empty directory triggers the prompt; an empty or missing one
            // goes straight to creation.
            if (Directory.Exists(TargetPath))
            {
                var files = Directory.GetFiles(TargetPath);
                var directories = Directory.GetDirectories(TargetPath);

                if (files.Length > 0 || directories.Length > 0)
                {
                    var result = TargetDirectoryTaskDialog.ShowDialog(TargetPath);

                    // Cancel closes the form before the ServerTextControl exists or the worker
                    // starts, so nothing is exported.
                    if (result.DialogResult == DialogResult.Cancel)
                    {
                        Close();
                        return;
                    }

                    deleteDir = result.Delete;
                }
            }

            // The delete and create steps are chained through hasError: if the delete fails,
            // creation is skipped and the form closes.
            var hasError = false;
            if (deleteDir)
            {
                try
                {
                    log.Debug("Deleting directory " + TargetPath);
                    Directory.Delete(TargetPath, true);
                }
                catch (Exception ex)
                {
                    hasError = true;
                    log.Error("Exception deleting directory " + TargetPath, ex);

                    MessageBoxEx.Show(this, 
                        string.Format(FolderExportStrings.TargetDirDeleteError, TargetPath, ex.Message), 
                        FolderExportStrings.TargetDirDeleteTitle, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                }
            }
            
            if (!hasError)
            {
                try
                {
                    // After a successful delete the directory no longer exists, so this recreates
                    // it empty.
                    if (!Directory.Exists(TargetPath))
                    {
                        log.Debug("Creating directory " + TargetPath);
                        Directory.CreateDirectory(TargetPath);
                    }
                }
                catch (Exception ex)
                {
                    hasError = true;
                    log.Error("Exception creating directory " + TargetPath, ex);

                    MessageBoxEx.Show(this,
                        string.Format(FolderExportStrings.TargetDirCreateError, TargetPath, ex.Message),
                        FolderExportStrings.TargetDirCreateTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }

            if (hasError)
            {
                log.Warn("HasError is true. CLosing dialog.");
                if (TaskbarManager.IsPlatformSupported)
                {
                    windowsTaskbar.SetProgressState(TaskbarProgressBarState.NoProgress);
                }
                Close();
                return;
            }

            fileLabel.Text = string.Empty;
            // Create must run before the control is cleared, loaded or saved in ExportArticle.
            serverTextControl = new ServerTextControl();
            serverTextControl.Create();

            progressBar.Value = 0;
            progressBar.Minimum = 0;

            progressBar.Maximum = ArticleCount;

            // Everything after this point runs through the worker events; Load returns at once and
            // leaves the form responsive.
            backgroundWorker.RunWorkerAsync();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending. Traversal keeps walking and
            // ProcessArticle still creates directories and reports progress, but ExportArticle
            // returns early, so remaining articles get empty directories.
            backgroundWorker.CancelAsync();
        }

        #endregion

        #region BackgroundWorker

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            log.Debug("backgroundWorker_DoWork");
            progress = 0;
            // The UI culture is set to the captured formatting culture as well, so both culture
            // settings match on the worker thread.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = currentCulture;
            GenerateDirectories();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The guard drops values above Maximum, for example when an article reachable through
            // several parents is visited more than once and the count passes ArticleCount.
            if (e.ProgressPercentage <= progressBar.Maximum)
            {
                progressBar.Value = e.ProgressPercentage;
                if (TaskbarManager.IsPlatformSupported)
                {
                    windowsTaskbar.SetProgressValue(progressBar.Value, progressBar.Maximum);
                }
            }

            if (e.UserState != null)
            {
                // This local shadows the progress field; UserState here is always the
                // FolderProgress built in ProcessArticle.
                var progress = e.UserState as FolderProgress;

                fileLabel.Text = progress.Filename;
                articleLabel.Text = progress.Article;
            }
        }

        #endregion

        protected void GenerateDirectories()
        {
            var root = projectController.Outline.Root;

            // Selection mode starts only from the roots of the selection; selected descendants are
            // reached through recursion below their parent's directory.
            if (ExportSelectionOnly)
            {
                var ids = GetArticleIdsWithoutParentsInSelection();
                foreach (var id in ids)
                {
                    GenerateDirectory(id, TargetPath);
                }
                return;
            }

            // The outline root itself is never exported; its direct children become the top-level
            // directories under TargetPath.
            foreach (var node in root.DirectChildren.Nodes)
            {
                GenerateDirectory(node, TargetPath);
            }
        }

        private void GenerateDirectory(INode<TermEntry> node, string basePath)
        {
            // Null means the node is not in ArticleIds, so neither it nor its descendants are
            // exported.
            var articleId = ArticleIds.FirstOrDefault(i => i == node.Data.Id);

            if (articleId == null)
            {
                return;
            }

            log.Debug(string.Format("GenerateDirectory node: {0}, basePath: {1}", node.Data.Title, basePath));

            // The returned directory becomes the base path for the children, which produces the
            // nested folder layout.
            var dirPath = ProcessArticle(node.Data.ToArticleEntry(), basePath);

            foreach (var child in node.DirectChildren.Nodes)
            {
                GenerateDirectory(child, dirPath);
            }
        }

        private string ProcessArticle(ArticleEntry article, string basePath)
        {
            // The directory name comes from the sanitized title, so siblings whose titles sanitize
            // alike share one directory and the later file overwrites the earlier one.
            var dirPath = Path.Combine(basePath, Helper.GetValidPath(article.Title, '_'));
            log.Debug("Creating directory " + dirPath);
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // For a title "Intro" that the sanitizers leave unchanged and an Extension of ".rtf",
            // the file is basePath/Intro/Intro.rtf.
            var filenameShort = string.Format("{0}{1}", Helper.GetValidFilename(article.Title, '_'), Extension);
            var filename = Path.Combine(dirPath, filenameShort);

            log.Debug("Filename: " + filenameShort);
            // The post-increment reports the value before counting this article: three articles
            // report 0, 1 and 2, so the bar stops one step short of a Maximum of 3.
            backgroundWorker.ReportProgress(progress++, new FolderProgress
                                                        {
                                                            Article = article.Title,
                                                            Filename = filename
                                                        });

            ExportArticle(article.Id, filename);

            return dirPath;
        }

        private void GenerateDirectory(string articleId, string basePath)
        {
            var id = ArticleIds.FirstOrDefault(i => i == articleId);

            if (id == null)
            {
                return;
            }

            // Selection-mode variant: it looks the article up by id twice, once as an ArticleEntry
            // for export and once as a term article for its children.
            var article = projectController.GetArticleEntryById(articleId);
            var dirPath = ProcessArticle(article, basePath);

            var termArticle = projectController.GetTermArticleById(articleId);
            foreach (var child in termArticle.Children)
            {
                GenerateDirectory(child, dirPath);
            }
        }

        /// <summary>
        /// Lazily yields the ids whose parents are all outside ArticleIds. With {A, B, C}, where
        /// B's parent is A and C's parent is an unselected X, it yields A and C, and B is exported
        /// under A. One selected parent is enough to drop an article with several parents.
        /// </summary>
        private IEnumerable<string> GetArticleIdsWithoutParentsInSelection()
        {
            foreach (var articleId in ArticleIds)
            {
                var article = projectController.GetTermArticleById(articleId);

                if (article.HasParents)
                {
                    var hasParentInSelection = false;
                    foreach (var parentId in article.Parents)
                    {
                        var i = ArticleIds.FirstOrDefault(id => id == parentId);
                        if (i != null)
                        {
                            hasParentInSelection = true;
                            break;
                        }
                    }

                    if (!hasParentInSelection)
                    {
                        yield return articleId;
                    }
                }
                else
                {
                    yield return articleId;
                }
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // DialogResult is set to OK even after an error or cancellation, and the target folder
            // is opened in every case.
            DialogResult = DialogResult.OK;
            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar.SetProgressState(TaskbarProgressBarState.NoProgress);
            }
            // Only exceptions that escape DoWork arrive here, such as directory creation failures
            // in ProcessArticle; ExportArticle logs and swallows its own.
            if (e.Error != null)
            {
                log.Error("Export failed", e.Error);
                MessageBoxEx.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Lormezo.Utilities.ShellServices.OpenFile(TargetPath);
        }

        /// <summary>
        /// Runs on the worker thread. The outer catch logs any failure and moves on, so one bad
        /// article does not stop the export of the others.
        /// </summary>
        private void ExportArticle(string articleId, string filename)
        {
            log.Debug(string.Format("ExportArticle #{0}, filename: {1}", articleId, filename));

            try
            {
                var article = projectController.GetTermArticleById(articleId);

                // Checking cancellation here skips saving for every remaining article, while the
                // caller still creates its directory.
                if (article == null || backgroundWorker.CancellationPending)
                {
                    return;
                }

                serverTextControl.Clear();

                // we need to load the format styles first
                templateStyles = TextControlHelper.LoadTemplateStyles(serverTextControl, projectController);

                // Clears any text left after the style load, so the title is inserted at position
                // 0.
                serverTextControl.Text = "";

                // insert the title
                serverTextControl.Selection.Text = article.Title + Environment.NewLine;
                // The selection covers the title characters without the trailing newline, so the
                // formatting style below applies only to the title paragraph.
                serverTextControl.Selection.Start = 0;
                serverTextControl.Selection.Length = article.Title.Length;

                // format the title
                if (projectController.Project.FormatStyleTitle != null &&
                    projectController.Project.FormatStyleTitle.Length > 0)
                {
                    // check if the paragraph style exists
                    var ps = serverTextControl.ParagraphStyles.GetItem(projectController.Project.FormatStyleTitle);
                    // A style name that is not among the loaded paragraph styles is ignored, and
                    // the title keeps the default formatting.
                    if (ps != null)
                    {
                        // assign the text style to the title text
                        serverTextControl.Selection.FormattingStyle = projectController.Project.FormatStyleTitle;
                    }
                }

                // move the selection to the beginning of the second line
                serverTextControl.Selection.Start = article.Title.Length + 1;

                // A failure loading the body is logged only, so the file is still saved containing
                // just the title.
                try
                {
                    var content = projectController.GetArticleContent(article.Id, article.Format);
                    // The content is loaded as the editor reads it. HTML content is not loaded: the
                    // file still gets saved, but it holds just the title.
                    if (content != null && content.Length > 0 && article.Format != ArticleFormat.Html)
                    {
                        serverTextControl.Selection.Load(content, TextControlHelper.GetBinaryStreamType(article.Format));
                    }
                }
                catch (Exception ex)
                {
                    log.Error(string.Format("Exception loading content for article \"{0}\" ({1})", article.Title, article.Id), ex);
                }

                // Saves in ExportFormat whatever Extension is, so the format and the file name
                // suffix are set independently by the caller.
                serverTextControl.Save(filename, ExportFormat);

                // Attached files are copied into the article's own directory, next to the exported
                // file.
                if (CopyFiles && article.HasFiles)
                {
                    var dir = Path.GetDirectoryName(filename);
                    var files = projectController.GetArticleFiles(article.Id);
                    foreach (var file in files)
                    {
                        projectController.CopyFile(file, dir);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Exception loading article with id \"{0}\"", articleId), ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelX articleLabel;
        private LabelX labelX3;
        private ProgressBarX progressBar;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX fileLabel;
        private ButtonX cancelButton;
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (FolderExportWorker));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            articleLabel = new DevComponents.DotNetBar.LabelX();
            labelX3 = new DevComponents.DotNetBar.LabelX();
            progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            labelX1 = new DevComponents.DotNetBar.LabelX();
            labelX2 = new DevComponents.DotNetBar.LabelX();
            fileLabel = new DevComponents.DotNetBar.LabelX();
            cancelButton = new DevComponents.DotNetBar.ButtonX();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(articleLabel, 1, 0);
            tableLayoutPanel1.Controls.Add(labelX3, 0, 0);
            tableLayoutPanel1.Controls.Add(progressBar, 1, 2);
            tableLayoutPanel1.Controls.Add(labelX1, 0, 2);
            tableLayoutPanel1.Controls.Add(labelX2, 0, 1);
            tableLayoutPanel1.Controls.Add(fileLabel, 1, 1);
            tableLayoutPanel1.Controls.Add(cancelButton, 1, 3);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // articleLabel
            // 
            resources.ApplyResources(articleLabel, "articleLabel");
            // 
            // 
            // 
            articleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            articleLabel.Name = "articleLabel";
            articleLabel.PaddingBottom = 5;
            articleLabel.PaddingLeft = 5;
            articleLabel.PaddingRight = 5;
            articleLabel.PaddingTop = 5;
            articleLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            articleLabel.WordWrap = true;
            // 
            // labelX3
            // 
            resources.ApplyResources(labelX3, "labelX3");
            // 
            // 
            // 
            labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX3.Name = "labelX3";
            // 
            // progressBar
            // 
            resources.ApplyResources(progressBar, "progressBar");
            // 
            // 
            // 
            progressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            progressBar.Name = "progressBar";
            progressBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // labelX1
            // 
            resources.ApplyResources(labelX1, "labelX1");
            // 
            // 
            // 
            labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX1.Name = "labelX1";
            // 
            // labelX2
            // 
            resources.ApplyResources(labelX2, "labelX2");
            // 
            // 
            // 
            labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            labelX2.Name = "labelX2";
            // 
            // fileLabel
            // 
            resources.ApplyResources(fileLabel, "fileLabel");
            // 
            // 
            // 
            fileLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            fileLabel.Name = "fileLabel";
            fileLabel.PaddingBottom = 5;
            fileLabel.PaddingLeft = 5;
            fileLabel.PaddingRight = 5;
            fileLabel.PaddingTop = 5;
            fileLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            fileLabel.WordWrap = true;
            // 
            // cancelButton
            // 
            cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            // 
            // backgroundWorker
            // 
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            // 
            // FolderExportWorker
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cancelButton;
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FolderExportWorker";
            ShowInTaskbar = false;
            Load += new System.EventHandler(FolderExportWorker_Load);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Payload passed from the worker to ProgressChanged; Filename holds the full path, not just
    /// the short file name.
    /// </summary>
    public class FolderProgress
    {
        public string Article { get; set; }
        public string Filename { get; set; }
    }
}

/*
 * Imports a list of folders into the host's open project as a tree of articles, on a background
 * worker, while a small dialog shows the current folder and progress. StartImport suspends the
 * host's views, creates the text control, sets the progress range to the folder count and starts
 * the worker. DoWork walks ImportPaths in order and calls AddArticle once per folder and, in
 * per-file mode, once per file. It records each folder's article id so later subfolders can find
 * their parent. RunWorkerCompleted disposes the text control, saves the outline and index, resumes
 * the views, reports the counts and opens the first folder's article. The public properties must
 * be set before StartImport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using log4net;
using Lormezo.Core;
using Lormezo.Core.Serialization;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.DirectoryImport.Resources;
using Lormezo.TextControlUtilities;
using Microsoft.WindowsAPICodePack.Taskbar;
using TXTextControl;

namespace Lormezo.Plugins.DirectoryImport
{
    /// <summary>
    /// Imports the chosen folders into the open project: one article per folder, placed below the
    /// article of its parent folder, and each file either attached to its folder's article or, per
    /// folder and file, made an article of its own below it with the file attached.
    /// </summary>
    public class ImportWorker : Office2007Form
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportWorker));

        /// <summary>
        /// Stays null when the platform has no taskbar support; every use is guarded by
        /// TaskbarManager.IsPlatformSupported.
        /// </summary>
        private TaskbarManager windowsTaskbar;
        private ServerTextControl serverTextControl;
        private System.Globalization.CultureInfo currentCulture;
        private IPluginHost host;
        private string rootArticleId;
        /// <summary>
        /// Written only by the worker thread, and read in RunWorkerCompleted after the worker has
        /// ended; both counters fill the final message.
        /// </summary>
        private int articleCount;
        private int fileCount;

        public string ExcludeExtensions { get; set; }
        public string IncludeExtensions { get; set; }
        public string BasePath { get; set; }
        public List<string> ImportPaths { get; set; }
        public bool CopyFiles { get; set; }
        public ArticleCreationMode ArticleCreationMode { get; set; }
        public bool ImportFileContent { get; set; }
        public List<string> ImportFileContentExtensions { get; set; }
        public PDFImportSettings PDFImportSettings { get; set; }

        public ImportWorker(IPluginHost host)
        {
            InitializeComponent();

            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar = TaskbarManager.Instance;
            }

            this.host = host;
            // Captured on the creating thread so DoWork can give the pool thread the same culture.
            this.currentCulture = Thread.CurrentThread.CurrentCulture;
        }

        /// <summary>
        /// The article of the first imported folder; it is opened when the import ends.
        /// </summary>
        public string RootArticleId
        {
            get { return rootArticleId; }
        }

        /// <summary>
        /// The files directly in path, sorted by name. Extension lists are separated by ";", "," or
        /// spaces, with or without "*." ("*.txt; doc"); null means no filter.
        /// </summary>
        public static string[] GetFilesForPath(string path, string includeExtensions, string excludeExtensions)
        {
            string[] files;
            try
            {
                files = Directory.GetFiles(path);
            }
            catch (UnauthorizedAccessException)
            {
                // A folder the user may not list has no files, as PopulateDirectoryRows treats it.
                files = new string[0];
            }
            // The include filter runs before the exclude filter, and both may apply. A non-null
            // but empty include list matches no entry, so it keeps no files; an empty exclude list
            // drops none.
            files = files
                .Where(f => includeExtensions == null || HasExtension(f, includeExtensions))
                .Where(f => excludeExtensions == null || !HasExtension(f, excludeExtensions))
                .ToArray();
            // Sorting by name gives a stable attachment and article order, whatever order the file
            // system lists the files in.
            Array.Sort(files, StringComparer.CurrentCultureIgnoreCase);
            return files;
        }

        private static bool HasExtension(string file, string extensions)
        {
            // The entry "*" trims to an empty string, so it matches files without an extension.
            // Example: for "x.TXT" and "*.txt; doc", the entries trim to "txt" and "doc", and
            // "TXT" matches "txt" ignoring case.
            string extension = Path.GetExtension(file).TrimStart('.');
            return extensions.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Any(e => string.Equals(e.TrimStart('*', '.'), extension, StringComparison.OrdinalIgnoreCase));
        }

        public void StartImport()
        {
            // Paired with ResumeViews in RunWorkerCompleted, which runs after an error or a cancel
            // as well.
            host.SuspendViews();

            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar.SetProgressState(TaskbarProgressBarState.Normal);
            }

            // The text control is made here, on the window's thread, and only used by the worker.
            serverTextControl = new ServerTextControl();
            serverTextControl.Create();

            progressBar.Minimum = 0;
            // Progress counts folders, not percent; each folder reports its 1-based position, so
            // the last folder fills the bar.
            progressBar.Maximum = ImportPaths.Count;
            progressBar.Value = 0;

            Show();

            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A BackgroundWorker runs on a pool thread whose culture may differ, so the UI culture
            // is copied over for the name sort and the resource strings.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = this.currentCulture;

            // folder path -> id of its article; paths come parent first
            Dictionary<string, string> folderArticleIds = new Dictionary<string, string>();
            int step = 0;

            foreach (string importPath in ImportPaths)
            {
                // Cancellation is checked only between folders, so a folder already being imported
                // is always finished.
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Without trimming, "C:\A\" would give GetFileName "" and GetDirectoryName "C:\A",
                // the folder itself. Trimmed to "C:\A", it gives the title "A" and the parent key
                // "C:".
                string path = importPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                backgroundWorker.ReportProgress(++step, path);
                log.Debug("Importing folder " + path);

                // A folder whose parent folder is not imported goes to the top of the outline.
                string parentId;
                // Example: for ["C:\A", "C:\A\B"], "C:\A" finds no entry, so parentId stays null;
                // "C:\A\B" finds "C:\A" and goes below A's article.
                folderArticleIds.TryGetValue(Path.GetDirectoryName(path), out parentId);

                string[] files = GetFilesForPath(path, IncludeExtensions, ExcludeExtensions);
                bool articlePerFile = ArticleCreationMode == ArticleCreationMode.PerFolderAndFile;

                // In per-file mode the folder article gets no attachments, because each file goes
                // to a child article of its own.
                string folderArticleId = AddArticle(Path.GetFileName(path), parentId, articlePerFile ? new string[0] : files, null);
                folderArticleIds[path] = folderArticleId;

                if (rootArticleId == null)
                {
                    rootArticleId = folderArticleId;
                }

                if (articlePerFile)
                {
                    foreach (string file in files)
                    {
                        // Passing the file as contentFile lets its text become the child article's
                        // content.
                        AddArticle(Path.GetFileNameWithoutExtension(file), folderArticleId, new[] { file }, file);
                    }
                }
            }
        }

        /// <summary>
        /// The files are attached (copied into the project or linked) before the article is saved,
        /// and the content of contentFile becomes its text when its type is one to import.
        /// </summary>
        private string AddArticle(string title, string parentId, string[] files, string contentFile)
        {
            IProjectController projectController = host.ProjectController;
            Article article = projectController.CreateArticle(title);

            foreach (string file in files)
            {
                log.Debug("Adding file " + file);
                // Passes true when the files are not to be copied into the project.
                Lormezo.Core.Serialization.File projectFile = projectController.AddFile(file, !CopyFiles);
                projectController.AddFileEntity(projectFile.Id, EntityType.Article, article.Id);
                article.FileIds.Add(projectFile.Id);
                fileCount++;
            }

            // The lower-cased extension keeps its dot, so list entries must look like ".docx". The
            // list is only read when ImportFileContent is true.
            if (contentFile != null && ImportFileContent && ImportFileContentExtensions.Contains(Path.GetExtension(contentFile).ToLower()))
            {
                TextControlHelper.LoadFile(contentFile, serverTextControl, projectController, PDFImportSettings);
                byte[] content;
                // The loaded document is converted to WordprocessingML bytes, which become the
                // article's stored content.
                serverTextControl.Save(out content, BinaryStreamType.WordprocessingML);
                projectController.SaveArticleContent(article, content);
            }

            projectController.SaveArticleData(article);
            // A null parentId puts the article at the top of the outline, which DoWork relies on
            // for folders whose parent was not imported.
            projectController.AddNewArticle(article, parentId, null, false, false);
            articleCount++;

            return article.Id;
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Skips the bar update for a step past Maximum, so the bar value stays in range; the
            // label below is still updated.
            if (e.ProgressPercentage <= progressBar.Maximum)
            {
                progressBar.Value = e.ProgressPercentage;

                if (TaskbarManager.IsPlatformSupported)
                {
                    windowsTaskbar.SetProgressValue(progressBar.Value, progressBar.Maximum);
                }
            }

            // UserState carries the trimmed folder path passed to ReportProgress.
            folderLabel.Text = (string)e.UserState;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Only raises CancellationPending; DoWork stops at its next check between folders and
            // sets e.Cancel.
            this.backgroundWorker.CancelAsync();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (TaskbarManager.IsPlatformSupported)
            {
                windowsTaskbar.SetProgressState(TaskbarProgressBarState.NoProgress);
            }

            // Disposed here, after the worker has finished, because AddArticle uses it on the
            // worker thread.
            serverTextControl.Dispose();

            // Saved after a cancel or an error as well, so the articles made so far are kept.
            host.ProjectController.SaveOutline();
            host.ProjectController.SaveIndex();

            host.ResumeViews();

            Hide();

            // Error is set when DoWork threw; otherwise Cancelled tells a stop from a finished
            // run, and both show how much was imported.
            if (e.Error != null)
            {
                log.Error("Directory import failed", e.Error);
                MessageBoxEx.Show(this, string.Format(DirectoryImportStrings.ImportError, e.Error.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBoxEx.Show(this,
                    string.Format(e.Cancelled ? DirectoryImportStrings.ImportCancelled : DirectoryImportStrings.ImportCompleted, articleCount, fileCount), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Stays null when no folder article was created, for example after a cancel before the
            // first folder or an error in its AddArticle.
            if (this.RootArticleId != null)
            {
                host.OpenArticle(RootArticleId, false);
            }
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label folderLabel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private System.ComponentModel.BackgroundWorker backgroundWorker;

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.folderLabel = new System.Windows.Forms.Label();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(8);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.folderLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cancelButton, 1, 2);
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar, 2);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Text = DirectoryImportStrings.Folder;
            // 
            // folderLabel
            // 
            this.folderLabel.AutoEllipsis = true;
            this.folderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Text = DirectoryImportStrings.Cancel;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // ImportWorker
            // 
            this.ClientSize = new System.Drawing.Size(420, 110);
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = DirectoryImportStrings.PluginName;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

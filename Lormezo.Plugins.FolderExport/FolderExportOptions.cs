/*
 * Runs a folder export when its button is clicked. It first picks the articles: either the ones
 * chosen in a SelectArticles dialog, or all articles taken from the project's "Title" index. It
 * then asks for a target folder, using the shell folder picker where the platform supports it and
 * FolderBrowserDialog otherwise. Finally it hands the ids, count, folder, format and copy flag to
 * a FolderExportWorker, which is shown modally. ProjectController is set from the host at
 * construction, and the plugin can replace it later.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TXTextControl;
using Microsoft.WindowsAPICodePack;
using Microsoft.WindowsAPICodePack.Shell;
using Microsoft.WindowsAPICodePack.Dialogs;
using Lormezo.Core;
using Lormezo.PluginInterfaces;
using Lormezo.TextControlUtilities;
using Lormezo.CommonControls;


namespace Lormezo.Plugins.FolderExport
{
    public partial class FolderExportOptions : UserControl
    {
        private IPluginHost host;
        private IProjectController projectController;

        public FolderExportOptions(IPluginHost host)
        {
            InitializeComponent();

            this.host = host;
            // host must be non-null here, because its controller is read at once.
            this.ProjectController = host.ProjectController;
        }

        public IProjectController ProjectController
        {
            get { return this.projectController; }
            set { this.projectController = value; }
        }


        public void RefreshOptions()
        {
            ;
        }

        public void Initialize()
        {
            ;
        }


        private void exportButton_Click(object sender, EventArgs e)
        {
            IEnumerable<string> articleIds = null;
            int articleCount = 0;
            // The selection and complete-project boxes are radio-style, and complete-project
            // starts checked, so by default all articles are exported.
            if (this.selectionCheckBox.Checked)
            {
                SelectArticles selectArticles = new SelectArticles(this.ProjectController);
                DialogResult result = selectArticles.ShowDialog();

                if (result == DialogResult.OK)
                {
                    articleIds = ((SelectArticles)selectArticles).SelectedArticleIds;
                    articleCount = selectArticles.SelectedArticleCount;
                }
                else
                {
                    // Cancelling the article dialog stops the export before any folder prompt.
                    return;
                }
            }
            else
            {
                articleIds = this.ProjectController.GetIndexArticleIds("Title", false);
                // The count comes from the project's article collection, so the id sequence is not
                // enumerated here.
                articleCount = this.ProjectController.Project.Articles.Count;
            }

            string exportPath = null;
            if (CommonFileDialog.IsPlatformSupported)
            {
                CommonOpenFileDialog openFileDialog = new CommonOpenFileDialog();
                openFileDialog.EnsureReadOnly = true;
                openFileDialog.IsFolderPicker = true;
                openFileDialog.AllowNonFileSystemItems = false;
                if (openFileDialog.ShowDialog() == CommonFileDialogResult.OK)
                {
                    // Only file system folders can be picked, so the file name is a
                    // directory path.
                    exportPath = openFileDialog.FileName;
                }
            }
            else
            {
                FolderBrowserDialog folderDialog = new FolderBrowserDialog();
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    exportPath = folderDialog.SelectedPath;
                }

            }

            // Cancelling either folder dialog leaves exportPath null, so no worker starts.
            if (!string.IsNullOrEmpty(exportPath))
            {
                new FolderExportWorker(this.ProjectController) 
                {
                    // Format and extension both come from SelectedFileExtension; for example, if
                    // the checked item's Tag is "pdf", both are derived from ".pdf".
                    TargetPath = exportPath,
                    ExportFormat = TextControlHelper.GetStreamTypeByExtension(this.SelectedFileExtension),
                    Extension = this.SelectedFileExtension,
                    ArticleIds = articleIds,
                    ArticleCount = articleCount,
                    ExportSelectionOnly = this.selectionCheckBox.Checked,
                    CopyFiles = this.copyFilesCheckBox.Checked
                }
                .ShowDialog();

            }
        }

        private string SelectedFileExtension
        {
            get 
            {
                foreach (DevComponents.DotNetBar.ButtonItem item in this.documentItemPanel.Items)
                {
                    // The first checked item wins; all six items share the "Format" option group,
                    // and docx starts checked.
                    if (item.Checked) { return string.Format(".{0}", item.Tag.ToString()); }
                }
                // This fallback applies only when no item is checked.
                return ".docx";
            }
        }

    }
}

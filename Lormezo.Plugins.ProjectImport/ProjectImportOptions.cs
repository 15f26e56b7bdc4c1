/*
 * Launches a project import and keeps the "insert below" options consistent. The import button
 * opens a wizard on the host's project; on OK, it copies the wizard's choices onto a new
 * ImportWorker and starts it. Choosing an existing article enables its text box and lookup button,
 * and opens the lookup if none is chosen yet. Choosing a new article enables only the title box.
 */
using System;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;
using System.Xml.Xsl;
using Lormezo.CommonControls;

namespace Lormezo.Plugins.ProjectImport
{
    public partial class ProjectImportOptions : UserControl
    {
        /// <summary>
        /// Given at construction; provides the project controller for the wizard and the lookup,
        /// and is passed to each ImportWorker.
        /// </summary>
        private IPluginHost host;

        public ProjectImportOptions(IPluginHost host)
        {
            InitializeComponent();
            this.host = host;
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            ProjectImportWizard wizard = new ProjectImportWizard(host.ProjectController);
            // Nothing is imported unless the wizard closes with OK.
            DialogResult result = wizard.ShowDialog();
            if (result == DialogResult.OK)
            {
                ImportWorker importWorker = new ImportWorker(host);
                importWorker.ImportArticleIds = wizard.SelectedArticleIds;
                importWorker.ImportArticleCount = wizard.SelectedArticleCount;
                importWorker.ImportFiles = wizard.ImportFiles;
                importWorker.ImportTags = wizard.ImportTags;
                importWorker.ImportReferences = wizard.ImportReferences;
                importWorker.SourceProjectController = wizard.SourceProjectController;
                importWorker.InsertBelowExisting = wizard.InsertBelowExisting;
                importWorker.InsertBelowNew = wizard.InsertBelowNew;
                importWorker.NewArticleTitle = wizard.NewArticleTitle;
                importWorker.ExistingArticleId = wizard.ExistingArticleId;
                // All settings are copied from the wizard before the import starts.
                importWorker.StartImport();
            }
        }

        internal void Initialize()
        {
        }

        private void selectArticleButton_Click(object sender, EventArgs e)
        {
            using (LookupArticle articleLookup = new LookupArticle(host.ProjectController))
            {
                articleLookup.AllowMultipleSelection = false;
                if (articleLookup.ShowDialog() == DialogResult.OK)
                {
                    // The box shows the article's title, and its Id is kept in Tag.
                    existingArticleTextBox.Text = articleLookup.SelectedTermArticle.Title;
                    existingArticleTextBox.Tag = articleLookup.SelectedTermArticle.Id;
                }
            }
        }

        private void belowExistingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (belowExistingCheckBox.Checked)
            {
                existingArticleTextBox.Enabled = selectArticleButton.Enabled = true;
                newArticleTextBox.Enabled = false;
                //pop up the article selector if they didn't select an existing article
                if (existingArticleTextBox.Text.Length == 0)
                {
                    // Reuses the button handler to open the lookup. If the lookup is cancelled,
                    // the box stays empty while the option stays checked.
                    selectArticleButton_Click(sender, e);
                }
            }
        }

        private void belowNewCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (belowNewCheckBox.Checked)
            {
                existingArticleTextBox.Enabled = selectArticleButton.Enabled = false;
                newArticleTextBox.Enabled = true;
            }
        }
    }
}

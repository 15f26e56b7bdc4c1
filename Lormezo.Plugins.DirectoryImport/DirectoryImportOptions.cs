/*
 * Handles the import button: a click opens an import wizard titled with the current project's
 * title and owned by the host window. Only when the wizard returns OK are its choices copied onto
 * a new ImportWorker, which is then started. The host passed in is stored for these calls and is
 * cast to Form for both owners.
 */
using System;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;

namespace Lormezo.Plugins.DirectoryImport
{
    public partial class DirectoryImportOptions : UserControl
    {
        #region Fields

        IPluginHost host;
        #endregion

        #region Constructors
        public DirectoryImportOptions(IPluginHost host)
        {
            // InitializeComponent wires importButton's Click before host is stored, but the
            // handler reads host only when clicked.
            InitializeComponent();
            this.host = host;
        }

        #endregion

        #region Methods

        internal void Initialize()
        {
           
        }

        #endregion

        #region EventHandlers

        private void importButton_Click(object sender, EventArgs e)
        {
			ImportWizard wizard = new ImportWizard(host.ProjectController.Project.Title);
			// Throws InvalidCastException if the host object is not a Form.
			wizard.Owner = (Form)host;
			
			// Any result other than OK, such as Cancel, ends the click without importing.
			if (wizard.ShowDialog() == DialogResult.OK)
			{
				ImportWorker worker = new ImportWorker(host);
				worker.ExcludeExtensions = wizard.ExcludeExtensions;
				worker.IncludeExtensions = wizard.IncludeExtensions;
				worker.BasePath = wizard.BasePath;
				worker.ImportPaths = wizard.ImportPaths;
				worker.CopyFiles = wizard.CopyFiles;
				worker.ArticleCreationMode = wizard.ArticleCreationMode;
				worker.ImportFileContent = wizard.ImportFileContent;
				worker.ImportFileContentExtensions = wizard.ImportFileContentExtensions;
				worker.PDFImportSettings = wizard.PDFImportSettings;
				worker.Owner = (Form)host;
				
				// start the worker
				worker.StartImport();				
			}
        }

        public void RefreshOptions()
        {
        }

        #endregion
    }
}

/*
 * Offers a project import plugin: it opens a wizard over the host's project controller and, if the
 * user confirms with OK, copies every wizard choice into an ImportWorker and starts it. Host must
 * be assigned before DoImport or Options is used, because both read it. The options control is
 * built on first access to Options and reused after that.
 */
using System;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.ProjectImport.resources;

namespace Lormezo.Plugins.ProjectImport
{
    [PluginAttribute(PluginType.ImportPlugin)]
    public class ProjectImport : PluginInterfaces.IImportPlugin
    {
        private ProjectImportOptions importOptions;
        private DevComponents.DotNetBar.PanelEx optionsControl;
        private IPluginHost host;

        /// <summary>
        /// Any dialog result other than OK ends the method without creating a worker, so nothing is
        /// imported.
        /// </summary>
        public void DoImport(Form owner)
        {
            var dlg = new ProjectImportWizard(host.ProjectController);
            dlg.Owner = owner;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The worker gets the selected article ids and count, the content flags, the
                // source controller, the insertion target and the owner form before StartImport is
                // called.
                var worker = new ImportWorker(host);
                worker.ImportArticleIds = dlg.SelectedArticleIds;
                worker.ImportArticleCount = dlg.SelectedArticleCount;
                worker.ImportFiles = dlg.ImportFiles;
                worker.ImportTags = dlg.ImportTags;
                worker.ImportReferences = dlg.ImportReferences;
                worker.SourceProjectController = dlg.SourceProjectController;
                worker.InsertBelowExisting = dlg.InsertBelowExisting;
                worker.InsertBelowNew = dlg.InsertBelowNew;
                worker.NewArticleTitle = dlg.NewArticleTitle;
                worker.ExistingArticleId = dlg.ExistingArticleId;
                worker.Owner = owner;
                worker.StartImport();
            }
        }

        public string Name
        {
            get { return ProjectImportStrings.PluginName; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public string Author
        {
            get { return "torvovel Software GmbH"; }
        }

        public string MenuTitle
        {
            get { return ProjectImportStrings.MenuTitle; }
        }

        public int Index
        {
            get { return 10; }
        }

        public IPluginHost Host
        {
            get
            {
                return host;
            }
            set
            {
                host = value;
            }
        }

        public bool IsServerControllerSupported
        {
            get { return false; }
        }

        public string Description
        {
            get { return ProjectImportStrings.Description; }
        }

        public System.Drawing.Image Image
        {
            get { return Properties.Resources.folder_cubes; }
        }
        /// <summary>
        /// The control is created once and then cached, so later reads return the same instance.
        /// The first child is cast with as, so optionsControl stays null if that child is not a
        /// PanelEx.
        /// </summary>
        public Control Options
        {
            get
            {
                if (importOptions == null)
                {
                    importOptions = new ProjectImportOptions(host);
                    optionsControl = importOptions.Controls[0] as DevComponents.DotNetBar.PanelEx;
                }
                return importOptions;
            }
        }

        /// <summary>
        /// This does nothing until Options has been read at least once, because importOptions is
        /// still null before then.
        /// </summary>
        public void InitializeOptions()
        {
            if(importOptions != null)
                importOptions.Initialize();
        }

        public void RefreshOptions()
        {            
        }
    }
}

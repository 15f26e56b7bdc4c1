/*
 * Registers an export plugin whose work is started from its options control rather than from
 * DoExport. The first read of Options builds a FolderExportOptions with the current host and
 * caches the panel inside it. InitializeOptions and RefreshOptions forward to that control only
 * after it exists. Setting Host subscribes to the host's project-controller change, so the control
 * keeps following the host's active project. Host has to be set before Options is first read,
 * because the options constructor reads host.ProjectController.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TXTextControl;
using Image = System.Drawing.Image;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.FolderExport.resources;
using Lormezo.Core;
using Lormezo.TextControlUtilities;


namespace Lormezo.Plugins.FolderExport
{
    [Plugin(PluginType.Export)]
    public class FolderExport : IExportPlugin, IOptionsPlugin
    {

        private FolderExportOptions exportOptions;
        private DevComponents.DotNetBar.PanelEx optionsControl;
        private IPluginHost host;

        #region IExportPlugin Members

        public bool Enabled
        {
            get { return true; }
        }

        public bool Visible
        {
            get { return true; }
        }

        public void DoExport(Form owner)
        {

        }
        #endregion

        #region <<<<<<IPlugin Members>>>>>>

        public string Name
        {
            get { return FolderExportStrings.PluginName; }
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
            get { return FolderExportStrings.MenuTitle; }
        }

        public IPluginHost Host
        {
            get { return host; }
            // Each non-null assignment adds another handler to the host's event.
            set { host = value; if (value != null) { host.ProjectControllerChanged += new EventHandler(host_ProjectControllerChanged); } }
        }

        void host_ProjectControllerChanged(object sender, EventArgs e)
        {
            // Evaluating Options runs the lazy getter, so the first controller change builds the
            // options control if it is missing; the second test then always passes, and the new
            // controller replaces the one captured at construction.
            if (Options != null && exportOptions != null) { this.exportOptions.ProjectController = host.ProjectController; }
        }

        public int Index
        {
            get { return 3; }
        }

        public bool IsServerControllerSupported
        {
            get { return true; }
        }

        public string Description
        {
            get { return FolderExportStrings.Description; }
        }

        public Image Image
        {
            get { return Properties.Resources.folder_into; }
        }
        #endregion

        #region <<<<<<IOptionsPlugin Members>>>>>>

        public System.Windows.Forms.Control Options
        {
            get
            {
                if (this.exportOptions == null)
                {
                    exportOptions = new FolderExportOptions(this.host) { };
                    // Controls[0] is exportOptionsPanel, the only control the designer adds
                    // directly to the user control; the host gets this inner panel, not the user
                    // control itself.
                    this.optionsControl = this.exportOptions.Controls[0] as DevComponents.DotNetBar.PanelEx;
                    InitializeOptions();
                }
                // Later reads return the cached panel without rebuilding it.
                return this.optionsControl;
            }
        }

        public void RefreshOptions()
        {
            if (this.exportOptions != null) { this.exportOptions.RefreshOptions(); }
        }

        public void InitializeOptions()
        {
            if (this.exportOptions != null) { this.exportOptions.Initialize(); }
        }
        #endregion
    }
}

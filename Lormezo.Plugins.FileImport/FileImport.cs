/*
 * An import plugin whose work starts from its options panel and not from DoImport. The host first
 * sets Host. The first read of Options then builds a FileImportOptions with that host and returns
 * its first child control as a PanelEx. The other members return fixed values or strings from
 * resources.
 */
using System;
using System.Windows.Forms;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.FileImport.Resources;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;

namespace Lormezo.Plugins.FileImport
{
    /// <summary>
    /// The attribute marks the class as an import plugin.
    /// </summary>
    [Plugin(PluginType.Import)]
    public class FileImport : IImportPlugin
    {
        private FileImportOptions importOptions;
        private PanelEx optionsControl;
        private IPluginHost host;

        /// <summary>
        /// Left empty; the import is started from the button on the options panel instead.
        /// </summary>
        public void DoImport(Form owner)
        {
        }

        public string Name
        {
            get { return FileImportStrings.PluginName; }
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
            get { return FileImportStrings.MenuTitle; }
        }

        public int Index
        {
            get { return 1; }
        }

        public IPluginHost Host
        {
            get { return host; }
            set { host = value; }
        }

        public bool IsServerControllerSupported
        {
            // Always false.
            get { return false; }
        }

        public string Description
        {
            get { return FileImportStrings.Description; }
        }

        public Image Image
        {
            get { return Properties.Resources.document_into; }
        }

        /// <summary>
        /// Built on first access; the host gets the options control's panel.
        /// </summary>
        public Control Options
        {
            // The options are built only once, on first read.
            get
            {
                if (importOptions == null)
                {
                    // The host is captured here. Host must be set before Options is first read,
                    // and later changes to Host do not reach the options already built.
                    importOptions = new FileImportOptions(host);
                    // "as" gives null if the first control is not a PanelEx. The host then
                    // receives null.
                    optionsControl = importOptions.Controls[0] as PanelEx;
                }
                return optionsControl;
            }
        }

        public void InitializeOptions()
        {
        }

        public void RefreshOptions()
        {
        }
    }
}

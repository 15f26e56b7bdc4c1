/*
 * Registers a directory-import plugin with the host through the Plugin attribute and the
 * IImportPlugin contract, and reports fixed metadata such as name, menu title, description, icon,
 * version and sort index, mostly taken from resource strings. Options builds a single
 * DirectoryImportOptions the first time it is read and returns that control's first child panel on
 * every later read. InitializeOptions and RefreshOptions pass through to that control only after
 * it exists, and do nothing before then. Host should be assigned before Options is first read,
 * because the options control keeps the host reference it receives when it is created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using TXTextControl;
using Image = System.Drawing.Image;
using Lormezo.PluginInterfaces;
using lormeZo.Service.Contracts;
using Lormezo.Plugins.DirectoryImport.Resources;
using Microsoft.WindowsAPICodePack.Shell;
using DevComponents.DotNetBar;

namespace Lormezo.Plugins.DirectoryImport
{
    [Plugin(PluginType.Import)]
    public class DirectoryImport : IImportPlugin
    {
        /// <summary>
        /// Created on the first read of Options and then kept; it stays null until then, which the
        /// null checks below rely on.
        /// </summary>
        private DirectoryImportOptions importOptions;
        /// <summary>
        /// First child of importOptions, cast with "as", so it is null if that child is not a
        /// PanelEx.
        /// </summary>
        private PanelEx optionsControl;

        #region IPlugin Member

        public void DoImport(Form owner)
        {
            
        }

        #endregion

        #region IPlugin Member

        public string Name
        {
            get { return DirectoryImportStrings.PluginName; }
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
            get { return DirectoryImportStrings.MenuTitle; }
        }

        public int Index
        {
            // Fixed value 2, which the host receives as this plugin's Index.
            get { return 2; }
        }

        // the reference to the host
        private IPluginHost host;

        public IPluginHost Host
        {
            get { return host; }
            set { host = value; }
        }

        public bool IsServerControllerSupported
        {
            get { return false; }
        }

        public string Description
        {
            get { return DirectoryImportStrings.Description; }
        }

        public Image Image
        {
            get { return Properties.Resources.folder_document; }
        }

        public Control Options
        {
            get
            {
                if (importOptions == null)
                {
                    importOptions = new DirectoryImportOptions(host);
                    // The host gets only the designer-built outer panel, not the UserControl
                    // itself.
                    optionsControl = importOptions.Controls[0] as PanelEx;
                }
                return optionsControl;
            }
        }

        public void InitializeOptions()
        {
            if(importOptions != null)
                importOptions.Initialize();
        }

        public void RefreshOptions()
        {
            if (importOptions != null)
                importOptions.RefreshOptions();
        }

        #endregion
    }
}

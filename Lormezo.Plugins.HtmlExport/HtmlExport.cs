/*
 * Exports content as HTML: the user picks options in a dialog, and if they confirm, those choices
 * are copied into a worker whose own dialog runs the export to a local path or an FTP target. Host
 * must be assigned before DoExport is called, since both dialogs are built from its domain
 * controller.
 */
using System;
using Lormezo.PluginInterfaces;
using System.Windows.Forms;
using Lormezo.Plugins.HtmlExport.resources;

namespace Lormezo.Plugins.HtmlExport
{
    [Plugin(Lormezo.PluginInterfaces.PluginType.Export)]
    public class HtmlExport : IExportPlugin
    {
        private IPluginHost host;
        public void DoExport(Form owner)
        {
            using (HtmlExportOptions dlg = new HtmlExportOptions(this.host.DomainController))
            {
                DialogResult result = dlg.ShowDialog();

                // Cancelling or closing the options dialog ends the call without exporting
                // anything.
                if (result == DialogResult.OK)
                {
                    using (HtmlExportWorker worker = new HtmlExportWorker(this.host.DomainController))
                    {

                        // Every setting is copied before the worker's dialog opens, because
                        // showing that dialog is what runs the export.
                        worker.LocalTargetPath = dlg.LocalTargetPath;
                        worker.FtpTarget = dlg.FtpServerPath;
                        worker.ExportAll = dlg.ExportAll;
                        worker.ContentDepth = dlg.ContentDepth;
                        worker.ExportTermIDs = dlg.CheckedTermIDs;

                        //export the html and copy it to the given target
                        worker.ShowDialog();
                    }
                }
            }

        }

        #region IPlugin Members

        public string Name
        {
            get { return HtmlExportStrings.PluginName; }
        }

        public string MenuTitle
        {
            get { return HtmlExportStrings.MenuTitle; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public string Author
        {
            get { return "torvovel Software GmbH"; }
        }

        public IPluginHost Host
        {
            get
            {
                return this.host;

            }
            set { this.host = value; }
        }

        /// <summary>
        /// The plugin reports itself as enabled and visible at all times, whatever the host's
        /// state.
        /// </summary>
        public bool Enabled
        {
            get { return true; }
        }

        public bool Visible
        {
            get { return true; }
        }

        public int Index
        {
            get { return 5; }
        }

        #endregion
    }
}

/*
 * Exports to Word. Export is enabled only when Word is installed. DoExport shows an options dialog
 * built from the host's domain controller and active document URL. Only an OK result opens a
 * worker dialog, which gets the chosen file name and the options copied from the first dialog.
 * Host must be assigned before DoExport, because both dialogs read from it.
 */
using System;
using System.Windows.Forms;

using Lormezo.PluginInterfaces;
using Lormezo.Plugins.WordExport.resources;


namespace Lormezo.Plugins.WordExport
{
    [Plugin(PluginType.Normal)]
    public class WordExport : IExportPlugin, IPlugin
    {
        private IPluginHost host;

        public bool Enabled
        {
            // The check runs on every read, so a change in Word's installation shows up without
            // reloading the plugin.
            get { return WordController.WordOpener.IsWordInstalled();  }
        }

        public bool Visible
        {
            get { return true; }
        }

       
        public void DoExport(Form owner)
        {

            using (WordExportOptions d = new WordExportOptions(host.DomainController, host.ActiveDocumentUrl))
            {
                DialogResult result = d.ShowDialog();
                // Cancel or any other non-OK result ends the export without creating the worker.
                if (result == DialogResult.OK)
                {

                    using (WordExportWorker f = new WordExportWorker(host.DomainController, d.Filename))
                    {
                        // These values must be set before ShowDialog, which blocks until the
                        // worker dialog closes.
                        f.ExportCurrentArticle = d.ExportCurrentArticle;
                        f.CurrentArticleUrl = d.CurrentArticleUrl;
                        f.ExportOutline = d.ExportOutline;
                        f.IncludeChildren = d.IncludeChildren;
                        f.ShowDialog();
                    }

                }
            }
        }

        public string Name
        {
            get { return WordExportStrings.PluginName; }
        }

        public string Version
        {
            get { return "1.0"; }
        }

        public string Author
        {
            get { return "Contoso Ltd"; }
        }

        public string MenuTitle
        {
            get { return WordExportStrings.MenuTitle; }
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

        public int Index
        {
            get { return 3; }
        }
    }
}

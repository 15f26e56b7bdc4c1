/*
 * Loads a file into an off-screen ServerTextControl, applies the project's template styles to it
 * and saves the result as WordprocessingML bytes. It then creates an article named after the file,
 * saves its content and data, and adds it to the project. Views stay suspended for the whole run
 * and are resumed in finally. Any exception is logged and shown in a message box, and the article
 * is opened only when no exception occurred.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using log4net;
using Lormezo.Core;
using Lormezo.PluginInterfaces;
using Lormezo.Plugins.FileImport.Resources;
using Lormezo.TextControlUtilities;
using TXTextControl;

namespace Lormezo.Plugins.FileImport
{
    /// <summary>
    /// Imports one document as a new article at the top of the outline: its text becomes the
    /// article's content, its name the title. The article is opened afterwards.
    /// </summary>
    public class ImportWorker
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ImportWorker));

        private string filename;
        private StreamType streamType;
        private IPluginHost host;

        public PDFImportSettings PDFImportSettings { get; set; }

        public ImportWorker(string filename, StreamType streamType, IPluginHost host)
        {
            this.filename = filename;
            this.streamType = streamType;
            this.host = host;
            // Text frames is the PDF default. Callers may change PDFImportSettings before
            // StartImport, because it is read only when LoadSettings is built.
            PDFImportSettings = PDFImportSettings.GenerateTextFrames;
        }

        public void StartImport()
        {
            IProjectController projectController = host.ProjectController;
            Article article = null;
            host.SuspendViews();
            try
            {
                byte[] content;
                using (ServerTextControl serverTextControl = new ServerTextControl())
                {
                    serverTextControl.Create();
                    // The template styles are read before the file is loaded and cloned back in
                    // after it, so the loaded content sits between the two calls.
                    TemplateStyles styles = TextControlHelper.LoadTemplateStyles(serverTextControl, projectController);
                    serverTextControl.Selection.Load(filename, streamType, new LoadSettings { PDFImportSettings = PDFImportSettings });
                    TextControlHelper.CloneTemplateStyles(serverTextControl, styles);
                    // The control is disposed when the using block ends, so only the saved bytes
                    // reach the project calls below.
                    serverTextControl.Save(out content, BinaryStreamType.WordprocessingML);
                }

                // The extension is dropped from the file name to make the title, so
                // "C:\docs\Report.v2.pdf" becomes "Report.v2".
                article = projectController.CreateArticle(Path.GetFileNameWithoutExtension(filename));
                projectController.SaveArticleContent(article, content);
                projectController.SaveArticleData(article);
                projectController.AddNewArticle(article);
            }
            catch (Exception ex)
            {
                log.Error("Exception importing file " + filename, ex);
                MessageBoxEx.Show(string.Format(FileImportStrings.ImportError, filename, ex.Message), FileImportStrings.PluginName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The article is reset even if CreateArticle already returned one, so a failed
                // import never opens it.
                article = null;
            }
            finally
            {
                // Views are resumed on both success and failure, and before the article is opened.
                host.ResumeViews();
            }

            if (article != null)
            {
                host.OpenArticle(article.Id, false);
            }
        }
    }
}

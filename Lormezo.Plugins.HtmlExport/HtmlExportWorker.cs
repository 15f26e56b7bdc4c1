/*
 * Builds a static HTML copy of a domain from the HTML files in the domain controller's base
 * directory and can upload it to an FTP folder, while this form shows progress. The caller sets
 * the public properties first. The form's Load handler then sizes the progress bar, asks whether
 * an existing target folder should be emptied, and starts the background worker. The worker writes
 * index.html, contents.html, terms.html and one page per selected term, copies attachments, images
 * and the css and images folders, and reports each step through ReportProgress to the bar and
 * label. Cancel sets a flag that the worker checks between terms and before the later copy steps.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.Core.Generic;
using Lormezo.Plugins.HtmlExport.resources;

namespace Lormezo.Plugins.HtmlExport
{
    /// <summary>
    /// Encapsulates the HTML export logic for an lormeZo domain.
    /// </summary>
    public partial class HtmlExportWorker : System.Windows.Forms.Form
    {
        /// <summary>
        /// When true, every term is exported and exportTermIDs is not consulted; the constructor
        /// sets it to true.
        /// </summary>
        private bool exportAll;
        private DomainController domainController;
        /// <summary>
        /// Term ids for a partial export; matched with List.Contains, so each check scans the whole
        /// list.
        /// </summary>
        private List<string> exportTermIDs;
        /// <summary>
        /// Null means the worker creates a unique folder under the system temp path and stores that
        /// path here.
        /// </summary>
        private string localTargetPath;
        /// <summary>
        /// Outline depth limit passed to GenerateContent; defaults to 3.
        /// </summary>
        private int contentDepth;
        private string ftpTarget;
        /// <summary>
        /// Culture of the thread that constructed the form, applied to the worker thread so
        /// resource strings and dates use the same language.
        /// </summary>
        private CultureInfo currentCulture;
        /// <summary>
        /// Set only in the Load handler from the user's answer, before the worker starts and reads
        /// it.
        /// </summary>
        private bool deleteTargetDirectory;
        /// <summary>
        /// Only when this is false does each page get the dated credit footer built in the worker.
        /// </summary>
        private bool hasValidLicense = true;

        /// <summary>
        /// Defaults to a full export with content depth 3; the caller can change both through the
        /// properties before the form loads.
        /// </summary>
        public HtmlExportWorker(DomainController controller)
        {
            InitializeComponent();

            domainController = controller;
            exportAll = true;
            contentDepth = 3;

            currentCulture = Thread.CurrentThread.CurrentCulture;
        }

        #region public properties

        /// <summary>
        /// Gets or sets the FTP target folder to which the result of the HTML export is copied.
        /// </summary>
        public string FtpTarget
        {
            get { return ftpTarget; }
            // A non-null value makes the worker upload the finished local folder, with trailing
            // slashes trimmed first.
            set { ftpTarget = value; }
        }

        /// <summary>
        /// Gets or sets the HTML export content depth.
        /// </summary>
        public int ContentDepth
        {
            get { return contentDepth; }
            set { contentDepth = value; }
        }

        /// <summary>
        /// Gets or sets the IDs of the <see cref="TermEntry"/>s that should be included in the HTML export.
        /// </summary>
        /// <remarks>
        /// This property is only valid if <see cref="ExportAll"/> is <see langword="false"/>.
        /// </remarks>
        public List<string> ExportTermIDs
        {
            get { return exportTermIDs; }
            set { exportTermIDs = value; }
        }

        /// <summary>
        /// If <see langword="true"/> all <see cref="TermEntry"/>s of the current domain will be exported to HTML.
        /// If <see langword="false"/> the terms in <see cref="ExportTermIDs"/> will be exported.
        /// </summary>
        public bool ExportAll
        {
            get { return exportAll; }
            set { exportAll = value; }
        }

        /// <summary>
        /// Gets or sets the target directory for the HTML export on the local hard drive..
        /// </summary>
        public string LocalTargetPath
        {
            get { return localTargetPath; }
            set { localTargetPath = value; }
        }

        #endregion

        #region event handling

        /// <summary>
        /// Only requests cancellation; the worker stops at its next CancellationPending check, so
        /// the file being written or copied still finishes.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();
        }

        /// <summary>
        /// Copies each attachment given as a relative name into the same relative folder below
        /// targetPath, so links in exported pages stay valid. The per-article folder is tried
        /// first, then the shared one: "a.pdf" for article "7" comes from base\attachments\7\a.pdf
        /// if that exists and goes to attachments\7\a.pdf, otherwise base\attachments\a.pdf goes to
        /// attachments\a.pdf.
        /// </summary>
        private void CopyAttachmentsForArticle(Article article, string baseDirectory, string targetPath)
        {
            if (article.Attachments != null)
            {
                foreach (string fileName in article.Attachments)
                {
                    // A failure for one attachment is ignored, so the remaining attachments are
                    // still copied.
                    try
                    {
                        // Names with a drive or root give a non-empty path root and are not
                        // copied.
                        string pathRoot = Path.GetPathRoot(fileName);

                        // check if this is an absolute or relative path
                        if (pathRoot.Length == 0)
                        {
                            string subDirectory = @"attachments\" + article.Id;
                            string source = Path.Combine(baseDirectory, subDirectory);
                            string sourceFileName = Path.Combine(source, fileName);
                            if (!File.Exists(sourceFileName))
                            {
                                subDirectory = @"attachments\";
                                source = Path.Combine(baseDirectory, subDirectory);
                                sourceFileName = Path.Combine(source, fileName);
                            }

                            if (File.Exists(sourceFileName))
                            {
                                // The target uses whichever subdirectory the source was found in.
                                string target = Path.Combine(targetPath, subDirectory);
                                if (!System.IO.Directory.Exists(target))
                                {
                                    System.IO.Directory.CreateDirectory(target);
                                }

                                string targetFileName = Path.Combine(target, fileName);

                                System.IO.File.Copy(sourceFileName, targetFileName, true);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Copies each image listed for the article from basePath to the same relative path below
        /// targetPath; missing source files are skipped. There is no try here, so a failing copy
        /// ends the worker's DoWork with that exception.
        /// </summary>
        private void CopyArticleImages(Article article, string basePath, string targetPath)
        {
            if (article.Images != null)
            {
                // loop through the list of images
                foreach (string image in article.Images)
                {
                    string source = Path.Combine(basePath, image);
                    string target = Path.Combine(targetPath, image);

                    // if the image file exist, copy it to the target location
                    // (overwrite if existing)
                    if (File.Exists(source))
                    {
                        FileInfo fileInfo = new FileInfo(target);
                        // Image names may include subfolders, such as "pics\a.png", so the target
                        // file's own folder is created before copying.
                        if (!System.IO.Directory.Exists(fileInfo.Directory.FullName))
                        {
                            System.IO.Directory.CreateDirectory(fileInfo.Directory.FullName);
                        }

                        File.Copy(source, target, true); 
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. progress counts steps rather than percent, matching the
        /// Maximum set in the Load handler: with 10 selected terms the Maximum is 16, the contents
        /// and index steps report 1 and 2, the terms 3 to 12, and the css and images copies 13 and
        /// 14.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int progress = 1;
            // set the current culture
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = currentCulture;

            // An export to FTP is written to a temporary folder first and copied from there.
            if (localTargetPath == null)
                localTargetPath = Path.Combine(Path.GetTempPath(), "lormezo-export-" + Guid.NewGuid().ToString("N"));

            // if the target directory exists...
            if (System.IO.Directory.Exists(localTargetPath) && deleteTargetDirectory)
            {
                // delete it and its content
                backgroundWorker.ReportProgress(progress, HtmlExportStrings.DeleteDirectory);
                Application.DoEvents();

                // A failed delete is ignored; the export then writes over whatever is left.
                try
                {
                    System.IO.Directory.Delete(localTargetPath, true);
                }
                catch (Exception)
                {
                }
            }

            if (!System.IO.Directory.Exists(localTargetPath))
            {
                // Created whether or not the delete ran, because every later write assumes the
                // folder exists.
                System.IO.Directory.CreateDirectory(localTargetPath);
            }

            // configure an encoding object to be used when writing the HTML export files
            Encoding encoding = Encoding.GetEncoding(1252);

            // Empty unless hasValidLicense is false; written below the body of each generated
            // page.
            string footer = string.Empty;
            if (!hasValidLicense)
            {
                footer = "<div id=\"footer\" align=\"right\"><small>Erstellt am " + System.DateTime.Now.ToShortDateString()+ " mit lormeZo - <a href=\"http://www.glossary-site.example\" target=\"_blank\">www.glossary-site.example</a>";
            }

            // create the homepage (index.html)
            backgroundWorker.ReportProgress(progress, HtmlExportStrings.CreateHomepage);
            Application.DoEvents();

            // Path of the exported homepage, kept so it can be opened at the end.
            string terminalPageName = System.IO.Path.Combine(localTargetPath, "index.html");
            string localFileName = System.IO.Path.Combine(domainController.BaseDirectory, "index.html");
            // Source pages are read as UTF-8 and re-encoded by the writer with code page 1252.
            string htmlContents = System.IO.File.ReadAllText(localFileName, System.Text.Encoding.UTF8); 

            StreamWriter htmlWriter = new StreamWriter(terminalPageName, false, encoding);

            htmlWriter.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >");
            htmlWriter.WriteLine("<html>");
            htmlWriter.WriteLine("<head>");
            htmlWriter.WriteLine("<meta name=\"generator\" content=\"lormeZo\">");
            htmlWriter.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=ISO-8859-1\">");
            htmlWriter.WriteLine("<title>" + ConvertHtml(domainController.Domain.Title) + "</title>");
            htmlWriter.WriteLine("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
            htmlWriter.WriteLine("</head>");
            htmlWriter.WriteLine("<body>");

            // The current page's tab gets class "here" and no href; each page below repeats this
            // list with that class moved to its own tab.
            string navString = "<ul id=\"topnav\">" +
                "<li><a id=\"a1\" class=\"here\">"+ HtmlExportStrings.Home +"</a></li>"+
                "<li><a id=\"a2\" href=\"contents.html\">" + HtmlExportStrings.Contents + "</a></li>"+
                "<li><a id=\"a3\" href=\"terms.html\">"+ HtmlExportStrings.Index +"</a></li></ul>";

            htmlWriter.WriteLine(navString);

            // Only the part between the source's body tags is kept, because the export supplies
            // its own head, navigation and footer.
            htmlContents = getBodyContent(htmlContents);               

            htmlContents += HTMLRenderer.GetHtmlFooterForDomain(domainController, true);
            htmlContents = ConvertLinks(htmlContents);
            htmlContents = ConvertHtml(htmlContents);
            htmlWriter.WriteLine(htmlContents);

            htmlWriter.WriteLine(footer);
            htmlWriter.WriteLine("</body>");
            htmlWriter.WriteLine("</html>");

            htmlWriter.Close();

            // The domain itself is passed as an article, so its own attachments and images are
            // copied next to the homepage.
            CopyAttachmentsForArticle(domainController.Domain, domainController.BaseDirectory, localTargetPath);

            CopyArticleImages(domainController.Domain, domainController.BaseDirectory, localTargetPath);

            // Without terms only the homepage and the css and images folders are produced.
            if (domainController.Domain.Terms != null && domainController.Domain.Terms.Count > 0)
            {
                // export the domain's contents (contents.html)
                backgroundWorker.ReportProgress(progress++, HtmlExportStrings.CreateContents);
                Application.DoEvents();

                List<TermEntry> terms = domainController.Domain.Terms;
                TermEntryComparer comparer = new TermEntryComparer();
                // Sort reorders the domain's own Terms list in place; the index page and the term
                // loop both follow this order.
                terms.Sort(comparer);

                string contentsFileName = Path.Combine(localTargetPath, "contents.html");

                htmlWriter = new StreamWriter(contentsFileName, false, encoding);

                htmlWriter.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >");
                htmlWriter.WriteLine("<html>");
                htmlWriter.WriteLine("<head>");
                htmlWriter.WriteLine("<meta name=\"generator\" content=\"lormeZo\">");
                htmlWriter.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=ISO-8859-1\">");
                htmlWriter.WriteLine(string.Format("<title>{0} {1} {2}</title>", HtmlExportStrings.Contents, HtmlExportStrings.Of, ConvertHtml(this.domainController.Domain.Title)));
                htmlWriter.WriteLine("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
                htmlWriter.WriteLine("</head>");
                htmlWriter.WriteLine("<body>");

                navString = "<ul id=\"topnav\">" +
                    "<li><a id=\"a1\" href=\"index.html\">" + HtmlExportStrings.Home + "</a></li>" +
                    "<li><a id=\"a2\" class=\"here\">" + HtmlExportStrings.Contents + "</a></li>" +
                    "<li><a id=\"a3\" href=\"terms.html\">" + HtmlExportStrings.Index + "</a></li></ul>";

                htmlWriter.WriteLine(navString);

                htmlWriter.WriteLine("<div id=\"content\">");
                htmlWriter.WriteLine(string.Format("<h1>{0} {1} {2}</h1>", HtmlExportStrings.Contents, HtmlExportStrings.Of, ConvertHtml(this.domainController.Domain.Title)));

                GenerateContent(htmlWriter, contentDepth);

                htmlWriter.WriteLine("</div>");
                htmlWriter.WriteLine(footer);
                htmlWriter.WriteLine("</body>");
                htmlWriter.WriteLine("</html>");

                htmlWriter.Close();

                // export the index of the domain (terms.html)
                backgroundWorker.ReportProgress(progress++, HtmlExportStrings.CreateIndex);
                Application.DoEvents();

                string termsFileName = Path.Combine(localTargetPath, "terms.html");

                htmlWriter = new StreamWriter(termsFileName, false, encoding);

                htmlWriter.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >");
                htmlWriter.WriteLine("<html>");
                htmlWriter.WriteLine("<head>");
                htmlWriter.WriteLine("<meta name=\"generator\" content=\"lormeZo\">");
                htmlWriter.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=ISO-8859-1\">");
                htmlWriter.WriteLine(string.Format("<title>{0} {1} {2}</title>", HtmlExportStrings.Index, HtmlExportStrings.Of, ConvertHtml(this.domainController.Domain.Title)));
                htmlWriter.WriteLine("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
                htmlWriter.WriteLine("</head>");
                htmlWriter.WriteLine("<body>");

                navString = "<ul id=\"topnav\">" +
                    "<li><a id=\"a1\" href=\"index.html\">" + HtmlExportStrings.Home + "</a></li>" +
                    "<li><a id=\"a2\" href=\"contents.html\">" + HtmlExportStrings.Contents + "</a></li>" +
                    "<li><a id=\"a3\" class=\"here\">" + HtmlExportStrings.Index + "</a></li></ul>";

                htmlWriter.WriteLine(navString);

                htmlWriter.WriteLine("<div id=\"content\">");
                htmlWriter.WriteLine(string.Format("<h1>{0} {1} {2}</h1>", HtmlExportStrings.Index, HtmlExportStrings.Of, ConvertHtml(this.domainController.Domain.Title)));

                // Initial of the last heading written; starting with a space makes the first
                // exported title open a heading.
                char current = ' ';

                foreach (TermEntry entry in terms)
                {
                    // Cancelling returns at once: the homepage is not opened and DialogResult is
                    // not set.
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (exportAll || exportTermIDs.Contains(entry.Id))
                    {
                        // The upper-cased initial picks the letter group, e.g. "ähre" becomes
                        // "ÄHRE" and is folded to 'A'. A heading is written whenever the initial
                        // differs from the previous one, so a letter that reappears after a
                        // different one gets a second heading.
                        char first = entry.Title.ToUpper()[0];
                        if (first == 196) first = 'A'; // Ä
                        if (first == 220) first = 'U'; // Ü
                        if (first == 214) first = 'O'; // Ö

                        if (first != current)
                        {
                            current = first;
                            htmlWriter.WriteLine("<h1>" + current + "</h1>");
                        }
                        // Links use the same <id>.html name that the term loop below writes.
                        htmlWriter.WriteLine("<a href=\"" + entry.Id + ".html\">" + ConvertHtml(entry.Title) + "</a><br>");
                    }
                }

                htmlWriter.WriteLine("</div>");
                htmlWriter.WriteLine(footer);
                htmlWriter.WriteLine("</body>");
                htmlWriter.WriteLine("</html>");

                htmlWriter.Close();

                // export terms
                foreach (TermEntry entry in terms)
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    string id = entry.Id;
                    string title = entry.Title;

                    if (exportAll || exportTermIDs.Contains(id))
                    {
                        // Attachments, images and the progress step are handled for each selected
                        // term even when its source page is missing.
                        TermArticle termArticle = domainController.GetTermArticleById(id);
                        if (termArticle != null)
                        {
                            CopyAttachmentsForArticle(termArticle, domainController.BaseDirectory, localTargetPath);

                            CopyArticleImages(termArticle, domainController.BaseDirectory, localTargetPath);
                        }

                        // ExportTerm is a format string that takes the term title as {0}.
                        backgroundWorker.ReportProgress(progress++, string.Format(HtmlExportStrings.ExportTerm, title));
                        Application.DoEvents();

                        string termFileName = Path.Combine(localTargetPath, string.Format("{0}.html", id));

                        string localPath = Path.Combine(domainController.BaseDirectory, string.Format("{0}.html", id));


                        // A term page is written only if <id>.html exists in the base directory.
                        if (File.Exists(localPath))
                        {
                            htmlContents = File.ReadAllText(localPath, System.Text.Encoding.UTF8); 
                            htmlContents = getBodyContent(htmlContents);
                            htmlContents += HTMLRenderer.GetHtmlFooterForTerm(id, domainController, true);
                            htmlContents = ConvertLinks(htmlContents);
                            htmlContents = ConvertHtml(htmlContents);

                            htmlWriter = new StreamWriter(termFileName, false, encoding);

                            htmlWriter.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\" >");
                            htmlWriter.WriteLine("<html>");
                            htmlWriter.WriteLine("<head>");
                            htmlWriter.WriteLine("<meta name=\"generator\" content=\"lormeZo\">");
                            htmlWriter.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=ISO-8859-1\">");
                            htmlWriter.WriteLine("<title>" + ConvertHtml(title) + "</title>");
                            htmlWriter.WriteLine("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
                            htmlWriter.WriteLine("</head>");
                            htmlWriter.WriteLine("<body>");

                            navString = "<ul id=\"topnav\">" +
                                "<li><a id=\"a1\" href=\"index.html\">" + HtmlExportStrings.Home + "</a></li>" +
                                "<li><a id=\"a2\" href=\"contents.html\">" + HtmlExportStrings.Contents + "</a></li>" +
                                "<li><a id=\"a3\" href=\"terms.html\">" + HtmlExportStrings.Index + "</a></li></ul>";

                            htmlWriter.WriteLine(navString);

                            htmlWriter.WriteLine(htmlContents);
                            htmlWriter.WriteLine(footer);
                            htmlWriter.WriteLine("</body>");
                            htmlWriter.WriteLine("</html>");
                            htmlWriter.Close();
                        }
                    }
                }
            }

            // Checked again after the term pages, so a cancel during the last page still skips the
            // folder copies and the upload.
            if (backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // copy CSS directory to target location
            // (overwrite if existing)
            string fileName = domainController.BaseDirectory + "\\css";
            // Only files directly inside css are copied, not its subfolders; a failing file is
            // skipped and the rest are still copied.
            if (Directory.Exists(fileName))
            {
                string target = localTargetPath + "\\css";

                backgroundWorker.ReportProgress(progress++, HtmlExportStrings.CopyLayout);
                Application.DoEvents();

                if (!Directory.Exists(target))
                {
                    Directory.CreateDirectory(target);
                }

                DirectoryInfo dirInfo = new DirectoryInfo(fileName);
                foreach (FileInfo fi in dirInfo.GetFiles())
                {
                    try
                    {
                        File.Copy(fi.FullName, Path.Combine(target, fi.Name), true);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (backgroundWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // copy image directory to target location
            // (overwrite existing files)
            fileName = domainController.BaseDirectory + "\\images";
            // Here one try covers the whole loop, so the first failing copy stops the remaining
            // images without stopping the export.
            if (Directory.Exists(fileName))
            {
                backgroundWorker.ReportProgress(progress++, HtmlExportStrings.CopyImages);
                Application.DoEvents();

                string target = localTargetPath + "\\images";
                if (!Directory.Exists(target))
                {
                    Directory.CreateDirectory(target);
                }

                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(fileName);
                    foreach (FileInfo fi in dirInfo.GetFiles())
                    {
                        if (fi.Exists)
                        {
                            string newFi = Path.Combine(target, fi.Name);
                            fi.CopyTo(newFi, true);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            if (ftpTarget != null)
            {
                try
                {
                    CopyToFtp(localTargetPath, ftpTarget.TrimEnd('/'));
                }
                catch (Exception ex)
                {
                    // The message stays in the progress window, which the user closes with Cancel.
                    backgroundWorker.ReportProgress(progress, ex.Message);
                    // Returning here skips opening the homepage and leaves DialogResult unset.
                    return;
                }
            }

            // open the newly created homepage (index.html)
            Lormezo.Utilities.ShellServices.OpenFile(terminalPageName);

            // Signals success to the caller; on a form shown with ShowDialog, setting DialogResult
            // also closes it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Raised on the thread that called RunWorkerAsync in the Load handler, so the controls can
        /// be updated here. Step numbers above Maximum are dropped, because ProgressBar.Value
        /// throws for out-of-range values. A null UserState keeps the previous label text.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage <= progressBar.Maximum)
            {
                progressBar.Value = e.ProgressPercentage;
            }

            if (e.UserState != null)
            {
                progressTitleLabel.Text = e.UserState.ToString();
            }
        }
        #endregion

        /// <summary>
        /// Writes the body of the contents page: a first link back to the homepage with class
        /// index1, then each top-level outline node and its descendants through
        /// GenerateContentNode.
        /// </summary>
        protected void GenerateContent(StreamWriter writer, int maxDepth)
        {
            INode<TermEntry> root = domainController.Outline.Root;
            writer.WriteLine(string.Format("<a class=\"index1\" href=\"index.html\">{0}</a><br/>", ConvertHtml(domainController.Domain.Title)));
            foreach (INode<TermEntry> node in root.DirectChildren.Nodes)
            {
                GenerateContentNode(node, writer, maxDepth);
            }
        }

        /// <summary>
        /// Writes one link per node with CSS class index&lt;Depth+1&gt; and recurses into its
        /// children, e.g. a node with Depth 2 gets class index3. A node that is not selected or
        /// lies deeper than maxDepth is skipped with its whole subtree, so a selected child under
        /// an unselected parent does not appear.
        /// </summary>
        private void GenerateContentNode(INode<TermEntry> node, StreamWriter writer, int maxDepth)
        {
            if (!exportAll && !this.exportTermIDs.Contains(node.Data.Id)) return;
            if (node.Depth > maxDepth) return;

            writer.WriteLine(string.Format("<a class=\"index{0}\" href=\"{1}.html\">{2}</a><br/>", node.Depth + 1, node.Data.Id, ConvertHtml(node.Data.Title)));
            foreach (INode<TermEntry> childNode in node.DirectChildren.Nodes)
            {
                GenerateContentNode(childNode, writer, maxDepth);
            }
        }

        /// <summary>
        /// Returns the text between the first &lt;body ...&gt; tag and the next &lt;/body&gt;,
        /// matching case-insensitively and across line breaks; e.g. "&lt;HTML&gt;&lt;Body
        /// id=x&gt;\nHi&lt;/BODY&gt;" gives "\nHi".
        /// </summary>
        private string getBodyContent(string htmlContent)
        {
            Regex reB = new Regex(@"<body.*?>(?<innerBody>.*?)</body\s*>", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string result = reB.Match(htmlContent).Result("${innerBody}");
            return result;
        }

        

        protected string ConvertLinks(string htmlContents)
        {
            // Term internal links
            htmlContents = Regex.Replace(htmlContents, @"href\s*=\s*(?:""(term://(?<termid>\w+))"")", "href=\"${termid}.html\"");

            // Links to images
            htmlContents = Regex.Replace(htmlContents, @"href\s*=\s*(?:""(image://(?<imagefile>[^""]+))"")", "href=\"images/${imagefile}\"");

            return htmlContents;
        }

        /// <summary>
        /// Post-processes HTML for the export; currently returns the content unchanged.
        /// </summary>
        /// <param name="htmlContents"></param>
        /// <returns></returns>
        public static string ConvertHtml(string htmlContents)
        {
            // Titles and page bodies pass through here across the export, so a change here reaches
            // every written page.
            return htmlContents;
        }

        /// <summary>
        /// Builds a text navigation line that links the three fixed pages, separated by three
        /// non-breaking spaces and followed by a horizontal rule.
        /// </summary>
        protected string GetHtmlHeader()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<a href=\"index.html\">Home</a>");
            sb.Append("&nbsp;&nbsp;&nbsp;");
            sb.Append("<a href=\"contents.html\">Inhalt</a>");
            sb.Append("&nbsp;&nbsp;&nbsp;");
            sb.Append("<a href=\"terms.html\">Index</a>");
            sb.Append("<br>");
            sb.Append("<hr width=100%>");
            return sb.ToString();
        }

        /// <summary>
        /// Copies the files and folders below directory to the FTP folder target, making the
        /// folder where it does not exist yet.
        /// </summary>
        private void CopyToFtp(string directory, string target)
        {
            // Any WebException from creating the folder is swallowed, so the uploads below go
            // ahead either way.
            try
            {
                FtpRequest(target, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
            }
            catch (WebException)
            {
                // the folder exists already
            }

            foreach (string file in Directory.GetFiles(directory))
            {
                // Each file is read fully into memory and uploaded to target/<name>, and its
                // response is closed before the next request.
                FtpWebRequest request = FtpRequest(target + "/" + Path.GetFileName(file), WebRequestMethods.Ftp.UploadFile);
                byte[] data = File.ReadAllBytes(file);
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                request.GetResponse().Close();
            }

            // Subfolders are handled after this folder's files, each under a child URL of the same
            // name, e.g. css goes to <target>/css.
            foreach (string folder in Directory.GetDirectories(directory))
                CopyToFtp(folder, target + "/" + Path.GetFileName(folder));
        }

        private static FtpWebRequest FtpRequest(string url, string method)
        {
            // WebRequest.Create picks the request class by URL scheme, so a target that is not an
            // ftp URL fails the cast; the worker's catch around the upload then shows that
            // message.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
            request.Method = method;
            return request;
        }

        #region form load
        /// <summary>
        /// Runs before the worker starts. It sizes the progress bar to six fixed steps plus one per
        /// term to export, and asks about the local target folder if it exists. Yes deletes the
        /// folder first, Cancel closes the form without exporting, and any other answer keeps it
        /// and overwrites files in it. A null local path counts as not existing, so an FTP export
        /// to a temp folder asks nothing.
        /// </summary>
        private void HtmlExportWorker_Load(object sender, EventArgs e)
        {
            progressTitleLabel.Text = string.Empty;
            progressBar.Value = 0;

            int stepCount = 6;

            if (exportAll)
            {
                // With exportAll the count comes from the domain's Terms; otherwise it comes from
                // the id list, and a null list adds nothing.
                stepCount = stepCount + domainController.Domain.Terms.Count;
            }
            else if (exportTermIDs != null)
            {
                stepCount = stepCount + exportTermIDs.Count;
            }          

            progressBar.Minimum = 0;
            progressBar.Maximum = stepCount;

            // ask the user if she wants to overwrite the target directory - if it exists
            deleteTargetDirectory = false;
            if (System.IO.Directory.Exists(localTargetPath))
            {
                TargetDirectoryOptions options = new TargetDirectoryOptions(localTargetPath);
                DialogResult result = options.ShowDialog();
                this.deleteTargetDirectory = result == DialogResult.Yes;
                if (result == DialogResult.Cancel)
                {
                    this.Close();
                    return;
                }
            }

            // Started only after the folder question, so deleteTargetDirectory is already fixed
            // when DoWork reads it.
            this.backgroundWorker.RunWorkerAsync();
        }

        #endregion
    }
}

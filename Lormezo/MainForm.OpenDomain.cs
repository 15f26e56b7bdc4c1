/*
 * Opens a domain file into the main window and connects the window to HTML editing events.
 * InitDomain first checks for a team lock when the license allows it. It then reads the domain as
 * XML. If that read fails, it reads the file as an older SOAP file and, once the wizard is
 * confirmed, converts that file and each term file to the XML article format. A successful open
 * leaves a DomainController in domainController, which every later step and handler uses.
 * CreateTermBrowser connects each new browser's events to this form. UpdateUI keeps the formatting
 * combo boxes and table buttons in step with the editor's selection, at most once per quarter
 * second.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Drawing.Printing;
using Lormezo.Core;
using Lormezo.resources;
using Lormezo.Core.Utilities;
using TD.SandBar;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;

namespace Lormezo
{
    public partial class MainForm : System.Windows.Forms.Form, Lormezo.PluginInterfaces.IPluginHost
    {
        /// <summary>
        /// Loads the domain at filename and sets domainController to the new controller, or to null
        /// on cancel or failure. The code after the outer try uses that null check to choose
        /// between showing and hiding the domain toolbars.
        /// </summary>
        protected void InitDomain(string filename)
        {
            this.Cursor = Cursors.WaitCursor;

            // Menus and edit tools are hidden before loading starts. ShowDomainMenus runs only on
            // success, so a failed open leaves them hidden.
            HideEditTools();
            HideDomainMenus();

            toolStripStatusLabel.Text = string.Format(MainFormStrings.statusOpenDomain, filename);
            // Lets the status label repaint while the UI thread is busy loading; the same reason
            // applies to the other DoEvents calls below.
            Application.DoEvents();
            bool convert = false;

            // Resets the flag so the previous domain's read-only state does not carry over. The
            // lock dialog or the file's read-only attribute may set it again below.
            domainReadOnly = false;

            try
            {
                if (_license != null && _license.IsFeatureOn(LicenseFeatures.FeatureTeamEdition))
                {
                    string user;
                    string host;
                    string pid;
                    // A true result shows the LockedDomain dialog with the user, host and process
                    // id that the lock check returned.
                    bool result = CheckForDomainLock(filename, out user, out host, out pid);
                    if (result)
                    {
                        LockedDomain lockDlg = new LockedDomain(filename, user, host, pid);
                        DialogResult res = lockDlg.ShowDialog();
                        // Cancel abandons the open and returns early, so no controller events are
                        // connected and the previous controller reference is dropped.
                        if (res == DialogResult.Cancel)
                        {
                            HideDomainPanels();
                            domainController = null;
                            this.Cursor = Cursors.Default;
                            toolStripStatusLabel.Text = MainFormStrings.statusReady;
                            return;
                        }
                        else
                        {
                            // Unlocking removes the existing lock so the domain opens writable.
                            // Declining opens it read-only instead.
                            if (lockDlg.Unlock)
                            {
                                RemoveDomainLock(filename);
                            }
                            else
                            {
                                domainReadOnly = true;
                            }
                        }
                    }
                }

                // Set before loading because the conversion branch rewrites this file and writes
                // its name to the log.
                domainFilename = filename;

                Stream s = File.Open(filename, FileMode.Open, FileAccess.Read);
                string baseDirectory = Path.GetDirectoryName(filename);
                // Both formatters are limited to KnownTypesBinder. The SOAP formatter reads the
                // older domain and term files, and the binary formatter is the fallback for term
                // files.
                SoapFormatter sf = new SoapFormatter { Binder = new Core.Serialization.KnownTypesBinder() };
                BinaryFormatter bf = new BinaryFormatter { Binder = new Core.Serialization.KnownTypesBinder() };

                DomainArticle domain = null;
                try
                {
                    // The current XML format is tried first. DTDs are rejected and no external
                    // resources are resolved while reading.
                    XmlSerializer xmlFormatter = new XmlSerializer(typeof(DomainArticle));
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    domain = (DomainArticle)xmlFormatter.Deserialize(XmlReader.Create(s, readerSettings));
                    s.Close();
                    // Check for read only flag.
                    if ((File.GetAttributes(filename) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        domainReadOnly = true;
                    }
                }
                catch (Exception)
                {
                    s.Close();
                    s = File.Open(filename, FileMode.Open);
                    // If the SOAP read also fails, the exception reaches the outer catch, which
                    // shows an error box and leaves domainController null.
                    Domain domain1 = (Domain)sf.Deserialize(s);
                    s.Close();
                    toolStripStatusLabel.Text = string.Format(MainFormStrings.convertDomainFile);
                    Application.DoEvents();
                    ConvertWizard convertWizard = new ConvertWizard(baseDirectory);
                    DialogResult dlgResult = convertWizard.ShowDialog();
                    // Only OK converts. Any other dialog result sets domain to null, so nothing is
                    // opened.
                    if (dlgResult == DialogResult.OK)
                    {
                        // The log goes to conversion.log in the domain directory and replaces any
                        // earlier log, because append is false.
                        string logPath = Path.Combine(baseDirectory, "conversion.log");
                        TextWriter writer = new StreamWriter(logPath, false, System.Text.Encoding.UTF8);
                        WriteLog(writer, "Starte Konvertierung von Wissensgebiet " + domainFilename);
                        WriteLog(writer, "Titel: " + domain1.Title);
                        if (domain1.TermList != null)
                        {
                            WriteLog(writer, "Anzahl Begriffe: " + domain1.TermList.Count);
                        }

                        domain = new DomainArticle();
                        domain.CreateDate = domain1.CreateDate;
                        domain.CreateUser = domain1.CreateUser;
                        domain.Description = domain1.Description;
                        domain.Id = domain1.Id;
                        // A ModifyDate equal to DateTime.MinValue counts as never set, so the
                        // creation date is used instead.
                        if (domain1.ModifyDate.CompareTo(DateTime.MinValue) == 0)
                        {
                            domain.ModifyDate = domain.CreateDate;
                        }
                        else
                        {
                            domain.ModifyDate = domain1.ModifyDate;
                        }

                        domain.ModifyUser = domain1.ModifyUser;
                        domain.Notes = domain1.Notes;
                        // Copies the old term list into a typed list in the same order.
                        List<TermEntry> terms = new List<TermEntry>();
                        foreach (TermEntry te in domain1.TermList)
                        {
                            terms.Add(te);
                        }
                        domain.Terms = terms;
                        domain.Theme = domain1.Theme;
                        domain.Title = domain1.Title;
                        domain.Type = ArticleType.Domain;
                        // new settings
                        domain.Separator = string.Empty;
                        domain.SeparatorNewLine = true;
                        // A failed delete is only logged. FileMode.Create below truncates any file
                        // still present.
                        try
                        {
                            File.Delete(domainFilename);
                        }
                        catch (Exception et)
                        {
                            WriteLog(writer, "WARNUNG: " + et.Message);
                        }
                        // Writes the domain in the XML format, so the next open of this file reads
                        // it through the first branch.
                        s = File.Open(domainFilename, FileMode.Create);
                        XmlSerializer xmlFormatter = new XmlSerializer(typeof(DomainArticle));
                        xmlFormatter.Serialize(s, domain);
                        s.Close();

                        // This controller exists so term articles can be saved during conversion.
                        // A new controller replaces it after conversion ends.
                        domainController = new DomainController(domain, Path.GetDirectoryName(domainFilename));

                        // Each entry's old term file is named after its Id with the .lml
                        // extension. Errors for one term are logged and the loop moves on to the
                        // next term.
                        foreach (Lormezo.Core.TermEntry term in domain.Terms)
                        {
                            string termfile = Path.Combine(baseDirectory, term.Id + ".lml");
                            try
                            {
                                WriteLog(writer, "Öffne Begriffsdatei " + termfile);
                                if (File.Exists(termfile))
                                { 
                                    s = File.Open(termfile, FileMode.Open, FileAccess.Read, FileShare.Read);
                                    Term t = null;
                                    // SOAP is tried first. On failure the stream is rewound to the
                                    // start for the binary formatter, and if that also fails the
                                    // per-term catch logs the error.
                                    try
                                    {
                                        t = (Term)sf.Deserialize(s);
                                    }
                                    catch (Exception)
                                    {
                                        s.Seek(0, System.IO.SeekOrigin.Begin);
                                        t = (Term)bf.Deserialize(s);
                                    }
                                    s.Close();
                                    WriteLog(writer, "Begriff: " + t.Title);
                                    toolStripStatusLabel.Text = string.Format(MainFormStrings.convertTermFile, t.Title);
                                    Application.DoEvents();
                                    try
                                    {
                                        File.Delete(termfile);
                                    }
                                    catch (Exception et)
                                    {
                                        WriteLog(writer, "WARNUNG: " + et.Message);
                                    }

                                    TermArticle termArticle = new TermArticle();

                                    // A missing attachment list becomes an empty ArrayList, so the
                                    // new article always carries a list.
                                    if (t.Attachments != null)
                                    {
                                        termArticle.Attachments = t.Attachments;
                                    }
                                    else
                                    {
                                        termArticle.Attachments = new ArrayList();
                                    }

                                    termArticle.Children = t.Children;
                                    termArticle.CreateDate = t.CreateDate;
                                    termArticle.CreateUser = t.CreateUser;
                                    termArticle.Description = t.Description;
                                    termArticle.Id = t.Id;
                                    // Runs after Id, description and dates are set on the new
                                    // article. A null result is replaced by an empty list.
                                    ArrayList images = HTMLRenderer.GetImagesForArticle(termArticle, baseDirectory);
                                    if (images == null)
                                    {
                                        images = new ArrayList();
                                    }

                                    termArticle.Images = images;
                                    // The color is stored by its known-color name on both the
                                    // article and the domain's term entry. The domain file was
                                    // already written above, so these entry updates are not in
                                    // that written file.
                                    if (t.MarkColor != Color.Empty)
                                    {
                                        term.MarkColor = termArticle.MarkColorString = t.MarkColor.ToKnownColor().ToString();
                                    }
                                    // Same never-set rule as for the domain: MinValue falls back
                                    // to CreateDate. The result is also copied to the term entry.
                                    if (t.ModifyDate.CompareTo(DateTime.MinValue) == 0)
                                    {
                                        termArticle.ModifyDate = t.CreateDate;
                                    }
                                    else
                                    {
                                        termArticle.ModifyDate = t.ModifyDate;
                                    }
                                    term.ModifyDate = termArticle.ModifyDate;
                                    termArticle.ModifyUser = t.ModifyUser;
                                    termArticle.Notes = t.Notes;
                                    termArticle.Parents = t.Parents;
                                    termArticle.References = t.References;
                                    termArticle.Title = t.Title;
                                    termArticle.Type = ArticleType.Term;

                                    // Saves the converted term and builds its preview. The domain
                                    // preview is built once, after the whole loop.
                                    domainController.SaveTermArticle(termArticle);
                                    domainController.CreateArticlePreview(termArticle);
                                    WriteLog(writer, string.Format("Begriff {0} erfolgreich konvertiert", termArticle.Title));
                                }
                                else
                                {
                                    WriteLog(writer, "WARNUNG: Datei nicht gefunden!");
                                }
                            }
                            catch (Exception et)
                            {
                                WriteLog(writer, "FEHLER: " + et.Message);
                            }
                        }
                        domainController.CreateDomainPreview();
                        WriteLog(writer, "Konvertierung beendet");
                        writer.Close();
                    }
                    else
                    {
                        domain = null;
                    }
                }

                // A non-null domain at this point came from either the XML read or a confirmed
                // conversion. Either way a new controller is built for the domain's directory.
                if (domain != null)
                {
                    domainController = new DomainController(domain, Path.GetDirectoryName(domainFilename));
                    toolStripStatusLabel.Text = string.Format(MainFormStrings.statusInitDomain, domainController.Domain.Title);
                    Application.DoEvents();
                }
                else
                {
                    domainController = null;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(MainFormStrings.openDomainError + ex.Message, MainFormStrings.openDomainTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                domainController = null;
            }
            this.Cursor = Cursors.Default;

            // Everything from here to the else branch runs only after a successful open.
            if (domainController != null)
            {
                domainController.TermAdded += new Lormezo.Core.DomainController.ArticleEventHandler(domainController_TermAdded);
                domainController.TermDeleted += new Lormezo.Core.DomainController.ArticleEventHandler(domainController_TermDeleted);
                domainController.ArticleRenamed += new Lormezo.Core.DomainController.ArticleEventHandler(domainController_ArticleRenamed);
                domainController.ArticleChanged += new Lormezo.Core.DomainController.ArticleEventHandler(domainController_ArticleChanged);

                if (_license != null && _license.IsFeatureOn(LicenseFeatures.FeatureTeamEdition))
                {
                    // Records this instance's lock under the domain title once the domain has
                    // opened.
                    SetDomainLock(filename, domainController.Domain.Title);
                }
                // Points the shared reference manager at the new controller.
                ReferenceManager.GetInstance().InitDomain(domainController);
                string domainpath=Path.GetDirectoryName(filename);
                updateTitleBar();

                closeMenuItem1.Enabled = saveDomainAsMenuButtonItem.Enabled = true;

                ShowDomainMenus();

                // A new searcher is made for each opened domain. The full index is built on a
                // background thread, which does not keep the process alive on exit.
                this.searcher = new LuceneSearch(domainController);
                Thread indexingThread = new Thread(new ThreadStart(searcher.CreateFullIndex));
                indexingThread.IsBackground = true;
                indexingThread.Start();

                // The handler is detached while the filter is cleared, so clearing the text does
                // not start a filter pass. It is attached again afterwards.
                this.filterTextBox.TextChanged -= new System.EventHandler(filterTextBox_TextChanged);
                this.filterTextBox.Text = "";
                this.deleteFilterToolStripButton.Enabled = false;
                this.filterTextBox.BackColor = SystemColors.Window;
                this.filterTextBox.TextChanged += new System.EventHandler(filterTextBox_TextChanged);

                RefreshTerms();
                FixStyleSheet();

                this.Cursor = Cursors.WaitCursor;

                // Outline files are checked in this order: outline.lcf, then content.lcf, then the
                // legacy outline.xml. If none exists, a new empty outline is created and saved.
                string xmlOutline = Path.Combine(domainController.BaseDirectory, "outline.xml");
                string binaryOutline = Path.Combine(domainController.BaseDirectory, "content.lcf");
                string xmlGenericOutline = Path.Combine(domainController.BaseDirectory, "outline.lcf");

                if (File.Exists(xmlGenericOutline))
                {
                    toolStripStatusLabel.Text = string.Format(MainFormStrings.statusOpenOutline, domainController.Domain.Title);
                    Application.DoEvents();
                    this.domainController.OpenGenericOutline(xmlGenericOutline);
                }
                else if (File.Exists(binaryOutline))
                {
                    toolStripStatusLabel.Text = string.Format(MainFormStrings.statusOpenOutline, domainController.Domain.Title);
                    Application.DoEvents();
                    this.domainController.OpenOutline(binaryOutline);
                }
                else if (File.Exists(xmlOutline))
                {
                    domainController.InitOutline();
                    TreeViewSerializer.LoadITree(domainController.Outline, xmlOutline, domainController);
                    // Renaming the legacy file to .bak after importing and saving means this
                    // branch does not import it again.
                    File.Move(xmlOutline, Path.Combine(domainController.BaseDirectory, "outline.xml.bak"));
                    SaveOutline();
                }
                else
                {
                    domainController.InitOutline();
                    SaveOutline();
                }

                // The AppStarting cursor shows during the outline refresh and the start-page load.
                this.Cursor = Cursors.AppStarting;
                RefreshOutline();

                // Navigation history starts empty for each opened domain.
                browserHistory = new ArrayList();

                navigationToolBar.Visible = true;
                searchToolBar.Visible = true;
                navigationBar.Visible = true;
                headerControl.Visible = true;
                wikiToolBar.Visible = true;

                this.wikiSearchComboBoxItem.Items.Clear();
                this.wikiSearchComboBoxItem.Text = string.Empty;


                // In read-only mode, every item of the domain menu is disabled.
                foreach (MenuButtonItem item in domainMenuItem.Items)
                {
                    item.Enabled = !domainReadOnly;
                }

                RegisterTreeViewEvents();

                this.searchComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(SearchComboBox_SelectedIndexChanged);
                this.searchComboBoxItem.ComboBox.KeyDown += new KeyEventHandler(SearchComboBox_KeyDown);
                this.wikiSearchComboBoxItem.ComboBox.KeyDown += new KeyEventHandler(wikiSearchComboBox_KeyDown);
                this.wikiSearchComboBoxItem.ComboBox.KeyPress += new KeyPressEventHandler(wikiSearchComboBox_KeyPress);
                this.wikiSearchComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(wikiComboBox_SelectedIndexChanged);

                toolStripStatusLabel.Text = string.Format(MainFormStrings.statusOpenHome, filename);
                Application.DoEvents();
                // The start page opens only when no browser is current.
                if (GetCurrentBrowser() == null)
                {
                    OpenStartPageInNewWindow();
                }
                RefreshAttachments();

                this.Cursor = Cursors.Default;
                toolStripStatusLabel.Text = MainFormStrings.statusReady;
                Application.DoEvents();
                // Image loading is the last step. A failure here is written to the console and
                // does not undo the open.
                try
                {
                    RefreshImages();
                }
                catch (Exception other)
                {
                    Console.WriteLine(other);
                }
            }
            else
            {
                // Failure or cancel path: hides every domain toolbar so no stale domain UI stays
                // visible.
                HideEditTools();
                navigationToolBar.Visible = false;
                searchToolBar.Visible = false;
                navigationBar.Visible = false;
                headerControl.Visible = false;
                wikiToolBar.Visible = false;
            }

            toolStripStatusLabel.Text = MainFormStrings.statusReady;
            Application.DoEvents();
        }

        /// <summary>
        /// Prefixes each line with the time of day. The hh format is a 12-hour clock with no AM/PM
        /// marker, so 14:05:09.123 is written as 02:05:09.123 - message.
        /// </summary>
        private void WriteLog(TextWriter tw, string p)
        {
            tw.WriteLine(string.Format("{0} - {1}", DateTime.Now.ToString("hh:mm:ss.fff"), p));
        }

        /// <summary>
        /// Removes one rule whose selector text ends in font from css/theme.css and rewrites the
        /// file. Any exception, including a read or write failure, is silently ignored.
        /// </summary>
        private void FixStyleSheet()
        {
            try
            {
                string subDir = domainController.BaseDirectory;
                string cssPath = System.IO.Path.Combine(subDir + "\\css", "theme.css");

                if (System.IO.File.Exists(cssPath))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(cssPath, System.Text.Encoding.UTF8))
                    {
                        string css = sr.ReadToEnd();
                        sr.Close();

                        // The pattern matches font, then any run of whitespace, pipe or newline
                        // characters, then an opening brace. Singleline lets .+ run to the end of
                        // the file, so only the match start index is used.
                        System.Text.RegularExpressions.Regex rx =
                            new System.Text.RegularExpressions.Regex("font[\\s|\\n]*\\{.+", System.Text.RegularExpressions.RegexOptions.Singleline | System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                        if (rx.IsMatch(css))
                        {
                            System.Text.RegularExpressions.Match m = rx.Match(css);
                            int index = m.Groups[0].Captures[0].Index;
                            int begin = css.IndexOf("font {");
                            // For a start index above 0, the text from one character before the
                            // match up to the first closing brace after it is cut out. Example:
                            // a{x}\nfont {y}\nb{z} gives index 5 and end 12, so a{x} plus \nb{z}
                            // remains. A match at index 0 removes nothing, but the file is still
                            // rewritten.
                            if (index > 0)
                            {
                                int end = css.IndexOf("}", index + 1);
                                string css1 = css.Substring(0, index - 1);
                                string css2 = css.Substring(end + 1);
                                css = css1 + css2;
                            }

                            System.IO.StreamWriter stringWriter = new System.IO.StreamWriter(cssPath, false);
                            stringWriter.Write(css);
                            stringWriter.Flush();
                            stringWriter.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each browser is bound to the current controller, and all its navigation, edit, search
        /// and editor events go to this form's handlers. ReadOnly is copied once, at creation.
        /// </summary>
        public TermBrowser CreateTermBrowser()
        {
            TermBrowser browser = new TermBrowser(domainController);
            browser.Navigation += new Lormezo.TermBrowser.NavigationEventHandler(termBrowser_Navigation);
            browser.ArticleEditSave += new DomainController.ArticleEventHandler(termBrowser_ArticleModified);
            browser.ArticleEditCancel += new Lormezo.Core.DomainController.ArticleEventHandler(termBrowser_ArticleModifyCancelled);
            browser.ArticleEdit += new Lormezo.Core.DomainController.ArticleEventHandler(termBrowser_ArticleEdit);
            browser.ArticleChanged += new Lormezo.Core.DomainController.ArticleEventHandler(termBrowser_ArticleChanged);
            browser.TermHierarchyChanged += new Lormezo.TermBrowser.TermHierarchyEventHandler(termBrowser_TermHierarchyChanged);
            browser.HoverLink += new TermBrowser.HyperlinkEventHandler(termBrowser_HoverLink);
            browser.HtmlEditor.TableBecomesActive += new Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventBecomesActiveHandler(HtmlEditor_TableBecomesActive);
            browser.HtmlEditor.TableBecomesInactive += new Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventBecomesInactiveHandler(HtmlEditor_TableBecomesInactive);
            browser.HtmlEditor.BeforeNavigate += new Comzept.Genesis.NetRix.Events.BeforeNavigateEventHandler(HtmlEditor_BeforeNavigate);
            browser.HtmlEditor.UpdateUI += new Comzept.Genesis.NetRix.Events.UpdateUIHandler(this.HtmlEditor_UpdateUI);
            browser.HtmlEditor.BeforeShortcut += new Comzept.Genesis.NetRix.Events.BeforeShortcutEventHandler(HtmlEditor_BeforeShortcut);
            browser.HtmlRichTextBox.SelectionChanged += new EventHandler(this.HtmlRichTextBox_SelectionChanged);
            browser.OpenLink += new Lormezo.TermBrowser.HyperlinkEventHandler(termBrowser_OpenLink);
            browser.Find += new System.EventHandler(searchPageMenuButtonItem_Activate);
            browser.FindAndReplace += new System.EventHandler(searchAndReplaceMenuButtonItem_Activate);
            browser.SearchWikipedia += new Lormezo.TermBrowser.HyperlinkEventHandler(termBrowser_SearchWikipedia);
            browser.ReadOnly = domainReadOnly;
            return browser;
        }

        /// <summary>
        /// Ctrl+E enters edit mode and Ctrl+B adds a term, but only while the matching toolbar
        /// button is enabled and visible. Setting Cancel stops the editor from handling the key
        /// itself. Control must be the only modifier held, so Ctrl+Shift+E does not match.
        /// </summary>
        private void HtmlEditor_BeforeShortcut(object sender, Comzept.Genesis.NetRix.Events.BeforeShortcutEventArgs e)
        {
            if (this.editTermButtonItem.Enabled && this.editTermButtonItem.Visible && e.Key == Keys.E && Control.ModifierKeys == Keys.Control)
            {
                SetEditMode(true);
                e.Cancel = true;
            }
            else if (this.addTermButtonItem.Enabled && this.addTermButtonItem.Visible && e.Key == Keys.B && Control.ModifierKeys == Keys.Control)
            {
                AddTerm();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Passes the link text of a Wikipedia search request from the browser to SearchWikipedia.
        /// </summary>
        private void termBrowser_SearchWikipedia(object sender, TermBrowser.HyperlinkEventArgs e)
        {
            SearchWikipedia(e.Text);
        }

        /// <summary>
        /// Forwards the link and its new-window flag to NavigateUrl.
        /// </summary>
        private void termBrowser_OpenLink(object sender, TermBrowser.HyperlinkEventArgs e)
        {
            NavigateUrl(e.Href, e.NewWindow);
        }

        /// <summary>
        /// Reads the state of the current browser's rich text box, not the sender, to enable copy,
        /// cut, paste, undo and redo.
        /// </summary>
        private void HtmlRichTextBox_SelectionChanged(object sender, EventArgs e)
        {
            TermBrowser browser = GetCurrentBrowser();
            if (browser != null)
            {
                copyMenuItem.Enabled = cutMenuItem.Enabled = browser.HtmlRichTextBox.SelectedText != null && browser.HtmlRichTextBox.SelectedText.Length > 0;
                pasteMenuItem.Enabled = browser.HtmlRichTextBox.CanPaste(DataFormats.GetFormat(DataFormats.Text));
                undoMenuItem.Enabled = browser.HtmlRichTextBox.CanUndo;
                redoMenuItem.Enabled = browser.HtmlRichTextBox.CanRedo;
            }
        }

        /// <summary>
        /// Term links show the term title found by id, domain links show the domain title, other
        /// links show the raw href, and no href restores the ready text. An unparsable term id
        /// leaves the label unchanged.
        /// </summary>
        private void termBrowser_HoverLink(object sender, TermBrowser.HyperlinkEventArgs e)
        {
            if (e.Href != null)
            {
                if (e.Href.StartsWith(Constants.TERM_PROTOCOL))
                {
                    string id = TermBrowser.GetTermIdFromUrl(e.Href);
                    if (id != null)
                    {
                        string title = domainController.GetTermNameById(id);
                        this.toolStripStatusLabel.Text = title;
                    }
                }
                else if (e.Href.StartsWith(Constants.DOMAIN_PROTOCOL))
                {
                    toolStripStatusLabel.Text = domainController.Domain.Title;
                }
                else
                {
                    toolStripStatusLabel.Text = e.Href;
                }
            }
            else
            {
                toolStripStatusLabel.Text = MainFormStrings.statusReady;
            }
        }

        private void HtmlEditor_TableBecomesInactive(Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventArgs sender)
        {
            this.topSandBarDock.Controls.Remove(this.tableEditToolBar);
            tableMenuBarItem.Visible = false;
        }

        /// <summary>
        /// The table toolbar is docked only while the current browser is in edit mode. The handler
        /// for an inactive table removes it again.
        /// </summary>
        private void HtmlEditor_TableBecomesActive(Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableEventArgs sender)
        {
            if (GetCurrentBrowser().EditMode)
            {
                this.topSandBarDock.Controls.Add(this.tableEditToolBar);
                tableMenuBarItem.Visible = true;
            }
        }

        /// <summary>
        /// The sender is cast to HtmlEditor; UpdateUI then reads its design-mode state.
        /// </summary>
        private void HtmlEditor_UpdateUI(object sender, EventArgs e)
        {
            UpdateUI(sender as HtmlEditor);
        }

        /// <summary>
        /// Runs only in design mode. The timestamp is updated before the check, so each event
        /// restarts the 2,500,000-tick (0.25 s) window. Events arriving 0.1 s apart are therefore
        /// all skipped after the first, until a gap of at least 0.25 s occurs.
        /// </summary>
        private void UpdateUI(HtmlEditor editor)
        {
            if (editor.DesignModeEnabled)
            {
                long delta = DateTime.Now.Ticks - lastUpdateUITicks;
                // Prevent too many UI updates
                lastUpdateUITicks = DateTime.Now.Ticks;
                if (delta < 2500000L)
                {
                    return;
                }

                UpdateMenuItems(editor);

                string selectedText = editor.Selection.Text;
                if (selectedText != null && selectedText != string.Empty)
                {
                    // FindString makes a case-insensitive prefix search for the trimmed selection.
                    // A hit selects that term, and no hit clears the selection with -1.
                    int idx = this.termLinkComboBox.ComboBox.FindString(selectedText.Trim());
                    if (idx > -1 && selectedText != string.Empty)
                    {
                        this.termLinkComboBox.ComboBox.SelectedIndex = idx;
                    }
                    else
                    {
                        this.termLinkComboBox.ComboBox.SelectedIndex = -1;
                    }
                }
                else
                {
                    this.termLinkComboBox.ComboBox.SelectedIndex = -1;
                }


                // The format enum value is used directly as the combo index, so the combo items
                // must follow the enum order. Handlers are detached while setting the index, so
                // the programmatic change is not applied back to the editor.
                Comzept.Genesis.NetRix.HtmlFormat format = editor.TextFormatting.GetHtmlFormat();
                this.formatComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(formatComboBox_SelectedIndexChanged);
                this.formatComboBoxItem.ComboBox.SelectedIndex = (int)format;
                this.formatComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(formatComboBox_SelectedIndexChanged);
                this.fontNamesComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(fontNamesComboBox_SelectedIndexChanged);
                this.fontSizesComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(fontSizesComboBox_SelectedIndexChanged);

                try
                {
                    // If the font name is not found, FindString returns -1, which clears the
                    // selection. If the font name cannot be read, index 0 is used.
                    this.fontNamesComboBoxItem.ComboBox.SelectedIndex = this.fontNamesComboBoxItem.ComboBox.FindString(editor.TextFormatting.FontName);
                }
                catch (Exception)
                {
                    this.fontNamesComboBoxItem.ComboBox.SelectedIndex = 0;
                }

                try
                {
                    Comzept.Genesis.NetRix.WebEditing.FontUnit size = editor.TextFormatting.FontSize;
                    // Font size units map to one index lower: size 3 selects index 2. An index out
                    // of range throws, and the catch falls back to index 0.
                    this.fontSizesComboBoxItem.ComboBox.SelectedIndex = (int)size - 1;
                }
                catch (Exception)
                {
                    this.fontSizesComboBoxItem.ComboBox.SelectedIndex = 0;
                }

                this.fontNamesComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(fontNamesComboBox_SelectedIndexChanged);
                this.fontSizesComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(fontSizesComboBox_SelectedIndexChanged);

                // Removes the table toolbar once the caret has left every table, then sets each
                // row, column and merge button from the editor's current table abilities.
                if (editor.TableFormatter.Table == null && this.topSandBarDock.Controls.Contains(this.tableEditToolBar))
                {
                    this.topSandBarDock.Controls.Remove(this.tableEditToolBar);
                    tableMenuBarItem.Visible = false;
                }
                tableColumnDeleteButtonItem.Enabled = editor.TableFormatter.CanDeleteTableColumn;
                tableAddColumnAfterButtonItem.Enabled = tableAddColumnBeforeButtonItem.Enabled = editor.TableFormatter.CanInsertTableColumn;
                tableMergeDownButtonItem.Enabled = editor.TableFormatter.CanMergeDown;
                tableMergeUpButtonItem.Enabled = editor.TableFormatter.CanMergeUp;
                tableMergeLeftButtonItem.Enabled = editor.TableFormatter.CanMergeLeft;
                tableMergeRightButtonItem.Enabled = editor.TableFormatter.CanMergeRight;
            }
        }

        /// <summary>
        /// In edit mode only, enables or disables every format and insert toolbar button and menu
        /// item to match whether the current browser's HtmlEditor is visible. Outside edit mode it
        /// changes nothing.
        /// </summary>
        private void UpdateEditorItems()
        {
            TermBrowser browser = GetCurrentBrowser();
            if (browser != null && browser.EditMode)
            {
                bool isVisible = GetCurrentBrowser().HtmlEditor.Visible;

                foreach (ToolbarItemBase btn in this.formatToolBar.Items)
                {
                    btn.Enabled = isVisible;
                }

                foreach (ToolbarItemBase btn in this.insertToolBar.Items)
                {
                    btn.Enabled = isVisible;
                }

                foreach (MenuItemBase btn in this.formatMenuItem.Items)
                {
                    btn.Enabled = isVisible;
                }

                foreach (MenuItemBase btn in this.insertMenuBarItem.Items)
                {
                    btn.Enabled = isVisible;
                }
            }
        }
    }
}

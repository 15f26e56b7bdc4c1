/*
 * Runs navigation and edit-mode switching for an HTML view that shows term and domain articles,
 * images, Wikipedia results and files. Each Navigate method picks an article from the domain
 * controller or a resource from disk, may record a history entry, renders markup with
 * HTMLRenderer, loads it into HtmlEditor and then raises Navigation. The fields currentArticle,
 * _currentProtocol and _currentUri are shared by these methods, by Refresh and by the EditMode
 * setter. Entering edit mode opens the dock windows, copies the current article's references,
 * notes, files and relations into the edit panels, and loads an editable rendering through a temp
 * file. Leaving edit mode closes the windows and unhooks the editor handlers.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Web;
using System.Threading;
using System.Text.RegularExpressions;
using System.Deployment.Application;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Divelements.SandGrid;

using TD.SandDock;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing.Spellchecker;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Behaviors;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;

using WordController;
using lormeZo.Infrastructure;
#endregion 


namespace Lormezo
{
    public partial class TermBrowser : UserControl
    {
        /// <summary>
        /// Every event here stores its delegate in a private field through Synchronized accessors.
        /// Those accessors lock on the instance, so a subscribe and an unsubscribe running at the
        /// same time cannot drop a delegate from the combined list. Navigation is raised after a
        /// term, domain or image page loads and when a Wikipedia search completes.
        /// </summary>
        public event NavigationEventHandler Navigation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { navigationHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { navigationHandler -= value; }
        }
        public event Core.DomainController.ArticleEventHandler ArticleEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { articleEditHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { articleEditHandler -= value; }
        }
        public event Core.DomainController.ArticleEventHandler ArticleEditSave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { articleEditSaveHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { articleEditSaveHandler -= value; }
        }
        public event Core.DomainController.ArticleEventHandler ArticleEditCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { articleEditCancelHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { articleEditCancelHandler -= value; }
        }
        public event Core.DomainController.ArticleEventHandler ArticleChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { articleChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { articleChangedHandler -= value; }
        }
        public event TermHierarchyEventHandler TermHierarchyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { termHierarchyChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { termHierarchyChangedHandler -= value; }
        }
        public event HyperlinkEventHandler HoverLink
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { hoverLinkHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { hoverLinkHandler -= value; }
        }
        public event HyperlinkEventHandler OpenLink
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { openLinkHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { openLinkHandler -= value; }
        }
        public event System.EventHandler Find
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { findHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { findHandler -= value; }
        }
        public event System.EventHandler FindAndReplace
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { findAndReplaceHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { findAndReplaceHandler -= value; }
        }
        public event HyperlinkEventHandler SearchWikipedia
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { searchWikipediaHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { searchWikipediaHandler -= value; }
        }

        /// <summary>
        /// The controller is stored before InitializeComponent runs, and the history starts empty
        /// at index 0. The table designer settings are built only when they are not already set.
        /// </summary>
        public TermBrowser(Core.DomainController controller)
        {
            domainController = controller;

            InitializeComponent();

            _history = new ArrayList();
            _currentHistoryIndex = 0;

            removeChildButtonItem.Enabled = removeParentButtonItem.Enabled = false;

            // Close all DockControls
            foreach (DockControl child in sandDockManager.GetDockControls())
            {
                // Closing every dock control puts the control in browse layout at startup; the
                // EditMode setter reopens the windows it needs.
                child.Close();
            }

            if (tableDesignerProperties == null)
            {
                tableDesignerProperties = new TableDesignerProperties();
                tableDesignerProperties.CellSelectionColor = Color.PaleTurquoise;
                tableDesignerProperties.FastResizeMode = true;
                tableDesignerProperties.ProcessTABKey = true;
                tableDesignerProperties.SliderActivated = true;
                tableDesignerProperties.SliderAddMode = true;
                tableDesignerProperties.WithCellSelection = true;
            }
        }

        /// <summary>
        /// The result is computed on the first read and cached in a static nullable field, so later
        /// reads in the same process return the same value even if the installation changes.
        /// </summary>
        public static bool IsWordInstalled
        {
            get
            {
                if (!isWordInstalled.HasValue)
                {
                    isWordInstalled = WordController.WordOpener.IsWordInstalled();
                }

                return isWordInstalled.Value;
            }
        }

        public static string GetTermIdFromUrl(string url)
        {
            string pattern = @"term\://(?<termId>\w+).*";
            Regex reg = new Regex(pattern, RegexOptions.Compiled);
            Match m = reg.Match(url);
            if (m.Success)
            {
                string termId = m.Result("${termId}");
                return termId;
            }

            return null;
        }

        private void ExtractDomainTitle()
        {
            string html = HtmlEditor.InnerHtml;

            // The lazy .*? together with Singleline spans line breaks but stops at the first end
            // tag after a start tag.
            string pattern = string.Format("(?<divtitle>{0}.*?{1})",
                Core.HTMLRenderer.TITLE_STARTTAG,
                Core.HTMLRenderer.TITLE_ENDTAG);
            Regex r1 = new Regex(pattern, RegexOptions.Multiline | RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (r1.Match(html).Success)
            {
                string divtitle = r1.Match(html).Result("${divtitle}");
                // Without Singleline, the greedy .+ stays on one line and runs to the last </H1>
                // on that line.
                Regex r2 = new Regex(@"<H1>(?<title>.+)</H1>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (r2.Match(divtitle).Success)
                {
                    string title = r2.Match(html).Result("${title}");
                    titleTextBox.Text = title.Trim();
                }
                // Every title block matched by r1 is removed from the markup, not just the first.
                html = r1.Replace(html, string.Empty);
            }
            else
            {
                Regex r3 = new Regex(@"<H1>(?<title>.+)</H1>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (r3.Match(html).Success)
                {
                    string title = r3.Match(html).Result("${title}");
                    titleTextBox.Text = title.Trim();
                }
                // The count of 1 removes only the first H1 element, so later headings in the body
                // stay.
                html = r3.Replace(html, string.Empty, 1);
            }

            HtmlEditor.IsFullDocumentMode = false;
            HtmlEditor.InnerHtml = html;

            // The editor and the raw-text box get the same stripped markup, which keeps the two
            // views in step.
            HtmlRichTextBox.Text = html;
        }

        #region Properties

        /// <summary>
        /// The EditMode setter resets this flag to false each time edit mode is entered.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return _isChanged;
            }
        }
        public bool AttachmentsChanged
        {
            get
            {
                return _attachmentsChanged;
            }
        }
        public bool ImagesChanged
        {
            get
            {
                return _imagesChanged;
            }
        }

        /// <summary>
        /// ReadOnly is checked only when entering edit mode, so setting it during an edit does not
        /// end the edit.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }

        public bool EditMode
        {
            get
            {
                return _isEditMode;
            }
            set
            {
                // Setting the current value again returns early, so the article is not reloaded
                // and the editor handlers are not subscribed twice.
                if (_isEditMode == value)
                    return;
                // A read-only control blocks entering edit mode but never blocks leaving it.
                if (value && _readOnly)
                    return;

                _isEditMode = value;

                HtmlEditor.StopFocusOnLoad = !value;

                // If any step throws, the catch restores the previous mode flag, the focus setting
                // and the toolbar visibility, then rethrows. Windows opened, fields reset and
                // handlers attached before the failure stay as they are.
                try
                {
                    bottomSandBarDock.Visible = _isEditMode;
                    dockContainer1.Visible = _isEditMode;
                    topSandBarDock.Visible = _isEditMode;
                    titlePanel.Visible = _isEditMode;
                    if (_isEditMode)
                    {
                        // The editor stays hidden while the panels are filled and the page loads,
                        // and is shown again only after design mode is on.
                        HtmlEditor.Visible = false;
                        HtmlRichTextBox.Visible = false;
                        attachmentsDockableWindow.Open(WindowOpenMethod.OnScreenSelect);
                        referencesDockableWindow.Open(WindowOpenMethod.OnScreenSelect);
                        // currentArticle must be set here. After NavigateWikipedia or NavigateFile
                        // it is null, so this dereference throws and the catch rolls the mode
                        // back.
                        if (currentArticle.Type == Lormezo.Core.ArticleType.Term)
                        {
                            outlineDockableWindow.Open(WindowOpenMethod.OnScreenActivate);
                        }
                        propertiesDockableWindow.Open(WindowOpenMethod.OnScreenSelect);

                        // The saved layout is applied after the windows are opened; a null or
                        // empty setting keeps the default positions.
                        string layout = Settings.Default.TermBrowserSandDockManager;
                        if (layout != null && layout != string.Empty)
                        {
                            sandDockManager.SetLayout(layout);
                        }

                        //Need to check this again because
                        // loading the layout can close the window (esp.
                        // if the article is a domain and no outline exists)
                        if (!outlineDockableWindow.IsOpen) outlineDockableWindow.Open(WindowOpenMethod.OnScreenSelect);
                        // Whatever the saved layout says, the image properties window starts
                        // closed.
                        imagePropertiesDockableWindow.Close();

                        deleteAttachmentButtonItem.Enabled = removeSourceButtonItem.Enabled = false;

                        // The change flags are reset at the start of each edit session.
                        _isChanged = false;
                        _parentsChanged = false;
                        _childrenChanged = false;

                        _addedFiles = new ArrayList();
                        _deletedFiles = new ArrayList();

                        // References are copied into a separate list, so edits made in the grid
                        // work on the copy and not on currentArticle.References.
                        _referenceIds = new List<string>();
                        referencesSandGrid.Rows.Clear();
                        if (currentArticle.References != null && currentArticle.References.Count > 0)
                        {
                            foreach (string refID in currentArticle.References)
                            {
                                _referenceIds.Add(refID);
                            }

                            // The grid is rebuilt only when at least one reference exists;
                            // otherwise it stays cleared.
                            this.RefreshReferencesGrid();
                        }

                        // date info
                        modifyDateLabel.Text = currentArticle.ModifyDate.ToString("F");
                        // The "F" format writes the full date and long time in the current
                        // culture.
                        createDateLabel.Text = currentArticle.CreateDate.ToString("F");

                        // notes
                        if (currentArticle.Notes != null)
                        {
                            notesTextBox.Text = currentArticle.Notes;
                        }
                        else
                        {
                            notesTextBox.Text = string.Empty;
                        }

                        if (currentArticle.Attachments != null && currentArticle.Attachments.Count > 0)
                        {
                            // ArrayList.Clone is shallow: the snapshot is a new list that holds
                            // the same attachment objects.
                            _originalAttachments = (ArrayList)currentArticle.Attachments.Clone();
                        }
                        else
                        {
                            _originalAttachments = new ArrayList();
                        }

                        if (currentArticle.Images != null && currentArticle.Images.Count > 0)
                        {
                            _originalImages = (ArrayList)currentArticle.Images.Clone();
                        }
                        else
                        {
                            _originalImages = new ArrayList();
                        }

                        // attachments & images
                        this.RefreshAttachments();

                        // relationships if this article is term type
                        if (currentArticle.Type == Core.ArticleType.Term)
                        {
                            // Ids that are null or empty, or that the controller cannot resolve,
                            // are skipped. Each row's Tag holds the resolved TermArticle, and a
                            // duplicated id yields a duplicate row.
                            parentsSandGrid.Rows.Clear();
                            childrenSandGrid.Rows.Clear();

                            if (((Core.TermArticle)currentArticle).Parents != null && ((Core.TermArticle)currentArticle).Parents.Count > 0)
                            {
                                foreach (string parent in ((Core.TermArticle)currentArticle).Parents)
                                {
                                    if (parent != null && parent != String.Empty)
                                    {
                                        Core.TermArticle term = domainController.GetTermArticleById(parent);
                                        if (term != null)
                                        {
                                            GridRow row = new GridRow(new string[] { term.Title });
                                            row.Tag = term;
                                            parentsSandGrid.Rows.Add(row);
                                        }
                                    }
                                }
                            }

                            if (((Core.TermArticle)currentArticle).Children != null && ((Core.TermArticle)currentArticle).Children.Count > 0)
                            {
                                foreach (string child in ((Core.TermArticle)currentArticle).Children)
                                {
                                    if (child != null && child != String.Empty)
                                    {
                                        Core.TermArticle term = domainController.GetTermArticleById(child);
                                        if (term != null)
                                        {
                                            GridRow row = new GridRow(new string[] { term.Title });
                                            row.Tag = term;
                                            childrenSandGrid.Rows.Add(row);
                                        }
                                    }
                                }
                            }
                        }
                        else if (currentArticle.Type == Core.ArticleType.Domain)
                        {
                            // For a domain the outline is closed here, after it was reopened
                            // above, so the outline ends up open only for terms.
                            outlineDockableWindow.Close();
                        }

                        HtmlEditor.Encoding = Encoding.UTF8;

                        string temptitle = null;
                        // The edit rendering has its title split out into titleTextBox. Unlike the
                        // browse navigation, the markup is loaded from a temp file by URL rather
                        // than from a string.
                        string html = Core.HTMLRenderer.GenerateHtmlForArticle(currentArticle, domainController, _isEditMode, out temptitle);
                        titleTextBox.Text = temptitle;
                        HtmlEditor.LoadUrl(CreateTempFile(html));

                        // When the external spell checker is used, the default context menu
                        // handler is removed and the checker's handlers take over. The exit branch
                        // reverses both.
                        if (Settings.Default.UseWordSpellChecker && IsWordInstalled)
                        {
                            HtmlEditor.SpellChecker.WordChecker += new WordCheckerHandler(SpellChecker_WordChecker);
                            HtmlEditor.SpellChecker.WordOnContext += new WordOnContextHandler(SpellChecker_WordOnContext);
                            HtmlEditor.ShowContextMenu -= new ShowContextMenuEventHandler(HtmlEditor_ShowContextMenu);
                        }

                        // These handlers are added on each entry and removed on each exit; the
                        // early return on an unchanged value keeps them from stacking.
                        HtmlEditor.HtmlElementChanged += new HtmlElementChangedHandler(HtmlEditor_HtmlElementChanged);
                        HtmlEditor.TableBecomesActive += new TableEventBecomesActiveHandler(HtmlEditor_TableBecomesActive);

                        HtmlEditor.DesignModeEnabled = true;

                        HtmlEditor.Visible = true;
                        HtmlEditor.Focus();
                    }
                    else
                    {
                        // Leaving edit mode does not reload the page; it only restores visibility,
                        // closes all dock windows and turns design mode off.
                        HtmlEditor.Visible = true;
                        HtmlRichTextBox.Visible = false;
                        foreach (DockControl child in sandDockManager.GetDockControls())
                        {
                            child.Close();
                        }

                        HtmlEditor.DesignModeEnabled = false;
                        HtmlEditor.HtmlElementChanged -= new HtmlElementChangedHandler(HtmlEditor_HtmlElementChanged);
                        HtmlEditor.TableBecomesActive -= new TableEventBecomesActiveHandler(HtmlEditor_TableBecomesActive);

                        if (Settings.Default.UseWordSpellChecker && IsWordInstalled)
                        {
                            HtmlEditor.SpellChecker.WordChecker -= new WordCheckerHandler(SpellChecker_WordChecker);
                            HtmlEditor.SpellChecker.WordOnContext -= new WordOnContextHandler(SpellChecker_WordOnContext);
                            HtmlEditor.ShowContextMenu += new ShowContextMenuEventHandler(HtmlEditor_ShowContextMenu);
                        }
                    }
                }
                catch (Exception)
                {
                    // The rollback sets the flag back to its previous value and always makes the
                    // editor visible. The bare throw keeps the original stack trace.
                    _isEditMode = !value;
                    HtmlEditor.StopFocusOnLoad = value;
                    bottomSandBarDock.Visible = _isEditMode;
                    dockContainer1.Visible = _isEditMode;
                    topSandBarDock.Visible = _isEditMode;
                    titlePanel.Visible = _isEditMode;
                    HtmlEditor.Visible = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// Context requests on a checked word show this control's own context menu.
        /// </summary>
        private void SpellChecker_WordOnContext(object sender, WordOnContextEventArgs e)
        {
            this.ShowContextMenu();
        }

        private string CreateTempFile(string content)
        {
            // The path is BaseDirectory joined with "~" + Id + ".html"; for the id "t42" that is
            // "~t42.html". Write failures are swallowed and the path is returned anyway, so the
            // editor may load an older copy of the file or none at all.
            string tempFile = Path.Combine(domainController.BaseDirectory, "~" + this.currentArticle.Id + ".html");
            try
            {
                File.WriteAllText(tempFile, content, Encoding.UTF8);
            }
            catch (Exception)
            {
            }
            return tempFile;
        }

        private void DeleteTempFile()
        {
            // This path must be built the same way as in CreateTempFile. A missing file or a
            // failed delete is ignored.
            string tempFile = Path.Combine(domainController.BaseDirectory, "~" + currentArticle.Id + ".html");
            if (File.Exists(tempFile))
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch (Exception)
                {
                }
            }

        }

        private bool SpellChecker_WordChecker(object sender, SpellingEventArgs e)
        {
            // The return value is inverted: true means the word is misspelled. DoEvents lets the
            // message loop handle pending input between checks.
            bool isCorrect = WordController.SpellChecker.GetInstance().CheckWordSpelling(e.Word);
            Application.DoEvents();
            return !isCorrect;
        }

        #endregion

        #region Methods

        public Core.Article CurrentArticle
        {
            get
            {
                return currentArticle;
            }
        }

        public void NavigateTermId(string termId)
        {
            // This overload always records a history entry.
            NavigateTermId(termId, true);
        }
        /// <summary>
        /// The history entry is added before the page is rendered. An id the controller cannot
        /// resolve leaves the page, the history and currentArticle as they were.
        /// </summary>
        public void NavigateTermId(string termId, bool addHistory)
        {
            // Each exit path, including the early return, puts the cursor back to Default.
            this.Cursor = Cursors.AppStarting;
            Core.Article article = domainController.GetTermArticleById(termId);
            if (article == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            currentArticle = article;

            _currentProtocol = BrowserProtocol.Term;
            // The protocol and URI are set before AddHistoryUrl, so the history entry uses the
            // id-based URI built from TERM_PROTOCOL.
            _currentUri = new Uri(Core.Constants.TERM_PROTOCOL + currentArticle.Id);

            if (addHistory)
            {
                AddHistoryUrl(_currentUri.ToString(), currentArticle.Title);
            }

            string title;
            // The rendering is passed false, so it is not editable; the out title is not used
            // here.
            string html = Core.HTMLRenderer.GenerateHtmlForArticle(currentArticle, domainController, false, out title);
            HtmlEditor.LoadHtml(html, domainController.BaseDirectory, true);
            // The event fires only after LoadHtml returns, with the article as payload.
            if (navigationHandler != null)
            {
                navigationHandler(this, new NavigationEventArgs(BrowserProtocol.Term, currentArticle.Title, currentArticle));
            }
            this.Cursor = Cursors.Default;

        }

        public void NavigateDomain(bool addHistory)
        {
            this.Cursor = Cursors.AppStarting;
            currentArticle = domainController.Domain;

            if (addHistory)
            {
                AddHistoryUrl("domain://home", currentArticle.Title);
            }
            _currentProtocol = BrowserProtocol.Domain;
            _currentUri = new Uri(Core.Constants.DOMAIN_PROTOCOL + currentArticle.Id);
            string tempFile = Path.Combine(domainController.BaseDirectory, "index.html");

            HtmlEditor.Encoding = Encoding.UTF8;
            try
            {
                HtmlEditor.Encoding = Encoding.UTF8;
                string title;
                string html = Core.HTMLRenderer.GenerateHtmlForArticle(currentArticle, domainController, false, out title);
                HtmlEditor.LoadHtml(html, domainController.BaseDirectory, true);

                if (navigationHandler != null)
                {
                    navigationHandler(this, new NavigationEventArgs(BrowserProtocol.Domain, currentArticle.Title, currentArticle));
                }
            }
            catch (Exception)
            { }
            this.Cursor = Cursors.Default;
        }

        public void NavigateImage(Core.Article article, string filename)
        {
            // This overload always tries to record a history entry.
            NavigateImage(article, filename, true);
        }
        /// <summary>
        /// History lookup first tries images\{Id}\filename, then images\filename. For id "t42" and
        /// "a.png", the first existing file gives IMAGE_PROTOCOL + "t42\a.png" or IMAGE_PROTOCOL +
        /// "a.png"; if neither exists, or article is null, no entry is added. currentArticle and
        /// _currentUri are not changed, and the filename serves as both the event title and its
        /// payload.
        /// </summary>
        public void NavigateImage(Core.Article article, string filename, bool addHistory)
        {
            this.Cursor = Cursors.AppStarting;
            if (addHistory && article != null)
            {
                string relative = string.Format("{0}\\", article.Id);
                string absolute = Path.Combine(domainController.BaseDirectory, "images\\" + article.Id);
                absolute = Path.Combine(absolute, filename);
                if (!File.Exists(absolute))
                {
                    relative = "";
                    absolute = Path.Combine(domainController.BaseDirectory, "images");
                    absolute = Path.Combine(absolute, filename);
                }
                if (File.Exists(absolute))
                    AddHistoryUrl(Core.Constants.IMAGE_PROTOCOL + relative + filename, filename);
            }

            HtmlEditor.Encoding = Encoding.UTF8;
            HtmlEditor.LoadHtml(Core.HTMLRenderer.GetHtmlForImage(domainController, article, filename), domainController.BaseDirectory, true);
            _currentProtocol = BrowserProtocol.Image;
            if (navigationHandler != null)
            {
                navigationHandler(this, new NavigationEventArgs(_currentProtocol, filename, filename));
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Only the page is loaded; history, protocol, URI and currentArticle stay as they were,
        /// and no event is raised.
        /// </summary>
        public void NavigateUrl(string url)
        {
            HtmlEditor.Encoding = Encoding.UTF8;
            HtmlEditor.LoadUrl(url);
        }

        public void NavigateWikipedia(string serverName, string searchTerm, bool addHistory)
        {
            // Clearing currentArticle makes Refresh a no-op until a term or domain is opened
            // again.
            this.currentArticle = null;

            // A null server name reuses the server from the previous search.
            if (serverName != null)
            {
                _wikipediaServerName = serverName;
            }
            else
            {
                serverName = _wikipediaServerName;
            }

            WikipediaSearchDelegate searchDone = new WikipediaSearchDelegate(WikipediaSearchDone);
            WikipediaSearch wikipediaSearch = new WikipediaSearch(this, serverName, searchTerm, searchDone);
            // The search runs on a background thread, so it does not keep the process alive. It
            // gets the caller's culture and UI culture so that formatting and resources match.
            // WikipediaSearchDone is handed over as the completion callback.
            Thread t = new Thread(new ThreadStart(wikipediaSearch.StartSearch));
            t.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            t.IsBackground = true;
            t.Start();
        }

        protected void WikipediaSearchDone(string title, string url, int errorCode)
        {
            this._currentProtocol = BrowserProtocol.Wikipedia;
            // new Uri throws UriFormatException for a relative or malformed url, before the event
            // is raised. The event carries a null article.
            this._currentUri = new Uri(url);

            if (navigationHandler != null)
            {
                navigationHandler(this, new NavigationEventArgs(BrowserProtocol.Wikipedia, title, null));
            }
        }

        public void NavigateFile(string filename)
        {
            // Only the URI and currentArticle change; nothing is loaded here. An absolute path
            // becomes a file URI, and a relative one makes new Uri throw.
            _currentUri = new Uri(filename);
            this.currentArticle = null;
        }

        /// <summary>
        /// This flag is true only while base.OnEnabledChanged runs, and Refresh checks it.
        /// </summary>
        private bool enabledChanging;

        protected override void OnEnabledChanged(EventArgs e)
        {
            // Mono's OnEnabledChanged calls Refresh when a modal dialog disables the main window;
            // that must not reload the page (and drop the edits).
            enabledChanging = true;
            base.OnEnabledChanged(e);
            enabledChanging = false;
        }

        public override void Refresh()
        {
            // Nothing is reloaded when no article is set or while Enabled is changing. Term and
            // domain pages are re-rendered without adding history, and any other article type is
            // left alone. A term the controller can no longer resolve leaves the page unchanged.
            if (currentArticle == null || enabledChanging)
                return;

            if (currentArticle.Type == Core.ArticleType.Term)
            {
                this.NavigateTermId(currentArticle.Id, false);
            }
            else if (currentArticle.Type == Core.ArticleType.Domain)
            {
                this.NavigateDomain(false);
            }
        }
        #endregion
    }
}

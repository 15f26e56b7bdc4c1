/*
 * Partial of the main window that handles the File menu, closing the open domain, the search
 * results page, the recent-domains lists and the event wiring of the outline tree and the index,
 * images and attachments grids. The field domainController is null whenever no domain is open;
 * CloseDomain clears it, and several handlers check it before acting.
 * Settings.Default.RecentDomains is shared state: CloseDomain moves the closed file to its front,
 * OpenRecentDomain drops missing files, and RefreshRecentDomainFiles rebuilds the File menu and
 * the quick-access drop-down from it. RegisterTreeViewEvents and UnregisterTreeViewEvents are a
 * pair whose conditional parts both depend on domainReadOnly.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using TD.SandBar;
using Divelements.SandGrid;
using TD.SandDock;
using TD.SandDock.Rendering;
using System.Media;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.Utilities;
using Lormezo.PluginInterfaces;
using Lormezo.resources;
using lormeZo.Infrastructure;

namespace Lormezo
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Form, IPluginHost
    {

        /// <summary>
        /// Sets the File menu's enabled states from the current tab and domain: the print items
        /// need a current browser, export needs an open domain, and Save needs the current browser
        /// to be in edit mode with unsaved changes.
        /// </summary>
        private void UpdateFileMenu()
        {
            bool browserVisible = (GetCurrentBrowser() != null);
            this.printMenuButtonItem.Enabled =
                this.printPageSetupMenuButtonItem.Enabled =
                this.printPreviewMenuButtonItem.Enabled = browserVisible;
            this.exportMenuButtonItem.Enabled = (domainController != null);

            // With no current browser there is nothing to save, so Save is switched off rather
            // than left in its previous state.
            if (GetCurrentBrowser() != null)
                this.saveMenuItem.Enabled = GetCurrentBrowser().EditMode && GetCurrentBrowser().HtmlEditor.IsDirty;
            else
                this.saveMenuItem.Enabled = false;
            // Save All is enabled when any tab is in edit mode and has unsaved changes.
            this.saveAllMenuButtonItem.Enabled = Array.Exists(this.sandDockManager.Documents, d => ((TermBrowser)d.Controls[0]).EditMode && ((TermBrowser)d.Controls[0]).HtmlEditor.IsDirty);

        }


        /// <summary>
        /// Runs each time the File menu opens, so item states and recent-domain entries match that
        /// moment; false leaves the quick-access drop-down as it is.
        /// </summary>
        private void fileMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            UpdateFileMenu();
            RefreshRecentDomainFiles(false);
        }


        /// <summary>
        /// Saves every tab that is in edit mode, whether or not it has changes, taking each
        /// document's first control as its TermBrowser. When it finishes, the last tab it saved is
        /// the active one.
        /// </summary>
        private void saveAllMenuButtonItem_Activate(object sender, EventArgs e)
        {
            foreach (DockControl dockControl in this.sandDockManager.Documents)
            {
                TermBrowser termBrowser = (TermBrowser)dockControl.Controls[0];
                if (termBrowser.EditMode)
                {
                    // SaveChanges reads the layout editor only while it is visible, so the tab is shown first.
                    sandDockManager.ActiveTabbedDocument = dockControl;
                    termBrowser.SaveChanges();
                }
            }
        }


        /// <summary>
        /// Closes the open domain, then stores window, toolbar and grid layout in settings. Returns
        /// false, leaving the domain open, as soon as one tab's CancelChanges returns false; tabs
        /// handled before that one are already closed. The layout settings at the end are saved
        /// even when no domain was open.
        /// </summary>
        protected bool CloseDomain()
        {
            // Each of the four refresh workers is asked to cancel and then waited for;
            // Application.DoEvents keeps the UI thread processing messages while waiting, so the
            // worker's completion can run and IsBusy can turn false before the domain state is
            // torn down below.
            if (indexRefreshBackgroundWorker.IsBusy)
                indexRefreshBackgroundWorker.CancelAsync();
            while (indexRefreshBackgroundWorker.IsBusy)
                Application.DoEvents();

            if (outlineRefreshBackgroundWorker.IsBusy)
                outlineRefreshBackgroundWorker.CancelAsync();
            while (outlineRefreshBackgroundWorker.IsBusy)
                Application.DoEvents();

            if (imagesRefreshBackgroundWorker.IsBusy)
                imagesRefreshBackgroundWorker.CancelAsync();
            while (imagesRefreshBackgroundWorker.IsBusy)
                Application.DoEvents();

            if (attachmentsRefreshBackgroundWorker.IsBusy)
                attachmentsRefreshBackgroundWorker.CancelAsync();
            while (attachmentsRefreshBackgroundWorker.IsBusy)
                Application.DoEvents();

            if (domainController != null)
            {				
                // remove lock
                if (!domainReadOnly && _license != null && _license.IsFeatureOn(LicenseFeatures.AllowMultipleUsers))
                    RemoveDomainLock(this.domainFilename);

                // The preview is created while the domain is still open; its filename is read back
                // through GetDomainPreviewFilename when the recent-domains entry is built further
                // down.
                domainController.CreateDomainPreview();

                // Mono's form fails to pick a new active control when the one it holds goes with
                // the last tab (e.g. right after a dialog, before the window has the focus back).
                this.ActiveControl = navigationBar;
                foreach (DockControl dockControl in this.sandDockManager.Documents)
                {                   
                    TermBrowser termBrowser = (TermBrowser)dockControl.Controls[0];
                    // A tab is closed only after CancelChanges agrees, so each tab gets its chance
                    // to keep unsaved edits before anything else is released.
                    if (!termBrowser.CancelChanges())
                        return false;
                    dockControl.Close();
                }

                // The outline is written after all tabs are closed and only for a writable domain.
                if (!domainReadOnly)
                    SaveOutline();

                UnregisterTreeViewEvents();

                // Removes the handlers from the controller and the search combo boxes; a delegate
                // built from the same method and target compares equal to the one added, so these
                // removals match the earlier subscriptions.
                domainController.TermAdded -= new Lormezo.Core.DomainController.ArticleEventHandler(domainController_TermAdded);
                domainController.TermDeleted -= new Lormezo.Core.DomainController.ArticleEventHandler(domainController_TermDeleted);
                domainController.ArticleRenamed -= new Lormezo.Core.DomainController.ArticleEventHandler(domainController_ArticleRenamed);
                domainController.ArticleChanged -= new Lormezo.Core.DomainController.ArticleEventHandler(domainController_ArticleChanged);
                this.searchComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(SearchComboBox_SelectedIndexChanged);
                this.searchComboBoxItem.ComboBox.KeyDown -= new KeyEventHandler(SearchComboBox_KeyDown);
                this.wikiSearchComboBoxItem.ComboBox.KeyDown -= new KeyEventHandler(wikiSearchComboBox_KeyDown);
                this.wikiSearchComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(urlComboBox_SelectedIndexChanged);
                this.wikiSearchComboBoxItem.ComboBox.KeyPress -= new KeyPressEventHandler(wikiSearchComboBox_KeyPress);

                ReferenceManager.GetInstance().CloseDomain();

                SaveDomain();

                // update recentFiles
                ArrayList recentFiles = Settings.Default.RecentDomains;
                if (recentFiles == null)
                    recentFiles = new ArrayList();
				                
                // The closed file moves to the front of the list: any entry with the same Filename
                // is removed, a new entry with the current title and preview goes in at index 0,
                // and the tail is trimmed. With a limit of 5 and five entries where this file is
                // third, the list drops to 4 and returns to 5; if the file was not listed it grows
                // to 6 and the last entry is dropped.
                if (recentFiles.Count > 0)
                {
                    // remove entry if it's already in the list (e.g. filename and url differ, but have been saved under a different filename .e.g. .zip or new directory)
                    foreach (RecentDomain rd in recentFiles)
                    {
                        if (rd.Filename == domainFilename)
                        {
                            // The break is required, since removing from an ArrayList inside its
                            // foreach makes the enumerator throw on its next step.
                            recentFiles.Remove(rd);
                            break;
                        }
                    }
                }
                recentFiles.Insert(0, new RecentDomain(domainController.Domain.Title, domainFilename, domainController.GetDomainPreviewFilename()));
                while (recentFiles.Count > Settings.Default.MaxRecentDomainFilesEntries)
                    recentFiles.RemoveAt(recentFiles.Count - 1);
                Settings.Default.RecentDomains = recentFiles;

                // With no domain open, Close and Save As are disabled until another domain is
                // opened.
                this.closeMenuItem1.Enabled = this.saveDomainAsMenuButtonItem.Enabled = false;

                this.Text = getProductString();

                HideDomainMenus();


                // Hides the domain-only toolbars, navigation bar and header so the window shows
                // its empty state.
                navigationToolBar.Visible =
                    searchToolBar.Visible =
                    navigationBar.Visible =
                    headerControl.Visible =
                    wikiToolBar.Visible = false;

                wikiSearchComboBoxItem.Items.Clear();
                wikiSearchComboBoxItem.Text = string.Empty;

                indexSandGrid.Rows.Clear();

                outlineTreeView2.Nodes.Clear();
                historyListBox.Items.Clear();
                searchComboBoxItem.Items.Clear();
                searchComboBoxItem.Text = "";

                // Clearing these marks that no domain is open; UpdateFileMenu,
                // delTermMenuButtonItem_Activate and OpenRecentDomain test domainController for
                // null.
                domainController = null;
                domainFilename = null;

                searcher = null;
            }

            // Window placement and layout are stored on every call, so they survive even when
            // closing happens with no domain loaded.
            Settings.Default.MainWindowState = WindowState;
            Settings.Default.MainWindowSize = Size;
            Settings.Default.MainWindowLocation = Location;
            Settings.Default.NavigationBarShowPanes = navigationBar.ShowPanes;
            Settings.Default.MainSandBarManagerLayout = sandBarManager.GetLayout(true);
            // The navigation bar is hidden by now; Mono's Splitter reports -1 for a hidden target, its width stays.
            Settings.Default.SplitterPosition = navigationBar.Width;
            Settings.Default.SelectedPane = navigationBar.SelectedPane.Name;
            Settings.Default.IndexGroup = indexSandGrid.Group;
            Settings.Default.IndexSandGridState = indexSandGrid.SerializeState();
            Settings.Default.ImagesSandGridState = imagesSandGrid.SerializeState();
            Settings.Default.AttachmentsSandGridState = attachmentsSandGrid.SerializeState();
            Settings.Default.Save();

            return true;
        }


        /// <summary>
        /// Deletes the article shown in the current tab; does nothing when no domain is open or no
        /// tab is current.
        /// </summary>
        private void delTermMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (domainController != null)
            {
                TermBrowser termBrowser = GetCurrentBrowser();
                if (termBrowser != null)
                {
                    DeleteTerm(termBrowser.CurrentArticle.Id);
                }
            }
        }


        /// <summary>
        /// Pressing Alt alone while the current tab is in edit mode inserts a link to the history
        /// entry instead of navigating to it; Alt outside edit mode does nothing. ModifierKeys ==
        /// Keys.Alt is false if Ctrl or Shift is held too, in which case the entry is navigated to.
        /// </summary>
        private void historyListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.historyListBox.SelectedItem != null)
            {
                History selectedHistoryEntry = this.historyListBox.SelectedItem as History;
                if (ModifierKeys == Keys.Alt)
                {
                    TermBrowser termBrowser = GetCurrentBrowser();
                    if (termBrowser != null && termBrowser.EditMode)
                    {
                        GetCurrentBrowser().InsertTextLink(selectedHistoryEntry.Url, selectedHistoryEntry.Title);
                        RefocusBrowser();
                    }
                }
                else
                {
                    NavigateUrl(selectedHistoryEntry.Url);
                }
            }
        }


        /// <summary>
        /// Shows the domain's start page: the current tab gets its background reset to the control
        /// color and navigates there, and with no tab open a new one is created. Afterwards the
        /// index selection is cleared and the outline's first node is selected.
        /// </summary>
        private void homeMenuButtonItem_Activate(object sender, EventArgs e)
        {

            if (GetCurrentBrowser() != null)
            {
                DockControl activeTabbedDocument = sandDockManager.ActiveTabbedDocument;
                activeTabbedDocument.BackColor = SystemColors.Control;
                GetCurrentBrowser().NavigateDomain(true);
            }
            else
            {
                OpenStartPageInNewWindow();
            }
            indexSandGrid.SelectedElements.Clear();
            outlineTreeView2.SelectedNode = outlineTreeView2.Nodes[0];
        }

        /// <summary>
        /// Opens a new tab titled with the domain title and shows the start page in it. Needs an
        /// open domain, since domainController.Domain is read. The first outline node is selected
        /// only when the outline has nodes.
        /// </summary>
        protected void OpenStartPageInNewWindow()
        {
            TermBrowser termBrowser = CreateTermBrowser();
            SetSandBarRenderer(termBrowser);
            DockControl dockControl = new TabbedDocument(this.sandDockManager, termBrowser, domainController.Domain.Title);
            dockControl.Open(WindowOpenMethod.OnScreenActivate);
            termBrowser.NavigateDomain(true);
            indexSandGrid.SelectedElements.Clear();
            if (outlineTreeView2.Nodes.Count > 0)
                outlineTreeView2.SelectedNode = outlineTreeView2.Nodes[0];
        }

        private void outlineTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
        }


        /// <summary>
        /// Runs a full-text search and shows the results as a generated HTML page in a new tab. A
        /// null or empty query returns at once without opening a tab.
        /// </summary>
        private void SearchDomain(string search)
        {
            if (search == null || search.Equals(string.Empty)) return;

            #region Timer START
            // Wall-clock times around the search alone; the page-building time is not included in
            // the duration printed at the bottom.
            DateTime StartTime = DateTime.Now;
            #endregion

            ArrayList searchResults = searcher.GetSearchResults(search);

            #region Timer END
            DateTime EndTime = DateTime.Now;
            TimeSpan ts = EndTime.Subtract(StartTime);
            #endregion

            StringBuilder html = new StringBuilder();
            html.Append("<html>");
            html.Append("<head>");
            html.Append("<link href=\"css/theme.css\" type=\"text/css\" rel=\"stylesheet\">");
            html.Append("</head>");
            html.Append(String.Format("<h1>{0}</h1>", MainFormStrings.searchResults));

            // Each result is a bold title link, an optional file line and the result's Text
            // snippet, separated by blank lines.
            if (searchResults != null && searchResults.Count > 0)
            {

                html.Append(String.Format(MainFormStrings.searchCount, searchResults.Count));
                html.Append("<br><br>");

                foreach (SearchResult searchResult in searchResults)
                {
                    // A result without Filename is an article hit; its link carries newtab and the
                    // query so the opened page can use both. When its Id matches neither a term
                    // article nor the domain itself, its index entry is deleted.
                    if (searchResult.Filename == null)
                    {
                        if (this.domainController.GetTermArticleById(searchResult.Id) == null &&
                            this.domainController.Domain.Id != searchResult.Id)
                        {
                            this.searcher.DeleteTermIndex(searchResult.Id);
                            break;
                        }
                        // UrlEncode turns a space into '+', so the query "red car" is sent as
                        // query=red+car.
                        string searchUrl = HttpUtility.UrlEncode(search);
                        html.Append(String.Format("<b><a href=\"{0}?newtab&query={1}\">{2}</a></b>", HttpUtility.HtmlAttributeEncode(searchResult.Url), searchUrl, HttpUtility.HtmlEncode(searchResult.Title)));
                    }
                    else
                    {
                        // A result with a Filename is an attachment hit: the title opens its term
                        // in a new tab through the term protocol and id, followed by an icon
                        // chosen by file extension from images/~<extension>.gif under the domain's
                        // base directory and a link to the file that opens with target _blank.
                        string newTabUrl = string.Format("{0}{1}", Constants.TERM_PROTOCOL, searchResult.Id);
                        html.Append("<b><a href=\"" + HttpUtility.HtmlAttributeEncode(newTabUrl) + "?newtab\">" + HttpUtility.HtmlEncode(searchResult.Title) + "</a></b>");
                        html.Append("<br><img src=\"file:///" + HttpUtility.HtmlAttributeEncode(this.domainController.BaseDirectory + @"/images/~" + searchResult.Extension + ".gif") + "\" border=0>");
                        html.Append("&nbsp;");
                        html.Append("<a href=\"" + HttpUtility.HtmlAttributeEncode(searchResult.Url) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(searchResult.Filename) + "</a>");
                    }

                    html.Append("<br>" + searchResult.Text + "<br/><br/>");
                }
            }
            else
            {
                // The query is HTML-encoded before it goes into the not-found message, so markup
                // typed into the search box appears as text.
                html.Append(String.Format(MainFormStrings.searchNoneFound, HttpUtility.HtmlEncode(search)));
            }

            // Prints the Seconds and Milliseconds parts of the elapsed time; for 1.25 seconds that
            // gives "1,250s".
            html.Append(String.Format("<p/><p>{0} {1},{2}s</p>", MainFormStrings.searchDuration, ts.Seconds, ts.Milliseconds));

            // The results page opens in a new tab with design mode off and UTF-8 encoding; the
            // domain's base directory is passed with the HTML, and the stylesheet link above is a
            // relative path.
            TermBrowser termBrowser = CreateTermBrowser();
            termBrowser.HtmlEditor.DesignModeEnabled = false;
            termBrowser.HtmlEditor.Encoding = Encoding.UTF8;
            termBrowser.HtmlEditor.LoadHtml(html.ToString(), this.domainController.BaseDirectory, true);
            // Marks this tab as a search page rather than an article view.
            termBrowser.Protocol = BrowserProtocol.Search;

            SetSandBarRenderer(termBrowser);

            string title = string.Format("{0}: {1}", MainFormStrings.search, search);
            DockControl dockControl = new TabbedDocument(this.sandDockManager, termBrowser, title);
            dockControl.Open(WindowOpenMethod.OnScreenActivate);
        }

        /// <summary>
        /// Empty text starts no search; a non-empty query is also added once to the combo box's
        /// drop-down history.
        /// </summary>
        private void searchButtonItem_Activate(object sender, EventArgs e)
        {
            if (searchComboBoxItem.ComboBox.Text != "")
            {
                SearchDomain(searchComboBoxItem.ComboBox.Text);
                if (!searchComboBoxItem.Items.Contains(searchComboBoxItem.ComboBox.Text))
                    searchComboBoxItem.Items.Add(searchComboBoxItem.ComboBox.Text);
            }
        }


        /// <summary>
        /// Relies on a current browser; UpdateFileMenu enables this item only when one exists.
        /// </summary>
        private void printMenuButtonItem_Activate(object sender, EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.PrintImmediately();
        }


        /// <summary>
        /// Adds a node to the current DOM element's parent node.
        /// </summary>
        /// <param name="inXmlNode">Current DOM element.</param>
        /// <param name="inTreeNode">Parent TreeView node to be added to.</param>
        private void AddNode(XmlNode inXmlNode, TreeNode inTreeNode)
        {
            XmlNode xNode;
            TreeNode tNode;
            XmlNodeList nodeList;

            // Recursively copies an XML subtree into tree nodes: each child becomes a node
            // labelled with its Name, and a node without children gets its trimmed OuterXml as
            // text instead. For <a><b>x</b></a> with a as input, a node "b" is added with a child
            // "#text" whose text then becomes "x".
            if (inXmlNode.HasChildNodes)
            {
                nodeList = inXmlNode.ChildNodes;
                for (int i = 0; i <= nodeList.Count - 1; i++)
                {
                    xNode = inXmlNode.ChildNodes[i];
                    inTreeNode.Nodes.Add(new TreeNode(xNode.Name));
                    // The new child is fetched back by position i, which points at it only when
                    // inTreeNode had no child nodes before this call.
                    tNode = inTreeNode.Nodes[i];
                    AddNode(xNode, tNode);
                }
            }
            else
            {
                inTreeNode.Text = inXmlNode.OuterXml.Trim();
            }
        }


        /// <summary>
        /// Removes the hyperlink at the current position in the current browser's document; needs a
        /// current browser.
        /// </summary>
        private void removeLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.Document.RemoveHyperlink();
        }


        /// <summary>
        /// Rebuilds the recent-domain entries of the File menu, which sit between Print Preview and
        /// Exit; with true it also rebuilds the quick-access drop-down.
        /// </summary>
        private void RefreshRecentDomainFiles(bool updateQuickAccess)
        {
            // Everything after Print Preview up to Exit is removed by deleting at the same
            // position repeatedly. With Print Preview at 5 and Exit at 9, recentFileIndex is 6 and
            // three items go, leaving Exit at 6; new entries are then inserted from 6 onwards,
            // ahead of Exit.
            int recentFileIndex = this.fileMenuItem.Items.IndexOf(printPreviewMenuButtonItem);
            int exitIndex = this.fileMenuItem.Items.IndexOf(exitMenuItem);
            recentFileIndex++;
            for (int i = recentFileIndex; i < exitIndex; i++)
                this.fileMenuItem.Items.RemoveAt(recentFileIndex);

            if (updateQuickAccess)
                this.recentDomainsToolStripDropDownButton.DropDownItems.Clear();

            ArrayList recentFiles = Settings.Default.RecentDomains;
            if (recentFiles != null && recentFiles.Count > 0)
            {
                int idx = 1;
                foreach (RecentDomain recentDomain in recentFiles)
                {
                    MenuButtonItem recentDomainMenuButtonItem = new MenuButtonItem();

                    // The menu text shows the title plus the file path compacted with PathEllipsis
                    // for a 200-pixel width in the menu font; the tooltip keeps the full path.
                    string filename = Helper.CompactString(recentDomain.Filename, 200, fileMenuItem.Font, TextFormatFlags.PathEllipsis);
                    recentDomainMenuButtonItem.Text = string.Format("{0} ({1})", recentDomain.Title, filename);
                    recentDomainMenuButtonItem.ToolTipText = recentDomain.Filename;
                    recentDomainMenuButtonItem.Tag = recentDomain;
                    recentDomainMenuButtonItem.Activate += new EventHandler(recentDomainItem_Activate);
                    // Only the first entry starts a group, which draws a separator between the
                    // print items and the recent list.
                    recentDomainMenuButtonItem.BeginGroup = idx == 1;
                    this.fileMenuItem.Items.Insert(recentFileIndex++, recentDomainMenuButtonItem);

                    if (updateQuickAccess)
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem(recentDomain.Title);
                        tsmi.Tag = recentDomain;
                        tsmi.Click += new EventHandler(RecentDomainToolStrip_Click);
                        tsmi.ToolTipText = recentDomain.Filename;

                        // A preview thumbnail is added only when a path is stored and the file
                        // still exists on disk.
                        if (recentDomain.PreviewImage != null && File.Exists(recentDomain.PreviewImage))
                        {
                            // Any failure while loading or drawing the preview is swallowed; the
                            // item is then added without an image and with its default size.
                            try
                            {
                                // The preview becomes an 80x80 thumbnail, and its top-left 40x40
                                // region is copied at full scale into a 40x40 bitmap, so the icon
                                // shows a quarter of the thumbnail, not the whole scaled image.
                                Bitmap bm = new Bitmap(40, 40);
                                Graphics g = Graphics.FromImage(bm);
                                Image i = Image.FromFile(recentDomain.PreviewImage);
                                Image i2 = i.GetThumbnailImage(80, 80, null, IntPtr.Zero);
                                g.DrawImage(i2, new Rectangle(0, 0, 40, 40), new Rectangle(0, 0, 40, 40), GraphicsUnit.Pixel);
                                tsmi.Image = bm;
                                tsmi.AutoSize = false;
                                tsmi.ImageScaling = ToolStripItemImageScaling.None;
                                tsmi.Size = new Size(300, 42);
                            }
                            catch (Exception) { }

                        }

                        this.recentDomainsToolStripDropDownButton.DropDownItems.Add(tsmi);
                    }

                    // idx counts the entries already added, so at most MaxRecentDomainFilesEntries
                    // are shown: with a limit of 4, idx reaches 5 after the fourth entry and the
                    // loop stops.
                    if (++idx > Settings.Default.MaxRecentDomainFilesEntries)
                        break;
                }
            }
        }

        private void RecentDomainToolStrip_Click(object sender, EventArgs e)
        {
            // The RecentDomain was stored in Tag when RefreshRecentDomainFiles built the item.
            RecentDomain recentDomain = (RecentDomain)((ToolStripMenuItem)sender).Tag;
            OpenRecentDomain(recentDomain);
        }

        private void recentDomainItem_Activate(object sender, EventArgs e)
        {
            // Same path as the quick-access click, starting from a File menu item whose Tag holds
            // the RecentDomain.
            MenuButtonItem recentDomainMenuButtonItem = (MenuButtonItem)sender;
            RecentDomain recentDomain = recentDomainMenuButtonItem.Tag as RecentDomain;
            OpenRecentDomain(recentDomain);
        }

        /// <summary>
        /// Closes any open domain first, then opens the chosen file. If the file no longer exists,
        /// an error names the domain by title, the entry is removed from the saved recent list and
        /// the File menu entries are rebuilt.
        /// </summary>
        private void OpenRecentDomain(RecentDomain recentDomain)
        {
            if (this.domainController != null)
                CloseDomain();

            if (File.Exists(recentDomain.Filename))
                InitDomain(recentDomain.Filename);
            else
            {
                MessageBox.Show(this, string.Format(MainFormStrings.recentNotFound, recentDomain.Title), "lormezo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // delete from recent list
                ArrayList recentFiles = Settings.Default.RecentDomains;
                // Removal finds the entry through ArrayList.Remove's equality check against the
                // item's Tag object.
                recentFiles.Remove(recentDomain);
                Settings.Default.RecentDomains = recentFiles;
                Settings.Default.Save();
                RefreshRecentDomainFiles(false);
            }
        }


        /// <summary>
        /// Hides the menus that need an open domain: edit, domain, navigation, format, insert and
        /// view.
        /// </summary>
        protected void HideDomainMenus()
        {
            this.editMenuItem.Visible = false;
            this.domainMenuItem.Visible = false;
            this.navigationMenuItem.Visible = false;
            this.formatMenuItem.Visible = false;
            this.insertMenuBarItem.Visible = false;
            this.viewMenuBarItem.Visible = false;
        }


        /// <summary>
        /// Shows edit, domain, navigation and view; format and insert are left as they are.
        /// </summary>
        protected void ShowDomainMenus()
        {
            this.editMenuItem.Visible = true;
            this.domainMenuItem.Visible = true;
            this.navigationMenuItem.Visible = true;
            this.viewMenuBarItem.Visible = true;
        }

        /// <summary>
        /// Writes the outline to outline.lcf in the domain's base directory; a read-only domain is
        /// never written.
        /// </summary>
        protected void SaveOutline()
        {
            if (!domainReadOnly)
                domainController.SaveOutline(Path.Combine(domainController.BaseDirectory, "outline.lcf"));
        }

        private void pasteTextMenuButtonItem_Activate(object sender, EventArgs e)
        {
            // Pastes clipboard content as plain text into the current browser; needs a current
            // browser.
            GetCurrentBrowser().InsertAsText();
        }


        private void openMenuItem_Activate(object sender, EventArgs e)
        {
            // In the outline pane the recorded node is selected again so the tree's selection
            // handling acts on it; in the index pane the single selected row is opened in the
            // current tab.
            if (navigationBar.SelectedPane == outlineNavigationPane && outlineTreeSelectedNode != null)
            {
                outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
            }
            else if (navigationBar.SelectedPane == indexNavigationPane)
            {
                OpenSelectedIndexElement(false);
            }
        }


        private void renameMenuButtonItem_Activate(object sender, EventArgs e)
        {
            // Renaming is never started for a read-only domain.
            if (domainReadOnly) return;

            if (navigationBar.SelectedPane == outlineNavigationPane && outlineTreeSelectedNode != null)
            {
                outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
                outlineTreeView2.LabelEdit = true;
                if (!outlineTreeSelectedNode.IsEditing)
                {
                    // Edit Term and Delete Term are disabled while the label is being edited, so
                    // neither can act on the node mid-rename.
                    this.editTermMenuItem.Enabled = false;
                    this.deleteTermMenuItem.Enabled = false;
                    outlineTreeSelectedNode.BeginEdit();
                }

            }
            else if (navigationBar.SelectedPane == indexNavigationPane)
            {
                // Only a single selected index row can be renamed; with zero or several selected
                // nothing happens.
                if (indexSandGrid.SelectedElementCount == 1)
                {
                    GridRow gridRow = (GridRow)indexSandGrid.SelectedElements[0];
                    gridRow.BeginEdit();
                }
            }

        }

        /// <summary>
        /// Applies a term's edited parent and child lists to the domain's outline structure by
        /// comparing the lists before and after the edit, then redraws and saves the outline.
        /// Removals are applied before additions.
        /// </summary>
        private void termBrowser_TermHierarchyChanged(object sender, TermBrowser.TermHierarchyEventArgs e)
        {
            if (e.ParentsChanged)
            {
                ArrayList removedParents = new ArrayList();

                // Parents present before but missing now are detached; for ParentsBefore {A, B}
                // and current Parents {B, C}, only A is removed here and only C is added further
                // down.
                foreach (string idBefore in e.ParentsBefore)
                {
                    if (!e.Term.Parents.Contains(idBefore))
                    {
                        removedParents.Add(idBefore);
                    }
                }
                foreach (string removedParentId in removedParents)
                {
                    this.domainController.MoveTermToParent(e.Term.Id, removedParentId, null);
                }
            }

            if (e.ChildrenChanged)
            {
                // Starts with all former children and strikes out those still listed; a null
                // Children list counts as empty, so every former child is detached.
                ArrayList removedChildren = new ArrayList(e.ChildrenBefore);
                if (e.Term.Children != null)
                {
                    foreach (string idChildCurrent in e.Term.Children)
                    {
                        if (e.ChildrenBefore.Contains(idChildCurrent))
                        {
                            removedChildren.Remove(idChildCurrent);
                        }
                    }
                }
                foreach (string removedChildId in removedChildren)
                {
                    this.domainController.MoveTermToParent(removedChildId, e.Term.Id, null);
                }
            }

            // New parents are attached only after all detachments above, so a term whose parent
            // list was rewritten is first taken out and then placed under its new parents.
            if (e.ParentsChanged)
            {
                ArrayList newParents = new ArrayList();
                foreach (string idParentCurrent in e.Term.Parents)
                {
                    if (!e.ParentsBefore.Contains(idParentCurrent))
                    {
                        newParents.Add(idParentCurrent);
                    }
                }
                foreach (string newParentId in newParents)
                {
                    this.domainController.MoveTermToChild(e.Term.Id, null, newParentId);
                }
            }

            if (e.ChildrenChanged)
            {

                ArrayList newChildren = new ArrayList();
                // A null Children list adds no children.
                if (e.Term.Children != null)
                {
                    foreach (string idChildCurrent in e.Term.Children)
                    {
                        if (!e.ChildrenBefore.Contains(idChildCurrent))
                        {
                            newChildren.Add(idChildCurrent);
                        }

                    }
                }
                foreach (string newChildId in newChildren)
                {
                    this.domainController.MoveTermToChild(newChildId, null, e.Term.Id);
                }
            }

            // Redraws the outline and then saves it.
            RefreshOutline();
            SaveOutline();
        }



        /// <summary>
        /// Attaches the navigation-pane handlers used while a domain is open. A read-only domain
        /// gets no rename, drag or double-click handlers and no keyboard or mouse editing in the
        /// index grid. UnregisterTreeViewEvents uses the same domainReadOnly tests, so that flag
        /// must not change between the two calls.
        /// </summary>
        protected void RegisterTreeViewEvents()
        {
            this.outlineTreeView2.MouseDown += new MouseEventHandler(outlineTreeView2_MouseDown);
            this.outlineTreeView2.AfterSelect += new TreeViewEventHandler(outlineTreeView2_AfterSelect);
            this.outlineTreeView2.KeyDown += new KeyEventHandler(outlineTreeView2_KeyDown);

            if (!domainReadOnly)
            {
                this.outlineTreeView2.AfterLabelEdit += new NodeLabelEditEventHandler(outlineTreeView2_AfterLabelEdit);
                this.outlineTreeView2.ItemDrag += new ItemDragEventHandler(outlineTreeView2_ItemDrag);
                this.outlineTreeView2.DoubleClick += new EventHandler(outlineTreeView2_DoubleClick);
            }

            this.indexSandGrid.SelectionChanged += new SelectionChangedEventHandler(indexSandGrid_SelectionChanged);
            if (!domainReadOnly)
            {
                this.indexSandGrid.AfterEdit += new GridAfterEditEventHandler(indexSandGrid_AfterEdit);
                this.indexSandGrid.DoubleClick += new EventHandler(indexSandGrid_DoubleClick);
                this.indexSandGrid.ItemDrag += new ItemDragEventHandler(indexSandGrid_ItemDrag);
                // Editing starts with Enter or by typing, and with the mouse only on double-click.
                this.indexSandGrid.KeyboardEditMode = KeyboardEditMode.EnterKeyOrTyping;
                this.indexSandGrid.MouseEditMode = MouseEditMode.DoubleClick;
            }
            else
            {
                this.indexSandGrid.KeyboardEditMode = KeyboardEditMode.None;
                this.indexSandGrid.MouseEditMode = MouseEditMode.None;
            }
            this.indexSandGrid.MouseDown += new MouseEventHandler(indexSandGrid_MouseDown);
            this.indexSandGrid.MouseUp += new MouseEventHandler(indexSandGrid_MouseUp);
            this.indexSandGrid.KeyDown += new KeyEventHandler(indexSandGrid_KeyDown);
            this.indexSandGrid.KeyUp += new KeyEventHandler(indexSandGrid_KeyUp);


            this.imagesSandGrid.SelectionChanged += new SelectionChangedEventHandler(imagesSandGrid_SelectionChanged);
            this.imagesSandGrid.MouseDown += new MouseEventHandler(imagesSandGrid_MouseDown);
            this.imagesSandGrid.ItemDrag += new ItemDragEventHandler(imagesSandGrid_ItemDrag);

            this.attachmentsSandGrid.SelectionChanged += new SelectionChangedEventHandler(attachmentsSandGrid_SelectionChanged);
            this.attachmentsSandGrid.MouseDown += new MouseEventHandler(attachmentsSandGrid_MouseDown);
            this.attachmentsSandGrid.ItemDrag += new ItemDragEventHandler(attachmentsSandGrid_ItemDrag);

        }

        private void indexSandGrid_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key released without Ctrl or Alt opens the selected row, so moving through the
            // index with the arrow keys shows each term in turn.
            if (!e.Control && !e.Alt)
            {
                OpenSelectedIndexElement(false);
            }
        }
        private void indexSandGrid_MouseUp(object sender, MouseEventArgs e)
        {
            // A left click opens the selected row unless Alt alone is held.
            if (e.Button == MouseButtons.Left && ModifierKeys != Keys.Alt)
            {
                OpenSelectedIndexElement(false);
            }
        }

        private void OpenSelectedIndexElement(bool newTab)
        {
            // Opens the term only when exactly one row is selected; each index row is taken to be
            // a TermGridRow.
            if (indexSandGrid.SelectedElementCount == 1)
            {
                TermGridRow gridRow = (TermGridRow)indexSandGrid.SelectedElements[0];

                OpenTerm(gridRow.TermEntry.Id, newTab);
            }
        }

        /// <summary>
        /// Detaches the handlers attached by RegisterTreeViewEvents; the groups under
        /// !domainReadOnly mirror those in RegisterTreeViewEvents.
        /// </summary>
        protected void UnregisterTreeViewEvents()
        {
            this.outlineTreeView2.MouseDown -= new MouseEventHandler(outlineTreeView2_MouseDown);
            this.outlineTreeView2.AfterSelect -= new TreeViewEventHandler(outlineTreeView2_AfterSelect);
            this.outlineTreeView2.KeyDown -= new KeyEventHandler(outlineTreeView2_KeyDown);

            if (!domainReadOnly)
            {
                this.outlineTreeView2.AfterLabelEdit -= new NodeLabelEditEventHandler(outlineTreeView2_AfterLabelEdit);
                this.outlineTreeView2.ItemDrag -= new ItemDragEventHandler(outlineTreeView2_ItemDrag);
                this.outlineTreeView2.DoubleClick -= new EventHandler(outlineTreeView2_DoubleClick);
            }

            this.indexSandGrid.SelectionChanged -= new SelectionChangedEventHandler(indexSandGrid_SelectionChanged);
            this.indexSandGrid.MouseDown -= new MouseEventHandler(indexSandGrid_MouseDown);
            this.indexSandGrid.KeyDown -= new KeyEventHandler(indexSandGrid_KeyDown);
            if (!domainReadOnly)
            {
                this.indexSandGrid.ItemDrag -= new ItemDragEventHandler(indexSandGrid_ItemDrag);
                this.indexSandGrid.DoubleClick -= new EventHandler(indexSandGrid_DoubleClick);
                this.indexSandGrid.AfterEdit -= new GridAfterEditEventHandler(indexSandGrid_AfterEdit);
            }

            this.imagesSandGrid.SelectionChanged -= new SelectionChangedEventHandler(imagesSandGrid_SelectionChanged);
            this.imagesSandGrid.MouseDown -= new MouseEventHandler(imagesSandGrid_MouseDown);
            this.imagesSandGrid.ItemDrag -= new ItemDragEventHandler(imagesSandGrid_ItemDrag);

            this.attachmentsSandGrid.SelectionChanged -= new SelectionChangedEventHandler(attachmentsSandGrid_SelectionChanged);
            this.attachmentsSandGrid.MouseDown -= new MouseEventHandler(attachmentsSandGrid_MouseDown);
            this.attachmentsSandGrid.ItemDrag -= new ItemDragEventHandler(attachmentsSandGrid_ItemDrag);

        }

        private void indexSandGrid_DoubleClick(object sender, EventArgs e)
        {
            // Opens the selected term and switches it to edit mode; this handler is only attached
            // for writable domains.
            if (indexSandGrid.SelectedElementCount == 1)
            {
                TermGridRow gridRow = (TermGridRow)indexSandGrid.SelectedElements[0];

                OpenTerm(gridRow.TermEntry.Id);

                SetEditMode(true);
            }
        }

        private void outlineTreeView2_DoubleClick(object sender, EventArgs e)
        {
            // Selects the node the outline last recorded and switches the tab to edit mode;
            // attached only for writable domains.
            outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
            SetEditMode(true);
        }
    }
}

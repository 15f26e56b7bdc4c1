using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;
using System.IO;
using TD.SandBar;
using TD.SandDock;
using Divelements.SandGrid;
using Comzept.Genesis.NetRix;
using Lormezo.Utilities;
using Lormezo;
using Lormezo.Core;
using Lormezo.Core.Generic;

using Lormezo.PluginInterfaces;

using System.Collections.Generic;

namespace Lormezo
{
    public partial class MainForm : Form, IPluginHost
    {
        /************************\
         Editor related functions 
        \************************/
        #region Misc Functions

        void UpdateMenuItems(HtmlEditor editor)
        {
            HtmlCommandInfo info;
            bool indeterminate, isActive;
            copyMenuItem.Enabled = editor.CanCopy;
            // if editor mode is set
            if (editor.DesignModeEnabled)
            {


                // update insert link entry
                insertTermLinkMenuItem.Enabled = true;
                insertTableMenuItem.Enabled = true;
                insertImageMenuItem.Enabled = true;
                //formatting menu entry
                formatMenuItem.Visible = true;
                //alig menu
                alignMenuItem.Enabled = true;

                insertMenuBarItem.Visible = true;

                //search and replace
                searchAndReplaceMenuButtonItem.Enabled = true;

                // update paste menu entry
                // Mono answers null for an empty clipboard, Windows an empty data object.
                IDataObject clipboard = Clipboard.GetDataObject() ?? new DataObject();
                pasteMenuItem.Enabled = clipboard.GetDataPresent(DataFormats.Html) ||
                    clipboard.GetDataPresent(DataFormats.Text) ||
                    clipboard.GetDataPresent(DataFormats.Bitmap);
                // Paste-as-text is offered only when the clipboard holds HTML. Plain paste also
                // accepts text or a bitmap.
                pasteTextMenuButtonItem.Enabled = clipboard.GetDataPresent(DataFormats.Html);

                cutMenuItem.Enabled = editor.CanCut;
                // Delete is enabled exactly when cut is.
                deleteMenuItem.Enabled = cutMenuItem.Enabled;
                undoMenuItem.Enabled = editor.CanUndo;
                redoMenuItem.Enabled = editor.CanRedo;

                indentMenuButtonItem.Enabled = editor.TextFormatting.CanIndent;
                outdentMenuButtonItem.Enabled = editor.TextFormatting.CanUnindent;
                backColorMenuButtonItem.Enabled = editor.TextFormatting.CanSetBackColor;
                fontNamesComboBoxItem.Enabled = editor.TextFormatting.CanSetFontName;
                fontSizesComboBoxItem.Enabled = editor.TextFormatting.CanSetFontSize;
                fontColorMenuButtonItem.Enabled = editor.TextFormatting.CanSetForeColor;
                formatComboBoxItem.Enabled = editor.TextFormatting.CanSetHtmlFormat;

                // This runs after the TextFormatting checks above, so it overwrites the font-color
                // and back-color results. Those two items end up following only whether text is
                // selected.
                fontColorMenuButtonItem.Enabled = backColorMenuButtonItem.Enabled =
                    editor.Selection.HasTextSelection;

                // If Document.CanRemoveHyperlink throws, all three link items are disabled rather
                // than letting the exception leave the menus half updated.
                try
                {
                    linkMenuItem.Enabled = insertTermLinkMenuItem.Enabled = true;
                    removeLinkMenuButtonItem.Enabled = editor.Document.CanRemoveHyperlink;
                }
                catch (System.Exception)
                {
                    linkMenuItem.Enabled = insertTermLinkMenuItem.Enabled =
                        removeLinkMenuButtonItem.Enabled = false;
                }

                // Every HtmlCommand name is queried on each update. Only the nine names in the
                // switch below change a menu item; the rest are queried and ignored.
                foreach (string commandName in Enum.GetNames(typeof(HtmlCommand)))
                {
                    HtmlCommand command = (HtmlCommand)Enum.Parse(typeof(HtmlCommand), commandName);
                    // A status of None leaves that menu item exactly as the previous update left
                    // it.
                    info = editor.CommandStatus(command);
                    if (info != HtmlCommandInfo.None)
                    {
                        // Enabled and Latched both put true into the Enabled value; only Latched
                        // also checks the item.
                        // Active puts true only into the Enabled value and leaves the item
                        // unchecked. Any other non-None status leaves the item unchecked and
                        // disabled.
                        if (info == HtmlCommandInfo.Enabled || info == HtmlCommandInfo.Latched)
                        {
                            indeterminate = info == HtmlCommandInfo.Latched;
                            isActive = true;
                        }
                        else
                        {
                            isActive = info == HtmlCommandInfo.Active;
                            indeterminate = false;
                        }

                        // The enum names are compared in lower case, so the case labels must stay
                        // lower case to match.
                        switch (commandName.ToLower())
                        {
                            case "bold":
                                boldMenuItem.Checked = indeterminate;
                                boldMenuItem.Enabled = isActive;
                                break;
                            case "italic":
                                italicMenuItem.Checked = indeterminate;
                                italicMenuItem.Enabled = isActive;
                                break;
                            case "underline":
                                underlineMenuItem.Checked = indeterminate;
                                underlineMenuItem.Enabled = isActive;
                                break;
                            case "justifyfull":
                                justifiedMenuButtonItem.Checked = indeterminate;
                                justifiedMenuButtonItem.Enabled = isActive;
                                break;
                            case "justifyright":
                                rightMenuItem.Checked = indeterminate;
                                rightMenuItem.Enabled = isActive;
                                break;
                            case "justifyleft":
                                leftMenuItem.Checked = indeterminate;
                                leftMenuItem.Enabled = isActive;
                                break;
                            case "justifycenter":
                                centerMenuItem.Checked = indeterminate;
                                centerMenuItem.Enabled = isActive;
                                break;
                            case "orderlist":
                                orderedListMenuItem.Checked = indeterminate;
                                orderedListMenuItem.Enabled = isActive;
                                break;
                            case "unorderlist":
                                bulletListMenuItem.Checked = indeterminate;
                                bulletListMenuItem.Enabled = isActive;
                                break;
                        }
                    }
                }
            }
            else
            {

                // Outside design mode every editing entry is disabled and the format and insert
                // menus are hidden. Copy stays driven by CanCopy.
                deleteMenuItem.Enabled = false;
                cutMenuItem.Enabled = false;
                pasteMenuItem.Enabled = false;
                pasteTextMenuButtonItem.Enabled = false;
                searchAndReplaceMenuButtonItem.Enabled = false;
                undoMenuItem.Enabled = false;
                redoMenuItem.Enabled = false;
                insertTermLinkMenuItem.Enabled = false;
                insertImageMenuItem.Enabled = false;
                insertTableMenuItem.Enabled = false;
                //formatting menu entry
                formatMenuItem.Visible = false;
                //alig menu
                alignMenuItem.Enabled = false;
                insertMenuBarItem.Visible = false;
                removeLinkMenuButtonItem.Enabled = linkMenuItem.Enabled =
                    insertTermLinkMenuItem.Enabled = false;
            }
        }

        /************************\
         Misc                    
        \************************/

        /// <summary>
        /// Refresh term related controls.
        /// </summary>
        public void RefreshTerms()
        {
            RefreshTermsList();
            RefreshTermLinkComboBox();
        }

        /// <summary>
        /// Refresh the term index list
        /// </summary>
        void RefreshTermsList()
        {
            RefreshIndexSandGrid();
        }

        /// <summary>
        /// Refresh the attachments list. 
        /// </summary>
        void RefreshAttachments()
        {
            RefreshAttachmentsSandGrid();
        }


        /// <summary>
        /// Refresh the image list. 
        /// </summary>
        void RefreshImages()
        {
            RefreshImagesSandGrid();
        }



        /// <summary>
        /// (Re-)populates the index sandgrid.
        /// </summary>
        void RefreshIndexSandGrid()
        {
            //wenn nur angehalten: isbusy true
            //wenn noch läuft: isbusy true

            if (indexRefreshBackgroundWorker.IsBusy)
            {
                // IsBusy stays true until RunWorkerCompleted has run on this thread. That is why
                // the loop pumps messages: without DoEvents the completion could never be
                // delivered and the loop would never end.
                indexRefreshBackgroundWorker.CancelAsync();

                while (indexRefreshBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            // The grid is cleared only after the old worker has stopped. Otherwise rows it reports
            // late could land in the freshly cleared list.
            indexSandGrid.Rows.Clear();
            Application.DoEvents();

            //backgroundworker beginnen
            if (!indexRefreshBackgroundWorker.IsBusy)
            {
                // RunWorkerAsync throws if the worker is still busy, so the start is guarded. The
                // wait loop above has already made it idle in the normal case.
                indexRefreshBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// (Re-)populates the attachments sandgrid.
        /// </summary>
        void RefreshAttachmentsSandGrid()
        {
            //wenn nur angehalten: isbusy true
            //wenn noch läuft: isbusy true

            if (attachmentsRefreshBackgroundWorker.IsBusy)
            {
                // Same cancel, wait and restart sequence as the index grid, applied to the
                // attachments worker.
                attachmentsRefreshBackgroundWorker.CancelAsync();

                while (attachmentsRefreshBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            attachmentsSandGrid.Rows.Clear();
            Application.DoEvents();

            //backgroundworker beginnen
            if (!attachmentsRefreshBackgroundWorker.IsBusy)
            {
                attachmentsRefreshBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// (Re-)populates the images sandgrid.
        /// </summary>
        void RefreshImagesSandGrid()
        {
            // Same cancel, wait and restart sequence as the index grid, applied to the images
            // worker.
            if (imagesRefreshBackgroundWorker.IsBusy)
            {
                imagesRefreshBackgroundWorker.CancelAsync();

                while (imagesRefreshBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                }
            }
            imagesSandGrid.Rows.Clear();
            Application.DoEvents();

            if (!imagesRefreshBackgroundWorker.IsBusy)
            {
                imagesRefreshBackgroundWorker.RunWorkerAsync();
            }
        }

        #region threaded sandgrid delegates


        private void AddSandGridRowThreaded(SandGrid sandGrid, GridRow row)
        {
            // Compare the thread ID of the calling thread to the 
            // thread ID of the creating thread. 
            // If these threads are different, you should use 
            // a delegate to call the appropriate runtime support methods     
            if (sandGrid.InvokeRequired)
            {
                SandGridRowDelegate d = new SandGridRowDelegate(AddSandGridRowThreaded);
                // BeginInvoke only queues the call on the UI thread and returns at once. The row
                // therefore appears some time after this method returns, and the caller does not
                // wait for it.
                BeginInvoke(d, new object[] { sandGrid, row });
            }
            else
            {
                // Insert code to act on the thread's run-time support methods.
                if (row != null)
                    sandGrid.Rows.Add(row);

                // Allow the form's thread to run.
                Application.DoEvents();
            }
        }

        private void DeleteSandGridRowThreaded(SandGrid sandGrid, GridRow row)
        {
            if (sandGrid.InvokeRequired)
            {
                SandGridRowDelegate d = new SandGridRowDelegate(DeleteSandGridRowThreaded);
                // The removal is queued and not awaited. A caller that checks the grid right
                // afterwards may still see the row.
                BeginInvoke(d, new object[] { sandGrid, row });
            }
            else
            {
                if (row != null)
                    sandGrid.Rows.Remove(row);

                // Allow the form's thread to run.
                Application.DoEvents();
            }
        }

        private void ClearSandGridRows(SandGrid sandGrid)
        {
            if (sandGrid.InvokeRequired)
            {
                SandGridDelegate d = new SandGridDelegate(ClearSandGridRows);
                // The clear is queued the same way, so rows added after this call from the UI
                // thread may be cleared with it.
                BeginInvoke(d, new object[] { sandGrid });
            }
            else
            {
                // Insert code to act on the thread's run-time support methods.
                sandGrid.Rows.Clear();

                // Allow the form's thread to run.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Deletes all attachments given an article and refreshes the 
        /// attachments list.
        /// </summary>
        protected void RefreshAttachmentsForArticle(Article article)
        {
            DeleteAttachmentsForArticle(article);
            // Passing 0 and false adds the rows straight to the grid, so this path must run on the
            // UI thread.
            AddAttachmentsForArticle(0, article, false);
        }

        /// <summary>
        /// Deletes all images given an article and refreshes the images list.
        /// </summary>
        protected void RefreshImagesForArticle(Article article)
        {
            DeleteImagesForArticle(article);
            // Passing 0 and false adds the rows straight to the grid, so this path must run on the
            // UI thread.
            AddImagesForArticle(0, article, false);
        }

        /// <summary>
        /// Deletes all attachments given an article.
        /// </summary>
        /// <param name="article"></param>
        protected void DeleteAttachmentsForArticle(Article article)
        {
            // Matching rows are collected first and removed in a second pass. Removing rows while
            // enumerating attachmentsSandGrid.Rows would change the collection during enumeration.
            ArrayList rowsToDelete = new ArrayList();
            foreach (AttachmentGridRow row in attachmentsSandGrid.Rows)
            {
                if (row.Article.Id == article.Id)
                    rowsToDelete.Add(row);
            }

            foreach (AttachmentGridRow row in rowsToDelete)
            {
                DeleteSandGridRowThreaded(attachmentsSandGrid, row);
            }
        }


        /// <summary>
        /// Deletes all images given an article.
        /// </summary>
        /// <param name="article"></param>
        protected void DeleteImagesForArticle(Article article)
        {
            // Same two-pass removal as for attachments, so the Rows enumeration is not modified
            // while it runs.
            ArrayList rowsToDelete = new ArrayList();
            foreach (ImageGridRow row in imagesSandGrid.Rows)
            {
                if (row.Article.Id == article.Id)
                    rowsToDelete.Add(row);
            }

            foreach (GridRow row in rowsToDelete)
            {
                DeleteSandGridRowThreaded(imagesSandGrid, row);
            }
        }

        /// <summary>
        /// Adds all attachments given an article. Can be called background worker thread.
        /// </summary>
        /// <param name="progress">The maximum items will i use for progress reporting</param>
        /// <param name="article">the article whose attachments are to be refreshed</param>
        /// <param name="reportProgress">if true, you are allowed to use backgroundWorker, which can
        /// then use worker.ReportProgress</param>
        /// <returns>current progress</returns>
        protected int AddAttachmentsForArticle(int progress, Article article, bool reportProgress)
        {
            if (article != null && article.Attachments != null && article.Attachments.Count > 0)
            {
                foreach (string link in article.Attachments)
                {
                    // A link that makes path handling or row creation throw is skipped silently,
                    // and the remaining links are still processed.
                    try
                    {
                        //verify that the link is a file link, not something like mailto, http or anything else
                        string pathRoot = Path.GetPathRoot(link);
                        // This flag is true only when the link has a path root, for example
                        // "C:\docs\a.pdf" or "\\server\share\a.pdf". A relative link such as
                        // "docs/a.pdf" yields an empty root and therefore false.
                        bool fileExists = (pathRoot.Length > 0);

                        //get absolute path and see if it exists
                        string absoluteFilePath = domainController.GetAttachmentFilename(article, link);
                        AttachmentGridRow row = new AttachmentGridRow(article, absoluteFilePath, fileExists);
                        if (row != null)
                        {
                            if (reportProgress)
                            {
                                // Post-increment: the first row is reported with the incoming
                                // value, and each later row with one more. The increased value is
                                // what the method returns.
                                attachmentsRefreshBackgroundWorker.ReportProgress(progress++, row);
                            }
                            else
                            {
                                attachmentsSandGrid.Rows.Add(row);
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            // For example, progress 5 with three attachments reported returns 8. With no
            // attachments, or a null article, the value comes back unchanged.
            return progress;
        }

        private void AddImagesSandGridRowThreaded(GridRow row)
        {
            // Compare the thread ID of the calling thread to the 
            // thread ID of the creating thread. 
            // If these threads are different, you should use 
            // a delegate to call the appropriate runtime support methods     
            if (imagesSandGrid.InvokeRequired)
            {
                ImagesSandGridRowDelegate d = new ImagesSandGridRowDelegate(AddImagesSandGridRowThreaded);
                this.BeginInvoke(d, new object[] { row });
            }
            else
            {
                // Insert code to act on the thread's run-time support methods.
                if (row != null)
                    imagesSandGrid.Rows.Add(row);

                // Allow the form's thread to run.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Adds all images given an article. Can be called from background worker thread.
        /// </summary>
        /// <param name="progress">The maximum items will i use for progress reporting</param>
        /// <param name="article">the article whose images are to be refreshed</param>
        /// <param name="reportProgress">if true, you are allowed to use backgroundWorker, which can
        /// then use worker.ReportProgress</param>
        protected void AddImagesForArticle(int progress, Article article, bool reportProgress)
        {
            if (article != null && article.Images != null && article.Images.Count > 0)
            {
                // The loop runs over a copy, so changes to article.Images made elsewhere during
                // the loop do not break this enumeration.
                ArrayList images = (ArrayList)article.Images.Clone();

                foreach (string link in images)
                {
                    // Image links are resolved against the domain base directory. Links whose file
                    // is missing on disk get no row at all.
                    string absoluteImagePath = System.IO.Path.Combine(domainController.BaseDirectory, link);
                    if (File.Exists(absoluteImagePath))
                    {
                        ImageGridRow row = new ImageGridRow(article, absoluteImagePath);
                        if (reportProgress)
                        {
                            // Every image row is reported with the same progress value that was
                            // passed in, because it is never advanced here.
                            imagesRefreshBackgroundWorker.ReportProgress(progress, row);
                        }
                        else
                        {
                            imagesSandGrid.Rows.Add(row);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Saves the domain.
        /// </summary>
        void SaveDomain()
        {
            // In a read-only domain nothing is written and no message is shown.
            if (!domainReadOnly)
            {
                DateTime dtStart = DateTime.Now;
                // write in xml
                try
                {
                    // FileMode.Create truncates an existing domain file before the new XML is
                    // written. A failure part way through can therefore leave that file
                    // incomplete.
                    System.IO.Stream stream = File.Open(domainFilename, FileMode.Create);
                    XmlSerializer serializer = new XmlSerializer(typeof(DomainArticle));
                    serializer.Serialize(stream, domainController.Domain);
                    stream.Close();
                }
                catch (System.Exception x)
                {
                    MessageBox.Show(Lormezo.resources.MainFormStrings.saveDomainError + x.Message,
                        Lormezo.resources.MainFormStrings.saveDomainTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                DateTime dtEnd = DateTime.Now;
                TimeSpan diff = dtEnd.Subtract(dtStart);
                return;
            }
        }

        /// <summary>
        /// Opens the given term with the given name in an existing or new term
        /// browser window. 
        /// </summary>
        /// <param name="termName">term name (not id) of the term to open</param>
        /// <returns>true if the term was successfully opened</returns>
        public bool OpenTermByName(string termName)
        {
            return OpenTermByName(termName, false);
        }

        /// <summary>
        /// Opens the given term with the given name in an existing or new term
        /// browser window. 
        /// </summary>
        /// <param name="termName">term name (not id) of the term to open</param>
        /// <param name="openNewTab">open the term in a new tab or nor</param>
        /// <returns>true if the term was successfully opened</returns>
        public bool OpenTermByName(string termName, bool openNewTab)
        {
            if (termName != null && domainController != null)
            {
                string termid = domainController.GetTermIdForName(termName);
                if (termid != null)
                {
                    OpenTerm(termid, openNewTab);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Opens the given term in an existing or new term
        /// browser window. 
        /// </summary>
        /// <param name="termId">term id of the term to open</param>
        public void OpenTerm(string termId)
        {
            OpenTerm(termId, false);
        }

        /// <summary>
        /// Opens the given term in an existing or new term
        /// browser window. 
        /// </summary>
        /// <param name="termId">term id of the term to open</param>
        /// <param name="pOpenNewTab">open the term in a new tab or not</param>
        public void OpenTerm(string termId, bool pOpenNewTab)
        {
            // Calls from other threads are re-queued on the UI thread and this call returns
            // immediately. The term opens later, asynchronously.
            if (this.InvokeRequired)
            {
                OpenTermDelegate del = new OpenTermDelegate(OpenTerm);
                this.BeginInvoke(del, new object[] { termId, pOpenNewTab });
                return;
            }

            if (termId != null)
            {
                TermArticle term = domainController.GetTermArticleById(termId);
                if (term == null)
                    return;

                // holding the control key forces a new tab
                bool openNewTab = pOpenNewTab || Control.ModifierKeys == Keys.Control;

                /*
                 * If a term with the given id is loaded in a browser 
                 * window brings that term browser window to the front.
                 */
                foreach (DockControl control in sandDockManager.Documents)
                {
                    // A tab already showing this term is activated, and the method returns before
                    // any edit-mode check. The index, outline and history updates below are
                    // skipped in that case too.
                    if (control.Controls.Count > 0 && control.Controls[0] is TermBrowser)
                    {
                        TermBrowser tb = (TermBrowser)control.Controls[0];
                        if (tb.CurrentArticle != null && tb.CurrentArticle.Id == term.Id)
                        {
                            sandDockManager.ActiveTabbedDocument = control;
                            return;
                        }
                    }
                }

                if (!openNewTab)
                {
                    DockControl currentTabbedDocument = sandDockManager.ActiveTabbedDocument;
                    if (currentTabbedDocument == null || currentTabbedDocument.Controls.Count <= 0)
                    {
                        /*
                         * No document tabs open. We force a opening of a
                         * new term browser.
                         */
                        openNewTab = true;
                    }
                    else
                    {
                        // Navigating away from a tab that is being edited first asks the browser
                        // to cancel its changes. If the changes are not discarded, the whole open
                        // is abandoned.
                        if (GetCurrentBrowser().EditMode)
                        {
                            bool changesDiscarded = GetCurrentBrowser().CancelChanges();
                            if (!changesDiscarded)
                                return;
                        }

                        currentTabbedDocument.Text = Helper.ShortenString(term.Title);
                        currentTabbedDocument.Tag = term.Title;

                        // An empty MarkColor or the default text color counts as "no mark", so the
                        // tab keeps the normal control color.
                        if (term.MarkColor.IsEmpty || term.MarkColor == SystemColors.ControlText)
                            currentTabbedDocument.BackColor = SystemColors.Control;
                        else
                            currentTabbedDocument.BackColor = term.MarkColor;

                        ((TermBrowser)currentTabbedDocument.Controls[0]).NavigateTermId(termId);
                    }
                }

                /*
                 * Open the given term in a new tabbed document / window
                 */
                if (openNewTab)
                {
                    TermBrowser newBrowser = CreateTermBrowser();
                    SetSandBarRenderer(newBrowser);
                    DockControl control = new TabbedDocument(sandDockManager, newBrowser, term.Title);
                    if (term.MarkColor.IsEmpty || term.MarkColor == SystemColors.ControlText)
                        control.BackColor = SystemColors.Control;
                    else
                        control.BackColor = term.MarkColor;
                    control.Open(WindowOpenMethod.OnScreenActivate);
                    control.Text = Helper.ShortenString(term.Title);
                    control.Tag = term.Title;
                    newBrowser.NavigateTermId(termId);
                }

                // select in the term browser index
                string curSelectedTerm = null;
                if (indexSandGrid.SelectedElementCount == 1)
                {
                    TermGridRow selection = (TermGridRow)indexSandGrid.SelectedElements[0];
                    curSelectedTerm = selection.TermEntry.Id;
                }

                // The index selection is touched only when it differs from the term being opened.
                if (curSelectedTerm == null || curSelectedTerm != termId)
                {
                    /*
                     * Disable SelectionChanged event so that the element is not
                     * reopend
                     */
                    indexSandGrid.SelectionChanged -= new SelectionChangedEventHandler(indexSandGrid_SelectionChanged);

                    foreach (TermGridRow currRow in indexSandGrid.Rows)
                    {
                        if (currRow.TermEntry.Id == termId)
                        {
                            indexSandGrid.SelectElement(currRow);
                            break;
                        }
                    }

                    // set again
                    indexSandGrid.SelectionChanged += new SelectionChangedEventHandler(indexSandGrid_SelectionChanged);
                }

                // select outline term browser
                string curSelectedTermOutline = null;
                if (outlineTreeView2.SelectedNode != null
                    && outlineTreeView2.SelectedNode.Tag != null)
                {
                    // Tags that are not INode<TermEntry> give null here, and node.Data would then
                    // throw.
                    INode<TermEntry> node = outlineTreeView2.SelectedNode.Tag as INode<TermEntry>;
                    if (node.Data != null)
                    {
                        curSelectedTermOutline = node.Data.Id;
                    }
                }

                if (curSelectedTermOutline == null || curSelectedTermOutline != termId)
                {
                    /*
                     * Disable AfterSelect event so that the element is not
                     * reopend
                     */
                    outlineTreeView2.AfterSelect -= new TreeViewEventHandler(outlineTreeView2_AfterSelect);

                    foreach (TreeNode currNode in outlineTreeView2.Nodes)
                    {
                        SelectOutlineTermId(currNode, termId);
                    }

                    // set again
                    outlineTreeView2.AfterSelect += new TreeViewEventHandler(outlineTreeView2_AfterSelect);
                }

                #region browser navigation
                // History entries are keyed by the term protocol prefix plus the id, not by the
                // title.
                string histKey = Constants.TERM_PROTOCOL + term.Id;
                AddBrowserHistory(histKey, term.Title);
                UpdateNavigationButtons();
                #endregion
            }
        }

        /// <summary>
        /// Given a tree node and a term id this function traverses the tree node
        /// and all child nodes until it finds the node with the given term id. That
        /// node is then selected in the outline tree.
        /// </summary>
        /// <param name="node">the tree node</param>
        /// <param name="termId">the term id</param>
        private void SelectOutlineTermId(TreeNode node, string termId)
        {
            INode<TermEntry> selectedNode = node.Tag as INode<TermEntry>;
            // Every node visited must carry an INode<TermEntry> Tag. After a match, the loop in
            // the caller keeps visiting the other top-level nodes.
            if (selectedNode.Data != null && selectedNode.Data.Id == termId)
            {
                outlineTreeView2.SelectedNode = node;
                return;
            }

            foreach (TreeNode curr in node.Nodes)
                SelectOutlineTermId(curr, termId);
        }

        /// <summary>
        /// Sets the sandbar renderer on the term browser specificied.
        /// </summary>
        /// <param name="termBrowser">the term browser</param>
        void SetSandBarRenderer(TermBrowser termBrowser)
        {
            // One Office2007Renderer is created lazily and then shared by the main form and every
            // term browser.
            if (office2007Renderer == null)
            {
                office2007Renderer = new Office2007Renderer();
            }
            this.sandBarManager.Renderer = office2007Renderer;
            if (termBrowser != null)
            {
                // Only the browser's renderer gets the color scheme from settings. The color
                // scheme name is parsed case-insensitively.
                termBrowser.SandBarManager.Renderer = office2007Renderer;
                ((Office2007Renderer)termBrowser.SandBarManager.Renderer).ColorScheme =
                    (Office2007ColorScheme)Enum.Parse(typeof(Office2007ColorScheme),
                    getOffice2007Scheme(Settings.Default.ColorScheme), true);
            }
        }

        #endregion

        /***********************\
          Main form's event handlers
        \***********************/

        /// <summary>
        /// Save all unsaved data before the main window closes.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            bool ret = CloseDomain();
            // Closing is cancelled whenever CloseDomain reports false.
            e.Cancel = !ret;
        }

        private void deleteTermMenuItem_Click(object sender, EventArgs e)
        {
            string termId = null;

            // The term to delete comes from whichever navigation pane is showing: the outline's
            // selected node or a single selected index row. With nothing selected, nothing is
            // deleted.
            if (navigationBar.SelectedPane == outlineNavigationPane && outlineTreeSelectedNode != null)
            {
                INode<TermEntry> rootNode = outlineTreeSelectedNode.Tag as INode<TermEntry>;
                termId = rootNode.Data.Id;
            }
            else if (navigationBar.SelectedPane == indexNavigationPane &&
                indexSandGrid.SelectedElementCount == 1)
            {
                TermGridRow termIndexRow = (TermGridRow)indexSandGrid.SelectedElements[0];
                termId = termIndexRow.TermEntry.Id;
            }

            if (termId != null)
                DeleteTerm(termId);
        }

        /// <summary>
        /// Deletes a term given the term's id.
        /// </summary>
        /// <param name="termId">term's id</param>
        void DeleteTerm(string termId)
        {
            TermArticle term = domainController.GetTermArticleById(termId);

            if (term != null)
            {
                DialogResult result = MessageBox.Show(
                    string.Format(Lormezo.resources.MainFormStrings.deleteTermConfirm, term.Title),
                    Lormezo.resources.MainFormStrings.deleteTermTitle,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    toolStripStatusLabel.Text = string.Format(Lormezo.resources.MainFormStrings.StatusDeleting, term.Title);
                    Application.DoEvents();

                    // A term with children needs an option dialog. If the dialog is not confirmed
                    // with OK, nothing is deleted, but the status text is still reset below.
                    if (term.Children != null && term.Children.Count > 0)
                    {
                        DeleteTermOptions frm = new DeleteTermOptions(domainController, termId);
                        DialogResult res = frm.ShowDialog();
                        if (res == DialogResult.OK)
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                            if (frm.SelectedOption == DeleteTermOptions.Options.AttachToParent)
                            {
                                // AttachToParent moves the children to the chosen parent.
                                // CascadeDelete removes them along with the term.
                                domainController.DeleteTerm(termId, true, frm.SelectedParentId, false);
                            }
                            else if (frm.SelectedOption == DeleteTermOptions.Options.CascadeDelete)
                            {
                                domainController.DeleteTerm(termId, false, null, true);
                            }
                        }
                    }
                    else
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        domainController.DeleteTerm(termId, false, null, false);
                    }

                    toolStripStatusLabel.Text = Lormezo.resources.MainFormStrings.statusReady;
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // An id with no matching article is still passed to the controller, with no
                // confirmation prompt.
                domainController.DeleteTerm(termId, false, null, false);
            }


        }


        private void editcurrentTermMenuItem_Click(object sender, EventArgs e)
        {
            // Read-only domains never enter edit mode from this menu item.
            if (domainReadOnly)
                return;

            if (domainController != null)
            {
                if (navigationBar.SelectedPane == outlineNavigationPane && outlineTreeSelectedNode != null)
                {
                    outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
                }
                else if (navigationBar.SelectedPane == indexNavigationPane &&
                    indexSandGrid.SelectedElementCount == 1)
                {
                    OpenSelectedIndexElement(false);
                }

                SetEditMode(true);
            }
        }

        /// <summary>
        /// This is a no-op when no browser is open or the domain is read-only, and in that case the
        /// menus are not refreshed.
        /// </summary>
        public void SetEditMode(bool edit)
        {
            if (this.GetCurrentBrowser() == null)
                return;

            if (domainReadOnly)
            {
                return;
            }

            // The browser's mode is set before the toolbars are swapped and the menus are
            // refreshed, because those refreshes read the browser's new state.
            this.GetCurrentBrowser().EditMode = edit;

            if (edit == true)
            {
                ShowEditTools();
            }
            else
            {
                HideEditTools();
            }
            UpdateFileMenu();
            UpdateMenuItems(this.GetCurrentBrowser().HtmlEditor);
            UpdateNavigationButtons();
            UpdateEditorItems();
        }

        /// <summary>
        /// ShowEditTools and HideEditTools must alternate. Calling ShowEditTools twice would
        /// subscribe the combo box handlers twice, and each selection would then be applied twice.
        /// </summary>
        void ShowEditTools()
        {
            topSandBarDock.SuspendLayout();

            formatComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(formatComboBox_SelectedIndexChanged);
            fontNamesComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(fontNamesComboBox_SelectedIndexChanged);
            fontSizesComboBoxItem.ComboBox.SelectedIndexChanged += new EventHandler(fontSizesComboBox_SelectedIndexChanged);

            RefreshTermLinkComboBox();
            viewDropDownMenuItem.Text = layoutViewMenuButtonItem.Text;


            // Only toolbars the user has left visible are docked again.
            if (formatToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.formatToolBar);
            if (editToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.editToolBar);
            if (insertToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.insertToolBar);

            // The navigation, search and wiki toolbars are taken off while editing. The wiki
            // toolbar is removed even when it is hidden.
            this.topSandBarDock.Controls.Remove(this.navigationToolBar);
            this.topSandBarDock.Controls.Remove(this.searchToolBar);
            //remove wiki toolbar even if not visible currently
            this.topSandBarDock.Controls.Remove(this.wikiToolBar);

            topSandBarDock.ResumeLayout();
        }

        void HideEditTools()
        {
            topSandBarDock.SuspendLayout();

            formatComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(formatComboBox_SelectedIndexChanged);
            fontNamesComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(fontNamesComboBox_SelectedIndexChanged);
            fontSizesComboBoxItem.ComboBox.SelectedIndexChanged -= new EventHandler(fontSizesComboBox_SelectedIndexChanged);

            this.topSandBarDock.Controls.Remove(this.formatToolBar);
            this.topSandBarDock.Controls.Remove(this.editToolBar);
            this.topSandBarDock.Controls.Remove(this.insertToolBar);

            // The table toolbar is removed and the table menu is hidden here, but only ever
            // re-shown elsewhere.
            this.topSandBarDock.Controls.Remove(this.tableEditToolBar);
            tableMenuBarItem.Visible = false;

            if (this.navigationToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.navigationToolBar);
            if (this.searchToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.searchToolBar);
            if (this.wikiToolBar.Visible == true)
                this.topSandBarDock.Controls.Add(this.wikiToolBar);

            topSandBarDock.ResumeLayout();

            // Leaving edit mode switches an open find dialog back to find-only.
            if (findAndReplaceDialog != null)
                findAndReplaceDialog.Replace = false;

        }

        private void undoMenuItem_Click(object sender, EventArgs e)
        {
            this.GetCurrentBrowser().Undo();
            RefocusBrowser();
        }
    }
}

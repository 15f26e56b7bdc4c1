/*
 * Handles the main window's navigation, index and editing commands: opening URLs in tabs, toggling
 * toolbars, renaming and dragging terms from the index grid, and passing formatting, table, print
 * and find/replace commands to the active TermBrowser's HTML editor. Most handlers work on
 * whatever GetCurrentBrowser returns, and many act only when that browser is, or is not, in edit
 * mode. Background workers build the index, image and attachment grid rows off the UI thread. They
 * hand each row to the UI thread through ReportProgress, and the ProgressChanged handlers add it
 * to the grid there.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using TD.SandDock;
using TD.SandBar;
using TD.Eyefinder;
using Divelements.SandGrid;
using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.WebEditing;
using Lormezo.Utilities;
using Lormezo.Core;
using Lormezo.PluginInterfaces;
using ToolBar = TD.SandBar.ToolBar;

namespace Lormezo
{
    public partial class MainForm : System.Windows.Forms.Form, IPluginHost
    {
        /// <summary>
        /// Checks and normalises a URL, then shows it either in the active tab or in a new tab.
        /// Ctrl held down, or no usable active tab, forces a new tab. When the active tab is in
        /// edit mode, navigation goes ahead only if the browser agrees to cancel its changes.
        /// </summary>
        private void OpenUrl(string url, bool pOpenNewTab)
        {
            if (!url.StartsWith("http") && url.IndexOf("://") < 0)
            {
                url = "http://" + url;
            }

            Regex r = new Regex(@"(?:(?:(?:http|https)://)(?:w{3}\.)?(?:[a-zA-Z0-9/;\?&=:\-_\$\+!\*'\(\|\\~\[\]#%\.])+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            if (!r.IsMatch(url))
            {
                MessageBox.Show(resources.MainFormStrings.InvalidUrl,
                    resources.MainFormStrings.OpenUrlTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // The non-short-circuit | evaluates both operands. Either the caller's request or
                // a Ctrl key held at call time opens a new tab.
                bool openNewTab = pOpenNewTab | (Control.ModifierKeys == Keys.Control);
                if (!openNewTab)
                {
                    DockControl tabbedDoc = sandDockManager.ActiveTabbedDocument;
                    // The active tab is reused only when it exists and hosts at least one control.
                    // Otherwise openNewTab is set below, so the URL still opens.
                    if (tabbedDoc != null && tabbedDoc.Controls.Count > 0)
                    {
                        // A false result from CancelChanges leaves the tab and its unsaved edits
                        // untouched, and the early return also skips UpdateNavigationButtons.
                        if (GetCurrentBrowser().EditMode)
                        {
                            bool canceled = GetCurrentBrowser().CancelChanges();
                            if (canceled == false)
                            {
                                return;
                            }
                        }
                        // The caption shows a shortened URL, while Tag keeps the full URL for
                        // later use.
                        tabbedDoc.Text = Helper.ShortenString(url);
                        tabbedDoc.Tag = url;
                        (tabbedDoc.Controls[0] as TermBrowser).NavigateUrl(url);
                    }
                    else
                    {
                        openNewTab = true;
                    }
                }

                if (openNewTab)
                {
                    TermBrowser termBrowser = CreateTermBrowser();
                    SetSandBarRenderer(termBrowser);
                    // The new tab is captioned with the search combo's current text, not with the
                    // URL.
                    DockControl doc = new TabbedDocument(sandDockManager, termBrowser, this.wikiSearchComboBoxItem.ComboBox.Text);
                    doc.Open(WindowOpenMethod.OnScreenActivate);
                    termBrowser.NavigateUrl(url);
                }
                // This runs after both the reuse path and the new-tab path, so the back and
                // forward state matches the navigation just started.
                UpdateNavigationButtons();
            }
        }

        private void refreshUrlButtonItem_Activate(object sender, EventArgs e)
        {
        }

        private void urlComboBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void urlComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void urlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the toolbar menu on every popup, so its contents follow the current mode. In
        /// edit mode it lists the editing toolbars, otherwise the normal ones. Each item is checked
        /// when its toolbar is currently docked in the top dock.
        /// </summary>
        private void toolbarContextMenuBarItem_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            toolbarContextMenuBarItem.Items.Clear();
            TermBrowser termBrowser = GetCurrentBrowser();
            if (termBrowser != null && termBrowser.EditMode == true)
            {
                foreach (ToolBar toolBar in editToolbarItems)
                {
                    MenuButtonItem item = new MenuButtonItem(toolBar.Text);
                    item.Checked = topSandBarDock.Controls.Contains(toolBar);
                    item.Activate += new EventHandler(toolbarContextMenu_Item_Activate);
                    // The Tag carries the toolbar itself, so the shared Activate handler knows
                    // which toolbar to toggle without a lookup.
                    item.Tag = toolBar;
                    toolbarContextMenuBarItem.Items.Add(item);
                }
            }
            else
            {
                foreach (ToolBar toolBar in toolbarItems)
                {
                    MenuButtonItem item = new MenuButtonItem(toolBar.Text);
                    item.Checked = topSandBarDock.Controls.Contains(toolBar);
                    item.Activate += new EventHandler(toolbarContextMenu_Item_Activate);
                    item.Tag = toolBar;
                    toolbarContextMenuBarItem.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Toggles a toolbar by docking or undocking it. Visibility is set to match, and layout is
        /// suspended so the dock rearranges only once.
        /// </summary>
        private void toolbarContextMenu_Item_Activate(object sender, System.EventArgs e)
        {
            ToolBar toolBar = (sender as MenuButtonItem).Tag as ToolBar;
            topSandBarDock.SuspendLayout();
            if (topSandBarDock.Controls.Contains(toolBar))
            {
                toolBar.Visible = false;
                topSandBarDock.Controls.Remove(toolBar);
            }
            else
            {
                toolBar.Visible = true;
                topSandBarDock.Controls.Add(toolBar);
            }
            topSandBarDock.ResumeLayout();
        }

        private void indexSandGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode && (Control.ModifierKeys != Keys.Control))
                return;
        }

        /// <summary>
        /// Handles an inline rename in the index grid. Every path ends with the grid's edit
        /// cancelled, so the grid never commits the typed text itself. A rename takes effect only
        /// through domainController.RenameTerm.
        /// </summary>
        private void indexSandGrid_AfterEdit(object sender, GridAfterEditEventArgs e)
        {
            editTermMenuItem.Enabled = true;
            deleteTermMenuItem.Enabled = true;

            if (e.Value != null)
            {
                string id = ((TermGridRow)e.Row).TermEntry.Id;

                // Expects every open document to host a TermBrowser as its first control. A rename
                // is refused while any tab has this term open in edit mode, and that tab is
                // brought to the front.
                foreach (DockControl tabbedDoc in sandDockManager.Documents)
                {
                    TermBrowser termBrowser = (TermBrowser)tabbedDoc.Controls[0];
                    if ((termBrowser.CurrentArticle.Id == id) && termBrowser.EditMode)
                    {
                        MessageBox.Show(string.Format(resources.MainFormStrings.RenameEditMode,
                            termBrowser.CurrentArticle.Title),
                            renameMenuButtonItem.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        e.Cancel = true;
                        tabbedDoc.Open(WindowOpenMethod.OnScreenActivate);
                        return;
                    }
                }

                // An empty title is dropped silently. A title that IsLegalTermTitle rejects is
                // reported with the existing-term message.
                string title = e.Value.ToString();
                if (title.Length > 0)
                {
                    if (domainController.IsLegalTermTitle(title))
                    {
                        // The handler is unhooked during RenameTerm, so any grid edit event the
                        // rename raises cannot re-enter this method, and it is hooked up again
                        // right after.
                        this.indexSandGrid.AfterEdit -= new GridAfterEditEventHandler(this.indexSandGrid_AfterEdit);
                        domainController.RenameTerm(id, title);
                        this.indexSandGrid.AfterEdit += new GridAfterEditEventHandler(this.indexSandGrid_AfterEdit);
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        MessageBox.Show(resources.MainFormStrings.existingTerm,
                            resources.MainFormStrings.editTermName,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Syncs the check marks with the grid's actual state before the menu opens. The Activate
        /// handlers below rely on that by inverting Checked.
        /// </summary>
        private void indexSortMenuButtonItem_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            indexSortGroupMenuButtonItem.Checked = indexSandGrid.Group;
            indexShowModifyDateMenuButtonItem.Checked = indexModifyDateTimeColumn.Visible;
            indexShowMarkMenuButtonItem.Checked = indexMarkGridColumn.Visible;
        }

        private void indexSortGroupMenuButtonItem_Activate(object sender, EventArgs e)
        {
            // Checked still holds the state set at popup, so inverting it toggles grouping. The
            // result is stored in the IndexGroup setting.
            indexSandGrid.Group = !indexSortGroupMenuButtonItem.Checked;
            Settings.Default.IndexGroup = indexSandGrid.Group;
        }

        private void indexShowModifyDateMenuButtonItem_Activate(object sender, EventArgs e)
        {
            indexModifyDateTimeColumn.Visible = !indexModifyDateTimeColumn.Visible;
            // Hiding the modify-date column resets sorting to the term column in ascending order,
            // so the grid is never left sorted by a hidden column. Afterwards the whole grid state
            // is serialised into the settings.
            if (!indexModifyDateTimeColumn.Visible)
            {
                indexSandGrid.SortColumn = indexTermGridColumn;
                indexSandGrid.SortDirection = ListSortDirection.Ascending;
            }
            Settings.Default.IndexSandGridState = indexSandGrid.SerializeState();
        }

        private void indexShowMarkMenuButtonItem_Activate(object sender, EventArgs e)
        {
            this.indexMarkGridColumn.Visible = !this.indexMarkGridColumn.Visible;
            Settings.Default.IndexSandGridState = indexSandGrid.SerializeState();
        }

        private void viewIndexMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navigationBar.SelectedPane = this.indexNavigationPane;
        }

        private void viewOutlineMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navigationBar.SelectedPane = this.outlineNavigationPane;
        }

        private void viewHistoryMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navigationBar.SelectedPane = this.historyNavigationPane;
        }

        private void viewPicturesMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navigationBar.SelectedPane = this.imagesNavigationPane;
        }

        private void viewAttachmentsMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            this.navigationBar.SelectedPane = this.attachmentsNavigationPane;
        }

        /// <summary>
        /// Dragging only starts while the current browser is editing. It carries an HTML anchor
        /// whose href is TERM_PROTOCOL followed by the term id, and whose text is the term title,
        /// so dropping it into the editor inserts a term link.
        /// </summary>
        private void indexSandGrid_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode)
            {
                TermGridRow row = (TermGridRow)e.Item;
                string id = row.TermEntry.Id;
                string linkText = row.TermEntry.Title;
                System.Windows.Forms.DataObject dragData = new System.Windows.Forms.DataObject(DataFormats.Html,
                    String.Format("<a href=\"{0}\">{1}</a>", Constants.TERM_PROTOCOL + id, linkText));
                indexSandGrid.DoDragDrop(dragData, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// In edit mode a selection is ignored unless Ctrl is held, so browsing the grid does not
        /// navigate away from the article being edited. Only a single selected row opens anything:
        /// its term, or the home page for an article that is not a term.
        /// </summary>
        private void imagesSandGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode && (Control.ModifierKeys != Keys.Control))
            {
                return;
            }

            if (imagesSandGrid.SelectedElementCount == 1)
            {
                ImageGridRow row = (ImageGridRow)imagesSandGrid.SelectedElements[0];
                if (row.Article.Type == ArticleType.Term)
                {
                    OpenTerm(row.Article.Id);
                }
                else
                {
                    homeMenuButtonItem_Activate(null, null);
                }
            }
        }

        /// <summary>
        /// Same rule as the images grid: edit mode needs Ctrl, exactly one row must be selected,
        /// and a term opens its article while any other article type goes home.
        /// </summary>
        private void attachmentsSandGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GetCurrentBrowser() != null && GetCurrentBrowser().EditMode && (Control.ModifierKeys != Keys.Control))
            {
                return;
            }

            if (attachmentsSandGrid.SelectedElementCount == 1)
            {
                AttachmentGridRow row = (AttachmentGridRow)attachmentsSandGrid.SelectedElements[0];
                if (row.Article.Type == ArticleType.Term)
                {
                    OpenTerm(row.Article.Id);
                }
                else
                {
                    homeMenuButtonItem_Activate(null, null);
                }
            }
        }

        private void formatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The combo's selected index becomes the HtmlFormat value directly, so the combo items
            // must stay in the same order as the enum's values.
            HtmlFormat format = (HtmlFormat)Enum.ToObject(typeof(HtmlFormat), formatComboBoxItem.ComboBox.SelectedIndex);
            GetCurrentBrowser().HtmlEditor.TextFormatting.SetHtmlFormat(format);
            // After each formatting command the menu and toolbar state is refreshed from the
            // editor, and focus goes back to the editor so typing continues there.
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void fontNamesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.FontName = fontNamesComboBoxItem.ComboBox.Text;
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void fontSizesComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Adds one to the index, so the first combo entry maps to FontUnit value 1 rather than
            // 0.
            FontUnit fontUnit = (FontUnit)Enum.ToObject(typeof(FontUnit), fontSizesComboBoxItem.ComboBox.SelectedIndex + 1);
            GetCurrentBrowser().HtmlEditor.TextFormatting.FontSize = fontUnit;
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void underlineButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.ToggleUnderline();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        /// <summary>
        /// Clears inline formatting and the block format together. The format combo is then moved
        /// to None, and if that changes its index it also raises
        /// formatComboBox_SelectedIndexChanged.
        /// </summary>
        private void normalButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.RemoveInlineFormat();
            GetCurrentBrowser().HtmlEditor.TextFormatting.SetHtmlFormat(HtmlFormat.None);
            formatComboBoxItem.ComboBox.SelectedIndex = (int)HtmlFormat.None;
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void boldButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.ToggleBold();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void italicButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.ToggleItalics();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void leftButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.SetAlignment(Alignment.Left);
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void centerButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.SetAlignment(Alignment.Center);
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void rightButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.SetAlignment(Alignment.Right);
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void orderedButtonItem_Activate(object sender, System.EventArgs e)
        {
            // Lists are created through the editor's Document rather than TextFormatting, but the
            // refresh and refocus steps are the same as for the other toolbar commands.
            GetCurrentBrowser().HtmlEditor.Document.CreateOrderedList();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void bulletButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.Document.CreateUnorderedList();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void outdentButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.UnIndent();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void indentButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TextFormatting.Indent();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void fontColorButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().FormatForeColor();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        private void backColorButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().FormatBackColor();
            UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
            GetCurrentBrowser().HtmlEditor.Focus();
        }

        /// <summary>
        /// The image and link commands open their own dialog or prompt, so RefocusBrowser is used
        /// afterwards instead of focusing the HTML editor directly.
        /// </summary>
        private void insertImageButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().InsertImageDialog();
            RefocusBrowser();
        }

        private void insertLinkButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().InsertLinkPrompt();
            RefocusBrowser();
        }

        /// <summary>
        /// Checked was set at popup from the editor's visibility, so the view switches only when
        /// layout view is not already showing. ToggleView(true) selects layout and
        /// ToggleView(false) selects HTML code. The drop-down caption takes the chosen item's text.
        /// </summary>
        private void layoutViewMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            if (layoutViewMenuButtonItem.Checked == false)
            {
                GetCurrentBrowser().ToggleView(true);
                viewDropDownMenuItem.Text = layoutViewMenuButtonItem.Text;
            }
            UpdateEditorItems();
        }

        private void htmlCodeMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            if (htmlCodeMenuButtonItem.Checked == false)
            {
                GetCurrentBrowser().ToggleView(false);
                viewDropDownMenuItem.Text = htmlCodeMenuButtonItem.Text;
            }
            UpdateEditorItems();
        }

        private void viewDropDownMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
        {
            // Layout view counts as active exactly when the HTML editor control is visible, and
            // the two items are always checked the opposite way to each other.
            layoutViewMenuButtonItem.Checked = GetCurrentBrowser().HtmlEditor.Visible;
            htmlCodeMenuButtonItem.Checked = !layoutViewMenuButtonItem.Checked;
        }

        private void viewDropDownMenuItem_Activate(object sender, System.EventArgs e)
        {
            viewDropDownMenuItem.Show();
        }

        /// <summary>
        /// Only acts when the combo has text. The typed title is resolved to a term id, a link is
        /// inserted, and the image panel is updated for that term before focus returns to the
        /// editor.
        /// </summary>
        private void termLinkButtonItem_Activate(object sender, System.EventArgs e)
        {
            if (termLinkComboBox.ControlText != string.Empty)
            {
                TermBrowser termBrowser = GetCurrentBrowser();
                string termTitle = termLinkComboBox.ControlText;
                string termId = domainController.GetTermIdForName(termTitle);
                termBrowser.InsertTermLink(termId, termTitle, true);
                termBrowser.UpdateImagePanelForTerm(termTitle);
                termBrowser.HtmlEditor.Focus();
            }
        }

        /// <summary>
        /// Refills the term-link combo with every term title, between BeginUpdate and EndUpdate so
        /// the control redraws once. With no domain controller the list is left empty.
        /// </summary>
        public void RefreshTermLinkComboBox()
        {
            termLinkComboBox.ComboBox.BeginUpdate();
            termLinkComboBox.Items.Clear();
            if (domainController != null)
            {
                // Sorting is switched off while the items are added and back on afterwards, which
                // sorts the whole list once at the end.
                termLinkComboBox.ComboBox.Sorted = false;
                foreach (TermEntry term in domainController.Domain.Terms)
                {
                    termLinkComboBox.Items.Add(term.Title);
                }
                termLinkComboBox.ComboBox.Sorted = true;
            }
            termLinkComboBox.ComboBox.EndUpdate();
        }

        private void cancelButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().CancelChanges();
        }

        private void contentFileSystemWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
        }

        /// <summary>
        /// Prints whichever navigation pane is selected. The outline is printed as a tree with a
        /// "domain title - outline" heading, the three grids print themselves, and the history pane
        /// prints nothing.
        /// </summary>
        private void printCurrentViewMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            if (navigationBar.SelectedPane == outlineNavigationPane)
            {
                PrintUtility printer = new PrintUtility();
                printer.PrintTree(this.outlineTreeView2, string.Format("{0} - {1}", domainController.Domain.Title, resources.MainFormStrings.outline));
            }
            else if (navigationBar.SelectedPane == indexNavigationPane)
            {
                indexSandGrid.Print(true);
            }
            else if (navigationBar.SelectedPane == imagesNavigationPane)
            {
                imagesSandGrid.Print(true);
            }
            else if (navigationBar.SelectedPane == attachmentsNavigationPane)
            {
                attachmentsSandGrid.Print(true);
            }
            else if (navigationBar.SelectedPane == historyNavigationPane)
            {
            }
        }

        #region TableMenu

        /// <summary>
        /// For the table commands, InsertTableColumn and InsertTableRow take true from the "After"
        /// items and false from the "Before" items.
        /// </summary>
        private void tableAddColumnBeforeButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.InsertTableColumn(false);
        }

        private void tableAddColumnAfterButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.InsertTableColumn(true);
        }

        private void tableColumnDeleteButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.DeleteTableColumn();
        }

        private void tablePropertiesButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().TableProperties();
        }

        private void tableAddRowBeforeButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.InsertTableRow(false);
        }

        private void tableAddRowAfterButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.InsertTableRow(true);
        }

        private void tableDeleteRowButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.DeleteTableRow();
        }

        private void tableMergeDownButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.MergeDown();
        }

        private void tableMergeUpButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.MergeUp();
        }

        private void tableMergeLeftButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.MergeLeft();
        }

        private void tableMergeRightButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.TableFormatter.MergeRight();
        }

        #endregion

        private void printPageSetupMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.PrintPageSetup();
        }

        private void printPreviewMenuButtonItem_Activate(object sender, System.EventArgs e)
        {
            GetCurrentBrowser().HtmlEditor.PrintWithPreview();
        }

        #region Refresh_Background_Worker

        /// <summary>
        /// Runs on the worker thread. It walks every term, keeps those whose title contains the
        /// filter text ignoring case, and reports each one as a ready-built grid row. An empty
        /// filter keeps every term.
        /// </summary>
        private void indexRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 1;
            string filterText = null;
            // The text box must be read on the UI thread, so its value is fetched once through
            // Invoke and then used for the whole loop.
            this.Invoke((MethodInvoker)delegate { filterText = filterTextBox.Text; });
            foreach (TermEntry term in domainController.Domain.Terms)
            {
                // Checked before each term, so a cancel request stops the scan at the next term
                // and marks the result as cancelled.
                if (this.indexRefreshBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (filterText == string.Empty ||
                    term.Title.ToLower().IndexOf(filterText.ToLower()) >= 0)
                {
                    // Modify date and mark colour are filled in lazily. The article is loaded only
                    // when either value is still null, and once filled the term skips that load on
                    // later refreshes.
                    if (term.ModifyDate == null || term.MarkColor == null)
                    {
                        TermArticle article = domainController.GetTermArticleById(term.Id);
                        if (article != null)
                        {
                            try
                            {
                                // If reading the article's modify date throws, DateTime.MinValue
                                // is stored instead, so the row still gets a date to show and sort
                                // by.
                                term.ModifyDate = article.ModifyDate;
                            }
                            catch (Exception)
                            {
                                term.ModifyDate = DateTime.MinValue;
                            }
                            if (article.MarkColorString != null)
                            {
                                term.MarkColor = article.MarkColorString;
                            }
                            else
                            {
                                // Without a stored colour, the string form of Color.Empty's known
                                // colour is used, which leaves MarkColor non-null so this lookup
                                // is not repeated.
                                term.MarkColor = Color.Empty.ToKnownColor().ToString();
                            }
                        }
                        else
                        {
                            // A term whose article cannot be loaded gets no row at all, and i is
                            // not advanced for it.
                            continue;
                        }
                    }
                    TermGridRow termGridRow = new TermGridRow(term);
                    // The progress argument is the running row count, not a percentage. The row
                    // itself travels in UserState to the ProgressChanged handler, which adds it on
                    // the UI thread.
                    indexRefreshBackgroundWorker.ReportProgress(i, termGridRow);
                    i++;
                }
            }
        }

        private void indexRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                indexSandGrid.Rows.Add((GridRow)e.UserState);
            }
        }

        /// <summary>
        /// Also runs after a cancelled or filtered scan. When exactly one row is left and the
        /// current browser is not editing, that row is selected and its term is opened, so a filter
        /// that narrows to a single term leads straight to it.
        /// </summary>
        private void indexRefreshBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            TermBrowser termBrowser = GetCurrentBrowser();
            if (this.indexSandGrid.Rows.Count == 1 && termBrowser != null && !termBrowser.EditMode)
            {
                TermGridRow row = (TermGridRow)this.indexSandGrid.Rows[0];
                this.indexSandGrid.SelectElement(row);
                OpenTerm(row.TermEntry.Id);
            }
        }

        private void outlineRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        private void outlineRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Collects images for the domain's own article first and then for each term's article,
        /// with one counter step per article. The term list is copied to an array, so the loop runs
        /// over a snapshot taken at start.
        /// </summary>
        private void imagesRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (domainController != null)
            {
                int i = 1;
                AddImagesForArticle(i++, domainController.Domain, true);
                TermEntry[] terms = domainController.Domain.Terms.ToArray();
                foreach (TermEntry term in terms)
                {
                    if (this.imagesRefreshBackgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        // Leaves the loop on cancellation and marks the result as cancelled.
                        // Images already reported stay in the grid.
                        break;
                    }
                    TermArticle termArticle = domainController.GetTermArticleById(term.Id);
                    AddImagesForArticle(i++, termArticle, true);
                }
            }
        }

        private void imagesRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                imagesSandGrid.Rows.Add((GridRow)e.UserState);
            }
        }

        /// <summary>
        /// Works like the images worker, except that AddAttachmentsForArticle returns the next
        /// counter value, which is passed on from article to article. Unlike the images worker, it
        /// has no check for a missing domain controller.
        /// </summary>
        private void attachmentsRefreshBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 1;
            i = AddAttachmentsForArticle(i, domainController.Domain, true);
            TermEntry[] terms = domainController.Domain.Terms.ToArray();
            foreach (TermEntry term in terms)
            {
                if (this.attachmentsRefreshBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
                TermArticle termArticle = domainController.GetTermArticleById(term.Id);
                i = AddAttachmentsForArticle(i, termArticle, true);
            }
        }

        private void attachmentsRefreshBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null)
            {
                AttachmentGridRow attachmentGridRow = (AttachmentGridRow)e.UserState;
                attachmentsSandGrid.Rows.Add(attachmentGridRow);
            }
        }

        #endregion Refresh_Background_Worker

        /// <summary>
        /// F5 in the index grid rebuilds the index.
        /// </summary>
        private void indexSandGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                this.RefreshIndexSandGrid();
            }
        }

        /// <summary>
        /// Previews only the three grid panes. The outline and history panes have no preview here.
        /// </summary>
        private void printPreviewCurrentViewMenuButtonItem_Activate(object sender, EventArgs e)
        {
            if (navigationBar.SelectedPane == indexNavigationPane)
            {
                indexSandGrid.PrintPreview();
            }
            else if (navigationBar.SelectedPane == imagesNavigationPane)
            {
                imagesSandGrid.PrintPreview();
            }
            else if (navigationBar.SelectedPane == attachmentsNavigationPane)
            {
                attachmentsSandGrid.PrintPreview();
            }
        }

        #region FindAndReplace

        /// <summary>
        /// Find is offered only in layout view. The dialog is created once and its event is hooked
        /// up once, then the same dialog is reused. Replace is reset to false so the dialog opens
        /// in find mode, and Show is called only if it is not already visible.
        /// </summary>
        private void searchPageMenuButtonItem_Activate(object sender, EventArgs e)
        {
            TermBrowser termBrowser = GetCurrentBrowser();
            if (termBrowser == null) return;

            if (termBrowser.HtmlEditor.Visible)
            {
                if (findAndReplaceDialog == null)
                {
                    findAndReplaceDialog = new FindAndReplace(false);
                    findAndReplaceDialog.OnFindAndReplace += 
                        new FindAndReplaceEventHandler(findAndReplaceDialog_OnFindAndReplace);
                }
                findAndReplaceDialog.Replace = false;
                if (!findAndReplaceDialog.Visible)
                {
                    findAndReplaceDialog.Show();
                }
            }
        }

        /// <summary>
        /// Ignores an empty search and requests made while the code view is showing. Without
        /// replace it searches; with replace it replaces one match (count 1) or, for Replace All,
        /// uses the overload with no count.
        /// </summary>
        private void findAndReplaceDialog_OnFindAndReplace(object sender, FindAndReplaceEventArgs e)
        {
            TermBrowser termBrowser = GetCurrentBrowser();
            if (termBrowser == null || e.Search == string.Empty) return;

            if (termBrowser.HtmlEditor.Visible)
            {
                if (e.WithReplace == false)
                {
                    termBrowser.HtmlEditor.Find(e.Search, e.MatchCase, e.Word, e.Up);
                }
                else if (e.ReplaceAll == false)
                {
                    termBrowser.HtmlEditor.Replace(e.Search, e.Replace, e.MatchCase, e.Word, e.Up, 1);
                }
                else
                {
                    termBrowser.HtmlEditor.Replace(e.Search, e.Replace, e.MatchCase, e.Word, e.Up);
                }
            }
        }
        #endregion FindAndReplace
    }
}

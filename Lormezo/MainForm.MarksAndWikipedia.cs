/*
 * Handles main-window events for linking terms into the page being edited, colour-marking terms,
 * installing a license, and searching and importing from Wikipedia. Alt-clicks and drags on the
 * outline, index, attachment and image lists insert term links, but only while the current browser
 * is in edit mode. A plain click in the outline stores outlineTreeSelectedNode. Sub-term creation,
 * colour marking and the context menu read that node when the outline pane is shown, and the
 * single selected index row when the index pane is shown. A finished Wikipedia import is passed
 * through Invoke to importHandler, which writes the HTML file, the web reference and the new term
 * article.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using TD.SandBar;
using TD.SandDock;
using TD.Eyefinder;
using lormeZo.Infrastructure;

namespace Lormezo
{
	public partial class MainForm : System.Windows.Forms.Form, Lormezo.PluginInterfaces.IPluginHost
	{
		/// <summary>
		/// Dragging is offered only while editing and only when exactly one row is selected. The
		/// payload is an HTML anchor whose href is TERM_PROTOCOL followed by the article id and
		/// whose text is the article title, offered as a copy.
		/// </summary>
		private void attachmentsSandGrid_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if (GetCurrentBrowser() != null)
				if (GetCurrentBrowser().EditMode)
				{
					if( attachmentsSandGrid.SelectedElementCount == 1 )
					{
						AttachmentGridRow el = (AttachmentGridRow)attachmentsSandGrid.SelectedElements[0];
						DataObject data = new DataObject(DataFormats.Html, string.Format("<a href=\"{0}\">{1}</a>", Lormezo.Core.Constants.TERM_PROTOCOL+el.Article.Id, el.Article.Title));
						attachmentsSandGrid.DoDragDrop(data, DragDropEffects.Copy);
					}
				}
		}

		/// <summary>
		/// Same drag payload as the attachments grid, built from the selected image row's article.
		/// </summary>
		private void imagesSandGrid_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			if (GetCurrentBrowser() != null)
				if (GetCurrentBrowser().EditMode)
				{
					if( imagesSandGrid.SelectedElementCount == 1 )
					{
						ImageGridRow el = (ImageGridRow)imagesSandGrid.SelectedElements[0];
						DataObject data = new DataObject(DataFormats.Html, string.Format("<a href=\"{0}\">{1}</a>", Lormezo.Core.Constants.TERM_PROTOCOL+el.Article.Id, el.Article.Title));
						imagesSandGrid.DoDragDrop(data, DragDropEffects.Copy);
					}
				}
		}

		/// <summary>
		/// Alt-click inserts a link to the attachment under the pointer. ModifierKeys must equal
		/// Alt exactly, so Alt combined with Shift or Ctrl does nothing. One row must already be
		/// selected, but the link is built from the row under the pointer, which may be a different
		/// one.
		/// </summary>
		private void attachmentsSandGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (System.Windows.Forms.Control.ModifierKeys == Keys.Alt)
			{
				if (attachmentsSandGrid.SelectedElementCount == 1)
				{
					// Mouse coordinates are control-relative, so they are converted to grid
					// coordinates before the hit test.
					System.Drawing.Point mousePoint = new System.Drawing.Point(e.X, e.Y);
					mousePoint = attachmentsSandGrid.PointToGrid(mousePoint);

					Divelements.SandGrid.GridElement gridElement = attachmentsSandGrid.GetElementAt(mousePoint);

					if (gridElement is AttachmentGridRow)
					{
						AttachmentGridRow row = (AttachmentGridRow)gridElement;	

						TermBrowser browser = GetCurrentBrowser();
						if (browser != null) 
							if (browser.EditMode)
							{
								GetCurrentBrowser().InsertTermLink(row.Article.Id, row.Article.Title, true);
								RefocusBrowser();
							}
					}
				}
			}
		}

		/// <summary>
		/// Alt-click link insertion for the images grid, with the same exact-Alt and
		/// one-selected-row conditions as the attachments grid.
		/// </summary>
		private void imagesSandGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (System.Windows.Forms.Control.ModifierKeys == Keys.Alt)
			{
				if (imagesSandGrid.SelectedElementCount == 1)
				{
					System.Drawing.Point mousePoint = new System.Drawing.Point(e.X, e.Y);
					mousePoint = imagesSandGrid.PointToGrid(mousePoint);

					Divelements.SandGrid.GridElement gridElement = imagesSandGrid.GetElementAt(mousePoint);

					if (gridElement is ImageGridRow)
					{
						ImageGridRow row = (ImageGridRow)gridElement;	

						TermBrowser browser = GetCurrentBrowser();
						if (browser != null) 
							if (browser.EditMode)
							{
								GetCurrentBrowser().InsertTermLink(row.Article.Id, row.Article.Title, true);
								RefocusBrowser();
							}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the attachment and image grids, no selection count is required here. Any
		/// Alt-click on a term row inserts that term's link, while clicks on headers or empty space
		/// are ignored.
		/// </summary>
		private void indexSandGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Drawing.Point mousePoint = new System.Drawing.Point(e.X, e.Y);
			mousePoint = indexSandGrid.PointToGrid(mousePoint);

			Divelements.SandGrid.GridElement gridElement = indexSandGrid.GetElementAt(mousePoint);
			
			if (gridElement is TermGridRow)
			{
				TermGridRow termGridRow = (TermGridRow)gridElement;
				
				if (termGridRow != null)
				{
					if (System.Windows.Forms.Control.ModifierKeys == Keys.Alt)
					{
						TermBrowser browser = GetCurrentBrowser();
						if (browser != null) 
							if (browser.EditMode)
							{
								GetCurrentBrowser().InsertTermLink(termGridRow.TermEntry.Id, termGridRow.TermEntry.Title, true);
								RefocusBrowser();
							}
					}
				}
			}
		}

		/// <summary>
		/// A plain click only records the node under the pointer, which is null on empty space.
		/// Later handlers in this file rely on that stored node as the outline selection.
		/// </summary>
		private void outlineTreeView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (System.Windows.Forms.Control.ModifierKeys != Keys.Alt)
			{
				outlineTreeSelectedNode = outlineTreeView2.GetNodeAt(e.X, e.Y);
				return;
			}

			System.Windows.Forms.TreeNode node = outlineTreeView2.GetNodeAt(e.X, e.Y);
			if (node != null && node.Tag != null) 
			{
				Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> termEntry = node.Tag as Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry>;
				
				TermBrowser browser = GetCurrentBrowser();
						if (browser != null) 
							if (browser.EditMode)
							{
								GetCurrentBrowser().InsertTermLink(termEntry.Data.Id, termEntry.Data.Title, true);
								// An Alt-click may move the tree selection. The handler is
								// detached while the selection is put back to the remembered node,
								// so restoring it does not raise outlineTreeView2_AfterSelect.
								outlineTreeView2.AfterSelect -= new TreeViewEventHandler(outlineTreeView2_AfterSelect);
								outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
								outlineTreeView2.AfterSelect += new TreeViewEventHandler(outlineTreeView2_AfterSelect);
								RefocusBrowser();
							}
			}
		}

		/// <summary>
		/// The parent term's id comes from the pane that is showing. When neither pane yields an
		/// id, no dialog opens.
		/// </summary>
		private void addSubTermMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			string nodeToAddId = null;

			if (navigationBar.SelectedPane == outlineNavigationPane)
			{
				if (outlineTreeSelectedNode != null)
				{
					Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> entry = outlineTreeSelectedNode.Tag as Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry>;
					nodeToAddId = entry.Data.Id;
				}

			}
			else if (navigationBar.SelectedPane == indexNavigationPane)
			{
				if (indexSandGrid.SelectedElementCount == 1)
				{
					TermGridRow row = (TermGridRow)indexSandGrid.SelectedElements[0];
					nodeToAddId = row.TermEntry.Id;
				}
			}

			if (nodeToAddId != null)
			{
				Lormezo.Core.TermArticle currentTerm = domainController.GetTermArticleById(nodeToAddId);

				// The license counts as valid only if it exists, is valid and has not expired.
				// That flag is handed to the AddTerm dialog.
				bool isValid = ((_license != null) && (_license.IsValid) && (!_license.HasExpired));
				AddTerm addTermForm = new AddTerm(domainController, currentTerm.Id, currentTerm.Title, isValid);
				addTermForm.AutoEditMode = addTermAutoEditMode;
				DialogResult result = addTermForm.ShowDialog();
				if (result == DialogResult.OK)
				{
					// The dialog's AutoEditMode choice is kept for the next AddTerm dialog only
					// when it closes with OK. Cancelling leaves the previous value in place.
					addTermAutoEditMode = addTermForm.AutoEditMode;
				}
			}
		}

		/// <summary>
		/// On OK the chosen license file is copied into a per-user folder, the settings are pointed
		/// at the copy, the license is re-checked and the settings are saved.
		/// </summary>
		private void licenseMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			LicenseForm lf = new LicenseForm(this.getPublicKeyFileLocation(), this.GetInstalledLicenseFile()); 
			DialogResult res = lf.ShowDialog();
			
			if (res == DialogResult.OK)
			{
				// copy license file to appdata folder
				string destPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "\\lormeZo2";
				
				// When U3_ENV_VERSION is set and non-empty, U3_APP_DATA_PATH replaces the local
				// application-data folder as the destination.
				string env = System.Environment.GetEnvironmentVariable("U3_ENV_VERSION");
				if (env != null) 
				{
					if (env != string.Empty)
					{
						destPath = System.Environment.GetEnvironmentVariable("U3_APP_DATA_PATH");
					}
				}

				if (System.IO.Directory.Exists(destPath) == false) 
				{
					System.IO.Directory.CreateDirectory(destPath);
				}

				string finalPath = System.IO.Path.Combine(destPath, System.IO.Path.GetFileName(lf.LicenseFilename));
				try 
				{
					// The copy is skipped when the chosen file already sits at the destination
					// path, since File.Copy onto the same file fails. An existing file of the same
					// name is overwritten.
					if (lf.LicenseFilename != finalPath)
					{
						System.IO.File.Copy(lf.LicenseFilename, finalPath, true);
					}
					
					if (env != null) 
					{
						if (env != string.Empty)
						{
							// for u3
							Settings.Default.License = System.IO.Path.GetFileName(finalPath);	
						}
						else
						{
							Settings.Default.License = finalPath;	
						}
					}
					else
					{
						Settings.Default.License = finalPath;	
					}
						
					// The settings are saved only after the copy and the check finish without
					// throwing. Any exception from those steps is shown in an error box instead.
					CheckLicense();
					Settings.Default.Save();
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(Lormezo.resources.MainFormStrings.licCopyError+"\n"+ex.Message, Lormezo.resources.MainFormStrings.licInstallTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		private void SearchComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SearchDomain(searchComboBoxItem.ComboBox.Text);
		}

		private void SearchComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.SearchDomain(searchComboBoxItem.ComboBox.Text);
				// Each Return adds the text to the top of the history list, even when that text is
				// already in it.
				searchComboBoxItem.Items.Insert(0, searchComboBoxItem.ComboBox.Text);
			}
		}

		/// <summary>
		/// The menu item's Tag holds a colour name that round-trips through Color.FromName and
		/// ToKnownColor, so a Tag of Red is stored as Red. The mark is written to the index row, to
		/// matching outline nodes and to the saved term article, and the term is then reopened.
		/// </summary>
		private void markColorMenuItem_Activate(object sender, System.EventArgs e)
		{
			string nodeId = null;
			string knownColor = ((TD.SandBar.MenuButtonItem)sender).Tag.ToString();

			Color setColor = Color.FromName(knownColor);

			// save mark color
			if (navigationBar.SelectedPane == outlineNavigationPane)
			{
				if (outlineTreeSelectedNode != null) 
				{
					Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> entry = outlineTreeSelectedNode.Tag as Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry>;
					nodeId = entry.Data.Id;

					// In the outline pane the index grid row is found by term id, and the loop
					// stops at the first match.
					foreach (TermGridRow row in indexSandGrid.Rows)
					{
						if (row.TermEntry.Id == nodeId)
						{
							row.TermEntry.MarkColor = setColor.ToKnownColor().ToString();
							row.Refresh();
							break;
						}
					}

				}
			}
			else if (navigationBar.SelectedPane == indexNavigationPane)
			{
				if (indexSandGrid.SelectedElementCount == 1)
				{
					TermGridRow row = (TermGridRow)indexSandGrid.SelectedElements[0];
					nodeId = row.TermEntry.Id;

					row.TermEntry.MarkColor = setColor.ToKnownColor().ToString();
					row.Refresh();
				}
			}

			// save in outline
			foreach (Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> node in domainController.Outline.Root.AllChildren.Nodes)
			{
				if (node.Data.Id == nodeId)
				{
					node.Data.MarkColor = setColor.ToKnownColor().ToString();
				}
			}

			indexSandGrid.Refresh();

			// The outline is redrawn and saved before the term article is saved and reopened.
			RefreshOutline();
			SaveOutline();

			// save in termarticle
			Lormezo.Core.TermArticle term = domainController.GetTermArticleById(nodeId);
			if (term != null) 
			{
				term.MarkColorString = setColor.ToKnownColor().ToString();
				domainController.SaveTermArticle(term);
				OpenTerm(term.Id);
			}

			
		}
		/// <summary>
		/// Matches nodes by display text rather than by id. Once a node matches, the search does
		/// not descend into that node's children, so nested nodes with the same title keep their
		/// colour.
		/// </summary>
		protected void updateNodeMarkColor(TreeNode node, string title, Color markColor)
		{
			if (node.Text == title)
			{
				node.ForeColor = markColor;
				return;
			}

			foreach( TreeNode childNode in node.Nodes)
			{
				updateNodeMarkColor(childNode, title, markColor);
			}
		}

		/// <summary>
		/// Ticks the colour entry whose Tag equals the term's known colour name and unticks the
		/// rest. If no term resolves, the ticks are left as they were.
		/// </summary>
		private void markColorMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			string nodeId = null;

			if (navigationBar.SelectedPane == outlineNavigationPane)
			{
				if (outlineTreeSelectedNode != null) 
				{
					// Here the outline id is looked up from the node's text. The Activate handler
					// instead reads it from the node's Tag.
					nodeId = domainController.GetTermIdForName(outlineTreeSelectedNode.Text);
				}
			}
			else if (navigationBar.SelectedPane == indexNavigationPane)
			{
				if (indexSandGrid.SelectedElementCount == 1)
				{
					TermGridRow row = (TermGridRow)indexSandGrid.SelectedElements[0];
					nodeId = row.TermEntry.Id;
				}
			}

			Lormezo.Core.TermArticle term = domainController.GetTermArticleById(nodeId);
			if (term != null) 
			{
				foreach(TD.SandBar.MenuButtonItem currentButtonItem in markColorMenuButtonItem.Items)
				{
					if (currentButtonItem.Tag.ToString() == term.MarkColor.ToKnownColor().ToString())
					{
						currentButtonItem.Checked = true;
					}
					else
					{
						currentButtonItem.Checked = false;
					}
				}
			}
		}

		/// <summary>
		/// Walks the whole subtree and renames every node whose entry carries the term id. The root
		/// entry is skipped, and matching does not stop at the first hit.
		/// </summary>
		protected void FindOutlineNodeToRename(TreeNode node, string termId, string newTitle)
		{
			// if node has the term tag and the term id is the same as the one oft the changed term...
			Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> entry = node.Tag as Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry>;
			if ((entry != null) && (!entry.IsRoot) && (entry.Data.Id == termId))   
			{
				node.Text = newTitle;
			}

			foreach(TreeNode childNode in node.Nodes)
			{
				FindOutlineNodeToRename(childNode, termId, newTitle);
			}
		}

		protected void UpdateCurrentTermTitle(string newTitle)
		{
			// The id is resolved from the new title, so the domain must already know the term
			// under that title before this call.
			string id = domainController.GetTermIdForName(newTitle);
			GetCurrentBrowser().NavigateTermId(id);
			// set title
			DockControl dock = sandDockManager.ActiveTabbedDocument;
	
			if (dock != null) 
				if (dock.Controls.Count > 0)
				{
					// The tab shows a shortened caption, while its Tag keeps the full title.
					dock.Text = Lormezo.Utilities.Helper.ShortenString(newTitle); 
					dock.Tag = newTitle; 
				}
	
		}

		/// <summary>
		/// Only the outline pane offers a rebuild, and it needs a Yes in the confirmation. The wait
		/// cursor covers GenerateOutline; RefreshOutline returns as soon as its thread starts, so
		/// the cursor is reset at that point.
		/// </summary>
		private void refreshMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			if (navigationBar.SelectedPane == outlineNavigationPane)
			{
				System.Windows.Forms.DialogResult result;
				result = System.Windows.Forms.MessageBox.Show(this, Lormezo.resources.MainFormStrings.refreshOutline1+ "\n"+Lormezo.resources.MainFormStrings.refreshOutline2+"\n\n"+Lormezo.resources.MainFormStrings.refreshOutline3, 
					Lormezo.resources.MainFormStrings.refreshOutlineTitle, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);

				if (result == System.Windows.Forms.DialogResult.Yes) 
				{
					this.Cursor = Cursors.WaitCursor;

					domainController.GenerateOutline();
					RefreshOutline();

					this.Cursor = System.Windows.Forms.Cursors.Default;
				}

			}
		}

		/// <summary>
		/// Works out whether a term is selected and whether the outline root is selected, then sets
		/// each item's visibility and enabled state from those flags and domainReadOnly.
		/// </summary>
		private void termsListContextMenu_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			bool termSelected = false;
			bool rootNodeIsSelected = false;
			string selectedTermId = null;

			openNewMenuItem.Visible = true;

			if (navigationBar.SelectedPane == outlineNavigationPane)
			{
				bool hasChildNodes = false;

				if (outlineTreeSelectedNode != null && outlineTreeSelectedNode.Tag != null)
				{	
					Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry> entry = outlineTreeSelectedNode.Tag as Lormezo.Core.Generic.INode<Lormezo.Core.TermEntry>;
					if ((entry.IsRoot == false) && (entry.Data != null))
					{
						selectedTermId = entry.Data.Id;
					}
					// Sorting the outline is offered only when the selected entry has children and
					// the domain is writable.
					hasChildNodes = entry.HasChild;
				}
				
				termSelected = (outlineTreeSelectedNode != null);
				// A node with no parent is the outline root. Deleting, adding sub-terms and colour
				// marking are disabled for it.
				rootNodeIsSelected = (outlineTreeSelectedNode != null) && (outlineTreeSelectedNode.Parent == null);
				refreshMenuButtonItem.Visible = !domainReadOnly;
				sortMenuButtonItem.Visible = (domainReadOnly ? false : hasChildNodes);
				indexSortMenuButtonItem.Visible = false;
			}
			else if (navigationBar.SelectedPane == indexNavigationPane)
			{
				if (indexSandGrid.SelectedElementCount == 1)
				{
					TermGridRow row = (TermGridRow)indexSandGrid.SelectedElements[0];
					selectedTermId = row.TermEntry.Id;
				}
				
				termSelected = (indexSandGrid.SelectedElementCount == 1);
				refreshMenuButtonItem.Visible = false;
				indexSortMenuButtonItem.Visible = true;
				sortMenuButtonItem.Visible = false;
				
			}
			addTermMenuItem.Enabled = !domainReadOnly;
			openMenuItem.Enabled = termSelected;
			openNewMenuItem.Enabled = termSelected;
			// rename is possible if title is selected or term-node in outline is selected
			renameMenuButtonItem.Enabled = (termSelected && !domainReadOnly);
			deleteTermMenuItem.Enabled = (termSelected && !rootNodeIsSelected && !domainReadOnly);
			editTermMenuItem.Enabled = (termSelected && !domainReadOnly);
			addSubTermMenuButtonItem.Enabled = (termSelected && !rootNodeIsSelected && !domainReadOnly);
			markColorMenuButtonItem.Enabled = (termSelected && !rootNodeIsSelected && !domainReadOnly);
			onlineMenuButtonItem.Visible = (termSelected && !domainReadOnly);

			if (termSelected && !rootNodeIsSelected && !domainReadOnly)
			{
				// online suche konfigurieren

				Lormezo.Core.TermArticle term = domainController.GetTermArticleById(selectedTermId);
				if (term != null)
				{
					// The search item Tags carry the raw title, which
					// googleMenuButtonItem_Activate and wikiMenuButtonItem_Activate read back
					// later.
					googleMenuButtonItem.Text = "Google: \"" + term.Title + "\"";
					googleMenuButtonItem.Tag = term.Title;
			
					wikiMenuButtonItem.Text = "Wikipedia: \"" + term.Title + "\"";
					wikiMenuButtonItem.Tag = term.Title;
				}
				
			}
		}

		private void wikiSearchButtonItem_Activate(object sender, System.EventArgs e)
		{
			if (wikiSearchComboBoxItem.ComboBox.Text != String.Empty) 
			{
				SearchWikipedia(wikiSearchComboBoxItem.ComboBox.Text);
			}
		}

		/// <summary>
		/// Makes sure the WikipediaDomain setting is non-empty, opens the search in a new tab and
		/// adds the text to the top of the search history.
		/// </summary>
		private void SearchWikipedia(string search)
		{
			if (Lormezo.Settings.Default.WikipediaDomain == String.Empty) 
			{
				Lormezo.Settings.Default.WikipediaDomain = "de.wikipedia.org";
			}

			OpenWiki(search, true);
			wikiSearchComboBoxItem.Items.Insert(0, search);
		}

		/// <summary>
		/// A new tab is used when requested or while Ctrl is held. Otherwise the active document is
		/// reused after any pending edit is cancelled, and if CancelChanges returns false nothing
		/// happens.
		/// </summary>
		public void OpenWiki(string searchTerm, bool pOpenNewTab)
		{
			if (searchTerm != null) 
			{
				bool openNewTab = pOpenNewTab || (System.Windows.Forms.Control.ModifierKeys == Keys.Control);
				if (!openNewTab)
				{
					
					// The else belongs to the inner if, so the fallback to a new tab happens only
					// when an active document exists but has no controls. With no active document
					// at all, nothing is navigated.
					DockControl dock = sandDockManager.ActiveTabbedDocument;
					if (dock != null) 
						if (dock.Controls.Count > 0)
						{
							if (GetCurrentBrowser().EditMode)
							{
								bool result = GetCurrentBrowser().CancelChanges();
								if (!result) return;
							}

							dock.Text = Lormezo.Utilities.Helper.ShortenString(searchTerm); ;

							// The language comes from the Tag of wikiLangDropDownMenuItem. When
							// that Tag is null, the tab caption still changes but no page loads.
							WikiLanguage lang = (WikiLanguage)wikiLangDropDownMenuItem.Tag;
							if (lang != null)
							{
								((TermBrowser)dock.Controls[0]).NavigateWikipedia(lang.Domain, searchTerm, true);
							}
						}
						else
						{
							openNewTab = true;
						}
				}

				if (openNewTab)
				{
					TermBrowser browser = CreateTermBrowser();
					SetSandBarRenderer(browser);
					// The new tab's caption comes from the search box text, not from searchTerm.
					DockControl documentWindow = new TabbedDocument(sandDockManager, browser, wikiSearchComboBoxItem.ComboBox.Text);
					documentWindow.Open(WindowOpenMethod.OnScreenActivate);

					WikiLanguage lang = (WikiLanguage)wikiLangDropDownMenuItem.Tag;
					if (lang != null)
					{
						browser.NavigateWikipedia(lang.Domain, searchTerm, true);
					}
				}
				UpdateNavigationButtons();
			}
		}

		private void wikiSearchComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				OpenWiki(wikiSearchComboBoxItem.ComboBox.Text, true);
				// Marking the key handled, together with the KeyPress handler, keeps Return from
				// also being processed by the combo box itself.
				e.Handled = true;
				wikiSearchComboBoxItem.Items.Insert(0, wikiSearchComboBoxItem.ComboBox.Text);
			}
		}

		private void wikiSearchComboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter and Escape characters are swallowed; every other character passes through.
			e.Handled = (e.KeyChar == (char)Keys.Enter || e.KeyChar == (char)Keys.Escape);
		}

		/// <summary>
		/// Imports only from a browser currently showing a Wikipedia page. The term id is generated
		/// before the dialog runs, and importHandler later receives it back through WikiImportInfo.
		/// </summary>
		private void importWikiButtonItem_Activate(object sender, System.EventArgs e)
		{
			if (GetCurrentBrowser().Protocol == BrowserProtocol.Wikipedia)
			{		
				DockControl dock = sandDockManager.ActiveTabbedDocument;
				if (dock != null) 
					if (dock.Controls.Count > 0)
					{
						string link = GetCurrentBrowser().Uri.ToString();
						string termId = domainController.GenerateTermId();
						
						Lormezo.WikiImport.ImportDialog importDialog = new Lormezo.WikiImport.ImportDialog(link, domainController.BaseDirectory, termId);
						importDialog.ImportComplete +=new Lormezo.WikiImport.ImportDialog.WikiImportCompleteHandler(wikiImportDialog_ImportComplete);

						// The dialog receives the proxy settings one by one from the stored
						// settings, so it uses the same proxy configuration as the rest of the
						// application.
						importDialog.UseDefaultProxy = Lormezo.Settings.Default.UseDefaultProxy;
						importDialog.UseUserDefinedProxy = Lormezo.Settings.Default.UseUserDefinedProxy;
						importDialog.ProxyAddress = Lormezo.Settings.Default.ProxyAddress;
						importDialog.ProxyAuthRequired = Lormezo.Settings.Default.ProxyAuthenticationRequired;
						importDialog.ProxyLogin = Lormezo.Settings.Default.ProxyLogin;
						importDialog.ProxyPassword = Lormezo.Settings.Default.ProxyPassword;
						importDialog.ProxyPort = Lormezo.Settings.Default.ProxyPort;

						importDialog.Import();
					}
			}
		}

		private void wikiImportDialog_ImportComplete(Lormezo.WikiImport.WikiImportInfo info)
		{
			try 
			{
				WikiImportHandler handler = new WikiImportHandler(this.importHandler);
				// Invoke runs importHandler on the form's thread and waits for it to finish. Any
				// exception escaping Invoke is discarded.
				this.Invoke(handler, new object[] {info});
			} 
			catch (Exception) 
			{
			}
		}

		/// <summary>
		/// Success writes the page, then a web reference, then a term article that cites it, and
		/// finally adds its images. Cancel does nothing. Any other result offers Retry, which
		/// repeats the whole import from the current browser with a newly generated id.
		/// </summary>
		protected void importHandler(Lormezo.WikiImport.WikiImportInfo info)
		{
			
			if (info.ReturnValue == Lormezo.WikiImport.WikiImportReturnValue.Success)
			{
				try
				{
					string termId = info.TermId;
					string termFilename = termId+".html";
					string termFullpath = System.IO.Path.Combine(domainController.BaseDirectory, termFilename);
					string termTitle = domainController.GetLegalTermTitle(info.Article);

					// HTML File schreiben
					System.Text.Encoding enc = System.Text.Encoding.UTF8;
					// The article HTML file is named after the term id in the domain base
					// directory and is overwritten if it already exists. It is written as UTF-8,
					// with the title placed between the renderer's title markers.
					System.IO.StreamWriter sw = new System.IO.StreamWriter(termFullpath, false, enc);

					sw.WriteLine("<body>");
					sw.WriteLine(String.Format("{0}<h1>{1}</h1>{2}", Lormezo.Core.HTMLRenderer.TITLE_STARTTAG, termTitle, Lormezo.Core.HTMLRenderer.TITLE_ENDTAG));
					sw.WriteLine("<div id=\"content\">");
					sw.WriteLine(info.Content);
					sw.WriteLine("</div>");
					sw.WriteLine("</body>");

					sw.Close();

					// Reference generieren
					Lormezo.Core.Reference r = new Lormezo.Core.Reference();
					r.ReferenceType = Lormezo.Core.ReferenceType.WebReference;
					r.AccessDate = DateTime.Now;
					r.URL = info.Url;
					r.Title = info.Title;
					r.Year = DateTime.Now.Year.ToString();
					// The reference tag is generated before the reference is registered. r.Id is
					// read only after AddReference and Save.
					r.Tag = Lormezo.Core.ReferenceManager.GetInstance().GenerateTag (r);
					ArrayList authors = new ArrayList();
					authors.Add(info.Author);
					r.Authors = authors;
					Lormezo.Core.ReferenceManager.GetInstance().AddReference(r);
					Lormezo.Core.ReferenceManager.GetInstance().Save();

					// erzeuge TermArticle und füge dort reference ref.id ein
					Lormezo.Core.TermArticle termArticle = new Lormezo.Core.TermArticle();
					termArticle.Id = termId;
					termArticle.Title = termTitle;
					termArticle.CreateDate = termArticle.ModifyDate = DateTime.Now;
					termArticle.CreateUser = termArticle.ModifyUser = Environment.UserName;

					ArrayList references = new ArrayList();
					references.Add(r.Id);
					termArticle.References = references;

					// extrahiere Bilder
					ArrayList images = Lormezo.Core.HTMLRenderer.GetImagesForArticle(termArticle, domainController.BaseDirectory);
					termArticle.Images = images;

					// das termArticle speichern und dem domainController hinzufügen
					domainController.SaveTermArticle(termArticle);
					domainController.AddTerm(termArticle, false);

					// add term images
					this.AddImagesForArticle(0, termArticle, false);

				}
				catch (Exception ex)
				{
					MessageBox.Show(Lormezo.resources.MainFormStrings.wikiImportError+ex.Message, "Wikipedia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}

			} 
			else if (info.ReturnValue == Lormezo.WikiImport.WikiImportReturnValue.Cancel)
			{
				return;
			}
			else
			{
				DialogResult result = MessageBox.Show(this, Lormezo.resources.MainFormStrings.wikiImportError+info.ErrorMessage, "Wikipedia", System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Error);
				if (result == DialogResult.Retry)
				{
					importWikiButtonItem_Activate(null, null);
				}
			}
			
		}
		
		private void wikiComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OpenWiki(wikiSearchComboBoxItem.ComboBox.Text, true);
		}

		private void googleMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			string googleSearch = "http://www.google.de/search?rls=de&sourceid=lormezo&ie=utf-8&oe=utf-8&lr=lang_de&q=";
			// The Tag text is URL-encoded before it is appended after q=, so titles with spaces or
			// quotes survive.
			string searchString = System.Web.HttpUtility.UrlEncode(((TD.SandBar.MenuButtonItem)sender).Tag.ToString());
			Lormezo.Utilities.ShellServices.OpenFile(googleSearch+searchString);
		}

		private void wikiMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			OpenWiki(((TD.SandBar.MenuButtonItem)sender).Tag.ToString(), true);
		}
		
		private void manualMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			string binDir = System.Reflection.Assembly.GetExecutingAssembly().Location;
			string rootDir = System.IO.Path.GetDirectoryName(binDir);
			// Strips the last folder, giving the directory one level above the executing
			// assembly's folder. The local manual is looked for under that directory, and the web
			// manual is opened when it is missing.
			rootDir = rootDir.Substring(0, rootDir.LastIndexOf(System.IO.Path.DirectorySeparatorChar));

			string manualIndex = System.IO.Path.Combine(rootDir, "handbuch\\export\\web\\index.html");

			if (System.IO.File.Exists(manualIndex) == true)
			{
				Lormezo.Utilities.ShellServices.OpenFile(manualIndex);
			}
			else
			{
				System.Diagnostics.Process.Start("http://www.manual.example/handbuch/index.html");
			}
		}

		private void outlineTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Set on every key press, whatever the key.
			keyDownOutlineSelectionChange = true;
		}
		
		private void imageslistView_DoubleClick(object sender, System.EventArgs e)
		{
			this.openImageMenuButtonItem_Activate(sender, e);
		}

		private void imagesContextMenuBarItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
		}
		
		private void openImageMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			OpenSelectedImage(false);
		}

		private void openImageTabMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			OpenSelectedImage(true);
		}

		/// <summary>
		/// Uses the same tab-reuse rules as OpenWiki, including the case where no active document
		/// means nothing happens. The caption shows only the image file name, and the term browser
		/// navigates by article and file name.
		/// </summary>
		protected void OpenSelectedImage(bool pOpenNewTab)
		{
			if (imagesSandGrid.SelectedElementCount == 1)
			{
				ImageGridRow row = (ImageGridRow)imagesSandGrid.SelectedElements[0];

				bool openNewTab = pOpenNewTab || (System.Windows.Forms.Control.ModifierKeys == Keys.Control);

				if (!openNewTab)
				{ 
					TD.SandDock.DockControl dock = sandDockManager.ActiveTabbedDocument;
					if (dock != null) 
						if (dock.Controls.Count > 0)
						{
							if (GetCurrentBrowser().EditMode)
							{
								bool result = GetCurrentBrowser().CancelChanges();
								if (!result) return;
							}

							dock.Text = Lormezo.Utilities.Helper.ShortenString(System.IO.Path.GetFileName(row.Filename)); 
							dock.BackColor = SystemColors.Control;

							GetCurrentBrowser().NavigateImage(row.Article, System.IO.Path.GetFileName(row.Filename), true);
						}
						else
						{
							openNewTab = true;
						}
				}
					
				if (openNewTab)
				{
					TermBrowser browser = CreateTermBrowser();
					SetSandBarRenderer(browser);

					TD.SandDock.DockControl documentWindow = new TD.SandDock.TabbedDocument(sandDockManager, browser, System.IO.Path.GetFileName(row.Filename));
					documentWindow.BackColor = SystemColors.Control;
					documentWindow.Open(TD.SandDock.WindowOpenMethod.OnScreenActivate);

					// Here the current browser is navigated right after the new document opens
					// with OnScreenActivate, while OpenWiki calls the new browser directly.
					GetCurrentBrowser().NavigateImage(row.Article, System.IO.Path.GetFileName(row.Filename), true);
				}
				UpdateNavigationButtons();
			}
		}


		private void RefreshOutline()
		{
			// The parameterless overload always rebuilds the tree on a background thread.
			RefreshOutline(true);
		}

		private void RefreshOutline(bool threaded)
		{
			bool runThreaded = threaded;

			if (runThreaded)
			{
				// The outline tree is rebuilt on a background thread so the UI stays responsive.
				// RefreshOutlineTreeView must therefore marshal its own control access back to the
				// UI thread; its handle is made here first, on the UI thread (Mono answers
				// InvokeRequired false for a control that has no handle yet).
				IntPtr outlineHandle = outlineTreeView2.Handle;
				System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.RefreshOutlineTreeView));
				// A background thread does not keep the process alive on exit if the rebuild is
				// still running.
				thread.IsBackground = true;
				thread.Start();
			}
			else
			{
				// The unthreaded path rebuilds on the caller's thread and returns only when the
				// rebuild is finished.
				this.RefreshOutlineTreeView();
			}
		}
	}
}

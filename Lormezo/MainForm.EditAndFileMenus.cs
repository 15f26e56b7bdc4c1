/*
 * Routes the main window's edit, format, navigation, options and update commands to the
 * TermBrowser in the active tabbed document. Most handlers get that browser through
 * GetCurrentBrowser, act on it, then call RefocusBrowser so keyboard focus returns to the visible
 * editor. Clicks inside the HTML editor are cancelled in HtmlEditor_BeforeNavigate and passed to
 * NavigateUrl, which dispatches on the URL's protocol prefix and ends by refreshing the back and
 * forward state. The ClickOnce update runs as a chain of callbacks: updateMenuItem_Click, then
 * ad_CheckForUpdateCompleted, then BeginUpdate, then ad_UpdateCompleted, all sharing one status
 * label and one progress bar. Browser history is kept newest first, also inserted into the history
 * list box, and rebuilt into the navigation menu each time that menu opens.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Web;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Security.Principal;
using System.Security.AccessControl;

using TD.SandBar;
using TD.SandDock;
using TD.SandDock.Rendering;
using TD.Eyefinder;
using TD.Eyefinder.Rendering;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;

using Lormezo.Core;
using Lormezo.Utilities;
using Lormezo.Properties;
using Lormezo.resources;
using Lormezo.PluginInterfaces;
using System.Deployment.Application;
using System.Deployment;
using Divelements.SandGrid;
using lormeZo.Infrastructure;

namespace Lormezo
{
	public partial class MainForm : System.Windows.Forms.Form, IPluginHost
	{
		#region Edit UI

		/// <summary>
		/// Redo acts on the active tab's browser only, then focus returns to its editor so typing
		/// can continue without another click; the cut, copy, paste and delete handlers below
		/// follow the same pattern.
		/// </summary>
		private void redoMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().Redo();
			RefocusBrowser();
		}

		private void cutMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().Cut();
			RefocusBrowser();
		}

		private void copyMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().Copy();
			RefocusBrowser();
		}

		private void pasteMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().Paste();
			RefocusBrowser();
		}

		private void deleteMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().Delete();
			RefocusBrowser();
		}
		#endregion

		private void linkTermButton_Click(object sender, System.EventArgs e)
		{
		}

		public DomainController DomainController
		{
			get { return domainController; }
		}


		/// <summary>
		/// Only the active tab's caption changes here; no term is loaded or navigated.
		/// </summary>
		public void SelectTerm(string term)
		{
			// name of tab to the term name
			DockControl document = sandDockManager.ActiveTabbedDocument;
			document.Text = term;
		}

		
		
		#region File Menu
		//
		// Gets the tab with the currently edited term.
		//
		private TermBrowser GetCurrentBrowser()
		{
			// The cast of the tab's first child to TermBrowser throws when the tab hosts some
			// other control, and the catch turns that into the same null result as having no
			// active tab.
			try
			{
				DockControl document = sandDockManager.ActiveTabbedDocument;
				if ((document != null) && (document.Controls.Count > 0))
				{
					return ((TermBrowser)document.Controls[0]);
				}
			}
			catch (Exception)
			{
				// either active document is null or it does not contain the termbrowser
			}
			// Null means there is no active tab or its first control is not a TermBrowser.
			return null;
		}

		//
		//	Changes to the current browser are saved.
		//
		private void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			// SaveChanges runs on the active browser only; other open tabs keep their pending
			// edits.
			GetCurrentBrowser().SaveChanges();
		}

		private void h1MenuItem_Click(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header1);
		}

		private void h2MenuItem_Click(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header2);
		}

		private void h3MenuItem_Click(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header3);
		}

		private void h4MenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header4);
		}

		private void h5MenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header5);
		}

		private void h6MenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			SetHtmlFormatForCurrentBrowser(HtmlFormat.Header6);
		}

		/// <summary>
		/// The format is applied through the editor's TextFormatting, and then the menu and toolbar
		/// state are rebuilt from the same editor so their check marks show the new format.
		/// </summary>
		private void SetHtmlFormatForCurrentBrowser(HtmlFormat format)
		{
			GetCurrentBrowser().HtmlEditor.TextFormatting.SetHtmlFormat(format);
			UpdateMenuItems(GetCurrentBrowser().HtmlEditor);
			UpdateUI(GetCurrentBrowser().HtmlEditor);
			RefocusBrowser();
			RefocusBrowser();	// sometimes it is busy and focus is missed without second time
		}

		/// <summary>
		/// Focus goes first to the TermBrowser container, then to whichever of its two editors is
		/// showing: HtmlEditor when visible, otherwise HtmlRichTextBox.
		/// </summary>
		private void RefocusBrowser()
		{
			if (GetCurrentBrowser() != null)
			{
				TermBrowser tb = GetCurrentBrowser();
				tb.Focus();
				if (tb.HtmlEditor.Visible)
				{
					tb.HtmlEditor.Focus();
				}
				else
				{
					tb.HtmlRichTextBox.Focus();
				}
			}
		}
		#endregion


		/// <summary>
		/// Only a ClickOnce-deployed instance can check for updates; in any other deployment the
		/// click does nothing. Both handlers are attached before CheckForUpdateAsync starts, so no
		/// progress or completion event is missed.
		/// </summary>
		private void updateMenuItem_Click(object sender, System.EventArgs e)
		{
			if (ApplicationDeployment.IsNetworkDeployed)
			{
				updateStatusLabel1.Visible = true;
				updateProgressBar.Visible = false;
				updateStatusLabel1.Text = MainFormStrings.UpdateSearching;

				ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
				ad.CheckForUpdateCompleted += new CheckForUpdateCompletedEventHandler(ad_CheckForUpdateCompleted);
				ad.CheckForUpdateProgressChanged += new DeploymentProgressChangedEventHandler(ad_CheckForUpdateProgressChanged);
				
				updateStatusLabel1.Visible = true;
				updateProgressBar.Visible = true;
				// The bar runs from 0 to 100 to match ProgressPercentage, which the progress
				// handlers copy into Value.
				updateProgressBar.Maximum = 100;
				updateProgressBar.Minimum = 0;

				ad.CheckForUpdateAsync();
			}
		}

		/// <summary>
		/// Byte counts are divided by 1024 with integer division, so 5,000 of 20,480 bytes shows as
		/// 4 of 20 KB.
		/// </summary>
		private void ad_CheckForUpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
		{
			updateStatusLabel1.Text = string.Format(MainFormStrings.updateProgress,
				GetProgressString(e.State), e.BytesCompleted / 1024, e.BytesTotal / 1024);

			updateProgressBar.Value = e.ProgressPercentage;
		}

		private void ad_CheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
		{
			ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
			// The completion handler is detached first, so a Retry, which calls
			// updateMenuItem_Click and attaches it again, keeps a single subscription.
			ad.CheckForUpdateCompleted -= new CheckForUpdateCompletedEventHandler(ad_CheckForUpdateCompleted);

			updateStatusLabel1.Visible = false;
			updateProgressBar.Visible = false;

			if (e.Error != null)
			{
				DialogResult result = MessageBox.Show(
					string.Format(MainFormStrings.UpdateSearchError, e.Error.Message),
					updateMenuItem.Text, 
					MessageBoxButtons.RetryCancel,
					MessageBoxIcon.Error
				);
				if (result == DialogResult.Retry)
				{
					// Retry reuses the click handler; it passes null event args, which that
					// handler never reads.
					updateMenuItem_Click(sender, null);
				}
				return;
			}

			if (e.UpdateAvailable)
			{
				sizeOfUpdate = e.UpdateSizeBytes;
				// An optional update asks the user first. A required update starts downloading
				// without asking.
				if (!e.IsUpdateRequired)
				{
					updateStatusLabel1.Text = string.Format(MainFormStrings.UpdateAvailable, e.AvailableVersion);

					DialogResult dr = MessageBox.Show(
						string.Format(MainFormStrings.updateFound, e.AvailableVersion),
						MainFormStrings.updateTitle,
						MessageBoxButtons.YesNo);

					if (dr == DialogResult.Yes)
					{
						BeginUpdate();
					}
				}
				else
				{
					// Display a message indicating that a required update is available and perform the update.
					updateStatusLabel1.Text = MainFormStrings.UpdateMandatoryAvailable;
					BeginUpdate();
				}
			}
			else
			{
				MessageBox.Show(
					MainFormStrings.updateNotFound, 
					MainFormStrings.updateTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Any state other than the two tested here falls through to the deployment-information
		/// text.
		/// </summary>
		private string GetProgressString(DeploymentProgressState state)
		{
			if (state == DeploymentProgressState.DownloadingApplicationFiles)
			{
				return MainFormStrings.DownloadingApplicationFiles;
			}
			else if (state == DeploymentProgressState.DownloadingApplicationInformation)
			{
				return MainFormStrings.DownloadingApplicationInformation;
			}
			return MainFormStrings.DownloadingDeploymentInformation;
		}

		/// <summary>
		/// Both handlers are attached before UpdateAsync. ad_UpdateCompleted removes both again, so
		/// each update run starts without leftover subscriptions.
		/// </summary>
		private void BeginUpdate()
		{
			ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;

			ad.UpdateCompleted += 
				new System.ComponentModel.AsyncCompletedEventHandler(ad_UpdateCompleted);

			ad.UpdateProgressChanged +=
				new DeploymentProgressChangedEventHandler(ad_UpdateProgressChanged);
				
			updateStatusLabel1.Visible = true;
			updateProgressBar.Visible = true;
			updateProgressBar.Maximum = 100;
			updateProgressBar.Minimum = 0;

			ad.UpdateAsync();
		}

		private void ad_UpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
		{
			updateStatusLabel1.Text = string.Format(MainFormStrings.updateProgress,
				GetProgressString(e.State), e.BytesCompleted / 1024, e.BytesTotal / 1024);

			updateProgressBar.Value = e.ProgressPercentage;
		}
        
		#region System Update
        /// <summary>
        /// Cancelled is tested before Error, so a cancelled run shows only the cancellation
        /// message. On success the user chooses whether to restart, and CloseDomain runs before
        /// Application.Restart so the open domain is closed before the process is replaced.
        /// </summary>
        private void ad_UpdateCompleted(object sender,
			System.ComponentModel.AsyncCompletedEventArgs e)
		{
			ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
			ad.UpdateCompleted -=
				new System.ComponentModel.AsyncCompletedEventHandler(ad_UpdateCompleted);
			ad.UpdateProgressChanged -=
				new DeploymentProgressChangedEventHandler(ad_UpdateProgressChanged);

			updateStatusLabel1.Visible = false;
			updateProgressBar.Visible = false;

			if (e.Cancelled)
			{
				MessageBox.Show(MainFormStrings.updateCancelled, MainFormStrings.updateTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (e.Error != null)
			{
				MessageBox.Show(MainFormStrings.updateError + ": " + e.Error.Message,
					MainFormStrings.updateTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				DialogResult dr = MessageBox.Show(
					MainFormStrings.updateSucceeded2,
					MainFormStrings.updateSucceeded1,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question
				);
				if (DialogResult.Yes == dr)
				{
					CloseDomain();
					Application.Restart();
				}
			}
		}
		#endregion
		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			About about = new About();
			about.ShowDialog();
		}

		/// <summary>
		/// The dialog is given the stored scheme in its Office 2007 name. The toolbar size, colour
		/// scheme, browsers and Wikipedia languages are refreshed only when the dialog returns OK.
		/// </summary>
		private void optionsMenuItem_Click(object sender, System.EventArgs e)
		{
			Options options = new Options();
			options.ColorScheme = getOffice2007Scheme(Settings.Default.ColorScheme);
			DialogResult result = options.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				UpdateToolbarSize();
				UpdateColorScheme();
				UpdateTermBrowsers();
				RefreshWikipediaLanguages();
				
				// Because && short-circuits, the restart question appears only when the dialog
				// reports that a restart is needed.
				if (options.RestartRequired &&
					DialogResult.Yes == MessageBox.Show(this, MainFormStrings.languageRestart,
					MainFormStrings.restart, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1))
				{
					Application.Restart();
				}
			}
		}

		private void insertLinkMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().InsertTermLinkDialog();
		}

		private void refreshMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Makes the domain's css folder an exact copy of the top-level files in the theme folder:
		/// old files are deleted first and subfolders are not copied. Nothing happens when the
		/// theme is null or its folder is missing.
		/// </summary>
		private void CopyCSSFile(bool refreshDocuments)
		{	// copy the selected css folder to documents css folder
			if (domainController.Domain.Theme != null && Directory.Exists(domainController.Domain.Theme))
			{
				string source = domainController.Domain.Theme;
				string target = domainController.BaseDirectory + @"\css";
				if (!Directory.Exists(target))
				{
					Directory.CreateDirectory(target);
				}
				DirectoryInfo di = new DirectoryInfo(target);

				// delete old files
				foreach (FileInfo fi in di.GetFiles())
					File.Delete(fi.FullName);

				// copy new files
				di = new DirectoryInfo(source);
				foreach (FileInfo fi in di.GetFiles())
					File.Copy(fi.FullName, Path.Combine(target, fi.Name), true);

				// FixStyleSheet runs only after every theme file has been copied in.
				FixStyleSheet();

				// Open tabs are closed and reopened so that they reload with the new stylesheet.
				// Term tabs reopen by Id, and any tab showing a non-term article causes a single
				// new start page.
				if (refreshDocuments == true)
				{
					// refresh all open term browsers
					bool refreshStartPage = false;
					// Ids are collected before any tab is reopened, because every tab is closed
					// inside this loop.
					ArrayList al = new ArrayList();
					foreach (DockControl dc in sandDockManager.Documents)
					{
						TermBrowser tb = (TermBrowser)dc.Controls[0];
						if (tb != null)
						{
							if (tb.CurrentArticle != null)
							{
								if (tb.CurrentArticle.Type == ArticleType.Term)
								{
									al.Add(tb.CurrentArticle.Id);
								}
								else
								{
									refreshStartPage = true;
								}
							}
						}
						// Every tab is closed, including tabs without a current article, and those
						// are not reopened.
						dc.Close();
					}
					// refresh start page
					if (refreshStartPage)
					{
						OpenStartPageInNewWindow();
					}
					// open terms again
					foreach (string id in al)
					{
						// Each term reopens in a new tab (second argument true), in the order the
						// Ids were collected.
						OpenTerm(id, true);
					}
				}
			}
		}

		#region ToolsMenu
		private void spellCheckmenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().InteractiveSpellCheck();
		}

		private void manageSourcesMenuItem_Click(object sender, System.EventArgs e)
		{
			// The references dialog opens only when a domain controller exists.
			if (domainController != null)
			{
				ManageReferences diag = new ManageReferences();
				diag.ShowDialog();
			}
		}
		#endregion

		/// <summary>
		/// A gradient angle of 90 degrees runs top to bottom, from WhiteSmoke to DarkGray.
		/// mainSplitter_Paint uses 180 degrees, which runs horizontally with WhiteSmoke on the
		/// right.
		/// </summary>
		private void listSplitter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Splitter splitter = (Splitter)sender;
			Rectangle bounds = new Rectangle(0, 0, splitter.Width, splitter.Height);
			LinearGradientBrush b = new LinearGradientBrush(bounds, Color.WhiteSmoke, Color.DarkGray, 90);
			g.FillRectangle(b, bounds);
		}

		private void mainSplitter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Splitter splitter = (Splitter)sender;
			Rectangle bounds = new Rectangle(0, 0, splitter.Width, splitter.Height);
			LinearGradientBrush b = new LinearGradientBrush(bounds, Color.WhiteSmoke, Color.DarkGray, 180);
			g.FillRectangle(b, bounds);
		}

		#region BrowserHistory
		private void browserHistoryMenuItem_Click(object sender, System.EventArgs e)
		{
			MenuButtonItem mi = (MenuButtonItem)sender;
			// Entries built in navigationMenuItem_BeforePopup carry their History in Tag, and
			// entries without a Tag are ignored.
			if (mi.Tag != null)
			{
				History h = mi.Tag as History;
				NavigateUrl(h.Url);
			}
		}

		private void delHistoryMenuItem_Click(object sender, System.EventArgs e)
		{
			browserHistory.Clear();
		}

		/// <summary>
		/// The newest entry goes first. A URL equal to the current first entry is skipped, so a
		/// reload adds nothing, but an older duplicate further down is kept. The list is then
		/// trimmed from the end to MaxBrowserHistoryEntries: with a limit of 3 and entries [C,B,A],
		/// adding D gives [D,C,B].
		/// </summary>
		private void AddBrowserHistory(string url, string title)
		{
			if (browserHistory.Count > 0 && ((History)browserHistory[0]).Url == url)
			{
				return;
			}
			History h = new History(url, title);
			browserHistory.Insert(0, h);
			while (browserHistory.Count > Settings.Default.MaxBrowserHistoryEntries)
			{
				browserHistory.RemoveAt(browserHistory.Count - 1);
			}
			historyListBox.Items.Insert(0, h);
		}
		#endregion

		private void HtmlEditor_BeforeNavigate(object sender, BeforeNavigateEventArgs e)
		{
			bool openNewTab = false;
			string url = HttpUtility.UrlDecode(e.Url);

			int i = url.IndexOf("?");
			if (i > 0)
			{
				string q = url.Substring(i + 1);
				openNewTab = (-1 != q.IndexOf("newtab"));
			}

			// A URL naming an existing local file or folder is cancelled and not handled further.
			if (Directory.Exists(url) || File.Exists(url))
			{
				e.Cancel = true;
				return;
			}
			NavigateUrl(url, openNewTab);
			e.Cancel = true;
		}

		protected void NavigateUrl(string url)
		{
			NavigateUrl(url, false);
		}

		/// <summary>
		/// The prefixes are tested in the order term, domain, wiki, image. Any other URL is opened
		/// externally only if TryGetExternalUri accepts it. The active tab's back colour is reset
		/// first, and the navigation buttons are updated at the end whichever branch ran.
		/// </summary>
		protected void NavigateUrl(string url, bool openNewTab)
		{
			DockControl d = sandDockManager.ActiveTabbedDocument;
			if (d != null)
			{
				d.BackColor = SystemColors.Control;
			}
			if (url.StartsWith(Constants.TERM_PROTOCOL))
			{
				string termId = TermBrowser.GetTermIdFromUrl(url);
				if (termId != null)
				{
					OpenTerm(termId, openNewTab);

					// if there is a "?query=" at the end of the url, highlight the search results on the page
					string pattern = @"term\://\w+.*query=(?<query>.*)";
					Regex r = new Regex(pattern, RegexOptions.Compiled);
					Match m = r.Match(url);
					if (m.Success)
					{
						string query = m.Result("${query}");
						GetCurrentBrowser().HighlightSearchResults(query);
					}
				}
			}
			else if (url.StartsWith(Constants.DOMAIN_PROTOCOL))
			{
				if (openNewTab == true)
				{
					OpenStartPageInNewWindow();
				}
				else
				{
					GetCurrentBrowser().NavigateDomain(true);
				}
			}
			else if (url.StartsWith(Constants.WIKI_PROTOCOL))
			{
				GetCurrentBrowser().NavigateWikipedia(null, url, true);
			}
			else if (url.StartsWith(Constants.IMAGE_PROTOCOL))
			{
				// The file name is everything after the prefix, with one trailing slash removed,
				// so a name ending "pics/a.png/" becomes "pics/a.png".
				string fileName = url.Substring(Constants.IMAGE_PROTOCOL.Length);
				if (fileName.EndsWith("/"))
				{
					fileName = fileName.Substring(0, fileName.Length - 1);
				}
				if (d != null)
				{
					d.Text = Helper.ShortenString(Path.GetFileName(fileName));
				}
				TermBrowser tb = GetCurrentBrowser();
				tb.NavigateImage(tb.CurrentArticle, fileName, true);
			}
			else
			{
				Uri externalUri;
				if (TryGetExternalUri(url, out externalUri))
				{
					// A failure while opening the external target is swallowed, so a bad link does
					// not interrupt navigation or the button update that follows.
					try
					{
						ShellServices.OpenFile(externalUri.AbsoluteUri);
					}
					catch (Exception)
					{
					}
				}
			}
			UpdateNavigationButtons();
		}

		/// <summary>
		/// Only absolute http, https, ftp and mailto URIs pass. Relative strings and other schemes,
		/// such as file, return false.
		/// </summary>
		private static bool TryGetExternalUri(string url, out Uri uri)
		{
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
			{
				return false;
			}
			string scheme = uri.Scheme;
			return scheme == Uri.UriSchemeHttp || scheme == Uri.UriSchemeHttps
				|| scheme == Uri.UriSchemeFtp || scheme == Uri.UriSchemeMailto;
		}

		/// <summary>
		/// Back and forward are enabled from the current browser's history, and their tooltips name
		/// the target page's title. Import is offered only for Wikipedia pages, and editing only
		/// for term or domain pages; both are disabled in a read-only domain or when no browser
		/// exists.
		/// </summary>
		protected void UpdateNavigationButtons()
		{
			TermBrowser b = GetCurrentBrowser();
			backMenuItem.Enabled = (b != null && b.CanGoBack());
			if (backMenuItem.Enabled)
			{
				backButtonItem.ToolTipText = string.Format(MainFormStrings.navBack, GetCurrentBrowser().GetBackTitle());
			}
			else
			{
				backButtonItem.ToolTipText = string.Empty;
			}

			forwardMenuItem.Enabled = (b != null && b.CanGoForward());
			if (forwardMenuItem.Enabled)
			{
				forwardButtonItem.ToolTipText = string.Format(MainFormStrings.navForward, GetCurrentBrowser().GetForwardTitle());
			}
			else
			{
				forwardButtonItem.ToolTipText = string.Empty;
			}

			importWikiButtonItem.Enabled = (b != null && b.Protocol == BrowserProtocol.Wikipedia && !domainReadOnly);
			editCurrentTermMenuItem.Enabled = (b != null && (b.Protocol == BrowserProtocol.Term || b.Protocol == BrowserProtocol.Domain) && !domainReadOnly);

			toolStripStatusLabel.Text = MainFormStrings.statusReady;
		}

		/// <summary>
		/// Switching tabs rebuilds the navigation and editor items for the browser that now has
		/// focus.
		/// </summary>
		private void documentManager_FocusedDocumentChanged(object sender, EventArgs e)
		{
			UpdateNavigationButtons();
			UpdateEditorItems();
		}

		private void backMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().GoBack();
		}

		private void forwardMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().GoForward();
		}

		#region Browser Events

		/// <summary>
		/// Events from browsers in background tabs only update the buttons. The caption changes
		/// only when the sender is the active tab's browser; Text holds the shortened title and Tag
		/// the full one, with Wikipedia pages prefixed "Wikipedia: ".
		/// </summary>
		private void termBrowser_Navigation(object sender, TermBrowser.NavigationEventArgs e)
		{
			UpdateNavigationButtons();
			DockControl d = sandDockManager.ActiveTabbedDocument;
			// d is checked for null and for having controls before Controls[0] is read.
			if (d != null && d.Controls.Count > 0 && d.Controls[0] == sender)
			{
				TermBrowser b = (TermBrowser)d.Controls[0];
				if (b.Protocol == BrowserProtocol.Wikipedia)
				{
					string title = string.Format("Wikipedia: {0}", e.Title);
					d.Text = Helper.ShortenString(title);
					d.Tag = title;
				}
				else
				{
					d.Text = Helper.ShortenString(e.Title);
					d.Tag = e.Title;
				}
			}
		}

		/// <summary>
		/// Resetting the caption to the article title drops the "*" added by
		/// termBrowser_ArticleChanged. Attachments are refreshed only when the browser reports that
		/// they changed, images are always refreshed, and the grid loop redraws the first row whose
		/// Id matches.
		/// </summary>
		private void termBrowser_ArticleModified(object sender, ArticleEventArgs e)
		{
			HideEditTools();
			DockControl d = sandDockManager.ActiveTabbedDocument;
			d.Text = Helper.ShortenString(e.Article.Title);
			d.Tag = e.Article.Title;
			if (((TermBrowser)sender).AttachmentsChanged)
			{
				RefreshAttachmentsForArticle(e.Article);
			}
			RefreshImagesForArticle(e.Article);
			foreach (TermGridRow row in indexSandGrid.Rows)
			{
				if (row.TermEntry.Id == e.Article.Id)
				{
					row.Refresh();
					break;
				}
			}
			UpdateMenuItems(((TermBrowser) sender).HtmlEditor);
		}

		/// <summary>
		/// A cancelled edit restores the caption the same way, but leaves attachments, images and
		/// the index grid untouched.
		/// </summary>
		private void termBrowser_ArticleModifyCancelled(object sender, ArticleEventArgs e)
		{
			HideEditTools();
			DockControl d = sandDockManager.ActiveTabbedDocument;
			d.Text = Helper.ShortenString(e.Article.Title);
			d.Tag = e.Article.Title;
			UpdateMenuItems(((TermBrowser) sender).HtmlEditor);
		}

		private void insertTableMenuItem_Click(object sender, System.EventArgs e)
		{
			GetCurrentBrowser().InsertTable();
		}

		/// <summary>
		/// Edit tools are shown and the menus updated before focus moves into the editor.
		/// </summary>
		private void termBrowser_ArticleEdit(object sender, ArticleEventArgs e)
		{
			ShowEditTools();
			UpdateFileMenu();
			UpdateEditorItems();
			RefocusBrowser();
		}
		#endregion

		#region Lormezo.MainFormAuthoring

		/// <summary>
		/// NavigationSize values 0 to 3 map to icons of 16, 24, 32 and 48 pixels; any other value
		/// keeps the 16-pixel default. Only ButtonItem entries get the new size.
		/// </summary>
		private void UpdateToolbarSize()
		{
			Size s = new Size(16, 16);
			int navSizeSetting = Settings.Default.NavigationSize;
			switch (navSizeSetting)
			{
				case 0:
					s = new Size(16, 16);
					break;
				case 1:
					s = new Size(24, 24);
					break;
				case 2:
					s = new Size(32, 32);
					break;
				case 3:
					s = new Size(48, 48);
					break;
			}
			foreach (Control c in toolbarItems)
			{
				foreach (ToolbarItemBase i in ((TD.SandBar.ToolBar)c).Items)
				{
					if (i is ButtonItem)
					{
						((ButtonItem)i).IconSize = s;
					}
				}
			}
		}

		private void UpdateTermBrowsers()
		{
		}

		/// <summary>
		/// Maps Office 2003 style names to Office 2007 ones: Standard and LunaBlue become Blue,
		/// LunaOlive becomes Black, and LunaSilver becomes Silver. Any other name passes through,
		/// so a name already in 2007 form is unchanged.
		/// </summary>
		private string getOffice2007Scheme(string scheme)
		{
			string nscheme = scheme;
			if (scheme == "Standard")
			{
				nscheme = "Blue";
			}
			if (scheme == "LunaBlue")
			{
				nscheme = "Blue";
			}
			if (scheme == "LunaOlive")
			{
				nscheme = "Black";
			}
			if (scheme == "LunaSilver")
			{
				nscheme = "Silver";
			}
			return nscheme;
		}

		/// <summary>
		/// Maps the other way: Blue becomes LunaBlue, Black becomes LunaOlive, and Silver becomes
		/// LunaSilver. Standard and the Luna names pass through unchanged.
		/// </summary>
		private string getOffice2003Scheme(string scheme)
		{
			string nscheme = scheme;
			if (scheme == "Blue")
			{
				nscheme = "LunaBlue";
			}
			if (scheme == "Black")
			{
				nscheme = "LunaOlive";
			}
			if (scheme == "Silver")
			{
				nscheme = "LunaSilver";
			}
			return nscheme;
		}

		/// <summary>
		/// Nothing changes when the stored scheme is empty. The name is converted both ways because
		/// the SandBar and Eyefinder renderers parse Office 2007 names case-insensitively, while
		/// the SandDock renderer parses Office 2003 style names case-sensitively. Any exception
		/// ends the method at that point, so renderers already recoloured keep the new scheme.
		/// </summary>
		private void UpdateColorScheme()
		{
			try
			{
				string scheme = Settings.Default.ColorScheme;
				if (scheme != string.Empty)
				{
					string scheme2007 = getOffice2007Scheme(scheme);
					string scheme2003 = getOffice2003Scheme(scheme);

					SetSandBarRenderer(null);
					((TD.SandBar.Office2007Renderer)sandBarManager.Renderer).ColorScheme =
						(TD.SandBar.Office2007ColorScheme)Enum.Parse(typeof(TD.SandBar.Office2007ColorScheme), scheme2007, true);

					foreach (DockControl d in sandDockManager.Documents)
					{
						TermBrowser tb = (TermBrowser)d.Controls[0];
						if (tb != null)
						{
							SetSandBarRenderer(tb);
						}
					}
					((TD.Eyefinder.Rendering.Office2007Renderer)headerControl.Renderer).ColorScheme =
						(TD.Eyefinder.Rendering.Office2007ColorScheme)Enum.Parse(typeof(TD.Eyefinder.Rendering.Office2007ColorScheme), scheme2007, true);
					headerControl.Refresh();

					((TD.Eyefinder.Rendering.Office2007Renderer)navigationBar.Renderer).ColorScheme =
						(TD.Eyefinder.Rendering.Office2007ColorScheme)Enum.Parse(typeof(TD.Eyefinder.Rendering.Office2007ColorScheme), scheme2007, true);
					navigationBar.Refresh();

					// Only a theme-aware dock renderer is recoloured, since the ColorScheme set
					// here belongs to ThemeAwareRendererBase.
					if (sandDockManager.Renderer != null && sandDockManager.Renderer is ThemeAwareRendererBase)
					{
						ThemeAwareRendererBase r = (ThemeAwareRendererBase)sandDockManager.Renderer;
						r.ColorScheme = (WindowsColorScheme)Enum.Parse(typeof(WindowsColorScheme), scheme2003);
					}

					((TD.SandBar.Office2007Renderer) outlineToolBar.Renderer).ColorScheme =
						(TD.SandBar.Office2007ColorScheme) Enum.Parse(typeof (TD.SandBar.Office2007ColorScheme), scheme2007, true);

					this.Refresh();
				}
			}
			catch (Exception)
			{
				return;
			}
		}
		#endregion


		#region index reelated events

		/// <summary>
		/// Opens the selection in a new tab from whichever pane is showing. In the outline pane the
		/// term Id is looked up from the node's text and the node is selected again afterwards; in
		/// the index pane this happens only when exactly one row is selected.
		/// </summary>
		private void openNewMenuItem_Activate(object sender, System.EventArgs e)
		{
			if (navigationBar.SelectedPane == outlineNavigationPane &&
				outlineTreeSelectedNode != null)
			{
				string itemId = domainController.GetTermIdForName(outlineTreeSelectedNode.Text);
				OpenTerm(itemId, true);
				outlineTreeView2.SelectedNode = outlineTreeSelectedNode;
			}
			else if (navigationBar.SelectedPane == indexNavigationPane &&
				indexSandGrid.SelectedElementCount == 1)
			{
				OpenSelectedIndexElement(true);
			}
		}
		#endregion

		/// <summary>
		/// Edit menu states are rebuilt just before the menu opens. With no browser, the items keep
		/// their previous state.
		/// </summary>
		private void editMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
		{
			TermBrowser tb = GetCurrentBrowser();
			if (tb != null)
			{
				UpdateMenuItems(tb.HtmlEditor);
			}
		}

		/// <summary>
		/// The first three items are fixed. Everything after them is removed and rebuilt from
		/// browserHistory on every popup, newest first, with a group separator before the first
		/// history entry.
		/// </summary>
		private void navigationMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
		{
			if (navigationMenuItem.Items.Count > 3)
			{
				while (navigationMenuItem.Items.Count > 3)
				{
					navigationMenuItem.Items.RemoveAt(navigationMenuItem.Items.Count - 1);
				}
			}
			if (browserHistory != null && browserHistory.Count > 0)
			{
				foreach (History h in browserHistory)
				{
					MenuButtonItem mi = new MenuButtonItem(h.Title, new EventHandler(browserHistoryMenuItem_Click));
					mi.Tag = h;
					navigationMenuItem.Items.Add(mi);
				}
				navigationMenuItem.Items[3].BeginGroup = true;
			}
		}

		/// <summary>
		/// Update is enabled only while a connection is detected. The order item shows when there
		/// is no license, or the license is invalid or expired.
		/// </summary>
		private void toolsMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
		{
			updateMenuItem.Enabled = Network.IsConnectedToInternet();

			spellCheckmenuItem.Visible = false;

			orderMenuButtonItem.Visible = ( _license == null || !_license.IsValid || _license.HasExpired);
		}

		/// <summary>
		/// A trailing "*" marks the tab as changed only once. Later changes leave the caption as it
		/// is, and the file menu is refreshed only when the mark is first added.
		/// </summary>
		private void termBrowser_ArticleChanged(object sender, ArticleEventArgs e)
		{
			DockControl d = sandDockManager.ActiveTabbedDocument;
			string text = d.Text;
			if (!text.EndsWith("*"))
			{
				d.Text += "*";
				UpdateFileMenu();
			}
		}

		/// <summary>
		/// Every domain item is first enabled or disabled by the read-only state. Delete is then
		/// narrowed to term articles when a browser exists, and the properties item is captioned
		/// with the domain's title.
		/// </summary>
		private void domainMenuItem_BeforePopup(object sender, MenuPopupEventArgs e)
		{
			foreach (MenuButtonItem mi in domainMenuItem.Items)
			{
				mi.Enabled = !domainReadOnly;
			}

			if (domainController != null)
			{
				TermBrowser browser = GetCurrentBrowser();
				if (browser != null)
				{
					delTermMenuButtonItem.Enabled =
						(browser.CurrentArticle != null && browser.CurrentArticle.Type == Core.ArticleType.Term
						&& !domainReadOnly);
				}
				editDomainMenuItem.Text = string.Format(MainFormStrings.domainProperties, domainController.Domain.Title);
			}
		}
	}
}

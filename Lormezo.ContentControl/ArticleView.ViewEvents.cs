/*
 * Handles user actions in an article editor. It pastes clipboard HTML, downloading web images into
 * a per-article temp folder and offering to create a URL reference. It resolves hyperlink
 * attachment names, inserts images and renames articles from the title box. It also turns
 * drag-and-drop onto the outline grids into parent or child links and builds the context menus.
 * Most handlers forward to currentEditor, editFilesGrid, editTagsGrid or projectController.
 * Content changes go through OnArticleChanged, while notes and mark colour set IsDirty directly.
 * Shared state is currentArticle, isEditing, createArticle, titleEnter and referenceIds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using lormeZo;
using lormeZo.Infrastructure;
using lormeZo.Infrastructure.Interfaces;
using lormeZo.Service.Contracts.Data;
using Lormezo.CommonControls;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Core.Utilities;
using Lormezo.References;
using Lormezo.TextControlUtilities;
using Lormezo.Utilities;
using Microsoft.WindowsAPICodePack.Dialogs;
using TXTextControl;
using Image = System.Drawing.Image;


namespace Lormezo.ContentControl
{
	public partial class ArticleView : UserControl, IZoomable, IEditableView
	{
		#region Private Methods
		/// <summary>
		/// Reads the clipboard HTML and cuts it down to its fragment. IFRAMEs and scripts are then
		/// removed. If a web source URL is present, each image is downloaded and re-pointed;
		/// otherwise every image tag is stripped. The result is pasted into the editor, and for web
		/// sources the user may then add a reference. The wait cursor is set at the start and reset
		/// only at the very end.
		/// </summary>
		public void PasteHtml()
		{
			this.Cursor = Cursors.WaitCursor;

			string html = Win32Clipboard.GetHTMLData(this.Handle);
			string originalHtml = html;
			string originalSourceUrl = null;
			bool writeImages = false;

			// The SourceURL header value runs lazily up to the first whitespace, so the trailing
			// line break is not part of the URL. When there is no header, the source stays null
			// and images are stripped.
			Regex sourceRegex = new Regex(@"SourceURL:(?<url>(.*?))\s", RegexOptions.Compiled | RegexOptions.Singleline);
			Match matchSource = sourceRegex.Match(html);
			if (matchSource.Success)
			{
				originalSourceUrl = matchSource.Result("${url}");
			}

			// Without Singleline, the greedy title pattern can match only within one line.
			Regex titleRegex = new Regex(@"<Title>(?<Title>.+)</Title>", RegexOptions.Compiled | RegexOptions.IgnoreCase);
			Match matchTitle = titleRegex.Match(html);
			string title = null;
			if (matchTitle.Success)
			{
				title = matchTitle.Result("${Title}");
			}

			// When the fragment markers are missing, html keeps the whole clipboard text, header
			// lines included.
			Regex commentsRegex = new Regex(@"<!--StartFragment-->(?<content>(.*?))<!--EndFragment-->", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
			Match matchBody = commentsRegex.Match(html);
			if (matchBody.Success)
			{
				html = matchBody.Result("${content}");
			}

			// The lazy pattern removes each IFRAME up to its own closing tag.
			Regex iframeRegex = new Regex(@"<IFRAME.*?</IFRAME>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
			matchBody = iframeRegex.Match(html);
			if (matchBody.Success)
			{
				html = iframeRegex.Replace(html, string.Empty);
			}

			// Script tags are cleaned before the images are processed, so the image pattern sees
			// no script content.
			html = HTMLRenderer.CleanUpScriptTags(html);

			if (originalSourceUrl != null)
			{
				html = PageLoader.ConvertHtml(originalSourceUrl, html);
				Uri uri = new Uri(originalSourceUrl);
				// The "http" prefix accepts both http and https; any other scheme, such as file,
				// leads to the strip-only branch.
				writeImages = uri.Scheme.StartsWith("http");
			}

			if (writeImages)
			{
				// The folder is named after the article id, so repeated pastes into one article
				// share it; the ticks suffix below keeps the file names apart.
				string dir = Path.Combine(Path.GetTempPath(), this.currentArticle.Id);
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}

				WebClient client = new WebClient();
				// A proxy is used only when the settings mark it as user defined. With
				// authentication, the stored password is decrypted and the credential is tied to
				// NTLM on the proxy host and port.
				if (Lormezo.Core.Settings.Default.ProxySettings != null && Lormezo.Core.Settings.Default.ProxySettings.UserDefined)
				{
					string proxyUrl = string.Format("http://{0}:{1}", Lormezo.Core.Settings.Default.ProxySettings.Address, Lormezo.Core.Settings.Default.ProxySettings.Port);
					IWebProxy proxy = new WebProxy(proxyUrl, true);
					if (Lormezo.Core.Settings.Default.ProxySettings.AuthenticationRequired)
					{
						string password = Crypta.ToInsecureString(Crypta.DecryptString(Lormezo.Core.Settings.Default.ProxySettings.Password));
						proxy.Credentials = new NetworkCredential(Lormezo.Core.Settings.Default.ProxySettings.Login, password).GetCredential(Lormezo.Core.Settings.Default.ProxySettings.Address, Lormezo.Core.Settings.Default.ProxySettings.Port, "NTLM");
					}
					client.Proxy = proxy;
				}

				// imagesRegex and srcRegex are class fields; this code relies on their named
				// groups imagetag, url, domain, Filename and query.
				matchBody = imagesRegex.Match(html);
				// File names are the paste's tick count followed by a running counter. For
				// example, ticks 5000 with the third image and ".gif" give "50003.gif".
				string suffix = DateTime.Now.Ticks.ToString();
				int icount = 1;

				while (matchBody.Success)
				{
					string imageTag = matchBody.Result("${imagetag}");
					log.Debug("tag: " + imageTag);
					Match xmatchsrc = srcRegex.Match(imageTag);
					if (xmatchsrc.Success)
					{
						string xurl = xmatchsrc.Result("${url}");
						string domain = xmatchsrc.Result("${domain}");
						string xfile = xmatchsrc.Result("${Filename}");
						string query = xmatchsrc.Result("${query}");

						log.Debug("xurl: " + xurl);
						log.Debug("domain: " + domain);
						log.Debug("File: " + xfile);

						// Tags with an empty domain are left unchanged in the HTML, and they do
						// not advance the counter.
						if (domain != null && domain != string.Empty)
						{
							string path = null;
							// With a query string, the URL gives no dependable extension. The file
							// goes to a temp name, is loaded to read its real format, and is moved
							// to a name with the matching extension; unrecognised formats get
							// "png".
							if(query != null && query.Length > 0)
							{
								string queryTempName = Path.GetTempFileName();
								try
								{
									client.DownloadFile(xurl, queryTempName);
									Image bmp = Image.FromFile(queryTempName);
									ImageFormat format = bmp.RawFormat;
									string imageFileExt = "png";
									if (format.Equals(ImageFormat.Bmp)) { imageFileExt = "bmp"; }
									else if (format.Equals(ImageFormat.Emf)) { imageFileExt = "emf"; }
									else if (format.Equals(ImageFormat.Gif)) { imageFileExt = "gif"; }
									else if (format.Equals(ImageFormat.Icon)) { imageFileExt = "ico"; }
									else if (format.Equals(ImageFormat.Jpeg)) { imageFileExt = "jpg"; }
									else if (format.Equals(ImageFormat.Png)) { imageFileExt = "png"; }
									else if (format.Equals(ImageFormat.Tiff)) { imageFileExt = "tif"; }
									else if (format.Equals(ImageFormat.Wmf)) { imageFileExt = "wmf"; }
									string tempName = string.Format("{0}{1}.{2}", suffix, icount, imageFileExt);
									// The image is disposed before File.Move because
									// Image.FromFile keeps the file locked until then.
									bmp.Dispose();
									bmp = null;
									path = Path.Combine(dir, tempName);
									File.Move(queryTempName, path);
								}
								catch(Exception ex)
								{
									path = null;
									log.Debug("exception downloading image " + xurl + ": " + ex.ToString());
								}
							}
							else
							{
								// Without a query, the extension comes from the URL's file name.
								// For example, "photo.jpg" yields ".jpg", which is appended to the
								// suffix and counter.
								string ext = Path.GetExtension(xfile);
								log.Debug("ext: " + ext);
								string tempName = string.Format("{0}{1}{2}", suffix, icount, ext);
								path = Path.Combine(dir, tempName);
								try
								{
									client.DownloadFile(xurl, path);
								}
								catch (Exception ex)
								{
									path = null;
									log.Debug("exception downloading image " + xurl + ": " + ex.ToString());
								}
							}

							// A failed download leaves path null, so the tag is replaced with an
							// empty string. The image is dropped rather than left pointing at the
							// remote address.
							string newImageTag = string.Empty;
							if (!string.IsNullOrEmpty(path))
							{
								newImageTag = string.Format("<img src=\"{0}\" />", path);
							}
							// String.Replace swaps every identical copy of the tag. The Match
							// chain keeps walking the string it was created on, so changing html
							// does not disturb NextMatch.
							html = html.Replace(imageTag, newImageTag);
							icount++;
						}
					}
					matchBody = matchBody.NextMatch();
				}
			}
			else
			{
				// For non-web sources, every image tag found is removed from the fragment.
				matchBody = imagesRegex.Match(html);
				while (matchBody.Success)
				{
					string imageTag = matchBody.Result("${imagetag}");
					html = html.Replace(imageTag, string.Empty);
					matchBody = matchBody.NextMatch();
				}
			}

			html = HTMLRenderer.ConvertSpecialCharacters(html);
			currentEditor.PasteHtml(html);

			// A reference is offered only for web sources. It is skipped when a URL reference with
			// the same address is already in the grid, found by reading each row's Tag.
			if (writeImages && !string.IsNullOrEmpty(originalSourceUrl))
			{
				bool exists = false;
				foreach (DataGridViewRow row in referencesDataGridView.Rows)
				{
					Reference reference = row.Tag as Reference;
					if (reference.ReferenceType == ReferenceType.URL && reference.URL == originalSourceUrl)
					{
						exists = true;
						break;
					}
				}
				if (!exists)
				{
					// The prompt names the page title when one was found, otherwise the raw source
					// URL.
					string titleMessage = originalSourceUrl;
					if (!string.IsNullOrEmpty(title))
					{
						titleMessage = title;
					}
					DialogResult dialogResult = MessageBoxEx.Show(this, string.Format(Lormezo.ContentControl.resources.TermBrowserStrings.CreateReferenceForPastedHtml, titleMessage), Lormezo.ContentControl.resources.TermBrowserStrings.CreateReferenceForPastedHtmlCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (dialogResult == DialogResult.Yes)
					{
						// With no title, the reference search dialog opens for the URL. If it is
						// cancelled or returns no title, the reference is created with a null
						// title.
						if (string.IsNullOrEmpty(title))
						{
							ItemSearch itemSearch = new ItemSearch(SearchMode.Reference, originalSourceUrl);
							dialogResult = itemSearch.ShowDialog();
							if (dialogResult == DialogResult.OK && itemSearch.Title != null)
							{
								title = itemSearch.Title;
							}
						}
						Reference reference = new Reference();
						reference.Title = title;
						reference.ReferenceType = ReferenceType.URL;
						reference.URL = originalSourceUrl;
						Uri uri = new Uri(originalSourceUrl);
						// Year, access date and date are all set to now, and the authors are taken
						// from the URL's host name.
						reference.Year = DateTime.Now.Year.ToString();
						reference.AccessDate = DateTime.Now;
						reference.Date = DateTime.Now;
						if (uri != null)
						{
							reference.SetAuthors(uri.Host);
						}
						// The tag is generated before the reference is stored. The reference is
						// then added both to the project and to this view's grid.
						reference.Tag = this.projectController.ReferenceController.GenerateTag(reference);
						projectController.AddReference(reference);
						AddReference(reference);
					}
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Maps the editor's current hyperlink to a file name. The LormeZo file protocol is looked
		/// up by id and returns the project file's name, or null when no file has that id. File and
		/// attachment URLs lose their prefix and, only under a FileProjectController, are resolved
		/// against currentArticle; other controllers get the bare remainder back. Any other URL is
		/// returned unchanged. The caller must make sure a hyperlink URL exists, because it is
		/// dereferenced at once.
		/// </summary>
		private string GetHyperlinkAttachmentFilename()
		{
			string url = currentEditor.CurrentHyperlinkUrl;
			if (url.StartsWith(Constants.LormeZoFileProtocol))
			{
				string id = url.Substring(Constants.LormeZoFileProtocol.Length);
				Lormezo.Core.Serialization.File file = projectController.GetFileById(id);
				if (file != null)
				{
					return file.Filename;
				}
				else
				{
					return null;
				}
			}
			else if (url.StartsWith(Constants.FILE_PROTOCOL))
			{
				url = url.Substring(Constants.FILE_PROTOCOL.Length);
				if (projectController is FileProjectController)
				{
					url = ((FileProjectController)projectController).GetAttachmentFilename(currentArticle, url); ;
				};
			}
			else if (url.StartsWith(Constants.ATTACHMENT_PROTOCOL))
			{
				url = url.Substring(Constants.ATTACHMENT_PROTOCOL.Length);
				if (projectController is FileProjectController)
				{
					url = ((FileProjectController)projectController).GetAttachmentFilename(currentArticle, url); ;
				};
			}

			return url;
		}

		private void imageMenuButtonItem_Activate(object sender, EventArgs e)
		{
			currentEditor.ImageProperties();
		}
		#endregion

		#region Public Properties
		public bool CanPrint
		{
			get { return currentArticle != null; }
		}

		/// <summary>
		/// DirtyChanged fires only on an actual change, so setting the same value again raises
		/// nothing.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return isDirty;
			}
			set
			{
				if (isDirty != value)
				{
					isDirty = value;
					if (DirtyChanged != null)
					{
						DirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public bool IsCreating
		{
			get
			{
				return createArticle;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Because this is declared with new, it hides Control.Refresh: a call made through a
		/// Control-typed reference runs the base method. It reloads the current article by id only
		/// while not editing, so text being edited is not replaced.
		/// </summary>
		public new void Refresh()
		{
			if (!isEditing && currentArticle != null)
			{
				NavigateArticleId(currentArticle.Id);
			}
		}

		public string EditTitle
		{
			get { return titleTextBox.Text; }
		}

		private void spellAsTouTypeCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			currentEditor.CheckAsYouType = spellAsTouTypeCheckBox.Checked;
		}

		public void SpellCheckDialog()
		{
			currentEditor.SpellCheckDialog();
		}

		public void ScrollToTarget(string targetName)
		{
			currentEditor.ScrollToTarget(targetName);
		}

		public string SelectedText
		{
			get
			{
				return currentEditor.SelectedText;
			}
		}
		#endregion

		private void fitToPageWidthMenuButtonItem_Activate(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Uses the shell CommonOpenFileDialog where the platform supports it, else the WinForms
		/// OpenFileDialog, with the same image and all-files filters. Cancelling leaves fileName
		/// null, so nothing is inserted.
		/// </summary>
		public void InsertNewImage()
		{
			string fileName = null;

			if (CommonFileDialog.IsPlatformSupported)
			{
				CommonOpenFileDialog dialog = new CommonOpenFileDialog();
				dialog.Title = Lormezo.ContentControl.resources.TermBrowserStrings.imageInsertTitle;
				dialog.Filters.Add(new CommonFileDialogFilter(Lormezo.ContentControl.resources.TermBrowserStrings.AllImagesFilter, "*.bmp,*.jpg,*.jpeg,*.gif,*.tif,*.tiff,*.wmf,*.png"));
				dialog.Filters.Add(new CommonFileDialogFilter(Lormezo.ContentControl.resources.TermBrowserStrings.AllFilesFilter, "*.*"));

				if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
				{
					fileName = dialog.FileName;
				}
			}
			else
			{
				OpenFileDialog dialog = new OpenFileDialog();
				dialog.Title = Lormezo.ContentControl.resources.TermBrowserStrings.imageInsertTitle;
				dialog.Filter = string.Format("{0} (*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.wmf;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.wmf;*.png|{1} (*.*)|*.*", 
					Lormezo.ContentControl.resources.TermBrowserStrings.AllImagesFilter, 
					Lormezo.ContentControl.resources.TermBrowserStrings.AllFilesFilter);

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					fileName = dialog.FileName;
				}
			}

			if (!string.IsNullOrEmpty(fileName))
			{
				currentEditor.InsertImage(fileName);
			}
		}

		/// <summary>
		/// PropertiesChanged is raised after the delete, so listeners can refresh what depends on
		/// the table.
		/// </summary>
		private void deleteTableMenuButtonItem_Activate(object sender, EventArgs e)
		{
			currentEditor.DeleteTable();

			if (PropertiesChanged != null)
			{
				PropertiesChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The toggled visibility is saved to the settings, so it carries over to later views.
		/// </summary>
		private void tableGridMenuButtonItem_Activate(object sender, EventArgs e)
		{
			currentEditor.TableGridLinesVisible = !currentEditor.TableGridLinesVisible;
			Settings.Default.ShowTableGridLines = currentEditor.TableGridLinesVisible;
		}

		private void linkFileSaveAsMenuButtonItem_Activate(object sender, EventArgs e)
		{
			if (currentEditor.CurrentHyperlinkUrl != null)
			{
				string filename = GetHyperlinkAttachmentFilename();
				projectController.SaveArticleAttachmentAs(currentArticle.Id, filename, false);
			}
		}

		private void copyTitleMenuButtonItem_Activate(object sender, EventArgs e)
		{
			titleTextBox.Copy();
		}

		private void insertTagMenuButtonItem_Activate(object sender, EventArgs e)
		{
			// The tag text is read from the menu item's Tag and handed to the tags grid.
			string tag = insertTagToolStripMenuItem.Tag.ToString();
			editTagsGrid.AddTag(tag);
		}

		#region titleTextBox View Events
		/// <summary>
		/// The Leave handler is detached while this runs and reattached at the end, so it cannot
		/// run in the middle of the handler. Selection is cleared except while creating an article,
		/// and a change is reported only while editing.
		/// </summary>
		private void titleTextBox_TextChanged(object sender, EventArgs e)
		{
			titleTextBox.Leave -= titleTextBox_Leave;
			if (!createArticle)
			{
				titleTextBox.DeselectAll();
			}
			if (isEditing)
			{
				OnArticleChanged();
			}
			titleTextBox.Leave += titleTextBox_Leave;
		}

		private void cutTitleMenuButtonItem_Activate(object sender, EventArgs e)
		{
			titleTextBox.Cut();
		}

		private void pasteTitleMenuButtonItem_Activate(object sender, EventArgs e)
		{
			titleTextBox.Paste();
		}


		private void titleTextBox_Resize(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Swallowing the carriage return keeps a line break out of the title; KeyDown separately
		/// moves focus to the editor on Return.
		/// </summary>
		private void titleTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				e.Handled = true;
			}
		}
		#endregion

		#region View Events

		private void TermBrowser_Resize(object sender, EventArgs e)
		{
		}

		private void contentSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
		{
		}

		public void InitializeSplitter()
		{
		}

		private void propertiesDockableWindow_DockSituationChanged(object sender, EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Remembers the title on entry, so that Leave can tell whether it actually changed.
		/// </summary>
		private void titleTextBox_Enter(object sender, EventArgs e)
		{
			titleEnter = titleTextBox.Text;
		}

		/// <summary>
		/// Acts only while editing and when the text differs from the one seen on entry. An illegal
		/// title is replaced by the controller's legal form and written back to the box. The rename
		/// runs on a new thread, so the handler returns without waiting; currentArticle.Id is read
		/// when that thread runs.
		/// </summary>
		private void titleTextBox_Leave(object sender, EventArgs e)
		{
			if (isEditing && titleTextBox.Text != titleEnter)
			{
				string title = titleTextBox.Text;
				if (!projectController.IsLegalArticleTitle(title))
				{
					title = projectController.GetLegalArticleTitle(title);
					titleTextBox.Text = title;
				}
				currentArticle.Title = title;
				Thread thread = new Thread(() => { projectController.RenameArticle(currentArticle.Id, title); });
				thread.Start();
			}
		}

		private void titleTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Alt+Shift+D inserts the date and time; SuppressKeyPress stops the 'D' from also
			// being typed into the title.
			if (e.KeyData == (Keys.D | Keys.Alt | Keys.Shift))
			{
				InsertDateTime(false);
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
			else if (e.KeyData == Keys.Return)
			{
				currentEditor.Focus();
			}
		}
		#region expandableSplitter Events
		/// <summary>
		/// The split position is stored only when it differs from the saved one, and the saved
		/// expanded state is then re-applied to the splitter.
		/// </summary>
		private void expandableSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			if (Lormezo.Core.Settings.Default.AdditionalPanelHeight != expandableSplitter.SplitPosition)
			{
				Lormezo.Core.Settings.Default.AdditionalPanelHeight = expandableSplitter.SplitPosition;
				expandableSplitter.Expanded = Settings.Default.IsAdditionalPanelExpanded;
			}
		}

		private void expandableSplitter_ExpandedChanged(object sender, ExpandedChangeEventArgs e)
		{
			Settings.Default.IsAdditionalPanelExpanded = expandableSplitter.Expanded;
		}
		#endregion
		#region Outline Events
		/// <summary>
		/// Removing a parent needs both a selected row and permission to edit the outline.
		/// </summary>
		private void parentsDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			removeParentButtonItem.Enabled = parentsDataGridView.SelectedRows.Count > 0 && projectController.UserCanEditOutline;
		}
		private void parentsDataGridView_KeyUp(object sender, KeyEventArgs e)
		{
			// The Delete key reuses the remove button's handler, so both follow the same path.
			if (e.KeyData == Keys.Delete && parentsDataGridView.SelectedRows.Count > 0)
			{
				editDeleteParentButton_Click(sender, EventArgs.Empty);
			}
		}
		private void childrenDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			removeChildButtonItem.Enabled = childrenDataGridView.SelectedRows.Count > 0 && projectController.UserCanEditOutline;
		}

		private void childrenDataGridView_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete && childrenDataGridView.SelectedRows.Count > 0)
			{
				editDeleteChildButton_Click(sender, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The drop effect is set only for outline-editing users and for Node, TermEntry or
		/// ArticleEntry data; any other data leaves the effect untouched.
		/// </summary>
		private void parentsDataGridView_DragOver(object sender, DragEventArgs e)
		{
			if (projectController.UserCanEditOutline) 
			{
				if (e.Data.GetDataPresent(typeof(Node)) || e.Data.GetDataPresent(typeof(TermEntry)) || e.Data.GetDataPresent(typeof(ArticleEntry)))
				{
					e.Effect = e.AllowedEffect;
				}
			}
		}

		private void parentsDataGridView_DragDrop(object sender, DragEventArgs e)
		{
			DropOutlineDataGrid(e, false);
		}

		/// <summary>
		/// Works out the dropped article's id in a fixed order. First come serializable data
		/// holding an Article or TermEntry, then a TermEntry, then an ArticleEntry. Last is a tree
		/// Node whose Tag is an INode&lt;TermEntry&gt;, a TermEntry or an ArticleNode. An
		/// unrecognised payload leaves id null and nothing changes. isChild picks a child or a
		/// parent link, and the article is then marked changed.
		/// </summary>
		private void DropOutlineDataGrid(DragEventArgs e, bool isChild)
		{
			if (projectController.UserCanEditOutline) 
			{
				string id = null;
				if (e.Data.GetDataPresent(DataFormats.Serializable))
				{
					object serializable = e.Data.GetData(DataFormats.Serializable);
					if (serializable is Article)
					{
						Article article = serializable as Article;
						id = article.Id;
					}
					else if (serializable is TermEntry)
					{
						TermEntry termEntry = serializable as TermEntry;
						id = termEntry.Id;
					}
				}
				else if (e.Data.GetDataPresent(typeof(TermEntry)))
				{
					TermEntry termEntry = e.Data.GetData(typeof(TermEntry)) as TermEntry;
					id = termEntry.Id;
				}
				else if (e.Data.GetDataPresent(typeof(ArticleEntry)))
				{
					ArticleEntry articleEntry = e.Data.GetData(typeof(ArticleEntry)) as ArticleEntry;
					id = articleEntry.Id;
				}
				else if (e.Data.GetDataPresent(typeof(Node)))
				{
					Node node = e.Data.GetData(typeof(Node)) as Node;
					if (node.Tag is INode<TermEntry>)
					{
						INode<TermEntry> gNode = node.Tag as INode<TermEntry>;
						id = gNode.Data.Id;
					}
					else if (node.Tag is TermEntry)
					{
						id = ((TermEntry)node.Tag).Id;
					}
					else if (node.Tag is ArticleNode)
					{
						id = ((ArticleNode)node.Tag).Id;
					}
				}
				if (id != null)
				{
					if (isChild)
					{
						AddChildArticle(id);
					}
					else
					{
						AddParentArticle(id);
					}
					OnArticleChanged();
				}
			}
		}

		private void childrenDataGridView_DragDrop(object sender, DragEventArgs e)
		{
			DropOutlineDataGrid(e, true);
		}
		#endregion
		#region editFilesGrid Events
		/// <summary>
		/// These members pass straight through to editFilesGrid, which creates the File objects
		/// they return.
		/// </summary>
		public Lormezo.Core.Serialization.File AddOutlookAttachmentFile(IDataObject data)
		{
			return editFilesGrid.AddOutlookAttachmentFile(data);
		}

		public Lormezo.Core.Serialization.File AddThunderbirdMessage(IDataObject data)
		{
			return editFilesGrid.AddThunderbirdMessage(data);
		}

		public List<Lormezo.Core.Serialization.File> AddSelectedOutlookMessagesAsAttachment()
		{
			return editFilesGrid.AddSelectedOutlookMessages();
		}

		public Lormezo.Core.Serialization.File AddFile(string filename, AddFileMode mode, bool autoRefresh)
		{
			return editFilesGrid.AddNewFile(filename, mode, autoRefresh);
		}

		public void AddProjectFile(Lormezo.Core.Serialization.File file)
		{
			editFilesGrid.AddProjectFile(file);
		}

		/// <summary>
		/// Changes to files and tags go through OnArticleChanged, the same path the outline drops
		/// use.
		/// </summary>
		private void editFilesGrid_FilesChanged(object sender, EventArgs e)
		{
			OnArticleChanged();
		}
		#endregion
		#region editTagsGrid Events
		private void editTagsGrid_TagsChanged(object sender, EventArgs e)
		{
			OnArticleChanged();
		}
		#endregion
		#region referencesDataGridView Events
		private void referencesDataGridView_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Delete && referencesDataGridView.SelectedRows.Count > 0)
			{
				deleteSourceButton_Click(sender, EventArgs.Empty);
			}
		}

		private void referencesDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			removeReferenceButtonItem.Enabled = referencesDataGridView.SelectedRows.Count > 0;
		}
		
		/// <summary>
		/// A Reference drag shows a link effect and is added to the article on drop; other data is
		/// not accepted.
		/// </summary>
		private void referencesDataGridView_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(Reference)))
			{
				e.Effect = DragDropEffects.Link;
			}
		}

		private void referencesDataGridView_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(Reference)))
			{
				AddReference(e.Data.GetData(typeof(Reference)) as Reference);
			}
		}
		#endregion
		#region notesTextBox Events
		/// <summary>
		/// Notes and mark colour set IsDirty directly, and the setter raises DirtyChanged only on a
		/// real change.
		/// </summary>
		private void notesTextBox_TextChanged(object sender, EventArgs e)
		{
			IsDirty = true;
		}
		#endregion
		#region markColorComboBoxEx Events
		private void markColorComboBoxEx_SelectedIndexChanged(object sender, EventArgs e)
		{
			IsDirty = true;
		}
		#endregion

		/// <summary>
		/// Cut needs both an editable box and a selection, paste needs only an editable box, and
		/// copy needs only a selection.
		/// </summary>
		private void titleContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			cutTitleToolStripMenuItem.Enabled = !titleTextBox.ReadOnly && titleTextBox.SelectionLength > 0;
			pasteTitleToolStripMenuItem.Enabled = !titleTextBox.ReadOnly;
			copyTitleToolStripMenuItem.Enabled = titleTextBox.SelectionLength > 0;
		}

		private void tableToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			showGridToolStripMenuItem.Checked = currentEditor.TableGridLinesVisible;
		}

		/// <summary>
		/// Keeps the first dropdown item and rebuilds the rest each time it opens. It adds a
		/// separator, then one item per reference id that still resolves, labelled "tag - shortened
		/// reference text". Ids that do not resolve are skipped. Each click handler reads its
		/// Reference from the item's Tag, which is set before the item can be clicked.
		/// </summary>
		private void referenceLinkToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			if (currentArticle != null)
			{
				while (referenceLinkToolStripMenuItem.DropDownItems.Count > 1)
				{
					referenceLinkToolStripMenuItem.DropDownItems.RemoveAt(referenceLinkToolStripMenuItem.DropDownItems.Count - 1);
				}
				if (referenceIds != null && referenceIds.Count > 0)
				{
					referenceLinkToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
					foreach (string refId in referenceIds)
					{
						Reference reference = projectController.ReferenceController.GetReferenceById(refId);
						if (reference != null)
						{
							ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
							toolStripMenuItem.Text = string.Format("{0} - {1}", reference.Tag, Helper.ShortenString(projectController.ReferenceController.GetReferenceString(refId, false, true)));
							toolStripMenuItem.Click += (s, a) => 
								{
									Reference currentReference = ((ToolStripMenuItem)s).Tag as Reference;
									currentEditor.InsertReferenceLink(currentReference);
								};
							toolStripMenuItem.Tag = reference;
							referenceLinkToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// Raises OpenLink with the URL held in the item's Tag and the item's text as the link
		/// text.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if(OpenLink != null)
			{
				OpenLink(this, new HyperlinkEventArgs(menuItem.Tag.ToString(), menuItem.Text, false));
			}
		}

		/// <summary>
		/// Same as the open handler, but passes true as the last HyperlinkEventArgs argument.
		/// </summary>
		private void openInNewTabToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
			if(OpenLink != null)
			{
				OpenLink(this, new HyperlinkEventArgs(menuItem.Tag.ToString(), menuItem.Text, true));
			}
		}
	}
}

/*
 * Keeps the attachments, hyperlinks and parent and child relations of the browsed term in step
 * with the editor and the grids. A file can be copied into a per-article attachments folder or
 * recorded by its full path. Both kinds are stored as strings in the current article's Attachments
 * list, and the attachments grid is rebuilt from that list. An entry with no path root is a copy
 * and a rooted entry is a link; the grid rows, the attachment link menu and the generated link
 * HTML all follow this rule. Menu handlers build anchors to terms, references, attachments or
 * typed addresses and pass the HTML to InsertHtml. Parent and child terms come from a lookup
 * dialog or from a dropped term link, and each change sets a matching changed flag and calls
 * OnArticleChanged.
 */
namespace Lormezo
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Collections.Generic;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.ComponentModel;
	using System.Drawing;
	using System.Diagnostics;
	using System.Web;
	using System.Resources;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using Comzept.Genesis.NetRix;
	using Comzept.Genesis.NetRix.WebEditing.Elements;
	using Comzept.Genesis.NetRix.WebEditing.HighLighting;
	using Divelements.SandGrid;
	using Lormezo.Core;
	using Lormezo.Utilities;
	using Lormezo.resources;
	using TD.SandBar;
	using TD.SandDock;

	/// <summary>
	/// This control is used to display all informations about a browsed term.
	/// </summary>
	public partial class TermBrowser : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// When the prompt setting is on, the dialog decides: Yes copies, No links, and any other
		/// result returns null before anything is flagged. Without the prompt, the default-copy
		/// setting decides. Returns what AddFile or AddReferencedFile returns.
		/// </summary>
		private string AddFileOrReference(string filename, bool autoRefresh)
		{
			AddAttachmentDialog dialog = new AddAttachmentDialog();
			bool prompt = Settings.Default.PromptAddAttachment;
			bool copyByDefault = Settings.Default.AddAttachmentDefaultCopy;
			DialogResult dr;
			if (prompt)
			{
				dialog.Filename = Path.GetFileName(filename);
				dr = dialog.ShowDialog();
				if (dr == DialogResult.Yes)
				{
					copyByDefault = true;
				}
				else if (dr == DialogResult.No)
				{
					copyByDefault = false;
				}
				else
				{
					return null;
				}
			}
			// The flag and the OnArticleChanged call follow the add whatever it returns, including
			// null for a duplicate.
			_attachmentsChanged = true;
			string retval = null;
			if (copyByDefault)
			{
				retval = AddFile(filename, autoRefresh);
			}
			else
			{
				retval = AddReferencedFile(filename, autoRefresh);
			}
			this.OnArticleChanged();
			return retval;
		}

		/// <summary>
		/// Copies the file into the article's attachments folder and records only the escaped bare
		/// name. Because that entry has no path root, it later counts as a copy rather than a link.
		/// Returns the name, or null if the list already holds it. The folder may already have been
		/// created by then, but nothing has been copied yet.
		/// </summary>
		protected string AddFile(string filename, bool autoRefresh)
		{
			// Check if attachments subfolder exists.
			string fname = Path.GetFileName(filename);
			string foldername = Path.GetDirectoryName(filename);

			// The duplicate check and the destination both use the escaped name, so two sources
			// whose names escape alike count as the same attachment.
			fname = Helper.EscapeFilename(fname);
			
			string attachmentPath = GetCurrentAttachmentPath();
			
			// The attachments folder is created on first use, so an article without attachments
			// needs no folder.
			if (Directory.Exists(attachmentPath) == false)
			{
				// Create directory.
				Directory.CreateDirectory(attachmentPath);
			}
			
			string dest = Path.Combine(attachmentPath, fname);

			// Get attachment lists.
			ArrayList attachments = (ArrayList)currentArticle.Attachments;
			// A null list means the article has no attachments yet. The new list becomes the
			// article's list once the name is added.
			if (attachments == null)
			{
				attachments = new ArrayList();
			}

			// Is there already an attachment with this filename?
			if (attachments.Contains(fname))
			{
				MessageBox.Show("Eine Datei mit diesem Namen exisitiert bereits.", "Anhang einfügen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}

			// Copy file to attachment directory.
			File.Copy(filename, dest, true);

			attachments.Add(fname);

			// Store new attachment list.
			currentArticle.Attachments = attachments;
			
			// Copies are remembered here by bare name, while AddReferencedFile records links by
			// full path.
			_addedFiles.Add(fname);
			
			// Update.
			if (autoRefresh)
				this.RefreshAttachments();

			return fname;
		}

		/// <summary>
		/// Example: with BaseDirectory "C:\Data" and article Id "42", this gives
		/// "C:\Data\attachments\42".
		/// </summary>
		private string GetCurrentAttachmentPath()
		{
			return Path.Combine(domainController.BaseDirectory, "attachments\\" + currentArticle.Id);
		}

		/// <summary>
		/// Clears the grid and adds one AttachmentGridRow per stored entry.
		/// DomainController.GetAttachmentFilename resolves each entry to a full file name, and the
		/// link flag is derived from the stored string itself.
		/// </summary>
		protected void RefreshAttachments()
		{
			Cursor.Current = Cursors.WaitCursor;
			
			attachmentsSandGrid.Rows.Clear();
			if (currentArticle.Attachments == null || currentArticle.Attachments.Count == 0)
				return;
			
			string fullfilename;
			string root;
			bool isLink;

			AttachmentGridRow row;
			foreach (string stFname in currentArticle.Attachments)
			{
				root = Path.GetPathRoot(stFname);
				// A rooted entry such as "C:\docs\a.pdf" has root "C:\" and is a link. A bare name
				// such as "a.pdf" has an empty root and is a copy.
				isLink = root.Length>0;
				fullfilename = domainController.GetAttachmentFilename(currentArticle, stFname);

				row = new AttachmentGridRow(currentArticle, fullfilename, isLink);
				attachmentsSandGrid.Rows.Add(row);
			}
			// The delete button follows the grid's selection count after the rebuild.
			this.deleteAttachmentButtonItem.Enabled = attachmentsSandGrid.SelectedElementCount > 0;
		}

		/// <summary>
		/// Opens every selected row with its default shell handler. Rows whose file no longer
		/// exists are skipped without a message.
		/// </summary>
		private void openAttachmentButton_Click(object sender, System.EventArgs e)
		{
			if (this.attachmentsSandGrid.SelectedElementCount > 0)
			{
				foreach(AttachmentGridRow row in this.attachmentsSandGrid.SelectedElements)
				{
					if (File.Exists(row.Filename))
					{
						ShellServices.OpenFile(row.Filename);
					}
				}
			}
		}

		private void deleteAttachmentButton_Click(object sender, System.EventArgs e)
		{
			// Acts only when exactly one row is selected, and the grid is refreshed afterwards
			// whatever the answer was.
			if(this.attachmentsSandGrid.SelectedElementCount == 1)
			{
				AttachmentGridRow row = this.attachmentsSandGrid.SelectedElements[0] as AttachmentGridRow;
				string fullfilename = row.Filename;
				string message = string.Format(TermBrowserStrings.DeleteAttachmentCopy, Path.GetFileName(fullfilename));
				// Links and copies get different confirmation texts, since only a copy has a file
				// that will be moved aside.
				if(row.IsLink)
				{
					message = string.Format(TermBrowserStrings.DeleteAttachmentLink, Path.GetFileName(fullfilename));
				}
				
				DialogResult res = MessageBox.Show(message, TermBrowserStrings.DeleteAttachmentTitle, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			
				if (res == DialogResult.Yes)
				{
					_attachmentsChanged = true;
					
					ArrayList attachments = (ArrayList)currentArticle.Attachments;
					// Links are stored by full path and copies by bare name, so the key must
					// match. Example: a copy row "C:\Data\attachments\42\a.pdf" removes "a.pdf".
					attachments.Remove(row.IsLink ? row.Filename: Path.GetFileName(row.Filename));
					currentArticle.Attachments = attachments;

					// Handle deleted files.
					if(!row.IsLink && File.Exists(row.Filename))
					{
						// The copy is renamed rather than deleted, e.g. "a.pdf" becomes
						// "a.pdf.bak", and an older backup of that name is deleted first. Any
						// exception while doing this is swallowed, so the list entry stays removed
						// even if the file could not be moved.
						string dest = row.Filename + ".bak";

						try
						{
							// Is there already a backup file?
							if (File.Exists(dest))
								File.Delete(dest);

							// Move to backup.
							File.Move(row.Filename, dest);
							// Only files actually moved are recorded in _deletedFiles.
							this._deletedFiles.Add(row.Filename);
						}
						catch(Exception)
						{
						}
					}
					OnArticleChanged();
				}
				
				RefreshAttachments();
			}
		}

		private void attachmentListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] docs = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Only the first dropped file is added; any further files in the same drop are
				// ignored.
				string locFilename = docs[0];

				AddFileOrReference(locFilename, true);
			}
		}

		private void attachmentListView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Without file data the effect stays at its default, so the grid does not accept the
			// drop.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}

		private void googleMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// The selected text is URL-encoded and appended to a fixed web search query, and the
			// result is opened by the shell. A null selection encodes to null, so the query is
			// left empty.
			string url = "http://www.google.de/search?rls=de&sourceid=lormezo&ie=utf-8&oe=utf-8&lr=lang_de&q=";
			string queryArg = HttpUtility.UrlEncode(this.HtmlEditor.Selection.Text);
			Lormezo.Utilities.ShellServices.OpenFile(url+queryArg);
		}

		private void wikiMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// The event is raised only when someone subscribed and text is selected.
			if (searchWikipediaHandler != null && this.HtmlEditor.Selection.Text != null)
			{
				// The link text is the trimmed selection and the href is null, so subscribers of
				// SearchWikipedia receive only the word to look up.
				HyperlinkEventArgs linkArgs = new HyperlinkEventArgs(null, this.HtmlEditor.Selection.Text.Trim());
				searchWikipediaHandler(this, linkArgs);
			}
		}

		/// <summary>
		/// Lets the user pick several terms and adds each as a parent. Each AddParentTerm call
		/// already flags and notifies, and the final flag and OnArticleChanged run once more after
		/// the loop, even for an empty selection list.
		/// </summary>
		private void editAddParentButton_Click(object sender, System.EventArgs e)
		{
			LookupTerm dialog = new LookupTerm(domainController, currentArticle);
			dialog.Text = addParentButtonItem.ToolTipText;
			dialog.AllowMultipleSelection = true;
			DialogResult dr = dialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				List<TermEntry> selTermIds = dialog.SelectedTermArticles;
				if (selTermIds != null)
				{
					foreach(TermEntry entry in selTermIds)
					{
						AddParentTerm(entry.Id);
					}

					_parentsChanged = true;
					OnArticleChanged();
				}
			}
		}

		/// <summary>
		/// Adds a one-column row showing the term title, with the TermArticle as its Tag. The loop
		/// relies on every parent row carrying a TermArticle tag. A term whose Id already has a row
		/// is not added twice, and an unknown id adds nothing, but both still flag the change and
		/// raise OnArticleChanged.
		/// </summary>
		private void AddParentTerm(string termId)
		{
			TermArticle a = (TermArticle)domainController.GetTermArticleById(termId);
			if (a != null)
			{
				bool alreadyTheRow = false;
				foreach(GridRow row in this.parentsSandGrid.Rows)
				{
					if (((TermArticle)row.Tag).Id == termId)
					{
						alreadyTheRow = true;
						break;
					}
				}
				if (!alreadyTheRow)
				{
					GridRow gr = new GridRow(new string[]{a.Title});
					gr.Tag = a;
					this.parentsSandGrid.Rows.Add(gr);
				}
			}
			_parentsChanged = true;
			OnArticleChanged();
		}

		private void editOutlineContextMenuBarItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			
		}

		private void editOutlineAddMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
		}

		private void editOutlineOpenNewTabMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
		}

		private void editOutlineDeleteMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Same flow as adding parents, but the chosen terms go to the children grid through
		/// AddChildTerm.
		/// </summary>
		private void editAddChildButton_Click(object sender, System.EventArgs e)
		{
			LookupTerm dialog = new LookupTerm(domainController, currentArticle);
			dialog.Text = addChildButtonItem.ToolTipText;
			dialog.AllowMultipleSelection = true;
			DialogResult dr = dialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				List<TermEntry> selTermIds = dialog.SelectedTermArticles;
				if (selTermIds != null)
				{
					foreach (TermEntry entry in selTermIds)
					{
						AddChildTerm(entry.Id);
					}
					_childrenChanged = true;
					OnArticleChanged();

				}
			}
		}

		/// <summary>
		/// Mirrors AddParentTerm for the children grid: duplicates by Id are skipped, and the
		/// change is flagged even when nothing is added.
		/// </summary>
		private void AddChildTerm(string termId)
		{
			TermArticle a = (TermArticle)domainController.GetTermArticleById(termId);
			if (a != null)
			{
				bool alreadyTheRow = false;
				foreach (GridRow row in this.childrenSandGrid.Rows)
				{
					if (((TermArticle)row.Tag).Id == termId)
					{
						alreadyTheRow = true;
						break;
					}
				}
				if (!alreadyTheRow)
				{
					GridRow gr = new GridRow(new string[]{a.Title});
					gr.Tag = a;
					this.childrenSandGrid.Rows.Add(gr);
				}
			}
			_childrenChanged = true;
			OnArticleChanged();
		}

		private void editAttachmentsContextMenuBarItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			// One chained assignment enables or disables all five attachment commands together,
			// based on whether any row is selected.
			this.openAttachmentMenuButtonItem.Enabled = this.deleteAttachmentMenuButtonItem.Enabled =
				this.deleteAttachmentButtonItem.Enabled = this.openAttachmentWithMenuButtonItem.Enabled =
				this.attachmentPropertiesMenuButtonItem.Enabled = this.attachmentsSandGrid.SelectedElementCount > 0;
		}

		/// <summary>
		/// Uses the selection, or else the word under the pointer, as a term title. If
		/// DomainController.IsLegalTermTitle accepts it, an empty term is created and linked with
		/// the id AddEmptyTerm returns.
		/// </summary>
		private void insertTermMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			string text = null;
			if (this.HtmlEditor.Selection.Text != null)
			{
				text = this.HtmlEditor.Selection.Text;
			}
			else
			{
				text = this.GetTextUnderPointer();
			}
			if (text != null
				&&
				domainController.IsLegalTermTitle(text))
			{
				string tid = domainController.AddEmptyTerm(text, null, true);
				
				InsertTermLink(tid);
			}
		}

		/// <summary>
		/// Inserts a term link into the Editor.
		/// </summary>
		/// <param name="termId"></param>
		public void InsertTermLink(string termId)
		{
			try
			{
				// Turns the current editor selection into a hyperlink to Constants.TERM_PROTOCOL
				// followed by the id. Any exception from the editor is swallowed, so callers get
				// no failure report.
				HtmlEditor.Document.InsertHyperlink(Constants.TERM_PROTOCOL+termId);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Inserts a term link into the Editor.
		/// </summary>
		/// <param name="termId"></param>
		public void InsertTermLink(string termId, string linkText)
		{
			// linkText goes into the markup as given, without HTML encoding. Example: id "t1" and
			// text "Foo" give an anchor to Constants.TERM_PROTOCOL + "t1" showing Foo.
			string text = String.Format("<a href=\"{0}\">{1}</a>", Constants.TERM_PROTOCOL+termId, linkText);
			InsertHtml(text);
		}

		/// <summary>
		/// Inserts a term link into the Editor.
		/// </summary>
		/// <param name="termId"></param>
		public void InsertTermLink(string termId, string linkText, bool checkSelection)
		{
			// With checkSelection set, existing selected text or a word under the pointer is
			// wrapped by the overload that takes only the id, and linkText is ignored. Otherwise a
			// new anchor showing linkText is inserted.
			if (checkSelection)
			{
				string text = null;
				if (this.HtmlEditor.Selection.Text != null)
				{
					text = this.HtmlEditor.Selection.Text;
				}
				else
				{
					text = this.GetTextUnderPointer();
				}
				if (text != null)
				{
					InsertTermLink(termId);
				}	
				else
				{
					InsertTermLink(termId, linkText);
				}
			}
			else
			{
				InsertTermLink(termId, linkText);
			}
		}

		/// <summary>
		/// Inserts a text link into the Editor.
		/// </summary>
		/// <param name="linkHref"></param>
		public void InsertTextLink(string linkHref, string linkText)
		{
			// Both href and text are inserted into the HTML unencoded, so the caller must supply
			// valid markup.
			string text = String.Format("<a href=\"{0}\">{1}</a>", linkHref, linkText);
			InsertHtml(text);
		}		
		/// <summary>
		/// Rebuilds the source menu each time it opens. The first two items are fixed; everything
		/// after them is removed and then recreated from _referenceIds. Ids that ReferenceManager
		/// cannot resolve are skipped. Nothing changes while no article is loaded.
		/// </summary>
		private void sourceLinkMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			if (currentArticle != null)
			{
				// Remove previous items first.
				while (this.sourceLinkMenuButtonItem.Items.Count > 2)
				{
					this.sourceLinkMenuButtonItem.Items.RemoveAt(this.sourceLinkMenuButtonItem.Items.Count-1);
				}

				if (this._referenceIds != null && this._referenceIds.Count > 0)
				{
					bool first = true;

					Reference r;
					MenuButtonItem mbi;

					foreach(string id in this._referenceIds)
					{
						r = ReferenceManager.GetInstance().GetReferenceById(id);
						if (r != null)
						{
							mbi = new TD.SandBar.MenuButtonItem();
							// The item reads as the reference tag, a dash and the shortened
							// reference string. The Reference itself is kept in Tag for the click
							// handler.
							mbi.Text = String.Format("{0} - {1}", r.Tag, Helper.ShortenString(ReferenceManager.GetInstance().GetReferenceString(id, false, true)));
							mbi.Activate += new EventHandler(linkSourceMenuButtonItem_Activate);
							mbi.Tag = r;
							
							if (first)
							{
								first = false;
								// Only the first added item starts a group, which separates the
								// generated items from the two fixed ones.
								mbi.BeginGroup = true;
							}

							this.sourceLinkMenuButtonItem.Items.Add(mbi);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the internal list itself, not a copy; changes by a caller show up in the source
		/// menu.
		/// </summary>
		public List<string> CurrentReferenceIds
		{
			get
			{
				return _referenceIds;
			}
		}

		private void linkSourceMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// Items without a Reference tag are ignored.
			Reference tag = ((MenuButtonItem)sender).Tag as Reference;
			if (tag != null)
			{
				AddReferenceLink(tag.Id);
			}
		}
		
		private void newSourceLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			InsertNewReferenceLink();
		}
		
		/// <summary>
		/// Inserts a bracketed anchor pointing at the reference tag, e.g. tag "R1" gives [&lt;a
		/// href="#R1"&gt;R1&lt;/a&gt;]. An unknown id inserts nothing.
		/// </summary>
		public void AddReferenceLink(string referenceId)
		{
			Reference r = ReferenceManager.GetInstance().GetReferenceById(referenceId);
			if (r != null)
			{
				string text = String.Format("[<a href=\"#{0}\">{0}</a>]", r.Tag);
				InsertHtml(text);
			}
		}

		private void linkTermMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			string id = null;
			// The selection is tried first, but only if it names a known term. The check uses the
			// raw selection while the lookup uses the trimmed one. Otherwise the trimmed word
			// under the pointer is looked up.
			if (HtmlEditor.Selection.Text != null && domainController.GetTermIdForName(HtmlEditor.Selection.Text) !=null)
			{
				id = domainController.GetTermIdForName(HtmlEditor.Selection.Text.Trim());
			}
			else
			{
				string term = this.GetTextUnderPointer();
				if (term != null)
				{
					id = domainController.GetTermIdForName(term.Trim());
				}
			}
			if (id != null)
			{
				InsertTermLink(id);
			}
			// The selection is cleared and the editor refocused whether or not a link was
			// inserted.
			this.HtmlEditor.Selection.ClearSelection();
			this.HtmlEditor.Focus();
		}
		
		/// <summary>
		/// Keeps the first fixed item and rebuilds one item per attachment. Links show only their
		/// file name, while copies already are bare names. Tag keeps the stored string unchanged,
		/// so GetAttachmentLinkHtml can still tell a link from a copy.
		/// </summary>
		private void attachmentLinkMenuButtonItem_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e)
		{
			// Remove previous items first.
			while (this.attachmentLinkMenuButtonItem.Items.Count > 1)
			{
				this.attachmentLinkMenuButtonItem.Items.RemoveAt(this.attachmentLinkMenuButtonItem.Items.Count-1);
			}
			
			ArrayList attachments = (ArrayList)currentArticle.Attachments;
			if (attachments != null && attachments.Count > 0)
			{
				bool first = true;

				string root;
				string name;	
				MenuButtonItem mbi;
				string iconFilename;

				foreach(string attachment in attachments)
				{
					name = attachment;
					root = Path.GetPathRoot(attachment);
					if (root.Length > 0)
					{
						name = Path.GetFileName(attachment);
					}
					mbi = new TD.SandBar.MenuButtonItem();
					mbi.Text = name;
					mbi.Tag = attachment;
					mbi.Activate += new EventHandler(attachmentSourceMenuButtonItem_Activate);
					// The icon is looked up in the images folder under the base directory as "~",
					// then what HTMLRenderer.GetExtension returns, then ".gif". If the file is
					// missing or fails to load, the item simply has no image.
					iconFilename = Path.Combine(this.domainController.BaseDirectory + "\\images", "~" + HTMLRenderer.GetExtension(attachment) + ".gif");
					if(File.Exists(iconFilename))
					{
						try
						{
							mbi.Image = Image.FromFile(iconFilename);
						}
						catch(Exception)
						{
							//ignore
						}
					}
					if (first)
					{
						first = false;
						mbi.BeginGroup = true;
					}
					this.attachmentLinkMenuButtonItem.Items.Add(mbi);
				}
			}
		}

		private void attachmentSourceMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// Tag holds the stored attachment string, a bare name or a full path.
			string attachment = ((MenuButtonItem)sender).Tag.ToString();
			AddAttachmentLink(attachment);
		}
		
		private void newAttachmentLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			InsertNewAttachmentLink();
		}

		public void AddAttachmentLink(string attachment)
		{
			InsertHtml(GetAttachmentLinkHtml(attachment));
		}
		
		private string GetAttachmentLinkHtml(string attachment)
		{
			string root = Path.GetPathRoot(attachment);
			string linkHref = "";
			string linkTitle = attachment;
			if(root.Length == 0)
			{
				linkHref = DomainController.GetRelativeAttachmentFilename(currentArticle.Id, domainController.BaseDirectory, attachment);
			}
			else
			{
				linkHref = String.Format("file:///{0}", attachment);
				linkTitle = Path.GetFileName(attachment);
			}
			string ext = HTMLRenderer.GetExtension(attachment);
			
			
			// The icon file is generated under the base directory, matching the relative
			// images/~ext.gif path used by the img tag.
			HTMLRenderer.GenerateIconFile(domainController.BaseDirectory, attachment);
			string img = String.Format("<img src=\"images/~{0}.gif\" border=0>", ext);
			
			string text = String.Format("({2}&nbsp;<a href=\"{0}\" target=\"_blank\">{1}</a>)", linkHref, linkTitle, img);
			return text;
		}
		
		private void spellingItem_Activate(object sender, System.EventArgs e)
		{
			// The menu item's text is the suggested replacement word.
			MenuButtonItem mbi = (MenuButtonItem)sender;
			
			// Move pointer over mispelled word.
			this.HtmlEditor.SpellChecker.WordUnderPointer();
			// Pending messages are processed so the editor settles on the misspelled word before
			// it is replaced.
			Application.DoEvents();

			this.HtmlEditor.SpellChecker.ReplaceWordUnderPointer(mbi.Text);
		}

		private void editDeleteParentButton_Click(object sender, System.EventArgs e)
		{
			RemoveSelectedParents();
		}

		private void editDeleteChildButton_Click(object sender, System.EventArgs e)
		{
			RemoveSelectedChildren();
		}

		private void imageLeftButtonItem_Activate(object sender, System.EventArgs e)
		{
			// The three alignment buttons act as a radio group: each sets the image alignment,
			// checks itself and unchecks the other two. Nothing happens unless an image is
			// selected.
			if (HtmlEditor.Selection.Element is ImageElement)
			{
				((ImageElement)HtmlEditor.Selection.Element).align = System.Web.UI.WebControls.ImageAlign.Left;
				this.imageLeftButtonItem.Checked = true;
				this.imageRightButtonItem.Checked = false;
				this.imageInlineButtonItem.Checked = false;
			}
		}

		private void imageRightButtonItem_Activate(object sender, System.EventArgs e)
		{
			if (HtmlEditor.Selection.Element is ImageElement)
			{
				((ImageElement)HtmlEditor.Selection.Element).align = System.Web.UI.WebControls.ImageAlign.Right;
				this.imageRightButtonItem.Checked = true;
				this.imageInlineButtonItem.Checked = false;
				this.imageLeftButtonItem.Checked = false;
			}
		}

		private void imageInlineButtonItem_Activate(object sender, System.EventArgs e)
		{
			// Inline maps to Bottom alignment, so the image stays in the text flow.
			if (HtmlEditor.Selection.Element is ImageElement)
			{
				((ImageElement)HtmlEditor.Selection.Element).align = System.Web.UI.WebControls.ImageAlign.Bottom;
				this.imageInlineButtonItem.Checked = true;
				this.imageLeftButtonItem.Checked = false;
				this.imageRightButtonItem.Checked = false;
			}
		}

		private void marginFlatComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (HtmlEditor.Selection.Element is ImageElement)
			{
				// Index 1 shows the custom margin panel. Index 0 removes the margin style and
				// resets all four values to zero. Any other index only hides the panel and leaves
				// the style as it is.
				this.marginPanel.Visible = this.marginFlatComboBox.SelectedIndex == 1;

				if (this.marginFlatComboBox.SelectedIndex == 0)
				{
					((ImageElement)HtmlEditor.Selection.Element).SetStyleAttribute("margin", "");
					this.topMarginNumericUpDown.Value = this.rightMarginNumericUpDown.Value 
						= this.bottomMarginNumericUpDown.Value = this.leftMarginNumericUpDown.Value 
						= 0;
				}
			}
		}

		private void marginNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			if (HtmlEditor.Selection.Element is ImageElement)
			{
				// The values are written in CSS order top, right, bottom, left, e.g. 5, 0, 5, 10
				// gives "5px 0px 5px 10px".
				string margin = string.Format("{0}px {1}px {2}px {3}px", 
					this.topMarginNumericUpDown.Value, this.rightMarginNumericUpDown.Value, 
					this.bottomMarginNumericUpDown.Value, this.leftMarginNumericUpDown.Value);
				((ImageElement)HtmlEditor.Selection.Element).SetStyleAttribute("margin", margin);
			}
		}

		private void referencesSandGrid_SelectionChanged(object sender, Divelements.SandGrid.SelectionChangedEventArgs e)
		{
			this.removeSourceButtonItem.Enabled = this.referencesSandGrid.SelectedElementCount > 0;
		}

		public DomainController DomainController
		{
			get
			{
				return this.domainController;
			}
		}

		private void parentsSandGrid_SelectionChanged(object sender, Divelements.SandGrid.SelectionChangedEventArgs e)
		{
			this.removeParentButtonItem.Enabled = parentsSandGrid.SelectedElementCount > 0;
		}

		private void childrenSandGrid_SelectionChanged(object sender, Divelements.SandGrid.SelectionChangedEventArgs e)
		{
			this.removeChildButtonItem.Enabled = childrenSandGrid.SelectedElementCount > 0;
		}

		private void parentsSandGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts dragged HTML that contains a term link and adds the linked term as a parent.
			// HTML without such a link is ignored.
			if (e.Data.GetDataPresent(DataFormats.Html))
			{
				string html = e.Data.GetData(DataFormats.Html).ToString();
				string termId = GetTermIdFromTermLink(html);
				if (termId != null)
				{
					this.AddParentTerm(termId);
				}
			}
		}
		
		private string GetTermIdFromTermLink(string html)
		{
			Regex r = new Regex(@"</?(?i:a href=\s*""term://(?<termid>(.|\n)*?)"")(.|\n)*?>(.|\n)*?</a>",RegexOptions.IgnoreCase | RegexOptions.Compiled);
			Match m = r.Match(html);

			if (m.Success)
			{
				return m.Result("${termid}");
			}
			return null;
		}
		
		private void parentsSandGrid_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Copy is offered only when the source allows copying and the HTML really holds a term
			// link, so other drags are refused.
			if (e.Data.GetDataPresent(DataFormats.Html) 
				&& (e.AllowedEffect & DragDropEffects.Copy) != 0)
			{
				string html = e.Data.GetData(DataFormats.Html).ToString();
				if (GetTermIdFromTermLink(html) != null)
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
		}

		private void childrenSandGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Mirrors the parent drop: a dropped term link adds the term as a child.
			if (e.Data.GetDataPresent(DataFormats.Html))
			{
				string html = e.Data.GetData(DataFormats.Html).ToString();
				string termId = GetTermIdFromTermLink(html);
				if (termId != null)
				{
					this.AddChildTerm(termId);
				}
			}
		}

		private void attachmentsSandGrid_SelectionChanged(object sender, Divelements.SandGrid.SelectionChangedEventArgs e)
		{
			this.deleteAttachmentButtonItem.Enabled = this.attachmentsSandGrid.SelectedElementCount > 0;
		}

		/// <summary>
		/// Records an existing file by its full path without copying it, so the entry is rooted and
		/// treated as a link. Duplicates are detected by exact path string and reported in a
		/// message. A missing file returns null without a message. The changed flag is left to the
		/// caller.
		/// </summary>
		protected string AddReferencedFile(string filename, bool autoRefresh)
		{
			if (File.Exists(filename))
			{
				ArrayList attachments = (ArrayList)currentArticle.Attachments;
				if (attachments == null)
				{
					attachments = new ArrayList();
				}
				if (attachments.Contains(filename))
				{
					MessageBox.Show(TermBrowserStrings.AttachmentExists, TermBrowserStrings.AddAttachmentTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return null;
				}
				attachments.Add(filename);
				currentArticle.Attachments = attachments;
				
				this._addedFiles.Add(filename);

				if (autoRefresh)
				{
					this.RefreshAttachments();
				}
				return filename;
			}
			else
			{
				return null;
			}
		}

		private void removeLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// RemoveHyperlink is called only when the editor reports that it can be done.
			if (this.HtmlEditor.Document.CanRemoveHyperlink)
			{
				this.HtmlEditor.Document.RemoveHyperlink();
			}
		}

		private AnchorElement GetActiveAnchorElement()
		{
			// An anchor stored in _mouseAnchor takes precedence over the editor's active element.
			if(this._mouseAnchor != null)
			{
				return _mouseAnchor;
			}
			
			IElement elem = HtmlEditor.Document.ActiveElement;
			if (elem != null)
			{
				// Walks up from the active element until it reaches an element with tag name "A"
				// or the top of the DOM. If the element reached is not an AnchorElement, null is
				// returned.
				while(elem.ElementDom.Parent != null && elem.TagName != "A")
				{
					elem = elem.ElementDom.Parent;
				}
				if (elem is AnchorElement)
				{
					AnchorElement anchor = elem as AnchorElement;
					return anchor;
				}
			}
			return null;
		}

		private void Link_Activate(object sender, System.EventArgs e)
		{
			AnchorElement anchor = GetActiveAnchorElement();
			if (anchor != null)
			{
				// The anchor's href is handed to the shell as is, so term and file links open
				// through their registered handlers.
				Lormezo.Utilities.ShellServices.OpenFile(anchor.href);
			}
		}

		private void editLinkMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			InsertLinkPrompt();
		}

		/// <summary>
		/// Bring up the hyperlink insert dialog.
		/// </summary>
		public void InsertLinkPrompt()
		{
			// Prefills the dialog. An active anchor supplies its href and text and switches to
			// edit mode. Otherwise the selection text is used, or else the word under the pointer,
			// which is first expanded and selected.
			string hrefText = null;
			string hrefLink = null;
			bool hrefSel = false;

			// Check if active element is a hyperlink.
			AnchorElement anchor = GetActiveAnchorElement();
			if (anchor != null)
			{
				hrefLink = anchor.href;
				hrefText = anchor.InnerText;
				hrefSel = true;
			}
			else if (this.HtmlEditor.Selection.Text != null)
			{
				hrefText = this.HtmlEditor.Selection.Text;
			}
			else if(this.GetTextUnderPointer() != null)
			{
				//expand selection to whole word
				this.HtmlEditor.TextSelector.MovePointersToCaret();
				this.HtmlEditor.TextSelector.MoveRangeToPointers();
				this.HtmlEditor.TextSelector.ExpandRange(MoveUnit.Word);
				this.HtmlEditor.TextSelector.SelectRange();
				hrefText = this.HtmlEditor.TextSelector.GetTextInRange();
			}

			InsertHyperlink dialog = new InsertHyperlink(hrefText, hrefLink);
			DialogResult dr = dialog.ShowDialog();

			// Apply result when user served settings.
			if (dr == DialogResult.Yes)
			{
				// New hyperlink.
				if (!hrefSel)
				{					
					// The dialog values are inserted into the markup unencoded.
					string href = String.Format("<a href=\"{0}\">{1}</a>", dialog.HrefLink, dialog.HrefText);
					InsertHtml(href);
				}
				else
				{
					anchor.href = dialog.HrefLink;
					anchor.InnerText = dialog.HrefText;
				}
			}
			else if (dr == DialogResult.Abort)
			{
				this.HtmlEditor.Document.RemoveHyperlink();
			}
		}

		private void openAttachmentWithMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			if (this.attachmentsSandGrid.SelectedElementCount > 0)
			{
				foreach(AttachmentGridRow row in this.attachmentsSandGrid.SelectedElements)
				{
					if (File.Exists(row.Filename))
					{
						// Like opening, but lets the user choose the program; missing files are
						// skipped.
						ShellServices.OpenFileAs(row.Filename);
					}
				}
			}
		}

		private void attachmentPropertiesMenuButtonItem_Activate(object sender, System.EventArgs e)
		{
			// File properties are shown only for a single selected row whose file exists.
			if(this.attachmentsSandGrid.SelectedElementCount == 1)
			{
				AttachmentGridRow row = this.attachmentsSandGrid.SelectedElements[0] as AttachmentGridRow;

				if (File.Exists(row.Filename))
				{
					ShellServices.ShowFileProperties(row.Filename);
				}
			}
		}
	}
}

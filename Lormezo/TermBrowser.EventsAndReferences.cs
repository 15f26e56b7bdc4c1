/*
 * Event handlers and nested types for the TermBrowser user control: editor shortcuts, spell-check
 * dialog callbacks and search highlighting all go through the NetRix HtmlEditor, and the
 * references and attachments shown in SandGrid grids are edited, renamed and dragged from here.
 * The spell-check handlers share the isInCheck flag, and the cancel and finished handlers detach
 * the WordChecker and WordCheckerFinished handlers. Renaming an attachment moves the file on disk
 * first, then updates the article's attachment list and raises the change notification. Drag
 * handlers turn the single selected attachment or reference into HTML that is put on the drag
 * data.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using Comzept.Genesis.NetRix;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.HighLighting;
using Comzept.Genesis.NetRix.WebEditing.Behaviors;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;

using Divelements.SandGrid;
using Divelements.SandGrid.Specialized;
using Divelements.SandGrid.Rendering;

using Lormezo.Core;
using Lormezo.Utilities;
using lormeZo.Infrastructure;

namespace Lormezo {
	public partial class TermBrowser : System.Windows.Forms.UserControl {

		private static int MAX_HISTORY_ENTRIES = 5;
		private static Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner.TableDesignerProperties tableDesignerProperties = null;
		private static string SPELLCHECK_TAG = "spellcheck";

		public delegate void DomainEventHandler(object sender, DomainEventArgs e);
		public delegate void NavigationEventHandler(object sender, NavigationEventArgs e);
		public delegate void HyperlinkEventHandler(object sender, HyperlinkEventArgs e);
		public delegate void TermHierarchyEventHandler(Object sender, TermHierarchyEventArgs e);
		private delegate void WikipediaSearchDelegate(string title, string url, int errorCode);

		/// <summary>
		/// Carries a term, flags saying whether its parents or its children changed, and the parent
		/// and child lists as they stood before the change.
		/// </summary>
		public class TermHierarchyEventArgs : EventArgs {
			public TermArticle Term;
			public bool ParentsChanged;
			public bool ChildrenChanged;
			public ArrayList ParentsBefore;
			public ArrayList ChildrenBefore;

			public TermHierarchyEventArgs(TermArticle term,
				bool parentsChanged, bool childrenChanged,
				ArrayList parentsBefore, ArrayList childrenBefore) {
				Term = term;
				ParentsBefore = parentsBefore;
				ParentsChanged = parentsChanged;
				ChildrenBefore = childrenBefore;
				ChildrenChanged = childrenChanged;
			}
		}

		public class NavigationEventArgs : System.EventArgs {
			public object Tag;
			public BrowserProtocol Protocol;
			public string Title;

			public NavigationEventArgs(BrowserProtocol protocol, string title, object tag) {
				Tag = tag;
				Protocol = protocol;
				Title = title;
			}
		}

		/// <summary>
		/// Article is fixed by the constructor, while Tag and the two change flags are public
		/// fields that stay null and false until whoever raises the event sets them.
		/// </summary>
		public class ArticleEditEventArgs : System.EventArgs {
			public readonly Article Article;

			public object Tag;
			public bool AttachmentsChanged;
			public bool ImagesChanged;

			public ArticleEditEventArgs(Article article) {
				Article = article;
			}
		}

		public class HyperlinkEventArgs : System.EventArgs {
			public readonly string Href;
			public readonly string Text;
			public readonly bool NewWindow;

			public HyperlinkEventArgs(string href, string text) {
				Href = href;
				Text = text;
				NewWindow = false;
			}

			/// <summary>
			/// The chained constructor runs first and sets NewWindow to false, then this body
			/// overwrites it with the given value.
			/// </summary>
			public HyperlinkEventArgs(string href, string text, bool newWindow) : this(href, text) {
				NewWindow = newWindow;
			}
		}

		/// <summary>
		/// Puts the chosen replacement over the editor's current selection, then clears isInCheck
		/// as the ignore and cancel handlers also do.
		/// </summary>
		private void spellCheck_OnReplaceWord(object sender, SpellCheckEventArgs e) {
			this.HtmlEditor.ReplaceSelection(e.Replace);
			isInCheck = false;
		}

		private void spellCheck_OnIgnoreWord(object sender, EventArgs e) {
			isInCheck = false;
		}

		/// <summary>
		/// Detaching with freshly created delegates works because delegate equality compares target
		/// and method, so both checker handlers are removed from the editor's spell checker.
		/// </summary>
		private void spellCheck_OnCancelSpellCheck(object sender, EventArgs e) {
			isInCheck = false;
			this.HtmlEditor.SpellChecker.WordChecker -= new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerHandler(this.SpellChecker_InteractiveWordChecker);
			this.HtmlEditor.SpellChecker.WordCheckerFinished -= new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerFinishedHandler(SpellChecker_WordCheckerFinished);
		}

		/// <summary>
		/// Unhooks the same two handlers as the cancel path and hides the spellCheck dialog;
		/// isInCheck is not touched here.
		/// </summary>
		private void SpellChecker_WordCheckerFinished(object sender, Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerEventArgs e) {
			this.HtmlEditor.SpellChecker.WordChecker -= new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerHandler(this.SpellChecker_InteractiveWordChecker);
			this.HtmlEditor.SpellChecker.WordCheckerFinished -= new Comzept.Genesis.NetRix.WebEditing.Spellchecker.WordCheckerFinishedHandler(SpellChecker_WordCheckerFinished);
			spellCheck.Hide();
		}

		private void HtmlEditor_BeforeShortcut(object sender, Comzept.Genesis.NetRix.Events.BeforeShortcutEventArgs e) {
			// Only the key's name is compared, with no modifier check; the editor's own paste is
			// cancelled and the control's Paste runs instead.
			if (e.Key.ToString() == "V") {
				e.Cancel = true;
				Paste();
			}
			else if (
				e.Key == System.Windows.Forms.Keys.F && 
				System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) {
				//
				// ctrl + f
				//
				if (findHandler != null) {
					// The null check skips the call when no one subscribed; handlers get an empty
					// EventArgs.
					findHandler(this, new System.EventArgs());
				}
			}
			else if (
				e.Key == System.Windows.Forms.Keys.H && 
				System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control) {
				//
				// ctrl + h
				//
				if (findAndReplaceHandler != null) {
					findAndReplaceHandler(this, new System.EventArgs());
				}
			}
			else if (e.Key == System.Windows.Forms.Keys.S) {
				// S saves with no modifier check and without setting e.Cancel.
				this.SaveChanges();
			}
		}

		/// <summary>
		/// Only an OK result adds anything, using the Id of the Reference held by the dialog.
		/// </summary>
		private void addNewReferenceButtonItem_Activate(object sender, System.EventArgs e) {
			EditReference Dialog = new EditReference();
			DialogResult result = Dialog.ShowDialog();
			if (result == DialogResult.OK) {
				// add the new reference
				AddReference(Dialog.Reference.Id);
			}
		}

		/// <summary>
		/// These styles are static, so every TermBrowser instance shares them; searchHighlightStyle
		/// is created on first use in SearchHighlightBackground.
		/// </summary>
		private static HighLightStyle spellingHighlightStyle = null;
		private static HighLightStyle termHighlightStyle = null;
		private static HighLightStyle searchHighlightStyle = null;

		private static System.Collections.Hashtable associatedIcons = new System.Collections.Hashtable();

		public void TableCellProperties() {
			// Opens a modal dialog built on the editor's table formatter.
			TableCellProperties Dialog = new TableCellProperties(this.HtmlEditor.TableFormatter);
			DialogResult result = Dialog.ShowDialog();
		}

		private void cellPropsMenuButtonItem_Activate(object sender, System.EventArgs e) {
			TableCellProperties();
		}

		public void HighlightSearchResults(string query) {
		}
		
		/// <summary>
		/// String.Contains is an ordinal, case-sensitive match, so with searchQuery "term" the word
		/// "terms" returns true and "Term" returns false; a null searchQuery makes Contains throw.
		/// </summary>
		private bool Search_WordChecker(object sender, Comzept.Genesis.NetRix.WebEditing.Spellchecker.SpellingEventArgs e) {
			if (e.Word.Contains(this.searchQuery)) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// When called off the UI thread, queues itself with BeginInvoke and returns at once; the
		/// queued call finds InvokeRequired false and does the work. Any exception is swallowed, so
		/// a failed highlight leaves the document as it was.
		/// </summary>
		private void SearchHighlightBackground() {
			try {
				if (this.InvokeRequired == true) {
					EmptyDelegate d = new EmptyDelegate(SearchHighlightBackground);
					this.BeginInvoke(d);
					return;
				}

				if (searchHighlightStyle == null) {
					searchHighlightStyle = new HighLightStyle(new HighlightColor(ColorType.Empty), new HighlightColor(Color.Yellow, ColorType.Inherit));
				}

				this.HtmlEditor.SpellChecker.DoWordCheckingHighlights(searchHighlightStyle, false);
			}
			catch (System.Exception ex) {}
		}

		/// <summary>
		/// Parameterless delegate used to marshal SearchHighlightBackground onto the UI thread.
		/// </summary>
		private delegate void EmptyDelegate();

		private void editReferenceMenuButtonItem_Activate(object sender, System.EventArgs e) {
			// Same single-selection rule that the context menu's BeforePopup handler uses to
			// enable Edit and Remove.
			if (this.referencesSandGrid.SelectedElementCount == 1) {
				ReferenceGridRow row = this.referencesSandGrid.SelectedElements[0] as ReferenceGridRow;

				EditReference Dialog = new EditReference(row.Reference);
				DialogResult result = Dialog.ShowDialog();

				if (result == DialogResult.OK) {
					//
					// the associated editreferences object has already modified
					// the actual object, so we just need to redraw the row
					//
					this.referencesSandGrid.Refresh();
				}
			}
		}

		private void referencesContextMenuBarItem1_BeforePopup(object sender, TD.SandBar.MenuPopupEventArgs e) {
			// Recomputed each time the menu opens: both items are enabled only when exactly one
			// reference row is selected.
			this.editReferenceMenuButtonItem.Enabled = this.removeReferenceMenuButtonItem.Enabled = this.referencesSandGrid.SelectedElementCount == 1;
		}

		private void termLinkMenuButtonItem_Activate(object sender, System.EventArgs e) {
			InsertTermLinkDialog();
			// Gives focus back to the control once the insert dialog has closed.
			this.Focus();
		}

		private void hyperlinkMenuButtonItem_Activate(object sender, System.EventArgs e) {
			InsertLinkPrompt();
			this.Focus();
		}

		private void borderCheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// Only an image selection is acted on; toggling the box with anything else selected
			// changes nothing.
			if (this.HtmlEditor.Selection.Element is ImageElement) {
				Comzept.Genesis.NetRix.WebEditing.Elements.ImageElement img = (Comzept.Genesis.NetRix.WebEditing.Elements.ImageElement) this.HtmlEditor.Selection.Element;

				if (this.borderCheckBox.Checked) {
					Comzept.Genesis.NetRix.WebEditing.Elements.IElement div = this.HtmlEditor.CreateElement("div");
					div.SetAttribute("class", "border");

					// the border div takes the image's place in its parent and the image
					// moves into it
					IElement imgParent = img.GetParent();
					imgParent.ElementDom.ReplaceChild(div, img);
					div.ElementDom.AppendChild(img);
				}
				else {
					// remove the border div around the image, keeping the image in its place
					IElement border = img.GetParent();
					// The parent is unwrapped only when its class is exactly "border", so an image
					// inside any other element is left alone.
					if (border.GetAttribute("class") == "border")
						border.ElementDom.RemoveElement(true);
				}
			}
		}

		private void HtmlEditor_ContentChanged(object sender, System.EventArgs e) {
			// Raises the change notification only on the first dirty edit while _isChanged is
			// still false, after putting focus back on the editor.
			if (!_isChanged && HtmlEditor.IsDirty) {
				this.HtmlEditor.Focus();
				OnArticleChanged();
			}
		}

		private void existingSourceLinkMenuButtonItem_Activate(object sender, System.EventArgs e) {
			InsertExistingReferenceLink();
		}

		public void InsertExistingReferenceLink() {
			ManageReferences Dialog = new ManageReferences();
			// Set up for picking exactly one reference.
			Dialog.EnableSelection = true;
			Dialog.MultipleSelection = false;
			DialogResult result = Dialog.ShowDialog();
			if (result == DialogResult.OK) {
				// check for references selected
				List<Reference> references = Dialog.SelectedReferences;
				// A null or empty selection does nothing; otherwise only the first reference is
				// used, added to the article and then linked at the caret.
				if (references != null  &&  references.Count > 0) {
					Reference reference = references[0];
					AddReference(reference.Id);
					AddReferenceLink(reference.Id);
				}
			}
		}

		private void attachmentsSandGrid_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			if (this.attachmentsSandGrid.SelectedElementCount == 1) {
				AttachmentGridRow row = this.attachmentsSandGrid.SelectedElements[0] as AttachmentGridRow;
			
				// The drag data is the HTML link that GetAttachmentLinkHtml builds from the file
				// name, offered as a copy.
				System.Windows.Forms.DataObject d = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Html, GetAttachmentLinkHtml(row.Filename));
				this.attachmentsSandGrid.DoDragDrop(d, System.Windows.Forms.DragDropEffects.Copy);			
			}
		}

		private void referencesSandGrid_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e) {
			if (this.referencesSandGrid.SelectedElementCount == 1) {
				ReferenceGridRow row = this.referencesSandGrid.SelectedElements[0] as ReferenceGridRow;
			
				// A Tag of "Smith99" gives [<a href="#Smith99">Smith99</a>]; a null Tag formats as
				// empty, giving [<a href="#"></a>].
				string citation = string.Format("[<a href=\"#{0}\">{0}</a>]", row.Reference.Tag);
				System.Windows.Forms.DataObject d = new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.Html, citation);
				this.referencesSandGrid.DoDragDrop(d, System.Windows.Forms.DragDropEffects.Copy);			
			}
		}

		private void attachmentsSandGrid_AfterEdit(object sender, Divelements.SandGrid.GridAfterEditEventArgs e) {
			// An empty or null new name is ignored: nothing is renamed and the edit is not
			// cancelled.
			if (e.Value != null  &&  e.Value.ToString().Length > 0) {
				// make the actual file changes
				AttachmentGridRow row = this.attachmentsSandGrid.SelectedElements[0] as AttachmentGridRow;
				
				try {
					string folder = Path.GetDirectoryName(row.Filename);
					// The file stays in its folder: renaming "docs/a.txt" to "b.txt" gives
					// "docs/b.txt".
					string newPath = Path.Combine(folder, e.Value.ToString());
					
					// The move runs before the list changes, so if it throws, the attachment list
					// is left untouched.
					File.Move(row.Filename, newPath);
				
					// Link rows are stored by full path and other attachments by file name alone,
					// so both removal and addition use the matching form; the list is then
					// assigned back through the property.
					ArrayList attachments = currentArticle.Attachments;
					attachments.Remove((row.IsLink) ? row.Filename : Path.GetFileName(row.Filename));
						// one of the two should work: name may not be there if it is a link
					attachments.Add((row.IsLink) ? newPath : Path.GetFileName(newPath));
					currentArticle.Attachments = attachments;

					// Sets the attachments flag before the general change notification.
					_attachmentsChanged = true;
					OnArticleChanged();

					// refresh the grid
					RefreshAttachments();
				}
				catch (System.Exception fileError) {
					// something went wrong
					MessageBox.Show(string.Format(
						Lormezo.resources.TermBrowserStrings.RenameError,
						Path.GetFileName(row.Filename), fileError.Message), renameAttachmentMenuButtonItem.Text,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Rejects the edit so the grid keeps showing the old name.
					e.Cancel = true;
				}
			}
		}

		private void attachmentsSandGrid_BeforeEdit(object sender, Divelements.SandGrid.GridBeforeEditEventArgs e) {

		}

		private void renameAttachmentMenuButtonItem_Activate(object sender, System.EventArgs e) {
			if (this.attachmentsSandGrid.SelectedElementCount == 1) {
				GridRow row = this.attachmentsSandGrid.SelectedElements[0] as GridRow;

				// open an edit box for this row
				row.BeginEdit(this.attNameGridColumn);
			}
		}
		
		private void HtmlEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Plain End, with no modifiers, makes two caret moves, first to the paragraph's end
			// and then to End, and marks the key handled so the editor's default End handling does
			// not also run.
			if (e.KeyCode == System.Windows.Forms.Keys.End  &&  !e.Control  &&  !e.Alt  &&  !e.Shift) {
				HtmlEditor.MoveCaretTo(Comzept.Genesis.NetRix.WebEditing.MoveCaret.EndOfParagraph, true);
				HtmlEditor.MoveCaretTo(Comzept.Genesis.NetRix.WebEditing.MoveCaret.End, true);
				e.Handled = true;
			}
		}

		#region "Reference structures"

		/// <summary>
		/// used tom change rendering of reference grids
		/// </summary>
		private class ReferenceRenderer : WindowsXPRenderer {
			private Color separatorColor = Color.FromArgb(123, 164, 224);
			private Color headingColor = Color.FromArgb(55, 104, 185);

			/// <summary>
			/// Draws a two-pixel separator along the bottom edge, then the heading in a bold form
			/// of the row font. Bounds is a struct copy, so the changes stay local: bounds at X=0,
			/// width 300 put the text at X=15 with width 285, six pixels lower.
			/// </summary>
			public override void DrawGroupHeading(Graphics graphics, string text, Rectangle bounds, Font rowFont,
				GridColumn[] columns, TextFormattingInformation[] textFormats) {
				using (Pen p = new Pen(separatorColor)) {
					graphics.DrawLine(p, bounds.Left, bounds.Bottom - 1, bounds.Right - 1, bounds.Bottom - 1);
					graphics.DrawLine(p, bounds.Left, bounds.Bottom - 2, bounds.Right - 1, bounds.Bottom - 2);
				}

				bounds.X += 15;
				bounds.Width -= 15;
				bounds.Offset(0, 6);

				using (Font f = new Font(rowFont, FontStyle.Bold)) {
					IndependentText.DrawText(graphics, text, f, bounds, textFormats[0], headingColor);
				}
			}
		}

		/// <summary>
		/// Fixed 36-pixel row that shows the grid's columns on a top line and a grey detail line
		/// beneath them.
		/// </summary>
		private class ReferenceGridRow : GridRow {
			private Reference reference;

			public ReferenceGridRow(Reference reference) {
				this.reference = reference;
				this.Height = 36;
			}

			protected override void DrawRowForeground(RenderingContext context, Rectangle bounds, 
				GridColumn[] columns, TextFormattingInformation[] textFormats) {
				Rectangle r = bounds;
				r.Height = 21;

				//
				// assume row height of 36, we draw the top row (author/title)
				// in 21px and the bottom row (other info) in 15 px
				//
				base.DrawRowForeground(context, r, columns, textFormats);
				r.Offset(0, 16);
				r.X += 16;
				
				// Uses highlight text only when the row is selected and the grid has focus, and
				// grey otherwise.
				Color c = ((Selected  &&  context.ContainsFocus) ? SystemColors.HighlightText : Color.FromArgb(128, 128, 128));

				// Book and journal rows show Title plus " " + SecondaryTitle (with a null title
				// this gives " Sub"), URL rows show the URL, and any other type shows an empty
				// line.
				string s = "";

				if (reference != null) {
					if (reference.ReferenceType == ReferenceType.Book  ||  reference.ReferenceType == ReferenceType.Journal) {
						if (reference.Title != null) {
							s = reference.Title;
						}

						if (reference.SecondaryTitle != null) {
							s += " " + reference.SecondaryTitle;
						}
					}
					else if (reference.ReferenceType == ReferenceType.URL  &&  reference.URL != null) {
						s = reference.URL;
					}			
				}

				IndependentText.DrawText(context.Graphics, s, context.Font, r, textFormats[0], c);
			}

			public Reference Reference {
				get {
					return reference;
				}
			}

			/// <summary>
			/// Column 0 holds the authors for books and journals and the title for URLs; column 1
			/// holds the Tag; any other column, or a missing value, yields an empty string.
			/// </summary>
			public override object GetCellValue(GridColumn column) {
				switch (column.Index) {
					case 0 :
						if (reference == null) {
							return "";
						}

						if (reference.ReferenceType == ReferenceType.Book  ||  reference.ReferenceType == ReferenceType.Journal) {
							return ReferenceManager.GetAuthorsString(reference);
						}
						else if (reference.ReferenceType == ReferenceType.URL  &&  reference.Title != null) {
							return reference.Title;
						}
						return "";

					case 1:
						if (reference.Tag != null) {
							return reference.Tag;
						}
						return "";

					default :
						return "";
				}
			}
		}

		#endregion
	}
}

/*
 * Drives the main form through its menu and pane handlers end to end. Each test starts a form on a
 * new collection from the harness, calls private event handlers by name, and answers the dialogs
 * and message boxes those handlers open through callbacks registered before the call. It then
 * checks the domain controller, the dock documents, the editor's HTML or the saved files. Every
 * test disposes the form in finally, so a failed assertion does not leave it open for the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Divelements.SandGrid;
using Lormezo.Core;
using TD.SandDock;
using Xunit;
using H = Lormezo.Tests.MainFormHarness;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	public class TermCommandsTests
	{
		/// <summary>
		/// Raises KeyDown by invoking the protected Control.OnKeyDown through reflection, so an
		/// in-place edit box receives Enter without focus or real keyboard input.
		/// </summary>
		static void Key(Control c, Keys key)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(key) });
		}

		/// <summary>
		/// Registers a one-time answer for the next AddTerm dialog and must run before the handler
		/// that shows it. The answer types title, sets AutoEditMode to edit and clicks OK.
		/// </summary>
		static void AnswerAddTerm(string title, bool edit)
		{
			H.WhenShown<AddTerm>(d =>
			{
				// The always-true predicate takes the first text box found, so the dialog is
				// expected to hold a single one.
				Find<TextBox>(d, t => true).Text = title;
				d.AutoEditMode = edit;
				Find<Button>(d, b => b.Text == "OK").PerformClick();
			});
		}

		/// <summary>Selects the index row of a term and shows the index pane, as a click on it does.</summary>
		static void SelectInIndex(MainForm form, string title)
		{
			H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "indexNavigationPane");
			SandGrid grid = H.Get<SandGrid>(form, "indexSandGrid");
			// Assigns Selected on every row, which also clears earlier selections: only rows
			// titled title end up selected, and none if no title matches.
			foreach (TermGridRow row in grid.Rows)
				row.Selected = row.TermEntry.Title == title;
		}

		/// <summary>Answers the next message box with the button named answer; returns what it said.</summary>
		static List<string> WhenMessage(string answer)
		{
			// Returned empty and filled later from the timer, so callers read it only after the
			// call that shows the box has returned.
			List<string> said = new List<string>();
			// A Windows Forms timer ticks from the message loop, so it keeps polling every 50 ms
			// while a modal box runs its own loop.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// ToArray takes a snapshot because clicking a button closes a form, which would
				// change OpenForms during the enumeration.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.GetType().Name == "MessageBoxForm" && f.Visible)
					{
						// Disposing first stops further ticks, so exactly one message box is
						// answered per call.
						timer.Dispose();
						said.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
						// Ampersands are stripped because button captions may carry mnemonic
						// markers such as "&Yes".
						Find<Button>(f, b => b.Text.Replace("&", "") == answer).PerformClick();
						return;
					}
			};
			timer.Start();
			return said;
		}

		[Fact]
		public void TermsAreAddedRenamedOpenedAndDeletedFromTheMenus()
		{
			// A collection titled Seefahrt with the single term Hafen.
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				SandDockManager docks = H.Get<SandDockManager>(form, "sandDockManager");
				AnswerAddTerm("Kran", false);
				// The new term is expected to be shown in the browser straight away, not only
				// added to the index.
				H.Call(form, "newTermMenuItem_Click");
				TermEntry kran = dc.Domain.Terms.Cast<TermEntry>().Single(t => t.Title == "Kran");
				Assert.Equal(kran.Id, Browser(form).CurrentArticle.Id);

				// With edit set to true, the sub-term opens in edit mode, and its id must already
				// appear in Hafen's Children before saving.
				SelectInIndex(form, "Hafen");
				AnswerAddTerm("Poller", true);
				H.Call(form, "addSubTermMenuButtonItem_Activate");
				TermArticle poller = (TermArticle)Browser(form).CurrentArticle;
				Assert.Equal("Poller", poller.Title);
				Assert.True(Browser(form).EditMode);
				string hafen = dc.GetTermIdForName("Hafen");
				Assert.Contains(poller.Id, dc.GetTermArticleById(hafen).Children.Cast<string>());
				// Saves here so edit mode ends before other terms are opened.
				Browser(form).SaveChanges();

				// Open reuses the current tab, so the count stays the same. Open-new adds a tab,
				// so the count grows by one.
				int tabs = docks.Documents.Length;
				SelectInIndex(form, "Kran");
				H.Call(form, "openMenuItem_Activate");
				Assert.Equal(tabs, docks.Documents.Length);
				Assert.Equal(kran.Id, Browser(form).CurrentArticle.Id);
				SelectInIndex(form, "Hafen");
				H.Call(form, "openNewMenuItem_Activate");
				Assert.Equal(tabs + 1, docks.Documents.Length);
				Assert.Equal(hafen, Browser(form).CurrentArticle.Id);

				SelectInIndex(form, "Kran");
				// Rename starts in-place editing in the index grid. The only text box inside the
				// grid is that editor, and Enter commits it.
				H.Call(form, "renameMenuButtonItem_Activate");
				TextBox box = Find<TextBox>(H.Get<SandGrid>(form, "indexSandGrid"), t => true);
				box.Text = "Ladekran";
				Key(box, Keys.Enter);
				Assert.Equal("Ladekran", dc.GetTermArticleById(kran.Id).Title);

				SelectInIndex(form, "Hafen");
				// Deleting asks twice: the confirmation box is answered Yes, then
				// DeleteTermOptions gets its option starting with "Delete". Both answers are
				// registered before the handler runs.
				List<string> said = WhenMessage("Yes");
				H.WhenShown<DeleteTermOptions>(d => { Find<RadioButton>(d, r => r.Text.StartsWith("Delete")).Checked = true; d.DialogResult = DialogResult.OK; });
				H.Call(form, "deleteTermMenuItem_Click");
				Assert.Equal(new[] { "Do you really want to delete the term \"Hafen\"?" }, said);
				// Only Ladekran remains, so deleting Hafen also removed its sub-term Poller.
				Assert.Equal(new[] { "Ladekran" }, dc.Domain.Terms.Cast<TermEntry>().Select(t => t.Title));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void AnEmptyOrExistingTitleIsRefusedWithItsMessage()
		{
			// Unlicensed, a collection holds at most 30 terms (MainForm.LIGHTVERSION_MAXTERMS).
			MainForm form = H.Start(H.NewDomain("Seefahrt", new[] { "Hafen", "Kran" }.Concat(Enumerable.Range(1, 28).Select(i => "T" + i)).ToArray()));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				List<string> said = new List<string>();
				bool open = false;
				H.WhenShown<AddTerm>(d =>
				{
					// Three tries in one dialog. "Hafen" already exists, and the blank title gets
					// the same message. "Neu" is new but would be term 31.
					foreach (string title in new[] { "Hafen", " ", "Neu" })
					{
						Find<TextBox>(d, t => true).Text = title;
						// One box is registered per try, just before the click that shows it, so
						// each message lands in order.
						List<string> message = WhenMessage("OK");
						Find<Button>(d, b => b.Text == "OK").PerformClick();
						said.AddRange(message);
					}
					// Records that the dialog stayed open after all three refusals, then closes it
					// so the handler can return.
					open = d.Visible;
					d.Close();
				});
				H.Call(form, "newTermMenuItem_Click");
				Assert.True(open);
				Assert.Equal(new[] { "A term with this name already exists.", "A term with this name already exists.", "This version holds at most 30 terms." }, said);

				SelectInIndex(form, "Kran");
				List<string> renameSaid = WhenMessage("OK");
				H.Call(form, "renameMenuButtonItem_Activate");
				TextBox box = Find<TextBox>(H.Get<SandGrid>(form, "indexSandGrid"), t => true);
				box.Text = "Hafen";
				Key(box, Keys.Enter);
				// Renaming to an existing title is refused with the same message. The count stays
				// 30, and the second entry keeps the title Kran.
				Assert.Equal(new[] { "A term with this name already exists." }, renameSaid);
				Assert.Equal(30, dc.Domain.Terms.Count);
				Assert.Equal("Kran", dc.Domain.Terms.Cast<TermEntry>().ElementAt(1).Title);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void DomainPropertiesAreSavedFromTheEditDialog()
		{
			// The file path is kept so the collection can be read back from disk after the dialog.
			string file = H.NewDomain("Seefahrt", "Hafen");
			MainForm form = H.Start(file);
			try
			{
				H.WhenShown<EditDomain>(d =>
				{
					// The two boxes are told apart by Multiline: the single-line one holds the
					// title, the multiline one the description.
					TextBox[] boxes = { Find<TextBox>(d, t => !t.Multiline), Find<TextBox>(d, t => t.Multiline) };
					boxes[0].Text = "Schifffahrt";
					boxes[1].Text = "Alles zur See";
					Find<Button>(d, b => b.Text == "OK").PerformClick();
				});
				H.Call(form, "editDomainMenuItem_Click");
				DomainArticle saved;
				// Deserialising the file proves the handler wrote the new properties to disk, not
				// just to memory.
				using (Stream s = File.OpenRead(file))
					saved = (DomainArticle)new System.Xml.Serialization.XmlSerializer(typeof(DomainArticle)).Deserialize(s);
				Assert.Equal("Schifffahrt", saved.Title);
				Assert.Equal("Alles zur See", saved.Description);
				// The window caption begins with the new title followed by " - ".
				Assert.StartsWith("Schifffahrt - ", form.Text);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>Opens the term from the index in edit mode with the given body and returns its editor.</summary>
		static Comzept.Genesis.NetRix.HtmlEditor EditTerm(MainForm form, string title, string html)
		{
			SelectInIndex(form, title);
			H.Call(form, "editcurrentTermMenuItem_Click");
			Comzept.Genesis.NetRix.HtmlEditor editor = Browser(form).HtmlEditor;
			// Pumps messages for 300 ms so the editor has finished loading before its body is
			// replaced.
			H.Pump(300);
			// Only an empty paragraph is replaced, so if the body holds no "<p></p>", html is
			// never inserted.
			editor.InnerHtml = editor.InnerHtml.Replace("<p></p>", html);
			return editor;
		}

		static void Select(Comzept.Genesis.NetRix.HtmlEditor editor, string text)
		{
			// Selects the first occurrence in editor.Text. A missing text gives IndexOf -1.
			editor.Select(editor.Text.IndexOf(text), text.Length);
		}

		[Fact]
		public void EditAndFormatMenusWorkOnTheActiveTerm()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Hafen", "<p>Kran hebt Lasten</p><p>Poller</p><p>Tau</p>");
				Select(editor, "hebt");
				// The three style handlers stack on the same selection, producing b, i and u
				// nested around "hebt".
				foreach (string handler in new[] { "boldButtonItem_Activate", "italicButtonItem_Activate", "underlineButtonItem_Activate" })
					H.Call(form, handler);
				Select(editor, "Poller");
				foreach (string handler in new[] { "h2MenuItem_Click", "centerButtonItem_Activate" })
					H.Call(form, handler);
				Select(editor, "Tau");
				foreach (string handler in new[] { "bulletButtonItem_Activate", "indentButtonItem_Activate" })
					H.Call(form, handler);
				// The cut text starts with a space. Pasting it at the start of Poller therefore
				// gives " LastenPoller" inside the centred h2.
				Select(editor, " Lasten");
				H.Call(form, "cutMenuItem_Click");
				editor.Select(editor.Text.IndexOf("Poller"), 0);
				H.Call(form, "pasteMenuItem_Click");
				Assert.Contains("<p>Kran <b><i><u>hebt</u></i></b></p><h2 align=\"center\"> LastenPoller</h2><ul><li><blockquote>Tau</blockquote></li></ul>", editor.InnerHtml);
				// Undo reverts only the paste, restoring the heading to plain Poller. Redo brings
				// the pasted text back.
				H.Call(form, "undoMenuItem_Click");
				Assert.Contains("<h2 align=\"center\">Poller</h2>", editor.InnerHtml);
				H.Call(form, "redoMenuItem_Click");
				Assert.Contains(" LastenPoller", editor.InnerHtml);

				H.Call(form, "searchAndReplaceMenuButtonItem_Activate");
				FindAndReplace find = Application.OpenForms.OfType<FindAndReplace>().Single();
				// The search and replacement boxes are told apart by their vertical position: the
				// upper box takes "Tau", the lower one "Seil".
				Find<TextBox>(find, t => t.Top < 20).Text = "Tau";
				Find<TextBox>(find, t => t.Top > 20).Text = "Seil";
				Find<Button>(find, x => x.Text == "Replace all").PerformClick();
				Assert.Contains("<blockquote>Seil</blockquote>", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TablesTermLinksAndHyperlinksAreInsertedAndChanged()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen", "Kran"));
			try
			{
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Hafen", "<p>Kran</p><p>Siehe Web</p>");
				// Puts the caret, with nothing selected, at the first paragraph end, where the
				// table is inserted.
				editor.Select(editor.Text.IndexOf("</p>"), 0);
				H.WhenShown<InsertTable>(d =>
				{
					NumericUpDown[] sizes = d.Controls.OfType<NumericUpDown>().ToArray();
					// A table of 2 rows by 2 columns.
					sizes[0].Value = 2;
					sizes[1].Value = 2;
					Find<Button>(d, b => b.Text == "OK").PerformClick();
				});
				H.Call(form, "insertTableMenuItem_Click");
				editor.Select(editor.Text.IndexOf("&nbsp;"), 0);
				// Traced: 2×2 gives 4 cells. Row after: 3 rows, 6 cells. Column after: 3 rows, 9
				// cells. Delete row: 2 rows, 6 cells. Merge right: two cells become one with
				// colspan 2, leaving 2 rows and 5 cells.
				foreach (string handler in new[] { "tableAddRowAfterButtonItem_Activate", "tableAddColumnAfterButtonItem_Activate", "tableDeleteRowButtonItem_Activate", "tableMergeRightButtonItem_Activate" })
					H.Call(form, handler);
				string table = editor.InnerHtml.Substring(editor.InnerHtml.IndexOf("<table"));
				Assert.Equal(2, table.Split(new[] { "<tr" }, StringSplitOptions.None).Length - 1);
				Assert.Equal(5, table.Split(new[] { "<td" }, StringSplitOptions.None).Length - 1);
				Assert.Contains("colspan=\"2\"", table);

				Select(editor, "Kran");
				H.Get<TD.SandBar.ComboBoxItem>(form, "termLinkComboBox").ControlText = "Kran";
				H.Call(form, "termLinkButtonItem_Activate");
				string kran = H.Get<DomainController>(form, "domainController").GetTermIdForName("Kran");
				Assert.Contains("<a href=\"term://" + kran + "\">Kran</a>", editor.InnerHtml);

				Select(editor, "Web");
				H.WhenShown<InsertHyperlink>(d =>
				{
					// The URL box is the one that starts empty; the other box already holds the
					// selected text.
					Find<TextBox>(d, t => t.Text == "").Text = "http://example.org/";
					Find<Button>(d, b => b.Text == "OK").PerformClick();
				});
				H.Call(form, "insertLinkButtonItem_Activate");
				Assert.Contains("Siehe <a href=\"http://example.org/\">Web</a>", editor.InnerHtml);
				// The caret is placed inside the link text, and removing the link unwraps it back
				// to plain text.
				editor.Select(editor.Text.IndexOf("Web<"), 0);
				H.Call(form, "removeLinkMenuButtonItem_Activate");
				Assert.Contains("Siehe Web</p>", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void SpellCheckOffersWordsMissingFromTheDictionaryForChange()
		{
			// A temporary word list is pointed to by WORD_DICTIONARY, and a class key is
			// registered, before the form starts. The check is expected to run against that list.
			string dictionary = Path.GetTempFileName();
			File.WriteAllLines(dictionary, new[] { "Kran", "hebt", "Lasten" });
			Environment.SetEnvironmentVariable("WORD_DICTIONARY", dictionary);
			Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Word.Application").Close();
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Hafen", "<p>Kran hebt Lastn</p>");
				// Selects the whole paragraph so all three words are checked. Only "Lastn" is
				// missing from the list.
				editor.Select(editor.Text.IndexOf("<p>Kran"), "<p>Kran hebt Lastn</p>".Length);
				List<string> offered = new List<string>();
				H.WhenShown<SpellCheck>(d =>
				{
					// Each offered word is recorded; exactly one is expected.
					offered.Add(d.Word);
					Find<TextBox>(d, t => true).Text = "Lasten";
					Find<Button>(d, b => b.Text == "Change").PerformClick();
				});
				H.Call(form, "spellCheckmenuItem_Click");
				Assert.Equal(new[] { "Lastn" }, offered);
				Assert.Contains("<p>Kran hebt Lasten</p>", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// Registers an answer for the next LookupTerm dialog: selects the rows titled title and
		/// clicks the button whose DialogResult is OK.
		/// </summary>
		static void PickInLookup(string title)
		{
			H.WhenShown<LookupTerm>(d =>
			{
				foreach (TermGridRow row in Find<SandGrid>(d, g => true).Rows)
					row.Selected = row.TermEntry.Title == title;
				Find<Button>(d, b => b.DialogResult == DialogResult.OK).PerformClick();
			});
		}

		[Fact]
		public void TitleParentsAndChildrenAreEditedInTheTermsGrids()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen", "Kran", "Poller"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				EditTerm(form, "Kran", "<p>Hebt</p>");
				TermBrowser browser = Browser(form);
				// Each lookup answer is registered just before the button that opens the dialog.
				PickInLookup("Hafen");
				H.Call(browser, "editAddParentButton_Click");
				PickInLookup("Poller");
				H.Call(browser, "editAddChildButton_Click");
				H.Call(form, "saveMenuItem_Click");
				string kran = browser.CurrentArticle.Id, hafen = dc.GetTermIdForName("Hafen"), poller = dc.GetTermIdForName("Poller");
				TermArticle saved = dc.GetTermArticleById(kran);
				Assert.Equal(new[] { hafen }, saved.Parents.Cast<string>());
				Assert.Equal(new[] { poller }, saved.Children.Cast<string>());
				// Adding a parent also updates the parent's Children, so the relation is kept on
				// both sides.
				Assert.Contains(kran, dc.GetTermArticleById(hafen).Children.Cast<string>());

				// Saving ended edit mode, so it is entered again before the next change.
				H.Call(form, "editcurrentTermMenuItem_Click");
				foreach (GridRow row in H.Get<SandGrid>(browser, "parentsSandGrid").Rows)
					row.Selected = true;
				H.Call(browser, "editDeleteParentButton_Click");
				H.Call(form, "saveMenuItem_Click");
				Assert.Empty(dc.GetTermArticleById(kran).Parents.Cast<string>());
				Assert.DoesNotContain(kran, dc.GetTermArticleById(hafen).Children.Cast<string>());

				H.Call(form, "editcurrentTermMenuItem_Click");
				H.Get<TextBox>(browser, "titleTextBox").Text = "Ladekran";
				H.Call(form, "saveMenuItem_Click");
				Assert.Equal("Ladekran", dc.GetTermArticleById(kran).Title);
				Assert.Equal("Ladekran", dc.Domain.Terms.Cast<TermEntry>().Single(t => t.Id == kran).Title);
				// A new title alone leaves the stored children untouched.
				Assert.Equal(new[] { poller }, dc.GetTermArticleById(kran).Children.Cast<string>());
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void AttachmentsAreAddedAndDeletedInTheTermsPane()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				EditTerm(form, "Hafen", "<p>Plan</p>");
				TermBrowser browser = Browser(form);
				// A GUID in the name makes the search for the copied file by name find exactly one
				// match.
				string plan = Path.Combine(Path.GetTempPath(), "plan-" + Guid.NewGuid().ToString("N") + ".txt");
				File.WriteAllText(plan, "Liegeplatz 4");
				AnswerFileDialog(plan);
				H.WhenShown<AddAttachmentDialog>(d => Find<Button>(d, b => b.DialogResult == DialogResult.Yes).PerformClick());
				H.Call(browser, "addAttachmentButton_Click");
				SandGrid grid = H.Get<SandGrid>(browser, "attachmentsSandGrid");
				GridRow row = grid.Rows.Cast<GridRow>().Single();
				// The copy is searched for recursively under the collection's base directory.
				string copy = Directory.GetFiles(H.Get<DomainController>(form, "domainController").BaseDirectory, Path.GetFileName(plan), SearchOption.AllDirectories).Single();
				Assert.Equal("Liegeplatz 4", File.ReadAllText(copy));
				Assert.Equal(new[] { Path.GetFileName(plan) }, browser.CurrentArticle.Attachments.Cast<string>());

				row.Selected = true;
				// The delete confirmation is answered Yes, and exactly one message is expected.
				List<string> said = WhenMessage("Yes");
				H.Call(browser, "deleteAttachmentButton_Click");
				Assert.Single(said);
				Assert.Empty(grid.Rows);
				Assert.Empty(browser.CurrentArticle.Attachments.Cast<string>());
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}

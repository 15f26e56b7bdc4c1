/*
 * Tests the term browser control and the small dialogs around it against a real domain stored in a
 * fresh temporary folder. Each test builds a domain controller with NewDomain and adds empty terms
 * through it. It then shows the browser or a dialog in a form and drives it with button clicks,
 * reflected members and direct method calls. The assertions check the events received, the
 * browser's state and the files the controller writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lormezo.Core;
using lormeZo.Infrastructure;
using Xunit;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	public class TermBrowserTests
	{
		/// <summary>
		/// Each call gets its own uniquely named folder, so tests never see each other's terms.
		/// InitOutline runs before any term is added.
		/// </summary>
		static DomainController NewDomain()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-tb-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			DomainController dc = new DomainController(new DomainArticle { Id = "d", Title = "D", Type = ArticleType.Domain }, dir);
			dc.InitOutline();
			return dc;
		}

		[Fact]
		public void AddTermDialogAddsTheTermBelowItsParentAndAsksForEditMode()
		{
			DomainController dc = NewDomain();
			// A null parent adds Hafen with no parent. The returned id is then passed to the
			// dialog as the parent for the new term.
			string parent = dc.AddEmptyTerm("Hafen", null, false);
			Article added = null;
			bool edit = false;
			// Tag carries the edit-mode request. The cast to bool throws if the event arrives with
			// any other Tag value.
			dc.TermAdded += delegate(object s, ArticleEventArgs e) { added = e.Article; edit = (bool)e.Tag; };
			using (AddTerm dialog = new AddTerm(dc, parent, "Hafen", false))
			{
				dialog.Show();
				// The predicate accepts any text box, so the title is typed into whichever one
				// Find returns.
				Find<TextBox>(dialog, t => true).Text = "Kran";
				// AutoEditMode is set before OK, so the raised TermAdded event must report true in
				// its Tag.
				dialog.AutoEditMode = true;
				Find<Button>(dialog, b => b.Text == "OK").PerformClick();
			}
			Assert.Equal("Kran", added.Title);
			Assert.True(edit);
			// Cast<string> lets Contains look for the new id among the parent's child ids, which
			// proves the term was linked below it.
			Assert.Contains(added.Id, dc.GetTermArticleById(parent).Children.Cast<string>());
		}

		[Fact]
		public void EditSaveAndCancelWriteTheTermAndRaiseTheEventsMainFormHandles()
		{
			DomainController dc = NewDomain();
			string id = dc.AddEmptyTerm("Kran", null, false);
			using (Form form = new Form())
			{
				TermBrowser browser = new TermBrowser(dc);
				form.Controls.Add(browser);
				form.Show();
				int edits = 0, changes = 0, saves = 0, cancels = 0;
				browser.ArticleEdit += delegate { edits++; };
				browser.ArticleChanged += delegate { changes++; };
				browser.ArticleEditSave += delegate { saves++; };
				browser.ArticleEditCancel += delegate { cancels++; };
				// editMenuItem is a non-public field read by reflection, so the test clicks the
				// same menu item the user would.
				ToolStripItem edit = (ToolStripItem)typeof(TermBrowser).GetField("editMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(browser);
				// A new tab shows no edit controls (title box, Save/Cancel bar, side panes) until it is edited.
				Func<bool, bool> editControls = shown => new[] { "titlePanel", "topSandBarDock", "bottomSandBarDock", "dockContainer1" }.All(n => Field<Control>(browser, n).Visible == shown);
				Assert.True(editControls(false));
				// Navigating to a term keeps the edit controls hidden. Only the edit menu item
				// shows them.
				browser.NavigateTermId(id);
				Assert.True(editControls(false));
				edit.PerformClick();
				Assert.True(browser.EditMode);
				Assert.True(editControls(true));
				// Replace changes the body only if it contains an empty paragraph. The file check
				// after saving proves the new term's body had one.
				browser.HtmlEditor.InnerHtml = browser.HtmlEditor.InnerHtml.Replace("<p></p>", "<p>Hebt Lasten</p>");
				browser.SaveChanges();

				Assert.False(browser.EditMode);
				Assert.True(editControls(false));
				// The body is written to the file named after the term id with an .html extension
				// in the domain's base directory.
				Assert.Contains("Hebt Lasten", File.ReadAllText(Path.Combine(dc.BaseDirectory, id + ".html")));
				Assert.Equal(1, edits);
				// ArticleChanged may fire more than once per edit, so only a lower bound is
				// checked. Edit and save must each fire exactly once.
				Assert.True(changes > 0);
				Assert.Equal(1, saves);

				edit.PerformClick();
				// Cancelling straight after entering edit mode, with nothing changed, returns true
				// and leaves edit mode.
				Assert.True(browser.CancelChanges());
				Assert.False(browser.EditMode);
				// The edit count is now 2 because both entries into edit mode are counted.
				Assert.Equal(2, edits);
				Assert.Equal(1, cancels);
			}
		}

		[Fact]
		public void BackAndForwardWalkTheHistory()
		{
			DomainController dc = NewDomain();
			// The three top-level terms are visited in the order a, b, c, so the history holds
			// three entries with C current.
			string a = dc.AddEmptyTerm("A", null, false), b = dc.AddEmptyTerm("B", null, false), c = dc.AddEmptyTerm("C", null, false);
			using (Form form = new Form())
			{
				TermBrowser browser = new TermBrowser(dc);
				form.Controls.Add(browser);
				form.Show();
				string navigated = null;
				browser.Navigation += delegate(object s, TermBrowser.NavigationEventArgs e) { navigated = e.Title; };
				browser.NavigateTermId(a);
				browser.NavigateTermId(b);
				browser.NavigateTermId(c);
				Assert.False(browser.CanGoForward());
				// GetBackTitle names the entry one step back, which is B while C is shown.
				Assert.Equal("B", browser.GetBackTitle());

				// Two steps back from C reach A, the oldest entry. Back is then impossible, and
				// the last Navigation event reported A.
				browser.GoBack();
				browser.GoBack();
				Assert.Equal(a, browser.CurrentArticle.Id);
				Assert.Equal("A", navigated);
				Assert.False(browser.CanGoBack());

				browser.GoForward();
				Assert.Equal(b, browser.CurrentArticle.Id);
				// Navigating from B to a page drops the forward entry C. Forward becomes
				// impossible and the back title is B again.
				browser.NavigateTermId(a);
				Assert.False(browser.CanGoForward());
				Assert.Equal("B", browser.GetBackTitle());
				// A link to a term that no longer exists leaves the page and the history as they were.
				browser.NavigateTermId("gone");
				Assert.Equal(a, browser.CurrentArticle.Id);
				// The cursor is also checked: the failed lookup must not leave any cursor other
				// than Default set.
				Assert.Equal(Cursors.Default, browser.Cursor);
				Assert.Equal("B", browser.GetBackTitle());
			}
		}

		[Fact]
		public void WikipediaSearchShowsThePageTheServerReturns()
		{
			DomainController dc = NewDomain();
			using (LocalHttpServer server = new LocalHttpServer())
			using (Form form = new Form())
			{
				// The server answers this one path with a fixed page. Requested records every path
				// asked for, so the test can assert that exactly one request was made.
				server.Add("/wiki/Special:Search/Kran", "<html><body><p>Ein Kran hebt Lasten.</p></body></html>");
				TermBrowser browser = new TermBrowser(dc);
				form.Controls.Add(browser);
				form.Show();
				TermBrowser.NavigationEventArgs navigated = null;
				browser.Navigation += delegate(object s, TermBrowser.NavigationEventArgs e) { navigated = e; };
				browser.NavigateWikipedia(server.Host, "wiki://Kran", true);
				// The page loads asynchronously. This loop pumps messages in 10 ms steps, at most
				// 500 times (about five seconds), until Navigation fires.
				for (int i = 0; i < 500 && navigated == null; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }

				Assert.Equal("Kran", navigated.Title);
				Assert.Equal(BrowserProtocol.Wikipedia, browser.Protocol);
				Assert.Contains("Special:Search/Kran", browser.Uri.ToString());
				Assert.Contains("Ein Kran hebt Lasten.", browser.HtmlEditor.Text);
				Assert.Equal(new[] { "/wiki/Special:Search/Kran" }, server.Requested);
			}
		}

		[Fact]
		public void PointingAtALinkReportsItAsHoverLink()
		{
			DomainController dc = NewDomain();
			string id = dc.AddEmptyTerm("Kran", null, false);
			// The term's body is overwritten with a paragraph holding one link, which gives the
			// mouse something to point at.
			File.WriteAllText(Path.Combine(dc.BaseDirectory, id + ".html"), "<body><div id=\"content\"><p>Siehe <a href=\"term://h1\">Hafen</a>.</p></div></body>");
			using (Form form = new Form())
			{
				TermBrowser browser = new TermBrowser(dc);
				// Docking fills the form, which gives the editor a real size so that character
				// positions map to usable points.
				browser.Dock = DockStyle.Fill;
				form.Controls.Add(browser);
				form.Show();
				TermBrowser.HyperlinkEventArgs hover = null;
				browser.HoverLink += delegate(object s, TermBrowser.HyperlinkEventArgs e) { hover = e; };
				browser.NavigateTermId(id);
				// Index plus 2 skips the '>' and the 'H', so the position is that of the 'a' in
				// Hafen. The extra 1 and 2 pixels move the point inside the glyph.
				System.Drawing.Point p = browser.HtmlEditor.GetPositionFromCharIndex(browser.HtmlEditor.Text.IndexOf(">Hafen<") + 2);
				// OnMouseMove is protected on Control. Invoking it by reflection makes the editor
				// handle a move to that point with no real mouse.
				typeof(Control).GetMethod("OnMouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(browser.HtmlEditor, new object[] { new MouseEventArgs(MouseButtons.None, 0, p.X + 1, p.Y + 2, 0) });

				Assert.Equal("term://h1", hover.Href);
				Assert.Equal("Hafen", hover.Text);
			}
		}

		[Fact]
		public void FindAndReplaceAndDeleteOptionsReportWhatTheUserChose()
		{
			DomainController dc = NewDomain();
			string a = dc.AddEmptyTerm("A", null, false);
			string b = dc.AddEmptyTerm("B", a, false);
			using (DeleteTermOptions options = new DeleteTermOptions(dc, b))
			{
				// For a child term, the options default to attaching to a parent and propose B's
				// own parent A.
				Assert.Equal(DeleteTermOptions.Options.AttachToParent, options.SelectedOption);
				Assert.Equal(a, options.SelectedParentId);
				options.Show();
				// Ticking the radio button whose label starts with "Delete" switches the selection
				// to cascade delete.
				Find<RadioButton>(options, r => r.Text.StartsWith("Delete")).Checked = true;
				Assert.Equal(DeleteTermOptions.Options.CascadeDelete, options.SelectedOption);
			}

			using (FindAndReplace dialog = new FindAndReplace(true))
			{
				FindAndReplaceEventArgs args = null;
				dialog.OnFindAndReplace += delegate(object s, FindAndReplaceEventArgs e) { args = e; };
				dialog.Show();
				Find<TextBox>(dialog, t => true).Text = "Kran";
				Find<CheckBox>(dialog, c => c.Text == "Match case").Checked = true;
				Find<Button>(dialog, x => x.Text == "Replace all").PerformClick();
				Assert.Equal("Kran", args.Search);
				Assert.True(args.MatchCase && args.WithReplace && args.ReplaceAll);

				// With Replace turned off, the next search must report WithReplace as false.
				dialog.Replace = false;
				Find<Button>(dialog, x => x.Text == "Find next").PerformClick();
				Assert.False(args.WithReplace);
			}
		}
	}
}

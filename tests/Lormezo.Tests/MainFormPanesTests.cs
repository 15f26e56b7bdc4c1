/*
 * UI tests that start the main window on a new temporary domain through MainFormHarness, call its
 * private handlers by name as menus, buttons and the editor would, and check the grids, trees,
 * tabs and the DomainController behind them. A handler that opens a modal dialog or message box
 * blocks until it closes, so every answer is armed on a timer before the call (WhenShown,
 * AnswerMessageBox), and the test goes on only after the dialog is gone. Panes that update later
 * are awaited with Until, which pumps messages for up to ten seconds. Each test disposes its form
 * in finally and puts back any environment variable it changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Divelements.SandGrid;
using Lormezo.Core;
using TD.SandBar;
using TD.SandDock;
using Xunit;

namespace Lormezo.Tests
{
	public class MainFormPanesTests
	{
		/// <summary>
		/// Reads a field by name through MainFormHarness.Get, which looks only at the form's
		/// runtime type; unlike MainFormHarness.Field it does not walk base classes for their
		/// private fields.
		/// </summary>
		static T Field<T>(MainForm form, string name) { return MainFormHarness.Get<T>(form, name); }

		/// <summary>
		/// Read again on each call, so a test always sees the controller the form holds at that
		/// moment.
		/// </summary>
		static DomainController Domain(MainForm form) { return Field<DomainController>(form, "domainController"); }

		/// <summary>
		/// First throws when no row has the title, so a term missing from the grid fails the test
		/// right here.
		/// </summary>
		static TermGridRow Row(SandGrid grid, string title)
		{
			return grid.Rows.Cast<TermGridRow>().First(r => r.TermEntry.Title == title);
		}

		/// <summary>
		/// Sorted, so the check ignores the grid's own order, grouping and sort settings.
		/// </summary>
		static string[] Titles(SandGrid grid)
		{
			return grid.Rows.Cast<TermGridRow>().Select(r => r.TermEntry.Title).OrderBy(t => t).ToArray();
		}

		/// <summary>
		/// The first control of the active tab, taken as its TermBrowser; with no active tab this
		/// throws.
		/// </summary>
		static TermBrowser Current(MainForm form)
		{
			return (TermBrowser)Field<SandDockManager>(form, "sandDockManager").ActiveTabbedDocument.Controls[0];
		}

		// Answers the next message box (a form of Mono's MessageBoxForm) with the given result.
		static void AnswerMessageBox(DialogResult answer)
		{
			// A Forms timer ticks only while messages are pumped, and that happens inside the
			// message box's modal loop.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// Matched by the type's simple name, since the box is a form of Mono's own type.
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
				if (box == null) return;
				// Disposing stops the timer, so only one box is answered.
				timer.Dispose();
				// Setting DialogResult on a modal form closes it and hands that value back to the
				// code that showed it.
				box.DialogResult = answer;
			};
			timer.Start();
		}

		static void Until(Func<bool> done)
		{
			// Gives up silently after ten seconds; the assertion that follows then reports the
			// failure.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < end)
				MainFormHarness.Pump(50);
		}

		[Fact]
		public void IndexListsFiltersGroupsAndItsMenuOpensRenamesMarksAddsAndDeletes()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Anker", "Boot", "Hafen"));
			try
			{
				SandGrid grid = Field<SandGrid>(form, "indexSandGrid");
				// Rows arrive after the domain loads, so the test waits for all three terms.
				Until(() => grid.Rows.Count == 3);
				Assert.Equal(new[] { "Anker", "Boot", "Hafen" }, Titles(grid));

				// The grid filters as the text changes; "OO" leaves only Boot, so the match
				// ignores case.
				Field<TextBox>(form, "filterTextBox").Text = "OO";
				Until(() => grid.Rows.Count == 1);
				Assert.Equal(new[] { "Boot" }, Titles(grid));
				// A filter with one hit also opens that term in the current tab.
				Until(() => Current(form).CurrentArticle.Title == "Boot");
				// With no arguments Call passes the form and EventArgs.Empty, as a click would.
				MainFormHarness.Call(form, "deleteFilterButton_Click");
				Until(() => grid.Rows.Count == 3);
				Assert.Equal("", Field<TextBox>(form, "filterTextBox").Text);

				// The current states are taken first, so the test holds whatever the defaults are.
				bool group = grid.Group, mark = grid.Columns[0].Visible, date = grid.Columns[2].Visible;
				// The popup handler runs first, as the menu does before its items can be clicked,
				// and takes null sender and args here.
				MainFormHarness.Call(form, "indexSortMenuButtonItem_BeforePopup", null, null);
				MainFormHarness.Call(form, "indexSortGroupMenuButtonItem_Activate");
				MainFormHarness.Call(form, "indexShowMarkMenuButtonItem_Activate");
				MainFormHarness.Call(form, "indexShowModifyDateMenuButtonItem_Activate");
				// Each of the three items flips exactly its own setting.
				Assert.Equal(new[] { !group, !mark, !date }, new[] { grid.Group, grid.Columns[0].Visible, grid.Columns[2].Visible });

				grid.SelectElement(Row(grid, "Anker"));
				// Open shows the term in the current tab; open-new adds a tab, checked below by
				// the document count.
				MainFormHarness.Call(form, "openMenuItem_Activate");
				Assert.Equal("Anker", Current(form).CurrentArticle.Title);
				grid.SelectElement(Row(grid, "Hafen"));
				int tabs = Field<SandDockManager>(form, "sandDockManager").Documents.Length;
				MainFormHarness.Call(form, "openNewMenuItem_Activate");
				Assert.Equal(tabs + 1, Field<SandDockManager>(form, "sandDockManager").Documents.Length);
				Assert.Equal("Hafen", Current(form).CurrentArticle.Title);

				// The menu item passed as sender picks the colour; for this item the row shows
				// code 6 and the article stores Red.
				MainFormHarness.Call(form, "markColorMenuItem_Activate", Field<MenuButtonItem>(form, "menuButtonItem3"), EventArgs.Empty);
				Assert.Equal(6, Row(grid, "Hafen").MarkColorCode);
				string hafen = Row(grid, "Hafen").TermEntry.Id;
				Assert.Equal("Red", Domain(form).GetTermArticleById(hafen).MarkColorString);

				// The article is renamed at once; the grid row follows later, hence the wait.
				MainFormHarness.Call(form, "indexSandGrid_AfterEdit", grid, new GridAfterEditEventArgs(Row(grid, "Hafen"), "Kai"));
				Assert.Equal("Kai", Domain(form).GetTermArticleById(hafen).Title);
				Until(() => Titles(grid).Contains("Kai"));

				// The answer is armed before the call because the handler blocks in the dialog
				// until OK closes it.
				MainFormHarness.WhenShown<AddTerm>(d => { d.AutoEditMode = false; d.Controls.OfType<TextBox>().First().Text = "Segel"; d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(); });
				MainFormHarness.Call(form, "newTermMenuItem_Click");
				Assert.Contains("Segel", Titles(grid));
				grid.SelectElement(Row(grid, "Segel"));
				// The sub-term is added under the selected row, checked through the parent
				// article's list of child ids.
				MainFormHarness.WhenShown<AddTerm>(d => { d.AutoEditMode = false; d.Controls.OfType<TextBox>().First().Text = "Mast"; d.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(); });
				MainFormHarness.Call(form, "addSubTermMenuButtonItem_Activate");
				string segel = Row(grid, "Segel").TermEntry.Id;
				Assert.Contains(Row(grid, "Mast").TermEntry.Id, Domain(form).GetTermArticleById(segel).Children.Cast<string>());

				grid.SelectElement(Row(grid, "Anker"));
				// The delete asks first; Yes lets it go on, after which the name lookup returns
				// null.
				AnswerMessageBox(DialogResult.Yes);
				MainFormHarness.Call(form, "deleteTermMenuItem_Click");
				Assert.DoesNotContain("Anker", Titles(grid));
				Assert.Null(Domain(form).GetTermIdForName("Anker"));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void SearchListsMatchingTermsOpensAResultAndSaysWhenNothingMatches()
		{
			string file = MainFormHarness.NewDomain("Seefahrt", "Anker", "Boot");
			// Term pages that don't mention Boot get the phrase in place of an empty paragraph, so
			// only Anker's page should match Poller.
			foreach (string page in Directory.GetFiles(Path.GetDirectoryName(file), "*.html").Where(f => !f.EndsWith("index.html")))
				if (!File.ReadAllText(page).Contains("Boot"))
					File.WriteAllText(page, File.ReadAllText(page).Replace("<p></p>", "<p>Das Tau am Poller</p>"));
			MainForm form = MainFormHarness.Start(file);
			try
			{
				SandDockManager docks = Field<SandDockManager>(form, "sandDockManager");
				ComboBox box = Field<ComboBoxItem>(form, "searchComboBoxItem").ComboBox;
				int tabs = docks.Documents.Length;
				// An empty query opens no new tab.
				box.Text = "";
				MainFormHarness.Call(form, "searchButtonItem_Activate");
				Assert.Equal(tabs, docks.Documents.Length);

				string page = null;
				// Up to forty tries with 250 ms of pumping each, about ten seconds, until the
				// search finds the new text and the result page names Anker.
				for (int i = 0; i < 40 && (page == null || !page.Contains("Anker")); i++)
				{
					MainFormHarness.Pump(250);
					box.Text = "Poller";
					MainFormHarness.Call(form, "searchButtonItem_Activate");
					page = Current(form).HtmlEditor.InnerHtml;
				}
				Assert.Contains("<p>1 term", page);
				Assert.DoesNotContain("Boot", page);
				// Takes the first link whose address contains newtab; the attribute is
				// HTML-encoded (& as &amp;), so it is decoded before navigating.
				string link = System.Text.RegularExpressions.Regex.Match(page, "href=\"([^\"]*newtab[^\"]*)\"").Groups[1].Value;
				// Passing the link to BeforeNavigate acts as a click on it and opens the term.
				MainFormHarness.Call(form, "HtmlEditor_BeforeNavigate", Current(form).HtmlEditor, new Comzept.Genesis.NetRix.Events.BeforeNavigateEventArgs(System.Web.HttpUtility.HtmlDecode(link)));
				Assert.Equal("Anker", Current(form).CurrentArticle.Title);

				// A query with no match yields a page that names the query and lists no term.
				box.Text = "Segel";
				MainFormHarness.Call(form, "searchButtonItem_Activate");
				Assert.Contains("Segel", Current(form).HtmlEditor.InnerHtml);
				Assert.DoesNotContain("Anker", Current(form).HtmlEditor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void WikipediaLanguageMenuSearchAndImportMakeANewTerm()
		{
			// The server answers paths registered with Add and records the paths asked for in
			// Requested.
			using (LocalHttpServer server = new LocalHttpServer())
			{
				// The languages file the program reads; U3_APP_DATA_PATH is where it looks first.
				string data = Path.Combine(Path.GetTempPath(), "lormezo-wiki-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(data);
				// German points at the local server; French is listed but never requested.
				File.WriteAllText(Path.Combine(data, "wikipedia.xml"), "<Wikipedia><Language><Culture>de</Culture><Domain>" + server.Host + "</Domain></Language>"
					+ "<Language><Culture>fr</Culture><Domain>fr.wikipedia.org</Domain></Language></Wikipedia>");
				// Set before Start, so the form reads this file when it builds the language menu.
				Environment.SetEnvironmentVariable("U3_APP_DATA_PATH", data);
				// The page content lies between the start and end content markers the import
				// reads.
				server.Add("/wiki/Special:Search/Leuchtturm", "<html><h1 class=\"firstHeading\">Leuchtturm</h1><!-- start content --><p>Ein Turm am <a href=\"/wiki/Hafen\">Hafen</a>.</p><!-- end content --></html>");
				server.Add("/wiki/Special:Search/Hafen", "<html><!-- start content --><p>Schiffe legen an.</p><!-- end content --></html>");
				MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Anker"));
				try
				{
					DropDownMenuItem languages = Field<DropDownMenuItem>(form, "wikiLangDropDownMenuItem");
					Assert.Equal(2, languages.Items.Count);
					// Each language item carries its WikiLanguage in Tag.
					MenuButtonItem local = languages.Items.Cast<MenuButtonItem>().First(i => ((WikiLanguage)i.Tag).Culture == "de");
					// Activating the item checks it and stores the same WikiLanguage on the
					// drop-down's Tag.
					MainFormHarness.Call(form, "wikiLangeComboBoxItem_Activate", local, EventArgs.Empty);
					Assert.True(local.Checked);
					Assert.Same(local.Tag, languages.Tag);

					Field<ComboBoxItem>(form, "wikiSearchComboBoxItem").ComboBox.Text = "Leuchtturm";
					MainFormHarness.Call(form, "wikiSearchButtonItem_Activate");
					// Fetching runs after the call returns; the tab switches to the Wikipedia
					// protocol once the page is shown.
					Until(() => Current(form).Protocol == lormeZo.Infrastructure.BrowserProtocol.Wikipedia);
					Assert.Contains("Ein Turm am <a href=\"wiki://Hafen\">Hafen</a>.", Current(form).HtmlEditor.InnerHtml);

					MainFormHarness.Call(form, "importWikiButtonItem_Activate");
					// The import adds a term named after the shown page; its text is written to
					// <id>.html in the domain folder.
					Until(() => Domain(form).GetTermIdForName("Leuchtturm") != null);
					string id = Domain(form).GetTermIdForName("Leuchtturm");
					Assert.Contains("Ein Turm am ", File.ReadAllText(Path.Combine(Domain(form).BaseDirectory, id + ".html")));
					Assert.Contains(Field<SandGrid>(form, "indexSandGrid").Rows.Cast<TermGridRow>(), r => r.TermEntry.Id == id);

					// A result's link opens its page from the same server.
					MainFormHarness.Call(form, "HtmlEditor_BeforeNavigate", Current(form).HtmlEditor, new Comzept.Genesis.NetRix.Events.BeforeNavigateEventArgs("wiki://Hafen"));
					Until(() => Current(form).HtmlEditor.InnerHtml.Contains("Schiffe legen an."));
					Assert.Contains("/wiki/Special:Search/Hafen", server.Requested);
				}
				finally
				{
					form.Dispose();
					Environment.SetEnvironmentVariable("U3_APP_DATA_PATH", null);
				}
			}
		}

		static string[] Children(TreeNode node)
		{
			// Not sorted, unlike Titles, since node order is what the outline tests check.
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		// Selects an outline node as a click does: MouseDown records it, then the tree selects it.
		static void Click(MainForm form, TreeNode node)
		{
			typeof(MainForm).GetField("outlineTreeSelectedNode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, node);
			node.TreeView.SelectedNode = node;
		}

		[Fact]
		public void ViewMenuSwitchesPanesAndOutlineMovesSortsAndRenamesTermsAndHistoryReopensThem()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Anker", "Boot", "Hafen"));
			try
			{
				TD.Eyefinder.NavigationBar bar = Field<TD.Eyefinder.NavigationBar>(form, "navigationBar");
				// Each view item selects its pane; the pane fields are named after the pane in
				// lower case, except Pictures, which is images.
				foreach (string pane in new[] { "Outline", "History", "Pictures", "Attachments", "Index" })
				{
					MainFormHarness.Call(form, "view" + pane + "MenuButtonItem_Activate");
					Assert.Same(bar.SelectedPane, Field<TD.Eyefinder.NavigationPane>(form, (pane == "Pictures" ? "images" : pane.ToLower()) + "NavigationPane"));
				}
				MainFormHarness.Call(form, "viewOutlineMenuButtonItem_Activate");
				TreeView tree = Field<TreeView>(form, "outlineTreeView2");
				Until(() => tree.Nodes.Count == 1 && tree.Nodes[0].Nodes.Count == 3);
				TreeNode root = tree.Nodes[0];
				Assert.Equal(new[] { "Anker", "Boot", "Hafen" }, Children(root));
				// Every node is drawn in the default colour or a fully opaque one.
				Assert.All(root.Nodes.Cast<TreeNode>(), n => Assert.True(n.ForeColor.IsEmpty || n.ForeColor.A == 255, n.Text + " is drawn in " + n.ForeColor));

				// Selecting a node opens its term in the current tab.
				Click(form, root.Nodes[2]);
				Assert.Equal("Hafen", Current(form).CurrentArticle.Title);
				// Up swaps Hafen with its previous sibling Boot.
				MainFormHarness.Call(form, "upButton_Click");
				Until(() => Children(tree.Nodes[0]).SequenceEqual(new[] { "Anker", "Hafen", "Boot" }));
				Assert.Equal(new[] { "Anker", "Hafen", "Boot" }, Children(tree.Nodes[0]));
				// Right puts Hafen under its previous sibling Anker, both in the tree and in
				// Anker's list of children.
				MainFormHarness.Call(form, "rightButton_Click");
				Until(() => tree.Nodes[0].Nodes.Count == 2);
				string anker = Domain(form).GetTermIdForName("Anker"), hafen = Domain(form).GetTermIdForName("Hafen");
				Assert.Contains(hafen, Domain(form).GetTermArticleById(anker).Children.Cast<string>());
				Assert.Equal(new[] { "Hafen" }, Children(tree.Nodes[0].Nodes[0]));
				Click(form, tree.Nodes[0].Nodes[0].Nodes[0]);
				// Left moves the selected Hafen back to the level of its former parent.
				MainFormHarness.Call(form, "leftButton_Click");
				Until(() => tree.Nodes[0].Nodes.Count == 3);
				Assert.DoesNotContain(hafen, Domain(form).GetTermArticleById(anker).Children.Cast<string>());

				// Sorting works on the children of the clicked node, here the root.
				Click(form, tree.Nodes[0]);
				MainFormHarness.Call(form, "sortAlphaDescMenuButtonItem_Activate");
				Until(() => Children(tree.Nodes[0]).SequenceEqual(new[] { "Hafen", "Boot", "Anker" }));
				Assert.Equal(new[] { "Hafen", "Boot", "Anker" }, Children(tree.Nodes[0]));
				Click(form, tree.Nodes[0]);
				MainFormHarness.Call(form, "sortmenuButtonItem_Activate");
				Until(() => Children(tree.Nodes[0]).SequenceEqual(new[] { "Anker", "Boot", "Hafen" }));
				Assert.Equal(new[] { "Anker", "Boot", "Hafen" }, Children(tree.Nodes[0]));
				// The ascending sort also reorders the domain's outline, not only the tree.
				Assert.Equal(new[] { "Anker", "Boot", "Hafen" }, Domain(form).Outline.DirectChildren.Values.Select(t => t.Title));

				TreeNode boot = tree.Nodes[0].Nodes[1];
				Click(form, boot);
				MainFormHarness.Call(form, "renameMenuButtonItem_Activate");
				// Rename only turns on label editing; the new name arrives through AfterLabelEdit,
				// called directly here.
				Assert.True(tree.LabelEdit);
				MainFormHarness.Call(form, "outlineTreeView2_AfterLabelEdit", tree, new NodeLabelEditEventArgs(boot, "Kahn"));
				Assert.Equal("Kahn", Domain(form).GetTermArticleById(Domain(form).GetTermIdForName("Kahn")).Title);
				Assert.Null(Domain(form).GetTermIdForName("Boot"));

				ListBox history = Field<ListBox>(form, "historyListBox");
				// Hafen is in the history because it was opened earlier in this test.
				Assert.Contains(history.Items.Cast<object>(), h => h.ToString().Contains("Hafen"));
				MainFormHarness.Call(form, "viewHistoryMenuButtonItem_Activate");
				// Selecting a history entry reopens that term.
				history.SelectedItem = history.Items.Cast<object>().First(h => h.ToString().Contains("Hafen"));
				Assert.Equal("Hafen", Current(form).CurrentArticle.Title);
			}
			finally
			{
				form.Dispose();
			}
		}

		static T Private<T>(object target, string name)
		{
			// Finds only instance non-public fields declared on the object's runtime type.
			return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
		}

		// Fills the reference dialog as a user does and confirms it.
		static void FillReference(EditReference dialog, int type, string author, string title, string url)
		{
			// type is an index into the dialog's type list.
			Private<ComboBox>(dialog, "typeComboBox").SelectedIndex = type;
			Private<TextBox>(dialog, "authorTextBox").Text = author;
			Private<TextBox>(dialog, "titleTextBox").Text = title;
			Private<TextBox>(dialog, "urlTextBox").Text = url;
			Private<Button>(dialog, "okButton").PerformClick();
		}

		[Fact]
		public void ManageReferencesAddsEditsAndDeletesBookAndWebReferences()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Anker"));
			try
			{
				// The manage dialog blocks the test until closed, so row snapshots, an exception
				// and the offered types are kept in locals and asserted afterwards.
				string[][] shown = new string[4][];
				Exception failure = null;
				string offered = null;
				MainFormHarness.WhenShown<ManageReferences>(m =>
				{
					try
					{
						SandGrid grid = Private<SandGrid>(m, "referencesSandGrid");
						// Each row as "author|title", sorted so the comparison ignores grid order.
						Func<string[]> rows = () => grid.Rows.Select(r => r.GetCellValue(grid.Columns[0]) + "|" + r.GetCellValue(grid.Columns[2])).OrderBy(t => t).ToArray();
						// The program's own types, Book first and the default.
						MainFormHarness.WhenShown<EditReference>(d => { ComboBox types = Private<ComboBox>(d, "typeComboBox"); offered = types.Text + ": " + string.Join(", ", types.Items.Cast<string>()); FillReference(d, 0, "Melville, Herman", "Moby Dick", ""); });
						MainFormHarness.Call(m, "addButtonItem_Activate");
						// Index 5 is Website in the list that the earlier dialog offered.
						MainFormHarness.WhenShown<EditReference>(d => FillReference(d, 5, "Muster, Max", "Seekarten", "http://127.0.0.1/karten"));
						MainFormHarness.Call(m, "addButtonItem_Activate");
						shown[0] = rows();
						// Filter index 1 keeps only the Book reference; index 0 shows all again.
						Private<ToolStripComboBox>(m, "typeFilterComboBoxItem").ComboBox.SelectedIndex = 1;
						shown[3] = rows();
						Private<ToolStripComboBox>(m, "typeFilterComboBoxItem").ComboBox.SelectedIndex = 0;
						grid.SelectElement(grid.Rows.First(r => (string)r.GetCellValue(grid.Columns[2]) == "Moby Dick"));
						MainFormHarness.WhenShown<EditReference>(d => { Private<TextBox>(d, "titleTextBox").Text = "Moby-Dick"; Private<Button>(d, "okButton").PerformClick(); });
						MainFormHarness.Call(m, "editButtonItem_Activate");
						shown[1] = rows();
						grid.SelectElement(grid.Rows.First(r => (string)r.GetCellValue(grid.Columns[2]) == "Seekarten"));
						AnswerMessageBox(DialogResult.Yes);
						MainFormHarness.Call(m, "deleteButtonItem_Activate");
						shown[2] = rows();
					}
					catch (Exception e) { failure = e; }
					// Set even after a failure, so the manage dialog closes and the menu handler
					// returns.
					m.DialogResult = DialogResult.OK;
				});
				MainFormHarness.Call(form, "manageSourcesMenuItem_Click");
				Assert.Null(failure);
				Assert.Equal("Book: Book, Webpage, Magazine Article, Journal, URL, Website, Web reference", offered);
				Assert.Equal(new[] { "Melville, Herman|Moby Dick", "Muster, Max|Seekarten" }, shown[0]);
				Assert.Equal(new[] { "Melville, Herman|Moby Dick" }, shown[3]);
				Assert.Equal(new[] { "Melville, Herman|Moby-Dick", "Muster, Max|Seekarten" }, shown[1]);
				Assert.Equal(new[] { "Melville, Herman|Moby-Dick" }, shown[2]);
				// After the delete the manager holds one reference, the book.
				Reference book = ReferenceManager.GetInstance().References.Cast<Reference>().Single();
				Assert.Equal(ReferenceType.Book, book.ReferenceType);
				// After InitDomain for the domain, the single reference still carries the edited
				// title.
				ReferenceManager.GetInstance().InitDomain(Domain(form));
				Assert.Equal("Moby-Dick", ReferenceManager.GetInstance().References.Cast<Reference>().Single().Title);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void OrderGoogleAndWebLinksHandTheAddressToXdgOpen()
		{
			// The desktop's opener, xdg-open, stands in as a script that notes what it is given.
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lormezo-open-" + Guid.NewGuid().ToString("N"))).FullName, opened = Path.Combine(dir, "opened");
			// The script appends its first argument to the opened file, one line per call.
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// Put in front of PATH so this script is found before any real xdg-open.
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Hafen"));
			try
			{
				// The order, Google and web-link actions each pass one address on, three lines in
				// all.
				MainFormHarness.Call(form, "orderMenuButtonItem_Activate");
				// The Tag holds the query; its space is sent as "+", as the check below expects.
				MainFormHarness.Call(form, "googleMenuButtonItem_Activate", new MenuButtonItem { Tag = "Hafen Kai" }, EventArgs.Empty);
				MainFormHarness.Call(form, "HtmlEditor_BeforeNavigate", Current(form).HtmlEditor, new Comzept.Genesis.NetRix.Events.BeforeNavigateEventArgs("http://127.0.0.1/seekarte#nord"));
				Until(() => File.Exists(opened) && File.ReadAllLines(opened).Length == 3);
				string[] lines = File.ReadAllLines(opened);
				Assert.Contains(lines, l => l.StartsWith("http://www.order-site.example/order.aspx?locale="));
				Assert.Contains(lines, l => l.StartsWith("http://www.google.de/search?") && l.EndsWith("&q=Hafen+Kai"));
				// A plain web link is handed over unchanged, fragment included.
				Assert.Contains("http://127.0.0.1/seekarte#nord", lines);
			}
			finally
			{
				form.Dispose();
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		// Runs start (which calls DoDragDrop) and returns the data it drags: Mono's drag loop runs
		// an invoked call, which reads the drag's data and ends the loop as a release would.
		static IDataObject Dragged(Control source, Action start)
		{
			IDataObject data = null;
			Action take = delegate
			{
				// The drag state sits in a static Dnd field of Mono's X11 backend.
				object dnd = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Dnd", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
				object drag = Private<object>(dnd, "drag_data");
				data = (IDataObject)drag.GetType().GetField("Data").GetValue(drag);
				// Clearing tracking ends the drag loop, so start returns after data is set; if
				// take never runs, data stays null and the caller's NotNull check fails.
				dnd.GetType().GetField("tracking", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(dnd, false);
			};
			// Waits 300 ms so DoDragDrop has entered its loop before take is posted to the UI
			// thread.
			new System.Threading.Thread(() => { System.Threading.Thread.Sleep(300); source.BeginInvoke(take); }).Start();
			start();
			return data;
		}

		static void Raise(Control target, string handler, DragEventArgs e)
		{
			// Calls the protected handler taking DragEventArgs directly, as the control would
			// receive it during a real drop.
			typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(DragEventArgs) }, null).Invoke(target, new object[] { e });
		}

		[Fact]
		public void AnOutlineTermDraggedOntoTheEditedTermsChildrenBecomesItsChild()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Anker", "Hafen"));
			try
			{
				DomainController dc = Domain(form);
				string anker = dc.GetTermIdForName("Anker"), hafen = dc.GetTermIdForName("Hafen");
				form.OpenTerm(hafen, true);
				// The term must be in edit mode for its children grid to accept drops.
				MainFormHarness.Call(form, "editcurrentTermMenuItem_Click");
				MainFormHarness.Call(form, "viewOutlineMenuButtonItem_Activate");
				TreeView tree = Field<TreeView>(form, "outlineTreeView2");
				Until(() => tree.Nodes.Count == 1 && tree.Nodes[0].Nodes.Count == 2);
				TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Anker");
				IDataObject data = Dragged(tree, () => MainFormHarness.Call(form, "outlineTreeView2_ItemDrag", tree, new ItemDragEventArgs(MouseButtons.Left, node)));
				Assert.NotNull(data);

				SandGrid children = Private<SandGrid>(Current(form), "childrenSandGrid");
				// Copy is allowed and the effect starts as None, so a Copy afterwards shows the
				// grid accepted the data.
				DragEventArgs over = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
				Raise(children, "OnDragOver", over);
				Assert.Equal(DragDropEffects.Copy, over.Effect);
				Raise(children, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				// The drop is in the domain only after saving; the outline then shows Anker under
				// Hafen.
				MainFormHarness.Call(form, "saveMenuItem_Click");
				Assert.Contains(anker, dc.GetTermArticleById(hafen).Children.Cast<string>());
				Until(() => tree.Nodes[0].Nodes.Count == 1);
				Assert.Equal(new[] { "Anker" }, Children(tree.Nodes[0].Nodes[0]));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void PicturesAndAttachmentsListTheTermsFilesAndOpenAPicture()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Kran"));
			try
			{
				DomainController dc = Domain(form);
				TermArticle kran = dc.GetTermArticleById(dc.GetTermIdForName("Kran"));
				Directory.CreateDirectory(Path.Combine(dc.BaseDirectory, "images"));
				// Writes image bytes from the base64 text into the domain's images folder.
				File.WriteAllBytes(Path.Combine(dc.BaseDirectory, "images/kran.png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
				string manual = Path.Combine(dc.BaseDirectory, "handbuch.txt");
				File.WriteAllText(manual, "Hebt Lasten");
				// The image path is relative to the domain folder, the attachment path absolute.
				kran.Images = new System.Collections.ArrayList { "images/kran.png" };
				kran.Attachments = new System.Collections.ArrayList { manual };
				dc.SaveTermArticle(kran);

				SandGrid images = Field<SandGrid>(form, "imagesSandGrid"), files = Field<SandGrid>(form, "attachmentsSandGrid");
				MainFormHarness.Call(form, "viewPicturesMenuButtonItem_Activate");
				MainFormHarness.Call(form, "imagesRefreshMenuButtonItem_Activate");
				MainFormHarness.Call(form, "refreshAttachmentsMenuButtonItem_Activate");
				Until(() => images.Rows.Count == 1 && files.Rows.Count == 1);
				Assert.Equal("kran.png", Path.GetFileName(((ImageGridRow)images.Rows[0]).Filename));
				// The attachment row keeps the path exactly as stored, read through reflection.
				Assert.Equal(manual, files.Rows[0].GetType().GetProperty("Filename").GetValue(files.Rows[0]));

				int tabs = Field<SandDockManager>(form, "sandDockManager").Documents.Length;
				images.SelectElement(images.Rows[0]);
				// Opening the picture adds a tab titled with its file name that shows it with the
				// Image protocol.
				MainFormHarness.Call(form, "openImageTabMenuButtonItem_Activate");
				Assert.Equal(tabs + 1, Field<SandDockManager>(form, "sandDockManager").Documents.Length);
				Assert.Equal("kran.png", Field<SandDockManager>(form, "sandDockManager").ActiveTabbedDocument.Text);
				Assert.Equal(lormeZo.Infrastructure.BrowserProtocol.Image, Current(form).Protocol);
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}

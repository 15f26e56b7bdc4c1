/*
 * Drives the newer screen controls against a real FileProjectController built in a fresh temp
 * directory, calling the screens' private handlers by reflection and checking the project's state
 * afterwards. Each test hosts its controls in a visible form from Show and waits with Until, which
 * pumps messages until a condition holds. Modal dialogs block the handler that shows them, so the
 * WhenShown, Pick, Answer and ChooseFile helpers must be armed before that call. They use timers
 * that fire inside the dialog's own message loop. The static answered set and lookup form carry
 * dialog state from one answer to the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Lormezo.CommonControls;
using Lormezo.CommonControls.Controls;
using Lormezo.ContentControl;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Serializer = Lormezo.Core.Serialization.Serializer;
using Xunit;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	// The newer screens' commands on a real FileProjectController, run through the screens' own handlers.
	public class NewerScreensTests
	{
		/// <summary>
		/// Builds a throwaway project titled Hafen in a unique temp folder and returns a loaded
		/// controller with one top-level article for each given title, in the given order. Passing
		/// no titles gives an empty project.
		/// </summary>
		static FileProjectController NewProject(params string[] titles)
		{
			// The GUID in "N" form is 32 hex digits without dashes, so every test gets its own
			// folder and no test reads another's files.
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, FileProjectController.GetProjectFilename("Hafen"));
			// The empty outline and index are written beside the project file before the
			// controller is created from it and asked to load them.
			Serializer.SaveOutline(Path.Combine(dir, "outline.lcf"), NodeTree<TermEntry>.NewTree());
			Serializer.SaveIndex(new List<TermEntry>(), Path.Combine(dir, "index.xml"));
			Serializer.SaveProject(new DomainArticle { Title = "Hafen" }, file);
			var pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			// Each article is created, its data saved, and then added with a null parent, which
			// makes it top-level.
			foreach (string title in titles)
			{
				Article article = pc.CreateArticle(title);
				pc.SaveArticleData(article);
				pc.AddNewArticle(article, null);
			}
			return pc;
		}

		/// <summary>
		/// Finds a method by name and parameter count, searching from the runtime type up through
		/// each base class. It looks only at the members each level declares, so private handlers
		/// inherited from a base are found too. With no arguments it looks for an event-handler
		/// shape of two parameters and passes the object itself as sender with EventArgs.Empty. For
		/// example, Call(index, "x") runs x(index, EventArgs.Empty). The first match wins,
		/// most-derived first, and its return value is passed back (null for void).
		/// </summary>
		static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == (args.Length == 0 ? 2 : args.Length))
						return m.Invoke(o, args.Length == 0 ? new object[] { o, EventArgs.Empty } : args);
			// Reached only when no level of the hierarchy declares a matching name and parameter
			// count.
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// Polls done while pumping messages and fails the test if it is still false after the
		/// given number of seconds. CallerLineNumber lets a failed wait say which call timed out.
		/// </summary>
		static void Until(Func<bool> done, int seconds = 30, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
		{
			// The state that ended the wait is the one judged: a grid refilling may not hold it a moment later.
			bool reached = false;
			// done runs before the time check, so it is tried at least once even with zero
			// seconds. With the 30 s default and 50 ms pumps, the loop makes at most about 600
			// rounds.
			for (DateTime end = DateTime.Now.AddSeconds(seconds); !(reached = done()) && DateTime.Now < end; )
				Pump(50);
			Assert.True(reached, "Until at line " + line);
		}

		// Answers the next visible window of the given type name (a dialog the handler shows modally),
		// never one answered while it is still shown: a closing dialog can still be visible when the next one is awaited.
		static readonly HashSet<Form> answered = new HashSet<Form>();
		/// <summary>
		/// The WinForms timer ticks on the UI thread every 100 ms whenever messages are pumped,
		/// including inside a handler's ShowDialog loop, so it can answer a dialog the test thread
		/// is blocked on. One call answers one dialog.
		/// </summary>
		static void WhenShown(string typeName, Action<Form> answer)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// Forms that were hidden or closed are pruned, so a dialog object shown again
				// later can be answered again.
				answered.RemoveWhere(o => !o.Visible || !Application.OpenForms.Cast<Form>().Contains(o));
				// LastOrDefault picks the most recently opened matching window, for when a dialog
				// opens over another of the same type.
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible && o.GetType().Name == typeName && !answered.Contains(o));
				if (f == null)
					return;
				// The timer is disposed before answering: the answer may open another modal loop,
				// in which further ticks would otherwise answer the same form again.
				timer.Dispose();
				answered.Add(f);
				answer(f);
			};
			timer.Start();
		}

		/// <summary>
		/// Hosts the control filling a 900×700 form and shows it non-modally, so the control gets a
		/// window handle and real layout. The caller disposes the form.
		/// </summary>
		static Form Show(Control control)
		{
			Form form = new Form { Size = new Size(900, 700) };
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			return form;
		}

		/// <summary>
		/// Yields every node depth-first in pre-order, parents before their children, recursing
		/// lazily through each node's Nodes.
		/// </summary>
		static IEnumerable<Node> All(NodeCollection nodes)
		{
			foreach (Node n in nodes)
			{
				yield return n;
				foreach (Node c in All(n.Nodes))
					yield return c;
			}
		}

		[Fact]
		public void IndexAndOutlineAddRenameDeleteMoveAndSetHome()
		{
			// Three top-level articles in the order Hafen, Kran, Kai, which the move asserts below
			// start from.
			FileProjectController pc = NewProject("Hafen", "Kran", "Kai");
			string hafen = pc.GetArticleIdByName("Hafen"), kran = pc.GetArticleIdByName("Kran"), kai = pc.GetArticleIdByName("Kai");
			var index = new IndexGrid { ProjectController = pc };
			var outline = new OutlineGrid { ProjectController = pc };
			var split = new SplitContainer();
			split.Panel1.Controls.Add(index);
			split.Panel2.Controls.Add(outline);
			index.Dock = outline.Dock = DockStyle.Fill;
			using (Form form = Show(split))
			{
				index.Refresh();
				outline.Refresh();
				// The grids' menu commands ask the host; the host does them on the project.
				index.AddArticle += (s, e) => { Article a = pc.CreateArticle("Poller"); pc.SaveArticleData(a); pc.AddNewArticle(a, e.Id); };
				index.DeleteArticle += (s, e) => pc.DeleteArticle(e.Id, false, null, false);
				outline.SetHomeArticle += (s, e) => pc.SetHomeArticleId(e.Id);
				// With Kran selected, the add-sub-article command raises AddArticle, and the
				// grid's id list grows from three to four.
				index.SelectedArticleId = kran;
				Call(index, "addSubArticleMenuButtonItem_Activate");
				Until(() => Field<List<string>>(index, "articleIds").Count == 4);
				string poller = pc.GetArticleIdByName("Poller");
				Assert.Equal(new[] { "Poller" }, pc.GetChildArticles(kran).Select(a => a.Title));
				// The outline refreshes on its own; the wait ends once some node, at any depth,
				// carries Poller's id.
				Until(() => All(outline.Controls.OfType<AdvTree>().Single().Nodes).Any(n => n.DataKeyString == poller));

				pc.RenameArticle(poller, "Festmacher");
				// The wait holds until the index has a selection again and the project entry
				// carries the new title.
				Until(() => index.SelectedTermEntry != null && pc.GetArticleEntryById(poller).Title == "Festmacher");

				// Move commands: Kai up before Kran, then under Hafen.
				outline.SelectedArticleId = kai;
				// Kai moves from third to second place among the top-level articles.
				outline.MoveUp();
				Assert.Equal(new[] { "Hafen", "Kai", "Kran" }, pc.Outline.Root.DirectChildren.Values.Select(a => a.Title));
				// MoveRight makes Kai a child of the sibling just above it, which is now Hafen.
				outline.MoveRight();
				Assert.Equal(new[] { "Kai" }, pc.GetChildArticles(hafen).Select(a => a.Title));
				// MoveLeft puts Kai back among the top-level articles, leaving Hafen without
				// children.
				outline.MoveLeft();
				Assert.Empty(pc.GetChildArticles(hafen));

				// Dragging Kran onto the middle of Hafen's row makes it Hafen's child.
				AdvTree tree = outline.Controls.OfType<AdvTree>().Single();
				Node kranNode = All(tree.Nodes).First(n => n.DataKeyString == kran), hafenNode = All(tree.Nodes).First(n => n.DataKeyString == hafen);
				// The row's bounds come from the node's View field; the drop point sits 5 px into
				// the row at half its height, away from the edges where a drop would land before
				// or after the row.
				Rectangle b = Field<TreeNode>(hafenNode, "View").Bounds;
				// DragEventArgs carries screen coordinates, so the point inside the tree is
				// converted first.
				Point p = tree.PointToScreen(new Point(b.Left + 5, b.Top + b.Height / 2));
				// OnDragDrop is invoked directly with a DataObject wrapping the dragged node, so
				// no real drag loop is needed.
				Call(tree, "OnDragDrop", new DragEventArgs(new DataObject(kranNode), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
				Assert.Equal(new[] { "Kran" }, pc.GetChildArticles(hafen).Select(a => a.Title));

				outline.SelectedArticleId = kai;
				// Runs the outline's set-as-home command for the selected Kai, which the host
				// turns into SetHomeArticleId.
				Call(outline, "setAsHomeMenuButtonItem_Activate");
				Assert.Equal(kai, pc.Project.HomeArticleId);

				index.SelectedArticleId = poller;
				// Poller, now named Festmacher, is deleted through the host handler, so the list
				// shrinks back to three and the name lookup returns null.
				Call(index, "deleteTermMenuItem_Activate");
				Until(() => Field<List<string>>(index, "articleIds").Count == 3);
				Assert.Null(pc.GetArticleIdByName("Festmacher"));
			}
			pc.Dispose();
		}
			// The text of an article as saved, read back by a text control.
		static TXTextControl.ServerTextControl Saved(FileProjectController pc, string id)
		{
			// A ServerTextControl must be created before it can load anything.
			var tx = new TXTextControl.ServerTextControl();
			tx.Create();
			// The saved bytes are fetched for the project's format and read as the internal
			// Unicode format.
			tx.Load(pc.GetArticleContent(id, pc.Project.Format), TXTextControl.BinaryStreamType.InternalUnicodeFormat);
			return tx;
		}

		[Fact]
		public void ArticleViewEditsTheTextInTheEditorThenSavesOrCancels()
		{
			FileProjectController pc = NewProject("Kai");
			string kai = pc.GetArticleIdByName("Kai");
			// A blank 64×64 PNG in the temp folder serves as the image to insert.
			string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
			using (var bmp = new Bitmap(64, 64))
				bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			var view = new ArticleView(pc, null);
			using (Form form = Show(view))
			{
				view.NavigateArticleId(kai);
				view.IsEditing = true;
				// Nothing is changed yet: a host closing the view saves it without asking.
				Assert.False(view.IsDirty);
				IEditor editor = view.Editor;
				// The editor's private text control is used to set selections, which IEditor does
				// not expose.
				var tc = Field<TXTextControl.TextControl>(editor, "textControl");
				editor.InsertText("Poller", null, false);
				// After inserting "Poller", the selection covers its six characters, 0 to 5, so
				// the bold, italic, bullet and style changes below apply to that word.
				tc.Selection.Start = 0;
				tc.Selection.Length = 6;
				editor.Bold = true;
				editor.Italic = true;
				editor.ListFormatBullets();
				// The last entry of the available formats is chosen and kept, so the saved text
				// can be compared with it.
				string style = editor.AvailableFormats.Last();
				editor.CurrentFormat = style;
				// The caret moves to the end so the link, date, table and image follow the
				// formatted word.
				tc.Selection.Start = tc.Text.Length;
				WhenShown("InsertHyperlink", f =>
				{
					Field<TextBox>(f, "urlTextBox").Text = "example.org";
					Field<TextBox>(f, "linkTextTextBox").Text = "Hafenamt";
					Field<Button>(f, "insertButton").PerformClick();
				});
				Call(view, "hyperlinkMenuButtonItem_Activate");
				view.InsertDateTime(false);
				editor.InsertTable();
				editor.InsertImage(png);
				// The many inserts mark the view dirty, and SaveAndClose both saves and leaves
				// edit mode.
				Assert.True(view.IsDirty);
				view.SaveAndClose();
				Assert.False(view.IsEditing);

				var saved = Saved(pc, kai);
				Assert.Contains("Poller", saved.Text);
				// The date inserted earlier is expected in the current culture's short date
				// pattern.
				Assert.Contains(DateTime.Now.ToString("d"), saved.Text);
				// Position 1 lies inside "Poller", so the selection reports that word's
				// formatting.
				saved.Selection.Start = 1;
				Assert.True(saved.Selection.Bold && saved.Selection.Italic);
				Assert.Equal(style, saved.Selection.FormattingStyle);
				Assert.Equal(TXTextControl.ListType.Bulleted, saved.Selection.ListFormat.Type);
				Assert.Equal("http://example.org", saved.HypertextLinks.Cast<TXTextControl.HypertextLink>().Single().Target);
				Assert.Single(saved.Tables.Cast<object>());
				Assert.Single(saved.Images.Cast<object>());
				// Saving an article that holds a picture gives it an entry in the project's image
				// index.
				Assert.True(pc.Project.ImageIndex.ContainsKey(kai));

				// Bullets again take the list away; Cancel throws the edit away.
				view.IsEditing = true;
				view.Editor.ListFormatBullets();
				Assert.False(view.Editor.IsListFormatBullets);
				// Numbering over the last three paragraphs makes exactly those a numbered list.
				tc = Field<TXTextControl.TextControl>(view.Editor, "textControl");
				// end is the length before the insert, so the character at end is the newline that
				// opens the three new paragraphs.
				int end = tc.Selection.Start = tc.Text.Length;
				// The inserted text is 15 characters: newline, Rot (3), newline, Gruen (5),
				// newline, Gelb (4).
				view.Editor.InsertText("\nRot\nGruen\nGelb", null, false);
				tc.Selection.Start = end + 1;
				// Starting at end+1, 14 characters cover "Rot\nGruen\nGelb" exactly, leaving out
				// the newline that precedes them.
				tc.Selection.Length = 14;
				view.Editor.ListFormatArabicNumbers();
				// Positions end+1, end+5 and end+11 are the first letters of Rot, Gruen and Gelb
				// and should be numbered. At end, the caret is still in the old last paragraph and
				// should not be.
				foreach (int at in new[] { end, end + 1, end + 5, end + 11 })
				{
					tc.Selection.Start = at;
					Assert.Equal(at > end, view.Editor.IsListFormatNumbered);
				}
				view.Editor.InsertText("Leuchtturm");
				view.Cancel();
				// After Cancel, the word is missing both from the saved content and from the text
				// the editor shows again.
				Assert.DoesNotContain("Leuchtturm", Saved(pc, kai).Text);
				Assert.DoesNotContain("Leuchtturm", Field<TXTextControl.TextControl>(view.Editor, "textControl").Text);
			}
			pc.Dispose();
		}
			/// <summary>
			/// Searches the control tree depth-first for a Button whose text, with "&amp;" mnemonic
			/// markers removed, equals text; "&amp;OK" matches "OK". Returns the first match or
			/// null.
			/// </summary>
			static Button Button(Control root, string text)
		{
			foreach (Control c in root.Controls)
			{
				if (c is Button && ((Button)c).Text.Replace("&", "") == text)
					return (Button)c;
				Button b = Button(c, text);
				if (b != null)
					return b;
			}
			return null;
		}

		// Answers the next LookupArticle by picking the article in its index tab, again until it
		// is picked: the index may still be loading when the dialog first shows. An article view
		// shows one dialog again and again, which Mono lists among the open forms only the first time.
		static Form lookup;
		/// <summary>
		/// One call answers one LookupArticle. The tick keeps retrying until the index grid accepts
		/// the selection, then confirms the dialog.
		/// </summary>
		static void Pick(string articleId)
		{
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				// When the open-forms list no longer shows the dialog, the form remembered from
				// the last answer is tried instead.
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Visible && o.GetType().Name == "LookupArticle") ?? lookup;
				if (f == null || !f.Visible)
					return;
				lookup = f;
				// The dialog may open on another tab, so the index tab is selected before its grid
				// is used.
				Field<SuperTabControl>(f, "superTabControl").SelectedTab = Field<SuperTabItem>(f, "indexSuperTabItem");
				IndexGrid grid = Field<IndexGrid>(f, "indexGrid");
				grid.SelectedArticleId = articleId;
				// Reading the selection back shows whether the article was already in the loaded
				// grid; if not, the next tick tries again.
				if (grid.SelectedArticleId != articleId)
					return;
				timer.Dispose();
				// The grid's double-click-or-enter handler confirms the pick and closes the
				// dialog.
				Call(f, "indexGrid_DoubleClickOrEnter");
			};
			timer.Start();
		}

		[Fact]
		public void ArticleViewEditsParentsChildrenTagsFilesReferencesPropertiesAndFollowsLinks()
		{
			FileProjectController pc = NewProject("Hafen", "Kai", "Kran");
			string hafen = pc.GetArticleIdByName("Hafen"), kai = pc.GetArticleIdByName("Kai"), kran = pc.GetArticleIdByName("Kran");
			var reference = new Reference { Title = "Hafenordnung" };
			// One reference in the project gives the reference lookup a first row to choose.
			pc.AddReference(reference, true);
			// Plan.txt and Karte.txt sit in their own fresh temp folder.
			string doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Plan.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(doc));
			System.IO.File.WriteAllText(doc, "Liegeplatz");
			string map = Path.Combine(Path.GetDirectoryName(doc), "Karte.txt");
			System.IO.File.WriteAllText(map, "Becken");
			var view = new ArticleView(pc, null);
			using (Form form = Show(view))
			{
				view.NavigateArticleId(kai);
				view.IsEditing = true;
				// Each Pick is armed before the button that opens the lookup: Hafen becomes the
				// parent, then Kran becomes the child.
				Pick(hafen);
				Call(view, "editAddParentButton_Click");
				Pick(kran);
				Call(view, "editAddChildButton_Click");
				// The new tag is typed into the tag grid's combo box and then added with the
				// grid's own command.
				Field<ComboBoxItem>(Field<EditTagsGrid>(view, "editTagsGrid"), "newTagComboBoxItem").ComboBoxEx.Text = "Liegeplatz";
				Call(Field<EditTagsGrid>(view, "editTagsGrid"), "addTagButtonItem_Activate");
				// The reference lookup is answered by selecting the grid's first row and pressing
				// OK.
				WhenShown("LookupReference", f => { Field<DataGridView>(f.Controls.OfType<Lormezo.References.ReferencesGrid>().Single(), "referencesDataGridView").Rows[0].Selected = true; Button(f, "OK").PerformClick(); });
				Call(view, "addReferenceButton_Click");
				// A file added as a copy, another as a link.
				var files = Field<EditFilesGrid>(view, "editFilesGrid");
				// DialogForm is the window of Mono's file dialog. The file name is set through the
				// OpenFileDialog's private fields. The answer for the add-mode dialog is armed
				// only after Open is pressed, because that dialog appears only then; its first
				// button adds a copy.
				WhenShown("DialogForm", f =>
				{
					OpenFileDialog dialog = Field<OpenFileDialog>(files, "openFileDialog");
					Field<ComboBox>(dialog, "fileNameComboBox").Text = doc;
					Field<Button>(dialog, "openSaveButton").PerformClick();
					WhenShown("Form", t => t.Controls[0].Controls.OfType<Button>().First().PerformClick());
				});
				Call(files, "addNewFileButtonItem_Click");
				// The second file is added as a link without any dialog.
				Assert.NotNull(view.AddFile(map, AddFileMode.Link, true));
				Field<TextBox>(view, "notesTextBox").Text = "Tiefgang 12 m";
				// The color list's index 2 is expected to be saved as blue, as the HexColor assert
				// below checks.
				Field<ComboBoxEx>(view, "markColorComboBoxEx").SelectedIndex = 2;
				// Saved while still editing, the files stay listed.
				view.Save();
				Assert.Equal(2, view.CurrentFiles.Count);
				view.SaveAndClose();

				// The article is read back from the controller after SaveAndClose to check what
				// was stored.
				Article saved = pc.GetTermArticleById(kai, true);
				Assert.Equal(new[] { hafen }, saved.Parents);
				Assert.Equal(new[] { kran }, saved.Children);
				Assert.Equal(new[] { "Kai" }, pc.GetChildArticles(hafen).Select(a => a.Title));
				Assert.Equal(new[] { "Liegeplatz" }, saved.Tags);
				Assert.Equal(new[] { reference.Id }, saved.References.Cast<string>());
				Assert.Equal("Tiefgang 12 m", saved.Notes);
				Assert.Equal(Lormezo.Core.Utilities.ArticleColor.GetHexColor(Color.Blue), saved.HexColor);
				List<Lormezo.Core.Serialization.File> attached = pc.GetArticleFiles(kai);
				Assert.Equal(2, attached.Count);
				// The copy lives at a project path of its own, not at the source file's path.
				Assert.Contains(attached, f => f.IsCopy && System.IO.File.Exists(pc.GetFullPathForFile(f)) && pc.GetFullPathForFile(f) != doc);

				// Delete the linked file from the article again.
				view.IsEditing = true;
				DataGridView fileRows = Field<DataGridView>(files, "filesDataGridView");
				fileRows.ClearSelection();
				// The selection is cleared first, so only the row whose tagged File is not a copy,
				// the link, is removed.
				fileRows.Rows.Cast<DataGridViewRow>().First(r => !((Lormezo.Core.Serialization.File)r.Tag).IsCopy).Selected = true;
				Call(files, "removeFileButtonItem_Click");
				view.SaveAndClose();
				Assert.Single(pc.GetArticleFiles(kai));
				// Added back from the project and then cancelled, it stays in the project.
				var linked = pc.Project.Files.Single(f => !f.IsCopy);
				view.IsEditing = true;
				view.AddProjectFile(linked);
				view.Cancel();
				Assert.NotNull(pc.GetFileById(linked.Id));

				// A link to Kran in the text opens Kran when the host follows it.
				view.IsEditing = true;
				Pick(kran);
				// Pick answers the lookup that the term-link command opens, so a link to Kran is
				// inserted into the text.
				Call(view, "termLinkMenuButtonItem_Activate");
				view.SaveAndClose();
				// The host turns the link's Href back into an article id and navigates to it.
				view.OpenLink += (s, e) => view.NavigateArticleId(ArticleView.GetArticleIdFromUrl(e.Href));
				var tc = Field<TXTextControl.TextControl>(view.Editor, "textControl");
				TXTextControl.HypertextLink link = tc.HypertextLinks.Cast<TXTextControl.HypertextLink>().Single();
				Call(view.Editor, "textControl_HypertextLinkClicked", tc, new TXTextControl.HypertextLinkEventArgs(link));
				// The link click is followed by the left-button mouse-up the control would send
				// next.
				Call(view.Editor, "textControl_MouseUp", tc, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				Assert.Equal(kran, view.CurrentArticle.Id);

				// Back and forward go along the articles opened.
				view.GoBack();
				Assert.Equal(kai, view.CurrentArticle.Id);
				view.GoForward();
				Assert.Equal(kran, view.CurrentArticle.Id);

				// A rename on a worker thread, as the title box makes it, reaches the link dialog kept for reuse, whose window is gone.
				Exception error = null;
				// Exceptions on another thread would not fail the test, so the rename's exception
				// is caught and checked afterwards.
				var rename = new System.Threading.Thread(() => { try { pc.RenameArticle(kran, "Kranbahn"); } catch (Exception e) { error = e; } });
				rename.Start();
				// The UI thread keeps pumping while the rename runs, so the test does not hang if
				// the rename waits on the UI thread.
				while (rename.IsAlive)
					Pump(50);
				Assert.Null(error);
				Assert.Equal("Kranbahn", pc.GetArticleEntryById(kran).Title);
			}
			pc.Dispose();
		}
		// Answers the next Mono file dialog with the given file name.
		static void ChooseFile(string path, Action then = null)
		{
			// Find is used to locate the editable drop-down (the file name box) and the Open
			// button; then runs only after Open is pressed, so a follow-up dialog's answer is
			// armed in time.
			WhenShown("DialogForm", f =>
			{
				Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				Find<Button>(f, b => b.Text.Replace("&", "") == "Open").PerformClick();
				if (then != null)
					then();
			});
		}

		// Answers the next add-file task dialog with its first command (add a copy).
		static void AddAsCopy()
		{
			// Clicks the first button inside the task dialog's first child control.
			WhenShown("Form", t => t.Controls[0].Controls.OfType<Button>().First().PerformClick());
		}

		/// <summary>
		/// Reads Mono's MessageBoxForm private msgbox_text field by name, so the test can check
		/// what the box said.
		/// </summary>
		static string MessageBoxText(Form f)
		{
			return (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
		}

		// Answers the next message box with the named button and keeps its text.
		static List<string> Answer(string button)
		{
			// The list is returned at once and filled only when the box is answered, so callers
			// read it after the handler that shows the box has returned.
			var said = new List<string>();
			WhenShown("MessageBoxForm", f => { said.Add(MessageBoxText(f)); Find<Button>(f, b => b.Text.Replace("&", "") == button).PerformClick(); });
			return said;
		}

		[Fact]
		public void TagsGridListsCloudsGeneratesAndRenamesAndImagesGridShowsTheGallery()
		{
			FileProjectController pc = NewProject("Kai", "Kran");
			string kai = pc.GetArticleIdByName("Kai");
			// The new articles are indexed on pool threads; an update indexed before them would be indexed twice.
			Until(() => !pc.IsSearchEngineBusy && new[] { "Kai", "Kran" }.All(t => pc.GetSearchResults(new Lormezo.Core.Search.SearchQuery { QueryString = t, Last = 100 }).Items.Count == 1));
			// Both articles get the Poller tag through UpdateTermArticle, which the search index
			// also receives.
			foreach (string id in new[] { kai, pc.GetArticleIdByName("Kran") })
			{
				Article a = pc.GetTermArticleById(id);
				a.Tags = new List<string> { "Poller" };
				pc.UpdateTermArticle(a);
			}
			var tags = new TagsGrid { ProjectController = pc };
			var images = new ImagesGrid { ProjectController = pc };
			var split = new SplitContainer();
			split.Panel1.Controls.Add(tags);
			split.Panel2.Controls.Add(images);
			tags.Dock = images.Dock = DockStyle.Fill;
			using (Form form = Show(split))
			{
				tags.Refresh();
				DataGridView rows = Field<DataGridView>(tags, "tagsDataGridViewX");
				// The tag list starts empty even though the articles carry a tag: the tags are
				// counted only when generated.
				Assert.Equal(0, rows.RowCount);
				// Generating counts the tags the articles carry.
				WhenShown("MessageBoxForm", f =>
				{
					// Yes confirms the generation, and the message that follows is closed without
					// choosing a button.
					Find<Button>(f, b => b.Text.Replace("&", "") == "Yes").PerformClick();
					WhenShown("MessageBoxForm", g => g.Close());
				});
				Call(tags, "generateTagsToolStripMenuItem_Click");
				Until(() => rows.RowCount == 1);
				Assert.Equal("Poller", rows.Rows[0].Cells[0].Value);
				// The second cell holds the count: two articles carry Poller.
				Assert.Equal(2, rows.Rows[0].Cells[1].Value);

				// Renaming finds the tagged articles through the search index, which is written on a pool thread.
				Until(() => !pc.IsSearchEngineBusy && pc.GetSearchResults(new Lormezo.Core.Search.SearchQuery { QueryString = "Poller", Last = 100 }).Items.Count == 2);
				// The project holds exactly one tag at this point, Poller, and it is renamed to
				// Becken.
				pc.RenameTag(pc.Project.Tags.Single(), "Becken");
				Until(() => rows.RowCount == 1 && "Becken".Equals(rows.Rows[0].Cells[0].Value));
				Assert.Equal(new[] { "Becken" }, pc.GetTermArticleById(kai, true).Tags);

				// The cloud tab shows one button per tag; a click picks it.
				string picked = null;
				tags.SelectionChanged += (s, e) => picked = e.Tag;
				var tabs = Field<SuperTabControl>(tags, "superTabControl");
				// Tab index 1 is the cloud tab, where each tag appears as a button item.
				tabs.SelectedTabIndex = 1;
				ButtonItem cloudTag = Field<ItemContainer>(tags, "cloudItemContainer").SubItems.Cast<ButtonItem>().Single();
				Assert.Contains("Becken", cloudTag.Text);
				// The click handler is called with the cloud button as sender, which raises
				// SelectionChanged with that tag.
				Call(tags, "item_Click", cloudTag, EventArgs.Empty);
				Assert.Equal("Becken", picked);

				// An article saved as a Word document with a picture shows in the gallery; opening it names the article.
				Article kaiArticle = pc.GetTermArticleById(kai);
				kaiArticle.Format = ArticleFormat.WordprocessingML;
				var tx = new TXTextControl.ServerTextControl();
				tx.Create();
				// One 64×64 image makes the WordprocessingML document that is saved as Kai's
				// content.
				tx.Images.Add(new TXTextControl.Image(new Bitmap(64, 64)), TXTextControl.HorizontalAlignment.Left, -1, TXTextControl.ImageInsertionMode.MoveWithText);
				byte[] docx;
				tx.Save(out docx, TXTextControl.BinaryStreamType.WordprocessingML);
				pc.SaveArticleContent(kaiArticle, docx);
				bool indexed = false;
				// The handler is subscribed before the update, so the end of the indexing it
				// starts cannot be missed.
				pc.SearchEngine.IndexingFinished += (s, e) => indexed = true;
				pc.UpdateTermArticle(kaiArticle);
				images.Refresh();
				ListView gallery = Field<ListView>(images, "imagesListView");
				Until(() => gallery.Items.Count == 1);
				Assert.Equal("Kai", gallery.Items[0].Text);
				string opened = null;
				images.OpenArticle += (s, e) => opened = e.Id;
				gallery.Items[0].Selected = true;
				// A double click with Kai's picture selected raises OpenArticle with Kai's id.
				Call(images, "imagesListView_MouseDoubleClick", gallery, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
				Assert.Equal(kai, opened);

				// Saved again without it (once the index has read the last save), the picture leaves the gallery.
				Until(() => indexed);
				tx = new TXTextControl.ServerTextControl();
				tx.Create();
				// A freshly created, empty document is saved, so Kai's content no longer holds a
				// picture.
				tx.Save(out docx, TXTextControl.BinaryStreamType.WordprocessingML);
				pc.SaveArticleContent(kaiArticle, docx);
				Until(() => gallery.Items.Count == 0);
			}
			pc.Dispose();
		}

		[Fact]
		public void FilesGridAddsSavesAsAndDeletesFiles()
		{
			FileProjectController pc = NewProject();
			string doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-Plan.txt");
			System.IO.File.WriteAllText(doc, "Liegeplatz");
			var grid = new FilesGrid { ProjectController = pc };
			using (Form form = Show(grid))
			{
				grid.Refresh();
				// Arms the file dialog answer and, once Open is pressed, the add-as-copy answer,
				// before the menu command shows them.
				ChooseFile(doc, AddAsCopy);
				Call(grid, "addFileToolStripMenuItem_Click");
				DataGridView rows = Field<DataGridView>(grid, "filesDataGridView");
				Until(() => rows.RowCount == 1);
				var file = pc.Project.Files.Single();
				// The stored copy holds the original file's text.
				Assert.Equal("Liegeplatz", System.IO.File.ReadAllText(pc.GetFullPathForFile(file)));

				rows.Rows[0].Selected = true;
				string saveAs = null;
				// Save As does not write a file here; it raises OnSaveFileAs with the source path,
				// which the handler records.
				pc.OnSaveFileAs += (s, e) => saveAs = e.Filename;
				Call(grid, "attachmentSaveAsMenuButtonItem_Activate");
				Assert.Equal(pc.GetFullPathForFile(file), saveAs);

				// The removal asks for confirmation; Yes is armed in advance and the box's text is
				// kept to check the file name.
				List<string> asked = Answer("Yes");
				Call(grid, "removeToolStripMenuItem_Click");
				Until(() => rows.RowCount == 0);
				Assert.Contains(file.Filename, asked.Single());
				Assert.Empty(pc.Project.Files);
			}
			pc.Dispose();
		}
			[Fact]
		public void ReferenceDetailsViewAddsEditsAndDeletesReferencesAndTheGridFiltersByType()
		{
			FileProjectController pc = NewProject();
			// One web reference is added first, so the grid has two rows after the book is added.
			pc.AddReference(new Reference { Title = "Hafenportal", ReferenceType = ReferenceType.Web }, true);
			var grid = new Lormezo.References.ReferencesGrid { ProjectController = pc };
			using (Form form = Show(grid))
			{
				grid.Refresh();
				ComboBox types = Field<ComboBox>(grid, "typeFilterComboBox");
				// The grid's add and edit commands ask the host, which opens the details view.
				Lormezo.References.ReferenceDetailsView details = null;
				grid.EditReference += (s, e) =>
				{
					// A null ReferenceId means add, which opens an empty details view; otherwise
					// the view opens on the existing reference, already editing.
					details = e.ReferenceId == null ? new Lormezo.References.ReferenceDetailsView(pc) : new Lormezo.References.ReferenceDetailsView(pc.ReferenceController.GetReferenceById(e.ReferenceId), pc) { IsEditing = true };
					form.Controls.Add(details);
					details.BringToFront();
				};
				Call(grid, "addMenuButtonItem_Activate");
				Field<TextBox>(details, "titleTextBox").Text = "Seehandbuch";
				Field<TextBox>(details, "authorTextBox").Text = "Lotse, Lea";
				Field<ComboBox>(details, "typeComboBox").SelectedIndex = (int)ReferenceType.Buch;
				// The year typed key by key, as the keyboard gives it.
				IntegerInput year = Field<IntegerInput>(details, "yearIntegerInput");
				// The year input's inner TextBox receives the keystrokes.
				TextBox yearBox = year.Controls.OfType<TextBox>().Single();
				year.LockUpdateChecked = true;
				// With everything selected, the first typed character replaces any existing text.
				yearBox.SelectAll();
				foreach (char c in "1998")
					Call(yearBox, "WndProc", Message.Create(yearBox.Handle, 0x0102, (IntPtr)c, IntPtr.Zero));
				// Saved first and then saved and closed, the new reference is added once.
				details.Save();
				details.SaveAndClose();
				DataGridView rows = Field<DataGridView>(grid, "referencesDataGridView");
				// Two rows show that the new reference was added once, despite both Save and
				// SaveAndClose.
				Until(() => rows.RowCount == 2);
				Reference book = pc.LoadReferences().Single(r => r.Title == "Seehandbuch");
				Assert.Equal(ReferenceType.Buch, book.ReferenceType);
				Assert.Contains("Lotse", book.AuthorsString);
				Assert.Equal("1998", book.Year);

				// Only the book passes the type filter for books.
								types.SelectedIndex = Field<List<ReferenceType>>(grid, "availableReferenceTypes").IndexOf(ReferenceType.Buch) + 1;
				// The +1 skips the filter list's first entry, which the asserts below show is the
				// unfiltered choice.
				Until(() => rows.RowCount == 1);
				rows.Rows[0].Selected = true;
				Assert.Equal("Seehandbuch", grid.SelectedReference.Title);

				Call(grid, "editMenuButtonItem_Activate");
				Field<TextBox>(details, "titleTextBox").Text = "Seehandbuch Nord";
				details.SaveAndClose();
				Assert.Equal("Seehandbuch Nord", pc.ReferenceController.GetReferenceById(book.Id).Title);
				// The edit rebuilds the type filter: it and the rows show all types again.
				Until(() => rows.RowCount == 2);
				// After the edit, the filter is back at its first entry, and three entries remain,
				// one more than the two reference types in the project.
				Assert.Equal(0, types.SelectedIndex);
				Assert.Equal(3, types.Items.Count);

				// Letters beyond Latin-1 and typographic dashes are kept.
				grid.SelectedReferenceId = book.Id;
				Call(grid, "editMenuButtonItem_Activate");
				// The title contains an en dash and Polish letters, and the author a Czech name,
				// outside Latin-1.
				Field<TextBox>(details, "titleTextBox").Text = "Seehandbuch Nord – Łódź";
				Field<TextBox>(details, "authorTextBox").Text = "Dvořák, Zdeněk";
				details.SaveAndClose();
				Reference edited = pc.LoadReferences().Single(r => r.Id == book.Id);
				Assert.Equal("Seehandbuch Nord – Łódź", edited.Title);
				Assert.Contains("Dvořák", edited.AuthorsString);

				grid.SelectedReferenceId = book.Id;
				// The delete confirmation is answered Yes before the command shows it.
				Answer("Yes");
				Call(grid, "deleteMenuButtonItem_Activate");
				Until(() => rows.RowCount == 1);
				Assert.Null(pc.ReferenceController.GetReferenceById(book.Id));
			}
			pc.Dispose();
		}

		[Fact]
		public void ItemSearchFindsABookByIsbnAtTheBookService()
		{
			// The folder holds the CSV of books and a 30×40 cover image for the stub service to
			// serve.
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			new Bitmap(30, 40).Save(Path.Combine(dir, "cover.png"), System.Drawing.Imaging.ImageFormat.Png);
			// The publish date is quoted because it contains a comma; the two authors are
			// separated by a semicolon.
			System.IO.File.WriteAllText(Path.Combine(dir, "books.csv"), "isbn,title,authors,publishers,publish_date,number_of_pages,cover\n"
				+ "978-3-16-148410-0,Seehandbuch,Lea Lotse;Kai Kran,Hafenverlag,\"May 3, 1999\",312,cover.png\n");
			// The Python stub is started from the stubs folder five levels above the test output
			// directory, with the CSV path as its argument.
			var service = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3",
				"\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "BookService", "books.py") + "\" \"" + Path.Combine(dir, "books.csv") + "\"")
				{ UseShellExecute = false, RedirectStandardOutput = true });
			try
			{
				// The stub's first line of standard output is read and stored as the IsbnUrl
				// setting the search uses.
				Lormezo.References.Properties.Settings.Default["IsbnUrl"] = service.StandardOutput.ReadLine();
				using (var search = new Lormezo.References.ItemSearch(Lormezo.References.SearchMode.IsbnAll, "978-3-16-148410-0"))
				{
					Assert.Equal(DialogResult.OK, search.ShowDialog());
					// The year is taken from "May 3, 1999", and the ISBN comes back as 13 digits
					// without hyphens.
					Assert.Equal(new[] { "Seehandbuch", "Hafenverlag", "312", "1999", "9783161484100" },
						new[] { search.Reference.Title, search.Reference.Publisher, search.Reference.Pages, search.Reference.Year, search.Reference.ISBN_ISSN });
					Assert.Contains("Kran", search.Reference.AuthorsString);
					Assert.Equal(new Size(30, 40), search.Image.Size);
				}
				using (var search = new Lormezo.References.ItemSearch(Lormezo.References.SearchMode.IsbnAll, "3-16-148410-0"))
					Assert.Equal(DialogResult.Cancel, search.ShowDialog());
			}
			finally
			{
				// The stub process is killed even when an assert fails.
				service.Kill();
			}
		}

		[Fact]
		public void FileDetailsViewRenamesReplacesAndTagsAFile()
		{
			FileProjectController pc = NewProject();
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string plan = Path.Combine(dir, "Plan.txt"), newer = Path.Combine(dir, "Plan2.txt");
			System.IO.File.WriteAllText(plan, "alt");
			System.IO.File.WriteAllText(newer, "neu");
			// The project starts with Plan.txt added; the view then replaces its content with
			// Plan2.txt.
			var file = pc.AddFile(plan);
			var view = new FileDetailsView(pc) { File = file };
			using (Form form = Show(view))
			{
				view.IsEditing = true;
				// Browsing for a replacement shows the file dialog and then the add-mode dialog,
				// answered with the copy command.
				ChooseFile(newer, AddAsCopy);
				Call(view, "browseButton_Click");
				Field<TextBox>(view, "nameTextBox").Text = "Liegeplan";
				EditTagsGrid tags = Field<EditTagsGrid>(view, "editTagsGrid");
				Field<ComboBoxItem>(tags, "newTagComboBoxItem").ComboBoxEx.Text = "Karte";
				Call(tags, "addTagButtonItem_Activate");
				view.SaveAndClose();

				var saved = pc.GetFileById(file.Id);
				// The typed name Liegeplan keeps the file's .txt extension.
				Assert.Equal("Liegeplan.txt", saved.Filename);
				Assert.False(saved.IsReference);
				Assert.Equal("neu", System.IO.File.ReadAllText(pc.GetFullPathForFile(saved)));
				// The replacement is stored as a copy, not at the path it was chosen from.
				Assert.NotEqual(newer, pc.GetFullPathForFile(saved));
				Assert.Equal(new[] { "Karte" }, saved.Tags);
				Assert.Equal("Liegeplan.txt", view.TabTitle);
			}
			pc.Dispose();
		}
			/// <summary>
			/// Builds the internal-format bytes of a document holding just the given text, for
			/// storing as article content.
			/// </summary>
			static byte[] Content(string text)
		{
			var tx = new TXTextControl.ServerTextControl();
			tx.Create();
			tx.Selection.Text = text;
			byte[] content;
			tx.Save(out content, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
			return content;
		}

		[Fact]
		public void SearchResultViewShowsTheHitsPageByPage()
		{
			FileProjectController pc = NewProject();
			// Twenty-one articles hold the same text, one more than the twenty shown on a page.
			for (int i = 1; i <= 21; i++)
			{
				Article a = pc.CreateArticle("Liegeplatz " + i);
				pc.SaveArticleData(a);
				pc.SaveArticleContent(a, Content("Poller am Kai"));
				pc.AddNewArticle(a);
			}
			// The index takes the articles on a pool thread.
			Until(() => !pc.IsSearchEngineBusy && pc.GetSearchResults(new Lormezo.Core.Search.SearchQuery { QueryString = "poller", Last = 100 }).TotalResults == 21, 60);
			var view = new SearchResultView(pc);
			using (Form form = Show(view))
			{
				Field<TextBox>(view, "queryTextBox").Text = "poller";
				// A Return key in the query box starts the search.
				Call(view, "queryTextBox_KeyDown", view, new KeyEventArgs(Keys.Return));
				ItemPanel results = Field<ItemPanel>(view, "resultItemPanel"), pages = Field<ItemPanel>(view, "navigationItemPanel");
				Assert.Equal(20, results.Items.Count);
				// Page links 1 and 2 and a forward button; page 1 is the current one.
				ButtonItem[] links = pages.Items.Cast<ButtonItem>().ToArray();
				Assert.Equal(3, links.Length);
				// The first link is page 1, which is current and therefore disabled.
				Assert.False(links[0].Enabled);

				// The third link is the forward button; CurrentPage counts from zero, so the
				// second page reads 1 and holds the 21st hit.
				Call(view, "navigationButton_Click", links[2], EventArgs.Empty);
				Assert.Equal(1, view.CurrentPage);
				Assert.Single(results.Items);
				// Back, 1, 2.
				links = pages.Items.Cast<ButtonItem>().ToArray();
				Assert.Equal(3, links.Length);
				// On the second page the links are back, 1 and 2, so the first link returns to the
				// full first page.
				Call(view, "navigationButton_Click", links[0], EventArgs.Empty);
				Assert.Equal(20, results.Items.Count);
			}
			pc.Dispose();
		}

		// Clicks an item as the mouse does: its own Click handlers run.
		static void Click(BaseItem item)
		{
			// RaiseClick is private to BaseItem and is invoked by reflection.
			typeof(BaseItem).GetMethod("RaiseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
		}

		/// <summary>
		/// Adds an article under parentId, or at the top level for null, and returns its id.
		/// </summary>
		static string AddChild(FileProjectController pc, string title, string parentId)
		{
			Article article = pc.CreateArticle(title);
			pc.SaveArticleData(article);
			pc.AddNewArticle(article, parentId);
			return article.Id;
		}

		[Fact]
		public void RecentlyViewedListsTheViewedArticlesAndOpensOne()
		{
			FileProjectController pc = NewProject("Kai", "Kran");
			var recent = new RecentlyViewed { ProjectController = pc };
			using (Form form = Show(recent))
			{
				string opened = null;
				recent.OpenArticle += (s, e) => opened = e.Id;
				foreach (string title in new[] { "Kai", "Kran" })
					pc.UserProjectSettings.AddRecentArticle(pc.GetTermArticleById(pc.GetArticleIdByName(title)));
				ButtonItem[] buttons = Field<ItemContainer>(recent, "itemContainer").SubItems.Cast<ButtonItem>().ToArray();
				Assert.Equal(new[] { "Kran", "Kai" }, buttons.Select(b => b.Text));
				// The second button is Kai; clicking it raises OpenArticle with Kai's id.
				Click(buttons[1]);
				Assert.Equal(pc.GetArticleIdByName("Kai"), opened);
			}
			pc.Dispose();
		}

		[Fact]
		public void BreadcrumbShowsThePathOfTheArticleAndACrumbOpensIt()
		{
			FileProjectController pc = NewProject("Becken");
			// Becken is top-level, Kai its child and Poller Kai's child, giving a path three deep.
			string becken = pc.GetArticleIdByName("Becken"), kai = AddChild(pc, "Kai", becken), poller = AddChild(pc, "Poller", kai);
			var outline = new OutlineGrid { ProjectController = pc };
			var crumb = new ArticleBreadcrumb { ProjectController = pc, SynchronizedOutlineControl = outline, PathSeparator = outline.PathSeparator, Dock = DockStyle.Top };
			var panel = new Panel();
			panel.Controls.Add(outline);
			panel.Controls.Add(crumb);
			outline.Dock = DockStyle.Fill;
			using (Form form = Show(panel))
			{
				outline.Refresh();
				string opened = null;
				crumb.SelectionChanged += (s, e) => opened = e.Id;
				// Setting the path from code does not raise SelectionChanged, so opened stays
				// null.
				crumb.SetSelectedPath(null, poller);
				Assert.Null(opened);
				// The selected path is the ids from the top down, joined by the outline's
				// separator.
				Assert.Equal(string.Join(outline.PathSeparator, becken, kai, poller), crumb.SelectedPath);
				var path = new List<CrumbBarItem>();
				// Walking from the selected crumb up through its parents and inserting each at the
				// front puts the top crumb first; it reads Hafen, above the three articles.
				for (BaseItem i = Field<CrumbBar>(crumb, "crumbBar").SelectedItem; i != null; i = i.Parent)
					path.Insert(0, (CrumbBarItem)i);
				Assert.Equal(new[] { "Hafen", "Becken", "Kai", "Poller" }, path.Select(i => i.Text));
				// The whole path is in sight.
				Control last = Field<Control>(path.Last(), "view");
				// The last crumb's right edge, in the crumb bar's coordinates, lies within the
				// bar's width.
				Assert.True(crumb.RectangleToClient(last.RectangleToScreen(last.ClientRectangle)).Right <= crumb.ClientSize.Width);

				// path[2] is the Kai crumb; clicking it shortens the path and moves the outline
				// selection there.
				Click(path[2]);
				Assert.Equal(kai, opened);
				Assert.Equal(string.Join(outline.PathSeparator, becken, kai), crumb.SelectedPath);
				Assert.Equal(crumb.SelectedPath, outline.SelectedPath);
			}
			pc.Dispose();
		}

		[Fact]
		public void PrintOptionsPreviewsTheArticleTheOutlineAndTheIndexAndPrints()
		{
			FileProjectController pc = NewProject("Kai", "Leuchtturm");
			string kai = pc.GetArticleIdByName("Kai");
			AddChild(pc, "Poller", kai);
			var view = new ArticleView(pc, null);
			using (Form form = Show(view))
			{
				view.NavigateArticleId(kai);
				view.IsEditing = true;
				// Kai gets body text, so the article preview below shows its title and that text.
				view.Editor.InsertText("Poller am Kai");
				view.SaveAndClose();
				// The options are shown, as in the program, so the worker fills the preview box on the box's own thread: Mono's text drawing breaks when two threads use it at once.
				var print = new Lormezo.Backstage.PrintOptions { ProjectController = pc, CurrentEditor = view.Editor };
				form.Controls.Add(print);
				var worker = Field<System.ComponentModel.BackgroundWorker>(print, "backgroundWorker");
				var tc = Field<TXTextControl.TextControl>(print, "textControl");
				// Each read waits for the preview worker to finish, then returns the non-empty
				// trimmed lines of the preview text.
				Func<string[]> lines = () => { Until(() => !worker.IsBusy); return tc.Text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray(); };
				// Checking the preview box starts the first preview, for the current article.
				Field<DevComponents.DotNetBar.Controls.CheckBoxX>(print, "showPreviewCheckBox").Checked = true;
				Assert.Equal(new[] { "Kai", "Poller am Kai" }, lines());

				object content = Field<object>(print, "printContent1");
				Click(Field<ButtonItem>(content, "buttonItem3"));
				// buttonItem3 gives the outline, where Poller is drawn deeper as Kai's child.
				Assert.Equal(new[] { "├── Kai", "├──── Poller", "└── Leuchtturm" }, lines());
				Click(Field<ButtonItem>(content, "buttonItem4"));
				// buttonItem4 gives the index, with each initial letter as a heading above its
				// articles.
				Assert.Equal(new[] { "K", "Kai", "L", "Leuchtturm", "P", "Poller" }, lines());
				// A second choice while the first preview is still built: the preview shows the last.
				Click(Field<ButtonItem>(content, "buttonItem3"));
				Click(Field<ButtonItem>(content, "buttonItem4"));
				Assert.Equal(new[] { "K", "Kai", "L", "Leuchtturm", "P", "Poller" }, lines());

				// Printing the index makes a job for the PDF printer, which writes a file.
				string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
				int before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
				Call(print, "printButton_Click");
				Until(() => !worker.IsBusy && Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > before);

				// An index longer than a page: the preview keeps the first page's lines whole and drops the rest.
				for (int i = 10; i < 80; i++)
					AddChild(pc, "Mole " + i, null);
				Field<DevComponents.DotNetBar.Controls.CheckBoxX>(print, "showPreviewCheckBox").Checked = false;
				// Turning the preview off and on builds it again with the new articles.
				Field<DevComponents.DotNetBar.Controls.CheckBoxX>(print, "showPreviewCheckBox").Checked = true;
				// The full index has 77 lines: K, Kai, L, Leuchtturm, M, the 70 Mole lines, P and
				// Poller.
				string[] index = new[] { "K", "Kai", "L", "Leuchtturm", "M" }.Concat(Enumerable.Range(10, 70).Select(i => "Mole " + i)).Concat(new[] { "P", "Poller" }).ToArray();
				string[] firstPage = lines();
				// The first page must show more than the five lines before the Moles and fewer
				// than all 77.
				Assert.InRange(firstPage.Length, 6, index.Length - 1);
				Assert.Equal(index.Take(firstPage.Length), firstPage);
			}
			pc.Dispose();
		}

		[Fact]
		public void EditProjectSavesTheSpellCheckingChoice()
		{
			FileProjectController pc = NewProject();
			using (var edit = new Lormezo.EditProject(pc))
			{
				Field<CheckBoxX>(edit, "spellAsYouTypeCheckBox").Checked = true;
				// The OK handler writes the choice into the project file, which is then loaded
				// again from disk.
				Call(edit, "okButton_Click");
			}
			Assert.True(Serializer.LoadProject(pc.Filename).SpellAsYouType);
			pc.Dispose();
		}

		[Fact]
		public void HarmlessMistakesGetTheCodesAnswer()
		{
			FileProjectController pc = NewProject("Kai");
			string kai = pc.GetArticleIdByName("Kai");
			var view = new ArticleView(pc, null);
			var search = new SearchResultView(pc);
			var files = new FilesGrid { ProjectController = pc };
			var panel = new FlowLayoutPanel();
			panel.Controls.AddRange(new Control[] { view, search, files });
			view.Size = search.Size = files.Size = new Size(400, 300);
			using (Form form = Show(panel))
			{
				// An empty title becomes a legal one.
				view.NavigateArticleId(kai);
				view.IsEditing = true;
				TextBox title = Field<TextBox>(view, "titleTextBox");
				// The title box is entered, emptied and left like a user would; leaving it renames
				// the article to the legal title that the empty string gets.
				Call(view, "titleTextBox_Enter");
				title.Text = "";
				string legal = pc.GetLegalArticleTitle("");
				Call(view, "titleTextBox_Leave");
				Assert.Equal(legal, title.Text);
				Until(() => pc.GetArticleEntryById(kai).Title == title.Text);
				// A title saved with Save, as typed or as the rename corrected it, is not renamed
				// again when the box is left.
				foreach (string typed in new[] { "Kaimauer", "" })
				{
					Call(view, "titleTextBox_Enter");
					title.Text = typed;
					view.Save();
					string saved = typed == "" ? legal : typed;
					Call(view, "titleTextBox_Leave");
					Assert.Equal(saved, title.Text);
					Assert.Equal(saved, pc.GetArticleEntryById(kai).Title);
				}
				view.SaveAndClose();

				// A search with no words shows nothing and keeps no query.
				search.Search("");
				Assert.Empty(Field<ItemPanel>(search, "resultItemPanel").Items);
				Assert.Null(Field<string>(search, "currentQuery"));

				// Opening a file that is gone says so.
				string doc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
				System.IO.File.WriteAllText(doc, "Liegeplatz");
				// The file is added as a link and then its source is deleted, so opening it finds
				// nothing.
				var file = pc.AddFile(doc, true);
				System.IO.File.Delete(doc);
				files.Refresh();
				DataGridView rows = Field<DataGridView>(files, "filesDataGridView");
				Until(() => rows.RowCount == 1);
				rows.Rows[0].Selected = true;
				// The message box that reports the missing file is answered OK, and its text must
				// contain the missing path.
				List<string> said = Answer("OK");
				Call(files, "openToolStripMenuItem_Click");
				Assert.Contains(doc, said.Single());
			}
			pc.Dispose();
		}
	}
}

/*
 * Builds a throwaway file project in a fresh temporary folder, with empty outline, index and
 * project files and the given articles. Each test then docks one grid on a shown form and drives
 * it through its public members and, by reflection, its private event handlers. The checks read
 * the grids' private fields through the harness's Field and let delayed work run through Pump.
 * Each test disposes its controller after the form is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.CommonControls;
using Lormezo.CommonControls.Controls;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Serializer = Lormezo.Core.Serialization.Serializer;
using Xunit;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	// The newer screens' grids on a real FileProjectController, driven through their own handlers.
	public class CommonControlsTests
	{
		/// <summary>
		/// Each call uses a new folder named by a GUID, so tests never share files. The outline and
		/// index files are written before the controller loads them. The articles are then created,
		/// saved and added with a null parent, which puts them at the top level in the given order,
		/// as the outline test relies on.
		/// </summary>
		static FileProjectController NewProject(params string[] titles)
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, FileProjectController.GetProjectFilename("Hafen"));
			Serializer.SaveOutline(Path.Combine(dir, "outline.lcf"), NodeTree<TermEntry>.NewTree());
			Serializer.SaveIndex(new List<TermEntry>(), Path.Combine(dir, "index.xml"));
			Serializer.SaveProject(new DomainArticle { Title = "Hafen" }, file);
			var pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			foreach (string title in titles)
			{
				Article article = pc.CreateArticle(title);
				pc.SaveArticleData(article);
				pc.AddNewArticle(article, null);
			}
			return pc;
		}

		/// <summary>
		/// Invokes a private instance handler by name with the object as sender and
		/// EventArgs.Empty, as an event would. A name that is not found gives a
		/// NullReferenceException, and an overloaded one an AmbiguousMatchException.
		/// </summary>
		static void Call(object o, string name)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
		}

		[Fact]
		public void IndexGridListsAndFiltersArticles()
		{
			FileProjectController pc = NewProject("Hafen", "Kran", "Kai");
			using (var form = new Form())
			{
				var grid = new IndexGrid { Dock = DockStyle.Fill, ProjectController = pc };
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();
				var rows = Field<DataGridViewX>(grid, "indexDataGridView");
				Assert.Equal(3, rows.RowCount);
				var opened = new List<string>();
				grid.SelectionChanged += (s, e) => opened.Add(e.Id);
				// Open with several rows selected tells the host of no article.
				rows.SelectAll();
				Call(grid, "openMenuItem_Activate");
				Assert.Equal(new string[] { null }, opened);
				// The cursor must be back to the default once the handler is done.
				Assert.Equal(Cursors.Default, grid.Cursor);

				// Typing waits for a pause before the filter box tells the grid.
				Field<FilterTextBoxX>(grid, "filterTextBox").Text = "ka";
				Assert.Equal(3, rows.RowCount);
				Pump(1000);
				// Of Hafen, Kran and Kai only Kai contains ka when case is ignored, so a single id
				// remains.
				Assert.Equal("Kai", Assert.Single(Field<List<string>>(grid, "articleIds").Select(id => pc.GetArticleEntryById(id).Title)));
				// A filter that leaves one entry opens it.
				Assert.Equal(pc.GetArticleIdByName("Kai"), opened.Last());
			}
			pc.Dispose();
		}

		[Fact]
		public void OutlineGridMovesArticleUnderPreviousSibling()
		{
			FileProjectController pc = NewProject("Hafen", "Kran");
			string hafen = pc.GetArticleIdByName("Hafen"), kran = pc.GetArticleIdByName("Kran");
			using (var form = new Form())
			{
				var grid = new OutlineGrid { Dock = DockStyle.Fill, ProjectController = pc };
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();
				grid.SelectedArticleId = kran;
				// Kran has Hafen as its previous sibling at the top level, so it can be moved
				// under it.
				Assert.True(grid.CanMoveRight);

				grid.MoveRight();

				Assert.Equal(new[] { "Kran" }, pc.GetChildArticles(hafen).Select(a => a.Title));
				Assert.Equal(kran, grid.SelectedArticleId);
				// Now a child, Kran can be moved back out.
				Assert.True(grid.CanMoveLeft);
			}
			pc.Dispose();
		}

		[Fact]
		public void OutlineGridShowsTheArticleColor()
		{
			FileProjectController pc = NewProject("Hafen");
			Article hafen = pc.GetTermArticleById(pc.GetArticleIdByName("Hafen"));
			using (var form = new Form())
			{
				var grid = new OutlineGrid { Dock = DockStyle.Fill, ProjectController = pc };
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();
				hafen.HexColor = "#FF0000";
				pc.UpdateTermArticle(hafen);
				Pump(200);
				var node = Field<DevComponents.AdvTree.AdvTree>(grid, "outlineTree").Nodes.Find(hafen.Id, true).Single();
				// Compared as ARGB because Color equality also weighs whether a color is named,
				// and Color.Red is a named color.
				Assert.Equal(System.Drawing.Color.Red.ToArgb(), node.Style.TextColor.ToArgb());
			}
			pc.Dispose();
		}

		[Fact]
		public void EditTagsGridAddsTagToArticle()
		{
			FileProjectController pc = NewProject("Hafen");
			Article hafen = pc.GetTermArticleById(pc.GetArticleIdByName("Hafen"));
			using (var form = new Form())
			{
				var grid = new EditTagsGrid { Dock = DockStyle.Fill, ProjectController = pc, TagContainer = hafen };
				form.Controls.Add(grid);
				form.Show();
				int changed = 0;
				grid.TagsChanged += (s, e) => changed++;

				// The padded name checks that the tag is stored trimmed, as the asserts below
				// require.
				Field<ComboBoxItem>(grid, "newTagComboBoxItem").ComboBoxEx.Text = " Leuchtturm ";
				Call(grid, "addTagButtonItem_Activate");
				grid.Save();

				// One add raises TagsChanged exactly once, and the project's tag list gains the
				// same single tag.
				Assert.Equal(1, changed);
				Assert.Equal(new[] { "Leuchtturm" }, hafen.Tags);
				Assert.Equal("Leuchtturm", Assert.Single(pc.Project.Tags).Title);
			}
			pc.Dispose();
		}

		[Fact]
		public void ReferencesGridListsAndFiltersReferences()
		{
			FileProjectController pc = NewProject();
			pc.AddReference(new Reference { Title = "Leuchtturm" }, true);
			pc.AddReference(new Reference { Title = "Hafenkran" }, true);
			using (var form = new Form())
			{
				var grid = new Lormezo.References.ReferencesGrid { Dock = DockStyle.Fill, ProjectController = pc };
				form.Controls.Add(grid);
				form.Show();
				grid.Refresh();
				var rows = Field<DataGridViewX>(grid, "referencesDataGridView");
				Assert.Equal(2, rows.RowCount);

				// One match left: it is selected.
				Field<FilterTextBoxX>(grid, "filterTextBox").Text = "leucht";
				Pump(1000);
				// Hafenkran does not contain leucht, so only Leuchtturm is left.
				Assert.Equal(1, rows.RowCount);
				Assert.Equal("Leuchtturm", grid.SelectedReference.Title);

				// No match left: Up or Down in the filter box selects nothing.
				Field<FilterTextBoxX>(grid, "filterTextBox").Text = "poller";
				Pump(1000);
				Assert.Equal(0, rows.RowCount);
				// Qualified because the class's own two-argument Call hides the imported one by
				// name. This one passes the grid as sender and a Down key press.
				MainFormHarness.Call(grid, "filterTextBox_KeyDown", grid, new KeyEventArgs(Keys.Down));
				Assert.Empty(rows.SelectedRows);
			}
			pc.Dispose();
		}
	}
}

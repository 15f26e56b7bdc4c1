/*
 * Drives the content-control views against real project files in a fresh temp folder. NewProject
 * writes an empty outline, an empty index and a project file, then creates one article with text,
 * and disposes its controller, so every test reopens the project from disk through Open. Content
 * and Text convert between strings and the editor's binary form with a ServerTextControl, and both
 * use InternalUnicodeFormat. Each test hosts its view on a shown Form, acts on it, and then checks
 * the controller or a reopened project.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.ContentControl;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Core.Search;
using TXTextControl;
using Serializer = Lormezo.Core.Serialization.Serializer;
using Xunit;

namespace Lormezo.Tests
{
	public class ContentControlTests
	{
		// A new project as NewProject writes it, with one article and its text.
		static string NewProject(string title, string text, out string articleId)
		{
			// A GUID in the folder name keeps repeated or parallel runs from sharing files.
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, FileProjectController.GetProjectFilename("Hafen"));
			// The outline and the index are written before the project, because Open loads all
			// three.
			Serializer.SaveOutline(Path.Combine(dir, "outline.lcf"), NodeTree<TermEntry>.NewTree());
			Serializer.SaveIndex(new System.Collections.Generic.List<TermEntry>(), Path.Combine(dir, "index.xml"));
			Serializer.SaveProject(new DomainArticle { Title = "Hafen" }, file);
			// The article is created through a controller opened the same way the tests open it,
			// and that controller is disposed before the path is returned.
			FileProjectController pc = Open(file);
			Article article = pc.CreateArticle(title);
			pc.SaveArticleData(article);
			pc.SaveArticleContent(article, Content(text));
			pc.AddNewArticle(article);
			pc.Dispose();
			articleId = article.Id;
			return file;
		}

		// As a host opens a project.
		static FileProjectController Open(string file)
		{
			// LoadIndex and LoadOutline are called right after construction, so views and searches
			// can use both.
			FileProjectController pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			return pc;
		}

		static byte[] Content(string text)
		{
			ServerTextControl tx = new ServerTextControl();
			tx.Create();
			tx.Selection.Text = text;
			byte[] content;
			// The bytes are saved in the same format that Text loads, so Text(Content(s)) gives
			// back s.
			tx.Save(out content, BinaryStreamType.InternalUnicodeFormat);
			return content;
		}

		static string Text(byte[] content)
		{
			ServerTextControl tx = new ServerTextControl();
			tx.Load(content, BinaryStreamType.InternalUnicodeFormat);
			return tx.Text;
		}

		[Fact]
		public void ArticleViewOpensEditsAndSavesTheArticleText()
		{
			string id;
			string file = NewProject("Kai", "Hafenbecken", out id);
			FileProjectController pc = Open(file);
			using (Form form = new Form())
			{
				ArticleView view = new ArticleView(pc, null) { Dock = DockStyle.Fill };
				form.Controls.Add(view);
				// The form is shown before navigating, so the view and its editor run as they
				// would inside a window.
				form.Show();
				view.NavigateArticleId(id);
				Assert.Equal("Kai", view.TabTitle);
				Assert.Contains("Hafenbecken", Text(view.Editor.GetTextControlContent()));

				// Editing is switched on before InsertText, and SaveAndClose must leave edit mode,
				// which the next assert checks.
				view.IsEditing = true;
				view.Editor.InsertText("Poller am Kai");
				view.SaveAndClose();
				Assert.False(view.IsEditing);
			}
			pc.Dispose();

			// A second controller on the same file shows that the inserted text was written to
			// disk and not only held by the first controller.
			FileProjectController re = Open(file);
			// This view is never put on a form, because only loading the saved content is checked.
			using (ArticleView view = new ArticleView(re, null))
			{
				view.NavigateArticleId(id);
				Assert.Contains("Poller am Kai", Text(view.Editor.GetTextControlContent()));
			}
			re.Dispose();
		}

		[Fact]
		public void ArticleViewKeepsASourceThatWasDeletedAndAddedAgainBeforeSaving()
		{
			string id;
			FileProjectController pc = Open(NewProject("Kai", "Poller", out id));
			var reference = new Reference { Title = "Hafenordnung" };
			pc.AddReference(reference, true);
			using (Form form = new Form())
			{
				ArticleView view = new ArticleView(pc, null) { Dock = DockStyle.Fill };
				form.Controls.Add(view);
				form.Show();
				view.NavigateArticleId(id);
				view.IsEditing = true;
				// The same reference is added, deleted and added again in one edit session, and
				// after Save the final state must win: the article is listed among the reference's
				// entities.
				view.AddReference(reference);
				// Selecting the first grid row picks the row that the private delete handler
				// removes. The harness reaches private fields and methods by name.
				MainFormHarness.Field<DataGridView>(view, "referencesDataGridView").Rows[0].Selected = true;
				MainFormHarness.Call(view, "deleteSourceButton_Click");
				view.AddReference(reference);
				view.Save();
				Assert.Contains(pc.ReferenceController.GetReferenceById(reference.Id).Entities, e => e.Id == id);
			}
			pc.Dispose();
		}

		[Fact]
		public void SearchResultViewShowsTheHitsOfAQueryAndOpensThem()
		{
			string id;
			FileProjectController pc = Open(NewProject("Kaimauer", "Poller am Kai", out id));
			// The index takes the new article on a pool thread.
			SpinWait.SpinUntil(() => pc.GetSearchResults(new SearchQuery { QueryString = "poller", Last = 1 }).TotalResults > 0, 10000);
			using (Form form = new Form())
			{
				SearchResultView view = new SearchResultView(pc);
				form.Controls.Add(view);
				form.Show();
				string opened = null;
				view.OpenArticle += (s, e) => opened = e.Id;

				// "poll" is only a prefix of the indexed word "poller", and exactly one hit is
				// expected.
				view.Search("poll");
				ItemPanel results = (ItemPanel)view.Controls.Find("resultItemPanel", true).Single();
				ButtonItem hit = (ButtonItem)results.Items.Cast<BaseItem>().Single();
				Assert.Contains("Kaimauer", hit.Text);
				Control button = results.Controls.Cast<Control>().Single();
				// OnClick is protected on the button control, so reflection raises the click that
				// should fire OpenArticle with the hit's id.
				button.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
				Assert.Equal(id, opened);

				// A word that is in no article must leave the same panel empty, so a new search
				// replaces the old hits.
				view.Search("leuchtturm");
				Assert.Empty(results.Items);
			}
			pc.Dispose();
		}
	}
}

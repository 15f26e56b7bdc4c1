/*
 * Tests drive a FileProjectController against a project built in a fresh temporary folder.
 * NewProject writes an empty outline, an empty index and a project file, then reopens them through
 * OpenProject the way a host does. Most tests add articles through AddArticle, act on the
 * controller, and then either check its state directly or dispose it and reopen the file to see
 * what was persisted. Search polls because indexing runs on worker threads, and several tests
 * suspend indexing so that CreateFullSearchIndex builds the index in one pass. The updater tests
 * hand-write files in an older layout beside the project file before running ProjectUpdater.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.Core.Search;
using Lormezo.Core.Updater;
using Serializer = Lormezo.Core.Serialization.Serializer;
using EntityType = Lormezo.Core.Serialization.EntityType;
using Xunit;

namespace Lormezo.Tests
{
	// The project model as the newer screens drive it: a FileProjectController on a project file.
	public class ProjectModelTests
	{
		// What NewProject writes and a host opens.
		static FileProjectController OpenProject(string file)
		{
			// The constructor receives only the loaded project and its path. The index and outline
			// are loaded by the two calls below, and the reopen tests rely on them to see articles
			// and the tree.
			FileProjectController pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			return pc;
		}

		static FileProjectController NewProject(out string file)
		{
			// Each call gets its own folder, so tests running side by side never share files. The
			// "N" format gives 32 hex digits with no hyphens.
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// GetProjectFilename turns "Hafen/Kai" into "Hafen_Kai.lex", which
			// ArticlesSurviveSaveAndReopen asserts. The file name therefore differs from the
			// project title "Hafen" written below.
			file = Path.Combine(dir, FileProjectController.GetProjectFilename("Hafen/Kai"));
			// The outline and index files are written empty before the project file, so
			// OpenProject finds all three when it loads.
			Serializer.SaveOutline(Path.Combine(dir, "outline.lcf"), NodeTree<TermEntry>.NewTree());
			Serializer.SaveIndex(new List<TermEntry>(), Path.Combine(dir, "index.xml"));
			Serializer.SaveProject(new DomainArticle { Title = "Hafen" }, file);
			return OpenProject(file);
		}

		static FileProjectController NewProject()
		{
			string file;
			return NewProject(out file);
		}

		/// <summary>
		/// The steps run in the order an editor follows: create, set tags, write the article's own
		/// file, place it in index and outline under parentId (root when null), then count its tags
		/// into the project's tag list. With no tags given, the article gets an empty list.
		/// </summary>
		static Article AddArticle(FileProjectController pc, string title, string parentId = null, params string[] tags)
		{
			Article article = pc.CreateArticle(title);
			article.Tags = tags.ToList();
			pc.SaveArticleData(article);
			pc.AddNewArticle(article, parentId);
			pc.UpdateTagList(article.Tags, null);
			return article;
		}

		static string[] Children(FileProjectController pc, string parentId)
		{
			// Titles come back in the controller's child order, unsorted, so assertions on this
			// array also check that order.
			return pc.GetChildArticles(parentId).Select(a => a.Title).ToArray();
		}

		// A Word document (WordprocessingML package) with one paragraph, as the text editor saves an article.
		static byte[] Docx(string text)
		{
			// The package holds one part at the main-document path with its content type, plus a
			// package-level officeDocument relationship pointing at it; that relationship is how
			// readers of the format locate the main part. The text is inserted without XML
			// escaping, so callers pass plain words.
			using (MemoryStream ms = new MemoryStream())
			{
				using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(ms, FileMode.Create))
				{
					System.IO.Packaging.PackagePart part = package.CreatePart(new Uri("/word/document.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml");
					using (StreamWriter w = new StreamWriter(part.GetStream()))
						w.Write("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>" + text + "</w:t></w:r></w:p></w:body></w:document>");
					package.CreateRelationship(part.Uri, System.IO.Packaging.TargetMode.Internal, "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument");
				}
				// The array is taken only after the package's using block has closed, because
				// closing the package is what writes its parts into the stream.
				return ms.ToArray();
			}
		}

		// The search index is written on worker threads: wait until a query gives the expected count.
		static SearchResult Search(FileProjectController pc, string query, int expected, DocumentType type = DocumentType.All)
		{
			// The query is repeated every 100 ms for up to 20 seconds over results 0 to 100. On
			// timeout the last result is returned, so the caller's assertion reports the actual
			// count instead of hanging.
			SearchResult result = null;
			for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(100))
			{
				result = pc.GetSearchResults(new SearchQuery { QueryString = query, First = 0, Last = 100, DocumentType = type });
				// Both conditions are needed: a matching count alone could come from an index
				// still being written. For an expected 0, as with "Zeppelin", the first empty
				// result is accepted only once the engine is idle.
				if (result.Items.Count == expected && !pc.IsSearchEngineBusy)
					break;
			}
			return result;
		}

		[Fact]
		public void ArticlesSurviveSaveAndReopen()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Article hafen = AddArticle(pc, "Hafen");
			Article kran = AddArticle(pc, "Kran", hafen.Id, "Technik");
			// Tags and the tree must be saved before disposing, or the reopened controller cannot
			// check them.
			pc.SaveProject();
			pc.Dispose();

			FileProjectController re = OpenProject(file);
			Assert.Equal("Hafen_Kai.lex", Path.GetFileName(file));
			// Sorted, because the order of index entries is not what this test checks.
			Assert.Equal(new[] { "Hafen", "Kran" }, re.ArticleEntries.Select(e => e.Title).OrderBy(t => t));
			Assert.Equal(new[] { "Kran" }, Children(re, hafen.Id));
			Assert.Equal(new[] { hafen.Id }, re.GetTermArticleById(kran.Id).Parents);
			Assert.Equal(new[] { "Technik" }, re.GetTermArticleById(kran.Id).Tags);
			Assert.Equal("Technik", Assert.Single(re.Project.Tags).Title);
			// The outline holds Hafen as its only root node and Kran as Hafen's only child.
			Assert.Equal(kran.Id, Assert.Single(Assert.Single(re.Outline.Root.DirectChildren.Nodes).DirectChildren.Values).Id);
			re.Dispose();
		}

		[Fact]
		public void ProjectIsRenamedAndSaved()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			// After the rename the project file is Werft.lex in the same folder and the old file
			// is gone. The description set afterwards reaches the renamed file through
			// SaveProject.
			pc.RenameProject("Werft");
			pc.Project.Description = "Docks";
			pc.SaveProject();
			pc.Dispose();

			string renamed = Path.Combine(Path.GetDirectoryName(file), "Werft.lex");
			Assert.False(File.Exists(file));
			DomainArticle project = Serializer.LoadProject(renamed);
			Assert.Equal("Werft", project.Title);
			Assert.Equal("Docks", project.Description);
		}

		[Fact]
		public void ArticlesAreRenamedAndMoved()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Article hafen = AddArticle(pc, "Hafen");
			Article werft = AddArticle(pc, "Werft");
			Article kran = AddArticle(pc, "Kran", hafen.Id);

			pc.RenameArticle(kran.Id, "Kai");
			// The arguments are article, old parent, new parent: Kran moves from Hafen to Werft.
			pc.MoveArticleToChild(kran.Id, hafen.Id, werft.Id);
			// Only the outline is saved explicitly. The reopened controller still shows the new
			// title and parent, which shows those were already written by the rename and move.
			pc.SaveOutline();
			pc.Dispose();

			FileProjectController re = OpenProject(file);
			Assert.Equal("Kai", re.GetArticleEntryById(kran.Id).Title);
			Assert.Equal("Kai", re.GetTermArticleById(kran.Id).Title);
			Assert.Empty(Children(re, hafen.Id));
			Assert.Equal(new[] { "Kai" }, Children(re, werft.Id));
			Assert.Equal(new[] { werft.Id }, re.GetTermArticleById(kran.Id).Parents);

			// Up to the root, as the outline's drag and drop does.
			re.MoveArticleToParent(kran.Id, werft.Id, null, true);
			Assert.Empty(Children(re, werft.Id));
			Assert.Equal(new[] { "Hafen", "Kai", "Werft" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title).OrderBy(t => t));
			Assert.Empty(re.GetTermArticleById(kran.Id).Parents);
			re.Dispose();
		}

		[Fact]
		public void OutlineIsSortedAndRebuiltFromTheArticleFiles()
		{
			FileProjectController pc = NewProject();
			Article hafen = AddArticle(pc, "Hafen");
			AddArticle(pc, "Zoll", hafen.Id);
			AddArticle(pc, "Kran", hafen.Id);
			AddArticle(pc, "Boje");
			INode<TermEntry> hafenNode = pc.Outline.Root.DirectChildren.Nodes.First(n => n.Data.Id == hafen.Id);

			// Ascending order turns Zoll, Kran into Kran, Zoll; descending on the root turns
			// Hafen, Boje into Hafen, Boje.
			pc.SortChildrenByName(hafenNode, SortOrder.Ascending);
			Assert.Equal(new[] { "Kran", "Zoll" }, hafenNode.DirectChildren.Values.Select(e => e.Title));
			pc.SortChildrenByName(pc.Outline.Root, SortOrder.Descending);
			Assert.Equal(new[] { "Hafen", "Boje" }, pc.Outline.Root.DirectChildren.Values.Select(e => e.Title));

			// Index and outline lost: both come back from the articles' own files.
			pc.Project.Articles.Clear();
			pc.Outline.Clear();
			// The return value counts the article files found: Hafen, Zoll, Kran and Boje make 4.
			Assert.Equal(4, pc.RecreateIndex());
			pc.RecreateOutline();
			// The rebuilt order is Boje, Hafen and Zoll, Kran, not the sorted orders from above,
			// so the test pins the order the rebuild itself produces.
			Assert.Equal(new[] { "Boje", "Hafen" }, pc.Outline.Root.DirectChildren.Values.Select(e => e.Title));
			Assert.Equal(new[] { "Zoll", "Kran" }, Children(pc, hafen.Id));
			// The last root node is Hafen, which regains its two children from their stored parent
			// ids.
			Assert.Equal(2, pc.Outline.Root.DirectChildren.Nodes.Last().DirectChildCount);
			pc.Dispose();
		}

		[Fact]
		public void DuplicateCopiesContentAndTags()
		{
			FileProjectController pc = NewProject();
			Article hafen = AddArticle(pc, "Hafen", null, "Ort");
			pc.SaveArticleContent(hafen, Encoding.UTF8.GetBytes("Inhalt"));

			// The returned id belongs to a new article whose title starts with the source title
			// and " - ".
			string copyId = pc.DuplicateArticle(hafen.Id, true, true, true);

			Article copy = pc.GetTermArticleById(copyId);
			Assert.NotEqual(hafen.Id, copyId);
			Assert.StartsWith("Hafen - ", copy.Title);
			Assert.Equal(copy.Title, pc.GetArticleEntryById(copyId).Title);
			Assert.Equal("Inhalt", Encoding.UTF8.GetString(pc.GetArticleContent(copyId, copy.Format)));
			Assert.Equal(new[] { "Ort" }, copy.Tags);
			// The copy carries the tag too, so "Ort" is counted twice.
			Assert.Equal(2, pc.Project.Tags.Single(t => t.Title == "Ort").Count);
			pc.Dispose();
		}

		[Fact]
		public void DeleteRemovesArticleWithChildrenAndTheirFiles()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Article hafen = AddArticle(pc, "Hafen", null, "Ort");
			Article kran = AddArticle(pc, "Kran", hafen.Id, "Ort");
			pc.SaveArticleContent(kran, new byte[] { 1 });

			// Deleting Hafen also deletes Kran, its content file and its entries. Both uses of
			// "Ort" go, so the tag itself leaves the list.
			pc.DeleteArticle(hafen.Id, false, null, true);

			Assert.Empty(pc.ArticleEntries);
			Assert.Empty(pc.Outline.Root.DirectChildren.Nodes);
			Assert.Null(pc.GetTermArticleById(kran.Id));
			Assert.False(File.Exists(pc.GetArticleContentFullname(kran)));
			Assert.Empty(pc.Project.Tags);

			// A child whose article file is lost goes with its parent too.
			Article werft = AddArticle(pc, "Werft");
			Article boje = AddArticle(pc, "Boje", werft.Id);
			// The controller is disposed before the child's article file is removed, so the
			// reopened project has an index entry and outline node whose file no longer exists.
			pc.Dispose();
			File.Delete(pc.GetArticleFullname(boje.Id));
			pc = OpenProject(file);
			// Werft and Boje still both leave the index and outline, even though Boje's file is
			// gone.
			pc.DeleteArticle(werft.Id, false, null, true);
			Assert.Empty(pc.ArticleEntries);
			Assert.Empty(pc.Outline.Root.DirectChildren.Nodes);
			pc.Dispose();
		}

		[Fact]
		public void DeleteCanMoveChildrenToTheRoot()
		{
			FileProjectController pc = NewProject();
			Article hafen = AddArticle(pc, "Hafen");
			Article kran = AddArticle(pc, "Kran", hafen.Id);

			// With the first flag set, Kran is not deleted with Hafen; it becomes the only root
			// node.
			pc.DeleteArticle(hafen.Id, true, null, false);

			Assert.Equal("Kran", Assert.Single(pc.ArticleEntries).Title);
			Assert.Equal(kran.Id, Assert.Single(pc.Outline.Root.DirectChildren.Values).Id);
			pc.Dispose();
		}

		[Fact]
		public void ContentIsSavedAndReadInItsFormat()
		{
			FileProjectController pc = NewProject();
			Article docx = AddArticle(pc, "Word");
			Article html = pc.CreateArticle("Web");
			html.Format = ArticleFormat.Html;
			pc.SaveArticleData(html);
			// Added without a parent id, so the article goes to the root.
			pc.AddNewArticle(html);

			// The bytes come back unchanged in both formats. The Word article's content is not a
			// real package, so reading it back does not parse it.
			pc.SaveArticleContent(docx, new byte[] { 1, 2 });
			pc.SaveArticleContent(html, Encoding.UTF8.GetBytes("<p>Netz</p>"));

			Assert.Equal(new byte[] { 1, 2 }, pc.GetArticleContent(docx.Id, docx.Format));
			Assert.Equal("<p>Netz</p>", Encoding.UTF8.GetString(pc.GetArticleContent(html.Id, html.Format)));
			pc.Dispose();
		}

		[Fact]
		public void TagsAreCountedAndRenamed()
		{
			FileProjectController pc = NewProject();
			// Indexing is suspended so that the full index built later is the only pass over the
			// articles.
			pc.SearchEngine.SuspendIndexing();
			Article hafen = AddArticle(pc, "Hafen", null, "Ort", "See");
			Article kai = AddArticle(pc, "Kai", null, "Ort");
			// Clearing the list leaves the article tags as the only source; GenerateTags recounts
			// "Ort" as 2 and "See" as 1.
			pc.Project.Tags.Clear();

			pc.GenerateTags();
			Assert.Equal(2, pc.Project.Tags.Single(t => t.Title == "Ort").Count);
			Assert.Equal(1, pc.Project.Tags.Single(t => t.Title == "See").Count);

			// Rename finds the tagged articles through the search index.
			pc.CreateFullSearchIndex();
			// RenameTag looks up tagged articles in the index, so the test waits until both "Ort"
			// articles are found.
			Search(pc, "Ort", 2);
			pc.RenameTag(pc.Project.Tags.Single(t => t.Title == "Ort"), "Stadt");

			// The count moves with the name: "Ort:2" becomes "Stadt:2", and Hafen keeps "See"
			// beside the new tag.
			Assert.Equal(new[] { "See:1", "Stadt:2" }, pc.Project.Tags.Select(t => t.Title + ":" + t.Count).OrderBy(t => t));
			Assert.Equal(new[] { "See", "Stadt" }, pc.GetTermArticleById(hafen.Id).Tags);
			Assert.Equal(new[] { "Stadt" }, pc.GetTermArticleById(kai.Id).Tags);
			pc.Dispose();
		}

		[Fact]
		public void FilesAreAddedRenamedAndDeleted()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Article hafen = AddArticle(pc, "Hafen");
			string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
			File.WriteAllText(source, "Liegeplätze");

			// AddFile copies the source into the project. AddFileEntity links the file to the
			// article, and GetArticlesWithFile finds the link from the file's side.
			Lormezo.Core.Serialization.File added = pc.AddFile(source);
			pc.AddFileEntity(added.Id, EntityType.Article, hafen.Id);
			Assert.Equal("Liegeplätze", File.ReadAllText(pc.GetFullPathForFile(added)));
			Assert.Equal(hafen.Id, Assert.Single(pc.GetArticlesWithFile(added.Id)).Id);

			// A second file of the same name gets a name of its own.
			Lormezo.Core.Serialization.File second = pc.AddFile(source);
			// A second file from the same source gets " (1)" before the extension, for example
			// "x.txt" becoming "x (1).txt".
			Assert.Equal(Path.GetFileNameWithoutExtension(source) + " (1).txt", second.Filename);
			Assert.True(File.Exists(pc.GetFullPathForFile(second)));
			// Deleting the second copy leaves a single file for the check after reopening.
			pc.DeleteFile(second);

			// No explicit save follows; the reopened project shows the new name and the same
			// content, so the rename is written at once.
			pc.RenameFile(added.Id, "plan.txt");
			pc.Dispose();
			pc = OpenProject(file);
			Lormezo.Core.Serialization.File renamed = Assert.Single(pc.Project.Files);
			Assert.Equal("plan.txt", renamed.Filename);
			Assert.Equal("Liegeplätze", File.ReadAllText(pc.GetFullPathForFile(renamed)));

			// Deleting removes both the project's entry and the file on disk.
			pc.DeleteFile(renamed);
			Assert.Empty(pc.Project.Files);
			Assert.False(File.Exists(pc.GetFullPathForFile(renamed)));
			pc.Dispose();
		}

		[Fact]
		public void ReferencesAreAddedUpdatedAndDeleted()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Reference r = new Reference { Title = "Seekarten", Tags = new List<string> { "Karte" } };
			// Authors are given as "Last, First" pairs separated by semicolons, and AuthorsString
			// returns them in that form.
			r.SetAuthors("Kapitän, Anna; Lotse, Ben");
			pc.AddReference(r, true);
			pc.UpdateTagList(r.Tags, null);
			Article hafen = pc.CreateArticle("Hafen");
			hafen.References.Add(r.Id);
			pc.SaveArticleData(hafen);
			pc.AddNewArticle(hafen);
			pc.AddReferenceEntity(r.Id, EntityType.Article, hafen.Id);

			// The edited reference keeps the id, tags and entity links of the original, so
			// UpdateReference changes only title and authors.
			Reference edited = new Reference { Id = r.Id, Title = "Seekarten der Ostsee", Tags = r.Tags, Entities = r.Entities };
			edited.SetAuthors("Lotse, Ben");
			pc.UpdateReference(edited);
			// References are stored apart from the project file and are reloaded on reopen only
			// after this save.
			pc.SaveReferences();
			pc.Dispose();

			pc = OpenProject(file);
			Reference back = Assert.Single(pc.ReferenceController.References);
			Assert.Equal("Seekarten der Ostsee", back.Title);
			Assert.Equal("Lotse, Ben", back.AuthorsString);
			Assert.Equal(hafen.Id, Assert.Single(back.Entities).Id);
			Assert.Equal(hafen.Id, Assert.Single(pc.GetArticlesWithReference(r.Id)).Id);

			// Deleting the only reference tagged "Karte" also removes that tag from the project,
			// and after the save the reference list stays empty on reopen.
			pc.DeleteReference(r.Id);
			pc.SaveReferences();
			Assert.Empty(pc.ReferenceController.References);
			Assert.Empty(pc.Project.Tags);
			pc.Dispose();
			Assert.Empty(OpenProject(file).ReferenceController.References);
		}

		[Fact]
		public void ReferenceLinksFollowRenameAndDelete()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Reference r = new Reference { Title = "Seekarten" };
			pc.AddReference(r, true);
			Article hafen = pc.CreateArticle("Hafen");
			hafen.References.Add(r.Id);
			pc.SaveArticleData(hafen);
			pc.AddNewArticle(hafen);
			pc.AddReferenceEntity(r.Id, EntityType.Article, hafen.Id);
			// The rename must survive SaveProject, and the reopened controller shows "Kai".
			pc.RenameArticle(hafen.Id, "Kai");
			pc.SaveProject();
			pc.Dispose();

			FileProjectController re = OpenProject(file);
			Assert.Equal("Kai", re.GetArticleEntryById(hafen.Id).Title);
			re.DeleteArticle(hafen.Id, false, null, false);
			Assert.Null(re.GetArticleEntryById(hafen.Id));
			// Deleting the article also removes it from the reference's entity links.
			Assert.Empty(re.ReferenceController.References[0].Entities);
			re.Dispose();
		}

		[Fact]
		public void FullTextSearchFindsArticlesReferencesAndFiles()
		{
			FileProjectController pc = NewProject();
			// Suspended, so nothing is indexed until CreateFullSearchIndex runs once over all
			// items added below.
			pc.SearchEngine.SuspendIndexing();
			Article hafen = AddArticle(pc, "Hafen", null, "Ort");
			Article kran = AddArticle(pc, "Kran");
			// Content saved as a real Word package lets the indexer read its text.
			pc.SaveArticleContent(kran, Docx("Der Kran hebt Container"));
			pc.AddReference(new Reference { Title = "Leuchtturm" }, true);
			// The file sits in its own temporary folder and has spaces and a non-ASCII letter in
			// its name.
			string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Fahrplan der Fähre.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(source));
			File.WriteAllText(source, "Abfahrt um acht");
			pc.AddFile(source);

			pc.CreateFullSearchIndex();

			// Hafen is found by its title, and by its tag in the next query.
			SearchResultItem hit = Assert.Single(Search(pc, "Hafen", 1).Items);
			Assert.Equal(hafen.Id, hit.Id);
			Assert.Equal("Hafen", hit.Title);
			Assert.Equal(DocumentType.Article, hit.DocumentType);
			Assert.Equal(hafen.Id, Assert.Single(Search(pc, "Ort", 1).Items).Id);
			// The content match comes back with the hit term wrapped in <B> tags in the result
			// text.
			SearchResultItem byText = Assert.Single(Search(pc, "Container", 1).Items);
			Assert.Equal(kran.Id, byText.Id);
			Assert.Contains("<B>Container</B>", byText.Text);
			Assert.Equal(DocumentType.Reference, Assert.Single(Search(pc, "Leuchtturm", 1).Items).DocumentType);
			// Restricting the query to files finds the file by its name.
			Assert.Equal("Fahrplan der Fähre.txt", Assert.Single(Search(pc, "Fahrplan", 1, DocumentType.File).Items).Filename);
			Assert.Empty(Search(pc, "Zeppelin", 0).Items);

			// Recreating the index, as the project's options do, finds the same.
			pc.SearchEngine.DeleteSearchIndex();
			pc.CreateFullSearchIndex();
			Assert.Equal(hafen.Id, Assert.Single(Search(pc, "Hafen", 1).Items).Id);

			// Once indexing runs, articles added later are found too.
			pc.SearchEngine.ResumeIndexing();
			Article kai = AddArticle(pc, "Kai");
			Assert.Equal(kai.Id, Assert.Single(Search(pc, "Kai", 1).Items).Id);
			// A file whose name has no extension is found as well.
			string plain = Path.Combine(Path.GetDirectoryName(source), "Liegeplatz");
			File.WriteAllText(plain, "Poller");
			pc.AddFile(plain);
			// A file name without an extension gives an empty Extension.
			Assert.Equal("", Assert.Single(Search(pc, "Liegeplatz", 1, DocumentType.File).Items).Extension);
			pc.Dispose();
		}

		[Fact]
		public void UpdaterBringsAVersion3ProjectIntoTheCurrentLayout()
		{
			string file;
			NewProject(out file).Dispose();
			string dir = Path.GetDirectoryName(file);
			// Version 3 kept articles beside the project file and attachments in folders of their own.
			File.WriteAllText(Path.Combine(dir, "a1.lml"), "<Article><Id>a1</Id><Title>Hafen</Title><Format>WordprocessingML</Format><CreateUser>Anna</CreateUser><ModifyUser>Anna</ModifyUser><Attachments>plan.txt</Attachments></Article>");
			File.WriteAllBytes(Path.Combine(dir, "a1.docx"), new byte[] { 7 });
			Directory.CreateDirectory(Path.Combine(dir, "attachments", "a1"));
			File.WriteAllText(Path.Combine(dir, "attachments", "a1", "plan.txt"), "Plan");
			Directory.CreateDirectory(Path.Combine(dir, "attachments", "references"));
			File.WriteAllText(Path.Combine(dir, "attachments", "references", "karte.pdf"), "Karte");
			Serializer.SaveReferences(new List<Reference> { new Reference { Id = "r1", Title = "Seekarten", PDFLink = "karte.pdf" } }, Path.Combine(dir, "references.xml"));
			Serializer.SaveIndex(new List<TermEntry> { new TermEntry("a1", "Hafen") }, Path.Combine(dir, "index.xml"));
			DomainArticle project = Serializer.LoadProject(file);
			// The version is lowered so that the reopened controller's project needs an update.
			project.Version = "3.0";
			Serializer.SaveProject(project, file);

			FileProjectController pc = OpenProject(file);
			ProjectUpdater updater = new ProjectUpdater(pc);
			Assert.True(updater.IsUpdateRequired);
			updater.PerformUpdate();

			Assert.False(updater.IsUpdateRequired);
			// One article, two files (the article's plan.txt and the reference PDF) and one
			// reference are converted.
			Assert.Equal(new[] { 1, 2, 1 }, new[] { updater.Articles, updater.Files, updater.References });
			// The article's file and content now live in the content directory, and its attachment
			// and the reference's PDF are project files linked by id.
			Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Path.Combine(pc.ContentDirectory, "a1.docx")));
			Article article = pc.GetTermArticleById("a1", true);
			Assert.Equal(Path.Combine(pc.ContentDirectory, "a1.lml"), pc.GetArticleFullname("a1"));
			Assert.True(File.Exists(pc.GetArticleFullname("a1")));
			Assert.Equal("Plan", File.ReadAllText(pc.GetFullPathForFile(pc.GetFileById(Assert.Single(article.FileIds)))));
			Reference reference = Assert.Single(pc.ReferenceController.References);
			Assert.Equal("Karte", File.ReadAllText(pc.GetFullPathForFile(pc.GetFileById(Assert.Single(reference.FileIds)))));
			// After the update the old attachments folder is removed.
			Assert.False(Directory.Exists(Path.Combine(dir, "attachments")));
			pc.Dispose();
			// A fresh controller on the same file needs no update, so the raised version was
			// saved.
			Assert.False(new ProjectUpdater(OpenProject(file)).IsUpdateRequired);
		}

		[Fact]
		public void UpdaterKeepsTheAttachmentsOfAnArticleItCouldNotMove()
		{
			string file;
			NewProject(out file).Dispose();
			string dir = Path.GetDirectoryName(file);
			string lml = "<Article><Id>a1</Id><Title>Hafen</Title><Attachments>plan.txt</Attachments></Article>";
			File.WriteAllText(Path.Combine(dir, "a1.lml"), lml);
			Directory.CreateDirectory(FileProjectController.GetContentDirectory(dir));
			// A copy of the article file already sits in the content directory. With that, the
			// updater does not move the article, and the test checks that its attachment stays
			// where it was.
			File.WriteAllText(Path.Combine(FileProjectController.GetContentDirectory(dir), "a1.lml"), lml);
			string plan = Path.Combine(dir, "attachments", "a1", "plan.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(plan));
			File.WriteAllText(plan, "Plan");
			Serializer.SaveIndex(new List<TermEntry> { new TermEntry("a1", "Hafen") }, Path.Combine(dir, "index.xml"));
			DomainArticle project = Serializer.LoadProject(file);
			// "3" needs an update just as "3.0" does in the test above.
			project.Version = "3";
			Serializer.SaveProject(project, file);

			FileProjectController pc = OpenProject(file);
			ProjectUpdater updater = new ProjectUpdater(pc);
			Assert.True(updater.IsUpdateRequired);
			updater.PerformUpdate();

			Assert.Equal("Plan", File.ReadAllText(plan));
			pc.Dispose();
		}
	}
}

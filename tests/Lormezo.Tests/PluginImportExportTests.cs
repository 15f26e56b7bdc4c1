using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.PluginInterfaces;
using TXTextControl;
using Serializer = Lormezo.Core.Serialization.Serializer;
using Xunit;

namespace Lormezo.Tests
{
	// The newer plug-ins on a real FileProjectController, through their own worker classes.
	public class PluginImportExportTests
	{
		class Host : IPluginHost
		{
			public IProjectController ProjectController { get; set; }
			public List<string> Opened = new List<string>();
			public DomainController DomainController { get { return null; } }
			public string ActiveDocumentUrl { get { return null; } }
			public event EventHandler ProjectControllerChanged { add { } remove { } }
			public void SuspendViews() { }
			public void ResumeViews() { }
			public void OpenArticle(string id, bool openEditMode) { Opened.Add(id); }
		}

		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static FileProjectController NewProject(out string file)
		{
			string dir = NewDir();
			file = Path.Combine(dir, FileProjectController.GetProjectFilename("Hafen"));
			Serializer.SaveOutline(Path.Combine(dir, "outline.lcf"), NodeTree<TermEntry>.NewTree());
			Serializer.SaveIndex(new List<TermEntry>(), Path.Combine(dir, "index.xml"));
			Serializer.SaveProject(new DomainArticle { Title = "Hafen" }, file);
			FileProjectController pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			return pc;
		}

		// Runs the window loop until done() holds, closing the message box a worker shows at its end.
		static void Pump(Func<bool> done)
		{
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
						form.Close();
				};
				timer.Start();
				for (DateTime end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(10))
					Application.DoEvents();
			}
		}

		static FileProjectController Reopen(string file)
		{
			FileProjectController pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			return pc;
		}

		static string[] Children(IProjectController pc, string title)
		{
			return pc.GetChildArticles(pc.GetArticleIdByName(title)).Select(a => a.Title).OrderBy(t => t).ToArray();
		}

		static string Text(IProjectController pc, string articleId)
		{
			Article article = pc.GetTermArticleById(articleId);
			using (ServerTextControl tx = new ServerTextControl())
			{
				tx.Load(pc.GetArticleContent(articleId, article.Format), BinaryStreamType.WordprocessingML);
				return tx.Text;
			}
		}

		[Fact]
		public void FileImportMakesAnArticleWithTheFileText()
		{
			string file;
			Host host = new Host { ProjectController = NewProject(out file) };
			string dir = NewDir();
			File.WriteAllText(Path.Combine(dir, "Kran.txt"), "Der Kran hebt Kisten.");
			File.WriteAllText(Path.Combine(dir, "Kai.rtf"), @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Am Kai liegt ein {\b Schiff}.\par}");
			File.WriteAllText(Path.Combine(dir, "Werft.html"), "<html><body><p>Die Werft baut Boote.</p></body></html>");

			foreach (string name in new[] { "Kran.txt", "Kai.rtf", "Werft.html" })
			{
				string path = Path.Combine(dir, name);
				new Lormezo.Plugins.FileImport.ImportWorker(path, Lormezo.TextControlUtilities.TextControlHelper.GetStreamTypeForFilename(path), host).StartImport();
			}

			Assert.Equal(3, host.Opened.Count);
			FileProjectController re = new FileProjectController(Serializer.LoadProject(file), file);
			re.LoadIndex();
			re.LoadOutline();
			Assert.Equal(new[] { "Kai", "Kran", "Werft" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title).OrderBy(t => t));
			Assert.Equal("Kran", re.GetArticleEntryById(host.Opened[0]).Title);
			Assert.Contains("Der Kran hebt Kisten.", Text(re, host.Opened[0]));
			Assert.Contains("Am Kai liegt ein Schiff.", Text(re, host.Opened[1]));
			Assert.Contains("Die Werft baut Boote.", Text(re, host.Opened[2]));
		}

		[Fact]
		public void DirectoryImportMakesTheFolderTreeArticlesAndFiles()
		{
			string file;
			Host host = new Host { ProjectController = NewProject(out file) };
			string root = Path.Combine(NewDir(), "Hafen");
			string kai = Path.Combine(root, "Kai"), poller = Path.Combine(kai, "Poller");
			Directory.CreateDirectory(poller);
			File.WriteAllText(Path.Combine(root, "Kisten.txt"), "Kisten stehen am Kai.");
			File.WriteAllText(Path.Combine(root, "Plan.rtf"), @"{\rtf1\ansi Plan\par}");
			File.WriteAllText(Path.Combine(root, "Protokoll.log"), "nicht importieren");
			File.WriteAllText(Path.Combine(kai, "Schiff.htm"), "<html><body><p>Das Schiff legt an.</p></body></html>");
			File.WriteAllText(Path.Combine(poller, "Tau.txt"), "Ein Tau.");

			Assert.Equal(new[] { "Kisten.txt", "Plan.rtf" }, Lormezo.Plugins.DirectoryImport.ImportWorker.GetFilesForPath(root, "*.txt; rtf", null).Select(Path.GetFileName));
			var worker = new Lormezo.Plugins.DirectoryImport.ImportWorker(host)
			{
				BasePath = root,
				ImportPaths = new List<string> { root, kai, poller },
				ExcludeExtensions = "*.log",
				CopyFiles = true,
				ArticleCreationMode = Lormezo.Plugins.DirectoryImport.ArticleCreationMode.PerFolderAndFile,
				ImportFileContent = true,
				ImportFileContentExtensions = new List<string> { ".txt", ".htm" }
			};
			worker.StartImport();
			Pump(() => host.Opened.Count > 0);

			FileProjectController re = Reopen(file);
			Assert.Equal("Hafen", re.GetArticleTitleById(Assert.Single(host.Opened)));
			Assert.Equal(new[] { "Hafen" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title));
			Assert.Equal(new[] { "Kai", "Kisten", "Plan" }, Children(re, "Hafen"));
			Assert.Equal(new[] { "Poller", "Schiff" }, Children(re, "Kai"));
			Assert.Equal(new[] { "Tau" }, Children(re, "Poller"));
			Assert.Null(re.GetArticleIdByName("Protokoll"));
			Assert.Equal("Kisten.txt", Assert.Single(re.GetArticleFiles(re.GetArticleIdByName("Kisten"))).Filename);
			Assert.True(re.FileExists(re.GetFileByName("Schiff.htm")));
			Assert.Contains("Kisten stehen am Kai.", Text(re, re.GetArticleIdByName("Kisten")));
			Assert.Contains("Das Schiff legt an.", Text(re, re.GetArticleIdByName("Schiff")));
			Assert.Empty(re.GetArticleContent(re.GetArticleIdByName("Plan"), re.GetTermArticleById(re.GetArticleIdByName("Plan")).Format));
		}

		[Fact]
		public void ProjectImportCopiesArticlesBelowANewArticle()
		{
			string sourceFile, file;
			FileProjectController source = NewProject(out sourceFile);
			Article hafen = source.CreateArticle("Hafen");
			source.SaveArticleData(hafen);
			source.AddNewArticle(hafen);
			source.SaveArticleContent(hafen, System.Text.Encoding.UTF8.GetBytes("Inhalt"));
			Article kran = source.CreateArticle("Kran");
			kran.Tags = new List<string> { "Technik" };
			source.SaveArticleData(kran);
			source.AddNewArticle(kran, hafen.Id);
			source.UpdateTagList(kran.Tags, null);
			Article werft = source.CreateArticle("Werft");
			source.SaveArticleData(werft);
			source.AddNewArticle(werft);

			Host host = new Host { ProjectController = NewProject(out file) };
			Article own = host.ProjectController.CreateArticle("Hafen");
			host.ProjectController.SaveArticleData(own);
			host.ProjectController.AddNewArticle(own);

			var worker = new Lormezo.Plugins.ProjectImport.ImportWorker(host)
			{
				SourceProjectController = Reopen(sourceFile),
				ImportArticleIds = new[] { hafen.Id, kran.Id },
				ImportArticleCount = 2,
				ImportTags = true,
				InsertBelowNew = true,
				NewArticleTitle = "Aus der Quelle"
			};
			worker.StartImport();
			Pump(() => host.Opened.Count > 0);

			FileProjectController re = Reopen(file);
			Assert.Equal("Aus der Quelle", re.GetArticleTitleById(Assert.Single(host.Opened)));
			Assert.Equal(new[] { "Aus der Quelle", "Hafen" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title).OrderBy(t => t));
			Assert.Equal(new[] { "Hafen (1)" }, Children(re, "Aus der Quelle"));
			Assert.Equal(new[] { "Kran" }, Children(re, "Hafen (1)"));
			Assert.Null(re.GetArticleIdByName("Werft"));
			string copy = re.GetArticleIdByName("Hafen (1)");
			Assert.Equal("Inhalt", System.Text.Encoding.UTF8.GetString(re.GetArticleContent(copy, re.GetTermArticleById(copy).Format)));
			Assert.Equal(new[] { "Technik" }, re.GetTermArticleById(re.GetArticleIdByName("Kran")).Tags);
			Assert.Contains(re.Project.Tags, t => t.Title == "Technik");
		}

		[Fact]
		public void FolderExportWritesAFolderTreeLikeTheOutline()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			Func<string, string, Article> add = (title, parentId) =>
			{
				Article article = pc.CreateArticle(title);
				article.Format = ArticleFormat.TextRTF;
				pc.SaveArticleData(article);
				pc.AddNewArticle(article, parentId);
				pc.SaveArticleContent(article, System.Text.Encoding.ASCII.GetBytes(@"{\rtf1\ansi Text von " + title + @"\par}"));
				return article;
			};
			Article hafen = add("Hafen", null);
			add("Kran", hafen.Id);
			Article kai = add("Kai", hafen.Id);
			add("Poller", kai.Id);
			add("Werft", null);
			string target = Path.Combine(NewDir(), "Export");

			using (var worker = new Lormezo.Plugins.FolderExport.FolderExportWorker(pc)
			{
				TargetPath = target,
				ExportFormat = StreamType.PlainText,
				Extension = ".txt",
				ArticleIds = pc.GetIndexArticleIds("Title", false),
				ArticleCount = 5
			})
				worker.ShowDialog();

			Assert.Equal(new[] { "Hafen", "Werft" }, Directory.GetDirectories(target).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(new[] { "Kai", "Kran" }, Directory.GetDirectories(Path.Combine(target, "Hafen")).Select(Path.GetFileName).OrderBy(n => n));
			string poller = Path.Combine(target, "Hafen", "Kai", "Poller", "Poller.txt");
			Assert.Equal(new[] { poller }, Directory.GetFiles(Path.Combine(target, "Hafen", "Kai", "Poller")));
			Assert.Contains("Text von Poller", File.ReadAllText(poller));
			Assert.StartsWith("Hafen", File.ReadAllText(Path.Combine(target, "Hafen", "Hafen.txt")));
			Assert.Equal(5, Directory.GetFiles(target, "*.txt", SearchOption.AllDirectories).Length);
		}
	}
}

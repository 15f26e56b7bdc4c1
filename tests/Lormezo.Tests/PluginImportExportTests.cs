/*
 * Drives the application's import and export plug-ins against real project files in fresh
 * temporary folders, and reads the results back from disk. Each test builds a project with
 * NewProject, runs a worker directly or clicks a plug-in's options panel as a user would, then
 * reopens the saved project with Reopen and checks outline, content, tags and attached files.
 * Workers that finish asynchronously are waited on with Pump or Click, which run the Windows Forms
 * message loop under a timer that answers dialogs and closes message boxes. Host records every
 * article a plug-in opens, and tests use that list both as the result and as the sign that a job
 * has ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.Core;
using Lormezo.Core.Generic;
using Lormezo.PluginInterfaces;
using TXTextControl;
using Serializer = Lormezo.Core.Serialization.Serializer;
using Xunit;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	// The newer plug-ins on a real FileProjectController, through their own worker classes.
	public class PluginImportExportTests
	{
		/// <summary>
		/// Minimal plug-in host: only ProjectController and OpenArticle do anything, and
		/// OpenArticle appends each id in call order so tests can index into Opened by import
		/// order.
		/// </summary>
		class Host : Form, IPluginHost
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

		/// <summary>
		/// Gives each caller its own empty folder under the temp path, named with a GUID, so tests
		/// never see each other's files.
		/// </summary>
		static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "lormezo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Writes an empty outline, an empty index and a project titled Hafen into a new folder
		/// before loading them, so the controller opens a complete project file set; file returns
		/// the project path for a later Reopen.
		/// </summary>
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

		/// <summary>
		/// Loads a second controller from the saved files, so assertions check what was written to
		/// disk rather than the in-memory state of the controller the plug-in used.
		/// </summary>
		static FileProjectController Reopen(string file)
		{
			FileProjectController pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			return pc;
		}

		/// <summary>
		/// Titles are sorted so comparisons do not depend on the order the outline keeps children
		/// in.
		/// </summary>
		static string[] Children(IProjectController pc, string title)
		{
			return pc.GetChildArticles(pc.GetArticleIdByName(title)).Select(a => a.Title).OrderBy(t => t).ToArray();
		}

		/// <summary>
		/// Loads the stored content as WordprocessingML and returns its plain text, so assertions
		/// can match words regardless of formatting such as the bold run in the RTF test.
		/// </summary>
		static string Text(IProjectController pc, string articleId)
		{
			Article article = pc.GetTermArticleById(articleId);
			using (ServerTextControl tx = new ServerTextControl())
			{
				tx.Load(pc.GetArticleContent(articleId, article.Format), BinaryStreamType.WordprocessingML);
				return tx.Text;
			}
		}

		/// <summary>
		/// Builds a WordprocessingML document holding just the given text, used as article content
		/// in the export test.
		/// </summary>
		static byte[] Docx(string text)
		{
			using (ServerTextControl tx = new ServerTextControl())
			{
				tx.Create();
				tx.Text = text;
				byte[] content;
				tx.Save(out content, BinaryStreamType.WordprocessingML);
				return content;
			}
		}

		/// <summary>
		/// Includes non-public members, since message box texts and the dialog behind Mono's form
		/// are reached through private fields.
		/// </summary>
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Shows the plug-in's options panel on the host, as the host does, and gives back the control behind it.
		static Control Panel(IOptionsPlugin plugin, Host host, string field)
		{
			// Host is set before the options control is added and shown, as the host does, so the
			// panel is live when its buttons are clicked.
			plugin.Host = host;
			host.Controls.Add(plugin.Options);
			host.Show();
			return Field<Control>(plugin, field);
		}

		// Clicks the button as the user does, while a timer answers each dialog that opens with the next step
		// (a step answers when it returns true) and closes message boxes, keeping their texts; waits until done.
		static List<string> Click(ButtonX button, Func<bool> done, params Func<Form, bool>[] steps)
		{
			List<string> messages = new List<string>();
			int step = 0;
			bool busy = false;
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (s, e) =>
				{
					// The last visible form in OpenForms is taken as the one currently waiting for
					// an answer.
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
					if (top != null && top.GetType().Name.Contains("MessageBox"))
					{
						// Joins every string field of the message box with spaces, so a test can
						// search the shown text with Contains.
						messages.Add(string.Join(" ", top.GetType().GetFields(Any).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(top))));
						top.Close();
					}
					else if (top != null && step < steps.Length && !busy)
					{
						// busy keeps a tick that fires while a step is still running, for example
						// inside a nested modal loop started by PerformClick, from applying the
						// next step too early.
						busy = true;
						// A step that returns false leaves step unchanged, so the same step is
						// tried again on the next tick when another form is on top.
						if (steps[step](top))
							step++;
						busy = false;
					}
				};
				timer.Start();
				button.PerformClick();
				// Waiting needs both done() and every step used; the 60-second limit makes a stuck
				// dialog fail the assertion below instead of hanging the run.
				for (DateTime end = DateTime.Now.AddSeconds(60); !(done() && step == steps.Length) && DateTime.Now < end; System.Threading.Thread.Sleep(10))
					Application.DoEvents();
			}
			// Fails when an expected dialog never opened or a step never found its form.
			Assert.Equal(steps.Length, step);
			return messages;
		}

		static Func<Form, bool> On<T>(Action<T> answer) where T : Form
		{
			// A step built here only answers forms of type T and returns false for any other,
			// which makes Click wait for the right dialog.
			return form => { if (!(form is T)) return false; answer((T)form); return true; };
		}

		// Answers Mono's file or folder dialog with the path, or cancels it.
		static Func<Form, bool> Pick(string path)
		{
			return form =>
			{
				// The dialog object is read from the form's owner field; forms without that field
				// give null and are not answered.
				object dialog = form.GetType().GetField("owner", Any)?.GetValue(form);
				if (path == null && dialog is CommonDialog)
					form.DialogResult = DialogResult.Cancel;
				else if (dialog is FolderBrowserDialog)
				{
					((FolderBrowserDialog)dialog).SelectedPath = path;
					// Setting DialogResult closes the folder dialog's form with OK, after
					// SelectedPath already holds the chosen path.
					form.DialogResult = DialogResult.OK;
				}
				else if (dialog is FileDialog)
				{
					// A file dialog is answered by typing the path and pressing its open or save
					// button, as a user would.
					Field<Control>(dialog, "fileNameComboBox").Text = path;
					Field<Button>(dialog, "openSaveButton").PerformClick();
				}
				// Returns true only for a common dialog's form, so Pick never consumes a step on
				// any other window.
				return dialog is CommonDialog;
			};
		}

		/// <summary>
		/// Clicks the named button of the named wizard control on the form, for example next or
		/// finish.
		/// </summary>
		static void Wizard(Form form, string wizard, string button)
		{
			Field<Button>(Field<Control>(form, wizard), button).PerformClick();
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
				// StartImport runs here without Pump and Opened is checked right after, so this
				// file import completes before it returns; each file's stream type is chosen from
				// its extension.
				new Lormezo.Plugins.FileImport.ImportWorker(path, Lormezo.TextControlUtilities.TextControlHelper.GetStreamTypeForFilename(path), host).StartImport();
			}

			Assert.Equal(3, host.Opened.Count);
			FileProjectController re = new FileProjectController(Serializer.LoadProject(file), file);
			re.LoadIndex();
			re.LoadOutline();
			// Each file becomes a top-level article titled with its file name minus the extension.
			Assert.Equal(new[] { "Kai", "Kran", "Werft" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title).OrderBy(t => t));
			Assert.Equal("Kran", re.GetArticleEntryById(host.Opened[0]).Title);
			Assert.Contains("Der Kran hebt Kisten.", Text(re, host.Opened[0]));
			// The RTF bold markup is dropped in plain text, so the sentence reads without the
			// Schiff formatting.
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

			// The include list accepts both "*.txt" and a bare "rtf" with spaces; Protokoll.log is
			// left out and Schiff.htm in the subfolder is not returned, so the search covers only
			// the given folder.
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
			// With PerFolderAndFile every folder and every non-excluded file becomes an article,
			// the root folder Hafen at the top; content is read only for .txt and .htm files.
			worker.StartImport();
			Pump(() => host.Opened.Count > 0);

			FileProjectController re = Reopen(file);
			// Only the root article is opened, so one id in Opened marks the end of the whole
			// import.
			Assert.Equal("Hafen", re.GetArticleTitleById(Assert.Single(host.Opened)));
			Assert.Equal(new[] { "Hafen" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title));
			Assert.Equal(new[] { "Kai", "Kisten", "Plan" }, Children(re, "Hafen"));
			Assert.Equal(new[] { "Poller", "Schiff" }, Children(re, "Kai"));
			Assert.Equal(new[] { "Tau" }, Children(re, "Poller"));
			// Protokoll.log matched ExcludeExtensions, so no article was made from it.
			Assert.Null(re.GetArticleIdByName("Protokoll"));
			Assert.Equal("Kisten.txt", Assert.Single(re.GetArticleFiles(re.GetArticleIdByName("Kisten"))).Filename);
			Assert.True(re.FileExists(re.GetFileByName("Schiff.htm")));
			Assert.Contains("Kisten stehen am Kai.", Text(re, re.GetArticleIdByName("Kisten")));
			Assert.Contains("Das Schiff legt an.", Text(re, re.GetArticleIdByName("Schiff")));
			// Plan.rtf got an article and a copied file but no content, because .rtf is not in
			// ImportFileContentExtensions.
			Assert.Empty(re.GetArticleContent(re.GetArticleIdByName("Plan"), re.GetTermArticleById(re.GetArticleIdByName("Plan")).Format));
		}

		[Fact]
		public void ProjectImportCopiesArticlesBelowANewArticle()
		{
			string sourceFile, file;
			// The source project has Hafen with child Kran, both with saved data, plus Werft,
			// which is left out of ImportArticleIds.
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

			// The target already holds an article titled Hafen, so the imported copy must take
			// another title.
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
			// InsertBelowNew creates the article named by NewArticleTitle at the root, and that is
			// the one article opened.
			Assert.Equal("Aus der Quelle", re.GetArticleTitleById(Assert.Single(host.Opened)));
			Assert.Equal(new[] { "Aus der Quelle", "Hafen" }, re.Outline.Root.DirectChildren.Values.Select(e => e.Title).OrderBy(t => t));
			// The clashing title Hafen is stored as "Hafen (1)", and Kran keeps its place below
			// it.
			Assert.Equal(new[] { "Hafen (1)" }, Children(re, "Aus der Quelle"));
			Assert.Equal(new[] { "Kran" }, Children(re, "Hafen (1)"));
			Assert.Null(re.GetArticleIdByName("Werft"));
			string copy = re.GetArticleIdByName("Hafen (1)");
			Assert.Equal("Inhalt", System.Text.Encoding.UTF8.GetString(re.GetArticleContent(copy, re.GetTermArticleById(copy).Format)));
			Assert.Equal(new[] { "Technik" }, re.GetTermArticleById(re.GetArticleIdByName("Kran")).Tags);
			// ImportTags adds Technik both to the copied article and to the target project's tag
			// list.
			Assert.Contains(re.Project.Tags, t => t.Title == "Technik");
		}

		[Fact]
		public void FolderExportWritesAFolderTreeLikeTheOutline()
		{
			string file;
			FileProjectController pc = NewProject(out file);
			// Makes an article under parentId, or at the root for null, with WordprocessingML
			// content reading "Text von" and its title.
			Func<string, string, Article> add = (title, parentId) =>
			{
				Article article = pc.CreateArticle(title);
				pc.SaveArticleData(article);
				pc.AddNewArticle(article, parentId);
				pc.SaveArticleContent(article, Docx("Text von " + title));
				return article;
			};
			Article hafen = add("Hafen", null);
			add("Kran", hafen.Id);
			Article kai = add("Kai", hafen.Id);
			add("Poller", kai.Id);
			// Werft is written as the editor writes an article.
			Article werft = add("Werft", null);
			// Werft is saved as RichText in the editor's internal format, so the export has to
			// convert a second stored format to plain text.
			werft.Format = ArticleFormat.RichText;
			var tx = new ServerTextControl();
			tx.Create();
			tx.Selection.Text = "Text von Werft";
			byte[] content;
			tx.Save(out content, BinaryStreamType.InternalUnicodeFormat);
			pc.SaveArticleData(werft);
			pc.SaveArticleContent(werft, content);
			string target = Path.Combine(NewDir(), "Export");

			// ShowDialog runs the export modally and returns when it has finished; ArticleCount
			// matches the five articles listed from the index.
			using (var worker = new Lormezo.Plugins.FolderExport.FolderExportWorker(pc)
			{
				TargetPath = target,
				ExportFormat = StreamType.PlainText,
				Extension = ".txt",
				ArticleIds = pc.GetIndexArticleIds("Title", false),
				ArticleCount = 5
			})
				worker.ShowDialog();

			// Every article becomes a folder holding a file named after its title plus Extension,
			// nested the way the outline nests the articles.
			Assert.Equal(new[] { "Hafen", "Werft" }, Directory.GetDirectories(target).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Equal(new[] { "Kai", "Kran" }, Directory.GetDirectories(Path.Combine(target, "Hafen")).Select(Path.GetFileName).OrderBy(n => n));
			string poller = Path.Combine(target, "Hafen", "Kai", "Poller", "Poller.txt");
			Assert.Equal(new[] { poller }, Directory.GetFiles(Path.Combine(target, "Hafen", "Kai", "Poller")));
			Assert.Contains("Text von Poller", File.ReadAllText(poller));
			// Hafen's content reads "Text von Hafen" yet the file starts with "Hafen", so the
			// exported text begins with the article title.
			Assert.StartsWith("Hafen", File.ReadAllText(Path.Combine(target, "Hafen", "Hafen.txt")));
			Assert.Contains("Text von Werft", File.ReadAllText(Path.Combine(target, "Werft", "Werft.txt")));
			// Exactly one .txt file per article, five in all, is written across the whole tree.
			Assert.Equal(5, Directory.GetFiles(target, "*.txt", SearchOption.AllDirectories).Length);
		}

		[Fact]
		public void PanelsRunTheirJobsAsTheUserStartsThem()
		{
			// File import: the Text type, then the file picked in the dialog.
			string file;
			Host host = new Host { ProjectController = NewProject(out file) };
			string dir = NewDir(), kran = Path.Combine(dir, "Kran.txt");
			File.WriteAllText(kran, "Der Kran hebt Kisten.");
			// With the Text type checked, the import button opens a file dialog, which Pick
			// answers with Kran.txt.
			Control fileImport = Panel(new Lormezo.Plugins.FileImport.FileImport(), host, "importOptions");
			Field<ButtonItem>(fileImport, "txtButtonItem").Checked = true;
			Click(Field<ButtonX>(fileImport, "importButton"), () => true, Pick(kran));
			Assert.Equal("Kran", host.ProjectController.GetArticleTitleById(Assert.Single(host.Opened)));
			Assert.Contains("Der Kran hebt Kisten.", Text(host.ProjectController, host.Opened[0]));

			// Directory import: the folder typed in the wizard, simple mode.
			string root = Path.Combine(dir, "Akte");
			Directory.CreateDirectory(Path.Combine(root, "Kai"));
			File.WriteAllText(Path.Combine(root, "Kisten.txt"), "Kisten");
			File.WriteAllText(Path.Combine(root, "Kai", "Tau.txt"), "Tau");
			Control directoryImport = Panel(new Lormezo.Plugins.DirectoryImport.DirectoryImport(), host, "importOptions");
			// The first wizard step types the root folder and presses Next, the second presses
			// Finish; two opened ids mean the directory import has ended.
			Click(Field<ButtonX>(directoryImport, "importButton"), () => host.Opened.Count == 2,
				On<Lormezo.Plugins.DirectoryImport.ImportWizard>(w => { Field<TextBoxX>(w, "basePathTextBox").Text = root; Wizard(w, "wizard2", "next"); }),
				On<Lormezo.Plugins.DirectoryImport.ImportWizard>(w => Wizard(w, "wizard2", "finish")));
			// In simple mode only folders become articles, so Akte has Kai as its one child.
			Assert.Equal(new[] { "Kai" }, Children(host.ProjectController, "Akte"));
			// Opened[1] is Akte, the article opened by the directory import, and Kisten.txt is
			// attached to it as a file rather than made into an article.
			Assert.Equal("Kisten.txt", Assert.Single(host.ProjectController.GetArticleFiles(host.Opened[1])).Filename);

			// Folder export: Text, the articles picked in the selection dialog, their attachments copied.
			string target = Path.Combine(NewDir(), "Export");
			// The target folder exists but is empty, so the export asks no question about
			// overwriting.
			Directory.CreateDirectory(target);
			Control folderExport = Panel(new Lormezo.Plugins.FolderExport.FolderExport(), host, "exportOptions");
			Field<ButtonItem>(folderExport, "txtButtonItem").Checked = true;
			Field<CheckBoxX>(folderExport, "selectionCheckBox").Checked = true;
			Click(Field<ButtonX>(folderExport, "exportButton"), () => true,
				f =>
				{
					// The grid is looked up only on the SelectArticles dialog; the step returns
					// false until its rows have loaded.
					DataGridView grid = f is Lormezo.CommonControls.SelectArticles ? Field<DataGridView>(Field<Control>(f, "indexOutlineSelection"), "indexDataGridView") : null;
					if (grid == null || grid.Rows.Count == 0)
						return false;
					foreach (DataGridViewRow row in grid.Rows)
						if (new[] { "Akte", "Kai", "Kran" }.Contains(((lormeZo.Service.Contracts.Data.ArticleEntry)row.Tag).Title))
							row.Cells[0].Value = "Y";
					Field<ButtonX>(f, "okButton").PerformClick();
					return true;
				},
				Pick(target));
			// Kai is nested inside Akte because its parent was exported too, while Kran sits at
			// the top level.
			Assert.Equal(new[] { "Akte", "Kran" }, Directory.GetDirectories(target).Select(Path.GetFileName).OrderBy(n => n));
			// Akte's folder holds its own text and a copy of its attachment Kisten.txt.
			Assert.Equal(new[] { "Akte.txt", "Kisten.txt" }, Directory.GetFiles(Path.Combine(target, "Akte")).Select(Path.GetFileName).OrderBy(n => n));
			Assert.Contains("Der Kran hebt Kisten.", File.ReadAllText(Path.Combine(target, "Kran", "Kran.txt")));
			Assert.True(File.Exists(Path.Combine(target, "Akte", "Kai", "Kai.txt")));
		}

		[Fact]
		public void HarmlessMistakesGetTheCodesAnswer()
		{
			string file;
			Host host = new Host { ProjectController = NewProject(out file) };

			// File import: a cancelled file dialog imports nothing; a PDF, which cannot be read here, ends with the import error.
			Control fileImport = Panel(new Lormezo.Plugins.FileImport.FileImport(), host, "importOptions");
			// A cancelled file dialog ends the click with no message and no article.
			Click(Field<ButtonX>(fileImport, "importButton"), () => true, Pick(null));
			string pdf = Path.Combine(NewDir(), "Plan.pdf");
			File.WriteAllText(pdf, "kein PDF");
			Field<ButtonItem>(fileImport, "pdfButtonItem").Checked = true;
			// The file holds no PDF data, so the import reports a single error message and creates
			// nothing.
			Assert.Contains("could not be imported", Assert.Single(Click(Field<ButtonX>(fileImport, "importButton"), () => true, Pick(pdf))));
			Assert.Empty(host.Opened);
			Assert.Empty(host.ProjectController.Project.Articles);

			// Directory import: no folder, a missing one or a root keeps Next off; an empty extension list is no filter.
			var wizard = new Lormezo.Plugins.DirectoryImport.ImportWizard("Hafen");
			// An empty path, a folder that does not exist and a drive root each leave Next
			// disabled on the first page.
			foreach (string path in new[] { "", Path.Combine(NewDir(), "fehlt"), Path.GetPathRoot(NewDir()) })
			{
				Field<TextBoxX>(wizard, "basePathTextBox").Text = path;
				Assert.Equal(eWizardButtonState.False, Field<WizardPage>(wizard, "introWizardPage").NextButtonEnabled);
			}
			bool opensWithNoFilter = false;
			wizard.Show();
			Field<TextBoxX>(wizard, "basePathTextBox").Text = NewDir();
			Field<CheckBoxX>(wizard, "advancedCheckBox").Checked = true;
			Wizard(wizard, "wizard2", "next");
			// In advanced mode the filter dialog opens on "none"; an include list of only a space
			// is then accepted.
			Click(Field<ButtonX>(wizard, "editFilterButton"), () => true, On<Lormezo.Plugins.DirectoryImport.SelectFilter>(d =>
			{
				opensWithNoFilter = Field<RadioButton>(d, "noneRadioButton").Checked;
				Field<RadioButton>(d, "includeRadioButton").Checked = true;
				Field<TextBox>(d, "includeTextBox").Text = " ";
				((Button)d.AcceptButton).PerformClick();
			}));
			Assert.True(opensWithNoFilter);
			// The blank include list is stored as no filter at all, and the label reports all
			// files.
			Assert.Null(wizard.IncludeExtensions);
			Assert.Equal("All files", Field<LabelX>(wizard, "filterLabel").Text);
			wizard.Close();

			// Folder export: a cancelled folder dialog, or a cancelled question about a folder that is not empty, writes nothing.
			Article kai = host.ProjectController.CreateArticle("Kai");
			host.ProjectController.SaveArticleData(kai);
			host.ProjectController.AddNewArticle(kai);
			string target = NewDir();
			File.WriteAllText(Path.Combine(target, "alt.txt"), "alt");
			Control folderExport = Panel(new Lormezo.Plugins.FolderExport.FolderExport(), host, "exportOptions");
			Click(Field<ButtonX>(folderExport, "exportButton"), () => true, Pick(null));
			// The folder holds alt.txt, so after the folder dialog a plain Form asks whether to go
			// on; closing it counts as no and the export stops.
			Click(Field<ButtonX>(folderExport, "exportButton"), () => true, Pick(target), f => { if (f.GetType() != typeof(Form)) return false; f.Close(); return true; });
			// Only alt.txt is left, so neither cancelled export wrote anything even though the
			// project holds Kai.
			Assert.Equal(new[] { Path.Combine(target, "alt.txt") }, Directory.GetFileSystemEntries(target));
		}
	}
}

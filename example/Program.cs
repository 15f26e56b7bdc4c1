using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lormezo.Backstage;
using Lormezo.CommonControls.Controls;
using Lormezo.ContentControl;
using Lormezo.Core;
using Lormezo.Core.Serialization;
using Lormezo.PluginInterfaces;
using Lormezo.References;
using lormeZo.Infrastructure.Interfaces;

namespace Lormezo.Example
{
	// The host's part for the newer screens: one project, each screen on it, each newer plug-in's options panel.
	public class Host : Form, IPluginHost
	{
		readonly FileProjectController pc;
		readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 170 };
		readonly Panel view = new Panel { Dock = DockStyle.Fill };
		readonly Dictionary<string, Func<Control>> screens = new Dictionary<string, Func<Control>>();
		readonly Dictionary<string, Control> shown = new Dictionary<string, Control>();
		readonly OutlineGrid outline = new OutlineGrid();
		readonly ToolStrip strip = new ToolStrip();
		ArticleView articleView;
		ArticleBreadcrumb crumb;
		string currentId;

		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			string file = args.Length > 0 ? args[0] : null;
			if (file == null)
				using (NewProject dialog = new NewProject(null))
				{
					if (dialog.ShowDialog() != DialogResult.OK)
						return;
					file = dialog.Filename;
				}
			Application.Run(new Host(file));
		}

		Host(string file)
		{
			pc = new FileProjectController(Serializer.LoadProject(file), file);
			pc.LoadIndex();
			pc.LoadOutline();
			currentId = pc.Project.HomeArticleId ?? pc.Project.Articles.Select(a => a.Id).FirstOrDefault();
			Text = "Lormezo.Example - " + pc.Project.Title;
			ClientSize = new System.Drawing.Size(1060, 680);
			Controls.Add(view);
			// The outline pane stays on the window, behind the screen shown, as in a main window: its refresh names its parent.
			outline.Dock = DockStyle.Fill;
			view.Controls.Add(outline);
			Controls.Add(list);
			Controls.Add(strip);
			// The host's article commands, as a main window's ribbon has them: Save acts on the article, reference or file being edited.
			strip.Items.Add("Save", null, (s, e) => Editing()?.Save());
			strip.Items.Add("Save and close", null, (s, e) => Editing()?.SaveAndClose());
			Command("Bold", a => a.Editor.Bold = !a.Editor.Bold);
			Command("Italic", a => a.Editor.Italic = !a.Editor.Italic);
			Command("Underline", a => a.Editor.Underline = !a.Editor.Underline);
			Command("Bullets", a => a.Editor.ListFormatBullets());
			Command("Numbering", a => a.Editor.ListFormatArabicNumbers());
			Command("Image", a => a.InsertNewImage());
			Command("Table", a => a.Editor.InsertTable());
			Command("Article link", a => a.InsertArticleLinkDialog());
			Command("Spelling", a => a.SpellCheckDialog());
			Command("Back", a => a.GoBack());
			Command("Forward", a => a.GoForward());
			Command("Undo", a => a.Editor.Undo());
			Command("Redo", a => a.Editor.Redo());
			// Closing the window ends the edits still open, then closes the project: the outline, the project file and the user's settings are written.
			FormClosing += (s, e) => { foreach (IEditableView editable in shown.Values.OfType<IEditableView>().ToList()) EndEditing(editable); };
			FormClosed += (s, e) => { pc.SaveOutline(); pc.SaveProject(); pc.CloseProject(); };

			outline.ProjectController = pc;
			outline.DoubleClickOrEnter += (s, e) => OpenArticle(outline.SelectedArticleId, false);
			outline.EditArticle += (s, e) => OpenArticle(e.Id, true);
			outline.AddArticle += AddArticle;
			outline.CopyArticle += CopyArticle;
			outline.DeleteArticle += DeleteArticle;
			outline.SetHomeArticle += SetHomeArticle;
			// A main window closes the tabs of a deleted article and drops it from the recently viewed; this window's one view shows
			// the home article, else the first one, else none. It runs once the deletion is done: a new article cancelled in the view
			// is deleted from within the view.
			pc.ArticleDeleted += (s, e) => BeginInvoke((Action)(() => ArticleDeleted(e.Id)));
			Add("ArticleView", () =>
			{
				articleView = new ArticleView(pc, outline);
				articleView.Navigation += (s, e) => Viewed(articleView.CurrentArticle);
				// A main window names its tab after the article saved; here it goes to the recently viewed list and the breadcrumb,
				// as a new article is shown from then on.
				articleView.ArticleEditSave += (s, e) => Viewed(e.Article);
				articleView.AddArticle += AddArticle;
				articleView.OpenLink += (s, e) => { string id = ArticleView.GetArticleIdFromUrl(e.Href); if (id != null) OpenArticle(id, false); };
				articleView.OpenTag += OpenTag;
				if (currentId != null)
					Navigate(currentId);
				return articleView;
			});
			Add("OutlineGrid", () => outline);
			Add("IndexGrid", () =>
			{
				IndexGrid grid = new IndexGrid { ProjectController = pc };
				// A click, the menu's Open and Open new tab (this window has one view), a filter that leaves one entry and Edit or a double click
				// open the article once the time for a double click has passed: opening it takes the grid off the window, which must see the clicks
				// through first. A double click raises EditArticle, then DoubleClickOrEnter; Enter opens at once.
				Timer click = new Timer { Interval = SystemInformation.DoubleClickTime };
				string clicked = null;
				bool edit = false;
				click.Tick += (s, e) => { click.Stop(); if (grid.Parent != null) OpenArticle(clicked, edit); };
				grid.SelectionChanged += (s, e) => { if (e.Id != null && !(click.Enabled && edit)) { clicked = e.Id; edit = false; click.Stop(); click.Start(); } };
				grid.EditArticle += (s, e) => { clicked = e.Id; edit = true; click.Stop(); click.Start(); };
				grid.DoubleClickOrEnter += (s, e) => { if (!edit) { click.Stop(); OpenArticle(grid.SelectedArticleId, false); } };
				grid.AddArticle += AddArticle;
				grid.CopyArticle += CopyArticle;
				grid.DeleteArticle += DeleteArticle;
				grid.SetHomeArticle += SetHomeArticle;
				return grid;
			});
			Add("TagsGrid", () =>
			{
				TagsGrid grid = new TagsGrid { ProjectController = pc };
				grid.SelectionChanged += OpenTag;
				return grid;
			});
			Add("FilesGrid", () =>
			{
				FilesGrid grid = new FilesGrid { ProjectController = pc };
				grid.EditFile += (s, e) => OpenFile(e.Id);
				return grid;
			});
			Add("ImagesGrid", () =>
			{
				ImagesGrid grid = new ImagesGrid { ProjectController = pc };
				grid.OpenArticle += (s, e) => OpenArticle(e.Id, false);
				return grid;
			});
			Add("ReferencesGrid", () =>
			{
				ReferencesGrid grid = new ReferencesGrid { ProjectController = pc };
				grid.OpenReference += (s, e) => OpenReference(e.ReferenceId);
				grid.EditReference += (s, e) => OpenReference(e.ReferenceId, true);
				return grid;
			});
			Add("ReferenceDetailsView", () => pc.ReferenceController.References.Count > 0 ? new ReferenceDetailsView(pc.ReferenceController.References[0], pc) : new ReferenceDetailsView(pc));
			Add("SearchResultView", () =>
			{
				SearchResultView search = new SearchResultView(pc);
				search.OpenArticle += (s, e) => OpenArticle(e.Id, false);
				search.OpenReference += (s, e) => OpenReference(e.ReferenceId);
				search.OpenFile += (s, e) => OpenFile(e.Id);
				return search;
			});
			Add("FileDetailsView", () =>
			{
				// The handlers are attached before File is set: the details' buttons take them then.
				FileDetailsView details = new FileDetailsView(pc);
				details.OpenTag += OpenTag;
				details.OpenArticle += (s, e) => OpenArticle(e.Id, false);
				details.OpenReference += (s, e) => OpenReference(e.ReferenceId);
				details.File = pc.Project.Files.FirstOrDefault();
				return details;
			});
			// Made at the start: it lists what is viewed from then on.
			RecentlyViewed recent = new RecentlyViewed { ProjectController = pc };
			recent.OpenArticle += (s, e) => OpenArticle(e.Id, false);
			recent.OpenReference += (s, e) => OpenReference(e.ReferenceId);
			recent.OpenFile += (s, e) => OpenFile(e.Id);
			Add("RecentlyViewed", () => recent);
			Add("ArticleBreadcrumb", () =>
			{
				crumb = new ArticleBreadcrumb { ProjectController = pc, Dock = DockStyle.Top, SynchronizedOutlineControl = outline, PathSeparator = outline.PathSeparator };
				crumb.SetSelectedPath(null, currentId);
				crumb.SelectionChanged += (s, e) => OpenArticle(e.Id, false);
				return crumb;
			});
			Add("PrintOptions", () =>
			{
				if (articleView == null)
					shown["ArticleView"] = screens["ArticleView"]();
				return new PrintOptions { ProjectController = pc, CurrentEditor = articleView.Editor };
			});
			Add("EditProject", () => new EditProject(pc));
			Add("EmptyTab", () => new EmptyTab());
			Add("LockedProjectTaskDialog", () => { LockedProjectTaskDialog.ShowDialog(pc.Project.Title, Environment.UserName); return null; });

			foreach (string dll in Directory.GetFiles(Application.StartupPath, "Lormezo.Plugins.*.dll"))
			{
				IOptionsPlugin plugin = new Plugin(dll).PluginInterface as IOptionsPlugin;
				if (plugin == null)
					continue;
				plugin.Host = this;
				Add(plugin.MenuTitle, () =>
				{
					plugin.InitializeOptions();
					plugin.RefreshOptions();
					return plugin.Options;
				});
			}
			list.SelectedIndexChanged += (s, e) => Show((string)list.SelectedItem);
		}

		void Add(string name, Func<Control> make)
		{
			screens[name] = make;
			list.Items.Add(name);
		}

		void Show(string name)
		{
			Control screen;
			if (!shown.TryGetValue(name, out screen))
				shown[name] = screen = screens[name]();
			if (screen == null || screen is Form)
			{
				(screen as Form)?.ShowDialog(this);
				shown.Remove(name);
				return;
			}
			if (screen.Dock == DockStyle.None)
				screen.Dock = DockStyle.Fill;
			view.Controls.Clear();
			view.Controls.Add(screen);
			view.Controls.Add(outline);
			screen.Refresh();
			if (list.SelectedItem as string != name)
				list.SelectedItem = name;
		}

		IEditableView Editing()
		{
			IEditableView editable = view.Controls[0] as IEditableView;
			return editable != null && editable.IsEditing ? editable : null;
		}

		void Command(string text, Action<ArticleView> run)
		{
			strip.Items.Add(text, null, (s, e) => { if (articleView != null && view.Controls.Contains(articleView)) run(articleView); });
		}

		// A new article goes where the user asked (outline: ParentId and Index; index: the selected entry as parent; editor: the selected words as title) and opens for editing.
		void AddArticle(object sender, ArticleEventArgs e)
		{
			Show("ArticleView");
			// The editor's "Add article" asks for a window of its own: the article is made beside the one edited, which links to it.
			if (e.OpenInNewWindow && articleView.IsEditing)
			{
				Article article = pc.CreateArticle(e.Tag as string);
				pc.SaveArticleData(article);
				pc.AddNewArticle(article);
				return;
			}
			articleView.Save();
			articleView.CreateArticle(e.Tag as string ?? "New article", e.ParentId ?? e.Id, e.Index);
		}

		void CopyArticle(object sender, ArticleEventArgs e)
		{
			OpenArticle(pc.DuplicateArticle(e.Id, true, true, true), false);
		}

		// Child articles move to the top level.
		void DeleteArticle(object sender, ArticleEventArgs e)
		{
			if (MessageBox.Show(this, "Delete " + pc.GetTermEntryById(e.Id).Title + "?", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
				pc.DeleteArticle(e.Id, true, null, false);
		}

		void ArticleDeleted(string id)
		{
			pc.UserProjectSettings.RemoveRecentlyViewed(EntityType.Article, id);
			if (articleView == null || articleView.CurrentArticle == null || articleView.CurrentArticle.Id != id)
				return;
			// An edit of the deleted article ends unsaved.
			articleView.IsEditing = false;
			currentId = pc.Project.Articles.Select(a => a.Id).OrderBy(a => a != pc.Project.HomeArticleId).FirstOrDefault();
			if (currentId != null)
			{
				Navigate(currentId);
				return;
			}
			// None is left: a new view shows none, and the print options take its editor.
			bool onView = view.Controls.Contains(articleView);
			view.Controls.Remove(articleView);
			shown.Remove("ArticleView");
			shown.Remove("PrintOptions");
			articleView.Dispose();
			articleView = null;
			if (onView)
				Show("ArticleView");
		}

		void SetHomeArticle(object sender, ArticleEventArgs e)
		{
			pc.SetHomeArticleId(e.Id);
		}

		// A tag clicked in the tags, an article or a file's details shows what carries it.
		void OpenTag(object sender, TagEventArgs e)
		{
			Show("SearchResultView");
			SearchResultView search = (SearchResultView)shown["SearchResultView"];
			search.SearchScope = SearchScope.Tags;
			search.SearchQueryOptions = SearchQueryOptions.Exact;
			search.Search(e.Tag);
		}

		void Navigate(string id)
		{
			currentId = id;
			articleView.NavigateArticleId(id);
		}

		// What the user opens, here or by a link in the view, goes to the recently viewed list and the breadcrumb.
		void Viewed(Article article)
		{
			currentId = article.Id;
			pc.UserProjectSettings.AddRecentArticle(article);
			if (crumb != null)
				crumb.SetSelectedPath(null, article.Id);
		}

		void OpenFile(string id)
		{
			Show("FileDetailsView");
			FileDetailsView details = (FileDetailsView)shown["FileDetailsView"];
			details.File = pc.GetFileById(id);
			pc.UserProjectSettings.AddRecentFile(details.File);
		}

		void OpenReference(string id, bool openEditMode = false)
		{
			// No id: a new reference. The reference shown stays (the grid opens a new reference again as it is saved).
			Reference reference = id == null ? null : pc.ReferenceController.GetReferenceById(id);
			if (reference != null)
				pc.UserProjectSettings.AddRecentReference(reference);
			Control open;
			shown.TryGetValue("ReferenceDetailsView", out open);
			if (reference == null || open == null || ((ReferenceDetailsView)open).Reference != reference)
			{
				EndEditing(open as IEditableView);
				shown["ReferenceDetailsView"] = reference == null ? new ReferenceDetailsView(pc) : new ReferenceDetailsView(reference, pc);
			}
			Show("ReferenceDetailsView");
			if (openEditMode)
				((IEditableView)shown["ReferenceDetailsView"]).IsEditing = true;
		}

		// Before another article or reference opens, and as the window closes, an edit ends as a main window closing its tab ends it:
		// unsaved changes are saved or dropped as the user answers; an edit with none is saved and closed.
		void EndEditing(IEditableView editable)
		{
			if (editable == null || !editable.IsEditing)
				return;
			string question = string.IsNullOrEmpty(editable.TabTitle) ? "Save changes?" : "Save changes to " + editable.TabTitle + "?";
			if (!editable.IsDirty || MessageBox.Show(this, question, Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
				editable.SaveAndClose();
			else
				editable.Cancel();
		}

		public DomainController DomainController { get { return null; } }

		public string ActiveDocumentUrl { get { return articleView != null && articleView.CurrentArticle != null ? articleView.Uri.ToString() : null; } }

		public IProjectController ProjectController { get { return pc; } }

		public event EventHandler ProjectControllerChanged;

		public void SuspendViews() { view.SuspendLayout(); }

		public void ResumeViews() { view.ResumeLayout(); }

		public void OpenArticle(string id, bool openEditMode)
		{
			EndEditing(articleView);
			currentId = id;
			bool had = shown.ContainsKey("ArticleView");
			Show("ArticleView");
			if (had)
				Navigate(id);
			articleView.IsEditing = openEditMode;
		}
	}
}

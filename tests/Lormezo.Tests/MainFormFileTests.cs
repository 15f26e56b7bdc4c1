/*
 * Drives MainForm's file handling through its private handlers: starting empty or with a domain
 * file, creating a domain with the wizard, opening, saving, saving as, closing, reopening from the
 * recent lists and exiting. Mono's common dialogs and message boxes are modal and block the
 * handler, so WhenWindow arms a timer before the handler runs and answers the window once it is
 * visible. Field, Settings and Text read private fields, the program's settings and its string
 * resources by reflection, so the tests can compare messages with resource text and see what is
 * stored.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Plugins.HtmlExport;
using TD.SandBar;
using Xunit;

namespace Lormezo.Tests
{
	public class MainFormFileTests
	{
		/// <summary>
		/// Any includes non-public members, which are needed to reach the form's and the dialogs'
		/// private fields.
		/// </summary>
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static object Field(object target, string name)
		{
			// The loop climbs the base types because GetField does not return private fields
			// declared in a base class.
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null) return f.GetValue(target);
			}
			// Returns null when no type in the chain has the field.
			return null;
		}

		// Answers the first visible window (a Mono common dialog or message box) whose type name is given.
		static void WhenWindow(string typeName, Action<Form> answer)
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing while a modal
			// dialog runs its own message loop.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.GetType().Name == typeName && f.Visible)
					{
						// The timer is stopped and disposed before the answer runs, so each call
						// answers one window only.
						timer.Stop();
						timer.Dispose();
						answer(f);
						return;
					}
			};
			timer.Start();
		}

		// The program's settings (an internal class of Lormezo.exe).
		static object Settings(string name)
		{
			object settings = typeof(MainForm).Assembly.GetType("Lormezo.Settings").GetProperty("Default").GetValue(null);
			// Passing null returns the settings object itself, which the exit test uses to call
			// Reload.
			return name == null ? settings : settings.GetType().GetProperty(name).GetValue(settings);
		}

		static string Text(string name)
		{
			// The resource property may be internal or public, so both binding flags are given.
			return (string)typeof(MainForm).Assembly.GetType("Lormezo.resources.MainFormStrings").GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
		}

		static bool Visible(MainForm form, string field)
		{
			return MainFormHarness.Get<Control>(form, field).Visible;
		}

		static DomainController Domain(MainForm form)
		{
			return MainFormHarness.Get<DomainController>(form, "domainController");
		}

		[Fact]
		public void StartsEmptyWithDomainPanesHiddenAndShowsThemForAFileOnTheCommandLine()
		{
			MainForm form = MainFormHarness.Start(null);
			try
			{
				// Without a file the form has no domain controller. Only the File menu is visible
				// and Close is disabled.
				Assert.Null(Domain(form));
				Assert.True(MainFormHarness.Get<MenuBarItem>(form, "fileMenuItem").Visible);
				Assert.False(MainFormHarness.Get<MenuBarItem>(form, "editMenuItem").Visible);
				Assert.False(MainFormHarness.Get<MenuBarItem>(form, "domainMenuItem").Visible);
				Assert.False(Visible(form, "navigationBar"));
				Assert.False(Visible(form, "searchToolBar"));
				Assert.False(MainFormHarness.Get<MenuButtonItem>(form, "closeMenuItem1").Enabled);
			}
			finally
			{
				form.Dispose();
			}

			// The domain file from the harness is passed to Start, so the form opens it the way it
			// opens a file given on the command line.
			form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Hafen"));
			try
			{
				Assert.Equal("Seefahrt", Domain(form).Domain.Title);
				Assert.True(MainFormHarness.Get<MenuBarItem>(form, "editMenuItem").Visible);
				Assert.True(Visible(form, "navigationBar"));
				Assert.True(Visible(form, "searchToolBar"));
				// The window title begins with the domain title followed by " - ".
				Assert.StartsWith("Seefahrt - ", form.Text);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void NewCollectionWizardWritesTheDomainWithTitleFolderThemeAndDisplaySettingsAndShowsIt()
		{
			string folder = Path.Combine(Path.GetTempPath(), "lormezo-new-" + Guid.NewGuid().ToString("N"));
			// The themes folder ships next to the program; under the test host that is the tests' folder.
			string standard = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "themes", "Standard");
			// The theme is added only when it is missing, because ThemeManager.Current is shared
			// by the tests.
			if (!ThemeManager.Current.AvailableThemes.Exists(t => t.Path == standard))
				ThemeManager.Current.AvailableThemes.Add(new Theme { Title = "(Standard)", Path = standard, Preview = "preview.png" });
			MainForm form = MainFormHarness.Start(null);
			try
			{
				// The wizard runs modally inside newDomainMenuItem_Click, so its steps are
				// scripted in this callback: path and title on the first page, the standard theme
				// on the second, and the flow layout on the display settings page.
				MainFormHarness.WhenShown<NewDomainWizard>(w =>
				{
					MainFormHarness.Get<TextBox>(w, "pathTextBox").Text = folder;
					MainFormHarness.Get<TextBox>(w, "titleTextBox").Text = "Botanik";
					Control wizard = MainFormHarness.Get<Control>(w, "wizard1");
					Button cancel = MainFormHarness.Get<Button>(w, "cancelButton");
					// Buttons are looked up by their text on the wizard control. Excluding the
					// form's cancelButton makes "Cancel" pick the wizard's own button.
					Func<string, Button> button = text => wizard.Controls.OfType<Button>().First(b => b.Text == text && b != cancel);
					button("Next >").PerformClick();
					ListBox themes = MainFormHarness.Get<ListBox>(w, "themeListBox");
					Assert.True(themes.Items.Count > 0);
					themes.SelectedItem = ThemeManager.Current.AvailableThemes.Find(t => t.Path == standard);
					Assert.NotNull(MainFormHarness.Get<PictureBox>(w, "previewPictureBox").Image);
					button("Next >").PerformClick();
					// On the last page Next is disabled.
					Assert.False(button("Next >").Enabled);
					MainFormHarness.Get<RadioButton>(MainFormHarness.Get<Control>(w, "termDisplaySettings"), "flowRadioButton").Checked = true;
					// The asserts below expect the domain to have been written with the chosen
					// settings once this button is clicked.
					button("Cancel").PerformClick();
				});
				MainFormHarness.Call(form, "newDomainMenuItem_Click");

				// The wizard places the domain in a subfolder named after its title.
				string file = Path.Combine(folder, "Botanik", "index.lex");
				Assert.True(File.Exists(file));
				Assert.Equal(file, MainFormHarness.Get<string>(form, "domainFilename"));
				DomainArticle domain = Domain(form).Domain;
				Assert.Equal("Botanik", domain.Title);
				// Choosing the flow layout must leave SeparatorNewLine false.
				Assert.False(domain.SeparatorNewLine);
				Assert.Equal(standard, domain.Theme);
				Assert.True(File.Exists(Path.Combine(folder, "Botanik", "css", "theme.css")));
				Assert.Contains("Botanik", File.ReadAllText(Path.Combine(folder, "Botanik", "index.html")));
				Assert.True(Visible(form, "navigationBar"));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void OpenCollectionOpensTheChosenFileAndReportsAFileThatIsNoDomain()
		{
			string file = MainFormHarness.NewDomain("Seefahrt", "Hafen");
			string bad = Path.Combine(Path.GetTempPath(), "lormezo-bad-" + Guid.NewGuid().ToString("N") + ".lex");
			File.WriteAllText(bad, "not a collection");
			MainForm form = MainFormHarness.Start(null);
			try
			{
				OpenFileDialog dialog = MainFormHarness.Get<OpenFileDialog>(form, "openFileDialog");
				// Each answer types a file name into the Mono file dialog's combo box and clicks
				// its Open button. It has to be armed before the handler opens the dialog.
				Action<string> answer = name => WhenWindow("DialogForm", f =>
				{
					((ComboBox)Field(dialog, "fileNameComboBox")).Text = name;
					((Button)Field(dialog, "openSaveButton")).PerformClick();
				});
				answer(file);
				MainFormHarness.Call(form, "openDomainMenuItem_Click");
				Assert.Equal("Seefahrt", Domain(form).Domain.Title);

				string message = null;
				answer(bad);
				// The bad file brings up a message box, whose text is read from its private field
				// before it is closed.
				WhenWindow("MessageBoxForm", f => { message = (string)Field(f, "msgbox_text"); f.Close(); });
				MainFormHarness.Call(form, "openDomainMenuItem_Click");
				// The message must start with the openDomainError resource, no domain may be open
				// afterwards, and the main window must stay visible.
				Assert.StartsWith(Text("openDomainError"), message);
				Assert.Null(Domain(form));
				Assert.True(form.Visible);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void SaveWritesTheEditedTermAndSaveAllEveryTabInEditMode()
		{
			MainForm form = MainFormHarness.Start(MainFormHarness.NewDomain("Seefahrt", "Hafen", "Kran"));
			try
			{
				DomainController dc = Domain(form);
				// The ids follow the order of Terms, which is also the order in which the tabs are
				// opened below.
				string[] ids = dc.Domain.Terms.Select(t => t.Id).ToArray();
				TermBrowser[] browsers = new TermBrowser[2];
				for (int i = 0; i < 2; i++)
				{
					form.OpenTerm(ids[i], true);
					// Each term is opened in a new tab and switched to edit mode, and
					// GetCurrentBrowser returns the browser of that newest tab.
					MainFormHarness.Call(form, "editcurrentTermMenuItem_Click");
					browsers[i] = (TermBrowser)typeof(MainForm).GetMethod("GetCurrentBrowser", Any).Invoke(form, null);
					// The new text replaces the empty paragraph that a fresh term page holds.
					browsers[i].HtmlEditor.InnerHtml = browsers[i].HtmlEditor.InnerHtml.Replace("<p></p>", "<p>Text " + i + "</p>");
				}
				// Save acts only on the current tab, which is the second one. That tab leaves edit
				// mode and its file gets "Text 1", while the first tab stays in edit mode with
				// nothing written.
				MainFormHarness.Call(form, "saveMenuItem_Click");
				Assert.False(browsers[1].EditMode);
				Assert.True(browsers[0].EditMode);
				Assert.Contains("Text 1", File.ReadAllText(Path.Combine(dc.BaseDirectory, ids[1] + ".html")));
				Assert.DoesNotContain("Text 0", File.ReadAllText(Path.Combine(dc.BaseDirectory, ids[0] + ".html")));

				// Save All then saves and closes every tab that is still in edit mode.
				MainFormHarness.Call(form, "saveAllMenuButtonItem_Activate");
				Assert.False(browsers[0].EditMode);
				Assert.Contains("Text 0", File.ReadAllText(Path.Combine(dc.BaseDirectory, ids[0] + ".html")));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void SaveAsCopiesTheDomainToTheChosenFolderAndOpensTheCopy()
		{
			string file = MainFormHarness.NewDomain("Seefahrt", "Hafen");
			string target = Path.Combine(Path.GetTempPath(), "lormezo-copy-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(target);
			MainForm form = MainFormHarness.Start(file);
			try
			{
				FolderBrowserDialog dialog = MainFormHarness.Get<FolderBrowserDialog>(form, "folderBrowserDialog");
				// The folder dialog's private selectedPath is set to the target, and the dialog is
				// closed with OK as if the user had chosen that folder.
				WhenWindow("DialogForm", f =>
				{
					dialog.GetType().GetField("selectedPath", Any).SetValue(dialog, target);
					f.DialogResult = DialogResult.OK;
				});
				MainFormHarness.Call(form, "saveDomainAsMenuButtonItem_Activate");

				// Save As writes index.lex into the target folder and switches the form to the
				// copy, leaving the original file where it was.
				Assert.Equal(Path.Combine(target, "index.lex"), MainFormHarness.Get<string>(form, "domainFilename"));
				Assert.Equal("Seefahrt", Domain(form).Domain.Title);
				Assert.Single(Domain(form).Domain.Terms);
				Assert.True(File.Exists(file));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void CloseListsTheDomainAsRecentAndTheFileMenuAndStatusDropDownReopenIt()
		{
			string file = MainFormHarness.NewDomain("Seefahrt", "Hafen");
			MainForm form = MainFormHarness.Start(file);
			try
			{
				// Closing puts the domain on the recent list, which fileMenuItem_BeforePopup turns
				// into menu items tagged with RecentDomain.
				MainFormHarness.Call(form, "closeMenuItem1_Click");
				Assert.Null(Domain(form));
				Assert.False(Visible(form, "navigationBar"));

				MenuBarItem fileMenu = MainFormHarness.Get<MenuBarItem>(form, "fileMenuItem");
				MainFormHarness.Call(form, "fileMenuItem_BeforePopup", fileMenu, null);
				MenuButtonItem recent = fileMenu.Items.OfType<MenuButtonItem>().First(i => i.Tag is RecentDomain);
				Assert.Equal(file, ((RecentDomain)recent.Tag).Filename);
				recent.PerformClick();
				Assert.Equal(file, MainFormHarness.Get<string>(form, "domainFilename"));

				// The status bar's drop-down is filled in DropDownOpening, and its first item
				// shows the latest domain by title.
				ToolStripDropDownItem quick = MainFormHarness.Get<ToolStripDropDownItem>(form, "recentDomainsToolStripDropDownButton");
				MainFormHarness.Call(form, "recentDomainsToolStripDropDownButton_DropDownOpening");
				ToolStripItem first = quick.DropDownItems[0];
				Assert.Equal("Seefahrt", first.Text);
				// The domain is closed again so that the drop-down item has to open it anew.
				MainFormHarness.Call(form, "closeMenuItem1_Click");
				first.PerformClick();
				Assert.Equal(file, MainFormHarness.Get<string>(form, "domainFilename"));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void ARecentDomainThatIsGoneIsReportedAndDropped()
		{
			string file = MainFormHarness.NewDomain("Verschwunden");
			MainForm form = MainFormHarness.Start(file);
			try
			{
				MainFormHarness.Call(form, "closeMenuItem1_Click");
				// The folder is deleted after closing, so the recent entry now points to a missing
				// file.
				Directory.Delete(Path.GetDirectoryName(file), true);
				string message = null;
				WhenWindow("MessageBoxForm", f => { message = (string)Field(f, "msgbox_text"); f.Close(); });
				// RecentDomains[0] is the entry that the close above added. Opening it must show
				// the recentNotFound message with the domain title and drop the entry.
				MainFormHarness.Call(form, "OpenRecentDomain", ((ArrayList)Settings("RecentDomains"))[0]);
				Assert.Equal(string.Format(Text("recentNotFound"), "Verschwunden"), message);
				Assert.DoesNotContain(((ArrayList)Settings("RecentDomains")).Cast<RecentDomain>(), r => r.Filename == file);
				Assert.Null(Domain(form));
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void ExitClosesTheWindowAndStoresTheDomainAsRecent()
		{
			string file = MainFormHarness.NewDomain("Seefahrt", "Hafen");
			MainForm form = MainFormHarness.Start(file);
			try
			{
				// Pumping lets the close finish. Reload then rereads the stored settings, so the
				// asserts see what was saved on exit and not only what is held in memory.
				MainFormHarness.Call(form, "exitMenuItem_Click");
				MainFormHarness.Pump(100);
				Assert.True(form.IsDisposed || !form.Visible);
				((System.Configuration.ApplicationSettingsBase)Settings(null)).Reload();
				Assert.Equal(file, ((RecentDomain)((ArrayList)Settings("RecentDomains"))[0]).Filename);
				// Exit must also have stored a non-empty ColorScheme.
				Assert.NotEqual("", Settings("ColorScheme"));
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}

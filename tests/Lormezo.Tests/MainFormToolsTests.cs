/*
 * Tests the tools, print and settings commands of the main form from start to finish, using
 * MainFormHarness (aliased as H and also imported statically). Each test creates a domain, starts
 * the form on it, and calls the form's private menu handlers by name. Answers to the modal dialogs
 * those handlers open are set up before the handler is called, because the call does not return
 * until the dialog closes. Tests that change user settings first copy the affected values, then
 * write them back and save in finally, so later tests and the stored settings see the old state.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Divelements.SandGrid;
using Lormezo.Core;
using Xunit;
using H = Lormezo.Tests.MainFormHarness;
using static Lormezo.Tests.MainFormHarness;

namespace Lormezo.Tests
{
	public class MainFormToolsTests
	{
		/// <summary>Runs answer on the first visible form of Mono's print or page setup dialogs (CommonDialog's form).</summary>
		static void WhenDialog(Action<Form> answer)
		{
			// A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
			// dialog's own message loop. It checks for the dialog every 50 ms.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// The match is on the runtime type name because the form belongs to the common
				// dialog and has no public type. The visibility filter skips forms that are not
				// yet shown.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && o.GetType().Name == "DialogForm");
				if (f == null) return;
				// The timer is disposed before answer runs, so an answer that pumps messages
				// cannot trigger another tick and answer the same dialog twice.
				timer.Dispose();
				answer(f);
			};
			timer.Start();
		}

		/// <summary>Prints what a document draws into a preview controller; returns its pages.</summary>
		static PreviewPageInfo[] PrintPages(PrintDocument document)
		{
			// Print runs synchronously through the preview controller, so the pages are complete
			// when Print returns and no printer is involved.
			PreviewPrintController preview = new PreviewPrintController();
			document.PrintController = preview;
			document.Print();
			return preview.GetPreviewPageInfo();
		}

		static bool HasInk(Image page)
		{
			// Checks every second pixel in both directions, a quarter of the page. The first pixel
			// with brightness below 0.5 counts as ink; for example, an 850×1100 page is checked at
			// 425×550 points. A blank white page returns false.
			Bitmap b = new Bitmap(page);
			for (int y = 0; y < b.Height; y += 2)
				for (int x = 0; x < b.Width; x += 2)
					if (b.GetPixel(x, y).GetBrightness() < 0.5f) return true;
			return false;
		}

		/// <summary>Answers the next print dialog with OK, with its document printed into a preview controller.</summary>
		static PreviewPrintController WhenPrintDialog()
		{
			PreviewPrintController preview = new PreviewPrintController();
			WhenDialog(f =>
			{
				// Reads the dialog form's private owner field to get the PrintDialog. Its document
				// is switched to the preview controller before OK, so the print handler renders
				// into memory.
				PrintDialog dialog = (PrintDialog)f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
				dialog.Document.PrintController = preview;
				// Either label is accepted, with mnemonic ampersands removed before comparing.
				Find<Button>(f, b => b.Text.Replace("&", "") == "OK" || b.Text.Replace("&", "") == "Print").PerformClick();
			});
			// The controller stays empty until the dialog is answered and the print handler
			// returns, so read its pages only after the handler call.
			return preview;
		}

		[Fact]
		public void ATermIsSetUpPreviewedAndPrinted()
		{
			// The term's page is written before the start, which may open the term by itself.
			string domain = H.NewDomain("Seefahrt", "Hafen");
			// The term page is the only HTML file next to the domain file other than index.html;
			// Single throws if there is more than one.
			string page = Directory.GetFiles(Path.GetDirectoryName(domain), "*.html").Single(f => Path.GetFileName(f) != "index.html");
			// About 1200 words, enough text to fill more than one page, which the page count check
			// further down depends on.
			File.WriteAllText(page, "<html><body><p>" + string.Join(" ", Enumerable.Repeat("Kaimauer Poller Tide", 400)) + "</p></body></html>");
			MainForm form = H.Start(domain);
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				string hafen = dc.GetTermIdForName("Hafen");
				// Confirms that the page just rewritten is named after the Hafen term's id, so
				// opening Hafen shows the long text.
				Assert.Equal(hafen + ".html", Path.GetFileName(page));
				form.OpenTerm(hafen);
				H.Pump(300);

				// The landscape choice is given a moment to apply before OK, so the page setup
				// dialog returns it.
				WhenDialog(f =>
				{
					Find<RadioButton>(f, r => r.Text.Replace("&", "").StartsWith("Landscape")).PerformClick();
					H.Pump(300);
					Find<Button>(f, b => b.Text.Replace("&", "") == "OK").PerformClick();
				});
				H.Call(form, "printPageSetupMenuButtonItem_Activate");

				PrintDocument document = null;
				// The preview is closed at once. Only its document is kept, to check the page
				// setup result and to print again below.
				H.WhenShown<PrintPreviewDialog>(d => { document = d.Document; d.Close(); });
				H.Call(form, "printPreviewMenuButtonItem_Activate");
				Assert.True(document.DefaultPageSettings.Landscape);

				// No print dialog is answered here, so these assertions pass only if the print
				// handler prints this same document, into the controller set on it.
				PreviewPrintController preview = new PreviewPrintController();
				document.PrintController = preview;
				bool landscape = false;
				// Keeps the result for the last page printed: true only when the page settings say
				// landscape and the margin box is wider than it is tall.
				document.PrintPage += (s, e) => landscape = e.PageSettings.Landscape && e.MarginBounds.Width > e.MarginBounds.Height;
				H.Call(form, "printMenuButtonItem_Activate");
				PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
				Assert.True(pages.Length > 1);
				Assert.True(landscape);
				Assert.True(HasInk(pages[0].Image));
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// Prints the current view for the index pane and then the outline pane. Each must give
		/// exactly one page with ink, both in preview and when printed through the print dialog.
		/// </summary>
		[Fact]
		public void TheIndexAndTheOutlineArePreviewedAndPrinted()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen", "Kai", "Tide"));
			try
			{
				H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "indexNavigationPane");
				// The pump lets the pane switch finish before the current view is printed.
				H.Pump(300);
				PreviewPageInfo[] pages = null;
				H.WhenShown<PrintPreviewDialog>(d => { pages = PrintPages(d.Document); d.Close(); });
				H.Call(form, "printPreviewCurrentViewMenuButtonItem_Activate");
				Assert.True(pages.Length == 1 && HasInk(pages[0].Image));

				PreviewPrintController printed = WhenPrintDialog();
				H.Call(form, "printCurrentViewMenuButtonItem_Activate");
				Assert.True(printed.GetPreviewPageInfo().Length == 1 && HasInk(printed.GetPreviewPageInfo()[0].Image));

				H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "outlineNavigationPane");
				H.Pump(300);
				// A new controller for the second print, so the outline's pages are not counted
				// together with the index's.
				printed = WhenPrintDialog();
				H.Call(form, "printCurrentViewMenuButtonItem_Activate");
				Assert.True(printed.GetPreviewPageInfo().Length == 1 && HasInk(printed.GetPreviewPageInfo()[0].Image));
			}
			finally
			{
				form.Dispose();
			}
		}

		static System.Configuration.ApplicationSettingsBase Settings()
		{
			// Gets the application's Settings.Default through reflection, because the settings
			// class cannot be reached from the tests. The tests read and write the same instance
			// the form uses.
			return (System.Configuration.ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("Lormezo.Settings").GetProperty("Default").GetValue(null);
		}

		static string Strings(string table, string key)
		{
			// Resource strings are static properties, looked up as both public and non-public so
			// generated internal properties are found too.
			return (string)typeof(MainForm).Assembly.GetType("Lormezo.resources." + table).GetProperty(key, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
		}

		[Fact]
		public void OptionsAreSavedAndReadBackWithTheProxyPasswordEncrypted()
		{
			System.Configuration.ApplicationSettingsBase settings = Settings();
			string[] names = { "ProxyPassword", "ProxyAddress", "ProxyLogin", "UseUserDefinedProxy", "UseDefaultProxy", "ProxyAuthenticationRequired", "MaxBrowserHistoryEntries" };
			// Copies the old values of every option the test changes, so finally can restore them.
			object[] old = names.Select(n => settings[n]).ToArray();
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				H.WhenShown<Options>(d =>
				{
					H.Get<RadioButton>(d, "userDefinedProxyRadioButton").Checked = true;
					H.Get<TextBox>(d, "proxyAddressTextBox").Text = "proxy.hafen.example";
					H.Get<CheckBox>(d, "proxyAuthCheckBox").Checked = true;
					H.Get<TextBox>(d, "proxyLoginTextBox").Text = "lotse";
					H.Get<TextBox>(d, "proxyPasswordTextBox").Text = "Ebbe&Flut";
					d.MaxBrowserHistoryEntries = 17;
					H.Get<Button>(d, "okButton").PerformClick();
				});
				H.Call(form, "optionsMenuItem_Click");

				// Reload reads the stored settings again, so the assertions check what the OK
				// button saved and not only values held in memory.
				settings.Reload();
				Assert.Equal("proxy.hafen.example", settings["ProxyAddress"]);
				Assert.Equal(17, settings["MaxBrowserHistoryEntries"]);
				string stored = (string)settings["ProxyPassword"];
				// The stored password must not contain the typed text in plain form. Decrypting it
				// must give back the exact string, ampersand included.
				Assert.DoesNotContain("Ebbe", stored);
				Assert.Equal("Ebbe&Flut", Lormezo.Utilities.Crypta.Decrypt(stored, "PROXY_PASSWORD_KEY_PLACEHOLDER"));
				// A new Options dialog fills its controls from the saved settings, which confirms
				// that the values round trip.
				using (Options again = new Options())
				{
					Assert.True(H.Get<RadioButton>(again, "userDefinedProxyRadioButton").Checked);
					Assert.Equal("lotse", H.Get<TextBox>(again, "proxyLoginTextBox").Text);
					Assert.Equal("Ebbe&Flut", H.Get<TextBox>(again, "proxyPasswordTextBox").Text);
					Assert.Equal(17, again.MaxBrowserHistoryEntries);
				}
			}
			finally
			{
				form.Dispose();
				// Restores and saves the old options even when an assertion failed.
				for (int i = 0; i < names.Length; i++)
					settings[names[i]] = old[i];
				settings.Save();
			}
		}

		[Fact]
		public void ALicenceFileThatFailsTheCheckIsRefusedAndTheProgramStaysStandard()
		{
			System.Configuration.ApplicationSettingsBase settings = Settings();
			object oldLicense = settings["License"];
			// A licence file with a unique name in the temp folder. Its signature cannot pass the
			// check, so the wizard must refuse it.
			string bad = Path.Combine(Path.GetTempPath(), "lormezo-licence-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(bad, "<licence><userid>x</userid><realname>Niemand</realname><validuntil>1.1.2099</validuntil><Signature>AAAA</Signature></licence>");
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				string before = null, after = null;
				// Starts at OK, so the later check for Error shows that the install page really
				// set that icon.
				Divelements.WizardFramework.SystemIconType icon = Divelements.WizardFramework.SystemIconType.OK;
				H.WhenShown<LicenseForm>(d =>
				{
					before = H.Get<Divelements.WizardFramework.InformationBox>(d, "currentInformationBox").Text;
					Control wizard = H.Get<Control>(d, "licenseWizard");
					// The first Next leads to the file page. The second submits the path typed
					// into the box.
					Find<Button>(wizard, b => b.Text == "Next >").PerformClick();
					H.Get<TextBox>(d, "licenseFileTextBox").Text = bad;
					Find<Button>(wizard, b => b.Text == "Next >").PerformClick();
					Divelements.WizardFramework.InformationBox install = H.Get<Divelements.WizardFramework.InformationBox>(d, "installInformationBox");
					after = install.Text;
					icon = install.Icon;
					Find<Button>(wizard, b => b.Text == "Finish").PerformClick();
				});
				H.Call(form, "licenseMenuButtonItem_Activate");

				Assert.Equal(Strings("LicenseFormStrings", "NoValidLicense"), before);
				Assert.Equal(Strings("LicenseFormStrings", "NoLicenseFileFound"), after);
				Assert.Equal(Divelements.WizardFramework.SystemIconType.Error, icon);
				Assert.False(H.Get<License>(form, "_license").IsValid);
				Assert.EndsWith("Standard", form.Text);
				// The popup handler decides which tools items are available. It must run before
				// the order item's availability is checked for a standard program.
				H.Call(form, "toolsMenuItem_BeforePopup", null, null);
				Assert.True(H.Get<TD.SandBar.MenuButtonItem>(form, "orderMenuButtonItem").Available);
			}
			finally
			{
				form.Dispose();
				string copied = (string)settings["License"];
				// The wizard may store a path to a copy of the licence in settings. That copy is
				// deleted only when its path differs from the old setting, so an existing licence
				// file is kept.
				if (copied != (string)oldLicense && File.Exists(copied)) File.Delete(copied);
				settings["License"] = oldLicense;
				settings.Save();
				File.Delete(bad);
			}
		}

		[Fact]
		public void UpdateHelpAndAboutDoWhatTheCodeSays()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen"));
			try
			{
				// The update item is hidden. Calling its handler anyway must not leave the status
				// label on the searching text.
				Assert.False(H.Get<TD.SandBar.MenuButtonItem>(form, "updateMenuItem").Available);
				H.Call(form, "updateMenuItem_Click");
				Assert.NotEqual(Strings("MainFormStrings", "UpdateSearching"), H.Get<ToolStripStatusLabel>(form, "updateStatusLabel1").Text);

				Assert.False(H.Get<TD.SandBar.MenuButtonItem>(form, "helpContentsMenuButtonItem").Available);
				Assert.False(H.Get<TD.SandBar.MenuButtonItem>(form, "helpIndexMenuButtonItem").Available);
				Assert.False(H.Get<TD.SandBar.MenuButtonItem>(form, "helpSearchMenuButtonItem").Available);

				string about = null;
				// The first Label found holds the about text. OK is clicked so the modal call
				// returns.
				H.WhenShown<About>(d => { about = Find<Label>(d, l => true).Text; Find<Button>(d, b => b.Text == "OK").PerformClick(); });
				H.Call(form, "menuItem16_Click");
				Assert.StartsWith("Lormezo\nVersion 5.0.0.0", about);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void AMarkColourIsSavedWithTheTermAndCheckedInItsMenu()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen", "Kai"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				string kai = dc.GetTermIdForName("Kai");
				H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "indexNavigationPane");
				SandGrid grid = H.Get<SandGrid>(form, "indexSandGrid");
				// Selects only Kai's row, so the colour command applies to that single term.
				foreach (TermGridRow row in grid.Rows)
					row.Selected = row.TermEntry.Id == kai;
				TD.SandBar.MenuButtonItem red = H.Get<TD.SandBar.MenuButtonItem>(form, "menuButtonItem3");
				// The menu item is passed as sender; the handler takes the colour from the item it
				// receives.
				H.Call(form, "markColorMenuItem_Activate", red, EventArgs.Empty);

				// A new DomainController reads the term from disk, which proves the colour was
				// saved and not only set in memory.
				Assert.Equal("Red", new DomainController(dc.Domain, dc.BaseDirectory).GetTermArticleById(kai).MarkColorString);
				Assert.Equal("Red", grid.Rows.Cast<TermGridRow>().Single(r => r.TermEntry.Id == kai).TermEntry.MarkColor);
				// The selection is set again before the popup handler reads it to decide which
				// colour item gets the check mark.
				foreach (TermGridRow row in grid.Rows)
					row.Selected = row.TermEntry.Id == kai;
				H.Call(form, "markColorMenuButtonItem_BeforePopup", null, null);
				Assert.True(red.Checked);
				Assert.False(H.Get<TD.SandBar.MenuButtonItem>(form, "menuButtonItem4").Checked);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TermDisplaySettingsOfTheDomainAreSaved()
		{
			string file = H.NewDomain("Seefahrt", "Hafen");
			MainForm form = H.Start(file);
			try
			{
				H.WhenShown<EditDomain>(d =>
				{
					TermDisplaySettings settings = H.Get<TermDisplaySettings>(d, "termDisplaySettings");
					H.Get<RadioButton>(settings, "flowRadioButton").Checked = true;
					// The third separator entry is expected to be saved as the literal ";&nbsp;".
					// Flow layout is expected to clear SeparatorNewLine.
					H.Get<ComboBox>(settings, "separatorComboBox").SelectedIndex = 2;
					Find<Button>(d, b => b.Text == "OK").PerformClick();
				});
				H.Call(form, "editDomainMenuItem_Click");

				DomainArticle saved;
				// Deserialises the domain file directly, so the assertions check what is on disk.
				using (Stream s = File.OpenRead(file))
					saved = (DomainArticle)new System.Xml.Serialization.XmlSerializer(typeof(DomainArticle)).Deserialize(s);
				Assert.Equal(";&nbsp;", saved.Separator);
				Assert.False(saved.SeparatorNewLine);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TheToolbarMenuHidesAToolbarAndTheLayoutIsRestoredAtTheNextStart()
		{
			System.Configuration.ApplicationSettingsBase settings = Settings();
			string[] names = { "MainSandBarManagerLayout", "SelectedPane", "SplitterPosition" };
			object[] old = names.Select(n => settings[n]).ToArray();
			string file = H.NewDomain("Seefahrt", "Hafen");
			MainForm form = H.Start(file);
			try
			{
				TD.SandBar.ContextMenuBarItem menu = H.Get<TD.SandBar.ContextMenuBarItem>(form, "toolbarContextMenuBarItem");
				Control dock = H.Get<Control>(form, "topSandBarDock");
				ToolStrip wiki = H.Get<ToolStrip>(form, "wikiToolBar");
				H.Call(form, "toolbarContextMenuBarItem_BeforePopup", menu, null);
				// After the popup handler runs, each item carries its toolbar in Tag. Single finds
				// the wiki toolbar's item.
				TD.SandBar.MenuButtonItem item = menu.Items.Cast<TD.SandBar.MenuButtonItem>().Single(i => i.Tag == wiki);
				Assert.True(item.Checked);
				item.PerformClick();
				Assert.False(dock.Controls.Contains(wiki));
				H.Call(form, "toolbarContextMenuBarItem_BeforePopup", menu, null);
				Assert.False(menu.Items.Cast<TD.SandBar.MenuButtonItem>().Single(i => i.Tag == wiki).Checked);
				H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "outlineNavigationPane");
				H.Get<Splitter>(form, "mainSplitter").SplitPosition = 333;
				// Close comes before Dispose so the form's closing code saves the toolbar layout,
				// the selected pane and the splitter position.
				form.Close();
				form.Dispose();
				Assert.DoesNotContain("wikiToolBar", (string)settings["MainSandBarManagerLayout"]);

				// Starts again on the same domain to check that the saved layout is restored.
				// Finally disposes this second form.
				form = H.Start(file);
				Assert.Equal(H.Get<TD.Eyefinder.NavigationPane>(form, "outlineNavigationPane"), H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane);
				Assert.Equal(333, H.Get<Splitter>(form, "mainSplitter").SplitPosition);
			}
			finally
			{
				form.Dispose();
				for (int i = 0; i < names.Length; i++)
					settings[names[i]] = old[i];
				settings.Save();
			}
		}
	}
}

/*
 * Runs end-to-end term editing in the main window. The MainFormHarness helpers start the form on a
 * fresh domain, fetch controls and fields by name, call event handlers directly and answer dialogs
 * as they appear. Each test opens a term from the index in edit mode through EditTerm, then
 * changes the body or the side panes and saves through the save menu handler. It then checks the
 * editor's HTML, the grids, and the term read back from disk by Saved. Dialog answers are armed
 * before the handler that opens the dialog, and every test disposes the form in a finally block so
 * a failure still closes it.
 */
using System;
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
	public class TermEditingTests
	{
		/// <summary>Opens the term from the index in edit mode with the given body and returns its editor.</summary>
		static Comzept.Genesis.NetRix.HtmlEditor EditTerm(MainForm form, string title, string html)
		{
			// The index pane is selected first so that its grid holds the term rows.
			H.Get<TD.Eyefinder.NavigationBar>(form, "navigationBar").SelectedPane = H.Get<TD.Eyefinder.NavigationPane>(form, "indexNavigationPane");
			foreach (TermGridRow row in H.Get<SandGrid>(form, "indexSandGrid").Rows)
				row.Selected = row.TermEntry.Title == title;
			H.Call(form, "editcurrentTermMenuItem_Click");
			Comzept.Genesis.NetRix.HtmlEditor editor = Browser(form).HtmlEditor;
			// Messages are pumped before InnerHtml is touched, so the editor has loaded the body
			// it is about to change.
			H.Pump(300);
			// Only an empty paragraph is replaced. If the body had none, the HTML stays unchanged
			// and the caller's assertions fail.
			editor.InnerHtml = editor.InnerHtml.Replace("<p></p>", html);
			return editor;
		}

		static void PickInLookup(string title)
		{
			// This callback is registered before the handler that opens the lookup. It selects the
			// row with the given title and confirms with the OK button.
			H.WhenShown<LookupTerm>(d =>
			{
				foreach (TermGridRow row in Find<SandGrid>(d, g => true).Rows)
					row.Selected = row.TermEntry.Title == title;
				Find<Button>(d, b => b.DialogResult == DialogResult.OK).PerformClick();
			});
		}

		[Fact]
		public void ANewTitleKeepsTheParentsAndNotesChangedInTheSameSave()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Hafen", "Kran"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				EditTerm(form, "Kran", "<p>Hebt</p>");
				TermBrowser browser = Browser(form);
				// The lookup answer is armed before editAddParentButton_Click opens it, which
				// makes Hafen a parent of the edited term.
				PickInLookup("Hafen");
				H.Call(browser, "editAddParentButton_Click");
				// Title, parents and notes all change before a single save. The assertions check
				// that renaming loses neither the new parent nor the notes.
				H.Get<TextBox>(browser, "titleTextBox").Text = "Ladekran";
				H.Get<TextBox>(browser, "notesTextBox").Text = "Hebt Lasten";
				H.Call(form, "saveMenuItem_Click");
				// The id is read after saving. GetTermArticleById must then return the renamed
				// article under that id.
				string kran = browser.CurrentArticle.Id, hafen = dc.GetTermIdForName("Hafen");
				Assert.Equal("Ladekran", dc.GetTermArticleById(kran).Title);
				Assert.Equal("Hebt Lasten", Saved(dc, kran).Notes);
				// The parent link is two-sided: the edited term lists Hafen as its only parent,
				// and Hafen lists it among its children.
				Assert.Equal(new[] { hafen }, dc.GetTermArticleById(kran).Parents.Cast<string>());
				Assert.Contains(kran, dc.GetTermArticleById(hafen).Children.Cast<string>());
			}
			finally
			{
				form.Dispose();
			}
		}

		static void Select(Comzept.Genesis.NetRix.HtmlEditor editor, string text)
		{
			// IndexOf returns -1 when the text is missing, and the selection then starts there.
			editor.Select(editor.Text.IndexOf(text), text.Length);
		}

		static TermArticle Saved(DomainController dc, string id)
		{
			// The term is read straight from its <id>.lml file with XmlSerializer, so the
			// assertions see what was written to disk rather than what is held in memory.
			using (Stream s = File.OpenRead(Path.Combine(dc.BaseDirectory, id + ".lml")))
				return (TermArticle)new System.Xml.Serialization.XmlSerializer(typeof(TermArticle)).Deserialize(s);
		}

		[Fact]
		public void APictureIsCopiedIntoTheTermsFolderInsertedSizedAlignedAndLinkedToAWebSite()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Kran"));
			try
			{
				form.Size = new System.Drawing.Size(1280, 900);
				DomainController dc = H.Get<DomainController>(form, "domainController");
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Kran", "<p>Bild: </p>");
				TermBrowser browser = Browser(form);
				// The picture lives in a folder of its own outside the domain, so inserting it
				// must copy it in.
				string id = browser.CurrentArticle.Id, picture = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "kran.png");
				// The picture is 80 by 60. It comes back in the HTML as 320 by 240, which keeps
				// the 4:3 ratio.
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(80, 60))
					bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
				// A zero-length selection at "</p>" puts the caret after "Bild: ", so the image
				// lands inside that paragraph.
				editor.Select(editor.Text.IndexOf("</p>"), 0);
				AnswerFileDialog(picture);
				H.Call(form, "insertImageButtonItem_Activate");
				string src = "images/" + id + "/" + Path.GetFileName(picture);
				Assert.True(File.Exists(Path.Combine(dc.BaseDirectory, "images", id, Path.GetFileName(picture))));
				Assert.Contains("<p>Bild: <img src=\"" + src + "\" width=\"320\" height=\"240\"></p>", editor.InnerHtml);
				// Selecting the img element opens the image properties window, whose height box
				// must show 240.
				editor.Select(editor.Text.IndexOf("<img") + 1, 0);
				editor.Selection.SynchronizeSelection();
				editor.Selection.SelectElement(editor.Selection.Element, false);
				Assert.True(H.Get<TD.SandDock.DockControl>(browser, "imagePropertiesDockableWindow").IsOpen);
				Assert.Equal(240, H.Get<NumericUpDown>(browser, "imageHeightNumericUpDown").Value);

				// Setting the width to 160 must also halve the height: 240 × 160 / 320 = 120.
				H.Get<NumericUpDown>(browser, "imageWidthNumericUpDown").Value = 160;
				H.Call(browser, "imageRightButtonItem_Activate");
				// The web link answer is armed first because choosing index 2 in the link box
				// opens InsertWebLink. The image is then wrapped in an anchor to the given URL.
				H.WhenShown<InsertWebLink>(d => { d.URL = "http://example.org/kran"; d.DialogResult = DialogResult.OK; });
				H.Get<ComboBox>(browser, "imageLinkFlatComboBox").SelectedIndex = 2;
				Assert.Contains("<a href=\"http://example.org/kran\"><img src=\"" + src + "\" align=\"right\" width=\"160\" height=\"120\"></a>", editor.InnerHtml);
				Assert.Equal("http://example.org/kran", H.Get<Label>(browser, "imageUrlLinkLabel").Text);

				H.Call(form, "saveMenuItem_Click");
				// Images holds the relative src of each picture on the page.
				Assert.Equal(new[] { src }, Saved(dc, id).Images.Cast<string>());
				Assert.Equal("kran.png", Path.GetFileName(((ImageGridRow)H.Get<SandGrid>(form, "imagesSandGrid").Rows.Cast<GridRow>().Single()).Filename));

				// The border wraps the picture itself, shown once; unticking takes the border off again.
				editor.Selection.SelectElement(editor.GetElementsByTagName("img").Single(), false);
				// The picture is selected again before each change of the box, so the border is
				// applied to and taken off the img element.
				H.Get<CheckBox>(browser, "borderCheckBox").Checked = true;
				Assert.Contains("<a href=\"http://example.org/kran\"><div class=\"border\"><img src=\"" + src + "\" align=\"right\" width=\"160\" height=\"120\"></div></a>", editor.InnerHtml);
				editor.Selection.SelectElement(editor.GetElementsByTagName("img").Single(), false);
				H.Get<CheckBox>(browser, "borderCheckBox").Checked = false;
				Assert.Contains("<a href=\"http://example.org/kran\"><img src=\"" + src + "\" align=\"right\" width=\"160\" height=\"120\"></a>", editor.InnerHtml);
				Assert.DoesNotContain("border", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		static void Key(Control c, Keys key)
		{
			// OnKeyDown is protected, so reflection delivers the key straight to the control
			// without focus or a keyboard.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(key) });
		}

		static string TempFile(string name, string text)
		{
			// Each file gets its own new folder, so the same file name can be used in several
			// tests.
			string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, name);
			File.WriteAllText(file, text);
			return file;
		}

		[Fact]
		public void ReferenceAndAttachmentLinksAreInsertedForNewAndExistingOnesAndSavedWithTheNotes()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Kran"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Kran", "<p>Siehe </p>");
				TermBrowser browser = Browser(form);
				string id = browser.CurrentArticle.Id;
				editor.Select(editor.Text.IndexOf("</p>"), 0);
				// The answer fills in author and title and presses OK. That creates the reference
				// which the handler then links into the body.
				H.WhenShown<EditReference>(d =>
				{
					H.Get<TextBox>(d, "authorTextBox").Text = "Melville, Herman";
					H.Get<TextBox>(d, "titleTextBox").Text = "Moby Dick";
					H.Get<Button>(d, "okButton").PerformClick();
				});
				H.Call(form, "newReferenceLinkMenuButtonItem_Activate");
				// Single requires the reference manager to hold exactly this one reference at this
				// point.
				Reference book = ReferenceManager.GetInstance().References.Cast<Reference>().Single();
				// The link shows the reference's Tag in square brackets and points to the anchor
				// #Tag.
				Assert.Contains("<p>Siehe [<a href=\"#" + book.Tag + "\">" + book.Tag + "</a>]</p>", editor.InnerHtml);
				SandGrid references = H.Get<SandGrid>(browser, "referencesSandGrid");
				// Column 1 of the term's references grid shows the tag.
				Assert.Equal(book.Tag, references.Rows.Cast<GridRow>().Single().GetCellValue(references.Columns[1]));

				editor.Select(editor.Text.IndexOf("</p>"), 0);
				// Choosing the first row in the manage dialog reuses the existing reference, so
				// the body must now link to it twice.
				H.WhenShown<ManageReferences>(m =>
				{
					SandGrid grid = H.Get<SandGrid>(m, "referencesSandGrid");
					grid.SelectElement(grid.Rows[0]);
					m.DialogResult = DialogResult.OK;
				});
				H.Call(form, "existingReferenceLinkMenuButtonItem_Activate");
				// Splitting on a string yields one more part than there are occurrences, so
				// subtracting 1 gives the count.
				Assert.Equal(2, editor.InnerHtml.Split(new[] { "href=\"#" + book.Tag }, StringSplitOptions.None).Length - 1);

				editor.Select(editor.Text.IndexOf("</p>"), 0);
				string plan = TempFile("plan.txt", "Liegeplatz 4");
				AnswerFileDialog(plan);
				// The add-attachment dialog is answered with its Yes button.
				H.WhenShown<AddAttachmentDialog>(d => Find<Button>(d, b => b.DialogResult == DialogResult.Yes).PerformClick());
				H.Call(form, "newAttachmentLinkMenuButtonItem_Activate");
				// The expected link has a backslash after attachments and a forward slash after
				// the id, and opens in a new window.
				string link = "<a href=\"attachments\\" + id + "/plan.txt\" target=\"_blank\">plan.txt</a>";
				Assert.Contains(link, editor.InnerHtml);
				Assert.Equal("Liegeplatz 4", File.ReadAllText(Path.Combine(dc.BaseDirectory, "attachments", id, "plan.txt")));

				TD.SandBar.MenuButtonItem attachmentMenu = H.Get<TD.SandBar.MenuButtonItem>(form, "attachmentLinkMenuButtonItem");
				editor.Select(editor.Text.IndexOf("</p>"), 0);
				// Running BeforePopup fills the menu with the term's attachments, so plan.txt can
				// be picked to insert a second link.
				H.Call(form, "attachmentLinkMenuButtonItem_BeforePopup", attachmentMenu, null);
				attachmentMenu.Items.Cast<TD.SandBar.MenuButtonItem>().Single(i => i.Text == "plan.txt").PerformClick();
				Assert.Equal(2, editor.InnerHtml.Split(new[] { link }, StringSplitOptions.None).Length - 1);

				H.Get<TextBox>(browser, "notesTextBox").Text = "Nur bei wenig Wind";
				H.Call(form, "saveMenuItem_Click");
				TermArticle saved = Saved(dc, id);
				// One reference id is stored per link, so the two links to the same book save its
				// id twice.
				Assert.Equal(new[] { book.Id, book.Id }, saved.References.Cast<string>());
				Assert.Equal(new[] { "plan.txt" }, saved.Attachments.Cast<string>());
				GridRow listed = H.Get<SandGrid>(form, "attachmentsSandGrid").Rows.Cast<GridRow>().Single();
				Assert.Equal("plan.txt", Path.GetFileName((string)listed.GetType().GetProperty("Filename").GetValue(listed)));
				Assert.Equal("Nur bei wenig Wind", saved.Notes);
				Label created = H.Get<Label>(browser, "createDateLabel"), modified = H.Get<Label>(browser, "modifyDateLabel");
				// Dates are shown with the full "F" pattern. The Top checks require each date
				// label to sit below its own caption and the creation date to be above the
				// modification caption.
				Assert.Equal(saved.CreateDate.ToString("F"), created.Text);
				Assert.True(H.Get<Label>(browser, "label8").Top < created.Top && created.Top < H.Get<Label>(browser, "label9").Top && H.Get<Label>(browser, "label9").Top < modified.Top);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>Picks colour in the next colour dialog (Mono's own form) and presses its OK button.</summary>
		static void AnswerColorDialog(ColorDialog dialog, System.Drawing.Color colour)
		{
			// The colour dialog blocks inside the handler, so a timer polls every 50 ms for a
			// visible form with a "Define Custom Colors" button. Once found, it disposes itself so
			// it cannot fire again, sets the colour on the dialog and presses OK, ignoring any '&'
			// in the button text.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Visible && Find<Button>(f, b => b.Text.StartsWith("Define Custom Colors")) != null)
					{
						timer.Dispose();
						dialog.Color = colour;
						Find<Button>(f, b => b.Text.Replace("&", "") == "OK").PerformClick();
						return;
					}
			};
			timer.Start();
		}

		[Fact]
		public void FormatMenuSetsBlocksAlignmentColoursAndFontsAndPastesAndDeletes()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Kran"));
			try
			{
				form.Size = new System.Drawing.Size(1280, 900);
				// Each paragraph holds one word for the command aimed at it. The last paragraph is
				// shared by the colour, font, size and delete steps.
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Kran", "<p>A1</p><p>A3</p><p>A4</p><p>A5</p><p>A6</p><blockquote><p>Tau</p></blockquote><p>L</p><p>R</p><p>J</p><p>Farbe Grund Schrift Groesse weg</p>");
				string[][] blocks = { new[] { "A1", "h1MenuItem_Click" }, new[] { "A3", "h3MenuItem_Click" }, new[] { "A4", "h4MenuButtonItem_Activate" }, new[] { "A5", "h5MenuButtonItem_Activate" }, new[] { "A6", "h6MenuButtonItem_Activate" },
					new[] { "Tau", "outdentButtonItem_Activate" }, new[] { "L", "leftButtonItem_Activate" }, new[] { "R", "rightButtonItem_Activate" }, new[] { "J", "justifiedMenuButtonItem_Activate" } };
				foreach (string[] block in blocks)
				{
					Select(editor, ">" + block[0] + "<");
					// The match includes the angle brackets, so the selection moves one character
					// right and spans only the word.
					editor.Select(editor.SelectionStart + 1, block[0].Length);
					H.Call(form, block[1]);
				}
				// Outdenting Tau removes the blockquote, leaving a plain paragraph.
				Assert.Contains("<h1>A1</h1><h3>A3</h3><h4>A4</h4><h5>A5</h5><h6>A6</h6><p>Tau</p><p align=\"left\">L</p><p align=\"right\">R</p><p align=\"justify\">J</p>", editor.InnerHtml);
				Select(editor, "A3");
				// The normal style turns the h3 back into a paragraph.
				H.Call(form, "normalButtonItem_Activate");
				Assert.Contains("<h1>A1</h1><p>A3</p>", editor.InnerHtml);

				ColorDialog colours = H.Get<ColorDialog>(Browser(form), "colorDialog");
				Select(editor, "Farbe");
				AnswerColorDialog(colours, System.Drawing.Color.Red);
				H.Call(form, "fontColorButtonItem_Activate");
				Select(editor, "Grund");
				AnswerColorDialog(colours, System.Drawing.Color.Yellow);
				H.Call(form, "backColorButtonItem_Activate");
				Select(editor, "Schrift");
				H.Pump(300);
				// UpdateUI runs after the new selection has settled, so the font combo boxes refer
				// to it before one of them is changed.
				H.Call(form, "UpdateUI", editor);
				ComboBox names = H.Get<TD.SandBar.ComboBoxItem>(form, "fontNamesComboBoxItem").ComboBox;
				names.SelectedIndex = names.Items.Count - 1;
				Select(editor, "Groesse");
				H.Pump(300);
				H.Call(form, "UpdateUI", editor);
				// Picking index 3 of the size list appears in the HTML as size="4".
				H.Get<TD.SandBar.ComboBoxItem>(form, "fontSizesComboBoxItem").ComboBox.SelectedIndex = 3;
				// The leading space is selected too, so deletion leaves no trailing blank.
				Select(editor, " weg");
				H.Call(form, "deleteMenuItem_Click");
				Assert.Contains("<p><font color=\"#FF0000\">Farbe</font> <span style=\"background-color:#FFFF00\">Grund</span> <font face=\"" + names.Items[names.Items.Count - 1] + "\">Schrift</font> <font size=\"4\">Groesse</font></p>", editor.InnerHtml);

				// The clipboard holds both bold HTML and plain text. The expected "A1Poller"
				// without <b> shows that this paste inserts the plain text only.
				DataObject data = new DataObject();
				data.SetData(DataFormats.Html, "<b>Poller</b>");
				data.SetData(DataFormats.Text, "Poller");
				Clipboard.SetDataObject(data);
				editor.Select(editor.Text.IndexOf("</h1>"), 0);
				H.Call(form, "pasteTextMenuButtonItem_Activate");
				Assert.Contains("<h1>A1Poller</h1>", editor.InnerHtml);
				// Undo reverts just the paste and leaves the heading as it was.
				H.Call(form, "undoMenuItem_Click");
				Assert.Contains("<h1>A1</h1>", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TableMenuInsertsRowAboveAndColumnLeftAndSetsTableAndCellProperties()
		{
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Kran"));
			try
			{
				// The table starts with one row of two cells, a and b.
				Comzept.Genesis.NetRix.HtmlEditor editor = EditTerm(form, "Kran", "<table border=\"1\"><tr><td>a</td><td>b</td></tr></table>");
				editor.Select(editor.Text.IndexOf(">b<") + 1, 0);
				H.Call(form, "tableInsertRowAboveMenuButtonItem_Activate");
				editor.Select(editor.Text.IndexOf(">b<") + 1, 0);
				H.Call(form, "tableInsertColLeftMenuButtonItem_Activate");
				string table = editor.InnerHtml.Substring(editor.InnerHtml.IndexOf("<table"));
				// A row above and a column left give 2 rows of 3 cells, 6 in all, with the new
				// &nbsp; cell placed between a and b.
				Assert.Equal(2, table.Split(new[] { "<tr" }, StringSplitOptions.None).Length - 1);
				Assert.Equal(6, table.Split(new[] { "<td" }, StringSplitOptions.None).Length - 1);
				Assert.Contains("<td>a</td><td>&nbsp;</td><td>b</td></tr></table>", table);

				// Both handlers open InsertTable, and each run adds 2 to the padding shown. Ending
				// at 4 shows that the second dialog starts from the padding the first one set.
				foreach (string handler in new[] { "tablePropsMenuItem_Activate", "tablePropertiesButtonItem_Activate" })
				{
					editor.Select(editor.Text.IndexOf(">b<") + 1, 0);
					H.WhenShown<InsertTable>(d =>
					{
						H.Get<NumericUpDown>(d, "paddingUpDown").Value += 2;
						H.Get<TextBox>(d, "widthTextBox").Text = "300px";
						Find<Button>(d, b => b.Text == "OK").PerformClick();
					});
					H.Call(form, handler);
				}
				Assert.Contains("cellpadding=\"4\"", editor.InnerHtml);
				Assert.Contains("width=\"300px\"", editor.InnerHtml);

				editor.Select(editor.Text.IndexOf(">b<") + 1, 0);
				H.WhenShown<TableCellProperties>(d =>
				{
					// The cell gets width 50 and centre alignment, both written as attributes on
					// the td.
					Find<TextBox>(d, t => true).Text = "50";
					Find<ComboBox>(d, c => c.Items.Contains("center")).SelectedItem = "center";
					Find<Button>(d, b => b.Text == "OK").PerformClick();
				});
				H.Call(form, "cellPropsMenuButtonItem_Activate");
				Assert.Contains("<td width=\"50\" align=\"center\">b</td>", editor.InnerHtml);
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void TheTermsPanesOpenAndRenameAttachmentsAndAddEditAndRemoveReferences()
		{
			string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, opened = Path.Combine(bin, "opened");
			// A script named xdg-open is placed first on PATH and appends each argument it gets to
			// the opened file. That lets the test see which paths were opened without starting any
			// program.
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
			MainForm form = H.Start(H.NewDomain("Seefahrt", "Kran"));
			try
			{
				DomainController dc = H.Get<DomainController>(form, "domainController");
				EditTerm(form, "Kran", "<p>Plan</p>");
				TermBrowser browser = Browser(form);
				AnswerFileDialog(TempFile("plan.txt", "Liegeplatz 4"));
				H.WhenShown<AddAttachmentDialog>(d => Find<Button>(d, b => b.DialogResult == DialogResult.Yes).PerformClick());
				H.Call(browser, "addAttachmentButton_Click");
				SandGrid files = H.Get<SandGrid>(browser, "attachmentsSandGrid");
				files.SelectElement(files.Rows[0]);
				// Renaming starts an in-place edit inside the grid. Its text box is found there,
				// and Enter commits the new name.
				H.Call(browser, "renameAttachmentMenuButtonItem_Activate");
				TextBox box = Find<TextBox>(files, t => true);
				box.Text = "liegeplan.txt";
				Key(box, Keys.Enter);
				string renamed = Path.Combine(dc.BaseDirectory, "attachments", browser.CurrentArticle.Id, "liegeplan.txt");
				Assert.Equal("Liegeplatz 4", File.ReadAllText(renamed));
				Assert.Equal(new[] { "liegeplan.txt" }, browser.CurrentArticle.Attachments.Cast<string>());
				files.SelectElement(files.Rows[0]);
				H.Call(browser, "openAttachmentButton_Click");
				// Open and open-with each run the script once, so two logged paths are expected.
				H.Call(browser, "openAttachmentWithMenuButtonItem_Activate");
				// The script runs in a separate process, so the log is polled until it has two
				// lines or 100 rounds pass.
				for (int i = 0; i < 100 && (!File.Exists(opened) || File.ReadAllLines(opened).Length < 2); i++) H.Pump(50);
				// GetFullPath normalises the logged paths before they are compared with the
				// renamed file.
				Assert.Equal(new[] { renamed, renamed }, File.ReadAllLines(opened).Select(Path.GetFullPath));

				SandGrid references = H.Get<SandGrid>(browser, "referencesSandGrid");
				H.WhenShown<EditReference>(d => { H.Get<TextBox>(d, "authorTextBox").Text = "Melville, Herman"; H.Get<Button>(d, "okButton").PerformClick(); });
				H.Call(browser, "addNewReferenceButtonItem_Activate");
				// A second reference is added straight to the manager, so the manage dialog can
				// pick it by its title in column 2.
				ReferenceManager.GetInstance().References.Add(new Reference { Id = "r2", Tag = "Kar99", Title = "Seekarten" });
				H.WhenShown<ManageReferences>(m =>
				{
					SandGrid grid = H.Get<SandGrid>(m, "referencesSandGrid");
					grid.SelectElement(grid.Rows.Cast<GridRow>().Single(r => (string)r.GetCellValue(grid.Columns[2]) == "Seekarten"));
					m.DialogResult = DialogResult.OK;
				});
				H.Call(browser, "addSourceButton_Click");
				Assert.Equal(2, references.Rows.Count);
				references.SelectElement(references.Rows[1]);
				// Changing the tag of row 1 must show up as See99 in column 1 of that row.
				H.WhenShown<EditReference>(d => { H.Get<TextBox>(d, "tagTextBox").Text = "See99"; H.Get<Button>(d, "okButton").PerformClick(); });
				H.Call(browser, "editReferenceMenuButtonItem_Activate");
				Assert.Equal("See99", references.Rows[1].GetCellValue(references.Columns[1]));
				references.SelectElement(references.Rows[0]);
				// Deleting row 0 removes the reference added first, so only r2 is saved.
				H.Call(browser, "deleteSourceButton_Click");
				H.Call(form, "saveMenuItem_Click");
				Assert.Equal(new[] { "r2" }, Saved(dc, browser.CurrentArticle.Id).References.Cast<string>());

				// The saved page links the attachment relative to the collection: following the link opens it.
				System.Drawing.Point p = browser.HtmlEditor.GetPositionFromCharIndex(browser.HtmlEditor.Text.IndexOf(">liegeplan.txt<") + 2);
				// Move, press and release are sent at the link's position to act as a click, which
				// must run the script a third time.
				foreach (string m in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
					typeof(Control).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(browser.HtmlEditor, new object[] { new MouseEventArgs(m == "OnMouseMove" ? MouseButtons.None : MouseButtons.Left, 1, p.X + 1, p.Y + 2, 0) });
				for (int i = 0; i < 100 && File.ReadAllLines(opened).Length < 3; i++) H.Pump(50);
				Assert.Equal(new[] { renamed, renamed, renamed }, File.ReadAllLines(opened).Select(Path.GetFullPath));
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}

/*
 * Collects a title, folder, theme and term display settings over the wizard pages, then writes a
 * new glossary when the wizard raises its Cancel event. The Load handler fills the default path, a
 * free title, the themes and the examples choice. Both text boxes run RefreshButtons on every
 * change to gate the first page. Directory and Filename are computed from the controls each time
 * they are read, so the files go wherever the fields point at that moment. The write step creates
 * index.lex and then either generates index.html or copies the example templates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Lormezo.Core.Utilities;
using Lormezo.Plugins.HtmlExport;

namespace Lormezo
{
	/// <summary>
	/// Zusammenfassung für NewDomainWizard.
	/// </summary>
	public class NewDomainWizard : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Divelements.WizardFramework.Wizard wizard1;
		private Divelements.WizardFramework.IntroductionPage introductionPage1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox titleTextBox;
		private System.Windows.Forms.Button cancelButton;
		private Divelements.WizardFramework.WizardPage wizardPage1;
		private Divelements.WizardFramework.FinishPage finishPage1;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.CheckBox createSubdirCheckBox;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.ListBox themeListBox;
		private System.Windows.Forms.PictureBox previewPictureBox;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.LinkLabel designerLinkLabel;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.TextBox pathTextBox;
		private Divelements.WizardFramework.WizardPage wizardPage2;
		private CheckBox openExamplesDomainCheckBox;
		/// <summary>
		/// Its Separator and SeparatorNewLine are copied into the new glossary; the designer starts
		/// them at "&amp;nbsp;|&amp;nbsp;" and true.
		/// </summary>
		private TermDisplaySettings termDisplaySettings;

		/// <summary>
		/// Only builds the controls and wires the handlers; every default value is filled in later
		/// by NewDomainWizard_Load.
		/// </summary>
		public NewDomainWizard()
		{
			//
			// Required for Windows Form-Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Fills the list from ThemeManager.Current. The list is sorted, so index 0 is the first
		/// theme in sort order. Selecting it raises SelectedIndexChanged, which shows that theme's
		/// preview and author. With no themes, nothing is selected.
		/// </summary>
		protected void InitThemes()
		{
			// Clearing first means a second call replaces the entries instead of appending
			// duplicates.
			themeListBox.Items.Clear();

			foreach (Theme theme in ThemeManager.Current.AvailableThemes)
			{
				// The Theme objects themselves are the items, which is why both selection readers
				// cast SelectedItem back to Theme.
				themeListBox.Items.Add(theme);
			}

			if (themeListBox.Items.Count > 0)
				themeListBox.SelectedIndex = 0;
		}

		private void browseButton_Click(object sender, System.EventArgs e)
		{
			// Opens the dialog at the typed path when there is one. The path only changes on OK.
			if (pathTextBox.Text != string.Empty)
				folderBrowserDialog.SelectedPath = pathTextBox.Text;

			// Cancel or closing the dialog leaves both the text box and the stored path unchanged.
			DialogResult res = folderBrowserDialog.ShowDialog();

			if (res == DialogResult.OK)
			{
				pathTextBox.Text = folderBrowserDialog.SelectedPath;
			}				
		}

		private void NewDomainWizard_Load(object sender, System.EventArgs e)
		{
			// Setting this raises pathTextBox_TextChanged and so runs RefreshButtons once already.
			pathTextBox.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "lormeZo");

			// This must stay before titleTextBox is set below. That TextChanged calls
			// RefreshButtons, which turns both flags back on once title and path are non-empty.
			// Set after it, they would stay off until the user edits a field.
			introductionPage1.AllowCancel = introductionPage1.AllowMoveNext = false;
			// Runs before the title is chosen, so the first theme's preview is loaded while the
			// form is still opening.
			InitThemes();

			// Picks the first folder name under the path that does not exist yet. If the base name
			// and "(1)" are both taken, the title becomes the base name plus " (2)".
			string newDomainDir = Path.Combine(pathTextBox.Text, Lormezo.resources.CommonStrings.NewDomainName);
			int counter = 1;

			// Ends at the first free name; if the base name is free, no number is added at all.
			while (System.IO.Directory.Exists(newDomainDir))
			{
				string t = string.Format("{0} ({1})", Lormezo.resources.CommonStrings.NewDomainName, counter);
				newDomainDir = Path.Combine(pathTextBox.Text, t);
				counter++;
			}

			// GetFileName keeps only the last segment, so the title is the free folder name, such
			// as the base name plus " (1)", not the full path.
			titleTextBox.Text = Path.GetFileName(newDomainDir);

			// Overrides the designer's Checked = true with the value saved by the last run.
			openExamplesDomainCheckBox.Checked = Settings.Default.NewDomainCreateExamples;
		}

		private void titleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			RefreshButtons();
		}

		/// <summary>
		/// Next and Cancel on the first page are allowed only while both title and path are
		/// non-empty.
		/// </summary>
		private void RefreshButtons()
		{
			// Only empty strings are rejected; whitespace or a path that does not exist still
			// enables both flags.
			introductionPage1.AllowCancel = introductionPage1.AllowMoveNext = 
				titleTextBox.Text != string.Empty && pathTextBox.Text != string.Empty;
		}

		/// <summary>
		/// Always index.lex inside Directory.
		/// </summary>
		public string Filename
		{
			// Reads Directory on every call, so toggling createSubdirCheckBox moves index.lex as
			// well.
			get { return Path.Combine(Directory, "index.lex"); }
		}

		/// <summary>
		/// The chosen path, with the title added as a subfolder when createSubdirCheckBox is
		/// checked. Path C:\Docs and title Terms give C:\Docs\Terms.
		/// </summary>
		public string Directory
		{
			get 
			{
				string ret = null;

				// When unchecked, the title plays no part in the path, and C:\Docs stays C:\Docs.
				if (createSubdirCheckBox.Checked)
				{
					ret = Path.Combine(pathTextBox.Text, titleTextBox.Text);
				}
				else
				{
					ret = pathTextBox.Text;
				}

				return ret; 
			}
		}

		private void themeListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, for example with an empty list.
			if (themeListBox.SelectedIndex > -1)
			{
				Theme theme = themeListBox.SelectedItem as Theme;

				designerLinkLabel.Text = theme.Author;
				if (theme.Url != null)
				{
					// The URL is kept in Tag, and the link text is the author name.
					designerLinkLabel.Tag = theme.Url;
				}
				else
				{
					// Without a URL, the link area is emptied so the author name is not clickable.
					designerLinkLabel.LinkArea = new LinkArea(0, 0);
				}
				
				// Cleared first, so a theme whose preview is missing or fails to load shows no
				// image instead of the previous one.
				previewPictureBox.Image = null;
				// Preview is a file name relative to the theme's folder; an empty value skips
				// loading and leaves the image cleared.
				if (theme.Preview != string.Empty)
				{
					string path = System.IO.Path.Combine(theme.Path, theme.Preview);
					if (File.Exists(path))
					{
						try
						{
							previewPictureBox.Image = Image.FromFile(path);
						}
						catch (Exception)
						{
							
						}
					}	
				}
			}
			else
			{
				previewPictureBox.Image = null;
				designerLinkLabel.Text = "";
			}
		}

		/// <summary>
		/// Writes the new glossary: Directory, index.lex, and either a generated start page or the
		/// bundled examples. DialogResult is set to OK before any file is written.
		/// </summary>
		private void wizard1_Cancel(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;

			// CreateDirectory also creates any missing parent folders along the path.
			if (!System.IO.Directory.Exists(Directory))
			{
				System.IO.Directory.CreateDirectory(Directory);
			}

			// FileMode.Create truncates an existing index.lex. The stream stays open until the
			// very end of this method.
			System.IO.Stream domainStream = System.IO.File.Open(this.Filename, System.IO.FileMode.Create);

			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Lormezo.Core.DomainArticle));

			Lormezo.Core.DomainArticle domainArticle = new Lormezo.Core.DomainArticle();
			domainArticle.Title = titleTextBox.Text;
			domainArticle.CreateDate = DateTime.Now;
			domainArticle.CreateUser = Environment.UserName;
			
			domainArticle.Separator = termDisplaySettings.Separator;
			domainArticle.SeparatorNewLine = termDisplaySettings.SeparatorNewLine;

			// With no theme selected, the Theme property is left unset. Otherwise it stores the
			// theme's folder path, not its name.
			if (themeListBox.SelectedIndex > -1)
			{
				Theme theme = themeListBox.SelectedItem as Theme;
				domainArticle.Theme = theme.Path;
			}

			// Saved here and read back on Load, so the examples choice carries over to the next
			// wizard.
			Settings.Default.NewDomainCreateExamples = openExamplesDomainCheckBox.Checked;
			Settings.Default.Save();

			// The template folder is resolved under the program's startup folder.
			string lormezoTemplatesPath = Path.Combine(Application.StartupPath, Lormezo.resources.NewDomainWizardStrings.DefaultDomainPath);

			// The generated start page is used when examples are off or the template folder is
			// missing.
			if (!openExamplesDomainCheckBox.Checked ||
				!System.IO.Directory.Exists(lormezoTemplatesPath))
			{
				string defaultFile = System.IO.Path.Combine(this.Directory, "index.html");

				System.Text.StringBuilder content = new System.Text.StringBuilder();
				content.Append("<body>");
				// Uses the same title div and h1 markup that the template branch writes in with
				// its regex, so both branches give the same header.
				content.Append("<div id=\"title\"><h1>" + titleTextBox.Text + "</h1></div>");
				content.Append("<div id=\"content\">");
				content.Append(Lormezo.resources.NewDomainWizardStrings.NewDomainContentHtml);
				content.Append("</div>");
				content.Append("</body>");
                System.IO.File.WriteAllText(defaultFile, content.ToString(), System.Text.Encoding.UTF8);
			}
			else
			{
				DirectoryInfo lormezoTemplatesDirectoryInfo = new DirectoryInfo(lormezoTemplatesPath);
				// The term is added before the two copies, so if a copy fails the term stays
				// listed. An entry whose file fails to deserialize is skipped.
				foreach (FileInfo fi in lormezoTemplatesDirectoryInfo.GetFiles("*.lml"))
				{

					// Opened read-only with shared reading. The finally block closes it whether or
					// not deserialization or the copies fail.
					Stream lormezoArticleStream = System.IO.File.Open(fi.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
					try
					{
						System.Xml.Serialization.XmlSerializer articleSerializer = new System.Xml.Serialization.XmlSerializer(typeof(Lormezo.Core.TermArticle));
						// Deserialized only to read Id, Title and MarkColorString for the
						// glossary's term list.
						Lormezo.Core.TermArticle article = (Lormezo.Core.TermArticle)articleSerializer.Deserialize(lormezoArticleStream);
						domainArticle.Terms.Add(new Lormezo.Core.TermEntry(article.Id, article.Title, article.MarkColorString));

						string destLml = System.IO.Path.Combine(this.Directory, fi.Name);
						// Overwrite is true, so running again into the same folder replaces the
						// earlier files.
						System.IO.File.Copy(fi.FullName, destLml, true);

						// The HTML companion is named after the article's Id, not after the .lml
						// file name.
						string destHtml = System.IO.Path.Combine(this.Directory, article.Id + ".html");
						string source = System.IO.Path.Combine(lormezoTemplatesPath, article.Id + ".html");
						System.IO.File.Copy(source, destHtml, true);
					}
					catch (Exception)
					{
					}
					finally
					{
						lormezoArticleStream.Close();
					}
				}

				// These copies are not wrapped in try. A missing outline.lcf or index.html throws
				// out of the handler before index.lex is serialized.
				string outlineSourceLCF = System.IO.Path.Combine(lormezoTemplatesPath, "outline.lcf");
				string outlineDestLCF = System.IO.Path.Combine(this.Directory, "outline.lcf");
				System.IO.File.Copy(outlineSourceLCF, outlineDestLCF, true);

				string sourceHtmlFile = System.IO.Path.Combine(lormezoTemplatesPath, "index.html");
				string destHtmlFile = System.IO.Path.Combine(this.Directory, "index.html");
				System.IO.File.Copy(sourceHtmlFile, destHtmlFile, true);

				// Reads back the copied page so its title block can be rewritten in place.
				string html = System.IO.File.ReadAllText(destHtmlFile, System.Text.Encoding.UTF8);

				// Matches the title div, with or without quotes around title, across lines. The
				// lazy .*? stops at its first </div>. Only the first match is replaced, e.g. <div
				// id=title>Old</div> becomes <div id="title"><h1>Terms</h1></div>.
				string headerRegexStr = @"<div id=""?title""?>.*?</div>";
				System.Text.RegularExpressions.Regex headerRegex = new System.Text.RegularExpressions.Regex(headerRegexStr, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline);
				// Without a title div, the copied page is written back unchanged.
				if (headerRegex.Match(html).Success)
				{
					// domainArticle.Title holds the same text as titleTextBox, set earlier in this
					// method.
					html = headerRegex.Replace(html, string.Format(@"<div id=""title""><h1>{0}</h1></div>", domainArticle.Title), 1);
				}

                System.IO.File.WriteAllText(destHtmlFile, html, System.Text.Encoding.UTF8);

				string sourceImageDir = System.IO.Path.Combine(lormezoTemplatesPath, "images");
				string destImageDir = System.IO.Path.Combine(this.Directory, "images");

				// Created before the copy, so the images folder exists even when copying fails and
				// the error is ignored.
				if (!System.IO.Directory.Exists(destImageDir))
				{
					System.IO.Directory.CreateDirectory(destImageDir);
				}

				try
				{
					// Any exception from XCopy.Copy is discarded, keeping whatever it had copied
					// before failing.
					XCopy.Copy(new DirectoryInfo(sourceImageDir), new DirectoryInfo(destImageDir), null, null, true, int.MaxValue);
				}
				catch (Exception)
				{
				}
			}


			// Serialized last so the terms added from the example entries are included.
			serializer.Serialize(domainStream, domainArticle);
			// Closing the stream flushes the serialized glossary to index.lex.
			domainStream.Close();
		}

		private void wizardPage1_BeforeDisplay(object sender, System.EventArgs e)
		{
			// The theme page always permits Next, whatever the selection.
			wizardPage1.AllowMoveNext = true;
		}

		private void pathTextBox_TextChanged(object sender, System.EventArgs e)
		{
			RefreshButtons();
		}

		private void wizardPage2_BeforeDisplay(object sender, System.EventArgs e)
		{
            // Runs each time the term display page is shown, and turns Next off there. That page's
            // NextPage is finishPage1.
            wizardPage2.AllowMoveNext = false;
		}

		/// <summary>
		/// components is disposed only on an explicit dispose, not during finalization.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDomainWizard));
            this.wizard1 = new Divelements.WizardFramework.Wizard();
            this.introductionPage1 = new Divelements.WizardFramework.IntroductionPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.openExamplesDomainCheckBox = new System.Windows.Forms.CheckBox();
            this.createSubdirCheckBox = new System.Windows.Forms.CheckBox();
            this.wizardPage1 = new Divelements.WizardFramework.WizardPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.themeListBox = new System.Windows.Forms.ListBox();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.designerLinkLabel = new System.Windows.Forms.LinkLabel();
            this.wizardPage2 = new Divelements.WizardFramework.WizardPage();
            this.termDisplaySettings = new Lormezo.TermDisplaySettings();
            this.finishPage1 = new Divelements.WizardFramework.FinishPage();
            this.cancelButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.wizard1.SuspendLayout();
            this.introductionPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.wizardPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.BannerImage = global::Lormezo.Properties.Resources.lormezo2_wizard_logo;

            resources.ApplyResources(this.wizard1, "wizard1");
            this.wizard1.Controls.Add(this.introductionPage1);
            this.wizard1.Controls.Add(this.cancelButton);
            this.wizard1.Controls.Add(this.wizardPage1);
            this.wizard1.Controls.Add(this.finishPage1);
            this.wizard1.Controls.Add(this.wizardPage2);
            this.wizard1.MarginImage = global::Lormezo.Properties.Resources.lormezo2_wizard;
            this.wizard1.Name = "wizard1";
            this.wizard1.OwnerForm = this;
            this.wizard1.Cancel += new System.EventHandler(this.wizard1_Cancel);
            // 
            // introductionPage1
            // 
            this.introductionPage1.BackColor = System.Drawing.SystemColors.Window;
            this.introductionPage1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.introductionPage1, "introductionPage1");
            this.introductionPage1.Name = "introductionPage1";
            this.introductionPage1.NextPage = this.wizardPage1;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.titleTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.browseButton, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.pathTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.openExamplesDomainCheckBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.createSubdirCheckBox, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.TextChanged += new System.EventHandler(this.titleTextBox_TextChanged);
            // 
            // browseButton
            // 
            resources.ApplyResources(this.browseButton, "browseButton");
            this.browseButton.Name = "browseButton";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // pathTextBox
            // 
            resources.ApplyResources(this.pathTextBox, "pathTextBox");
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.TextChanged += new System.EventHandler(this.pathTextBox_TextChanged);
            // 
            // openExamplesDomainCheckBox
            // 
            resources.ApplyResources(this.openExamplesDomainCheckBox, "openExamplesDomainCheckBox");
            this.openExamplesDomainCheckBox.Checked = true;
            this.openExamplesDomainCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.openExamplesDomainCheckBox.Name = "openExamplesDomainCheckBox";
            this.openExamplesDomainCheckBox.UseVisualStyleBackColor = true;
            // 
            // createSubdirCheckBox
            // 
            resources.ApplyResources(this.createSubdirCheckBox, "createSubdirCheckBox");
            this.createSubdirCheckBox.Checked = true;
            this.createSubdirCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createSubdirCheckBox.Name = "createSubdirCheckBox";
            this.createSubdirCheckBox.UseVisualStyleBackColor = true;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.NextPage = this.wizardPage2;
            this.wizardPage1.PreviousPage = this.introductionPage1;
            this.wizardPage1.BeforeDisplay += new System.EventHandler(this.wizardPage1_BeforeDisplay);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.themeListBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.previewPictureBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.designerLinkLabel, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // themeListBox
            // 
            resources.ApplyResources(this.themeListBox, "themeListBox");
            this.themeListBox.Name = "themeListBox";
            this.tableLayoutPanel2.SetRowSpan(this.themeListBox, 3);
            this.themeListBox.Sorted = true;
            this.themeListBox.SelectedIndexChanged += new System.EventHandler(this.themeListBox_SelectedIndexChanged);
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel2.SetColumnSpan(this.previewPictureBox, 2);
            resources.ApplyResources(this.previewPictureBox, "previewPictureBox");
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // designerLinkLabel
            // 
            resources.ApplyResources(this.designerLinkLabel, "designerLinkLabel");
            this.designerLinkLabel.Name = "designerLinkLabel";
            this.designerLinkLabel.TabStop = true;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.termDisplaySettings);
            resources.ApplyResources(this.wizardPage2, "wizardPage2");
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.NextPage = this.finishPage1;
            this.wizardPage2.PreviousPage = this.wizardPage1;
            this.wizardPage2.BeforeDisplay += new System.EventHandler(this.wizardPage2_BeforeDisplay);
            // 
            // termDisplaySettings
            // 
            resources.ApplyResources(this.termDisplaySettings, "termDisplaySettings");
            this.termDisplaySettings.Name = "termDisplaySettings";
            this.termDisplaySettings.Separator = "&nbsp;|&nbsp;";
            this.termDisplaySettings.SeparatorNewLine = true;
            // 
            // finishPage1
            // 
            this.finishPage1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.finishPage1, "finishPage1");
            this.finishPage1.Name = "finishPage1";
            this.finishPage1.PreviousPage = this.wizardPage2;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // NewDomainWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewDomainWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewDomainWizard_Load);
            this.wizard1.ResumeLayout(false);
            this.introductionPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.wizardPage1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}

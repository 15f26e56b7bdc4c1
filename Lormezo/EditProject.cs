/*
 * A modal dialog for editing a project's settings, which it reads from and writes back to
 * projectController.Project. The constructor copies the project's values into the controls and
 * records the original title, format and background color. When the form is shown, the template
 * document is loaded into templateTextControl and its paragraph styles fill the title style list.
 * okButton_Click writes the controls back to the project. It saves the template bytes only if a
 * template was loaded, renames the project only if the title changed, and ends with SaveProject.
 * After the dialog closes, a caller can read BackgroundColorChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Lormezo.Core;
using Lormezo.resources;

using System.Diagnostics;
using System.Reflection;
using Lormezo.CommonControls;
using TXTextControl;

namespace Lormezo
{
    public partial class EditProject : Office2007Form
    {
        /// <summary>
        /// Provides the project, its properties, the user's permissions, the template bytes, and
        /// the rename and save operations.
        /// </summary>
        private Core.IProjectController projectController;
        private Core.DomainArticle project;
        /// <summary>
        /// The values captured at construction, so later code compares against the project as it
        /// was when the dialog opened.
        /// </summary>
        private string originalBackgroundColor;
        private string originalTitle;
        private Core.ProjectFormat originalProjectFormat;
        /// <summary>
        /// Set only when LoadTemplate finds non-empty template bytes; while false, okButton_Click
        /// does not save templateTextControl's content.
        /// </summary>
        private bool templateLoaded = false;

        public EditProject(Core.IProjectController projectController)
        {
            InitializeComponent();

            tabItemPanel1.RefreshItems();

            this.projectController = projectController;
            this.project = projectController.Project;
            // The caption from resources is used as a composite format string, so a {0}
            // placeholder in it receives the project title.
            this.Text = string.Format(this.Text, project.Title);

            //set up the array with the dictionaries we have
            this.LoadDictionaries();
            this.titleTextBox.Text = project.Title;
            this.originalTitle = project.Title;
            this.authorTextBox.Text = project.CreateUser;
            this.termsCountLabel.Text = project.Articles.Count.ToString();

            // The stored description uses bare \n line breaks; they are turned into \r\n so the
            // multi-line TextBoxX shows them as separate lines.
            if (!string.IsNullOrEmpty(project.Description))
                this.descriptionTextBox.Text = project.Description.Replace("\n", "\r\n");

            this.folderTextBox.Text = projectController.Properties["BaseDirectory"].ToString();

            titleFormatComboBox.Text = project.FormatStyleTitle;
            enableLockingCheckBox.Checked = project.EnableLocking;

            // A chained assignment: all five style and page controls are enabled exactly when the
            // user may edit the style sheet.
            titleFormatComboBox.Enabled = 
                editTemplateStylesButton.Enabled =
                backgroundColorPanel.Enabled = 
                changeColorButton.Enabled =
                setupPageButton.Enabled = 
                projectController.UserCanEditStyleSheet;

            spellAsYouTypeCheckBox.Checked = project.SpellAsYouType;

            originalProjectFormat = project.ProjectFormat;
            // The Format tab exists only for Document projects, and the format choice is shown
            // only for Html projects, so within this dialog a project can go from Html to Document
            // but not back.
            formatSuperTabItem.Visible = project.ProjectFormat == ProjectFormat.Document;
            this.htmlRadioButton.Checked = project.ProjectFormat == ProjectFormat.Html;
            this.documentRadioButton.Checked = !htmlRadioButton.Checked;

            this.editFlowLayoutPanel.Visible =
                this.editLabel.Visible = htmlRadioButton.Checked;

            this.backgroundColorPanel.BackColor = System.Drawing.SystemColors.Window;
            this.originalBackgroundColor = project.BackgroundColor;

            // The panel keeps the Window color unless the project has a color string that
            // ColorTranslator.FromHtml can parse, such as "#FFFFFF"; a parse failure is swallowed
            // and the default stays.
            try
            {
                if (project.BackgroundColor != null && project.BackgroundColor.Length > 0)
                    backgroundColorPanel.BackColor = System.Drawing.ColorTranslator.FromHtml(project.BackgroundColor);
            }
            catch (System.Exception)
            {
            }

            // The handler is attached after the radio buttons get their initial state, so setting
            // them above never triggers the confirmation prompt.
            documentRadioButton.CheckedChanged += new EventHandler(documentRadioButton_CheckedChanged);
        }

        void documentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Answering No checks htmlRadioButton again; this handler then runs with Checked false
            // and does nothing. Answering Yes reveals the Format tab and hides the choice.
            if (documentRadioButton.Checked)
            {
                if (MessageBoxEx.Show(EditDomainStrings.ChangeHtmlMode, editLabel.Text, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    htmlRadioButton.Checked = true;
                else
                {
                    formatSuperTabItem.Visible = true;

                    editFlowLayoutPanel.Visible =
                        editLabel.Visible = false;
                }
            }
        }        
        

        /// <summary>
        /// Loads all dictionaries in the dictionary directory
        /// </summary>
        protected void LoadDictionaries()
        {
            // Each *.dict file except user.dict must be named after a culture, so "de-DE.dict"
            // becomes CultureInfo("de-DE"). The project's language is matched case-insensitively,
            // and the first entry is selected when none matches. Spell checking is disabled only
            // when the directory exists but holds no dictionaries.
            dictionaryComboBox.Items.Clear();
            string pathDictionaries = DomainArticle.GetDictionaryPath();
            string currentLanguage = this.projectController.Project.GetDictionaryLanguage();

            //check the path
            CultureInfo ci;
            string file;
            int newIndex;
            int curIndex = 0;
            if (System.IO.Directory.Exists(pathDictionaries))
            {
                string[] files = System.IO.Directory.GetFiles(pathDictionaries, "*.dict");
                foreach (string fileName in files)
                {
                    FileInfo fi = new FileInfo(fileName);
                    if (fi.Extension.Equals(".dict") && fi.Name != "user.dict")
                    {
                        file = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
                        ci = new CultureInfo(file);

                        newIndex = this.dictionaryComboBox.Items.Add(ci);

                        //set dict language->comboBox index
                        if (currentLanguage.ToLower() == file.ToLower())
                            curIndex = newIndex;
                    }
                }

                if (this.dictionaryComboBox.Items.Count > 0)
                {
                    this.dictionaryComboBox.SelectedIndex = curIndex;
                }
                else
                {
                    //disable spell checking
                    this.spellAsYouTypeCheckBox.Checked = false;
                    this.spellAsYouTypeCheckBox.Enabled = false;
                    this.dictionaryComboBox.Enabled = false;
                }
            }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An Html project switched to Document is converted here and stamped with the
                // running assembly's Major.Minor, e.g. version 3.2 gives "3.2".
                if (documentRadioButton.Checked && originalProjectFormat == ProjectFormat.Html)
                {
                    project.ProjectFormat = ProjectFormat.Document;
                    Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    project.Version = string.Format("{0}.{1}", assemblyVersion.Major, assemblyVersion.Minor);
                }

                byte[] bytes;

                //save template content
                if (project.ProjectFormat == ProjectFormat.Document && templateLoaded)
                {
                    // The template is saved in TX Text Control's internal Unicode format, the same
                    // format LoadTemplate reads.
                    templateTextControl.Save(out bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
                    projectController.SaveTemplateContent(bytes);
                    project.FormatStyleTitle = titleFormatComboBox.Text;                    
                }

                //rename project when title changed
                if (originalTitle != titleTextBox.Text)
                    projectController.RenameProject(titleTextBox.Text);

                project.Description = descriptionTextBox.Text;
                project.EnableLocking = enableLockingCheckBox.Checked;
                project.ModifyDate = System.DateTime.Now;
                project.ModifyUser = projectController.CurrentUsername;
                project.CreateUser = this.authorTextBox.Text;
                project.BackgroundColor = ColorTranslator.ToHtml(this.backgroundColorPanel.BackColor);

                // SelectedItem is null when no dictionaries were listed, and then the stored
                // language is left unchanged.
                CultureInfo ci = dictionaryComboBox.SelectedItem as CultureInfo;
                if (ci != null)
                    project.DictionaryLanguage = ci.Name;
                project.SpellAsYouType = spellAsYouTypeCheckBox.Checked;
                projectController.SaveProject();
            }
            catch (System.Exception exp)
            {
                // The error is reported, but the form still closes with OK because okButton's
                // DialogResult is set.
                MessageBoxEx.Show(EditDomainStrings.errorWriting + "\n" + exp.ToString() , EditDomainStrings.editDomain, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void editTemplateStylesButton_Click(object sender, EventArgs e)
        {
            // On OK, the list is rebuilt so that added or renamed paragraph styles can be chosen
            // as the title format.
            if (templateTextControl.FormattingStylesDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.RefreshAvailableFormats();
            }
            
        }


        /// <summary>
        /// Runs at most once per successful load. An empty template leaves templateLoaded false and
        /// disables the style and page setup buttons, since there is nothing to edit.
        /// </summary>
        private void LoadTemplate()
        {
            if (!templateLoaded)
            {
                templateTextControl.Clear();
                byte[] bytes = projectController.GetTemplateContent();

                if (bytes.Length > 0)
                {
                    templateTextControl.Load(bytes, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
                    templateLoaded = true;
                }
                else
                    editTemplateStylesButton.Enabled = setupPageButton.Enabled = false;
            }
            
        }

        private void RefreshPageSizes()
        {

        }

        /// <summary>
        /// Treats the value as hundredths of an inch: 100 gives 2.54 cm.
        /// </summary>
        private decimal PointToCm(int pointSize)
        {
            return (decimal)(pointSize * 2.54f/ 100f);
        }

        private int CmToPoint(decimal cm)
        {
            // The inverse of PointToCm: 2.54 cm gives 100.
            return (int)((float)(cm * 100) / 2.54f);
        }

        private decimal PointToInch(int pointSize)
        {
            // Hundredths of an inch to inches: 250 gives 2.5.
            return (decimal)(pointSize / 100.0f);
        }
        

        private void RefreshAvailableFormats()
        {
            //bind styles
            titleFormatComboBox.Items.Clear();
            // Fills the list from the styles of the loaded template, or from an empty control if
            // no template was loaded.
            foreach (TXTextControl.ParagraphStyle style in templateTextControl.ParagraphStyles)
            {
                titleFormatComboBox.Items.Add(style.Name);
            }            

            SetSelectedFormatStyles();
        }

        private void SetSelectedFormatStyles()
        {
            if (project.FormatStyleTitle != null && project.FormatStyleTitle.Length > 0)
                titleFormatComboBox.SelectedIndex = titleFormatComboBox.FindStringExact(project.FormatStyleTitle);

        }

        private void folderButton_Click(object sender, EventArgs e)
        {
            // The folder is opened through the shell only if it still exists on disk.
            if (Directory.Exists(this.folderTextBox.Text))
                Lormezo.Utilities.ShellServices.OpenFile(folderTextBox.Text);
        }

        private void EditDomain_Shown(object sender, EventArgs e)
        {
            // The template is loaded here rather than in the constructor, and the style list must
            // be built after the load so it reflects the template.
            LoadTemplate();
            RefreshAvailableFormats();
        }

        private void changeColorButton_Click(object sender, EventArgs e)
        {
            // Also wired to a double-click on the color panel. The dialog starts from the current
            // color, and Cancel leaves the panel unchanged.
            colorDialog.Color = backgroundColorPanel.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
                backgroundColorPanel.BackColor = colorDialog.Color;
        }

        public bool BackgroundColorChanged
        {
            get
            {
                // Html projects report no change. A project converted to Document by
                // okButton_Click is checked like any other Document project.
                if (project.ProjectFormat == ProjectFormat.Html)
                    return false;

                if (this.originalBackgroundColor == null || this.originalBackgroundColor.Length == 0)
                    return true;

                // Compares HTML strings, so an original "#ffffff" differs from ToHtml's "#FFFFFF"
                // and counts as changed.
                return ColorTranslator.ToHtml(backgroundColorPanel.BackColor) != originalBackgroundColor;
            }
        }

        private void recreateSearchIndexButton_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBoxEx.Show(this, EditDomainStrings.SearchIndexMessage,
                    EditDomainStrings.SearchIndexTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                //delete search index
                ((FileProjectController)projectController).SearchEngine.DeleteSearchIndex();

                //create it
                ((FileProjectController)projectController).CreateFullSearchIndex();
            }
        }

        private void setupPageButton_Click(object sender, EventArgs e)
        {
            // Edits the first section of the template. Like the style edits, the change is kept
            // only if okButton_Click saves the template.
            DialogResult changed = this.templateTextControl.SectionFormatDialog(0);
            if (changed == System.Windows.Forms.DialogResult.OK)
            {
                MessageBoxEx.Show(this, EditDomainStrings.PageSetupWarning, EditDomainStrings.PageSetupTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer-created components before the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

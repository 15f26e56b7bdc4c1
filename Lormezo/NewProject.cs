/*
 * Collects a title and a parent folder for a new project, then creates the project folder and its
 * files when OK is pressed. On load it fills the parent folder from the last-used setting or a
 * folder under Documents, and it proposes a title that does not collide with an existing folder.
 * Directory and Filename derive the project folder and project file from the two text boxes.
 * okButton_Click uses them, saves the settings, and either copies example content from the
 * application folder or writes an empty outline and index. It saves the project file last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Lormezo.Core;
using Lormezo.Core.Serialization;
using Lormezo.resources;
using DevComponents.DotNetBar;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using Lormezo.Core.Generic;
using Lormezo.Utilities;
using File = System.IO.File;

namespace Lormezo
{
    public partial class NewProject : Office2007Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(NewProject));

        License license;

        public NewProject(License license)
        {
            InitializeComponent();
            this.license = license;
            // The checkbox starts from the saved setting, and okButton_Click writes its state
            // back.
            this.openExamplesDomainCheckBox.Checked = Core.Settings.Default.NewDomainCreateExamples;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // Uses the Windows API Code Pack folder picker where the platform supports it and
            // falls back to FolderBrowserDialog otherwise; a cancelled dialog leaves the path
            // unchanged.
            if (CommonFileDialog.IsPlatformSupported)
            {
                CommonOpenFileDialog folder = new CommonOpenFileDialog();
                folder.EnsureReadOnly = true;
                folder.IsFolderPicker = true;
                folder.AllowNonFileSystemItems = false;
                // The current path is used as the starting folder only if it still exists, because
                // it is parsed as a shell container.
                if (!string.IsNullOrEmpty(this.pathTextBox.Text) && System.IO.Directory.Exists(this.pathTextBox.Text))
                {
                    folder.InitialDirectoryShellContainer = ShellObject.FromParsingName(this.pathTextBox.Text) as ShellContainer;
                }
                if (folder.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    // The path box is read-only, so it changes only here and on load; each change
                    // runs RefreshButtons through TextChanged.
                    this.pathTextBox.Text = folder.FileName;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.pathTextBox.Text))
                    folderBrowserDialog.SelectedPath = this.pathTextBox.Text;

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    this.pathTextBox.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        private void NewDomainWizard_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Core.Settings.Default.RecentProjectCreatePath))
                this.pathTextBox.Text = Core.Settings.Default.RecentProjectCreatePath;
            else
            {
                string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string path = Path.Combine(personal, "lormeZo" );

                // The default folder is created up front, so OK is enabled from the start.
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                this.pathTextBox.Text = path;
            }

            // Finds the first free folder name: if "<NewDomainName>" exists it tries
            // "<NewDomainName> (1)", then "(2)", and so on, and the last path segment becomes the
            // proposed title.
            string directory = Path.Combine(pathTextBox.Text, CommonStrings.NewDomainName);
            int suffix = 1;
            while (System.IO.Directory.Exists(directory))
            {
                string name = CommonStrings.NewDomainName + " (" + suffix + ")";
                directory = Path.Combine(pathTextBox.Text, name);
                suffix += 1; 
            }
            titleTextBox.Text = Path.GetFileName(directory);
        }

        private void titleTextBox_TextChanged(object sender, EventArgs e)
        {
            RefreshButtons();
        }

        public string Filename
        {
            get
            {
                // The project file sits inside the sanitized Directory, while its name is built
                // from the raw title.
                return Path.Combine( Directory, FileProjectController.GetProjectFilename(this.titleTextBox.Text ));
            }
        }

        public bool OpenExamples
        {
            get
            {
                return openExamplesDomainCheckBox.Checked;
            }
            set
            {
                openExamplesDomainCheckBox.Checked = value;
            }
        }


        public string Directory
        {
            get
            {
                // The title goes through Helper.GetValidPath with '_', and any colon left after
                // that also becomes '_'. The result is combined with the chosen parent folder.
                string dir = Helper.GetValidPath(this.titleTextBox.Text, '_');
                dir = dir.Replace(':', '_');
                return Path.Combine(this.pathTextBox.Text, dir);
            }
        }

        public string Title
        {
            get
            {
                return this.titleTextBox.Text;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string directory = this.Directory;
            string art = FileProjectController.GetContentDirectory(directory);
            // Only a folder that already holds files triggers the warning; subfolders alone do
            // not. Answering No returns before DialogResult is set, so the dialog stays open.
            if (System.IO.Directory.Exists(directory))
            {
                var files = System.IO.Directory.GetFiles(directory);
                if (files.Length > 0)
                {
                    var result = MessageBoxEx.Show(this, string.Format(NewDomainWizardStrings.DirectoryExists, directory), this.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == System.Windows.Forms.DialogResult.No)
                        return;
                }
            }

            // Setting DialogResult closes the modal dialog once this handler returns; all the file
            // work below still runs first.
            this.DialogResult = DialogResult.OK;
            if (!System.IO.Directory.Exists(directory))
                System.IO.Directory.CreateDirectory(directory);
            if (!System.IO.Directory.Exists(art))
                System.IO.Directory.CreateDirectory(art);

            DomainArticle proj = new DomainArticle();
            proj.Title = this.titleTextBox.Text;
            proj.CreateDate = proj.ModifyDate = DateTime.Now;
            // A user name stored in the settings overrides the Windows login name for the creator
            // and modifier fields.
            var user = Environment.UserName;
            if (!String.IsNullOrEmpty(Core.Settings.Default.UserName))
                user = Core.Settings.Default.UserName;
            proj.CreateUser = proj.ModifyUser = user;
            var ver = Assembly.GetExecutingAssembly().GetName().Version;
            proj.Version = ver.ToString(2);
            proj.ProjectFormat = ProjectFormat.Document;
            proj.SpellAsYouType = true;

            // The settings are saved before any content is copied.
            Core.Settings.Default.RecentProjectCreatePath = this.pathTextBox.Text;
            Core.Settings.Default.NewDomainCreateExamples = this.openExamplesDomainCheckBox.Checked;

            Core.Settings.Default.Save();

            string exampPath = Path.Combine(Application.StartupPath, NewDomainWizardStrings.DefaultDomainPath);
            string outline = Path.Combine(directory, "outline.lcf");
            string index = Path.Combine(directory, "index.xml");

            // If the box is checked but the examples folder is missing, the else branch runs and
            // the project is created empty without notice.
            if (openExamplesDomainCheckBox.Checked && System.IO.Directory.Exists(exampPath))
            {
                string exampleFile = Path.Combine(exampPath, "index.lex");
                var exampleProj = Lormezo.Core.Serialization.Serializer.LoadProject(exampleFile);
                proj.HomeArticleId = exampleProj.HomeArticleId;
                string exampArt = FileProjectController.GetContentDirectory(exampPath);
                var info = new DirectoryInfo(exampArt);
                // Each example article is registered as a TermEntry with the current time and the
                // Windows user name. Its .lml file and matching "<Id>.docx" file are copied into
                // the new content folder, overwriting any files of the same name.
                foreach (FileInfo item in info.GetFiles("*.lml"))
                {
                    var article = Lormezo.Core.Serialization.Serializer.LoadArticle(item.FullName);
                    var term = new TermEntry(article.Id, article.Title, article.MarkColorString);
                    term.CreateDate = term.ModifyDate = DateTime.Now;
                    term.CreateUser = term.ModifyUser = Environment.UserName;
                    proj.Articles.Add(term);

                    string artFile = Path.Combine(art, item.Name);
                    File.Copy(item.FullName, artFile, true);

                    string newDocx = Path.Combine(art, article.Id + ".docx");
                    string exampFile = Path.Combine(exampArt, article.Id + ".docx");
                    File.Copy(exampFile, newDocx, true);

                }

                // These single-file copies have no try block, so a missing example file throws out
                // of the handler before the project file is saved.
                string outlinePath = Path.Combine(exampPath, "outline.lcf");
                File.Copy(outlinePath, outline, true);

                string indexPath = Path.Combine(exampPath, "index.xml");
                File.Copy(indexPath, index, true);

                // Copy images.xml
                string imagesPath = Path.Combine(exampPath, "images.xml");
                string newimagesPath = Path.Combine(directory, "images.xml");
                File.Copy(imagesPath, newimagesPath, true);

                // Copy files.xml
                string filesPath = Path.Combine(exampPath, "files.xml");
                string newfilesPath = Path.Combine(directory, "files.xml");
                File.Copy(filesPath, newfilesPath, true);

                string tagsPath = Path.Combine(exampPath, "tags.xml");
                string newtagsPath = Path.Combine(directory, "tags.xml");
                File.Copy(tagsPath, newtagsPath, true);
                
                // Copy image directory
                string imagedirpath = Path.Combine(exampPath, "images");
                string newimagedirpath = Path.Combine(directory, "images");
                // Folder copies are caught and logged, so a missing or failing images, files or
                // template folder does not stop project creation.
                try
                {
                    Core.Utilities.XCopy.Copy(imagedirpath, newimagedirpath);
                }
                catch (Exception x)
                {
                    log.Error("Exception copying images " + imagedirpath, x);
                }

               // Copy file directory
                string filedirpath = Path.Combine(exampPath, "files");
                string newfiledirpath = Path.Combine(directory, "files");
                try
                {
                    Core.Utilities.XCopy.Copy(filedirpath, newfiledirpath);
                }
                catch (Exception x)
                {
                    log.Error("Exception copying files " + filedirpath, x);
                }

               // Copy template directory
                string templateDirPath = Path.Combine(exampPath, "template");
                string newTemplateDirPath = Path.Combine(directory, "template");
                try
                {
                    Core.Utilities.XCopy.Copy(templateDirPath, newTemplateDirPath);
                }
                catch (Exception x)
                {
                    log.Error("Exception copying temapltes " + templateDirPath, x);
                }
                
                
            }
            else
            {
                // An empty project still gets an outline file and an index file, written from an
                // empty tree and an empty term list.
                var tree = NodeTree<TermEntry>.NewTree();
                Serializer.SaveOutline(outline, tree);
                var terms = new List<TermEntry>();
                Serializer.SaveIndex(terms, index);
            }


            // The project file is written last, after the content folder and its files exist.
            Serializer.SaveProject( proj, this.Filename );
        }

        private void pathTextBox_TextChanged(object sender, EventArgs e)
        {
            RefreshButtons();
        }

        private void RefreshButtons()
        {
            // Only the parent folder is checked; an empty title leaves OK enabled.
            this.okButton.Enabled = System.IO.Directory.Exists(this.pathTextBox.Text);
        }
    }
}

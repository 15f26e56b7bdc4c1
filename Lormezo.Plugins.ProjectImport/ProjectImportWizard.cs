/*
 * A modal wizard that loads another project file and records which of its articles to import and
 * where to place them in the target project; the caller reads the choices back through the public
 * properties once the form closes with OK. The intro page's Next stays disabled until the path box
 * names an existing file, and pressing Next loads that project, checks its version and builds
 * sourceProjectController. With the full-project option the article selection page is skipped in
 * both directions. The target page's Next is gated by VerifyTargetArticle, and Finish saves the
 * path to settings and sets the dialog result.
 */
using Lormezo.Core.Serialization;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Lormezo.Core;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.CommonControls;
using System.Collections;
using Lormezo.Plugins.ProjectImport.Properties;
using lormeZo.Service.Contracts.Data;

namespace Lormezo.Plugins.ProjectImport
{
  public partial class ProjectImportWizard : Office2007Form
  {
    private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ProjectImportWizard));

    /// <summary>
    /// Null until the intro page's Next loads a project, so SelectedArticleIds,
    /// SelectedArticleCount and SourceProjectController depend on that step having succeeded.
    /// </summary>
    Core.IProjectController sourceProjectController;
    /// <summary>
    /// The project being imported into; it is passed to the article lookup dialog.
    /// </summary>
    Core.IProjectController targetProjectController;

    public ProjectImportWizard(Core.IProjectController domainController)
    {
      InitializeComponent();

      targetProjectController = domainController;

      // The path box starts empty, so Next stays off until VerifyProjectFileExists finds a real
      // file.
      this.introWizardPage.NextButtonEnabled = eWizardButtonState.False;
    }

    private void browseButton_Click(object sender, EventArgs e)
    {
      // If the dialog is cancelled, Next stays disabled until the path text changes, even if the
      // box already held an existing file.
      this.introWizardPage.NextButtonEnabled = eWizardButtonState.False;

      string filename = null;

      // Uses the Windows API Code Pack dialog where the platform supports it, and otherwise the
      // WinForms dialog with a filter string from resources.
      if (Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog.IsPlatformSupported)
      {
        var fileDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
        fileDialog.Title = resources.ProjectImportStrings.PluginName;
        // Finish stores the full file path in this setting, and it is reused here as the starting
        // location.
        fileDialog.DefaultDirectory = Lormezo.Core.Settings.Default.RecentProjectImportPath;
        fileDialog.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(resources.ProjectImportStrings.lormeZoProject, "*.lex"));
        fileDialog.Filters.Add(new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(resources.ProjectImportStrings.AllFiles, "*.*"));

        var result = fileDialog.ShowDialog();
        if (result == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
        {
          filename = fileDialog.FileName;
        }
      }
      else
      {
        var fileDialog = new OpenFileDialog();
        fileDialog.InitialDirectory = Lormezo.Core.Settings.Default.RecentProjectImportPath;
        fileDialog.Filter = resources.ProjectImportStrings.OpenProjectFilter;
        fileDialog.Title = resources.ProjectImportStrings.PluginName;
        var result = fileDialog.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
          filename = fileDialog.FileName;
        }
      }

      if (filename != null)
      {
        // An unchanged path raises no TextChanged, so the direct call below is what re-enables
        // Next in that case.
        this.projectFileTextBox.Text = filename;

        VerifyProjectFileExists();
      }
    }

    private void VerifyProjectFileExists()
    {
      // Only checks that the file exists; loading and version checks happen in
      // introWizardPage_NextButtonClick.
      this.introWizardPage.NextButtonEnabled = System.IO.File.Exists(this.projectFileTextBox.Text) ? eWizardButtonState.True : eWizardButtonState.False;
    }

    private void selectProjectWizardPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    private void rootRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      // CheckedChanged fires for the button being cleared as well as the one being set, so the
      // check is guarded and the validation runs in both cases.
      if (rootRadioButton.Checked)
      {
        this.existingFlowLayoutPanel.Enabled = this.newArticleTextBox.Enabled = false;
      }

      VerifyTargetArticle();
    }

    private void belowExistingRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (belowExistingRadioButton.Checked)
      {
        existingFlowLayoutPanel.Enabled = true;
        this.newArticleTextBox.Enabled = false;

        // Choosing this option with no article picked yet opens the lookup at once; if it is
        // cancelled, Tag stays null and Next stays disabled.
        if (existingArticleTextBox.Text.Length == 0)
        {
          selectArticleButton_Click(sender, e);
        }
      }

      VerifyTargetArticle();
    }

    private void belowNewRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (belowNewRadioButton.Checked)
      {
        this.existingFlowLayoutPanel.Enabled = false;
        this.newArticleTextBox.Enabled = true;
      }

      VerifyTargetArticle();
    }

    private void selectArticleButton_Click(object sender, EventArgs e)
    {
      using (LookupArticle lookupForm = new LookupArticle(this.targetProjectController))
      {
        lookupForm.AllowMultipleSelection = false;
        if (lookupForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
          this.existingArticleTextBox.Text = lookupForm.SelectedTermArticle.Title;
          // Tag carries the article Id that ExistingArticleId returns; Text is only for display.
          this.existingArticleTextBox.Tag = lookupForm.SelectedTermArticle.Id;
        }
      }

      VerifyTargetArticle();
    }

    /// <summary>
    /// Enables the target page's Next for the root option, for the existing option once an article
    /// Id is in Tag, or for the new option with a non-empty title; for example, the new option with
    /// an empty title leaves Next disabled.
    /// </summary>
    private void VerifyTargetArticle()
    {
      bool enabled = false;

      if (this.rootRadioButton.Checked)
      {
        enabled = true;
      }
      else if (this.belowExistingRadioButton.Checked && this.existingArticleTextBox.Tag != null)
      {
        enabled = true;
      }
      else if (this.belowNewRadioButton.Checked && this.newArticleTextBox.Text.Length > 0)
      {
        enabled = true;
      }

      this.targetWizardPage.NextButtonEnabled = enabled ? eWizardButtonState.True : eWizardButtonState.False;
    }

    private void wizard_Finish(object sender, EventArgs e)
    {
    }

    public Core.IProjectController SourceProjectController
    {
      get { return this.sourceProjectController; }
    }

    public bool ImportTags
    {
      get
      {
        return this.tagsCheckBox.Checked;
      }
    }

    public bool ImportReferences
    {
      get
      {
        return this.referencesCheckBox.Checked;
      }
    }

    public bool ImportFiles
    {
      get
      {
        return this.filesCheckBox.Checked;
      }
    }

    public bool InsertBelowNew
    {
      get
      {
        return this.belowNewRadioButton.Checked;
      }
    }

    public bool InsertBelowExisting
    {
      get
      {
        return this.belowExistingRadioButton.Checked;
      }
    }

    /// <summary>
    /// Tag is never cleared when another option is chosen, so this value only has meaning when
    /// InsertBelowExisting is true.
    /// </summary>
    public string ExistingArticleId
    {
      get
      {
        if (this.existingArticleTextBox.Tag != null)
        {
          return this.existingArticleTextBox.Tag.ToString();
        }

        return null;
      }
    }

    public string NewArticleTitle
    {
      get
      {
        return this.newArticleTextBox.Text;
      }
    }

    private void newArticleTextBox_TextChanged(object sender, EventArgs e)
    {
      VerifyTargetArticle();
    }

    private void targetWizardPage_BeforeDisplay(object sender, EventArgs e)
    {

    }

    private void introductionPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
    {

    }

    private void introductionPage_BeforeDisplay(object sender, EventArgs e)
    {

    }

    private void projectFileTextBox_TextChanged(object sender, EventArgs e)
    {
      VerifyProjectFileExists();
    }

    public IEnumerable<string> SelectedArticleIds
    {
      get
      {
        // In full-project mode the ids come from the source controller's index; otherwise they
        // come from the outline control's selection.
        if (this.fullProjectCheckBox.Checked)
        {
          return this.sourceProjectController.GetIndexArticleIds("Title", false);
        }
        else
        {
          return indexOutlineSelection.SelectedArticleIds;
        }
      }
    }

    public int SelectedArticleCount
    {
      get
      {
        if (this.fullProjectCheckBox.Checked)
        {
          return this.sourceProjectController.Project.Articles.Count;
        }
        else
        {
          return indexOutlineSelection.SelectedArticleCount;
        }
      }
    }

    private void selectWizardPage_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
    {

    }

    private void introWizardPage_NextButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      var filename = this.projectFileTextBox.Text;

      // Checked again because the file may have been removed after Next was enabled.
      if (!System.IO.File.Exists(filename))
      {
        MessageBoxEx.Show(string.Format(Lormezo.Plugins.ProjectImport.resources.ProjectImportStrings.FileNotFound, filename), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        e.Cancel = true;
        return;
      }

      //file exists -- open the project
      var project = Lormezo.Core.Serialization.Serializer.LoadProject(filename);

      // LoadProject returning null is reported in the else branch below.
      if (project != null)
      {
        var currentVersion = Assembly.GetEntryAssembly().GetName().Version;
        if (project.Version == null || !project.Version.StartsWith(currentVersion.ToString(1)))
        {
          //a version 4 project is still accepted by version 5
          if (!(currentVersion.Major == 5 && !string.IsNullOrEmpty(project.Version) && project.Version.StartsWith("4")))
          {
            MessageBoxEx.Show(string.Format(Lormezo.Plugins.ProjectImport.resources.ProjectImportStrings.ProjectVersionWrong, project.Title, project.Version, currentVersion.ToString(2)), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            e.Cancel = true;
            return;
          }
        }

        // Each successful Next builds a new controller that replaces the previous one; the index
        // and outline are loaded before the selection control or SelectedArticleIds use them.
        this.sourceProjectController = new FileProjectController(project, filename);
        this.sourceProjectController.LoadIndex();
        this.sourceProjectController.LoadOutline();

        if (this.fullProjectCheckBox.Checked)
        {
          // Skip the "Select articles" wizard page
          this.wizard1.SelectedPage = this.targetWizardPage;
          // Cancelling after changing SelectedPage stops the wizard from carrying out its default
          // move to the selection page.
          e.Cancel = true;
        }
        else
        {
          // Assigned only in selection mode, so the selection page shows the freshly loaded
          // project.
          this.indexOutlineSelection.ProjectController = this.sourceProjectController;
        }
      }
      else
      {
        MessageBoxEx.Show(string.Format(Lormezo.Plugins.ProjectImport.resources.ProjectImportStrings.ProjectNotLoaded, filename), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        e.Cancel = true;
      }
    }

    private void targetWizardPage_BackButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Mirrors the forward skip, so Back from the target page returns to the intro page.
      if (this.fullProjectCheckBox.Checked)
      {
        //skip the select articles page
        this.wizard1.SelectedPage = this.introWizardPage;
        e.Cancel = true;
      }
    }

    private void wizard1_FinishButtonClick(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The full file path is saved, and browseButton_Click later uses it as the starting
      // location.
      Lormezo.Core.Settings.Default.RecentProjectImportPath = this.projectFileTextBox.Text;

      Lormezo.Core.Settings.Default.Save();

      // Setting DialogResult on the modal form closes it, and the caller then reads the import
      // choices.
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      // Releases the designer-created components before the base form disposes.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}

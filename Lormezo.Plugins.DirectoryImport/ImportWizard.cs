/*
 * Runs a four-page wizard that asks for a base directory, optional subfolder choices and an
 * extension filter, copy-or-link and article options, then shows a summary before finishing. The
 * intro page's Next handler stores basePath; without the advanced box it builds the folder tree,
 * collects every path and jumps straight to the confirm page, and the confirm page's Back handler
 * mirrors that jump. Folder nodes load lazily on expand, each node's Tag holds its full path, and
 * check marks spread to descendants and ancestors. The caller reads the public properties once
 * Finish has set DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using Lormezo.Core;
using Lormezo.Core.Utilities;
using Lormezo.Plugins.DirectoryImport.Resources;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Lormezo.Plugins.DirectoryImport {
  public partial class ImportWizard : Office2007Form {
    /// <summary>
    /// Generic folder image used for every tree node; set in ImportWizard_Load and null when no
    /// shell icon was found.
    /// </summary>
    private Image directoryImage;
    private string basePath;
    /// <summary>
    /// Checked folder paths in tree order; CollectImportPaths replaces the list rather than adding
    /// to it.
    /// </summary>
    private List<string> importPaths;
    /// <summary>
    /// Include and exclude filters stay null until the SelectFilter dialog returns OK; null means
    /// no filter of that kind.
    /// </summary>
    private string includeExtensions;
    private string excludeExtensions;

    /// <summary>
    /// projectLabel's designer text acts as a format string whose {0} receives the project title.
    /// </summary>
    public ImportWizard(string projectTitle) {
      InitializeComponent();

      projectLabel.Text = string.Format(projectLabel.Text, projectTitle);

      // Next stays disabled until CheckBasePath accepts the typed or browsed path.
      introWizardPage.NextButtonEnabled = eWizardButtonState.False;
      importPaths = new List<string>();

      copyRadioButton.Checked = Lormezo.Core.Settings.Default.AddAttachmentDefaultCopy;
      linkRadioButton.Checked = !copyRadioButton.Checked;

      perFolderRadioButton.Checked = true;

      // Index 2 maps to GenerateTextFrames in the PDFImportSettings property.
      pdfOptionsComboBox.SelectedIndex = 2;
    }

    public List<string> ImportPaths {
      get { return importPaths; }
    }

    public string IncludeExtensions {
      get { return includeExtensions; }
    }

    public string ExcludeExtensions {
      get { return excludeExtensions; }
    }

    public string BasePath {
      get { return basePath; }
    }

    public bool CopyFiles {
      get { return copyRadioButton.Checked; }
    }

    /// <summary>
    /// Index 0 gives lines and 1 gives paragraphs; any other index, including -1 for no selection,
    /// falls through to text frames.
    /// </summary>
    public TXTextControl.PDFImportSettings PDFImportSettings {
      get {
        if(pdfOptionsComboBox.SelectedIndex == 0) {
          return TXTextControl.PDFImportSettings.GenerateLines;
        } else if(pdfOptionsComboBox.SelectedIndex == 1) {
          return TXTextControl.PDFImportSettings.GenerateParagraphs;
        } else {
          return TXTextControl.PDFImportSettings.GenerateTextFrames;
        }
      }
    }

    public ArticleCreationMode ArticleCreationMode {
      get {
        if(perFolderRadioButton.Checked) {
          return ArticleCreationMode.PerFolder;
        } else {
          return ArticleCreationMode.PerFolderAndFile;
        }
      }
    }

    /// <summary>
    /// True only in per-folder-and-file mode with the content box ticked, so the box's state is
    /// ignored in per-folder mode.
    /// </summary>
    public bool ImportFileContent {
      get { return ArticleCreationMode == ArticleCreationMode.PerFolderAndFile && importFileContentCheckBox.Checked; }
    }

    /// <summary>
    /// Only direct CheckBoxX children of fileTypesFlowLayoutPanel are seen, and their Tag supplies
    /// the extension. pdfCheckBox sits one level deeper inside flowLayoutPanel3, so the loop misses
    /// it and it is added by hand. With the designer defaults and content import on, the list is
    /// .docx, .doc, .rtf, .htm, .txt, .pdf; when ImportFileContent is false it is empty.
    /// </summary>
    public List<string> ImportFileContentExtensions {
      get {
        List<string> list = new List<string>();
        if(ImportFileContent) {
          foreach(var control in fileTypesFlowLayoutPanel.Controls) {
            if(control is CheckBoxX && ((CheckBoxX)control).Checked) {
              list.Add(((CheckBoxX)control).Tag.ToString());
            }
          }
          if(pdfCheckBox.Checked) {
            list.Add(".pdf");
          }
        }
        return list;
      }
    }

    private void ImportWizard_Load(object sender, EventArgs e) {
      // The system directory's shell icon serves as the generic folder image (none without a
      // shell). The icon is disposed once it has been turned into a bitmap.
      using(Icon icon = ShellServices.GetAssociatedIcon(Environment.SystemDirectory, false, false))
        directoryImage = icon?.ToBitmap();
    }

    /// <summary>
    /// Both branches only write basePathTextBox.Text; its TextChanged handler then runs
    /// CheckBasePath to decide whether Next is enabled.
    /// </summary>
    private void browseButton_Click(object sender, EventArgs e) {
      if(CommonFileDialog.IsPlatformSupported) {
        var dlg = new CommonOpenFileDialog();
        dlg.EnsureReadOnly = true;
        dlg.IsFolderPicker = true;
        dlg.AllowNonFileSystemItems = false;
        if(dlg.ShowDialog() == CommonFileDialogResult.Ok) {
          basePathTextBox.Text = dlg.FileName;
        }
      } else {
        if(folderBrowserDialog.ShowDialog() == DialogResult.OK) {
          basePathTextBox.Text = folderBrowserDialog.SelectedPath;
        }
      }
    }

    /// <summary>
    /// Next is enabled only for an existing directory that has a parent. A drive root has no parent
    /// and is refused, so FillPathGrid never gets a root path, where Path.GetFileName would give an
    /// empty node label.
    /// </summary>
    private void CheckBasePath() {
      if(string.IsNullOrWhiteSpace(basePathTextBox.Text)) {
        introWizardPage.NextButtonEnabled = eWizardButtonState.False;
        return;
      }
      DirectoryInfo dir = new DirectoryInfo(basePathTextBox.Text);
      // check if the directory exists and has a parent
      introWizardPage.NextButtonEnabled = dir.Exists && dir.Parent != null ? eWizardButtonState.True : eWizardButtonState.False;
    }

    private void basePathTextBox_TextChanged(object sender, EventArgs e) {
      CheckBasePath();
    }

    /// <summary>
    /// Rebuilds the tree from scratch with a single checked root for basePath. Setting Expanded
    /// last lets folderTree_BeforeExpand fill in the first level of subfolders, which then inherit
    /// the root's check mark.
    /// </summary>
    private void FillPathGrid() {
      folderTree.Nodes.Clear();

      Node baseNode = new Node(Path.GetFileName(basePath));
      baseNode.Image = directoryImage;
      baseNode.ExpandVisibility = eNodeExpandVisibility.Visible;
      baseNode.Tag = basePath;
      baseNode.Checked = true;
      baseNode.CheckBoxVisible = true;
      folderTree.Nodes.Add(baseNode);

      baseNode.Expanded = true;
    }

    /// <summary>
    /// Children are loaded only on the first expand; a node that already has children returns
    /// early, so later expands do not add duplicates.
    /// </summary>
    private void folderTree_BeforeExpand(object sender, AdvTreeNodeCancelEventArgs e) {
      Node node = e.Node;
      if(node.Nodes.Count > 0) {
        return;
      }

      string path = (string)e.Node.Tag;
      if(path != null) {
        PopulateDirectoryRows(path, e.Node.Nodes);
        // New children copy the parent's check state, so a checked folder whose subfolders were
        // never loaded still counts them as checked once they appear.
        if(e.Node.Nodes.Count > 0) {
          foreach(Node n in e.Node.Nodes) {
            n.Checked = e.Node.Checked;
          }
        } else {
          // no children, don't allow expanding
          e.Node.ExpandVisibility = eNodeExpandVisibility.Hidden;
        }
      }
    }

    /// <summary>
    /// Hidden and system subfolders are skipped, so they never appear in the tree or in
    /// ImportPaths.
    /// </summary>
    private void PopulateDirectoryRows(string path, NodeCollection nodes) {
      Cursor.Current = Cursors.WaitCursor;
      // On an IOException or UnauthorizedAccessException the message is shown and the empty array
      // leaves the node without children, which hides its expander.
      string[] dirs = new string[0];
      try {
        dirs = Directory.GetDirectories(path);
      } catch(IOException ex) {
        MessageBoxEx.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      } catch(UnauthorizedAccessException ex) {
        MessageBoxEx.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      foreach(string dir in dirs) {
        DirectoryInfo info = new DirectoryInfo(dir);

        bool isHidden = (info.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
        bool isSystemFolder = (info.Attributes & FileAttributes.System) == FileAttributes.System;
        if(!isHidden && !isSystemFolder) {
          Node node = new Node(info.Name);
          node.Image = directoryImage;
          node.ExpandVisibility = eNodeExpandVisibility.Visible;
          node.CheckBoxVisible = true;
          node.Tag = dir;
          nodes.Add(node);
        }
      }
    }

    /// <summary>
    /// Shows the selected folder's files in the grid and expands the folder, which loads its
    /// subfolders if that has not happened yet.
    /// </summary>
    private void folderTree_SelectionChanged(object sender, EventArgs e) {
      if(folderTree.SelectedNode != null) {
        Node node = folderTree.SelectedNode;
        string path = node.Tag.ToString();

        PopulateFileRows(path);

        if(!node.Expanded && node.ExpandVisibility == eNodeExpandVisibility.Visible) {
          node.Expanded = true;
        }
      }
    }

    private void PopulateFileRows(string path) {
      Cursor.Current = Cursors.WaitCursor;
      filesDataGridView.Rows.Clear();

      // Both filters are passed as null rather than the chosen extensions, unlike the summary
      // page, so the grid does not reflect the include/exclude filter.
      string[] files = ImportWorker.GetFilesForPath(path, null, null);
      foreach(string file in files) {
        FileInfo info = new FileInfo(file);
        AddFileRow(info);
      }
      filesDataGridView.ClearSelection();
    }

    /// <summary>
    /// Hidden and system files get no row. Cells are added in column order: icon, name, date, type,
    /// size. The FileInfo goes into row.Tag so the double-click handler can open the file.
    /// </summary>
    private void AddFileRow(FileInfo file) {
      bool isHidden = (file.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden;
      bool isSystemFile = (file.Attributes & FileAttributes.System) == FileAttributes.System;
      if(!isHidden && !isSystemFile) {
        DataGridViewRow row = new DataGridViewRow();
        // add cell for icon
        DataGridViewImageCell iconCell = new DataGridViewImageCell();
        iconCell.ImageLayout = DataGridViewImageCellLayout.Normal; // otherwise image is stretched
        iconCell.Value = IconService.GetFileIcon(file.FullName, false);
        row.Cells.Add(iconCell);

        row.Tag = file;
        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
        // add cell File Name
        cell.Value = Path.GetFileName(file.Name);
        row.Cells.Add(cell);

        // add cell for Date Modified
        cell = new DataGridViewTextBoxCell();
        cell.Value = file.Exists ? string.Format("{0:g}", file.LastWriteTime) : "-";
        row.Cells.Add(cell);

        // add cell for Type corresponds to Explorer's description
        cell = new DataGridViewTextBoxCell();
        cell.Value = ShellServices.GetFileType(file.FullName);
        row.Cells.Add(cell);

        // add cell for Size
        cell = new DataGridViewTextBoxCell();
        cell.Value = file.Exists ? FileInfoHelper.GetFileSizeAsString(file.Length) : "-";
        row.Cells.Add(cell);

        filesDataGridView.Rows.Add(row);
      }
    }

    /// <summary>
    /// Checking a node checks all of its loaded descendants and every ancestor up to the root.
    /// Unchecking clears only the descendants and leaves the ancestors checked. For example,
    /// checking base\A\B also checks A and base. Next therefore depends only on the root's state.
    /// </summary>
    private void folderTree_AfterCheck(object sender, AdvTreeCellEventArgs e) {
      if(e.Action != eTreeAction.Code) { // prevent recursion
        Node node = e.Cell.Parent;
        ToggleCheck(node.Nodes, node.Checked);
        if(node.Checked) {
          // make parents checked as well
          for(Node n = node.Parent; n != null; n = n.Parent) {
            n.Checked = true;
          }
        }

        // check if there is any node checked
        selectFolderWizardPage.NextButtonEnabled = folderTree.Nodes[0].Checked ? eWizardButtonState.True : eWizardButtonState.False;
      }
    }

    /// <summary>
    /// Only affects children that are already loaded; children loaded later pick up their parent's
    /// state in folderTree_BeforeExpand.
    /// </summary>
    private void ToggleCheck(NodeCollection collection, bool value) {
      if(collection == null || collection.Count == 0) {
        return;
      }
      foreach(Node node in collection) {
        node.Checked = value;
        ToggleCheck(node.Nodes, value);
      }
    }

    /// <summary>
    /// Depth-first, parent before children, and an unchecked node cuts off its whole subtree.
    /// Expanding each checked node loads its subfolders so they can be visited. If base and base\A
    /// are checked and base\B is not, the result is base, base\A, then A's subfolders.
    /// </summary>
    private void AppendRowPaths(Node node, List<string> paths) {
      if(node.Checked) {
        string path = node.Tag.ToString();
        paths.Add(path);

        if(node.ExpandVisibility == eNodeExpandVisibility.Visible && !node.Expanded) {
          node.Expanded = true;
        }

        foreach(Node n in node.Nodes) {
          AppendRowPaths(n, paths);
        }
      }

    }

    /// <summary>
    /// Because the simple path checks the root, this walk collects the whole directory tree below
    /// basePath in that case.
    /// </summary>
    private void CollectImportPaths() {
      List<string> paths = new List<string>();
      foreach(Node row in folderTree.Nodes) {
        AppendRowPaths(row, paths);
      }
      importPaths = paths;
    }

    /// <summary>
    /// The dialog starts from the current filters and copies them back only on OK, so Cancel leaves
    /// the filters as they were.
    /// </summary>
    private void editFilterButton_Click(object sender, EventArgs e) {
      SelectFilter dlg = new SelectFilter();
      dlg.Owner = this;
      dlg.ExcludeExtensions = excludeExtensions;
      dlg.IncludeExtensions = includeExtensions;
      if(dlg.ShowDialog() == DialogResult.OK) {
        excludeExtensions = dlg.ExcludeExtensions;
        includeExtensions = dlg.IncludeExtensions;
        UpdateFilterText();
      }
    }

    /// <summary>
    /// Tests include before exclude; the summary page tests them in the opposite order.
    /// </summary>
    private void UpdateFilterText() {
      if(includeExtensions != null) {
        filterLabel.Text = DirectoryImportStrings.FilterInclude;
      } else if(excludeExtensions != null) {
        filterLabel.Text = DirectoryImportStrings.FilterExclude;
      } else {
        filterLabel.Text = DirectoryImportStrings.FilterNone;
      }
    }

    /// <summary>
    /// The content-import options can only be changed in per-folder-and-file mode.
    /// </summary>
    private void perFolderAndFileRadioButton_CheckedChanged(object sender, EventArgs e) {
      perFolderAndFileFlowLayoutPanel.Enabled = perFolderAndFileRadioButton.Checked;
    }

    private void importFileContentCheckBox_CheckedChanged(object sender, EventArgs e) {
      fileTypesFlowLayoutPanel.Enabled = importFileContentCheckBox.Checked;
    }

    /// <summary>
    /// Opens the file behind the single selected row, using the FileInfo stored in row.Tag by
    /// AddFileRow.
    /// </summary>
    private void filesDataGridView_DoubleClick(object sender, EventArgs e) {
      if(filesDataGridView.SelectedRows.Count == 1) {
        DataGridViewRow row = filesDataGridView.SelectedRows[0];
        Lormezo.Utilities.ShellServices.OpenFile(row.Tag.ToString());
      }
    }

    private void pdfCheckBox_CheckedChanged(object sender, EventArgs e) {
      pdfOptionsComboBox.Enabled = pdfCheckBox.Checked;
    }

    /// <summary>
    /// In simple mode the folder and options pages are skipped: all paths are collected, the
    /// confirm page is selected directly, and e.Cancel stops the wizard's own step to the next
    /// page. In advanced mode the default navigation goes to the folder page.
    /// </summary>
    private void introWizardPage_NextButtonClick(object sender, CancelEventArgs e) {
      basePath = basePathTextBox.Text;

      if(!advancedCheckBox.Checked) {
        FillPathGrid();
        CollectImportPaths();
        this.wizard2.SelectedPage = confirmWizardPage;
        e.Cancel = true;
      }
    }

    /// <summary>
    /// The tree is rebuilt every time the page appears, so checks made on an earlier visit are lost
    /// after going back.
    /// </summary>
    private void selectFolderWizardPage_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e) {
      FillPathGrid();
      selectFolderWizardPage.NextButtonEnabled = folderTree.Nodes[0].Checked ? eWizardButtonState.True : eWizardButtonState.False;
      UpdateFilterText();
    }

    /// <summary>
    /// Back always sets the page itself and cancels the default step, returning to the intro page
    /// in simple mode or to the options page in advanced mode.
    /// </summary>
    private void confirmWizardPage_BackButtonClick(object sender, CancelEventArgs e) {
      if(!advancedCheckBox.Checked) {
        this.wizard2.SelectedPage = introWizardPage;
      } else {
        this.wizard2.SelectedPage = optionsWizardPage;
      }
      e.Cancel = true;
    }

    /// <summary>
    /// Paths are collected when leaving the folder page, so the confirm page's summary sees the
    /// current check marks.
    /// </summary>
    private void selectFolderWizardPage_NextButtonClick(object sender, CancelEventArgs e) {
      CollectImportPaths();
    }

    /// <summary>
    /// The summary lists the copy or link choice, the active filter if any, and one line per import
    /// path with its filtered file count. A count of exactly 1 picks the singular File string, and
    /// any other count, including 0, picks Files.
    /// </summary>
    private void confirmWizardPage_BeforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e) {
      StringBuilder sb = new StringBuilder();
      if(copyRadioButton.Checked) {
        sb.Append(DirectoryImportStrings.CopyFiles);
      } else {
        sb.Append(DirectoryImportStrings.LinkFiles);
      }
      sb.Append(Environment.NewLine);
      sb.Append(Environment.NewLine);

      if(excludeExtensions != null) {
        sb.Append(string.Format(DirectoryImportStrings.ExcludeExtensions, excludeExtensions));
        sb.Append(Environment.NewLine);
        sb.Append(Environment.NewLine);
      } else if(includeExtensions != null) {
        sb.Append(string.Format(DirectoryImportStrings.IncludeExtensions, includeExtensions));
        sb.Append(Environment.NewLine);
        sb.Append(Environment.NewLine);
      }

      foreach(string path in this.importPaths) {
        var files = ImportWorker.GetFilesForPath(path, this.includeExtensions, this.excludeExtensions);

        sb.Append(string.Format("{0} ({1} {2})", path, files.Length, files.Length == 1 ? DirectoryImportStrings.File : DirectoryImportStrings.Files));
        sb.Append(Environment.NewLine);
      }

      summaryTextBox.Text = sb.ToString();

      // Clears any selection so the summary text is not shown highlighted.
      summaryTextBox.SelectionStart = 0;
      summaryTextBox.SelectionLength = 0;
      summaryTextBox.DeselectAll();
    }

    /// <summary>
    /// Setting DialogResult to OK before closing tells the caller it may read the wizard's
    /// properties.
    /// </summary>
    private void wizard2_FinishButtonClick(object sender, CancelEventArgs e) {
      DialogResult = DialogResult.OK;
      Close();
    }
  }
}

/*
 * A Windows Forms control for choosing how term lists are joined: each term on its own line, or
 * flowing with a separator picked from a list or typed in. The radio buttons, the combo box and
 * the custom text box all feed one preview. The preview is rebuilt as HTML from two fixed sample
 * lists and loaded into the embedded editor. The SeparatorNewLine and Separator properties read
 * and set the same choice, and setting either one also refreshes the enabled states and the
 * preview.
 */
using System;
using System.Text;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel;
using Lormezo.resources;

namespace Lormezo
{
  public class TermDisplaySettings : UserControl
  {
    /// <summary>
    /// Sample terms shown only in the preview.
    /// </summary>
    static string[] parents = { "Dansk", "English", "Suomi" };
    static string[] children = { "Latina", "Nederlands", "Svenska" };

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel3;
    private Comzept.Genesis.NetRix.HtmlEditor htmlEditor;
    private RadioButton newLineRadioButton;
    private RadioButton flowRadioButton;
    private FlowLayoutPanel flowLayoutPanel1;
    private Label label4;
    private ComboBox separatorComboBox;
    private TextBox ownSeparatorTextBox;
    private Label label1;
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TermDisplaySettings));
      this.tableLayoutPanel3 = new TableLayoutPanel();
      this.htmlEditor = new Comzept.Genesis.NetRix.HtmlEditor();
      this.newLineRadioButton = new RadioButton();
      this.flowRadioButton = new RadioButton();
      this.flowLayoutPanel1 = new FlowLayoutPanel();
      this.label4 = new Label();
      this.separatorComboBox = new ComboBox();
      this.ownSeparatorTextBox = new TextBox();
      this.label1 = new Label();
      this.tableLayoutPanel3.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      //
      // tableLayoutPanel3
      //
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.htmlEditor, 1, 1);
      this.tableLayoutPanel3.Controls.Add(this.newLineRadioButton, 0, 1);
      this.tableLayoutPanel3.Controls.Add(this.flowRadioButton, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel1, 0, 3);
      this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      //
      // htmlEditor
      //
      this.htmlEditor.AllowInPlaceNavigation = false;
      this.htmlEditor.BackColor = System.Drawing.Color.White;
      this.htmlEditor.BorderStyle = BorderStyle.Fixed3D;
      this.htmlEditor.ChangeManager = null;
      this.htmlEditor.DesignModeEnabled = false;
      this.htmlEditor.FlatScrollBars = true;
      this.htmlEditor.HtmlSite = null;
      this.htmlEditor.InternalShortcutKeys = false;
      this.htmlEditor.IsFileBasedDocument = true;
      resources.ApplyResources(this.htmlEditor, "htmlEditor");
      this.htmlEditor.Name = "htmlEditor";
      this.htmlEditor.Proxy = null;
      this.tableLayoutPanel3.SetRowSpan(this.htmlEditor, 3);
      this.htmlEditor.StopFocusOnLoad = true;
      //
      // newLineRadioButton
      //
      resources.ApplyResources(this.newLineRadioButton, "newLineRadioButton");
      this.newLineRadioButton.Name = "newLineRadioButton";
      this.newLineRadioButton.TabStop = true;
      this.newLineRadioButton.UseVisualStyleBackColor = true;
      this.newLineRadioButton.CheckedChanged += new EventHandler(this.newLineRadioButton_CheckedChanged);
      //
      // flowRadioButton
      //
      resources.ApplyResources(this.flowRadioButton, "flowRadioButton");
      this.flowRadioButton.Name = "flowRadioButton";
      this.flowRadioButton.TabStop = true;
      this.flowRadioButton.UseVisualStyleBackColor = true;
      this.flowRadioButton.CheckedChanged += new EventHandler(this.flowRadioButton_CheckedChanged);
      //
      // flowLayoutPanel1
      //
      this.flowLayoutPanel1.Controls.Add(this.label4);
      this.flowLayoutPanel1.Controls.Add(this.separatorComboBox);
      this.flowLayoutPanel1.Controls.Add(this.ownSeparatorTextBox);
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      //
      // label4
      //
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      //
      // separatorComboBox
      //
      this.separatorComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.separatorComboBox, "separatorComboBox");
      this.separatorComboBox.Items.AddRange(new object[] {
            resources.GetString("separatorComboBox.Items"),
            resources.GetString("separatorComboBox.Items1"),
            resources.GetString("separatorComboBox.Items2"),
            resources.GetString("separatorComboBox.Items3"),
            resources.GetString("separatorComboBox.Items4")});
      this.separatorComboBox.Name = "separatorComboBox";
      this.separatorComboBox.SelectedIndexChanged += new EventHandler(this.separatorComboBox_SelectedIndexChanged);
      //
      // ownSeparatorTextBox
      //
      resources.ApplyResources(this.ownSeparatorTextBox, "ownSeparatorTextBox");
      this.ownSeparatorTextBox.Name = "ownSeparatorTextBox";
      this.ownSeparatorTextBox.Leave += new EventHandler(this.ownSeparatorTextBox_Leave);
      //
      // label1
      //
      this.tableLayoutPanel3.SetColumnSpan(this.label1, 2);
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      //
      // TermDisplaySettings
      //
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel3);
      this.Name = "TermDisplaySettings";
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    public TermDisplaySettings()
    {
      InitializeComponent();
      // The handlers are already wired at this point, so setting Checked and SelectedIndex can run
      // UpdateTermListSeparator and RefreshSeparatorPreview before the explicit refresh below.
      ownSeparatorTextBox.Visible = false;
      flowRadioButton.Checked = false;
      newLineRadioButton.Checked = true;
      this.separatorComboBox.SelectedIndex = 0;
      this.RefreshSeparatorPreview();
    }

    private void RefreshSeparatorPreview()
    {
      // Build separator preview
      string str = @"<html><body style=""font-size:8px; font-family:Arial;""><b>" + CommonStrings.ParenTterms + "</b><br />";
      str += BuildSeparatorLine(parents);
      str += String.Format(@"<br/><br/><b>{0}</b><br/>", CommonStrings.ChildTerms);
      str += BuildSeparatorLine(children);
      str += "</body></html>";

      htmlEditor.LoadHtml(str);
    }

    /// <summary>
    /// A separator goes only between items, so three items get two. For example, in flow mode with
    /// index 1 the children list becomes "Latina,&amp;nbsp;Nederlands,&amp;nbsp;Svenska".
    /// </summary>
    private string BuildSeparatorLine(string[] list)
    {
      bool first = true;
      StringBuilder r = new StringBuilder();
      foreach (string item in list)
      {
        if (!first)
        {
          if (newLineRadioButton.Checked)
          {
            r.Append(@"<br/>");
          }
          else
          {
            r.Append(this.GetSeparatorValues());
          }
        }
        else
        {
          first = false;
        }
        r.Append(item);
      }
      return r.ToString();
    }
    /// <summary>
    /// Returns an HTML fragment. If no item is selected (index -1), the result is an empty string.
    /// </summary>
    private string GetSeparatorValues()
    {
      string retval = string.Empty;
      switch (separatorComboBox.SelectedIndex)
      {
        case 0:
          retval = @"&nbsp;|&nbsp;";
          break;
        case 1:
          retval = @",&nbsp;";
          break;
        case 2:
          retval = @";&nbsp;";
          break;
        case 3:
          retval = @"&nbsp;";
          break;
        case 4:
          // The custom text is passed through as typed.
          retval = ownSeparatorTextBox.Text;
          break;
      }
      return retval;
    }

    public bool SeparatorNewLine
    {
      get
      {
        return newLineRadioButton.Checked;
      }
      set
      {
        flowRadioButton.Checked = !value;
        newLineRadioButton.Checked = value;
        UpdateTermListSeparator();
      }
    }
    public string Separator
    {
      get
      {
        return GetSeparatorValues();
      }
      set
      {
        // Any string other than the four presets counts as custom: it selects index 4 and fills
        // the text box, so the getter returns the same string. An empty string is also treated as
        // custom.
        switch (value)
        {
          case @"&nbsp;|&nbsp;":
            separatorComboBox.SelectedIndex = 0;
            break;
          case @",&nbsp;":
            separatorComboBox.SelectedIndex = 1;
            break;
          case @";&nbsp;":
            separatorComboBox.SelectedIndex = 2;
            break;
          case @"&nbsp;":
            separatorComboBox.SelectedIndex = 3;
            break;
          default:
            separatorComboBox.SelectedIndex = 4;
            ownSeparatorTextBox.Text = value;
            break;
        }
        ownSeparatorTextBox.Visible = separatorComboBox.SelectedIndex == 4;
        UpdateTermListSeparator();
      }
    }

    private void separatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      ownSeparatorTextBox.Visible = separatorComboBox.SelectedIndex == 4;
      RefreshSeparatorPreview();
    }

    private void flowRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      UpdateTermListSeparator();
    }

    private void newLineRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      UpdateTermListSeparator();
    }
    private void UpdateTermListSeparator()
    {
      // A separator only matters in flow mode, so both separator inputs are disabled while
      // new-line mode is checked.
      this.separatorComboBox.Enabled = this.ownSeparatorTextBox.Enabled = this.flowRadioButton.Checked;
      RefreshSeparatorPreview();
    }

    /// <summary>
    /// Custom separator edits reach the preview only when focus leaves the box, not on each
    /// keystroke.
    /// </summary>
    private void ownSeparatorTextBox_Leave(object sender, EventArgs e)
    {
      this.RefreshSeparatorPreview();
    }
  }
}

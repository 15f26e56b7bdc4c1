/*
 * A filter dialog for a directory import, made of three radio rows: all files, include list and
 * exclude list. AddRow puts each radio button into a table row, and where there is one, a text box
 * for an extension list. Typing into a list selects its row. The two properties return a trimmed
 * list only when its row is chosen and the list is not blank, and null otherwise.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormezo.Plugins.DirectoryImport.Resources;

namespace Lormezo.Plugins.DirectoryImport
{
    /// <summary>
    /// Lets the user import all files, only files with the listed extensions, or all files but
    /// those. The list not chosen, or an empty one, is returned as null.
    /// </summary>
    public class SelectFilter : Office2007Form
    {
        private RadioButton noneRadioButton;
        private RadioButton includeRadioButton;
        private RadioButton excludeRadioButton;
        private TextBox includeTextBox;
        private TextBox excludeTextBox;

        public SelectFilter()
        {
            Text = DirectoryImportStrings.FilterTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            // The form grows and shrinks to fit the table, so the layout has no fixed pixel sizes.
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            noneRadioButton = AddRow(table, DirectoryImportStrings.FilterNone, null);
            includeRadioButton = AddRow(table, DirectoryImportStrings.FilterInclude, includeTextBox = new TextBox { Width = 200 });
            excludeRadioButton = AddRow(table, DirectoryImportStrings.FilterExclude, excludeTextBox = new TextBox { Width = 200 });
            // AddRow filled rows 0 to 2, so the hint goes under the text boxes in row 3 and the
            // buttons in row 4.
            table.Controls.Add(new Label { Text = DirectoryImportStrings.FilterHint, AutoSize = true }, 1, 3);

            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            Button okButton = new Button { Text = DirectoryImportStrings.OK, DialogResult = DialogResult.OK };
            Button cancelButton = new Button { Text = DirectoryImportStrings.Cancel, DialogResult = DialogResult.Cancel };
            buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
            table.Controls.Add(buttons, 1, 4);
            Controls.Add(table);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Set last, after both text boxes exist. None is the starting choice until a list is
            // typed or assigned.
            noneRadioButton.Checked = true;
        }

        private RadioButton AddRow(TableLayoutPanel table, string text, TextBox textBox)
        {
            RadioButton radioButton = new RadioButton { Text = text, AutoSize = true };
            // Each row goes at the current RowCount, then RowCount is raised by one. The three
            // calls therefore fill rows 0, 1 and 2. All radio buttons share the table as their
            // parent, so only one can be checked.
            table.Controls.Add(radioButton, 0, table.RowCount);
            if (textBox != null)
            {
                table.Controls.Add(textBox, 1, table.RowCount);
                // typing a list chooses it
                textBox.TextChanged += (s, e) => radioButton.Checked |= textBox.Text.Length > 0;
            }
            // Raising the count moves the next row down.
            table.RowCount++;
            return radioButton;
        }

        public string IncludeExtensions
        {
            // Null unless Include is chosen and the trimmed text is not empty. For example, " doc;
            // pdf " returns "doc; pdf", and "   " returns null.
            get { return includeRadioButton.Checked && includeTextBox.Text.Trim().Length > 0 ? includeTextBox.Text.Trim() : null; }
            // A non-empty value fires TextChanged, which checks Include. If ExcludeExtensions is
            // then also set to a non-empty list, Exclude is checked instead and this property
            // reads null.
            set { includeTextBox.Text = value; }
        }

        public string ExcludeExtensions
        {
            // Same rule as IncludeExtensions, applied to the exclude row.
            get { return excludeRadioButton.Checked && excludeTextBox.Text.Trim().Length > 0 ? excludeTextBox.Text.Trim() : null; }
            set { excludeTextBox.Text = value; }
        }
    }
}

/*
 * A fixed dialog that asks for a target name. The caller reads TargetName after OK. The OK button
 * starts disabled and is re-enabled on each text change only when the trimmed name is not empty.
 * The TextControl passed in is only stored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.ContentControl.resources;
using TXTextControl;

namespace Lormezo.ContentControl
{
    /// <summary>
    /// Asks for the name of a new target at the caret. OK stays off while the name is empty.
    /// </summary>
    public class InsertTarget : Office2007Form
    {
        private readonly TextControl textControl;
        private readonly TextBoxX nameTextBox = new TextBoxX();
        private readonly ButtonX okButton = new ButtonX();

        public InsertTarget(TextControl textControl)
        {
            this.textControl = textControl;
            Text = DocumentEditorStrings.Target;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 90);
            var label = new LabelX { Text = DocumentEditorStrings.TargetName, Location = new Point(10, 12), AutoSize = true };
            nameTextBox.SetBounds(10, 32, 300, 20);
            var cancelButton = new ButtonX { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(235, 60, 75, 23);
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            // The box starts empty, so OK starts disabled. The TextChanged handler is the only
            // place that turns it on.
            okButton.Enabled = false;
            okButton.SetBounds(155, 60, 75, 23);
            Controls.AddRange(new Control[] { label, nameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            nameTextBox.TextChanged += nameTextBox_TextChanged;
        }

        public string TargetName
        {
            // Leading and trailing white space is removed, so "  intro " gives "intro".
            get { return nameTextBox.Text.Trim(); }
        }

        private void nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // The trimmed length is used, so a name made only of spaces keeps OK disabled.
            okButton.Enabled = TargetName.Length > 0;
        }
    }
}

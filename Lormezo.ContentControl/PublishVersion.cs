/*
 * A fixed dialog with one multiline box for the comments that go with a published version. OK and
 * Cancel set the dialog result. The caller reads Comments once the dialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.ContentControl.resources;

namespace Lormezo.ContentControl
{
    /// <summary>
    /// Asks for the comments that go with a draft published as a new major version.
    /// </summary>
    public class PublishVersion : Office2007Form
    {
        /// <summary>
        /// Multiline with a vertical scroll bar, so long comments stay inside the fixed 340 by 110
        /// area.
        /// </summary>
        private readonly TextBoxX commentsTextBox = new TextBoxX { Multiline = true, ScrollBars = ScrollBars.Vertical };

        public PublishVersion()
        {
            Text = DocumentEditorStrings.PublishVersion;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 180);
            var label = new LabelX { Text = DocumentEditorStrings.PublishComments, Location = new Point(10, 10), AutoSize = true };
            commentsTextBox.SetBounds(10, 30, 340, 110);
            var okButton = new ButtonX { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(195, 150, 75, 23);
            var cancelButton = new ButtonX { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancelButton.SetBounds(275, 150, 75, 23);
            Controls.AddRange(new Control[] { label, commentsTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Comments
        {
            // Returned exactly as typed, without trimming. It can be an empty string when nothing
            // was entered.
            get { return commentsTextBox.Text; }
        }
    }
}

/*
 * A small fixed dialog that reports an HTML article did not load completely. It offers a check box
 * that stops the message from being shown again. Whatever way the form closes, the check box state
 * is written to Settings.Default.HideHtmlLoadErrorMessage.
 */
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Lormezo.ContentControl.resources;
using Lormezo.Core;

namespace Lormezo.ContentControl
{
    /// <summary>
    /// Tells that an HTML article did not load completely. The check box turns the message off
    /// for good through Settings.HideHtmlLoadErrorMessage.
    /// </summary>
    public class HtmlLoadErrorMessage : Office2007Form
    {
        private readonly CheckBoxX hideCheckBox = new CheckBoxX();

        public HtmlLoadErrorMessage()
        {
            Text = TermBrowserStrings.LoadContentErrorTitle;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(360, 110);
            var label = new LabelX { Text = DocumentEditorStrings.HtmlLoadError, WordWrap = true };
            label.SetBounds(10, 10, 340, 40);
            hideCheckBox.Text = DocumentEditorStrings.DoNotShowAgain;
            hideCheckBox.SetBounds(10, 52, 340, 20);
            var okButton = new ButtonX { Text = "OK", DialogResult = DialogResult.OK };
            okButton.SetBounds(275, 80, 75, 23);
            Controls.AddRange(new Control[] { label, hideCheckBox, okButton });
            // OK is both the accept and cancel button, so Enter and Esc each close the form with
            // OK.
            AcceptButton = CancelButton = okButton;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The setting is written on every close, including the close box. Leaving the box
            // unchecked writes false.
            Settings.Default.HideHtmlLoadErrorMessage = hideCheckBox.Checked;
            base.OnFormClosed(e);
        }
    }
}

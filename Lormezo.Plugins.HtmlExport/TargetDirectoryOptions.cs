/*
 * A fixed dialog shown when an export target folder already exists. It returns Yes, No or Cancel,
 * as set on its three buttons, and displays the path inside the message. AddButton places each
 * button in the same row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lormezo.Plugins.HtmlExport.resources;

namespace Lormezo.Plugins.HtmlExport
{
    /// <summary>
    /// Asks what to do with a target folder that exists: Yes deletes it first, No writes into it,
    /// Cancel stops the export.
    /// </summary>
    public class TargetDirectoryOptions : Form
    {
        public TargetDirectoryOptions(string path)
        {
            this.Text = HtmlExportStrings.PluginName;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;
            this.ClientSize = new Size(420, 110);

            Label label = new Label();
            label.Text = string.Format(HtmlExportStrings.TargetDirectoryExists, path);
            label.SetBounds(12, 12, 396, 50);
            this.Controls.Add(label);

            // The buttons start 140 pixels apart and are 116 wide. The last one, at 292, ends at
            // 408, which leaves 12 pixels to the 420-pixel edge.
            AddButton(HtmlExportStrings.DeleteTargetDirectory, DialogResult.Yes, 12);
            AddButton(HtmlExportStrings.KeepTargetDirectory, DialogResult.No, 152);
            // Only Cancel is registered, so Esc gives Cancel. With no accept button, Enter presses
            // whichever button has focus.
            this.CancelButton = AddButton(HtmlExportStrings.Cancel, DialogResult.Cancel, 292);
        }

        private Button AddButton(string text, DialogResult result, int left)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.SetBounds(left, 72, 116, 26);
            this.Controls.Add(button);
            return button;
        }
    }
}

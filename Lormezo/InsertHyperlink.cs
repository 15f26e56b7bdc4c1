/*
 * A fixed-size modal dialog that shows a link's text and address in two editable boxes and reports
 * the user's choice through DialogResult: Yes from OK, Abort from Remove link, Cancel from Cancel.
 * The caller reads HrefText and HrefLink after it closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Edits text and address of a link: Yes applies them, Abort removes the link.
	/// </summary>
	public class InsertHyperlink : Form
	{
		private TextBox textTextBox = new TextBox();
		private TextBox linkTextBox = new TextBox();

		public InsertHyperlink(string hrefText, string hrefLink)
		{
			Text = "Hyperlink";
			ClientSize = new Size(400, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Label textLabel = new Label();
			Label linkLabel = new Label();
			textLabel.SetBounds(8, 10, 60, 20);
			linkLabel.SetBounds(8, 36, 60, 20);
			textTextBox.SetBounds(70, 8, 322, 20);
			linkTextBox.SetBounds(70, 34, 322, 20);
			textLabel.Text = "Text:";
			linkLabel.Text = "Address:";
			textTextBox.Text = hrefText;
			linkTextBox.Text = hrefLink;
			Button okButton = new Button();
			Button removeButton = new Button();
			Button cancelButton = new Button();
			// The three 78-pixel buttons with 6-pixel gaps end at 392 (314 + 78), the same right
			// edge as the text boxes (70 + 322).
			okButton.SetBounds(146, 60, 78, 24);
			removeButton.SetBounds(230, 60, 78, 24);
			cancelButton.SetBounds(314, 60, 78, 24);
			okButton.Text = "OK";
			removeButton.Text = "Remove link";
			cancelButton.Text = "Cancel";
			okButton.DialogResult = DialogResult.Yes;
			removeButton.DialogResult = DialogResult.Abort;
			cancelButton.DialogResult = DialogResult.Cancel;
			// Enter presses OK and gives Yes, and Escape presses Cancel.
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { textLabel, linkLabel, textTextBox, linkTextBox, okButton, removeButton, cancelButton });
		}

		public string HrefText
		{
			// This reads the box directly, so it holds the edited text even after Cancel, and the
			// caller has to check DialogResult first.
			get { return textTextBox.Text; }
		}

		public string HrefLink
		{
			get { return linkTextBox.Text; }
		}
	}
}

/*
 * A fixed dialog asking whether to copy or link a file. The caller sets Filename to fill in the
 * question, shows the form, and reads Yes for copy, No for link and Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Asks whether a file is copied into the collection (Yes) or linked where it is (No).
	/// </summary>
	public class AddAttachmentDialog : Form
	{
		private Label label = new Label();

		public AddAttachmentDialog()
		{
			Text = "Add attachment";
			ClientSize = new Size(360, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			label.SetBounds(8, 8, 344, 40);
			Button copyButton = new Button();
			Button linkButton = new Button();
			Button cancelButton = new Button();
			copyButton.SetBounds(104, 58, 78, 24);
			linkButton.SetBounds(189, 58, 78, 24);
			// The three 78-pixel buttons are 85 pixels apart. The last ends at 352, leaving 8
			// pixels to the 360-pixel edge.
			cancelButton.SetBounds(274, 58, 78, 24);
			copyButton.Text = "Copy";
			linkButton.Text = "Link";
			cancelButton.Text = "Cancel";
			copyButton.DialogResult = DialogResult.Yes;
			linkButton.DialogResult = DialogResult.No;
			cancelButton.DialogResult = DialogResult.Cancel;
			// Enter chooses copy.
			AcceptButton = copyButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, copyButton, linkButton, cancelButton });
		}

		public string Filename
		{
			// Write-only. Until it is set, the label stays empty.
			set { label.Text = string.Format("Copy \"{0}\" into the collection, or link to the file where it is?", value); }
		}
	}
}

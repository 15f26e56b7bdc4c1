/*
 * Fixed-size confirmation dialog that names the folder of a collection in the older file format
 * and says a conversion log is written there. It only reports the choice: Convert returns
 * DialogResult.OK, and Cancel or Escape returns Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Asks before a collection of the old file format in the given folder is converted; OK
	/// converts it.
	/// </summary>
	public class ConvertWizard : Form
	{
		public ConvertWizard(string baseDirectory)
		{
			Text = "Convert collection";
			ClientSize = new Size(400, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.SetBounds(8, 8, 384, 70);
			label.Text = string.Format("The collection in\n{0}\nhas an older file format. It is converted to the current format before it opens; a log is written to conversion.log in this folder.", baseDirectory);
			Button okButton = new Button();
			Button cancelButton = new Button();
			okButton.SetBounds(230, 88, 78, 24);
			cancelButton.SetBounds(314, 88, 78, 24);
			okButton.Text = "Convert";
			cancelButton.Text = "Cancel";
			// Each button carries its own DialogResult, so either one closes the dialog without a
			// click handler.
			okButton.DialogResult = DialogResult.OK;
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, okButton, cancelButton });
		}
	}
}

/*
 * A fixed About box that shows the product name and version from the Application class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class About : Form
	{
		public About()
		{
			Text = "About " + Application.ProductName;
			ClientSize = new Size(300, 90);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.SetBounds(8, 8, 284, 40);
			// The \n puts the version on a second line of the 40-pixel-high label.
			label.Text = string.Format("{0}\nVersion {1}", Application.ProductName, Application.ProductVersion);
			Button okButton = new Button();
			okButton.SetBounds(214, 58, 78, 24);
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			// OK serves as both accept and cancel button, so Enter and Esc each close the box.
			AcceptButton = CancelButton = okButton;
			Controls.AddRange(new Control[] { label, okButton });
		}
	}
}

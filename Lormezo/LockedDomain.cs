/*
 * Modal dialog that reports the file, user, host and process holding a collection's lock. Both
 * open buttons return DialogResult.OK, so the caller tells them apart through Unlock, which only
 * Remove lock sets. Cancel returns DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Tells who holds the lock of a collection. The collection is opened read-only or with the
	/// lock removed (Unlock), or not at all (Cancel).
	/// </summary>
	public class LockedDomain : Form
	{
		private bool unlock;

		public LockedDomain(string filename, string user, string host, string pid)
		{
			Text = "Collection in use";
			ClientSize = new Size(400, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Label label = new Label();
			label.SetBounds(8, 8, 384, 70);
			label.Text = string.Format("{0}\n\nis opened by {1} on {2} (process {3}).", filename, user, host, pid);
			Button readOnlyButton = new Button();
			Button unlockButton = new Button();
			Button cancelButton = new Button();
			readOnlyButton.SetBounds(68, 88, 104, 24);
			unlockButton.SetBounds(178, 88, 104, 24);
			cancelButton.SetBounds(288, 88, 104, 24);
			readOnlyButton.Text = "Open read-only";
			unlockButton.Text = "Remove lock";
			cancelButton.Text = "Cancel";
			readOnlyButton.DialogResult = unlockButton.DialogResult = DialogResult.OK;
			cancelButton.DialogResult = DialogResult.Cancel;
			// This handler and the button's DialogResult both take effect before ShowDialog
			// returns, so Unlock is already set when the caller reads it.
			unlockButton.Click += delegate { unlock = true; };
			// Enter picks the read-only choice, which leaves Unlock false.
			AcceptButton = readOnlyButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { label, readOnlyButton, unlockButton, cancelButton });
		}

		public bool Unlock
		{
			get { return unlock; }
		}
	}
}

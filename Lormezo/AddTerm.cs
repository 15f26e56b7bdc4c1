/*
 * Modal dialog that collects a trimmed title, whether the new term goes below the given parent,
 * and whether it opens in edit mode. The OK handler first asks the controller whether the title is
 * legal, then checks a term-count cap that applies without a valid licence. Only when both checks
 * pass does it set DialogResult.OK and call AddEmptyTerm. Cancel closes through the Cancel
 * button's DialogResult and leaves the collection untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lormezo.Core;

namespace Lormezo
{
	/// <summary>
	/// Asks for the title of a new term, optionally below a parent term, and adds it to the
	/// collection; the controller's TermAdded event opens it.
	/// </summary>
	public class AddTerm : Form
	{
		private DomainController domainController;
		private string parentId;
		private bool validLicense;
		private TextBox titleTextBox = new TextBox();
		private CheckBox childCheckBox = new CheckBox();
		private CheckBox editCheckBox = new CheckBox();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		/// <summary>
		/// Top-level variant: passing null as the parent keeps the sub-term checkbox hidden and
		/// unchecked.
		/// </summary>
		public AddTerm(DomainController domainController, bool validLicense)
			: this(domainController, null, null, validLicense)
		{
		}

		public AddTerm(DomainController domainController, string parentId, string parentTitle, bool validLicense)
		{
			this.domainController = domainController;
			this.parentId = parentId;
			this.validLicense = validLicense;

			Text = "Add new term";
			ClientSize = new Size(340, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			titleTextBox.SetBounds(8, 8, 324, 20);
			childCheckBox.SetBounds(8, 34, 324, 20);
			editCheckBox.SetBounds(8, 56, 324, 20);
			okButton.SetBounds(170, 88, 78, 24);
			cancelButton.SetBounds(254, 88, 78, 24);
			childCheckBox.Text = string.Format("Sub-term of \"{0}\"", parentTitle);
			// The checkbox is shown and pre-checked only when a parent id exists; unchecking it
			// makes the term top-level, because OK then passes null as the parent.
			childCheckBox.Visible = childCheckBox.Checked = (parentId != null);
			editCheckBox.Text = "Open in edit mode";
			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			// okButton has no DialogResult of its own, so Enter or a click runs okButton_Click,
			// and the dialog closes only when that handler sets DialogResult.
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { titleTextBox, childCheckBox, editCheckBox, okButton, cancelButton });
			okButton.Click += new EventHandler(okButton_Click);
		}

		public bool AutoEditMode
		{
			get { return editCheckBox.Checked; }
			set { editCheckBox.Checked = value; }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			string title = titleTextBox.Text.Trim();
			// An empty title or one already in use keeps the dialog open.
			if (!domainController.IsLegalTermTitle(title))
			{
				MessageBox.Show(this, resources.MainFormStrings.existingTerm, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				titleTextBox.Focus();
				return;
			}
			// Without a valid licence a collection holds at most MainForm.LIGHTVERSION_MAXTERMS terms.
			if (!validLicense && domainController.Domain.Terms.Count >= MainForm.LIGHTVERSION_MAXTERMS)
			{
				MessageBox.Show(this, string.Format("This version holds at most {0} terms.", MainForm.LIGHTVERSION_MAXTERMS), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// Setting DialogResult only marks the form to close once this handler returns, so
			// AddEmptyTerm still runs while the dialog is open.
			DialogResult = DialogResult.OK;
			domainController.AddEmptyTerm(title, childCheckBox.Checked ? parentId : null, AutoEditMode);
		}
	}
}

/*
 * Modal dialog asked before a term is deleted: the user either re-attaches its child terms to one
 * destination or deletes them too. The constructor reads the term's parent ids and lists each one
 * whose name resolves. After OK, the caller reads SelectedOption and SelectedParentId.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lormezo.Core;

namespace Lormezo
{
	/// <summary>
	/// Asks what becomes of a deleted term's child terms: they move to one of the term's parents
	/// (or to the top level), or they are deleted with it.
	/// </summary>
	public class DeleteTermOptions : Form
	{
		public enum Options
		{
			AttachToParent,
			CascadeDelete
		}

		/// <summary>
		/// Combo box entry whose Title is displayed through ToString; a null Id stands for the top
		/// level.
		/// </summary>
		private class ParentItem
		{
			public string Id;
			public string Title;
			public override string ToString() { return Title; }
		}

		private RadioButton attachRadioButton = new RadioButton();
		private ComboBox parentComboBox = new ComboBox();
		private RadioButton cascadeRadioButton = new RadioButton();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		public DeleteTermOptions(DomainController domainController, string termId)
		{
			TermArticle term = domainController.GetTermArticleById(termId);
			Text = resources.MainFormStrings.deleteTermTitle;
			ClientSize = new Size(340, 130);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			attachRadioButton.SetBounds(8, 8, 324, 20);
			parentComboBox.SetBounds(26, 32, 306, 20);
			cascadeRadioButton.SetBounds(8, 62, 324, 20);
			okButton.SetBounds(170, 98, 78, 24);
			cancelButton.SetBounds(254, 98, 78, 24);
			attachRadioButton.Text = "Move the child terms to:";
			cascadeRadioButton.Text = "Delete the child terms as well";
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.AddRange(new Control[] { attachRadioButton, parentComboBox, cascadeRadioButton, okButton, cancelButton });

			parentComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// The top-level entry is always added first, so the list is never empty and the cast
			// in SelectedParentId always has an item.
			parentComboBox.Items.Add(new ParentItem { Id = null, Title = "(top level)" });
			if (term != null && term.Parents != null)
			{
				foreach (string parentId in term.Parents)
				{
					string title = domainController.GetTermNameById(parentId);
					// Parents whose name lookup returns null are left out of the list.
					if (title != null)
						parentComboBox.Items.Add(new ParentItem { Id = parentId, Title = title });
				}
			}
			// Preselects the last entry: the last resolvable parent, or the top level when the
			// term has no parents or is not found.
			parentComboBox.SelectedIndex = parentComboBox.Items.Count - 1;
			attachRadioButton.Checked = true;
			// Only attachRadioButton is watched: the two radio buttons share a container, so
			// checking cascade unchecks attach and disables the parent list.
			attachRadioButton.CheckedChanged += delegate { parentComboBox.Enabled = attachRadioButton.Checked; };
		}

		public Options SelectedOption
		{
			get { return attachRadioButton.Checked ? Options.AttachToParent : Options.CascadeDelete; }
		}

		public string SelectedParentId
		{
			get { return ((ParentItem)parentComboBox.SelectedItem).Id; }
		}
	}
}

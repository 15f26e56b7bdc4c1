/*
 * Modal dialog that writes width, align and valign onto the table cell that the TableFormatter
 * reports as current. The whole layout is built in the constructor. OK applies the three values
 * and closes the dialog, while Cancel changes nothing. The fields start blank and are not read
 * from the cell, so confirming unchanged fields passes null for all three attributes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;

namespace Lormezo
{
	/// <summary>
	/// Sets width and alignment of the table cell at the caret; an empty field removes the
	/// attribute.
	/// </summary>
	public class TableCellProperties : Form
	{
		private TableFormatter tableFormatter;
		private TextBox widthTextBox = new TextBox();
		private ComboBox alignComboBox = new ComboBox();
		private ComboBox valignComboBox = new ComboBox();

		public TableCellProperties(TableFormatter tableFormatter)
		{
			this.tableFormatter = tableFormatter;
			Text = "Cell properties";
			ClientSize = new Size(260, 120);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			string[] labels = { "Width:", "Alignment:", "Vertical alignment:" };
			Control[] fields = { widthTextBox, alignComboBox, valignComboBox };
			// Each row sits 26 pixels below the one before, and labels sit 2 pixels lower than
			// their fields. For example, row 1 puts its label at y 36 and its field at y 34.
			for (int i = 0; i < fields.Length; i++)
			{
				Label label = new Label();
				label.SetBounds(8, 10 + i * 26, 110, 20);
				label.Text = labels[i];
				fields[i].SetBounds(120, 8 + i * 26, 132, 20);
				Controls.Add(label);
				Controls.Add(fields[i]);
			}
			alignComboBox.Items.AddRange(new object[] { "", "left", "center", "right", "justify" });
			valignComboBox.Items.AddRange(new object[] { "", "top", "middle", "bottom" });
			alignComboBox.DropDownStyle = valignComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// Index 0 is the blank entry, which stands for no attribute.
			alignComboBox.SelectedIndex = valignComboBox.SelectedIndex = 0;

			Button okButton = new Button();
			Button cancelButton = new Button();
			okButton.SetBounds(90, 88, 78, 24);
			cancelButton.SetBounds(174, 88, 78, 24);
			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			okButton.DialogResult = DialogResult.OK;
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			// The Click handler still runs on OK even though the button's DialogResult closes the
			// dialog. When no cell is current the handler returns, but the caller still sees OK.
			okButton.Click += new EventHandler(okButton_Click);
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			IElement cell = tableFormatter.CurrentCell;
			if (cell == null) return;
			// Width is trimmed, so a value of only spaces counts as blank; blank values are passed
			// as null.
			cell.SetAttribute("width", widthTextBox.Text.Trim() == "" ? null : widthTextBox.Text.Trim());
			cell.SetAttribute("align", alignComboBox.Text == "" ? null : alignComboBox.Text);
			cell.SetAttribute("valign", valignComboBox.Text == "" ? null : valignComboBox.Text);
		}
	}
}

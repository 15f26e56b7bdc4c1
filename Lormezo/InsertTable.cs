/*
 * Modal dialog for table settings with two modes. For a new table, the parameterless constructor
 * sets defaults (2 by 2, border 1, width 100%, alignment NotSet), and the caller reads the public
 * properties after OK. Given a TableElement, the dialog disables rows and columns, loads the
 * remaining settings from that table, and writes them straight back on OK. The aliases select the
 * Windows Forms Button, Label and TextBox, because System.Web.UI.WebControls is imported for
 * HorizontalAlign and Unit.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;

namespace Lormezo
{
	/// <summary>
	/// Asks for the layout of a new table, or, given a table, shows its layout and applies the
	/// changes to it on OK.
	/// </summary>
	public class InsertTable : Form
	{
		private TableElement table;
		private NumericUpDown rowsUpDown = new NumericUpDown();
		private NumericUpDown columnsUpDown = new NumericUpDown();
		private NumericUpDown borderUpDown = new NumericUpDown();
		private NumericUpDown paddingUpDown = new NumericUpDown();
		private NumericUpDown spacingUpDown = new NumericUpDown();
		private TextBox widthTextBox = new TextBox();
		private ComboBox alignComboBox = new ComboBox();

		public InsertTable()
		{
			Text = "Insert table";
			ClientSize = new Size(260, 230);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			// labels and fields are parallel arrays; pair i goes on a row 26 pixels lower, so
			// field i sits at y = 8 + 26 i (alignment, i = 6, at 164).
			string[] labels = { "Rows:", "Columns:", "Border:", "Cell padding:", "Cell spacing:", "Width:", "Alignment:" };
			Control[] fields = { rowsUpDown, columnsUpDown, borderUpDown, paddingUpDown, spacingUpDown, widthTextBox, alignComboBox };
			for (int i = 0; i < fields.Length; i++)
			{
				Label label = new Label();
				label.SetBounds(8, 10 + i * 26, 100, 20);
				label.Text = labels[i];
				fields[i].SetBounds(110, 8 + i * 26, 142, 20);
				Controls.Add(label);
				Controls.Add(fields[i]);
			}
			// At least one row and one column; the other spinners keep the NumericUpDown default
			// range of 0 to 100.
			rowsUpDown.Minimum = columnsUpDown.Minimum = 1;
			rowsUpDown.Value = columnsUpDown.Value = 2;
			borderUpDown.Value = 1;
			widthTextBox.Text = "100%";
			alignComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// Every HorizontalAlign value is listed as the enum itself, so Align can cast
			// SelectedItem back directly.
			foreach (HorizontalAlign align in Enum.GetValues(typeof(HorizontalAlign)))
				alignComboBox.Items.Add(align);
			alignComboBox.SelectedItem = HorizontalAlign.NotSet;

			Button okButton = new Button();
			Button cancelButton = new Button();
			okButton.SetBounds(90, 198, 78, 24);
			cancelButton.SetBounds(174, 198, 78, 24);
			okButton.Text = "OK";
			cancelButton.Text = "Cancel";
			okButton.DialogResult = DialogResult.OK;
			cancelButton.DialogResult = DialogResult.Cancel;
			AcceptButton = okButton;
			CancelButton = cancelButton;
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			okButton.Click += new EventHandler(okButton_Click);
		}

		/// <summary>
		/// The parameterless constructor runs first to build the layout and defaults, which are
		/// then overridden from the given table.
		/// </summary>
		public InsertTable(TableElement table) : this()
		{
			this.table = table;
			Text = "Table properties";
			// Rows and columns are changed in the table itself, not here.
			rowsUpDown.Enabled = columnsUpDown.Enabled = false;
			if (table != null)
			{
				// The border is read from the opening tag's HTML: the regex takes the digits of a
				// border attribute, quoted or not, so <table border="3"> gives 3 and no match
				// gives 0.
				Match m = Regex.Match(table.OuterHtml, "^<table[^>]*\\sborder=\"?(\\d+)", RegexOptions.IgnoreCase);
				borderUpDown.Value = m.Success ? int.Parse(m.Groups[1].Value) : 0;
				paddingUpDown.Value = table.cellPadding;
				spacingUpDown.Value = table.cellSpacing;
				// An empty width shows as an empty box.
				widthTextBox.Text = table.width.IsEmpty ? "" : table.width.ToString();
				alignComboBox.SelectedItem = table.align;
			}
		}

		public int Rows { get { return (int)rowsUpDown.Value; } }
		public int Columns { get { return (int)columnsUpDown.Value; } }
		public int Border { get { return (int)borderUpDown.Value; } }
		public int Cellpadding { get { return (int)paddingUpDown.Value; } }
		public int Cellspacing { get { return (int)spacingUpDown.Value; } }
		public HorizontalAlign Align { get { return (HorizontalAlign)alignComboBox.SelectedItem; } }

		/// <summary>
		/// The width as typed, in pixels or per cent; an empty or unreadable width is none.
		/// </summary>
		public Unit TableWidth
		{
			get
			{
				try
				{
					// InvariantCulture makes the decimal separator a dot in every locale; "100%"
					// parses as a percentage, and "300px" or "300" as pixels.
					return Unit.Parse(widthTextBox.Text.Trim(), System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
					// Unreadable text such as "wide" clears the width instead of being rejected.
					return Unit.Empty;
				}
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// For a new table OK only closes the dialog; the caller builds the table from the
			// properties.
			if (table == null) return;
			// The border is written as an attribute, the same form it was read from, and 0 is
			// written too.
			table.SetAttribute("border", Border);
			table.cellPadding = Cellpadding;
			table.cellSpacing = Cellspacing;
			table.width = TableWidth;
			table.align = Align;
		}
	}
}

/*
 * Modeless tool window that gathers search text, replacement text and options and hands them to
 * subscribers of OnFindAndReplace. Each of the three buttons copies every field into a fresh
 * FindAndReplaceEventArgs; the buttons differ only in the WithReplace and ReplaceAll flags. The
 * window searches nothing itself. The Replace property switches the same window between the find
 * and replace layouts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	public delegate void FindAndReplaceEventHandler(object sender, FindAndReplaceEventArgs e);

	/// <summary>
	/// A copy of the window's fields at click time; Replace is filled in even for a plain find,
	/// where WithReplace is false.
	/// </summary>
	public class FindAndReplaceEventArgs : EventArgs
	{
		public string Search;
		public string Replace;
		public bool MatchCase;
		public bool Word;
		public bool Up;
		public bool WithReplace;
		public bool ReplaceAll;
	}

	/// <summary>
	/// The modeless find and replace window. Each button raises OnFindAndReplace with what is
	/// filled in; closing only hides it, so it can be shown again.
	/// </summary>
	public class FindAndReplace : Form
	{
		public event FindAndReplaceEventHandler OnFindAndReplace;

		private TextBox searchTextBox = new TextBox();
		private TextBox replaceTextBox = new TextBox();
		private Label replaceLabel = new Label();
		private CheckBox matchCaseCheckBox = new CheckBox();
		private CheckBox wordCheckBox = new CheckBox();
		private CheckBox upCheckBox = new CheckBox();
		private Button findButton = new Button();
		private Button replaceButton = new Button();
		private Button replaceAllButton = new Button();

		public FindAndReplace(bool replace)
		{
			ClientSize = new Size(400, 120);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			// Keeps the window above other non-topmost windows while it is shown.
			TopMost = true;
			Label searchLabel = new Label();
			searchLabel.SetBounds(8, 10, 80, 20);
			searchTextBox.SetBounds(90, 8, 210, 20);
			replaceLabel.SetBounds(8, 36, 80, 20);
			replaceTextBox.SetBounds(90, 34, 210, 20);
			matchCaseCheckBox.SetBounds(8, 64, 120, 20);
			wordCheckBox.SetBounds(8, 88, 120, 20);
			upCheckBox.SetBounds(150, 64, 120, 20);
			findButton.SetBounds(310, 6, 84, 24);
			replaceButton.SetBounds(310, 34, 84, 24);
			replaceAllButton.SetBounds(310, 62, 84, 24);
			searchLabel.Text = "Find:";
			replaceLabel.Text = "Replace with:";
			matchCaseCheckBox.Text = "Match case";
			wordCheckBox.Text = "Whole word";
			upCheckBox.Text = "Search up";
			findButton.Text = "Find next";
			replaceButton.Text = "Replace";
			replaceAllButton.Text = "Replace all";
			// Enter runs Find next; there is no Cancel button, so closing always goes through the
			// FormClosing handler below.
			AcceptButton = findButton;
			Controls.AddRange(new Control[] { searchLabel, searchTextBox, replaceLabel, replaceTextBox, matchCaseCheckBox, wordCheckBox, upCheckBox, findButton, replaceButton, replaceAllButton });

			findButton.Click += delegate { Raise(false, false); };
			replaceButton.Click += delegate { Raise(true, false); };
			replaceAllButton.Click += delegate { Raise(true, true); };
			FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				// Only a close by the user is cancelled and turned into Hide, which keeps the
				// typed text and options for the next Show; closes for any other reason go
				// through.
				if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Hide(); }
			};
			// Set last, after every control exists, because the setter changes their visibility
			// and the window title.
			Replace = replace;
		}

		/// <summary>
		/// Shows or hides the replace controls.
		/// </summary>
		public bool Replace
		{
			get { return replaceTextBox.Visible; }
			set
			{
				replaceLabel.Visible = replaceTextBox.Visible = replaceButton.Visible = replaceAllButton.Visible = value;
				Text = value ? "Replace" : "Find";
			}
		}

		private void Raise(bool withReplace, bool replaceAll)
		{
			// With no subscriber a click does nothing.
			if (OnFindAndReplace == null) return;
			FindAndReplaceEventArgs e = new FindAndReplaceEventArgs();
			e.Search = searchTextBox.Text;
			e.Replace = replaceTextBox.Text;
			e.MatchCase = matchCaseCheckBox.Checked;
			e.Word = wordCheckBox.Checked;
			e.Up = upCheckBox.Checked;
			e.WithReplace = withReplace;
			e.ReplaceAll = replaceAll;
			OnFindAndReplace(this, e);
		}
	}
}

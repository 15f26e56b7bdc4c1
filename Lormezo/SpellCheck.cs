/*
 * Defines a reusable tool window for one misspelt word, plus the event arguments that carry a
 * replacement. Setting Word fills the label, the edit box and the suggestion list. The buttons
 * only raise events, so the owner decides what ignoring, replacing or cancelling does. Picking a
 * suggestion copies it into the edit box, and Change sends the original word together with the
 * edit box's text.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Lormezo
{
	public delegate void SpellCheckEventHandler(object sender, SpellCheckEventArgs e);

	public class SpellCheckEventArgs : EventArgs
	{
		public readonly string Word;
		public readonly string Replace;

		public SpellCheckEventArgs(string word, string replace)
		{
			Word = word;
			Replace = replace;
		}
	}

	/// <summary>
	/// Shows one misspelt word with the spell checker's suggestions: ignore it, replace it, or
	/// cancel the check.
	/// </summary>
	public class SpellCheck : Form
	{
		public event EventHandler OnCancelSpellCheck;
		public event EventHandler OnIgnoreWord;
		public event SpellCheckEventHandler OnReplaceWord;

		private string word;
		private Label wordLabel = new Label();
		private TextBox replaceTextBox = new TextBox();
		private ListBox suggestionsListBox = new ListBox();
		private Button ignoreButton = new Button();
		private Button replaceButton = new Button();
		private Button cancelButton = new Button();

		public SpellCheck()
		{
			Text = "Spelling";
			ClientSize = new Size(330, 200);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			TopMost = true;
			wordLabel.SetBounds(8, 8, 220, 20);
			replaceTextBox.SetBounds(8, 32, 220, 20);
			suggestionsListBox.SetBounds(8, 60, 220, 130);
			ignoreButton.SetBounds(240, 30, 80, 24);
			replaceButton.SetBounds(240, 60, 80, 24);
			cancelButton.SetBounds(240, 166, 80, 24);
			ignoreButton.Text = "Ignore";
			replaceButton.Text = "Change";
			cancelButton.Text = "Cancel";
			Controls.AddRange(new Control[] { wordLabel, replaceTextBox, suggestionsListBox, ignoreButton, replaceButton, cancelButton });

			suggestionsListBox.SelectedIndexChanged += delegate
			{
				if (suggestionsListBox.SelectedItem != null) replaceTextBox.Text = suggestionsListBox.SelectedItem.ToString();
			};
			ignoreButton.Click += delegate { if (OnIgnoreWord != null) OnIgnoreWord(this, EventArgs.Empty); };
			replaceButton.Click += delegate { if (OnReplaceWord != null) OnReplaceWord(this, new SpellCheckEventArgs(word, replaceTextBox.Text)); };
			// Cancel is the only button that hides the window; Ignore and Change leave it open for
			// the next word.
			cancelButton.Click += delegate { if (OnCancelSpellCheck != null) OnCancelSpellCheck(this, EventArgs.Empty); Hide(); };
			// Closing the window cancels the check instead of disposing the reused dialog.
			FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				// Only a close by the user becomes Cancel. Closes from code or from the system are
				// not cancelled and go through.
				if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; cancelButton.PerformClick(); }
			};
		}

		public string Word
		{
			get { return word; }
			set
			{
				word = value;
				wordLabel.Text = value;
				replaceTextBox.Text = value;
				suggestionsListBox.Items.Clear();
				// If the spell checker fails, the list stays empty but the word stays in the edit
				// box, so the dialog still allows manual correction. A null result adds nothing.
				try
				{
					ArrayList suggestions = WordController.SpellChecker.GetInstance().Suggest(value);
					if (suggestions != null) suggestionsListBox.Items.AddRange(suggestions.ToArray());
				}
				catch (Exception)
				{
				}
			}
		}
	}
}

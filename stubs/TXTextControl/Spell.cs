// Stand-in for TX Spell .NET (TXSpell) and the proofing parts of TX Text Control: words checked against a word list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl;

namespace TXTextControl.Proofing
{
	public class MenuItem : ToolStripMenuItem
	{
		internal MenuItem(string text, EventHandler onClick) : base(text, null, onClick)
		{
		}
	}
}

namespace TXTextControl
{
	public class MisspelledWord : TextField
	{
	}

	// Words of the text that the control's spell checker does not know.
	public class MisspelledWordCollection
	{
		private static readonly Regex Word = new Regex(@"\p{L}+(?:'\p{L}+)?");
		private readonly TextControl tc;

		internal MisspelledWordCollection(TextControl tc)
		{
			this.tc = tc;
		}

		internal MisspelledWord Next(int from)
		{
			if (tc.SpellChecker == null)
				return null;
			string text = tc.Text;
			for (Match m = Word.Match(text, Math.Min(from, text.Length)); m.Success; m = m.NextMatch())
				if (!tc.SpellChecker.Check(m.Value))
					return new MisspelledWord { Owner = tc, Pos = m.Index, Len = m.Length };
			return null;
		}

		// The misspelled word at the input position.
		public MisspelledWord GetItem()
		{
			if (!tc.IsSpellCheckingEnabled)
				return null;
			int caret = tc.SelectionStart;
			string text = tc.Text;
			int start = caret;
			while (start > 0 && char.IsLetter(text[start - 1]))
				start--;
			MisspelledWord word = Next(start);
			return word != null && word.Pos <= caret && caret <= word.Pos + word.Len ? word : null;
		}
	}
}

namespace TXSpell
{
	public class TXSpellChecker
	{
		private readonly HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		// Reads the system word list, where there is one; without a word list no word counts as misspelled.
		public TXSpellChecker()
		{
			Load("/usr/share/dict/words");
		}

		private void Load(string path)
		{
			if (File.Exists(path))
				foreach (string line in File.ReadLines(path))
					words.Add(line.Split('/')[0].Trim());
		}

		internal bool Check(string word)
		{
			return words.Count == 0 || words.Contains(word);
		}

		// Known words at most two edits away, nearest first.
		internal IEnumerable<string> Suggest(string word, int max)
		{
			return words.Where(w => Math.Abs(w.Length - word.Length) <= 2).Select(w => new { w, d = Distance(w.ToLowerInvariant(), word.ToLowerInvariant()) })
				.Where(x => x.d <= 2).OrderBy(x => x.d).ThenBy(x => x.w).Take(max).Select(x => x.w);
		}

		private static int Distance(string a, string b)
		{
			int[] row = Enumerable.Range(0, b.Length + 1).ToArray();
			for (int i = 1; i <= a.Length; i++)
			{
				int diagonal = row[0];
				row[0] = i;
				for (int j = 1; j <= b.Length; j++)
				{
					int above = row[j];
					row[j] = Math.Min(Math.Min(row[j] + 1, row[j - 1] + 1), diagonal + (a[i - 1] == b[j - 1] ? 0 : 1));
					diagonal = above;
				}
			}
			return row[b.Length];
		}

		// Menu items that replace the misspelled word by a suggestion.
		public TXTextControl.Proofing.MenuItem[] GetMenuItems(MisspelledWord word, TextControl textControl, int maxSuggestions)
		{
			return Suggest(word.Text, maxSuggestions).Select(s => new TXTextControl.Proofing.MenuItem(s, (o, e) => textControl.Replace(word.Pos, word.Len, s))).ToArray();
		}

		// Adds the words of a chosen word list.
		public void OptionsDialog()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
				if (dialog.ShowDialog() == DialogResult.OK)
					Load(dialog.FileName);
		}
	}
}

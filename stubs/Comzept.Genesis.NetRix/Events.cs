// Stand-in for the HTML editor control library Comzept.Genesis.NetRix: events, highlight styles and the word checker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.HighLighting;

namespace Comzept.Genesis.NetRix.Events {
	public delegate void UpdateUIHandler(object sender, EventArgs e);
	public delegate void ShowContextMenuEventHandler(object sender, ShowContextMenuEventArgs e);
	public delegate void HtmlMouseEventHandler(object sender, HtmlMouseEventArgs e);
	public delegate void BeforeShortcutEventHandler(object sender, BeforeShortcutEventArgs e);
	public delegate void BeforeNavigateEventHandler(object sender, BeforeNavigateEventArgs e);
	public delegate void HtmlElementChangedHandler(object sender, HtmlElementChangedEventArgs e);
	public enum MouseEventType { MouseDown, MouseMove, MouseUp }

	public class ShowContextMenuEventArgs : EventArgs { }
	public class HtmlElementChangedEventArgs : EventArgs { }

	public class HtmlMouseEventArgs : EventArgs {
		public HtmlMouseEventArgs(IElement element, MouseEventType type) { ElementUnderPointer = element; EventType = type; }
		public IElement ElementUnderPointer { get; private set; }
		public MouseEventType EventType { get; private set; }
	}

	public class BeforeShortcutEventArgs : EventArgs {
		public BeforeShortcutEventArgs(Keys key) { Key = key; }
		public Keys Key { get; private set; }
		public bool Cancel { get; set; }
	}

	public class BeforeNavigateEventArgs : EventArgs {
		public BeforeNavigateEventArgs(string url) { Url = url; }
		public string Url { get; private set; }
		public bool Cancel { get; set; }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.HighLighting {
	public enum ColorType { Empty, Inherit, Outline }
	public enum UnderlineStyle { Squiggle }

	public class HighlightColor {
		/// <summary>
		/// Both constructors drop their arguments in this stub, while NetRix's highlight colors
		/// keep the color that marked text is drawn with.
		/// </summary>
		public HighlightColor(ColorType type) { }
		public HighlightColor(Color color, ColorType type) { }
	}

	public class HighLightStyle {
		/// <summary>
		/// The colors and the underline style are dropped here, while a NetRix style keeps them to
		/// draw the marks that the word checker sets.
		/// </summary>
		public HighLightStyle(HighlightColor text, HighlightColor background) { }
		public HighLightStyle(HighlightColor line, UnderlineStyle underline) { }
	}
}

namespace Comzept.Genesis.NetRix.WebEditing.Spellchecker {
	public delegate bool WordCheckerHandler(object sender, SpellingEventArgs e);
	public delegate void WordCheckerFinishedHandler(object sender, WordCheckerEventArgs e);
	public delegate void WordOnContextHandler(object sender, WordOnContextEventArgs e);
	public class WordCheckerEventArgs : EventArgs { }
	public class WordOnContextEventArgs : EventArgs { }

	public class SpellingEventArgs : EventArgs {
		public SpellingEventArgs(string word) { Word = word; }
		public string Word { get; private set; }
	}

	// Hands each word of the document's text to WordChecker (the editor draws no highlights).
	public class HtmlSpellChecker {
		readonly HtmlEditor ed;
		internal HtmlSpellChecker(HtmlEditor editor) { ed = editor; }

		public event WordCheckerHandler WordChecker;
		public event WordCheckerFinishedHandler WordCheckerFinished;
		public event WordOnContextHandler WordOnContext;

		static readonly Regex words = new Regex(@"[\p{L}\p{N}][\p{L}\p{N}'-]*");

		Match NextWord(int from, int to) {
			for (var m = words.Match(ed.Text.Substring(0, to), Math.Min(from, to)); m.Success; m = m.NextMatch())
				if (!ed.InTag(m.Index) && (m.Index == 0 || ed.Text[m.Index - 1] != '&')) return m;
			return Match.Empty;
		}

		bool Check(string word) { return WordChecker != null && WordChecker(ed, new SpellingEventArgs(word)); }

		/// <summary>
		/// In this stub, style and clearFirst are ignored and WordChecker's answer is thrown away,
		/// so a run only calls the handler once for each word outside tags and entities. NetRix
		/// marks the words in the view with the given style.
		/// </summary>
		public void DoWordCheckingHighlights(HighLightStyle style, bool clearFirst) {
			for (var m = NextWord(0, ed.TextLength); m.Success; m = NextWord(m.Index + m.Length, ed.TextLength))
				Check(m.Value);
		}

		/// <summary>
		/// Empty in this stub, since it draws no marks; NetRix clears the marks that the word check
		/// drew.
		/// </summary>
		public void RemoveWordCheckingHighlights() { }

		// Checks the words of the selection (or of the whole document) one by one, each selected while it is checked.
		public void DoWordCheckingSelected() {
			int from = ed.SelectionLength > 0 ? ed.SelectionStart : 0, to = ed.SelectionLength > 0 ? from + ed.SelectionLength : ed.TextLength, rest = ed.TextLength - to;
			for (var m = NextWord(from, to); m.Success; m = NextWord(ed.SelectionStart + ed.SelectionLength, ed.TextLength - rest)) {
				ed.Select(m.Index, m.Length);
				Check(m.Value);
			}
			if (WordCheckerFinished != null) WordCheckerFinished(ed, new WordCheckerEventArgs());
		}

		// The word where the editor was last clicked (a context menu's item lies elsewhere).
		public void WordUnderPointer() {
			var w = ed.WordAt(ed.PointerIndex);
			ed.Select(w[0], w[1]);
		}

		public void ReplaceWordUnderPointer(string word) { WordUnderPointer(); ed.ReplaceSelection(word); }

		// Every right-click goes to a handler of WordOnContext, which shows the menu there.
		internal bool OnContext() {
			if (WordOnContext == null) return false;
			WordOnContext(ed, new WordOnContextEventArgs());
			return true;
		}
	}
}

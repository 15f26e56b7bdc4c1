// Stand-in for the HTML editor control library Comzept.Genesis.NetRix: the document is its HTML source,
// shown and edited in a text box; commands edit that source and the DOM is parsed from it on demand.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Comzept.Genesis.NetRix.Events;
using Comzept.Genesis.NetRix.WebEditing;
using Comzept.Genesis.NetRix.WebEditing.Behaviors.TableDesigner;
using Comzept.Genesis.NetRix.WebEditing.Elements;
using Comzept.Genesis.NetRix.WebEditing.Formatting;
using Comzept.Genesis.NetRix.WebEditing.Spellchecker;
using Hap = HtmlAgilityPack;

namespace Comzept.Genesis.NetRix {
	public enum HtmlFormat { None, Formatted, Address, Header1, Header2, Header3, Header4, Header5, Header6, OrderedList, UnorderedList, Directory, Menu, DefinitionTerm, Definition, Paragraph }
	public enum Alignment { Left, Center, Right, Justify }
	public enum HtmlCommand { Bold, Italic, Underline, JustifyFull, JustifyRight, JustifyLeft, JustifyCenter, OrderList, UnorderList }
	public enum HtmlCommandInfo { None, Enabled, Latched, Active }
	public enum MoveUnit { Word }

	/// <summary>
	/// The document here is its raw HTML source in a plain text box. The user sees and types
	/// markup, and every command rewrites that text. The real control instead shows the page as a
	/// browser renders it.
	/// </summary>
	public class HtmlEditor : TextBox {
		Hap.HtmlDocument dom;
		string domText, last = "", seenTable, seenElement, baseUrl;
		Dictionary<Hap.HtmlNode, GenericElement> wraps = new Dictionary<Hap.HtmlNode, GenericElement>();
		readonly Stack<Tuple<string, int>> undo = new Stack<Tuple<string, int>>(), redo = new Stack<Tuple<string, int>>();
		int busy, loading, seenStart = -1, seenLength;
		bool replaying, relocate;
		PrintDocument printDocument;

		public HtmlEditor() {
			Multiline = true; ScrollBars = ScrollBars.Both; HideSelection = false; MaxLength = int.MaxValue; ReadOnly = true;
			Encoding = Encoding.UTF8; IsFullDocumentMode = true; AllowInPlaceNavigation = true; InternalShortcutKeys = true;
			Selection = new HtmlSelection(this); TextSelector = new HtmlTextSelector(this); Document = new HtmlDocumentCommands(this);
			DocumentProperties = new DocumentProperties(this); TextFormatting = new TextFormatting(this);
			TableFormatter = new TableFormatter(this); TableDesigner = new TableDesigner(); SpellChecker = new HtmlSpellChecker(this);
		}

		public event UpdateUIHandler UpdateUI;
		public event EventHandler ContentChanged, ReadyStateComplete;
		public event TableEventBecomesActiveHandler TableBecomesActive;
		public event TableEventBecomesInactiveHandler TableBecomesInactive;
		public event ShowContextMenuEventHandler ShowContextMenu, ShowTableContextMenu;
		public event HtmlMouseEventHandler HtmlMouseOperation;
		public event BeforeShortcutEventHandler BeforeShortcut;
		public event BeforeNavigateEventHandler BeforeNavigate;
		public event HtmlElementChangedHandler HtmlElementChanged;

		/// <summary>
		/// This stub only stores these settings, and no code shown here reads them back. In the
		/// real editor they change how the editing view behaves.
		/// </summary>
		public bool AutoUrlModeEnabled { get; set; }
		public object ChangeManager { get; set; }
		public object HtmlSite { get; set; }
		public object Proxy { get; set; }
		public bool FlatScrollBars { get; set; }
		public bool GlyphsVisible { get; set; }
		public bool IsFileBasedDocument { get; set; }
		public bool KeepSelection { get; set; }
		public bool LiveResize { get; set; }
		public bool UseRelativePath { get; set; }
		public bool StopFocusOnLoad { get; set; }
		public bool AllowInPlaceNavigation { get; set; }
		public bool InternalShortcutKeys { get; set; }
		public bool IsFullDocumentMode { get; set; }
		public Encoding Encoding { get; set; }
		public bool IsDirty { get; private set; }
		public bool DesignModeEnabled { get { return !ReadOnly; } set { ReadOnly = !value; } }
		public HtmlSelection Selection { get; private set; }
		public HtmlTextSelector TextSelector { get; private set; }
		public HtmlDocumentCommands Document { get; private set; }
		public DocumentProperties DocumentProperties { get; private set; }
		public TextFormatting TextFormatting { get; private set; }
		public TableFormatter TableFormatter { get; private set; }
		public TableDesigner TableDesigner { get; private set; }
		public HtmlSpellChecker SpellChecker { get; private set; }

		public void LoadHtml(string html) { LoadHtml(html, baseUrl, IsFullDocumentMode); }

		public void LoadHtml(string html, string baseUrl, bool isFullDocument) {
			this.baseUrl = baseUrl;
			IsFullDocumentMode = isFullDocument;
			Load(html);
		}

		public void LoadUrl(string url) {
			if (url == "about:blank") { Load(""); return; }
			Uri uri = File.Exists(url) ? new Uri(Path.GetFullPath(url)) : new Uri(url);
			if (uri.IsFile) {
				baseUrl = Path.GetDirectoryName(uri.LocalPath);
				Load(File.ReadAllText(uri.LocalPath, Encoding));
			}
			else using (var client = new WebClient { Encoding = Encoding }) Load(client.DownloadString(uri));
		}

		void Load(string html) {
			loading++;
			Text = html ?? "";
			Select(0, 0);
			if (ReadyStateComplete != null) ReadyStateComplete(this, EventArgs.Empty);
			loading--;
			undo.Clear(); redo.Clear();
			last = Text;
			IsDirty = false;
			if (!StopFocusOnLoad) Focus();
			Moved(true);
		}

		public string InnerHtml {
			get { var body = Body(); return body == null ? Text : Inner(body); }
			set {
				var body = Body();
				if (body == null) Splice(0, TextLength, value, 0, 0);
				else Splice(TagEnd(body), EndTagStart(body) - TagEnd(body), value, TagEnd(body), 0);
			}
		}

		Hap.HtmlNode Body() { return IsFullDocumentMode ? Dom().DocumentNode.Descendants("body").FirstOrDefault() : null; }

		public string GetRawHtml() { return Text; }

		/// <summary>
		/// Only IndentChar and IndentSize of the options are read here. Apart from the line breaks
		/// and indents before block start tags, the output keeps the source text exactly as it
		/// stands.
		/// </summary>
		public string GetFormattedHtml(HtmlFormatterOptions options) {
			// Puts each block start tag on its own line, indented by its depth; the rest of the source stays as it is.
			var sb = new StringBuilder();
			Format(Dom().DocumentNode, 0, options, sb);
			return sb.ToString();
		}

		void Format(Hap.HtmlNode node, int depth, HtmlFormatterOptions options, StringBuilder sb) {
			foreach (var n in node.ChildNodes) {
				if (!TextFormatting.IsInline(n) && n.Name != "pre") {
					int keep = sb.Length;
					while (keep > 0 && (sb[keep - 1] == ' ' || sb[keep - 1] == '\t' || sb[keep - 1] == options.IndentChar)) keep--;
					sb.Length = keep;
					if (keep > 0 && sb[keep - 1] != '\n') sb.Append('\n');
					sb.Append(options.IndentChar, depth * options.IndentSize).Append(Text, n.OuterStartIndex, TagEnd(n) - n.OuterStartIndex);
					Format(n, depth + 1, options, sb);
					sb.Append(Text, EndTagStart(n), OuterEnd(n) - EndTagStart(n));
				}
				else sb.Append(Text, n.OuterStartIndex, OuterEnd(n) - n.OuterStartIndex);
			}
		}

		// ---- the document model: HTML source <-> parsed nodes ----

		internal Hap.HtmlDocument Dom() {
			if (dom == null || domText != Text) {
				var fresh = new Hap.HtmlDocument { OptionOutputOriginalCase = true };
				fresh.LoadHtml(Text);
				var kept = new Dictionary<Hap.HtmlNode, GenericElement>();
				foreach (var w in relocate ? wraps.Values : Enumerable.Empty<GenericElement>())
					if (w.Path != null) {
						var n = fresh.DocumentNode.SelectSingleNode(w.Path);
						if (n != null && !kept.ContainsKey(n)) { w.Node = n; kept[n] = w; }
					}
				dom = fresh; domText = Text; wraps = kept; relocate = false;
			}
			return dom;
		}

		internal GenericElement Wrap(Hap.HtmlNode n) {
			if (n == null || n.NodeType != Hap.HtmlNodeType.Element) return null;
			GenericElement e;
			if (!wraps.TryGetValue(n, out e))
				wraps[n] = e = n.Name == "a" ? new AnchorElement(this, n) : n.Name == "img" ? new ImageElement(this, n) : n.Name == "table" ? new TableElement(this, n) : new GenericElement(this, n);
			return e;
		}

		internal Hap.HtmlNode NodeAt(int pos) {
			Hap.HtmlNode n = Dom().DocumentNode, hit = null;
			for (bool found = true; found; ) {
				found = false;
				foreach (var c in n.ChildNodes)
					if (c.NodeType == Hap.HtmlNodeType.Element && c.OuterStartIndex <= pos && pos < OuterEnd(c)) { hit = n = c; found = true; break; }
			}
			return hit;
		}

		// Mono's text box counts each soft line wrap into SelectionLength; the selected text has the true length.
		public override int SelectionLength { get { return SelectedText.Length; } set { base.SelectionLength = value; } }

		internal int Anchor { get { return SelectionLength > 0 ? SelectionStart : Math.Max(0, SelectionStart - 1); } }

		internal Hap.HtmlNode Ancestor(params string[] names) {
			for (var n = NodeAt(Anchor); n != null; n = n.ParentNode) if (names.Contains(n.Name)) return n;
			return null;
		}

		internal Hap.HtmlNode Block() {
			for (var n = NodeAt(Anchor); n != null; n = n.ParentNode) if (n.NodeType == Hap.HtmlNodeType.Element && TextFormatting.IsBlock(n)) return n;
			return null;
		}

		internal int TagEnd(Hap.HtmlNode n) { return Text.IndexOf('>', n.OuterStartIndex) + 1; }

		// Where the node ends in the source: after its end tag, else after its last child (the parser's lengths are not
		// reliable for elements closed by others).
		internal int OuterEnd(Hap.HtmlNode n) {
			if (n.NodeType != Hap.HtmlNodeType.Element) return n.OuterStartIndex + n.OuterLength;
			var close = n.EndNode;
			if (close != null && close != n && close.StreamPosition > n.OuterStartIndex) return Text.IndexOf('>', close.StreamPosition) + 1;
			return n.LastChild != null ? OuterEnd(n.LastChild) : TagEnd(n);
		}

		internal string Outer(Hap.HtmlNode n) { return Text.Substring(n.OuterStartIndex, OuterEnd(n) - n.OuterStartIndex); }
		internal string Inner(Hap.HtmlNode n) { return Text.Substring(TagEnd(n), EndTagStart(n) - TagEnd(n)); }

		internal int EndTagStart(Hap.HtmlNode n) {
			int end = OuterEnd(n), i = Text.LastIndexOf('<', Math.Max(end - 1, 0));
			return i >= TagEnd(n) && string.Compare(Text, i, "</" + n.Name, 0, n.Name.Length + 2, true) == 0 ? i : end;
		}

		internal bool InTag(int i) { return Text.LastIndexOf('<', i) > (i > 0 ? Text.LastIndexOf('>', i - 1) : -1); }

		internal int[] WordAt(int i) {
			int s = Math.Min(i, TextLength), e = s;
			while (s > 0 && char.IsLetterOrDigit(Text[s - 1])) s--;
			while (e < TextLength && char.IsLetterOrDigit(Text[e])) e++;
			return InTag(s) ? new[] { i, 0 } : new[] { s, e - s };
		}

		internal void Splice(int start, int length, string text, int selStart, int selLength) {
			busy++;
			Text = Text.Substring(0, start) + text + Text.Substring(start + length);
			Select(selStart, selLength);
			busy--;
			Moved(true);
		}

		// Changes a node of the parsed document (its start tag only or all of it) and writes the change back into the source.
		internal void Edit(Hap.HtmlNode n, bool whole, Action change, Hap.HtmlNode caret = null, string replacement = null) {
			if (n.OwnerDocument != Dom() || n.ParentNode == null) { change(); return; }
			int s = n.OuterStartIndex, e = whole ? OuterEnd(n) : TagEnd(n), sel = SelectionStart, len = SelectionLength;
			change();
			foreach (var w in wraps.Values) w.Track();
			relocate = true;
			if (caret != null) caret.SetAttributeValue("data-caret", "");
			string html = replacement ?? (!whole ? StartTag(n) : n.ParentNode == null ? "" : n.OuterHtml);
			int mark = html.IndexOf(" data-caret=\"\"");
			if (mark >= 0) { html = html.Remove(mark, 14); caret.Attributes.Remove("data-caret"); sel = s + html.IndexOf('>', mark) + 1; len = 0; }
			else if (sel <= s && sel + len >= e) len += html.Length - (e - s);
			else if (sel >= e) sel += html.Length - (e - s);
			else if (sel > s) { sel = whole ? Math.Min(sel, s + html.Length) : s + 1; len = 0; }
			Splice(s, e - s, html, sel, len);
		}

		static string StartTag(Hap.HtmlNode n) {
			string html = n.CloneNode(false).OuterHtml, end = "</" + n.OriginalName + ">";
			return html.EndsWith(end, StringComparison.OrdinalIgnoreCase) ? html.Substring(0, html.Length - end.Length) : html;
		}

		internal bool WrapSelection(string open, string close) {
			int s = SelectionStart, l = SelectionLength;
			if (l == 0) { var w = WordAt(s); s = w[0]; l = w[1]; }
			if (l == 0) return false;
			Splice(s, l, open + Text.Substring(s, l) + close, s + open.Length, l);
			return true;
		}

		internal void Unwrap(Hap.HtmlNode n) {
			int s = n.OuterStartIndex, te = TagEnd(n), es = EndTagStart(n), inner = es - te;
			int sel = Math.Min(Math.Max(s, SelectionStart - (te - s)), s + inner);
			Splice(s, OuterEnd(n) - s, Text.Substring(te, inner), sel, Math.Min(SelectionLength, s + inner - sel));
		}

		internal void Rename(Hap.HtmlNode n, string tag) {
			int s = n.OuterStartIndex, es = EndTagStart(n), e = OuterEnd(n), d = tag.Length - n.Name.Length;
			string html = "<" + tag + Text.Substring(s + 1 + n.Name.Length, es - s - 1 - n.Name.Length);
			html += es < e ? "</" + tag + Text.Substring(es + 2 + n.Name.Length, e - es - 2 - n.Name.Length) : Text.Substring(es, e - es);
			Splice(s, e - s, html, SelectionStart + (SelectionStart > s ? d : 0), SelectionLength);
		}

		// Wraps the block around the caret; where that block holds other blocks, the run of inline content around the caret.
		internal void WrapBlock(string open, string close, bool replaceBlock) {
			var b = Block();
			if (b == null) return;
			int s, e;
			if (TextFormatting.IsRenamable(b)) {
				s = b.OuterStartIndex; e = OuterEnd(b);
				if (replaceBlock) { Splice(s, e - s, open + Inner(b) + close, s + open.Length, 0); return; }
			}
			else {
				var kids = b.ChildNodes.ToList();
				int a = Anchor, k = kids.FindIndex(c => c.OuterStartIndex <= a && a < OuterEnd(c));
				if (k < 0) { s = TagEnd(b); e = EndTagStart(b); }
				else {
					int i = k, j = k;
					while (i > 0 && TextFormatting.IsInline(kids[i - 1])) i--;
					while (j < kids.Count - 1 && TextFormatting.IsInline(kids[j + 1])) j++;
					s = kids[i].OuterStartIndex; e = OuterEnd(kids[j]);
				}
			}
			Splice(s, e - s, open + Text.Substring(s, e - s) + close, SelectionStart + (SelectionStart >= s ? open.Length : 0), SelectionLength);
		}

		// ---- editing commands ----

		protected override void OnTextChanged(EventArgs e) {
			if (loading == 0) {
				if (!replaying) { undo.Push(Tuple.Create(last, Math.Max(seenStart, 0))); redo.Clear(); }
				IsDirty = true;
			}
			last = Text;
			base.OnTextChanged(e);
			if (loading == 0) {
				if (ContentChanged != null) ContentChanged(this, e);
				if (busy == 0) Moved(true);
			}
		}

		public new bool CanUndo { get { return undo.Count > 0; } }
		public bool CanRedo { get { return redo.Count > 0; } }
		public new void Undo() { if (CanUndo) Replay(undo, redo); }
		public void Redo() { if (CanRedo) Replay(redo, undo); }

		void Replay(Stack<Tuple<string, int>> from, Stack<Tuple<string, int>> to) {
			var state = from.Pop();
			to.Push(Tuple.Create(Text, SelectionStart));
			replaying = true; busy++;
			Text = state.Item1;
			Select(Math.Min(state.Item2, TextLength), 0);
			busy--; replaying = false;
			Moved(true);
		}

		public bool CanCopy { get { return SelectionLength > 0; } }
		public bool CanCut { get { return DesignModeEnabled && SelectionLength > 0; } }
		public bool CanDelete { get { return CanCut; } }
		public bool CanPaste { get { return DesignModeEnabled && Clipboard.ContainsText(); } }
		// Pasted text is text of the document: it is encoded as ReplaceSelection encodes it, and the caret goes after it.
		public new void Paste() {
			if (!CanPaste) return;
			string html = WebUtility.HtmlEncode(Clipboard.GetText());
			Splice(SelectionStart, SelectionLength, html, SelectionStart + html.Length, 0);
		}
		public void Delete() { if (CanDelete) Splice(SelectionStart, SelectionLength, "", SelectionStart, 0); }

		public void ReplaceSelection(string text) {
			string html = WebUtility.HtmlEncode(text);
			Splice(SelectionStart, SelectionLength, html, SelectionStart, html.Length);
		}

		public IElement CreateElement(string tagName) { return Wrap(Dom().CreateElement(tagName)); }

		public ElementCollection GetElementsByTagName(string tagName) {
			var list = new ElementCollection();
			list.AddRange(Dom().DocumentNode.Descendants(tagName.ToLowerInvariant()).Select(n => (IElement)Wrap(n)));
			return list;
		}

		public HtmlCommandInfo CommandStatus(HtmlCommand command) {
			if (!DesignModeEnabled) return HtmlCommandInfo.None;
			var f = TextFormatting;
			bool on;
			switch (command) {
				case HtmlCommand.Bold: on = Ancestor("b", "strong") != null; break;
				case HtmlCommand.Italic: on = Ancestor("i", "em") != null; break;
				case HtmlCommand.Underline: on = Ancestor("u") != null; break;
				case HtmlCommand.JustifyFull: on = f.Align == "justify"; break;
				case HtmlCommand.JustifyRight: on = f.Align == "right"; break;
				case HtmlCommand.JustifyCenter: on = f.Align == "center"; break;
				case HtmlCommand.JustifyLeft: on = f.Align == "left" || f.Align == ""; break;
				case HtmlCommand.OrderList: on = Ancestor("ol", "ul") != null && Ancestor("ol", "ul").Name == "ol"; break;
				default: on = Ancestor("ol", "ul") != null && Ancestor("ol", "ul").Name == "ul"; break;
			}
			return on ? HtmlCommandInfo.Latched : HtmlCommandInfo.Active;
		}

		public bool Find(string search, bool matchCase, bool wholeWord, bool up) {
			var hit = Matches(search, matchCase, wholeWord, up, 1).FirstOrDefault();
			if (hit == null) return false;
			Select(hit.Index, hit.Length);
			ScrollToCaret();
			Moved(false);
			return true;
		}

		public int Replace(string search, string replace, bool matchCase, bool wholeWord, bool up, int count = int.MaxValue) {
			if (count == int.MaxValue) Select(up ? TextLength : 0, 0);
			// A selection that is a match, as Find next leaves it, is the one replaced first.
			else if (SelectionLength > 0 && Regex.IsMatch(SelectedText, "^" + Pattern(search, wholeWord) + "$", matchCase ? RegexOptions.None : RegexOptions.IgnoreCase)) Select(up ? SelectionStart + SelectionLength : SelectionStart, 0);
			var hits = Matches(search, matchCase, wholeWord, up, count);
			if (hits.Count == 0) return 0;
			int s = hits.Min(m => m.Index), e = hits.Max(m => m.Index + m.Length);
			var sb = new StringBuilder(Text.Substring(s, e - s));
			foreach (var m in hits.OrderByDescending(m => m.Index)) sb.Remove(m.Index - s, m.Length).Insert(m.Index - s, replace);
			Splice(s, e - s, sb.ToString(), s + sb.Length, 0);
			return hits.Count;
		}

		static string Pattern(string search, bool wholeWord) { return wholeWord ? @"\b" + Regex.Escape(search) + @"\b" : Regex.Escape(search); }

		List<Match> Matches(string search, bool matchCase, bool wholeWord, bool up, int count) {
			var all = Regex.Matches(Text, Pattern(search, wholeWord), matchCase ? RegexOptions.None : RegexOptions.IgnoreCase).Cast<Match>().Where(m => !InTag(m.Index));
			int from = up ? SelectionStart : SelectionStart + SelectionLength;
			return (up ? all.Where(m => m.Index + m.Length <= from).Reverse() : all.Where(m => m.Index >= from)).Take(count).ToList();
		}

		public void MoveCaretTo(MoveCaret where, bool scroll) {
			int i = SelectionStart;
			if (where == MoveCaret.EndOfParagraph) { var b = Block(); if (b != null) i = EndTagStart(b); }
			else { int nl = Text.IndexOf('\n', i); i = nl < 0 ? TextLength : nl > 0 && Text[nl - 1] == '\r' ? nl - 1 : nl; }
			Select(i, 0);
			if (scroll) ScrollToCaret();
			Moved(false);
		}

		/// <summary>
		/// The properties argument is ignored in this stub. Activating only sets the IsActivated
		/// flag, so selection colour, slider and TAB key settings have no effect, unlike the real
		/// table designer, which applies them.
		/// </summary>
		public void ActivateTableDesigner(TableDesignerProperties properties) { TableDesigner.IsActivated = true; }
		public void DeactivateTableDesigner() { TableDesigner.IsActivated = false; }

		// ---- events from the user ----

		internal void Moved(bool force) {
			if (busy > 0 || loading > 0) return;
			bool moved = SelectionStart != seenStart || SelectionLength != seenLength;
			seenStart = SelectionStart; seenLength = SelectionLength;
			if (!force && !moved) return;
			var table = TableFormatter.TableNode();
			string tablePath = table == null ? null : table.XPath, element = Selection.Element == null ? null : ((GenericElement)Selection.Element).Node.XPath;
			if (tablePath != seenTable) {
				if (seenTable != null && TableBecomesInactive != null) TableBecomesInactive(new TableEventArgs());
				if (table != null && TableBecomesActive != null) TableBecomesActive(new TableEventArgs());
				seenTable = tablePath;
			}
			if (element != seenElement) {
				seenElement = element;
				if (HtmlElementChanged != null) HtmlElementChanged(this, new HtmlElementChangedEventArgs());
			}
			if (UpdateUI != null) UpdateUI(this, EventArgs.Empty);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			Keys key = keyData & Keys.KeyCode;
			if ((keyData & (Keys.Control | Keys.Alt)) != 0 && key != Keys.ControlKey && key != Keys.Menu && key != Keys.ShiftKey) {
				var e = new BeforeShortcutEventArgs(key);
				if (BeforeShortcut != null) BeforeShortcut(this, e);
				if (e.Cancel) return true;
				if (InternalShortcutKeys && keyData == (Keys.Control | Keys.Z)) { Undo(); return true; }
				if (InternalShortcutKeys && keyData == (Keys.Control | Keys.Y)) { Redo(); return true; }
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// The text box's own context menu stays closed: ShowContextMenu lets the host show its menu.
		protected override void WndProc(ref Message m) { if (m.Msg != 0x7B) base.WndProc(ref m); }

		protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); Moved(false); }
		// The place last clicked is the pointer's: a right-click outside the selection moves the caret there, as an editor does.
		internal int PointerIndex;
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			PointerIndex = GetCharIndexFromPosition(e.Location);
			if (e.Button == MouseButtons.Right && (PointerIndex < SelectionStart || PointerIndex > SelectionStart + SelectionLength)) Select(PointerIndex, 0);
			Mouse(e, MouseEventType.MouseDown);
		}
		protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Mouse(e, MouseEventType.MouseMove); }

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			var element = Mouse(e, MouseEventType.MouseUp);
			Moved(false);
			if (e.Button == MouseButtons.Right) {
				if (!SpellChecker.OnContext() && ShowContextMenu != null) ShowContextMenu(this, new ShowContextMenuEventArgs());
				if (TableFormatter.Table != null && ShowTableContextMenu != null) ShowTableContextMenu(this, new ShowContextMenuEventArgs());
			}
			else if (e.Button == MouseButtons.Left && SelectionLength == 0 && (!DesignModeEnabled || ModifierKeys == Keys.Control)) Follow(element);
		}

		// Mono's text box gives a point below wrapped lines a wrong index: a left click's element is the one at the caret it placed.
		IElement Mouse(MouseEventArgs e, MouseEventType type) {
			IElement element = Wrap(NodeAt(type == MouseEventType.MouseUp && e.Button == MouseButtons.Left ? SelectionStart : GetCharIndexFromPosition(e.Location)));
			if (HtmlMouseOperation != null) HtmlMouseOperation(this, new HtmlMouseEventArgs(element, type));
			return element;
		}

		void Follow(IElement element) {
			var n = element == null ? null : ((GenericElement)element).Node;
			while (n != null && !(n.Name == "a" && n.Attributes["href"] != null)) n = n.ParentNode;
			if (n == null) return;
			// The address resolved against the document's base, as a browser hands it on; an in-page link's without its fragment.
			string href = Hap.HtmlEntity.DeEntitize(n.GetAttributeValue("href", ""));
			var e = new BeforeNavigateEventArgs(Resolve(href.StartsWith("#") ? "" : href));
			if (BeforeNavigate != null) BeforeNavigate(this, e);
			if (!e.Cancel && AllowInPlaceNavigation) LoadUrl(e.Url);
		}

		internal string Resolve(string url) { return baseUrl != null && url != null && !url.Contains(":") ? Path.Combine(baseUrl, url) : url; }

		// ---- printing the document's text ----

		PrintDocument Printer() {
			if (printDocument != null) return printDocument;
			printDocument = new PrintDocument();
			string text = ""; int at = 0;
			printDocument.BeginPrint += (s, e) => { var body = Dom().DocumentNode.Descendants("body").FirstOrDefault() ?? dom.DocumentNode; text = Hap.HtmlEntity.DeEntitize(body.InnerText); at = 0; };
			printDocument.PrintPage += (s, e) => {
				int chars, lines;
				e.Graphics.MeasureString(text.Substring(at), Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
				e.Graphics.DrawString(text.Substring(at, chars), Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
				at += chars;
				e.HasMorePages = chars > 0 && at < text.Length;
			};
			return printDocument;
		}

		public void PrintPageSetup() { using (var d = new PageSetupDialog { Document = Printer() }) d.ShowDialog(); }
		public void PrintWithPreview() {
			var c = Printer().PrintController;
			using (var d = new PrintPreviewDialog { Document = printDocument }) d.ShowDialog();
			printDocument.PrintController = c;
		}
		public void PrintImmediately() { Printer().Print(); }
	}

	public class HtmlSelection {
		readonly HtmlEditor ed;
		internal HtmlSelection(HtmlEditor editor) { ed = editor; }

		public string Text { get { return ed.SelectionLength == 0 ? null : Hap.HtmlEntity.DeEntitize(Regex.Replace(ed.SelectedText, "<[^>]*>", "")); } }

		// An element is selected when the caret stands in its start tag or the selection is exactly the element.
		public IElement Element {
			get {
				var n = ed.NodeAt(ed.Anchor);
				if (n == null) return null;
				int s = ed.SelectionStart, l = ed.SelectionLength;
				return (l > 0 ? s == n.OuterStartIndex && l == ed.OuterEnd(n) - s : s > n.OuterStartIndex && s < ed.TagEnd(n)) ? ed.Wrap(n) : null;
			}
		}

		public bool HasTextSelection { get { return ed.SelectionLength > 0 && Element == null; } }
		public void ClearSelection() { ed.Select(ed.SelectionStart + ed.SelectionLength, 0); ed.Moved(false); }

		public void SelectElement(IElement element, bool contentOnly) {
			var n = ((GenericElement)element).N;
			if (contentOnly) ed.Select(ed.TagEnd(n), ed.Inner(n).Length);
			else ed.Select(n.OuterStartIndex, ed.OuterEnd(n) - n.OuterStartIndex);
		}

		public void SynchronizeSelection() { ed.Moved(false); }
	}

	public class HtmlTextSelector {
		readonly HtmlEditor ed;
		int pointer, start, length;
		internal HtmlTextSelector(HtmlEditor editor) { ed = editor; }

		public void MovePointersToCaret() { pointer = ed.SelectionStart; }
		public void MoveRangeToPointers() { start = pointer; length = 0; }
		public void ExpandRange(MoveUnit unit) { var w = ed.WordAt(start); start = w[0]; length = Math.Max(length, w[1]); }
		public void SelectRange() { ed.Select(start, length); ed.Moved(false); }
		public string GetTextInRange() { return Hap.HtmlEntity.DeEntitize(ed.Text.Substring(start, Math.Min(length, ed.TextLength - start))); }
	}

	public class HtmlDocumentCommands {
		readonly HtmlEditor ed;
		internal HtmlDocumentCommands(HtmlEditor editor) { ed = editor; }

		public IElement ActiveElement { get { return ed.Wrap(ed.NodeAt(ed.Anchor)); } }
		public bool CanRemoveHyperlink { get { return ed.Ancestor("a") != null; } }

		public void InsertHyperlink(string url) {
			var a = ed.Ancestor("a");
			string href = WebUtility.HtmlEncode(url);
			if (a != null) ed.Edit(a, false, () => a.SetAttributeValue("href", href));
			else if (!ed.WrapSelection("<a href=\"" + href + "\">", "</a>")) InsertHtml("<a href=\"" + href + "\">" + href + "</a>");
		}

		public void RemoveHyperlink() { var a = ed.Ancestor("a"); if (a != null) ed.Unwrap(a); }

		public void InsertHtml(string html) { InsertHtml(html, false); }

		public void InsertHtml(string html, bool select) {
			int s = ed.SelectionStart;
			ed.Splice(s, ed.SelectionLength, html, select ? s : s + html.Length, select ? html.Length : 0);
		}

		public IElement InsertImage() {
			int s = ed.SelectionStart;
			InsertHtml("<img>", true);
			return ed.Wrap(ed.NodeAt(s));
		}

		public IElement InsertTable(int rows, int columns, string cellHtml, int border) {
			var sb = new StringBuilder("<table border=\"" + border + "\">");
			for (int r = 0; r < rows; r++) sb.Append("<tr>").Append(string.Concat(Enumerable.Repeat("<td>" + cellHtml + "</td>", columns))).Append("</tr>");
			string html = sb.Append("</table>").ToString();
			int s = ed.SelectionStart, cell = html.IndexOf("<td>");
			ed.Splice(s, ed.SelectionLength, html, cell < 0 ? s + html.Length : s + cell + 4, 0);
			return ed.Wrap(ed.NodeAt(s));
		}

		public void CreateOrderedList() { List("ol"); }
		public void CreateUnorderedList() { List("ul"); }

		void List(string tag) {
			var b = ed.Block();
			var list = b != null && b.Name == "li" ? b.ParentNode : null;
			if (list != null && (list.Name == "ol" || list.Name == "ul")) {
				if (list.Name != tag) ed.Rename(list, tag);
				else ed.Splice(list.OuterStartIndex, ed.OuterEnd(list) - list.OuterStartIndex, string.Concat(list.Elements("li").Select(li => "<p>" + ed.Inner(li) + "</p>")), list.OuterStartIndex, 0);
			}
			else ed.WrapBlock("<" + tag + "><li>", "</li></" + tag + ">", true);
		}
	}

	public class DocumentProperties {
		readonly HtmlEditor ed;
		internal DocumentProperties(HtmlEditor editor) { ed = editor; }
		public System.Collections.ICollection GetElementCollection(string tagName) { return ed.GetElementsByTagName(tagName); }
	}
}

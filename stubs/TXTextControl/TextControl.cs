// Stand-in for TX Text Control (TXTextControl): the editor, a RichTextBox that keeps links, targets, images, tables and styles as fields over its text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
	public delegate void HypertextLinkEventHandler(object sender, HypertextLinkEventArgs e);
	public delegate void DocumentLinkEventHandler(object sender, DocumentLinkEventArgs e);
	public delegate void ImageEventHandler(object sender, ImageEventArgs e);
	public delegate void HeaderFooterEventHandler(object sender, HeaderFooterEventArgs e);
	public delegate void TextContextMenuEventHandler(object sender, TextContextMenuEventArgs e);

	public class HypertextLinkEventArgs : EventArgs
	{
		public HypertextLinkEventArgs(HypertextLink link) { HypertextLink = link; }
		public HypertextLink HypertextLink { get; private set; }
	}

	public class DocumentLinkEventArgs : EventArgs
	{
		public DocumentLinkEventArgs(DocumentLink link) { DocumentLink = link; }
		public DocumentLink DocumentLink { get; private set; }
	}

	public class ImageEventArgs : EventArgs
	{
		public ImageEventArgs(Image image) { Image = image; }
		public Image Image { get; private set; }
	}

	public class HeaderFooterEventArgs : EventArgs
	{
	}

	public class TextContextMenuEventArgs : EventArgs
	{
		public bool Cancel { get; set; }
	}

	public class TextControl : RichTextBox
	{
		internal const int Twips = 15;
		// An image stands in the text as one square character.
		internal const char ObjectChar = '\u25A3';
		internal readonly List<TextField> Fields = new List<TextField>();
		internal int Busy;
		internal Color DefaultBack { get; private set; }
		internal const int ListIndent = 24;
		private int lastLength, typingFrom, typingAt;
		private Font typing, before;
		private Color typingColor, beforeColor;
		private EditMode editMode = EditMode.Edit;
		// Each undo step keeps the document as it was before a run of typing or of deleting, a cut or paste, or the changes the
		// program makes in one turn of the message loop (a format, a list, a link): Mono's box would record the selections and
		// formats set on each key as well.
		private readonly Stack<KeyValuePair<int, byte[]>> undoSteps = new Stack<KeyValuePair<int, byte[]>>(), redoSteps = new Stack<KeyValuePair<int, byte[]>>();
		private string editing;
		private int editAt, loading;
		private bool turn;
		private StatusBar statusBar;

		public event EventHandler InputPositionChanged;
		public event EventHandler Changed;
		public event EventHandler PageChanged;
		public event HypertextLinkEventHandler HypertextLinkClicked;
		public event DocumentLinkEventHandler DocumentLinkClicked;
		public event ImageEventHandler ImageDoubleClicked;
		public event ImageEventHandler ImageRightClicked;
		public event HeaderFooterEventHandler HeaderFooterActivated;
		public event HeaderFooterEventHandler HeaderFooterDeactivated;
		public event TextContextMenuEventHandler TextContextMenuOpening;

		public TextControl()
		{
			HideSelection = false;
			DetectUrls = false;
			DefaultBack = SelectionBackColor;
			Selection = new Selection(this);
			InputFormat = new InputFormat(this);
			ParagraphStyles = new ParagraphStyleCollection(this);
			InlineStyles = new InlineStyleCollection(this);
			HypertextLinks = new HypertextLinkCollection(this);
			DocumentLinks = new DocumentLinkCollection(this);
			DocumentTargets = new DocumentTargetCollection(this);
			Images = new ImageCollection(this);
			Tables = new TableCollection(this);
			Sections = new SectionCollection(this);
			TextChars = new TextCharCollection(this);
			Paragraphs = new ParagraphCollection(this);
			MisspelledWords = new MisspelledWordCollection(this);
			ParagraphStyles.Add(new ParagraphStyle("[Normal]") { FontName = Font.Name, FontSize = (int)(Font.SizeInPoints * 20) });
		}

		public Selection Selection { get; private set; }
		public InputFormat InputFormat { get; private set; }
		public ParagraphStyleCollection ParagraphStyles { get; private set; }
		public InlineStyleCollection InlineStyles { get; private set; }
		public HypertextLinkCollection HypertextLinks { get; private set; }
		public DocumentLinkCollection DocumentLinks { get; private set; }
		public DocumentTargetCollection DocumentTargets { get; private set; }
		public ImageCollection Images { get; private set; }
		public TableCollection Tables { get; private set; }
		public SectionCollection Sections { get; private set; }
		public TextCharCollection TextChars { get; private set; }
		public ParagraphCollection Paragraphs { get; private set; }
		public MisspelledWordCollection MisspelledWords { get; private set; }
		public TXSpell.TXSpellChecker SpellChecker { get; set; }
		public RulerBar RulerBar { get; set; }
		public bool IsSpellCheckingEnabled { get; set; }
		public bool IsHyphenationEnabled { get; set; }
		public bool ControlChars { get; set; }
		public bool DocumentTargetMarkers { get; set; }
		public bool AllowDrag { get; set; }
		public bool AllowUndo { get; set; } = true;
		public ViewMode ViewMode { get; set; }
		public HeaderFooterActivationStyle HeaderFooterActivationStyle { get; set; }
		public string FormattingPrinter { get; set; }

		public StatusBar StatusBar
		{
			get { return statusBar; }
			set { statusBar = value; UpdateStatusBar(); }
		}

		public EditMode EditMode
		{
			get { return editMode; }
			set { editMode = value; ReadOnly = value != EditMode.Edit; }
		}

		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle; }
			set { base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public new ScrollBars ScrollBars
		{
			get { return (ScrollBars)((int)base.ScrollBars & 3); }
			set { base.ScrollBars = (RichTextBoxScrollBars)value; }
		}

		public override string Text
		{
			get { return Run(() => base.Text); }
			set
			{
				if (Forwarded(() => Text = value))
					return;
				Fields.Clear();
				Busy++;
				base.Text = value;
				Busy--;
				lastLength = TextLength;
			}
		}

		// Mono's box loses a font set at an empty selection when the caret is placed again, and at a line's end types into
		// the run before a last one-character run: the font is kept here for the text typed on from there, with the colour
		// there, and the character before the typed text keeps its own font and colour.
		public new Font SelectionFont
		{
			get { return SelectionLength == 0 && typing != null && SelectionStart == typingAt ? typing : base.SelectionFont; }
			set
			{
				if (SelectionLength > 0)
				{
					base.SelectionFont = value;
					return;
				}
				if (typing == null || typingFrom != SelectionStart || typingAt != SelectionStart)
				{
					before = SelectionFont ?? Font;
					typingColor = beforeColor = SelectionColor;
				}
				typing = value;
				typingFrom = typingAt = SelectionStart;
			}
		}

		// Mono's box counts each line break in the selection twice in SelectionLength; the selected text has the length.
		public new int SelectionLength { get { return SelectedText.Length; } }

		// The text typed on at a link's end gets the font and colour of the text before the link; at the end of the text Mono's
		// box also types after a last character following the link into the link's run: the text typed there gets them too.
		internal void TypeAfter(TextField link, Font font, Color color)
		{
			if (Forwarded(() => TypeAfter(link, font, color)))
				return;
			int start = SelectionStart, length = SelectionLength, end = link.Pos + link.Len;
			Busy++;
			Select(end == TextLength - 1 ? end + 1 : end, 0);
			SelectionFont = font;
			typingColor = color;
			if (SelectionStart > end)
			{
				before = font;
				beforeColor = color;
			}
			Select(start, length);
			Busy--;
		}

		public bool CanCopy { get { return SelectionLength > 0; } }
		public new bool CanPaste { get { return !ReadOnly && Clipboard.ContainsText(); } }
		public new bool CanUndo { get { return undoSteps.Count > 0; } }
		public new bool CanRedo { get { return redoSteps.Count > 0; } }

		public new System.Windows.Forms.HorizontalAlignment SelectionAlignment
		{
			get { return base.SelectionAlignment; }
			set { Undoable(); base.SelectionAlignment = value; }
		}

		public new int SelectionIndent
		{
			get { return base.SelectionIndent; }
			set { Undoable(); base.SelectionIndent = value; }
		}

		// A step is kept before an edit of the kind given ("type", "delete") unless it goes on from where the last one of that kind
		// ended, and before the program's changes unless one was kept in the same turn.
		internal void Undoable(string kind = null)
		{
			if (Busy > 0 || loading > 0 || !AllowUndo || !IsHandleCreated)
				return;
			bool goesOn = kind == null ? turn : kind == editing && SelectionStart == editAt && SelectionLength == 0;
			editing = kind;
			if (goesOn)
				return;
			if (kind == null)
			{
				turn = true;
				BeginInvoke((Action)(() => turn = false));
			}
			undoSteps.Push(Step());
			redoSteps.Clear();
		}

		private KeyValuePair<int, byte[]> Step()
		{
			return new KeyValuePair<int, byte[]>(SelectionStart, Formats.Write(this, StreamType.InternalUnicodeFormat));
		}

		public new void Undo()
		{
			Restore(undoSteps, redoSteps);
		}

		public new void Redo()
		{
			Restore(redoSteps, undoSteps);
		}

		// The document goes back to the step, and the one it leaves is kept on the other stack; headers and footers stay.
		private void Restore(Stack<KeyValuePair<int, byte[]>> from, Stack<KeyValuePair<int, byte[]>> to)
		{
			if (Forwarded(() => Restore(from, to)) || from.Count == 0 || ReadOnly)
				return;
			to.Push(Step());
			KeyValuePair<int, byte[]> step = from.Pop();
			HeadersAndFooters headers = Sections.GetItem().HeadersAndFooters;
			Load(Formats.Read(step.Value, StreamType.InternalUnicodeFormat, null), true);
			Sections.GetItem().HeadersAndFooters = headers;
			editing = null;
			Select(Math.Min(step.Key, TextLength), 0);
			ScrollToCaret();
		}

		public new void ClearUndo()
		{
			undoSteps.Clear();
			redoSteps.Clear();
			editing = null;
			base.ClearUndo();
		}

		public new void Paste()
		{
			Undoable();
			base.Paste();
		}

		// Ctrl+Z and Ctrl+Y go to the control's own undo.
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (!ReadOnly && keyData == (Keys.Control | Keys.Z))
				Undo();
			else if (!ReadOnly && keyData == (Keys.Control | Keys.Y))
				Redo();
			else
				return base.ProcessCmdKey(ref msg, keyData);
			return true;
		}

		public new int ZoomFactor
		{
			get { return (int)Math.Round(base.ZoomFactor * 100); }
			set { base.ZoomFactor = value / 100f; }
		}

		public InputPosition InputPosition
		{
			get { return new InputPosition(SelectionStart) { Owner = this }; }
			set { Select(value.At.HasValue ? CharAt(value.At.Value) : value.TextPosition, 0); }
		}

		// Scroll offset in twips from the document origin.
		public Point ScrollLocation
		{
			get
			{
				Point origin = GetPositionFromCharIndex(0);
				return new Point(-origin.X * Twips, -origin.Y * Twips);
			}
			set
			{
				Busy++;
				int start = SelectionStart, length = SelectionLength;
				Select(CharAt(new Point(value.X, value.Y + ClientSize.Height * Twips)), 0);
				ScrollToCaret();
				Select(start, length);
				Busy--;
			}
		}

		public int Pages { get { return Layout().Count; } }

		// A call from another thread is made again on the control's own thread while the control has a window, as the
		// real control does; true when it was.
		internal bool Forwarded(Action call)
		{
			if (!IsHandleCreated || !InvokeRequired)
				return false;
			Invoke(call);
			return true;
		}

		internal T Run<T>(Func<T> call)
		{
			T result = default(T);
			return Forwarded(() => result = call()) ? result : call();
		}

		// Empties the document with its headers and footers.
		public new void Clear()
		{
			Text = "";
			Sections.GetItem().HeadersAndFooters = new HeadersAndFooters();
		}

		public void Create()
		{
		}

		// Character index under a point given in twips from the document origin.
		internal int CharAt(Point twips)
		{
			Point origin = ScrollLocation;
			return GetCharIndexFromPosition(new Point((twips.X - origin.X) / Twips, (twips.Y - origin.Y) / Twips));
		}

		internal int CharAtClient(Point pixel)
		{
			int index = GetCharIndexFromPosition(pixel);
			return index < TextLength && GetPositionFromCharIndex(index).X > pixel.X && index > 0 ? index - 1 : index;
		}

		#region Editing

		// Replaces a range of the text and moves the fields after it; the caret ends after the new text.
		internal void Replace(int start, int length, string text)
		{
			if (Forwarded(() => Replace(start, length, text)))
				return;
			text = text.Replace("\r\n", "\n");
			Undoable();
			Busy++;
			bool readOnly = ReadOnly;
			base.ReadOnly = false;
			Select(start, length);
			SelectedText = text;
			base.ReadOnly = readOnly;
			Busy--;
			Shift(start, length, text.Length);
			Select(start + text.Length, 0);
			lastLength = TextLength;
			OnChanged();
		}

		internal void Shift(int at, int removed, int inserted)
		{
			foreach (TextField field in Fields.ToList())
			{
				int end = field.Pos + field.Len;
				if (removed > 0 && end > at)
				{
					int cut = Math.Min(end, at + removed) - Math.Max(field.Pos, at);
					if (field.Pos >= at + removed)
						field.Pos -= removed;
					else
					{
						field.Pos = Math.Min(field.Pos, at);
						field.Len -= Math.Max(cut, 0);
						if (field.Len <= 0 && !(field is DocumentTarget))
							Fields.Remove(field);
					}
				}
				bool grows = field is Table || field is ListRange || field is StyleRange && ((StyleRange)field).Paragraph;
				if (inserted > 0)
				{
					if (field.Pos > at || field.Pos == at && !grows)
						field.Pos += inserted;
					else if (at < field.Pos + field.Len || grows && at == field.Pos + field.Len)
						field.Len += inserted;
				}
			}
		}

		// The selected paragraphs become a list of the type, or leave their lists. Mono's box neither keeps nor draws
		// bullets: a list's paragraphs are indented and their markers drawn in the indent.
		internal void SetList(ListType type)
		{
			if (Forwarded(() => SetList(type)))
				return;
			Undoable();
			int start = Paragraphs.GetItem(SelectionStart).Start - 1, end = Text.IndexOf('\n', SelectionStart + SelectionLength);
			end = end < 0 ? TextLength : end;
			foreach (ListRange list in Fields.OfType<ListRange>().Where(l => l.Pos <= end && start <= l.Pos + l.Len).ToList())
			{
				Fields.Remove(list);
				if (list.Pos < start)
					Fields.Add(new ListRange { Owner = this, Type = list.Type, Pos = list.Pos, Len = start - 1 - list.Pos });
				if (list.Pos + list.Len > end)
					Fields.Add(new ListRange { Owner = this, Type = list.Type, Pos = end + 1, Len = list.Pos + list.Len - end - 1 });
			}
			if (type != ListType.None)
				Fields.Add(new ListRange { Owner = this, Type = type, Pos = start, Len = end - start });
			Indent(start, end - start, type == ListType.None ? 0 : ListIndent);
			Invalidate();
			OnChanged();
		}

		private const BindingFlags Member = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// Mono's box keeps an indent on its lines (RTF's \li sets it), but its SelectionIndent does nothing: the lines get it here, and
		// the indent Mono gives a line that wraps on into the next.
		internal void Indent(int start, int length, int pixels)
		{
			EachLine(start, length, (line, document) =>
			{
				line.GetType().GetProperty("Indent", Member).SetValue(line, pixels);
				line.GetType().GetProperty("HangingIndent", Member).SetValue(line, pixels);
			});
		}

		// Mono's box keeps the runs a format change splits, and places a run that follows one in another font as if the line were all
		// in that font (text typed bold at a line's end was drawn apart): the line's runs of equal format are joined.
		private static void Streamline(object line, object document)
		{
			line.GetType().GetMethod("Streamline", Member).Invoke(line, new[] { document.GetType().GetProperty("Lines", Member).GetValue(document) });
		}

		// Each of Mono's own lines over the range, laid out and drawn again after.
		private void EachLine(int start, int length, Action<object, object> change)
		{
			object document = typeof(TextBoxBase).GetField("document", Member)?.GetValue(this);
			MethodInfo line = document?.GetType().GetMethod("GetLine", Member);
			if (line == null)
				return;
			int first = GetLineFromCharIndex(start), last = GetLineFromCharIndex(start + length);
			for (int n = first; n <= last; n++)
			{
				object l = line.Invoke(document, new object[] { n + 1 });
				change(l, document);
				l.GetType().GetField("recalc", Member).SetValue(l, true);
			}
			document.GetType().GetMethod("UpdateView", Member, null, new[] { line.ReturnType, typeof(int), typeof(int) }, null).Invoke(document, new[] { line.Invoke(document, new object[] { first + 1 }), last - first, 0 });
		}

		private readonly ConditionalWeakTable<object, float[]> kerned = new ConditionalWeakTable<object, float[]>();

		// Mono lays out a line by measuring it from its start up to each character in that character's font, as if the whole line
		// were in it: a run after one in another font was drawn apart, and the caret after bold text stood right of it. It also counts
		// a tab twice, in the text measured and on its own, while it draws the text after a tab from the tab's end: a table cell's text
		// typed after a tab was placed right of where it is drawn, and not drawn again. Each run from the first that changes the font or
		// holds a tab is measured from its own start or its last tab's end (once per layout of the line), and the caret placed again.
		private void Kern()
		{
			object document = typeof(TextBoxBase).GetField("document", Member)?.GetValue(this);
			MethodInfo measure = typeof(TextBoxBase).Assembly.GetType("System.Windows.Forms.TextBoxTextRenderer")?.GetMethod("MeasureText");
			if (document == null || measure == null)
				return;
			bool moved = false;
			using (Graphics g = CreateGraphics())
				for (int n = 1; n <= (int)document.GetType().GetProperty("Lines", Member).GetValue(document); n++)
				{
					object line = document.GetType().GetMethod("GetLine", Member).Invoke(document, new object[] { n });
					// A line Mono wraps off a paragraph is made anew without the paragraph's indent (a list's): it is given it and laid out again.
					object above = n > 1 ? document.GetType().GetMethod("GetLine", Member).Invoke(document, new object[] { n - 1 }) : null;
					object indent = above?.GetType().GetProperty("Indent", Member).GetValue(above);
					if (above != null && above.GetType().GetField("ending", Member).GetValue(above).ToString() == "Wrap" && !indent.Equals(line.GetType().GetProperty("Indent", Member).GetValue(line)))
					{
						line.GetType().GetProperty("Indent", Member).SetValue(line, indent);
						line.GetType().GetProperty("HangingIndent", Member).SetValue(line, indent);
						line.GetType().GetField("recalc", Member).SetValue(line, true);
						document.GetType().GetMethod("UpdateView", Member, null, new[] { line.GetType(), typeof(int), typeof(int) }, null).Invoke(document, new[] { line, 0, 0 });
						moved = true;
					}
					string text = line.GetType().GetField("text", Member).GetValue(line).ToString();
					float[] widths = (float[])line.GetType().GetField("widths", Member).GetValue(line), done;
					if (kerned.TryGetValue(line, out done) && widths.Take(text.Length + 1).SequenceEqual(done))
						continue;
					Font first = null;
					bool mixed = false;
					for (object tag = line.GetType().GetField("tags", Member).GetValue(line); tag != null; tag = tag.GetType().GetProperty("Next").GetValue(tag))
					{
						Font font = (Font)tag.GetType().GetProperty("Font").GetValue(tag);
						int start = (int)tag.GetType().GetProperty("Start").GetValue(tag) - 1, end = Math.Min(text.Length, start + (int)tag.GetType().GetProperty("Length").GetValue(tag));
						if (end <= start)
							continue;
						first = first ?? font;
						mixed |= !font.Equals(first) || text.IndexOf('\t', start, end - start) >= 0;
						for (int k = start, from = start; mixed && k < end; k++)
						{
							float x = char.IsWhiteSpace(text[k]) ? widths[k] + ((SizeF)tag.GetType().GetMethod("SizeOfPosition").Invoke(tag, new object[] { g, k })).Width
								: widths[from] + ((SizeF)measure.Invoke(null, new object[] { g, text.Substring(from, k + 1 - from), font })).Width;
							from = text[k] == '\t' ? k + 1 : from;
							moved |= x != widths[k + 1];
							widths[k + 1] = x;
						}
					}
					if (mixed)
					{
						kerned.Remove(line);
						kerned.Add(line, widths.Take(text.Length + 1).ToArray());
					}
				}
			if (!moved)
				return;
			document.GetType().GetMethod("UpdateCaret", Member).Invoke(document, null);
			// Mono drew again only what it had placed apart (after a Backspace, the end of the line as it measured it): all is drawn anew.
			Invalidate();
		}

		// The run Mono keeps each character of the text in, in order: its reading through a selection per character was slow, and
		// gave the text's last character and the first of a wrapped line the format of the one before.
		internal IEnumerable<object> Runs()
		{
			object document = typeof(TextBoxBase).GetField("document", Member).GetValue(this);
			for (int n = 1; n <= (int)document.GetType().GetProperty("Lines", Member).GetValue(document); n++)
			{
				object line = document.GetType().GetMethod("GetLine", Member).Invoke(document, new object[] { n });
				object tag = line.GetType().GetField("tags", Member).GetValue(line), next;
				for (int k = 0; k < line.GetType().GetField("text", Member).GetValue(line).ToString().Length; k++)
				{
					while ((next = tag.GetType().GetProperty("Next").GetValue(tag)) != null && k >= (int)tag.GetType().GetProperty("Start").GetValue(tag) - 1 + (int)tag.GetType().GetProperty("Length").GetValue(tag))
						tag = next;
					yield return tag;
				}
			}
		}

		internal void Synced()
		{
			lastLength = TextLength;
		}

		internal void AddField(TextField field, int pos, string text)
		{
			if (Forwarded(() => AddField(field, pos, text)))
				return;
			Replace(pos, 0, text);
			field.Owner = this;
			field.Pos = pos;
			field.Len = text.Length;
			Fields.Add(field);
		}

		internal void RemoveField(TextField field)
		{
			if (Forwarded(() => RemoveField(field)))
				return;
			Fields.Remove(field);
			if (field.Len > 0)
				Replace(field.Pos, field.Len, "");
		}

		// Applies a font change to each run of equal font in the range, or to the typing font when the range is empty.
		internal void FormatRange(int start, int length, Func<Font, Font> change, Action apply = null)
		{
			if (Forwarded(() => FormatRange(start, length, change, apply)))
				return;
			if (length > 0 || apply != null)
				Undoable();
			Busy++;
			int s0 = SelectionStart, l0 = SelectionLength;
			string text = base.Text;
			try
			{
				if (length == 0)
				{
					Select(start, 0);
					if (change != null)
						SelectionFont = change(SelectionFont ?? Font);
					apply?.Invoke();
				}
				for (int i = start; i < start + length;)
				{
					Select(i, 1);
					Font font = SelectionFont ?? Font;
					int j = i + 1;
					if (change != null)
						for (; j < start + length; j++)
						{
							Select(j, 1);
							if (!font.Equals(SelectionFont))
								break;
						}
					else
						j = start + length;
					// Mono formats the next line's first character too when a range ends with a line break: the break is left out.
					Select(i, j - i - (j - i > 1 && j <= text.Length && text[j - 1] == '\n' ? 1 : 0));
					if (change != null)
						SelectionFont = change(font);
					apply?.Invoke();
					i = j;
				}
			}
			finally
			{
				Select(s0, l0);
				Busy--;
			}
		}

		// The box forgets the formatting it was given before it had a window: it is put back.
		protected override void CreateHandle()
		{
			Content before = TextLength > 0 ? Content.From(this) : null;
			int start = SelectionStart, length = SelectionLength;
			base.CreateHandle();
			if (before == null)
				return;
			Busy++;
			before.Format(this, 0);
			Select(start, length);
			Busy--;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (Busy == 0)
			{
				int delta = TextLength - lastLength;
				if (delta > 0)
					Shift(SelectionStart - delta, 0, delta);
				else if (delta < 0)
					Shift(SelectionStart, -delta, 0);
				lastLength = TextLength;
				if (typing != null && delta > 0 && SelectionStart - delta == typingAt)
				{
					typingAt = SelectionStart;
					// Typed on over a line break, the format goes on from the new line's start: Mono's box ended the program when a
					// format was set over the break and a line longer than the one above it.
					if (GetLineFromCharIndex(typingFrom) != GetLineFromCharIndex(typingAt))
						typingFrom = GetFirstCharIndexFromLine(GetLineFromCharIndex(typingAt));
					Busy++;
					if (typingFrom > 0 && GetLineFromCharIndex(typingFrom - 1) == GetLineFromCharIndex(typingFrom))
					{
						Select(typingFrom - 1, 1);
						base.SelectionFont = before;
						SelectionColor = beforeColor;
					}
					Select(typingFrom, typingAt - typingFrom);
					base.SelectionFont = typing;
					SelectionColor = typingColor;
					EachLine(typingAt, 0, Streamline);
					Select(typingAt, 0);
					Busy--;
				}
				else
					typing = null;
				// Mono gives a line split off a list paragraph no indent.
				foreach (ListRange list in Fields.OfType<ListRange>().Where(l => l.Pos <= SelectionStart && SelectionStart <= l.Pos + l.Len).ToList())
					Indent(list.Pos, list.Len, ListIndent);
			}
			if (!AllowUndo)
				ClearUndo();
			base.OnTextChanged(e);
			if (Busy == 0)
				OnChanged();
		}

		internal void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			if (Busy > 0)
				return;
			UpdateStatusBar();
			if (InputPositionChanged != null)
				InputPositionChanged(this, EventArgs.Empty);
		}

		private int lastPage;

		private void UpdateStatusBar()
		{
			if (statusBar == null && PageChanged == null)
				return;
			// Estimated from the caret's line, as a full layout on every caret move would be slow.
			SectionFormat f = Sections.GetItem().Format;
			int page = 1 + (int)((InputPosition.Line - 1) * Font.GetHeight(100) / (f.PageSize.Height - f.PageMargins.Top - f.PageMargins.Bottom));
			if (page != lastPage && PageChanged != null)
				PageChanged(this, EventArgs.Empty);
			lastPage = page;
			if (statusBar != null)
				statusBar.Show(InputPosition.Line, InputPosition.Column, page);
		}

		// The runs are placed before the box draws; then each list paragraph's bullet or number is drawn in the indent of its first line.
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x000F)
				Kern();
			// A key that types or deletes, or cuts or pastes in Mono's box, is an edit to undo; a new line begins a new run of typing.
			int key = unchecked((int)m.WParam.ToInt64());
			Keys keys = (Keys)key | ModifierKeys;
			string kind = ReadOnly ? null : m.Msg == 0x0102 ? (key == 8 || key == 127 ? "delete" : key >= 32 || key == 13 ? "type" : null)
				: m.Msg == 0x0100 ? (keys == Keys.Delete ? "delete" : keys == (Keys.Control | Keys.X) || keys == (Keys.Shift | Keys.Delete) || keys == (Keys.Shift | Keys.Insert) ? "" : null) : null;
			if (kind != null)
			{
				if (key == 13)
					editing = null;
				Undoable(kind == "" ? null : kind);
			}
			// Enter at a line's end puts the break in the run Mono finds for the line's end, the one before a last one-character run
			// (a "." after a link), and the character takes that run's format: it gets its own back.
			string all = key == 13 && kind == "type" && SelectionLength == 0 ? base.Text : null;
			int last = SelectionStart - 1;
			object run = all != null && last >= 0 && all[last] != '\n' && (last + 1 == all.Length || all[last + 1] == '\n') ? Runs().ElementAtOrDefault(last) : null;
			base.WndProc(ref m);
			if (run != null)
			{
				Busy++;
				int caret = SelectionStart;
				Select(last, 1);
				base.SelectionFont = (Font)run.GetType().GetProperty("Font").GetValue(run);
				SelectionColor = (Color)run.GetType().GetProperty("Color").GetValue(run);
				Select(caret, 0);
				Busy--;
			}
			if (kind != null)
				editAt = SelectionStart;
			if (m.Msg != 0x000F || !Fields.OfType<ListRange>().Any())
				return;
			string text = Text;
			int number = 0;
			using (Graphics g = CreateGraphics())
			using (Brush brush = new SolidBrush(ForeColor), back = new SolidBrush(BackColor))
				for (int p = 0; p >= 0 && p <= text.Length; p = text.IndexOf('\n', p) < 0 ? -1 : text.IndexOf('\n', p) + 1)
				{
					ListRange list = ListRange.At(Fields, p);
					number = list != null && list.Type == ListType.Numbered ? number + 1 : 0;
					if (list == null)
						continue;
					string marker = list.Type == ListType.Numbered ? number + "." : "\u2022";
					Point at = GetPositionFromCharIndex(p);
					g.FillRectangle(back, at.X - ListIndent, at.Y, ListIndent, Font.Height);
					g.DrawString(marker, Font, brush, at.X - ListIndent + 4, at.Y);
				}
		}

		#endregion

		#region Mouse

		private TextField FieldAt(Point pixel)
		{
			if (TextLength == 0)
				return null;
			int index = CharAtClient(pixel);
			return Fields.FirstOrDefault(f => f.Len > 0 && !(f is Table) && !(f is StyleRange) && !(f is ListRange) && index >= f.Pos && index < f.Pos + f.Len);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			TextField field = FieldAt(e.Location);
			Cursor = field is HypertextLink || field is DocumentLink ? Cursors.Hand : Cursors.IBeam;
			base.OnMouseMove(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			TextField field = FieldAt(e.Location);
			if (e.Button == MouseButtons.Left && field is HypertextLink && HypertextLinkClicked != null)
				HypertextLinkClicked(this, new HypertextLinkEventArgs((HypertextLink)field));
			if (e.Button == MouseButtons.Left && field is DocumentLink && DocumentLinkClicked != null)
				DocumentLinkClicked(this, new DocumentLinkEventArgs((DocumentLink)field));
			if (e.Button == MouseButtons.Right && field is Image && ImageRightClicked != null)
				ImageRightClicked(this, new ImageEventArgs((Image)field));
			base.OnMouseDown(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			TextField field = FieldAt(e.Location);
			if (field is Image && ImageDoubleClicked != null)
				ImageDoubleClicked(this, new ImageEventArgs((Image)field));
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && ContextMenuStrip != null && TextContextMenuOpening != null)
			{
				TextContextMenuEventArgs args = new TextContextMenuEventArgs();
				TextContextMenuOpening(this, args);
				if (!args.Cancel)
					ContextMenuStrip.Show(this, e.Location);
			}
			base.OnMouseUp(e);
		}

		#endregion

		#region Load and save

		public void Load(byte[] data, BinaryStreamType type)
		{
			Load(Formats.Read(data, (StreamType)type, null), true);
		}

		public void Load(string text, StringStreamType type, LoadSettings settings = null)
		{
			Load(Formats.Read(text, (StreamType)type, settings), true);
		}

		internal void Load(Content content, bool whole)
		{
			if (Forwarded(() => Load(content, whole)))
				return;
			if (!whole)
				Undoable();
			// Mono's box lays out the document once, after the whole content is in (laid out at each run, 60 lines took seconds).
			object document = typeof(TextBoxBase).GetField("document", Member).GetValue(this);
			document.GetType().GetMethod("SuspendRecalc", Member).Invoke(document, null);
			loading++;
			try
			{
				if (whole)
				{
					Clear();
					ParagraphStyles.Clear();
					InlineStyles.Clear();
				}
				content.Insert(this, whole);
			}
			finally
			{
				loading--;
				document.GetType().GetMethod("ResumeRecalc", Member).Invoke(document, new object[] { true });
			}
		}

		public void Save(out byte[] data, BinaryStreamType type)
		{
			data = Formats.Write(this, (StreamType)type);
		}

		public void Save(string filename, StreamType type)
		{
			File.WriteAllBytes(filename, Formats.Write(this, type));
		}

		// Asks for a file name among the given formats and saves the document in the chosen one.
		public void Save(StreamType types, SaveSettings settings)
		{
			StreamType[] offered = Enum.GetValues(typeof(StreamType)).Cast<StreamType>().Where(t => t != StreamType.All && (types & t) == t && Formats.Extension(t) != null).ToArray();
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = string.Join("|", offered.Select(t => t + "|*." + Formats.Extension(t)));
				if (dialog.ShowDialog(this) == DialogResult.OK)
					Save(dialog.FileName, offered[dialog.FilterIndex - 1]);
			}
		}

		#endregion

		#region Pages and printing

		internal List<Page> Layout()
		{
			return Run(() => Page.Layout(this));
		}

		public Page[] GetPages()
		{
			List<Page> pages = Layout();
			pages.Insert(0, null);
			return pages.ToArray();
		}

		public void Print(PrintDocument document)
		{
			Print(document, false);
		}

		public void Print(string documentName)
		{
			using (PrintDocument document = new PrintDocument { DocumentName = documentName })
				Print(document, false);
		}

		public void PrintPreview(string documentName)
		{
			using (PrintDocument document = new PrintDocument { DocumentName = documentName })
				Print(document, true);
		}

		private void Print(PrintDocument document, bool preview)
		{
			if (Forwarded(() => Print(document, preview)))
				return;
			List<Page> pages = null;
			int index = 0;
			PrintEventHandler begin = (s, e) => { pages = Layout(); index = 0; };
			PrintPageEventHandler handler = (s, e) =>
			{
				// Hundredths of an inch as points scaled: Mono's printer graphics places text in points whatever its page unit, and takes the transform for all.
				System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
				e.Graphics.PageUnit = GraphicsUnit.Point;
				e.Graphics.ScaleTransform(0.72f, 0.72f);
				if (index < pages.Count)
					pages[index].Draw(e.Graphics);
				e.Graphics.Restore(state);
				e.HasMorePages = ++index < pages.Count;
			};
			document.BeginPrint += begin;
			document.PrintPage += handler;
			try
			{
				if (preview)
					using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
						dialog.ShowDialog(this);
				else
					document.Print();
			}
			finally
			{
				document.BeginPrint -= begin;
				document.PrintPage -= handler;
			}
		}

		#endregion

		#region Find

		public int Find(string text, int start, FindOptions options)
		{
			StringComparison comparison = (options & FindOptions.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			string all = base.Text;
			if ((options & FindOptions.Reverse) != 0)
				return start <= 0 ? -1 : all.LastIndexOf(text, Math.Min(start, all.Length) - 1, comparison);
			return start > all.Length ? -1 : all.IndexOf(text, start, comparison);
		}

		public void Find()
		{
			string text = Dialogs.Prompt(this, "Find", SelectedText, null);
			if (string.IsNullOrEmpty(text))
				return;
			int pos = Find(text, SelectionStart + SelectionLength, FindOptions.None);
			if (pos < 0)
				pos = Find(text, 0, FindOptions.None);
			if (pos >= 0)
				Select(pos, text.Length);
		}

		public void Replace()
		{
			string replacement = null;
			string text = Dialogs.Prompt(this, "Replace", SelectedText, r => replacement = r);
			if (string.IsNullOrEmpty(text) || replacement == null)
				return;
			for (int pos = Find(text, 0, FindOptions.None); pos >= 0; pos = Find(text, pos + replacement.Length, FindOptions.None))
				Replace(pos, text.Length, replacement);
		}

		#endregion

		#region Dialogs

		public DialogResult FontDialog()
		{
			using (FontDialog dialog = new FontDialog { Font = SelectionFont ?? Font, Color = SelectionColor, ShowColor = true })
			{
				DialogResult result = dialog.ShowDialog(this);
				if (result == DialogResult.OK)
				{
					Selection.FontName = dialog.Font.Name;
					Selection.FontSize = (int)(dialog.Font.SizeInPoints * 20);
					Selection.Bold = dialog.Font.Bold;
					Selection.Italic = dialog.Font.Italic;
					Selection.ForeColor = dialog.Color;
				}
				return result;
			}
		}

		public DialogResult ParagraphFormatDialog()
		{
			return Dialogs.Edit(this, "Paragraph", Selection.ParagraphFormat);
		}

		public DialogResult TabDialog()
		{
			return Dialogs.Edit(this, "Tabs", Selection.ParagraphFormat);
		}

		public DialogResult ListFormatDialog()
		{
			return Dialogs.Edit(this, "List", Selection.ListFormat);
		}

		public DialogResult TableFormatDialog()
		{
			Table table = Tables.GetItem();
			return table == null ? DialogResult.Cancel : Dialogs.Edit(this, "Table", table);
		}

		public DialogResult SectionFormatDialog(int page)
		{
			return Dialogs.Edit(this, "Page", Sections.GetItem().Format);
		}

		public DialogResult ImageAttributesDialog()
		{
			Image image = Images.Cast<Image>().FirstOrDefault(i => i.Pos == SelectionStart || i.Pos == SelectionStart - 1);
			return image == null ? DialogResult.Cancel : Dialogs.Edit(this, "Image", image);
		}

		public DialogResult FormattingStylesDialog()
		{
			FormattingStyle[] styles = ParagraphStyles.Cast<FormattingStyle>().Concat(InlineStyles.Cast<FormattingStyle>()).ToArray();
			DialogResult result = Dialogs.Edit(this, "Styles", styles);
			if (result == DialogResult.OK)
				foreach (FormattingStyle style in styles)
					style.Apply();
			return result;
		}

		public DialogResult LanguageDialog()
		{
			CultureInfo culture = Selection.Culture;
			DialogResult result = Dialogs.Choose(this, "Language", CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(c => c.DisplayName).ToArray(), ref culture);
			if (result == DialogResult.OK)
				Selection.Culture = culture;
			return result;
		}

		// Walks the misspelled words; each one is selected and may be replaced by a suggestion.
		public DialogResult SpellCheckDialog()
		{
			for (MisspelledWord word = MisspelledWords.Next(0); word != null; word = MisspelledWords.Next(word.Pos + word.Len))
			{
				Select(word.Pos, word.Len);
				ScrollToCaret();
				string choice = word.Text;
				if (Dialogs.Choose(this, word.Text, SpellChecker.Suggest(word.Text, 10).DefaultIfEmpty(word.Text).ToArray(), ref choice) != DialogResult.OK)
					return DialogResult.Cancel;
				if (choice != word.Text)
					Replace(word.Pos, word.Len, choice);
			}
			return DialogResult.OK;
		}

		#endregion
	}

	public class ServerTextControl : TextControl
	{
	}

	public class LoadSettings
	{
		public string DocumentBasePath { get; set; }
		public PDFImportSettings PDFImportSettings { get; set; }
	}

	public class SaveSettings
	{
	}
}

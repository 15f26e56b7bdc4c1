// Stand-in for TX Text Control (TXTextControl): sections, headers and footers, pages laid out from the text, the status and ruler bars, and the small dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
	/// <summary>
	/// Imitates TX Text Control's page side with a single section. Page.Layout breaks the control's
	/// text into lines and pages by measuring words with GDI+ at 100 dpi, using the section's page
	/// size and margins in hundredths of an inch. Each Page keeps its lines, fonts, list markers
	/// and header and footer. Draw and GetImage render a page from that data. Pdf.Write turns the
	/// same pages into PDF text objects, and Dialogs builds the small modal forms.
	/// </summary>
	public class PageMargins
	{
		public float Left { get; set; } = 100;
		public float Right { get; set; } = 100;
		public float Top { get; set; } = 100;
		public float Bottom { get; set; } = 100;
	}

	// Sizes in hundredths of an inch.
	public class SectionFormat
	{
		public SizeF PageSize { get; set; } = new SizeF(827, 1169);
		public PageMargins PageMargins { get; set; } = new PageMargins();
	}

	public class Section
	{
		internal Section()
		{
		}

		public SectionFormat Format { get; private set; } = new SectionFormat();
		public HeadersAndFooters HeadersAndFooters { get; internal set; } = new HeadersAndFooters();
	}

	// One section for the whole document; a section break starts a new page or a new line.
	public class SectionCollection
	{
		private readonly TextControl tc;
		private readonly Section section = new Section();

		internal SectionCollection(TextControl tc)
		{
			this.tc = tc;
		}

		public Section GetItem()
		{
			return section;
		}

		/// <summary>
		/// The break is written into the selection as a form feed or a line feed, and the call
		/// always returns true. No further Section is ever created, so GetItem keeps returning the
		/// same one, whereas in TX Text Control a section break adds a new section.
		/// </summary>
		public bool Add(SectionBreakKind kind)
		{
			tc.Selection.Text = kind == SectionBreakKind.BeginAtNewPage ? "\f" : "\n";
			return true;
		}
	}

	public class HeaderFooter
	{
		internal readonly TextControl Box = new TextControl();

		internal HeaderFooter()
		{
			PageNumberFields = new FieldCollection<PageNumberField>(Box);
		}

		public Selection Selection { get { return Box.Selection; } }
		public FieldCollection<PageNumberField> PageNumberFields { get; private set; }

		// The text for a page, with its page number fields filled in.
		internal string TextFor(int page)
		{
			string text = Box.Text;
			foreach (PageNumberField field in PageNumberFields.Reverse())
				text = text.Substring(0, field.Pos) + (page + int.Parse(field.InitialText) - 1) + text.Substring(field.Pos + field.Len);
			return text;
		}
	}

	public class HeadersAndFooters
	{
		private readonly Dictionary<HeaderFooterType, HeaderFooter> items = new Dictionary<HeaderFooterType, HeaderFooter>();

		public bool Add(HeaderFooterType type)
		{
			if (items.ContainsKey(type))
				return false;
			items[type] = new HeaderFooter();
			return true;
		}

		public HeaderFooter GetItem(HeaderFooterType type)
		{
			HeaderFooter item;
			return items.TryGetValue(type, out item) ? item : null;
		}
	}

	// A page of the laid out document: its lines with their fonts, in hundredths of an inch.
	public class Page
	{
		public enum PageContent { All }

		private class Line
		{
			public string Text;
			public Font Font;
			public float Height;
			public System.Windows.Forms.HorizontalAlignment Alignment;
			// A list paragraph's lines are indented; its first line has the bullet or number.
			public float Indent;
			public string Marker;
			public readonly List<Tuple<string, Font, Color>> Pieces = new List<Tuple<string, Font, Color>>();
		}

		// Typographic, with the blanks at a piece's end measured: the next piece starts after them.
		private static readonly StringFormat Typographic = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormat.GenericTypographic.FormatFlags | StringFormatFlags.MeasureTrailingSpaces };

		private readonly List<Line> lines = new List<Line>();
		private SectionFormat format;
		private HeaderFooter header, footer;
		private int number;
		internal int Pos, Len;

		public int Length { get { return Len; } }

		internal static List<Page> Layout(TextControl tc)
		{
			Section section = tc.Sections.GetItem();
			SectionFormat f = section.Format;
			float width = f.PageSize.Width - f.PageMargins.Left - f.PageMargins.Right, height = f.PageSize.Height - f.PageMargins.Top - f.PageMargins.Bottom;
			List<Page> pages = new List<Page>();
			Page page = null;
			float y = 0;
			int number = 0;
			Content content = Content.From(tc);
			Dictionary<Run, Font> fonts = new Dictionary<Run, Font>();
			Func<Run, Font> fontOf = r =>
			{
				Font runFont;
				if (!fonts.TryGetValue(r, out runFont))
					fonts[r] = runFont = r.Format.Font(tc.Font);
				return runFont;
			};
			string text = tc.Text.Replace(TextControl.ObjectChar, ' ');
			tc.Busy++;
			int s0 = tc.SelectionStart, l0 = tc.SelectionLength;
			try
			{
				using (Bitmap bitmap = new Bitmap(1, 1))
				{
					bitmap.SetResolution(100, 100);
					using (Graphics g = Graphics.FromImage(bitmap))
						for (int ps = 0; ps <= text.Length;)
						{
							int pe = text.IndexOf('\n', ps);
							if (pe < 0)
								pe = text.Length;
							tc.Select(Math.Min(ps, Math.Max(0, text.Length - 1)), text.Length > 0 ? 1 : 0);
							Font font = tc.SelectionFont ?? tc.Font;
							System.Windows.Forms.HorizontalAlignment alignment = tc.SelectionAlignment;
							float lineHeight = font.GetHeight(100);
							// Numbers count the consecutive numbered paragraphs, as on screen.
							ListRange list = ListRange.At(content.Fields, ps);
							number = list != null && list.Type == ListType.Numbered ? number + 1 : 0;
							float indent = list == null ? 0 : TextControl.ListIndent;
							int ls = ps;
							while (true)
							{
								int le = ls;
								for (int next = ls; next <= pe;)
								{
									int space = text.IndexOfAny(new[] { ' ', '\f', '\v' }, next, pe - next);
									int end = space < 0 ? pe : space;
									if (le > ls && content.Runs.Where(r => r.Pos < end && r.Pos + r.Len > ls).Sum(r => g.MeasureString(text.Substring(Math.Max(ls, r.Pos), Math.Min(end, r.Pos + r.Len) - Math.Max(ls, r.Pos)), fontOf(r)).Width) > width - indent)
										break;
									le = end;
									if (space < 0 || text[space] != ' ')
										break;
									next = end + 1;
								}
								lineHeight = Math.Max(font.GetHeight(100), content.Runs.Where(r => r.Pos < le && r.Pos + r.Len > ls).Select(r => fontOf(r).GetHeight(100)).DefaultIfEmpty(0).Max());
								if (page == null || y + lineHeight > height && page.lines.Count > 0 || ls > 0 && text[ls - 1] == '\f')
								{
									page = new Page { Pos = ls, format = f, number = pages.Count + 1, header = section.HeadersAndFooters.GetItem(HeaderFooterType.Header), footer = section.HeadersAndFooters.GetItem(HeaderFooterType.Footer) };
									pages.Add(page);
									y = 0;
								}
								Line line = new Line { Text = text.Substring(ls, le - ls).Replace('\t', ' '), Font = font, Height = lineHeight, Alignment = alignment, Indent = indent, Marker = list == null || ls > ps ? null : list.Type == ListType.Numbered ? number + "." : "\u2022" };
								foreach (Run run in content.Runs.Where(r => r.Pos < le && r.Pos + r.Len > ls))
								{
									int from = Math.Max(ls, run.Pos), to = Math.Min(le, run.Pos + run.Len);
									line.Pieces.Add(Tuple.Create(line.Text.Substring(from - ls, to - from), fontOf(run), run.Format.Fore.IsEmpty ? Color.Black : run.Format.Fore));
								}
								page.lines.Add(line);
								page.Len = le - page.Pos;
								y += lineHeight;
								ls = le < pe && (text[le] == ' ' || text[le] == '\f' || text[le] == '\v') ? le + 1 : le;
								if (ls >= pe)
									break;
							}
							ps = pe + 1;
						}
				}
			}
			finally
			{
				tc.Select(s0, l0);
				tc.Busy--;
			}
			return pages;
		}

		internal void Draw(Graphics g)
		{
			float left = format.PageMargins.Left, width = format.PageSize.Width - left - format.PageMargins.Right;
			float y = format.PageMargins.Top;
			foreach (Line line in lines)
			{
				// Each piece in its own font and colour, the line placed as its paragraph is aligned; a list's marker in its indent.
				float[] widths = line.Pieces.Select(p => g.MeasureString(p.Item1, p.Item2, PointF.Empty, Typographic).Width).ToArray();
				float x = left + line.Indent + (line.Alignment == System.Windows.Forms.HorizontalAlignment.Center ? (width - line.Indent - widths.Sum()) / 2 : line.Alignment == System.Windows.Forms.HorizontalAlignment.Right ? width - line.Indent - widths.Sum() : 0);
				if (line.Marker != null)
					g.DrawString(line.Marker, line.Font, Brushes.Black, left + 4, y + line.Height - line.Font.GetHeight(100), Typographic);
				for (int i = 0; i < widths.Length; i++)
				{
					using (Brush brush = new SolidBrush(line.Pieces[i].Item3))
						g.DrawString(line.Pieces[i].Item1, line.Pieces[i].Item2, brush, x, y + line.Height - line.Pieces[i].Item2.GetHeight(100), Typographic);
					x += widths[i];
				}
				y += line.Height;
			}
			using (Font font = new Font(FontFamily.GenericSansSerif, 9))
			{
				if (header != null)
					DrawLine(g, header.TextFor(number), font, header.Box.SelectionAlignment, left, format.PageMargins.Top / 2 - font.GetHeight(100) / 2, width);
				if (footer != null)
					DrawLine(g, footer.TextFor(number), font, footer.Box.SelectionAlignment, left, format.PageSize.Height - format.PageMargins.Bottom / 2 - font.GetHeight(100) / 2, width);
			}
		}

		private static void DrawLine(Graphics g, string text, Font font, System.Windows.Forms.HorizontalAlignment alignment, float x, float y, float width)
		{
			using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap))
			{
				sf.Alignment = alignment == System.Windows.Forms.HorizontalAlignment.Center ? StringAlignment.Center : alignment == System.Windows.Forms.HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
				g.DrawString(text, font, Brushes.Black, new RectangleF(x, y, width, font.GetHeight(100) * 1.5f), sf);
			}
		}

		// The page drawn at the given zoom in percent.
		public Bitmap GetImage(int zoom, PageContent content)
		{
			Bitmap bitmap = new Bitmap((int)(format.PageSize.Width * zoom / 100), (int)(format.PageSize.Height * zoom / 100));
			bitmap.SetResolution(100, 100);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				g.ScaleTransform(zoom / 100f, zoom / 100f);
				Draw(g);
			}
			return bitmap;
		}

		internal IEnumerable<string> Lines { get { return lines.Select(l => l.Text); } }
		internal float TextTop(int line) { return format.PageMargins.Top + lines.Take(line).Sum(l => l.Height) + lines[line].Height; }
		internal float PointSize(int line) { return lines[line].Font.SizeInPoints; }
		internal float Indent(int line) { return lines[line].Indent; }
		internal string Marker(int line) { return lines[line].Marker; }
		internal SectionFormat Format { get { return format; } }
	}

	// PDF output: each laid out page, its lines in Helvetica.
	internal static class Pdf
	{
		public static byte[] Write(List<Page> pages)
		{
			List<string> objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
			List<int> kids = new List<int>();
			foreach (Page page in pages)
			{
				StringBuilder stream = new StringBuilder();
				int i = 0;
				foreach (string line in page.Lines)
				{
					// A list paragraph's bullet (WinAnsi's 0x95) or number in the indent of its first line.
					if (page.Marker(i) != null)
						stream.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0:0.#} Tf {1:0.##} {2:0.##} Td ({3}) Tj ET\n", page.PointSize(i), (page.Format.PageMargins.Left + 4) * 0.72f, (page.Format.PageSize.Height - page.TextTop(i)) * 0.72f, page.Marker(i).Replace('\u2022', '\x95'));
					string escaped = new string(line.Select(ch => ch < 256 ? ch : '?').ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
					stream.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0:0.#} Tf {1:0.##} {2:0.##} Td ({3}) Tj ET\n", page.PointSize(i), (page.Format.PageMargins.Left + page.Indent(i)) * 0.72f, (page.Format.PageSize.Height - page.TextTop(i)) * 0.72f, escaped);
					i++;
				}
				objects.Add("<< /Length " + Encoding.GetEncoding(28591).GetByteCount(stream.ToString()) + " >>\nstream\n" + stream + "endstream");
				objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", page.Format.PageSize.Width * 0.72f, page.Format.PageSize.Height * 0.72f, objects.Count));
				kids.Add(objects.Count);
			}
			objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids.Select(k => k + " 0 R")) + "] /Count " + kids.Count + " >>";
			Encoding latin1 = Encoding.GetEncoding(28591);
			MemoryStream ms = new MemoryStream();
			List<long> offsets = new List<long>();
			Action<string> write = s => { byte[] b = latin1.GetBytes(s); ms.Write(b, 0, b.Length); };
			write("%PDF-1.4\n");
			for (int n = 0; n < objects.Count; n++)
			{
				offsets.Add(ms.Position);
				write((n + 1) + " 0 obj\n" + objects[n] + "\nendobj\n");
			}
			long xref = ms.Position;
			write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(offsets.Select(o => o.ToString("0000000000") + " 00000 n \n")));
			write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			return ms.ToArray();
		}
	}

	public class BarColors
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColorTop { get; set; }
		public Color BackColorMiddle { get; set; }
		public Color BackColorBottom { get; set; }
		public Color GradientBackColor { get; set; }
		public Color RulerColor { get; set; }
		public Color SeparatorColorDark { get; set; }
		public Color SeparatorColorLight { get; set; }
	}

	// Shows the input position of the text control it is given to.
	public class StatusBar : Label
	{
		public StatusBar()
		{
			Dock = DockStyle.Bottom;
		}

		public BarColors DisplayColors { get; } = new BarColors();
		public string LineText { get; set; } = "Line ";
		public string ColumnText { get; set; } = "Column ";
		public string PageText { get; set; } = "Page ";
		public string SectionText { get; set; } = "Section ";
		public bool ShowLine { get; set; } = true;
		public bool ShowColumn { get; set; } = true;
		public bool ShowSection { get; set; } = true;
		public bool ShowSectionCounter { get; set; } = true;
		public bool ShowZoom { get; set; } = true;
		public bool ShowZoomTrackBar { get; set; } = true;
		public bool ShowKeyStates { get; set; } = true;

		/// <summary>
		/// The text is built only from the line, column and page parts. ShowSection,
		/// ShowSectionCounter, ShowZoom, ShowZoomTrackBar, ShowKeyStates, SectionText and
		/// DisplayColors are never read, so no section, zoom or key state ever appears, unlike TX
		/// Text Control's status bar, which displays these when enabled.
		/// </summary>
		internal void Show(int line, int column, int page)
		{
			Text = (ShowLine ? LineText + line + "   " : "") + (ShowColumn ? ColumnText + column + "   " : "") + PageText + page;
		}
	}

	public class RulerBar : Control
	{
		/// <summary>
		/// An empty strip docked at the top that draws no scale and takes no input. TX Text
		/// Control's ruler bar shows and edits the paragraph indents and tab positions.
		/// </summary>
		public RulerBar()
		{
			Dock = DockStyle.Top;
			Height = 20;
		}

		public BarColors DisplayColors { get; } = new BarColors();
	}

	internal static class Dialogs
	{
		private static DialogResult Show(IWin32Window owner, string title, Control body, int height)
		{
			using (Form form = new Form { Text = title, ClientSize = new Size(420, height + 40), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
			{
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, height + 8) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, height + 8) };
				body.SetBounds(8, 8, 404, height - 8);
				form.Controls.AddRange(new[] { body, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return form.ShowDialog(owner);
			}
		}

		// Edits the object's properties; an array gives a list to pick from.
		public static DialogResult Edit(IWin32Window owner, string title, object target)
		{
			object[] items = target as object[] ?? new[] { target };
			SplitContainer split = new SplitContainer { Orientation = Orientation.Horizontal };
			ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name" };
			PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = items.FirstOrDefault() };
			list.Items.AddRange(items);
			list.SelectedIndexChanged += (s, e) => grid.SelectedObject = list.SelectedItem;
			split.Panel1.Controls.Add(list);
			split.Panel2.Controls.Add(grid);
			split.Panel1Collapsed = items.Length < 2;
			return Show(owner, title, split, 400);
		}

		public static DialogResult Choose<T>(IWin32Window owner, string title, T[] items, ref T choice)
		{
			ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			box.Items.AddRange(items.Cast<object>().ToArray());
			box.SelectedItem = choice;
			DialogResult result = Show(owner, title, box, 40);
			if (result == DialogResult.OK && box.SelectedItem != null)
				choice = (T)box.SelectedItem;
			return result;
		}

		// Asks for a text; with a second callback also for a replacement.
		public static string Prompt(IWin32Window owner, string title, string text, Action<string> replacement)
		{
			TableLayoutPanel panel = new TableLayoutPanel { ColumnCount = 1 };
			TextBox find = new TextBox { Text = text, Dock = DockStyle.Fill }, replace = new TextBox { Dock = DockStyle.Fill };
			panel.Controls.Add(find);
			if (replacement != null)
				panel.Controls.Add(replace);
			if (Show(owner, title, panel, replacement != null ? 70 : 40) != DialogResult.OK)
				return null;
			replacement?.Invoke(replace.Text);
			return find.Text;
		}
	}
}

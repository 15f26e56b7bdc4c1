// Stand-in for TX Text Control (TXTextControl): document content and its formats (internal format and WordprocessingML as DOCX, RTF through the RichTextBox, HTML, plain text, PDF output).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TXTextControl
{
	internal class CharFormat
	{
		public string FontName;
		public float Size;
		public FontStyle Style;
		public Color Fore = Color.Empty, Back = Color.Empty;

		public Font Font(Font current)
		{
			return new Font(FontName ?? current.Name, Size > 0 ? Size : current.SizeInPoints, Style, GraphicsUnit.Point);
		}

		public CharFormat With(FontStyle style, bool on)
		{
			CharFormat f = (CharFormat)MemberwiseClone();
			f.Style = on ? Style | style : Style & ~style;
			return f;
		}

		public bool Same(CharFormat o)
		{
			return FontName == o.FontName && Size == o.Size && Style == o.Style && Fore.ToArgb() == o.Fore.ToArgb() && Back.ToArgb() == o.Back.ToArgb() && Fore.IsEmpty == o.Fore.IsEmpty && Back.IsEmpty == o.Back.IsEmpty;
		}
	}

	internal class Run
	{
		public int Pos, Len;
		public CharFormat Format;
	}

	// A document's text with its runs, paragraph alignments, fields and styles, as read from a format or from a control.
	internal class Content
	{
		public readonly StringBuilder Text = new StringBuilder();
		public readonly List<Run> Runs = new List<Run>();
		public readonly Dictionary<int, HorizontalAlignment> Alignments = new Dictionary<int, HorizontalAlignment>();
		public readonly List<TextField> Fields = new List<TextField>();
		public readonly List<FormattingStyle> Styles = new List<FormattingStyle>();
		public string Rtf;
		public Font DefaultFont;

		public void Append(string text, CharFormat format)
		{
			if (text.Length == 0)
				return;
			Run last = Runs.LastOrDefault();
			if (last != null && last.Pos + last.Len == Text.Length && last.Format.Same(format))
				last.Len += text.Length;
			else
				Runs.Add(new Run { Pos = Text.Length, Len = text.Length, Format = format });
			Text.Append(text);
		}

		public void AddField(TextField field, int start)
		{
			field.Pos = start;
			field.Len = Text.Length - start;
			Fields.Add(field);
		}

		public CharFormat FormatAt(int pos)
		{
			Run run = Runs.FirstOrDefault(r => r.Pos <= pos && pos < r.Pos + r.Len);
			return run != null ? run.Format : new CharFormat();
		}

		public static Content From(TextControl tc)
		{
			Content forwarded = null;
			if (tc.Forwarded(() => forwarded = From(tc)))
				return forwarded;
			Content c = new Content();
			string text = tc.Text;
			tc.Busy++;
			int s0 = tc.SelectionStart, l0 = tc.SelectionLength;
			try
			{
				IEnumerator<object> runs = tc.Runs().GetEnumerator();
				object run = null;
				for (int i = 0; i < text.Length; i++)
				{
					run = runs.MoveNext() ? runs.Current : run;
					Font font = (Font)run.GetType().GetProperty("Font").GetValue(run) ?? tc.Font;
					Color fore = (Color)run.GetType().GetProperty("Color").GetValue(run), back = (Color)run.GetType().GetProperty("BackColor").GetValue(run);
					c.Append(text[i].ToString(), new CharFormat
					{
						FontName = font.Name == tc.Font.Name ? null : font.Name, Size = font.SizeInPoints == tc.Font.SizeInPoints ? 0 : font.SizeInPoints, Style = font.Style,
						Fore = fore.ToArgb() == tc.ForeColor.ToArgb() ? Color.Empty : fore,
						Back = back.IsEmpty || back.ToArgb() == tc.BackColor.ToArgb() || back.ToArgb() == tc.DefaultBack.ToArgb() ? Color.Empty : back
					});
				}
				for (int p = 0; p >= 0 && p <= text.Length; p = text.IndexOf('\n', p) < 0 ? -1 : text.IndexOf('\n', p) + 1)
				{
					tc.Select(p, 0);
					if (tc.SelectionAlignment != System.Windows.Forms.HorizontalAlignment.Left)
						c.Alignments[p] = Formats.Alignment(tc.SelectionAlignment);
				}
			}
			finally
			{
				tc.Select(s0, l0);
				tc.Busy--;
			}
			c.DefaultFont = tc.Font;
			c.Fields.AddRange(tc.Fields.OrderBy(f => f.Pos));
			c.Styles.AddRange(tc.ParagraphStyles);
			c.Styles.AddRange(tc.InlineStyles);
			return c;
		}

		// Formats the text from the given position with the runs and alignments.
		public void Format(TextControl tc, int at)
		{
			foreach (Run run in Runs)
				tc.FormatRange(at + run.Pos, run.Len, run.Format.Font, () =>
				{
					tc.SelectionColor = run.Format.Fore.IsEmpty ? tc.ForeColor : run.Format.Fore;
					if (!run.Format.Back.IsEmpty)
						tc.SelectionBackColor = run.Format.Back;
				});
			foreach (KeyValuePair<int, HorizontalAlignment> alignment in Alignments)
				tc.FormatRange(at + alignment.Key, 0, null, () => tc.SelectionAlignment = Formats.Alignment(alignment.Value));
			foreach (ListRange list in Fields.OfType<ListRange>())
				tc.Indent(at + list.Pos, list.Len, TextControl.ListIndent);
		}

		// Puts the content in place of the selection, or of the whole document.
		public void Insert(TextControl tc, bool whole)
		{
			int at = tc.SelectionStart, removed = tc.SelectionLength, inserted;
			tc.Replace(at, removed, Text.ToString());
			inserted = Text.Length;
			// The paragraphs made of loaded text alone keep its lists, not the list of the paragraph they landed in; a paragraph that
			// also holds text of its own keeps its list.
			string text = tc.Text;
			int end = at + inserted, first = at == 0 ? 0 : text.IndexOf('\n', at - 1) + 1;
			int last = end == text.Length || text[end] == '\n' ? end : text.LastIndexOf('\n', end - 1);
			if (!whole && inserted > 0 && (first > 0 || at == 0) && first <= last)
			{
				tc.Select(first, last - first);
				tc.SetList(ListType.None);
			}
			Format(tc, at);
			foreach (TextField field in Fields)
			{
				field.Owner = tc;
				field.Pos += at;
				tc.Fields.Add(field);
			}
			foreach (DocumentLink link in Fields.OfType<DocumentLink>())
				link.DocumentTarget = tc.DocumentTargets.FirstOrDefault(t => t.TargetName == link.DocumentTarget.TargetName) ?? link.DocumentTarget;
			foreach (FormattingStyle style in Styles)
			{
				if (style is ParagraphStyle)
					tc.ParagraphStyles.Add((ParagraphStyle)style);
				else
					tc.InlineStyles.Add((InlineStyle)style);
			}
			if (tc.ParagraphStyles.GetItem("[Normal]") == null)
				tc.ParagraphStyles.Add(new ParagraphStyle("[Normal]") { FontName = tc.Font.Name, FontSize = (int)(tc.Font.SizeInPoints * 20) });
			tc.Select(whole ? 0 : at + inserted, 0);
		}
	}

	internal static class Formats
	{
		public static HorizontalAlignment Alignment(System.Windows.Forms.HorizontalAlignment alignment)
		{
			return alignment == System.Windows.Forms.HorizontalAlignment.Center ? HorizontalAlignment.Center : alignment == System.Windows.Forms.HorizontalAlignment.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
		}

		public static System.Windows.Forms.HorizontalAlignment Alignment(HorizontalAlignment alignment)
		{
			return alignment == HorizontalAlignment.Center ? System.Windows.Forms.HorizontalAlignment.Center : alignment == HorizontalAlignment.Right ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left;
		}

		public static string Extension(StreamType type)
		{
			switch (type)
			{
				case StreamType.HTMLFormat: return "html";
				case StreamType.RichTextFormat: return "rtf";
				case StreamType.PlainText: return "txt";
				case StreamType.MSWord: return "doc";
				case StreamType.AdobePDF: return "pdf";
				case StreamType.XMLFormat: return "xml";
				case StreamType.InternalFormat:
				case StreamType.InternalUnicodeFormat: return "tx";
				case StreamType.WordprocessingML: return "docx";
			}
			return null;
		}

		private static string Decode(byte[] data)
		{
			using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
				return reader.ReadToEnd();
		}

		public static Content Read(string text, StreamType type, LoadSettings settings)
		{
			switch (type)
			{
				case StreamType.PlainText:
					Content c = new Content();
					c.Append(text.Replace("\r\n", "\n").Replace('\r', '\n'), new CharFormat());
					return c;
				case StreamType.HTMLFormat:
					return Html.Read(text, settings == null ? null : settings.DocumentBasePath);
			}
			return Read(Encoding.UTF8.GetBytes(text), type, settings);
		}

		public static Content Read(byte[] data, StreamType type, LoadSettings settings)
		{
			if (data == null || data.Length == 0)
				return new Content();
			switch (type)
			{
				case StreamType.PlainText:
				case StreamType.HTMLFormat:
					return Read(Decode(data), type, settings);
				case StreamType.AdobePDF:
					throw new NotSupportedException("PDF documents cannot be read here.");
			}
			// Whatever the type, data is read as a WordprocessingML package if it starts with a
			// zip header, and otherwise it must be RTF or a FormatException is thrown. Binary Word
			// (DOC) data therefore fails here, unlike TX Text Control, which loads it as MSWord.
			if (data.Length > 1 && data[0] == 'P' && data[1] == 'K')
				return Docx.Read(data);
			string rtf = Decode(data);
			if (!rtf.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
				throw new FormatException("The data is not in the " + type + " format.");
			return RtfText.Read(rtf);
		}

		public static byte[] Write(TextControl tc, StreamType type)
		{
			switch (type)
			{
				case StreamType.PlainText:
					return Encoding.UTF8.GetBytes(tc.Text.Replace(TextControl.ObjectChar.ToString(), "").Replace("\n", "\r\n"));
				case StreamType.HTMLFormat:
					return Encoding.UTF8.GetBytes(new Html(Content.From(tc)).Write());
				case StreamType.RichTextFormat:
				// MSWord data is written here as RTF text, the same as RichTextFormat, unlike TX
				// Text Control, which writes the binary Word (DOC) format for this type.
				case StreamType.MSWord:
					return Encoding.ASCII.GetBytes(new RtfText(Content.From(tc)).Write());
				case StreamType.AdobePDF:
					return Pdf.Write(tc.Layout());
			}
			// Every other type, InternalFormat, InternalUnicodeFormat and XMLFormat included, is
			// written here as a WordprocessingML package, unlike TX Text Control, which writes its
			// own internal format and its XML format separately from DOCX.
			return new Docx(Content.From(tc)).Write();
		}
	}

	// Walks the content paragraph by paragraph, tables row by row, and each paragraph in pieces of equal format and link.
	internal abstract class Walker
	{
		protected readonly Content C;
		protected readonly string T;

		protected Walker(Content content)
		{
			C = content;
			T = content.Text.ToString();
		}

		protected abstract void Paragraph(int start, int end, bool open);
		protected abstract void Table(int part, bool open);
		protected abstract void Target(DocumentTarget target);
		protected abstract void Link(TextField link, bool open);
		protected abstract void Text(string text, CharFormat format, StyleRange style);
		protected abstract void Special(char c, Image image);

		protected StyleRange StyleAt(int pos, bool paragraph)
		{
			return C.Fields.OfType<StyleRange>().FirstOrDefault(s => s.Paragraph == paragraph && s.Pos <= pos && (paragraph ? pos <= s.Pos + s.Len : pos < s.Pos + s.Len));
		}

		protected void Walk()
		{
			for (int ps = 0; ps <= T.Length;)
			{
				int pe = T.IndexOf('\n', ps);
				if (pe < 0)
					pe = T.Length;
				Table table = C.Fields.OfType<Table>().FirstOrDefault(t => t.Pos == ps && t.Len > 0);
				if (table == null)
				{
					Piece(ps, pe);
					ps = pe + 1;
					continue;
				}
				Table(0, true);
				int rs = ps;
				foreach (string row in T.Substring(table.Pos, table.Len).Split('\n'))
				{
					Table(1, true);
					int cs = rs;
					foreach (string cell in row.Split('\t'))
					{
						Table(2, true);
						Piece(cs, cs + cell.Length);
						Table(2, false);
						cs += cell.Length + 1;
					}
					Table(1, false);
					rs += row.Length + 1;
				}
				Table(0, false);
				ps = table.Pos + table.Len + 1;
			}
		}

		private void Piece(int ps, int pe)
		{
			Paragraph(ps, pe, true);
			SortedSet<int> cuts = new SortedSet<int> { ps, pe };
			foreach (Run run in C.Runs)
				cuts.Add(run.Pos);
			foreach (TextField field in C.Fields)
			{
				cuts.Add(field.Pos);
				cuts.Add(field.Pos + field.Len);
			}
			int[] points = cuts.Where(p => p >= ps && p <= pe).ToArray();
			TextField link = null;
			for (int k = 0; k < points.Length; k++)
			{
				int a = points[k];
				foreach (DocumentTarget target in C.Fields.OfType<DocumentTarget>().Where(t => t.Pos == a))
					Target(target);
				if (k == points.Length - 1)
					break;
				int b = points[k + 1];
				TextField l = C.Fields.FirstOrDefault(f => (f is HypertextLink || f is DocumentLink) && f.Pos <= a && b <= f.Pos + f.Len);
				if (l != link)
				{
					if (link != null)
						Link(link, false);
					if (l != null)
						Link(l, true);
					link = l;
				}
				CharFormat format = C.FormatAt(a);
				StyleRange style = StyleAt(a, false);
				int from = a;
				for (int i = a; i < b; i++)
				{
					char c = T[i];
					if (c != '\t' && c != '\v' && c != '\f' && c != TextControl.ObjectChar)
						continue;
					Text(T.Substring(from, i - from), format, style);
					Special(c, C.Fields.OfType<Image>().FirstOrDefault(f => f.Pos == i));
					from = i + 1;
				}
				Text(T.Substring(from, b - from), format, style);
			}
			if (link != null)
				Link(link, false);
			Paragraph(ps, pe, false);
		}

		protected static string Hex(Color c)
		{
			return string.Format("{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
		}

		protected static byte[] Png(Image image)
		{
			MemoryStream ms = new MemoryStream();
			image.Picture.Save(ms, ImageFormat.Png);
			return ms.ToArray();
		}
	}

	internal class Docx : Walker
	{
		private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		private static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		private static readonly XNamespace WP = "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing";
		private static readonly XNamespace A = "http://schemas.openxmlformats.org/drawingml/2006/main";
		private static readonly XNamespace PIC = "http://schemas.openxmlformats.org/drawingml/2006/picture";
		private const string Rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";

		private static readonly Regex Hyperlink = new Regex(@"^\s*HYPERLINK\s+(\\l\s+)?""([^""]*)""");
		private PackagePart part;
		private readonly Stack<XElement> open = new Stack<XElement>();
		private readonly Dictionary<string, string> styleIds = new Dictionary<string, string>();
		private int bookmarks, images;

		public Docx(Content content) : base(content)
		{
		}

		private XElement Top { get { return open.Peek(); } }

		public byte[] Write()
		{
			MemoryStream ms = new MemoryStream();
			using (Package package = Package.Open(ms, FileMode.Create))
			{
				Uri uri = new Uri("/word/document.xml", UriKind.Relative);
				part = package.CreatePart(uri, "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml", CompressionOption.Normal);
				package.CreateRelationship(uri, TargetMode.Internal, Rel + "officeDocument");
				XElement styles = new XElement(W + "styles", new XAttribute(XNamespace.Xmlns + "w", W));
				foreach (FormattingStyle style in C.Styles)
				{
					string id = "S" + styleIds.Count;
					styleIds[style.Name] = id;
					ParagraphStyle ps = style as ParagraphStyle;
					styles.Add(new XElement(W + "style", new XAttribute(W + "type", ps != null ? "paragraph" : "character"), new XAttribute(W + "styleId", id),
						new XElement(W + "name", new XAttribute(W + "val", style.Name)),
						ps != null ? new XElement(W + "pPr", new XElement(W + "jc", new XAttribute(W + "val", Jc(ps.ParagraphFormat.Alignment)))) : null,
						Props(new CharFormat
						{
							FontName = style.FontName, Size = style.FontSize / 20f, Fore = style.ForeColor, Back = style.TextBackColor,
							Style = (style.Bold ? FontStyle.Bold : 0) | (style.Italic ? FontStyle.Italic : 0) | (style.Strikeout ? FontStyle.Strikeout : 0) | (style.Underline != FontUnderlineStyle.None ? FontStyle.Underline : 0)
						}, null)));
				}
				Save(package.CreatePart(new Uri("/word/styles.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.wordprocessingml.styles+xml", CompressionOption.Normal), styles);
				part.CreateRelationship(new Uri("styles.xml", UriKind.Relative), TargetMode.Internal, Rel + "styles");
				// Lists: numbering 1 is the bulleted one, 2 the numbered one (as ListType counts them).
				ListType[] lists = { ListType.Bulleted, ListType.Numbered };
				if (C.Fields.OfType<ListRange>().Any())
				{
					Save(package.CreatePart(new Uri("/word/numbering.xml", UriKind.Relative), "application/vnd.openxmlformats-officedocument.wordprocessingml.numbering+xml", CompressionOption.Normal),
						new XElement(W + "numbering", new XAttribute(XNamespace.Xmlns + "w", W),
							lists.Select(t => new XElement(W + "abstractNum", new XAttribute(W + "abstractNumId", (int)t), new XElement(W + "lvl", new XAttribute(W + "ilvl", 0),
								new XElement(W + "start", new XAttribute(W + "val", 1)), new XElement(W + "numFmt", new XAttribute(W + "val", t == ListType.Bulleted ? "bullet" : "decimal")),
								new XElement(W + "lvlText", new XAttribute(W + "val", t == ListType.Bulleted ? "\u2022" : "%1.")),
								new XElement(W + "pPr", new XElement(W + "ind", new XAttribute(W + "left", 720), new XAttribute(W + "hanging", 360)))))),
							lists.Select(t => new XElement(W + "num", new XAttribute(W + "numId", (int)t), new XElement(W + "abstractNumId", new XAttribute(W + "val", (int)t))))));
					part.CreateRelationship(new Uri("numbering.xml", UriKind.Relative), TargetMode.Internal, Rel + "numbering");
				}
				XElement body = new XElement(W + "body");
				open.Push(body);
				Walk();
				Save(part, new XElement(W + "document", new XAttribute(XNamespace.Xmlns + "w", W), new XAttribute(XNamespace.Xmlns + "r", R),
					new XAttribute(XNamespace.Xmlns + "wp", WP), new XAttribute(XNamespace.Xmlns + "a", A), new XAttribute(XNamespace.Xmlns + "pic", PIC), body));
			}
			return ms.ToArray();
		}

		private static void Save(PackagePart part, XElement root)
		{
			using (Stream stream = part.GetStream(FileMode.Create))
				new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), root).Save(stream, SaveOptions.DisableFormatting);
		}

		private static string Jc(HorizontalAlignment alignment)
		{
			return alignment == HorizontalAlignment.Center ? "center" : alignment == HorizontalAlignment.Right ? "right" : alignment == HorizontalAlignment.Justify ? "both" : "left";
		}

		private XElement Props(CharFormat f, StyleRange style)
		{
			return new XElement(W + "rPr",
				style != null && styleIds.ContainsKey(style.Name) ? new XElement(W + "rStyle", new XAttribute(W + "val", styleIds[style.Name])) : null,
				f.FontName != null ? new XElement(W + "rFonts", new XAttribute(W + "ascii", f.FontName), new XAttribute(W + "hAnsi", f.FontName)) : null,
				(f.Style & FontStyle.Bold) != 0 ? new XElement(W + "b") : null,
				(f.Style & FontStyle.Italic) != 0 ? new XElement(W + "i") : null,
				(f.Style & FontStyle.Strikeout) != 0 ? new XElement(W + "strike") : null,
				!f.Fore.IsEmpty ? new XElement(W + "color", new XAttribute(W + "val", Hex(f.Fore))) : null,
				f.Size > 0 ? new XElement(W + "sz", new XAttribute(W + "val", (int)Math.Round(f.Size * 2))) : null,
				(f.Style & FontStyle.Underline) != 0 ? new XElement(W + "u", new XAttribute(W + "val", "single")) : null,
				!f.Back.IsEmpty ? new XElement(W + "shd", new XAttribute(W + "val", "clear"), new XAttribute(W + "fill", Hex(f.Back))) : null);
		}

		protected override void Paragraph(int start, int end, bool isOpen)
		{
			if (!isOpen)
			{
				XElement p = open.Pop();
				open.Peek().Add(p);
				return;
			}
			StyleRange style = StyleAt(start, true);
			ListRange list = ListRange.At(C.Fields, start);
			HorizontalAlignment alignment;
			XElement pPr = new XElement(W + "pPr",
				style != null && styleIds.ContainsKey(style.Name) ? new XElement(W + "pStyle", new XAttribute(W + "val", styleIds[style.Name])) : null,
				list != null ? new XElement(W + "numPr", new XElement(W + "ilvl", new XAttribute(W + "val", 0)), new XElement(W + "numId", new XAttribute(W + "val", (int)list.Type))) : null,
				C.Alignments.TryGetValue(start, out alignment) ? new XElement(W + "jc", new XAttribute(W + "val", Jc(alignment))) : null);
			open.Push(new XElement(W + "p", pPr.HasElements ? pPr : null));
		}

		protected override void Table(int level, bool isOpen)
		{
			if (isOpen)
				open.Push(new XElement(W + (level == 0 ? "tbl" : level == 1 ? "tr" : "tc"),
					level == 0 ? new XElement(W + "tblPr", new XElement(W + "tblBorders", new[] { "top", "left", "bottom", "right", "insideH", "insideV" }.Select(b => new XElement(W + b, new XAttribute(W + "val", "single"), new XAttribute(W + "sz", 4))))) : null));
			else
			{
				XElement e = open.Pop();
				open.Peek().Add(e);
			}
		}

		protected override void Target(DocumentTarget target)
		{
			Top.Add(new XElement(W + "bookmarkStart", new XAttribute(W + "id", bookmarks), new XAttribute(W + "name", target.TargetName)),
				new XElement(W + "bookmarkEnd", new XAttribute(W + "id", bookmarks++)));
		}

		protected override void Link(TextField link, bool isOpen)
		{
			if (!isOpen)
			{
				XElement h = open.Pop();
				open.Peek().Add(h);
				return;
			}
			HypertextLink hypertext = link as HypertextLink;
			string target = hypertext != null ? "\"" + hypertext.Target + "\"" : "\\l \"" + ((DocumentLink)link).DocumentTarget.TargetName + "\"";
			open.Push(new XElement(W + "fldSimple", new XAttribute(W + "instr", " HYPERLINK " + target + " ")));
		}

		protected override void Text(string text, CharFormat format, StyleRange style)
		{
			if (text.Length > 0)
				Top.Add(new XElement(W + "r", Props(format, style), new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), text)));
		}

		protected override void Special(char c, Image image)
		{
			XElement r = new XElement(W + "r");
			Top.Add(r);
			if (c == '\t')
				r.Add(new XElement(W + "tab"));
			else if (c == '\v' || c == '\f')
				r.Add(new XElement(W + "br", c == '\f' ? new XAttribute(W + "type", "page") : null));
			if (image == null || image.Picture == null)
				return;
			string name = "image" + ++images + ".png";
			PackagePart media = part.Package.CreatePart(new Uri("/word/media/" + name, UriKind.Relative), "image/png", CompressionOption.NotCompressed);
			using (Stream stream = media.GetStream(FileMode.Create))
			{
				byte[] png = Png(image);
				stream.Write(png, 0, png.Length);
			}
			string id = part.CreateRelationship(new Uri("media/" + name, UriKind.Relative), TargetMode.Internal, Rel + "image").Id;
			long cx = (long)image.Size.Width * 635, cy = (long)image.Size.Height * 635;
			r.Add(new XElement(W + "drawing", new XElement(WP + "inline",
				new XElement(WP + "extent", new XAttribute("cx", cx), new XAttribute("cy", cy)),
				new XElement(WP + "docPr", new XAttribute("id", images), new XAttribute("name", name)),
				new XElement(A + "graphic", new XElement(A + "graphicData", new XAttribute("uri", PIC.NamespaceName),
					new XElement(PIC + "pic",
						new XElement(PIC + "nvPicPr", new XElement(PIC + "cNvPr", new XAttribute("id", 0), new XAttribute("name", name)), new XElement(PIC + "cNvPicPr")),
						new XElement(PIC + "blipFill", new XElement(A + "blip", new XAttribute(R + "embed", id)), new XElement(A + "stretch", new XElement(A + "fillRect"))),
						new XElement(PIC + "spPr", new XElement(A + "xfrm", new XElement(A + "off", new XAttribute("x", 0), new XAttribute("y", 0)), new XElement(A + "ext", new XAttribute("cx", cx), new XAttribute("cy", cy))),
							new XElement(A + "prstGeom", new XAttribute("prst", "rect")))))))));
		}

		public static Content Read(byte[] data)
		{
			Content c = new Content();
			using (Package package = Package.Open(new MemoryStream(data), FileMode.Open, FileAccess.Read))
			{
				PackageRelationship main = package.GetRelationshipsByType(Rel + "officeDocument").First();
				PackagePart doc = package.GetPart(PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), main.TargetUri));
				Dictionary<string, FormattingStyle> styles = new Dictionary<string, FormattingStyle>();
				foreach (PackageRelationship rel in doc.GetRelationshipsByType(Rel + "styles"))
					foreach (XElement s in Load(package.GetPart(PackUriHelper.ResolvePartUri(doc.Uri, rel.TargetUri))).Elements(W + "style"))
					{
						string name = (string)s.Element(W + "name")?.Attribute(W + "val") ?? (string)s.Attribute(W + "styleId");
						string type = (string)s.Attribute(W + "type");
						if (type != "paragraph" && type != "character")
							continue;
						FormattingStyle style = type == "paragraph" ? new ParagraphStyle(name) : (FormattingStyle)new InlineStyle(name);
						CharFormat f = ReadProps(s.Element(W + "rPr"));
						style.FontName = f.FontName;
						style.FontSize = (int)(f.Size * 20);
						style.Bold = (f.Style & FontStyle.Bold) != 0;
						style.Italic = (f.Style & FontStyle.Italic) != 0;
						style.Strikeout = (f.Style & FontStyle.Strikeout) != 0;
						style.Underline = (f.Style & FontStyle.Underline) != 0 ? FontUnderlineStyle.Single : FontUnderlineStyle.None;
						style.ForeColor = f.Fore;
						style.TextBackColor = f.Back;
						if (style is ParagraphStyle)
							((ParagraphStyle)style).ParagraphFormat.Alignment = ReadJc(s.Element(W + "pPr"));
						styles[(string)s.Attribute(W + "styleId") ?? name] = style;
						c.Styles.Add(style);
					}
				// Each list's type, by its number: a bullet, else a numbered list.
				Dictionary<string, ListType> lists = new Dictionary<string, ListType>();
				foreach (PackageRelationship rel in doc.GetRelationshipsByType(Rel + "numbering"))
				{
					XElement numbering = Load(package.GetPart(PackUriHelper.ResolvePartUri(doc.Uri, rel.TargetUri)));
					foreach (XElement num in numbering.Elements(W + "num"))
					{
						XElement format = numbering.Elements(W + "abstractNum").Where(a => (string)a.Attribute(W + "abstractNumId") == (string)num.Element(W + "abstractNumId")?.Attribute(W + "val")).Descendants(W + "numFmt").FirstOrDefault();
						lists[(string)num.Attribute(W + "numId")] = (string)format?.Attribute(W + "val") == "bullet" ? ListType.Bulleted : ListType.Numbered;
					}
				}
				Block(c, doc, styles, lists, Load(doc).Element(W + "body"));
				if (c.Text.Length > 0)
					c.Text.Length--;
			}
			return c;
		}

		private static XElement Load(PackagePart part)
		{
			using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
				return XDocument.Load(stream).Root;
		}

		private static HorizontalAlignment ReadJc(XElement pPr)
		{
			switch ((string)pPr?.Element(W + "jc")?.Attribute(W + "val"))
			{
				case "center": return HorizontalAlignment.Center;
				case "right": case "end": return HorizontalAlignment.Right;
				case "both": return HorizontalAlignment.Justify;
			}
			return HorizontalAlignment.Left;
		}

		private static bool On(XElement e)
		{
			string val = (string)e?.Attribute(W + "val");
			return e != null && val != "0" && val != "false" && val != "none";
		}

		private static Color ReadColor(string hex)
		{
			int rgb;
			return hex != null && int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out rgb) ? Color.FromArgb(255, Color.FromArgb(rgb)) : Color.Empty;
		}

		private static CharFormat ReadProps(XElement rPr)
		{
			CharFormat f = new CharFormat();
			if (rPr == null)
				return f;
			f.FontName = (string)rPr.Element(W + "rFonts")?.Attribute(W + "ascii");
			f.Size = (int?)rPr.Element(W + "sz")?.Attribute(W + "val") / 2f ?? 0;
			f.Style = (On(rPr.Element(W + "b")) ? FontStyle.Bold : 0) | (On(rPr.Element(W + "i")) ? FontStyle.Italic : 0) | (On(rPr.Element(W + "strike")) ? FontStyle.Strikeout : 0) | (On(rPr.Element(W + "u")) ? FontStyle.Underline : 0);
			f.Fore = ReadColor((string)rPr.Element(W + "color")?.Attribute(W + "val"));
			f.Back = ReadColor((string)rPr.Element(W + "shd")?.Attribute(W + "fill"));
			return f;
		}

		private static void Block(Content c, PackagePart doc, Dictionary<string, FormattingStyle> styles, Dictionary<string, ListType> lists, XElement parent)
		{
			foreach (XElement e in parent.Elements())
			{
				if (e.Name == W + "p")
				{
					int start = c.Text.Length;
					XElement pPr = e.Element(W + "pPr");
					Inline(c, doc, styles, e);
					FormattingStyle style;
					string styleId = (string)pPr?.Element(W + "pStyle")?.Attribute(W + "val");
					if (styleId != null && styles.TryGetValue(styleId, out style))
						c.AddField(new StyleRange { Name = style.Name, Paragraph = true }, start);
					ListType list;
					if (lists.TryGetValue((string)pPr?.Element(W + "numPr")?.Element(W + "numId")?.Attribute(W + "val") ?? "", out list))
						c.AddField(new ListRange { Type = list }, start);
					if (ReadJc(pPr) != HorizontalAlignment.Left)
						c.Alignments[start] = ReadJc(pPr);
					c.Text.Append('\n');
				}
				else if (e.Name == W + "tbl")
				{
					int start = c.Text.Length;
					foreach (XElement tr in e.Elements(W + "tr"))
					{
						foreach (XElement tc in tr.Elements(W + "tc"))
						{
							foreach (XElement p in tc.Elements(W + "p"))
							{
								Inline(c, doc, styles, p);
								c.Text.Append(' ');
							}
							c.Text.Length--;
							c.Text.Append('\t');
						}
						c.Text.Length--;
						c.Text.Append('\n');
					}
					c.Text.Length--;
					c.AddField(new Table(), start);
					c.Text.Append('\n');
				}
				else if (e.Name == W + "sdt" || e.Name == W + "sdtContent")
					Block(c, doc, styles, lists, e);
			}
		}

		private static void Inline(Content c, PackagePart doc, Dictionary<string, FormattingStyle> styles, XElement parent)
		{
			foreach (XElement e in parent.Elements())
			{
				string name = e.Name.LocalName;
				int start = c.Text.Length;
				if (name == "r")
				{
					CharFormat f = ReadProps(e.Element(W + "rPr"));
					foreach (XElement x in e.Elements())
					{
						if (x.Name == W + "t")
							c.Append(x.Value, f);
						else if (x.Name == W + "tab")
							c.Append("\t", f);
						else if (x.Name == W + "br" || x.Name == W + "cr")
							c.Append((string)x.Attribute(W + "type") == "page" ? "\f" : "\v", f);
						else if (x.Name == W + "drawing" || x.Name == W + "pict")
						{
							string id = x.Descendants().Select(d => (string)d.Attribute(R + "embed") ?? (string)d.Attribute(R + "id")).FirstOrDefault(v => v != null);
							if (id == null)
								continue;
							int at = c.Text.Length;
							c.Append(TextControl.ObjectChar.ToString(), f);
							using (Stream stream = doc.Package.GetPart(PackUriHelper.ResolvePartUri(doc.Uri, doc.GetRelationship(id).TargetUri)).GetStream(FileMode.Open, FileAccess.Read))
								c.AddField(new Image(System.Drawing.Image.FromStream(stream)), at);
						}
					}
					FormattingStyle style;
					string styleId = (string)e.Element(W + "rPr")?.Element(W + "rStyle")?.Attribute(W + "val");
					if (styleId != null && styles.TryGetValue(styleId, out style) && c.Text.Length > start)
						c.AddField(new StyleRange { Name = style.Name }, start);
				}
				else if (name == "hyperlink")
				{
					Inline(c, doc, styles, e);
					string text = c.Text.ToString(start, c.Text.Length - start);
					string id = (string)e.Attribute(R + "id"), anchor = (string)e.Attribute(W + "anchor");
					if (id != null)
						c.AddField(new HypertextLink(text, doc.GetRelationship(id).TargetUri.OriginalString), start);
					else if (anchor != null)
						c.AddField(new DocumentLink(text, new DocumentTarget(anchor)), start);
				}
				else if (name == "fldSimple" && Hyperlink.IsMatch((string)e.Attribute(W + "instr") ?? ""))
				{
					Inline(c, doc, styles, e);
					string text = c.Text.ToString(start, c.Text.Length - start);
					Match m = Hyperlink.Match((string)e.Attribute(W + "instr"));
					c.AddField(m.Groups[1].Success ? new DocumentLink(text, new DocumentTarget(m.Groups[2].Value)) : (TextField)new HypertextLink(text, m.Groups[2].Value), start);
				}
				else if (name == "bookmarkStart" && (string)e.Attribute(W + "name") != "_GoBack")
					c.AddField(new DocumentTarget((string)e.Attribute(W + "name")), start);
				else if (name == "fldSimple" || name == "smartTag" || name == "ins" || name == "sdt" || name == "sdtContent")
					Inline(c, doc, styles, e);
			}
		}
	}

	// HTML out with the formatting, links, targets and pictures; HTML in by a plain conversion of its text and simple tags.
	internal class Html : Walker
	{
		private readonly StringBuilder sb = new StringBuilder();
		private bool inTable;

		public Html(Content content) : base(content)
		{
		}

		public string Write()
		{
			sb.Append("<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\"></head><body>\r\n");
			Walk();
			sb.Append("</body></html>\r\n");
			return sb.ToString();
		}

		protected override void Paragraph(int start, int end, bool open)
		{
			HorizontalAlignment alignment;
			if (inTable)
				return;
			if (!open)
				sb.Append("</p>\r\n");
			else if (C.Alignments.TryGetValue(start, out alignment))
				sb.Append("<p style=\"text-align:" + alignment.ToString().ToLowerInvariant() + "\">");
			else
				sb.Append("<p>");
		}

		protected override void Table(int level, bool open)
		{
			inTable = level != 0 || open;
			string tag = level == 0 ? "table" : level == 1 ? "tr" : "td";
			sb.Append(open ? "<" + tag + (level == 0 ? " border=\"1\">" : ">") : "</" + tag + ">" + (level < 2 ? "\r\n" : ""));
		}

		protected override void Target(DocumentTarget target)
		{
			sb.Append("<a name=\"" + WebUtility.HtmlEncode(target.TargetName) + "\"></a>");
		}

		protected override void Link(TextField link, bool open)
		{
			if (!open)
				sb.Append("</a>");
			else if (link is HypertextLink)
				sb.Append("<a href=\"" + WebUtility.HtmlEncode(((HypertextLink)link).Target) + "\">");
			else
				sb.Append("<a href=\"#" + WebUtility.HtmlEncode(((DocumentLink)link).DocumentTarget.TargetName) + "\">");
		}

		protected override void Text(string text, CharFormat f, StyleRange style)
		{
			if (text.Length == 0)
				return;
			List<string> css = new List<string>();
			if (f.FontName != null)
				css.Add("font-family:'" + f.FontName + "'");
			if (f.Size > 0)
				css.Add("font-size:" + f.Size.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt");
			if (!f.Fore.IsEmpty)
				css.Add("color:#" + Hex(f.Fore));
			if (!f.Back.IsEmpty)
				css.Add("background-color:#" + Hex(f.Back));
			string[] tags = new[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout }.Where(s => (f.Style & s) != 0).Select(s => s == FontStyle.Bold ? "b" : s == FontStyle.Italic ? "i" : s == FontStyle.Underline ? "u" : "s").ToArray();
			sb.Append(css.Count > 0 ? "<span style=\"" + string.Join(";", css) + "\">" : "");
			sb.Append(string.Concat(tags.Select(t => "<" + t + ">")));
			sb.Append(WebUtility.HtmlEncode(text));
			sb.Append(string.Concat(Enumerable.Reverse(tags).Select(t => "</" + t + ">")));
			sb.Append(css.Count > 0 ? "</span>" : "");
		}

		protected override void Special(char c, Image image)
		{
			if (c == '\t')
				sb.Append("&emsp;");
			else if (c == '\v')
				sb.Append("<br>");
			else if (c == '\f')
				sb.Append("<br style=\"page-break-after:always\">");
			else if (image != null && image.Picture != null)
				sb.AppendFormat("<img src=\"data:image/png;base64,{0}\" width=\"{1}\" height=\"{2}\">", Convert.ToBase64String(Png(image)), image.Size.Width / TextControl.Twips, image.Size.Height / TextControl.Twips);
		}

		private static readonly Regex Token = new Regex(@"<!--.*?-->|<[!?][^>]*>|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>|([^<]+)|<", RegexOptions.Singleline);
		private static readonly Regex Attribute = new Regex(@"([a-zA-Z\-:]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

		public static Content Read(string html, string basePath)
		{
			Content c = new Content();
			CharFormat format = new CharFormat();
			Stack<CharFormat> formats = new Stack<CharFormat>();
			Stack<KeyValuePair<int, TextField>> links = new Stack<KeyValuePair<int, TextField>>();
			Stack<int> tables = new Stack<int>();
			int skip = 0, cell = 0;
			foreach (Match m in Token.Matches(html))
			{
				string tag = m.Groups[2].Value.ToLowerInvariant();
				bool close = m.Groups[1].Value == "/";
				if (m.Groups[4].Success || m.Value == "<")
				{
					string text = Regex.Replace(WebUtility.HtmlDecode(m.Value), @"[ \t\r\n]+", " ").Replace('\u2003', '\t');
					if (c.Text.Length == 0 || c.Text[c.Text.Length - 1] == '\n' || c.Text[c.Text.Length - 1] == ' ')
						text = text.TrimStart(' ');
					if (skip == 0)
						c.Append(text, format);
					continue;
				}
				if (tag == "script" || tag == "style" || tag == "head" || tag == "title")
				{
					skip += close ? -1 : 1;
					skip = Math.Max(skip, 0);
					continue;
				}
				Dictionary<string, string> attributes = Attribute.Matches(m.Groups[3].Value).Cast<Match>().GroupBy(a => a.Groups[1].Value.ToLowerInvariant())
					.ToDictionary(g => g.Key, g => WebUtility.HtmlDecode(g.First().Groups[2].Success ? g.First().Groups[2].Value : g.First().Groups[3].Success ? g.First().Groups[3].Value : g.First().Groups[4].Value));
				FontStyle style = tag == "b" || tag == "strong" || (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1])) || tag == "th" ? FontStyle.Bold
					: tag == "i" || tag == "em" ? FontStyle.Italic : tag == "u" ? FontStyle.Underline : tag == "s" || tag == "strike" || tag == "del" ? FontStyle.Strikeout : 0;
				if (style != 0)
				{
					if (close && formats.Count > 0)
						format = formats.Pop();
					else if (!close)
					{
						formats.Push(format);
						format = format.With(style, true);
					}
				}
				if (tag == "br")
					c.Append("\v", format);
				else if (close && (tag == "p" || tag == "div" || tag == "li" || tag == "tr" || tag == "table" || style == FontStyle.Bold && tag[0] == 'h'))
				{
					if (tag == "table" && tables.Count > 0)
					{
						int start = tables.Pop();
						int end = c.Text.Length > start && c.Text[c.Text.Length - 1] == '\n' ? c.Text.Length - 1 : c.Text.Length;
						if (end > start)
							c.Fields.Add(new Table { Pos = start, Len = end - start });
					}
					if (c.Text.Length > 0 && c.Text[c.Text.Length - 1] != '\n')
						c.Append("\n", format);
					cell = 0;
				}
				else if (tag == "table" && !close)
					tables.Push(c.Text.Length);
				else if (!close && (tag == "td" || tag == "th") && cell++ > 0)
					c.Append("\t", format);
				else if (tag == "a" && !close && attributes.ContainsKey("href"))
					links.Push(new KeyValuePair<int, TextField>(c.Text.Length, attributes["href"].StartsWith("#") ? (TextField)new DocumentLink("", new DocumentTarget(attributes["href"].Substring(1))) : new HypertextLink("", attributes["href"])));
				else if (tag == "a" && !close && (attributes.ContainsKey("name") || attributes.ContainsKey("id")))
					c.AddField(new DocumentTarget(attributes.ContainsKey("name") ? attributes["name"] : attributes["id"]), c.Text.Length);
				else if (tag == "a" && close && links.Count > 0)
				{
					KeyValuePair<int, TextField> link = links.Pop();
					if (c.Text.Length > link.Key)
						c.AddField(link.Value, link.Key);
				}
				else if (tag == "img" && attributes.ContainsKey("src"))
				{
					System.Drawing.Image picture = Picture(attributes["src"], basePath);
					if (picture == null)
						continue;
					int at = c.Text.Length;
					c.Append(TextControl.ObjectChar.ToString(), format);
					c.AddField(new Image(picture), at);
				}
			}
			while (c.Text.Length > 0 && c.Text[c.Text.Length - 1] == '\n')
				c.Text.Length--;
			return c;
		}

		private static System.Drawing.Image Picture(string src, string basePath)
		{
			try
			{
				if (src.StartsWith("data:", StringComparison.OrdinalIgnoreCase))
					return System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(src.Substring(src.IndexOf(',') + 1))));
				Uri uri;
				string path = Uri.TryCreate(src, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : Path.Combine(basePath ?? "", Uri.UnescapeDataString(src));
				return File.Exists(path) ? System.Drawing.Image.FromFile(path) : null;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}

namespace TXTextControl
{
	// RTF out, with fields for links, bookmarks for targets and pictures; RTF in through the RichTextBox, its fields,
	// bookmarks and pictures first turned into marker characters that become fields again after loading.
	internal class RtfText : Walker
	{
		private const char LinkStart = '\uE000', LinkEnd = '\uE001', TargetMark = '\uE002', PictureMark = '\uE003';
		private static readonly Regex Hyperlink = new Regex(@"HYPERLINK\s+(\\\\?l\s+)?""([^""]*)""");
		private readonly StringBuilder sb = new StringBuilder();
		private readonly List<string> fonts = new List<string>();
		private readonly List<Color> colors = new List<Color>();
		private bool inTable;

		public RtfText(Content content) : base(content)
		{
		}

		public string Write()
		{
			fonts.Add(C.DefaultFont.Name);
			fonts.AddRange(C.Runs.Select(r => r.Format.FontName).Where(n => n != null).Distinct().Except(fonts).ToList());
			colors.AddRange(C.Runs.SelectMany(r => new[] { r.Format.Fore, r.Format.Back }).Where(c => !c.IsEmpty).Select(c => Color.FromArgb(c.ToArgb())).Distinct());
			sb.Append(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl");
			for (int i = 0; i < fonts.Count; i++)
				sb.Append(@"{\f" + i + @"\fnil " + Escape(fonts[i]) + ";}");
			sb.Append(@"}{\colortbl;" + string.Concat(colors.Select(c => @"\red" + c.R + @"\green" + c.G + @"\blue" + c.B + ";")) + "}\r\n");
			Walk();
			sb.Append("}");
			return sb.ToString();
		}

		private static string Escape(string text)
		{
			StringBuilder e = new StringBuilder();
			foreach (char c in text)
				e.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c < 128 ? c.ToString() : @"\u" + (short)c + "?");
			return e.ToString();
		}

		protected override void Paragraph(int start, int end, bool open)
		{
			HorizontalAlignment alignment;
			if (inTable)
				return;
			if (open)
				sb.Append(@"\pard" + (!C.Alignments.TryGetValue(start, out alignment) ? "" : alignment == HorizontalAlignment.Center ? @"\qc" : alignment == HorizontalAlignment.Right ? @"\qr" : @"\qj") + " ");
			else if (end < T.Length)
				sb.Append("\\par\r\n");
		}

		// Tables are written as lines of cells parted by tabs.
		protected override void Table(int level, bool open)
		{
			inTable = level != 0 || open;
			if (level == 0)
				sb.Append(open ? @"\pard " : "");
			else if (level == 2 && !open)
				sb.Append(@"\tab ");
			else if (level == 1 && !open)
			{
				sb.Length -= 5;
				sb.Append("\\par\r\n");
			}
		}

		protected override void Target(DocumentTarget target)
		{
			sb.Append(@"{\*\bkmkstart " + Escape(target.TargetName) + @"}{\*\bkmkend " + Escape(target.TargetName) + "}");
		}

		protected override void Link(TextField link, bool open)
		{
			HypertextLink hypertext = link as HypertextLink;
			sb.Append(!open ? "}}" : @"{\field{\*\fldinst HYPERLINK " + (hypertext != null ? "\"" + Escape(hypertext.Target) + "\"" : "\\\\l \"" + Escape(((DocumentLink)link).DocumentTarget.TargetName) + "\"") + @"}{\fldrslt ");
		}

		protected override void Text(string text, CharFormat f, StyleRange style)
		{
			if (text.Length == 0)
				return;
			sb.Append(@"{\f" + (f.FontName == null ? 0 : fonts.IndexOf(f.FontName)) + @"\fs" + (int)Math.Round((f.Size > 0 ? f.Size : C.DefaultFont.SizeInPoints) * 2));
			sb.Append(((f.Style & FontStyle.Bold) != 0 ? @"\b" : "") + ((f.Style & FontStyle.Italic) != 0 ? @"\i" : "") + ((f.Style & FontStyle.Underline) != 0 ? @"\ul" : "") + ((f.Style & FontStyle.Strikeout) != 0 ? @"\strike" : ""));
			sb.Append((f.Fore.IsEmpty ? "" : @"\cf" + (colors.IndexOf(Color.FromArgb(f.Fore.ToArgb())) + 1)) + (f.Back.IsEmpty ? "" : @"\highlight" + (colors.IndexOf(Color.FromArgb(f.Back.ToArgb())) + 1)));
			sb.Append(" " + Escape(text) + "}");
		}

		protected override void Special(char c, Image image)
		{
			if (c != TextControl.ObjectChar)
				sb.Append(c == '\t' ? @"\tab " : c == '\v' ? @"\line " : @"\page ");
			else if (image != null && image.Picture != null)
				sb.Append(@"{\pict\pngblip\picw" + image.Picture.Width + @"\pich" + image.Picture.Height + @"\picwgoal" + image.Size.Width + @"\pichgoal" + image.Size.Height + " " + string.Concat(Png(image).Select(b => b.ToString("x2"))) + "}");
		}

		private static int GroupEnd(string rtf, int open)
		{
			int depth = 0;
			for (int i = open; i < rtf.Length; i++)
			{
				if (rtf[i] == '\\')
					i++;
				else if (rtf[i] == '{')
					depth++;
				else if (rtf[i] == '}' && --depth == 0)
					return i;
			}
			return rtf.Length - 1;
		}

		private static string Group(string rtf, string start)
		{
			int i = rtf.IndexOf(start, StringComparison.Ordinal);
			string group = i < 0 ? "" : rtf.Substring(i + start.Length, GroupEnd(rtf, i) - i - start.Length);
			return group.StartsWith(" ") ? group.Substring(1) : group;
		}

		private static string Marker(char c)
		{
			return @"\u" + (short)c + "?";
		}

		// Loads the RTF into a box of its own and takes the content from there.
		public static Content Read(string rtf)
		{
			Content marked = Mark(rtf);
			using (TextControl box = new TextControl())
			{
				box.Busy++;
				box.Rtf = marked.Rtf;
				if (Regex.IsMatch(rtf, @"\\par\s*\}\s*$") && box.TextLength > 0 && box.Text[box.TextLength - 1] == '\n')
				{
					box.Select(box.TextLength - 1, 1);
					box.SelectedText = "";
				}
				box.Busy--;
				box.Synced();
				Resolve(box, 0, box.TextLength, marked.Fields);
				Content c = Content.From(box);
				c.Styles.Clear();
				return c;
			}
		}

		private static Content Mark(string rtf)
		{
			Content c = new Content();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < rtf.Length; i++)
			{
				string rest = rtf.Length - i > 16 ? rtf.Substring(i, 16) : rtf.Substring(i);
				if (rtf[i] == '\\')
				{
					sb.Append(rtf, i, Math.Min(2, rtf.Length - i));
					i++;
					continue;
				}
				if (rest.StartsWith(@"{\*\shppict"))
				{
					sb.Append('{');
					i += 10;
					continue;
				}
				if (rtf[i] != '{' || !(rest.StartsWith(@"{\field") || rest.StartsWith(@"{\*\bkmk") || rest.StartsWith(@"{\pict") || rest.StartsWith(@"{\nonshppict")))
				{
					sb.Append(rtf[i]);
					continue;
				}
				int end = GroupEnd(rtf, i);
				string group = rtf.Substring(i, end - i + 1);
				i = end;
				if (group.StartsWith(@"{\field"))
				{
					Match m = Hyperlink.Match(Group(group, @"{\*\fldinst"));
					Content result = Mark(Group(group, @"{\fldrslt"));
					if (m.Success)
						c.Fields.Add(m.Groups[1].Success ? new DocumentLink("", new DocumentTarget(Unescape(m.Groups[2].Value))) : (TextField)new HypertextLink("", Unescape(m.Groups[2].Value)));
					c.Fields.AddRange(result.Fields);
					sb.Append(m.Success ? Marker(LinkStart) + "{" + result.Rtf + "}" + Marker(LinkEnd) : "{" + result.Rtf + "}");
				}
				else if (group.StartsWith(@"{\*\bkmkstart"))
				{
					c.Fields.Add(new DocumentTarget(Unescape(Group(group, @"{\*\bkmkstart").Trim())));
					sb.Append(Marker(TargetMark));
				}
				else if (group.StartsWith(@"{\pict"))
				{
					try
					{
						string hex = Regex.Replace(Regex.Replace(group.Substring(1, group.Length - 2), @"\\[a-z]+-?\d* ?|\{[^}]*\}", ""), @"[^0-9a-fA-F]", "");
						byte[] data = Enumerable.Range(0, hex.Length / 2).Select(k => Convert.ToByte(hex.Substring(k * 2, 2), 16)).ToArray();
						c.Fields.Add(new Image(System.Drawing.Image.FromStream(new MemoryStream(data))));
						sb.Append(Marker(PictureMark));
					}
					catch (Exception)
					{
					}
				}
			}
			c.Rtf = sb.ToString();
			return c;
		}

		private static string Unescape(string text)
		{
			return Regex.Replace(text, @"\\u(-?\d+)\??|\\(.)", m => m.Groups[1].Success ? ((char)(short)int.Parse(m.Groups[1].Value)).ToString() : m.Groups[2].Value);
		}

		// Turns the marker characters of the loaded range into fields.
		private static void Resolve(TextControl tc, int at, int length, List<TextField> pending)
		{
			string text = tc.Text;
			Stack<int> starts = new Stack<int>();
			Stack<TextField> links = new Stack<TextField>();
			List<TextField> fields = new List<TextField>();
			List<int> markers = new List<int>();
			int next = 0;
			for (int i = at; i < at + length; i++)
			{
				char c = text[i];
				if (c < LinkStart || c > PictureMark || next > pending.Count)
					continue;
				int pos = i - markers.Count;
				if (c == LinkStart && next < pending.Count)
				{
					starts.Push(pos);
					links.Push(pending[next++]);
				}
				else if (c == LinkEnd && starts.Count > 0)
				{
					TextField link = links.Pop();
					link.Pos = starts.Pop();
					link.Len = pos - link.Pos;
					fields.Add(link);
				}
				else if (next < pending.Count)
				{
					TextField field = pending[next++];
					field.Pos = pos;
					field.Len = c == PictureMark ? 1 : 0;
					fields.Add(field);
				}
				if (c != PictureMark)
					markers.Add(i);
			}
			tc.Busy++;
			for (int i = at + length - 1; i >= at; i--)
				if (text[i] == PictureMark || markers.Contains(i))
				{
					tc.Select(i, 1);
					tc.SelectedText = text[i] == PictureMark ? TextControl.ObjectChar.ToString() : "";
					if (text[i] != PictureMark)
						tc.Shift(i, 1, 0);
				}
			tc.Busy--;
			tc.Synced();
			foreach (TextField field in fields)
			{
				field.Owner = tc;
				tc.Fields.Add(field);
			}
			foreach (DocumentLink link in fields.OfType<DocumentLink>())
				link.DocumentTarget = tc.DocumentTargets.FirstOrDefault(t => t.TargetName == link.DocumentTarget.TargetName) ?? link.DocumentTarget;
		}
	}
}

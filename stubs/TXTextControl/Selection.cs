// Stand-in for TX Text Control (TXTextControl): the selection, the typing format and the character and paragraph views of a TextControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace TXTextControl
{
	public class Selection
	{
		private readonly TextControl tc;

		internal Selection(TextControl tc)
		{
			this.tc = tc;
			ParagraphFormat = new ParagraphFormat { Owner = tc };
			ListFormat = new ListFormat { Owner = tc };
		}

		public int Start
		{
			get { return tc.Run(() => tc.SelectionStart); }
			set { if (!tc.Forwarded(() => Start = value)) tc.Select(Math.Max(0, Math.Min(value, tc.TextLength)), 0); }
		}

		public int Length
		{
			get { return tc.Run(() => tc.SelectionLength); }
			set { if (!tc.Forwarded(() => Length = value)) tc.Select(tc.SelectionStart, Math.Max(0, value)); }
		}

		public string Text
		{
			get { return tc.Run(() => tc.SelectedText); }
			set { tc.Replace(tc.SelectionStart, tc.SelectionLength, value ?? ""); }
		}

		public ParagraphFormat ParagraphFormat { get; private set; }
		public ListFormat ListFormat { get; private set; }
		public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;

		private Font Font { get { return tc.Run(() => tc.SelectionFont ?? tc.Font); } }

		// Formats the selection; a change of selected text counts as a change of the document.
		private void Format(Func<Font, Font> change, Action apply = null)
		{
			if (tc.Forwarded(() => Format(change, apply)))
				return;
			tc.FormatRange(Start, Length, change, apply);
			if (Length > 0)
				tc.OnChanged();
		}

		private void SetStyle(FontStyle style, bool on)
		{
			Format(f => new Font(f, on ? f.Style | style : f.Style & ~style));
		}

		public bool Bold { get { return Font.Bold; } set { SetStyle(FontStyle.Bold, value); } }
		public bool Italic { get { return Font.Italic; } set { SetStyle(FontStyle.Italic, value); } }
		public bool Strikeout { get { return Font.Strikeout; } set { SetStyle(FontStyle.Strikeout, value); } }

		/// <summary>
		/// Any underline reads back as Single here, and setting any other underline style gives a
		/// single underline, since the font holds only an on or off underline. TX Text Control
		/// keeps the underline style that was set.
		/// </summary>
		public FontUnderlineStyle Underline
		{
			get { return Font.Underline ? FontUnderlineStyle.Single : FontUnderlineStyle.None; }
			set { SetStyle(FontStyle.Underline, value != FontUnderlineStyle.None); }
		}

		public string FontName
		{
			get { return Font.Name; }
			set { Format(f => new Font(value, f.SizeInPoints, f.Style, GraphicsUnit.Point)); }
		}

		// In twips: twenty to the point.
		public int FontSize
		{
			get { return (int)Math.Round(Font.SizeInPoints * 20); }
			set { Format(f => new Font(f.FontFamily, Math.Max(1, value) / 20f, f.Style, GraphicsUnit.Point)); }
		}

		public Color ForeColor
		{
			get { return tc.SelectionColor; }
			set { Format(null, () => tc.SelectionColor = value); }
		}

		public Color TextBackColor
		{
			get { return tc.SelectionBackColor; }
			set { Format(null, () => tc.SelectionBackColor = value); }
		}

		// In twips above (positive) or below (negative) the base line.
		public int Baseline
		{
			get { return tc.SelectionCharOffset * TextControl.Twips; }
			set { Format(null, () => tc.SelectionCharOffset = value / TextControl.Twips); }
		}

		public string FormattingStyle
		{
			get
			{
				StyleRange range = tc.Fields.OfType<StyleRange>().Where(r => r.Pos <= Start && Start <= r.Pos + r.Len).OrderBy(r => r.Paragraph).FirstOrDefault();
				return range != null ? range.Name : "[Normal]";
			}
			set
			{
				if (tc.Forwarded(() => FormattingStyle = value))
					return;
				FormattingStyle style = (FormattingStyle)tc.InlineStyles.GetItem(value) ?? tc.ParagraphStyles.GetItem(value);
				if (style == null)
					return;
				int start = Start, end = Start + Length;
				bool paragraph = style is ParagraphStyle;
				if (paragraph)
				{
					start = tc.Text.LastIndexOf('\n', Math.Max(0, start - 1)) + 1;
					int next = tc.Text.IndexOf('\n', end);
					end = next < 0 ? tc.TextLength : next;
					if (start > end)
						start = end;
				}
				tc.Fields.RemoveAll(f => f is StyleRange && ((StyleRange)f).Paragraph == paragraph && f.Pos >= start && f.Pos + f.Len <= end);
				StyleRange range = new StyleRange { Name = style.Name, Paragraph = paragraph, Owner = tc, Pos = start, Len = end - start };
				tc.Fields.Add(range);
				style.ApplyTo(range);
			}
		}

		public bool IncreaseIndent()
		{
			tc.SelectionIndent += 20;
			return true;
		}

		public bool DecreaseIndent()
		{
			if (tc.SelectionIndent <= 0)
				return false;
			tc.SelectionIndent = Math.Max(0, tc.SelectionIndent - 20);
			return true;
		}

		public void Load(string text, StringStreamType type)
		{
			tc.Load(Formats.Read(text, (StreamType)type, null), false);
		}

		public void Load(byte[] data, BinaryStreamType type)
		{
			tc.Load(Formats.Read(data, (StreamType)type, null), false);
		}

		public void Load(Stream stream, StreamType type)
		{
			MemoryStream copy = new MemoryStream();
			stream.CopyTo(copy);
			tc.Load(Formats.Read(copy.ToArray(), type, null), false);
		}

		public void Load(string filename, StreamType type, LoadSettings settings)
		{
			settings.DocumentBasePath = settings.DocumentBasePath ?? Path.GetDirectoryName(Path.GetFullPath(filename));
			tc.Load(Formats.Read(File.ReadAllBytes(filename), type, settings), false);
		}
	}

	// The format for typing and for the selection; null where the selection is mixed.
	public class InputFormat
	{
		private readonly TextControl tc;

		internal InputFormat(TextControl tc)
		{
			this.tc = tc;
		}

		private bool? Has(FontStyle style)
		{
			return tc.SelectionFont == null ? (bool?)null : (tc.SelectionFont.Style & style) != 0;
		}

		private bool? Aligned(System.Windows.Forms.HorizontalAlignment alignment)
		{
			return tc.SelectionAlignment == alignment;
		}

		private void Align(bool? on, System.Windows.Forms.HorizontalAlignment alignment)
		{
			tc.SelectionAlignment = on == true ? alignment : System.Windows.Forms.HorizontalAlignment.Left;
		}

		public bool? Bold { get { return Has(FontStyle.Bold); } set { tc.Selection.Bold = value == true; } }
		public bool? Italic { get { return Has(FontStyle.Italic); } set { tc.Selection.Italic = value == true; } }
		public bool? Strikeout { get { return Has(FontStyle.Strikeout); } set { tc.Selection.Strikeout = value == true; } }
		public bool? Underline { get { return Has(FontStyle.Underline); } set { tc.Selection.Underline = value == true ? FontUnderlineStyle.Single : FontUnderlineStyle.None; } }
		public bool? LeftAligned { get { return Aligned(System.Windows.Forms.HorizontalAlignment.Left); } set { Align(value, System.Windows.Forms.HorizontalAlignment.Left); } }
		public bool? RightAligned { get { return Aligned(System.Windows.Forms.HorizontalAlignment.Right); } set { Align(value, System.Windows.Forms.HorizontalAlignment.Right); } }
		public bool? Centered { get { return Aligned(System.Windows.Forms.HorizontalAlignment.Center); } set { Align(value, System.Windows.Forms.HorizontalAlignment.Center); } }

		// The box has no justified lines: justified paragraphs are shown left aligned.
		public bool? Justified { get { return false; } set { Align(value, System.Windows.Forms.HorizontalAlignment.Left); } }
	}

	// Paragraph settings; bound to a control they read and set its selected paragraphs, else they are a style's own values.
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ParagraphFormat
	{
		internal TextControl Owner;
		private HorizontalAlignment alignment;
		private int leftIndent, rightIndent, hangingIndent;

		public HorizontalAlignment Alignment
		{
			get { return Owner == null ? alignment : Formats.Alignment(Owner.SelectionAlignment); }
			set { if (Owner == null) alignment = value; else Owner.SelectionAlignment = Formats.Alignment(value); }
		}

		public int LeftIndent
		{
			get { return Owner == null ? leftIndent : Owner.SelectionIndent * TextControl.Twips; }
			set { if (Owner == null) leftIndent = value; else Owner.SelectionIndent = value / TextControl.Twips; }
		}

		public int RightIndent
		{
			get { return Owner == null ? rightIndent : Owner.SelectionRightIndent * TextControl.Twips; }
			set { if (Owner == null) rightIndent = value; else Owner.SelectionRightIndent = value / TextControl.Twips; }
		}

		public int HangingIndent
		{
			get { return Owner == null ? hangingIndent : Owner.SelectionHangingIndent * TextControl.Twips; }
			set { if (Owner == null) hangingIndent = value; else Owner.SelectionHangingIndent = value / TextControl.Twips; }
		}

		/// <summary>
		/// Bound to a control, these and the properties below only keep what is set and leave the
		/// text alone. TX Text Control applies them to the selected paragraphs.
		/// </summary>
		public int TopDistance { get; set; }
		public int BottomDistance { get; set; }
		public int LineSpacing { get; set; } = 100;
		public int Frame { get; set; }
		public int FrameStyle { get; set; }
		public int FrameDistance { get; set; }
		public int FrameLineWidth { get; set; }
		public bool KeepLinesTogether { get; set; }
		public bool KeepWithNext { get; set; }
		public bool PageBreakBefore { get; set; }
		public int WidowOrphanLines { get; set; }
		public int[] TabPositions { get; set; } = new int[0];
		public int[] TabTypes { get; set; } = new int[0];
	}

	// List settings; bound to a control, the type is the list of its selected paragraphs.
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ListFormat
	{
		internal TextControl Owner;
		private ListType type;

		public ListType Type
		{
			get { return Owner == null ? type : ListRange.At(Owner.Fields, Owner.Paragraphs.GetItem(Owner.SelectionStart).Start - 1)?.Type ?? ListType.None; }
			set { type = value; if (Owner != null) Owner.SetList(value); }
		}

		/// <summary>
		/// Apart from Type, these only keep what is set, even when bound to a control. TX Text
		/// Control applies them to the list of the selected paragraphs.
		/// </summary>
		public char BulletCharacter { get; set; } = '\u2022';
		public int BulletSize { get; set; } = 100;
		public char CharAfterNumber { get; set; } = '.';
		public char CharBeforeNumber { get; set; }
		public int FirstNumber { get; set; } = 1;
		public char FormatCharacter { get; set; } = '1';
		public int HangingIndent { get; set; }
		public int LeftIndent { get; set; }
		public int Level { get; set; } = 1;
		public NumberFormat NumberFormat { get; set; }
		public bool RestartNumbering { get; set; }
		public string TextAfterNumber { get; set; }
		public string TextBeforeNumber { get; set; }
	}

	public class InputPosition
	{
		internal TextControl Owner;
		internal readonly Point? At;

		public InputPosition(int textPosition)
		{
			TextPosition = textPosition;
		}

		public InputPosition(Point location)
		{
			At = location;
		}

		public int TextPosition { get; private set; }

		// In twips from the document origin.
		public Point Location
		{
			get
			{
				if (At.HasValue || Owner == null)
					return At ?? Point.Empty;
				Point p = Owner.GetPositionFromCharIndex(TextPosition);
				Point origin = Owner.ScrollLocation;
				return new Point(p.X * TextControl.Twips + origin.X, p.Y * TextControl.Twips + origin.Y);
			}
		}

		public int Line { get { return Owner.GetLineFromCharIndex(TextPosition) + 1; } }
		public int Column { get { return TextPosition - Owner.GetFirstCharIndexFromLine(Line - 1); } }
	}

	public class TextChar
	{
		internal TextChar(int number, Rectangle bounds)
		{
			Number = number;
			Bounds = bounds;
		}

		public int Number { get; private set; }
		public Rectangle Bounds { get; private set; }
	}

	// Characters counted from 1; bounds in twips from the document origin.
	public class TextCharCollection
	{
		private readonly TextControl tc;

		internal TextCharCollection(TextControl tc)
		{
			this.tc = tc;
		}

		public int Count { get { return tc.TextLength; } }

		public TextChar this[int number]
		{
			get
			{
				if (number < 1 || number > tc.TextLength)
					return null;
				Point origin = tc.ScrollLocation;
				Point p = tc.GetPositionFromCharIndex(number - 1);
				Point q = number < tc.TextLength && tc.GetLineFromCharIndex(number) == tc.GetLineFromCharIndex(number - 1) ? tc.GetPositionFromCharIndex(number) : new Point(p.X + tc.Font.Height / 2, p.Y);
				return new TextChar(number, new Rectangle(p.X * TextControl.Twips + origin.X, p.Y * TextControl.Twips + origin.Y, Math.Max(0, q.X - p.X) * TextControl.Twips, tc.Font.Height * TextControl.Twips));
			}
		}

		public TextChar GetItem(Point location, bool nearest)
		{
			return tc.TextLength == 0 ? null : this[tc.CharAtClient(location) + 1];
		}
	}

	public class Paragraph
	{
		public int Start { get; internal set; }
	}

	public class ParagraphCollection
	{
		private readonly TextControl tc;

		internal ParagraphCollection(TextControl tc)
		{
			this.tc = tc;
		}

		// The paragraph holding the given text position; Start counts from 1.
		public Paragraph GetItem(int textPosition)
		{
			string text = tc.Text;
			if (textPosition < 0 || textPosition > text.Length)
				return null;
			int start = textPosition == 0 ? 0 : text.LastIndexOf('\n', textPosition - 1) + 1;
			return new Paragraph { Start = start + 1 };
		}
	}
}

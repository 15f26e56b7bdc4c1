// Stand-in for TX Text Control (TXTextControl): named paragraph and inline styles, applied to ranges of the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TXTextControl
{
	public class FormattingStyle
	{
		internal TextControl Owner;

		public FormattingStyle(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public bool Bold { get; set; }
		public bool Italic { get; set; }
		public bool Strikeout { get; set; }
		public FontUnderlineStyle Underline { get; set; }
		public string FontName { get; set; }
		public int FontSize { get; set; }
		public Color ForeColor { get; set; }
		public Color TextBackColor { get; set; }
		public int Baseline { get; set; }

		internal Font MakeFont(Font current)
		{
			// Any underline style other than None becomes a plain single underline here, since the
			// font holds only an on or off underline. TX Text Control keeps the chosen style.
			FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Strikeout ? FontStyle.Strikeout : 0) | (Underline != FontUnderlineStyle.None ? FontStyle.Underline : 0);
			return new Font(FontName ?? current.Name, FontSize > 0 ? FontSize / 20f : current.SizeInPoints, style, GraphicsUnit.Point);
		}

		// Formats the range with this style's values.
		internal void ApplyTo(TextField range)
		{
			TextControl tc = range.Owner;
			tc.FormatRange(range.Pos, range.Len, MakeFont, () =>
			{
				if (!ForeColor.IsEmpty)
					tc.SelectionColor = ForeColor;
				if (!TextBackColor.IsEmpty)
					tc.SelectionBackColor = TextBackColor;
				tc.SelectionCharOffset = Baseline / TextControl.Twips;
			});
			ParagraphStyle paragraph = this as ParagraphStyle;
			if (paragraph != null)
				tc.FormatRange(range.Pos, range.Len, null, () => tc.SelectionAlignment = Formats.Alignment(paragraph.ParagraphFormat.Alignment));
		}

		// Formats again every range that carries this style.
		public void Apply()
		{
			if (Owner != null)
				foreach (StyleRange range in Owner.Fields.OfType<StyleRange>().Where(r => r.Name == Name).ToList())
					ApplyTo(range);
		}
	}

	public class ParagraphStyle : FormattingStyle
	{
		public ParagraphStyle(string name) : base(name)
		{
		}

		public string FollowingStyle { get; set; }
		public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();
		public ListFormat ListFormat { get; set; } = new ListFormat();
	}

	public class InlineStyle : FormattingStyle
	{
		public InlineStyle(string name) : base(name)
		{
		}
	}

	public class StyleCollection<T> : IEnumerable<T> where T : FormattingStyle
	{
		private readonly TextControl owner;
		private readonly List<T> items = new List<T>();

		internal StyleCollection(TextControl owner)
		{
			this.owner = owner;
		}

		public int Count { get { return items.Count; } }

		public T GetItem(string name)
		{
			return items.FirstOrDefault(s => s.Name == name);
		}

		public bool Add(T style)
		{
			if (GetItem(style.Name) != null)
				return false;
			style.Owner = owner;
			items.Add(style);
			return true;
		}

		internal void Clear()
		{
			items.Clear();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class ParagraphStyleCollection : StyleCollection<ParagraphStyle>
	{
		internal ParagraphStyleCollection(TextControl owner) : base(owner)
		{
		}
	}

	public class InlineStyleCollection : StyleCollection<InlineStyle>
	{
		internal InlineStyleCollection(TextControl owner) : base(owner)
		{
		}
	}
}

// Stand-in for TX Text Control (TXTextControl): links, targets, images and tables held as fields over ranges of the text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TXTextControl
{
	// A range of the owner's text; Start counts from 1.
	public class TextField
	{
		internal TextControl Owner;
		internal int Pos, Len;
		internal string InitialText;

		public int Start { get { return Pos + 1; } }
		public int Length { get { return Len; } }
		public bool DoubledInputPosition { get; set; }

		public int ID { get; protected set; }

		public string Text
		{
			get
			{
				if (Owner == null)
					return InitialText;
				string text = Owner.Text;
				int pos = Math.Min(Pos, text.Length);
				return text.Substring(pos, Math.Min(Len, text.Length - pos));
			}
			// Replaces the field's text in the document; the field then spans the new text.
			set
			{
				if (Owner == null)
				{
					InitialText = value;
					return;
				}
				int pos = Pos, length = Owner.TextLength;
				Owner.Replace(pos, Len, value ?? "");
				if (!Owner.Fields.Contains(this))
					Owner.Fields.Add(this);
				Len = Owner.TextLength - length + Len;
				Pos = pos;
			}
		}
	}

	public class HypertextLink : TextField
	{
		public HypertextLink(string text, string target)
		{
			InitialText = text;
			Target = target;
		}

		public string Target { get; set; }
	}

	public class DocumentLink : TextField
	{
		public DocumentLink(string text, DocumentTarget target)
		{
			InitialText = text;
			DocumentTarget = target;
		}

		public DocumentTarget DocumentTarget { get; internal set; }
	}

	public class DocumentTarget : TextField
	{
		private static int lastId;

		public DocumentTarget(string targetName)
		{
			TargetName = targetName;
			ID = ++lastId;
			InitialText = "";
		}

		public string TargetName { get; private set; }

		public void ScrollTo()
		{
			Owner.Select(Pos, 0);
			Owner.ScrollToCaret();
		}
	}

	public class PageNumberField : TextField
	{
		/// <summary>
		/// The start number becomes fixed text and the format is ignored: the field never follows
		/// the page it is on, unlike TX Text Control, where it shows the current page number in the
		/// chosen format.
		/// </summary>
		public PageNumberField(int startNumber, NumberFormat format)
		{
			InitialText = startNumber.ToString();
		}
	}

	// A paragraph or inline style applied to a range.
	internal class StyleRange : TextField
	{
		internal string Name;
		internal bool Paragraph;
	}

	// A list over whole paragraphs.
	internal class ListRange : TextField
	{
		internal ListType Type;

		// The list holding the paragraph that starts at the position.
		internal static ListRange At(IEnumerable<TextField> fields, int paragraph)
		{
			return fields.OfType<ListRange>().FirstOrDefault(l => l.Pos <= paragraph && paragraph <= l.Pos + l.Len);
		}
	}

	public class FieldCollection<T> : IEnumerable<T> where T : TextField
	{
		internal readonly TextControl Owner;

		internal FieldCollection(TextControl owner)
		{
			Owner = owner;
		}

		private IEnumerable<T> Items { get { return Owner.Fields.OfType<T>().OrderBy(f => f.Pos).ToList(); } }

		public int Count { get { return Owner.Fields.OfType<T>().Count(); } }

		public IEnumerator<T> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		// The field at the input position.
		public T GetItem()
		{
			int caret = Owner.SelectionStart;
			return Items.FirstOrDefault(f => f.Len > 0 && f.Pos <= caret && caret <= f.Pos + f.Len);
		}

		// Inserts the field's text at the input position.
		public virtual void Add(T field)
		{
			Owner.AddField(field, Owner.SelectionStart, field.InitialText);
		}

		public void Remove(T field)
		{
			Owner.RemoveField(field);
		}
	}

	public class HypertextLinkCollection : FieldCollection<HypertextLink>
	{
		internal HypertextLinkCollection(TextControl owner) : base(owner)
		{
		}

		// The text typed on after the link has the format of the text before it.
		public override void Add(HypertextLink link)
		{
			Font font = Owner.SelectionFont ?? Owner.Font;
			Color color = Owner.SelectionColor;
			base.Add(link);
			Owner.FormatRange(link.Pos, link.Len, f => new Font(f, f.Style | FontStyle.Underline), () => Owner.SelectionColor = Color.Blue);
			Owner.TypeAfter(link, font, color);
		}
	}

	public class DocumentLinkCollection : FieldCollection<DocumentLink>
	{
		internal DocumentLinkCollection(TextControl owner) : base(owner)
		{
		}

		// The text typed on after the link has the format of the text before it.
		public override void Add(DocumentLink link)
		{
			Font font = Owner.SelectionFont ?? Owner.Font;
			Color color = Owner.SelectionColor;
			base.Add(link);
			Owner.FormatRange(link.Pos, link.Len, f => new Font(f, f.Style | FontStyle.Underline), () => Owner.SelectionColor = Color.Blue);
			Owner.TypeAfter(link, font, color);
		}
	}

	public class DocumentTargetCollection : FieldCollection<DocumentTarget>
	{
		internal DocumentTargetCollection(TextControl owner) : base(owner)
		{
		}
	}

	public class Image : TextField
	{
		internal Bitmap Picture;
		private string fileName;

		public Image()
		{
			InitialText = TextControl.ObjectChar.ToString();
		}

		public Image(System.Drawing.Image image) : this()
		{
			Picture = new Bitmap(image);
		}

		/// <summary>
		/// filterIndex is ignored: the file is always loaded through System.Drawing, whatever
		/// import filter the index names in TX Text Control.
		/// </summary>
		public Image(string fileName, int filterIndex) : this()
		{
			FileName = fileName;
		}

		public string FileName
		{
			get { return fileName; }
			set
			{
				fileName = value;
				using (System.Drawing.Image image = System.Drawing.Image.FromFile(value))
					Picture = new Bitmap(image);
			}
		}

		// In twips, scaled.
		public Size Size
		{
			get { return Picture == null ? Size.Empty : new Size(Picture.Width * TextControl.Twips * HorizontalScaling / 100, Picture.Height * TextControl.Twips * VerticalScaling / 100); }
		}

		public int HorizontalScaling { get; set; } = 100;
		public int VerticalScaling { get; set; } = 100;
		/// <summary>
		/// SaveMode, Sizeable and Moveable are only stored; nothing in this stub reads them.
		/// </summary>
		public ImageSaveMode SaveMode { get; set; }
		public bool Sizeable { get; set; } = true;
		public bool Moveable { get; set; } = true;
		public int TextPosition { get { return Pos; } }
	}

	// Images stand in the text as one object character each.
	public class ImageCollection : FieldCollection<Image>
	{
		internal ImageCollection(TextControl owner) : base(owner)
		{
		}

		private void Insert(Image image, int textPosition)
		{
			Owner.AddField(image, textPosition < 0 ? Owner.SelectionStart : Math.Min(textPosition, Owner.TextLength), image.InitialText);
		}

		public void Add(Image image, int textPosition)
		{
			Insert(image, textPosition);
		}

		/// <summary>
		/// location and mode are ignored: the image always goes inline as one character at
		/// textPosition, unlike TX Text Control, which can anchor it at a point on the page.
		/// </summary>
		public void Add(Image image, Point location, int textPosition, ImageInsertionMode mode)
		{
			Insert(image, textPosition);
		}

		/// <summary>
		/// alignment and mode are ignored in the same way; the image is placed inline and never
		/// aligned.
		/// </summary>
		public void Add(Image image, HorizontalAlignment alignment, int textPosition, ImageInsertionMode mode)
		{
			Insert(image, textPosition);
		}
	}

	// A table is a run of lines, one a row, with cells parted by tabs.
	public class Table : TextField
	{
		public Table()
		{
			Rows = new TableParts(this, 0);
			Columns = new TableParts(this, 1);
			Cells = new TableParts(this, 2);
		}

		public TableParts Rows { get; private set; }
		public TableParts Columns { get; private set; }
		public TableParts Cells { get; private set; }

		internal List<List<string>> Grid
		{
			get { return Text.Split('\n').Select(r => r.Split('\t').ToList()).ToList(); }
			set
			{
				int columns = value.Max(r => r.Count);
				string text = string.Join("\n", value.Select(r => string.Join("\t", r.Concat(Enumerable.Repeat("", columns - r.Count)))));
				TextControl owner = Owner;
				int start = owner.SelectionStart;
				owner.Fields.Remove(this);
				owner.Replace(Pos, Len, text);
				Len = text.Length;
				owner.Fields.Add(this);
				owner.Select(Math.Min(start, Pos + Len), 0);
			}
		}

		// Row and column (from 0) of a text position inside the table, and the start of that cell.
		internal int[] CellAt(int textPosition)
		{
			int row = 0, column = 0, cellStart = Pos;
			string text = Text;
			for (int i = 0; i < Math.Min(textPosition - Pos, text.Length); i++)
			{
				if (text[i] == '\n') { row++; column = 0; cellStart = Pos + i + 1; }
				else if (text[i] == '\t') { column++; cellStart = Pos + i + 1; }
			}
			return new[] { row, column, cellStart };
		}

		public void Select()
		{
			Owner.Select(Pos, Len);
		}
	}

	// The rows (0), columns (1) or cells (2) of a table.
	public class TableParts
	{
		private readonly Table table;
		private readonly int kind;

		internal TableParts(Table table, int kind)
		{
			this.table = table;
			this.kind = kind;
		}

		public int Count
		{
			get { List<List<string>> grid = table.Grid; return kind == 0 ? grid.Count : kind == 1 ? grid.Max(r => r.Count) : grid.Sum(r => r.Count); }
		}

		public TableCell GetItem()
		{
			int[] at = table.CellAt(table.Owner.SelectionStart);
			return new TableCell(table, at[0] + 1, at[1] + 1, kind);
		}

		public TableCell GetItem(int number)
		{
			return new TableCell(table, kind == 0 ? number : 1, kind == 1 ? number : 1, kind);
		}

		public void Add(TableAddPosition position, int count = 1)
		{
			int[] at = table.CellAt(table.Owner.SelectionStart);
			List<List<string>> grid = table.Grid;
			int offset = position == TableAddPosition.After ? 1 : 0;
			for (int n = 0; n < count; n++)
				if (kind == 0)
					grid.Insert(at[0] + offset, Enumerable.Repeat("", grid[0].Count).ToList());
				else
					grid.ForEach(r => r.Insert(Math.Min(at[1] + offset, r.Count), ""));
			table.Grid = grid;
		}

		public void Remove()
		{
			int[] at = table.CellAt(table.Owner.SelectionStart);
			List<List<string>> grid = table.Grid;
			if (kind == 0)
				grid.RemoveAt(at[0]);
			else
				grid.ForEach(r => { if (at[1] < r.Count) r.RemoveAt(at[1]); });
			if (grid.Count == 0 || grid.All(r => r.Count == 0))
				table.Owner.RemoveField(table);
			else
				table.Grid = grid;
		}
	}

	public class TableCell
	{
		private readonly Table table;
		private readonly int kind;

		internal TableCell(Table table, int row, int column, int kind)
		{
			this.table = table;
			this.kind = kind;
			Row = row;
			Column = column;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }

		public void Select()
		{
			string[] lines = table.Text.Split('\n');
			int start = table.Pos + lines.Take(Row - 1).Sum(l => l.Length + 1);
			string line = lines[Math.Min(Row, lines.Length) - 1];
			if (kind == 0)
			{
				table.Owner.Select(start, line.Length);
				return;
			}
			string[] cells = line.Split('\t');
			int cellStart = start + cells.Take(Column - 1).Sum(c => c.Length + 1);
			table.Owner.Select(cellStart, cells[Math.Min(Column, cells.Length) - 1].Length);
		}
	}

	public class TableCollection : FieldCollection<Table>
	{
		internal TableCollection(TextControl owner) : base(owner)
		{
		}

		/// <summary>
		/// GridLines is only stored: a table here is plain text with tab-separated cells, so no
		/// grid lines are ever drawn, unlike TX Text Control.
		/// </summary>
		public bool GridLines { get; set; } = true;

		// Inserts a table of two rows and two columns at the input position, on a line of its own.
		public bool Add()
		{
			if (GetItem() != null)
				return false;
			int at = Owner.SelectionStart;
			if (at > 0 && Owner.Text[at - 1] != '\n')
			{
				Owner.Replace(at, 0, "\n");
				at++;
			}
			Table table = new Table();
			Owner.AddField(table, at, "\t\n\t");
			Owner.Select(at, 0);
			return true;
		}

		public void Remove()
		{
			Table table = GetItem();
			if (table != null)
				Remove(table);
		}
	}
}

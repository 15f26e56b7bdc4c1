// Stand-in for the Divelements.SandGrid library: rows, cells, columns, their collections, event args and enums.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using Divelements.SandGrid.Rendering;

namespace Divelements.SandGrid {
	public enum RowDragBehavior { None = 0, Copy = 1, Move = 2 }
	public enum CellDragBehavior { RowElement }
	public enum RowHighlightType { Cell, FullRow, FocusSelect }
	public enum RowEditMode { ClickClick }
	public enum MouseEditMode { None, FirstClick, DoubleClick }
	public enum KeyboardEditMode { None, ClickOnTextBoxContent, EnterKeyOrTyping }
	public enum GridLinesDisplayType { Default, Horizontal }
	public enum ScrollOverflowBehavior { MultiColumn }
	public enum ColumnAutoSizeMode { Spring = 1, DataCells = 2 }
	[Flags] public enum ElementResizeBehavior { MouseAuto = 1, Fill = 2, AddSubtractWidth = 4, FillExcessWidth = 8 }

	public static class SandGridLanguage {
		public static string[] FriendlyDates { get; set; }
	}

	public class GridElement {
		internal SandGrid grid;
		public object Tag { get; set; }
	}

	public class GridCell {
		internal object value;
		internal GridRow row;
		internal GridCell(object value) { this.value = value; }
		public GridColumn ParentColumn {
			get {
				int i = row == null ? -1 : row.Cells.IndexOf(this);
				return row == null || row.grid == null || i >= row.grid.Columns.Count ? null : row.grid.Columns[i];
			}
		}
	}

	public class GridIntegerCell : GridCell {
		public GridIntegerCell(int value) : base(value) { }
		public int Value { get { return (int)value; } }
	}

	public class GridCellCollection : Collection<GridCell> {
		readonly GridRow row;
		internal GridCellCollection(GridRow row) { this.row = row; }
		protected override void InsertItem(int index, GridCell item) { item.row = row; base.InsertItem(index, item); }
	}

	public class GridRow : GridElement {
		readonly GridCellCollection cells;
		public GridRow() { cells = new GridCellCollection(this); }
		public GridRow(string[] texts) : this() { foreach (string t in texts) cells.Add(new GridCell(t)); }

		public GridCellCollection Cells { get { return cells; } }
		public int Height { get; set; }
		public int Index { get { return grid == null ? -1 : grid.Rows.IndexOf(this); } }
		public bool Selected {
			get { return grid != null && grid.SelectedElements.Contains(this); }
			set { if (grid != null) grid.SetSelected(this, value); }
		}
		public void Refresh() { if (grid != null) grid.Changed(); }
		public void BeginEdit() { if (grid != null) grid.BeginEdit(this, grid.PrimaryColumn); }
		public void BeginEdit(GridColumn column) { if (grid != null) grid.BeginEdit(this, column); }

		public virtual object GetCellValue(GridColumn column) {
			int i = column.Index;
			return i >= 0 && i < cells.Count ? cells[i].value : null;
		}
		internal void SetCellValue(GridColumn column, object value) {
			int i = column.Index;
			if (i >= 0 && i < cells.Count && cells[i].GetType() == typeof(GridCell)) cells[i].value = value;
		}
		protected internal virtual Image GetCellImage(GridColumn column) { return null; }
		protected internal virtual string GetTooltipText(Point position) { return null; }

		protected internal virtual void DrawRowForeground(RenderingContext context, Rectangle bounds, GridColumn[] columns, TextFormattingInformation[] textFormats) {
			Graphics g = context.Graphics;
			bool highlight = Selected && context.ContainsFocus;
			for (int i = 0; i < columns.Length; i++) {
				GridColumn c = columns[i];
				Color fore = highlight ? SystemColors.HighlightText : c.UseCellForeColor ? SystemColors.WindowText : grid.ForeColor;
				Rectangle cell = new Rectangle(bounds.X + c.left, bounds.Y, c.actualWidth, bounds.Height);
				System.Drawing.Drawing2D.GraphicsState state = g.Save();
				g.IntersectClip(cell);
				c.DrawCell(context, this, GetCellValue(c), context.Font, GetCellImage(c), cell, Selected, textFormats[i], fore);
				g.Restore(state);
			}
		}
	}

	public class GridRowCollection : Collection<GridRow> {
		readonly SandGrid grid;
		internal GridRowCollection(SandGrid grid) { this.grid = grid; }
		protected override void InsertItem(int index, GridRow item) { item.grid = grid; base.InsertItem(index, item); grid.Changed(); }
		protected override void RemoveItem(int index) {
			GridRow r = this[index];
			grid.SetSelected(r, false);
			r.grid = null;
			base.RemoveItem(index);
			grid.Changed();
		}
		protected override void ClearItems() {
			foreach (GridRow r in this) r.grid = null;
			base.ClearItems();
			grid.SelectedElements.Clear();
			grid.Changed();
		}
	}

	public class GridColumn : Component {
		internal SandGrid grid;
		internal int left, actualWidth;
		bool visible = true;
		int width = 100;

		public GridColumn() { }
		public GridColumn(string text) { HeaderText = text; }
		public GridColumn(string text, int width) : this(text) { this.width = width; }

		public string HeaderText { get; set; }
		public int Width { get { return width; } set { width = value; if (grid != null) grid.Changed(); } }
		public bool Visible { get { return visible; } set { visible = value; if (grid != null) grid.Changed(); } }
		public int MinimumWidth { get; set; }
		/// <summary>
		/// Only Spring is laid out specially by this stub; a DataCells column keeps its set Width,
		/// whereas SandGrid sizes such a column to fit its cell contents.
		/// </summary>
		public ColumnAutoSizeMode AutoSize { get; set; }
		public StringAlignment HorizontalAlignment { get; set; }
		public bool AllowWrap { get; set; }
		public bool ClipText { get; set; }
		public string DataFormatString { get; set; }
		public bool AllowEditing { get; set; } = true;
		/// <summary>
		/// This stub has no header dragging, so columns never change position, unlike SandGrid,
		/// where this lets the user drag a column header to a new place.
		/// </summary>
		public bool AllowReorder { get; set; }
		public bool UseCellForeColor { get; set; }
		public ElementResizeBehavior ResizeBehavior { get; set; }
		public int Index { get { return grid == null ? -1 : grid.Columns.IndexOf(this); } }

		protected internal virtual object FormatValue(object originalValue, Type desiredType) {
			if (originalValue == null) return grid == null ? "" : grid.NullRepresentation;
			return string.IsNullOrEmpty(DataFormatString) ? originalValue.ToString() : string.Format(DataFormatString, originalValue);
		}

		internal string GetText(object value) { return Convert.ToString(FormatValue(value, typeof(string))); }

		protected internal virtual string GetGroupHeadingText(GridRow row) { return GetText(row.GetCellValue(this)); }

		protected internal virtual void DrawCell(RenderingContext context, GridRow row, object value, Font cellFont, Image image, Rectangle bounds, bool selected, TextFormattingInformation textFormat, Color cellForeColor) {
			if (image != null) {
				context.Graphics.DrawImage(image, bounds.X + 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
				bounds.X += image.Width + 4;
				bounds.Width -= image.Width + 4;
			}
			IndependentText.DrawText(context.Graphics, GetText(value), cellFont, bounds, textFormat, cellForeColor);
		}

		internal TextFormattingInformation CreateTextFormat() {
			StringFormat f = new StringFormat { Alignment = HorizontalAlignment, LineAlignment = StringAlignment.Center, Trimming = ClipText ? StringTrimming.Character : StringTrimming.EllipsisCharacter };
			if (!AllowWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
			return new TextFormattingInformation(f);
		}
	}

	public class GridColumnCollection : Collection<GridColumn> {
		readonly SandGrid grid;
		internal GridColumnCollection(SandGrid grid) { this.grid = grid; }
		public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
		protected override void InsertItem(int index, GridColumn item) { item.grid = grid; base.InsertItem(index, item); grid.Changed(); }
	}

	public class SelectionChangedEventArgs : EventArgs { }
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class GridColumnEventArgs : EventArgs { }
	public delegate void GridColumnEventHandler(object sender, GridColumnEventArgs e);

	public class GridBeforeEditEventArgs : CancelEventArgs {
		public GridBeforeEditEventArgs(GridRow row) { Row = row; }
		public GridRow Row { get; private set; }
	}
	public delegate void GridBeforeEditEventHandler(object sender, GridBeforeEditEventArgs e);

	public class GridAfterEditEventArgs : GridBeforeEditEventArgs {
		public GridAfterEditEventArgs(GridRow row, object value) : base(row) { Value = value; }
		public object Value { get; private set; }
	}
	public delegate void GridAfterEditEventHandler(object sender, GridAfterEditEventArgs e);
}

// Stand-in for the Divelements.SandGrid library: an owner-drawn grid that shows its rows through the
// row and column overrides (GetCellValue, FormatValue, DrawCell), sorts, groups, selects, edits and prints.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Divelements.SandGrid.Rendering;

namespace Divelements.SandGrid {
	public class SelectedElementCollection : IEnumerable<GridElement> {
		internal readonly List<GridElement> list = new List<GridElement>();
		readonly SandGrid grid;
		internal SelectedElementCollection(SandGrid grid) { this.grid = grid; }
		public GridElement this[int index] { get { return list[index]; } }
		internal bool Contains(GridElement element) { return list.Contains(element); }
		public GridElement[] ToArray() { return list.ToArray(); }
		public void Clear() {
			if (list.Count == 0) return;
			list.Clear();
			grid.OnSelectionChanged();
		}
		public IEnumerator<GridElement> GetEnumerator() { return list.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	public class SandGrid : ScrollableControl {
		class Line {
			public GridRow Row;
			public string Heading;
			public int Top, Height, Index;
		}

		readonly GridRowCollection rows;
		readonly GridColumnCollection columns;
		readonly SelectedElementCollection selected;
		readonly ToolTip toolTip = new ToolTip();
		List<Line> lines = new List<Line>();
		GridColumn[] visible = new GridColumn[0];
		TextFormattingInformation[] formats = new TextFormattingInformation[0];
		bool dirty = true, group;
		GridColumn sortColumn, resizing, pressedHeader;
		ListSortDirection sortDirection;
		GridRow dragRow, editRow, anchor;
		GridColumn editColumn;
		TextBox editBox;
		Point dragStart;
		string tip;

		public SandGrid() {
			rows = new GridRowCollection(this);
			columns = new GridColumnCollection(this);
			selected = new SelectedElementCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserPaint, true);
			AutoScroll = true;
			BackColor = SystemColors.Window;
			AllowMultipleSelection = true;
			ShowColumnHeaders = true;
			NullRepresentation = "";
			Renderer = new WindowsXPRenderer();
		}

		public event SelectionChangedEventHandler SelectionChanged;
		public event GridColumnEventHandler ColumnHeaderClick;
		public event GridBeforeEditEventHandler BeforeEdit;
		public event GridAfterEditEventHandler AfterEdit;
		public event ItemDragEventHandler ItemDrag;

		public GridRowCollection Rows { get { return rows; } }
		public GridColumnCollection Columns { get { return columns; } }
		public SelectedElementCollection SelectedElements { get { return selected; } }
		public int SelectedElementCount { get { return selected.list.Count; } }
		public bool AllowMultipleSelection { get; set; }
		public bool ShowColumnHeaders { get; set; }
		public string NullRepresentation { get; set; }
		public GridColumn PrimaryColumn { get; set; }
		public WindowsXPRenderer Renderer { get; set; }
		public bool ShadeAlternateRows { get; set; }
		/// <summary>
		/// Stored only: this stub draws no border around the grid, whereas SandGrid draws one in
		/// the chosen style.
		/// </summary>
		public BorderStyle BorderStyle { get; set; }
		/// <summary>
		/// Stored only: no lines are drawn between rows here, whereas SandGrid draws horizontal
		/// grid lines when this is Horizontal.
		/// </summary>
		public GridLinesDisplayType GridLines { get; set; }
		public RowDragBehavior RowDragBehavior { get; set; }
		public CellDragBehavior CellDragBehavior { get; set; }
		public RowHighlightType RowHighlightType { get; set; }
		public RowEditMode RowEditMode { get; set; }
		/// <summary>
		/// Ignored in this stub: clicks never start an edit, so only an explicit GridRow.BeginEdit
		/// call opens the edit box, whereas SandGrid starts editing on the first click or on a
		/// double click as this says.
		/// </summary>
		public MouseEditMode MouseEditMode { get; set; }
		/// <summary>
		/// Ignored as well: Enter or typing never opens an edit here, whereas SandGrid opens one on
		/// those keys when this is EnterKeyOrTyping.
		/// </summary>
		public KeyboardEditMode KeyboardEditMode { get; set; }
		public ScrollOverflowBehavior VerticalScrollOverflow { get; set; }

		public bool Group { get { return group; } set { group = value; Changed(); } }
		public GridColumn SortColumn { get { return sortColumn; } set { sortColumn = value; Changed(); } }
		public ListSortDirection SortDirection { get { return sortDirection; } set { sortDirection = value; Changed(); } }

		int HeaderHeight { get { return ShowColumnHeaders ? Font.Height + 6 : 0; } }

		public override void Refresh() {
			dirty = true;
			base.Refresh();
		}

		internal void Changed() {
			dirty = true;
			Invalidate();
		}

		internal void OnSelectionChanged() {
			Invalidate();
			if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
		}

		internal void SetSelected(GridRow row, bool value) {
			if (value == selected.Contains(row)) return;
			if (value && !AllowMultipleSelection) selected.list.Clear();
			if (value) selected.list.Add(row); else selected.list.Remove(row);
			OnSelectionChanged();
		}

		public void SelectElement(GridElement element) {
			selected.list.Clear();
			selected.list.Add(element);
			anchor = element as GridRow;
			OnSelectionChanged();
			ScrollElementIntoView(element);
		}

		public Point PointToGrid(Point point) { return new Point(point.X - AutoScrollPosition.X, point.Y - AutoScrollPosition.Y); }

		public GridElement GetElementAt(Point point) {
			EnsureLayout();
			if (point.Y < HeaderHeight - AutoScrollPosition.Y) return null;
			Line line = lines.FirstOrDefault(l => point.Y >= l.Top && point.Y < l.Top + l.Height);
			return line == null ? null : line.Row;
		}

		public void ScrollElementIntoView(GridElement element) {
			EnsureLayout();
			Line line = lines.FirstOrDefault(l => l.Row == element);
			if (line == null) return;
			int top = -AutoScrollPosition.Y, view = ClientSize.Height - HeaderHeight;
			if (line.Top - HeaderHeight < top) top = line.Top - HeaderHeight;
			else if (line.Top + line.Height - HeaderHeight > top + view) top = line.Top + line.Height - HeaderHeight - view;
			AutoScrollPosition = new Point(-AutoScrollPosition.X, top);
			Invalidate();
		}

		// State: sort column index; sort direction; grouping; width:visible of each column.
		public string SerializeState() {
			return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3}", sortColumn == null ? -1 : sortColumn.Index, (int)sortDirection, group ? 1 : 0,
				string.Join(",", columns.Select(c => c.Width.ToString(CultureInfo.InvariantCulture) + ":" + (c.Visible ? 1 : 0))));
		}

		public void DeserializeState(string state) {
			string[] parts = state.Split(';');
			int sort = int.Parse(parts[0], CultureInfo.InvariantCulture);
			sortColumn = sort >= 0 && sort < columns.Count ? columns[sort] : null;
			sortDirection = (ListSortDirection)int.Parse(parts[1], CultureInfo.InvariantCulture);
			group = parts[2] == "1";
			string[] cols = parts[3].Split(',');
			for (int i = 0; i < cols.Length && i < columns.Count; i++) {
				string[] wv = cols[i].Split(':');
				columns[i].Width = int.Parse(wv[0], CultureInfo.InvariantCulture);
				columns[i].Visible = wv[1] == "1";
			}
			Changed();
		}

		public void Print(bool showDialog) {
			using (PrintDocument document = CreatePrintDocument()) {
				if (showDialog) {
					using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
						if (dialog.ShowDialog(this) != DialogResult.OK) return;
				}
				document.Print();
			}
		}

		public void PrintPreview() {
			using (PrintDocument document = CreatePrintDocument())
			using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
				dialog.ShowDialog(this);
		}

		PrintDocument CreatePrintDocument() {
			PrintDocument document = new PrintDocument { DocumentName = Name };
			int next = 0;
			document.BeginPrint += delegate {
				EnsureLayout();
				next = 0;
			};
			document.PrintPage += delegate(object sender, PrintPageEventArgs e) {
				Rectangle m = e.MarginBounds;
				e.Graphics.SetClip(m);
				int y = m.Top;
				if (ShowColumnHeaders) {
					DrawHeader(e.Graphics, m.Left, y);
					y += HeaderHeight;
				}
				int first = next;
				while (next < lines.Count && (next == first || y + lines[next].Height <= m.Bottom)) {
					DrawLine(e.Graphics, lines[next], new Rectangle(m.Left, y, m.Width, lines[next].Height), false);
					y += lines[next++].Height;
				}
				e.HasMorePages = next < lines.Count;
			};
			return document;
		}

		int Compare(GridRow a, GridRow b) {
			object x = a.GetCellValue(sortColumn), y = b.GetCellValue(sortColumn);
			int r = x is IComparable && y != null && x.GetType() == y.GetType() ? ((IComparable)x).CompareTo(y)
				: string.Compare(sortColumn.GetText(x), sortColumn.GetText(y), StringComparison.CurrentCultureIgnoreCase);
			return sortDirection == ListSortDirection.Descending ? -r : r;
		}

		void EnsureLayout() {
			if (!dirty) return;
			dirty = false;
			visible = columns.Where(c => c.Visible).ToArray();
			formats = visible.Select(c => c.CreateTextFormat()).ToArray();
			int fixedWidth = visible.Where(c => c.AutoSize != ColumnAutoSizeMode.Spring).Sum(c => Math.Max(c.Width, c.MinimumWidth));
			int springs = visible.Count(c => c.AutoSize == ColumnAutoSizeMode.Spring), x = 0;
			foreach (GridColumn c in visible) {
				c.left = x;
				c.actualWidth = Math.Max(c.MinimumWidth, c.AutoSize == ColumnAutoSizeMode.Spring ? (ClientSize.Width - fixedWidth) / springs : c.Width);
				x += c.actualWidth;
			}
			IEnumerable<GridRow> ordered = rows;
			if (sortColumn != null && sortColumn.grid == this) ordered = rows.OrderBy(r => r, Comparer<GridRow>.Create(Compare)).ToList();
			lines = new List<Line>();
			int top = HeaderHeight;
			void Add(Line line) {
				line.Top = top;
				line.Index = lines.Count;
				top += line.Height;
				lines.Add(line);
			}
			bool grouped = group && sortColumn != null && sortColumn.grid == this;
			foreach (IGrouping<string, GridRow> g in ordered.GroupBy(r => grouped ? sortColumn.GetGroupHeadingText(r) : null)) {
				if (grouped) Add(new Line { Heading = g.Key, Height = Font.Height + 12 });
				foreach (GridRow r in g) Add(new Line { Row = r, Height = r.Height > 0 ? r.Height : Font.Height + 4 });
			}
			AutoScrollMinSize = new Size(x, top);
		}

		void DrawHeader(Graphics g, int x, int y) {
			for (int i = 0; i < visible.Length; i++) {
				GridColumn c = visible[i];
				Rectangle r = new Rectangle(x + c.left, y, c.actualWidth, HeaderHeight);
				g.FillRectangle(SystemBrushes.Control, r);
				g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				r.Inflate(-3, 0);
				if (c == sortColumn) {
					int ax = r.Right - 8, ay = r.Y + r.Height / 2, d = sortDirection == ListSortDirection.Ascending ? -1 : 1;
					g.FillPolygon(SystemBrushes.ControlDark, new[] { new Point(ax - 4, ay - 2 * d), new Point(ax + 4, ay - 2 * d), new Point(ax, ay + 2 * d) });
					r.Width -= 14;
				}
				IndependentText.DrawText(g, c.HeaderText, Font, r, formats[i], SystemColors.ControlText);
			}
		}

		void DrawLine(Graphics g, Line line, Rectangle bounds, bool screen) {
			RenderingContext context = new RenderingContext(g, Font, screen && ContainsFocus);
			if (line.Row == null) {
				if (formats.Length > 0) Renderer.DrawGroupHeading(g, line.Heading, bounds, Font, visible, formats);
				return;
			}
			if (screen && line.Row.Selected) g.FillRectangle(ContainsFocus ? SystemBrushes.Highlight : SystemBrushes.Control, bounds);
			else if (ShadeAlternateRows && line.Index % 2 == 1) g.FillRectangle(SystemBrushes.ControlLight, bounds);
			line.Row.DrawRowForeground(context, bounds, visible, formats);
		}

		protected override void OnPaint(PaintEventArgs e) {
			EnsureLayout();
			int dx = AutoScrollPosition.X, dy = AutoScrollPosition.Y, width = Math.Max(ClientSize.Width, AutoScrollMinSize.Width);
			foreach (Line line in lines) {
				Rectangle r = new Rectangle(dx, line.Top + dy, width, line.Height);
				if (r.IntersectsWith(e.ClipRectangle)) DrawLine(e.Graphics, line, r, true);
			}
			if (ShowColumnHeaders) DrawHeader(e.Graphics, dx, 0);
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e) {
			dirty = true;
			base.OnResize(e);
		}

		protected override void OnGotFocus(EventArgs e) { Invalidate(); base.OnGotFocus(e); }
		protected override void OnLostFocus(EventArgs e) { Invalidate(); base.OnLostFocus(e); }

		GridColumn ColumnAt(int x) {
			x -= AutoScrollPosition.X;
			return visible.FirstOrDefault(c => x >= c.left && x < c.left + c.actualWidth);
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			Focus();
			EnsureLayout();
			if (e.Y < HeaderHeight) {
				int x = e.X - AutoScrollPosition.X;
				resizing = visible.FirstOrDefault(c => Math.Abs(c.left + c.actualWidth - x) <= 3);
				pressedHeader = resizing == null ? ColumnAt(e.X) : null;
			} else {
				GridRow row = GetElementAt(PointToGrid(e.Location)) as GridRow;
				if (row == null || (e.Button != MouseButtons.Left && row.Selected)) { }
				else if (AllowMultipleSelection && (ModifierKeys & Keys.Control) != 0) {
					SetSelected(row, !row.Selected);
					anchor = row;
				} else if (AllowMultipleSelection && (ModifierKeys & Keys.Shift) != 0 && anchor != null && anchor.grid == this) SelectRange(anchor, row);
				else SelectElement(row);
				dragRow = e.Button == MouseButtons.Left ? row : null;
				dragStart = e.Location;
			}
			base.OnMouseDown(e);
		}

		void SelectRange(GridRow from, GridRow to) {
			List<GridRow> shown = lines.Where(l => l.Row != null).Select(l => l.Row).ToList();
			int a = shown.IndexOf(from), b = shown.IndexOf(to);
			selected.list.Clear();
			selected.list.AddRange(shown.GetRange(Math.Min(a, b), Math.Abs(a - b) + 1));
			OnSelectionChanged();
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			if (resizing != null) {
				resizing.Width = Math.Max(resizing.MinimumWidth, e.X - AutoScrollPosition.X - resizing.left);
			} else if (dragRow != null && e.Button == MouseButtons.Left && RowDragBehavior != RowDragBehavior.None
				&& (Math.Abs(e.X - dragStart.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - dragStart.Y) > SystemInformation.DragSize.Height)) {
				GridRow row = dragRow;
				dragRow = null;
				if (ItemDrag != null) ItemDrag(this, new ItemDragEventArgs(MouseButtons.Left, row));
			} else if (e.Button == MouseButtons.None) {
				Point p = PointToGrid(e.Location);
				Line line = lines.FirstOrDefault(l => l.Row != null && p.Y >= l.Top && p.Y < l.Top + l.Height);
				string text = line == null || e.Y < HeaderHeight ? null : line.Row.GetTooltipText(new Point(p.X, p.Y - line.Top));
				if (text != tip) toolTip.SetToolTip(this, tip = text);
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			dragRow = null;
			if (resizing == null && pressedHeader != null && pressedHeader == ColumnAt(e.X) && e.Y < HeaderHeight) {
				if (sortColumn == pressedHeader) sortDirection = sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
				else {
					sortColumn = pressedHeader;
					sortDirection = ListSortDirection.Ascending;
				}
				Changed();
				if (ColumnHeaderClick != null) ColumnHeaderClick(this, new GridColumnEventArgs());
			}
			resizing = pressedHeader = null;
			base.OnMouseUp(e);
		}

		protected override bool IsInputKey(Keys keyData) {
			return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Handled || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)) return;
			EnsureLayout();
			List<GridRow> shown = lines.Where(l => l.Row != null).Select(l => l.Row).ToList();
			if (shown.Count == 0) return;
			int i = selected.list.Count == 0 ? -1 : shown.IndexOf(selected.list[selected.list.Count - 1] as GridRow);
			i = e.KeyCode == Keys.Up ? Math.Max(0, i - 1) : Math.Min(shown.Count - 1, i + 1);
			SelectElement(shown[i]);
			e.Handled = true;
		}

		internal void BeginEdit(GridRow row, GridColumn column) {
			if (column == null || !column.AllowEditing || !column.Visible || editBox != null) return;
			GridBeforeEditEventArgs before = new GridBeforeEditEventArgs(row);
			if (BeforeEdit != null) BeforeEdit(this, before);
			if (before.Cancel) return;
			ScrollElementIntoView(row);
			Line line = lines.First(l => l.Row == row);
			editRow = row;
			editColumn = column;
			editBox = new TextBox { Bounds = new Rectangle(column.left + AutoScrollPosition.X, line.Top + AutoScrollPosition.Y, column.actualWidth, line.Height), Text = Convert.ToString(row.GetCellValue(column)) };
			editBox.KeyDown += delegate(object sender, KeyEventArgs e) {
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) {
					e.Handled = e.SuppressKeyPress = true;
					EndEdit(e.KeyCode == Keys.Enter);
					Focus();
				}
			};
			editBox.Leave += delegate { EndEdit(true); };
			Controls.Add(editBox);
			editBox.Focus();
			editBox.SelectAll();
		}

		void EndEdit(bool commit) {
			TextBox box = editBox;
			if (box == null) return;
			editBox = null;
			Controls.Remove(box);
			if (IsHandleCreated) BeginInvoke(new MethodInvoker(box.Dispose));
			if (!commit) return;
			GridAfterEditEventArgs after = new GridAfterEditEventArgs(editRow, box.Text);
			if (AfterEdit != null) AfterEdit(this, after);
			if (!after.Cancel) editRow.SetCellValue(editColumn, box.Text);
			Changed();
		}
	}
}

// Stand-in for the DevComponents DotNetBar2 library (Editors and SuperGrid namespaces), written from its callers in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
	public class ComboItem
	{
		public string Text { get; set; }
		public object Value { get; set; }
		public override string ToString() { return Text; }
	}

	public class InputButtonItem
	{
		public eShortcut Shortcut { get; set; }
		public bool Visible { get; set; }
	}

	public class IntegerInput : NumericUpDown, System.ComponentModel.ISupportInitialize
	{
		readonly CheckBox check = new CheckBox { Dock = DockStyle.Left, Width = 16, Checked = true };
		bool ending;

		// The designer's EndInit shows the value without a text change, as the input it stands for does.
		void System.ComponentModel.ISupportInitialize.EndInit() { ending = true; EndInit(); ending = false; }
		protected override void OnTextChanged(EventArgs e) { if (!ending) base.OnTextChanged(e); }

		public IntegerInput()
		{
			Maximum = int.MaxValue;
			Minimum = int.MinValue;
			check.CheckedChanged += (s, e) => LockUpdateChanged?.Invoke(this, EventArgs.Empty);
		}

		// What the box shows (Mono's box parses the typed text only later), read without rewriting the box as it is typed in.
		public new int Value { get { int value = (int)base.Value, shown; return int.TryParse(Text, out shown) ? (int)Math.Max(Minimum, Math.Min(Maximum, shown)) : value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
		public int MinValue { get { return (int)Minimum; } set { Minimum = value; } }
		public int MaxValue { get { return (int)Maximum; } set { Maximum = value; } }
		/// <summary>
		/// AllowEmptyState is only stored here. The NumericUpDown base always holds a number, so
		/// the box cannot be left empty as DotNetBar's IntegerInput can when this is true.
		/// </summary>
		public bool AllowEmptyState { get; set; }
		/// <summary>
		/// ShowUpDown is only stored. The NumericUpDown base always shows its arrows, while
		/// DotNetBar's IntegerInput shows them only when this is true.
		/// </summary>
		public bool ShowUpDown { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public InputButtonItem ButtonFreeText { get; } = new InputButtonItem();
		public event EventHandler LockUpdateChanged;
		public bool LockUpdateChecked { get { return check.Checked; } set { check.Checked = value; } }

		public bool ShowCheckBox
		{
			get { return check.Parent == this; }
			set { if (value) Controls.Add(check); else Controls.Remove(check); }
		}
	}
}

namespace DevComponents.Editors.DateTimeAdv
{
	public class MonthCalendarAdv
	{
		public DateTime[] AnnuallyMarkedDates { get; set; }
		public DateTime[] MarkedDates { get; set; }
		public DateTime[] MonthlyMarkedDates { get; set; }
		public DayOfWeek[] WeeklyMarkedDays { get; set; }
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
		public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
		public Size CalendarDimensions { get; set; }
		public bool ClearButtonVisible { get; set; }
		public bool TodayButtonVisible { get; set; }
		public DateTime DisplayMonth { get; set; }
		public DayOfWeek FirstDayOfWeek { get; set; }
	}

	public class DateTimeInput : DateTimePicker, System.ComponentModel.ISupportInitialize
	{
		bool locked = true;

		public bool AllowEmptyState { get; set; }
		public bool IsPopupCalendarOpen { get; set; }
		public event EventHandler LockUpdateChanged;
		public bool LockUpdateChecked { get { return Checked; } set { Checked = value; CheckLock(); } }

		// The check box of the picker is the lock; toggling it raises LockUpdateChanged.
		void CheckLock()
		{
			if (locked != Checked)
			{
				locked = Checked;
				LockUpdateChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			CheckLock();
			base.OnValueChanged(eventargs);
		}
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public InputButtonItem ButtonDropDown { get; } = new InputButtonItem();
		public MonthCalendarAdv MonthCalendar { get; } = new MonthCalendarAdv();
		public eDotNetBarStyle Style { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevComponents.DotNetBar.SuperGrid.Style
{
	public enum Alignment { TopRight, MiddleCenter }

	public class Padding
	{
		public int Left { get; set; }
		public int Right { get; set; }
	}

	public class CellVisualStyle
	{
		public Alignment Alignment { get; set; }
		public Padding Margin { get; set; }
		public Font Font { get; set; }
	}

	public class VisualStyles
	{
		public CellVisualStyle Default { get; } = new CellVisualStyle();
	}
}

namespace DevComponents.DotNetBar.SuperGrid
{
	using DevComponents.DotNetBar.SuperGrid.Style;

	public enum SelectionGranularity { Row }
	public enum GridLines { Horizontal }
	public enum ColumnAutoSizeMode { None, ColumnHeader, AllCells }
	public enum ColumnResizeMode { None }
	public enum ColumnHeaderClickBehavior { None }

	public class GridDateTimeInputEditControl { }

	public class GridColumn
	{
		public string Name { get; set; }
		public string DataPropertyName { get; set; }
		public int Width { get; set; } = 100;
		public int MinimumWidth { get; set; }
		public bool ReadOnly { get; set; }
		public Type EditorType { get; set; }
		public ColumnAutoSizeMode AutoSizeMode { get; set; }
		public ColumnResizeMode ResizeMode { get; set; }
		public VisualStyles CellStyles { get; } = new VisualStyles();
		public VisualStyles HeaderStyles { get; } = new VisualStyles();
	}

	public class GridCell
	{
		internal GridCell(GridColumn column, object value) { GridColumn = column; Value = value; }
		public GridColumn GridColumn { get; }
		public object Value { get; set; }
		public Rectangle ContentBounds { get; internal set; }
	}

	public class GridCellCollection : IEnumerable
	{
		internal readonly List<GridCell> List = new List<GridCell>();
		public GridCell this[int index] => List[index];
		public GridCell this[string name] => List.FirstOrDefault(c => c.GridColumn.Name == name);
		public IEnumerator GetEnumerator() => List.GetEnumerator();
	}

	public class GridRow
	{
		public GridRow(object dataItem) { DataItem = dataItem; }
		public object DataItem { get; }
		public GridCellCollection Cells { get; } = new GridCellCollection();
		public GridCell FirstVisibleCell => Cells.List.FirstOrDefault();
		public Rectangle Bounds { get; internal set; }
		public int EffectivePreDetailRowHeight { get; internal set; }
		public int EffectivePostDetailRowHeight { get; internal set; }
	}

	public class GridColumnHeader
	{
		public int RowHeight { get; set; }
	}

	// The grid's rows come from the items of DataSource; each column shows its DataPropertyName.
	public class GridPanel
	{
		readonly SuperGridControl owner;
		object dataSource;

		internal GridPanel(SuperGridControl owner) { this.owner = owner; }

		public List<GridColumn> Columns { get; } = new List<GridColumn>();
		public List<GridRow> Rows { get; } = new List<GridRow>();
		public GridColumnHeader ColumnHeader { get; } = new GridColumnHeader();
		/// <summary>
		/// AllowEdit and the ReadOnly below are only stored. The DataGridView behind this stub is
		/// always read-only, while DotNetBar's grid lets cells be edited when AllowEdit is set.
		/// </summary>
		public bool AllowEdit { get; set; }
		public bool AutoGenerateColumns { get; set; }
		public ColumnHeaderClickBehavior ColumnHeaderClickBehavior { get; set; }
		public GridLines GridLines { get; set; }
		public bool ReadOnly { get; set; }
		public SelectionGranularity SelectionGranularity { get; set; }
		public bool ShowRowHeaders { get; set; }
		public bool UseAlternateRowStyle { get; set; }
		public bool MultiSelect { get { return owner.Grid.MultiSelect; } set { owner.Grid.MultiSelect = value; } }

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Rows.Clear();
				foreach (object item in (value as IEnumerable) ?? new object[0])
				{
					var row = new GridRow(item);
					foreach (GridColumn c in Columns)
						row.Cells.List.Add(new GridCell(c, string.IsNullOrEmpty(c.DataPropertyName) ? null : item.GetType().GetProperty(c.DataPropertyName)?.GetValue(item)));
					Rows.Add(row);
				}
				owner.ShowRows();
			}
		}

		public int SelectedRowCount => owner.Grid.SelectedRows.Count;
		public IEnumerable<GridRow> SelectedRows => owner.Grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index).Select(r => (GridRow)r.Tag);
	}

	public class GridEventArgs : EventArgs
	{
		public GridEventArgs(GridPanel panel) { }
	}

	public class GridRowDoubleClickEventArgs : GridEventArgs
	{
		public GridRowDoubleClickEventArgs(GridPanel panel, GridRow row) : base(panel) { GridRow = row; }
		public GridRow GridRow { get; }
	}

	public class GridGetCellValueEventArgs : GridEventArgs
	{
		public GridGetCellValueEventArgs(GridPanel panel, GridCell cell, object value) : base(panel) { GridCell = cell; Value = value; }
		public GridCell GridCell { get; }
		public object Value { get; set; }
	}

	public class GridPreRenderRowEventArgs : GridEventArgs
	{
		public GridPreRenderRowEventArgs(GridPanel panel, GridRow row, Graphics g, Rectangle bounds) : base(panel) { GridRow = row; Graphics = g; Bounds = bounds; }
		public GridRow GridRow { get; }
		public Graphics Graphics { get; }
		public Rectangle Bounds { get; }
	}

	public class GridPostRenderRowEventArgs : GridPreRenderRowEventArgs
	{
		public GridPostRenderRowEventArgs(GridPanel panel, GridRow row, Graphics g, Rectangle bounds) : base(panel, row, g, bounds) { }
	}

	public class GridGetDetailRowHeightEventArgs : GridEventArgs
	{
		public GridGetDetailRowHeightEventArgs(GridPanel panel, GridRow row, Size sizeNeeded) : base(panel) { GridRow = row; SizeNeeded = sizeNeeded; }
		public GridRow GridRow { get; }
		public Size SizeNeeded { get; }
		public int PreDetailHeight { get; set; }
		public int PostDetailHeight { get; set; }
	}

	// Shows the primary grid in a read-only DataGridView, one row per data item.
	public class FilterColors
	{
		public Color SysFunction { get; set; }
	}

	public class SuperGridControl : Control
	{
		internal readonly DataGridView Grid = new DataGridView
		{
			Dock = DockStyle.Fill,
			ReadOnly = true,
			AllowUserToAddRows = false,
			AllowUserToDeleteRows = false,
			RowHeadersVisible = false,
			SelectionMode = DataGridViewSelectionMode.FullRowSelect,
			BackgroundColor = SystemColors.Window
		};

		public SuperGridControl()
		{
			PrimaryGrid = new GridPanel(this);
			Controls.Add(Grid);
			Grid.SelectionChanged += (s, e) => SelectionChanged?.Invoke(this, new GridEventArgs(PrimaryGrid));
			Grid.CellDoubleClick += (s, e) =>
			{
				if (e.RowIndex >= 0)
					RowDoubleClick?.Invoke(this, new GridRowDoubleClickEventArgs(PrimaryGrid, (GridRow)Grid.Rows[e.RowIndex].Tag));
			};
			// Only PreRenderRow is raised by this stub; it has no post-render or detail-row-height
			// events as DotNetBar's grid does. Row bounds, detail heights and cell content bounds
			// keep their default values.
			Grid.RowPrePaint += (s, e) => PreRenderRow?.Invoke(this, new GridPreRenderRowEventArgs(PrimaryGrid, (GridRow)Grid.Rows[e.RowIndex].Tag, e.Graphics, e.RowBounds));
		}

		public GridPanel PrimaryGrid { get; }
		public string LicenseKey { get; set; }
		public FilterColors FilterExprColors { get; } = new FilterColors();
		public event EventHandler<GridGetCellValueEventArgs> GetCellValue;
		public event EventHandler<GridPreRenderRowEventArgs> PreRenderRow;
		public event EventHandler<GridRowDoubleClickEventArgs> RowDoubleClick;
		public event EventHandler<GridEventArgs> SelectionChanged;

		internal void ShowRows()
		{
			Grid.Rows.Clear();
			// Columns are rebuilt only when their count differs from PrimaryGrid.Columns, so a
			// column that is renamed or resized while the count stays the same keeps its old look.
			// Headers show DataPropertyName, and a column's AutoSizeMode, ResizeMode and styles
			// are never applied, unlike DotNetBar's grid.
			if (Grid.Columns.Count != PrimaryGrid.Columns.Count)
			{
				Grid.Columns.Clear();
				foreach (GridColumn c in PrimaryGrid.Columns)
					Grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name, HeaderText = c.DataPropertyName, Width = c.Width, MinimumWidth = Math.Max(2, c.MinimumWidth) });
			}
			foreach (GridRow row in PrimaryGrid.Rows)
			{
				// GetCellValue is raised once per cell, only while rows are filled here.
				// DotNetBar's grid raises it whenever it reads a cell for display.
				object[] values = row.Cells.List.Select(cell =>
				{
					var e = new GridGetCellValueEventArgs(PrimaryGrid, cell, cell.Value);
					GetCellValue?.Invoke(this, e);
					return e.Value;
				}).ToArray();
				int i = Grid.Rows.Add(values);
				Grid.Rows[i].Tag = row;
			}
			Grid.ClearSelection();
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Divelements.SandGrid;
using Divelements.SandGrid.Rendering;
using Divelements.WizardFramework;
using Xunit;

namespace Lormezo.Tests
{
	public class SandGridTests
	{
		class NumberRow : GridRow
		{
			public readonly int Number;
			public NumberRow(int number) { Number = number; Height = 20; }
			public override object GetCellValue(GridColumn column) { return Number; }
		}

		class NumberColumn : GridColumn
		{
			public readonly List<string> Formatted = new List<string>();
			public readonly List<object> Drawn = new List<object>();
			protected override object FormatValue(object originalValue, Type desiredType)
			{
				string text = "#" + originalValue;
				Formatted.Add(text);
				return text;
			}
			protected override void DrawCell(RenderingContext context, GridRow row, object value, Font cellFont, Image image, Rectangle bounds, bool selected, TextFormattingInformation textFormat, Color cellForeColor)
			{
				Drawn.Add(value);
				base.DrawCell(context, row, value, cellFont, image, bounds, selected, textFormat, cellForeColor);
			}
		}

		static SandGrid Grid(params GridColumn[] columns)
		{
			SandGrid grid = new SandGrid { Size = new Size(300, 200), ShowColumnHeaders = false };
			grid.Columns.AddRange(columns);
			return grid;
		}

		static int[] Shown(SandGrid grid, int count)
		{
			return Enumerable.Range(0, count).Select(i => ((NumberRow)grid.GetElementAt(new Point(5, i * 20 + 10))).Number).ToArray();
		}

		[Fact]
		public void SerializedStateRestoresSortWidthsVisibilityAndGrouping()
		{
			SandGrid grid = Grid(new GridColumn("a", 50), new GridColumn("b", 60), new GridColumn("c", 70));
			grid.SortColumn = grid.Columns[2];
			grid.SortDirection = ListSortDirection.Descending;
			grid.Columns[0].Width = 33;
			grid.Columns[1].Visible = false;
			grid.Group = true;

			SandGrid restored = Grid(new GridColumn("a", 50), new GridColumn("b", 60), new GridColumn("c", 70));
			restored.DeserializeState(grid.SerializeState());

			Assert.Same(restored.Columns[2], restored.SortColumn);
			Assert.Equal(ListSortDirection.Descending, restored.SortDirection);
			Assert.Equal(new[] { 33, 60, 70 }, restored.Columns.Select(c => c.Width));
			Assert.Equal(new[] { true, false, true }, restored.Columns.Select(c => c.Visible));
			Assert.True(restored.Group);
		}

		[Fact]
		public void GridShowsFormattedCellValuesAndSortsByThem()
		{
			NumberColumn column = new NumberColumn();
			SandGrid grid = Grid(column);
			foreach (int n in new[] { 10, 9, 100 })
				grid.Rows.Add(new NumberRow(n));

			using (Bitmap bitmap = new Bitmap(300, 200))
				grid.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
			Assert.Equal(new object[] { 10, 9, 100 }, column.Drawn);
			Assert.Equal(new[] { "#10", "#9", "#100" }, column.Formatted);

			Assert.Equal(new[] { 10, 9, 100 }, Shown(grid, 3));
			grid.SortColumn = column;
			Assert.Equal(new[] { 9, 10, 100 }, Shown(grid, 3));
			grid.SortDirection = ListSortDirection.Descending;
			Assert.Equal(new[] { 100, 10, 9 }, Shown(grid, 3));
		}

		[Fact]
		public void WizardMovesThroughItsPagesAndRaisesItsEvents()
		{
			using (Form form = new Form())
			{
				Wizard wizard = new Wizard { OwnerForm = form };
				IntroductionPage intro = new IntroductionPage();
				WizardPage page = new WizardPage { PreviousPage = intro };
				FinishPage finish = new FinishPage { PreviousPage = page };
				intro.NextPage = page;
				page.NextPage = finish;
				List<string> events = new List<string>();
				page.BeforeDisplay += delegate { events.Add("page"); };
				finish.BeforeDisplay += delegate { events.Add("finish"); };
				wizard.Cancel += delegate { events.Add("cancel"); };
				wizard.Controls.AddRange(new Control[] { intro, page, finish });
				form.Controls.Add(wizard);
				form.Show();
				Button[] buttons = wizard.Controls.OfType<Button>().ToArray();
				Func<string, Button> button = text => buttons.First(b => b.Text == text);

				Assert.Same(intro, wizard.SelectedPage);
				button("Next >").PerformClick();
				Assert.Same(page, wizard.SelectedPage);
				page.AllowMoveNext = false;
				button("Next >").PerformClick();
				Assert.Same(page, wizard.SelectedPage);
				page.AllowMoveNext = true;
				button("Next >").PerformClick();
				Assert.Same(finish, wizard.SelectedPage);
				button("< Back").PerformClick();
				Assert.Same(page, wizard.SelectedPage);
				button("Cancel").PerformClick();

				Assert.Equal(new[] { "page", "finish", "page", "cancel" }, events);
				Assert.Equal(DialogResult.Cancel, form.DialogResult);

				form.DialogResult = DialogResult.None;
				button("Next >").PerformClick();
				button("Finish").PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}
	}
}

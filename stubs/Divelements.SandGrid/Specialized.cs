// Stand-in for the Divelements.SandGrid library: the typed columns.
using System;

namespace Divelements.SandGrid.Specialized {
	public class GridIntegerColumn : GridColumn {
	}

	public class GridDateTimeColumn : GridColumn {
		// Groups by the friendly names of SandGridLanguage.FriendlyDates: Future, Today, Yesterday, LastWeek, TwoWeeksAgo, Previous, Tomorrow.
		protected internal override string GetGroupHeadingText(GridRow row) {
			object value = row.GetCellValue(this);
			string[] names = SandGridLanguage.FriendlyDates;
			if (!(value is DateTime) || names == null || names.Length < 7) return base.GetGroupHeadingText(row);
			int days = (int)(((DateTime)value).Date - DateTime.Today).TotalDays;
			return names[days > 1 ? 0 : days == 1 ? 6 : days == 0 ? 1 : days == -1 ? 2 : days >= -7 ? 3 : days >= -14 ? 4 : 5];
		}
	}
}

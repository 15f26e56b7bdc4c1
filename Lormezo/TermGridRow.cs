using System;
using Divelements.SandGrid;
using Lormezo.Core;

namespace Lormezo
{
	/// <summary>
	/// A term in the index grids: mark, title and modification date.
	/// </summary>
	public class TermGridRow : GridRow
	{
		private TermEntry termEntry;

		public TermGridRow(TermEntry termEntry)
		{
			this.termEntry = termEntry;
			// The mark column reads its grouping from an integer cell in the first place.
			Cells.Add(new GridIntegerCell(MarkColorCode));
		}

		public TermEntry TermEntry
		{
			get { return termEntry; }
		}

		/// <summary>
		/// The codes GridMarkColumn draws, from the colour name the mark menu stores.
		/// </summary>
		public int MarkColorCode
		{
			get
			{
				switch (termEntry.MarkColor)
				{
					case "Red": return 6;
					case "Blue": return 5;
					case "Gold": return 4;
					case "Green": return 3;
					case "Orange": return 2;
					case "Purple": return 1;
					default: return 0;
				}
			}
		}

		public override object GetCellValue(GridColumn column)
		{
			switch (column.Index)
			{
				case 0:
					return MarkColorCode;
				case 1:
					return termEntry.Title;
				case 2:
					return termEntry.ModifyDate;
				default:
					return "";
			}
		}
	}
}

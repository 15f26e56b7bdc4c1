/*
 * Grid row showing one Reference across six columns. Authors are formatted by ReferenceManager,
 * and the type name comes from a localized resource keyed by the enum name. Rows are a fixed 32
 * pixels high.
 */
using System;
using Divelements.SandGrid;
using Lormezo.resources;
using Lormezo.Core;

namespace Lormezo {
	class ReferenceGridRow : GridRow {
		private Reference reference;
		private int index;

		public ReferenceGridRow(Reference reference, int index)
			: base() {
			this.reference = reference;
			this.index = index;
			this.Height = 32;
		}

		public Reference Reference {
			get { return reference; }
		}

		/// <summary>
		/// Returns GridRow's Index, not the index value passed to the constructor.
		/// </summary>
		public int ReferenceIndex {
			get { return Index; }
		}

		public override object GetCellValue(GridColumn column) {
			switch (column.Index) {
			case 0:
				return ReferenceManager.GetAuthorsString(reference);
			case 1:
				return reference.Year ?? "";
			case 2:
				return reference.Title ?? "-";
			case 3:
				return reference.SecondaryTitle ?? "";
			case 4:
				// ResourceManager.GetString returns null when no entry matches the enum name.
				return ReferencesStrings.ResourceManager.GetString(reference.ReferenceType.ToString());
			case 5:
				return reference.Tag;
			default:
				return "";
			}
		}
	}
}

/*
 * Grid row for one file attached to an article. The constructor reads the file's size, type, date
 * and icon from disk once, and the cell and tooltip overrides then answer the grid from those
 * stored fields. Icons are shared between rows through a static per-extension cache.
 */
using System;
using System.IO;
using System.Drawing;
using Divelements.SandGrid;
using Lormezo.Core.Utilities;
using Lormezo.Core;

namespace Lormezo {
	class AttachmentGridRow : GridRow {
		private string filename;
		private long fileSize;
		private bool isLink;
		private string fileType;
		private Image fileIcon;
		private DateTime fileModifyDate;
		private bool fileExists;
		private Article article;

		/// <summary>
		/// Keyed by FileInfo.Extension, dot included, with the default case-sensitive comparer, so
		/// ".PDF" and ".pdf" get separate entries.
		/// </summary>
		private static System.Collections.Generic.Dictionary<string, Image> associatedIcons;

		public bool IsLink {
			get { return isLink; }
			set { isLink = value; }
		}

		public AttachmentGridRow(Article article, string filename, bool isLink) {
			if ( associatedIcons == null ) {
				associatedIcons = new System.Collections.Generic.Dictionary<string, Image>();
			}

			this.article = article;
			this.filename = filename;
			this.isLink = isLink;
			if ( File.Exists(filename) ) {
				fileExists = true;
				FileInfo fi = new FileInfo(filename);
				fileType = FileInfoHelper.GetFileType(filename);
				// A null icon is cached too, so later files with the same extension skip the shell
				// lookup.
				if ( associatedIcons.ContainsKey(fi.Extension) ) {
					fileIcon = associatedIcons[fi.Extension];
				} else {
					Icon icon = FileInfoHelper.GetSmallIcon(filename);
					fileIcon = icon != null ? icon.ToBitmap() : null; // no shell icon where Windows is absent
					associatedIcons[fi.Extension] = fileIcon;
				}
				// Whole kilobytes, truncated: a 2047-byte file shows 1.
				fileSize = fi.Length / 1024;
				fileModifyDate = fi.LastWriteTime;
			} else {
				// For a missing file, fileType, fileIcon and fileModifyDate keep their defaults,
				// so columns 4 and 5 show null and DateTime.MinValue.
				fileExists = false;
				fileSize = 0;
			}
		}

		protected override Image GetCellImage(GridColumn column) {
			// Column 0 falls back to the error image both for a missing file and for an existing
			// file without an icon.
			if ( column.Index == 0 ) {
				if ( fileExists && fileIcon != null )
					return fileIcon;
				else 
					return Lormezo.Properties.Resources.error;
			} else if ( column.Index == 1 && isLink )
				return Lormezo.Properties.Resources.filelink2; 
			else
				return base.GetCellImage(column);
		}

		public Article Article {
			get { return article; }
		}

		public string Filename {
			get { return filename; }
		}

		public override object GetCellValue(GridColumn column) {
			switch ( column.Index ) {
			case 1:
				return Path.GetFileName(filename);
			case 2:
				return article.Title;
			case 3:
				return fileSize;
			case 4:
				return fileType;
			case 5:
				return fileModifyDate;
            default:
                return "";
            }
		}

		protected override string GetTooltipText(System.Drawing.Point position) {
			// Fixed pixel bands on the row: x from 25 to 43 gives the link tooltip, and x below 24
			// gives the missing-file tooltip.
			if ( isLink && position.X > 24 && position.X < 44 ) 
				return String.Format(resources.MainFormStrings.LinkTo, filename);
			else if ( !fileExists && position.X < 24 ) 
				return String.Format(resources.MainFormStrings.FileNotFound, filename);
			else
				return base.GetTooltipText(position);
		}
	}
}

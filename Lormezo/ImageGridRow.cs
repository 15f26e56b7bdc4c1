using System;
using System.IO;
using System.Drawing;
using Divelements.SandGrid;
using Lormezo.Core;

namespace Lormezo
{
	/// <summary>
	/// An image of an article in the images grid: file, article, dimensions and size.
	/// </summary>
	public class ImageGridRow : GridRow
	{
		private Article article;
		private string filename;
		private string dimensions;
		private long fileSize;

		public ImageGridRow(Article article, string filename)
		{
			this.article = article;
			this.filename = filename;
			if (File.Exists(filename))
			{
				// Whole kilobytes, as in the attachments grid.
				fileSize = new FileInfo(filename).Length / 1024;
				try
				{
					using (Image image = Image.FromFile(filename))
					{
						dimensions = string.Format("{0} x {1}", image.Width, image.Height);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		public Article Article
		{
			get { return article; }
		}

		public string Filename
		{
			get { return filename; }
		}

		public override object GetCellValue(GridColumn column)
		{
			switch (column.Index)
			{
				case 0:
					return Path.GetFileName(filename);
				case 1:
					return article.Title;
				case 2:
					return dimensions;
				case 3:
					return fileSize;
				default:
					return "";
			}
		}
	}
}

/*
 * Scales images to fit a bounding box without changing their aspect ratio, and centres such a
 * scaled copy on a new bitmap of fixed size; GetFixedImageContainingThumbnail gets the copy from
 * GetThumbnailImage, draws it, then disposes it.
 */
using System;
using System.Drawing;

namespace Lormezo.Utilities
{
	public static class ImageTools
	{
		public static Image GetThumbnailImage(Image image, int maxWidth, int maxHeight)
		{
			try
			{
				// Width is fitted first: 400x200 into 100x100 gives 100x50, while 200x400 gives h
				// = 200, which is too tall, so the result is 50x100.
				int h = (image.Height * maxWidth) / image.Width;
				if (h > maxHeight)
				{
					maxWidth = (image.Width * maxHeight) / image.Height;
					h = maxHeight;
				}

				var result = image.GetThumbnailImage(maxWidth, h, null, IntPtr.Zero);
				return result;
			}
			catch (Exception)
			{
			}

			return image;
		}

		public static Image GetFixedImageContainingThumbnail(int width, int height, Image image)
		{
			Bitmap bmp = new Bitmap(width, height);
			try
			{
				Graphics g = Graphics.FromImage(bmp);

				Image thumbnailImg = ImageTools.GetThumbnailImage(image, width, height);
				g.DrawImage(thumbnailImg, new Rectangle((width - thumbnailImg.Width) / 2, (height - thumbnailImg.Height) / 2, thumbnailImg.Width, thumbnailImg.Height), new Rectangle(0, 0, thumbnailImg.Width, thumbnailImg.Height), GraphicsUnit.Pixel);
				thumbnailImg.Dispose();
				return bmp;
			}
			catch (Exception)
			{
			}
			return null;
		}
	}
}

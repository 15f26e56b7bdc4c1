/*
 * Builds an ArticleImagePreview for an image file that belongs to an article. The path, article id
 * and article title are always filled in. File size, pixel size and a 48x48 thumbnail are added
 * only when the file exists and loads. Errors while loading are logged and leave those fields
 * unset instead of throwing. A private helper encodes an image into a byte array in a given
 * format.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Lormezo.Core.Properties;
using Lormezo.Utilities;
using log4net;
using Lormezo.Core.Serialization;
using Image = System.Drawing.Image;

namespace Lormezo.Core.Utilities
{
    [Serializable]
    public class ArticlePreview
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ArticlePreview));

        #region static properties

        /// <summary>
        /// These bounds are passed to ImageTools.GetFixedImageContainingThumbnail for every
        /// preview.
        /// </summary>
        private static int thumbnailWidth = 48;
        private static int thumbnailHeight = 48;

        #endregion

        #region static methods

        /// <summary>
        /// Create a detailed ArticleImagePreview for an Article.
        /// </summary>
        public static ArticleImagePreview GetArticleImagePreview(TermEntry article, string filename)
        {
            ArticleImagePreview ai = new ArticleImagePreview();
            string name = Path.GetFileName(filename);
            ai.Filename = filename;
            ai.ArticleId = article.Id;
            ai.ArticleTitle = article.Title;
            if (System.IO.File.Exists(filename))
            {
                try
                {
                    FileInfo fi = new FileInfo(filename);
                    // The size is read before the image loads, so a file that exists but is not a
                    // valid image still reports its length.
                    ai.Filesize = fi.Length;
                    // The using block disposes the image and so releases the lock Image.FromFile
                    // holds on the file. The thumbnail is wrapped in a new Bitmap before that
                    // disposal.
                    using (Image img = Image.FromFile(filename))
                    {
                        int width = img.Width;
                        int height = img.Height;
                        ai.ImageSize = img.Size;
                        ai.Preview = new Bitmap(ImageTools.GetFixedImageContainingThumbnail(thumbnailWidth, thumbnailHeight, img));
                    }
                }
                catch (Exception ex)
                {
                    log.Error("Exception in ArticleImagePreview.", ex);
                }
            }
            return ai;
        }
        
        /// <summary>
        /// Saves the image into a memory stream and returns the stream's bytes. The catch rethrows
        /// unchanged, so errors from Save reach the caller.
        /// </summary>
        private static byte[] ConvertImageToByteArray(Image imageToConvert, System.Drawing.Imaging.ImageFormat formatOfImage)
        {
            byte[] Ret;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    imageToConvert.Save(ms, formatOfImage);
                    Ret = ms.ToArray();
                }

            }
            catch (Exception) { throw; }
            return Ret;
        }

        #endregion

    }
}

/*
 * Caches shell icons as bitmaps, keyed by file extension, so FileInfoHelper is asked only once for
 * each extension and icon kind. Small icons are kept in two caches, one for plain files and one
 * for references, and reference icons get a link overlay drawn onto them. Large icons use a single
 * cache that ignores the reference flag. When no icon can be obtained the methods return null and
 * store nothing, so a later call for that extension tries again.
 */
using System.Collections.Generic;
using System.Drawing;
using Lormezo.Core.Utilities;
using Lormezo.Core.Serialization;
using Lormezo.Core.Properties;
using System.IO;

namespace Lormezo.Core
{
    public static class IconService
    {
        /// <summary>
        /// Keys come from Path.GetExtension and use the default case-sensitive comparer, so ".PDF"
        /// and ".pdf" are separate entries, and all files without an extension share one entry.
        /// </summary>
        private static Dictionary<string, Bitmap> fileIcons = new Dictionary<string, Bitmap>();
        private static Dictionary<string, Bitmap> largeFileIcons = new Dictionary<string, Bitmap>();
        private static Dictionary<string, Bitmap> fileReferenceIcons = new Dictionary<string, Bitmap>();

        public static Bitmap GetFileIcon(Lormezo.Core.Serialization.File file)
        {
            return GetFileIcon(file.Filename, file.IsReference);
        }

        public static Bitmap GetFileIcon(string filename, bool isReference = false)
        {
            string extension = Path.GetExtension(filename);
            if (!isReference && fileIcons.ContainsKey(extension))
            {
                return fileIcons[extension];
            }
            else if (isReference && fileReferenceIcons.ContainsKey(extension))
            {
                return fileReferenceIcons[extension];
            }
            else
            {
                // This runs only on a cache miss for the requested kind. The icon is fetched for
                // the full filename but stored under the extension, so the first file seen for an
                // extension decides the icon for every later file with that extension.
                Icon ic = FileInfoHelper.GetSmallIcon(filename);
                if (ic != null)
                {
                    Bitmap icon = ic.ToBitmap();
                    if (!isReference)
                    {
                        fileIcons[extension] = icon;
                        return icon;
                    }
                    else
                    {
                        // The bitmap is copied before drawing on it. The top-left 10x10 pixels of
                        // the link resource are then drawn at x 0–9, y 6–15 of the copy.
                        icon = new Bitmap(icon);
                        Graphics g = Graphics.FromImage(icon);
                        g.DrawImage(Resources.small_link, new Rectangle(0, 6, 10, 10), new Rectangle(0, 0, 10, 10), GraphicsUnit.Pixel);
                        fileReferenceIcons[extension] = icon;
                        return icon;
                    }
                }
            }
            return null;
        }

        public static Bitmap GetLargeFileIcon(Lormezo.Core.Serialization.File file)
        {
            return GetLargeFileIcon(file.Filename, file.IsReference);
        }

        public static Bitmap GetLargeFileIcon(string filename, bool isReference = false)
        {
            string extension = Path.GetExtension(filename);
            // The reference flag is not checked here, so a reference and a plain file with the
            // same extension get the same cached large bitmap.
            if (largeFileIcons.ContainsKey(extension))
            {
                return largeFileIcons[extension];
            }
            else
            {
                Icon ic = FileInfoHelper.GetLargeIcon(filename);
                if (ic != null)
                {
                    Bitmap icon = ic.ToBitmap();
                    largeFileIcons[extension] = icon;
                    return icon;
                }
            }
            return null;
        }
    }
}

/*
 * Serializable pairing of a bitmap with a filename, with no behavior.
 */
using System.Drawing;

namespace Lormezo.Core.Serialization
{
    [System.Serializable]
    public class ArticleImage
    {
        public System.Drawing.Bitmap Image;
        public string Filename;
    }
}

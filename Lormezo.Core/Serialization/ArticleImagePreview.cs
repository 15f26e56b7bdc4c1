using System.Drawing;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// ArticleImagePreview represents a cached preview replica, not the full-size article image.
    /// </summary>
    [System.Serializable]
    public class ArticleImagePreview
    {
        /// <summary>
        /// Gets or sets the article id.
        /// </summary>
        /// <value>The article id.</value>
        public string ArticleId { get; set; }

        /// <summary>
        /// Gets or sets the article title.
        /// </summary>
        /// <value>The article title.</value>
        public string ArticleTitle { get; set; }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the size of the file.
        /// </summary>
        /// <value>The size of the file.</value>
        public long Filesize { get; set; }

        /// <summary>
        /// Gets or sets the size of the image.
        /// </summary>
        /// <value>The size of the image.</value>
        public System.Drawing.Size ImageSize { get; set; }

        /// <summary>
        /// Gets or sets the preview.
        /// </summary>
        /// <value>The preview.</value>
        public Bitmap Preview { get; set; }
    }
}

using System;
using System.Drawing;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// ArticleAttachment represents an attachment, which may be a reference.
    /// </summary>
    [System.Serializable]
    public class ArticleAttachment
    {
        /// <summary>
        /// If the attachment is an image, it's thumbnail is stored so it can be displayed on the client. The image doesn't
        /// need to be fetched from the critical attachment transfer code in BackGround worker to display it, so
        /// it's transfered with the attachment list.
        /// </summary>
        public System.Drawing.Bitmap Image;

        /// <summary>
        /// Gets or sets the filename of the attachment.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename;

        /// <summary>
        /// Gets or sets the size of the attachment.
        /// If the attachment is a link, this field will contain the size of a webpage file matching
        /// the title of the link, if it exists in the webpages folder.
        /// </summary>
        /// <value>The size of the file.</value>
        public long FileSize;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is a link.
        /// </summary>
        /// <value><c>true</c> if this instance is link; otherwise, <c>false</c>.</value>
        public bool IsLink;

        /// <summary>
        /// Gets or sets a value indicating whether the attached file or link exists.
        /// </summary>
        /// <value><c>true</c> if this instance's file exists; otherwise, <c>false</c>.</value>
        public bool FileExists;

        /// <summary>
        /// Gets the file type of attached file. Must have been populated by the USD or
        /// client prior to transfer. The Infrastructure server will not populate this.
        /// Not currently used by the client.
        /// </summary>
        /// <value>Type of the file.</value>
        public string FileType;

        /// <summary>
        /// Gets the modification type of the attached file. Must have been populated by the USD or
        /// client prior to transfer. The Infrastructure server will not populate this.
        /// Not currently used by the client.
        /// </summary>
        /// <value>The date modified.</value>
        public DateTime ModifyDate;
    }
}

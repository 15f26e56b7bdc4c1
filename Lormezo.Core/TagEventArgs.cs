namespace Lormezo.Core
{
    /// <summary>
    /// TagEventArgs provide additional information when a tag name is clicked.
    /// </summary>
    public class TagEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>The tag.</value>
        public string Tag { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagEventArgs"/> class.
        /// </summary>
        /// <param name="tag">The tag.</param>
        public TagEventArgs(string tag)
        {
            // Stored as given. A null or empty tag is not rejected here, so handlers must allow
            // for it.
            Tag = tag;
        }
    }
}

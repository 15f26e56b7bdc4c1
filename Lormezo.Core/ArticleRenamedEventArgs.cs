namespace Lormezo.Core
{
    /// <summary>
    /// Event args used when an article has been renamed.
    /// </summary>
    public class ArticleRenamedEventArgs : ServerEventArgs
    {
        /// <summary>
        /// Gets or sets the ID of the article that was renamed.
        /// </summary>
        /// <value>The identifier.</value>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the new title of the article that was renamed.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the original title of the article that was renamed.
        /// </summary>
        /// <value>The original title.</value>
        public string OriginalTitle { get; set; }
    }
}

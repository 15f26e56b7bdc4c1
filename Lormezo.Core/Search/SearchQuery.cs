using System;

namespace Lormezo.Core.Search
{
    /// <summary>
    /// SearchQuery encapsulates all available search query criteria.
    /// </summary>
    [Serializable]
    public class SearchQuery
    {
        /// <summary>
        /// Gets or sets the query string.
        /// </summary>
        /// <value>The query string.</value>
        public string QueryString { get; set; }
        
        /// <summary>
        /// Gets or sets the first result.
        /// </summary>
        /// <value>The first.</value>
        public int First { get; set; }

        /// <summary>
        /// Gets or sets the last result.
        /// </summary>
        /// <value>The last.</value>
        public int Last { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to [allow leading wildcards].
        /// </summary>
        /// <value><c>true</c> if [allow leading wildcards]; otherwise, <c>false</c>.</value>
        public bool AllowLeadingWildcards { get; set; }

        /// <summary>
        /// Gets or sets the type of the doc.
        /// </summary>
        /// <value>The type of the doc.</value>
        public DocumentType DocumentType { get; set; }

        /// <summary>
        /// Gets or sets the file extension. Only used with files/attachments.
        /// </summary>
        /// <value>The file extension.</value>
        public string FileExtension { get; set; }

        /// <summary>
        /// Gets or sets a date filter. Only used with files/attachments.
        /// </summary>
        /// <value>The date filter.</value>
        public DateFilter DateFilter { get; set; }

        /// <summary>
        /// Gets or sets the date time range. Only used with files/attachments.
        /// </summary>
        /// <value>The date time range.</value>
        public DateTimeRange DateTimeRange { get; set; }
    }
}

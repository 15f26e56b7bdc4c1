using System;

namespace Lormezo.Core.Search
{
    /// <summary>
    /// One hit of LuceneSearch.GetSearchResults; the fields other than the constructor's are set
    /// only when the indexed document carries them.
    /// </summary>
    [Serializable]
    public class SearchResultItem
    {
        public string Id { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Filename { get; set; }
        public string Extension { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        public string CreateUser { get; set; }
        public string ModifyUser { get; set; }
        public string Tags { get; set; }
        public DocumentType DocumentType { get; set; }
        public DocumentType SourceDocumentType { get; set; }

        public SearchResultItem(string id, string url, string title, string text)
        {
            Id = id;
            Url = url;
            Title = title;
            Text = text;
        }
    }
}

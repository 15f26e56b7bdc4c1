using System;

namespace lormeZo.Service.Contracts.Data
{
    /// <summary>
    /// An article's row in the index: what a list shows without loading the article.
    /// </summary>
    [Serializable]
    public class ArticleEntry
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string HexColor { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string CreateUser { get; set; }
        public string ModifyUser { get; set; }
    }
}

namespace Lormezo.Core
{
    /// <summary>
    /// An outline entry read on demand: the article and whether it has children to expand.
    /// </summary>
    public class ArticleNode
    {
        public string Id;
        public string Title;
        public string HexColor;
        public bool HasChildren;
    }
}

/*
 * Holds one visited Url together with its Title.
 */
namespace lormeZo.Infrastructure
{
    public class History
    {
        public string Url;
        public string Title;

        public History(string url, string title)
        {
            Url = url;
            Title = title;
        }

        /// <summary>
        /// Returns only Title, so anything that displays an entry through ToString shows its title
        /// rather than its Url.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}

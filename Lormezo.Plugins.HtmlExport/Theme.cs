/*
 * Holds one theme's metadata from its theme.xml; ToString returns Title, so text displays of the
 * object show the theme's name.
 */
namespace Lormezo.Plugins.HtmlExport
{
    public class Theme
    {
        public string Title { get; set; }
        public string Path { get; set; }
        public string Preview { get; set; }
        public bool HasBackgroundImage { get; set; }
        public string Author { get; set; }
        public string Url { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}

/*
 * Data for a hyperlink event: the target Href, the link text and a NewWindow flag.
 */
using System;

namespace lormeZo.Infrastructure
{
    public class HyperlinkEventArgs : EventArgs
    {
        public readonly string Href;
        public readonly string Text;
        public readonly bool NewWindow;

        public HyperlinkEventArgs(string href, string text)
        {
            Href = href;
            Text = text;
            NewWindow = false;
        }
        /// <summary>
        /// Chains to the two-argument constructor, which sets NewWindow to false, then overwrites
        /// it with newWindow.
        /// </summary>
        public HyperlinkEventArgs(string href, string text, bool newWindow) : this(href, text)
        {
            NewWindow = newWindow;
        }
    }
}

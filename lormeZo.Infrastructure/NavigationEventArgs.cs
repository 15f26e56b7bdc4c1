/*
 * Navigation event data: a BrowserProtocol saying what kind of target is meant, a title and an
 * untyped Tag.
 */
using System;

namespace lormeZo.Infrastructure
{
    public class NavigationEventArgs : EventArgs
    {
        public object Tag;
        public BrowserProtocol Protocol;
        public string Title;

        public NavigationEventArgs(BrowserProtocol protocol, string title, object tag)
        {
            Tag = tag;
            Protocol = protocol;
            Title = title;
        }
    }

    /// <summary>
    /// Members are numbered from zero in declaration order, so inserting one shifts the values of
    /// all members after it.
    /// </summary>
    public enum BrowserProtocol
    {
        Term,
        Mediawiki,
        Image,
        Search,
        Tag,
        Other,
        None,
        TermBrowser,
        Domain, Wikipedia, Local
    }
}

/*
 * Handler signatures pairing a sender with hyperlink, navigation or term-hierarchy event data.
 */
namespace lormeZo.Infrastructure
{
    public delegate void HyperlinkEventHandler(object sender, HyperlinkEventArgs e);
    public delegate void NavigationEventHandler(object sender, NavigationEventArgs e);
    public delegate void TermHierarchyEventHandler(object sender, TermHierarchyEventArgs e);
}

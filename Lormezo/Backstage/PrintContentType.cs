namespace Lormezo.Backstage
{
    /// <summary>
    /// Content kinds that can be chosen for printing, plus None; values number from zero in
    /// declaration order.
    /// </summary>
    public enum PrintContentType { CurrentArticle, Project, Outline, Index, Bilbiography, None }
}

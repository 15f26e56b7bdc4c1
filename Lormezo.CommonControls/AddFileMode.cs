namespace Lormezo.CommonControls
{
    /// <summary>
    /// None lets the user choose; Default adds the file as neither copy nor link. Reference is
    /// another name for Link.
    /// </summary>
    public enum AddFileMode
    {
        None,
        Default,
        Copy,
        Link,
        Reference = Link
    }
}

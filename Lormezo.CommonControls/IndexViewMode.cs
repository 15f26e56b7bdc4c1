namespace Lormezo.CommonControls
{
    /// <summary>
    /// Table is 0, the default of Settings.IndexViewMode.
    /// </summary>
    public enum IndexViewMode
    {
        Table,
        Tree
    }
}

namespace Lormezo
{
    /// <summary>
    /// What opens at start; stored as int in Settings.ShowOnStartup.
    /// </summary>
    public enum StartupOption
    {
        Welcome = 0,
        RecentDomain = 1,
        Blank = 2
    }
}

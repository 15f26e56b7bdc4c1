namespace Lormezo.Plugins.DirectoryImport
{
    /// <summary>
    /// Specifies how articles are created when spidering a directory tree.
    /// </summary>
    public enum ArticleCreationMode: int
    {
        /// <summary>
        /// Only create articles for each directory, not each file.
        /// </summary>
        PerFolder = 0,
        /// <summary>
        /// Create 1 article per-directory, plus a single article for each file found within each directory.
        /// </summary>
        PerFolderAndFile
    }
}

namespace Lormezo.References {
    
    
    /// <summary>
    /// The various search modes for referencing
    /// </summary>
    #region Public Enumerations

    public enum SearchMode {
        /// <summary>
        /// Values appear in declaration order; reordering changes their numeric values.
        /// </summary>
        IsbnAll,
        IsbnImage,
        WebScreenshot,
        WebTitle,
        Reference,
    }
    #endregion Public Enumerations
}

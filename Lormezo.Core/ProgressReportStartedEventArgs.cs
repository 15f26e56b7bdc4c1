namespace Lormezo.Core
{
    /// <summary>
    /// Provides information for the start of a progress reporting operation.
    /// </summary>
    public class ProgressReportStartedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The title of the operation, e.g. "Publishing Encyclopedia", "Exporting Table of Contents," etc.
        /// </summary>
        public string Title { get; set; }
    }
}

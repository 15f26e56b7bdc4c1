namespace Lormezo.Core
{
    /// <summary>
    /// ReferenceEventArgs provide additional information when a reference tag is clicked.
    /// </summary>
    public class ReferenceEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets or sets the reference id.
        /// </summary>
        /// <value>The reference id.</value>
        public string ReferenceId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [open in new tab].
        /// </summary>
        /// <value><c>true</c> if [open in new tab]; otherwise, <c>false</c>.</value>
        public bool OpenInNewTab { get; set; }
    }
}

namespace Lormezo.CommonControls.Controls
{
    /// <summary>
    /// Represents an added File.
    /// </summary>
    /// <remarks>
    /// Files can come from a local source or some url, if they don't
    /// are saved on the local folder they should be considered as
    /// external references.
    /// </remarks>
    public class AddedFile
    {
        /// <summary>
        /// Determines if the File should be saved or if only a reference
        /// must be linked.
        /// </summary>
        public bool IsReference { get; set; }

        /// <summary>
        /// Determines if if a file with same name exists, it should
        /// be overriden by the new one.
        /// </summary>
        public bool OverrideExisting { get; set; }

        /// <summary>
        /// The Url used to access the file.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The name of the file.
        /// </summary>
        public string Filename { get; set; }
    }

    /// <summary>
    /// Deleted File.
    /// </summary>
    public class DeletedFile
    {
        /// <summary>
        /// Gets or sets the file id of the deleted file.
        /// </summary>
        /// <value>The file id.</value>
        public string FileId { get; set; }

        /// <summary>
        /// Gets or sets whether the file must be deleted from the repository.
        /// </summary>
        /// <value><c>true</c> will delete the file from the repository.</value>
        public bool DeleteInRepository { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormezo.Core.Serialization
{
    /// <summary>
    /// Represents a file or file reference. Stored as a top-level entity. Entities have to be defined in the
    /// EntityType enum.
    /// </summary>
    [Serializable]
    public class File : Lormezo.Core.Interfaces.ITagContainer, ICloneable
    {
        /// <summary>
        /// If a file exists on the server and is only being procesed, e.g. for attachment to an article,
        /// then IsTemporary will be true and the file will be deleted.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public bool IsTemporary;

        // Tag is user-defined information to be attached to the attachment
        [NonSerialized]
        [XmlIgnore]
        public object Tag;

        /// <summary>
        /// Gets or sets id of the attached file, or reference id path of a URL.
        /// </summary>
        /// <value>The id.</value>
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename { get; set; }
        /// <summary>
        /// Gets or sets the description of the attachment, or the URL title.
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is a reference.
        /// </summary>
        /// <value><c>true</c> if this instance is reference; otherwise, <c>false</c>.</value>
        public bool IsReference { get; set; }
        /// <summary>
        /// Gets or sets the URL. Used to store the user-provided URL for attachments.
        /// </summary>
        /// <value>The URL.</value>
        public string Url { get; set; }
        /// <summary>
        /// Gets or sets the filename of the attachment as it was originally uploaded
        /// </summary>
        /// <value>The original filename.</value>
        public string OriginalFilename { get; set; }
        /// <summary>
        /// Gets or sets the Id of the entity (e.g. article) from which this file or reference was 
        /// originally copied.
        /// </summary>
        /// <value>The original entity id.</value>
        public string OriginalEntityId { get; set; }
        /// <summary>
        /// Gets or sets the tags. Tags are implemented for attachment search optimization, but are not exposed
        /// to the customer.
        /// </summary>
        /// <value>The tags.</value>
        public List<string> Tags { get; set; }
        /// <summary>
        /// Gets or sets the entities. This is an array of entity IDs that this file or reference is connected to.
        /// </summary>
        /// <value>The entities.</value>
        public List<Entity> Entities { get; set; }

        /// <summary>
        /// Gets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public EntityType EntityType
        {
            get
            {
                // Fixed for every instance. There is no setter, so XmlSerializer does not write
                // it.
                return EntityType.File;
            }
        }

        /// <summary>
        /// Gets or sets the modify date of the source file.
        /// </summary>
        /// <value>The modify date.</value>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// Gets or sets the create date of the source file.
        /// </summary>
        /// <value>The create date.</value>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets the type of the file. This field is not used with URL references, i.e. where IsReference = true
        /// </summary>
        /// <value>The type of the file.</value>
        public string FileType { get; set; }

        /// <summary>
        /// Gets or sets the filesize. This field is not used with URL references, i.e. where IsReference = true
        /// </summary>
        /// <value>The filesize.</value>
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [file exists]. 
        /// Not serialized. Used to display attachment in italics if original file or URL does not exist.
        /// Used on articles that are checked out to populate the Attachments list. Attachments on
        /// articles that are networked are checked dynamically when the attachment is clicked for viewing, etc.
        /// This flag is not serialized because it is not required by the Networked client, which is not currently
        /// editing an article. This property is populated by the InfrastructureServer, which is called from the USD.
        /// </summary>
        /// <value><c>true</c> if [file exists]; otherwise, <c>false</c>.</value>
        public bool Exists { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [override existing].
        /// Used when the exist check has failed, to allow user to override and accept (recreate) stale file reference.
        /// </summary>
        /// <value><c>true</c> if [override existing]; otherwise, <c>false</c>.</value>
        public bool OverrideExisting { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public File()
        {
            // Both lists start empty rather than null, though a caller or deserializer can still
            // set them to null.
            Tags = new List<string>();
            Entities = new List<Entity>();
            // Every new instance gets "A" plus GenerateId(12). XmlSerializer calls this
            // constructor and then overwrites Id with the stored value.
            Id = "A" + ReferenceController.GenerateId(12);
        }

        /// <summary>
        /// Gets if this is a copy
        /// </summary>
        /// <value><c>true</c> if this instance is copy; otherwise, <c>false</c>.</value>
        public bool IsCopy
        {
            get
            {
                // Every file that is not a reference counts as a copy, and there is no third
                // state.
                return !IsReference;
            }
        }

        /// <summary>
        /// Returns true if a tag list has been created. This is an optimization to avoid stuffing the XML file with empty XML for unset Tags properties.
        /// </summary>
        /// <value><c>true</c> if this instance has tags; otherwise, <c>false</c>.</value>
        public bool HasTags
        {
            get
            {
                // Also covers Tags having been set to null after construction.
                return (Tags != null && Tags.Count > 0);
            }
        }

        /// <summary>
        /// Gets the extension from the filename.
        /// </summary>
        /// <value>The extension.</value>
        public string Extension
        {
            get
            {
                if (!string.IsNullOrEmpty(Filename))
                {
                    // Includes the leading dot, e.g. "report.docx" gives ".docx". A name without
                    // an extension gives an empty string.
                    return System.IO.Path.GetExtension(Filename);
                }
                // Null, not empty, when there is no filename.
                return null;
            }
        }

        /// <summary>
        /// Clone this object by creating a new object.
        /// </summary>
        /// <returns>The clone</returns>
        public object Clone()
        {
            // Shallow copy: the clone shares the same Tags and Entities lists, so adding to one
            // shows in the other. Id is copied, which replaces the id generated for the clone.
            return new File
            {
                CreateDate = this.CreateDate,
                Description = this.Description,
                Entities = this.Entities,
                Exists = this.Exists,
                Filename = this.Filename,
                FileType = this.FileType,
                Id = this.Id,
                IsReference = this.IsReference,
                ModifyDate = this.ModifyDate,
                OriginalEntityId = this.OriginalEntityId,
                OriginalFilename = this.OriginalFilename,
                OverrideExisting = this.OverrideExisting,
                Size = this.Size,
                Tags = this.Tags,
                Url = this.Url
            };
        }
    }
}

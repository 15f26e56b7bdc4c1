using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;
using Image = System.Drawing.Image;

namespace Lormezo.Core
{
    /// <summary>
    /// Dates are nullable, so an absent date is null rather than DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class Reference : ITagContainer, IFileContainer
    {
        
        public ReferenceType ReferenceType;
        /// <summary>
        /// Authors is not created by the constructor and stays null until assigned.
        /// </summary>
        public ArrayList Authors;
        public string Id;
        public string Tag;
        public string Year;
        public string Title;
        public string SecondaryTitle;
        public string PlacePublished;
        public string Publisher;
        public string Volume;
        public string NumbeOfVolumes;
        public string Number;
        public string Pages;
        public string Section;
        public string TertiaryTitle;
        public string Edition;
        public DateTime? Date;
        public string TypeOfWork;
        public string ShortTitle;
        public string AlternateTitle;
        public string ISBN_ISSN;
        public string ElectronicResource;
        public string OriginalPublication;
        public string ReprintEdition;
        public string ReviewedItem;
        public string AccessionNumber;
        public string CallNumber;
        public string Label;
        public string Keywords;
        public string Abstract;
        public string Notes;
        public string ResearchNotes;
        public string URL;
        public string PDFLink;
        public Image Image;
        public string Caption;
        public DateTime? AccessDate;
        public DateTime? LastModifiedDate;
        public string TranslatedAuthor;
        public string TranslatedTitle;
        public string Database;
        public string DatabaseProvider;

        public string Language;
        public string Custom1;
        public string Custom2;
        public string Custom3;
        public string Custom4;
        public string Custom5;
        public string Custom6;

        // Project model (Serializer.SaveReferences); not part of the domain's references.xml
        [XmlIgnore, NonSerialized] public string SecondaryAuthor;
        [XmlIgnore, NonSerialized] public DateTime CreateDate;
        [XmlIgnore, NonSerialized] public DateTime ModifyDate;
        [XmlIgnore, NonSerialized] public string CreateUser;
        [XmlIgnore, NonSerialized] public string ModifyUser;
        [XmlIgnore, NonSerialized] public List<Entity> Entities = new List<Entity>();
        [XmlIgnore][field: NonSerialized] public List<string> Tags { get; set; } = new List<string>();
        [XmlIgnore][field: NonSerialized] public List<string> FileIds { get; set; } = new List<string>();

        public bool HasTags { get { return Tags != null && Tags.Count > 0; } }
        public bool HasFiles { get { return FileIds != null && FileIds.Count > 0; } }
        string ITagContainer.Id { get { return Id; } set { Id = value; } }
        string IFileContainer.Id { get { return Id; } set { Id = value; } }
        EntityType ITagContainer.EntityType { get { return EntityType.Reference; } }
        EntityType IFileContainer.EntityType { get { return EntityType.Reference; } }

        /// <summary>
        /// The authors as one text, separated by "; " as SetAuthors reads them.
        /// </summary>
        public string AuthorsString
        {
            get { return Authors == null ? string.Empty : string.Join("; ", Authors.Cast<object>()); }
        }

        public void SetAuthors(string authors)
        {
            Authors = string.IsNullOrEmpty(authors) ? null : new ArrayList(authors.Split(';').Select(a => a.Trim()).Where(a => a.Length > 0).ToArray());
        }

        /// <summary>
        /// The title followed by the secondary title, if there is one.
        /// </summary>
        public string LongTitle
        {
            get { return string.IsNullOrEmpty(SecondaryTitle) ? Title : string.Format("{0}: {1}", Title, SecondaryTitle); }
        }

        /// <summary>
        /// The text a reference filter is matched against.
        /// </summary>
        public string FilterTitle
        {
            get { return LongTitle ?? string.Empty; }
        }

        /// <summary>
        /// The reference as one line of a bibliography: authors, title, place, publisher, year.
        /// </summary>
        public string BibliographyText
        {
            get { return string.Join(", ", new[] { AuthorsString, LongTitle, PlacePublished, Publisher, Year }.Where(s => !string.IsNullOrEmpty(s))); }
        }

        /// <summary>
        /// The reference type as the user reads it.
        /// </summary>
        public string ReferenceTypeString()
        {
            return resources.ReferenceStrings.ResourceManager.GetString(ReferenceType.ToString()) ?? ReferenceType.ToString();
        }


        /// <summary>
        /// Every construction asks the ReferenceManager singleton for an id, passing 6. This
        /// includes XmlSerializer loads, which overwrite Id afterwards. The manager must be usable
        /// whenever a Reference is built.
        /// </summary>
        public Reference() {
            this.Id = ReferenceManager.GetInstance().GenerateId(6);
        }
    }
}

/*
 * Holds one article's content, references, attachments, images, notes and audit fields, and its
 * type. The fields up to Type are written by both XmlSerializer and binary serialization. Every
 * later member is marked XmlIgnore and NonSerialized, so neither serializer stores it. The
 * constructor creates every list except Targets, but nothing keeps them non-null later. The Has*
 * properties therefore test for null before counting. Both container interfaces map onto the one
 * Id field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;

namespace Lormezo.Core
{
    /// <summary>
    /// The members after Type belong to the project model, which writes them itself; they are
    /// not part of the domain's files (XML, or binary in older ones), whose terms keep their own
    /// ArrayList Parents and Children and MarkColorString.
    /// </summary>
    [Serializable]
    public class Article : IFileContainer, ITagContainer
    {
        public string Title;
        public string Id;
        /// <summary>
        /// IsNullable = false makes XmlSerializer leave the element out when the value is null,
        /// instead of writing a nil element.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public string Description;
        [XmlElement(IsNullable = false)]
        public ArrayList References;
        [XmlElement(IsNullable = false)]
        public ArrayList Attachments;
        [XmlElement(IsNullable = false)]
        public ArrayList Images;
        [XmlElement(IsNullable = false)]
        public string Notes;
        public string CreateUser;
        public DateTime CreateDate;
        public string ModifyUser;
        public DateTime ModifyDate;
        public ArticleType Type;
        /// <summary>
        /// Binary deserialization does not run the constructor, so these fields come back null
        /// after a binary load; after an XML load they keep the constructor's values.
        /// </summary>
        [XmlIgnore, NonSerialized] public string MarkColorString;
        [XmlIgnore, NonSerialized] public string HexColor;
        [XmlIgnore, NonSerialized] public string Version;
        [XmlIgnore, NonSerialized] public ArticleFormat Format;
        [XmlIgnore, NonSerialized] public List<string> Parents;
        [XmlIgnore, NonSerialized] public List<string> Children;
        [XmlIgnore, NonSerialized] public List<string> Targets;
        [XmlIgnore, NonSerialized] public System.Version DraftVersion;
        [XmlIgnore, NonSerialized] public System.Version PublicVersion;
        /// <summary>
        /// The field: target puts NonSerialized on the property's hidden backing field, because the
        /// attribute is only allowed on fields.
        /// </summary>
        [XmlIgnore][field: NonSerialized] public List<string> Tags { get; set; }
        [XmlIgnore][field: NonSerialized] public List<string> FileIds { get; set; }

        public bool HasParents { get { return Parents != null && Parents.Count > 0; } }
        public bool HasChildren { get { return Children != null && Children.Count > 0; } }
        public bool HasTags { get { return Tags != null && Tags.Count > 0; } }
        public bool HasFiles { get { return FileIds != null && FileIds.Count > 0; } }
        public bool HasReferences { get { return References != null && References.Count > 0; } }
        /// <summary>
        /// Unlike the other Has* checks, this one is true even for an empty list; the constructor
        /// never sets Targets, so it stays false until a list is assigned.
        /// </summary>
        public bool HasCheckedTargets { get { return Targets != null; } }
        public bool HasDraftVersion { get { return DraftVersion != null; } }

        /// <summary>
        /// Both interfaces declare Id and EntityType, so explicit implementations send both to the
        /// same field, and EntityType stays Article even for subclasses.
        /// </summary>
        string IFileContainer.Id { get { return Id; } set { Id = value; } }
        string ITagContainer.Id { get { return Id; } set { Id = value; } }
        EntityType IFileContainer.EntityType { get { return EntityType.Article; } }
        EntityType ITagContainer.EntityType { get { return EntityType.Article; } }

        public Article()
        {
            References = new ArrayList();
            Attachments = new ArrayList();
            Images = new ArrayList();
            Parents = new List<string>();
            Children = new List<string>();
            Tags = new List<string>();
            FileIds = new List<string>();
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lormezo.Core.Interfaces;
using Lormezo.Core.Serialization;

namespace Lormezo.Core
{
    /// <summary>
    /// The members after Type belong to the project model; they are not part of the domain
    /// files (XmlIgnore), whose terms keep their ArrayList Parents and Children.
    /// </summary>
    [Serializable]
    public class Article : IFileContainer, ITagContainer
    {
        public string Title;
        public string Id;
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
        public string MarkColorString;
        [XmlIgnore] public string HexColor;
        [XmlIgnore] public string Version;
        [XmlIgnore] public ArticleFormat Format;
        [XmlIgnore] public List<string> Parents;
        [XmlIgnore] public List<string> Children;
        [XmlIgnore] public List<string> Targets;
        [XmlIgnore] public System.Version DraftVersion;
        [XmlIgnore] public System.Version PublicVersion;
        [XmlIgnore] public List<string> Tags { get; set; }
        [XmlIgnore] public List<string> FileIds { get; set; }

        public bool HasParents { get { return Parents != null && Parents.Count > 0; } }
        public bool HasChildren { get { return Children != null && Children.Count > 0; } }
        public bool HasTags { get { return Tags != null && Tags.Count > 0; } }
        public bool HasFiles { get { return FileIds != null && FileIds.Count > 0; } }
        public bool HasReferences { get { return References != null && References.Count > 0; } }
        public bool HasCheckedTargets { get { return Targets != null; } }
        public bool HasDraftVersion { get { return DraftVersion != null; } }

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

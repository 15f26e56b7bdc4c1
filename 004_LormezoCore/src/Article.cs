using System;
using System.Collections;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    [Serializable]
    public abstract class Article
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

        public Article()
        {
            References = new ArrayList();
            Attachments = new ArrayList();
            Images = new ArrayList();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    [Serializable]
    public class DomainArticle : Article
    {
        [NonSerialized]
        public List<TermEntry> Terms;
        public string Theme;
        public string Separator;
        public bool SeparatorNewLine;

        public DomainArticle()
        {
            Id = DomainController.GenerateDomainId();
            Terms = new List<TermEntry>();
            Type = ArticleType.Domain;
            Separator = string.Empty;
            SeparatorNewLine = true;
        }
    }
}

using System;
using System.Collections;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read the Reference items held in this untyped list.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Lormezo.Core.Reference))]
    public class ReferenceContainer : ArrayList
    {
        public string DomainId;

        public ReferenceContainer()
        {
        }
    }
}

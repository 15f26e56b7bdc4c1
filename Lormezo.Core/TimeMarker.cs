/*
 * Holds a DateTime with a format string and an Id made of TargetPrefix plus a generated project
 * id; ToString formats the value with FormatString.
 */
using System;
using System.Xml.Serialization;

namespace Lormezo.Core
{
    [Serializable]
    public class TimeMarker
    {
        public static readonly string TargetPrefix = "$timeMarker$";

        /// <summary>
        /// Excluded from both binary and XML serialization, so it is null after loading until it is
        /// assigned again.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public Article Article;
        
        public string Id { get; set; }
        public string FormatString { get; set; }
        public DateTime Value { get; set; }
        public bool InlcudeTime { get; set; }
        
        public TimeMarker() 
        {
            Id = TargetPrefix + BaseProjectController.GenerateProjectId();
        }
        public override string ToString()
        {
            return Value.ToString(FormatString);
        }
        
    }
}

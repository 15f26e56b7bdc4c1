/*
 * Holds who saved one version of an article, when and under which title; Version joins
 * MajorVersion and MinorVersion, so 2 and 5 give version 2.5.
 */
using System;

namespace lormeZo.Service.Contracts.Data
{
    /// <summary>
    /// One stored version of an article.
    /// </summary>
    [Serializable]
    public class ArticleVersion
    {
        public string ArticleId { get; set; }
        public string Title { get; set; }
        public DateTime Date { get; set; }
        public string User { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }

        public Version Version
        {
            get { return new Version(MajorVersion, MinorVersion); }
        }
    }
}

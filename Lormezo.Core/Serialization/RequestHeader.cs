/*
 * Serializable headers that name the project, its path and the article, attachment file or
 * template being saved; each member is a public string field with no validation.
 */
using System;

namespace Lormezo.Core.Serialization
{
    [Serializable]
    public class SaveArticleHeader
    {
        public string Guid;
        public string ProjectId;
        public string ProjectPath;
        public string ArticleId;
        public string Format;
    }

    [Serializable]
    public class SaveAttachmentHeader
    {
        public string Guid;
        public string ProjectId;
        public string ProjectPath;
        public string ArticleId;
        public string FileId;
        public string Filename;
    }

    [Serializable]
    public class SaveTemplateHeader
    {
        public string Guid;
        public string ProjectId;
        public string ProjectPath;
    }
}

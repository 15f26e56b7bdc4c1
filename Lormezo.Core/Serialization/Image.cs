/*
 * Serializable data holder pairing an article identifier with an image filename.
 */
using System;

namespace Lormezo.Core.Serialization
{
    
    [Serializable()]
    public class Image
    {
        public string ArticleId { get; set; }
        public string Filename { get; set; }
    }
}

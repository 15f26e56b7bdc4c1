/*
 * Read-only record of one recently opened collection: title, file name and preview image string,
 * all fixed by the constructor. The Serializable attribute lets runtime serializers write it,
 * private fields included.
 */
using System;

namespace Lormezo
{
    /// <summary>
    /// One entry of the recently opened collections kept in Settings.RecentDomains.
    /// </summary>
    [Serializable]
    public class RecentDomain
    {
        private string title;
        private string filename;
        private string previewImage;

        public RecentDomain(string title, string filename, string previewImage)
        {
            this.title = title;
            this.filename = filename;
            this.previewImage = previewImage;
        }

        public string Title
        {
            get { return title; }
        }

        public string Filename
        {
            get { return filename; }
        }

        public string PreviewImage
        {
            get { return previewImage; }
        }
    }
}

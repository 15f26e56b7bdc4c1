// Stand-in for the Majestic12 HTML parser: hands the parsing on to HtmlAgilityPack and returns
// the text between tags as a sequence of chunks.
using System.Collections.Generic;
using System.Text;
using HtmlAgilityPack;

namespace Majestic12
{
    public enum HTMLchunkType
    {
        Text
    }

    public class HTMLchunk
    {
        public HTMLchunkType oType;
        public string oHTML;
    }

    public class HTMLparser
    {
        public bool bKeepRawHTML;
        public bool bDecodeEntities;
        public bool bAutoExtractBetweenTagsOnly;
        public bool bAutoKeepComments;
        public bool bAutoKeepScripts;
        public bool bCompressWhiteSpaceBeforeTag;
        public bool bAutoMarkClosedTagsWithParamsAsOpen;

        private string filename;
        private string html;
        private Encoding encoding;
        private Queue<HTMLchunk> chunks;

        public void SetChunkHashMode(bool hashMode)
        {
        }

        public void LoadFromFile(string filename)
        {
            this.filename = filename;
            html = null;
            encoding = null;
            chunks = null;
        }

        public void LoadFromString(string html)
        {
            this.html = html;
            filename = null;
            chunks = null;
        }

        public void SetEncoding(Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// This stub returns only text chunks, parsing the whole document on the first call, and
        /// reads no flags but bDecodeEntities and bAutoKeepScripts. Majestic12 itself also returns
        /// tags, comments and scripts as chunks.
        /// </summary>
        public HTMLchunk ParseNext()
        {
            if (chunks == null)
            {
                chunks = new Queue<HTMLchunk>();
                HtmlDocument document = new HtmlDocument();
                if (html != null)
                    document.LoadHtml(html);
                else if (encoding != null)
                    document.Load(filename, encoding);
                else
                    document.Load(filename);
                foreach (HtmlNode node in document.DocumentNode.Descendants())
                {
                    string parent = node.ParentNode.Name;
                    if (node.NodeType != HtmlNodeType.Text || (!bAutoKeepScripts && (parent == "script" || parent == "style")))
                        continue;
                    string text = ((HtmlTextNode)node).Text;
                    chunks.Enqueue(new HTMLchunk { oType = HTMLchunkType.Text, oHTML = bDecodeEntities ? HtmlEntity.DeEntitize(text) : text });
                }
            }
            return chunks.Count > 0 ? chunks.Dequeue() : null;
        }
    }
}

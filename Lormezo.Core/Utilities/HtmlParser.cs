/*
 * Extracts the readable text from HTML held either in a file or in a string, using one shared
 * Majestic12 parser that is configured once. Both methods walk the parser's chunks in order, keep
 * only text chunks, and append a space after each one they keep.
 */
using System;
using System.IO;
using System.Text;
using Majestic12;

namespace Lormezo.Core.Utilities
{
    class HtmlParser
    {
        private static HtmlParser _instance;
        private static HTMLparser parser;

        /// <summary>
        /// The options are set once here, and because the parser field is static they apply to
        /// every later call.
        /// </summary>
        private HtmlParser()
        {
            parser = new HTMLparser();
            parser.SetChunkHashMode(false);
            parser.bKeepRawHTML = false;
            parser.bDecodeEntities = true;
            parser.bAutoExtractBetweenTagsOnly = true;
            parser.bAutoKeepComments = false;
            parser.bAutoKeepScripts = false;
            parser.bCompressWhiteSpaceBeforeTag = true;
            parser.bAutoMarkClosedTagsWithParamsAsOpen = false;
        }

        public static HtmlParser GetInstance()
        {
            if (_instance == null)
            {
                _instance = new HtmlParser();
            }
            return _instance;
        }

        public string GetTextFromFile(string filename)
        {
            // A missing file yields an empty string rather than an exception.
            if (!(File.Exists(filename)))
            {
                return string.Empty;
            }

            parser.LoadFromFile(filename);
            parser.SetEncoding(Encoding.UTF8);

            HTMLchunk chunk = null;
            StringBuilder documentBuilder = new StringBuilder();

            while ((chunk = parser.ParseNext()) != null)
            {

                if (chunk.oType==HTMLchunkType.Text)
                {
                    // The constructor sets bCompressWhiteSpaceBeforeTag to true, so
                    // whitespace-only text chunks are dropped here; for example, the chunks "a", "
                    // " and "b" give "a b ".
                    if ((parser.bCompressWhiteSpaceBeforeTag == false) || (chunk.oHTML.Trim().Length != 0))
                    {
                        documentBuilder.Append(chunk.oHTML);
                        documentBuilder.Append(" ");
                    }
                }
            }
            return documentBuilder.ToString();           
        }

        public string GetTextFromHtml(string html)
        {
            // Unlike the file path, no encoding is set here, and whitespace-only chunks are
            // skipped whatever the flag says.
            parser.LoadFromString(html);
            HTMLchunk chunk = null;
            StringBuilder documentBuilder = new StringBuilder();
            while ((chunk = parser.ParseNext()) != null)
            {
                if (chunk.oType == HTMLchunkType.Text && chunk.oHTML.Trim().Length != 0)
                {
                    documentBuilder.Append(chunk.oHTML);
                    documentBuilder.Append(" ");
                }
            }
            return documentBuilder.ToString();
        }
    }
}

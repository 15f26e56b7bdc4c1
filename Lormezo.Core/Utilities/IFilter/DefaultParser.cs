using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Lormezo.Core.Utilities.IFilter {
    /// <summary>
    /// Default IFilter parser.
    /// </summary>
    public class DefaultParser {

        [DllImport("query.dll", CharSet = CharSet.Unicode)]
        static extern int LoadIFilter(string pwcsPath,
           [MarshalAs(UnmanagedType.IUnknown)]object pUnkOuter, ref IFilter ppIUnk);

        public DefaultParser() {
        }
        
        /// <summary>
        /// Query picks the filter registered for the file's type. Any result other than zero,
        /// including other success codes, gives null.
        /// </summary>
        private static IFilter loadIFilter(string filename) {
            object unknown = null;
            IFilter filter = null;
            // query.dll and the registered filters exist only on Windows; elsewhere no file is parseable.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return null;
            int scode = LoadIFilter(filename, unknown, ref filter);

            if (scode != 0)
                return null;

            return filter;
        }

        /// <summary>
        /// True when a filter for the file's type could be loaded.
        /// </summary>
        public static bool IsParseable(string filename) {
            return loadIFilter(filename) != null;
        }

        /// <summary>
        /// Extracts all the text from a given file path via its IFilter implementation.
        /// </summary>
        /// <param name="path">The path of the file from which text should be 
        ///                    extracted</param>
        /// <returns>All the text from the given path</returns>
        public static string Extract(string path) {
            // keep text in here
            StringBuilder contents = new StringBuilder();
            IFilter filter = null;

            try {
                filter = loadIFilter(path);

                if (filter == null) {
                    return string.Empty;
                }


                // Reserved values to pass to Init... don't think they're ever used.
                // See http://msdn.microsoft.com/library/en-us/indexsrv/html/22fe9e19-00f9-4dd2-aa3d-dddc8d1a6a9e.asp
                // for more details
                uint unknown3 = 0;
                STAT_CHUNK chunkInfo = new STAT_CHUNK();

                // Asks the filter for text normalized in paragraphs, hyphens, spaces and line
                // breaks, plus attribute and link content, so the result suits searching.
                IFILTER_INIT iFlagsClientIn = IFILTER_INIT.CANON_PARAGRAPHS |
                       IFILTER_INIT.HARD_LINE_BREAKS | IFILTER_INIT.CANON_HYPHENS |
                       IFILTER_INIT.CANON_SPACES | IFILTER_INIT.APPLY_INDEX_ATTRIBUTES |
                       IFILTER_INIT.APPLY_CRAWL_ATTRIBUTES | IFILTER_INIT.APPLY_OTHER_ATTRIBUTES |
                       IFILTER_INIT.SEARCH_LINKS | IFILTER_INIT.FILTER_OWNED_VALUE_OK;

                // Initialize the filter
                IFilterReturnCodes filterReturn = (IFilterReturnCodes)filter.Init(iFlagsClientIn, 0, null, ref unknown3);
                // Any Init result other than S_OK throws. The finally block still releases the
                // filter.
                if (filterReturn != IFilterReturnCodes.S_OK) {
                    throw new Exception("Problem initializing an IFilter for:\n" + path + " \n\n");
                }

                // while we're not out of chunks
                while ((uint)filter.GetChunk(out chunkInfo) == (uint)IFilterReturnCodes.S_OK) {

                    // Only text chunks are read and value chunks are skipped. The outer loop stops
                    // at the first GetChunk result other than S_OK, such as end of chunks.
                    if (chunkInfo.flags == CHUNKSTATE.CHUNK_TEXT) {
                        // if our chunk is text, get it
                        filterReturn = IFilterReturnCodes.S_OK;

                        // GetText is repeated while it reports S_OK or FILTER_S_LAST_TEXT. Any
                        // other code, such as no more text, ends this chunk.
                        while ((uint)filterReturn == (uint)IFilterReturnCodes.S_OK ||
                                filterReturn == IFilterReturnCodes.FILTER_S_LAST_TEXT) {
                            // bufferSize goes in as the capacity in characters and comes back as
                            // the count GetText wrote.
                            uint bufferSize = 65536;
                            // create the buffer wrapper
                            StringBuilder buffer =
                                new StringBuilder((int)bufferSize);

                            filterReturn = (IFilterReturnCodes)filter.GetText(ref bufferSize, buffer);
                            if (bufferSize > 0 && buffer.Length > 0) {
                                // Keeps the read within the builder's length. For example, a
                                // reported count of 120 with 100 characters present takes 100.
                                if (buffer.Length < bufferSize)
                                    bufferSize = (uint)buffer.Length;

                                // do something with the retrieved text
                                contents.Append(buffer.ToString(0, (int)bufferSize));
                                // The separator keeps the last word of one piece from joining the
                                // first word of the next.
                                contents.Append(" ");
                            }
                        }// while text chunk remains
                    }// if text chunk
                }// while chunks remain
            } finally {
                // Runs on the empty return and on a throw as well, so the COM filter is released
                // on every path.
                if(filter != null)
                    Marshal.ReleaseComObject(filter);
            }
            return contents.ToString();
        }

    }
}

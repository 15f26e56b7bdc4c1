/*
 * Extracts plain text from a file through the Windows IFilter registered for its type, which is
 * loaded via query.dll. loadIFilter obtains the filter and yields null on other platforms or when
 * loading fails. IsParseable only checks that a filter loads, then releases it. Extract
 * initializes the filter and reads every text chunk in turn. Each filter obtained here is released
 * through Marshal.ReleaseComObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Lormezo.Core.Search.IFilter
{
    /// <summary>
    /// DefaultParser uses the standard IFilter installed for a file type to extract plain text from
    /// documents such as Microsoft Office, .rtf, .pdf, etc.
    /// </summary>
    public class DefaultParser
    {
        #region Methods: Hosted Ifilter

        /// <summary>
        /// Native entry point that picks the filter registered for the path and returns an HRESULT,
        /// where zero means success; the interface is placed in the last argument.
        /// </summary>
        [DllImport("query.dll", CharSet = CharSet.Unicode)]
        static extern int LoadIFilter(
            String pwcsPath,
            [MarshalAs(UnmanagedType.IUnknown)]
		    Object pUnkOuter,
            ref global::Lormezo.Core.Search.IFilter.IFilter ppIUnk);

        /// <summary>
        /// loadIFilter
        /// </summary>
        /// <param name="filename">Full path to the file to load.</param>
        /// <returns>Interface for the file. Returns null if one isn't available.</returns>
        static private global::Lormezo.Core.Search.IFilter.IFilter loadIFilter(string filename)
        {
            Object pUnk = null;
            global::Lormezo.Core.Search.IFilter.IFilter ifilter = null;
            // query.dll and the registered filters exist only on Windows; elsewhere no file is parseable.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return null;
            // Passing null as the outer unknown asks for a plain, non-aggregated filter object.
            int hr = LoadIFilter(filename, pUnk, ref ifilter);

            return (0 != hr) ? null : ifilter;
        }

        public static bool IsParseable(string filename)
        {
            global::Lormezo.Core.Search.IFilter.IFilter ifilter = loadIFilter(filename);
            if (null == ifilter)
            {
                return false;
            }
            Marshal.ReleaseComObject(ifilter);
            return true;
        }

        /// <summary>
        /// Returns the text of all text chunks, each piece followed by a space, or an empty string
        /// when no filter loads. A failed Init throws, and the finally block still releases the
        /// filter.
        /// </summary>
        public static string Extract(string path)
        {
            const int MAX_CHUNK_SIZE = 65536;
            StringBuilder contents_builder = new StringBuilder();
            global::Lormezo.Core.Search.IFilter.IFilter ifilter = null;
            try
            {
                ifilter = loadIFilter(path);
                if (null == ifilter)
                {
                    return string.Empty;
                }

                uint pdwFlags = 0;
                STAT_CHUNK pStat = new STAT_CHUNK();

                IFILTER_INIT iflags = IFILTER_INIT.CANON_PARAGRAPHS
                                    | IFILTER_INIT.HARD_LINE_BREAKS
                                    | IFILTER_INIT.CANON_HYPHENS
                                    | IFILTER_INIT.CANON_SPACES
                                    | IFILTER_INIT.APPLY_INDEX_ATTRIBUTES
                                    | IFILTER_INIT.APPLY_CRAWL_ATTRIBUTES
                                    | IFILTER_INIT.APPLY_OTHER_ATTRIBUTES
                                    | IFILTER_INIT.SEARCH_LINKS
                                    | IFILTER_INIT.FILTER_OWNED_VALUE_OK;

                // No attribute list is passed, so the flags above alone set how text is normalized
                // and which attributes apply.
                if (0 != ifilter.Init(iflags, 0, null, ref pdwFlags))
                {
                    throw new Exception("Problem initializing an IFilter for:\n" + path + " \n\n");
                }
                // GetChunk returns zero while chunks remain, and any other code ends extraction.
                // Value chunks are skipped, so only text chunks contribute.
                while (0 == ifilter.GetChunk(out pStat))
                {
                    if ((CHUNKSTATE)pStat.flags == CHUNKSTATE.CHUNK_TEXT)
                    {
                        //While it has text to read, add it to the string.
                        IFilterReturnCodes result = IFilterReturnCodes.S_OK;
                        // After FILTER_S_LAST_TEXT one more GetText call is made. Any code other
                        // than these two ends the loop, and the next chunk is then requested.
                        while (IFilterReturnCodes.S_OK == result || IFilterReturnCodes.FILTER_S_LAST_TEXT == result)
                        {

                            // size goes in as the buffer capacity, 65536 characters, and comes
                            // back as the count the filter wrote. A new buffer is made for each
                            // call, so text from an earlier call is never appended again.
                            uint size = MAX_CHUNK_SIZE;
                            StringBuilder buffer = new StringBuilder((int)size);

                            result = (IFilterReturnCodes)ifilter.GetText(ref size, buffer);
                            if (size > 0 && buffer.Length > 0)
                            {
                                if (buffer.Length < size)
                                {
                                    // The reported size may exceed the text actually returned; only the
                                    // returned text is appended.
                                    size = (uint)buffer.Length;
                                }                                
                                contents_builder.Append(buffer.ToString(0, (int)size));
                                contents_builder.Append(" ");
                            }
                        }
                    }
                }
            }
            finally 
            {
                if (null != ifilter)
                {
                    Marshal.ReleaseComObject(ifilter);
                }
            }
            return contents_builder.ToString();
        }

        #endregion
    }
}

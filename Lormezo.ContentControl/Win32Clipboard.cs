using System;
using System.Windows.Forms;

namespace Lormezo.ContentControl
{
    /// <summary>
    /// Reads the clipboard's "HTML Format" text (header with SourceURL and the fragment markers).
    /// </summary>
    internal static class Win32Clipboard
    {
        public static string GetHTMLData(IntPtr handle)
        {
            return Clipboard.GetData(DataFormats.Html) as string ?? string.Empty;
        }
    }
}

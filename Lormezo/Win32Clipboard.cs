using System;
using System.Windows.Forms;

namespace Lormezo
{
	/// <summary>
	/// Reads the clipboard's HTML format as it stands, header lines included.
	/// </summary>
	public class Win32Clipboard
	{
		public static string GetHTMLData(IntPtr owner)
		{
			return Clipboard.GetData(DataFormats.Html) as string;
		}
	}
}

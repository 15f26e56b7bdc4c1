using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lormezo;

namespace Lormezo.Utilities.Search
{
	public class Searcher
	{
		public Searcher ()
		{

		}

		/// <summary>
		/// Generates a summary from the content of a file at the position of the specified found text
		/// </summary>
		public static string GetSummaryString (string content, int idx, int len, string search)
		{
			int start = idx;
			int end = idx + len;
			const int minLength = 80;

			// search backwards until the beginning of a line or sentence
			for (; start >= 0; start--)
			{
				// Scans from idx back to just after the nearest newline, carriage return or
				// period; if none is found, start ends at -1 and is reset to 0 below.
				byte b = (byte) content[start];

				if (b == (byte) '\n' || b == (byte) '\r' || b == (byte) '.')
				{
					start++;
					break;
				}
			}

			if (start < 0)
				start = 0;

			// search forward until the end of a line, sentence or clause
			bool cutOff = false;

			for (;end < content.Length; end++)
			{
				byte b = (byte) content[end];

				int length = end - start;

				// Only stops more than 80 characters past start count, so short sentences run on
				// into the next one; a comma stop stays in the text and "..." is added.
				if (length > minLength &&
					(b == (byte) '\n' || b == (byte) '\r' || b == (byte) '.' || b == (byte) ','))
				{
					if (b == ',')
					{
						end++;
						cutOff = true;
					}

					break;
				}
			}

			if (end > content.Length)
				end = content.Length;

			string summary = content.Substring (start, end - start).Trim();

			if (cutOff)
				summary +="...";

			// highlight words and phrases
			summary = Regex.Replace(summary, "(" + search + ")", "<b>$1</b>", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);

			return summary;
		}

		/// <summary>
		/// Removes HTML tags from the specified string
		/// </summary>
		public static string StripHtml(string strHtml)
		{
			// The lazy +? ends each tag at its first '>', and (.|\n) lets a tag span lines.
			Regex r = new System.Text.RegularExpressions.Regex ("<(.|\n)+?>");

			string strOutput = r.Replace (strHtml, string.Empty);

			// convert control codes to XML.
			strOutput = strOutput.Replace ("<", "&lt;");
			// Angle brackets that remain after tag removal are escaped as entities.
			strOutput = strOutput.Replace (">", "&gt;");

			return strOutput;
		}
	}
}

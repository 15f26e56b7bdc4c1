using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Lormezo.Utilities
{
	public static class Helper
	{
		/// <summary>
		/// Replaces every character a file name may not hold with replacement.
		/// </summary>
		public static string GetValidFilename(string name, char replacement)
		{
			char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
			return new string(name.Select(c => invalid.Contains(c) ? replacement : c).ToArray());
		}

		/// <summary>
		/// The upper-case first letters of the name's parts, e.g. "max.mustermann" gives "MM".
		/// </summary>
		public static string GetInitialsFromUserName(string userName)
		{
			return new string((userName ?? string.Empty).Split(' ', '.', '_', '-', '\\').Where(p => p.Length > 0).Select(p => char.ToUpper(p[0])).ToArray());
		}

		// Tab and menu titles longer than this end in "...".
		const int MaxShortLength = 30;

		public static string ShortenString(string text)
		{
			if (text == null || text.Length <= MaxShortLength)
				return text;
			return text.Substring(0, MaxShortLength - 3) + "...";
		}

		// A file name safe in a file system and in a link: spaces and illegal characters become '_'.
		public static string EscapeFilename(string name)
		{
			return GetValidFilename(name, '_').Replace(' ', '_');
		}

		// Text for the grids' HTML-like markup: its own '<', '>' and '&' must not be read as tags.
		public static string GetButtonHtml(string text)
		{
			return WebUtility.HtmlEncode(text);
		}

		// The index group of a title: its first letter in upper case without accents, "#" for a digit or sign.
		public static string GetFirstIndexCharacter(string title)
		{
			if (string.IsNullOrEmpty(title) || !char.IsLetter(title[0]))
				return "#";
			return char.ToUpper(title.Substring(0, 1).Normalize(NormalizationForm.FormD)[0], CultureInfo.CurrentCulture).ToString();
		}

		// One folder name made of name (a project's or an exported article's): a separator in it would make nested folders, so it loses what a file name loses.
		public static string GetValidPath(string name, char replacement)
		{
			return GetValidFilename(name, replacement);
		}

		// Shortens text until it fits width pixels in font; a path keeps its file name and loses its middle.
		public static string CompactString(string text, int width, Font font, TextFormatFlags flags)
		{
			if (string.IsNullOrEmpty(text) || TextRenderer.MeasureText(text, font).Width <= width)
				return text;
			int cut = (flags & TextFormatFlags.PathEllipsis) != 0 ? text.LastIndexOfAny(new[] { '\\', '/' }) : -1;
			if (cut < 0)
				cut = text.Length;
			string head = text.Substring(0, cut), tail = text.Substring(cut);
			string result = text;
			while (head.Length > 0 && TextRenderer.MeasureText(result, font).Width > width)
			{
				head = head.Substring(0, head.Length - 1);
				result = head + "..." + tail;
			}
			return result;
		}

		public static bool IsEmail(string text)
		{
			return Regex.IsMatch(text, @"^[\w.%+-]+@[\w-]+(\.[\w-]+)*\.[A-Za-z]{2,}$");
		}

		public static bool IsUrl(string text)
		{
			return Regex.IsMatch(text, @"^((https?|ftp)://|www\.)[^\s/$.?#][^\s]*$", RegexOptions.IgnoreCase);
		}
	}
}

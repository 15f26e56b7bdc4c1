using System.IO;
using System.Linq;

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
	}
}

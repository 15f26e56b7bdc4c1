using System.IO;

namespace Lormezo.Utilities
{
	public static class FileSystem
	{
		// Copies source with all its files and subfolders into target, overwriting files of the same name.
		public static void CopyDirectory(string source, string target)
		{
			Directory.CreateDirectory(target);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(source))
				CopyDirectory(dir, Path.Combine(target, Path.GetFileName(dir)));
		}
	}
}

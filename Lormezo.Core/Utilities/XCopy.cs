using System.IO;

namespace Lormezo.Core.Utilities
{
	/// <summary>
	/// Copies a directory with its files and subdirectories.
	/// </summary>
	public static class XCopy
	{
		public static void Copy(string source, string destination)
		{
			Copy(new DirectoryInfo(source), new DirectoryInfo(destination), null, null, true, int.MaxValue);
		}

		/// <summary>
		/// searchPattern selects the files (null: all), a file named excludeName is skipped,
		/// maxDepth limits how many directory levels below source are copied.
		/// </summary>
		public static void Copy(DirectoryInfo source, DirectoryInfo destination, string searchPattern, string excludeName, bool overwrite, int maxDepth)
		{
			if (!destination.Exists)
				destination.Create();
			foreach (FileInfo file in source.GetFiles(searchPattern ?? "*"))
			{
				string target = Path.Combine(destination.FullName, file.Name);
				if (file.Name != excludeName && (overwrite || !File.Exists(target)))
					file.CopyTo(target, overwrite);
			}
			if (maxDepth <= 0)
				return;
			foreach (DirectoryInfo directory in source.GetDirectories())
				Copy(directory, new DirectoryInfo(Path.Combine(destination.FullName, directory.Name)), searchPattern, excludeName, overwrite, maxDepth - 1);
		}
	}
}

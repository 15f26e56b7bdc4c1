// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Shell): shell items made from a path, with a thumbnail drawn from the file.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
	public class ShellObject
	{
		public static bool IsPlatformSupported { get { return true; } }

		public string ParsingName { get; private set; }

		public ShellThumbnail Thumbnail { get { return new ShellThumbnail(ParsingName); } }

		public static ShellObject FromParsingName(string parsingName)
		{
			string path = Path.GetFullPath(parsingName);
			if (Directory.Exists(path))
				return new ShellContainer { ParsingName = path };
			if (File.Exists(path))
				return new ShellObject { ParsingName = path };
			throw new FileNotFoundException(null, parsingName);
		}
	}

	public class ShellContainer : ShellObject
	{
	}

	public class ShellThumbnail
	{
		private const int MediumSize = 96;
		private readonly string path;

		internal ShellThumbnail(string path)
		{
			this.path = path;
		}

		// A picture is scaled to fit the medium size; any other file shows its icon.
		public Bitmap MediumBitmapSource
		{
			get
			{
				Image source = null;
				try
				{
					source = Image.FromFile(path);
				}
				catch (Exception)
				{
					Icon icon = File.Exists(path) ? Icon.ExtractAssociatedIcon(path) : SystemIcons.WinLogo;
					source = icon.ToBitmap();
				}
				using (source)
				{
					double scale = Math.Min(1.0, Math.Min((double)MediumSize / source.Width, (double)MediumSize / source.Height));
					return new Bitmap(source, Math.Max(1, (int)(source.Width * scale)), Math.Max(1, (int)(source.Height * scale)));
				}
			}
		}
	}
}

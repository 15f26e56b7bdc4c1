/*
 * Wraps shell32 calls to get a file's type name and associated icon, and to open a file, show the
 * "open with" choice or show the properties dialog through ShellExecuteEx. The native structures
 * are filled in managed code, sized with Marshal.SizeOf and passed by reference. Outside Windows
 * NT, the open and open-as calls start xdg-open instead, and the properties call does nothing.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Lormezo.Utilities
{
	public class ShellServices
	{
		[DllImport("gdi32")]  
		private static extern void DeleteObject(IntPtr lObject);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		#region Calls

		[DllImport("shell32.dll", SetLastError = false)]
		static extern int SHGetFileInfo (
			string pszPath,
			int dwAttributes,
			ref SHFILEINFO psfi,
			int cbSizeFileInfo,
			int uFlags
			);

		[DllImport("Shell32.dll", EntryPoint="ShellExecuteEx", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
		static extern bool ShellExecuteEx (ref ShellExecuteInfo lpExecInfo);

		#endregion

		#region Flags

		const UInt32 SW_NORMAL = 1;
		const int SW_SHOW = 5;
		const int SHGFI_ICON = 0x100;
		const int SHGFI_SMALLICON = 0x000000001;
		const int SHGFI_LARGEICON = 0x000000000;
		const int SHGFI_OPENICON = 0x000000002;
		const int SHGFI_LINKOVERLAY = 0x00008000;
		const int SHGFI_SELECTED = 0x00010000;
		const int SHGFI_TYPENAME = 0x000000400;
		const int SHGFI_USEFILEATTRIBUTES = 0x000000010;
		const uint SEE_MASK_INVOKEIDLIST = 12; // show properties

		#endregion

		#region Structures

		/// <summary>
		/// Sequential layout with fields in this exact order mirrors the native SHELLEXECUTEINFO,
		/// so reordering or removing a field breaks the call.
		/// </summary>
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		private struct ShellExecuteInfo
		{
			public int Size;
			public uint Mask;
			public IntPtr hwnd;
			public String Verb;
			public String File;
			public String Parameters;
			public String Directory;
			public uint Show;
			public IntPtr InstApp;
			public IntPtr IDList;
			public String Class;
			public IntPtr hkeyClass;
			public uint HotKey;
			public IntPtr Icon;
			public IntPtr Monitor;
		}

		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public Int32 iIcon;
			public Int32 dwAttributes;
			/// <summary>
			/// These are fixed inline character buffers whose sizes, 260 and 80, must match the
			/// native SHFILEINFO for the marshaled size to be right.
			/// </summary>
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		};

		#endregion

		public static string GetFileType (string path)
		{
			SHFILEINFO shinfo = new SHFILEINFO();
			shinfo.szTypeName = new string(' ', 80);

			// SHGFI_USEFILEATTRIBUTES makes the shell judge by the path's extension and the passed
			// attributes, so the file need not exist.
			int flags = SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES;

			// A zero return means failure, and callers then get an empty string rather than null.
			if (0 != SHGetFileInfo(path, 0, ref shinfo, Marshal.SizeOf(shinfo), flags))
			{
				return shinfo.szTypeName.Trim();
			}

			return "";
		}

		public static Icon GetAssociatedIcon (string strFilePath, bool bLargeIcon, bool extensionOnly)
		{
			IntPtr hBmp;
			SHFILEINFO shinfo = new SHFILEINFO ();

			// SHGFI_LARGEICON is 0, so only the small request adds a bit: large gives 0x100 and
			// small gives 0x101.
			int flags = SHGFI_ICON | (bLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);

			if (extensionOnly)
				flags |= SHGFI_USEFILEATTRIBUTES;

			Icon icon = null;

			// The attribute value is only consulted when extensionOnly has added
			// SHGFI_USEFILEATTRIBUTES.
			if (0 != SHGetFileInfo(strFilePath, 128, ref shinfo, Marshal.SizeOf(shinfo), flags))
			{
				hBmp = shinfo.hIcon;

				if (!hBmp.Equals (IntPtr.Zero))
				{
					// The icon built from the handle does not own it, so a clone is kept before
					// DestroyIcon frees the native handle. Returning tmp would leave an icon over
					// a destroyed handle.
					using (Icon tmp = Icon.FromHandle (hBmp))
						icon = (Icon)tmp.Clone ();

					DestroyIcon (hBmp);
				}
			}

			// The result is null when the shell call fails or returns no icon handle.
			return icon;
		}

		public static void OpenFile (string file)
		{
			// Without the Windows shell the file or address opens with its default program. Mono's shell execute
			// finds xdg-open but does not run it, so xdg-open is started itself, with the path's backslashes
			// made slashes (MONO_IOMAP maps paths only inside Mono).
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) { System.Diagnostics.Process.Start("xdg-open", "\"" + file.Replace('\\', '/') + "\""); return; }
			ShellExecuteInfo info = new ShellExecuteInfo ();

			// Size must equal the marshaled struct size, or the native call rejects the structure.
			info.Size = Marshal.SizeOf (info);
			info.Verb = "open";
			info.File = file;
			info.Show = SW_SHOW;

			// Because the import sets SetLastError, the Win32Exception carries the shell's error
			// code.
			if (!ShellExecuteEx(ref info))
				throw new System.ComponentModel.Win32Exception();
		}

		public static void OpenFileAs (string file)
		{
			// Without the Windows shell there is no "open with" dialog: the file opens with its default program.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) { System.Diagnostics.Process.Start("xdg-open", "\"" + file.Replace('\\', '/') + "\""); return; }
			ShellExecuteInfo info = new ShellExecuteInfo ();

			info.Size = Marshal.SizeOf (info);
			info.Verb = "openas";
			info.File = file;
			info.Show = SW_NORMAL;

			if (!ShellExecuteEx(ref info))
				throw new System.ComponentModel.Win32Exception();
		}

		public static void ShowFileProperties (string filename)
		{
			// The properties dialog exists only in the Windows shell.
			if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
			ShellExecuteInfo info = new ShellExecuteInfo ();
			
			info.Size = Marshal.SizeOf(info);
			info.Verb = "properties";
			info.File = filename;
			info.Show = SW_SHOW;
			info.Mask = SEE_MASK_INVOKEIDLIST;
			
			// Unlike the open calls, a failure here is ignored and nothing is thrown.
			ShellExecuteEx (ref info);
		}
	}
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Lormezo.Plugins.DirectoryImport
{
    /// <summary>
    /// Queries the Windows shell for file type names and associated icons.
    /// </summary>
    class ShellServices
    {
        #region Shell size constants
        /// <summary>
        /// Flag bits combined into the uFlags argument of SHGetFileInfo; SHGFI_LARGEICON is zero,
        /// so it only marks the absence of SHGFI_SMALLICON.
        /// </summary>
        const int SHGFI_ICON = 0x100,
            SHGFI_SMALLICON = 0x1,
            SHGFI_LARGEICON = 0x0,
            SHGFI_OPENICON = 0x2,
            SHGFI_LINKOVERLAY = 0x8000,
            SHGFI_SELECTED = 0x10000,
            SHGFI_TYPENAME = 0x400,
            SHGFI_USEFILEATTRIBUTES = 0x10;
        #endregion

        #region Win32 Structs
        struct SHFILEINFO
        {
            /// <summary>
            /// The icon handle is pointer-sized, so the struct layout matches the shell's in both
            /// 32-bit and 64-bit processes.
            /// </summary>
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }
        #endregion

        #region Dll imports and member variables
        [DllImport("gdi32")]
        private static extern void DeleteObject(IntPtr lObject);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll")]
        private static extern int SHGetFileInfo(string pszPath
            , int dwAttributes
            , ref SHFILEINFO psfi
            , int cbSizeFileInfo
            , int uFlags);

        #endregion 

        /// <summary>
        /// Takes filepath and returns a string describing the files type.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetFileType(string path)
        {
            SHFILEINFO fileinfo = new SHFILEINFO();
            // Pre-fills the 80-character type name with spaces so the Trim on return strips any
            // padding the shell leaves.
            fileinfo.szTypeName = new String(' ', 80);
            // With SHGFI_USEFILEATTRIBUTES the shell works from the name and the given attributes,
            // so the path need not exist.
            int flags = SHGFI_USEFILEATTRIBUTES | SHGFI_TYPENAME;
            // SHGetFileInfo returns zero on failure; callers then get an empty string rather than
            // null.
            // Without the Windows shell (Mono elsewhere) the type stays unknown.
            try {
            if (0 != SHGetFileInfo(path
                          ,0
                          ,ref fileinfo
                          ,Marshal.SizeOf(fileinfo)
                          ,flags))
                return fileinfo.szTypeName.Trim(); ;
            } catch (Exception) { }
            return "";
        }

        /// <summary>
        /// Takes the filepath to an executable file and returns the 
        /// icon associated with the file.
        /// <param name="strFilePath">path to file.</param>
        /// <param name="bLargeIcon">true gets the large icon; false gets the small icon.</param>
        /// <param name="extensionOnly">true looks the icon up by the file's extension only.</param>
        /// <example>Icon FolderIcon = ShellServices.GetAssociatedIcon(@"C:\",true,false);</example>
        /// </summary>
        public static Icon GetAssociatedIcon(string strFilePath, bool bLargeIcon, bool extensionOnly)
        {
            SHFILEINFO shinfo = new SHFILEINFO();
            int flags = SHGFI_ICON |
                (bLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON); //SHGFI_ICON is the magic flag: Retrieves the handle to the icon that represents the file and the index of the icon within the system image list. The handle is copied to the hIcon member of the SHFILEINFO structure pointed to by psfi, and the icon index is copied to the iIcon member.
            // Looking up by extension alone lets a path that does not exist still yield its type's
            // icon.
            if (extensionOnly)
                flags |= SHGFI_USEFILEATTRIBUTES;
            // Stays null when the shell call fails or hands back no icon handle, or there is no shell.
            Icon icon = null;
            try {
            if (0 != SHGetFileInfo(strFilePath
                          , 0x80 //FILE_ATTRIBUTE_NORMAL - A file that does not have other attributes set. This attribute is valid only if used alone. See http://msdn.microsoft.com/en-us/library/aa364404(VS.85).aspx
                          , ref shinfo
                          , Marshal.SizeOf(shinfo)
                          , flags))
            {
                IntPtr hIcon = shinfo.hIcon;
                if (!hIcon.Equals(IntPtr.Zero))
                {
                    // The returned Icon is a copy that owns its own handle, so the shell's handle
                    // is released once the copy is made.
                    using (Icon shellIcon = Icon.FromHandle(hIcon))
                        icon = (Icon)shellIcon.Clone();
                    DestroyIcon(hIcon);
                }
            }
            } catch (Exception) { }
            return icon;
        }
    }
}

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using AgentClient.CrossCutting.DllImports;

namespace AgentClient.App
{
    public static class Win32
    {
        /// <summary>
        /// The large flag is zero, so large is the default whenever the small bit is absent.
        /// </summary>
        private const uint ShgfiIcon = 0x000000100; // get icon
        private const uint ShgfiLargeicon = 0x000000000; // get large icon
        private const uint ShgfiSmallicon = 0x000000001; // get small icon

        /// <summary>
        ///     gets the shell icon of a file
        /// </summary>
        /// <param name="fullpath">full path of the file</param>
        /// <param name="use16">true for the small icon, false for the large icon</param>
        /// <returns>icon of the file or null</returns>
        public static Icon GetIcon(string fullpath, bool use16)
        {
            try
            {
                return GetShellIcon(fullpath, use16);
            }
            catch (TypeLoadException)
            {
                // Where there is no shell32 (Mono), the system's application icon stands for the file's.
                return new Icon(SystemIcons.Application, use16 ? 16 : 32, use16 ? 16 : 32);
            }
        }

        private static Icon GetShellIcon(string fullpath, bool use16)
        {
            // Stays null when the path is null or the shell returns no icon handle.
            Icon ico = null;

            // Zeroed structure, so hIcon is zero when SHGetFileInfo is skipped or fills nothing.
            var shinfo = new Shfileinfo();

            if (use16)
            {
                if (fullpath != null)
                    DllImportShell32.SHGetFileInfo(fullpath, 0, ref shinfo,
                        (uint)Marshal.SizeOf(shinfo), ShgfiIcon | ShgfiSmallicon);
                // Icon.FromHandle does not take ownership of the handle, so the returned icon does
                // not free it when disposed.
                if (shinfo.hIcon != IntPtr.Zero) ico = Icon.FromHandle(shinfo.hIcon);
            }
            else
            {
                if (fullpath != null)
                    DllImportShell32.SHGetFileInfo(fullpath, 0, ref shinfo,
                        (uint)Marshal.SizeOf(shinfo), ShgfiIcon | ShgfiLargeicon);
                if (shinfo.hIcon != IntPtr.Zero) ico = Icon.FromHandle(shinfo.hIcon);
            }
            return ico;
        }
    }
}

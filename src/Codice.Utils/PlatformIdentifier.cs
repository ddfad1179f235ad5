using System;
using System.IO;

namespace Codice.Utils
{
    /// <summary>
    /// Tells which operating system the program is running on.
    /// </summary>
    public class PlatformIdentifier
    {
        public static bool IsWindows()
        {
            // Every Windows family counts, not only Win32NT. Unix, MacOSX and the rest give false.
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32NT:
                case PlatformID.Win32S:
                case PlatformID.Win32Windows:
                case PlatformID.WinCE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A Unix system lacking either folder is not taken as macOS.
        /// </summary>
        public static bool IsMac()
        {
            if (Environment.OSVersion.Platform == PlatformID.MacOSX)
                return true;

            // Mono reports macOS as Unix: look for the macOS system folders
            return Environment.OSVersion.Platform == PlatformID.Unix
                && Directory.Exists("/System/Library/CoreServices")
                && Directory.Exists("/Applications");
        }
    }
}

/*
 * Gets the shell's small icon for a file or folder name and turns it into a Bitmap that keeps
 * per-pixel transparency, falling back to stock images when that fails. It also draws one image on
 * top of another. GetImageForElement calls SHGetFileInfo to get an icon handle, passes the icon
 * through IconToAlphaBitmap, and destroys the handle. IconToAlphaBitmap reads the icon's color
 * bitmap through GetIconInfo and decides whether that bitmap's alpha channel can be used.
 * GetOverlayedImage is independent of the icon path and runs under a static lock.
 */
namespace Codice.I3
{
    #region Using directives

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    #endregion

    public class SystemIconsProvider
    {
        public enum IconSize : int
        {
            Small = 0,
            Large = 1
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath,
            uint dwFileAttributes, ref ShellFileInfo psfi,
            uint cbSizeFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern int DestroyIcon(IntPtr hIcon);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        static extern bool GetIconInfo(IntPtr hIcon,
            out ICONINFO piconinfo);

        private const uint SHGFI_ICON = 0x000000100; // get icon
        private const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        private const uint SHGFI_SMALLICON = 0x000000001; // get small icon

        /// <summary>
        /// Sets the length of the szDisplayName buffer in ShellFileInfo, and so the size that
        /// Marshal.SizeOf passes to SHGetFileInfo.
        /// </summary>
        private const int MAX_PATH = 1024;

        private const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
        private const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;

        /// <summary>
        /// The field order and the two fixed-length string buffers define the marshalled layout
        /// that SHGetFileInfo writes into; only hIcon is read afterwards.
        /// </summary>
        private struct ShellFileInfo
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// GetIconInfo fills this struct; hbmMask and hbmColor are new bitmap handles that the
        /// caller must delete, and IconToAlphaBitmap does so.
        /// </summary>
        private struct ICONINFO
        {
            public bool fIcon;
            public int xHotspot;
            public int yHotspot;
            public IntPtr hbmMask;
            public IntPtr hbmColor;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 8)]
        private struct TVITEM
        {
            public uint mask;
            public IntPtr hItem;
            public uint state;
            public uint stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [Flags]
        private enum SHGFI : int
        {
            ICON = 0x00000100, // get icon
            DISPLAYNAME = 0x00000200, // get display name
            TYPENAME = 0x00000400, // get type name
            ATTRIBUTES = 0x00000800, // get attributes
            ICONLOCATION = 0x00001000, // get icon location
            EXETYPE = 0x00002000, // return exe type
            SYSICONINDEX = 0x00004000, // get system icon index
            LINKOVERLAY = 0x00008000, // put a link overlay on icon
            SELECTED = 0x00010000, // show icon in selected state
            ATTR_SPECIFIED = 0x00020000, // get only specified attributes
            LARGEICON = 0x00000000, // get large icon
            SMALLICON = 0x00000001, // get small icon
            OPENICON = 0x00000002, // get open icon
            SHELLICONSIZE = 0x00000004, // get shell size icon
            PIDL = 0x00000008, // pszPath is a pidl
            USEFILEATTRIBUTES = 0x00000010, // use passed dwFileAttribute
            ADDOVERLAYS = 0x00000020, // apply the appropriate overlays
            OVERLAYINDEX = 0x00000040, // Get the index of the overlay
        }

        public static Image GetImageForElement(
            string filename, bool isDirectory)
        {
            // With USEFILEATTRIBUTES in the flags, the shell chooses the icon from these
            // attributes and the name without opening the file, so the path need not exist.
            int fileAttributes = isDirectory ?
                FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;

            ShellFileInfo shfi = new ShellFileInfo();

            uint flags = (uint)(SHGFI.ICON | SHGFI.TYPENAME |
                SHGFI.SMALLICON | SHGFI.USEFILEATTRIBUTES);

            try
            {
                SHGetFileInfo(filename, (uint) fileAttributes,
                    ref shfi,
                    (uint)Marshal.SizeOf(shfi),
                    flags);
                // Any exception from here to the return goes to the catch. The catch destroys the
                // handle if one was returned and falls back to the stock Folder or File image from
                // the items image list.
                Icon ico = Icon.FromHandle(shfi.hIcon);

                Bitmap bmp= IconToAlphaBitmap(ico);

                // The Bitmap from IconToAlphaBitmap is a new image, and Icon.FromHandle does not
                // take ownership of the handle, so the handle is destroyed here before returning.
                DestroyIcon(shfi.hIcon);
                return bmp;
            }
            catch
            {
                if (shfi.hIcon != IntPtr.Zero)
                    DestroyIcon(shfi.hIcon);

                // it happens for exotic files: return
                // the default folder or file icon
                return isDirectory ?
                    ImageListFactory.Get("items")["Folder"] :
                    ImageListFactory.Get("items")["File"];
            }
        }

        static Bitmap IconToAlphaBitmap(Icon ico)
        {
            ICONINFO info = new ICONINFO();
            // FromHbitmap copies the color bitmap into a GDI+ Bitmap, so the color and mask GDI
            // handles can be deleted right after.
            GetIconInfo(ico.Handle, out info);
            Bitmap bmp=Bitmap.FromHbitmap(info.hbmColor);
            DeleteObject(info.hbmColor);
            DeleteObject(info.hbmMask);

            // A color bitmap below 32 bits per pixel has no alpha byte, so the plain Icon.ToBitmap
            // conversion is used instead.
            if(Image.GetPixelFormatSize(bmp.PixelFormat)<32)
            {
                bmp.Dispose();
                return ico.ToBitmap();
            }

            BitmapData bmpData;
            Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
            bmpData=bmp.LockBits(
                r,
                ImageLockMode.ReadOnly,
                bmp.PixelFormat);

            // Wraps bmp's locked pixel memory, without copying it, as 32bppPArgb so the fourth
            // byte of each pixel is treated as alpha.
            Bitmap a = new Bitmap(
                bmpData.Width, bmpData.Height,
                bmpData.Stride,
                PixelFormat.Format32bppPArgb, bmpData.Scan0);

            bool bHasAlpha = false;
            // Scans row by row for a pixel whose alpha is strictly between 0 and 255. Pixel (x, y)
            // is at byte offset Stride*y + 4*x, so in an image with stride 64, pixel (3, 2) is at
            // 140. The first such pixel ends both loops.
            for (int y = 0; y <= bmpData.Height - 1; y++)
            {
                for (int x = 0; x <= bmpData.Width - 1; x++)
                {
                    Color pixelColor = Color.FromArgb(
                        Marshal.ReadInt32(bmpData.Scan0,
                        (bmpData.Stride * y) + (4 * x)));
                    if (pixelColor.A > 0 & pixelColor.A < 255)
                    {
                        bHasAlpha = true;
                        break;
                    }
                }
                if (bHasAlpha)
                {
                    break;
                }
            }

            bmp.UnlockBits(bmpData);

            try
            {
                // Partial alpha means the color bitmap carries real transparency, so a copy of the
                // wrapper is returned. If every alpha value is 0 or 255, a copy of the icon's own
                // ToBitmap is returned instead. Either copy lets a and bmp be disposed in the
                // finally.
                if (bHasAlpha)
                {
                    return new Bitmap(a);
                }
                else
                {
                    using (Bitmap iconBitmap = ico.ToBitmap())
                        return new Bitmap(iconBitmap);
                }
            }
            finally
            {
                a.Dispose();
                bmp.Dispose();
            }
        }

        #region Overlay

        /// <summary>
        /// This static lock is shared by all callers, so only one overlay is composed at a time.
        /// </summary>
        static object mOverlayLock = new object();

        /// <summary>
        /// Returns a clone of baseImage with overlay drawn over it, stretched to the clone's full
        /// size; baseImage itself is left unchanged. Exceptions are swallowed, so the result is
        /// null if cloning failed, or the partly drawn clone if drawing failed.
        /// </summary>
        public static Image GetOverlayedImage(
            Image baseImage, Image overlay)
        {
            Image ovImage = null;
            lock (mOverlayLock)
            {
                try
                {
                    ovImage = baseImage.Clone() as Image;
                    Graphics graphics = Graphics.FromImage(ovImage);
                    graphics.DrawImage(overlay, 0, 0,
                        ovImage.Width, ovImage.Height);
                    graphics.Dispose();
                }
                catch
                {
                }
            }
            return ovImage;
        }

        #endregion
    }
}

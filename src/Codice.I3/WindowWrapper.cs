namespace Codice.I3
{
    #region Using directives

    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Exposes a native window handle as an
    /// <see cref="IWin32Window">IWin32Window</see>.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// The handle is stored unchecked, so IntPtr.Zero is accepted. The wrapper never closes the
        /// handle.
        /// </summary>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }
}

/*
 * Maps key presses and mouse clicks to editor and list operations under a Control-based shortcut
 * scheme. GetShortKeyOperation reads only the key code from the event and gets the modifiers from
 * Control.ModifierKeys at call time. It tries the Shift combinations first, then the Control ones,
 * then keys that need no modifier, and returns the first match. The selection and context-menu
 * queries read the same modifier properties.
 */
namespace Codice.I3
{
    #region Using directives

    using System.Windows.Forms;

    #endregion

    public class WindowsKeyManager : IKeyManager
    {
        #region IKeyManager Members

        public ShortKeyOperationType
            GetShortKeyOperation(KeyEventArgs e)
        {
            // Shift+Ins = Paste
            if (IsShiftPressed)
            {
                // Shift is checked first, so Ctrl+Shift+Insert gives Paste rather than Copy. A
                // Shift chord with any other key goes on to the Control table and then the
                // plain-key table.
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        return ShortKeyOperationType.Paste;
                    case Keys.Delete:
                        return ShortKeyOperationType.Cut;
                }
            }
            // Ctrl+C = Copy
            if (IsControlPressed)
            {
                // Control with Home or End means the document start or end, whereas the same keys
                // in the table below mean the line start or end. Control with an unlisted key,
                // such as PageUp, goes on to that table.
                switch (e.KeyCode)
                {
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                        return ShortKeyOperationType.NumericShortcut;
                    case Keys.A:
                        return ShortKeyOperationType.SelectAll;
                    case Keys.Insert:
                    case Keys.C:
                        return ShortKeyOperationType.Copy;
                    case Keys.V:
                        return ShortKeyOperationType.Paste;
                    case Keys.X:
                        return ShortKeyOperationType.Cut;
                    case Keys.R:
                        return ShortKeyOperationType.Refresh;
                    case Keys.Y:
                        return ShortKeyOperationType.Redo;
                    case Keys.Z:
                        return ShortKeyOperationType.Undo;
                    case Keys.Home:
                        return ShortKeyOperationType.Home;
                    case Keys.End:
                        return ShortKeyOperationType.End;
                    case Keys.Right:
                        return ShortKeyOperationType.NextWord;
                    case Keys.Left:
                        return ShortKeyOperationType.PreviousWord;
                    case Keys.F4:
                        return ShortKeyOperationType.CloseTab;
                }
            }

            // Reached whenever nothing above matched, whatever modifiers are held, so Shift+Home
            // gives LineHome and Ctrl+PageDown gives PageDown; F5 gives Refresh, the same as
            // Ctrl+R.
            switch (e.KeyCode)
            {
                case Keys.Home:
                    return ShortKeyOperationType.LineHome;
                case Keys.End:
                    return ShortKeyOperationType.LineEnd;
                case Keys.PageUp:
                    return ShortKeyOperationType.PageUp;
                case Keys.PageDown:
                    return ShortKeyOperationType.PageDown;
                case Keys.F5:
                    return ShortKeyOperationType.Refresh;
            }

            return ShortKeyOperationType.None;
        }

        public bool IsMultiSelectSelectiveAllowed
        {
            get { return IsControlPressed; }
        }

        public bool IsMultiSelectRangeAllowed
        {
            get { return IsShiftPressed; }
        }

        public bool IsContextMenuRequested(MouseEventArgs e)
        {
            // Only a right click counts as a context-menu request, and NeedShowContextMenuManually
            // is always false here.
            return (e.Button == MouseButtons.Right);
        }

        public bool NeedShowContextMenuManually(MouseEventArgs e)
        {
            return false;
        }

        public bool IsControlPressed
        {
            get
            {
                // Control held together with Alt does not count as Control, so a Ctrl+Alt chord,
                // which Windows also reports for AltGr, triggers none of the Control shortcuts and
                // does not allow selective multi-select.
                bool bControlPressed =
                    (Control.ModifierKeys & Keys.Control) == Keys.Control;
                bool bAltPressed =
                    (Control.ModifierKeys & Keys.Alt) == Keys.Alt;

                return bControlPressed && !bAltPressed;
            }
        }

        public bool IsShiftPressed
        {
            get
            {
                return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            }
        }
        #endregion
    }
}

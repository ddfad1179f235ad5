/*
 * Maps key presses and mouse clicks to editor and list operations for a key scheme that uses the
 * Alt modifier for most selection, clipboard and undo shortcuts. GetShortKeyOperation reads only
 * the key code from the event. It reads the modifiers from Control.ModifierKeys through the
 * pressed-state properties at the end of the class, so the result reflects the keyboard at the
 * moment of the call rather than the modifiers stored in the event. The multi-select and
 * context-menu members read the same properties.
 */
namespace Codice.I3
{
    #region Using directives

    using System.Windows.Forms;

    #endregion

    public class MacKeyManager : IKeyManager
    {
        #region IKeyManager Members

        public ShortKeyOperationType
            GetShortKeyOperation(KeyEventArgs e)
        {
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
                    // Digits 1 to 9 give NumericShortcut only while the Alt bit is held; otherwise
                    // the break leads to None.
                    if (IsApplePressed)
                        return ShortKeyOperationType.NumericShortcut;
                    break;
                // Alt is tested before Control, so Alt+Control+A yields SelectAll, while Control+A
                // alone yields LineHome.
                case Keys.A:
                    if (IsApplePressed)
                        return ShortKeyOperationType.SelectAll;
                    if (IsControlPressed)
                        return ShortKeyOperationType.LineHome;
                    break;
                case Keys.C:
                    if (IsApplePressed)
                        return ShortKeyOperationType.Copy;
                    if (IsControlPressed)
                        return ShortKeyOperationType.Copy;
                    break;
                // Control+E is the partner of Control+A, giving the end of the line; E with no
                // modifier or with Alt gives None.
                case Keys.E:
                    if (IsControlPressed)
                        return ShortKeyOperationType.LineEnd;
                    break;
                case Keys.R:
                    if (IsControlPressed)
                        return ShortKeyOperationType.Refresh;
                    break;
                case Keys.V:
                    if (IsApplePressed)
                        return ShortKeyOperationType.Paste;
                    break;
                case Keys.X:
                    if (IsApplePressed)
                        return ShortKeyOperationType.Cut;
                    break;
                case Keys.Z:
                    // Shift selects between the two undo directions: Alt+Shift+Z gives Redo, Alt+Z
                    // gives Undo, and Z without Alt gives None.
                    if (IsApplePressed)
                    {
                        if (IsShiftPressed)
                        {
                            return ShortKeyOperationType.Redo;
                        }
                        return ShortKeyOperationType.Undo;
                    }
                    break;
                case Keys.F4:
                    if (IsApplePressed)
                        return ShortKeyOperationType.CloseTab;
                    break;

                // These four keys return without checking any modifier, so Shift+Home or Alt+End
                // still give Home and End.
                case Keys.Home:
                    return ShortKeyOperationType.Home;
                case Keys.End:
                    return ShortKeyOperationType.End;
                case Keys.PageDown:
                    return ShortKeyOperationType.PageDown;
                case Keys.PageUp:
                    return ShortKeyOperationType.PageUp;
                // Control with Up or Down acts as a page key, and Alt with Left or Right as line
                // home and end; the arrows alone give None.
                case Keys.Down:
                    if (IsControlPressed)
                        return ShortKeyOperationType.PageDown;
                    break;
                case Keys.Up:
                    if (IsControlPressed)
                        return ShortKeyOperationType.PageUp;
                    break;
                case Keys.Left:
                    if (IsApplePressed)
                        return ShortKeyOperationType.LineHome;
                    break;
                case Keys.Right:
                    if (IsApplePressed)
                        return ShortKeyOperationType.LineEnd;
                    break;
            }
            return ShortKeyOperationType.None;
        }

        public bool IsMultiSelectSelectiveAllowed
        {
            get
            {
                return IsApplePressed;
            }
        }

        public bool IsMultiSelectRangeAllowed
        {
            get { return IsShiftPressed; }
        }

        public bool IsContextMenuRequested(MouseEventArgs e)
        {
            // A right click and a Control+left click both count as a context-menu request;
            // NeedShowContextMenuManually is true only for the second case.
            return (e.Button == MouseButtons.Right)
                   || (IsControlPressed && e.Button == MouseButtons.Left);
        }

        public bool NeedShowContextMenuManually(MouseEventArgs e)
        {
            return IsControlPressed && e.Button == MouseButtons.Left;
        }

        private bool IsApplePressed
        {
            get
            {
                // Reads the Alt bit. Every Alt-based shortcut above and
                // IsMultiSelectSelectiveAllowed depend on this property.
                return (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            }
        }

        public bool IsControlPressed
        {
            get
            {
                // Alt is not excluded here, so with Alt and Control both held this property and
                // IsApplePressed are both true.
                return (Control.ModifierKeys & Keys.Control) == Keys.Control;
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

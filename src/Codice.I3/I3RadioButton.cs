/*
 * A WinForms radio button that only swaps its background and text colors for the current theme's
 * colors when it is created.
 */
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3RadioButton : RadioButton
    {
        /// <summary>
        /// Init this <see cref="I3RadioButton"/> component.
        /// </summary>
        public I3RadioButton()
        {
            this.BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            this.ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
        }
    }
}

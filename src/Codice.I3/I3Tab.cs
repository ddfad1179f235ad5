/*
 * Tab control that takes its back and text colors from the current theme when it is created.
 */
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3Tab : TabControl
    {
        public I3Tab( )
        {
            base.BackColor = ThemeManager.Get( ).GetThemeColor( ThemeColor.Back0 );
            base.ForeColor = ThemeManager.Get( ).GetThemeColor( ThemeColor.TextForeground );
        }
    }
}

/*
 * An I3Control that only takes the theme's base background and text colors on creation.
 */
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3ProgressBar : I3Control
    {
        public I3ProgressBar()
        {
            BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
        }
    }
}

#region Using directives

using System.Windows.Forms;
using System.Drawing;

#endregion

namespace Codice.I3
{
    public class I3Panel : Panel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="I3Panel"/> class.
        /// </summary>
        public I3Panel()
        {
            // Theme colors are only defaults set at construction. Callers may overwrite them
            // afterwards like any other color.
            BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
        }

        /// <summary>
        /// Gets or sets the color the background of this <see cref="I3Panel"/>
        /// </summary>
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        /// <summary>
        /// Gets or sets the color of the text in the <see cref="I3Panel"/> background.
        /// </summary>
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; } }
    }
}

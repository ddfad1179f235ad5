/*
 * Combo box that uses the theme's inverted text color and a fixed 17-pixel item height, set just
 * before the control is created.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3ComboBox : ComboBox
    {
        public I3ComboBox()
        {
            ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.InvertedTextForeground);

            // Built once from the constructor's color. Later ForeColor changes do not rebuild it.
            mForeBrush = BaseTheme.CreateBrush(ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            I3Control.TryDisposeObject(mForeBrush);

            base.Dispose(disposing);
        }

        protected override void OnCreateControl()
        {
            ItemHeight = 17;
            base.OnCreateControl();
        }

        protected Brush mForeBrush;
    }
}

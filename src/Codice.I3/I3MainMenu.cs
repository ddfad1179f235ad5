/*
 * Holds two menu pieces. I3MainMenu paints its whole surface with a horizontal gradient that goes
 * from the theme's Back1 to Back2 across the left two thirds and back to Back1 over the rest.
 * I3MenuButton is a centred label that keeps a regular and a bold copy of its font. It swaps them
 * on mouse enter and leave, and it swaps theme colours on mouse down and up.
 */
namespace Codice.I3
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;

    public class I3MainMenu :
        I3Control
    {
        public I3MainMenu( )
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Integer maths: a width of 100 gives 66 for the left part and 100 - 66 - 1 = 33 for
            // the right part.
            int nMiddleWidth = Width / 3 * 2;

            int nBottomWidth = Width - nMiddleWidth - 1;

            Rectangle rRect1 = new Rectangle(
                0, 0, nMiddleWidth, 1);

            Rectangle rRect2 = new Rectangle(
                nMiddleWidth - 1, 0, nBottomWidth, 1);

            // The brush rectangles are one pixel high; with angle 0 the gradient runs horizontally
            // and repeats down the full height.
            LinearGradientBrush oLGB1 = new LinearGradientBrush(
                rRect1,
                ThemeManager.Get().GetThemeColor(ThemeColor.Back1),
                ThemeManager.Get().GetThemeColor(ThemeColor.Back2),
                0f);

            LinearGradientBrush oLGB2 = new LinearGradientBrush(
                rRect2,
                ThemeManager.Get().GetThemeColor(ThemeColor.Back2),
                ThemeManager.Get().GetThemeColor(ThemeColor.Back1),
                0f);

            // The left fill is one pixel wider and the right fill starts at nMiddleWidth, so the
            // two overlap by one column and no seam shows.
            e.Graphics.FillRectangle(
                oLGB1, 
                0, 
                0, 
                nMiddleWidth + 1, 
                Height);

            e.Graphics.FillRectangle(
                oLGB2, 
                nMiddleWidth, 
                0, 
                nBottomWidth, 
                Height);

            oLGB1.Dispose( );
            oLGB2.Dispose( );
        }
    }

    public class I3MenuButton :
        I3Label
    {
        protected Font mNormalFont;
        protected Font mSelectedFont;

        public I3MenuButton( )
        {
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = ThemeManager.Get().GetThemeColor( ThemeColor.MenuForeColor );

            UpdateFonts( );
        }
        
        #region OnOverriddenes...

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            // Hover swaps the font to one of the two cached fonts, and that must not rebuild the
            // cache; any other font that is set rebuilds both copies from it.
            if (Font != mNormalFont && Font != mSelectedFont)
                UpdateFonts( );
        }

        protected override void OnForeColorChanged( System.EventArgs e )
        {
            base.OnForeColorChanged( e );
        }
        #endregion

        #region Virtual Funcs
        /// <summary>
        /// Disposes the previous pair and derives the regular and bold copies from the current
        /// Font.
        /// </summary>
        protected virtual void UpdateFonts( )
        {
            I3Control.TryDisposeObject( mNormalFont );
            I3Control.TryDisposeObject( mSelectedFont );

            mNormalFont = 
                new Font( Font, FontStyle.Regular );

            mSelectedFont = 
                new Font( Font, FontStyle.Bold );
        }
        #endregion

        #region Overriden Events...
        /// <summary>
        /// Assigning the bold font raises OnFontChanged, which the check there lets through without
        /// rebuilding.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            Font = mSelectedFont;

            base.OnMouseEnter(e);
            Invalidate( );
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Font = mNormalFont;

            base.OnMouseLeave(e);
            Invalidate( );
        }

        /// <summary>
        /// The text takes the clicked colour while the button is pressed; OnMouseUp restores the
        /// normal menu colour.
        /// </summary>
        protected override void OnMouseDown(
            System.Windows.Forms.MouseEventArgs e )
        {
            base.OnMouseDown (e);

            ForeColor = 
                ThemeManager.Get( ).GetThemeColor( 
                    ThemeColor.MenuClickedColor );
        }

        protected override void OnMouseUp(
            System.Windows.Forms.MouseEventArgs e )
        {
            base.OnMouseUp (e);

            ForeColor = 
                ThemeManager.Get( ).GetThemeColor( 
                    ThemeColor.MenuForeColor );
        }
        #endregion
    }
}

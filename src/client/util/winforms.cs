namespace Codice.I3.CircularProgress
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;

    public class TextLayer : BaseDrawingLayer
    {
        public Font Font
            = new Font(FontFamily.GenericSansSerif, 12.0f);

        public string Text = "";

        private StringFormat mStringFormat = new StringFormat( );

        public TextLayer( Rectangle bounds ) : base( bounds )
        {
            mStringFormat.Alignment = StringAlignment.Center;
            mStringFormat.LineAlignment = StringAlignment.Center;
        }

        public override void Paint( PaintEventArgs e )
        {
            e.Graphics.DrawString( Text, Font, Brush, Bounds, mStringFormat );
        }

        protected override void BuildPath( )
        {
            // Text Layer doesn't support shape's
        }
    }

    public class ProgressDrawingTextLayer : ProgressDrawingLayer
    {
        public Font Font
            = new Font(FontFamily.GenericSansSerif, 40.0f);

        private StringFormat mStringFormat = new StringFormat( );

        public ProgressDrawingTextLayer( Rectangle bounds )
        : base( bounds )
        {
            mStringFormat.Alignment = StringAlignment.Center;
            mStringFormat.LineAlignment = StringAlignment.Center;
        }

        public override void Paint( PaintEventArgs e )
        {
            float nProgress = mProgress / 10f;

            String sProgress = string.Format( "{0}", ( int )nProgress);

            e.Graphics.DrawString(
                sProgress, Font, Brush, Bounds, mStringFormat );
        }
    }

    public class CircleLayer : BaseDrawingLayer
    {
        public CircleLayer( Rectangle bounds ) : base( bounds )
        {
            mBrush = null;
        }

        protected override void BuildPath( )
        {
            Shape = new System.Drawing.Drawing2D.GraphicsPath( );
            Shape.AddEllipse( Bounds );
        }
    }

    public class OverlayLayer : BaseDrawingLayer
    {
        private Image mImage = null;

        public Rectangle DestinationRectangle
            = new Rectangle(0,0,1,1);

        public OverlayLayer( Rectangle bounds, Image imageLayer )
        : base( bounds )
        {
            mBrush = null;
            mPen = null;
            mImage = imageLayer;
        }

        public override void Paint( PaintEventArgs e )
        {
            e.Graphics.DrawImage(mImage, DestinationRectangle);
        }

        protected override void BuildPath( )
        {
            // Overlay Layer doesn't support shape's
        }
    }
}

namespace Codice.I3
{
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Codice.Utils;

public class I3LinkLabel : System.Windows.Forms.LinkLabel
{
    #region Overrides 

    protected override void OnPaint( PaintEventArgs e )
    {
        base.OnPaint( e );

        if ( Focused )
        {
            Color oFocusColor = I3Control.CalculateRealBackColor(this);
            oFocusColor = I3Control.GetContrastColor(oFocusColor);

            using ( Brush p = new SolidBrush(oFocusColor))
            {
                Pen oFocus = new Pen(p, 1);
                oFocus.DashStyle = DashStyle.Dot;

                Rectangle rControl = new Rectangle(
                    ClientRectangle.X,
                    ClientRectangle.Y,
                    ClientRectangle.Width,
                    ClientRectangle.Height);

                // Deflate client rectangle by 1 pixel in all directions.
                rControl.Inflate(-1, -1);

                // Draw rectangle using custom brush and pen
                e.Graphics.DrawRectangle(oFocus, rControl);
            }
        }
    }

    protected override void OnGotFocus( EventArgs e )
    {
        Invalidate();
        base.OnGotFocus( e );    
    }

      protected override void OnLeave( EventArgs e )
    {
        Invalidate();
        base.OnLeave( e );
    }

    protected override void OnTabStopChanged(
        System.EventArgs e )
    {
        if ( !PlatformIdentifier.IsWindows() )
        {
            TabStop = false;
            return;
        }

        base.OnTabStopChanged( e );
    }

    #endregion
}
}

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
            int nMiddleWidth = ( int ) Width / 3 * 2;

            int nBottomWidth = ( int ) Width - nMiddleWidth - 1;

            Rectangle rRect1 = new Rectangle(
                0, 0, nMiddleWidth, 1);

            Rectangle rRect2 = new Rectangle(
                nMiddleWidth - 1, 0, nBottomWidth, 1);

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

            UpdateFonts( );
        }

        protected override void OnForeColorChanged( System.EventArgs e )
        {
            base.OnForeColorChanged( e );
        }
        #endregion

        #region Virtual Funcs
        protected virtual void UpdateFonts( )
        {
            mNormalFont = 
                new Font( Font, FontStyle.Regular );

            mSelectedFont = 
                new Font( Font, FontStyle.Bold );
        }
        #endregion

        #region Overriden Events...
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

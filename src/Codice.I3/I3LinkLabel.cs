/*
 * Draws a dotted focus rectangle, one pixel inside the edges, on top of the standard LinkLabel
 * painting while the label has focus. Its colour is black or white, whichever contrasts with the
 * first background up the parent chain that is not transparent. Gaining focus and leaving
 * invalidate the control so the rectangle appears and disappears. Outside Windows the label is
 * kept out of the tab order.
 */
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

                Rectangle rControl = ClientRectangle;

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
        // Outside Windows TabStop is forced off and base is not called, so TabStopChanged handlers
        // are not notified there.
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

/*
 * Defines extra layers for the circular progress control. Two of them draw text centred in their
 * bounds: a fixed text and the progress as a whole percentage. A circle layer outlines an ellipse,
 * and an overlay layer draws an image into its own rectangle. The text and overlay layers override
 * BuildPath to do nothing, so their Shape stays null, and they override Paint so it never reads
 * Shape.
 */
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
            // Brush is the base class's white brush unless it is replaced, so the text is white by
            // default.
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
            // Progress runs from 0 to 1000, so dividing by ten gives a percentage; for example,
            // 537 becomes 53.7 and is shown as "53". ProgressOffset and Shape are not used here.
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
            // With no brush and the base's null pen, Paint draws nothing until a Pen is assigned,
            // and then only the outline.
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

        /// <summary>
        /// Paint scales the image into this rectangle, not into Bounds, so a caller must set it or
        /// the image is drawn one pixel wide.
        /// </summary>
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

/*
 * Provides the base for the themed controls and static helpers they share. The constructor turns
 * on double-buffered user painting. It pushes the default alignment into the shared StringFormat,
 * and the TextAlign setter keeps that format in step with every later change. The helpers cover
 * quiet disposal, finding the colour really visible behind a control, picking black or white text
 * for contrast, finding the focused control in a tree of controls, and drawing text centred
 * vertically. I3LinkLabel and the menu classes call these helpers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Codice.I3
{
    /// <summary>
    /// Base class of the themed I3 controls: text layout, padding and
    /// the colour and disposal helpers shared by every control.
    /// </summary>
    public class I3Control : Control
    {
        public I3Control()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);

            // A new StringFormat starts as Near/Near, so without this assignment the format would
            // not match the MiddleLeft default until TextAlign was set.
            TextAlign = mTextAlign;
        }

        protected override void Dispose(bool disposing)
        {
            // The format is released whatever the disposing flag says.
            TryDisposeObject(mTextFormat);
            base.Dispose(disposing);
        }

        #region Static helpers

        /// <summary>
        /// Disposes the object if it is not null, swallowing any error.
        /// </summary>
        public static void TryDisposeObject(IDisposable obj)
        {
            // Errors thrown by Dispose are swallowed, so this helper never throws; a null object
            // is ignored.
            try
            {
                if (obj != null)
                    obj.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the first BackColor that is not transparent, looking up
        /// the parent chain from the given control.
        /// </summary>
        public static Color CalculateRealBackColor(Control control)
        {
            Control current = control;
            while (current != null)
            {
                // Transparent controls are skipped, so the first ancestor with a real colour wins.
                // If the control is null or the whole chain is transparent, the system control
                // colour is returned.
                if (current.BackColor != Color.Transparent)
                    return current.BackColor;
                current = current.Parent;
            }
            return SystemColors.Control;
        }

        /// <summary>
        /// Gets black or white, whichever reads on the given color.
        /// </summary>
        public static Color GetContrastColor(Color color)
        {
            // A weighted brightness from 0 to 255. For example, red (255,0,0) gives 76, so white
            // is returned; yellow (255,255,0) gives 225, so black is returned; grey 128 gives
            // exactly 128, which returns black.
            int brightness = (color.R * 299 + color.G * 587 + color.B * 114) / 1000;
            return brightness >= 128 ? Color.Black : Color.White;
        }

        /// <summary>
        /// Gets the focused control at any depth of the collection, or null.
        /// </summary>
        public static Control GetFocusedControl(Control.ControlCollection controls)
        {
            // The search is depth first: each control is checked before its children, and the
            // first focused control found is returned.
            foreach (Control control in controls)
            {
                if (control.Focused)
                    return control;

                Control focused = GetFocusedControl(control.Controls);
                if (focused != null)
                    return focused;
            }
            return null;
        }

        /// <summary>
        /// Draws the text vertically centered in the rectangle.
        /// </summary>
        public static void DrawVerticallyCenteredString(
            string text, Font font, Graphics g, Rectangle rect, Brush brush)
        {
            // Null or empty text draws nothing.
            if (text == null || text == string.Empty)
                return;

            SizeF size = g.MeasureString(text, font, rect.Width);
            // The text is measured wrapped to the rectangle's width. For example, 14 pixels of
            // text in a 30-pixel-high rectangle starts 8 pixels down; text taller than the
            // rectangle starts above it.
            float y = rect.Y + (rect.Height - size.Height) / 2;
            g.DrawString(text, font, brush, new RectangleF(rect.X, y, rect.Width, size.Height));
        }

        #endregion

        #region Text alignment

        protected static StringAlignment GetHorizontalAlignment(ContentAlignment align)
        {
            switch (align)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return StringAlignment.Center;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                // The left column, the top row and any value not listed here all map to Near.
                default:
                    return StringAlignment.Near;
            }
        }

        protected static StringAlignment GetVerticalAlignment(ContentAlignment align)
        {
            switch (align)
            {
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    return StringAlignment.Center;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    return StringAlignment.Far;
                default:
                    return StringAlignment.Near;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hides Control.Padding with a single int for all sides; each change repaints the control.
        /// </summary>
        [DefaultValue(0)]
        public new int Padding
        {
            get { return mPadding; }
            set
            {
                mPadding = value;
                Invalidate();
            }
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            // Setting the value rebuilds both alignments of the shared format before the repaint,
            // so painting that runs afterwards uses the new alignment.
            set
            {
                mTextAlign = value;
                mTextFormat.Alignment = GetHorizontalAlignment(value);
                mTextFormat.LineAlignment = GetVerticalAlignment(value);
                Invalidate();
            }
        }

        #endregion

        protected int mPadding = 0;
        protected ContentAlignment mTextAlign = ContentAlignment.MiddleLeft;
        protected StringFormat mTextFormat = new StringFormat();
    }
}

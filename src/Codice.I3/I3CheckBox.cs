/*
 * Checkbox that paints normally and then adds its own dotted focus rectangle, in a color
 * contrasting with the effective background. The rectangle frames the check glyph when there is no
 * text, or frames the measured text when ForceDrawFocusBorder is set. With text and no force,
 * nothing is added. CalculateRectangle places either box from an alignment, and the focus and
 * leave handlers repaint so the border appears and disappears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3CheckBox : CheckBox
    {
        public I3CheckBox()
        {
            BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
        }

        /// <summary>
        /// Opts a checkbox that has text in to the extra focus rectangle.
        /// </summary>
        public bool ForceDrawFocusBorder
        {
            get
            {
                return mForceDrawFocusBorder;
            }
            set
            {
                mForceDrawFocusBorder = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            PaintFocusedBorder(e);
        }

        protected void PaintFocusedBorder(PaintEventArgs e)
        {
            if (!Focused)
                return;

            // With text present, drawing continues only when forced. Empty text goes on to frame
            // the glyph.
            if (Text != null && Text != string.Empty && !ForceDrawFocusBorder)
                return;

            Color col = I3Control.GetContrastColor(I3Control.CalculateRealBackColor(this));

            using (Brush br = new SolidBrush(col))
            {
                Pen p = new Pen(br, 1f);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

                Rectangle fpr = Rectangle.Empty;
                // Empty text frames the glyph: its 16 or 14 pixel square is placed by CheckAlign
                // with no margin, then moved up one pixel and narrowed by two.
                if (Text == string.Empty)
                {
                    int imageSize = GetCheckImageSize();
                    RectangleF calculatedRectangle = CalculateRectangle(CheckAlign, new SizeF(imageSize, imageSize), 0f);
                    fpr = new Rectangle(
                        (int)calculatedRectangle.X,
                        (int)calculatedRectangle.Y - 1,
                        (int)calculatedRectangle.Width - 2,
                        (int)calculatedRectangle.Height);
                }
                else
                {
                    // With text, the measured string is placed by TextAlign, and left alignments
                    // start after the glyph width. The box then grows by one pixel in each
                    // direction.
                    SizeF textSize = e.Graphics.MeasureString(Text, Font);
                    RectangleF calculatedRectangle = CalculateRectangle(TextAlign, textSize, GetCheckImageSize());

                    fpr = new Rectangle(
                        (int)calculatedRectangle.X,
                        (int)calculatedRectangle.Y,
                        (int)calculatedRectangle.Width + 1,
                        (int)calculatedRectangle.Height + 1);
                }
                e.Graphics.DrawRectangle(p, fpr);
                p.Dispose();
            }
        }

        /// <summary>
        /// Positions a box of the given size inside the control. Example with a 100x20 control and
        /// a 16x16 box: MiddleCenter gives (42, 2), MiddleRight (84, 2) and MiddleLeft (leftMargin,
        /// 2). Only the left alignments use leftMargin, and an unrecognized alignment leaves the
        /// box at (0,0).
        /// </summary>
        private RectangleF CalculateRectangle(ContentAlignment alignment, SizeF size, float leftMargin)
        {
            float x = 0;
            float y = 0;

            switch (alignment)
            {
                case ContentAlignment.TopLeft:
                    x = leftMargin;
                    y = 0;
                    break;
                case ContentAlignment.TopCenter:
                    x = Width / 2 - size.Width  / 2;
                    y = 0;
                    break;
                case ContentAlignment.TopRight:
                    x = Width - size.Width;
                    y = 0;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = leftMargin;
                    y = Height / 2 - size.Height / 2;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = Width / 2 - size.Width / 2;
                    y = Height / 2 - size.Height / 2;
                    break;
                case ContentAlignment.MiddleRight:
                    x = Width - size.Width;
                    y = Height / 2 - size.Height / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    x = leftMargin;
                    y = Height - size.Height;
                    break;
                case ContentAlignment.BottomCenter:
                    x = Width / 2 - size.Width / 2;
                    y = Height - size.Height;
                    break;
                case ContentAlignment.BottomRight:
                    x = Width - size.Width;
                    y = Height - size.Height;
                    break;
            }

            return new RectangleF(new PointF(x, y), size);
        }

        /// <summary>
        /// Glyph size used for placement: 16 pixels, or 14 for the Flat and Popup styles.
        /// </summary>
        private int GetCheckImageSize()
        {
            int imageSize = 16;
            if (FlatStyle == FlatStyle.Flat || FlatStyle == FlatStyle.Popup)
                imageSize = 14;
            return imageSize;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Repaints so the focus rectangle appears; OnLeave repaints to remove it.
            Invalidate();
            base.OnGotFocus(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        private bool mForceDrawFocusBorder = false;
    }
}

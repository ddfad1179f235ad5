/*
 * Owner-drawn button that implements IButtonControl on top of I3Control. Mouse, keyboard and
 * PerformClick paths all funnel into InternalClick. That method sets the parent form's
 * DialogResult, then either opens the context menu or raises Click; the inherited OnClick is
 * silenced. OnPaint draws, in order, the parent-colored clear, a state-dependent background, the
 * image, the caption, the border, the focus border and the menu triangle. mIsPressed and mbActive
 * carry pressed and hover state from the input handlers to painting. The background brushes are
 * cached and dropped when their colors change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3Button : I3Control, IButtonControl
    {
        public I3Button()
        {
            BackColor = ThemeManager.Get().GetThemeColor(ThemeColor.Back0);
            // Going through the ForeColor override builds mForeColorBrush, which GetCaptionBrush
            // returns while the button is enabled.
            ForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.TextForeground);
            // UserMouse makes the control do its own mouse processing. ContainerControl is cleared
            // so the button is not treated as a container.
            SetStyle(ControlStyles.UserMouse | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ContainerControl, false);

            mHighlightFont = new Font(Font, FontStyle.Bold);

            // Captions stay on one line and end in an ellipsis when they don't fit. The Trimming
            // property later changes only the trimming part.
            mTextFormat.FormatFlags |= StringFormatFlags.NoWrap;
            mTextFormat.Trimming = StringTrimming.EllipsisCharacter;

            mToolTip = new ToolTip();
            mDisabledTextForegroundBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.TextForegroundDisabled);
            mClickedBackColorBrush = ThemeManager.Get().CreateThemeBrush(ThemeColor.ButtonClickedBackground);
        }

        /// <summary>
        /// Brushes and the bold font are released on both dispose paths. The tooltip component is
        /// released only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            TryDisposeObject(mActiveBackColorBrush);
            TryDisposeObject(mClickedBackColorBrush);
            TryDisposeObject(mNormalBackColorBrush);
            TryDisposeObject(mForeColorBrush);
            TryDisposeObject(mDisabledTextForegroundBrush);
            TryDisposeObject(mHighlightFont);

            if (disposing)
            {
                TryDisposeObject(mToolTip);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the current image inside target according to ImageAlign, keeping mImageMargin
        /// plus mPadding from the edges it is aligned to. Example with a 100x30 target and a 16x16
        /// image: MiddleLeft gives (5+mPadding, 7), MiddleCenter gives (43, 7) because the centered
        /// columns add one pixel, and MiddleRight gives (79-mPadding, 7). With no image it returns
        /// an empty rectangle.
        /// </summary>
        protected virtual Rectangle GetImageBounds(Rectangle target)
        {
            Image img = GetCurrentImage();
            if (img != null)
            {
                int newY = target.Height / 2 - img.Height / 2;
                int newX = target.Width / 2 - img.Width / 2;
                int imageMargin = mImageMargin + mPadding;
                switch (ImageAlign)
                {
                    case ContentAlignment.TopLeft:
                        newY = imageMargin; newX = imageMargin;
                        break;
                    case ContentAlignment.MiddleLeft:
                        newY = target.Height / 2 - img.Height / 2; newX = imageMargin;
                        break;
                    case ContentAlignment.BottomLeft:
                        newY = target.Height - (img.Height + imageMargin); newX = imageMargin;
                        break;
                    case ContentAlignment.TopCenter:
                        newY = imageMargin; newX = target.Width / 2 - img.Width / 2 + 1;
                        break;
                    case ContentAlignment.MiddleCenter:
                        newY = target.Height / 2 - img.Height / 2; newX = target.Width / 2 - img.Width / 2 + 1;
                        break;
                    case ContentAlignment.BottomCenter:
                        newY = target.Height - (img.Height + imageMargin); newX = target.Width / 2 - img.Width / 2 + 1;
                        break;
                    case ContentAlignment.TopRight:
                        newY = imageMargin; newX = target.Width - (img.Width + imageMargin);
                        break;
                    case ContentAlignment.MiddleRight:
                        newY = target.Height / 2 - img.Height / 2; newX = target.Width - (img.Width + imageMargin);
                        break;
                    case ContentAlignment.BottomRight:
                        newY = target.Height - (img.Height + imageMargin); newX = target.Width - (img.Width + imageMargin);
                        break;
                    // Values outside the nine alignments center the image without the one-pixel
                    // shift.
                    default:
                        newY = target.Height / 2 - img.Height / 2; newX = target.Width / 2 - img.Width / 2;
                        break;
                }
                return new Rectangle(newX, newY, img.Width, img.Height);
            }
            else
                return new Rectangle(0, 0, 0, 0);
        }

        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        /// <summary>
        /// Enabled buttons use mForeColorBrush, which is kept in step with ForeColor. Disabled ones
        /// use the theme's disabled text brush.
        /// </summary>
        protected virtual Brush GetCaptionBrush()
        {
            Brush b;
            if (Enabled)
                b = mForeColorBrush;
            else
                b = mDisabledTextForegroundBrush;
            return b;
        }

        protected virtual void DrawBackground(PaintEventArgs e, Rectangle r)
        {
            // Disabled buttons get no background fill, so the parent color cleared in OnPaint
            // shows through.
            if (Enabled)
                ThemeManager.Get().FillButtonBackground(e.Graphics, r, GetBackColorBrush());
        }

        /// <summary>
        /// Pressed wins over hover: a held button shows the clicked color even while the pointer is
        /// over it.
        /// </summary>
        protected virtual Brush GetBackColorBrush()
        {
            if (mIsPressed)
                return mClickedBackColorBrush;
            else if (mbActive)
                return GetActiveBackColorBrush();
            else
                return GetNormalBackColorBrush();
        }

        private Brush GetNormalBackColorBrush()
        {
            // Built lazily so the brush matches the current BackColor. The BackColor setter nulls
            // it to force a rebuild.
            if (mNormalBackColorBrush == null)
            {
                mNormalBackColorBrush = BaseTheme.CreateBrush(GetButtonBackgroundColor());
            }

            return mNormalBackColorBrush;
        }

        private Brush GetActiveBackColorBrush()
        {
            // Recreated after ActiveColor changes, since that setter disposes and nulls the cached
            // brush.
            if (mActiveBackColorBrush == null)
            {
                mActiveBackColorBrush = BaseTheme.CreateBrush(GetActiveBackgroundColor());
            }

            return mActiveBackColorBrush;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(0, 0, Width, Height);

            // Parent must be set by the time the button paints, because its BackColor is read here
            // to clear the whole surface.
            e.Graphics.Clear(Parent.BackColor);

            ThemeManager.Get().SetupGraphics(e.Graphics);

            DrawBackground(e, bounds);

            // Regular buttons also keep clear of the theme border width. The other styles inset by
            // mPadding only.
            int offset = mPadding;
            if (mButtonStyle == I3ButtonStyle.Regular)
            {
                offset = ThemeManager.Get().GetThemeMetric(I3Metric.ControlBorderWidth) + mPadding;
            }
            Rectangle targetRectangle = Rectangle.Inflate(bounds, -offset, -offset);
            // Pressed content shifts one pixel down and right to look pushed in.
            if (mIsPressed)
                targetRectangle.Offset(1, 1);

            Image img = GetCurrentImage();
            Rectangle textRectangle = targetRectangle;
            if (img != null)
            {
                // The image is laid out against the full bounds, not the inset rectangle, so
                // GetImageBounds applies the padding itself.
                Rectangle r = GetImageBounds(bounds);
                if (mIsPressed)
                    r.Offset(1, 1);
                e.Graphics.DrawImage(img, r);
                // A left-aligned image moves the text start past the image plus its margin, and a
                // right-aligned image trims the text width instead. Top, middle and bottom center
                // leave the text over the full inset rectangle.
                int imageWidthWithMargin = r.Width + mImageMargin;
                if (ImageAlign == ContentAlignment.TopLeft || ImageAlign == ContentAlignment.MiddleLeft || ImageAlign == ContentAlignment.BottomLeft)
                {
                    textRectangle = new Rectangle(r.X + imageWidthWithMargin, targetRectangle.Y, targetRectangle.Width - imageWidthWithMargin, targetRectangle.Height);
                }
                else if (ImageAlign == ContentAlignment.TopRight || ImageAlign == ContentAlignment.MiddleRight || ImageAlign == ContentAlignment.BottomRight)
                {
                    textRectangle = new Rectangle(targetRectangle.X, targetRectangle.Y, targetRectangle.Width - imageWidthWithMargin, targetRectangle.Height);
                }
            }

            if (mButtonStyle == I3ButtonStyle.ContextMenu)
            {
                // Reserves TRIANGLE_DISTANCE_TO_BORDER plus mImageMargin, 8 + 5 = 13 pixels, on
                // the right so the caption doesn't run under the menu triangle.
                textRectangle = new Rectangle(textRectangle.X, textRectangle.Y, textRectangle.Width - (TRIANGLE_DISTANCE_TO_BORDER + mImageMargin), textRectangle.Height);
            }

            e.Graphics.DrawString(GetText(), Font, GetCaptionBrush(), textRectangle, mTextFormat);

            if (mButtonStyle == I3ButtonStyle.Regular)
            {
                ThemeManager.Get().DrawButtonBorder(e.Graphics, bounds, Enabled, mIsDefault);
            }

            if (Enabled && Focused)
            {
                // The inner focus border is drawn only for enabled, focused buttons, against the
                // effective background color from CalculateRealBackColor.
                ThemeManager.Get().DrawButtonInnerBorder(e.Graphics, bounds, CalculateRealBackColor(this), mButtonStyle == I3ButtonStyle.Regular);
            }

            if (mButtonStyle == I3ButtonStyle.ContextMenu)
            {
                e.Graphics.FillPolygon(GetCaptionBrush(), GetTrianglePoints());
            }
        }

        /// <summary>
        /// Virtual hook so derived buttons can paint a caption other than Text.
        /// </summary>
        protected virtual string GetText()
        {
            return Text;
        }

        /// <summary>
        /// Builds a small downward-pointing triangle near the right edge, starting at mid-height.
        /// For a 100x24 button the points are (92,12), (86,12) and the tip (89,15).
        /// </summary>
        protected Point[] GetTrianglePoints()
        {
            Point otherPoint1 = new Point(Width - TRIANGLE_DISTANCE_TO_BORDER, Height / 2);
            Point otherPoint2 = new Point(otherPoint1.X - TRIANGLE_WIDTH, otherPoint1.Y);
            Point thirdPoint = new Point((otherPoint1.X + otherPoint2.X) / 2, otherPoint1.Y + TRIANGLE_HEIGHT);

            Point[] points = new Point[3];
            points[0] = otherPoint1;
            points[1] = otherPoint2;
            points[2] = thirdPoint;

            return points;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Disabled buttons ignore the press and skip base handling, so MouseDown handlers are
            // not raised either.
            if (!Enabled) return;

            // Only the left button marks the press, but any button repaints.
            if (e.Button == MouseButtons.Left)
                mIsPressed = true;
            Invalidate();

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!Enabled) return;

            // Hover state is recomputed from the release point, because the pointer may have left
            // while the button was held. Only a left release inside the bounds clicks.
            Rectangle bounds = new Rectangle(0, 0, Width, Height);
            if (bounds.Contains(e.X, e.Y))
                mbActive = true;
            else
                mbActive = false;
            mIsPressed = false;

            Invalidate();

            base.OnMouseUp(e);

            // Click is raised after base.OnMouseUp, so MouseUp handlers run before Click handlers.
            if (mbActive && e.Button == MouseButtons.Left)
                InternalClick();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Hover drives the active background and the tooltip. Base is not called, so
            // subscribers to MouseEnter and MouseLeave on this control are not notified.
            mbActive = true;
            Invalidate();
            ShowToolTip();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mbActive = false;
            Invalidate();
            HideToolTip();
        }

        /// <summary>
        /// A transparent BackColor is swapped for the theme's Transparent color so a brush can be
        /// created from it.
        /// </summary>
        protected Color GetButtonBackgroundColor()
        {
            return BackColor == Color.Transparent ? ThemeManager.Get().GetThemeColor(ThemeColor.Transparent) : BackColor;
        }

        protected Color GetActiveBackgroundColor()
        {
            // Color.Empty, the default, means no override, and the theme's active background is
            // used.
            if (mActiveColor != Color.Empty)
                return mActiveColor;

            return ThemeManager.Get().GetThemeColor(ThemeColor.ButtonActiveBackground);
        }

        /// <summary>
        /// Control's own click detection reaches here and is dropped, so Click fires only from
        /// InternalClick.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // Do nothing, clicks are raised through InternalClick
        }

        protected void InternalClick()
        {
            if (!Enabled) return;

            // Set the dialog result the parent form
            Form f = FindForm();
            // The form's DialogResult is assigned even when it is None. Any other value closes a
            // modal form.
            if (f != null)
                f.DialogResult = mDialogResult;

            // ContextMenu style opens the menu just below the button's bottom-left corner instead
            // of raising Click.
            if (ButtonStyle == I3ButtonStyle.ContextMenu)
            {
                if (ContextMenu != null)
                    ContextMenu.Show(this, new Point(0, Height));
            }
            else
                base.OnClick(EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // KeyData includes modifiers, so Shift+Space or Ctrl+Return don't match these cases.
            switch (e.KeyData)
            {
                case Keys.Return:
                case Keys.Space:
                    mIsPressed = true;
                    break;
            }
            Invalidate();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            switch (e.KeyData)
            {
                // Space clicks on release whether or not its key-down was seen by this button.
                case Keys.Space:
                    InternalClick();
                    mIsPressed = false;
                    break;
                case Keys.Return:
                    // Return clicks only if its key-down reached this button and set mIsPressed.
                    if (mIsPressed)
                        InternalClick();
                    mIsPressed = false;
                    break;
            }
            Invalidate();
        }

        #region IButtonControl Interface
        public DialogResult DialogResult
        {
            get { return mDialogResult; }
            set { mDialogResult = value; }
        }

        public void PerformClick()
        {
            // CanSelect is false when the button or a parent is hidden or disabled, and
            // PerformClick then does nothing.
            if (CanSelect)
                InternalClick();
        }

        public void NotifyDefault(bool value)
        {
            // Called by the form when this button becomes or stops being its accept button.
            // OnPaint passes the flag to DrawButtonBorder.
            mIsDefault = value;
            Invalidate();
        }
        #endregion

        protected virtual Image GetCurrentImage()
        {
            // The disabled image is used only when the button is disabled and one is set.
            // Otherwise the normal image is used, which may be null.
            return (Enabled || mDisabledImage == null) ? mImage : mDisabledImage;
        }

        private void ShowToolTip()
        {
            // Tooltips show only for Plain style and non-empty text. HideToolTip clears them when
            // the pointer leaves.
            if (mToolTipText != null && mToolTipText != string.Empty && ButtonStyle == I3ButtonStyle.Plain)
            {
                mToolTip.Active = true;
                mToolTip.SetToolTip(this, mToolTipText);
            }
        }

        private void HideToolTip()
        {
            mToolTip.RemoveAll();
            mToolTip.Active = false;
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment ImageAlign
        {
            get    { return mImageAlign; }
            set
            {
                mImageAlign = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        [Localizable(true)]
        public string TooltipText
        {
            get
            {
                return mToolTipText;
            }
            set
            {
                mToolTipText = value;
            }
        }

        public I3ButtonStyle ButtonStyle
        {
            get
            {
                return mButtonStyle;
            }
            set
            {
                mButtonStyle = value;
                Invalidate();
            }
        }


        [Localizable(true)]
        [DefaultValue(null)]
        public Image Image
        {
            get
            {
                return mImage;
            }
            set
            {
                mImage = value;
                Invalidate();
            }
        }

        [DefaultValue(null)]
        [Localizable(true)]
        public Image ImageDisabled
        {
            get
            {
                return mDisabledImage;
            }
            set
            {
                mDisabledImage = value;
                Invalidate();
            }
        }

        [Localizable(true)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Keeps mHighlightFont a bold copy of the current font, disposing the previous one
                // first.
                TryDisposeObject(mHighlightFont);
                mHighlightFont = new Font(Font, FontStyle.Bold);
            }
        }

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // Equal values return early, so the cached brush survives repeated assignments of
                // the same color.
                if (BackColor == value)
                    return;

                base.BackColor = value;
                // The next paint rebuilds the normal brush lazily from the new color.
                TryDisposeObject(mNormalBackColorBrush);
                mNormalBackColorBrush = null;
                Invalidate();
            }
        }

        public Color ActiveColor
        {
            get
            {
                return mActiveColor;
            }
            set
            {
                if (mActiveColor == value)
                    return;

                mActiveColor = value;
                TryDisposeObject(mActiveBackColorBrush);
                mActiveBackColorBrush = null;
                Invalidate();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
                TryDisposeObject(mForeColorBrush);
                // Unlike the background brushes, the foreground brush is rebuilt right away.
                mForeColorBrush = BaseTheme.CreateBrush(value);
                Invalidate();
            }
        }

        public StringTrimming Trimming
        {
            get
            {
                return mTextFormat.Trimming;
            }
            set
            {
                mTextFormat.Trimming = value;
                Invalidate();
            }
        }

        /// <summary>
        /// True while the left mouse button, Return or Space holds the button down. It selects the
        /// clicked background and the one-pixel content shift.
        /// </summary>
        protected bool mIsPressed = false;
        protected bool mIsDefault = false;
        protected DialogResult mDialogResult = DialogResult.None;

        protected I3ButtonStyle mButtonStyle = I3ButtonStyle.Regular;
        protected ContentAlignment mImageAlign = ContentAlignment.MiddleLeft;

        /// <summary>
        /// Hover state: set on mouse enter, cleared on mouse leave and recomputed on mouse up.
        /// </summary>
        protected bool mbActive = false;
        private Color mActiveColor = Color.Empty;

        protected Image mImage;
        protected Image mDisabledImage;

        private int mImageMargin = 5;

        protected Font mHighlightFont;
        private ToolTip mToolTip;

        protected Brush mActiveBackColorBrush;
        protected Brush mClickedBackColorBrush;
        protected Brush mNormalBackColorBrush;
        protected Brush mForeColorBrush;
        protected Brush mDisabledTextForegroundBrush;

        /// <summary>
        /// Triangle size and its gap from the right edge, in pixels. The gap also narrows the
        /// caption in ContextMenu style.
        /// </summary>
        private int TRIANGLE_WIDTH = 6;
        private int TRIANGLE_HEIGHT = 3;
        private int TRIANGLE_DISTANCE_TO_BORDER = 8;
        private string mToolTipText;
    }
}

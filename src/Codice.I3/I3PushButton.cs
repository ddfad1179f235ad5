/*
 * A toggle button built on I3Button that flips between Normal and Pressed on each left-button
 * release. While pressed, it paints with its own background and caption brushes and may show a
 * separate image and text. The base class's painting asks this class for brush, image and text
 * through the overridden getters, so mState drives every pressed-state difference. Both pushed
 * brushes are rebuilt when their colors change and released with the button.
 */
#region Using directives

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Text;
using System.ComponentModel.Design;

#endregion

namespace Codice.I3
{   
    public class I3PushButton : I3Button
    {
        //////////////////////////////////////////////////////////////////////
        // I3PushButton: Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="I3PushButton"/> class.
        /// </summary>
        public I3PushButton()
        {
            // Assigning through the properties, not the fields, is what creates the two pushed
            // brushes.
            PushedBackColor = ThemeManager.Get().GetThemeColor(ThemeColor.ButtonPushedBackground);
            PushedForeColor = ThemeManager.Get().GetThemeColor(ThemeColor.CaptionActiveText);
        }

        //////////////////////////////////////////////////////////////////////
        // I3PushButton: Methods

        protected override void Dispose(bool disposing)
        {
            // Both brushes are released whatever the disposing flag is.
            TryDisposeObject(mPushedForeBrush);
            TryDisposeObject(mPushedBackBrush);

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets if this <see cref="I3PushButton"/> has state Pressed
        /// </summary>
        public bool Pushed
        {
            get
            {
                // Any state other than Pressed reads as false.
                return mState == I3PushButtonState.Pressed;
            }
            set
            {
                if (value)
                {
                    // Goes through State so that the change repaints.
                    State = I3PushButtonState.Pressed;
                }
                else
                {
                    State = I3PushButtonState.Normal;
                }
            }
        }

        public I3PushButtonState State
        {
            get
            {
                return mState;
            }
            set
            {
                // Any enum value is stored. For the brushes, every non-Normal value acts like
                // Pressed; for image and text, only Pressed does.
                mState = value;

                Invalidate();
            }
        }
        /// <summary>
        /// The image which will be used when the button is pushed.
        /// </summary>
        [Localizable(true)]
        [DefaultValue(null)]
        public Image PushedImage
        {
            get { return mPushedImage; }
            set
            {
                mPushedImage = value;
                Invalidate();
            }
        }
        /// <summary>
        /// The text which will be used when the button is pushed.
        /// </summary>
        [DefaultValue(null)]
        [Localizable(true)]
        public string PushedText
        {
            get { return mPushedText; }
            set
            {
                mPushedText = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Get or sets the background color of this <see cref="I3PushButton"/> when it is pushed.
        /// </summary>
        public Color PushedBackColor
        {
            get { return mPushedBackColor; }
            set
            {
                mPushedBackColor = value;

                // The old brush is disposed before a new one replaces it, so repeated color
                // changes do not pile up brushes.
                TryDisposeObject(mPushedBackBrush);
                mPushedBackBrush = BaseTheme.CreateBrush(mPushedBackColor);

                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the color of the title of this <see cref="I3PushButton"/> when it is Pushed.
        /// </summary>
        public Color PushedForeColor
        {
            get { return mPushedForeColor; }
            set
            {
                mPushedForeColor = value;

                TryDisposeObject(mPushedForeBrush);
                mPushedForeBrush = BaseTheme.CreateBrush(mPushedForeColor);

                Invalidate();
            }
        }

        protected override Brush GetBackColorBrush()
        {
            if (mState == I3PushButtonState.Normal)
            {
                return base.GetBackColorBrush();
            }

            return mPushedBackBrush;
        }
        protected override void DrawBackground(PaintEventArgs e, Rectangle r)
        {
            // When disabled, no background is filled here. Otherwise the themed fill uses the
            // brush chosen by the current state.
            if (Enabled)
            {
                ThemeManager.Get().FillButtonBackground(e.Graphics, r, GetBackColorBrush());
            }
        }

        protected override Brush GetCaptionBrush()
        {
            if (mState == I3PushButtonState.Normal)
            {
                return base.GetCaptionBrush();
            }
            else
            {
                return mPushedForeBrush;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Only the left button toggles: Normal goes to Pressed on one release and back to
            // Normal on the next, while other buttons leave the state alone.
            if (e.Button == MouseButtons.Left)
            {
                if (mState == I3PushButtonState.Normal)
                {
                    // The field is set directly instead of through State, so no Invalidate is
                    // issued here. The toggle runs before base.OnMouseUp, so that call already
                    // sees the new state.
                    mState = I3PushButtonState.Pressed;
                }
                else
                {
                    mState = I3PushButtonState.Normal;
                }
            }

            base.OnMouseUp(e);
        }

        /// <summary>
        /// Retrieves the right image depending on the state of this <see cref="I3PushButton"/>.
        /// </summary>
        /// <returns></returns>
        protected override Image GetCurrentImage()
        {
            // Priority runs disabled image, then pushed image, then mImage. So a disabled, pressed
            // button with no disabled image still shows the pushed image.
            if (!Enabled && mDisabledImage != null)
            {
                return mDisabledImage;
            }
            else if (mState == I3PushButtonState.Pressed && mPushedImage != null)
            {
                return mPushedImage;
            }
            else
            {
                return mImage;
            }
        }
        protected override string GetText()
        {
            // Null or empty pushed text falls back to Text, so leaving PushedText unset gives both
            // states the same caption.
            if (mState == I3PushButtonState.Pressed && mPushedText != null && mPushedText != string.Empty)
            {
                return mPushedText;
            }
            else
            {
                return Text;
            }
        }

        protected I3PushButtonState mState = I3PushButtonState.Normal;

        protected Image mPushedImage;
        protected string mPushedText;
        protected Color mPushedBackColor;
        protected Brush mPushedBackBrush;
        protected Color mPushedForeColor;
        protected Brush mPushedForeBrush;
    }
}

/*
 * Covers a target control with an overlay that shows a dimmed snapshot of it, an image centered in
 * a child PictureBox, and a caption beneath. When the overlay becomes visible, or the target
 * resizes while it is visible, UpdateContent copies the target's bounds and paints the target into
 * mBackImage through its own paint handlers. It tints that bitmap with a half transparent black
 * brush, then crops the picture box's share into the box's background so the image sits over the
 * snapshot. OnPaint draws the matching clip region of the snapshot plus the caption. TargetControl
 * must be set before showing for this to take effect.
 */
#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using Codice.Utils;

#endregion

namespace Codice.I3
{
    public class I3OverlayAnimation : Control
    {
        //////////////////////////////////////////////////////////////////////
        // I3OverlayAnimation: Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="I3OverlayAnimation"/> class.
        /// </summary>
        public I3OverlayAnimation()
        {
            // Prevents any internal flickering
            SetStyle(
            ControlStyles.UserPaint |
            ControlStyles.Opaque |
            ControlStyles.AllPaintingInWmPaint, true);

            // Alpha 127 of 255 makes black about half opaque. This brush darkens the captured
            // snapshot and is released in Dispose.
            mBackBrush = BaseTheme.CreateBrush(Color.FromArgb(127, Color.Black));
            mAnimationPictureBox = new PictureBox();
            // The box starts at 200×200 at the origin until InitializeAnimation sizes it to the
            // image. It stays hidden until the first paint outside the designer.
            mAnimationPictureBox.SetBounds(0, 0, 200, 200);
            Controls.Add(mAnimationPictureBox);
            mAnimationPictureBox.Visible = false;
            mCenteredStringFormat = new StringFormat();
            mCenteredStringFormat.Alignment = StringAlignment.Center;
        }
        /// <summary>
        /// Pictures shown in the animation.
        /// </summary>
        /// <value></value>
        public Image Image
        {
            get
            {
                return mAnimationPictureBox.Image;
            }
            set
            {
                mAnimationPictureBox.Image = value;
                // Setting the image recenters and resizes the box at once, using the overlay's
                // current Bounds.
                InitializeAnimation();
            }
        }

        /// <summary>
        /// Disposes resource associated with this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The brush, snapshot and string format are released whatever the disposing flag is.
            // Unhooking from the target's Resize event happens only when disposing is true,
            // through the TargetControl setter.
            I3Control.TryDisposeObject(mBackBrush);
            I3Control.TryDisposeObject(mBackImage);
            I3Control.TryDisposeObject(mCenteredStringFormat);

            if (disposing)
                TargetControl = null;

            base.Dispose(disposing);
        }
        /// <summary>
        /// Indicates if this control is being shown on the designer.
        /// </summary>
        private bool IsDesignerHosted
        {
            get
            {
                // Walks up the parent chain because a nested control's own Site can be null while
                // an ancestor is hosted in the designer.
                for (Control ctrl = this; ctrl != null; ctrl = ctrl.Parent)
                {
                    if (ctrl.Site != null && ctrl.Site.DesignMode == true)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Initializes the animation picture box.
        /// </summary>
        protected void InitializeAnimation()
        {
            // Only the size of Bounds matters here. The box's location is relative to this
            // overlay, which SetupBounds places over the target.
            Rectangle r = GetCenteredImage(Bounds);
            mAnimationPictureBox.SetBounds(r.X, r.Y, r.Width, r.Height);
        }
        /// <summary>
        /// Set up the bounds of this control.
        /// </summary>
        protected void SetupBounds()
        {
            if (mBackControl != null)
            {
                Rectangle r = mBackControl.Bounds;
                // Takes the target's Bounds, which are in its parent's coordinates, so the overlay
                // lines up with it when both share that parent.
                SetBounds(r.X, r.Y, r.Width, r.Height);
                InitializeAnimation();
            }
        }
        /// <summary>
        /// Caption shown below the picture of the <see cref="I3OverlayAnimation"/>
        /// </summary>
        [DefaultValue("")]
        [Localizable(true)]
        public string Caption
        {
            get
            {
                return mCaption;
            }
            set
            {
                mCaption = value;
                // Only the caption strip is repainted. It lies 10 pixels below the picture box,
                // spans the full width and is 30 pixels tall.
                Invalidate(GetCaptionRectangle());
            }
        }
        /// <summary>
        /// Gets the centered image.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <returns></returns>
        protected virtual Rectangle GetCenteredImage(Rectangle target)
        {
            if (Image != null)
            {
                // Example: a 400×300 target and a 64×48 image give x = 200 − 32 = 168 and y = 150
                // − 24 = 126, then mPadding is added to both. With no image, the zero rectangle
                // collapses the box.
                int y = target.Height / 2 - Image.Height / 2;
                int x = target.Width / 2 - Image.Width / 2;

                return new Rectangle(x + mPadding, y + mPadding, Image.Width, Image.Height);
            }
            else
                return new Rectangle(0, 0, 0, 0);
        }
        /// <summary>
        /// The <see cref="System.Windows.Forms.Control"/> which will be mimicked.
        /// </summary>
        public Control TargetControl
        {
            get
            {
                return mBackControl;
            }
            set
            {
                // The old target's handler is removed before the field changes, so a previous
                // target no longer triggers UpdateContent. Setting the same instance again unhooks
                // and rehooks it, leaving one subscription.
                if (mBackControl != null)
                    mBackControl.Resize -= new EventHandler(BackControl_Resize);

                mBackControl = value;

                if (mBackControl != null)
                    mBackControl.Resize += new EventHandler(BackControl_Resize);
            }
        }
        /// <summary>
        /// Fills the control background.
        /// </summary>
        protected void FillBackground(PaintEventArgs e)
        {
            if (mBackImage != null)
            {
                Rectangle r = new Rectangle(0, 0, mBackImage.Width, mBackImage.Height);

                // Only the invalidated clip region is copied, at the same source and destination
                // coordinates. This works because the snapshot has the target's size and the
                // overlay sits over the target at that size.
                Rectangle sel = e.ClipRectangle;

                e.Graphics.DrawImage(
                    mBackImage,
                    sel,
                    sel.X, sel.Y,
                    sel.Width, sel.Height,
                    GraphicsUnit.Pixel);
            }
        }
        /// <summary>
        /// Paints this control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The picture box is revealed on the first paint outside the designer, not in the
            // constructor.
            if (!mAnimationPictureBox.Visible)
            {
                if (!IsDesignerHosted)
                {
                    mAnimationPictureBox.Visible = true;
                }
            }

            FillBackground(e);
            DrawCaption(e);
        }
        /// <summary>
        /// Gets the caption rectangle.
        /// </summary>
        /// <returns></returns>
        protected Rectangle GetCaptionRectangle()
        {
            // Positioned from the picture box's Bottom, so it follows the box whenever
            // InitializeAnimation recenters it.
            Rectangle r = new Rectangle(
                0,
                mAnimationPictureBox.Bottom + 10,
                Width,
                30);

            return r;
        }
        /// <summary>
        /// Draws the caption.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected virtual void DrawCaption(PaintEventArgs e)
        {
            // An empty caption skips drawing. Otherwise the text is centered horizontally in the
            // 30-pixel strip by mCenteredStringFormat.
            if (Caption != "")
            {
                e.Graphics.DrawString(Caption, Font, Brushes.LightGray, GetCaptionRectangle(), mCenteredStringFormat);
            }
        }
        /// <summary>
        /// Fills the background image with a plain color.
        /// </summary>
        protected void CaptureBackgroundDefault()
        {
            // Gives a plain light gray snapshot of the target's size instead of a picture of it.
            // Zero-sized targets are skipped because a Bitmap cannot be created with a zero
            // dimension.
            if (mBackControl == null)
                return;

            if (mBackControl.Width < 1 || mBackControl.Height < 1)
                return;

            if (mBackImage != null)
                mBackImage.Dispose();

            mBackImage = new Bitmap(mBackControl.Width, mBackControl.Height);

            Graphics g = Graphics.FromImage(mBackImage);

            g.FillRectangle(Brushes.LightGray, 0, 0, mBackImage.Width, mBackImage.Height);

            g.Dispose();
        }
        /// <summary>
        /// The capture UpdateContent uses. It runs the target's background and foreground painting
        /// into an offscreen bitmap through InvokePaintBackground and InvokePaint, then tints the
        /// whole bitmap.
        /// </summary>
        protected void CaptureBackground3()
        {
            if (mBackControl == null)
                return;

            if (mBackControl.Width < 1 || mBackControl.Height < 1)
                return;

            if (mBackImage != null)
                mBackImage.Dispose();

            mBackImage = new Bitmap(mBackControl.Width, mBackControl.Height);

            Graphics g = Graphics.FromImage(mBackImage);

            Rectangle r = new Rectangle(0,0,mBackControl.Width,mBackControl.Height);
            PaintEventArgs e = new PaintEventArgs(g, r);
            try
            {
                InvokePaintBackground(mBackControl, e);
                InvokePaint(mBackControl, e);
                // Resets any transform the target's painting left on the shared Graphics, so the
                // tint covers the bitmap from its origin.
                g.ResetTransform();
                g.FillRectangle(mBackBrush, r);
            }
            finally
            {
                // The Graphics is released even if the target's paint code throws; the bitmap
                // stays in mBackImage.
                g.Dispose();
            }
        }
        /// <summary>
        /// Asks the target window to render its client and non-client areas into the bitmap's
        /// device context with WM_PRINT, then tints an area of this overlay's size.
        /// </summary>
        protected void CaptureBackground2()
        {
            if (mBackControl == null)
                return;

            if (mBackControl.Width < 1 || mBackControl.Height < 1)
                return;

            if (mBackImage != null)
                mBackImage.Dispose();

            mBackImage = new Bitmap(mBackControl.Width, mBackControl.Height);

            Graphics g = Graphics.FromImage(mBackImage);

            // PRF_NONCLIENT | PRF_CLIENT is 0x2 | 0x4 = 0x6, passed as the message's lParam.
            int lParam = (int)(PRF_NONCLIENT | PRF_CLIENT);

            IntPtr hdc = g.GetHdc();
            IntPtr hr = new IntPtr(lParam);

            SendMessage(mBackControl.Handle, I3OverlayAnimation.WM_PRINT, hdc, hr);

            // The HDC must be released before GDI+ draws on g again.
            g.ReleaseHdc(hdc);

            g.FillRectangle(mBackBrush, 0, 0, Width, Height);

            g.Dispose();
        }
        /// <summary>
        /// Captures the background of the main form.
        /// </summary>
        protected void CaptureBackground()
        {
            // Copies the target window's on-screen pixels from its window DC with BitBlt, so
            // whatever is visible in that screen area is captured.
            if (mBackControl != null)
            {
                if (mBackImage != null)
                    mBackImage.Dispose();

                mBackImage = new Bitmap(mBackControl.Width, mBackControl.Height);

                Graphics g = Graphics.FromImage(mBackImage);

                IntPtr hdc = g.GetHdc();
                IntPtr hdcc = GetDC(mBackControl.Handle);

                BitBlt(
                    hdc,
                    0, 0, 
                    mBackImage.Width, mBackImage.Height,
                    hdcc,
                    0, 0,
                    0x00CC0020); // SRCCOPY

                // Both the window DC from GetDC and the bitmap's HDC are given back before the
                // tint is drawn.
                ReleaseDC(mBackControl.Handle, hdcc);
                g.ReleaseHdc(hdc);

                g.FillRectangle(mBackBrush, 0, 0, Width, Height);

                g.Dispose();
            }
        }
        /// <summary>
        /// Sets the picture box background.
        /// </summary>
        protected void SetPictureBoxBackground()
        {
            if (mBackImage != null)
            {
                // Fills a bitmap the size of the box with the snapshot region under the box. For a
                // box at (168,126) sized 64×48, that 64×48 region is copied, so transparent pixels
                // in the image show the dimmed snapshot.
                Bitmap bm = new Bitmap(mAnimationPictureBox.Width, mAnimationPictureBox.Height);
                Graphics g = Graphics.FromImage(bm);

                Rectangle dest = new Rectangle(0, 0, bm.Width, bm.Height);
                Rectangle sel = mAnimationPictureBox.Bounds;

                g.DrawImage(
                    mBackImage,
                    dest,
                    sel.X, sel.Y,
                    sel.Width, sel.Height,
                    GraphicsUnit.Pixel);
                g.Dispose();

                // The previous background bitmap is disposed before it is replaced.
                I3Control.TryDisposeObject(mAnimationPictureBox.BackgroundImage);
                mAnimationPictureBox.BackgroundImage = bm;
            }
        }
        #region DLLImports

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(
            IntPtr hdcDest, // handle to destination DC
            int nXDest,  // x-coord of destination upper-left corner
            int nYDest,  // y-coord of destination upper-left corner
            int nWidth,  // width of destination rectangle
            int nHeight, // height of destination rectangle
            IntPtr hdcSrc,  // handle to source DC
            int nXSrc,   // x-coordinate of source upper-left corner
            int nYSrc,   // y-coordinate of source upper-left corner
            System.Int32 dwRop  // raster operation code
            );

        [DllImport("User32.DLL")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("User32.DLL")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);


        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);



        #endregion

        #region DLLVariables

        public const int WM_PRINT = 0x0317;
        
        #endregion

        /// <summary>
        /// Updates the content.
        /// </summary>
        protected void UpdateContent()
        {
            // Order matters: bounds and box position come first, then the new snapshot, then the
            // crop that reads the box's Bounds from that snapshot.
            SetupBounds();
            CaptureBackground3();
            SetPictureBoxBackground();
        }

        //////////////////////////////////////////////////////////////////////
        // I3OverlayAnimation: Inherited methods

        /// <summary>
        /// Forces the controls to update its bounds and background when it is shown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                UpdateContent();
            }
            else
            {
                // When hidden, the overlay shrinks to 1×1. The next show restores the target's
                // size through SetupBounds.
                Size = new Size(1, 1);
            }

            base.OnVisibleChanged(e);
        }

        //////////////////////////////////////////////////////////////////////
        // I3OverlayAnimation: Event Handlers

        private void BackControl_Resize(object sender, EventArgs e)
        {
            // A resize while hidden is ignored, because the content is rebuilt on the next show
            // anyway.
            if (Visible)
            {
                UpdateContent();
                // Forces a full repaint because the snapshot changed even if the overlay's size
                // did not.
                Invalidate();
            }
        }

        public const long PRF_NONCLIENT = 0x00000002L;  /* Draw the non-client area. */
        public const long PRF_CLIENT = 0x00000004L;  /* Draw the client area. */
        protected int mPadding = 0;
        protected string mCaption = "";

        protected Control mBackControl;
        protected Bitmap mBackImage;
        protected Brush mBackBrush;

        protected PictureBox mAnimationPictureBox;
        protected StringFormat mCenteredStringFormat;
    }
}

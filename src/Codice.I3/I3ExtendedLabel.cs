/*
 * Label that hands text layout, drawing and hit testing to a wiki text renderer, keeping the
 * renderer's text, font and size in step with the control. When the mouse moves over an object the
 * renderer reports, the cursor becomes a hand. Releasing the mouse over one raises LinkClicked
 * with that string. TextBoundsChanged fires from resizes that change the rendered text height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Codice.I3
{
    public class I3ExtendedLabel : Control
    {
        public event LinkEventHandler LinkClicked;
        public event EventHandler TextBoundsChanged;

        public I3ExtendedLabel()
            : base()
        {
            mRenderer = new I3WikiTextRenderer(String.Empty, this.Font);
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
                mRenderer.BaseFont = this.Font;
                Invalidate();
            }
        }

        public override String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                mRenderer.Text = this.Text;
                Invalidate();
            }
        }

        public Rectangle TextBounds
        {
            get
            {
                return mRenderer.TextBounds;
            }
        }


        #region Overrides

        protected override void OnFontChanged(EventArgs e)
        {
            // Also covers font changes inherited from the parent, which reach OnFontChanged
            // without going through the Font setter.
            mRenderer.BaseFont = this.Font;
            base.OnFontChanged(e);
        }

        protected override void  OnPaint(PaintEventArgs e)
        {
            // The renderer draws everything. Base is not called, so no Paint event is raised.
            mRenderer.Render(e.Graphics);
        }

        protected override void  OnResize(EventArgs e)
        {
            // Renderer bounds are set before TextBounds is read below.
            mRenderer.Bounds = new Rectangle(0,0, this.Bounds.Width, this.Bounds.Height);
            Invalidate();

            base.OnResize(e);

            // Only a height change fires the event. mLastTextBounds starts empty, so the first
            // resize that yields a non-zero text height fires it.
            if (mLastTextBounds.Height != this.TextBounds.Height)
            {
                OnTextBoundsChanged(e);
                mLastTextBounds = TextBounds;
            }
        }

        protected override void  OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        protected override void  OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Releasing any mouse button over an object counts as a link click. Elsewhere
            // GetObjectAt returns null and nothing is raised.
            String link = mRenderer.GetObjectAt(e.X, e.Y);
            if (link == null)
                return;

            OnLinkClicked(link);
        }

        protected override void  OnMouseMove(MouseEventArgs e)
        {
            if (mRenderer.GetObjectAt(e.X, e.Y) != null)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;

            base.OnMouseMove (e);
        }
        #endregion

        #region OnEventHandlers
        private void OnLinkClicked(String link)
        {
            // Delegate our event
            if (LinkClicked != null)
                LinkClicked(this, link);
        }

        private void OnTextBoundsChanged(EventArgs e)
        {
            if (TextBoundsChanged != null)
                TextBoundsChanged(this, e);
        }
        #endregion

        private I3TextRenderer mRenderer;
        private Rectangle mLastTextBounds = Rectangle.Empty;
    }
}

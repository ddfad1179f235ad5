/*
 * Label that draws its text with a chosen TextRenderingHint, ClearTypeGridFit by default, and can
 * size its width to its text. The same hint is applied when painting and when measuring, so the
 * measured width matches the drawn text.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace Codice.I3
{
    public class I3Label : Label
    {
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
                // Width follows each text change only while AutoWidth is on.
                UpdateWidth();
            }
        }

        public bool AutoWidth
        {
            get
            {
                return mAutoWidth;
            }
            set
            {
                mAutoWidth = value;
                UpdateWidth();
            }
        }

        [DefaultValue(System.Drawing.Text.TextRenderingHint.ClearTypeGridFit)]
        public TextRenderingHint TextRenderingHint
        {
            get 
            {
                return mTextRenderingHint;
            }
            set
            {
                mTextRenderingHint = value;
                Invalidate();
            }
        }

        public I3Label()
        {
            BackColor = Color.Transparent;
        }

        protected void SetupGraphics(System.Drawing.Graphics g)
        {
            g.TextRenderingHint = mTextRenderingHint;
        }

        protected override void  OnPaint(PaintEventArgs e)
        {
            SetupGraphics(e.Graphics);
            base.OnPaint(e);
        }

        protected void UpdateWidth()
        {
            // Reading Handle creates the window handle if it doesn't exist yet. Example: a
            // measured width of 57.2 becomes 58. Empty text or AutoWidth off leaves Width
            // unchanged, but the label still repaints.
            if (mAutoWidth && Text.Length > 0)
            {
                using (Graphics graph = Graphics.FromHwnd(Handle))
                {
                    SetupGraphics(graph);
                    SizeF textSize = graph.MeasureString(Text, Font);
                    Width = (int)System.Math.Ceiling(textSize.Width);
                }
            }
            Invalidate();
        }

        protected bool mAutoWidth = false;
        protected TextRenderingHint mTextRenderingHint = TextRenderingHint.ClearTypeGridFit;
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class I3ControlTests
    {
        class Disposable : IDisposable
        {
            public int Count;
            public bool Throw;
            public void Dispose()
            {
                Count++;
                if (Throw)
                    throw new InvalidOperationException();
            }
        }

        [Fact]
        public void HelpersFindColoursAndFocusThroughTheControlTree()
        {
            using (Form form = new Form())
            {
                Panel outer = new Panel();
                outer.BackColor = Color.DarkBlue;
                Panel inner = new Panel();
                inner.BackColor = Color.Transparent;
                TextBox box = new TextBox();
                inner.Controls.Add(box);
                outer.Controls.Add(inner);
                form.Controls.Add(new Button());
                form.Controls.Add(outer);
                form.Show();
                box.Focus();
                Application.DoEvents();

                Assert.Equal(Color.DarkBlue, I3Control.CalculateRealBackColor(inner));
                Assert.Equal(Color.White, I3Control.GetContrastColor(I3Control.CalculateRealBackColor(inner)));
                Assert.Equal(Color.Black, I3Control.GetContrastColor(Color.LightYellow));
                Assert.Same(box, I3Control.GetFocusedControl(form.Controls));
                Assert.Null(I3Control.GetFocusedControl(inner.Controls[0].Controls));
            }
        }

        [Fact]
        public void TryDisposeObjectSkipsNullAndSwallowsErrors()
        {
            Disposable failing = new Disposable();
            failing.Throw = true;

            I3Control.TryDisposeObject(null);
            I3Control.TryDisposeObject(failing);

            Assert.Equal(1, failing.Count);
        }

        [Fact]
        public void DrawVerticallyCenteredStringDrawsInTheMiddleAndSkipsEmptyText()
        {
            using (Bitmap bmp = new Bitmap(100, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                g.Clear(Color.White);
                I3Control.DrawVerticallyCenteredString(null, font, g, new Rectangle(0, 0, 100, 60), Brushes.Black);
                I3Control.DrawVerticallyCenteredString("", font, g, new Rectangle(0, 0, 100, 60), Brushes.Black);
                Assert.Equal(Rectangle.Empty, InkBounds(bmp));

                I3Control.DrawVerticallyCenteredString("MMM", font, g, new Rectangle(0, 0, 100, 60), Brushes.Black);
                Rectangle ink = InkBounds(bmp);
                Assert.InRange(ink.Top + ink.Height / 2, 25, 35);
                Assert.True(ink.Left < 10);
            }
        }

        class TextControl : I3Control
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(Color.White);
                e.Graphics.DrawString("MM", Font, Brushes.Black, ClientRectangle, mTextFormat);
            }
        }

        [Fact]
        public void TextAlignMovesTheDrawnText()
        {
            using (TextControl control = new TextControl())
            using (Bitmap bmp = new Bitmap(200, 60))
            {
                control.Size = new Size(200, 60);
                Assert.Equal(ContentAlignment.MiddleLeft, control.TextAlign);
                control.Padding = 3;
                Assert.Equal(3, control.Padding);

                control.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 60));
                Rectangle left = InkBounds(bmp);

                control.TextAlign = ContentAlignment.BottomRight;
                control.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 60));
                Rectangle bottomRight = InkBounds(bmp);

                Assert.True(left.Left < 10);
                Assert.True(bottomRight.Right > 190);
                Assert.True(bottomRight.Bottom > left.Bottom);
            }
        }

        internal static Rectangle InkBounds(Bitmap bmp)
        {
            int white = Color.White.ToArgb();
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    if (bmp.GetPixel(x, y).ToArgb() == white)
                        continue;
                    left = Math.Min(left, x); top = Math.Min(top, y);
                    right = Math.Max(right, x); bottom = Math.Max(bottom, y);
                }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }
    }
}

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.CircularProgress;
using Xunit;

namespace Codice.I3.Tests
{
    public class CircularProgressTests
    {
        static Bitmap PaintLayer(BaseDrawingLayer layer)
        {
            Bitmap bmp = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                layer.Paint(new PaintEventArgs(g, new Rectangle(0, 0, 200, 200)));
            }
            return bmp;
        }

        static Bitmap PaintText(string text, Font font)
        {
            Bitmap bmp = new Bitmap(200, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush brush = new SolidBrush(Color.FromArgb(127, 255, 255, 255)))
            using (StringFormat format = new StringFormat())
            {
                g.Clear(Color.Black);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, brush, new Rectangle(0, 0, 200, 200), format);
            }
            return bmp;
        }

        [Fact]
        public void ProgressValueMovesTheProgressLayersAndThePercentText()
        {
            using (CircularProgressBar bar = new CircularProgressBar())
            {
                bar.ProgressValue = 250;

                ProgressDrawingLayer texture = (ProgressDrawingLayer)bar.Layers[2];
                ProgressDrawingLayer leading = (ProgressDrawingLayer)bar.Layers[3];
                ProgressDrawingTextLayer percent = (ProgressDrawingTextLayer)bar.Layers[4];

                Assert.Equal(250, bar.ProgressValue);
                // a quarter of the circle, from the top, clockwise
                Assert.True(texture.Shape.IsVisible(150, 50));
                Assert.False(texture.Shape.IsVisible(150, 150));
                Assert.False(texture.Shape.IsVisible(50, 50));
                Assert.True(leading.Shape.IsVisible(179, 104));
                using (Bitmap drawn = PaintLayer(percent))
                using (Bitmap expected = PaintText("25", percent.Font))
                    Assert.True(TextRendererTests.SamePixels(expected, drawn));

                bar.ProgressValue = 750;
                Assert.True(texture.Shape.IsVisible(50, 150));
                Assert.False(texture.Shape.IsVisible(50, 50));
                using (Bitmap drawn = PaintLayer(percent))
                using (Bitmap expected = PaintText("75", percent.Font))
                    Assert.True(TextRendererTests.SamePixels(expected, drawn));

                using (Bitmap bmp = new Bitmap(200, 200))
                    bar.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
            }
        }

        [Fact]
        public void ProgressLayerShapeRunsFromTheTopAndStopsAtTheEnd()
        {
            using (ProgressDrawingLayer layer = new ProgressDrawingLayer(new Rectangle(0, 0, 200, 200)))
            {
                Assert.Equal(0, layer.Shape.PointCount);

                layer.ProgressOffset = 15;
                Assert.True(layer.Shape.IsVisible(103, 2));

                layer.Progress = 1500;
                Assert.True(layer.Shape.IsVisible(50, 50));
                Assert.False(layer.Shape.IsVisible(1, 1));
            }
        }

        [Fact]
        public void SegmentedProgressKeepsSegmentsCaptionAndPercent()
        {
            using (I3SegmentedProgress progress = new I3SegmentedProgress())
            {
                progress.Segments = new ProgressSegment[] {
                    new ProgressSegment("Download", 1), new ProgressSegment("Install", 3) };

                TextLayer caption = (TextLayer)progress.Layers[3];
                TextLayer percent = (TextLayer)progress.Layers[4];
                Assert.Equal("Download", caption.Text);

                progress.CurrentSegmentIndex = 5;
                Assert.Equal(1, progress.CurrentSegmentIndex);
                Assert.Equal("Install", progress.CurrentSegmentCaption);
                Assert.Equal("Install", caption.Text);

                progress.OuterSegmentProgress = 555;
                Assert.Equal(555, progress.Segments[1].Progress);
                Assert.Equal(555, progress.InnerSegmentProgress);
                Assert.Equal("55%", percent.Text);

                progress.InnerSegmentProgress = 800;
                Assert.Equal(800, progress.OuterSegmentProgress);

                progress.SyncInOutProgress = false;
                progress.InnerSegmentProgress = 100;
                Assert.Equal(800, progress.OuterSegmentProgress);
                Assert.Equal("10%", percent.Text);

                progress.CurrentSegmentCaption = "Configure";
                Assert.Equal("Configure", caption.Text);
                progress.CurrentSegmentIndex = 0;
                progress.CurrentSegmentIndex = 1;
                Assert.Equal("Configure", progress.CurrentSegmentCaption);
                Assert.Equal("Configure", caption.Text);

                // running, before Finish: the outer and inner arcs reach the screen
                using (Form form = ButtonTests.Show(progress, new Rectangle(0, 0, 200, 200)))
                using (Bitmap screen = new Bitmap(200, 200))
                {
                    progress.Refresh();
                    using (Graphics g = Graphics.FromImage(screen))
                        g.CopyFromScreen(progress.PointToScreen(Point.Empty), Point.Empty, screen.Size);
                    Assert.True(Orange(screen.GetPixel(100, 195)));
                    Assert.True(Orange(screen.GetPixel(119, 28)));
                    form.Controls.Remove(progress);
                }

                progress.Finish(Color.Green, Color.DarkGreen);
                LinearGradientBrush finish = (LinearGradientBrush)((BaseDrawingLayer)progress.Layers[1]).Brush;
                Assert.Equal(Color.Green.ToArgb(), finish.LinearColors[0].ToArgb());
                Assert.Same(finish, ((BaseDrawingLayer)progress.Layers[2]).Brush);

                using (Bitmap bmp = new Bitmap(200, 200))
                    progress.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));

                // no segments: nothing to draw but the rest
                progress.Segments = null;
                progress.Finish(Color.Green, Color.DarkGreen);
                using (Bitmap bmp = new Bitmap(200, 200))
                    progress.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
            }
        }

        static bool Orange(Color c)
        {
            return c.R > c.G && c.G > c.B && c.R - c.B > 100;
        }

        [Fact]
        public void SegmentedLayerShapeFollowsLengthsOffsetAndSpacing()
        {
            ProgressSegment first = new ProgressSegment("first", 1);
            ProgressSegment last = new ProgressSegment("last", 2);
            first.Progress = 1000;

            SegmentedProgressLayer layer = new SegmentedProgressLayer(new Rectangle(0, 0, 200, 200));
            layer.Segments = new ProgressSegment[] { first, new ProgressSpacingSegment(1), last };

            // first: the top right quarter of the ring
            Assert.True(layer.Shape.IsVisible(163, 37));
            Assert.False(layer.Shape.IsVisible(100, 100));
            // spacing: the bottom right quarter stays empty
            Assert.False(layer.Shape.IsVisible(163, 163));
            // last has no progress yet
            Assert.False(layer.Shape.IsVisible(10, 100));

            last.Progress = 1000;
            layer.Refresh();
            Assert.True(layer.Shape.IsVisible(10, 100));
            Assert.True(layer.Shape.IsVisible(37, 37));

            layer.SegmentOffsetAngle = 20;
            Assert.True(layer.Shape.IsVisible(163, 37));
            Assert.False(layer.Shape.IsVisible(195, 92));

            // an offset wider than the first segment leaves it empty, not drawn backwards
            layer.SegmentOffsetAngle = 100;
            Assert.False(layer.Shape.IsVisible(92, 10));
            layer.SegmentOffsetAngle = 20;

            layer.InnerRadius = 95;
            Assert.False(layer.Shape.IsVisible(163, 37));
        }
    }
}

/*
 * Checks the shared theme from ThemeManager against fixed values: its colors, one metric, glyph
 * sizes, how it fills button and control backgrounds, and the rectangles it gives each window part
 * of a 300 by 200 control. A second fact builds the white theme directly and disposes it. The last
 * fact probes RoundedRectangle and RoundedRectangle2 paths with IsVisible at corners and centers.
 * The painting checks clear a bitmap to a known color, draw, and then read single pixels with
 * ToArgb, so that named colors and equal ARGB values compare alike.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void ThemeManagerGivesOneThemeThatPaints()
        {
            BaseTheme theme = ThemeManager.Get();
            // Two calls must return the very same object, so the theme is held once and shared.
            Assert.Same(theme, ThemeManager.Get());
            Assert.Equal(Color.White, theme.GetThemeColor(ThemeColor.TextForeground));
            // The TOTAL entry is expected to answer red rather than throw.
            Assert.Equal(Color.Red, theme.GetThemeColor(ThemeColor.TOTAL));
            Assert.Equal(2, theme.GetThemeMetric(I3Metric.ControlBorderWidth));

            foreach (I3Glyph glyph in new I3Glyph[] {
                I3Glyph.ButtonAttach, I3Glyph.ButtonUnattach, I3Glyph.ButtonMaximize, I3Glyph.ButtonClose })
                Assert.Equal(new Size(16, 16), theme.GetGlyph(glyph).Size);
            // Restore has no glyph in this theme, so GetGlyph answers null for it instead of an
            // image.
            Assert.Null(theme.GetGlyph(I3Glyph.ButtonRestore));

            using (Bitmap bmp = new Bitmap(40, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Brush red = new SolidBrush(Color.Red))
            {
                // The blue fill makes the corner check meaningful, because any pixel the button
                // path leaves uncovered stays blue.
                g.Clear(Color.Blue);
                theme.FillButtonBackground(g, new Rectangle(0, 0, 40, 40), red);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                // the rounded corner stays outside the button
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(0, 0).ToArgb());

                // The same bitmap is reused here. This fill must cover the whole rectangle,
                // corners included, so (0,0) takes the gray border color while the center turns
                // black.
                theme.FillControlBackground(g, new Rectangle(0, 0, 40, 40));
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(20, 20).ToArgb());
                Assert.Equal(Color.FromArgb(100, 100, 100).ToArgb(), bmp.GetPixel(0, 0).ToArgb());
            }

            // the marker's bottom edge stands at the bottom of its inner rectangle
            using (Bitmap bmp = new Bitmap(300, 60))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                theme.DrawMarkerBorder(g, new Rectangle(0, 0, 300, 60));
                // Row 57 of a 60 high area is inked and row 55 is left fully transparent, so the
                // edge lies within the last few rows.
                Assert.True(bmp.GetPixel(50, 57).A > 0);
                Assert.Equal(0, bmp.GetPixel(50, 55).A);
            }
        }

        [Fact]
        public void ComponentBoundsFollowTheControlSize()
        {
            BaseTheme theme = ThemeManager.Get();
            Rectangle control = new Rectangle(0, 0, 300, 200);

            // For a 300 by 200 control the caption is inset 4 on each side (300 - 8 = 292 wide)
            // and the status bar ends 2 above the bottom (158 + 40 = 198). The buttons are 21 wide
            // on a 22 step from the right edge: 274, 252 and 230, so the close button ends at 295.
            Assert.Equal(new Rectangle(4, 4, 292, 22), theme.GetComponentBounds(I3Component.WindowCaption, control));
            Assert.Equal(new Rectangle(2, 158, 292, 40), theme.GetComponentBounds(I3Component.WindowStatusBar, control));
            Assert.Equal(new Rectangle(230, 5, 21, 21), theme.GetComponentBounds(I3Component.AttachButton, control));
            Assert.Equal(new Rectangle(252, 5, 21, 21), theme.GetComponentBounds(I3Component.MaximizeButton, control));
            Assert.Equal(new Rectangle(274, 5, 21, 21), theme.GetComponentBounds(I3Component.CloseButton, control));
            // The resize strip is the bottom 4 rows: 200 - 4 = 196.
            Assert.Equal(new Rectangle(0, 196, 300, 4), theme.GetComponentBounds(I3Component.ResizeButton, control));

            using (Region region = theme.GetControlRegion(control))
            {
                Assert.True(region.IsVisible(150, 100));
                // The region is rounded like the button, so the corner pixel lies outside it.
                Assert.False(region.IsVisible(0, 0));
            }
        }

        [Fact]
        public void WhiteThemeIsBuiltFromItsOwnResources()
        {
            using (I3ThemeWhite white = new I3ThemeWhite())
            {
                // The white theme answers black text where the shared theme answers white, yet
                // still gives red for TOTAL.
                Assert.Equal(Color.Black, white.GetThemeColor(ThemeColor.TextForeground));
                Assert.Equal(Color.Orange, white.GetThemeColor(ThemeColor.ButtonDefaultBorder));
                Assert.Equal(Color.Red, white.GetThemeColor(ThemeColor.TOTAL));
                Assert.NotNull(white.GetGlyph(I3Glyph.ButtonMaximize));
            }
        }

        [Fact]
        public void RoundedRectanglesRoundOnlyTheAskedCorners()
        {
            using (GraphicsPath top = RoundedRectangle.Create(0, 0, 100, 50, 10, RoundedRectangle.RectangleCorners.AllTop))
            {
                // With radius 10 and only the top corners rounded, (1,1) falls in a cut corner,
                // while (1,48), next to the square bottom-left corner, is inside.
                Assert.False(top.IsVisible(1, 1));
                Assert.True(top.IsVisible(1, 48));
                Assert.True(top.IsVisible(50, 25));
            }
            using (GraphicsPath none = RoundedRectangle.Create(new Rectangle(0, 0, 100, 50), 10, RoundedRectangle.RectangleCorners.None))
                Assert.True(none.IsVisible(1, 1));

            using (GraphicsPath pill = RoundedRectangle2.Create(new Rectangle(0, 0, 100, 20)))
            {
                // RoundedRectangle2 takes only a rectangle. On this 20 high shape (1,1) is cut
                // away but (2,10) at mid height is inside, because the ends are rounded.
                Assert.False(pill.IsVisible(1, 1));
                Assert.True(pill.IsVisible(50, 10));
                Assert.True(pill.IsVisible(2, 10));
            }

            // The tab outline is expected to fill exactly its 100 by 20 box.
            using (GraphicsPath tab = RoundedRectangle.CreateChromeTab(0, 0, 100, 20, 10))
                Assert.Equal(new RectangleF(0, 0, 100, 20), tab.GetBounds());
        }
    }
}

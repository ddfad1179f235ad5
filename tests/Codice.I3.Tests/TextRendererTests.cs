/*
 * Checks the text renderers and the label that hosts one. Render sets a renderer's Bounds and
 * draws it into a fresh 300 × 200 white bitmap, and the tests render before reading TextBounds or
 * GetObjectAt. Many facts render equivalent wiki and HTML input and demand identical pixels, which
 * ties both markups to the same layout and drawing. Links are found by probing GetObjectAt along
 * rows of pixels.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class TextRendererTests
    {
        /// <summary>
        /// One shared font for every renderer, so pixel comparisons across renderers see the same
        /// glyphs.
        /// </summary>
        static Font Font = new Font(FontFamily.GenericSansSerif, 10);

        /// <summary>
        /// The caller owns and disposes the returned bitmap. Anything outside the given bounds
        /// stays white.
        /// </summary>
        static Bitmap Render(I3TextRenderer renderer, Rectangle bounds)
        {
            Bitmap bmp = new Bitmap(300, 200);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                renderer.Bounds = bounds;
                renderer.Render(g);
            }
            return bmp;
        }

        /// <summary>
        /// Returns false at the first differing pixel. The loops walk a's size, so b must be at
        /// least as large.
        /// </summary>
        internal static bool SamePixels(Bitmap a, Bitmap b)
        {
            for (int y = 0; y < a.Height; y++)
                for (int x = 0; x < a.Width; x++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        return false;
            return true;
        }

        /// <summary>
        /// Searches the whole bitmap for the colour through WindowPanelTests.InkIn.
        /// </summary>
        static bool HasColor(Bitmap bmp, Color color)
        {
            return WindowPanelTests.InkIn(bmp, new Rectangle(Point.Empty, bmp.Size), color);
        }

        /// <summary>
        /// The links found along the first line, left to right.
        /// </summary>
        static ArrayList LinksAlongFirstLine(I3TextRenderer renderer)
        {
            // Probes each column at y = 5, inside the first text line. A link is appended only
            // when it differs from the last one appended, and nulls are skipped. For example, hits
            // docs, docs, null, docs give [docs], while A, B, A gives [A, B, A].
            ArrayList links = new ArrayList();
            for (int x = 0; x < 300; x++)
            {
                string link = renderer.GetObjectAt(x, 5);
                if (link != null && (links.Count == 0 || (string)links[links.Count - 1] != link))
                    links.Add(link);
            }
            return links;
        }

        [Fact]
        public void RenderersDrawTheirTextAndFindTheLinks()
        {
            Rectangle wide = new Rectangle(0, 0, 300, 200);
            I3WikiTextRenderer wiki = new I3WikiTextRenderer("See [[docs|the docs]] now", Font);
            I3HtmlTextRenderer html = new I3HtmlTextRenderer("See <a href=\"docs\">the docs</a> now", Font);
            I3TestTextRenderer sample = new I3TestTextRenderer("", Font);

            using (Bitmap wikiBmp = Render(wiki, wide))
            using (Bitmap htmlBmp = Render(html, wide))
            using (Bitmap sampleBmp = Render(sample, wide))
            {
                // Wiki link text is drawn in DodgerBlue and plain text in black. The HTML form of
                // the same sentence must match it pixel for pixel.
                Assert.True(HasColor(wikiBmp, Color.DodgerBlue));
                Assert.True(HasColor(wikiBmp, Color.Black));
                Assert.True(SamePixels(wikiBmp, htmlBmp));
                Assert.True(HasColor(sampleBmp, Color.Magenta));
            }

            Assert.Equal(new object[] { "docs" }, LinksAlongFirstLine(wiki).ToArray());
            Assert.Equal(new object[] { "docs" }, LinksAlongFirstLine(html).ToArray());
            // x = 2 falls on "See", outside any link.
            Assert.Null(wiki.GetObjectAt(2, 5));
            Assert.Null(html.GetObjectAt(2, 5));
            Assert.Equal(wiki.TextBounds, html.TextBounds);
            Assert.True(wiki.TextBounds.Width > 50 && wiki.TextBounds.Width < 300);

            // the sample's big first word pushes the rest down; its link is on a later line
            Assert.True(sample.TextBounds.Height > 60);
            // Scans every second pixel over the sample's text area and collects each distinct
            // link.
            ArrayList sampleLinks = new ArrayList();
            for (int y = 0; y < sample.TextBounds.Height; y += 2)
                for (int x = 0; x < 300; x += 2)
                    if (sample.GetObjectAt(x, y) != null && !sampleLinks.Contains(sample.GetObjectAt(x, y)))
                        sampleLinks.Add(sample.GetObjectAt(x, y));
            Assert.Equal(new object[] { "link1" }, sampleLinks.ToArray());

            // a text left in an unclosed link starts the next one afresh; a lone '[' is plain text
            wiki.Text = "See [[docs|the docs";
            // Only the rendering matters here, so the bitmap is disposed at once.
            Render(wiki, wide).Dispose();
            wiki.Text = "a [ b [";
            using (Bitmap wikiBmp = Render(wiki, wide))
            using (Bitmap htmlBmp = Render(new I3HtmlTextRenderer("a [ b [", Font), wide))
                Assert.True(SamePixels(wikiBmp, htmlBmp));
        }

        [Fact]
        public void TextWrapsAtTheBoundsWidthAndAtNewLines()
        {
            I3WikiTextRenderer wiki = new I3WikiTextRenderer("one two three four five six seven", Font);
            Render(wiki, new Rectangle(0, 0, 300, 200)).Dispose();
            int oneLine = wiki.TextBounds.Height;

            // At 60 pixels, the seven words need at least three lines. For example, a 16-pixel
            // line means a height of at least 48.
            Render(wiki, new Rectangle(0, 0, 60, 200)).Dispose();
            Assert.True(wiki.TextBounds.Height >= 3 * oneLine);
            Assert.True(wiki.TextBounds.Width <= 60);

            I3HtmlTextRenderer html = new I3HtmlTextRenderer("one two three four five six seven", Font);
            Render(html, new Rectangle(0, 0, 60, 200)).Dispose();
            Assert.Equal(wiki.TextBounds, html.TextBounds);

            // An explicit new line breaks the text even when the width has room for both words.
            I3WikiTextRenderer lines = new I3WikiTextRenderer("one\ntwo", Font);
            Render(lines, new Rectangle(0, 0, 300, 200)).Dispose();
            Assert.True(lines.TextBounds.Height >= 2 * oneLine);
        }

        [Fact]
        public void HtmlKeepsSlashesOfPlainTextAndDropsOtherTags()
        {
            Rectangle wide = new Rectangle(0, 0, 300, 200);
            // Tags other than links add no ink, and a slash outside a tag stays visible text, so
            // both pictures must match.
            using (Bitmap html = Render(new I3HtmlTextRenderer("either/or <b>bold</b>", Font), wide))
            using (Bitmap wiki = Render(new I3WikiTextRenderer("either/or bold", Font), wide))
                Assert.True(SamePixels(wiki, html));

            // '=', quotes, '>' and new lines are plain text outside a tag
            using (Bitmap html = Render(new I3HtmlTextRenderer("Size <b>w=80</b> is \"wide\",\nso 5>3", Font), wide))
            using (Bitmap wiki = Render(new I3WikiTextRenderer("Size w=80 is \"wide\",\nso 5>3", Font), wide))
                Assert.True(SamePixels(wiki, html));

            // Attributes other than href are ignored, and href values containing '/' or '?' come
            // back whole, left to right.
            I3HtmlTextRenderer link = new I3HtmlTextRenderer("<a title=\"t\" href=\"a/b\">go</a> <a href=\"page?id=3\">page</a>", Font);
            Render(link, wide).Dispose();
            Assert.Equal(new object[] { "a/b", "page?id=3" }, LinksAlongFirstLine(link).ToArray());
        }

        /// <summary>
        /// Sends pointer moves and left-button releases straight to the label's protected handlers.
        /// </summary>
        class TestLabel : I3ExtendedLabel
        {
            public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
            public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        /// <summary>
        /// Moves the pointer along the first line until the cursor turns to a hand, which marks
        /// where the link starts. A release over plain text raises nothing, while a release over
        /// the link raises LinkClicked once with "help".
        /// </summary>
        [Fact]
        public void ExtendedLabelRaisesLinkClickedAndTextBoundsChanged()
        {
            TestLabel label = new TestLabel();
            label.Text = "Read [[help|the help]] first, then go on with the rest of the text";
            ArrayList links = new ArrayList();
            int boundsChanged = 0;
            label.LinkClicked += (sender, link) => links.Add(link);

            using (Form form = new Form())
            {
                form.ClientSize = new Size(420, 200);
                label.Bounds = new Rectangle(0, 0, 400, 100);
                form.Controls.Add(label);
                form.Show();
                label.Refresh();
                // The handler is attached after the first Refresh, so only later layout changes
                // are counted.
                label.TextBoundsChanged += (sender, e) => boundsChanged++;

                int linkX = -1;
                for (int x = 0; x < 400 && linkX < 0; x++)
                {
                    label.MoveTo(x, 5);
                    if (label.Cursor == Cursors.Hand)
                        linkX = x;
                }
                Assert.True(linkX > 0);
                label.MoveTo(1, 5);
                Assert.Equal(Cursors.Default, label.Cursor);

                label.Release(1, 5);
                label.Release(linkX + 1, 5);
                Assert.Equal(new object[] { "help" }, links.ToArray());

                // Narrowing to 120 wraps the text onto more lines, and the resizes raise
                // TextBoundsChanged. Widening from 110 to 111 raises no further event.
                int oneLine = label.TextBounds.Height;
                label.Width = 120;
                label.Refresh();
                Assert.True(label.TextBounds.Height > oneLine);
                label.Width = 110;
                label.Refresh();
                Assert.True(boundsChanged > 0);
                int changes = boundsChanged;

                label.Width = 111;
                label.Refresh();
                Assert.Equal(changes, boundsChanged);

                // a font inherited from the form reaches the text
                int smallHeight = label.TextBounds.Height;
                form.Font = new Font(FontFamily.GenericSansSerif, 20);
                label.Refresh();
                Assert.True(label.TextBounds.Height > smallHeight);
            }
        }
    }
}

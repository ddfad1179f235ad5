/*
 * Drives TreeListView inside a shown form and checks where each node layout field is placed, what
 * gets painted, and which clicks reach link handlers. Nodes wrap Item objects. Show adds the
 * nodes, sizes the view to 300 by 200 and forces a paint; RectsOf then reads the view's
 * activeRects map from rectangle to field to find where each field was placed. Other facts cover
 * BindingManager reading members by name, ordering and cloning in ColumnHeaderCollection, fields
 * bound to a column, visibility per node, images picked by index or by binding, and multi-line
 * text that makes its node taller.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.Tree;
using Xunit;

namespace Codice.I3.Tests
{
    public class TreeListViewTests
    {
        /// <summary>
        /// Data for one node. Name is a read-only property and Icon is a public field, so the
        /// binding tests can reach both kinds of member.
        /// </summary>
        public class Item
        {
            public Item(string name, int icon) { mName = name; Icon = icon; }
            public string Name { get { return mName; } }
            public int Icon;
            string mName;
        }

        /// <summary>
        /// Exposes OnMouseClick so a test can click at view coordinates without a real mouse.
        /// </summary>
        class TestTreeListView : TreeListView
        {
            public void ClickAt(int x, int y) { OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        /// <summary>
        /// Nodes are added before the form is shown. The final Repaint makes the first layout
        /// happen, so activeRects already holds rectangles when Show returns. The caller disposes
        /// the returned form.
        /// </summary>
        static Form Show(TreeListView view, params Item[] items)
        {
            foreach (Item item in items)
                view.Nodes.Add(new TreeListNode(item));
            Form form = new Form();
            form.ClientSize = new Size(320, 220);
            view.Bounds = new Rectangle(0, 0, 300, 200);
            form.Controls.Add(view);
            form.Show();
            Repaint(view);
            return form;
        }

        static void Repaint(TreeListView view)
        {
            view.Refresh();
            // DoEvents processes the queued window messages, so the paint has finished before any
            // assertion reads the view.
            Application.DoEvents();
        }

        /// <summary>
        /// Collects the rectangles whose value is this exact field instance (reference equality on
        /// object) and sorts them top to bottom. Index 0 is then the first node's rectangle and
        /// index 1 the second's, whatever order the map enumerates in.
        /// </summary>
        static ArrayList RectsOf(TreeListView view, TreeNodeLayoutField field)
        {
            ArrayList rects = new ArrayList();
            foreach (DictionaryEntry entry in view.activeRects)
                if (entry.Value == field)
                    rects.Add(entry.Key);
            rects.Sort(new RectangleByY());
            return rects;
        }

        /// <summary>
        /// Orders boxed Rectangles by Y alone. Ties have no defined order, which does not matter
        /// here because each field stands once per node row.
        /// </summary>
        class RectangleByY : IComparer
        {
            public int Compare(object a, object b) { return ((Rectangle)a).Y.CompareTo(((Rectangle)b).Y); }
        }

        [Fact]
        public void NodesAreDrawnThroughTheirFieldsAndLinksAreClicked()
        {
            TestTreeListView view = new TestTreeListView();
            // The name text sits at (4,2), is 100 wide and is bound to Name. The link sits at x
            // 150, is 20 wide, and its handler records the field and node it receives. A 10 by 10
            // red image sits at x 250.
            TextNodeLayoutField name = new TextNodeLayoutField(4, 2, 100, null, null, null, "Name", null);
            ArrayList clicks = new ArrayList();
            LinkNodeLayoutField link = new LinkNodeLayoutField(150, 2, 20, "open", null, Brushes.Blue,
                (field, node) => clicks.Add(new object[] { field, node }));
            Bitmap red = ButtonTests.Solid(Color.Red);
            view.NodeLayout.Add(name);
            view.NodeLayout.Add(link);
            view.NodeLayout.Add(new ImageNodeLayoutField(250, 2, red, -1, null, 10, 10));

            using (Form form = Show(view, new Item("first", 0), new Item("second", 1)))
            {
                ArrayList names = RectsOf(view, name);
                ArrayList links = RectsOf(view, link);
                Assert.Equal(2, names.Count);
                Assert.Equal(2, links.Count);
                Rectangle firstName = (Rectangle)names[0];
                Rectangle secondName = (Rectangle)names[1];
                Rectangle secondLink = (Rectangle)links[1];
                // The step between the two name rectangles gives the height of one node, because
                // every node repeats the same layout one below the other.
                int nodeHeight = secondName.Y - firstName.Y;

                Assert.Equal(new Point(4, 2), firstName.Location);
                // A node must be at least as tall as the text plus its 2 pixel top offset.
                Assert.True(nodeHeight >= firstName.Height + 2);
                Assert.Equal(new Point(150, 2 + nodeHeight), secondLink.Location);
                Assert.Equal(20, secondLink.Width);
                // Two names plus two links make 4, so the image field adds no clickable rectangle.
                Assert.Equal(4, view.activeRects.Count);

                using (Bitmap bmp = new Bitmap(300, 200))
                {
                    view.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                    // The second node's image starts at (250, 2 + nodeHeight), so five pixels into
                    // it must be red. The empty bottom-right corner keeps the tree background.
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(255, 2 + nodeHeight + 5).ToArgb());
                    Assert.Equal(ThemeManager.Get().GetThemeColor(ThemeColor.TreeBackground).ToArgb(), bmp.GetPixel(295, 195).ToArgb());
                }

                // A click two pixels inside the second link calls the handler once, with that link
                // field and the second node.
                view.ClickAt(secondLink.X + 2, secondLink.Y + 2);
                Assert.Single(clicks);
                Assert.Same(link, ((object[])clicks[0])[0]);
                Assert.Same(view.Nodes[1], ((object[])clicks[0])[1]);

                // A point outside every active rectangle triggers nothing, so the count stays at
                // one.
                view.ClickAt(290, 190);
                Assert.Single(clicks);
            }

            // a layout of links alone: one link a node, each below the one before
            TreeListView linkView = new TreeListView();
            // The link has zero location and zero width. As the only field, it still gets its own
            // row for each node, each row starting at or below the bottom of the previous one.
            LinkNodeLayoutField only = new LinkNodeLayoutField(0, 0, 0, "open", null, Brushes.Blue);
            linkView.NodeLayout.Add(only);
            using (Form form = Show(linkView, new Item("a", 0), new Item("b", 0), new Item("c", 0)))
            {
                ArrayList onlyLinks = RectsOf(linkView, only);
                Assert.Equal(3, onlyLinks.Count);
                Assert.True(((Rectangle)onlyLinks[1]).Y >= ((Rectangle)onlyLinks[0]).Bottom);
                Assert.True(((Rectangle)onlyLinks[2]).Y >= ((Rectangle)onlyLinks[1]).Bottom);
            }
        }

        [Fact]
        public void BindingManagerReadsPropertiesAndFields()
        {
            BindingManager manager = new BindingManager();
            Item item = new Item("name", 7);

            // Missing or empty member names give null rather than an exception. The call also
            // works on a plain string, reading Length 5 from "other", and asking for Name again
            // after the other lookups still gives the same answer.
            Assert.Equal("name", manager.GetMemberValue(item, "Name"));
            Assert.Equal(7, manager.GetMemberValue(item, "Icon"));
            Assert.Null(manager.GetMemberValue(item, "Missing"));
            Assert.Null(manager.GetMemberValue(item, ""));
            Assert.Equal(5, manager.GetMemberValue("other", "Length"));
            Assert.Equal("name", manager.GetMemberValue(item, "Name"));
        }

        [Fact]
        public void ColumnHeadersKeepTheirOrderAndClone()
        {
            // Add returns the header it creates, and AddRange appends in array order. Each
            // header's Index is its position in the collection.
            ColumnHeaderCollection columns = new ColumnHeaderCollection();
            ToggleColumnHeader name = columns.Add("Name", 120, HorizontalAlignment.Right);
            ToggleColumnHeader size = new ToggleColumnHeader();
            columns.AddRange(new ToggleColumnHeader[] { size, new ToggleColumnHeader() });

            Assert.Equal(3, columns.Count);
            Assert.Same(name, columns[0]);
            Assert.Same(size, columns[1]);
            Assert.Equal(0, name.Index);
            Assert.Equal(1, size.Index);
            // Reading index 5, past the three headers, still yields a header 90 wide, and the
            // count remains 3 afterwards, so the lookup adds nothing.
            Assert.Equal(90, columns[5].Width);
            Assert.Equal(3, columns.Count);

            name.DataPropertyName = "Name";
            name.Visible = false;
            name.ScaleStyle = ColumnScaleStyle.Spring;
            name.Image = ButtonTests.Solid(Color.Red);
            // The clone copies text, width, alignment, binding name, visibility and scale style.
            // The image is shared by reference, as Assert.Same shows.
            ToggleColumnHeader clone = (ToggleColumnHeader)name.Clone();
            Assert.Equal("Name", clone.Text);
            Assert.Equal(120, clone.Width);
            Assert.Equal(HorizontalAlignment.Right, clone.TextAlign);
            Assert.Equal("Name", clone.DataPropertyName);
            Assert.False(clone.Visible);
            Assert.Equal(ColumnScaleStyle.Spring, clone.ScaleStyle);
            Assert.Same(name.Image, clone.Image);
        }

        [Fact]
        public void ColumnFieldsStandAtTheirColumnAndMoveWhenOneBeforeIsWidened()
        {
            TreeListView view = new TreeListView();
            view.Columns.Add("Name", 100, HorizontalAlignment.Left);
            view.Columns.Add("Icon", 60, HorizontalAlignment.Left);
            view.Columns[1].DataPropertyName = "Icon";
            // Bound to column 1 with no offset, the field starts where column 0 ends: at X 100
            // while column 0 is 100 wide.
            TextNodeColumnLayoutField icon = new TextNodeColumnLayoutField(1, 0, null, null, null);
            view.NodeLayout.Add(icon);

            using (Form form = Show(view, new Item("a", 42)))
            {
                Assert.Equal(100, ((Rectangle)RectsOf(view, icon)[0]).X);

                // Once pending messages are processed, widening column 0 to 130 moves the field to
                // X 130. The drawn text must then leave ink in the 40 by 20 area starting at x
                // 130.
                view.Columns[0].Width = 130;
                Application.DoEvents();
                Assert.Equal(130, ((Rectangle)RectsOf(view, icon)[0]).X);

                using (Bitmap bmp = new Bitmap(300, 200))
                {
                    view.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                    Assert.NotEqual(Rectangle.Empty, InkBounds(bmp, new Rectangle(130, 0, 40, 20)));
                }
            }
        }

        /// <summary>
        /// Returns the smallest rectangle covering every pixel in the area that differs from the
        /// tree background, or Rectangle.Empty when the whole area is background. The first inked
        /// pixel starts the union because a union with the empty rectangle would stretch back to
        /// the origin.
        /// </summary>
        static Rectangle InkBounds(Bitmap bmp, Rectangle area)
        {
            int background = ThemeManager.Get().GetThemeColor(ThemeColor.TreeBackground).ToArgb();
            Rectangle ink = Rectangle.Empty;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (bmp.GetPixel(x, y).ToArgb() != background)
                        ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
            return ink;
        }

        [Fact]
        public void DynamicVisibilityHidesTheFieldForSomeNodes()
        {
            TreeListView view = new TreeListView();
            // The link shows only for nodes whose Icon is above zero and the info image only for
            // Icon zero. With one node of each kind, each field therefore appears exactly once.
            DynamicVisibilityLinkNodeLayoutField link = new DynamicVisibilityLinkNodeLayoutField(
                0, 0, 0, "edit", null, null, null, (field, node) => ((Item)node.Tag).Icon > 0);
            DynamicVisibilityInfoLayoutField info = new DynamicVisibilityInfoLayoutField(
                60, 0, new Bitmap(8, 8), -1, null, 0, 0, "info", (field, node) => ((Item)node.Tag).Icon == 0);
            view.NodeLayout.Add(new LineNodeLayoutField(0, 30, -1, 30, 1));
            view.NodeLayout.Add(link);
            view.NodeLayout.Add(info);

            using (Form form = Show(view, new Item("hidden", 0), new Item("shown", 1)))
            {
                ArrayList links = RectsOf(view, link);
                ArrayList infos = RectsOf(view, info);
                Assert.Single(links);
                Assert.Single(infos);
                // The info image belongs to the first node and the link to the second, so the link
                // rectangle lies lower.
                Assert.True(((Rectangle)links[0]).Y > ((Rectangle)infos[0]).Y);
                // With zero width and height given, the info rectangle takes the 8 by 8 size of
                // its bitmap at location (60,0).
                Assert.Equal(new Rectangle(60, 0, 8, 8), infos[0]);

                // a field moved down is drawn and clicked where it now stands
                int y = ((Rectangle)links[0]).Y;
                // Location is changed in place. After a repaint the active rectangle follows it
                // and sits 10 pixels lower.
                link.Location.Y = 10;
                Repaint(view);
                Assert.Equal(y + 10, ((Rectangle)RectsOf(view, link)[0]).Y);
            }
        }

        [Fact]
        public void ImagesComeFromTheLayoutListByIndexOrBinding()
        {
            TreeListView view = new TreeListView();
            view.LayoutImageList = ImageListFactory.Get("items");
            // Three image fields: one fixed at index 12, one that reads its index from the Icon
            // member, and one with neither.
            InfoLayoutField byIndex = new InfoLayoutField(0, 0, null, 12, null, 16, 16, null);
            InfoLayoutField byBinding = new InfoLayoutField(20, 0, null, -1, "Icon", 16, 16, null);
            InfoLayoutField none = new InfoLayoutField(40, 0, null, -1, null, 16, 16, null);
            view.NodeLayout.Add(byIndex);
            view.NodeLayout.Add(byBinding);
            view.NodeLayout.Add(none);

            using (Form form = Show(view, new Item("a", 3), new Item("b", -1)))
            {
                // The fixed-index field appears for both nodes. Its second rectangle at Y 16 shows
                // that a node here is 16 high.
                Assert.Equal(new Rectangle(0, 16, 16, 16), RectsOf(view, byIndex)[1]);
                Assert.Equal(new Rectangle(20, 0, 16, 16), RectsOf(view, byBinding)[0]);
                // Item "a" binds index 3 and gets an image. Item "b" binds -1 and gets no
                // rectangle, so only one is recorded. With neither an index nor a binding, the
                // third field is never placed.
                Assert.Single(RectsOf(view, byBinding));
                Assert.Empty(RectsOf(view, none));
            }
        }

        [Fact]
        public void MultiLineTextGrowsItsNode()
        {
            TreeListView view = new TreeListView();
            // no text font: the view's
            MultiLineTextLayoutField text = new MultiLineTextLayoutField(4, 2, 120, 15, null, null, null, "Name", null);
            TextNodeLayoutField marker = new TextNodeLayoutField(0, 0, "x", null, null, null, null);
            MultiLineTextLayoutField2 fixedHeight = new MultiLineTextLayoutField2(0, 0, 100, 40, null, null, "fixed", null, null);
            view.NodeLayout.Add(text);
            view.NodeLayout.Add(marker);

            // Joining 21 empty entries gives 20 spaces, and each space becomes "word ". The result
            // is 20 words, 100 characters, long enough to wrap within 120 pixels.
            string longText = string.Join(" ", new string[21]).Replace(" ", "word ");
            using (Form form = Show(view, new Item(longText, 0), new Item("short", 0)))
            using (Graphics g = view.CreateGraphics())
            using (Bitmap bmp = new Bitmap(300, 200))
            {
                // The extra height beyond one line is over 20 pixels for the long text and zero
                // for one short word.
                Assert.True(text.GetGrowth(g, view, view.Nodes[0], view.Width) > 20);
                Assert.Equal(0, text.GetGrowth(g, view, view.Nodes[1], view.Width));

                // the text wraps in the field's width and the next node starts right below it
                int next = ((Rectangle)RectsOf(view, marker)[1]).Y;
                view.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                Rectangle ink = InkBounds(bmp, new Rectangle(10, 0, 290, next));
                // No ink passes the field's right edge at 4 + 120. The text's bottom falls below
                // row 40, no lower than the start of the next node, and within 6 pixels of it.
                Assert.True(ink.Right <= 4 + 120);
                Assert.True(ink.Bottom > 40 && ink.Bottom <= next && ink.Bottom > next - 6);

                // The second multi-line field answers the fixed 40 it was built with, for a width
                // of 100.
                Assert.Equal(40, fixedHeight.GetHeight(g, view, view.Nodes[0], 100));
            }
        }
    }
}

/*
 * Exercises the tab strip, its item collection and the tool box that shows item controls. Nested
 * subclasses make protected input handlers and ProcessDialogKey public, so clicks, hovers and keys
 * reach the strip's logic directly. TestTabStrip also counts paints and exposes the brush chosen
 * for each item. A recording container captures, in order, the notifications that
 * TabItemCollection sends and the answers it gets back. Pixel positions are derived from
 * LeftPadding, ItemHeight and the measured width of item text, so the checks follow the font in
 * use instead of fixed coordinates.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class TabStripTests
    {
        /// <summary>
        /// ClickAt sends a down and an up at the same point, forming one left click. ColorFor casts
        /// the result of GetBrushForIndex to SolidBrush, so it relies on items being painted with
        /// solid brushes. Paints counts OnPaint calls, which lets a test tell whether a repaint
        /// happened.
        /// </summary>
        class TestTabStrip : I3TabStrip
        {
            public void ClickAt(int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }
            public void Press(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Hover(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
            public void MouseIn() { OnMouseEnter(EventArgs.Empty); }
            public void MouseOut() { OnMouseLeave(EventArgs.Empty); }
            public bool Key(Keys key) { return ProcessDialogKey(key); }
            public Color ColorFor(int index) { return ((SolidBrush)GetBrushForIndex(index)).Color; }
            public int Paints;
            protected override void OnPaint(PaintEventArgs e) { Paints++; base.OnPaint(e); }
        }

        /// <summary>
        /// Exposes key handling and a full left click at a point on the tool box.
        /// </summary>
        class TestToolBox : I3ToolBox
        {
            public bool Key(Keys key) { return ProcessDialogKey(key); }
            public void ClickAt(int x, int y)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        /// <summary>
        /// Records every notification as text. ItemRemoved answers false only for an item whose
        /// text is "kept", and the collection test shows such an item staying in the collection.
        /// </summary>
        class Container : ITabItemCollectionContainer
        {
            public ArrayList Calls = new ArrayList();
            public void ItemAdded(TabItem item) { Calls.Add("added " + item.Text); }
            public bool ItemRemoved(TabItem item) { Calls.Add("removed " + item.Text); return item.Text != "kept"; }
            public void DataChanged() { Calls.Add("changed"); }
        }

        /// <summary>
        /// Places the control at the origin of a form 20 pixels larger each way, shows the form and
        /// pumps messages. It then draws the control once into a throwaway bitmap, so layout and a
        /// first paint have run before the test inspects it. The caller disposes the returned form.
        /// </summary>
        static Form Show(Control control, Size size)
        {
            Form form = new Form();
            form.ClientSize = new Size(size.Width + 20, size.Height + 20);
            control.Bounds = new Rectangle(new Point(0, 0), size);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            using (Bitmap bmp = new Bitmap(size.Width, size.Height))
                control.DrawToBitmap(bmp, new Rectangle(Point.Empty, size));
            return form;
        }

        /// <summary>
        /// Measures text with the control's own graphics and font, then rounds up to whole pixels;
        /// for example, 41.3 becomes 42. Tests add this value to LeftPadding to land on a
        /// particular tab.
        /// </summary>
        static int TextWidth(Control control, string text)
        {
            using (Graphics g = control.CreateGraphics())
                return (int)System.Math.Ceiling(g.MeasureString(text, control.Font).Width);
        }

        /// <summary>
        /// The second tab starts after LeftPadding, the first text's width and 24 more pixels, and
        /// the extra 3 moves the click inside it. For example, padding 5 and a width of 30 give x =
        /// 62. Clicking a tab raises SelectedTabChanged and TabPressed once each. A click at x =
        /// 390, past every tab, changes nothing and presses nothing, so the pressed count stays 2.
        /// </summary>
        [Fact]
        public void ClickingAHorizontalTabSelectsAndPressesIt()
        {
            TestTabStrip strip = new TestTabStrip();
            strip.Items.AddRange(new TabItem[] { new TabItem("Files", null), new TabItem("History", null) });
            ArrayList changed = new ArrayList();
            ArrayList pressed = new ArrayList();
            strip.SelectedTabChanged += item => changed.Add(item.Text);
            strip.TabPressed += item => pressed.Add(item.Text);

            using (Form form = Show(strip, new Size(400, 30)))
            {
                int second = strip.LeftPadding + TextWidth(strip, "Files") + 24 + 3;
                strip.ClickAt(second, 15);

                Assert.Equal(1, strip.SelectedIndex);
                Assert.Equal("History", strip.SelectedItem.Text);
                Assert.Equal(new object[] { "History" }, changed.ToArray());
                Assert.Equal(new object[] { "History" }, pressed.ToArray());

                strip.ClickAt(strip.LeftPadding + 2, 15);
                Assert.Equal(0, strip.SelectedIndex);

                strip.ClickAt(390, 15);
                Assert.Equal(0, strip.SelectedIndex);
                Assert.Equal(2, pressed.Count);

                // the strip's mouse and resize events reach their handlers
                ArrayList events = new ArrayList();
                strip.MouseDown += delegate { events.Add("down"); };
                strip.MouseEnter += delegate { events.Add("enter"); };
                strip.MouseLeave += delegate { events.Add("leave"); };
                strip.Resize += delegate { events.Add("resize"); };
                strip.MouseIn();
                strip.ClickAt(390, 15);
                strip.MouseOut();
                strip.Width = 300;
                // The exact list requires the base events to still fire from the overridden
                // handlers, in the order they were driven, with resize coming from the Width
                // change.
                Assert.Equal(new object[] { "enter", "down", "leave", "resize" }, events.ToArray());
            }
        }

        /// <summary>
        /// SelectItem with false selects the matching text without raising SelectedTabChanged, and
        /// an unknown text leaves the selection unchanged. On a horizontal strip, Right at the last
        /// item stays put, Left moves back one, and Down does nothing, yet each key is reported as
        /// handled.
        /// </summary>
        [Fact]
        public void SelectionByTextKeysAndColours()
        {
            TestTabStrip strip = new TestTabStrip();
            strip.Items.AddRange(new TabItem[] { new TabItem("One", null), new TabItem("Two", null), new TabItem("Three", null) });
            ArrayList changed = new ArrayList();
            strip.SelectedTabChanged += item => changed.Add(item.Text);

            using (Form form = Show(strip, new Size(400, 30)))
            {
                strip.SelectItem("Three", false);
                Assert.Equal(2, strip.SelectedIndex);
                Assert.Empty(changed);
                strip.SelectItem("Four", true);
                Assert.Equal(2, strip.SelectedIndex);

                Assert.True(strip.Key(Keys.Right));
                Assert.Equal(2, strip.SelectedIndex);
                Assert.True(strip.Key(Keys.Left));
                Assert.Equal(1, strip.SelectedIndex);
                Assert.True(strip.Key(Keys.Down));
                Assert.Equal(1, strip.SelectedIndex);

                // The selected item gets TabSelected and the others use the strip's ForeColor.
                // Hovering over item 0 switches its brush to TabHovered, and pressing it switches
                // to TabPressed.
                BaseTheme theme = ThemeManager.Get();
                Assert.Equal(theme.GetThemeColor(ThemeColor.TabSelected), strip.ColorFor(1));
                Assert.Equal(strip.ForeColor, strip.ColorFor(0));
                strip.Hover(strip.LeftPadding + 2, 15);
                Assert.Equal(theme.GetThemeColor(ThemeColor.TabHovered), strip.ColorFor(0));
                strip.Press(strip.LeftPadding + 2, 15);
                Assert.Equal(theme.GetThemeColor(ThemeColor.TabPressed), strip.ColorFor(0));
            }
        }

        /// <summary>
        /// In vertical orientation, rows are ItemHeight tall. A y of 1.5 × ItemHeight lands in the
        /// second row; for example, ItemHeight 20 gives y = 30, inside rows 20 to 39. Up and Down
        /// move the selection, while Right does nothing.
        /// </summary>
        [Fact]
        public void VerticalStripSelectsByRowAndUpDownKeys()
        {
            TestTabStrip strip = new TestTabStrip();
            strip.Orientation = TabStripOrientation.Vertical;
            strip.Items.AddRange(new TabItem[] { new TabItem("One", null), new TabItem("Two", null), new TabItem("Three", null) });

            using (Form form = Show(strip, new Size(120, 130)))
            {
                strip.ClickAt(strip.LeftPadding + 2, strip.ItemHeight + strip.ItemHeight / 2);
                Assert.Equal(1, strip.SelectedIndex);

                strip.Key(Keys.Down);
                Assert.Equal(2, strip.SelectedIndex);
                strip.Key(Keys.Right);
                Assert.Equal(2, strip.SelectedIndex);
                strip.Key(Keys.Up);
                Assert.Equal(1, strip.SelectedIndex);
            }
        }

        /// <summary>
        /// In toolbar mode, Space raises TabPressed for the selected item. That item keeps the
        /// normal ForeColor instead of a selected colour.
        /// </summary>
        [Fact]
        public void ToolbarModePressesTheSelectedItemWithSpace()
        {
            TestTabStrip strip = new TestTabStrip();
            strip.SelectionMode = TabStripSelectionMode.Toolbar;
            strip.Items.AddRange(new TabItem[] { new TabItem("Cut", null), new TabItem("Paste", null) });
            ArrayList pressed = new ArrayList();
            strip.TabPressed += item => pressed.Add(item.Text);

            using (Form form = Show(strip, new Size(400, 30)))
            {
                strip.SelectedIndex = 1;
                strip.Key(Keys.Space);

                Assert.Equal(new object[] { "Paste" }, pressed.ToArray());
                // toolbar items have no selected colour
                Assert.Equal(strip.ForeColor, strip.ColorFor(1));
            }
        }

        /// <summary>
        /// In bars mode, the pixel LeftPadding + the width of "One" + 13 to the right must be
        /// white, and 3 pixels further right must be black.
        /// </summary>
        [Fact]
        public void BarsAndTabsPaintTheirSeparators()
        {
            TestTabStrip bars = new TestTabStrip();
            bars.Items.AddRange(new TabItem[] { new TabItem("One", null), new TabItem("Two", null) });
            TestTabStrip tabs = new TestTabStrip();
            tabs.SeparationMode = TabStripSeparationMode.Tabs;
            tabs.Items.AddRange(new TabItem[] { new TabItem("One", null), new TabItem("Two", null) });
            tabs.SelectedIndex = 0;

            using (Form form = Show(bars, new Size(300, 40)))
            using (Bitmap bmp = new Bitmap(300, 40))
            {
                bars.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 40));
                int bar = bars.LeftPadding + TextWidth(bars, "One") + 13;
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(bar, 20).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(bar + 3, 20).ToArgb());
            }

            using (Form form = Show(tabs, new Size(300, 40)))
            using (Bitmap bmp = new Bitmap(300, 40))
            {
                tabs.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 40));
                // the selected item stands on its tab, the others on the background
                Assert.Equal(tabs.TabBackgroundColor.ToArgb(), bmp.GetPixel(8, 35).ToArgb());
                // Away from the selected tab, the top-left corner and the empty far right read
                // black.
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(3, 3).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(290, 30).ToArgb());
            }
        }

        /// <summary>
        /// Twelve long items overflow 200 pixels, so the first two child controls become visible
        /// and the third stays hidden. The right button sits at x = 180 and the left one at x =
        /// 160, stepping back 20 pixels each from the width, both at y = 5. With a single item, the
        /// first child stays hidden.
        /// </summary>
        [Fact]
        public void NavigationButtonsShowWhenItemsOverflow()
        {
            TestTabStrip strip = new TestTabStrip();
            for (int i = 0; i < 12; i++)
                strip.Items.Add(new TabItem("Item number " + i, null));

            using (Form form = Show(strip, new Size(200, 30)))
            {
                Control left = strip.Controls[0];
                Control right = strip.Controls[1];
                Assert.True(left.Visible);
                Assert.True(right.Visible);
                Assert.False(strip.Controls[2].Visible);
                Assert.Equal(new Point(180, 5), right.Location);
                Assert.Equal(new Point(160, 5), left.Location);
            }

            TestTabStrip few = new TestTabStrip();
            few.Items.Add(new TabItem("One", null));
            using (Form form = Show(few, new Size(200, 30)))
                Assert.False(few.Controls[0].Visible);
        }

        [Fact]
        public void TabsStopRepaintingWhenNoSelectedItemIsToBeScrolledIntoView()
        {
            // nothing selected; a selection whose items were cleared; a selected last tab that ends
            // where the navigation buttons would stand, while every tab fits and they are hidden
            for (int setup = 0; setup < 3; setup++)
            {
                TestTabStrip tabs = new TestTabStrip();
                tabs.SeparationMode = TabStripSeparationMode.Tabs;
                tabs.Items.AddRange(new TabItem[] { new TabItem("One", null), new TabItem("Two words", null) });
                // Setup 0 leaves nothing selected. Setup 1 selects and then clears the items.
                // Setup 2 keeps the last tab selected.
                tabs.SelectedIndex = setup == 0 ? -1 : 1;
                if (setup == 1)
                    tabs.Items.Clear();

                using (Form form = new Form())
                {
                    form.ClientSize = new Size(320, 60);
                    form.Controls.Add(tabs);
                    // The width is exactly LeftPadding plus both text widths plus 68. For example,
                    // padding 5 with widths 20 and 60 gives 153 pixels.
                    tabs.Bounds = new Rectangle(0, 0, tabs.LeftPadding + TextWidth(tabs, "One") + TextWidth(tabs, "Two words") + 68, 40);
                    form.Show();
                    // Refresh invalidates and paints at once. Update then paints only if something
                    // invalidated the strip again, so an unchanged count shows that painting
                    // queued no further repaint.
                    tabs.Refresh();
                    int paints = tabs.Paints;
                    tabs.Update();

                    Assert.Equal(paints, tabs.Paints);
                    Assert.False(tabs.Controls[0].Visible);
                }
            }
        }

        /// <summary>
        /// The expected lists fix the exact order of the container calls. Writing Text with its
        /// existing value and setting a new Tooltip together produce a single DataChanged.
        /// </summary>
        [Fact]
        public void CollectionTellsItsContainerAndKeepsIndexes()
        {
            Container container = new Container();
            TabItemCollection items = new TabItemCollection(container);
            TabItem a = new TabItem("a", null);
            TabItem kept = new TabItem("kept", null);

            items.Add(a);
            items.AddRange(new TabItem[] { kept, new TabItem("c", null) });
            // setting the new items' indexes repaints
            Assert.Equal(new object[] { "added a", "changed", "added kept", "changed", "added c" }, container.Calls.ToArray());

            container.Calls.Clear();
            kept.Text = "kept";
            a.Tooltip = "tip";
            Assert.Equal(new object[] { "changed" }, container.Calls.ToArray());

            container.Calls.Clear();
            // The container refuses the removal of kept, so Count stays 3. RemoveAt(0) drops a and
            // is followed by two DataChanged calls. Clear asks about each remaining item in order,
            // and still empties the collection even though kept answers false.
            items.Remove(kept);
            Assert.Equal(3, items.Count);
            items.RemoveAt(0);
            Assert.Equal(2, items.Count);
            Assert.Same(kept, items[0]);
            items.Clear();
            Assert.Empty(items);
            Assert.Equal(new object[] { "removed kept", "removed a", "changed", "changed", "removed kept", "removed c" }, container.Calls.ToArray());
        }

        /// <summary>
        /// The selected item's control fills the space below its own header row and above the rows
        /// of the later items. For index 1 of 3, that is y = 2 × ItemHeight and height 300 − 3 ×
        /// ItemHeight; for example, ItemHeight 25 gives y = 50 and height 225.
        /// </summary>
        [Fact]
        public void ToolBoxShowsTheSelectedItemsControlUnderIt()
        {
            TestToolBox box = new TestToolBox();
            Panel first = new Panel();
            Panel second = new Panel();
            Panel third = new Panel();
            box.Items.AddRange(new TabItem[] {
                new TabItem("First", first), new TabItem("Second", second), new TabItem("Third", third) });

            using (Form form = Show(box, new Size(150, 300)))
            {
                box.SelectedIndex = 1;
                Assert.True(box.Controls.Contains(second));
                Assert.Equal(new Rectangle(0, 2 * box.ItemHeight, 150, 300 - 3 * box.ItemHeight), second.Bounds);

                // Moving the selection takes the old control out of the box and hides it. Down at
                // the last item stays put.
                box.Key(Keys.Down);
                Assert.Equal(2, box.SelectedIndex);
                Assert.False(box.Controls.Contains(second));
                Assert.False(second.Visible);
                Assert.True(box.Controls.Contains(third));
                box.Key(Keys.Down);
                Assert.Equal(2, box.SelectedIndex);

                box.Key(Keys.Up);
                box.Key(Keys.Up);
                Assert.Equal(0, box.SelectedIndex);
                Assert.Equal(new Point(0, box.ItemHeight), first.Location);

                // Removing the selected last item moves the selection to the previous item and
                // hosts that item's control.
                box.SelectedIndex = 2;
                box.Items.RemoveAt(2);
                Assert.Equal(1, box.SelectedIndex);
                Assert.True(box.Controls.Contains(second));

                // an item after the selected one: its row, at the bottom, goes with it
                box.Items.Add(new TabItem("Last", null));
                // Update paints any pending change now, so the layout with the extra row is drawn
                // before that row is removed again.
                box.Update();
                box.Items.RemoveAt(2);
                box.Update();
                // The click lands half a row above the bottom edge, where the removed row stood,
                // and the selection stays at 1.
                box.ClickAt(10, 300 - box.ItemHeight / 2);
                Assert.Equal(1, box.SelectedIndex);
            }
        }
    }
}

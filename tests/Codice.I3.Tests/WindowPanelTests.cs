/*
 * Exercises the movable control and the window panel by calling their protected mouse handlers
 * through test subclasses. It also sets the real cursor position, because the dragging code reads
 * Cursor.Position. The facts cover moving a control or its whole form, the caption buttons and the
 * events they raise, painting of the caption and status bar in the active and inactive states,
 * resizing from the bottom edge within MinSize, an overlay that tracks its target control, a
 * window handle wrapper used as a dialog owner, and XML round trips of control properties. Forms
 * come from ButtonTests.Show and are disposed by each using block.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class WindowPanelTests
    {
        /// <summary>
        /// Only the top 50 by 20 strip is set as the active moving area, so a drag that starts
        /// below it must do nothing.
        /// </summary>
        class TestMovable : I3MovableControl
        {
            public TestMovable() { SetActiveMovingArea(new Rectangle(0, 0, 50, 20)); }
            public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
            public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        }

        /// <summary>
        /// Gives tests access to the protected caption buttons and mouse handlers. ClickMaximize
        /// calls the maximize handler directly, which works even before the form is shown.
        /// </summary>
        class TestWindowPanel : I3WindowPanel
        {
            public I3Button AttachButton { get { return mAttachButton; } }
            public I3Button MaxButton { get { return mMaxButton; } }
            public I3Button CloseButton { get { return mCloseButton; } }
            public void Down(int x, int y, int clicks) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0)); }
            public void MoveTo(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
            public void Up(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void ClickMaximize() { mMaxButton_Click(mMaxButton, EventArgs.Empty); }
            public void MouseOut() { OnMouseLeave(EventArgs.Empty); }
        }

        /// <summary>
        /// Drags from the point (control coordinates) by the offset, moving the real cursor
        /// as the controls read it.
        /// </summary>
        static void Drag(Action<int, int> down, Action<int, int> move, Action<int, int> up, Point from, Size by)
        {
            // The cursor is placed before the press and again after the offset, so the control
            // sees the same movement in screen coordinates as in the event arguments. The move and
            // the release both use the end point.
            Cursor.Position = new Point(300, 300);
            down(from.X, from.Y);
            Cursor.Position = new Point(300 + by.Width, 300 + by.Height);
            move(from.X + by.Width, from.Y + by.Height);
            up(from.X + by.Width, from.Y + by.Height);
        }

        [Fact]
        public void MovableControlIsDraggedByItsActiveArea()
        {
            TestMovable movable = new TestMovable();
            using (Form form = ButtonTests.Show(movable, new Rectangle(20, 20, 100, 60)))
            {
                Drag(movable.Down, movable.MoveTo, movable.Up, new Point(5, 5), new Size(30, 10));
                // Starting from (20,20), a drag of (30,10) inside the active area lands the
                // control at (50,30).
                Assert.Equal(new Point(50, 30), movable.Location);

                // outside the active area nothing moves
                Drag(movable.Down, movable.MoveTo, movable.Up, new Point(5, 40), new Size(30, 10));
                Assert.Equal(new Point(50, 30), movable.Location);

                movable.CanMove = false;
                // With CanMove off, even a press inside the active area is ignored.
                Drag(movable.Down, movable.MoveTo, movable.Up, new Point(5, 5), new Size(30, 10));
                Assert.Equal(new Point(50, 30), movable.Location);
            }
        }

        [Fact]
        public void AffectParentDragsTheFormHalfTransparent()
        {
            TestMovable movable = new TestMovable();
            movable.AffectParent = true;
            using (Form form = ButtonTests.Show(movable, new Rectangle(20, 20, 100, 60)))
            {
                Point start = form.Location;
                Cursor.Position = new Point(300, 300);
                movable.Down(5, 5);
                // While the button is held the form is at half opacity. The form then moves by the
                // cursor delta, (340 - 300, 320 - 300) = (40,20), while the control keeps its
                // place inside it.
                Assert.Equal(0.5, form.Opacity);
                Cursor.Position = new Point(340, 320);
                movable.MoveTo(45, 25);
                movable.Up(45, 25);

                Assert.Equal(1.0, form.Opacity);
                Assert.Equal(new Point(start.X + 40, start.Y + 20), form.Location);
                Assert.Equal(new Point(20, 20), movable.Location);
            }
        }

        [Fact]
        public void WindowPanelButtonsAttachMaximizeAndClose()
        {
            TestWindowPanel panel = new TestWindowPanel();
            BaseTheme theme = ThemeManager.Get();
            panel.CaptionVisible = true;
            int maximized = 0, closed = 0;
            panel.Maximize += delegate { maximized++; };
            panel.Closed += delegate { closed++; };

            using (Form form = ButtonTests.Show(panel, new Rectangle(10, 10, 300, 200)))
            {
                // The attach button starts hidden. Each visibility property shows its button, and
                // the close button takes the theme's bounds for a 300 by 200 control.
                Assert.False(panel.AttachButton.Visible);
                panel.AttachButtonVisible = true;
                panel.MaximizeButtonVisible = true;
                panel.CloseButtonVisible = true;
                Assert.True(panel.AttachButton.Visible && panel.MaxButton.Visible && panel.CloseButton.Visible);
                Assert.Equal(theme.GetComponentBounds(I3Component.CloseButton, new Rectangle(0, 0, 300, 200)), panel.CloseButton.Bounds);

                // Each click flips Attached and swaps between the unattach and attach glyphs,
                // using the same image objects the theme hands out.
                panel.AttachButton.PerformClick();
                Assert.True(panel.Attached);
                Assert.Same(theme.GetGlyph(I3Glyph.ButtonUnattach), panel.AttachButton.Image);
                panel.AttachButton.PerformClick();
                Assert.False(panel.Attached);
                Assert.Same(theme.GetGlyph(I3Glyph.ButtonAttach), panel.AttachButton.Image);

                panel.MaxButton.PerformClick();
                Assert.Equal(1, maximized);
                // a double click on the caption maximizes, one on the border does not
                panel.Down(100, 10, 2);
                panel.Down(1, 10, 2);
                Assert.Equal(2, maximized);

                // Closing raises Closed once, removes the panel from the form and disposes it.
                panel.CloseButton.PerformClick();
                Assert.Equal(1, closed);
                Assert.False(form.Controls.Contains(panel));
                Assert.True(panel.IsDisposed);
            }
        }

        [Fact]
        public void AffectParentMaximizesAndHidesTheForm()
        {
            TestWindowPanel panel = new TestWindowPanel();
            panel.AffectParent = true;
            int maximized = 0;
            panel.Maximize += delegate { maximized++; };
            using (Form form = new Form())
            {
                // no window manager runs under Xvfb: the form keeps the state it is asked for before it is shown
                form.Controls.Add(panel);
                // With AffectParent set, the maximize button toggles the form's WindowState and
                // does not raise Maximize.
                panel.ClickMaximize();
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                panel.ClickMaximize();
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(0, maximized);

                form.Show();
                Application.DoEvents();
                panel.CloseButtonVisible = true;
                // With AffectParent set, closing hides the form instead of removing and disposing
                // the panel.
                panel.CloseButton.PerformClick();
                Assert.False(form.Visible);
                Assert.False(panel.IsDisposed);
            }
        }

        [Fact]
        public void WindowPanelPaintsCaptionStatusBarAndActiveState()
        {
            TestWindowPanel panel = new TestWindowPanel();
            BaseTheme theme = ThemeManager.Get();
            Bitmap red = ButtonTests.Solid(Color.Red, 16);
            panel.CaptionVisible = true;
            panel.Caption = "Window title";
            panel.CaptionImage = red;
            panel.StatusBarVisible = true;
            TextBox child = new TextBox();
            Button outside = new Button();

            using (Form form = ButtonTests.Show(panel, new Rectangle(10, 10, 300, 200)))
            {
                form.Controls.Add(outside);
                panel.Controls.Add(child);
                child.Dock = DockStyle.Fill;
                // Focus goes to a control outside the panel, so the panel paints in its inactive
                // state first.
                outside.Focus();
                Application.DoEvents();

                Rectangle status = theme.GetComponentBounds(I3Component.WindowStatusBar, panel.Bounds);
                // The child fills the panel but must stop above the status bar rather than cover
                // it.
                Assert.True(child.Bottom <= status.Top);

                using (Bitmap inactive = ButtonTests.Draw(panel))
                {
                    // (15,15) falls on the red 16 pixel caption image and (5,24) on the caption
                    // background. The status bar fill and the caption text are checked by their
                    // colors.
                    Assert.Equal(Color.Red.ToArgb(), inactive.GetPixel(15, 15).ToArgb());
                    Assert.Equal(theme.GetThemeColor(ThemeColor.CaptionInactiveBackground).ToArgb(), inactive.GetPixel(5, 24).ToArgb());
                    Assert.Equal(theme.GetThemeColor(ThemeColor.Back1).ToArgb(), inactive.GetPixel(150, status.Bottom - 5).ToArgb());
                    Assert.True(InkIn(inactive, new Rectangle(30, 5, 100, 20), theme.GetThemeColor(ThemeColor.CaptionInactiveText)));
                }

                // Focusing a child makes the panel active. The active caption background is
                // compared with Near rather than exactly.
                child.Focus();
                Application.DoEvents();
                Assert.True(panel.IsActive);
                using (Bitmap active = ButtonTests.Draw(panel))
                {
                    Assert.True(StandardControlTests.Near(theme.GetThemeColor(ThemeColor.CaptionActiveBackground), active.GetPixel(5, 24)));
                    Assert.True(InkIn(active, new Rectangle(30, 5, 100, 20), theme.GetThemeColor(ThemeColor.CaptionActiveText)));
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any pixel in the area exactly matches the color's ARGB. Returns
        /// false if none does, which includes an empty area.
        /// </summary>
        internal static bool InkIn(Bitmap bmp, Rectangle area, Color color)
        {
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void WindowPanelResizesFromItsBottomEdgeWithinMinSize()
        {
            TestWindowPanel panel = new TestWindowPanel();
            panel.MinSize = new Size(100, 120);
            using (Form form = ButtonTests.Show(panel, new Rectangle(10, 10, 300, 200)))
            {
                // Hovering at y 198 of a 200 high panel shows the north-south resize cursor.
                // Leaving resets it to Default, and the MouseLeave event still reaches subscribers
                // once.
                panel.MoveTo(100, 198);
                Assert.Equal(Cursors.SizeNS, panel.Cursor);
                int leaves = 0;
                panel.MouseLeave += delegate { leaves++; };
                panel.MouseOut();
                Assert.Equal(Cursors.Default, panel.Cursor);
                Assert.Equal(1, leaves);

                // A drag on the bottom edge changes only the height; the width stays 300.
                Drag((x, y) => panel.Down(x, y, 1), panel.MoveTo, panel.Up, new Point(100, 198), new Size(50, 45));
                Assert.Equal(new Size(300, 240), panel.Size);

                // Dragging up 200 from y 238 would leave a height of 40, but the height is held at
                // the MinSize value of 120.
                Drag((x, y) => panel.Down(x, y, 1), panel.MoveTo, panel.Up, new Point(100, 238), new Size(0, -200));
                Assert.Equal(new Size(300, 120), panel.Size);

                // With Resizable false the edge drag has no effect, so the height stays 120.
                panel.Resizable = false;
                Drag((x, y) => panel.Down(x, y, 1), panel.MoveTo, panel.Up, new Point(100, 118), new Size(0, 80));
                Assert.Equal(new Size(300, 120), panel.Size);
            }
        }

        [Fact]
        public void OverlayCoversItsTargetAndFollowsItsResizes()
        {
            Panel target = new Panel();
            target.BackColor = Color.Red;
            I3OverlayAnimation overlay = new I3OverlayAnimation();
            overlay.Image = ButtonTests.Solid(Color.Lime, 20);
            overlay.Caption = "Loading";
            // The overlay is hidden while its target is added to the form, and is then shown above
            // it.
            overlay.TargetControl = target;
            overlay.Visible = false;

            using (Form form = ButtonTests.Show(target, new Rectangle(10, 10, 200, 100)))
            {
                form.Controls.Add(overlay);
                overlay.Visible = true;
                overlay.BringToFront();
                Application.DoEvents();

                // The overlay takes the target's bounds and centers the 20 by 20 picture: (200 -
                // 20) / 2 = 90 and (100 - 20) / 2 = 40.
                Assert.Equal(target.Bounds, overlay.Bounds);
                PictureBox picture = (PictureBox)overlay.Controls[0];
                Assert.Equal(new Rectangle(90, 40, 20, 20), picture.Bounds);

                using (Bitmap bmp = ButtonTests.Draw(overlay))
                {
                    // Over the red target the overlay darkens the color: red falls into the range
                    // 100 to 160 with no green. The caption shows as light gray in the bottom 30
                    // rows.
                    Color darkened = bmp.GetPixel(5, 5);
                    Assert.InRange(darkened.R, 100, 160);
                    Assert.Equal(0, darkened.G);
                    Assert.True(InkIn(bmp, new Rectangle(0, 70, 200, 30), Color.LightGray));
                }
                Assert.True(picture.Visible);

                // Widening the target to 300 resizes the overlay along with it and re-centers the
                // picture at (300 - 20) / 2 = 140, without any message pumping.
                target.Width = 300;
                Assert.Equal(target.Bounds, overlay.Bounds);
                Assert.Equal(new Rectangle(140, 40, 20, 20), picture.Bounds);
            }
        }

        [Fact]
        public void WindowWrapperOwnsADialog()
        {
            using (Form owner = new Form())
            using (Form dialog = new Form())
            {
                owner.Show();
                Application.DoEvents();
                // After 100 ms the timer sets the dialog's DialogResult, which ends the modal loop
                // so ShowDialog returns Yes. The wrapper carries only the owner's handle.
                Timer timer = new Timer();
                timer.Interval = 100;
                timer.Tick += delegate { timer.Stop(); dialog.DialogResult = DialogResult.Yes; };
                timer.Start();

                WindowWrapper wrapper = new WindowWrapper(owner.Handle);
                Assert.Equal(owner.Handle, wrapper.Handle);
                Assert.Equal(DialogResult.Yes, dialog.ShowDialog(wrapper));
                timer.Dispose();
            }
        }

        [Fact]
        public void ControlPropertiesRoundTripThroughXmlLeavingDefaultsOut()
        {
            I3ControlProperties properties = new I3ControlProperties();
            properties.Name = "tree";
            properties.X = 5;
            properties.Height = 240;

            // Through XmlSerializer the set values are written as attributes, and the unset Width
            // and Caption are left out. Reading back restores Name, X and Height, and gives 0 for
            // Y and 100 for Width.
            XmlSerializer serializer = new XmlSerializer(typeof(I3ControlProperties));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, properties);
            string xml = writer.ToString();

            Assert.Contains("Name=\"tree\"", xml);
            Assert.Contains("Height=\"240\"", xml);
            Assert.DoesNotContain("Width", xml);
            Assert.DoesNotContain("Caption", xml);

            I3ControlProperties read = (I3ControlProperties)serializer.Deserialize(new StringReader(xml));
            Assert.Equal("tree", read.Name);
            Assert.Equal(5, read.X);
            Assert.Equal(0, read.Y);
            Assert.Equal(100, read.Width);
            Assert.Equal(240, read.Height);
        }
    }
}

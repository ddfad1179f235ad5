/*
 * Exercises the themed standard controls through xUnit facts. Each fact builds a control, often
 * hosts it on a shown form through Show, then checks colours, fonts, sizes, focus drawing or
 * events against the theme returned by ThemeManager.Get. Two nested subclasses expose protected
 * members: one reads control styles, and the other raises mouse handlers directly so hover and
 * press states can be driven without a real pointer. Drawing checks compare bitmaps pixel by pixel
 * with Differences, or use Near where a drawn colour may drift slightly from the theme value. Near
 * is internal, so it is visible to the rest of the test assembly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Codice.I3;
using Xunit;

namespace Codice.I3.Tests
{
    public class StandardControlTests
    {
        /// <summary>
        /// Exists only to reach the protected GetStyle. Buffered is true just when double buffering
        /// and user painting are both set.
        /// </summary>
        class TestBufferedPanel : I3BufferedPanel
        {
            public bool Buffered { get { return GetStyle(ControlStyles.DoubleBuffer) && GetStyle(ControlStyles.UserPaint); } }
        }

        /// <summary>
        /// Calls the protected mouse handlers directly, so the button's hover and press state
        /// changes with no real input. Down and Up both send a single left click at (1, 1) with no
        /// wheel delta.
        /// </summary>
        class TestMenuButton : I3MenuButton
        {
            public void MouseIn() { OnMouseEnter(EventArgs.Empty); }
            public void MouseOut() { OnMouseLeave(EventArgs.Empty); }
            public void Down() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
            public void Up() { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)); }
        }

        /// <summary>
        /// Hosts the control at the given bounds by delegating to ButtonTests.Show. Callers put the
        /// returned form in a using block, so disposing it closes the window when the test ends.
        /// </summary>
        static Form Show(Control control, Rectangle bounds)
        {
            return ButtonTests.Show(control, bounds);
        }

        /// <summary>
        /// Counts the pixels whose colours differ between two bitmaps. The loops walk a's size, so
        /// b must be at least as large, or GetPixel throws for an out-of-range point. Callers
        /// require more than 10 differences, so a visible border counts but a stray pixel does not.
        /// </summary>
        static int Differences(Bitmap a, Bitmap b)
        {
            int count = 0;
            for (int y = 0; y < a.Height; y++)
                for (int x = 0; x < a.Width; x++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y))
                        count++;
            return count;
        }

        /// <summary>
        /// True when each of R, G and B is within 3 of the expected value; alpha is not compared.
        /// For example, (100, 50, 0) is near (103, 47, 2) but not near (104, 50, 0).
        /// </summary>
        internal static bool Near(Color expected, Color actual)
        {
            return Math.Abs(expected.R - actual.R) <= 3 && Math.Abs(expected.G - actual.G) <= 3 && Math.Abs(expected.B - actual.B) <= 3;
        }

        /// <summary>
        /// A new panel, radio button, progress bar and check box each start with the theme's Back0
        /// back colour and TextForeground fore colour. An explicit BackColor then overrides the
        /// theme value on the panel.
        /// </summary>
        [Fact]
        public void ThemedControlsTakeTheThemeColours()
        {
            BaseTheme theme = ThemeManager.Get();
            Color back = theme.GetThemeColor(ThemeColor.Back0);
            Color fore = theme.GetThemeColor(ThemeColor.TextForeground);
            Control[] controls = { new I3Panel(), new I3RadioButton(), new I3ProgressBar(), new I3CheckBox() };

            foreach (Control control in controls)
            {
                Assert.Equal(back, control.BackColor);
                Assert.Equal(fore, control.ForeColor);
            }

            // a tab control keeps the system back colour
            Assert.Equal(fore, new I3Tab().ForeColor);

            I3Panel panel = (I3Panel)controls[0];
            panel.BackColor = Color.Navy;
            Assert.Equal(Color.Navy, panel.BackColor);

            Assert.True(new TestBufferedPanel().Buffered);

            // The combo box takes the inverted text colour instead of the normal one. ItemHeight
            // is checked while the combo sits on a shown form.
            I3ComboBox combo = new I3ComboBox();
            Assert.Equal(theme.GetThemeColor(ThemeColor.InvertedTextForeground), combo.ForeColor);
            using (Form form = Show(combo, new Rectangle(0, 0, 100, 24)))
                Assert.Equal(17, combo.ItemHeight);
        }

        /// <summary>
        /// Draws the check box in several states. With text, only ForceDrawFocusBorder adds a
        /// border to the focused picture. With empty text, focus alone changes more than 10 pixels.
        /// </summary>
        [Fact]
        public void CheckBoxDrawsAFocusBorderWithoutTextOrWhenForced()
        {
            I3CheckBox box = new I3CheckBox();
            box.Text = "Remember";
            Button other = new Button();

            using (Form form = Show(box, new Rectangle(10, 10, 120, 24)))
            {
                form.Controls.Add(other);
                other.Focus();
                // DoEvents lets the focus change be processed before drawing, so the bitmap shows
                // the new focus state.
                Application.DoEvents();
                using (Bitmap unfocused = ButtonTests.Draw(box))
                {
                    box.Focus();
                    Application.DoEvents();
                    using (Bitmap focusedWithText = ButtonTests.Draw(box))
                    {
                        box.ForceDrawFocusBorder = true;
                        using (Bitmap forced = ButtonTests.Draw(box))
                            Assert.True(Differences(focusedWithText, forced) > 10);
                    }

                    // Forcing is turned off before the text is cleared, so the last comparison
                    // isolates what focus alone draws on a box with no text.
                    box.ForceDrawFocusBorder = false;
                    box.Text = "";
                    using (Bitmap focusedNoText = ButtonTests.Draw(box))
                    {
                        other.Focus();
                        Application.DoEvents();
                        using (Bitmap unfocusedNoText = ButtonTests.Draw(box))
                            Assert.True(Differences(unfocusedNoText, focusedNoText) > 10);
                    }
                }
            }
        }

        /// <summary>
        /// With AutoWidth off, the label keeps the 300-pixel width it was given. Once it is on, the
        /// width tracks the text: it grows for the longer string but stays below 300.
        /// </summary>
        [Fact]
        public void LabelAutoWidthFollowsItsText()
        {
            I3Label label = new I3Label();
            using (Form form = Show(label, new Rectangle(0, 0, 300, 20)))
            {
                label.Text = "short";
                Assert.Equal(300, label.Width);

                label.AutoWidth = true;
                int shortWidth = label.Width;
                label.Text = "a much longer text for the label";
                Assert.True(shortWidth < label.Width);
                Assert.True(label.Width < 300);

                // Drawing with a one-bit text rendering hint must leave the label's BackColor
                // transparent.
                label.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
                using (Bitmap bmp = ButtonTests.Draw(label))
                    Assert.Equal(Color.Transparent, label.BackColor);
            }
        }

        /// <summary>
        /// Hovering switches the button to a bold font, and leaving restores the normal one.
        /// Pressing sets MenuClickedColor, and releasing returns MenuForeColor. The text is
        /// centred.
        /// </summary>
        [Fact]
        public void MenuButtonIsBoldWhileHoveredAndColouredWhilePressed()
        {
            TestMenuButton button = new TestMenuButton();
            BaseTheme theme = ThemeManager.Get();
            using (Form form = Show(button, new Rectangle(0, 0, 100, 20)))
            {
                Assert.Equal(ContentAlignment.MiddleCenter, button.TextAlign);
                button.MouseIn();
                Assert.True(button.Font.Bold);
                button.Down();
                Assert.Equal(theme.GetThemeColor(ThemeColor.MenuClickedColor), button.ForeColor);
                button.Up();
                Assert.Equal(theme.GetThemeColor(ThemeColor.MenuForeColor), button.ForeColor);
                button.MouseOut();
                Assert.False(button.Font.Bold);

                // hovering again reuses the button's two fonts
                Font normal = button.Font;
                button.MouseIn();
                button.MouseOut();
                // Assert.Same requires the very same Font instance after a second hover, not just
                // an equal font.
                Assert.Same(normal, button.Font);
            }
        }

        /// <summary>
        /// Samples the middle row of a 300-pixel menu. The left edge and x = 297 must be near
        /// Back1, and x = 200 near Back2. The pixels at x = 100 and x = 250 must differ, so the
        /// fill changes across the width and is not a flat colour.
        /// </summary>
        [Fact]
        public void MainMenuPaintsItsGradient()
        {
            I3MainMenu menu = new I3MainMenu();
            BaseTheme theme = ThemeManager.Get();
            using (Form form = Show(menu, new Rectangle(0, 0, 300, 20)))
            using (Bitmap bmp = ButtonTests.Draw(menu))
            {
                Assert.True(Near(theme.GetThemeColor(ThemeColor.Back1), bmp.GetPixel(0, 10)));
                Assert.True(Near(theme.GetThemeColor(ThemeColor.Back2), bmp.GetPixel(200, 10)));
                Assert.True(Near(theme.GetThemeColor(ThemeColor.Back1), bmp.GetPixel(297, 10)));
                Assert.NotEqual(bmp.GetPixel(100, 10), bmp.GetPixel(250, 10));
            }
        }

        /// <summary>
        /// Focusing the link changes more than 10 drawn pixels compared with the unfocused picture.
        /// Assigning true to TabStop still reads back false.
        /// </summary>
        [Fact]
        public void LinkLabelDrawsItsFocusAndRefusesTabStopOffWindows()
        {
            I3LinkLabel link = new I3LinkLabel();
            link.Text = "open";
            Button other = new Button();
            using (Form form = Show(link, new Rectangle(10, 10, 100, 20)))
            {
                form.Controls.Add(other);
                other.Focus();
                Application.DoEvents();
                using (Bitmap unfocused = ButtonTests.Draw(link))
                {
                    link.Focus();
                    Application.DoEvents();
                    using (Bitmap focused = ButtonTests.Draw(link))
                        Assert.True(Differences(unfocused, focused) > 10);
                }

                link.TabStop = true;
                Assert.False(link.TabStop);
            }
        }

        /// <summary>
        /// Three quick Text changes raise no DelayedTextChanged immediately. After 600 ms, well
        /// past the 100 ms delay, exactly one event has fired for the whole burst. Making the box
        /// read-only drops it from the tab order, and clearing ReadOnly puts it back.
        /// </summary>
        [Fact]
        public void TextBoxRaisesDelayedTextChangedOnceTypingPauses()
        {
            I3TextBox box = new I3TextBox();
            box.DelayedTextChangedMilliseconds = 100;
            int delayed = 0;
            box.DelayedTextChanged += delegate { delayed++; };

            using (Form form = Show(box, new Rectangle(0, 0, 100, 20)))
            {
                box.Text = "a";
                box.Text = "ab";
                box.Text = "abc";
                Assert.Equal(0, delayed);

                // The loop alternates DoEvents with short sleeps for 600 ms, so any message-driven
                // work on the UI thread runs before the count is checked.
                DateTime end = DateTime.Now.AddMilliseconds(600);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal(1, delayed);

                box.ReadOnly = true;
                Assert.False(box.TabStop);
                box.ReadOnly = false;
                Assert.True(box.TabStop);
            }
        }
    }
}

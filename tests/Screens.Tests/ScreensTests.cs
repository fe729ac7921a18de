/*
 * These tests open each Galvefen sample's Form1 and press its controls through the same
 * OnMouseDown/OnMouseUp path the control itself handles. They then read the resulting state from
 * private fields by reflection. Other tests render Galvefen.Forms controls with DrawToBitmap and
 * check chosen pixels for frames, edges, background images and colour-key transparency. The keypad
 * test drives a modal dialog from a WinForms timer whose ticks run inside that dialog's message
 * loop. Test parallelization is off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Galvefen.Tests.FormTools;
using GF = Galvefen.Forms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Screens.Tests
{
    public class ScreensTests
    {
        /// <summary>
        /// NonPublic is included because designer-made control fields are private.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static Form Open(Form form)
        {
            // After Show, DoEvents handles pending messages, so handles exist and layout is done
            // before any assertion.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>A left press and release at (x, y) through the control's own mouse path.</summary>
        static void Press(Control c, int x, int y)
        {
            // The press is always at the centre, and only the release point varies. A release
            // inside the bounds counts as a click, while one outside, as in the exit check, does
            // not.
            Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, c.Width / 2, c.Height / 2, 0));
            Call(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Application.DoEvents();
        }

        static void Click(Control c)
        {
            Press(c, c.Width / 2, c.Height / 2);
        }

        static bool Checked(object form, string sName)
        {
            return Field<GF.GalvefenCheckControl>(form, sName).Checked;
        }

        [Fact]
        public void Button003ModesAndExit()
        {
            Form form = Open(new GalvefenButton.Form1());
            // DeclaredOnly keeps Form1's own fields and leaves out fields inherited from Form; of
            // those, 19 hold controls.
            List<Control> controls = form.GetType().GetFields(Any | BindingFlags.DeclaredOnly).Select(f => f.GetValue(form)).OfType<Control>().ToList();
            Assert.Equal(19, controls.Count);
            Assert.All(controls, c => Assert.True(c.Visible && c.IsHandleCreated && c.FindForm() == form));

            // galvefenButton6 starts checked and flips on every click.
            Assert.True(Checked(form, "galvefenButton6"));
            Click(Field<Control>(form, "galvefenButton6"));
            Assert.False(Checked(form, "galvefenButton6"));
            Click(Field<Control>(form, "galvefenButton6"));
            Assert.True(Checked(form, "galvefenButton6"));

            Click(Field<Control>(form, "galvefenButton11"));
            // Clicking galvefenButton11 leaves it the only checked one of 9, 10 and 11, while
            // galvefenButton6 keeps its state.
            Assert.Equal(new[] { false, false, true }, new[] { "galvefenButton10", "galvefenButton9", "galvefenButton11" }.Select(s => Checked(form, s)));
            Assert.True(Checked(form, "galvefenButton6"));

            // Released off the button: no click.
            Control exit = Field<Control>(form, "galvefenButtonClose");
            // Released 5 pixels past the right edge.
            Press(exit, exit.Width + 5, exit.Height / 2);
            Assert.False(form.IsDisposed);
            Click(exit);
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void CheckBox004FlipsAndExit()
        {
            Form form = Open(new GalvefenCheckBox.Form1());
            foreach (string sName in new[] { "galvefenCheckBox1", "galvefenCheckBox2", "galvefenCheckBox3" })
            {
                Assert.True(Checked(form, sName));
                Click(Field<Control>(form, sName));
                Assert.False(Checked(form, sName));
                Click(Field<Control>(form, sName));
                Assert.True(Checked(form, sName));
            }
            Click(Field<Control>(form, "galvefenButtonClose"));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Radio005OneCheckedPerGroupAndExit()
        {
            Form form = Open(new GalvefenRadioButton.Form1());
            string[] all = Enumerable.Range(1, 10).Select(i => "galvefenRadioButton" + i).ToArray();
            // Character i−1 is "1" when galvefenRadioButton i is checked; at the start, 4 and 6
            // are checked.
            Func<string> state = () => string.Concat(all.Select(s => Checked(form, s) ? "1" : "0"));
            Assert.Equal("0001010000", state());

            // Traced: 2 on clears 4; then 7 on clears 6; then 10 and then 9 leave 9 on and 10 off,
            // while 2 and 7 stay on.
            Click(Field<Control>(form, "galvefenRadioButton2"));
            Assert.Equal("0100010000", state());
            Click(Field<Control>(form, "galvefenRadioButton7"));
            Assert.Equal("0100001000", state());
            Click(Field<Control>(form, "galvefenRadioButton10"));
            Click(Field<Control>(form, "galvefenRadioButton9"));
            Assert.Equal("0100001010", state());
            Assert.False(Checked(form, "galvefenCheckBox1"));

            Click(Field<Control>(form, "galvefenButtonClose"));
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// Opens the keypad through Form1's KeyPad button; once it shows, presses the named
        /// handlers in turn (noting the value after each), then OK or Cancel.
        /// </summary>
        static List<string> Keypad(Form form, bool bOk, params string[] keys)
        {
            List<string> values = new List<string>();
            // A WinForms timer is used because buttonKeypad_Click blocks until the pad closes, so
            // the ticks must run on the UI thread inside the pad's modal loop.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                KeyPadNumeric.FormKeyPadNumeric pad = Application.OpenForms.OfType<KeyPadNumeric.FormKeyPadNumeric>().FirstOrDefault();
                // Ticks before the pad is shown do nothing.
                if (pad == null || !pad.Visible) return;
                // Stopped before the steps run, so a later tick cannot press the keys again.
                timer.Stop();
                try
                {
                    foreach (string sKey in keys)
                    {
                        // Each key names a handler, for example "Point" calls
                        // buttonNumberPoint_Click; the pad's value is recorded after every press.
                        Call(pad, "buttonNumber" + sKey + "_Click");
                        values.Add(pad.GetValue());
                    }
                    if (bOk) Call(pad, "buttonOK_Click");
                    else Field<Button>(pad, "buttonCancel").PerformClick();
                }
                finally
                {
                    // The pad is closed even if a step throws, so buttonKeypad_Click returns and
                    // the test cannot hang.
                    if (pad.Visible) pad.Close();
                }
            };
            timer.Start();
            Call(form, "buttonKeypad_Click");
            timer.Dispose();
            return values;
        }

        [Fact]
        public void KeyPad007EditsOkCopiesCancelLeaves()
        {
            Form form = Open(new KeyPadNumeric.Form1());
            TextBox text = Field<TextBox>(form, "textBox1");
            text.Text = "12";
            // Traced from "12": 3 gives "123", Point gives "123.", a second Point changes nothing,
            // "00" gives "123.00", Minus changes nothing, and BackSpace drops one character to
            // give "123.0". OK copies that into textBox1.
            Assert.Equal(new[] { "123", "123.", "123.", "123.00", "123.00", "123.0" },
                Keypad(form, true, "3", "Point", "Point", "00", "Minus", "BackSpace"));
            Assert.Equal("123.0", text.Text);

            // Delete empties the value, BackSpace on an empty value keeps it empty, then Minus and
            // 7 give "-7"; Cancel leaves textBox1 unchanged.
            Assert.Equal(new[] { "", "", "-", "-7" }, Keypad(form, false, "Delete", "BackSpace", "Minus", "7"));
            Assert.Equal("123.0", text.Text);
            form.Close();
        }

        static Bitmap Draw(Control c)
        {
            Bitmap bitmap = new Bitmap(c.Width, c.Height);
            // DrawToBitmap renders the control without it being shown on a form.
            c.DrawToBitmap(bitmap, new Rectangle(0, 0, c.Width, c.Height));
            return bitmap;
        }

        [Fact]
        public void GroupFrameColourAndButtonEdgesFromPensShim()
        {
            GF.GalvefenGroupBox box = new GF.GalvefenGroupBox { FrameColor = Color.Red, FrameStyle = GF.GalvefenGroupBox.EnumFrameStyle.HEAVY, FrameThickness = 4, BackColor = Color.Gray, Size = new Size(100, 80) };
            using (Bitmap bitmap = Draw(box))
            {
                // With a 4-pixel frame on a 100×80 box, x 3 lies on the left edge and y 77 on the
                // bottom edge, while (50, 50) is inside and shows the grey back colour.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(3, 70).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 77).ToArgb());
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(50, 50).ToArgb());
            }

            GF.GalvefenButton button = new GF.GalvefenButton { BackColor = Color.Gray, Size = new Size(60, 30) };
            using (Bitmap bitmap = Draw(button))
            {
                // Unchecked, the left edge is white and the right edge (x 58 of 60) is black; once
                // checked, the two colours swap.
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(1, 10).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(58, 20).ToArgb());
            }
            button.Checked = true;
            using (Bitmap bitmap = Draw(button))
            {
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(1, 10).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(58, 20).ToArgb());
            }
        }

        [Fact]
        public void BackgroundControlPaintsThePartOfTheImageBehind()
        {
            Bitmap image = new Bitmap(80, 40, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Red);
                // The left half is red and the right half is blue.
                g.FillRectangle(Brushes.Blue, 40, 0, 40, 40);
            }
            Form form = new Form();
            // The background is twice the image's size. The asserted colours hold when the image
            // fills it: label x 5 is background x 65, image x 32, red; label x 35 is background x
            // 95, image x 47, blue.
            GF.GalvefenBackground background = new GF.GalvefenBackground { Image = image, Size = new Size(160, 80) };
            GF.GalvefenLabel label = new GF.GalvefenLabel { BackgroundControl = background, Location = new Point(60, 10), Size = new Size(40, 20) };
            // Added first, the label is placed above the background in z-order.
            form.Controls.Add(label);
            form.Controls.Add(background);
            using (Bitmap bitmap = Draw(label))
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(5, 10).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(35, 10).ToArgb());
            }
            form.Dispose();
        }

        [Fact]
        public void ImageColourKeyPixelIsTransparent()
        {
            // 24-bit, as PNG art without alpha loads.
            Bitmap image = new Bitmap(4, 4, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(image)) g.Clear(Color.Blue);
            // Magenta marks the key colour, and the image is drawn unscaled in Normal mode. So the
            // magenta pixel at (3, 3) shows the button's grey, while the blue at (1, 2) stays
            // blue.
            image.SetPixel(0, 0, Color.Magenta);
            image.SetPixel(3, 3, Color.Magenta);
            GF.GalvefenButton button = new GF.GalvefenButton { BackColor = Color.Gray, Size = new Size(30, 30), ImageUp = image, SizeMode = GF.GalvefenSizeMode.Normal };
            using (Bitmap bitmap = Draw(button))
            {
                Assert.Equal(Color.Gray.ToArgb(), bitmap.GetPixel(3, 3).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(1, 2).ToArgb());
            }
        }
    }
}

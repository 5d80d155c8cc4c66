using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SensorDemoNET35.Tests
{
    public class SensorDemoTests
    {
        /// <summary>Standard input for the G-sensor stand-in, fed one line at a time.</summary>
        class Feed : TextReader
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

            public override string ReadLine()
            {
                return Lines.Take();
            }
        }

        /// <summary>Creates and shows the form as Program does, runs the test and closes it.</summary>
        static void WithForm(Action<SensorDemo, Feed> test)
        {
            Feed feed = new Feed();
            Console.SetIn(feed);
            Exception error = null;
            // Exceptions routed to Application.ThreadException are kept here rather than lost, and
            // the last one fails the test at the end.
            ThreadExceptionEventHandler handler = (s, e) => error = e.Exception;
            Application.ThreadException += handler;
            SensorDemo form = new SensorDemo();
            try
            {
                form.Show();
                test(form, feed);
            }
            finally
            {
                // A form can already be disposed here, as after ExitClick_ClosesForm, so Close is
                // called only on a live one.
                if (!form.IsDisposed) form.Close();
                Application.ThreadException -= handler;
            }
            // The check runs after the finally block, so the form is closed and the handler
            // removed even when an error was captured.
            Assert.Null(error);
        }

        /// <summary>Calls one of Control's protected On... methods, as the window system does.</summary>
        static void Raise(Control control, string method, EventArgs e)
        {
            // Invoke dispatches virtually, so any override and every handler attached to the
            // matching event runs, as for a real window message.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { e });
        }

        static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls for up to 5000 ms.
            while (!done() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more so that a timeout fails the test.
            Assert.True(done());
        }

        static bool SameImage(Image shown, Bitmap expected)
        {
            Bitmap bitmap = (Bitmap)shown;
            // Sizes are compared first so that GetPixel never reads outside either bitmap.
            if (bitmap.Size != expected.Size) return false;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y) != expected.GetPixel(x, y)) return false;
            return true;
        }

        static Bitmap Paint(Control box)
        {
            Bitmap bitmap = new Bitmap(box.Width, box.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Draws into an offscreen bitmap of the control's size so the result can be read
                // back; pixels the paint leaves untouched stay transparent black.
                Raise(box, "OnPaint", new PaintEventArgs(g, box.ClientRectangle));
            }
            return bitmap;
        }

        /// <summary>The x of each column that holds at least one pixel of the colour.</summary>
        static List<int> ColumnsWith(Bitmap bitmap, Color color)
        {
            List<int> columns = new List<int>();
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    {
                        columns.Add(x);
                        // Stops at the first match, so each column is listed once and the list
                        // comes out in ascending order.
                        break;
                    }
            return columns;
        }

        [Fact]
        public void Start_ShowsReadingDarkStripAndButtons()
        {
            WithForm((form, feed) =>
            {
                Assert.NotNull(form.Icon);
                Assert.Equal("Top", form.Controls["lblOrientation"].Text);
                Assert.True(SameImage(((PictureBox)form.Controls["pbxPower"]).Image, Resources.saber_off));
                PictureBox play = (PictureBox)form.Controls["pbxPlay"];
                PictureBox exit = (PictureBox)form.Controls["pbxExit"];
                Assert.True(SameImage(play.Image, Resources.button_large));
                Assert.True(SameImage(exit.Image, Resources.button_large));
                Assert.Equal("Play", play.Text);
                Assert.Equal("Exit", exit.Text);
            });
        }

        [Fact]
        public void BladeClick_SwitchesStripOnAndOff()
        {
            WithForm((form, feed) =>
            {
                PictureBox strip = (PictureBox)form.Controls["pbxPower"];
                Click(strip);
                Assert.True(SameImage(strip.Image, Resources.saber_blue));
                Click(strip);
                Assert.True(SameImage(strip.Image, Resources.saber_off));
            });
        }

        [Fact]
        public void Tilt_ShowsReadingWithBladeOffAndOn()
        {
            WithForm((form, feed) =>
            {
                Control label = form.Controls["lblOrientation"];
                // The reading must differ from the current one; feeding Top again would be dropped
                // by the tick and never reach the label.
                feed.Lines.Add("FaceUp");
                WaitFor(() => label.Text == "FaceUp");
                Click(form.Controls["pbxPower"]);
                feed.Lines.Add("Bottom");
                WaitFor(() => label.Text == "Bottom");
            });
        }

        [Fact]
        public void PlayClick_StartsAndStopsTheme()
        {
            WithForm((form, feed) =>
            {
                FieldInfo music = typeof(SensorDemo).GetField("music", BindingFlags.NonPublic | BindingFlags.Instance);
                Click(form.Controls["pbxPlay"]);
                // Compared by name, so the test does not need the field's type.
                Assert.Equal("On", music.GetValue(form).ToString());
                Click(form.Controls["pbxPlay"]);
                Assert.Equal("Off", music.GetValue(form).ToString());
            });
        }

        [Fact]
        public void ExitClick_ClosesForm()
        {
            WithForm((form, feed) =>
            {
                Click(form.Controls["pbxPower"]);
                Click(form.Controls["pbxPlay"]);
                Click(form.Controls["pbxExit"]);
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void ButtonPaint_DrawsWhiteSymbolOrText()
        {
            WithForm((form, feed) =>
            {
                Control play = form.Controls["pbxPlay"];
                Control exit = form.Controls["pbxExit"];
                Assert.Equal(Color.White.ToArgb(), Paint(play).GetPixel(25, 25).ToArgb());
                Assert.Equal(Color.White.ToArgb(), Paint(exit).GetPixel(25, 25).ToArgb());

                play.Text = "Minimize";
                List<int> minimize = ColumnsWith(Paint(play), Color.White);
                // White columns centred on the button give min + max near Width - 1; for example,
                // a width of 50 with text spanning columns 10 to 39 gives 49.
                Assert.InRange(minimize.Min() + minimize.Max(), play.Width - 2, play.Width);

                play.Text = "MMM";
                play.ForeColor = Color.Red;
                // Shows that the text is drawn in the control's ForeColor.
                Assert.NotEmpty(ColumnsWith(Paint(play), Color.Red));
            });
        }
    }
}

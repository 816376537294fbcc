using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ExtendedInterface;
using BrileTor.ExtendedSplitter;
using BrileTor.PhotoMessageBox;
using BrileTor.SaveFormStates;
using Xunit;

namespace BrileTor.Tests
{
    public class ExtendedInterfaceTests
    {
        // Sends a mouse message (left button) to the control's window, as a user's mouse would.
        static void Mouse(Control c, int msg, int x, int y)
        {
            Message m = Message.Create(c.Handle, msg, (IntPtr)(msg == WM_LBUTTONUP ? 0 : 1), (IntPtr)(((y & 0xFFFF) << 16) | (x & 0xFFFF)));
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        static void Key(Control c, Keys key)
        {
            Message m = Message.Create(c.Handle, WM_KEYDOWN, (IntPtr)(int)key, IntPtr.Zero);
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        const int WM_KEYDOWN = 0x100, WM_MOUSEMOVE = 0x200, WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        static void Click(Control c, int x, int y)
        {
            Mouse(c, WM_LBUTTONDOWN, x, y);
            Mouse(c, WM_LBUTTONUP, x, y);
        }

        [Fact]
        public void XPButtonClickRaisesClickAndClosesItsDialogWithItsDialogResult()
        {
            using (var form = new Form())
            {
                var ok = new XPButton { Text = "OK", DialogResult = DialogResult.OK, Type = ButtonType.DefaultButton };
                form.Controls.Add(ok);
                int clicks = 0;
                ok.Click += delegate { clicks++; };
                form.Shown += delegate { Click(ok, 5, 5); };
                var safety = new Timer { Interval = 5000 };
                safety.Tick += delegate { safety.Stop(); form.Close(); };
                safety.Start();

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                safety.Dispose();
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void ToggleButtonKeepsPressedAndAPressedTypeButtonReleasesItsNeighbours()
        {
            using (var form = new Form())
            {
                var toggle = new XPButton { Type = ButtonType.Toggle };
                var small = new XPButton { Type = ButtonType.Pressed };
                var large = new XPButton { Type = ButtonType.Pressed };
                form.Controls.AddRange(new Control[] { toggle, small, large });
                form.Show();

                Click(toggle, 5, 5);
                Assert.True(toggle.Pressed);
                Click(toggle, 5, 5);
                Assert.False(toggle.Pressed);

                small.Pressed = true;
                Click(large, 5, 5);
                Assert.True(large.Pressed);
                Assert.False(small.Pressed);
                Assert.False(toggle.Pressed);
            }
        }

        [Fact]
        public void DraggingARangeTrackBarThumbRaisesRangeEventsAndStaysInsideTheTotalRange()
        {
            using (var bar = new RangeTrackBar { Size = new Size(200, 32), MarkerNumber = MarkerNumber.Three,
                TotalMinimum = 0, TotalMaximum = 255, RangeMinimum = 50, RangeMedian = 120, RangeMaximum = 200 })
            {
                int changing = 0, changed = 0;
                bar.RangeChanging += delegate { changing++; };
                bar.RangeChanged += delegate { changed++; };

                // the right end grabs the maximum marker
                Mouse(bar, WM_LBUTTONDOWN, 199, 10);
                Mouse(bar, WM_MOUSEMOVE, 5000, 10);
                Assert.Equal(255, bar.RangeMaximum);
                Mouse(bar, WM_MOUSEMOVE, -500, 10);
                Assert.Equal(50, bar.RangeMaximum);   // not below the minimum
                Assert.Equal(50, bar.RangeMedian);    // the median stays between them
                Assert.Equal(0, changed);
                Mouse(bar, WM_LBUTTONUP, -500, 10);
                Assert.Equal(1, changed);
                Assert.True(changing >= 3);

                // the left end grabs the minimum marker
                Mouse(bar, WM_LBUTTONDOWN, 0, 10);
                Mouse(bar, WM_MOUSEMOVE, -500, 10);
                Mouse(bar, WM_LBUTTONUP, -500, 10);
                Assert.Equal(0, bar.RangeMinimum);
                Assert.Equal(2, changed);
            }
        }

        [Fact]
        public void CollapsibleSplitterToggleStateHidesAndShowsItsControl()
        {
            using (var form = new Form { ClientSize = new Size(400, 300) })
            {
                var panel = new Panel { Dock = DockStyle.Left, Width = 120 };
                var splitter = new CollapsibleSplitter { Dock = DockStyle.Left, ControlToHide = panel };
                form.Controls.Add(splitter);
                form.Controls.Add(panel);
                form.Show();
                int clicks = 0;
                splitter.Click += delegate { clicks++; };

                splitter.ToggleState();
                Assert.False(panel.Visible);
                Assert.True(splitter.IsCollapsed);

                // a click on the grip in the middle shows it again
                Click(splitter, 2, splitter.Height / 2);
                Assert.True(panel.Visible);
                Assert.False(splitter.IsCollapsed);
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void TimePickerKeysChangeTheSelectedPartAndRaiseValueChanged()
        {
            using (var picker = new TimePicker.TimePicker { Value = TimeSpan.Parse("23:59:00") })
            {
                int changes = 0;
                picker.ValueChanged += delegate { changes++; };

                Key(picker, Keys.Up);
                Assert.Equal(TimeSpan.Parse("00:59:00"), picker.Value);
                Key(picker, Keys.Right);
                Key(picker, Keys.Up);
                Assert.Equal(TimeSpan.Parse("00:00:00"), picker.Value);
                Assert.Equal(2, changes);

                picker.Value = TimeSpan.Parse("00:00:00");
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void TipBalloonShowsItsMessageAtThePointAndAClickClosesIt()
        {
            using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(100, 200), Size = new Size(400, 300) })
            {
                form.Show();
                var tip = new TipBalloon();
                tip.Message = "Drag the slider to brighten the photo.";
                tip.setBalloonPosition(form, new Point(40, 60));
                tip.Show();

                Assert.True(tip.Visible);
                Assert.Equal("Drag the slider to brighten the photo.", tip.Message);
                Point target = form.PointToScreen(new Point(40, 60));
                Assert.Equal(target.Y, tip.Bounds.Bottom);
                Assert.True(tip.Left < target.X && target.X < tip.Right);

                Click(tip, 10, 10);
                Assert.False(tip.Visible);
            }
        }

        [Fact]
        public void FormSettingsPutsBackWhereAControlWasWhenTheFormOpensAgain()
        {
            string name = "FormSettingsTest" + Guid.NewGuid().ToString("N");
            for (int round = 0; round < 2; round++)
            {
                using (var form = new Form { Name = name })
                {
                    var box = new GroupBox { Name = "box", Bounds = new Rectangle(10, 10, 50, 50) };
                    form.Controls.Add(box);
                    var settings = new FormSettings();
                    settings.SetRestoreLocation(box, true);
                    settings.SetRestoreLocation(form, true);
                    form.Show();
                    if (round == 0)
                        box.Bounds = new Rectangle(30, 40, 70, 80);
                    else
                        Assert.Equal(new Rectangle(30, 40, 70, 80), box.Bounds);
                    form.Close();
                }
            }
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\BrileTor\FormSettings\" + name);
        }
    }
}

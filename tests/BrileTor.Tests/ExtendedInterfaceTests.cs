/*
 * Clicks an XPButton on a modal form with real left-button mouse messages. The test checks that
 * the click raises Click once and that ShowDialog returns the button's DialogResult. A timer
 * closes the form if the click does nothing.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BrileTor.ExtendedInterface;
using Xunit;

namespace BrileTor.Tests
{
    public class ExtendedInterfaceTests
    {
        // Sends a mouse message (left button) to the control's window, as a user's mouse would.
        static void Mouse(Control c, int msg, int x, int y)
        {
            // wParam is 1 (left button held) for the down message and 0 for the up message; lParam
            // packs y into the high word and x into the low word, so (5, 5) gives 0x00050005.
            Message m = Message.Create(c.Handle, msg, (IntPtr)(msg == WM_LBUTTONUP ? 0 : 1), (IntPtr)(((y & 0xFFFF) << 16) | (x & 0xFFFF)));
            // Calls the protected WndProc through reflection, so the message goes straight into
            // the control's own handling without the system queue.
            typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { m });
        }

        const int WM_LBUTTONDOWN = 0x201, WM_LBUTTONUP = 0x202;

        static void Click(Control c, int x, int y)
        {
            Mouse(c, WM_LBUTTONDOWN, x, y);
            Mouse(c, WM_LBUTTONUP, x, y);
        }

        /// A user's mouse click on the added XPButton (the job tests press it through PerformClick).
        [Fact]
        public void XPButtonClickRaisesClickAndClosesItsDialogWithItsDialogResult()
        {
            using (var form = new Form())
            {
                var ok = new XPButton { Text = "OK", DialogResult = DialogResult.OK, Type = ButtonType.DefaultButton };
                form.Controls.Add(ok);
                int clicks = 0;
                ok.Click += delegate { clicks++; };
                // Clicks only once the form is shown, so the button has a handle and ShowDialog's
                // loop is running.
                form.Shown += delegate { Click(ok, 5, 5); };
                // After 5 s the timer closes the form, so a click that fails to close the dialog
                // ends in a failed assertion rather than a hang.
                var safety = new Timer { Interval = 5000 };
                safety.Tick += delegate { safety.Stop(); form.Close(); };
                safety.Start();

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                safety.Dispose();
                Assert.Equal(1, clicks);
            }
        }
    }
}

/*
 * Tests ScrollingAboutControl by calling its private timer handler directly, one tick per call, so
 * no timer or message loop has to run. One test checks that each tick moves a line up by
 * ScrollingStep, and that the first line, once it leaves the top, reappears below the last. The
 * other test checks that a tick after the control shrinks below its margins completes without
 * throwing.
 */
using System.Drawing;
using System.Reflection;
using BrileTor.ScrollingAbout;
using Xunit;

namespace BrileTor.Tests
{
    public class ScrollingAboutTests
    {
        static void Tick(ScrollingAboutControl control)
        {
            // The handler is found by its private name, so renaming it makes GetMethod return null
            // and every test here fail.
            typeof(ScrollingAboutControl).GetMethod("tmeScrolling_Tick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { null, System.EventArgs.Empty });
        }

        [Fact]
        public void CreditsRiseOnEachTickAndTheFirstLineWrapsBelowTheLast()
        {
            using (var control = new ScrollingAboutControl())
            {
                control.Size = new Size(200, 100);
                control.CreateControl();
                control.InitScrollingView();
                control.AddDisplayText("Photo Album", "Tahoma", 10, FontStyle.Bold, Brushes.White);
                control.AddDisplayText("Credits", "Tahoma", 10, FontStyle.Regular, Brushes.White);
                clsDisplayList items = control.DisplayItems;
                int second = items[1].DisplayYOffset;

                Tick(control);
                Assert.Equal(second - control.ScrollingStep, items[1].DisplayYOffset);

                // The 100-tick bound turns a control that never wraps into a failed assertion
                // instead of an endless loop.
                for (int i = 0; i < 100 && items[0].DisplayYOffset < items[1].DisplayYOffset; i++)
                    Tick(control);
                // The expected gap is the step plus the inner height, which is 100 less the top
                // and bottom margins, plus the line spacing.
                Assert.Equal(items[1].DisplayYOffset + control.ScrollingStep + 100 - 2 * control.YMargin + control.LineSpacing, items[0].DisplayYOffset);
            }
        }

        [Fact]
        public void ShrinkingBelowItsMarginsKeepsTheCreditsRunning()
        {
            using (var control = new ScrollingAboutControl())
            {
                control.Size = new Size(200, 100);
                control.CreateControl();
                control.InitScrollingView();
                control.AddDisplayText("Photo Album", "Tahoma", 10, FontStyle.Bold, Brushes.White);
                // The control has no assertion after this call; the test passes only if the
                // following tick throws nothing.
                control.Size = new Size(40, 30);
                Tick(control);
            }
        }
    }
}

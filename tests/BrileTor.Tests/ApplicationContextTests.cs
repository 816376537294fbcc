/*
 * Checks that a second start of a UserApplicationContext program hands its arguments to the
 * instance already running, and adds no new instance. The first instance runs in its own AppDomain
 * on an STA thread. The second start runs in another domain from the test thread. SingleApp writes
 * each Startup, StartupArguments and Shutdown event into a static log, and statics exist once per
 * AppDomain. So FirstStart copies its log into domain data, and the test reads it from there. The
 * expected order is startup, the first instance's own arguments, the forwarded arguments marked
 * not new, then shutdown.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using BrileTor.ApplicationFramework;
using Xunit;

namespace BrileTor.Tests
{
    public class ApplicationContextTests
    {
        public class SingleApp : UserApplicationContext
        {
            /// <summary>
            /// Static, so each AppDomain has its own copy; only the first domain's copy is read
            /// back, through the data FirstStart stores.
            /// </summary>
            public static ArrayList Log = ArrayList.Synchronized(new ArrayList());

            public SingleApp()
            {
                Startup += delegate (object s, StartupEventArgs e) { Log.Add("startup " + e.NewInstance); };
                StartupArguments += delegate (object s, StartupArgumentsEventArgs e)
                {
                    Log.Add(string.Join(" ", e.Arguments.Cast<string>()) + " " + e.NewInstance);
                    // Forwarded arguments (NewInstance false) end the first instance's message
                    // loop, which lets Run return and the first thread finish.
                    if (!e.NewInstance) ExitThread();
                };
                Shutdown += delegate { Log.Add("shutdown"); };
            }
        }

        static void FirstStart()
        {
            // An exception is written into the log instead of escaping the thread, so it shows up
            // in the compared log rather than ending the process.
            try { UserApplicationContext.Run(new[] { "a.album" }, typeof(SingleApp)); }
            catch (Exception ex) { SingleApp.Log.Add(ex.ToString()); }
            // Stored as a string array under "log" once Run has returned, so the test can read it
            // with GetData before unloading the domain.
            AppDomain.CurrentDomain.SetData("log", SingleApp.Log.Cast<string>().ToArray());
        }

        static void SecondStart()
        {
            UserApplicationContext.Run(new[] { "b.album", "c.album" }, typeof(SingleApp));
        }

        // Runs in a test process of its own: a second Windows Forms message loop upsets Mono's X11 driver for the other tests.
        [Fact, Trait("Category", "Isolated")]
        public void ASecondStartHandsItsArgumentsToTheFirst()
        {
            // Each instance runs in its own AppDomain (remoting channels and Windows Forms state are per AppDomain).
            AppDomain firstDomain = AppDomain.CreateDomain("first", null, AppDomain.CurrentDomain.SetupInformation);
            Thread first = new Thread(delegate () { firstDomain.DoCallBack(FirstStart); });
            first.SetApartmentState(ApartmentState.STA);
            first.Start();
            // Gives the first instance time to start before the second start; if the second start
            // comes too early, it may run as a new instance itself.
            Thread.Sleep(2000);
            AppDomain second = AppDomain.CreateDomain("second", null, AppDomain.CurrentDomain.SetupInformation);
            try { second.DoCallBack(SecondStart); }
            finally { AppDomain.Unload(second); }
            // The 10 s timeout turns a first instance that never exits into a failed assertion
            // instead of a hung test.
            Assert.True(first.Join(10000));
            string[] log = (string[])firstDomain.GetData("log");
            // The log is read out before the unload, since the domain's data goes with it.
            AppDomain.Unload(firstDomain);
            Assert.Equal(new[] { "startup True", "a.album True", "b.album c.album False", "shutdown" }, log);
        }
    }
}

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
            public static ArrayList Log = ArrayList.Synchronized(new ArrayList());

            public SingleApp()
            {
                Startup += delegate (object s, StartupEventArgs e) { Log.Add("startup " + e.NewInstance); };
                StartupArguments += delegate (object s, StartupArgumentsEventArgs e)
                {
                    Log.Add(string.Join(" ", e.Arguments.Cast<string>()) + " " + e.NewInstance);
                    if (!e.NewInstance) ExitThread();
                };
                Shutdown += delegate { Log.Add("shutdown"); };
            }
        }

        static void SecondStart()
        {
            UserApplicationContext.Run(new[] { "b.album", "c.album" }, typeof(SingleApp));
        }

        [Fact]
        public void ASecondStartHandsItsArgumentsToTheFirst()
        {
            // The first instance runs in this AppDomain, the second in its own (remoting channels are per AppDomain).
            Thread first = new Thread(delegate () { try { UserApplicationContext.Run(new[] { "a.album" }, typeof(SingleApp)); } catch (Exception ex) { SingleApp.Log.Add(ex.ToString()); } });
            first.SetApartmentState(ApartmentState.STA);
            first.Start();
            for (int i = 0; i < 500 && SingleApp.Log.Count < 2; i++) Thread.Sleep(10);
            Assert.True(SingleApp.Log.Count >= 2, string.Join("\n", SingleApp.Log.Cast<string>()));
            AppDomain second = AppDomain.CreateDomain("second", null, AppDomain.CurrentDomain.SetupInformation);
            try { second.DoCallBack(SecondStart); }
            finally { AppDomain.Unload(second); }
            Assert.True(first.Join(10000));
            Assert.Equal(new[] { "startup True", "a.album True", "b.album c.album False", "shutdown" }, SingleApp.Log.Cast<string>().ToArray());
        }
    }
}

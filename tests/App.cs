using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsAssitant;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program inside the test process, joined as Program.Main joins it: data and database set up, the player
    /// library initialised with TransForm's callback, and Program.fm (Form1) running its message loop on its own thread.
    /// Commands go through DataInfoManager.ParseStringToDorderixJson, as the WebSocket handler hands them on.
    /// </summary>
    public sealed class App
    {
        static readonly Assembly Assistant = typeof(Form1).Assembly;
        static readonly MethodInfo Parse = Assistant.GetType("WindowsAssitant.DataInfoManager").GetMethod("ParseStringToDorderixJson");

        public App()
        {
            Type program = Assistant.GetType("WindowsAssitant.Program");
            Assistant.GetType("WindowsAssitant.DataInfoManager").GetMethod("Init").Invoke(null, null);
            program.GetMethod("initPlayerInterface").Invoke(null, null);
            var ready = new ManualResetEvent(false);
            var ui = new Thread(() =>
            {
                var fm = new Form1();
                program.GetField("fm").SetValue(null, fm);
                fm.Shown += (s, e) => ready.Set();
                Application.Run(fm);
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne(30000);
        }

        public static Form1 Main { get { return (Form1)Assistant.GetType("WindowsAssitant.Program").GetField("fm").GetValue(null); } }

        /// <summary>Hands one command to the program as its WebSocket handler does and returns the reply.</summary>
        public static string Send(string json)
        {
            return (string)Parse.Invoke(null, new object[] { json });
        }

        /// <summary>Runs an action on the program's UI thread, as a user's input would.</summary>
        public static void OnUi(Action action)
        {
            Main.Invoke(action);
        }

        /// <summary>Waits until a condition holds, up to the given seconds.</summary>
        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            for (int i = 0; i < seconds * 20; i++)
            {
                if (condition()) return true;
                Thread.Sleep(50);
            }
            return condition();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App> { }
}

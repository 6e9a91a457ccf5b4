// Stand-in for the main client program (DorderixStorage.exe), which this repository does not hold.
// Each start is recorded (time and arguments) in DorderixStorage.starts.log beside this file.
// `DorderixStorage send '<json>' [port]` does what the main client does to drive WindowsAssitant:
// sends one command on ws://127.0.0.1:<port, default 54568>/Laputa and prints the reply.
using System;
using System.IO;
using System.Threading;
using WebSocketSharp;

namespace DorderixStorage
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Started as "<folder>\DorderixStorage.exe" (the callers' Windows path), the folder is found past the backslash.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            File.AppendAllText(Path.Combine(folder, "DorderixStorage.starts.log"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + string.Join(" ", args) + Environment.NewLine);
            return args.Length > 1 && args[0] == "send" ? Send(args) : 0;
        }

        static int Send(string[] args)
        {
            string port = args.Length > 2 ? args[2] : "54568";
            string reply = null;
            var done = new ManualResetEvent(false);
            using (var ws = new WebSocket("ws://127.0.0.1:" + port + "/Laputa"))
            {
                ws.OnMessage += (s, e) => { reply = e.Data; done.Set(); };
                ws.OnClose += (s, e) => done.Set();
                ws.Connect();
                if (ws.ReadyState != WebSocketState.Open) return 2;
                ws.Send(args[1]);
                done.WaitOne(10000);
            }
            Console.WriteLine(reply);
            return reply == null ? 3 : 0;
        }
    }
}

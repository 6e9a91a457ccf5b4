using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using WebSocketSharp;

namespace Tests
{
    /// <summary>WindowsAssitant.exe started as the main client starts it, and a WebSocket client like the main client's.</summary>
    public sealed class AssistantProcess : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        public int Port = 54568;

        public AssistantProcess()
        {
            var info = new ProcessStartInfo("mono", "WindowsAssitant.exe")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                StandardOutputEncoding = Encoding.UTF8,
                WorkingDirectory = Run.AppFolder,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            new Thread(() =>
            {
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                    lock (output) output.Append((char)c);
            }) { IsBackground = true }.Start();
            Assert(WaitFor("WebSocketActivated", 60), "no WebSocketActivated in: " + Output);
            string text = Output;
            int died = text.IndexOf("WebSocketDied:");
            if (died >= 0) Port = int.Parse(text.Substring(died + 14, 5));
        }

        public string Output { get { lock (output) return output.ToString(); } }

        public bool WaitFor(string text, int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                if (Output.Contains(text)) return true;
                Thread.Sleep(100);
            }
            return false;
        }

        public string Send(string command)
        {
            string reply = null;
            var done = new ManualResetEvent(false);
            using (var ws = new WebSocket("ws://127.0.0.1:" + Port + "/Laputa"))
            {
                ws.OnMessage += (s, e) => { reply = e.Data; done.Set(); };
                ws.Connect();
                ws.Send(command);
                done.WaitOne(10000);
            }
            return reply;
        }

        static void Assert(bool ok, string message)
        {
            if (!ok) throw new InvalidOperationException(message);
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.Dispose();
        }
    }
}

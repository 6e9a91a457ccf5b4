using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>Starts one of the built programs under Mono, as its user or host would, and collects what it prints.</summary>
    static class Run
    {
        public static readonly string AppFolder = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string RootFolder = Path.GetFullPath(Path.Combine(AppFolder, "..", ".."));

        public static string Mono(string exe, string args, string lang = null)
        {
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = System.Text.Encoding.UTF8,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (lang != null)
            {
                info.EnvironmentVariables["LANG"] = lang;
                info.EnvironmentVariables.Remove("LC_ALL");
                info.EnvironmentVariables.Remove("LC_MESSAGES");
            }
            using (var p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000)) p.Kill();
                return output;
            }
        }

        public static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wa-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}

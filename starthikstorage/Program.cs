/*
 * Starts a companion executable and exits without waiting for it. It prefers the copy next to this
 * launcher and falls back to the install folder read from the registry.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace starthikstorage
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                string dorderixPath = Application.StartupPath + @"\DorderixStorage.exe";
                if (!File.Exists(dorderixPath))
                {
                    // If Getpath returns empty, this becomes a path at the current drive's root.
                    dorderixPath = DataInfoManager.Getpath() + @"\DorderixStorage.exe";
                }

                if (File.Exists(dorderixPath))
                {
                    Process process = new Process();
                    process.StartInfo.FileName = dorderixPath;
                    process.Start();
                }
                // The exit code is 0 whether or not anything was started; only an exception yields
                // 1.
                System.Environment.Exit(0);
            }
            catch (Exception ex)
            {
                System.Environment.Exit(1);
            }
        }
    }
}

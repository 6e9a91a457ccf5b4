using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>starthikstorage starts the main client from its own folder, else from the installer's registry entry.</summary>
    public class StartLauncherTests
    {
        const string UninstallKey = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DorderixBox Client";

        static string Launcher(string folder)
        {
            File.Copy(Path.Combine(Run.RootFolder, "starthikstorage.exe"), Path.Combine(folder, "starthikstorage.exe"));
            return Path.Combine(folder, "starthikstorage.exe");
        }

        static void MainClient(string folder)
        {
            File.Copy(Path.Combine(Run.RootFolder, "DorderixStorage.exe"), Path.Combine(folder, "DorderixStorage.exe"));
        }

        static bool WasStarted(string folder)
        {
            string log = Path.Combine(folder, "DorderixStorage.starts.log");
            for (int i = 0; i < 100 && !File.Exists(log); i++) Thread.Sleep(100);
            return File.Exists(log);
        }

        [Fact]
        public void StartsTheMainClientBesideIt()
        {
            string folder = Run.TempFolder();
            MainClient(folder);
            Run.Mono(Launcher(folder), "");
            Assert.True(WasStarted(folder));
        }

        [Fact]
        public void FindsTheMainClientThroughTheRegistryOrStartsNothing()
        {
            string own = Run.TempFolder(), installed = Run.TempFolder();
            string launcher = Launcher(own);
            MainClient(installed);

            Run.Mono(launcher, "");
            Assert.False(WasStarted(installed));

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(UninstallKey))
                key.SetValue("InstallLocation", installed);
            try
            {
                Run.Mono(launcher, "");
                Assert.True(WasStarted(installed));
                Assert.False(File.Exists(Path.Combine(own, "DorderixStorage.starts.log")));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(UninstallKey);
            }
        }
    }
}

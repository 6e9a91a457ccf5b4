using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

namespace Tests
{
    /// <summary>IxreTia: the Explorer context menu, built by IxreTia as Explorer's host asks for it.</summary>
    public class ContextMenuTests
    {
        static string[] Menu(string lang, params string[] paths)
        {
            string host = Path.Combine(Run.AppFolder, "ExplorerHost.exe");
            string args = string.Join(" ", paths.Select(p => "\"" + p + "\""));
            return Run.Mono(host, args, lang).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void LabelsFollowTheUserInterfaceLanguage()
        {
            string folder = Run.TempFolder();
            Assert.Matches("^上传到.+\tenabled\n备份到.+\tenabled$", string.Join("\n", Menu("zh_CN.UTF-8", folder)));
            Assert.Matches("^Upload to .+\tenabled\nAuto-backup to .+\tenabled$", string.Join("\n", Menu("en_US.UTF-8", folder)));
        }

        [Fact]
        public void BackupIsForAtMostTenFolders()
        {
            string folder = Run.TempFolder();
            string file = Path.Combine(folder, "a.txt");
            File.WriteAllText(file, "a");
            string[] eleven = Enumerable.Range(0, 11).Select(i => Directory.CreateDirectory(Path.Combine(folder, "d" + i)).FullName).ToArray();

            Assert.Matches("^Auto-backup to .+\tdisabled$", Menu("en_US.UTF-8", folder, file)[1]);
            Assert.Matches("^Auto-backup to .+\tenabled$", Menu("en_US.UTF-8", eleven.Take(10).ToArray())[1]);
            Assert.Matches("^Auto-backup to .+\tdisabled$", Menu("en_US.UTF-8", eleven)[1]);
        }

        [Fact]
        public void TheClickEncodesActionAndPathsForTheMainClient()
        {
            // Process.Start of the norlaren: scheme can't run under Mono; the text it would hand on is checked.
            var menu = new IxreTia.IxreTia();
            MethodInfo encode = typeof(IxreTia.IxreTia).GetMethod("UrlEncode", BindingFlags.NonPublic | BindingFlags.Instance);
            string data = "action=upload&&A&&" + string.Join("&&A&&", @"C:\a b\文件.txt", @"D:\x");
            Assert.Equal("action%3Dupload%26%26A%26%26C%3A%5Ca%20b%5C%E6%96%87%E4%BB%B6.txt%26%26A%26%26D%3A%5Cx",
                encode.Invoke(menu, new object[] { data, Encoding.UTF8, true }));
            Assert.Equal("C%3A%5C%F0%9F%93%B7.jpg", encode.Invoke(menu, new object[] { "C:\\\U0001F4F7.jpg", Encoding.UTF8, true }));
        }
    }
}

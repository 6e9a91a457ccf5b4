using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    /// <summary>Commands as the main client sends them: {"command":…,"data":{…},"version":"1"}, and the reply read back.</summary>
    static class Command
    {
        static readonly Type Dim = typeof(WindowsAssitant.Form1).Assembly.GetType("WindowsAssitant.DataInfoManager");

        public static JObject Send(string command, object data)
        {
            var json = new JObject { ["command"] = command, ["data"] = JObject.FromObject(data), ["version"] = "1" };
            return JObject.Parse(App.Send(json.ToString(Formatting.None)));
        }

        public static void Is(JObject reply, string command, int code, string msg = null)
        {
            Assert.Equal(command, (string)reply["command"]);
            Assert.Equal(code, (int)reply["code"]);
            if (msg != null) Assert.Equal(msg, (string)reply["msg"]);
        }

        public static bool NoData(JObject reply)
        {
            return reply["data"].Type == JTokenType.Null;
        }

        /// <summary>A static field of DataInfoManager (internal to the program).</summary>
        public static FieldInfo Field(string name)
        {
            return Dim.GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public static void Tool(string exe, string args)
        {
            var info = new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardError = true };
            using (var p = Process.Start(info))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        /// <summary>Sets an environment variable for the test (the stand-ins read it with getenv) and gives back the old value.</summary>
        public static string Env(string name, string value)
        {
            string old = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
            return old;
        }
    }

    /// <summary>WindowsAssitant: files and pictures (envInfo, queryPlayer, deleteDir, getPicDirection, heicChange, createThumbnail).</summary>
    [Collection("app")]
    public class FileCommandTests
    {
        public FileCommandTests(App app) { }

        [Fact]
        public void EnvInfoKeepsTheEnvironment()
        {
            JObject reply = Command.Send("envInfo", new { sn = "SN-ENV", url = "http://device", isSadp = true });
            Command.Is(reply, "envInfo", 0, "success");
            Assert.True(Command.NoData(reply));
            var env = (WindowsAssitant.envObject)Command.Field("m_env").GetValue(null);
            Assert.Equal("SN-ENV", env.sn);
            Assert.True(env.isSadp);
        }

        [Fact]
        public void QueryPlayerAnswersTheCurrentItem()
        {
            FieldInfo list = Command.Field("m_playlist"), index = Command.Field("m_playIndex");
            object oldList = list.GetValue(null), oldIndex = index.GetValue(null);
            try
            {
                list.SetValue(null, null);
                Command.Is(Command.Send("queryPlayer", new { }), "queryPlayer", 0, "no playItem");
                list.SetValue(null, new System.Collections.Generic.List<WindowsAssitant.playObject>
                {
                    new WindowsAssitant.playObject { name = "a", type = "video", fullPath = "/a.mp4" },
                    new WindowsAssitant.playObject { name = "b", type = "video", fullPath = "/b.mp4" },
                });
                index.SetValue(null, 1);
                JObject reply = Command.Send("queryPlayer", new { });
                Command.Is(reply, "queryPlayer", 0, "get playItem success");
                Assert.Equal("b", (string)reply["data"]["name"]);
                Assert.Equal("/b.mp4", (string)reply["data"]["fullPath"]);
            }
            finally
            {
                list.SetValue(null, oldList);
                index.SetValue(null, oldIndex);
            }
        }

        [Fact]
        public void DeleteDirRemovesAFolderTreeOrAFile()
        {
            string folder = Run.TempFolder();
            string tree = Directory.CreateDirectory(Path.Combine(folder, "tree", "sub")).Parent.FullName;
            File.WriteAllText(Path.Combine(tree, "sub", "f.txt"), "x");
            string file = Path.Combine(folder, "g.txt");
            File.WriteAllText(file, "x");

            Command.Is(Command.Send("deleteDir", new { path = tree }), "deleteDir", 0, "delete success");
            Assert.False(Directory.Exists(tree));
            Command.Is(Command.Send("deleteDir", new { path = file }), "deleteDir", 0);
            Assert.False(File.Exists(file));
            Command.Is(Command.Send("deleteDir", new { path = file }), "deleteDir", 10);
            Command.Is(Command.Send("deleteDir", new { path = "" }), "deleteDir", 2, "delete fail");
        }

        [Fact]
        public void GetPicDirectionReadsTheExifOrientation()
        {
            string folder = Run.TempFolder();
            var jpeg = new MemoryStream();
            using (var bmp = new Bitmap(8, 8)) bmp.Save(jpeg, ImageFormat.Jpeg);
            byte[] plain = jpeg.ToArray();
            // APP1 Exif: little-endian TIFF, IFD0 with one entry, Orientation (0x0112, SHORT) = 6 ("turned right").
            byte[] app1 = { 0xFF, 0xE1, 0x00, 0x22, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 0x2A, 0, 8, 0, 0, 0,
                            1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 };
            string path = Path.Combine(folder, "turned.jpg");
            File.WriteAllBytes(path, plain.Take(2).Concat(app1).Concat(plain.Skip(2)).ToArray());

            JObject reply = Command.Send("getPicDirection", new { path });
            Command.Is(reply, "getPicDirection", 0, "get picture direction success");
            Assert.Equal(6, (int)reply["data"]["direction"]);
            Command.Is(Command.Send("getPicDirection", new { path = Path.Combine(folder, "none.jpg") }), "getPicDirection", 2, "get picture direction fail");
            Command.Is(Command.Send("getPicDirection", new { path = "" }), "getPicDirection", 2);
        }

        [Fact]
        public void HeicChangeConvertsToJpeg()
        {
            string folder = Run.TempFolder();
            string png = Path.Combine(folder, "p.png"), heic = Path.Combine(folder, "p.heic"), jpg = Path.Combine(folder, "p.jpg");
            using (var bmp = new Bitmap(64, 48)) bmp.Save(png, ImageFormat.Png);
            Command.Tool("heif-enc", "-o \"" + heic + "\" \"" + png + "\"");

            Command.Is(Command.Send("heicChange", new { hpath = heic, dpath = jpg }), "heicChange", 0, "heic success");
            using (var img = Image.FromFile(jpg))
            {
                Assert.Equal(ImageFormat.Jpeg, img.RawFormat);
                Assert.Equal(new Size(64, 48), img.Size);
            }
            Command.Is(Command.Send("heicChange", new { hpath = Path.Combine(folder, "none.heic"), dpath = jpg + "2" }), "heicChange", 5, "heic fail");
            Command.Is(Command.Send("heicChange", new { hpath = "", dpath = jpg }), "heicChange", 2);
        }

        [Fact]
        public void CreateThumbnailWritesAScaledFrame()
        {
            string folder = Run.TempFolder();
            string video = Path.Combine(folder, "v.mp4"), thumb = Path.Combine(folder, "v.jpg");
            Command.Tool("ffmpeg", "-loglevel error -f lavfi -i testsrc=duration=1:size=160x120:rate=5 \"" + video + "\"");

            Command.Is(Command.Send("createThumbnail", new { spath = video, dpath = thumb, param1 = 80, param2 = 60 }), "createThumbnail", 0, "create thumbnail success");
            using (var img = Image.FromFile(thumb))
            {
                Assert.Equal(ImageFormat.Jpeg, img.RawFormat);
                Assert.Equal(new Size(80, 60), img.Size);
            }
            Command.Is(Command.Send("createThumbnail", new { spath = Path.Combine(folder, "none.mp4"), dpath = thumb + "2", param1 = 0, param2 = 0 }), "createThumbnail", 6);
            Command.Is(Command.Send("createThumbnail", new { spath = "", dpath = thumb, param1 = 0, param2 = 0 }), "createThumbnail", 2);
        }
    }

    /// <summary>WindowsAssitant: Explorer notifications (refreshDir, refreshPathArray, SyncSuccess), seen as lines in SHELL_NOTIFY_LOG.</summary>
    [Collection("app")]
    public class ShellNotifyCommandTests : IDisposable
    {
        readonly string log = Path.Combine(Run.TempFolder(), "notify.log");
        readonly string old;

        public ShellNotifyCommandTests(App app)
        {
            old = Command.Env("SHELL_NOTIFY_LOG", log);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("SHELL_NOTIFY_LOG", old);
        }

        string[] Lines()
        {
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        [Fact]
        public void RefreshDirNotifiesTheItem()
        {
            Command.Is(Command.Send("refreshDir", new { path = "/sync/a" }), "refreshDir", 0, "refresh success");
            // SHCNE_UPDATEITEM, SHCNF_PATHW | SHCNF_NOTIFYRECURSIVE
            Assert.Equal(new[] { "0x00002000\t0x00010005\t/sync/a" }, Lines());
            Command.Is(Command.Send("refreshDir", new { path = "" }), "refreshDir", 2, "refresh fail");
            Assert.Single(Lines());
        }

        [Fact]
        public void RefreshPathArrayNotifiesEachPath()
        {
            Command.Is(Command.Send("refreshPathArray", new { pathArray = new[] { "/sync/a", "/sync/b" } }), "refreshPathArray", 0, "refreshPathArray success");
            // SHCNE_ATTRIBUTES, SHCNF_PATHW | SHCNF_FLUSHNOWAIT
            Assert.Equal(new[] { "0x00000800\t0x00003005\t/sync/a", "0x00000800\t0x00003005\t/sync/b" }, Lines());
            // 100 paths or more: Explorer's open windows are refreshed instead; there are none here.
            Command.Is(Command.Send("refreshPathArray", new { pathArray = Enumerable.Range(0, 100).Select(i => "/sync/" + i).ToArray() }), "refreshPathArray", 0);
            Assert.Equal(2, Lines().Length);
            Command.Is(Command.Send("refreshPathArray", new { pathArray = new string[0] }), "refreshPathArray", 2, "pathParam fail");
            Command.Is(Command.Send("refreshPathArray", new { }), "refreshPathArray", 9);
        }

        [Fact]
        public void SyncSuccessRefreshesExplorerWindows()
        {
            Command.Is(Command.Send("SyncSuccess", new { path = "/sync" }), "SyncSuccess", 0, "get syncsuccess Success");
        }
    }

    /// <summary>WindowsAssitant: registry and desktop settings, in Mono's file-backed registry as seeded by stubs/seed-registry.sh.</summary>
    [Collection("app")]
    public class RegistryCommandTests
    {
        const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        const string PolicyKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system";
        const string QuickKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\MyComputer\NameSpace\{963b15cb-2581-b84c-a797-5ec25b78112f}";
        const string Guid = "{6e0f7662-350b-4fb6-8a48-409bb9182745}";
        const string FolderKey = @"SOFTWARE\Classes\CLSID\" + Guid;
        const string NameSpaceKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Desktop\NameSpace\" + Guid;
        const string HideKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\HideDesktopIcons\NewStartPanel";
        const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VelviTra Client";

        public RegistryCommandTests(App app) { }

        static object Value(RegistryKey root, string key, string name)
        {
            using (RegistryKey k = root.OpenSubKey(key)) return k == null ? null : k.GetValue(name);
        }

        /// <summary>Runs a test that changes a HKLM value, and puts the value or its absence back afterwards.</summary>
        static void KeepingHklm(string key, string name, Action test)
        {
            bool hadKey;
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key)) hadKey = k != null;
            object old = Value(Registry.LocalMachine, key, name);
            try { test(); }
            finally
            {
                if (!hadKey) Registry.LocalMachine.DeleteSubKeyTree(key, false);
                else using (RegistryKey k = Registry.LocalMachine.OpenSubKey(key, true))
                {
                    if (old == null) k.DeleteValue(name, false);
                    else k.SetValue(name, old);
                }
            }
        }

        [Fact]
        public void SetAutoStartUpWritesTheRunValue()
        {
            KeepingHklm(RunKey, "starthikstorage", () =>
            {
                Command.Is(Command.Send("setAutoStartUp", new { IsAutoStartUp = true }), "setAutoStartUp", 0, "create thumbnail success");
                Assert.Equal(Path.Combine(Run.RootFolder, "starthikstorage.exe"), Value(Registry.LocalMachine, RunKey, "starthikstorage"));
                Command.Is(Command.Send("setAutoStartUp", new { IsAutoStartUp = false }), "setAutoStartUp", 0);
                Assert.Null(Value(Registry.LocalMachine, RunKey, "starthikstorage"));
            });
        }

        [Fact]
        public void GetAutoStartUpReadsTheRunValue()
        {
            KeepingHklm(RunKey, "starthikstorage", () =>
            {
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(RunKey)) k.SetValue("starthikstorage", "x.exe");
                JObject reply = Command.Send("getAutoStartUp", new { });
                Command.Is(reply, "getAutoStartUp", 0, "get autostartup success");
                Assert.True((bool)reply["data"]["isAutoStartUp"]);
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(RunKey, true)) k.DeleteValue("starthikstorage");
                Assert.False((bool)Command.Send("getAutoStartUp", new { })["data"]["isAutoStartUp"]);
            });
        }

        [Fact]
        public void UacSetSwitchesEnableLua()
        {
            KeepingHklm(PolicyKey, "EnableLUA", () =>
            {
                Command.Is(Command.Send("UACSet", new { status = true }), "UACSet", 0, "UACSet   Success");
                Assert.Equal(0, Value(Registry.LocalMachine, PolicyKey, "EnableLUA"));
                Command.Is(Command.Send("UACSet", new { status = false }), "UACSet", 0);
                Assert.Equal(1, Value(Registry.LocalMachine, PolicyKey, "EnableLUA"));
            });
        }

        [Fact]
        public void UacGetTellsWhetherUacIsOff()
        {
            KeepingHklm(PolicyKey, "EnableLUA", () =>
            {
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(PolicyKey, true)) k.SetValue("EnableLUA", 0);
                JObject reply = Command.Send("UACGet", new { });
                Command.Is(reply, "UACGet", 0, "get Uacsta success");
                Assert.True((bool)reply["data"]["status"]);
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(PolicyKey, true)) k.SetValue("EnableLUA", 1);
                Assert.False((bool)Command.Send("UACGet", new { })["data"]["status"]);
            });
        }

        [Fact]
        public void QuickSetAddsAndRemovesTheComputerEntry()
        {
            try
            {
                Command.Is(Command.Send("quickSet", new { status = true }), "quickSet", 0, "quickSet   Success");
                Assert.False(string.IsNullOrEmpty((string)Value(Registry.CurrentUser, QuickKey, "")));
                Command.Is(Command.Send("quickSet", new { status = false }), "quickSet", 0);
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(QuickKey)) Assert.Null(k);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(QuickKey, false); }
        }

        [Fact]
        public void QuickGetReadsTheComputerEntry()
        {
            try
            {
                using (RegistryKey k = Registry.CurrentUser.CreateSubKey(QuickKey)) k.SetValue("", "entry");
                JObject reply = Command.Send("quickGet", new { });
                Command.Is(reply, "quickGet", 0, "get quickaction success");
                Assert.True((bool)reply["data"]["status"]);
                Registry.CurrentUser.DeleteSubKeyTree(QuickKey);
                Assert.False((bool)Command.Send("quickGet", new { })["data"]["status"]);
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(QuickKey, false); }
        }

        [Fact]
        public void SetSysVitualDirShowsAndHidesTheSyncFolder()
        {
            try
            {
                Command.Is(Command.Send("setsysvitualdir", new { isshow = true, target = "/sync" }), "setsysvitualdir", 0, "setsysvitualdir Success");
                Assert.Equal("/sync", Value(Registry.CurrentUser, FolderKey + @"\Instance\InitPropertyBag", "Target"));
                Assert.NotNull(Value(Registry.CurrentUser, NameSpaceKey, ""));
                Assert.Equal(1, Value(Registry.CurrentUser, HideKey, Guid));
                Command.Is(Command.Send("setsysvitualdir", new { isshow = false, target = "/sync" }), "setsysvitualdir", 0);
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(FolderKey)) Assert.Null(k);
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(NameSpaceKey)) Assert.Null(k);
                Assert.Null(Value(Registry.CurrentUser, HideKey, Guid));
                Command.Is(Command.Send("setsysvitualdir", new { isshow = false, target = "/sync" }), "setsysvitualdir", 0);
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(FolderKey, false);
                Registry.CurrentUser.DeleteSubKeyTree(NameSpaceKey, false);
            }
        }

        [Fact]
        public void ModSysVitualDirChangesTheTarget()
        {
            try
            {
                Command.Send("setsysvitualdir", new { isshow = true, target = "/sync" });
                Command.Is(Command.Send("modsysvitualdir", new { target = "/sync2" }), "modsysvitualdir", 0, "modsysvitualdir Success");
                Assert.Equal("/sync2", Value(Registry.CurrentUser, FolderKey + @"\Instance\InitPropertyBag", "Target"));
            }
            finally { Command.Send("setsysvitualdir", new { isshow = false, target = "/sync" }); }
        }

        [Fact]
        public void SendSyncPathRecordsTheTarget()
        {
            try
            {
                Command.Is(Command.Send("sendSyncPath", new { syncpath = "/sync" }), "sendSyncPath", 0, "SendSyncPath Success");
                Assert.Equal("/sync", Value(Registry.CurrentUser, UninstallKey, "target"));
            }
            finally
            {
                using (RegistryKey k = Registry.CurrentUser.OpenSubKey(UninstallKey, true)) k.DeleteValue("target", false);
            }
        }

        [Fact]
        public void OptShortIconCreatesAndRemovesTheDesktopShortcut()
        {
            // A Windows profile always has a Desktop folder; this machine's user may not.
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            bool made = !Directory.Exists(desktop);
            Directory.CreateDirectory(desktop);
            string[] before = Directory.GetFiles(desktop, "*.lnk");
            try
            {
                Command.Is(Command.Send("optShortIcon", new { target = "/sync", mode = 0 }), "optShortIcon", 0, "Get OptShortIcon Success");
                string link = Assert.Single(Directory.GetFiles(desktop, "*.lnk").Except(before));
                Assert.Contains("URL=file:///sync\n", File.ReadAllText(link));
                Command.Is(Command.Send("optShortIcon", new { target = "/sync", mode = 1 }), "optShortIcon", 0);
                Assert.False(File.Exists(link));
            }
            finally
            {
                if (made) Directory.Delete(desktop, true);
            }
        }
    }

    /// <summary>WindowsAssitant: the system clipboard and the item dragged out of the main client.</summary>
    [Collection("app")]
    public class ClipboardAndDragCommandTests
    {
        public ClipboardAndDragCommandTests(App app) { }

        static void CopyFiles(params string[] files)
        {
            var list = new StringCollection();
            list.AddRange(files);
            App.OnUi(() => Clipboard.SetFileDropList(list));
        }

        [Fact]
        public void QuerySysClipBoardListsTheCopiedFiles()
        {
            string folder = Run.TempFolder();
            string a = Path.Combine(folder, "a.txt"), b = Path.Combine(folder, "b c.txt");
            File.WriteAllText(a, "a");
            File.WriteAllText(b, "b");
            CopyFiles(a, b);

            JObject reply = Command.Send("querySysClipBoard", new { });
            Command.Is(reply, "querySysClipBoard", 0, "querySysClipBoard success");
            Assert.Equal(new[] { a, b }, reply["data"]["list"].ToObject<string[]>());
            App.OnUi(() => Clipboard.Clear());
            JObject none = Command.Send("querySysClipBoard", new { });
            Command.Is(none, "querySysClipBoard", 7);
            Assert.True(Command.NoData(none));
        }

        [Fact]
        public void ClearSysClipBoardEmptiesTheClipboard()
        {
            string file = Path.Combine(Run.TempFolder(), "a.txt");
            File.WriteAllText(file, "a");
            CopyFiles(file);

            Command.Is(Command.Send("clearSysClipBoard", new { }), "clearSysClipBoard", 0, "clearSysClipBoard success");
            bool has = true;
            App.OnUi(() => has = Clipboard.ContainsFileDropList());
            Assert.False(has);
        }

        [Fact]
        public void SetDragNameWatchesForTheDroppedItem()
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string folder = Directory.CreateDirectory(Path.Combine(home, "wa-drop-" + System.Guid.NewGuid().ToString("N"), "in")).FullName;
            string name = "dropped-" + System.Guid.NewGuid().ToString("N") + ".txt";
            try
            {
                Thread.Sleep(500);  // the watcher takes in the new folders
                Command.Is(Command.Send("SetDragName", new { name }), "SetDragName", 0, "notify name success");
                File.WriteAllText(Path.Combine(folder, name), "x");

                JObject reply = Command.Send("GetDragPath", new { name });
                Command.Is(reply, "GetDragPath", 0, "Notify Path success");
                Assert.Equal(folder, (string)reply["data"]["path"]);
            }
            finally { Directory.Delete(Path.GetDirectoryName(folder), true); }
        }

        [Fact]
        public void GetDragPathAnswersNothingWhenNothingWasDropped()
        {
            string name = "never-" + System.Guid.NewGuid().ToString("N");
            Command.Send("SetDragName", new { name });
            var watch = Stopwatch.StartNew();
            JObject reply = Command.Send("GetDragPath", new { name });
            Command.Is(reply, "GetDragPath", 0, "Notify Path success");
            Assert.True(Command.NoData(reply));
            Assert.InRange(watch.ElapsedMilliseconds, 900, 5000);
        }
    }

    /// <summary>WindowsAssitant: LAN device search through the Sadp stand-in, which reports the devices listed in SADP_DEVICES.</summary>
    [Collection("app")]
    public class DeviceCommandTests
    {
        public DeviceCommandTests(App app) { }

        [Fact]
        public void SadpMsgListsTheDevicesOfTheProductType()
        {
            string devices = Path.Combine(Run.TempFolder(), "devices.txt");
            File.WriteAllText(devices,
                "aa-bb-cc-00-11-22|192.168.1.64|SN0001|V1.0.0|V2.0|NVR-4|2024-01-01 10:00:00|12345|80|0\n" +
                "11-22-33-44-55-66|192.168.1.65|SN0002|V1|V2|IPC|x|999|81|1\n");
            string old = Command.Env("SADP_DEVICES", devices);
            try
            {
                JObject reply = Command.Send("SADPMsg", new { });
                Command.Is(reply, "SADPMsg", 0);
                JToken device = Assert.Single(reply["data"]["list"]);
                JObject expected = JObject.Parse("{\"ipaddress\":\"192.168.1.64\",\"isactive\":\"0\",\"szDeviceSoftwareVersion\":\"V1.0.0\"," +
                    "\"DeviceDesc\":\"NVR-4\",\"mac\":\"AA:BB:CC:00:11:22\",\"SerialNo\":\"SN0001\",\"port\":\"80\"}");
                Assert.True(JToken.DeepEquals(expected, device), device.ToString());

                Environment.SetEnvironmentVariable("SADP_DEVICES", devices + ".missing");
                JObject error = Command.Send("SADPMsg", new { });
                Command.Is(error, "SADPMsg", 3, "sadp错误码1");
            }
            finally { Environment.SetEnvironmentVariable("SADP_DEVICES", old); }
        }
    }

    /// <summary>WindowsAssitant: the log switch, kept in logConfig.INI beside the log for the next start.</summary>
    [Collection("app")]
    public class LogCommandTests
    {
        public LogCommandTests(App app) { }

        [Fact]
        public void LogSetSwitchesBothLogsAndKeepsTheSettingForTheNextStart()
        {
            string folder = Run.TempFolder();
            string log = Path.Combine(folder, "WindowsAssitant.log"), playerLog = Path.Combine(folder, "xmpc.log"), ini = Path.Combine(folder, "logConfig.INI");
            MethodInfo initPlayerLog = typeof(WindowsAssitant.Form1).Assembly.GetType("WindowsAssitant.Program").GetMethod("initPlayerLog");
            WindowsAssitant.RuntimeLog.globalLogPath = log;
            try
            {
                Command.Is(Command.Send("logSet", new { status = 0, logDirname = folder }), "logSet", 0, "logSet  false Success");
                Assert.Contains("log=0", File.ReadAllText(ini));
                Assert.DoesNotContain("回复{\"command\":\"logSet\"", File.ReadAllText(log));
                initPlayerLog.Invoke(null, null);   // as the next start does
                Assert.False(File.Exists(playerLog));

                Command.Is(Command.Send("logSet", new { status = 1, logDirname = folder }), "logSet", 0, "logSet true Success");
                Assert.Contains("log=1", File.ReadAllText(ini));
                Assert.Contains("回复{\"command\":\"logSet\"", File.ReadAllText(log));
                Assert.Contains("xmpc_logger_set 1", File.ReadAllText(playerLog));
                initPlayerLog.Invoke(null, null);
                Assert.Contains("xmpc_global_logger std=quiet file=info on=1", File.ReadAllText(playerLog));
            }
            finally
            {
                WindowsAssitant.RuntimeLog.globalLogPath = "";
                WindowsAssitant.RuntimeLog.Enable(true);
                initPlayerLog.Invoke(null, null);
            }
        }
    }
}

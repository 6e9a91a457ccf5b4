using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WindowsAssitant;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The player window: subtitles, resolution switching and the main client's notices, each
    /// through the command handler, Form1, TransForm and the libxmpc stand-in. Every test opens its own window and
    /// closes it again.
    /// </summary>
    [Collection("app")]
    public class PlayerNoticeTests
    {
        const string First = "/media/first.mp4";
        static readonly Type Data = typeof(Form1).Assembly.GetType("WindowsAssitant.DataInfoManager");

        public PlayerNoticeTests(App app)
        {
        }

        [Fact]
        public void SubtitlesComeFromTheTracksAndTheExternalListIsRetriedAndLoaded()
        {
            using (var stdout = new Stdout())
            {
                Open(Offline("", "", ""));
                try
                {
                    // embedded: the player's subtitle track, chosen by its id
                    Assert.Equal("字幕1", Text(Items("insubLB")[0]));
                    App.OnUi(() => Click(Items("insubLB")[0]));
                    Assert.Equal(2, Get("m_insubtitleID"));

                    // external: the tab asks the main client, a failed answer offers a retry
                    App.OnUi(() => Press("subtitleBtn"));
                    App.OnUi(() => ((TabControl)Field("subtitleTab")).SelectedIndex = 1);
                    Assert.True(stdout.Has("stdout-outsubtitle-" + First));
                    Assert.Equal(2, Code(App.Send(OutSubtitle(-1))));
                    Assert.True(App.Until(() => ((Control)Field("outsubretry")).Visible));
                    App.OnUi(() => Press("outsubretry"));
                    Assert.True(App.Until(() => stdout.Count("stdout-outsubtitle-" + First) == 2));
                    Assert.Equal(0, Code(App.Send(OutSubtitle(0, "/media/first.en.srt", "/media/sub/first.zh.ass"))));
                    Assert.True(App.Until(() => Items("outsublb").Count == 2));

                    // not cached: asked for; a failed download puts the earlier choice back
                    App.OnUi(() => Click(Items("outsublb")[1]));
                    Assert.True(stdout.Has("stdout-subdownload-/media/sub/first.zh.ass"));
                    Assert.Equal("/media/sub/first.zh.ass", Get("m_outsubpath"));
                    Assert.Equal(2, Code(App.Send(DownloadSub("/media/sub/first.zh.ass", -3))));
                    Assert.True(App.Until(() => (string)Get("m_outsubpath") == "" && (int)Get("subtitleType") == 0));

                    // cached: loaded into the player at once
                    string cached = Cache("/media/first.en.srt");
                    try
                    {
                        App.OnUi(() => Click(Items("outsublb")[0]));
                        Assert.True(App.Until(() => TrackTitles().Contains(Path.GetFileName(cached))));
                    }
                    finally
                    {
                        File.Delete(cached);
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        [Fact]
        public void ATrackOrSubtitleOfTheSameNameIsChosenByItsPlace()
        {
            Open(Offline("", "", ""));
            try
            {
                // the player reports two audio and two subtitle tracks that share one name
                TransForm.MyCallbackFunc(IntPtr.Zero, "{\"loadingstep\":100,\"tracks\":[{\"id\":1,\"type\":\"audio\",\"title\":\"English\"},"
                    + "{\"id\":2,\"type\":\"audio\",\"title\":\"English\"},{\"id\":3,\"type\":\"subtitle\",\"title\":\"English\"},"
                    + "{\"id\":4,\"type\":\"subtitle\",\"title\":\"English\"}]}");
                Assert.True(App.Until(() => Items("insubLB").Count == 2 && Items("myTrackListBox").Count == 2));
                App.OnUi(() => Click(Items("insubLB")[1]));
                Assert.Equal(4, Get("m_insubtitleID"));
                App.OnUi(() => Click(Items("myTrackListBox")[1]));
                Assert.Equal(2, Get("m_trackid"));

                // external files of one name in two folders
                Assert.Equal(0, Code(App.Send(OutSubtitle(0, "/media/a/first.srt", "/media/b/first.srt"))));
                Assert.True(App.Until(() => Items("outsublb").Count == 2));
                App.OnUi(() => Click(Items("outsublb")[1]));
                Assert.Equal("/media/b/first.srt", Get("m_outsubpath"));
            }
            finally
            {
                Close();
            }
        }

        [Fact]
        public void SubtitleSwitchIsSavedAndReadByTheNextWindow()
        {
            Open(Offline("", "", ""));
            App.OnUi(() => Press("sukeyimg"));
            Assert.False(Database.selectIsOpenSubtitle());
            Assert.True(App.Until(() => TransForm.trackid == -1));
            Close();

            // a new start of the helper has subtitles on until the window reads the saved switch
            Set("isOpenSubtitle", true);
            Open(Offline("", "", ""), saved: false);
            try
            {
                Assert.False((bool)Get("isOpenSubtitle"));
            }
            finally
            {
                App.OnUi(() => Press("sukeyimg"));
                Close();
            }
            Assert.True(Database.selectIsOpenSubtitle());
        }

        [Fact]
        public void ResolutionPlaysTheOfflineFileOrAsksForOnlineTranscoding()
        {
            using (var stdout = new Stdout())
            {
                // a new start of the helper: nothing chosen yet, so the first play is the original
                Set("videoPlayType", -1);
                Open(Offline("/cache/first_sd.mp4", "mid,low", "/hash/abc"));
                try
                {
                    string[] labels = { "yuanhua", "qingxi", "low" };
                    Assert.Equal(labels.Select(LanguageResx.GetLanResx), Items("resoltionLB").Cast<object>().Select(Text));
                    Assert.Equal(0, Get("videoPlayType"));
                    App.OnUi(() => Click(Items("insubLB")[0]));

                    // SD is the offline file: played at once, with the device's subtitle file
                    App.OnUi(() => Click(Items("resoltionLB")[1]));
                    Assert.Equal(2, Get("videoPlayType"));
                    Assert.Equal("finish", Get("changeStatus").ToString());
                    Assert.Equal(LanguageResx.GetLanResx("qingxi"), ((Control)Field("resoltionBtn")).Text);
                    Assert.Equal(0, stdout.Count("stdout-onlineseekorplay-"));
                    Assert.True(stdout.Has("stdout-subdownload-/hash/abc/eng.srt"), "the device's subtitle file is asked for");
                    Assert.Equal("eng", Text(Items("insubLB")[0]));

                    // LD is transcoded online: asked for; an answer for another file changes nothing, a refusal restores SD
                    App.OnUi(() => Click(Items("resoltionLB")[2]));
                    Assert.True(stdout.Has("stdout-onlineseekorplay-{\"path\":\"" + First + "\""));
                    Assert.Contains("\"sharpness\":\"low\",\"seek\":0", stdout.Text);
                    Assert.Equal(0, Code(App.Send(OnlinePlay("/media/other.mp4", 0))));
                    Assert.Equal(3, Get("videoPlayType"));
                    Assert.Equal(2, Code(App.Send(OnlinePlay(First, -5401))));
                    Assert.True(App.Until(() => (int)Get("videoPlayType") == 2 && ((Control)Field("resolutionTipLb")).Visible));
                    Assert.Equal(LanguageResx.GetLanResx("reslutionBusy"), ((Control)Field("resolutionTipLb")).Text);

                    // accepted: the online stream plays; the downloaded subtitle file is loaded once
                    App.OnUi(() => Click(Items("resoltionLB")[2]));
                    Assert.True(App.Until(() => stdout.Count("stdout-onlineseekorplay-") == 2));
                    Assert.Equal(0, Code(App.Send(OnlinePlay(First, 0))));
                    Assert.True(App.Until(() => (int)Get("videoPlayType") == 3 && "finish" == Get("changeStatus").ToString()));
                    Assert.True(App.Until(() => stdout.Count("stdout-subdownload-/hash/abc/eng.srt") == 3), "asked for again by the LD play and its list");
                    string cached = Cache("/hash/abc/eng.srt");
                    try
                    {
                        Assert.Equal(0, Code(App.Send(DownloadSub("/hash/abc/eng.srt", 0))));
                        Assert.True(App.Until(() => TrackTitles().Contains(Path.GetFileName(cached))));
                        Thread.Sleep(1300);
                        Assert.Single(TrackTitles().Where(t => t == Path.GetFileName(cached)));
                    }
                    finally
                    {
                        File.Delete(cached);
                    }

                    // seeking while transcoded online asks again
                    Assert.True(App.Until(() => TransForm.loadingstep == 100));
                    App.OnUi(() => Form1.transForm.setPostion(10));
                    Assert.True(stdout.Has("\"sharpness\":\"low\",\"seek\":1"));
                }
                finally
                {
                    Close();
                }
                Assert.True(stdout.Has("stdout-stoponline-{\"path\":\"" + First + "\""));
                Assert.Equal(0, Code(App.Send("{\"command\":\"stoponeline\",\"data\":{\"errorcode\":0,\"path\":\"" + First + "\"}}")));
                Assert.Equal(2, Code(App.Send("{\"command\":\"stoponeline\",\"data\":{\"errorcode\":-1,\"path\":\"" + First + "\"}}")));
            }
        }

        [Fact]
        public void NoticeShowsItsScreenWhenThePlayerStallsAndCloseClosesTheWindow()
        {
            Open(Offline("", "", ""));
            try
            {
                Assert.Equal(0, Code(App.Send(Notice(7, First))));
                TransForm.MyCallbackFunc(IntPtr.Zero, "{\"stuck\":1}");
                Control label2 = (Control)Field("label2");
                Assert.True(App.Until(() => label2.Visible && label2.Text == LanguageResx.GetLanResx("pathNoPermit")));
                App.Send(Notice(0, First));
                Assert.False(PlayDataInfo.pathNoePermit);
            }
            finally
            {
                TransForm.MyCallbackFunc(IntPtr.Zero, "{\"stuck\":0}");
                Close();
            }
        }

        // ---- the main client's commands ----

        static string MediaList()
        {
            return "{\"command\":\"mediaList\",\"data\":{\"url\":\"http://127.0.0.1:9\",\"sn\":\"SN1\",\"token\":\"tok\",\"user\":\"u1\",\"user_id\":\"1\","
                + "\"shareid\":\"\",\"clentLinkType\":\"client\",\"resoultion\":\"\",\"offlineurl\":\"\",\"isbaseone_relay\":false,\"isSadp\":false,"
                + "\"isShare\":false,\"isofftrancode\":false,\"track_report\":0,\"hard_decode\":0,\"subreqcode\":0,\"index\":0,\"outsubtitle\":[],"
                + "\"list\":[{\"name\":\"first.mp4\",\"type\":\"video\",\"fullPath\":\"" + First + "\"},{\"name\":\"second.mkv\",\"type\":\"video\",\"fullPath\":\"/media/second.mkv\"}]}}";
        }

        static string Offline(string offlinepath, string profile, string hashpath)
        {
            return "{\"command\":\"offlinevideo\",\"data\":{\"errorcode\":0,\"offlinepath\":\"" + offlinepath + "\",\"reqPath\":\"" + First + "\",\"profile\":\"" + profile
                + "\",\"resoultion\":\"\",\"status\":\"ready\",\"hashpath\":\"" + hashpath + "\",\"subtitle\":[{\"name\":\"eng\",\"file_name\":\"eng.srt\"}]}}";
        }

        static string OutSubtitle(int errorcode, params string[] paths)
        {
            return "{\"command\":\"outsubtitle\",\"data\":{\"errorcode\":" + errorcode + ",\"outsubtitle\":["
                + string.Join(",", paths.Select(p => "{\"path\":\"" + p + "\"}")) + "]}}";
        }

        static string DownloadSub(string path, int errorcode)
        {
            return "{\"command\":\"downloadsub\",\"data\":{\"srcpath\":\"" + path + "\",\"errorcode\":" + errorcode + "}}";
        }

        static string OnlinePlay(string path, int code)
        {
            return "{\"command\":\"onlineplayorseek\",\"data\":{\"playOrSeekCode\":" + code + ",\"seek\":0,\"reqPath\":\"" + path + "\"}}";
        }

        static string Notice(int code, string path)
        {
            return "{\"command\":\"mediaNoti\",\"data\":{\"code\":" + code + ",\"args\":\"" + path + "\"}}";
        }

        static int Code(string reply)
        {
            return (int)JObject.Parse(reply)["code"];
        }

        // ---- the window ----

        /// <summary>Opens a new window on the first item with the saved subtitle switch on, and waits for its lists.</summary>
        static void Open(string offlinevideo, bool saved = true)
        {
            if (Form1.transForm != null) Close();
            if (saved) Database.upDateIsOpenSubtitle(true);
            App.Send(MediaList());
            Assert.True(App.Until(() => Form1.transForm != null));
            App.Send(offlinevideo);
            Assert.True(App.Until(() => Items("insubLB").Count > 0), "the lists are built when the player has loaded");
        }

        static void Close()
        {
            App.Send(Notice(9, ""));
            Assert.True(App.Until(() => Form1.transForm == null));
        }

        static object Field(string name)
        {
            return typeof(TransForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form1.transForm);
        }

        static IList Items(string list)
        {
            object box = Field(list);
            return (IList)box.GetType().GetProperty("Items").GetValue(box);
        }

        static string Text(object item)
        {
            return (string)item.GetType().GetProperty("Text").GetValue(item);
        }

        /// <summary>A click on a list item, as the list box hands it on.</summary>
        static void Click(object item)
        {
            MethodInfo click = item.GetType().GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(item, new[] { Activator.CreateInstance(click.GetParameters()[0].ParameterType, MouseButtons.Left, 1, 1, 1, 0) });
        }

        /// <summary>A mouse press on a button of the window.</summary>
        static void Press(string button)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field(button), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
        }

        static string[] TrackTitles()
        {
            return TransForm.backdata.tracks.Select(t => t.title).ToArray();
        }

        static object Get(string name)
        {
            return Data.GetField(name).GetValue(null);
        }

        static void Set(string name, object value)
        {
            Data.GetField(name).SetValue(null, value);
        }

        /// <summary>Puts a subtitle file where the player window looks for a downloaded copy of a device path.</summary>
        static string Cache(string devpath)
        {
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(devpath)).Select(b => b.ToString("x2")));
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DorderixStorageData", "TempOutSubtitle");
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, md5 + Path.GetExtension(devpath));
            File.WriteAllText(file, "1\n00:00:01,000 --> 00:00:02,000\nhello\n");
            return file;
        }

        /// <summary>
        /// What the program writes to its stdout for the main client, caught at the file descriptor: each write sets
        /// Console.OutputEncoding, and Mono then opens a new Console.Out on descriptor 1, so Console.SetOut loses it.
        /// </summary>
        sealed class Stdout : IDisposable
        {
            [DllImport("libc")] static extern int dup(int fd);
            [DllImport("libc")] static extern int dup2(int fd, int fd2);
            [DllImport("libc")] static extern int close(int fd);

            readonly string file = Path.GetTempFileName();
            readonly FileStream stream;
            readonly int saved;

            public Stdout()
            {
                Console.Out.Flush();
                stream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                saved = dup(1);
                dup2((int)stream.SafeFileHandle.DangerousGetHandle(), 1);
            }

            public string Text
            {
                get
                {
                    Console.Out.Flush();
                    using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }

            public bool Has(string text)
            {
                return App.Until(() => Text.Contains(text));
            }

            public int Count(string text)
            {
                string all = Text;
                int n = 0;
                for (int i = all.IndexOf(text, StringComparison.Ordinal); i >= 0; i = all.IndexOf(text, i + 1, StringComparison.Ordinal)) n++;
                return n;
            }

            public void Dispose()
            {
                Console.Out.Flush();
                dup2(saved, 1);
                close(saved);
                stream.Dispose();
                File.Delete(file);
            }
        }
    }
}

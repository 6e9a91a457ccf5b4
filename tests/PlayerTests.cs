using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WindowsAssitant;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The player window: the main client's mediaList and offlinevideo open the window and start the libxmpc
    /// stand-in, and the window's controls drive it; each through the command handler, Form1 and TransForm, with the
    /// player's state read back from what its callback reported. Every test opens its own window and closes it again.
    /// </summary>
    [Collection("app")]
    public class PlayerTests : IDisposable
    {
        // A duration no other test plays, so the player's state is known to come from this test's play.
        const long Duration = 47000000;
        static readonly Type Data = typeof(Form1).Assembly.GetType("WindowsAssitant.DataInfoManager");
        readonly string dir = Path.Combine(Path.GetTempPath(), "player-tests-" + Guid.NewGuid().ToString("N"));

        public PlayerTests(App app)
        {
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "first.mp4", "second.mkv", "clip.webm" })
            {
                File.WriteAllBytes(Path.Combine(dir, name), new byte[1024]);
            }
            Environment.SetEnvironmentVariable("XMPC_DURATION_S", (Duration / 1000000).ToString());
        }

        public void Dispose()
        {
            if (Form1.transForm != null) Close();
            Environment.SetEnvironmentVariable("XMPC_DURATION_S", null);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MediaListAndOfflineVideoPlayTheItemAndPlayPauseToggles()
        {
            JObject reply = JObject.Parse(App.Send(MediaList(0)));
            Assert.Equal(0, (int)reply["code"]);
            Assert.Equal(Media("first.mp4"), (string)reply["data"]["path"]);
            Open("first.mp4");
            Assert.Equal("first", Text("nanelb"));
            Assert.Equal(TransForm.volume.ToString(), Text("voicetext"));
            Assert.InRange(TransForm.volume, 0, 100);

            App.OnUi(() => Raise("beginhikPlayerBtn", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Assert.True(App.Until(() => TransForm.pause == 1));
            long paused = TransForm.position;
            Thread.Sleep(500);
            Assert.Equal(paused, TransForm.position);

            App.OnUi(() => Key(Keys.Space));
            Assert.True(App.Until(() => TransForm.pause == 0 && TransForm.position > paused));
        }

        [Fact]
        public void SeekVolumeMuteAndSpeedReachThePlayer()
        {
            Open("first.mp4");

            // +10 s by key, then a click on three quarters of the progress bar
            long before = TransForm.position;
            App.OnUi(() => Key(Keys.Right));
            Assert.True(App.Until(() => TransForm.position >= before + 10000000));
            App.OnUi(() =>
            {
                Control bar = (Control)Field("dSkinTrackBar1");
                var at = new MouseEventArgs(MouseButtons.Left, 1, bar.Width * 3 / 4, bar.Height / 2, 0);
                Raise("dSkinTrackBar1", "OnMouseDown", at);
                Raise("dSkinTrackBar1", "OnMouseUp", at);
            });
            Assert.True(App.Until(() => TransForm.position > Duration * 6 / 10 && TransForm.position < Duration * 9 / 10));

            // volume slider, then mute (the slider drops to 0) and unmute (back to where it was)
            App.OnUi(() => Field("dorderixVoiceProgress1").GetType().GetProperty("Value").SetValue(Field("dorderixVoiceProgress1"), 30));
            Assert.True(App.Until(() => TransForm.volume == 30));
            Assert.Equal("30", Text("voicetext"));
            App.OnUi(() => Raise("voicePlayerButton", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Assert.True(App.Until(() => TransForm.volume == 0));
            Assert.Equal("0", Text("voicetext"));
            App.OnUi(() => Raise("voicePlayerButton", "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Assert.True(App.Until(() => TransForm.volume == 30 && TransForm.mute == 0));
            Assert.Equal("30", Text("voicetext"));

            // speed list
            App.OnUi(() => Click(Speed("1.5X")));
            Assert.True(App.Until(() => TransForm.play_speed == 150));
            Assert.Equal("1.5X", Text("speedBtn"));
            App.OnUi(() => Click(Speed("1.0X")));
            Assert.True(App.Until(() => TransForm.play_speed == 100));
        }

        [Fact]
        public void NextSavesThePositionAndTheNextOpenResumesThere()
        {
            Open("first.mp4");
            Assert.True(App.Until(() => TransForm.presentTime >= 1000));

            App.OnUi(() => Key(Keys.PageDown));
            Assert.True(App.Until(() => Database.GetVideoTime("u1", Media("first.mp4"), "SN1") >= 1000));
            int saved = Database.GetVideoTime("u1", Media("first.mp4"), "SN1");
            App.Send(Offline("second.mkv"));
            Assert.True(App.Until(() => Text("nanelb") == "second" && Playing()));
            Close();

            JObject reply = JObject.Parse(App.Send(MediaList(0)));
            Assert.Equal(saved / 1000, (int)reply["data"]["playtime"]);
            Open("first.mp4", sent: true);
            Assert.InRange(TransForm.presentTime, saved, saved + 3000);
        }

        [Fact]
        public void TheSavedStateStoreReportsAFailedStatement()
        {
            Assert.True(Database.m_db.Execute("update initb set opensubtitle = opensubtitle"));
            Assert.False(Database.m_db.Execute("insert into nosuchtable values (1)"));
        }

        [Fact]
        public void LanguageCommandsRetextTheWindow()
        {
            Open("first.mp4");
            try
            {
                Assert.Equal(0, Code(App.Send("{\"command\":\"SetLanguage\",\"data\":{\"lan\":\"en\"}}")));
                Assert.True(App.Until(() => Text("dSkinLabel1") == "Select audio track"));
                Assert.Equal("Audio", Text("trackBtn"));
                Assert.Equal(0, Code(App.Send("{\"command\":\"GetLanguage\",\"data\":{\"lan\":\"zh-TW\"}}")));
                Assert.True(App.Until(() => Text("dSkinLabel1") == "選擇音軌"));
            }
            finally
            {
                App.Send("{\"command\":\"GetLanguage\",\"data\":{\"lan\":\"zh\"}}");
            }
            Assert.True(App.Until(() => Text("dSkinLabel1") == "选择音轨"));
        }

        [Fact]
        public void UnsupportedTypeShowsItsScreen()
        {
            App.Send(MediaList(2));
            Assert.True(App.Until(() => Form1.transForm != null));
            App.Send(Offline("clip.webm"));
            Assert.True(App.Until(() => ((Control)Field("label2")).Visible && Text("label2") == "暂不支持播放该格式的视频"));
        }

        // ---- the main client's commands ----

        string Media(string name)
        {
            return Path.Combine(dir, name);
        }

        string MediaList(int index)
        {
            return "{\"command\":\"mediaList\",\"data\":{\"url\":\"http://127.0.0.1:9\",\"sn\":\"SN1\",\"token\":\"tok\",\"user\":\"u1\",\"user_id\":\"1\","
                + "\"shareid\":\"\",\"clentLinkType\":\"client\",\"resoultion\":\"\",\"offlineurl\":\"\",\"isbaseone_relay\":false,\"isSadp\":false,"
                + "\"isShare\":false,\"isofftrancode\":false,\"track_report\":0,\"hard_decode\":0,\"subreqcode\":0,\"index\":" + index + ",\"outsubtitle\":[],"
                + "\"list\":[{\"name\":\"first.mp4\",\"type\":\"video\",\"fullPath\":\"" + Media("first.mp4") + "\"},"
                + "{\"name\":\"second.mkv\",\"type\":\"video\",\"fullPath\":\"" + Media("second.mkv") + "\"},"
                + "{\"name\":\"clip.webm\",\"type\":\"video\",\"fullPath\":\"" + Media("clip.webm") + "\"}]}}";
        }

        string Offline(string name)
        {
            return "{\"command\":\"offlinevideo\",\"data\":{\"errorcode\":0,\"offlinepath\":\"\",\"reqPath\":\"" + Media(name)
                + "\",\"profile\":\"\",\"resoultion\":\"\",\"status\":\"\",\"hashpath\":\"\",\"subtitle\":[]}}";
        }

        static int Code(string reply)
        {
            return (int)JObject.Parse(reply)["code"];
        }

        // ---- the window ----

        /// <summary>Opens the window on an item as a new start of the helper does (first open), and waits until it plays.</summary>
        void Open(string name, bool sent = false)
        {
            Data.GetField("currentPlayerStatus").SetValue(null, 0);
            if (!sent) App.Send(MediaList(name == "first.mp4" ? 0 : 1));
            Assert.True(App.Until(() => Form1.transForm != null));
            App.Send(Offline(name));
            Assert.True(App.Until(() => TransForm.duration == Duration && TransForm.playstatue == 1 && Playing()), "the player plays");
        }

        static void Close()
        {
            App.Send("{\"command\":\"mediaNoti\",\"data\":{\"code\":9,\"args\":\"\"}}");
            Assert.True(App.Until(() => Form1.transForm == null));
        }

        static bool Playing()
        {
            long position = TransForm.position;
            Thread.Sleep(300);
            return TransForm.position > position;
        }

        static object Field(string name)
        {
            return typeof(TransForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form1.transForm);
        }

        static string Text(string name)
        {
            object control = Field(name);
            return (string)control.GetType().GetProperty("Text").GetValue(control);
        }

        static void Raise(string control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field(control), new object[] { e });
        }

        static void Key(Keys key)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form1.transForm, new object[] { new KeyEventArgs(key) });
        }

        static object Speed(string text)
        {
            object box = Field("speedListBox");
            foreach (object item in (IList)box.GetType().GetProperty("Items").GetValue(box))
            {
                if ((string)item.GetType().GetProperty("Text").GetValue(item) == text) return item;
            }
            throw new InvalidOperationException(text);
        }

        /// <summary>A click on a list item, as the list hands it on.</summary>
        static void Click(object item)
        {
            MethodInfo click = item.GetType().GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(item, new[] { Activator.CreateInstance(click.GetParameters()[0].ParameterType, MouseButtons.Left, 1, 1, 1, 0) });
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        //视频画面窗体，播放库画在它的句柄上
        public static VideoForm videoForm;
        //当前播放时间和总时长（毫秒）
        public static int presentTime = 0;
        public static int alltime = 0;

        public const int WM_SYSCOMMAND = 0x0112;

        [DllImport("user32.dll")]
        public static extern int ShowCursor(bool bShow);
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        //按钮和提示文字在两种语言下的值，切换语言时用来比较
        public static string speedstr_CN = "倍速";
        public static string speedstr_EN = "Speed";
        public static string audiostr_CN = "音轨";
        public static string audiostr_EN = "Audio";
        public static string audiotipstr_CN = "新功能";
        public static string audiotipstr_EN = "New";
        public static string pausebtn_CN;
        public static string pausebtn_EN;
        public static string playbtn_CN;
        public static string playbtn_EN;
        public static string videoend_CN;
        public static string videoend_EN;
        public static string videoCannotPlay_CN;
        public static string videoCannotPlay_EN;
        public static string shareDel_CN;
        public static string shareDel_EN;
        public static string CancelShare_CN;
        public static string CancelShare_EN;
        public static string ExitShare_CN;
        public static string ExitShare_EN;
        public static string pathNoPermit_CN;
        public static string pathNoPermit_EN;
        public static string RemoveShare_CN;
        public static string RemoveShare_EN;
        public static string shareNoPermit_CN;
        public static string shareNoPermit_EN;

        public playItem m_playitem;
        public List<playItem> m_medialist;
        public envObject enMsg;
        public int oldPlayTime = 0;
        public IntPtr playhand = IntPtr.Zero;
        public string videoSourpath = "";
        public string startTime = "00:00:00";
        public string endTime = "00:00:00";
        private Font font = new Font("微软雅黑", 18F, FontStyle.Bold, GraphicsUnit.Pixel);
        private Color tracklbcolor;
        private Color BtnColor;

        private ToolTip toolTiplast;
        private ToolTip toolTipvoice;
        private ToolTip toolTipnext;
        private ToolTip toolTipplay;
        private ToolTip toolTipFull;
        private ToolTip toolTipmin;
        private ToolTip toolTipclose;
        private ToolTip toolTipmax;

        private bool ismute = false;
        private bool isintltle = false;
        private bool isButtonAllScreen = false;
        private bool isMouseDown = false;
        private bool isLastMovie = false;
        private bool ismove = false;
        private bool drag = false;
        private bool isPause = false;
        private bool voicein = false;
        private int lastvalue = 0;
        private int timercount = 0;
        private int readycount = 0;
        private int timerFileExit = 0;
        private Point lastlocation;
        private Size lastsize;
        private int lastweight = 0;
        private int lastheight = 0;
        private Point lastlocationF;
        private int lastweightF = 0;
        private int lastheightF = 0;
        private Rectangle oldPlayRec;
        private Rectangle oldPlayRecF;
        private long lastdowntime = 0;
        private long transFormlastdowntime = 0;
        private long lastclickdowntime = 0;
        //打开播放器的时间（秒）
        private long openplayertime = 0;
        private int panel2RightValue = 0;
        private int panel2TopVaule = 0;
        private MouseDirection direction = MouseDirection.None;
        private Thread dispearthread;
        private InitMainUI titleUI;
        private InitMainUI playUI;
        private onlinechangeDelegateEvent onlinechangefun;
        private changeVideoDelegateEvent changefun;
        private changeVideoDelegateEvent changenotplay;
        public event MessengerDelegate minclick;
        public event MessengerDelegate closeclick;

        public TransForm()
        {
            //InitializeComponent里的大小变化事件已经会用到提示控件
            toolTiplast = new ToolTip();
            toolTipvoice = new ToolTip();
            toolTipnext = new ToolTip();
            toolTipplay = new ToolTip();
            toolTipFull = new ToolTip();
            toolTipmin = new ToolTip();
            toolTipclose = new ToolTip();
            toolTipmax = new ToolTip();
            InitializeComponent();
            tracklbcolor = Color.FromArgb(18, 137, 255);
            BtnColor = Color.FromArgb(18, 137, 255);
            initSubtitlekeyUI();

            ComponentResourceManager lanres = new ComponentResourceManager(typeof(DorderixBaseForm));
            CultureInfo cn = CultureInfo.GetCultureInfo("zh-CN");
            CultureInfo en = CultureInfo.GetCultureInfo("en");
            pausebtn_CN = lanres.GetString("pause", cn);
            pausebtn_EN = lanres.GetString("pause", en);
            playbtn_CN = lanres.GetString("play", cn);
            playbtn_EN = lanres.GetString("play", en);
            videoend_CN = lanres.GetString("videoEnd", cn);
            videoend_EN = lanres.GetString("videoEnd", en);
            videoCannotPlay_CN = lanres.GetString("videoCannotPlay", cn);
            videoCannotPlay_EN = lanres.GetString("videoCannotPlay", en);
            shareDel_CN = lanres.GetString("ShareDel", cn);
            shareDel_EN = lanres.GetString("ShareDel", en);
            CancelShare_CN = lanres.GetString("CancelShare", cn);
            CancelShare_EN = lanres.GetString("CancelShare", en);
            ExitShare_CN = lanres.GetString("ExitShare", cn);
            ExitShare_EN = lanres.GetString("ExitShare", en);
            pathNoPermit_CN = lanres.GetString("pathNoPermit", cn);
            pathNoPermit_EN = lanres.GetString("pathNoPermit", en);
            RemoveShare_CN = lanres.GetString("RemoveShare", cn);
            RemoveShare_EN = lanres.GetString("RemoveShare", en);
            shareNoPermit_CN = lanres.GetString("shareNoPermit", cn);
            shareNoPermit_EN = lanres.GetString("shareNoPermit", en);

            openplayertime = long.Parse(DataInfoManager.GetTimeStamp());
            DataInfoManager.mediaErrorEvent += new DataInfoManager.mediaErrEventHandle(ErrorDelEvent);
            DataInfoManager.lanuagechange += new DataInfoManager.languageChangeEvent(LanuageCgEvent);
        }

        /// <summary>
        /// 播放库回调：每条消息是一个json对象，只带变化了的值，位置和时长是微秒
        /// </summary>
        public static void MyCallbackFunc(IntPtr arg, string msg)
        {
            try
            {
                JObject obj = JObject.Parse(msg);
                foreach (JProperty item in obj.Properties())
                {
                    switch (item.Name)
                    {
                        case "loadingstep":
                            loadingstep = (int)item.Value;
                            //新的一次加载，加载完成后定时器重新生成列表
                            isSetTrack = false;
                            break;
                        case "position":
                            position = (long)item.Value;
                            presentTime = (int)(position / 1000);
                            break;
                        case "duration":
                            duration = (long)item.Value;
                            alltime = (int)(duration / 1000);
                            break;
                        case "buffer":
                            buffer = (long)item.Value;
                            break;
                        case "volume":
                            volume = (int)item.Value;
                            break;
                        case "play_speed":
                            play_speed = (int)item.Value;
                            break;
                        case "mute":
                            mute = (int)item.Value;
                            break;
                        case "pause":
                            pause = (int)item.Value;
                            break;
                        case "playstatue":
                            playstatue = (int)item.Value;
                            break;
                        case "stuck":
                            stuck = (int)item.Value;
                            break;
                        case "stuck_loading":
                            stuck_loading = (int)item.Value;
                            break;
                        case "pause_stuck":
                            pause_stuck = (int)item.Value;
                            break;
                        case "playdown":
                            playdown = (int)item.Value;
                            break;
                        case "playbuffer":
                            playbuffer = (int)item.Value;
                            break;
                        case "errcode":
                            errcode = (int)item.Value;
                            break;
                        case "netspeed":
                            netspeed = (double)item.Value;
                            break;
                        case "ratspeed":
                            ratspeed = (long)item.Value;
                            break;
                        case "videoWidth":
                            videoWidth = (long)item.Value;
                            break;
                        case "videoHeight":
                            videoHeight = (long)item.Value;
                            break;
                        case "trackid":
                            trackid = (int)item.Value;
                            break;
                        case "tracks":
                            backdata.tracks = item.Value.ToObject<List<tracksInfo>>();
                            break;
                    }
                }
                if (!obj.ContainsKey("position") || obj.Count > 1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放库回调" + msg);
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "MyCallbackFunc报错" + ex.ToString());
            }
        }

        /// <summary>
        /// 把透明窗体和视频窗体放到最前面，失去焦点以后第一次调用时执行
        /// </summary>
        public void fronttrans()
        {
            if (!isSetFront)
            {
                isSetFront = true;
                showAndBringToFront();
            }
        }

        public void showAndBringToFront()
        {
            if (videoForm != null)
            {
                videoForm.Show();
                videoForm.BringToFront();
            }
            this.BringToFront();
        }

        /// <summary>
        /// 窗体大小变化后，重新放置弹出面板和中间的提示
        /// </summary>
        public void panelloaction()
        {
            mytrackPanel.Location = new Point(trackBtn.Location.X - mytrackPanel.Width / 2 + trackBtn.Width / 2, panel4.Location.Y - 242);
            speedPanel.Location = new Point(speedBtn.Location.X - 12, panel4.Location.Y - 158);
            subtitlePan.Location = new Point(subtitleBtn.Location.X - subtitlePan.Width / 2 + 20, panel4.Location.Y - 242);
            resoltionPan.Location = new Point(resoltionBtn.Location.X - resoltionPan.Width / 2 + resoltionBtn.Width / 2, panel4.Location.Y - resoltionPan.Height + 62);
            panel5.Location = new Point(voicePlayerButton.Location.X - 4, panel4.Location.Y - 88);
            ControlCenter();
        }

        /// <summary>
        /// 切换界面语言，可以从其他线程调用
        /// </summary>
        public void ChangeLanguage(string lan)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new InitMainUI(() => ChangeLanguage(lan)));
                return;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放器切换语言" + lan);
            DataInfoManager.language = lan;
            LanguageResx.SwitchLanguage(lan);
            ApplyResource();
        }

        public void mySubReqFun(Object c)
        {
            try
            {
                subtitleDelegateEvent subfun = new subtitleDelegateEvent(GetOutSub);
                this.Invoke(subfun, new object[] { c });
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mySubReqFun报错" + ex.ToString());
            }
        }

        public void downLoadSubFailReqFun(Object c)
        {
            try
            {
                downloadSubDelegateEvent downfun = new downloadSubDelegateEvent(downLoadSubFail);
                this.Invoke(downfun, new object[] { c });
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "downLoadSubFailReqFun报错" + ex.ToString());
            }
        }

        /// <summary>
        /// 外挂字幕下载失败：回到点击之前的选择，再点同一个文件时重新加载
        /// </summary>
        public void downLoadSubFail(object o)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外挂字幕下载失败" + DataInfoManager.m_outsubpath);
            DataInfoManager.ischangesubfail = true;
            DataInfoManager.subtitleType = DataInfoManager.lastsubtitleType;
            DataInfoManager.m_insubselectID = DataInfoManager.lastinsubselectId;
            DataInfoManager.m_outsubselectID = DataInfoManager.lastoutsubselectId;
            DataInfoManager.m_outsubpath = DataInfoManager.lastoutselectpath;
            clearSubSelect(1);
            initOutSubLbUI();
        }

        private void TransForm_Activated(object sender, EventArgs e)
        {
            fronttrans();
        }

        private void TransForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!panel2.Visible && !panel4.Visible)
            {
                while (ShowCursor(true) < 0)
                {
                }
                TransForm_MouseEnter(sender, e);
                if (panel2.Visible || panel4.Visible)
                {
                    isintltle = false;
                    dispearthread = new Thread(threaddispoint);
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            }
        }

        private void TransForm_MouseLeave(object sender, EventArgs e)
        {
            Point mouse = Cursor.Position;
            Rectangle rectangle = new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
            if (!rectangle.Contains(mouse) && !TrackPanel.Visible)
            {
                isintltle = false;
                dispearthread = new Thread(threaddispoint);
                dispearthread.IsBackground = true;
                dispearthread.Start();
            }
        }

        private void maxPlayerButton_Click(object sender, EventArgs e)
        {
            beginhikPlayerBtn.Focus();
        }

        private void dorderixPlayerButton2_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
            isintltle = true;
        }

        private void dorderixPlayerButton3_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
            isintltle = true;
        }

        private void dorderixVoiceProgress1_MouseDown(object sender, MouseEventArgs e)
        {
            isintltle = true;
        }

        private void Timelabel1_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
        }

        private void nanelb_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
        }

        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
        }

        private void timer3_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 进度条上移动时在鼠标位置显示对应的时间
        /// </summary>
        private void dSkinTrackBar1_MouseMove(object sender, MouseEventArgs e)
        {
            isintltle = true;
            if (alltime <= 0 || !dSkinTrackBar1.Enabled)
            {
                return;
            }
            int x = e.X;
            if (x < 20)
            {
                x = 20;
            }
            else if (x > dSkinTrackBar1.Width - 20)
            {
                x = dSkinTrackBar1.Width - 20;
            }
            long time = (long)(x - 20) * dSkinTrackBar1.Maximum / (dSkinTrackBar1.Width - 40);
            if (drag && e.Button == MouseButtons.Left)
            {
                ismove = true;
            }
            dSkinTimelb.Text = ToolManager.getTime(ToolManager.ExchangeTime(time * 1000));
            dSkinTimelb.Location = new Point(dSkinTrackBar1.Location.X + x - dSkinTimelb.Width / 2, dSkinTimelb.Location.Y);
            processtipsbtn.Location = new Point(dSkinTrackBar1.Location.X + x - processtipsbtn.Width / 2, processtipsbtn.Location.Y);
            dSkinTimelb.Visible = true;
            processtipsbtn.Visible = true;
        }

        private void dSkinTrackBar1_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void dSkinTrackBar1_MouseLeave(object sender, EventArgs e)
        {
            dSkinTimelb.Visible = false;
            processtipsbtn.Visible = false;
        }

        /// <summary>
        /// 拖动或点击进度条松开后跳转到进度条的位置，结束按下时开始的拖动
        /// </summary>
        private void dSkinTrackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            if (drag && loadingstep == 100)
            {
                long seekTime = dSkinTrackBar1.Value * 1000L;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "拖动进度条seek的时间" + seekTime);
                seekTempPosition = seekTime;
                presentTime = dSkinTrackBar1.Value;
                xmpcInterface.xmpc_position(seekTime);
                //转码分享向上层发送得消息
                if (m_playitem.type == "video")
                {
                    if ((!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode && (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3))
                        || (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode && (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)))
                    {
                        onlineBackData backClass = new onlineBackData()
                        {
                            path = m_playitem.fullpath,
                            playtime = (int)(seekTime / (1000 * 1000)),
                            sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                            seek = 1,
                            type = m_playitem.type,
                            sn = DataInfoManager.getEnvObj().sn,
                            shareid = DataInfoManager.getEnvObj().shareid,
                        };
                        StdoutToMain.onlineSeekOrPlay(backClass, DataInfoManager.getEnvObj().isShare);
                    }
                }
            }
            drag = false;
            ismove = false;
            timer2.Start();
        }
    }
}

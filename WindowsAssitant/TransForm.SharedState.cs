/*
 * Declares the playback window's shared state as public static fields, so every part of the
 * process reads and writes one set of values. These cover the player wrapper, position, duration,
 * buffer, volume, error code, video size, selected track and which settings button is open. The
 * two loading-step labels are read from the language resources once, when the type is first used.
 * The nested delegate types and enums give the signatures and options that the rest of this
 * partial form works with.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DSkin;
using DSkin.Forms;
using DSkin.Common;
using WebSocketSharp;
using Newtonsoft.Json;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        public static xmpcInterface xmpc = new xmpcInterface();
        public static long seekTempTime = 0;
        public static bool isWin8 = false;
        public static long seekTempPosition = 0;
        public static int loadingProgress = 0;
        public static int playProgress = 0;
        public static int Buffer = 0;
        public static string videoname = "";
        public static bool isStartOpen = false;
        public static bool isFinishplay = false;
        public static bool isFinishSendSeek = false;
        public static bool isCantPlay = false;
        public static bool subBtnSelect = false;
        public static bool trackBtnSelect = false;
        public static bool speedBtnSelect = false;
        public static bool resolutionBtnSelect = false;
        private static Mutex m_Mutexddispear = new Mutex();
        /// <summary>
        /// Keeping the delegate in a static field keeps it reachable for the life of the process. A
        /// native function pointer made from a delegate stays valid only while that delegate has
        /// not been collected.
        /// </summary>
        public static xmpcInterface.CallbackFunDelegate myCallBackDelegate = new xmpcInterface.CallbackFunDelegate(MyCallbackFunc);      
        public static int loadingstep = 0;
        public static long position;
        public static long duration;
        public static long buffer;
        public static int volume;
        public static int play_speed;
        public static int mute;
        public static int pause;
        public static int playstatue = 200;
        public static int stuck;
        public static int stuck_loading;
        public static int pause_stuck;
        public static int playdown;
        public static int playbuffer;
        public static int errcode;
        public static double netspeed = 0.0;
        public static long ratspeed;
        public static long videoWidth = 0;
        public static long videoHeight = 0;
        public static int trackid = -1;
        public static xmpcDataBack backdata = new xmpcDataBack();
        public static bool isSetTrack = false;
        public static bool ischange = false;
        public static bool isSettingMusicBack = false;
        /// <summary>
        /// Both labels are looked up once during static initialisation. A later change of interface
        /// language does not reach them unless they are assigned again.
        /// </summary>
        public static string loadingstep_1 = LanguageResx.GetLanResx("mediastep1");
        public static string loadingstep_2 = LanguageResx.GetLanResx("mediastep2");
        public static bool isPushErrorToSever = false;//是否已经上传过视频错误日志
        public static int count = 0;
        public static bool isSetFront = false;
        
        public delegate void InitMainUI();
        public enum MaxType
        {
            title = 0
        }
        public delegate void MessengerDelegate(object o);
        public enum MouseDirection
        {
            Herizontal,
            Vertical,
            Declining,
            None,
            Left,
            Top
        }

        private enum NextType
        {
            finish
        }

        public enum SubtitleStatus
        {
            subtitlenormal, closesubkey, subtitlenull, subtitleerror
        }

        public delegate void subtitleDelegateEvent(object sender);
        //切换清晰度
        public delegate void changeVideoDelegateEvent(object sender);
        //下载服务器字幕
        public delegate void downloadSubDelegateEvent(object sender);
        public delegate void onlinechangeDelegateEvent(object sender);
    }
}

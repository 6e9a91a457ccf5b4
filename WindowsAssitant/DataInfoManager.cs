/*
 * Receives JSON command strings, picks a handler from the command field and returns a JSON reply
 * built by the SendMsgEncap family. ParseStringToDorderixJson reads only the command name first.
 * The chosen Parse method then deserializes the whole text into its own parameter type and acts on
 * the shell, the registry, the file system, the player form or native libraries, then wraps code,
 * msg and optional data into the reply. Playback state lives in static fields: the environment
 * object, play list, index, subtitle, resolution and UI flags. ParsePlayList and ParseEnv fill
 * this state, and later commands read or update it, so commands that index the play list return
 * errors until a mediaList has arrived. Some work is handed to background threads or raised as
 * static events, and Init and StartThread set up the data folder, the database and standard-output
 * reporting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;//第三方动态库
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Management;//cup硬件信息
using Newtonsoft.Json.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Drawing;
using Microsoft.Win32;

namespace WindowsAssitant
{
    /// <summary>
    /// All members are static, so every caller shares one set of state; the empty constructor adds
    /// nothing, and an instance only reaches the same static fields.
    /// </summary>
    class DataInfoManager
    {
        /// <summary>
        /// Written by both ParseNotifyName and ParseNotifyPath from the name field of the incoming
        /// command, and reset to empty by ParseNotifyPath once it has built its reply, so it only
        /// holds a value between those two commands.
        /// </summary>
        public static string notifyFileName = "";//本地通知文件夹下文件或者文件夹发生变化，对应的文件名
        /// <summary>
        /// Filled by setnotifyFilePath, which may run on another thread; ParseNotifyPath polls it
        /// for about a second, sends it back and then clears it, so a value is consumed by the
        /// first ParseNotifyPath call that sees it.
        /// </summary>
        static string notifyFilePath = "";
        /// <summary>
        /// 数据存储目录
        /// </summary>
        public static string m_strDataDirectory;
        /// <summary>
        /// 剪切板内容
        /// </summary>
        public static string m_clipboard;
        /// <summary>
        /// 是否清楚剪切板
        /// </summary>
        public static bool m_isclearclipboard = false;
        /// <summary>
        /// 发现局域网设备结果
        /// </summary>
        public static string m_sadpMsg;

        //收到playlist参数赋值
        static envObject m_env;    //环境参数
        /// <summary>
        /// Index into m_playlist of the item being played; set by ParsePlayList and by
        /// SetPlayIndex, which keeps it inside 0..Count-1, while ParsePlayList stores the received
        /// value before comparing it with the list length.
        /// </summary>
        static int m_playIndex;     //列表索引
        /// <summary>
        /// Raw play list from the last mediaList command and null until one arrives;
        /// ParseGetPlayItem checks for null, while SetPlayIndex and ParseVideoSeekPlayData index it
        /// directly, so before a list exists they raise NullReferenceException (the latter turns it
        /// into a ParamError reply).
        /// </summary>
        public static List<playObject> m_playlist;//播放列表
        public static String m_tracktitle = "";
        public static int m_trackid = -1;
        public static int m_selectid = -1;
        public static Boolean m_trackuishow = false;
        public static Boolean m_sppeeduishow = false;
        public static bool m_offlinetrcishow = false;//离线转码界面弹出
        public static bool m_subtitlepanshow = false;//字幕界面弹出
        public static int m_speedselectID = -1;     //倍速选择
        public static int m_channelslectID = -1;     //声道选择
        //声道相关
        public static int channel_type = 1;//0左1中2右
        /// <summary>
        /// Labels are looked up once in the static initializer, so a later SetLanguage command does
        /// not relabel them; going by the resource keys the order is stereo, left, right.
        /// </summary>
        public static List<string> audioChannel = new System.Collections.Generic.List<string> { LanguageResx.GetLanResx("StereoStr"), LanguageResx.GetLanResx("LeftStr"), LanguageResx.GetLanResx("RightStr") };
        //倍速相关
        public static int speed_vaule = 100;
        /// <summary>
        /// Fixed display order from fastest to slowest, so the normal-speed 1.0X entry sits at
        /// index 3 and 0.75X at index 4.
        /// </summary>
        public static List<string> speedItems = new System.Collections.Generic.List<string> { "2.0X", "1.5X", "1.25X", "1.0X", "0.75X" };
        //带字幕码流打开标识
        public static bool isOpenSubtitle = true;
        //内挂数量
        public static int insubtitleCount = 0;
        //字幕类型
        public static int subtitleType = 0;
        public static int lastsubtitleType = 0;
        //上次字幕选中的id
        public static int lastinsubselectId = 0;
        public static int lastoutsubselectId = 0;
        //这次字幕是否切换失败
        public static bool ischangesubfail = false;
        //上次码流选中的id
        public static int lastcodeselectId = -1;
        //上次码流选择的分辨率码流类型
        public static int lastresolutiontype = -1;
        //上次外挂字幕选择的id
        public static string lastoutselectpath = "";
        //内挂
        public static int m_insubselectID = 0;//记录选中的内挂在界面的位置
        public static int m_insubtitleID = -1;//记录点击的是哪个item
        //外挂
        public static int m_outsubselectID = 0;//记录选中的外挂字幕在界面的位置
        //辅助变量 通过回调的文件路径判断是否是当前点击的字幕（位置）
        public static string m_outsubpath = "";//记录点击的是哪个item
        //播放方式 -1:未设置 0:视频在线 1：视频离线
        public static int videoPlayType = -1;
        //classHand界面当前选中的转码类型
        public static int currentSelectType = -1;
        //最近一次的播放状态
        public static int currentPlayerStatus = 0;//0 初始化 1-播放中 2-暂停
        //分辨率选择
        public static string currentResoltion = "";
        /// <summary>
        /// Index of the selected entry in resoltionData; resoltionData itself is replaced by
        /// ParseVideoOffline, so an index chosen against an older list can point at a different
        /// label after that.
        /// </summary>
        public static int m_resolutionselID = 0;
        /// <summary>
        /// Starts with two localized labels resolved at class initialisation and is replaced by
        /// ParseVideoOffline according to which transcoding modes the current file supports; the
        /// offline-only case rebuilds exactly this two-entry list.
        /// </summary>
        public static List<string> resoltionData = new System.Collections.Generic.List<string> { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi") };
        /// <summary>
        /// Property item Id that readPictureDegree looks for in image metadata; it is a mutable
        /// public static, so assigning it elsewhere changes what picture direction queries read.
        /// </summary>
        public static int IMAGEDIR = 0x0112;
        //播放视频类型是否是离线视频播放
        public static bool isOfflineVideoPlay = false;
        //切换状态切换中不响应快进动作
        public static ChangeReslutionStatus changeStatus = ChangeReslutionStatus.normal;

        public static bool firstPlayIsSadp = false;
        public static bool requestSubFinish = true;
        /// <summary>
        /// Current language code, starting at zh; ParseLanuageData stores the new code here before
        /// raising lanuagechange, so handlers already see the new value when they run.
        /// </summary>
        public static string language = "zh";
        //当前传入的logpath
        static string quietLogDir = "";

        /// <summary>
        /// The three event types share the (object, EventArgs) shape and carry their payload in
        /// sender: ParseMediaNoti passes the deserialized notification, ParseLanuageData the
        /// deserialized language command, and both clipboard parsers pass null.
        /// </summary>
        public delegate void mediaErrEventHandle(object sender, EventArgs e);
        public delegate void clipEventHandle(object sender, EventArgs e);
        public delegate void languageChangeEvent(object sender, EventArgs e);
        /// <summary>
        /// Raised by ParseMediaNoti for every mediaNoti command, including normal-status ones, on
        /// the thread that called the dispatcher and before the reply is built.
        /// </summary>
        public static event mediaErrEventHandle mediaErrorEvent;
        /// <summary>
        /// Raised synchronously by both clipboard commands; the query reads m_clipboard right after
        /// raising it and the clear sets m_isclearclipboard just before, so a handler has to finish
        /// its work before returning for the reply to reflect it.
        /// </summary>
        public static event clipEventHandle queryclip;
        /// <summary>
        /// Raised only by ParseLanuageData after language has been updated; PargeLanuageData goes
        /// straight to the main form instead.
        /// </summary>
        public static event languageChangeEvent lanuagechange;

        /// <summary>
        /// CharSet.Unicode marshals both path strings as UTF-16, which matches the PathW flag every
        /// caller here combines into its flags; every caller in this class passes null for path2.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern void SHChangeNotify(SHChangeNotifyEvents eventID, SHChangeNotifyFlags flags, string path, string path2);
        /// <summary>
        /// Values go unchanged to shell32, so each must keep its exact bits; the composite members
        /// are ORs of single bits, e.g. DiskEvents 0x0002381F is RenameFolder, UpdateItem,
        /// UpdateDir, Attributes, RmDir, MkDir, Delete, Create and RenameItem together.
        /// </summary>
        public enum SHChangeNotifyEvents : uint
        {
            RenameItem = 0x00000001,
            Create = 0x00000002,
            Delete = 0x00000004,
            MkDir = 0x00000008,
            RmDir = 0x00000010,
            MediaInserted = 0x00000020,
            MediaRemoved = 0x00000040,
            DriveRemoved = 0x00000080,
            DriveAdd = 0x00000100,
            NetShare = 0x00000200,
            NetUnshare = 0x00000400,
            Attributes = 0x00000800,
            UpdateDir = 0x00001000,
            UpdateItem = 0x00002000,
            ServerDisconnect = 0x00004000,
            UpdateImage = 0x00008000,
            DriveAddGui = 0x00010000,
            RenameFolder = 0x00020000,
            FreeSpace = 0x00040000,
            ExtendedEvent = 0x04000000,
            AssocChanged = 0x08000000,
            DiskEvents = 0x0002381F,
            GlobalEvents = 0x0C0581E0,
            AllEvents = 0x7FFFFFFF,
            Interrupt = 0x80000000
        }
        /// <summary>
        /// The low byte, masked by Type, says how the path arguments are read, while Flush,
        /// FlushNoWait and NotifyRecursive are separate bits OR-ed on top, e.g. PathW | FlushNoWait
        /// is 0x3005 and PathW | NotifyRecursive is 0x10005.
        /// </summary>
        public enum SHChangeNotifyFlags : uint
        {
            IdList = 0x0000,
            PathA = 0x0001,
            PrinterA = 0x0002,
            Dword = 0x0003,
            PathW = 0x0005,
            PrinterW = 0x0006,
            Type = 0x00FF,
            Flush = 0x1000,
            FlushNoWait = 0x3000,
            NotifyRecursive = 0x10000,
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataInfoManager()
        {

        }
        /// <summary>
        /// 获取环境参数对象
        /// </summary>
        /// <returns></returns>
        public static envObject getEnvObj()
        {
            // Returns m_env as it stands; ParsePlayList and ParseEnv replace it and the
            // offline-video and subtitle commands update its fields, and GetEnvInfo returns the
            // same field.
            return m_env;
        }
        /// <summary>
        /// 设置日志目录
        /// </summary>
        /// <param name="l"></param>
        public static void setAssLogDir(string l)
        {
            // Called from ParselogSetData with the directory named in a logSet command; the text
            // is stored as given, with no existence or format check.
            quietLogDir = l;
        }
        /// <summary>
        /// 获取日志目录
        /// </summary>
        /// <returns></returns>
        public static string getAssLogDir()
        {
            return quietLogDir;
        }
        /// <summary>
        /// These three accessors read fields of m_env directly, so their values are meaningful only
        /// after a mediaList or envInfo command has set it.
        /// </summary>
        public static int GetLogReporter()
        {
            return m_env.track_report;
        }
        public static int GetDecodeReporter()
        {
            return m_env.hard_decode;
        }
        public static string GetSn()
        {
            return m_env.sn;
        }
        /// <summary>
        /// 获取网络类型 1:局域网 0:其他
        /// </summary>
        /// <returns></returns>
        public static int GetNetType()
        {
            // Maps the isSadp flag to 1 and anything else to 0; the else branch only restates the
            // initial value.
            int nettype = 0;
            if (m_env.isSadp)
            {
                nettype = 1;
            }
            else
            {
                nettype = 0;
            }
            return nettype;
        }
        /// <summary>
        /// 初始化 获取程序运行启动路径
        /// </summary>
        public static void Init()
        {
            // Application.StartupPath is the folder of the running executable, so the existence
            // check normally passes; the folder is created if missing before the database is
            // initialised.
            m_strDataDirectory = Application.StartupPath;
            if (!Directory.Exists(m_strDataDirectory))               //判断是否存在
                Directory.CreateDirectory(m_strDataDirectory);                  //创建新路径
            // A failure in Database.DataInit is only logged and Init returns normally, so later
            // database calls such as Database.GetVideoTime in ParsePlayList run against whatever
            // state that left.
            try
            {
                Database.DataInit();
            }
            catch (Exception e)
            {
                // Exception logs in this class name the class, the method and a source line read
                // from a fresh StackTrace; that line number is only available when debug symbols
                // ship with the binary and is 0 otherwise.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
        }
        public static void StartThread()
        {
            // Both started threads are background threads and end when the last foreground thread
            // exits; getNet finishes after one report while HeartBeatMgn loops for the life of the
            // process.
            Thread dotnetthread = new Thread(new ThreadStart(getNet));
            dotnetthread.IsBackground = true;
            dotnetthread.Start();
            Thread healthbeat = new Thread(new ThreadStart(HeartBeatMgn));
            healthbeat.IsBackground = true;
            healthbeat.Start();
            healthbeat.Priority = ThreadPriority.Highest;
            Thread testwork = new Thread(new ThreadStart(testWebsocket));
            testwork.IsBackground = true;
        }
        /// <summary>
        /// Reads EnableLUA under HKLM and writes 0 only when it is currently non-zero, logging
        /// which case applied; opening the key writable needs administrator rights, and a missing
        /// value makes GetValue return null so ToString throws into the catch.
        /// </summary>
        static void ModifyRegeditLUA()
        {
            string uacKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system";
            string luaName = "EnableLUA";
           
            try
            {
                
                RegistryKey rootKey = Registry.LocalMachine;

                RegistryKey myKey = rootKey.OpenSubKey(uacKey, true);

                if (myKey != null)
                {
                    string lua = myKey.GetValue(luaName).ToString();
                    if (!String.IsNullOrEmpty(lua))
                    {
                        // Int64.Parse throws on non-numeric text, which the catch logs; the parsed
                        // number is only compared with zero, so any non-zero value such as 1 or 2
                        // gets rewritten to 0.
                        Int64 luaint = Int64.Parse(lua);
                        if (luaint != 0)
                        {
                            myKey.SetValue(luaName, 0);
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "EnablueLUA设置成0");
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "EnablueLUA本身就是0");
                        }

                    }
                    myKey.Close();

                }
            }
            catch(Exception e)
            {
                 RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
        }
        /// <summary>
        /// 设置监听的文件目录
        /// </summary>
        /// <param name="str"></param>
        public static void setnotifyFilePath(string str)
        {
            // Only stores the path for ParseNotifyPath to pick up; it may be called while that
            // method is polling, which is why the polling loop exists.
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置监听目标路径" + str);
            notifyFilePath = str;
        }
        /// <summary>
        /// 获取.net版本
        /// </summary>
        public static void getNet()
        {
            try
            {
                // RegistryView.Registry32 forces the 32-bit view of HKLM, so the same key is read
                // whether the process runs as 32 or 64 bit; when the key or its Release value is
                // absent, the fallback label 40 is reported.
                using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\"))
                {
                    if (ndpKey != null && ndpKey.GetValue("Release") != null)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,".net版本大于4.5");
                        // The (int) cast unboxes the registry value, which works for a DWORD; any
                        // other value kind throws InvalidCastException into the catch, and then no
                        // burnpoint line is printed at all.
                        string netVersion= CheckFor45PlusVersion((int)ndpKey.GetValue("Release"));
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, netVersion);
                        // The version report reaches standard output only after a 20-second pause,
                        // while the log entries above are written immediately; this sleep is why
                        // getNet runs on its own thread.
                        Thread.Sleep(20000);
                        Console.WriteLine("burnpoint/_Env_Sys_Net/" + netVersion);

                    }
                    else
                    {
                        Thread.Sleep(20000);
                        Console.WriteLine("burnpoint/_Env_Sys_Net/40");
                    }

                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
        }
        /// <summary>
        /// .Net版本检测
        /// </summary>
        /// <param name="releaseKey"></param>
        /// <returns></returns>
        static string CheckFor45PlusVersion(int releaseKey)
        {
            // Thresholds are tested from highest to lowest and the first one reached wins; e.g. a
            // release value of 461808 fails the 528040 test and passes 460798, giving 47, and
            // anything below 378389 gives 40.
            if (releaseKey >= 528040)
                return "48";
            if (releaseKey >= 460798)
                return "47";
            if (releaseKey >= 393295)
                return "46";
            if (releaseKey >= 378389)
                return "45";
            return "40";
        }
        /// <summary>
        /// 心跳输出
        /// </summary>
        static void HeartBeatMgn()
        {
            
            // Writes one heartbeat line to standard output every 3 seconds with no exit condition;
            // only its background status lets the process terminate while it runs.
            while(true)
            {
                Console.WriteLine("[stdout]" + "[heartbeat]");
                Thread.Sleep(3000);
            }
        }
        /// <summary>
        /// 测试websocket断链再连操作
        /// </summary>
        static void testWebsocket()
        {
            // Closes the websocket two minutes after it begins and reopens it after a one-second
            // gap; both calls run on the caller's thread, so the caller is blocked for about 121
            // seconds.
            Thread.Sleep(120000);
            DorderixWebSocket.closeWebSocket();
            Thread.Sleep(1000);
            DorderixWebSocket.startWebSocket();
        }
        /// <summary>
        /// 解析指令入口
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ParseStringToDorderixJson(string str)
        {
            // A null or empty input returns an empty string at once, with no log entry and no
            // reply envelope.
            string jsonstr = "";
            if (String.IsNullOrEmpty(str))
            {
                return jsonstr;
            }

            try
            {
                // Only the command field matters here; every handler re-reads the whole text into
                // its own parameter type, so the same JSON is deserialized twice per command.
                FromElectronParamBase frombase = JsonConvert.DeserializeObject<FromElectronParamBase>(str);
                // Enum.Parse is case-sensitive and throws for a name that is no member, which the
                // catch turns into a CommandError reply echoing the input; a numeric string such
                // as "99" parses even without a matching member and falls to default as a
                // ParamError reply.
                CommandType dtype = (CommandType)Enum.Parse(typeof(CommandType), frombase.command);
                switch (dtype)
                {
                    // Most branches log the command and the reply; heartBeat, queryPlayer,
                    // mediaNoti and refreshPathArray log nothing, while offlinevideo and
                    // outsubtitle log only the input.
                    case CommandType.SADPMsg:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解析得到指令类型" + dtype.ToString());
                        jsonstr = ParseSADP(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.heartBeat:
                        jsonstr = ParseHeart(str);
                        break;
                    case CommandType.SetDragName:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解析得到指令类型" + dtype.ToString());
                        jsonstr = ParseNotifyName(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.GetDragPath:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解析得到指令类型" + dtype.ToString());
                        jsonstr = ParseNotifyPath(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.mediaList:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParsePlayList(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.stoponeline:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到停止在线转码结果回传指令" + str);
                        jsonstr = ParseStopOnlinePlayData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.onlineplayorseek:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "解析在线转码切换分辨率以及seek指令类型" + dtype.ToString());
                        jsonstr = ParseVideoSeekPlayData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    case CommandType.downloadsub:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到下载外挂字幕指令" + str);
                        jsonstr = ParseDownloadSubData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #region 获取当前播放项目
                    case CommandType.queryPlayer:
                        jsonstr = ParseGetPlayItem(str);
                        break;
                    #endregion

                    #region 获取环境变量
                    case CommandType.envInfo:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseEnv(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 播放异常通知
                    case CommandType.mediaNoti:
                        jsonstr = ParseMediaNoti(str);
                        break;
                    #endregion

                    #region 查询剪切板内容
                    case CommandType.querySysClipBoard:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseGetClipBoard(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 清空剪切板
                    case CommandType.clearSysClipBoard:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseClearClipBoard(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region heic格式转换
                    case CommandType.heicChange:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseHeitConvert(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 更新本地路径
                    case CommandType.refreshDir:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParserefreshDir(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 更新本地路径数组
                    case CommandType.refreshPathArray:
                        jsonstr = parseRefreshPath(str);
                        break;
                    #endregion
                    #region 删除文件夹
                    case CommandType.deleteDir:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParsedeleteDir(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 生成缩略图
                    case CommandType.createThumbnail:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseCreateThumbnail(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 设置开机自启动
                    case CommandType.setAutoStartUp:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseSetAutoStartUp(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 查询开机自启动
                    case CommandType.getAutoStartUp:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseGetAutoStartUp();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 查询图片方向
                    case CommandType.getPicDirection:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParsePicDirection(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 设置语言
                    case CommandType.SetLanguage:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParseLanuageData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion
                    #region 开关鹰眼日志
                    case CommandType.logSet:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = ParselogSetData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 查询语言
                    case CommandType.GetLanguage:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = PargeLanuageData(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 访问我的电脑快捷方式
                    case CommandType.quickSet:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = quickSet(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 查询我的电脑快捷方式状态
                    case CommandType.quickGet:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = quickGet();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 查询UAC状态
                    case CommandType.UACGet:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = UACGet();
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 设置UAC状态
                    case CommandType.UACSet:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到指令" + str);
                        jsonstr = UACSet(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "回复" + jsonstr);
                        break;
                    #endregion

                    #region 离线转码支持状态获取
                    case CommandType.offlinevideo:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "offlinevideo得到指令" + str);
                        jsonstr = ParseVideoOffline(str);
                        break;
                    #endregion
                    #region 外挂字幕载入路径
                    case CommandType.outsubtitle:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "outsubtitle得到指令" + str);
                        jsonstr = ParseVideoSubtitle(str);
                        break;
                    #endregion
                    #region 操作桌面快捷方式
                    case CommandType.optShortIcon:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "操作桌面快捷方式得到指令" + str);
                        jsonstr = ParseOptShortIcon(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "操作桌面快捷方式得到指令回复" + jsonstr);
                        break;
                    #endregion
                    #region 设置虚拟文件夹显示
                    case CommandType.setsysvitualdir:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置系统虚拟文件夹得到指令" + str);
                        jsonstr = ParseSetSysVitualDir(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置系统虚拟文件夹得到指令回复" + jsonstr);
                        break;
                    #endregion
                    #region 修改系统文件夹映射路径
                    case CommandType.modsysvitualdir:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改系统虚拟文件夹本地同步路径得到指令" + str);
                        jsonstr = ParseModSysVitualDir(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改系统虚拟文件夹本地同步路径得到指令回复" + jsonstr);

                        break;
                    #endregion
                    #region 数据同步备份
                    case CommandType.sendSyncPath:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到修改本地注册表中的同步备份路径指令" + str);
                        jsonstr = ParseSendSyncPath(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "修改本地注册表中的同步备份路径指令回复" + jsonstr);
                        break;
                    #endregion
                    #region 数据同步完成
                    case CommandType.SyncSuccess:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "得到同步完成指令" + str);
                        jsonstr = ParseSyncSuccess(str);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "同步完成指令回复" + jsonstr);
                        break;
                    #endregion
                    // Reached by a parsed value that no case handles; the reply carries that enum
                    // value's name as command and ParamError as code.
                    default:
                        jsonstr = ErrorParamRet(dtype);
                        break;

                }
                return jsonstr;
            }
            catch (Exception e)
            {
                // ErrorCommandRet echoes the original text through the string overload of
                // SendMsgEncap; if the text is not valid JSON that echo fails as well and the
                // caller receives an empty string.
                jsonstr = ErrorCommandRet(str);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,"class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                return jsonstr;
            }

        }
        #region 解析976 数据同步完成操作指令
        /// <summary>
        /// 解析数据同步完成指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseSyncSuccess(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    // The command is deserialized only to check its shape, since
                    // LocalSysDirOpt.RefreshExporeDir takes no argument; a malformed message and a
                    // refresh exception both give refreshError with the message enter trycatch.
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    SyncSuccessRecv recv = serializer.Deserialize<SyncSuccessRecv>(cmd);
                    string path = recv.data.path;
                    LocalSysDirOpt.RefreshExporeDir();
                    jsonstr = SendMsgEncap(CommandType.SyncSuccess, "", ErrorCode.Success, "get syncsuccess Success");
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.SyncSuccess, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.SyncSuccess, "", ErrorCode.refreshError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        #endregion

        #region 解析975 操作桌面快捷方式指令
        /// <summary>
        /// 解析操作桌面快捷方式指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseOptShortIcon(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    OptShortIconRecv recv = serializer.Deserialize<OptShortIconRecv>(cmd);
                    string targetPath = recv.data.target;
                    int mode = recv.data.mode;
                    string iconName = "海康智存同步空间.lnk";
                    string path = System.Windows.Forms.Application.StartupPath;
                    string iconPath = Path.Combine(path, "winsync.ico");
                    // Mode 0 creates the shortcut pointing at data.target with winsync.ico from
                    // the program folder; any other mode removes the shortcut of the same fixed
                    // file name, so creating and removing have to use that same name.
                    if (mode == 0)
                    {
                        LocalSysDirOpt.CreateShortCut(iconName, targetPath, iconPath);
                    }
                    else
                    {
                        LocalSysDirOpt.RemoveShortCutFolder(iconName);
                    }
                    jsonstr = SendMsgEncap(CommandType.optShortIcon, "", ErrorCode.Success, "Get OptShortIcon Success");
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.optShortIcon, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.optShortIcon, "", ErrorCode.OptShortIconError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        #endregion

        #region 解析974 设置系统虚拟文件夹显示或隐藏
        /// <summary>
        /// 解析设置系统菜单隐藏或显示虚拟数据同步空间指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseSetSysVitualDir(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    SetSysVitualDirRecv recv = serializer.Deserialize<SetSysVitualDirRecv>(cmd);

                    bool isShow = recv.data.isshow;
                    string targetPath = recv.data.target;
                    // With an empty target LocalSysDirOpt is not called and the method still
                    // returns a Success reply; a missing data object throws and gives
                    // SetSysVitualDirError instead.
                    if (!string.IsNullOrEmpty(targetPath))
                    {
                        LocalSysDirOpt.SetVitualSysDirVisable(isShow, targetPath);
                    }
                    jsonstr = SendMsgEncap(CommandType.setsysvitualdir, "", ErrorCode.Success, "setsysvitualdir Success");
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.setsysvitualdir, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.setsysvitualdir, "", ErrorCode.SetSysVitualDirError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        #endregion

        #region 解析973 修改系统虚拟文件夹映射路径指令
        /// <summary>
        /// 解析修改系统虚拟文件夹映射路径指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseModSysVitualDir(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    ModSysVitualDirRecv recv = serializer.Deserialize<ModSysVitualDirRecv>(cmd);
                    string targetPath = recv.data.target;
                    // Same shape as the visibility command: an empty target skips
                    // ModVitualSysTargetDir and still replies Success, while exceptions from
                    // deserialization or the change give ModSysVitualDirError.
                    if (!string.IsNullOrEmpty(targetPath))
                    {
                        LocalSysDirOpt.ModVitualSysTargetDir(targetPath);
                    }
                    jsonstr = SendMsgEncap(CommandType.modsysvitualdir, "", ErrorCode.Success, "modsysvitualdir Success");
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.modsysvitualdir, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.modsysvitualdir, "", ErrorCode.ModSysVitualDirError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        #endregion
        #region 解析数据同步备份指令

        /// <summary>
        /// 解析数据同步备份指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseSendSyncPath(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    SendSyncPathRecv recv = serializer.Deserialize<SendSyncPathRecv>(cmd);
                    string path = recv.data.syncpath;
                    // An empty syncpath skips LocalSysDirOpt.SendModSynPath and still replies
                    // Success; only an exception produces SendSyncPathError.
                    if (!string.IsNullOrEmpty(path))
                    {
                        LocalSysDirOpt.SendModSynPath(path);
                    }
                    jsonstr = SendMsgEncap(CommandType.sendSyncPath, "", ErrorCode.Success, "SendSyncPath Success");
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.sendSyncPath, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.sendSyncPath, "", ErrorCode.SendSyncPathError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        #endregion
        /// <summary>
        /// 解析搜索局域网内海康设备
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ParseSADP(string str)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(str))
            {
                // Runs on the dispatching thread: it starts a device search, waits one second and
                // reports whatever devices have queued by then, so this reply takes at least a
                // second and slower devices are missed.
                SadpApi2 sadpobj = new SadpApi2(); //获取局域网内海康设备

                ErrorCode error = ErrorCode.Success;
                try
                {

                    sadpobj.StartSearch();
                    string ret = "[]";
                    string message = "";
                    Thread.Sleep(1000);
                    if (sadpobj.GetDeviceQueueCount() > 0)
                    {
                        ret = sadpobj.GetDeviceListstring();
                    }

                    // Wraps the device array so data becomes an object; with no devices ret keeps
                    // its initial value and data is {"list":[]}.
                    ret = "{\"list\":" + ret + "}";

                    // Uses the string overload, so fields are echoed from the request rather than
                    // built fresh; error is still Success and message empty on this path.
                    jsonstr = SendMsgEncap(str, ret, error, message);
                }
                catch (Exception e)
                {
                    // The failure reply carries the exception text as msg and no data, built with
                    // the enum overload so it no longer depends on the request being valid JSON.
                    error = ErrorCode.SADPError;
                    jsonstr = SendMsgEncap(CommandType.SADPMsg, "", error, e.Message);
                }


            }
            return jsonstr;
        }
        /// <summary>
        /// 解析监听文件片或者文件夹名称
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseNotifyName(string cmd)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                // Example: for {"command":"SetDragName","data":{"name":"a.txt"},"version":"1"}
                // start lands on "name":" and end on "version", so temp is "name":"a.txt"}, and
                // the two Replace calls leave a.txt.
                int start = cmd.LastIndexOf("\"name\":\"");
                int end = cmd.LastIndexOf("\"version\"");
                // If either marker is missing LastIndexOf returns -1, and if version comes first
                // end is below start; either way Substring throws and the dispatcher replies with
                // CommandError.
                string temp = cmd.Substring(start, end - start);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "temp是" + temp);
                notifyFileName = temp.Replace("\"name\":\"", "");
                // Strips the quote, brace and comma left between the name and the following
                // version property; a name that itself contains "}, loses that text too.
                notifyFileName = notifyFileName.Replace("\"},", "");
                Console.WriteLine("0000notifyname是" + notifyFileName);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "notifyname是" + notifyFileName);
                string message = "notify name success";
                ErrorCode error = ErrorCode.Success;
                jsonstr = SendMsgEncap(cmd, "", error, message);
            }
            return jsonstr;
        }
        /// <summary>
        /// 监听文件备份成功后的反馈消息
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseNotifyPath(string cmd)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                // Extracts the name exactly as ParseNotifyName does, so the same marker rules and
                // exceptions apply.
                int start = cmd.LastIndexOf("\"name\":\"");
                int end = cmd.LastIndexOf("\"version\"");
                string temp = cmd.Substring(start, end - start);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "temp是" + temp);
                notifyFileName = temp.Replace("\"name\":\"", "");
                notifyFileName = notifyFileName.Replace("\"},", "");
                Console.WriteLine("11111notifyname是" + notifyFileName);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "notifyname是" + notifyFileName);
                string message = "Notify Path success";
                ErrorCode error = ErrorCode.Success;
                Console.WriteLine("11111监听到的路径是 " + notifyFilePath);
                // Polls up to 10 times with 100 ms sleeps, about one second in total, for
                // setnotifyFilePath to supply the path, and stops early as soon as it is
                // non-empty; the whole wait blocks the dispatching thread.
                int count = 10;
                while (count > 0)
                {
                    if (String.IsNullOrEmpty(notifyFilePath))
                    {
                        Console.WriteLine("未查到监听路径 " + count);
                        Thread.Sleep(100);
                    }
                    else
                    {
                        break;
                    }
                    count--;
                }
                Console.WriteLine("2222监听到的路径是 " + notifyFilePath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "监听到的路径是 " + notifyFilePath);
                // If the path is still empty the reply carries data null; both shared fields are
                // cleared afterwards so the next drag starts from empty state.
                jsonstr = SendNotifyDragPathMsg(notifyFilePath, error, message);
                notifyFilePath = "";
                notifyFileName = "";
            }
            return jsonstr;
        }
        /// <summary>
        /// 发送设置成功或者查询监视结果消息
        /// </summary>
        /// <param name="path"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string SendNotifyDragPathMsg(string path, ErrorCode code, string msg)
        {
            string jsonstr = "";
            try
            {
                // Writing param.data.path needs NotifyParamToE to provide a data object; if that
                // object is null the NullReferenceException is logged and an empty string is
                // returned.
                NotifyParamToE param = new NotifyParamToE();

                param.command = "GetDragPath";
                param.code = Convert.ToInt32(code);
                param.msg = msg;
                if (!string.IsNullOrEmpty(path))
                {
                    param.data.path = path;
                }
                else
                {
                    param.data = null;
                }
                jsonstr = JsonConvert.SerializeObject(param);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            return jsonstr;
        }
        /// <summary>
        /// 发送封装消息
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="returnmsg"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string SendMsgEncap(string cmd, string returnmsg, ErrorCode code, string msg)
        {
            string jsonstr = "";
            try
            {
                // Deserializing the request into the reply type copies every field both types
                // share, command included, so the reply answers the same command; code, msg and
                // data are overwritten afterwards.
                ToElectronParamBase param = JsonConvert.DeserializeObject<ToElectronParamBase>(cmd);
                param.code = Convert.ToInt32(code);
                param.msg = msg;
                if (!string.IsNullOrEmpty(returnmsg))
                {
                    // returnmsg is parsed into a Json.NET token tree so it nests as JSON rather
                    // than as a quoted string; invalid JSON throws, is logged, and the method
                    // returns an empty string.
                    param.data = JsonConvert.DeserializeObject(returnmsg);
                }
                else
                {
                    param.data = null;

                }
                jsonstr = JsonConvert.SerializeObject(param);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            return jsonstr;
        }
        /// <summary>
        ///  发送封装消息带返回数据的封装命令
        /// </summary>
        /// <param name="cmdtype"></param>
        /// <param name="returnmsg"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string SendMsgEncap(CommandType cmdtype, string returnmsg, ErrorCode code, string msg)
        {
            string jsonstr = "";
            try
            {
                // Builds a fresh envelope whose command is the enum member name, so unlike the
                // string overload nothing from the request is echoed; data handling is the same.
                ToElectronParamBase param = new ToElectronParamBase();
                param.command = cmdtype.ToString();
                param.code = Convert.ToInt32(code);
                param.msg = msg;
                if (!string.IsNullOrEmpty(returnmsg))
                {
                    param.data = JsonConvert.DeserializeObject(returnmsg);
                }
                else
                {
                    param.data = null;
                }
                jsonstr = JsonConvert.SerializeObject(param);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            return jsonstr;
        }

        /// <summary>
        /// 心跳处理
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseHeart(string cmd)
        {
            string jsonstr = "";
            // Echoes the request with Success and heartBeat success; the dispatcher skips logging
            // for this command.
            if (!String.IsNullOrEmpty(cmd))
            {
                string message = "heartBeat success";
                ErrorCode error = ErrorCode.Success;
                jsonstr = SendMsgEncap(cmd, "", error, message);
                
            }
            return jsonstr;
        }



        /// <summary>
        /// 异常命令处理
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ErrorCommandRet(string cmd)
        {
            // Used by the dispatcher when parsing fails; an empty input yields an empty string and
            // invalid JSON also ends empty, because the string overload must parse cmd.
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                string message = "Error Command";
                ErrorCode error = ErrorCode.CommandError;
                jsonstr = SendMsgEncap(cmd, "", error, message);
            }
            return jsonstr;
        }
        /// <summary>
        /// 异常参数处理
        /// </summary>
        /// <param name="cmdtype"></param>
        /// <returns></returns>
        public static string ErrorParamRet(CommandType cmdtype)
        {
            // Needs no request text, so it always produces an envelope for a known command even
            // when the input was unusable.
            string jsonstr = "";

            string message = "Error Param";
            ErrorCode error = ErrorCode.ParamError;
            jsonstr = SendMsgEncap(cmdtype, "", error, message);

            return jsonstr;
        }
        /// <summary>
        /// 播放列表参数解析
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParsePlayList(string cmd)
        {
            string jsonstr = "";

            try
            {
                if (!String.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    // MaxJsonLength is raised to Int32.MaxValue because the default
                    // JavaScriptSerializer limit would reject a large play list.
                    serializer.MaxJsonLength = Int32.MaxValue;
                    //将收到的以json格式的string转化成指定json对象 即存储数据结果的结构体
                    medialistParamFromE medialist = serializer.Deserialize<medialistParamFromE>(cmd);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "适配进程参数接收" + medialist.data.isofftrancode.ToString());
                    //获取环境变量
                    envObject env = new envObject();
                    // The new environment is built field by field from the command, and fields not
                    // copied here are left as the envObject constructor sets them until
                    // ParseVideoOffline fills them.
                    env.url = medialist.data.url;
                    env.sn = medialist.data.sn;
                    env.token = medialist.data.token;
                    env.user = medialist.data.user;//登陆账号
                    env.user_id = medialist.data.user_id;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是否是baseonrelay   " + medialist.data.isbaseone_relay.ToString());
                    env.isbaseone_relay = medialist.data.isbaseone_relay;
                    env.isSadp = medialist.data.isSadp;
                    env.track_report = medialist.data.track_report;
                    env.hard_decode = medialist.data.hard_decode;
                    env.isShare = medialist.data.isShare;
                    env.isofftrancode = medialist.data.isofftrancode;
                    env.outsubtitle = medialist.data.outsubtitle;
                    env.subreqcode = medialist.data.subreqcode;
                    env.resolution = medialist.data.resoultion;
                    env.shareid = medialist.data.shareid;
                    env.clentLinkType = medialist.data.clentLinkType;//0国外 1国内不区分海外 2国内区分海外
                                                                     //分辨率赋值
                    currentResoltion = medialist.data.resoultion;
                    //播放队列
                    m_env = env;
                    //获取播放项目列表和当前播放视频索引
                    m_playIndex = medialist.data.index;
                    // m_env, m_playIndex and m_playlist are all replaced before the index is
                    // checked, so even a rejected list leaves the new environment and list in
                    // place.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "m_playIndex" + m_playIndex.ToString());
                    m_playlist = medialist.data.list;
                    // For a 3-item list, index 2 passes and index 3 goes to the ParamError reply;
                    // a negative index passes this test, then m_playlist[m_playIndex] throws and
                    // the catch replies get playlist fail.
                    if (m_playlist.Count > m_playIndex)
                    {
                        //构造映射播放列表 供播放器自己维护
                        List<playItem> maplist = new List<playItem>();
                        // Every entry is given a signed URL now, so each URL in maplist carries
                        // the token hash and timestamp of this moment rather than of its own
                        // playback.
                        for (int i = 0; i < m_playlist.Count; i++)
                        {
                            playItem item = new playItem();
                            item.name = Path.GetFileNameWithoutExtension(m_playlist[i].name);
                            item.type = m_playlist[i].type;
                            item.fullpath = m_playlist[i].fullPath;
                            item.url = makeUrl(m_playlist[i].fullPath);
                            maplist.Add(item);
                        }
                        playItem curplayitem = new playItem();
                        curplayitem.name = Path.GetFileNameWithoutExtension(m_playlist[m_playIndex].name);
                        curplayitem.type = m_playlist[m_playIndex].type;
                        curplayitem.fullpath = m_playlist[m_playIndex].fullPath;
                        curplayitem.url = makeUrl(m_playlist[m_playIndex].fullPath);
                        // offlineurl goes through the same makeUrl signing as the normal URL; an
                        // empty offlineurl comes back as an empty string.
                        curplayitem.offlineurl = makeUrl(medialist.data.offlineurl);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前播放对象的数据" + curplayitem.offlineurl + medialist.data.offlineurl);
                        // The player is opened before the reply is built, so the reply waits for
                        // openPlayer to return.
                        Program.fm.openPlayer(maplist, curplayitem);
                        string message = "get playlist success";
                        ErrorCode error = ErrorCode.Success;
                        int playtime = 0;//初始化进度
                        if (curplayitem.type == "video")
                        {
                            // Only videos look up a saved position, keyed by user, full path and
                            // device serial; the stored number is divided by 1000 with integer
                            // truncation, so 125500 is reported as 125.
                            playtime = Database.GetVideoTime(m_env.user, curplayitem.fullpath, m_env.sn);
                        }
                        // sharpness comes from the current videoPlayType and seek is always 0 in
                        // this reply.
                        onlineBackData ret = new onlineBackData { path = curplayitem.fullpath, playtime = playtime / 1000, sharpness = ToolManager.getShapness(videoPlayType), seek = 0, type = curplayitem.type, sn = m_env.sn ,shareid=m_env.shareid};
                        // The result is serialized with JavaScriptSerializer and then reparsed by
                        // SendMsgEncap so it nests as a JSON object inside data.
                        string result = serializer.Serialize(ret);
                        jsonstr = SendMsgEncap(CommandType.mediaList, result, error, message);
                    }
                    else
                    {
                        jsonstr = ErrorParamRet(CommandType.mediaList);
                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.mediaList, "", ErrorCode.mediaError, "");
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,e.Message);
                string message = "get playlist fail";
                ErrorCode error = ErrorCode.ParamError;
                jsonstr = SendMsgEncap(CommandType.mediaList, "", error, message);
            }

            return jsonstr;
        }

        /// <summary>
        /// 拼接播放url
        /// </summary>
        /// <returns></returns>
        public static string makeUrl(string path)
        {
            // An empty path gives an empty string, which is also how an empty offlineurl ends up
            // empty in ParsePlayList.
            if (String.IsNullOrEmpty(path))
            {
                return "";
            }
            // Three prefixes select the request form: the standard one keeps doubled slashes, the
            // relay one uses single slashes with version 1.0, and shared items use the openshare
            // endpoint with version 1.1.
            string standardurl = "//rest//1.0//file?access_token=";
            string baseonerelayurl = @"/rest/1.0/file?access_token=";
            string shareurl = @"/rest/1.1/openshare?access_token=";
            // Shared items send the raw token; with token T, share id 9, serial S and path /a.mp4
            // the result is
            // <url>/rest/1.1/openshare?access_token=T&action=download&path=%2fa.mp4&offset=0&openshare_id=9&PROXY_TARGET=S.
            if (m_env.isShare)//分享
            {
                path = pathUrlCode(path);
                string shareaccess = m_env.url + shareurl + m_env.token + "&action=download&path=" + path;
                string playurl = shareaccess + "&offset=0&openshare_id=" + m_env.shareid +
           "&PROXY_TARGET=" + m_env.sn;
                return playurl;
            }
            else
            {
                // Relay and standard requests sign the token instead of sending it raw; the relay
                // form differs by its path prefix and by the offset and PROXY_TARGET parameters
                // added at the end.
                if (m_env.isbaseone_relay)
                {
                    //baseonrelay
                    string accessurl = m_env.url + baseonerelayurl;
                    // tptoken is the lowercase hex MD5 of token followed by the current timestamp,
                    // then %3A, the timestamp, %3A and user_id; %3A is the URL-encoded colon, so
                    // the decoded value reads hash:time:user.
                    string tptoken = "";
                    string t = GetTimeStamp();
                    MD5 md5 = new MD5CryptoServiceProvider();
                    // Encoding.Default is the system ANSI code page on .NET Framework, so a token
                    // with non-ASCII characters hashes differently on machines with different code
                    // pages.
                    byte[] buffer = Encoding.Default.GetBytes(m_env.token + t);
                    byte[] result = md5.ComputeHash(buffer);
                    foreach (var b in result)
                    {
                        // {0:x2} writes two lowercase hex digits per byte, giving 32 characters
                        // for the 16-byte digest.
                        tptoken += String.Format("{0:x2}", b);
                    }
                    path = pathUrlCode(path);
                    tptoken += "%3A";
                    tptoken += t;
                    tptoken += "%3A";
                    tptoken += m_env.user_id.ToString();
                    string playurl = accessurl + tptoken + "&action=download&path=" + path;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加代理参数   " + m_env.isbaseone_relay.ToString());
                    // The relay form always starts at offset 0 and names the target device by
                    // serial number in PROXY_TARGET.
                    playurl += "&offset=0&PROXY_TARGET=" + m_env.sn;
                    return playurl;
                }
                else
                {
                    // Same token construction as the relay branch; only the prefix differs, and no
                    // offset or PROXY_TARGET is appended.
                    string accessurl = m_env.url + standardurl;
                    string tptoken = "";
                    string t = GetTimeStamp();
                    MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] buffer = Encoding.Default.GetBytes(m_env.token + t);
                    byte[] result = md5.ComputeHash(buffer);
                    foreach (var b in result)
                    {
                        tptoken += String.Format("{0:x2}", b);
                    }
                    path = pathUrlCode(path);
                    tptoken += "%3A";
                    tptoken += t;
                    tptoken += "%3A";
                    tptoken += m_env.user_id.ToString();
                    string playurl = accessurl + tptoken + "&action=download&path=" + path;
                    return playurl;
                }
            }

        }
        /// <summary>
        /// url编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string pathUrlCode(string str)
        {
            if (!string.IsNullOrEmpty(str))
            {
                // HttpUtility.UrlEncode turns spaces into + and slashes into %2f with lowercase
                // hex, so /a b/c.mp4 becomes %2fa+b%2fc.mp4.
                string pathUrl = HttpUtility.UrlEncode(str);
                return pathUrl;
            }
            else
            {
                return "";

            }
        }
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static string GetTimeStamp()
        {
            // Subtracts the epoch DateTime built here from DateTime.Now, both of unspecified kind,
            // so the count follows the local clock; Convert.ToInt64 rounds the fractional seconds
            // to the nearest whole number instead of truncating them.
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
        /// <summary>
        /// 获取文件名
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string getFileName(string str)
        {

            // Removes the directory and only the last extension, so a.tar.gz gives a.tar.
            return Path.GetFileNameWithoutExtension(str);

        }


        /// <summary>
        /// 查询当前播放视频项目
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseGetPlayItem(string cmd)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                string message = "get playItem success";
                ErrorCode error = ErrorCode.Success;
                playObject playrecord = null;
                // The null check covers only the list; an index outside it throws
                // ArgumentOutOfRangeException, which the dispatcher turns into CommandError. Both
                // branches reply Success, and only msg tells that no item exists.
                if (m_playlist != null && m_playlist[m_playIndex] != null)
                {
                    playrecord = m_playlist[m_playIndex];
                    string resultstr = JsonConvert.SerializeObject(playrecord);
                    jsonstr = SendMsgEncap(CommandType.queryPlayer, resultstr, error, message);
                }
                else
                {//没有播放列表

                    message = "no playItem";
                    jsonstr = SendMsgEncap(CommandType.queryPlayer, "", error, message);

                }
            }
            return jsonstr;
        }
        /// <summary>
        /// 设置当前播放索引通知架设程序
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool SetPlayIndex(int index)
        {
            // Accepts 0 through Count-1: for a 5-item list 4 is stored, while 5 or -1 return false
            // and leave the index unchanged; m_playlist must already be set.
            if (index > m_playlist.Count - 1 || index < 0)
            {
                return false;
            }
            else
            {
                m_playIndex = index;
                return true;
            }
        }
        /// <summary>
        /// 获取当前播放索引通知架设程序
        /// </summary>
        /// <returns></returns>
        public static int getPlayIndex()
        {
            return m_playIndex;
        }
        /// <summary>
        /// 解析环境参数
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseEnv(string cmd)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                // m_env is replaced wholesale by data, dropping any fields ParseVideoOffline or
                // ParseVideoSubtitle had set; deserialization errors reach the dispatcher, which
                // replies CommandError.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                //将收到的以json格式的string转化成指定json对象 即存储数据结果的结构体
                envInfoParamFromE env = serializer.Deserialize<envInfoParamFromE>(cmd);
                //获取环境变量
                m_env = env.data;
                jsonstr = SendMsgEncap(cmd, "", ErrorCode.Success, "success");
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析播放器主动通知事件
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseMediaNoti(string cmd)
        {
            string jsonstr = "";
            if (!string.IsNullOrEmpty(cmd))
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                mediaNotiParamFromE noti = serializer.Deserialize<mediaNotiParamFromE>(cmd);
                // Enum.ToObject does not check that the number is a defined member, so any integer
                // code is accepted and only compared with fileNormal.
                medianotiCode codeval = (medianotiCode)Enum.ToObject(typeof(medianotiCode), noti.data.code);
                // Subscribers run on the dispatching thread before the reply is built; an
                // exception from a handler skips the reply here and ends in the dispatcher's
                // CommandError.
                if (mediaErrorEvent != null)
                {
                    mediaErrorEvent(noti, new EventArgs());
                }
                // Only codes other than fileNormal are logged, which keeps routine notifications
                // out of the log.
                if (codeval != medianotiCode.fileNormal)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                }

                string message = "media notify success";
                ErrorCode error = ErrorCode.Success;
                jsonstr = SendMsgEncap(cmd, "", error, message);
            }
            return jsonstr;
        }
        /// <summary>
        /// 外部获取环境变量
        /// </summary>
        /// <returns></returns>
        public static envObject GetEnvInfo()
        {
            return m_env;
        }
        /// <summary>
        /// 解析heic格式转换命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseHeitConvert(string cmd)
        {
            // An empty command gives heicError with an empty msg, while missing paths give
            // ParamError; only the conversion result separates Success from heicError.
            if (!string.IsNullOrEmpty(cmd))
            {
                string jsonstr = "";
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                heicParamFromE heic = serializer.Deserialize<heicParamFromE>(cmd);
                string hpath = heic.data.hpath;
                string dpath = heic.data.dpath;

                // Both source and destination must be non-empty before the native converter is
                // called.
                if (String.IsNullOrEmpty(hpath) || String.IsNullOrEmpty(dpath))
                {
                    string message = "heic fail";
                    ErrorCode error = ErrorCode.ParamError;
                    jsonstr = SendMsgEncap(CommandType.heicChange, "", error, message);
                    return jsonstr;
                }
                else
                {
                    try
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "hpath是" + hpath);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "dpath是" + dpath);
                        // changeheic rethrows its exceptions, so the catch below is what turns a
                        // native or file failure into heicError.
                        int ret = changeheic(hpath, dpath);
                        if (ret == 0)
                        {
                            string message = "heic success";
                            ErrorCode error = ErrorCode.Success;
                            jsonstr = SendMsgEncap(CommandType.heicChange, "", error, message);
                            return jsonstr;
                        }
                        else
                        {
                            string message = "heic fail";
                            ErrorCode error = ErrorCode.heicError;
                            jsonstr = SendMsgEncap(CommandType.heicChange, "", error, message);
                            return jsonstr;
                        }


                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                            "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                        string message = "heic fail";
                        ErrorCode error = ErrorCode.heicError;
                        jsonstr = SendMsgEncap(CommandType.heicChange, "", error, message);
                        return jsonstr;
                    }


                }
            }
            else {
                string jsonstr = SendMsgEncap(CommandType.heicChange, "", ErrorCode.heicError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 引用第三方动态库进行heic格式转换
        /// </summary>
        /// <param name="heicpath"></param>
        /// <param name="jpgpath"></param>
        /// <returns></returns>
        [DllImport("heicvt.dll", EntryPoint = "heic_convert", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
        [SuppressUnmanagedCodeSecurity]
        static extern int heic_convert(IntPtr arg, IntPtr arg1, int quality);
        public static int changeheic(string heicpath, string jpgpath)
        {
            int result = 0;
            IntPtr input = IntPtr.Zero;
            IntPtr output = IntPtr.Zero;
            try
            {
                String path = Path.GetDirectoryName(heicpath);
                // Each path is copied into unmanaged memory as UTF-8 followed by a zero byte,
                // because the native function receives raw pointers rather than marshalled
                // strings; a 10-byte path gets an 11-byte block.
                byte[] inputarr = Encoding.UTF8.GetBytes(heicpath);
                input = Marshal.AllocHGlobal(inputarr.Length + 1);
                Marshal.Copy(inputarr, 0, input, inputarr.Length);
                Marshal.WriteByte(input, inputarr.Length, 0);
                byte[] outputarr = Encoding.UTF8.GetBytes(jpgpath);
                output = Marshal.AllocHGlobal(outputarr.Length + 1);
                Marshal.Copy(outputarr, 0, output, outputarr.Length);
                Marshal.WriteByte(output, outputarr.Length, 0);
                // -1 is passed as the quality argument; the native return value is passed back
                // unchanged, and ParseHeitConvert treats 0 as success.
                result = heic_convert(input, output, -1);
                if (File.Exists(jpgpath))
                {
                    File.Move(jpgpath, jpgpath);
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "转换heic结果=" + result + "   spurce=" + heicpath);
            }
            catch (Exception ee)
            {
                // The exception is logged and rethrown, so the -1 set here is never returned; the
                // caller's catch produces the heicError reply.
                result = -1;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ee.Message);
                throw ee;
            }
            finally
            {
                // Runs on every path; Marshal.FreeHGlobal on IntPtr.Zero does nothing, so a block
                // that was never allocated is simply skipped.
                Marshal.FreeHGlobal(input);
                Marshal.FreeHGlobal(output);
            }
            return result;
        }
        /// <summary>
        /// 电子文件缩略图生成
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseCreateThumbnail(string cmd)
        {
            string jsonstr = "";
            string message = "createthumbnail fail";
            // error starts as ParamError and message as the failure text, so the empty-path and
            // exception replies share them; only the xmpcInterface result chooses between Success
            // and createThumbnailError.
            ErrorCode error = ErrorCode.ParamError;
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    thumbnailParamFromE thumb = serializer.Deserialize<thumbnailParamFromE>(cmd);
                    string hpath = thumb.data.spath;
                    string dpath = thumb.data.dpath;
                    int param1 = thumb.data.param1; 
                    int param2 = thumb.data.param2;
                    if (String.IsNullOrEmpty(hpath) || String.IsNullOrEmpty(dpath))
                    {
                        jsonstr = SendMsgEncap(CommandType.createThumbnail, "", error, message);
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "hpath是" + hpath);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "dpath是" + dpath);
                        // param1 and param2 are passed through unchanged from the command; a
                        // return of 0 counts as success and any other value as failure.
                        int ret = xmpcInterface.createThumbnail(hpath, dpath,param1,param2);
                        if (ret == 0)
                        {
                            string msg = "create thumbnail success";
                            jsonstr = SendMsgEncap(CommandType.createThumbnail, "", ErrorCode.Success, msg);
                        }
                        else
                        {
                            jsonstr = SendMsgEncap(CommandType.createThumbnail, "", ErrorCode.createThumbnailError, "create thumbnail fail");
                        }
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.createThumbnail, "", error, "cmd is null");
                }

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.createThumbnail, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析查询剪切板内容
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseGetClipBoard(string cmd)
        {
            try
            {
                string jsonstr = "";
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    // The event is raised first so a handler can refresh m_clipboard; the value is
                    // read immediately after the call returns.
                    if (queryclip != null)
                    {
                        queryclip(null, new EventArgs());
                    }
                    // m_clipboard must hold JSON array text, because it is wrapped as {"list":...}
                    // and reparsed by SendMsgEncap; other text makes that parse fail and the reply
                    // is an empty string.
                    if (!String.IsNullOrEmpty(m_clipboard))
                    {
                        string clipList = m_clipboard;
                        Console.WriteLine("剪切板结果" + clipList);
                        clipList = "{\"list\":" + clipList + "}";
                        string message = "querySysClipBoard success";
                        ErrorCode error = ErrorCode.Success;
                        jsonstr = SendMsgEncap(CommandType.querySysClipBoard, clipList, error, message);
                    }
                    else
                    {
                        // An empty clipboard is reported with clipboardIsNull rather than Success,
                        // and the reply carries no data.
                        jsonstr = SendMsgEncap(CommandType.querySysClipBoard, "", ErrorCode.clipboardIsNull, "");
                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.querySysClipBoard, "", ErrorCode.clipboardError, "");
                }
                return jsonstr;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ddddd" + e.Message);
                string jsonstr = SendMsgEncap(CommandType.querySysClipBoard, "", ErrorCode.clipboardError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 解析清除剪切板内容
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseClearClipBoard(string cmd)
        {
            try
            {
                string jsonstr = "";
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    // The flag is set before the event so handlers can tell a clear request from a
                    // query; this method never resets it.
                    m_isclearclipboard = true;
                    if (queryclip != null)
                    {
                        queryclip(null, new EventArgs());
                    }
                    string message = "clearSysClipBoard success";
                    ErrorCode error = ErrorCode.Success;
                    jsonstr = SendMsgEncap(CommandType.clearSysClipBoard, "", error, message);

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.clearSysClipBoard, "", ErrorCode.clipboardError, "");
                }
                return jsonstr;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ddddd" + e.Message);
                string jsonstr = SendMsgEncap(CommandType.clearSysClipBoard, "", ErrorCode.clipboardError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 解析跟新本地路径
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParserefreshDir(string cmd)
        {
            try
            {
                string jsonstr = "";
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    pathParamFromE dirpath = serializer.Deserialize<pathParamFromE>(cmd);
                    string path = dirpath.data.path;
                    // An empty path gives ParamError; a command that cannot be deserialized gives
                    // refreshError through the catch.
                    if (String.IsNullOrEmpty(path))
                    {
                        string message = "refresh fail";
                        ErrorCode error = ErrorCode.ParamError;
                        jsonstr = SendMsgEncap(CommandType.refreshDir, "", error, message);
                        return jsonstr;
                    }
                    else
                    {
                        // Sends one UpdateItem notification for the path with PathW and
                        // NotifyRecursive, and the Success reply follows without waiting for the
                        // shell.
                        NotifyItemChanged(path);
                    }
                    string msg = "refresh success";
                    ErrorCode err = ErrorCode.Success;
                    jsonstr = SendMsgEncap(CommandType.refreshDir, "", err, msg);
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.refreshDir, "", ErrorCode.refreshError, "");
                }
                return jsonstr;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ddddd" + e.Message);
                string jsonstr = SendMsgEncap(CommandType.refreshDir, "", ErrorCode.refreshError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 解析刷新路径数组
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string parseRefreshPath(string cmd)
        {
            try
            {
                string jsonstr = "";
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    serializer.MaxJsonLength = Int32.MaxValue;
                    PathArrayParam dirpath = serializer.Deserialize<PathArrayParam>(cmd);
                    List<string> path = dirpath.data.pathArray;
                    // An empty list gives ParamError, while a missing pathArray makes Count throw
                    // and lands in the catch.
                    if (path.Count == 0)
                    {
                        string message = "pathParam fail";
                        ErrorCode error = ErrorCode.ParamError;
                        jsonstr = SendMsgEncap(CommandType.refreshPathArray, "", error, message);
                        return jsonstr;
                    }
                    else
                    {
                        //单文件刷新或者单个文件夹刷新
                        if (path.Count < 100)
                        {
                            // Lists of 1 to 99 paths get one attribute-change notification each;
                            // 100 or more skip per-item notification and refresh once, so 99 paths
                            // mean 99 shell calls and 100 paths mean one refresh.
                            for (int i = 0; i < path.Count; i++)
                            {
                                NotifyfileChanged(path[i]);
                            }

                        }
                        else
                        {
                            // The count is logged so a full refresh can be told apart from
                            // per-item notifications in the log.
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "超过100条直接刷新" + path.Count);
                            LocalSysDirOpt.RefreshExporeDir();
                        }
                    }
                    string msg = "refreshPathArray success";
                    ErrorCode err = ErrorCode.Success;
                    jsonstr = SendMsgEncap(CommandType.refreshPathArray, "", err, msg);
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.refreshPathArray, "", ErrorCode.refreshError, "");
                }
                return jsonstr;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "通知更新本地同步文件夹路劲Array失败" + e.Message);
                // Even on failure the whole view is refreshed before the refreshError reply, so a
                // malformed or partly processed list still leads to a full refresh.
                LocalSysDirOpt.RefreshExporeDir();
                string jsonstr = SendMsgEncap(CommandType.refreshPathArray, "", ErrorCode.refreshError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="fullPath"></param>
        public static void NotifyItemChanged(string fullPath)
        {
            // UpdateItem with NotifyRecursive is used for a single refreshDir path; the call
            // blocks until shell32 returns because no FlushNoWait bit is set.
            SHChangeNotify(SHChangeNotifyEvents.UpdateItem, SHChangeNotifyFlags.PathW | SHChangeNotifyFlags.NotifyRecursive, fullPath, null);
        }
        public static void NotifyfileChanged(string fullPath)
        {
            // Attributes with FlushNoWait is used per path in parseRefreshPath, so each
            // notification returns without waiting, which matters when up to 99 are sent in a row.
            SHChangeNotify(SHChangeNotifyEvents.Attributes, SHChangeNotifyFlags.PathW | SHChangeNotifyFlags.FlushNoWait, fullPath, null);
            
        }
        /// <summary>
        /// 解析删除文件夹
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParsedeleteDir(string cmd)
        {
            try
            {
                string jsonstr = "";
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    pathParamFromE dirpath = serializer.Deserialize<pathParamFromE>(cmd);
                    string path = dirpath.data.path;
                    if (String.IsNullOrEmpty(path))
                    {
                        string message = "delete fail";
                        ErrorCode error = ErrorCode.ParamError;
                        jsonstr = SendMsgEncap(CommandType.deleteDir, "", error, message);
                        return jsonstr;
                    }
                    else
                    {
                        DeleteDir(path);
                    }
                    string msg = "delete success";
                    ErrorCode err = ErrorCode.Success;
                    jsonstr = SendMsgEncap(CommandType.deleteDir, "", err, msg);
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.deleteDir, "", ErrorCode.deleteError, "");
                }
                return jsonstr;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "ddddd" + e.Message);
                string jsonstr = SendMsgEncap(CommandType.deleteDir, "", ErrorCode.deleteError, "");
                return jsonstr;

            }
        }
        /// <summary>
        /// 删除文件夹下文件以及文件夹(递归删除)
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteDir(string path)
        {
            try
            {
                // File.GetAttributes works for files and directories alike and throws if the path
                // does not exist; the Directory bit then selects the recursive delete.
                FileAttributes fa = File.GetAttributes(path);
                if ((fa & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // The true argument removes all files and subfolders; a read-only or locked
                    // entry throws partway through and leaves the rest in place.
                    Directory.Delete(path, true);
                }
                else
                {
                    File.Delete(path);
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                // The exception is logged and rethrown so ParsedeleteDir can reply deleteError
                // instead of Success.
                throw e;
            }

        }
        /// <summary>
        /// 关闭所有websocket相关进程 hiko hikos hikt
        /// </summary>
        public static void KillOrbwebandTutk()
        {
            // Each name is matched without the .exe extension by Process.GetProcessesByName, and
            // every running instance of each is killed.
            KillProcess("hiko");
            KillProcess("hikos");
            KillProcess("hikt");
        }
        /// <summary>
        /// 干掉指定进程
        /// </summary>
        /// <param name="processname"></param>
        public static void KillProcess(string processname)
        {
            try
            {
                Process[] processes = Process.GetProcessesByName(processname);
                if (processes.Length > 0)
                {
                    // The try wraps the whole loop, so a failure on one process stops the loop and
                    // later processes with that name keep running; Process.Kill does not wait for
                    // the process to exit.
                    for (int i = 0; i < processes.Length; i++)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "kill  " + processname);
                        processes[i].Kill();
                    }
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
        }
        /// <summary>
        /// Value name under the Run key, shared by SetAutoStartUp and GetAutoStartUp so writing and
        /// reading agree.
        /// </summary>
        static string autoKey = "starthikstorage";
        /// <summary>
        /// 解析设置开机启动
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseSetAutoStartUp(string cmd)
        {
            string jsonstr = "";
            string message = "SetAutoStartUp fail";
            ErrorCode error = ErrorCode.ParamError;
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    autoStartUpParamFromE startup = serializer.Deserialize<autoStartUpParamFromE>(cmd);
                    bool autostart = startup.data.IsAutoStartUp;
                    // The reply depends only on the boolean SetAutoStartUp returns; a missing data
                    // object throws and gives ParamError with the failure text.
                    bool ret = SetAutoStartUp(autostart);
                    if (ret)
                    {
                        string msg = "create thumbnail success";
                        jsonstr = SendMsgEncap(CommandType.setAutoStartUp, "", ErrorCode.Success, msg);
                    }
                    else
                    {
                        jsonstr = SendMsgEncap(CommandType.setAutoStartUp, "", ErrorCode.autostartupError, "set autostartup fail");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.setAutoStartUp, "", error, "cmd is null");
                }

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.setAutoStartUp, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        /// <summary>
        /// 用注册表设置开机自启动
        /// </summary>
        /// <param name="IsAutoStartUp"></param>
        /// <returns></returns>
        static bool SetAutoStartUp(bool IsAutoStartUp)
        {
            // The launcher is looked for two levels above the program folder: for a start-up
            // folder C:\A\B\C the parent is C:\A\B and filePath becomes C:\A\starthikstorage.exe.
            DirectoryInfo parentDirectory = Directory.GetParent(Application.StartupPath);
            string parentpath = parentDirectory.Parent.FullName;
            string filePath =Path.Combine(parentpath, "starthikstorage.exe");
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"启动子进程路径"+filePath);
            // A missing launcher returns false before the registry is touched, so both enabling
            // and disabling fail and produce autostartupError.
            if (File.Exists(filePath))
            {//如果存在则执行
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "启动子进程存在");
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "启动子进程不存在");
                return false;
            }
            try
            {
                if (IsAutoStartUp)
                {
                    //如果开机自启动则添加到注册表
                    RegistryKey LocalMachine = Registry.LocalMachine;
                    // CreateSubKey opens the Run key under HKLM for writing and creates it if
                    // absent, which needs administrator rights; without them the exception is
                    // logged and false is returned.
                    RegistryKey runKey = LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    runKey.SetValue(autoKey, filePath);
                    runKey.Close();
                    LocalMachine.Close();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开机自启动设置成功!");
                }
                else
                {
                    RegistryKey LocalMachine = Registry.LocalMachine;
                    RegistryKey runKey = LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    // Passing false for throwOnMissingValue makes disabling repeatable: removing a
                    // value that is already absent still succeeds and returns true.
                    runKey.DeleteValue(autoKey, false);
                    runKey.Close();
                    LocalMachine.Close();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "取消开机自动!");
                }
                return true;
            }
            catch (Exception er)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + er.Message);
                return false;
            }
        }
        /// <summary>
        /// 获取是否开启开机自启动
        /// </summary>
        /// <returns></returns>
        public static string ParseGetAutoStartUp()
        {
            string jsonstr = "";
            string message = "GetAutoStartUp fail";
            ErrorCode error = ErrorCode.ParamError;
            try
            {    
                // GetAutoStartUp swallows its own exceptions and returns false, so this reply is
                // Success whenever it is built, and an unreadable key looks the same as auto start
                // being off.
                bool isauto=GetAutoStartUp();
                string msg = "get autostartup success";
                jsonstr = SendMsgEncapAutoStartUp(CommandType.getAutoStartUp, isauto, ErrorCode.Success, msg);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.getAutoStartUp, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        private static bool  GetAutoStartUp()
        {
            
            try
            {
                RegistryKey LocalMachine = Registry.LocalMachine;
                // CreateSubKey is used even for reading, so the key is opened writable; a process
                // without write access to HKLM lands in the catch and reports false.
                RegistryKey runKey = LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                // nofind is a sentinel default for an absent value; a stored value that literally
                // equals nofind or stringifies to empty is also reported as off.
                object dorderixPlayStart = runKey.GetValue(autoKey, "nofind");
                runKey.Close();
                LocalMachine.Close();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取自启动设置!" + dorderixPlayStart?.ToString());
                string startValue = dorderixPlayStart.ToString();
                if (startValue == "nofind")
                {
                    return false;
                }
                else
                {
                    if (!String.IsNullOrEmpty(dorderixPlayStart.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;

                    }
                }
            }
            catch (Exception er)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + er.Message);
                return false;
            }

        }
        /// <summary>
        /// 返回带数据的data消息
        /// </summary>
        /// <param name="cmdtype"></param>
        /// <param name="isAuto"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string SendMsgEncapAutoStartUp(CommandType cmdtype,bool isAuto, ErrorCode code, string msg)
        {
            string jsonstr = "";
            try
            {
                ToElectronParamBase param = new ToElectronParamBase();
                param.command = cmdtype.ToString();
                param.code = Convert.ToInt32(code);
                param.msg = msg;
                // data is a typed object rather than JSON text, so it serializes directly as
                // {"isAutoStartUp":true} inside the envelope without the reparse the other
                // overloads perform.
                AutoStartUpData data = new AutoStartUpData();
                data.isAutoStartUp = isAuto;
                param.data = data;
                jsonstr = JsonConvert.SerializeObject(param);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            return jsonstr;
        }

        /// <summary>
        /// Serialized by Json.NET as the data object, so the property name isAutoStartUp is the
        /// JSON key the reply uses.
        /// </summary>
        public class AutoStartUpData
        {
            /// <summary>
            /// 是否开机自启动 
            /// </summary>
            public Boolean isAutoStartUp { get; set; }
        }
        /// <summary>
        /// 返回带数据的data消息
        /// </summary>
        /// <param name="cmdtype"></param>
        /// <param name="status"></param>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string SendMsgEncapQuick(CommandType cmdtype, bool status, ErrorCode code, string msg)
        {
            string jsonstr = "";
            try
            {
                ToElectronParamBase param = new ToElectronParamBase();
                param.command = cmdtype.ToString();
                param.code = Convert.ToInt32(code);
                param.msg = msg;
                // Shared by quickGet and UACGet, so both replies carry their boolean under the
                // same data key.
                IsQuickData data = new IsQuickData();
                data.status = status;
                param.data = data;
                jsonstr = JsonConvert.SerializeObject(param);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            return jsonstr;
        }

        /// <summary>
        /// Reply payload for quickGet and UACGet; its single property serializes as {"status":true}
        /// or {"status":false}.
        /// </summary>
        public class IsQuickData
        {
            /// <summary>
            /// 开关状态
            /// </summary>
            public bool status { get; set; }
        }
        /// <summary>
        /// 解析读图片方向命令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParsePicDirection(string cmd)
        {
            string jsonstr = "";
            string message = "get picture direction fail";
            ErrorCode error = ErrorCode.ParamError;
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "cmd是" + cmd);
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    picDirectionParamFromE picpath = serializer.Deserialize<picDirectionParamFromE>(cmd);
                    string path = picpath.data.path;
                    // An empty path gives ParamError with the failure text, and a missing data
                    // object throws and gives the same reply.
                    if (String.IsNullOrEmpty(path))
                    {
                        jsonstr = SendMsgEncap(CommandType.getPicDirection, "", error, message);
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "path是" + path);
                        // Image.FromFile throws for a missing or non-image file, which gives the
                        // ParamError reply through the catch.
                        int ret = readPictureDegree(path);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "方向信息是" + ret);
                        string msg = "get picture direction success";
                        // The reply data is {"direction":N}, N being the raw byte
                        // readPictureDegree returns, 0 when the image lacks that property.
                        string directionJson = "{\"direction\":" + ret + "}";
                        jsonstr = SendMsgEncap(CommandType.getPicDirection, directionJson, ErrorCode.Success, msg);
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.getPicDirection, "", error, "cmd is null");
                }

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.getPicDirection, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析语言请求设置语言
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseLanuageData(string cmd)
        {
            string jsonstr = "";
            string message = "get language is null";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    languageSetParamFromE lan = serializer.Deserialize<languageSetParamFromE>(cmd);
                    string language = lan.data.lan;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "收到消息1" + language);
                    // The value is printed to standard output as a burnpoint line before it is
                    // validated, so an empty language is printed too.
                    Console.WriteLine("burnpoint/_PlayMedia_Language/"+language);
                    if (String.IsNullOrEmpty(language))
                    {
                        jsonstr = SendMsgEncap(CommandType.SetLanguage, "", ErrorCode.ParamError, message);
                    }
                    else
                    {
                        // The static field is updated before the event, so handlers reading
                        // language already see the new code.
                        DataInfoManager.language = language;
                        if (lanuagechange != null)
                        {
                            lanuagechange(lan, new EventArgs());
                        }
                        jsonstr = SendMsgEncap(CommandType.SetLanguage, "", ErrorCode.Success, "Get Lan Success");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.SetLanguage, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.SetLanguage, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析下载外挂字幕请求
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseDownloadSubData(string cmd)
        {
            string jsonstr = "";

            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    DownloadSubCallParam downrecv = serializer.Deserialize<DownloadSubCallParam>(cmd);
                    string downloadpath = downrecv.data.srcpath;
                    int errorcode = downrecv.data.errorcode;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "收到ParseDownloadSubData消息" + downloadpath);
                    // A non-negative errorcode means the download finished; the subtitle is loaded
                    // only when the path matches m_outsubpath, so a download for a subtitle other
                    // than the one last chosen is acknowledged without loading.
                    if (errorcode >= 0)
                    {
                        //下载完成路径和当前点击的字幕一致时加载字幕
                        if (downloadpath == m_outsubpath)
                        {
                            string path = "";
                            // The temp base is Documents\DorderixStorageData when no global log
                            // path is set, otherwise the folder holding the log path.
                            if (String.IsNullOrEmpty(RuntimeLog.globalLogPath))
                            {
                                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DorderixStorageData";
                            }
                            else
                            {
                                path = Path.GetDirectoryName(RuntimeLog.globalLogPath);

                            }
                            // For a download path ending in .srt this gives
                            // <base>\TempOutSubtitle\<md5Str of the path>.srt, so it must match
                            // the name under which the subtitle file was stored.
                            string outsubfilepath = path + "\\TempOutSubtitle\\" + ToolManager.md5Str(downloadpath) + Path.GetExtension(downloadpath);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下载完成调用外挂字幕加载接口" + outsubfilepath);
                            xmpcInterface.xmpc_subtitle_load(outsubfilepath);
                        }
                        jsonstr = SendMsgEncap(CommandType.downloadsub, "", ErrorCode.Success, "download file sucess");
                    }
                    else
                    {
                        //下载失败状态显示为等待
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "下载失败" + errorcode.ToString());
                        // Thread.Start without an argument hands null to the
                        // ParameterizedThreadStart target; the failure reply is returned without
                        // waiting for that thread.
                        Thread thredown = new Thread(new ParameterizedThreadStart(Form1.transForm.downLoadSubFailReqFun));
                        thredown.IsBackground = true;
                        thredown.Start();
                        jsonstr = SendMsgEncap(CommandType.downloadsub, "", ErrorCode.ParamError, "download file fail");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.downloadsub, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.downloadsub, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }

        /// <summary>
        /// 解析查询语言
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string PargeLanuageData(string cmd)
        {
            string jsonstr = "";
            string message = "get language is null";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    languageSetParamFromE lan = serializer.Deserialize<languageSetParamFromE>(cmd);
                    string language = lan.data.lan;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "收到消息1" + language);
                    // Unlike SetLanguage this neither stores the value in language nor raises
                    // lanuagechange; a non-empty code goes straight to the main form.
                    if (String.IsNullOrEmpty(language))
                    {
                        jsonstr = SendMsgEncap(CommandType.GetLanguage, "", ErrorCode.ParamError, message);
                    }
                    else
                    {
                        //更新界面语言
                        Program.fm.setLan(language);
                        jsonstr = SendMsgEncap(CommandType.GetLanguage, "", ErrorCode.Success, "Get Lan Success");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.GetLanguage, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.GetLanguage, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析操作日志
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParselogSetData(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    logSetParamFromE log = serializer.Deserialize<logSetParamFromE>(cmd);
                    // 0 turns logging off and any other value, such as 2 or -1, turns it on.
                    int status = log.data.status;//0为关闭1为开启
                    string logDirname = log.data.logDirname;//日志路径
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "适配进程获取的日志" + logDirname);
                    // The directory is stored before the status branch, so it is kept whichever
                    // way logging is switched.
                    setAssLogDir(logDirname);
                    string logpath = RuntimeLog.getLogPath();
                    // Both branches toggle and reinitialise RuntimeLog, set the native player
                    // logger and write the ini value, so the setting persists in the ini file as
                    // "0" or "1".
                    if (status == 0)
                    {
                        RuntimeLog.Enable(false);
                        RuntimeLog.InitLog();
                        IniHelp.IniWriteValue("Param", "log", "0");
                        xmpcInterface.xmpc_logger_set(0);
                        jsonstr = SendMsgEncap(CommandType.logSet, "", ErrorCode.Success, "logSet  false Success");
                    }
                    else
                    {
                        RuntimeLog.Enable(true);
                        RuntimeLog.InitLog();
                        xmpcInterface.xmpc_logger_set(1);
                        IniHelp.IniWriteValue("Param", "log", "1");
                        jsonstr = SendMsgEncap(CommandType.logSet, "", ErrorCode.Success, "logSet true Success");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.logSet, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception)
            {
                jsonstr = SendMsgEncap(CommandType.logSet, "", ErrorCode.ParamError, "enter trycatch");
            }
            return jsonstr;
        }
        /// <summary>
        /// 设置quick
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string quickSet(string cmd)
        {
            string jsonstr = "";

            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    sysSetParamFromE sys = serializer.Deserialize<sysSetParamFromE>(cmd);
                    bool sta = sys.data.status;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "适配设置我的电脑快捷方式" + sta.ToString());
                    // The reply code depends on quickSetaction's result; an exception in
                    // deserialization gives ParamError instead.
                    bool ret = quickSetaction(sta);
                    if (ret)
                    {
                        jsonstr = SendMsgEncap(CommandType.quickSet, "", ErrorCode.Success, "quickSet   Success");
                    }
                    else
                    {
                        jsonstr = SendMsgEncap(CommandType.quickSet, "", ErrorCode.quickError, "quickSet   faild");
                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.quickSet, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.quickSet, "", ErrorCode.ParamError, "enter trycatch");
            }
            return jsonstr;
        }
        /// <summary>
        /// 设置UAC
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string UACSet(string cmd)
        {
            string jsonstr = "";

            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    sysSetParamFromE sys = serializer.Deserialize<sysSetParamFromE>(cmd);
                    bool sta = sys.data.status;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置适配UAC" + sta.ToString());
                    // The reply code depends only on whether UACLUA completed without an
                    // exception, because UACLUA also returns true when the key or value is
                    // missing.
                    bool ret = UACLUA(sta);
                    if (ret)
                    {
                        jsonstr = SendMsgEncap(CommandType.UACSet, "", ErrorCode.Success, "UACSet   Success");
                    }
                    else
                    {
                        jsonstr = SendMsgEncap(CommandType.UACSet, "", ErrorCode.uacError, "UACSet   Success");
                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.UACSet, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.UACSet, "", ErrorCode.ParamError, "enter trycatch");
            }
            return jsonstr;
        }
        /// <summary>
        /// 查询快捷方式开关值
        /// </summary>
        /// <returns></returns>
        public static string quickGet()
        {
            string jsonstr = "";
            string message = "GetQuick fail";
            ErrorCode error = ErrorCode.ParamError;
            try
            {
                // quickGetaction returns false on its own errors, so the reply is Success whenever
                // built and a failed lookup reads as switched off.
                bool status = quickGetaction();
                string msg = "get quickaction success";
                jsonstr = SendMsgEncapQuick(CommandType.quickGet, status, ErrorCode.Success, msg);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.quickGet, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        /// <summary>
        /// 查询UAC开关值
        /// </summary>
        /// <returns></returns>
        public static string UACGet()
        {
            string jsonstr = "";
            string message = "GeUAC fail";
            ErrorCode error = ErrorCode.ParamError;
            try
            {
                // GetUACSta returns false on its own errors, so an unreadable key and an enabled
                // value report the same status.
                bool status = GetUACSta();
                string msg = "get Uacsta success";
                jsonstr = SendMsgEncapQuick(CommandType.UACGet, status, ErrorCode.Success, msg);
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                jsonstr = SendMsgEncap(CommandType.UACGet, "", error, message);
                return jsonstr;
            }
            return jsonstr;
        }
        //后缀名是否是需要特殊处理的视频格式

        public static Boolean vedioExName(string exeName)
        {
            // Expects a lowercase extension without the dot, as ParseVideoOffline passes it; MP4
            // or .webm would not match.
            if (exeName == "3gp" || exeName == "m2ts" || exeName == "webm"
                || exeName == "dff" || exeName == "dsf" || exeName == "ape" || exeName == "dts"
                )
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 解析离线预转码结果
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseVideoOffline(string cmd)
        {
            string jsonstr = "";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    VideoOfflineRecv recv = serializer.Deserialize<VideoOfflineRecv>(cmd);
                    int errorcode = recv.data.errorcode;
                    string offlinepath = recv.data.offlinepath;
                    string reqPath = recv.data.reqPath;
                    // A reqPath without extension gives an empty suffix; a null reqPath makes
                    // GetExtension return null and the Replace call throws into the catch.
                    string suffix = Path.GetExtension(reqPath).Replace(".", "").ToLower();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到消息1" + offlinepath);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到后缀名" + suffix);
                    // Formats in the special list skip all environment and resolution updates and
                    // go straight to the cannot-play handler with the whole message.
                    if (vedioExName(suffix))
                    {

                        //切换播放源
                        Thread cannotPlayThread = new Thread(new ParameterizedThreadStart(Form1.transForm.myChangeReqCannotPlay));
                        // The background thread lets the Success reply return at once while the
                        // form handles the switch.
                        cannotPlayThread.IsBackground = true;
                        cannotPlayThread.Start(recv);
                        jsonstr = SendMsgEncap(CommandType.offlinevideo, "", ErrorCode.Success, "Get videooffline Success");

                    }
                    else
                    {

                        // isofftrancode is true exactly when offlinepath is non-empty, and
                        // isonlinetrancode when the profile text contains mid, high or low
                        // anywhere, e.g. a profile of "high,low"; a null profile throws and the
                        // reply becomes ParamError.
                        if (errorcode >= 0)
                        {
                            //离线情况处理
                            m_env.isofftrancode = String.IsNullOrEmpty(recv.data.offlinepath) ?
                          false : true;
                            //在线情况处理 通过profile进行判断
                            m_env.isonlinetrancode = recv.data.profile.Contains("mid") || recv.data.profile.Contains("high") || recv.data.profile.Contains("low") ? true : false;
                            //分辨率选择相关
                            currentResoltion = recv.data.resoultion;
                            m_env.supportReso = recv.data.profile;
                            m_env.currentvideostatus = recv.data.status;
                            //外挂字幕
                            m_env.devsubtitle = recv.data.subtitle;
                            //添加hashpath参数
                            m_env.hashpath = recv.data.hashpath;
                            // Offline only restores the two fixed labels, online only builds the
                            // list from the profile, and both together use the database variant of
                            // the list builder.
                            if (m_env.isofftrancode && !m_env.isonlinetrancode)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前播放只支持离线转码");
                                resoltionData = new System.Collections.Generic.List<string> { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi") };
                            }
                            else if (!m_env.isofftrancode && m_env.isonlinetrancode)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前播放只支持在线转码");
                                resoltionData = ToolManager.getResolutionData(recv.data.profile);

                            }
                            else if (m_env.isofftrancode && m_env.isonlinetrancode)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前播放既支持在线转码也支持离线转码");
                                resoltionData = ToolManager.getResolutionDataDb(recv.data.profile);
                            }
                            else
                            {
                                // When neither mode applies resoltionData keeps whatever list it
                                // held before.
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不满足转码判断离线" + m_env.isofftrancode + "在线" + m_env.isonlinetrancode);
                            }
                        }
                        else
                        {
                            // A negative errorcode clears both transcoding flags, keeps the
                            // subtitle info and resets videoPlayType and currentSelectType to 0.
                            m_env.isofftrancode = false;
                            m_env.isonlinetrancode = false;
                            m_env.devsubtitle = recv.data.subtitle;
                            //分辨率选择相关
                            videoPlayType = 0;
                            currentSelectType = 0;//分辨率一致修改
                        }
                        // The change thread starts for both errorcode branches, always with the
                        // full message.
                        Thread changeVideoThread = new Thread(new ParameterizedThreadStart(Form1.transForm.myChangeReqFun));
                        changeVideoThread.IsBackground = true;
                        changeVideoThread.Start(recv);
                        jsonstr = SendMsgEncap(CommandType.offlinevideo, "", ErrorCode.Success, "Get videooffline Success");

                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.offlinevideo, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.offlinevideo, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析字幕下载字幕路径
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseVideoSubtitle(string cmd)
        {
            string jsonstr = "";
            string message = "get VideoSubtitle is null";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    VideoOutSubtitleRecv recv = serializer.Deserialize<VideoOutSubtitleRecv>(cmd);
                    List<outsubtitleObj> outsubtitle = recv.data.outsubtitle;
                    int errorcode = recv.data.errorcode;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "收到消息1" + errorcode);
                    // A negative errorcode builds the ParamError reply first, and the subtitle
                    // thread still starts with the message so the form can react to the failure.
                    if (errorcode < 0)
                    {
                        jsonstr = SendMsgEncap(CommandType.outsubtitle, "", ErrorCode.ParamError, message);
                        // Thread creation or start failures are only logged and do not change the
                        // reply already built.
                        try
                        {
                            Thread thrsub = new Thread(new ParameterizedThreadStart(Form1.transForm.mySubReqFun));
                            thrsub.IsBackground = true;
                            thrsub.Start(recv);
                        }
                        catch (Exception err)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mySubReqFun报错" + err);
                        }


                    }
                    else
                    {
                        // On success the list is stored in the environment and subreqcode reset to
                        // 0 before the form thread starts, so that thread sees the new list.
                        m_env.outsubtitle = recv.data.outsubtitle;
                        m_env.subreqcode = 0;
                        try
                        {
                            Thread thrsub = new Thread(new ParameterizedThreadStart(Form1.transForm.mySubReqFun));
                            thrsub.IsBackground = true;
                            thrsub.Start(recv);
                        }
                        catch (Exception err)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "mySubReqFun报错" + err);
                        }

                        jsonstr = SendMsgEncap(CommandType.outsubtitle, "", ErrorCode.Success, "Get VideoSubtitle Success");
                    }

                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.outsubtitle, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.outsubtitle, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析接收播放源切换源最终码流切换信息
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseVideoSeekPlayData(string cmd)
        {
            string jsonstr = "";
            string message = "get SeekPlayData is null";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    OnlineSeekOrPlayRecv recv = serializer.Deserialize<OnlineSeekOrPlayRecv>(cmd);
                    int errorcode = recv.data.playOrSeekCode;
                    int seek = recv.data.seek;
                    // A reply for a path other than the current play-list item is acknowledged
                    // with Success and otherwise ignored, so no switch thread is started for it.
                    string reqPath = recv.data.reqPath;
                    //电子请求路径判断
                    if (reqPath != m_playlist[m_playIndex].fullPath)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "当前播放路径和分辨率切换接口返回不一致,当前播放路径：" + m_playlist[m_playIndex].fullPath + "请求路径" + reqPath);
                        jsonstr = SendMsgEncap(CommandType.onlineplayorseek, "", ErrorCode.Success, "get SeekPlayData Success");
                        return jsonstr;
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "收到消息1" + errorcode);
                    // playOrSeekCode 0 is the only success value; any other value gives ParamError
                    // after a log entry.
                    if (errorcode == 0)
                    {
                        jsonstr = SendMsgEncap(CommandType.onlineplayorseek, "", ErrorCode.Success, "get SeekPlayData Success");
                    }
                    else
                    {
                        // seek 0 marks a resolution switch and any other value a seek, which only
                        // affects the log text here.
                        if (seek == 0)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "切换分辨率" + errorcode);
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "seek进度" + errorcode);
                        }

                        jsonstr = SendMsgEncap(CommandType.onlineplayorseek, "", ErrorCode.ParamError, message);
                    }

                    //是switch才重启xmpc其他的不用重启
                    if (seek == 0)
                    {
                        // The switch thread starts for every seek 0 message whatever its code, and
                        // seeks never start it.
                        Thread myonlinechange = new Thread(new ParameterizedThreadStart(Form1.transForm.myOnlineChangeFun));
                        myonlinechange.IsBackground = true;
                        myonlinechange.Start(recv);
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.onlineplayorseek, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.onlineplayorseek, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 解析在线转码关闭代理客户端结果指令
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static string ParseStopOnlinePlayData(string cmd)
        {
            string jsonstr = "";
            string message = "get StopOnelinePlayData is null";
            try
            {
                if (!string.IsNullOrEmpty(cmd))
                {
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    StopOnelineRecv recv = serializer.Deserialize<StopOnelineRecv>(cmd);
                    int errorcode = recv.data.errorcode;
                    string path = recv.data.path;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到StopOnelinePlayData消息" + errorcode + path);

                    // Only acknowledges the result: a negative errorcode gives ParamError and
                    // anything else Success, with no state change.
                    if (errorcode < 0)
                    {
                        jsonstr = SendMsgEncap(CommandType.stoponeline, "", ErrorCode.ParamError, message);
                    }
                    else
                    {
                        jsonstr = SendMsgEncap(CommandType.stoponeline, "", ErrorCode.Success, "get StopOnelinePlayData Success");
                    }
                }
                else
                {
                    jsonstr = SendMsgEncap(CommandType.stoponeline, "", ErrorCode.ParamError, "cmd is null");
                }

            }
            catch (Exception e)
            {
                jsonstr = SendMsgEncap(CommandType.stoponeline, "", ErrorCode.ParamError, "enter trycatch");
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + e);
            }
            return jsonstr;
        }
        /// <summary>
        /// 读取照片方向
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static int readPictureDegree(string path)
        {
            int degree = 0;
            // using disposes the Image and releases the file handle Image.FromFile holds.
            using (Image picture = Image.FromFile(path))
            {
                foreach (var propItem in picture.PropertyItems)
                {
                    if (propItem.Id == IMAGEDIR)
                    {
                        // The first property with the matching Id wins, and only the first byte of
                        // its raw value is returned; 0 is returned when no such property exists.
                        degree = propItem.Value[0];
                        break;
                    }

                }
            }
            return degree;
        }
        /// <summary>
        /// 设置适配UAC
        /// </summary>
        /// <param name="sta"></param>
        /// <returns></returns>
        public static bool UACLUA(bool sta)
        {

            string uacKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system";
            string luaName = "EnableLUA";

            try
            {
                RegistryKey rootKey = Registry.LocalMachine;
                RegistryKey myKey = rootKey.OpenSubKey(uacKey, true);
                // A missing key returns true without writing anything.
                if (myKey != null)
                {
                    // A missing value makes GetValue return null and ToString throw, and
                    // non-numeric text makes Int64.Parse throw; both end in false.
                    string lua = myKey.GetValue(luaName).ToString();
                    if (!String.IsNullOrEmpty(lua))
                    {
                        Int64 luaint = Int64.Parse(lua);
                        // sta true writes 0 and false writes 1; the value read above is only
                        // parsed, not compared.
                        if (sta)
                        {
                            myKey.SetValue(luaName, 0);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "EnablueLUA设置成0");
                        }
                        else
                        {
                            myKey.SetValue(luaName, 1);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "EnablueLUA设置成1");
                        }
                    }
                    myKey.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                return false;
            }

        }
        /// <summary>
        /// 适配管理快捷方式
        /// </summary>
        /// <param name="sta"></param>
        /// <returns></returns>
        public static bool quickSetaction(bool sta)
        {
            string namespaceKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\MyComputer\NameSpace";
            string clsidKey = @"{963b15cb-2581-b84c-a797-5ec25b78112f}";
            if (sta)
            {///添加我的电脑快捷方式
                try
                {
                    // Both localized strings are read, but only titleStr is written, as the
                    // default value of the new key.
                    string titleStr = LanguageResx.GetLanResx("ProductName");
                    string infotipStr = LanguageResx.GetLanResx("quicktips");

                    RegistryKey rootKey = Registry.CurrentUser;
                    // If the NameSpace key cannot be opened, OpenSubKey returns null and
                    // CreateSubKey throws, which returns false.
                    RegistryKey myKey = rootKey.OpenSubKey(namespaceKey, true);
                    // CreateSubKey also opens an existing subkey, so enabling twice just rewrites
                    // the default value.
                    RegistryKey shortcutKey = myKey.CreateSubKey(clsidKey);
                    if (shortcutKey != null)
                    {
                        shortcutKey.SetValue("", titleStr);
                    }
                    myKey.Close();
                    shortcutKey.Close();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置我的电脑图标显示");
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 设置我的电脑显示异常"+e.Message);
                    return false;
                }
            }
            else
            {
                try
                {
                    // Failures of DeleteSubKey, including an absent subkey, are logged by the
                    // inner catch and the method still returns true.
                    String subPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\MyComputer\\NameSpace\\\\{963b15cb-2581-b84c-a797-5ec25b78112f}";
                    try
                    {
                        RegistryKey root = Registry.CurrentUser;
                        // DeleteSubKey without the throw flag throws when the subkey does not
                        // exist, and that case goes to the inner catch.
                        root.DeleteSubKey(subPath);
                        root.Close();
                    }
                    catch (Exception e)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                        "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : "+e.Message);
                    }

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "取消我的电脑图标显示");
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                    "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : 取消我的电脑图标显示异常"+e.Message);
                }
            }
            return true;
        }
        //获取UAC的状态
        public static bool GetUACSta()
        {
            string uacKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\policies\system";
            string luaName = "EnableLUA";
            try
            {
                RegistryKey rootKey = Registry.LocalMachine;
                // The key is opened writable although only read, so a process without
                // administrator rights lands in the catch and gets false.
                RegistryKey myKey = rootKey.OpenSubKey(uacKey, true);
                if (myKey != null)
                {
                    string lua = myKey.GetValue(luaName).ToString();
                    myKey.Close();
                    if (!String.IsNullOrEmpty(lua))
                    {
                        Int64 luaint = Int64.Parse(lua);
                        // true means EnableLUA parses to exactly 0; any other number, a missing
                        // key or an empty value gives false.
                        if (luaint == 0)
                        {
                            return true;
                        }
                        else
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取UAC状态");
                            return false;
                        }
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                return false;
            }

        }
        /// <summary>
        /// 获取快捷方式开关状态
        /// </summary>
        /// <returns></returns>
        public static bool quickGetaction()
        {
            // The subkey is opened read-only here, unlike the UAC query, so ordinary users can
            // read it.
            String subPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\MyComputer\\NameSpace\\{963b15cb-2581-b84c-a797-5ec25b78112f}";
            try
            {
                RegistryKey root = Registry.CurrentUser;
                RegistryKey subKey = root.OpenSubKey(subPath);
                if (subKey != null)
                {
                    // A subkey without a default value makes GetValue return null and ToString
                    // throw, which ends in false; a non-empty value means switched on.
                    string qstr = subKey.GetValue("").ToString();
                    subKey.Close();
                    if (!String.IsNullOrEmpty(qstr))
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, qstr + "获取我的电脑快捷设置  true!");
                        return true;
                    }
                    else
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, qstr + "获取我的电脑快捷设置值为空");
                         return false;
                    }

                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取我的电脑快捷设置  false!");
                    return false;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                   "class [" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + System.Reflection.MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                return false;
            }
        }


    }
}

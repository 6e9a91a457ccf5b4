/*
 * Sets up logging, the firewall and the runtime services, then runs the main window. Runtime
 * logging is configured from command-line arguments or an INI file, followed by the player
 * library's logging. Elevated processes get visual styles and a DataInfoManager cleanup call. If
 * the firewall is on, inbound allow rules are added for four bundled executables. Crash handlers
 * are installed, then a WebSocket server is started; only if that succeeds are the data managers,
 * the main form and a background player-interface thread brought up. Screen lock and unlock events
 * are echoed to the console and the log.
 */
using Microsoft.Win32;
using NetFwTypeLib;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace WindowsAssitant
{
    class Program
    {
        /// <summary>
        /// Assigned in Main just before the message loop starts, so it is null until then.
        /// </summary>
        public static Form1 fm;              // 主窗口
        /// <summary>
        /// Set by the static initializer before Main runs and may be null if COM creation fails;
        /// the later dereference then throws inside Main's empty catch, which skips every rule
        /// addition.
        /// </summary>
        private static INetFwMgr netFwMgr = GetFirewallManager();
        [STAThread]
        static void Main(string[] args)
        {
            // CatchException routes UI-thread exceptions to Application.ThreadException instead of
            // terminating; this mode has to be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            try
            {
                // With three or more arguments, args[0] is the log path (kept at its default if
                // empty), args[1] equal to "1" turns on encoding and args[2] equal to "1" turns on
                // logging; for example ["C:\logs", "0", "1"] sets the path, no encoding, logging
                // on.
                if (args.Length > 2)
                {
                    if (args[1] == "1")
                    {
                        RuntimeLog.Encode = true;
                    }
                    else
                    {
                        RuntimeLog.Encode = false;
                    }
                    if (!string.IsNullOrEmpty(args[0]))
                    {
                        RuntimeLog.globalLogPath = args[0];
                    }
                    if (args[2] == "1")
                    {
                        RuntimeLog.Enable(true);
                        RuntimeLog.InitLog();
                    }
                    else
                    {
                        RuntimeLog.Enable(false);
                        RuntimeLog.InitLog();
                    }

                }
                else
                {
                    // With fewer than three arguments only an INI value of exactly "0" disables
                    // logging; any other value, including an empty one, enables it, and an
                    // exception while reading falls through to the catch, which also enables it.
                    string enableLog = IniHelp.IniReadValue("Param", "log");
                    if (enableLog == "0")
                    {
                        RuntimeLog.Enable(false);
                        RuntimeLog.InitLog();
                    }
                    else
                    {
                        RuntimeLog.Enable(true);
                        RuntimeLog.InitLog();
                    }
                }
            }
            catch
            {
                //无配置文件或者无配置项日志保持默认为打开状态
                RuntimeLog.Enable(true);
                RuntimeLog.InitLog();
            }
            // Reads the INI "log" key again, independently of any command-line flags, and enables
            // player logging only for exactly "1", so player and runtime logging can end up in
            // different states.
            initPlayerLog();

            DataInfoManager.UACLUA(true);

            WindowsIdentity identity = WindowsIdentity.GetCurrent(); //取得当前用户的Windows身份验证标识
            WindowsPrincipal principal = new WindowsPrincipal(identity); //主角

            //判断当前主角是否是管理员权限
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                // Visual styles and the process cleanup run only for an administrator token; a
                // non-elevated launch skips both.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "####管理员运行");
                Application.EnableVisualStyles();
                DataInfoManager.KillOrbwebandTutk();
            }
            try
            {
                //添加防火墙规则
                if (netFwMgr.LocalPolicy.CurrentProfile.FirewallEnabled)
                {
                    // ApplicationBase is the executable's directory, and the four paths are built
                    // relative to it; each addition has its own try so one failure still lets the
                    // remaining rules be attempted.
                    string exeDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                    string path = Path.Combine(exeDir, "wsserver.exe");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "path1" + path);
#pragma warning disable // 禁用 C# 编译器发出的所有警告消息
                    try
                    {
                        NetFwInPolicyAddApps("wsserver", path);
                    }
                    catch (Exception err)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "err" + err.Message);
                    }
                    string spath = Path.Combine(exeDir, "hiko", "hiko.exe");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "path2" + spath);
                    try
                    {
                        NetFwInPolicyAddApps("hiko", spath);
                    }
                    catch (Exception err)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "err" + err.Message);
                    }
                    string spath1 = Path.Combine(exeDir, "hiko", "hikos.exe");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "path3" + spath1);
                    try
                    {
                        NetFwInPolicyAddApps("hikos", spath1);
                    }
                    catch (Exception err)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "err" + err.Message);
                    }
                    string tpath1 = Path.Combine(exeDir, "hikt", "hikt.exe");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "path4" + tpath1);
                    try
                    {
                        NetFwInPolicyAddApps("hikt", tpath1);
                    }
                    catch (Exception err)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "err"+err.Message);
                    }
#pragma warning restore // 禁用 C# 编译器发出的所有警告消息
                }
            }
            catch
            {
            }

            // Attached only after the firewall step, so exceptions thrown earlier in Main do not
            // reach these handlers.
            Application.ThreadException += new ThreadExceptionEventHandler(ReportError);//windows 窗体
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;//非窗体
#pragma warning disable // 禁用 C# 编译器发出的所有警告消息
            try
            {

                // If the server fails to start, Main writes a failure marker and returns without
                // creating the form; the "WebSocketActivated" marker below is written only on the
                // success path, after Init.
                DorderixWebSocket.startWebSocket();
            }
            catch (Exception except)
            {
                Console.Write("WebSocketError");
                return;
            }
#pragma warning restore // 禁用 C# 编译器发出的所有警告消息

            DataInfoManager.Init();
            Console.Write("WebSocketActivated");

            // The player interface is initialized on a background thread concurrently with the
            // message loop, so it does not keep the process alive once the form closes.
            DataInfoManager.StartThread();
            fm = new Form1();
            Thread playerInterface = new Thread(initPlayerInterface);
            playerInterface.IsBackground = true;
            playerInterface.Start();
            Application.Run(fm);

            // Runs only after the form closes and blocks until a line arrives on standard input or
            // input ends.
            Console.ReadLine();

        }

        /// <summary>
        /// 锁屏事件监听
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void SystemEvents_SessionSwitch(object sender, Microsoft.Win32.SessionSwitchEventArgs e)
        {
            try
            {
                // Every other switch reason, such as logon or remote connect, is ignored.
                if (e.Reason == SessionSwitchReason.SessionLock)
                {
                    Console.WriteLine("[screen][lock]");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "屏幕已锁定");
                }
                else if (e.Reason == SessionSwitchReason.SessionUnlock)
                {
                    Console.WriteLine("[screen][unlock]");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "屏幕已解锁");
                }
            }
            catch (Exception err)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "屏幕锁定监听事件异常");
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public static void initPlayerInterface()
        {
            // Both native calls return status codes that are logged but not checked, so
            // initialization continues even if global init fails.
            int result = xmpcInterface.xmpc_global_init();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "初始化播放库接口返回" + result.ToString());
            result = xmpcInterface.xmpc_register_callback(TransForm.myCallBackDelegate, IntPtr.Zero);
            // The callback delegate lives in a static member, and that reference is what keeps it
            // reachable while native code may invoke it.
            GC.KeepAlive(TransForm.myCallBackDelegate);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "注册回调函数接口返回" + result.ToString());
        }
        public static void initPlayerLog()
        {
            string playerlogfile = RuntimeLog.getLogPath();
            string enableLog = IniHelp.IniReadValue("Param", "log");
            int result = 0;
            // The last logger argument is 1 only when the INI value is exactly "1"; any other
            // value, including a missing one, passes 0.
            if (enableLog == "1")
            {
                result = xmpcInterface.xmpc_global_logger("quiet", "info", playerlogfile, 1);
            }
            else
            {
                result = xmpcInterface.xmpc_global_logger("quiet", "quiet", playerlogfile, 0);
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "日志接口返回" + result.ToString() + "日志路径" + playerlogfile);
        }
        #region 防火墙
        public static System.Timers.Timer synctimer;
        public static void initSyncRefreshTime()
        {
            //5秒执行同步数据下
            synctimer = new System.Timers.Timer(5000);
            // Elapsed fires on thread-pool threads every 5000 ms while AutoReset is true.
            synctimer.Elapsed += TimerEvent;
            synctimer.AutoReset = true;
            synctimer.Enabled = true;
            synctimer.Start();
        }
        /// <summary>
        /// 定时器刷新下浏览目录
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public static void TimerEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Stopping first prevents overlapping refreshes when one takes longer than five
                // seconds; the finally restarts the timer even after an exception, so the interval
                // counts from the end of each refresh.
                synctimer.Stop();
                LocalSysDirOpt.RefreshExporeDir();
            }
            catch (Exception err)
            {

            }
            finally
            {
                synctimer.Start();
            }
        }
        //方法二防火墙规则添加
        public static void NetFwAddApps(string name, string executablePath)
        {
            // Returns silently for an empty name or path, or a file that does not exist.
            if (string.IsNullOrEmpty(executablePath) || string.IsNullOrEmpty(name))
            {
                return;
            }
            if (!File.Exists(executablePath))
            {
                return;
            }
            // Works against the authorized-applications list of the current profile through the
            // older FwMgr COM interface, not the FwPolicy2 rule set used by NetFwInPolicyAddApps.
            INetFwMgr mgr = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwMgr"));
            INetFwAuthorizedApplication app = (INetFwAuthorizedApplication)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwAuthorizedApplication"));
            app.Name = name;
            app.ProcessImageFileName = executablePath;
            app.Enabled = true;
            mgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(app);
            bool alreadyAdded = false;
            foreach (INetFwAuthorizedApplication p in mgr.LocalPolicy.CurrentProfile.AuthorizedApplications)
            {
                if (app == p)
                {
                    alreadyAdded = true;
                    break;
                }
            }
            if (!alreadyAdded)
            {
                mgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(app);
            }
        }
        /// <summary>    
        /// 在增加防火墙授权的时候一定要向下面那样操作，如果把INetFwPolicy2           
        /// 定义为全局变量的话、如果你要把  INetFwRule firewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));         
        /// 定义为全局变量、会报错。
        /// </summary>    
        /// <param name="name"></param>    
        /// <param name="executablePath"></param>    
        public static void NetFwInPolicyAddApps(string name, string executablePath)
        {
            try
            {
                #region
                // Creates a fresh policy and rule on every call, as the summary requires; the rule
                // allows inbound traffic of any protocol on all interface types.
                INetFwPolicy2 firewallPolicy = (INetFwPolicy2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FwPolicy2"));
                INetFwRule firewallRule = (INetFwRule)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));
                firewallRule.Name = name;
                firewallRule.Description = "海康云智存";
                firewallRule.Grouping = "海康云智存";
                firewallRule.ApplicationName = executablePath;
                firewallRule.InterfaceTypes = "ALL";//local|lan|wireless|ras|all
                firewallRule.Protocol = (int)NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;
                firewallRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                firewallRule.Action = NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
                firewallRule.Enabled = true;
                bool alreadyAdded = false;
                // Matches against every existing rule by exact, case-sensitive ApplicationName, so
                // any existing rule for the same path, whatever its name or direction, stops the
                // add, while a path differing only in case is added as new.
                foreach (INetFwRule p in firewallPolicy.Rules)
                {
                    if (firewallRule.ApplicationName == p.ApplicationName)
                    {
                        alreadyAdded = true;
                        break;
                    }
                }
                if (!alreadyAdded)
                {
                    firewallPolicy.Rules.Add(firewallRule);
                }
                #endregion
            }
            catch (Exception err)
            {
                // The line number comes from a StackFrame built here and reads 0 when debug
                // symbols are not available.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + err.Message);
            }
        }
        #endregion
        ///请注意设置防火墙规则。防火墙必须开启“阻止例外与程序接受传入的连接（B）”
        private static INetFwMgr GetFirewallManager()
        {
            try
            {
                // GetTypeFromProgID returns null for an unregistered ProgID and
                // CreateInstance(null) throws, which the catch turns into null; the as-cast also
                // yields null if the object does not implement INetFwMgr.
                Type objectType = Type.GetTypeFromProgID("HNetCfg.FwMgr");
                return Activator.CreateInstance(objectType) as INetFwMgr;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 获取异常信息，写入本地文件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ReportError(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                // Logs and writes an error file for every UI-thread exception; because
                // CatchException mode is set, returning from this handler lets the application
                // keep running.
                string errorMsg = e.Exception.ToString();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "崩溃错误111" + errorMsg);
                WriteErrorLog(errorMsg);

                if (e.Exception.ToString().Contains("System.Drawing.Graphics.FromHdc"))
                    return;
                if (e.Exception.ToString().Contains("GDI+"))
                    return;
            }
            catch
            {

            }
        }
        /// <summary>
        /// 捕捉未处理的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The cast throws if a non-Exception object was thrown, and the empty catch
                // swallows that; the process still terminates after this event for unhandled
                // exceptions on non-UI threads.
                Exception ex = (Exception)e.ExceptionObject;
                string errorMsg = "非窗体线程异常 : \n\n";
                string write = errorMsg + ex.Message + Environment.NewLine + ex.StackTrace;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "崩溃错误222" + write);
                WriteErrorLog(write);
            }
            catch
            {

            }
        }
        private static void WriteErrorLog(string errorMsg)
        {
            // The directory string is concatenated directly with the file name, so it has to end
            // with a path separator.
            string fileDir = DataInfoManager.getAssLogDir();
            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }

            // The name has one-second resolution, so two errors within the same second land in the
            // same file and the second one is appended.
            fileDir += "AssistantError_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".log";

            if (!File.Exists(fileDir))
            {
                try
                {
                    // Failures on this create path are swallowed, while exceptions on the append
                    // path below propagate to the calling handler's empty catch.
                    FileStream fs1 = File.Create(fileDir);
                    fs1.Close();
                    StreamWriter ss = new StreamWriter(fileDir);
                    ss.Write(errorMsg);
                    ss.Flush();
                    ss.Close();
                }
                catch (Exception)
                {
                }
            }
            else//存在文件则追加
            {
                FileStream fs = new FileStream(fileDir, FileMode.Append);
                StreamWriter sw = new StreamWriter(fs);
                sw.Write(errorMsg);
                sw.Flush();
                sw.Close();
            }
        }
    }


    class quiclSet
    {

    }
}

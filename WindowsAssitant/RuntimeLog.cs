using System;
using System.IO;

namespace WindowsAssitant
{
    /// <summary>
    /// 运行日志
    /// </summary>
    public static class RuntimeLog
    {
        public enum LogType { Normal, Exception, Error, Info, FileMonitor }

        //主进程传入的日志文件路径，为空时写到我的文档\DorderixStorageData
        public static string globalLogPath = "";
        //主进程传入的加密标识
        public static bool Encode = false;

        private static bool m_enable = true;
        private static readonly object m_lock = new object();

        /// <summary>
        /// 日志开关
        /// </summary>
        public static void Enable(bool enable)
        {
            m_enable = enable;
        }

        /// <summary>
        /// 日志文件路径
        /// </summary>
        static string getAssLogPath()
        {
            if (!string.IsNullOrEmpty(globalLogPath))
            {
                return globalLogPath;
            }
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DorderixStorageData");
            return Path.Combine(dir, "WindowsAssitant.log");
        }

        /// <summary>
        /// 播放库日志文件路径，和日志文件在同一个目录
        /// </summary>
        public static string getLogPath()
        {
            return Path.Combine(Path.GetDirectoryName(getAssLogPath()), "xmpc.log");
        }

        /// <summary>
        /// 创建日志目录和日志文件
        /// </summary>
        public static void InitLog()
        {
            try
            {
                string logfile = getAssLogPath();
                lock (m_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logfile));
                    if (!File.Exists(logfile))
                    {
                        File.Create(logfile).Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 写一行日志
        /// </summary>
        public static void WriteLine(LogType type, string msg)
        {
            if (!m_enable)
            {
                return;
            }
            try
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + type.ToString() + "] " + msg + Environment.NewLine;
                lock (m_lock)
                {
                    File.AppendAllText(getAssLogPath(), line);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;

namespace starthikstorage
{
    class DataInfoManager
    {
        [DllImport("kernel32.dll")]
        public static extern int GetUserDefaultUILanguage();

        #region 配置文件
        /// <summary>
        /// Stays empty until DataInit runs; while it is empty, the paths built from it start with a
        /// backslash and so point at the root of the current drive.
        /// </summary>
        public static string m_strDataDirectory = "";           // 数据目录

        /// <summary>
        /// 初始化配置信息
        /// </summary>
        public static void DataInit()
        {
            // Takes the process working directory, which depends on how the program was launched
            // rather than on where the executable sits.
            m_strDataDirectory = System.IO.Directory.GetCurrentDirectory();

            if (!System.IO.Directory.Exists(m_strDataDirectory))
            {
                System.IO.Directory.CreateDirectory(m_strDataDirectory);
            }
        }

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filepath);

        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retval, int size, string filePath);

        /// <summary>
        /// 自动备份时间
        /// </summary>
        public static string GetConfig(string strDesc)
        {
            // A null or empty key returns null, while a key absent from the section returns an
            // empty string.
            if (string.IsNullOrEmpty(strDesc))
            {
                return null;
            }

            string strConfig;
            string path = m_strDataDirectory + @"\PCConfig.INI";
            StringBuilder strbld;

            // A missing PCConfig.INI is first created with AutoBackupStart=0 and AutoBackupEnd=24,
            // so a first call asking for AutoBackupEnd yields "24".
            if (!System.IO.File.Exists(path))
            {
                string strLine = "[BackupTime]";
                FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fs);
                streamWriter.WriteLine(strLine);
                strLine = "AutoBackupStart=0";
                streamWriter.WriteLine(strLine);
                strLine = "AutoBackupEnd=24";
                streamWriter.WriteLine(strLine);
                streamWriter.Close();
                fs.Close();
            }
            // The 500-character buffer limits the value, and longer entries come back cut short.
            strbld = new StringBuilder(500);
            GetPrivateProfileString("BackupTime", strDesc, "", strbld, 500, path);
            strConfig = strbld.ToString();
            return strConfig;
        }

        /// <summary>
        /// 修改配置文件信息
        /// </summary>
        public static void ModifyConfig(string strDesc, string BackupTime)
        {
            // A null or empty key or value is ignored without any signal to the caller; otherwise
            // the profile API creates the file or section as needed.
            if (string.IsNullOrEmpty(strDesc) || string.IsNullOrEmpty(BackupTime))
            {
                return;
            }
            
            string path = m_strDataDirectory + @"\PCConfig.INI";
            WritePrivateProfileString("BackupTime", strDesc, BackupTime, path);
        }

        #endregion

        #region 升级文件

        /// <summary>
        /// 保存升级文件信息
        /// </summary>
        public static void IniWriteValue(string Section, string Key, string Value)
        {
            // Each write queries the registry again through Getpath, and an empty result roots the
            // path at the current drive.
            string path = Getpath();
            string filePathName = path + @"\update\update.ini";
            WritePrivateProfileString(Section, Key, Value, filePathName);
        }

        /// <summary>
        /// 读取升级文件信息
        /// </summary>
        public static string IniReadValue(string Section, string Key)
        {
            // A missing file or key gives an empty string, not null.
            string filePathName = Getpath() + @"\update\update.ini";
            StringBuilder temp = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", temp, 500, filePathName);
            return temp.ToString();
        }

        /// <summary>
        /// 获取备份恢复文件信息
        /// </summary>
        public static string IniReadConfigValue(string path, string Section, string Key)
        {
            // The folder is expected without a trailing backslash, since one is added here.
            string filePathName = path + @"\Config.INI";
            StringBuilder temp = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", temp, 500, filePathName);
            return temp.ToString();
        }

        /// <summary>
        /// 判断文件是否存在
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <returns>是否存在</returns>
        public static bool ExistINIFile(string fileName)
        {
            // Joins the name to the data directory, so DataInit must have run for this check to
            // look in the right place.
            string strFilePath = m_strDataDirectory + @"\" + fileName;
            return File.Exists(strFilePath);
        }

        #endregion

        #region 获取安装路径

        /// <summary>
        /// 获取安装路径
        /// </summary>
        public static string Getpath()
        {
            string MyData = "";
            string keyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\DorderixBox Client";
            string valueName = @"InstallLocation";
            string dorderixDirectory = "";
            try
            {
                RegistryKey key = Registry.LocalMachine;
                RegistryKey rsg = key.OpenSubKey(keyPath);
                if (rsg != null)
                {
                    // If the InstallLocation value is absent, this line throws, and the catch
                    // below leaves the result empty.
                    MyData = rsg.GetValue(valueName).ToString();
                    if (!string.IsNullOrEmpty(MyData))
                    {
                        dorderixDirectory = MyData;
                    }
                    rsg.Close();
                }
            }
            catch (Exception ex)
            {
                string strLog = ex.ToString();
            }
            // Empty whenever the key is missing, the value is empty, or any step throws.
            return dorderixDirectory;
        }
        #endregion
    }
}

/*
 * Reads and writes keys in a file named logConfig.INI through the Win32 profile-string functions.
 * Both methods resolve the same folder: the directory of RuntimeLog.globalLogPath when that is
 * set, otherwise DorderixStorageData under the user's Documents folder. The two path blocks must
 * stay alike, or reads and writes would reach different files.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace WindowsAssitant
{
    class IniHelp
    {
       



        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key,  string val, string filepath);
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retval, int size, string filePath);


        // 写ini方法
       public static  void IniWriteValue(string Section, string Key, string Value)
        {
            string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string configfold = "";
            if (string.IsNullOrEmpty(RuntimeLog.globalLogPath))
            {
                configfold = mydocument + "\\DorderixStorageData";
            }
            else
            {
                configfold = Path.GetDirectoryName(RuntimeLog.globalLogPath);
            }
            string iniPath = configfold + "\\logConfig.INI";

            // Section, key and value go straight to the Win32 call, and its return value is
            // ignored.
            WritePrivateProfileString(Section, Key, Value, iniPath);
        }
        // 读取ini方法
        public static string IniReadValue(string Section, string Key)
        {
            string mydocument = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string configfold = "";
            if (string.IsNullOrEmpty(RuntimeLog.globalLogPath))
            {
                configfold = mydocument + "\\DorderixStorageData";
            }
            else
            {
                configfold = Path.GetDirectoryName(RuntimeLog.globalLogPath);
            }
            string iniPath = configfold + "\\logConfig.INI";

            // The buffer holds 500 characters including the terminator, so longer values come back
            // cut short. A missing key or file yields the "" default.
            StringBuilder buffer = new StringBuilder(500);
            GetPrivateProfileString(Section, Key, "", buffer, 500, iniPath);
            return buffer.ToString();
        }
    }
}

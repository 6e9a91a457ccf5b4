/*
 * Static helpers for the player window. They turn seconds into clock text and convert large time
 * values by integer division. They scale a speed value to B/s, KB/s, MB/s or GB/s, and shorten a
 * title to fit a 265-pixel box. They map resolution profile strings and type numbers to localized
 * labels and list positions, hash strings with MD5, and read the OS name through WMI. None of the
 * methods keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Management;

namespace WindowsAssitant
{
    class ToolManager
    {
        /// <summary>
        /// Turns a count of seconds into "HH:MM:SS" and always prints all three fields. For
        /// example, 3725 gives "01:02:05", 65 gives "00:01:05" and 7 gives "00:00:07". The three
        /// conditions are mutually exclusive, so exactly one branch sets the result.
        /// </summary>
        public static string getTime(long duration)
        {
            // Convert.ToInt32 throws OverflowException for values outside the int range, and the
            // caller receives it.
            TimeSpan myTime = new TimeSpan(0, 0, Convert.ToInt32(duration));
            string showTime = "";
            if ((int)myTime.TotalHours > 0)
            {
                showTime = string.Format("{0:00}", (int)myTime.TotalHours) + ":" + string.Format("{0:00}", myTime.Minutes) + ":" + string.Format("{0:00}", myTime.Seconds);
            }
            if ((int)myTime.TotalHours == 0 && myTime.Minutes > 0)
            {
                showTime = "00:" + string.Format("{0:00}", myTime.Minutes) + ":" + string.Format("{0:00}", myTime.Seconds);
            }
            if ((int)myTime.TotalHours == 0 && myTime.Minutes == 0)
            {
                showTime = "00:00:" + string.Format("{0:00}", myTime.Seconds);
            }
            return showTime;
        }

        /// <summary>
        /// Integer division truncates toward zero, so 5,000,000 gives 5 and 2,999,999 gives 2.
        /// </summary>
        public static int ExchangeTime(long time)
        {
            int result = 0;
            try
            {
                result = (int)(time / 1000000);
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// string.Equals(string) compares ordinally and is case-sensitive. A null str1 throws
        /// NullReferenceException, while a null str2 just gives false.
        /// </summary>
        public static bool StrIsEqual(string str1, string str2)
        {
            bool result;
            if (str1.Equals(str2))
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The input is scaled so that 1.0 is printed as 1 KB/s, and each unit truncates to a whole
        /// number. For example, 0.5 gives "512B/s", 300.7 gives "300KB/s", 2048 gives "2MB/s" and
        /// 3145728 gives "3GB/s".
        /// </summary>
        public static string GetNetSpeed(double netspeed)
        {
            int speed = 0;
            string newspeed = null;
            if (netspeed < 1)//小于1 ，按字节显示
            {
                speed = (int)(netspeed * 1024);
                newspeed = speed.ToString() + "B/s";
            }
            else if (netspeed < 1024)
            {
                speed = (int)netspeed;
                newspeed = speed.ToString() + "KB/s";
            }
            else if (netspeed < 1048576)//大于1MB，显示为MB
            {
                speed = (int)(netspeed / 1024);
                newspeed = speed.ToString() + "MB/s";
            }
            else if (netspeed < 1073741824)
            {
                speed = (int)(netspeed / 1048576);
                newspeed = speed.ToString() + "GB/s";
            }
            // Stays null when netspeed is 1073741824 or more, because no branch matches.
            return newspeed;
        }

        /// <summary>
        /// GetOS_Version passes these member names through ToString() as WMI property names.
        /// Renaming a member changes which property is queried.
        /// </summary>
        public enum WindowsAPIKeys
        {
            Name = 0,
            VideoProcessor,
            AdapterRAM,
            ScreenWidth,
            ScreenHeight,
            Version,
            Size,
            Capacity,
            NumberOfCores
        }

        /// <summary>
        /// These member names are used as WMI class names through ToString(), so their spelling
        /// must match the WMI class exactly.
        /// </summary>
        public enum WindowsAPIType
        {
            Win32_PhysicalMemory = 0,
            Win32_Processor,
            win32_DiskDrive,
            Win32_ComputerSystemProduct,
            Win32_DesktopMonitor,
            Win32_VideoController,
            Win32_OperatingSystem
        }

        /// <summary>
        /// Encodes the text with the system default code page, then decodes those bytes as UTF-8.
        /// Characters outside ASCII come back only where both encodings agree.
        /// </summary>
        public static string get_uft8(string str)
        {
            Byte[] bytes = UTF8Encoding.Default.GetBytes(str);
            return UTF8Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 判断字符是否假设出一行
        /// </summary>
        /// <param name="str">字符</param>
        /// <param name="font">文本字体</param>
        /// <returns></returns>
        public static string FormatShortStr(string str,Font font)
        {
            // A null input returns an empty string instead of failing in MeasureText.
            if (str == null)
            {
                return "";
            }
            // Pixel width that the text must fit. Text measuring at or under it is returned
            // unchanged.
            int maxWidth = 265;//显示文本框的宽度
            System.Drawing.SizeF sizeF = System.Windows.Forms.TextRenderer.MeasureText(str, font);
            string shortText = "";
            int index = 0;
            if (sizeF.Width <= maxWidth)
            {
                return str;
            }
            sizeF = System.Windows.Forms.TextRenderer.MeasureText(shortText, font);
            // Builds a prefix one character at a time, measuring after each addition. It stops at
            // the first prefix whose width reaches 265, so the kept text is about one box wide
            // before the ellipsis.
            while (sizeF.Width < maxWidth)
            {
                shortText += str[index].ToString();
                sizeF = System.Windows.Forms.TextRenderer.MeasureText(shortText, font);
                index++;
            }
            // The ellipsis is added after the loop, so the returned string is wider than the box
            // by the width of "...".
            shortText += "...";
            return shortText;
        }

        /// <summary>
        /// 给字符串做md5加密
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string md5Str(string str)
        {
            string md5str = "";
            MD5 md5 = new MD5CryptoServiceProvider();
            // The UTF-8 bytes of the string are hashed, so the same text always gives the same
            // digest whatever the system code page.
            Byte[] b = md5.ComputeHash(Encoding.UTF8.GetBytes(str));//UTF888编码防止乱码
            foreach (Byte byte1 in b)
            {
                // Each byte becomes two lowercase hex digits, so the result is always 32
                // characters long.
                md5str += string.Format("{0:x2}", byte1);
            }
            return md5str;
        }

        /// <summary>
        /// 枚举清晰度
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string[] getSupportResplution(string str)
        {
            // Splitting on commas turns "high,mid,low" into three entries. A null input throws
            // inside the try and comes back as null.
            try
            {
                return str.Split(',');
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the localized labels offered for an online profile string, always starting with
        /// the original-quality label. For example, "mid,low" gives three labels. A profile that
        /// matches no case, including a different order such as "low,mid", returns an empty list.
        /// </summary>
        public static List<string> getResolutionData(string str)
        {
            List<string> data = new List<string>();
            switch (str)
            {
                case "high,mid,low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"),LanguageResx.GetLanResx("high"),LanguageResx.GetLanResx("qingxi"),LanguageResx.GetLanResx("low") };     
                    break;
                case "mid,low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi"), LanguageResx.GetLanResx("low") };
                    break;
                case "low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("low") };
                    break;
                case "mid":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi") };
                    break;
            }
            return data;
        }

        //本地数据库
        public static List<string> getResolutionDataDb(string str)
        {
            // Same mapping as getResolutionData, except in the "low" case.
            List<string> data = new List<string>();
            switch (str)
            {
                case "high,mid,low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("high"), LanguageResx.GetLanResx("qingxi"), LanguageResx.GetLanResx("low") };
                    break;
                case "mid,low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi"), LanguageResx.GetLanResx("low") };
                    break;
                // Unlike getResolutionData, this list also has the "qingxi" label between the
                // original and low labels.
                case "low":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi"),LanguageResx.GetLanResx("low")};
                    break;
                case "mid":
                    data = new List<string>() { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi") };
                    break;
            }
            return data;
        }

        /// <summary>
        /// 根据清晰度类型获取清晰度
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string getShapness(int type)
        {
            // The cast accepts any int. A value that names no PlayVideoType member falls through
            // the switch and keeps "mid".
            string result = "mid";
            switch ((PlayVideoType)type)
            {
                // Origin is sent as "mid" as well, so origin and mid give the same string.
                case PlayVideoType.origin:
                    result = "mid";
                    break;
                case PlayVideoType.mid:
                    result = "mid";
                    break;
                case PlayVideoType.high:
                    result = "high";
                    break;
                case PlayVideoType.low:
                    result = "low";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Unlike getShapness, origin keeps its own label here, and unknown values fall back to the
        /// original-quality label.
        /// </summary>
        public static string getSharpnessText(int type)
        {
            string result = LanguageResx.GetLanResx("yuanhua");
            switch ((PlayVideoType)type)
            {
                case PlayVideoType.origin:
                    result = LanguageResx.GetLanResx("yuanhua");
                    break;
                case PlayVideoType.mid:
                    result = LanguageResx.GetLanResx("qingxi");
                    break;
                case PlayVideoType.high:
                    result = LanguageResx.GetLanResx("high");
                    break;
                case PlayVideoType.low:
                    result = LanguageResx.GetLanResx("low");
                    break;
            }
            return result;
        }

        // 在线视频根据不同的清晰度位置和在线视频不同的configId确定位置(高清configId=3，标清为2)
        //profile 代表所有清晰度的位置(表示高清的顺序)
        // 传入的configId为不同清晰度的值
        public static int getOnlineResolPosition(string profile,int id)
        {
            // Maps an online configId to an index for the given profile. For example,
            // "high,mid,low" with id 3 gives 3, and "mid,low" with id 3 gives 2. Any other id, or
            // any other profile, returns 0.
            int position = 0;
            if (profile == "high,mid,low")
            {
                if (id == 2)
                {
                    position = 2;
                }
                else if (id == 3)
                {
                    position = 3;
                }
            }
            else if (profile == "mid,low")
            {
                if (id == 2)
                {
                    position = 1;
                }
                else if (id == 3)
                {
                    position = 2;
                }
            }
            else if (profile == "low")
            {
                if (id == 2)
                {
                    position = 0;
                }
                else if (id == 3)
                {
                    position = 1;
                }
            }
            return position;
        }

        /// <summary>
        /// 通过WMI获取系统版本
        /// </summary>
        /// <returns></returns>
      
        public static string GetOS_Version()
        {
            // Default text returned when WMI throws or yields no instance.
            string os_version = "Windows 10";
            try
            {
                // The class name comes from the enum member name, so the query is for
                // Win32_OperatingSystem.
                ManagementClass wmi = new ManagementClass(WindowsAPIType.Win32_OperatingSystem.ToString());
                ManagementObjectCollection instances = wmi.GetInstances();

                foreach (ManagementObject mo in instances)
                {
                    //字符串截取,仅需显示Windows10 
                    //原WinName = Microsoft Windows 10 企业版|C:\Windows|\Device\Harddisk3\Partition4
                    os_version = mo[WindowsAPIKeys.Name.ToString()].ToString().Split('|')[0].Replace("Microsoft", "");
                    // Only the first instance is read. Removing "Microsoft" leaves the leading
                    // space before "Windows" in place.
                    break;
                }
            }
            catch { }
            // The empty catch means any WMI failure ends up here with the default text.
            return os_version;
        }
        
    }
}

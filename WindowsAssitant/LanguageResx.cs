/*
 * Keeps the UI language in the static m_curLan and looks up localized strings in
 * DorderixBaseForm's resource set, the same set its designer code reads. GetLanResx first applies
 * m_curLan to the calling thread's CurrentUICulture and then looks the key up in that culture.
 * Because CurrentUICulture is per thread, this lets lookups made on any thread follow m_curLan.
 * SwitchLanguage sets both the enum and the current thread's culture from a language code.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace WindowsAssitant
{
    public class LanguageResx
    {
        /// <summary>
        /// CN is 0, so default(Language) is Chinese.
        /// </summary>
        public enum Language{CN=0,EN,TW}

        public static Language  m_curLan = Language.CN; //当前语言
        public static string    m_sysLan = null;         //操作系统安装语言
        public static string    m_defaultLan = "";       //默认的语言

        /// <summary>
        /// Bound to DorderixBaseForm's resources, so keys must exist in that form's resx files or
        /// their culture variants.
        /// </summary>
        private static ComponentResourceManager res = new ComponentResourceManager(typeof(DorderixBaseForm));

        /// <summary>
        /// 得到中对应资源key的文本值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetLanResx(string key)
        {
            try
            {
                // A failure to set the culture is ignored, and the lookup goes on with whatever
                // culture the thread already had.
                setCurrentLanuage(GetLanguage());
            }
            catch (Exception)
            {
            } 
            // The resource manager falls back through parent cultures to the neutral resources,
            // and returns null if no level has the key.
            return res.GetString(key, System.Threading.Thread.CurrentThread.CurrentUICulture);
        }

        //设置当前语言
        public static void setCurrentLanuage(Language lan)
        {
            switch (lan)
            {
                case Language.CN:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    break;
                case Language.EN:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    break;
                case Language.TW:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                    break;
                default:
                    break;
            }
        }
        
        //获取当前语言
        public static Language GetLanguage()
        {
            return m_curLan;
        }

        public static void SwitchLanguage(string lan) 
        {
            if (string.IsNullOrEmpty(lan))
            {
                return;
            }
            // "zh", "en" and "zh-TW" map to CN, EN and TW. Any other non-empty code, such as "fr",
            // falls to the default branch and selects Chinese (zh-CN). A null or empty code
            // returns early and changes nothing.
            switch (lan)
            {
                case "zh":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    m_curLan = Language.CN;
                    break;
                case "en":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("en");
                    m_curLan = Language.EN;
                    break;
                case "zh-TW":
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-TW");
                    m_curLan = Language.TW;
                    break;
                default:
                    System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo("zh-CN");
                    m_curLan = Language.CN;
                    break;
            }
        }
    }
}

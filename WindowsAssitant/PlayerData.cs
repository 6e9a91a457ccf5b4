using System.Collections.Generic;
using System.Drawing;
using Newtonsoft.Json;

namespace WindowsAssitant
{
    /// <summary>
    /// 播放器维护的播放项
    /// </summary>
    public class playItem
    {
        public string name;
        public string type;
        public string fullpath;
        public string url;
        public string offlineurl;
        public string onlineurl;
    }

    /// <summary>
    /// 播放器状态数据
    /// </summary>
    public static class PlayDataInfo
    {
        //音量 -1为没有记录
        public static int oldVoice = -1;
        public static int muteVoice = 0;
        public static bool setVoice0 = false;
        public static bool downVoice0 = false;
        //主进程通知的文件状态
        public static bool DeviceFileExit = true;
        public static string fileNotExitPath = "";
        public static bool shareRemove = false;
        public static bool shareCancel = false;
        public static bool shareQuit = false;
        public static bool shareDirDel = false;
        public static bool shareNoPermit = false;
        public static bool pathNoePermit = false;
        public static bool IsTokenChange = false;
        public static string CanNotPlayMsg = "";
        //播放窗体最小化前的位置大小
        public static Rectangle PlayFormSize;

        /// <summary>
        /// 是否是视频
        /// </summary>
        public static bool IsVideo(playItem item)
        {
            return item != null && item.type == "video";
        }
    }

    /// <summary>
    /// 开始播放的参数，转成json传给播放库（present），没设置的不传
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PrePlayData
    {
        public int? display_disable;
        public string font_name;
        public int? font_size;
        public long? start_time;
        public int? startup_volume;
        public int? trackid;
        public string sn;
        public int? tranet;
        public int? logReport;
        public int? hardReport;
        public int? channelType;
        public int? speed;
        public int? subtitleDisable;
        public int? subtitlestream;
        public string externalsubtitle;

        public void setDisplay_disable(int value) { display_disable = value; }
        public void setFont_name(string value) { font_name = value; }
        public void setFont_size(int value) { font_size = value; }
        public void setStart_time(long value) { start_time = value; }
        public void setStartup_volume(int value) { startup_volume = value; }
        public void setTrackid(int value) { trackid = value; }
        public void setSn(string value) { sn = value; }
        public void setTranet(int value) { tranet = value; }
        public void setLogReport(int value) { logReport = value; }
        public void setHardReport(int value) { hardReport = value; }
        public void setChannelType(int value) { channelType = value; }
        public void setSpeed(int value) { speed = value; }
        public void setSubtitleDisable(int value) { subtitleDisable = value; }
        public void setsubtitlestream(int value) { subtitlestream = value; }
        public void setexternalsubtitle(string value) { externalsubtitle = value; }
    }

    /// <summary>
    /// 播放库回调带回的数据
    /// </summary>
    public class xmpcDataBack
    {
        public List<tracksInfo> tracks;
    }

    /// <summary>
    /// 音轨、字幕轨信息
    /// </summary>
    public class tracksInfo
    {
        public int id;
        public string type;
        public string title;
    }

    /// <summary>
    /// 轨道标题和界面位置，作字典的key
    /// </summary>
    public class TitleList
    {
        public string title;
        public int m_titleid;
    }

    /// <summary>
    /// 保存的字幕选择
    /// </summary>
    public class SubtitleDataBase
    {
        public int subtitletype;
        public int insubselid;
        public int insubtitleid;
        public int outsubselid;
        public string outsubpath;
    }
}

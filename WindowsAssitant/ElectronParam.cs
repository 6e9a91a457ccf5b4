using System.Collections.Generic;

namespace WindowsAssitant
{
    #region 主进程发来的指令
    /// <summary>
    /// 指令基类，只取command判断指令类型
    /// </summary>
    public class FromElectronParamBase
    {
        public string command;
    }

    /// <summary>
    /// 播放列表 mediaList
    /// </summary>
    public class medialistParamFromE
    {
        public Data data;
        public class Data
        {
            public string url;
            public string sn;
            public string token;
            public string user;
            public string user_id;
            public string shareid;
            public string clentLinkType;
            public string resoultion;
            public string offlineurl;
            public bool isbaseone_relay;
            public bool isSadp;
            public bool isShare;
            public bool isofftrancode;
            public int track_report;
            public int hard_decode;
            public int subreqcode;
            public int index;
            public List<outsubtitleObj> outsubtitle;
            public List<playObject> list;
        }
    }

    /// <summary>
    /// 环境参数 envInfo
    /// </summary>
    public class envInfoParamFromE
    {
        public envObject data;
    }

    /// <summary>
    /// 播放器媒体状态通知 mediaNoti
    /// </summary>
    public class mediaNotiParamFromE
    {
        public Data data;
        public class Data
        {
            public int code;
            public string args;
        }
    }

    /// <summary>
    /// 语言 SetLanguage/GetLanguage
    /// </summary>
    public class languageSetParamFromE
    {
        public Data data;
        public class Data
        {
            public string lan;
        }
    }

    /// <summary>
    /// 日志开关 logSet
    /// </summary>
    public class logSetParamFromE
    {
        public Data data;
        public class Data
        {
            public int status;
            public string logDirname;
        }
    }

    /// <summary>
    /// heic转换 heicChange
    /// </summary>
    public class heicParamFromE
    {
        public Data data;
        public class Data
        {
            public string hpath;
            public string dpath;
        }
    }

    /// <summary>
    /// 缩略图 createThumbnail
    /// </summary>
    public class thumbnailParamFromE
    {
        public Data data;
        public class Data
        {
            public string spath;
            public string dpath;
            public int param1;
            public int param2;
        }
    }

    /// <summary>
    /// 路径 refreshDir/deleteDir
    /// </summary>
    public class pathParamFromE
    {
        public Data data;
        public class Data
        {
            public string path;
        }
    }

    /// <summary>
    /// 路径数组 refreshPathArray
    /// </summary>
    public class PathArrayParam
    {
        public Data data;
        public class Data
        {
            public List<string> pathArray;
        }
    }

    /// <summary>
    /// 图片方向 getPicDirection
    /// </summary>
    public class picDirectionParamFromE
    {
        public Data data;
        public class Data
        {
            public string path;
        }
    }

    /// <summary>
    /// 开机自启 setAutoStartUp
    /// </summary>
    public class autoStartUpParamFromE
    {
        public Data data;
        public class Data
        {
            public bool IsAutoStartUp;
        }
    }

    /// <summary>
    /// 开关设置 quickSet/UACSet
    /// </summary>
    public class sysSetParamFromE
    {
        public Data data;
        public class Data
        {
            public bool status;
        }
    }

    /// <summary>
    /// 桌面快捷方式 optShortIcon
    /// </summary>
    public class OptShortIconRecv
    {
        public Data data;
        public class Data
        {
            public string target;
            public int mode;
        }
    }

    /// <summary>
    /// 虚拟目录显示 setsysvitualdir
    /// </summary>
    public class SetSysVitualDirRecv
    {
        public Data data;
        public class Data
        {
            public bool isshow;
            public string target;
        }
    }

    /// <summary>
    /// 虚拟目录修改 modsysvitualdir
    /// </summary>
    public class ModSysVitualDirRecv
    {
        public Data data;
        public class Data
        {
            public string target;
        }
    }

    /// <summary>
    /// 同步路径 sendSyncPath
    /// </summary>
    public class SendSyncPathRecv
    {
        public Data data;
        public class Data
        {
            public string syncpath;
        }
    }

    /// <summary>
    /// 同步完成 SyncSuccess
    /// </summary>
    public class SyncSuccessRecv
    {
        public Data data;
        public class Data
        {
            public string path;
        }
    }

    /// <summary>
    /// 离线码流 offlinevideo
    /// </summary>
    public class VideoOfflineRecv
    {
        public Data data;
        public class Data
        {
            public int errorcode;
            public string offlinepath;
            public string reqPath;
            public string profile;
            public string resoultion;
            public string status;
            public string hashpath;
            public List<DevInSubtitle> subtitle;
        }
    }

    /// <summary>
    /// 外挂字幕列表 outsubtitle
    /// </summary>
    public class VideoOutSubtitleRecv
    {
        public Data data;
        public class Data
        {
            public int errorcode;
            public List<outsubtitleObj> outsubtitle;
        }
    }

    /// <summary>
    /// 在线转码切换/seek结果 onlineplayorseek
    /// </summary>
    public class OnlineSeekOrPlayRecv
    {
        public Data data;
        public class Data
        {
            public int playOrSeekCode;
            public int seek;
            public string reqPath;
        }
    }

    /// <summary>
    /// 停止在线转码结果 stoponeline
    /// </summary>
    public class StopOnelineRecv
    {
        public Data data;
        public class Data
        {
            public int errorcode;
            public string path;
        }
    }

    /// <summary>
    /// 外挂字幕下载结果 downloadsub
    /// </summary>
    public class DownloadSubCallParam
    {
        public Data data;
        public class Data
        {
            public string srcpath;
            public int errorcode;
        }
    }
    #endregion

    #region 回复主进程
    /// <summary>
    /// 回复基类
    /// </summary>
    public class ToElectronParamBase
    {
        public string command;
        public int code;
        public string msg;
        public object data;
    }

    /// <summary>
    /// 拖拽路径回复 GetDragPath
    /// </summary>
    public class NotifyParamToE
    {
        public string command;
        public int code;
        public string msg;
        public PathData data;
        public class PathData
        {
            public string path;
        }
        public NotifyParamToE()
        {
            data = new PathData();
        }
    }

    /// <summary>
    /// 播放进度、码流请求（stdout和mediaList回复）
    /// </summary>
    public class onlineBackData
    {
        public string path;
        public int playtime;
        public string sharpness;
        public int seek;
        public string type;
        public string sn;
        public string shareid;
        public string currentpath;
        public bool needstoptrancode;
    }

    /// <summary>
    /// 停止在线转码（stdout）
    /// </summary>
    public class StopOnlineData
    {
        public string path;
        public string sn;
        public string shareid;
    }

    /// <summary>
    /// 分享文件请求（stdout）
    /// </summary>
    public class shareBackData
    {
        public string path;
        public string sn;
        public string shareid;
    }
    #endregion

    #region 播放列表和环境
    /// <summary>
    /// 主进程的播放项
    /// </summary>
    public class playObject
    {
        public string name;
        public string type;
        public string fullPath;
    }

    /// <summary>
    /// 环境参数
    /// </summary>
    public class envObject
    {
        public string url;
        public string sn;
        public string token;
        public string user;
        public string user_id;
        public string shareid;
        public string clentLinkType;
        public string resolution;
        public string supportReso;
        public string currentvideostatus;
        public string hashpath;
        public bool isbaseone_relay;
        public bool isSadp;
        public bool isShare;
        public bool isofftrancode;
        public bool isonlinetrancode;
        public int track_report;
        public int hard_decode;
        public int subreqcode;
        public List<outsubtitleObj> outsubtitle;
        public List<DevInSubtitle> devsubtitle;
    }

    /// <summary>
    /// 外挂字幕
    /// </summary>
    public class outsubtitleObj
    {
        public string path;
    }

    /// <summary>
    /// 设备转码的内挂字幕
    /// </summary>
    public class DevInSubtitle
    {
        public string name;
        public string file_name;
    }
    #endregion
}

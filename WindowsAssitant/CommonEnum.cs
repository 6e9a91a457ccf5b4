namespace WindowsAssitant
{
    /// <summary>
    /// 适配进程收到的指令类型，名字就是json里的command
    /// </summary>
    public enum CommandType
    {
        SADPMsg,
        heartBeat,
        SetDragName,
        GetDragPath,
        mediaList,
        stoponeline,
        onlineplayorseek,
        downloadsub,
        queryPlayer,
        envInfo,
        mediaNoti,
        querySysClipBoard,
        clearSysClipBoard,
        heicChange,
        refreshDir,
        refreshPathArray,
        deleteDir,
        createThumbnail,
        setAutoStartUp,
        getAutoStartUp,
        getPicDirection,
        SetLanguage,
        logSet,
        GetLanguage,
        quickSet,
        quickGet,
        UACGet,
        UACSet,
        offlinevideo,
        outsubtitle,
        optShortIcon,
        setsysvitualdir,
        modsysvitualdir,
        sendSyncPath,
        SyncSuccess
    }

    /// <summary>
    /// 回复的错误码，以数字发给主进程（code）
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        CommandError,
        ParamError,
        SADPError,
        mediaError,
        heicError,
        createThumbnailError,
        clipboardIsNull,
        clipboardError,
        refreshError,
        deleteError,
        autostartupError,
        quickError,
        uacError,
        OptShortIconError,
        SetSysVitualDirError,
        ModSysVitualDirError,
        SendSyncPathError
    }

    /// <summary>
    /// 分辨率切换状态
    /// </summary>
    public enum ChangeReslutionStatus
    {
        normal,
        changing,
        finish
    }

    /// <summary>
    /// 主进程通知播放器的媒体状态（mediaNoti的code）
    /// </summary>
    public enum medianotiCode
    {
        fileNormal = 0,
        fileErr,
        shareRemove,
        shareCancel,
        shareQuit,
        shareDirDel,
        shareNoPermit,
        pathNoPermit,
        tokenErr,
        close
    }

    /// <summary>
    /// 播放的码流类型 0原画 1高清 2清晰 3省流
    /// </summary>
    public enum PlayVideoType
    {
        origin = 0,
        high = 1,
        mid = 2,
        low = 3
    }

    /// <summary>
    /// 切换视频时的播放状态（DataInfoManager.currentPlayerStatus）：0初始化 -1点了上一个 1点了下一个
    /// </summary>
    public enum PlayerStatus
    {
        Init = 0,
        Pre = -1,
        Next = 1
    }

    /// <summary>
    /// 点击下一个时记下的播放状态
    /// </summary>
    public enum PlayerStatusType
    {
        next = 1
    }

    /// <summary>
    /// 内挂字幕列表的播放类型（videoPlayType）
    /// </summary>
    public enum PlayType
    {
        PLAY_MUSIC_TYPE = 1,
        PLAY_SET_TYPE = 2,
        PLAY_MIX_DATA_TYPE = 3
    }

    /// <summary>
    /// 在线转码码流类型，和PlayVideoType的高清、清晰、省流对应
    /// </summary>
    public enum VideoPlayCodeType
    {
        onlineHD = 1,
        onlineSD = 2,
        Other = 3
    }

    /// <summary>
    /// 播放库返回的错误码（errcode）
    /// </summary>
    public enum PlayerError
    {
        UnKnowError,
        SysError,
        ParamError,
        NoSuchFile,
        Busy,
        NetError,
        FormatError
    }
}

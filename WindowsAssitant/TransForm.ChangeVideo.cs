/*
 * Handles the main process's transcode reply and the error notices that follow it. ChangeVideo
 * first stores the offline and online URLs on m_playitem. It then sets
 * DataInfoManager.videoPlayType, currentSelectType and m_resolutionselID from the environment
 * flags, picks a matching play URL, and either runs init or restores the file's saved state from
 * Database and starts the native player with a JSON settings object. Type 1 pairs with "high",
 * type 2 with the offline file or "mid", type 3 with "low", and 0 means the original file. The
 * decision must run before the URL choice and the player start, because both read the same static
 * fields. FileNotExitUi, OnLineChnageErrorUi, OnLineChnageCode and GetOutSub redraw the window for
 * a missing file, a failed resolution switch and a subtitle fetch result.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WindowsAssitant.Properties;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Web;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Takes object so it can be handed a boxed reply; the work runs in three phases: choose
        /// the play mode, build playurl from that mode, then start playback according to
        /// currentPlayerStatus (Init, Next or Pre).
        /// </summary>
        public void ChangeVideo(object o)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"收到主进程获取离线转码的通知");
            // The cast throws InvalidCastException if o is not a VideoOfflineRecv, and nothing in
            // this method catches it; a null o gets past the cast and fails on the next member
            // access.
            VideoOfflineRecv videoofflineRecv = (VideoOfflineRecv)o;
            // These two flags are passed on only by the init call in the Init branch; the Next and
            // Pre branches build their settings without them.
            bool isUseOffline = false;
            bool isUseOnline = false;
             string offlinepath = videoofflineRecv.data.offlinepath;
            // A negative errorcode skips the whole mode decision and falls through to plain
            // playback of the original file with resolution 0.
            int code = videoofflineRecv.data.errorcode;

            // offlineurl is overwritten on every reply, while onlineurl is replaced only when
            // hashpath is non-empty, so an earlier online URL survives a reply that carries no
            // hashpath; OnLineChnageCode later plays onlineurl after a successful switch.
            m_playitem.offlineurl = DataInfoManager.makeUrl(offlinepath);
            if (!string.IsNullOrEmpty(videoofflineRecv.data.hashpath))
            {
                m_playitem.onlineurl = DataInfoManager.makeUrl(videoofflineRecv.data.hashpath + "//hls.m3u8");
            }
            // Default URL is the original file; every branch of the URL phase below assigns
            // playurl again, so this value is only a starting point.
            string playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
            if (code >= 0)
            {
                //判断播放状态，是否是首次打开
                //判断是否播放过，如果没有，可以直接强制播放离线或者在线
                if (DataInfoManager.videoPlayType == -1)
                {
                    // A videoPlayType of -1 means no mode has been chosen yet in this session, so
                    // a transcoded stream may be forced without regard to earlier choices.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "首次播放"+DataInfoManager.videoPlayType.ToString());
                    // Only the relay case or the two listed link types may start on a transcoded
                    // stream; every other link starts on the original file with selection id 0.
                    if ((DataInfoManager.getEnvObj().isbaseone_relay || DataInfoManager.getEnvObj().clentLinkType == "saorbweb") || DataInfoManager.getEnvObj().clentLinkType == "satutk")
                    {
                        //无卡和nba情况，首次播放直接判断离线转码
                        if (DataInfoManager.getEnvObj().isofftrancode)
                        {
                            // Offline transcoding wins over online when both flags are set; the
                            // selection id is 2 when supportReso contains "high" and 1 otherwise,
                            // e.g. a list offering only "low" and "mid" gives 1.
                            isUseOffline = true;
                            DataInfoManager.videoPlayType = (int)PlayVideoType.mid;
                            DataInfoManager.currentSelectType = (int)PlayVideoType.mid;
                            if(DataInfoManager.getEnvObj().supportReso.Contains("high"))
                            {
                                DataInfoManager.m_resolutionselID = 2;
                            }
                            else
                            {
                                DataInfoManager.m_resolutionselID = 1;
                            }

                        }
                        else if(DataInfoManager.getEnvObj().isonlinetrancode)
                        {
                            // Online playback on first open needs both the "mid" entry and a
                            // currentvideostatus of "ready"; missing either drops the mode to 0
                            // (original file).
                            if(DataInfoManager.getEnvObj().supportReso.Contains("mid")){ 
                                if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                                {
                                    isUseOnline = true;
                                    DataInfoManager.videoPlayType = (int)PlayVideoType.mid;
                                    DataInfoManager.currentSelectType = (int)PlayVideoType.mid;
                                    if(DataInfoManager.getEnvObj().supportReso.Contains("high"))
                                    {
                                        DataInfoManager.m_resolutionselID = 2;
                                    }
                                    else
                                    {
                                        DataInfoManager.m_resolutionselID = 1;
                                    }
                                }
                                else
                                {
                                    isUseOffline = false;
                                    isUseOnline = false;
                                    DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                                    DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                                }
                            }
                            else
                            {
                                isUseOffline = false;
                                isUseOnline = false;
                                DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                                DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                            }

                        }
                        else
                        {
                            isUseOffline = false;
                            isUseOnline = false;
                            DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                            DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                        }


                    }
                    else
                    {
                        //星域或者客户端播放的情况
                        isUseOffline = false;
                        isUseOnline = false;
                        DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                        DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                        DataInfoManager.m_resolutionselID = 0;
                    }
                }
                else
                {
                    // On a later reply the mode chosen before decides what is kept: type 2 stays
                    // transcoded if the device still allows it, types 1 and 3 stay online,
                    // anything else goes back to the original.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "非首次播放"+DataInfoManager.videoPlayType.ToString());
                    //此时说明已经播放过了，已经离线转码请求过一次了
                    if (DataInfoManager.videoPlayType == (int)PlayVideoType.mid)
                    {
                        //可以继续强制播放离线
                        if (DataInfoManager.getEnvObj().isofftrancode)
                        {
                            // Same resolution rule as on first open: id 2 if "high" is offered,
                            // else 1.
                            if (DataInfoManager.getEnvObj().supportReso.Contains("high")) {
                                DataInfoManager.m_resolutionselID = 2;
                            }
                            else
                            {
                                DataInfoManager.m_resolutionselID = 1;
                            }
                                isUseOffline = true;
                          
                        }
                        else if(DataInfoManager.getEnvObj().isonlinetrancode)
                        {
                            if (DataInfoManager.getEnvObj().supportReso.Contains("mid"))
                            {
                                if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                                {
                                    // For online type 2 the selection id comes from
                                    // ToolManager.getOnlineResolPosition, given the offered
                                    // resolutions and the current type.
                                    DataInfoManager.m_resolutionselID = ToolManager.getOnlineResolPosition(DataInfoManager.getEnvObj().supportReso, DataInfoManager.videoPlayType);
                                    isUseOnline = true;
                                }
                                else
                                {
                                    // Falling back resets type, selection id and currentSelectType
                                    // together, so the resolution button and the URL phase both
                                    // see mode 0.
                                    DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                                    DataInfoManager.m_resolutionselID = 0;
                                    DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                                }
                            }
                            else
                            {
                                DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                                DataInfoManager.m_resolutionselID = 0;
                                DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                            }
                        }
                        else
                        {
                            DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                            DataInfoManager.m_resolutionselID = 0;
                            DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                        }
                    }
                    else if (DataInfoManager.videoPlayType == (int)PlayVideoType.high || DataInfoManager.videoPlayType == (int)PlayVideoType.low)
                    {
                        //意味在线播放成功过，根据当前的播放状态，继续强制播放
                        if (DataInfoManager.getEnvObj().isonlinetrancode)
                        {
                            // Types 1 and 3 need a ready online transcode; type 1 also needs
                            // "high" and type 3 needs "low" among the offered resolutions.
                            if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                            {
                                if (DataInfoManager.videoPlayType == (int)PlayVideoType.high && DataInfoManager.getEnvObj().supportReso.Contains("high"))
                                {
                                    isUseOnline = true;
                                    // Type 1 always maps to selection id 1, while type 3 asks
                                    // getOnlineResolPosition for its position.
                                    DataInfoManager.m_resolutionselID = 1;
                                }
                                else if(DataInfoManager.videoPlayType == (int)PlayVideoType.low && DataInfoManager.getEnvObj().supportReso.Contains("low"))
                                {
                                    isUseOnline = true;
                                    DataInfoManager.m_resolutionselID = ToolManager.getOnlineResolPosition(DataInfoManager.getEnvObj().supportReso, DataInfoManager.videoPlayType); 
                                }
                                else
                                {
                                    // Here only the selection id resets, and videoPlayType stays 1
                                    // or 3; the URL phase then still plays the original file,
                                    // because it repeats the same Contains check. For example,
                                    // type 1 without "high" gives id 0 here and fullpath below.
                                    DataInfoManager.m_resolutionselID = 0;
                                }
                            }
                            else
                            {
                                DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                                DataInfoManager.m_resolutionselID = 0;
                                DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                            }
                        }
                        else
                        {
                            DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                            DataInfoManager.m_resolutionselID = 0;
                            DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                        }
                        
                    }
                    else
                    {
                        // Any other earlier type, including 0, goes back to the original file.
                        isUseOffline = false;
                        isUseOnline = false;
                        DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                        DataInfoManager.m_resolutionselID = 0;
                        DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
                    }
                }
            }
            else
            {
                // A failed reply always means the original file at selection id 0.
                DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
                DataInfoManager.m_resolutionselID = 0;
                DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
            }

            // The resolution button is updated from the decided type before the URL is chosen, so
            // the UI reflects the mode even if playback later fails.
            setResoltionBtn(DataInfoManager.videoPlayType);

            // The URL phase checks the flags again so that the URL always agrees with the mode;
            // e.g. type 2 uses offlinepath when offline transcoding is on, and otherwise the HLS
            // playlist under hashpath only if "mid" is offered and the status is "ready".
            if (DataInfoManager.videoPlayType == (int)PlayVideoType.origin)
            {
                playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
            }
            else if (DataInfoManager.videoPlayType == (int)PlayVideoType.mid)
            {
                if (DataInfoManager.getEnvObj().isofftrancode)
                {
                    // Builds the same value stored in m_playitem.offlineurl above.
                    playurl = DataInfoManager.makeUrl(offlinepath);
                }
                else if (DataInfoManager.getEnvObj().isonlinetrancode)
                {
                    if (DataInfoManager.getEnvObj().supportReso.Contains("mid"))
                    {
                        if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                        {
                            // The playlist URL is built from hashpath with "//hls.m3u8" appended,
                            // the same form stored as onlineurl.
                            playurl = DataInfoManager.makeUrl(videoofflineRecv.data.hashpath + "//hls.m3u8");
                        }
                        else
                        {
                            playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                        }
                    }
                    else
                    {
                        playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                    }
                }
                else
                {
                    playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }
            }
            else if (DataInfoManager.videoPlayType == (int)PlayVideoType.high)
            {
                if (DataInfoManager.getEnvObj().isonlinetrancode)
                {
                    if (DataInfoManager.getEnvObj().supportReso.Contains("high"))
                    {
                        if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                        {
                            // Type 1 plays the online playlist only while "high" is offered and
                            // the video is ready; otherwise it plays the original file.
                            playurl = DataInfoManager.makeUrl(videoofflineRecv.data.hashpath + "//hls.m3u8");
                        }
                        else
                        {
                            playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                        }
                    }
                    else
                    {
                        playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                    }
                }
                else
                {
                    playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }
                
            }
            else if (DataInfoManager.videoPlayType == (int)PlayVideoType.low)
            {
                // Type 3 needs online transcoding and a "low" entry before the playlist is used.
                if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("low"))
                {
                    if (DataInfoManager.getEnvObj().currentvideostatus == "ready")
                    {
                        playurl = DataInfoManager.makeUrl(videoofflineRecv.data.hashpath + "//hls.m3u8");
                    }
                    else
                    {
                        playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                    }
                }
                else
                {
                    playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }
            }
            else
            {
                playurl = DataInfoManager.makeUrl(m_playitem.fullpath);
            }

            //<1>判断是init初始化界面还是点击下一个/上一个进行播放
            if (DataInfoManager.currentPlayerStatus == (int)PlayerStatus.Init)
            {
                // The first open hands everything to init: the saved start time, the window
                // handle, the last volume, the track and subtitle ids, the external subtitle path
                // and the two mode flags; the tooltip and layout steps below follow it.
                // Title, the file's saved track and subtitle choices and the startup volume are
                // set up as in the Next and Pre branches.
                string filename = FormatFileName(m_playitem.name);
                this.nanelb.Text = filename;
                label1.Text = filename;
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    DataInfoManager.m_tracktitle = Database.GetTrackTitle(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_trackid = Database.GetTrackId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_selectid = Database.GetTrackSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubpath = Database.GetOutSubtitlePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubselectID = Database.GetInSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubtitleID = Database.GetInSubtitleId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubselectID = Database.GetOutSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.subtitleType = Database.GetSubTypeId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                }
                if (PlayDataInfo.oldVoice == -1)
                {
                    PlayDataInfo.oldVoice = 50;
                }
                else
                {
                    ismute = PlayDataInfo.oldVoice == 0;
                    setVoiceBackGround(ismute);
                }
                dorderixVoiceProgress1.Value = PlayDataInfo.oldVoice;
                setVoiceTextLocation(PlayDataInfo.oldVoice);
                voicetext.Text = PlayDataInfo.oldVoice.ToString();
                init(m_playitem, oldPlayTime, videoForm.Gethande(), PlayDataInfo.oldVoice,DataInfoManager.m_trackid,DataInfoManager.m_insubtitleID,
                    DataInfoManager.m_outsubpath,isUseOffline,isUseOnline);
                // A window opened again after its end screen stopped timer1 needs it running again.
                timer1.Start();
                this.DoubleBuffered = true;
                // All button tooltips are set up with localized text from LanguageResx using the
                // same timing arguments.
                ShowControlTip(toolTiplast, 5000, 1000, 500, true, lastPlayerButton, LanguageResx.GetLanResx("last"));
                ShowControlTip(toolTipvoice, 5000, 1000, 500, true, voicePlayerButton, LanguageResx.GetLanResx("voice"));
                ShowControlTip(toolTipnext, 5000, 1000, 500, true, nextPlayerButton, LanguageResx.GetLanResx("next"));
                ShowControlTip(toolTipplay, 5000, 1000, 500, true, beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
                ShowControlTip(toolTipFull, 5000, 1000, 500, true, allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                ShowControlTip(toolTipmin, 5000, 1000, 500, true, dorderixPlayerButton1, LanguageResx.GetLanResx("minimize"));
                ShowControlTip(toolTipclose, 5000, 1000, 500, true, closePlayerButton, LanguageResx.GetLanResx("closeButton"));
                ShowControlTip(toolTipmax, 5000, 1000, 500, true, maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                //判断翻译
                if (this.Width == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width && this.Height == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
                {
                    // When the window exactly fills the primary screen's working area it counts as
                    // maximized, so the maximize button's tooltip shows the restore text instead.
                    toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("dismaxmize"));
                }
                else
                {
                    toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                }
                //控制按钮
                int playIndex = DataInfoManager.getPlayIndex();
                // Previous/next controls are arranged from the list size and the current play
                // index.
                ShowUIByVideoCount(m_medialist.Count, playIndex);
                // Centers label3 in the window, e.g. a 1280x720 window with a 200x40 label places
                // it at (540, 340).
                label3.Location = new System.Drawing.Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                
                // The speed and audio channel menus are filled only on the Init path; the Next and
                // Pre branches keep the items already added.
                addSpeedItem();
                addAudioChannelItem();
            }
            else if (DataInfoManager.currentPlayerStatus == (int)PlayerStatus.Pre)
            {
                // Pre branch: restores this file's saved settings from Database and starts the
                // native player directly instead of going through init.
                string filename;
                int saveTime;
                long seektime;
                IntPtr intPtr = IntPtr.Zero;
                // Video files show the track, speed, resolution and subtitle controls; anything
                // else hides them and switches videoForm to its music background.
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    // Each stored flag hides its hint button once it is recorded; newtipBtn is
                    // only ever hidden here and is never shown again by this branch.
                    bool hasRecord = Database.selectInI();
                    bool offlineTip = Database.selectOfflineTip();
                    bool outsubtitleTip = Database.selectOutSubTip();
                    if (hasRecord)
                    {
                        voicetipBtn.Visible = false;
                    }
                    else
                    {
                        voicetipBtn.Visible = true;
                    }

                    if (offlineTip)
                    {
                        newtipBtn.Visible = false;
                    }

                    if (outsubtitleTip)
                    {
                        newtpBtnSb.Visible = false;
                    }
                    else
                    {
                        newtpBtnSb.Visible = true;
                    }

                    trackBtn.Visible = true;
                    speedBtn.Visible = true;
                    resoltionBtn.Visible = true;
                    subtitleBtn.Visible = true;
                    videoForm.setmusicbackupNULL();
                }
                else
                {
                    trackBtn.Visible = false;
                    speedBtn.Visible = false;
                    voicetipBtn.Visible = false;
                    newtpBtnSb.Visible = false;
                    newtipBtn.Visible = false;
                    resoltionBtn.Visible = false;
                    subtitleBtn.Visible = false;
                    videoForm.setmusicbackup();
                }
                // The formatted name goes to both the title label and label1.
                filename = FormatFileName(m_playitem.name);
                this.nanelb.Text = filename;
                label1.Text = filename;
                // Non-video items keep these zeros, so they always start from the beginning.
                saveTime = 0;
                seektime = 0;
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    // Every restored value is keyed by user, full path and sn, and all of them
                    // overwrite the DataInfoManager fields before the play settings are built from
                    // those fields.
                    saveTime = Database.GetVideoTime(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_tracktitle = Database.GetTrackTitle(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_trackid = Database.GetTrackId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_selectid = Database.GetTrackSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubpath = Database.GetOutSubtitlePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubselectID = Database.GetInSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubtitleID = Database.GetInSubtitleId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubselectID = Database.GetOutSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.subtitleType = Database.GetSubTypeId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    // The saved time is in seconds and the player takes milliseconds: 90 becomes
                    // 90000; multiplying by 1000L makes the product a long, so a large saved time
                    // cannot overflow int.
                    seektime = saveTime * 1000L;
                }
                try
                {
                    videoForm.Gethande();
                    //如果是保存过这个视频，读取保存的昨天进行跳转
                    PrePlayData play = new PrePlayData();
                    if (!PlayDataInfo.IsVideo(m_playitem))
                    {
                        // Non-video items turn off the display output.
                        play.setDisplay_disable(1);
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "xxxxx播放url=" + playurl);
                    // The URL is passed as a NUL-terminated UTF-8 buffer: for "abc" the buffer
                    // holds 4 bytes, with the 0 written at offset 3; the finally block frees it.
                    byte[] urlBytes = Encoding.UTF8.GetBytes(playurl);
                    intPtr = Marshal.AllocHGlobal(urlBytes.Length + 1);
                    Marshal.Copy(urlBytes, 0, intPtr, urlBytes.Length);
                    Marshal.WriteByte(intPtr, urlBytes.Length, 0);
                    // The .ttc font file is used when present; otherwise the .ttf file of the same
                    // name is used.
                    if (!File.Exists("C:\\WINDOWS\\Fonts\\msyh.ttc"))
                    {
                        play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttf");
                    }
                    else
                    {
                        play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttc");
                    }
                    //16 24 32
                    play.setFont_size(24);
                    // The start position is in milliseconds; 0 starts from the beginning.
                    play.setStart_time(seektime);

                    //设置trackId
                    play.setTrackid(DataInfoManager.m_trackid);

                    //环境设置
                    String playSN = DataInfoManager.GetSn();
                    // Serial number, network type and the two reporting switches come from
                    // DataInfoManager and are copied onto the settings object unchanged.
                    int playNetType = DataInfoManager.GetNetType();
                    int playLogReport = DataInfoManager.GetLogReporter();
                    int playDecodeReport = DataInfoManager.GetDecodeReporter();

                    play.setSn(playSN);
                    play.setTranet(playNetType);
                    play.setLogReport(playLogReport);
                    play.setHardReport(playDecodeReport);
                    //聲道設置
                    play.setChannelType(DataInfoManager.channel_type);
                    //播放速度设置
                    play.setSpeed(DataInfoManager.speed_vaule);
                    //设置字幕
                    if (!DataInfoManager.isOpenSubtitle)
                    {
                        // Turning subtitles off does not skip the subtitle setup below; the stream
                        // and file are still configured.
                        play.setSubtitleDisable(1);
                    }

                    // A subtitleType of 1 uses the external subtitle file stored for this video.
                    if (DataInfoManager.subtitleType == 1)
                    {
                        setPlayObjSubtitle(play,DataInfoManager.m_outsubpath);
                    }
                    else
                    {
                        // When the chosen mode uses a transcoded stream, the embedded subtitle
                        // stream is set to -1 and the device-side subtitle file at m_outsubpath is
                        // used instead; otherwise the restored embedded subtitle id is used.
                        if (isUseTrancode(DataInfoManager.videoPlayType))
                        {
                            play.setsubtitlestream(-1);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件2");
                            setPlayObjSubtitle(play, DataInfoManager.m_outsubpath);
                        }
                        else
                        {
                           play.setsubtitlestream(DataInfoManager.m_insubtitleID);
                        }
                        
                    }


                    // An oldVoice of -1 means no volume has been recorded yet, so playback starts
                    // at 50 and that value is stored; 0 shows the muted icon and any other value
                    // the unmuted one.
                    if (PlayDataInfo.oldVoice == -1)
                    {
                        play.setStartup_volume(50);
                        PlayDataInfo.oldVoice = 50;
                    }
                    else
                    {
                        if (PlayDataInfo.oldVoice == 0)
                        {
                            ismute = true;
                            setVoiceBackGround(ismute);
                        }
                        else
                        {
                            ismute = false;
                            setVoiceBackGround(ismute);
                        }
                        play.setStartup_volume(PlayDataInfo.oldVoice);
                    }


                    // Serialized here, after every setter, so the JSON carries all the settings
                    // above.
                    string playjson = JsonConvert.SerializeObject(play);

                    //设置声音滑动播放条到上次记录的值
                    dorderixVoiceProgress1.Value = PlayDataInfo.oldVoice;
                    //更新声音数字位置
                    setVoiceTextLocation(PlayDataInfo.oldVoice);
                    // The volume slider, its label position and its text all show the same
                    // oldVoice value used as the startup volume.
                    voicetext.Text = PlayDataInfo.oldVoice.ToString();


                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "装换的json字符串为" + playjson);
                    // The native call receives the UTF-8 buffer, the window handle and the JSON
                    // settings; its return value is not checked, and timer1 starts right after to
                    // drive the progress updates.
                    xmpcInterface.xmpc_play(intPtr, videoForm.Gethande(), playjson);
                    timer1.Start();

                }
                catch (Exception ee)
                {
                    // Any exception is only logged; playback is not started, and the finally block
                    // still runs.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "点击上一个错误" + ee.ToString());
                }finally
                {
                    // intPtr stays Zero if the allocation never happened, so the buffer is freed
                    // only when it was allocated, and at most once.
                    if (intPtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(intPtr);
                    }
                }
            }
            else if (DataInfoManager.currentPlayerStatus == (int)PlayerStatus.Next)
            {
                // Next branch: the same restore-and-play sequence as the Pre branch, with videoForm's
                // music background cleared first for video items.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下一个的url" + playurl);
                string filename;
                int saveTime;
                long seektime;
                IntPtr intPtr = IntPtr.Zero;
                // Video items get the full control set and the hint buttons based on the stored
                // flags, as in the Pre branch.
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    videoForm.setmusicbackupNULL();
                    bool hasRecord = Database.selectInI();
                    bool offlineTip = Database.selectOfflineTip();
                    bool outsubtitleTip = Database.selectOutSubTip();
                    if (hasRecord)
                    {
                        voicetipBtn.Visible = false;
                    }
                    else
                    {
                        voicetipBtn.Visible = true;
                    }

                    if (offlineTip)
                    {
                        newtipBtn.Visible = false;


                    }

                    if (outsubtitleTip)
                    {
                        newtpBtnSb.Visible = false;
                    }
                    else
                    {
                        newtpBtnSb.Visible = true;
                    }

                    trackBtn.Visible = true;
                    speedBtn.Visible = true;
                    resoltionBtn.Visible = true;
                    subtitleBtn.Visible = true;
                }
                else
                {
                    trackBtn.Visible = false;
                    speedBtn.Visible = false;
                    voicetipBtn.Visible = false;
                    newtpBtnSb.Visible = false;
                    newtipBtn.Visible = false;
                    resoltionBtn.Visible = false;
                    subtitleBtn.Visible = false;
                    videoForm.setmusicbackup();
                }
                filename = FormatFileName(m_playitem.name);
                this.nanelb.Text = filename;
                label1.Text = filename;
                saveTime = 0;
                seektime = 0;
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    // Restores the saved position, track and subtitle choices for this user, path
                    // and sn before the settings object is built.
                    saveTime = Database.GetVideoTime(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_tracktitle = Database.GetTrackTitle(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_trackid = Database.GetTrackId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_selectid = Database.GetTrackSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubpath = Database.GetOutSubtitlePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubselectID = Database.GetInSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubtitleID = Database.GetInSubtitleId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubselectID = Database.GetOutSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.subtitleType = Database.GetSubTypeId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    seektime = saveTime * 1000L;
                }
                try
                {
                    videoForm.Gethande();
                    //如果是保存过这个视频，读取保存的昨天进行跳转
                    PrePlayData play = new PrePlayData();
                    if (!PlayDataInfo.IsVideo(m_playitem))
                    {
                        play.setDisplay_disable(1);
                    }

                byte[] urlBytes = Encoding.UTF8.GetBytes(playurl);
                // Same NUL-terminated UTF-8 buffer as in the Pre branch, released in the finally
                // block below.
                intPtr = Marshal.AllocHGlobal(urlBytes.Length + 1);
                Marshal.Copy(urlBytes, 0, intPtr, urlBytes.Length);
                Marshal.WriteByte(intPtr, urlBytes.Length, 0);
                if (!File.Exists("C:\\WINDOWS\\Fonts\\msyh.ttc"))
                {
                    play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttf");
                }
                else
                {
                    play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttc");
                }
                //16 24 32
                play.setFont_size(24);
                play.setStart_time(seektime);

                //设置trackId
                play.setTrackid(DataInfoManager.m_trackid);

                //环境设置
                String playSN = DataInfoManager.GetSn();
                int playNetType = DataInfoManager.GetNetType();
                int playLogReport = DataInfoManager.GetLogReporter();
                int playDecodeReport = DataInfoManager.GetDecodeReporter();

                play.setSn(playSN);
                play.setTranet(playNetType);
                play.setLogReport(playLogReport);
                play.setHardReport(playDecodeReport);
                //聲道設置
                play.setChannelType(DataInfoManager.channel_type);
                //播放速度设置
                play.setSpeed(DataInfoManager.speed_vaule);
                //设置字幕
                if (!DataInfoManager.isOpenSubtitle)
                {
                    play.setSubtitleDisable(1);
                }

                // External subtitles when subtitleType is 1; otherwise the choice between the
                // device subtitle file and the embedded stream depends on whether the mode is
                // transcoded.
                if (DataInfoManager.subtitleType == 1)
                {
                    //外挂
                    setPlayObjSubtitle(play, DataInfoManager.m_outsubpath);
                }
                else
                {
                    if (isUseTrancode(DataInfoManager.videoPlayType))
                    {
                        play.setsubtitlestream(-1);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件3");
                        setPlayObjSubtitle(play, DataInfoManager.m_outsubpath);
                    }
                    else
                    {
                        play.setsubtitlestream(DataInfoManager.m_insubtitleID);
                    }
                    
                }

                // Same volume rule as the Pre branch: -1 starts at 50 and stores it, and 0 shows
                // the muted icon.
                if (PlayDataInfo.oldVoice == -1)
                {
                    play.setStartup_volume(50);
                    PlayDataInfo.oldVoice = 50;
                }
                else
                {
                    if (PlayDataInfo.oldVoice == 0)
                    {
                        ismute = true;
                        setVoiceBackGround(ismute);
                    }
                    else
                    {
                        ismute = false;
                        setVoiceBackGround(ismute);
                    }
                    play.setStartup_volume(PlayDataInfo.oldVoice);
                }


                string playjson = JsonConvert.SerializeObject(play);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "装换的json字符串为" + playjson);
                //设置声音滑动播放条到上次记录的值
                dorderixVoiceProgress1.Value = PlayDataInfo.oldVoice;
                //更新声音数字位置
                setVoiceTextLocation(PlayDataInfo.oldVoice);
                voicetext.Text = PlayDataInfo.oldVoice.ToString();

                // Starts playback with the buffer, handle and JSON, then starts timer1; the return
                // value is not checked.
                xmpcInterface.xmpc_play(intPtr, videoForm.Gethande(), playjson);
                timer1.Start();

                }
                catch (Exception ee)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "点击下一个错误" + ee.ToString());
                }
                finally
                {
                    if (intPtr != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(intPtr);
                    }
                }
            }
            else
            {
                // Any other status only logs; nothing is played, and the mode fields set above
                // stay as they are.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前切换请求离线转码既不属于上一个也不属于下一个异常");
            }
          
        }

        /// <summary>
        /// Puts the window in its cannot-play state: it pauses the player, shows the cannot-play
        /// image centered with its message 15 px below, resets the time text to 00:00:00/--:--:--,
        /// disables the track bar and stops timer1, so that no progress update overwrites the
        /// state.
        /// </summary>
        public void FileNotExitUi()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, videoSourpath + "文件不存在");
            videoForm.setmusicbackupFinish();
            // The second argument 1 is passed to the pause toggle, and playhand is the handle it
            // acts on.
            xmpcInterface.xmp_toggle_pause(playhand, 1);
            // isCantPlay records this state for the rest of the form.
            isCantPlay = true;
            panel3.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;
            dorderixPlayerButton4.NormalImage = Resources.cantPlay;
            dorderixPlayerButton4.HoverImage = Resources.cantPlay;
            dorderixPlayerButton4.PressedImage = Resources.cantPlay;
            beginhikPlayerBtn.NormalImage = Resources.图标_视频_暂停;
            beginhikPlayerBtn.PressedImage = Resources.图标_视频_暂停_hov;
            beginhikPlayerBtn.HoverImage = Resources.图标_视频_暂停_hov;
            toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
            startTime = "00:00:00";
            endTime = "--:--:--";
            Timelabel1.Text = startTime + "/" + endTime;
            label2.Text = LanguageResx.GetLanResx("videoCannotPlay");
            // Centers the icon, e.g. in a 1280x720 window a 64x64 icon lands at (608, 328), and
            // the label then sits at y = 328 + 64 + 15 = 407.
            dorderixPlayerButton4.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
            label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

            dorderixPlayerButton4.Visible = true;
            label2.Visible = true;
            //进入不可播放状态，设置进度条不可拖动状态
            dSkinTrackBar1.Enabled = false;
            panel2.Visible = true;
            panel4.Visible = true;
            dSkinTimelb.Visible = false;
            processtipsbtn.Visible = false;

            //进入不可播放状态，进度条更新和实际时间更新也会停止
            presentTime = 0;
            // Zeroing presentTime and the track bar value together keeps the bar and the shown
            // time from disagreeing while the timer is stopped.
            dSkinTrackBar1.Value = 0;
            dSkinTrackBar1.Refresh();
            timer1.Stop();
        }

        /// <summary>
        /// Shows a resolution-switch failure message. changeStatus is set back to normal first, so
        /// that a new switch can be requested; any exception in the UI work is swallowed.
        /// </summary>
        public void OnLineChnageErrorUi(int errCode)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "在线转码切换分辨率失败:" + errCode.ToString());
                DataInfoManager.changeStatus = ChangeReslutionStatus.normal;
                // The file's own comment maps -5401 to a repeated request for a resolution that is
                // already being transcoded, so the busy text is shown; -2040 shows the
                // "devSpaceEmpty" text; both use a 300 px wide label, and every other code uses
                // the generic text at 224 px.
                if (errCode == -5401)
                {
                    resolutionTipLb.Text = LanguageResx.GetLanResx("reslutionBusy");
                    resolutionTipLb.Size = new System.Drawing.Size(300, 40);
                }else if(errCode == -2040)
                {
                    resolutionTipLb.Text = LanguageResx.GetLanResx("devSpaceEmpty");
                    resolutionTipLb.Size = new System.Drawing.Size(300, 40);
                }
                else
                {
                    resolutionTipLb.Text = LanguageResx.GetLanResx("changResFailed");
                    resolutionTipLb.Size = new System.Drawing.Size(224, 40);
                }
                resolutionTipLb.Visible = true;
                // Centers the label horizontally at a fixed y of 198; with a 300 px label in a
                // 1280 px window x is 490. timer4 is enabled after the label is shown.
                resolutionTipLb.Location = new Point(this.Width / 2 - resolutionTipLb.Width / 2, 198);
                timer4.Enabled = true;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// o must be an OnlineSeekOrPlayRecv, or the cast throws. A code of 0 plays the online URL
        /// stored by ChangeVideo; any other code puts back the previous mode and selection, then
        /// shows the error.
        /// </summary>
        public void OnLineChnageCode(object o)
        {
            OnlineSeekOrPlayRecv onlineReq = (OnlineSeekOrPlayRecv)o;
            //拿到code，
            //  如果是0，播放在线的地址
            //  不是0，
                //   是-5401(重复请求):
                //  停止播放什么的，证明要播放的分辨率正在转码
                //  然后还原之前播放的分辨率，让用户重新选择
                //   显示提示文案
            if (onlineReq.data.playOrSeekCode == 0)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发在线转码切换分辨率播放url" + m_playitem.onlineurl);
                // onlineurl holds the playlist URL ChangeVideo built from hashpath; if no reply
                // carried a hashpath it holds whatever value it had before.
                offlineVideoPlay(m_playitem.onlineurl);
            }
            else
            {
                //需要拿到之前播放的分辨率类型
                DataInfoManager.videoPlayType = DataInfoManager.lastresolutiontype;
                // lastresolutiontype and lastcodeselectId are read back here, so they must hold
                // the previous choice before a switch is requested; restoreResoltionSelect runs
                // only after both fields are put back.
                DataInfoManager.m_resolutionselID = DataInfoManager.lastcodeselectId;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"上一次的播放类型"+DataInfoManager.videoPlayType.ToString() + "以及选中的id是"+DataInfoManager.m_resolutionselID.ToString());
                // The loading labels are hidden before the error text appears, so the two never
                // show at once.
                label3.Visible = false;
                label4.Visible = false;
                OnLineChnageErrorUi(onlineReq.data.playOrSeekCode);
                restoreResoltionSelect();
            }


        }

        /// <summary>
        /// o must be a VideoOutSubtitleRecv. requestSubFinish and the retry control are reset
        /// whatever the result, so another fetch can be started after either outcome.
        /// </summary>
        public void GetOutSub(object o)
        {
            VideoOutSubtitleRecv outsubRecv = (VideoOutSubtitleRecv)o;
            //更新这个打标记
            DataInfoManager.requestSubFinish = true;
            outsubretry.Enabled = true;
            if (outsubRecv.data.errorcode >= 0)
            {
                //如果成功
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新获取成功");
                outsubretry.Visible = false;
                outretrypb.Visible = false;
                // A successful reply with an empty list shows the not-found view plus the
                // automatic-subtitle hint; a non-empty list hides that view and fills the subtitle
                // menu.
                if (outsubRecv.data.outsubtitle.Count == 0)
                {
                    setOutSubViewVisable(true, Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                    outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
                    // English text sits flush left directly under the message, while other
                    // languages are indented 16 px with a 7 px gap, e.g. a message at y 100 with
                    // height 20 puts the hint at y 127.
                    if (DataInfoManager.language == "en")
                    {
                        outsubretryTip.Location = new Point(0, outsubtextTip.Location.Y + outsubtextTip.Height);
                    }
                    else
                    {
                        outsubretryTip.Location = new Point(16, outsubtextTip.Location.Y + outsubtextTip.Height + 7);
                    }
                    outsubretryTip.Visible = true;
                }
                else
                {
                    setOutSubViewVisable(false, null, "");
                    addOutSubTitleItem();

                }

            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新获取失败");
                // A failed fetch shows the failure view with the retry button at x 43, 7 px under
                // the message, and keeps the progress image hidden.
                setOutSubViewVisable(true, Resources.数据加载失败_黑色, LanguageResx.GetLanResx("failsub"));
                outsubretry.Location = new Point(43, outsubtextTip.Location.Y + outsubtextTip.Height + 7);
                outsubretry.Visible = true;
                outretrypb.Visible = false;
            }

        }

        /// <summary>
        /// Matches videoForm's size to this form before calling showAndBringToFront, so both windows share the
        /// same dimensions.
        /// </summary>
        public void frontForm(IntPtr temphandle)
        {
            videoForm.Size = this.Size;
            showAndBringToFront();
        }

        //exit
        public void ClosePlayForm(object sender, EventArgs e)
        {
            // The signature matches EventHandler so it can be bound to a control event; both
            // arguments are ignored, and closing is left to closeplayNo.
            closeplayNo();
        }

    }
}

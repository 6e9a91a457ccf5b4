using DSkin;
using DSkin.DirectUI;
using DSkin.Forms;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WindowsAssitant.Properties;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {

        public void ChangeVideo(object o)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到主进程获取离线转码的通知");
            VideoOfflineRecv VideoOfflineData = (VideoOfflineRecv)o;
            bool isONline = false;
            bool isoffline = false;
            string hashurl = VideoOfflineData.data.offlinepath;
            int errorcode = VideoOfflineData.data.errorcode;
            m_playitem.offlineurl = DataInfoManager.makeUrl(hashurl);
            if (!String.IsNullOrEmpty(VideoOfflineData.data.hashpath))
            {
                m_playitem.onlineurl = DataInfoManager.makeUrl(VideoOfflineData.data.hashpath + "//hls.m3u8");
            }
         
            String surl = DataInfoManager.makeUrl(m_playitem.fullpath);

            if (errorcode >= 0)
            {
                if (DataInfoManager.videoPlayType == -1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "首次播放"+DataInfoManager.videoPlayType.ToString());
                    
                    if ((DataInfoManager.getEnvObj().isbaseone_relay || DataInfoManager.getEnvObj().clentLinkType == "saorbweb") || (DataInfoManager.getEnvObj().clentLinkType == "satutk"))
                    {
                        if (DataInfoManager.getEnvObj().isofftrancode)
                        {
                            isONline = true;
                            DataInfoManager.videoPlayType = 2;
                            DataInfoManager.currentSelectType = 2;
                            if (DataInfoManager.getEnvObj().supportReso.Contains("high"))
                            {
                                DataInfoManager.m_resolutionselID = 2;
                            }
                            else
                            {
                                DataInfoManager.m_resolutionselID = 1;
                            }
                          
                        }
                        else if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("mid") && DataInfoManager.getEnvObj().currentvideostatus == "ready")
                        {
                            isoffline = true;
                            DataInfoManager.videoPlayType = 2;
                            DataInfoManager.currentSelectType = 2;
                            if (DataInfoManager.getEnvObj().supportReso.Contains("high"))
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
                            isONline = false;
                            isoffline = false;
                            DataInfoManager.videoPlayType = 0;
                            DataInfoManager.currentSelectType = 0;
                        }
                    }
                    else
                    {
                        isONline = false;
                        isoffline = false;
                        DataInfoManager.videoPlayType = 0;
                        DataInfoManager.currentSelectType = 0;
                        DataInfoManager.m_resolutionselID = 0;
                    }

                }
                else      
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "非首次播放"+DataInfoManager.videoPlayType.ToString());
                    if (DataInfoManager.videoPlayType == 2)
                    {
                        if (DataInfoManager.getEnvObj().isofftrancode)
                        {
                            if (DataInfoManager.getEnvObj().supportReso.Contains("high"))
                            {
                                DataInfoManager.m_resolutionselID = 2;
                            }
                            else
                            {
                                DataInfoManager.m_resolutionselID = 1;
                            }
                            isONline = true;
                        }
                        else if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("mid") && DataInfoManager.getEnvObj().currentvideostatus == "ready")
                        {
                            DataInfoManager.m_resolutionselID = ToolManager.getOnlineResolPosition(DataInfoManager.getEnvObj().supportReso, DataInfoManager.videoPlayType);
                            isoffline = true;
                        }
                        else
                        {
                            DataInfoManager.videoPlayType = 0;
                            DataInfoManager.m_resolutionselID = 0;
                            DataInfoManager.currentSelectType = 0;
                        }
                    }
                    else if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                    {
                        if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().currentvideostatus == "ready")
                        {
                            if (DataInfoManager.videoPlayType == 1 && DataInfoManager.getEnvObj().supportReso.Contains("high"))
                            {
                                isoffline = true;
                                DataInfoManager.m_resolutionselID = 1;
                            }
                            else if (DataInfoManager.videoPlayType == 3 && DataInfoManager.getEnvObj().supportReso.Contains("low"))
                            {
                                isoffline = true;
                                DataInfoManager.m_resolutionselID = ToolManager.getOnlineResolPosition(DataInfoManager.getEnvObj().supportReso, DataInfoManager.videoPlayType);
                            }
                            else
                            {
                                DataInfoManager.m_resolutionselID = 0;
                            }
                           
                        }
                        else
                        {
                            DataInfoManager.videoPlayType = 0;
                            DataInfoManager.m_resolutionselID = 0;
                            DataInfoManager.currentSelectType = 0;
                        }
                    }
                    else
                    {

                        isONline = false;
                        isoffline = false;
                        DataInfoManager.videoPlayType = 0;
                        DataInfoManager.m_resolutionselID = 0;
                        DataInfoManager.currentSelectType = 0;
                    }
                }

            }
            else
            {
                DataInfoManager.videoPlayType = 0;
                DataInfoManager.m_resolutionselID = 0;
                DataInfoManager.currentSelectType = 0;
            }

            setResoltionBtn(DataInfoManager.videoPlayType);

           if (DataInfoManager.videoPlayType == 0)
           {
               surl = DataInfoManager.makeUrl(m_playitem.fullpath);
            }
            else if (DataInfoManager.videoPlayType == 2)
            {

                if (DataInfoManager.getEnvObj().isofftrancode)
                {
                    surl = DataInfoManager.makeUrl(hashurl);
 
                }
                else if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("mid") && (DataInfoManager.getEnvObj().currentvideostatus == "ready"))
                {
                    surl = DataInfoManager.makeUrl(VideoOfflineData.data.hashpath + "//hls.m3u8");
                }
                else
                {
                    surl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }
       
            }
            else if (DataInfoManager.videoPlayType == 1)
            {
                if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("high") && (DataInfoManager.getEnvObj().currentvideostatus == "ready"))
                {
                    surl = DataInfoManager.makeUrl(VideoOfflineData.data.hashpath + "//hls.m3u8");
                }
                else
                {
                    surl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }

            }
            else if (DataInfoManager.videoPlayType == 3)
            {
                if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.getEnvObj().supportReso.Contains("low") && (DataInfoManager.getEnvObj().currentvideostatus == "ready"))
                {
                    surl = DataInfoManager.makeUrl(VideoOfflineData.data.hashpath + "//hls.m3u8");
                }
                else
                {
                    surl = DataInfoManager.makeUrl(m_playitem.fullpath);
                }
            }
            else
            {
                surl = DataInfoManager.makeUrl(m_playitem.fullpath);
            }

            if (DataInfoManager.currentPlayerStatus == 0)
            {
                init(m_playitem, oldPlayTime, Formtt.Gethande(), PlayDataInfo.oldVoice, DataInfoManager.m_trackid, DataInfoManager.m_insubtitleID, DataInfoManager.m_outsubpath, isONline, isoffline);

                DoubleBuffered = true;

                ShowControlTip(this.toolTiplast, 5000, 1000, 500, true, lastPlayerButton, LanguageResx.GetLanResx("last"));
                ShowControlTip(this.toolTipvoice, 5000, 1000, 500, true, voicePlayerButton, LanguageResx.GetLanResx("voice"));
                ShowControlTip(this.toolTipnext, 5000, 1000, 500, true, nextPlayerButton, LanguageResx.GetLanResx("next"));
                ShowControlTip(this.toolTipplay, 5000, 1000, 500, true, beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
                ShowControlTip(this.toolTipFull, 5000, 1000, 500, true, allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                ShowControlTip(this.toolTipmin, 5000, 1000, 500, true, dorderixPlayerButton1, LanguageResx.GetLanResx("minimize"));
                ShowControlTip(this.toolTipclose, 5000, 1000, 500, true, closePlayerButton, LanguageResx.GetLanResx("closeButton"));
                ShowControlTip(this.toolTipmax, 5000, 1000, 500, true, maxPlayerButton, LanguageResx.GetLanResx("maxmize"));

                if (((System.Windows.Forms.Control)this).Width == Screen.PrimaryScreen.WorkingArea.Width && ((System.Windows.Forms.Control)this).Height == Screen.PrimaryScreen.WorkingArea.Height)
                {
                    this.toolTipmax.SetToolTip((System.Windows.Forms.Control)this.maxPlayerButton, LanguageResx.GetLanResx("dismaxmize"));
                }
                else
                {
                    this.toolTipmax.SetToolTip((System.Windows.Forms.Control)this.maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                }

                int pos = DataInfoManager.getPlayIndex();
                ShowUIByVideoCount(m_medialist.Count, pos);

                label3.Location = new Point(Width / 2 - label3.Width / 2, Height / 2 - label3.Height / 2);

                addSpeedItem();
                addAudioChannelItem();
            }
            else if (DataInfoManager.currentPlayerStatus == -1)
            {
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    bool getVoiceTip = Database.selectInI();
                    bool getOfflineTip = Database.selectOfflineTip();
                    bool getOutSubTip = Database.selectOutSubTip();
                    if (getVoiceTip)
                    {
                        voicetipBtn.Visible = false;
                    }
                    else
                    {
                        voicetipBtn.Visible = true;
                    }

                    if (getOfflineTip)
                    {
                        newtipBtn.Visible = false;
                    }

                    if (getOutSubTip)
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

                    Formtt.setmusicbackupNULL();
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
                    Formtt.setmusicbackup();


                }

                string tempname = FormatFileName(m_playitem.name);
                ((System.Windows.Forms.Control)this.nanelb).Text = tempname;
                ((System.Windows.Forms.Control)label1).Text = tempname;

                int pos = 0;
                long length = 0;
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    pos = Database.GetVideoTime(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_tracktitle = Database.GetTrackTitle(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_trackid = Database.GetTrackId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_selectid = Database.GetTrackSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    DataInfoManager.m_outsubpath = Database.GetOutSubtitlePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubselectID = Database.GetInSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubtitleID = Database.GetInSubtitleId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubselectID = Database.GetOutSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    DataInfoManager.subtitleType = Database.GetSubTypeId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    length = pos * 1000L;

                }

                IntPtr unmanagedPointer = IntPtr.Zero;
                try
                {
                   
                    IntPtr hd = Formtt.Gethande();
                    PrePlayData prePlayData = new PrePlayData();
                    if (!PlayDataInfo.IsVideo(m_playitem))
                    {

                        prePlayData.setDisplay_disable(1);
                    }

                     char[] chars = surl.ToCharArray();

                    byte[] array = Encoding.UTF8.GetBytes(surl);
       
                    unmanagedPointer = Marshal.AllocHGlobal(array.Length + 1);
                    Marshal.Copy(array, 0, unmanagedPointer, array.Length);
                    Marshal.WriteByte(unmanagedPointer, array.Length, 0);

                


                    if (!System.IO.File.Exists(@"C:\WINDOWS\Fonts\msyh.ttc"))
                    {
                        prePlayData.setFont_name(@"C:\WINDOWS\Fonts\msyh.ttf");
                    }
                    else
                    {
                        prePlayData.setFont_name(@"C:\WINDOWS\Fonts\msyh.ttc");
                    }



                    prePlayData.setFont_size(24);
                    prePlayData.setStart_time(length);
                    prePlayData.setTrackid(DataInfoManager.m_trackid);
                    string sn = DataInfoManager.GetSn();
                    int netType = DataInfoManager.GetNetType();
                    int logReporter = DataInfoManager.GetLogReporter();
                    int decodeReporter = DataInfoManager.GetDecodeReporter();
                    prePlayData.setSn(sn);
                    prePlayData.setTranet(netType);
                    prePlayData.setLogReport(logReporter);
                    prePlayData.setHardReport(decodeReporter);
                    prePlayData.setChannelType(DataInfoManager.channel_type);
                    prePlayData.setSpeed(DataInfoManager.speed_vaule);
                    if (!DataInfoManager.isOpenSubtitle)
                    {
                        prePlayData.setSubtitleDisable(1);
                    }
                    if (DataInfoManager.subtitleType == 1)
                    {
                        setPlayObjSubtitle(prePlayData, DataInfoManager.m_outsubpath);
                    }
                    else
                    {
                        bool isUseOutSubtitle = isUseTrancode(DataInfoManager.videoPlayType);
                        if (isUseOutSubtitle)
                        {
                            prePlayData.setsubtitlestream(-1);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件2");
                            setPlayObjSubtitle(prePlayData, DataInfoManager.m_outsubpath);
                        }
                        else
                        {
                            prePlayData.setsubtitlestream(DataInfoManager.m_insubtitleID);
                        }
                    }

                    if (PlayDataInfo.oldVoice == -1)
                    {
                        prePlayData.setStartup_volume(50);
                        PlayDataInfo.oldVoice = 50;
                    }
                    else
                    {
                        if (PlayDataInfo.oldVoice == 0)
                        {
                            this.ismute = true;
                            setVoiceBackGround(ismute);
                        }
                        else
                        {
                            this.ismute = false;
                            setVoiceBackGround(ismute);
                        }

                        prePlayData.setStartup_volume(PlayDataInfo.oldVoice);
                    }


                    string result = JsonConvert.SerializeObject(prePlayData);


                    dorderixVoiceProgress1.Value = PlayDataInfo.oldVoice;
                    setVoiceTextLocation(PlayDataInfo.oldVoice);
                    voicetext.Text = PlayDataInfo.oldVoice.ToString();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "装换的json字符串为" + result);

                    int ret = xmpcInterface.xmpc_play(unmanagedPointer, Formtt.Gethande(), result);
                    timer1.Start();
                }
                catch (Exception e1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "点击上一个错误" + e1.ToString());
                }
                finally
                {
                    if (unmanagedPointer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(unmanagedPointer);
                    }
                }
            }
            else if (DataInfoManager.currentPlayerStatus == 1)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "下一个的url" + surl);

                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    Formtt.setmusicbackupNULL();

                    bool getVoiceTip = Database.selectInI();
                    bool getOfflineTip = Database.selectOfflineTip();
                    bool getOutSubTip = Database.selectOutSubTip();
                    if (getVoiceTip)
                    {
                        voicetipBtn.Visible = false;
                    }
                    else
                    {
                        voicetipBtn.Visible = true;
                    }

                    if (getOfflineTip)
                    {
                        newtipBtn.Visible = false;
                    }

                    if (getOutSubTip)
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
                    Formtt.setmusicbackup();
                }

                string tempname = FormatFileName(m_playitem.name);
                ((System.Windows.Forms.Control)this.nanelb).Text = tempname;
                ((System.Windows.Forms.Control)label1).Text = tempname;

                int pos = 0;
                long length = 0;
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    pos = Database.GetVideoTime(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_tracktitle = Database.GetTrackTitle(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_trackid = Database.GetTrackId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_selectid = Database.GetTrackSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    DataInfoManager.m_outsubpath = Database.GetOutSubtitlePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubselectID = Database.GetInSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_insubtitleID = Database.GetInSubtitleId(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    DataInfoManager.m_outsubselectID = Database.GetOutSubSelectId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    DataInfoManager.subtitleType = Database.GetSubTypeId(enMsg.user, m_playitem.fullpath, enMsg.sn);

                    length = pos * 1000L;

                }

                IntPtr unmanagedPointer = IntPtr.Zero;
                try
                {
                   

                    IntPtr hd = Formtt.Gethande();
                    PrePlayData prePlayData = new PrePlayData();
                    if (!PlayDataInfo.IsVideo(m_playitem))
                    {
                        prePlayData.setDisplay_disable(1);
                    }

                    char[] chars = surl.ToCharArray();

                    byte[] array = Encoding.UTF8.GetBytes(surl);
 
                    unmanagedPointer = Marshal.AllocHGlobal(array.Length + 1);
                    Marshal.Copy(array, 0, unmanagedPointer, array.Length);
                    Marshal.WriteByte(unmanagedPointer, array.Length, 0);



                    if (!System.IO.File.Exists(@"C:\WINDOWS\Fonts\msyh.ttc"))
                    {
                        prePlayData.setFont_name(@"C:\WINDOWS\Fonts\msyh.ttf");
                    }
                    else
                    {
                        prePlayData.setFont_name(@"C:\WINDOWS\Fonts\msyh.ttc");
                    }

                    prePlayData.setFont_size(24);
                    prePlayData.setStart_time(length);
                    prePlayData.setTrackid(DataInfoManager.m_trackid);
                    string sn = DataInfoManager.GetSn();
                    int netType = DataInfoManager.GetNetType();
                    int logReporter = DataInfoManager.GetLogReporter();
                    int decodeReporter = DataInfoManager.GetDecodeReporter();
                    prePlayData.setSn(sn);
                    prePlayData.setTranet(netType);
                    prePlayData.setLogReport(logReporter);
                    prePlayData.setHardReport(decodeReporter);
                    prePlayData.setChannelType(DataInfoManager.channel_type);
                    prePlayData.setSpeed(DataInfoManager.speed_vaule);
                    if (!DataInfoManager.isOpenSubtitle)
                    {
                        prePlayData.setSubtitleDisable(1);
                    }
                    if (DataInfoManager.subtitleType == 1)
                    {
                        setPlayObjSubtitle(prePlayData, DataInfoManager.m_outsubpath);
                    }
                    else
                    {
                        bool isUseOutSubtitle = isUseTrancode(DataInfoManager.videoPlayType);
                        if (isUseOutSubtitle)
                        {
                            prePlayData.setsubtitlestream(-1);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件3");
                            setPlayObjSubtitle(prePlayData, DataInfoManager.m_outsubpath);
                        }
                        else
                        {
                            prePlayData.setsubtitlestream(DataInfoManager.m_insubtitleID);
                        }
                    }
                    if (PlayDataInfo.oldVoice == -1)
                    {
                        prePlayData.setStartup_volume(50);
                        PlayDataInfo.oldVoice = 50;
                    }
                    else
                    {
                        if (PlayDataInfo.oldVoice == 0)
                        {
                            this.ismute = true;
                            setVoiceBackGround(ismute);
                        }
                        else
                        {
                            this.ismute = false;
                            setVoiceBackGround(ismute);
                        }

                        prePlayData.setStartup_volume(PlayDataInfo.oldVoice);
                    }



                    string result = JsonConvert.SerializeObject(prePlayData);

                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "装换的json字符串为" + result);

                    dorderixVoiceProgress1.Value = PlayDataInfo.oldVoice;
                    setVoiceTextLocation(PlayDataInfo.oldVoice);
                    voicetext.Text = PlayDataInfo.oldVoice.ToString();

                    int ret = xmpcInterface.xmpc_play(unmanagedPointer, Formtt.Gethande(), result);
                    timer1.Start();
                }
                catch (Exception e1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "点击下一个错误" + e1.ToString());
                }
                finally
                {
                    if (unmanagedPointer != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(unmanagedPointer);
                    }
                }

            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前切换请求离线转码既不属于上一个也不属于下一个异常");
            }


        }

        public void FileNotExitUi()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Error, videoSourpath + "文件不存在");
            Formtt.setmusicbackupFinish();
            int ret = xmpcInterface.xmp_toggle_pause(playhand, 1);
            isCantPlay = true;
            panel3.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;


            dorderixPlayerButton4.NormalImage = global::WindowsAssitant.Properties.Resources.cantPlay;
            dorderixPlayerButton4.HoverImage = global::WindowsAssitant.Properties.Resources.cantPlay;
            dorderixPlayerButton4.PressedImage = global::WindowsAssitant.Properties.Resources.cantPlay;

            beginhikPlayerBtn.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停;
            beginhikPlayerBtn.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_hov;
            beginhikPlayerBtn.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_hov;
            this.toolTipplay.SetToolTip((Control)this.beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
            startTime = "00:00:00";
            endTime = "--:--:--";

            Timelabel1.Text = startTime + "/" + endTime;

            label2.Text = LanguageResx.GetLanResx("videoCannotPlay");

            dorderixPlayerButton4.Location = new Point(Width / 2 - dorderixPlayerButton4.Width / 2, Height / 2 - dorderixPlayerButton4.Height / 2);
            label2.Location = new Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

            dorderixPlayerButton4.Visible = true;
            label2.Visible = true;

            dSkinTrackBar1.Enabled = false;

            panel2.Visible = true;
            panel4.Visible = true;
            dSkinTimelb.Visible = false;
            processtipsbtn.Visible = false;
            presentTime = 0;
            dSkinTrackBar1.Value = 0;
            dSkinTrackBar1.Refresh();
            timer1.Stop();

        }
        public void OnLineChnageErrorUi(int errCode)
        {
            try
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "在线转码切换分辨率失败:" + errCode.ToString());
                DataInfoManager.changeStatus = ChangeReslutionStatus.normal;
                if (errCode == -5401)
                {
                    mytestlb.Text = LanguageResx.GetLanResx("reslutionBusy");
                    mytestlb.Size = new Size(300, 40);
                }
                else if (errCode == -2040)
                {
                    mytestlb.Text = LanguageResx.GetLanResx("devSpaceEmpty");
                    mytestlb.Size = new Size(300, 40);
                }
               
                else
                {

                    mytestlb.Text = LanguageResx.GetLanResx("changResFailed");
                    mytestlb.Size = new Size(224, 40);
                }
                mytestlb.Visible = true;
                mytestlb.Location = new Point(this.Width / 2 - mytestlb.Width / 2, 198);
                timer4.Enabled = true;
            }
            catch (Exception)
            { }
        }
        public void OnLineChnageCode(object o)
        {
            OnlineSeekOrPlayRecv resolultion = (OnlineSeekOrPlayRecv)o;
            if (resolultion.data.playOrSeekCode == 0)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发在线转码切换分辨率播放url" + m_playitem.onlineurl);
                offlineVideoPlay(m_playitem.onlineurl);
            }
            else
            {
                DataInfoManager.videoPlayType = DataInfoManager.lastresolutiontype;
                DataInfoManager.m_resolutionselID = DataInfoManager.lastcodeselectId;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上一次的播放类型" + DataInfoManager.videoPlayType.ToString() + "以及选中的id是" + DataInfoManager.m_resolutionselID.ToString());
                label3.Visible = false;
                label4.Visible = false;
                OnLineChnageErrorUi(resolultion.data.playOrSeekCode);
                restoreResoltionSelect();
            }
        }
        public void GetOutSub(object o)
        {
            VideoOutSubtitleRecv subtitleStreamRecv = (VideoOutSubtitleRecv)o;
            DataInfoManager.requestSubFinish = true;
            this.outsubretry.Enabled = true;
            if (subtitleStreamRecv.data.errorcode >= 0)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新获取成功");
                outsubretry.Visible = false;
                outretrypb.Visible = false;
                if (subtitleStreamRecv.data.outsubtitle.Count == 0)
                {
                    //处理搜索外挂字幕失败
                    setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                    outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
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
                    //清空面板
                    setOutSubViewVisable(false, null, "");
                    addOutSubTitleItem();
                }

            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "重新获取失败");
                setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.数据加载失败_黑色, LanguageResx.GetLanResx("failsub"));
                outsubretry.Location = new Point(43, outsubtextTip.Location.Y + outsubtextTip.Height + 7);
                outsubretry.Visible = true;
                outretrypb.Visible = false;
            }
        }

        public void frontForm(IntPtr temphandle)
        {
            this.Formtt.Size = this.Size;
            fronttrans1();
        }
        // 点击关闭按钮
        public void ClosePlayForm(object e, System.EventArgs e1)
        {
            closeplayNo();
        }

    }

}

/*
 * Switches a video between resolutions and starts local playback through the native xmpcInterface
 * player, and handles the bottom control bar and its pop-up panels (speed, resolution, subtitles).
 * changeVideoCode gets a URL and a label from getOfflineVideoUrl. It then either sends an online
 * seek/play request through StdoutToMain or calls offlineVideoPlay, which hands the native player
 * a null-terminated UTF-8 URL and a JSON settings string. Most state is shared through static
 * DataInfoManager fields and its environment object, such as the transcoding flags, the share
 * flag, the subtitle type and the subtitle on/off flag. The button handlers open one panel and
 * pass true to the visibility setters of the others. The subtitle handlers choose between a list
 * view and a tip view on each subtitle tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Win32;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using WebSocketSharp;
using System.Threading;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DSkin.Forms;
using DSkin;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {

        /// <summary>
        /// Resolution switch entry point. getOfflineVideoUrl must return at least two entries: [0]
        /// is the URL later given to offlineVideoPlay and [1] is the text shown on resoltionBtn.
        /// Whether playback restarts online, restarts locally or does not restart depends on
        /// flagfirst and on the two transcoding flags. Any exception is logged and swallowed, so
        /// callers never see a failure.
        /// </summary>
        public void changeVideoCode(string str)
        {
            try{
              RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入changeVideoCode");
            // Starts false and is only changed by getOfflineVideoUrl through the ref argument;
            // when it comes back true, only the label and panel are updated and playback is not
            // restarted.
            bool flagfirst = false;
           List<string> reslst=  getOfflineVideoUrl(str, ref flagfirst);
               // Runs before the count check, so the loading state is set even when the method
               // returns early below.
               setOnlineResLoading(DataInfoManager.videoPlayType, true);
            // With fewer than two entries there is no URL/label pair to use; an empty list (Count
            // 0) or a single entry logs and returns, leaving the button text and playback
            // unchanged.
            if (reslst.Count<2)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入changeVideoCode判断" + reslst.Count);
                return;
            }
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入changeVideoCode判断"+ reslst[0]+flagfirst.ToString());
                resoltionBtn.Text = reslst[1];
                // Passes true, the same value the other buttons pass for panels that are not their
                // own.
                setOffLineTrcPanVis(true);
                if (!flagfirst)
                {
                    // Marks the switch as in progress; offlineVideoPlay later sets changeStatus to
                    // finish, but the online branches do not do so here.
                    DataInfoManager.isOfflineVideoPlay = true;
                DataInfoManager.changeStatus = ChangeReslutionStatus.changing;
                // Only online transcoding is available: the onlineHD, onlineSD and Other types are
                // replayed through the main process, and any other type plays locally.
                if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                {
                   if (DataInfoManager.videoPlayType==(int)VideoPlayCodeType.onlineHD || DataInfoManager.videoPlayType == (int)VideoPlayCodeType.onlineSD || DataInfoManager.videoPlayType== (int)VideoPlayCodeType.Other)
                   {
                        // Asks for a replay of the same file at the current position, with
                        // playtime as presentTime divided by 1000 (65000 gives 65) and seek fixed
                        // at 0.
                        onlineBackData backData = new onlineBackData { path = m_playitem.fullpath, playtime = presentTime / 1000, sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType), seek = 0, type = m_playitem.type, sn = DataInfoManager.getEnvObj().sn,shareid=DataInfoManager.getEnvObj().shareid};
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用切换分辨率流程1" +  DataInfoManager.getEnvObj().isofftrancode.ToString()+ DataInfoManager.getEnvObj().isonlinetrancode.ToString()+ DataInfoManager.videoPlayType.ToString());
                            // Shared videos use the overload with the extra true argument; the sn
                            // and shareid fields in backData are filled either way.
                            if (DataInfoManager.getEnvObj().isShare)
                            {
                                StdoutToMain.onlineSeekOrPlay(backData,true);
                            }
                            else
                            {
                                StdoutToMain.onlineSeekOrPlay(backData);
                    }
                        }
                   else
                   {
                       // A play type outside the three online types falls back to the local URL
                       // even though only online transcoding is enabled.
                       offlineVideoPlay(reslst[0]);
                   }
                }
                   else if(DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)//2.2 在线和文件全转
                   {
                    if (DataInfoManager.videoPlayType== (int)VideoPlayCodeType.onlineHD || DataInfoManager.videoPlayType == (int)VideoPlayCodeType.Other) {
                            onlineBackData backData = new onlineBackData { path = m_playitem.fullpath, playtime = presentTime / 1000, sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType), seek = 0, type = m_playitem.type, sn = DataInfoManager.getEnvObj().sn, shareid = DataInfoManager.getEnvObj().shareid };
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用切换分辨率流程2" + DataInfoManager.getEnvObj().isofftrancode.ToString() + DataInfoManager.getEnvObj().isonlinetrancode.ToString() + DataInfoManager.videoPlayType.ToString());
                            if (DataInfoManager.getEnvObj().isShare)
                            {
                                StdoutToMain.onlineSeekOrPlay(backData, true);
                            }
                            else
                            {
                                StdoutToMain.onlineSeekOrPlay(backData);
                            }
                        }

                    else
                    {
                        offlineVideoPlay(reslst[0]);
                    }
                }
                   else
                   {
                       offlineVideoPlay(reslst[0]);
                   }
                }
            }
            catch (Exception e)
            {
             RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, e.ToString());
            }
        }



        /// <summary>
        /// Starts local playback of url. It builds a PrePlayData with the start position, track id,
        /// device and report settings, channel, speed, startup volume, font and subtitle choice,
        /// then serialises it to JSON. It passes that JSON to xmpc_play together with an unmanaged
        /// copy of the URL and the video window handle. changeStatus is set to finish first, so it
        /// reads finish even if playback then throws.
        /// </summary>
        public void offlineVideoPlay(string url)
        {
            DataInfoManager.changeStatus = ChangeReslutionStatus.finish;
            // Starts at zero so the finally block can call FreeHGlobal even when an exception
            // occurs before allocation; FreeHGlobal does nothing for IntPtr.Zero.
            IntPtr unmanagedPointer =(IntPtr) 0;

            try
            {
                videoForm.Gethande();
                PrePlayData info=new PrePlayData();
                info.setStart_time(position);
                info.setTrackid(DataInfoManager.m_trackid);
                string tempsn= DataInfoManager.GetSn();
                int tempnettype= DataInfoManager.GetNetType();
                int templogReport= DataInfoManager.GetLogReporter();
                int tempharewareReport= DataInfoManager.GetDecodeReporter();
                info.setSn(tempsn);
                info.setTranet(tempnettype);
                info.setLogReport(templogReport);
                info.setHardReport(tempharewareReport);
                info.setChannelType(DataInfoManager.channel_type);
                info.setSpeed(DataInfoManager.speed_vaule);
                info.setStartup_volume(PlayDataInfo.oldVoice);
                char[] PathChar;

                PathChar = url.ToCharArray();       //主要是这一步转换不然会乱码
                // Encodes to UTF-8 and sizes the buffer by byte count rather than character count,
                // since a non-ASCII character takes several bytes.
                byte[] urlBytes = System.Text.Encoding.UTF8.GetBytes(url);//转化为utf-8编码（顺序为读写）
                 unmanagedPointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(urlBytes.Length + 1);//定义一块流缓冲区
                System.Runtime.InteropServices.Marshal.Copy(urlBytes, 0, unmanagedPointer, urlBytes.Length);//转换为流
                // Writes the terminating zero after the copied bytes: "a.mp4" is 5 bytes, so a
                // 6-byte buffer is allocated and byte 5 is set to 0.
                Marshal.WriteByte(unmanagedPointer, urlBytes.Length, 0);

                //site设置字体
                if (!File.Exists("C:\\WINDOWS\\Fonts\\msyh.ttc"))
                {
                    info.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttf");
                }
                else
                {
                    info.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttc");
                }
                // Subtitle font size is fixed at 24 regardless of window size.
                info.setFont_size(24);
                // The disable flag is only set when subtitles are off; otherwise PrePlayData keeps
                // whatever its own default is.
                if (!DataInfoManager.isOpenSubtitle)
                {
                    info.setSubtitleDisable(1);
                }

                // subtitleType 1 means an external subtitle file at m_outsubpath; any other value
                // means an embedded stream.
                if (DataInfoManager.subtitleType==1)
                {
                    setPlayObjSubtitle(info, DataInfoManager.m_outsubpath);
                }
                else//mergesub合并
                {
                    // When the play type uses transcoding, the embedded stream is switched off
                    // (-1) and the subtitle file at m_outsubpath is loaded instead of
                    // m_insubtitleID.
                    if (isUseTrancode(DataInfoManager.videoPlayType))
                    {
                       
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件4");
                        info.setsubtitlestream(-1);
                        setPlayObjSubtitle(info, DataInfoManager.m_outsubpath);
                    }
                    else
                    {
                        info.setsubtitlestream(DataInfoManager.m_insubtitleID);
                    }
                }

                string jsonstr = JsonConvert.SerializeObject(info);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换分辨率转换的json字符串为" + jsonstr);
                // The URL buffer is freed in finally right after this call returns, so it only
                // lives for the duration of the call.
                xmpcInterface.xmpc_play(unmanagedPointer, videoForm.Gethande(), jsonstr);
                // Only reached if nothing above threw; an exception skips starting timer1.
                timer1.Start();

            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "offlineVideoPlay函数异常" + ex.ToString());
            }
            finally
            {
                Marshal.FreeHGlobal(unmanagedPointer);
            }
        }


        /// <summary>
        /// When the form closes while online transcoding is active, tells the main process to stop
        /// it for this path, device sn and shareid, using the share overload for shared videos;
        /// otherwise it only logs.
        /// </summary>
        private void TransForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DataInfoManager.getEnvObj().isonlinetrancode)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发关闭在线转码接口");
                StopOnlineData stopData = new StopOnlineData {path=m_playitem.fullpath,sn=DataInfoManager.getEnvObj().sn, shareid = DataInfoManager.getEnvObj().shareid};
                if (DataInfoManager.getEnvObj().isShare)
                {
                    StdoutToMain.onlineTrancodeStop(stopData, true);
                }
                else
                {
                    StdoutToMain.onlineTrancodeStop(stopData);
                }
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "未触发关闭在线转码接口"+ DataInfoManager.getEnvObj().isonlinetrancode.ToString());
            }
             

        }


  


        #region formButtomHide
        /// <summary>
        /// Hides the bottom bar only when the cursor has really left panel4 and TrackPanel is
        /// closed. It clears isintltle and starts threaddispoint on a new background thread. Each
        /// qualifying leave creates a new thread and overwrites the dispearthread reference.
        /// </summary>
        private void Timelabel1_MouseLeave(object sender, EventArgs e)
        {
            Point pt = Cursor.Position;

            // panel4.Location is relative to the form's client area, so it is converted to screen
            // coordinates to compare with Cursor.Position. A client origin at (100,200) and a
            // panel at (0,500) give (100,700).
            Point panelRc = this.PointToScreen(panel4.Location);
            Rectangle rc = new Rectangle(panelRc.X, panelRc.Y, panel4.Width, panel4.Height);

            if (!rc.Contains(pt))
            {
                if(!TrackPanel.Visible)
                {
                    isintltle = false;
                    dispearthread = new Thread(threaddispoint);
                    // A background thread does not keep the process alive after the form closes.
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            }
        }


        /// <summary>
        /// Sets the flag that the leave handlers clear before starting threaddispoint.
        /// </summary>
        private void Timelabel1_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void allhikPlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Same hide test as Timelabel1_MouseLeave, applied when leaving this button.
        /// </summary>
        private void dorderixPlayerButton3_MouseLeave(object sender, EventArgs e)
        {
            Point pt = Cursor.Position;

            Point panelRc = this.PointToScreen(panel4.Location);
            Rectangle rc = new Rectangle(panelRc.X, panelRc.Y, panel4.Width, panel4.Height);

            if (!rc.Contains(pt))
            {
                if (!TrackPanel.Visible)
                {
                    isintltle = false;
                    dispearthread = new Thread(threaddispoint);
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            }
        }
                #endregion


         #region announcementview
        private void AudioTab_MouseEnter(object sender, EventArgs e)
        {

        }
        #endregion



        private void TransForm_MouseClick(object sender, MouseEventArgs e)
        {
        }

      


        #region 轨道栏面板（播放面板中控制音频轨道界面-主要餐） 样式：音频轨道  字幕轨道  转码  倍速  刷新（TrackPanel）
        /// <summary>
        /// Opens or closes the speed panel and passes true to the track, subtitle and resolution
        /// panel setters. The panel is placed 12 pixels left of the button and 158 pixels above
        /// panel4. A button at X 600 with panel4 at Y 540 gives (588, 382).
        /// </summary>
        private void speedBtn_MouseDown(object sender, MouseEventArgs e)
        {
            fronttrans();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击倍速按钮显示还是不显示"+DataInfoManager.m_sppeeduishow.ToString());
            // The bottom-right anchor keeps the panel at its offset from those edges when the form
            // is resized.
            speedPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            speedPanel.Location = new Point(speedBtn.Location.X-12, panel4.Location.Y - 158);
            // m_sppeeduishow decides the speed panel's own state, while the other three setters
            // get a fixed true.
            setSpeedPanelVisible(DataInfoManager.m_sppeeduishow);
            setTrackPanelVisible(true);
            setSubtitlePanVis(true);
            setOffLineTrcPanVis(true);

            this.speedBtn.ButtonBorderColor = Color.Transparent;
            this.speedBtn.BackColor = Color.Transparent;
            speedBtn.ForeColor = BtnColor;

        }

        private void speedBtn_MouseEnter(object sender, EventArgs e)
        {
            this.speedBtn.ButtonBorderColor = Color.Transparent;
            this.speedBtn.BackColor = Color.Transparent;
            speedBtn.ForeColor = BtnColor;
            isintltle = true;
       
        }

        /// <summary>
        /// On leave, the text returns to white unless speedBtnSelect is set, in which case it keeps
        /// the highlight colour BtnColor.
        /// </summary>
        private void speedBtn_MouseLeave(object sender, EventArgs e)
        {
            if (!speedBtnSelect)
            {
                this.speedBtn.ButtonBorderColor = Color.Transparent;
                this.speedBtn.ForeColor = Color.White;
                this.speedBtn.BackColor = Color.Transparent;
            }
            else
            {
                this.speedBtn.ButtonBorderColor = Color.Transparent;
                this.speedBtn.ForeColor = BtnColor;
                this.speedBtn.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Pressing and hovering the reload button both use tracklbcolor for border and text;
        /// leaving restores white.
        /// </summary>
        private void myReloadBt_MouseDown(object sender, MouseEventArgs e)
        {
            myReloadBt.ButtonBorderColor = tracklbcolor;
            myReloadBt.ForeColor = tracklbcolor;
        }

        private void myReloadBt_MouseEnter(object sender, EventArgs e)
        {
            myReloadBt.ButtonBorderColor = tracklbcolor;
            myReloadBt.ForeColor = tracklbcolor;
        }

        private void myReloadBt_MouseLeave(object sender, EventArgs e)
        {
            myReloadBt.ButtonBorderColor = Color.White;
            myReloadBt.ForeColor = Color.White;
        }

        /// <summary>
        /// Opens the resolution panel, or shows a short tip when the video supports no transcoding.
        /// It first records in Database that the offline tip was seen and hides newtipBtn.
        /// Exceptions from that step are ignored so the panel logic below still runs.
        /// </summary>
        private void resoltionBtn_MouseDown(object sender, MouseEventArgs e)
        {
            fronttrans();

            try
            {
                if (!Database.selectOfflineTip())
                {
                    Database.updataOfflineIniTb(true);
                }
                newtipBtn.Visible = false;

            }
            catch (Exception)
            {

               
            }

            // Either transcoding flag is enough to offer resolution choices; m_offlinetrcishow
            // decides this panel's own state.
            if (DataInfoManager.getEnvObj().isofftrancode || DataInfoManager.getEnvObj().isonlinetrancode)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "该视频支持转码");
                resoltionPan.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                setOffLineTrcPanVis(DataInfoManager.m_offlinetrcishow);
                setTrackPanelVisible(true);
                setSpeedPanelVisible(true);
                setSubtitlePanVis(true);
            }
            else
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "该视频不支持转码");
                resolutionTipLb.Visible = true;

                resolutionTipLb.Text = LanguageResx.GetLanResx("cantresolution");
                // Centres the tip horizontally at Y 198: a form 1280 wide and a label 200 wide
                // give X = 640 - 100 = 540.
                resolutionTipLb.Location = new Point(this.Width / 2 - resolutionTipLb.Width / 2, 198);
                // timer4 hides the tip on its first tick.
                timer4.Enabled = true;
            }
        }
        /// <summary>
        /// Disables itself on the first tick, so each press of the resolution button shows the tip
        /// for a single interval.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            resolutionTipLb.Visible = false;
            timer4.Enabled = false;
        }
        #endregion


        #region 控制字幕显示（点击字幕按钮）
        /// <summary>
        /// Opens or closes the subtitle panel like the speed button. The subtitle tip is recorded
        /// as seen, and any Database error is ignored. The panel is placed half its width left of
        /// the button plus 20 pixels and 242 pixels above panel4. A button at X 700 and a panel 300
        /// wide give X = 700 - 150 + 20 = 570.
        /// </summary>
        private void subtitleBtn_MouseDown(object sender, MouseEventArgs e)
        {
            fronttrans();
            try
            {
                if (!Database.selectOutSubTip())
                {
                    Database.updataOutsubIniTb(true);
                }
                newtpBtnSb.Visible = false;

            }
            catch (Exception)
            {


            }
            
            subtitlePan.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            subtitlePan.Location = new Point(subtitleBtn.Location.X - subtitlePan.Width/2 + 20, panel4.Location.Y - 242);
            setSubtitlePanVis(DataInfoManager.m_subtitlepanshow);
            setOffLineTrcPanVis(true);
            setTrackPanelVisible(true);
            setSpeedPanelVisible(true);
            this.subtitleBtn.ButtonBorderColor = Color.Transparent;
            this.subtitleBtn.BackColor = Color.Transparent;
            subtitleBtn.ForeColor = BtnColor;


        }

        private void subtitleBtn_MouseEnter(object sender, EventArgs e)
        {
            this.subtitleBtn.ButtonBorderColor = Color.Transparent;
            this.subtitleBtn.BackColor = Color.Transparent;
            subtitleBtn.ForeColor = BtnColor;
            isintltle = true;
          
        }

        /// <summary>
        /// Keeps BtnColor text on leave while subBtnSelect is set, otherwise returns to white.
        /// </summary>
        private void subtitleBtn_MouseLeave(object sender, EventArgs e)
        {
            if (!subBtnSelect)
            {
                this.subtitleBtn.ButtonBorderColor = Color.Transparent;
                this.subtitleBtn.ForeColor = Color.White;
                this.subtitleBtn.BackColor = Color.Transparent;
            }
            else
            {
                this.subtitleBtn.ButtonBorderColor = Color.Transparent;
                this.subtitleBtn.ForeColor = BtnColor;
                this.subtitleBtn.BackColor = Color.Transparent;
            }

        }

        private void resoltionBtn_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
            this.resoltionBtn.ButtonBorderColor = Color.Transparent;
            this.resoltionBtn.BackColor = Color.Transparent;
            resoltionBtn.ForeColor = BtnColor;
            
        }

        /// <summary>
        /// Same leave rule as the other bar buttons, keyed on resolutionBtnSelect.
        /// </summary>
        private void resoltionBtn_MouseLeave(object sender, EventArgs e)
        {
            if (!resolutionBtnSelect)
            {
                this.resoltionBtn.ButtonBorderColor = Color.Transparent;
                this.resoltionBtn.ForeColor = Color.White;
                this.resoltionBtn.BackColor = Color.Transparent;
            }
            else
            {
                this.resoltionBtn.ButtonBorderColor = Color.Transparent;
                this.resoltionBtn.ForeColor = BtnColor;
                this.resoltionBtn.BackColor = Color.Transparent;
            }
        }

        private void insubretry_MouseDown(object sender, MouseEventArgs e)
        {
            insubretry.ButtonBorderColor = BtnColor;
            insubretry.BackColor = BtnColor;
        }

        private void insubretry_MouseEnter(object sender, EventArgs e)
        {
            insubretry.ButtonBorderColor = BtnColor;
            insubretry.BackColor = BtnColor;
        }

        /// <summary>
        /// Leaving also resets the text colour to white and the background to transparent, which
        /// press and enter leave untouched.
        /// </summary>
        private void insubretry_MouseLeave(object sender, EventArgs e)
        {
            insubretry.ButtonBorderColor = Color.White;
            insubretry.ForeColor = Color.White;
            insubretry.BackColor = Color.Transparent;
        }


        /// <summary>
        /// Retries loading the external subtitle list. The button is disabled so repeated clicks
        /// cannot send more requests, a progress indicator is shown, and the tips and list are
        /// hidden. The request then goes to the main process, with sn and shareid for shared
        /// videos. Nothing here re-enables the button or hides the progress indicator.
        /// </summary>
        private void outsubretry_MouseDown(object sender, MouseEventArgs e)
        {
            
            outsubretry.ButtonBorderColor = BtnColor;
            outsubretry.BackColor = BtnColor;


           


            fronttrans();

            outsubretry.Enabled = false;

            outretrypb.Visible = true;
            outsubtextTip.Visible = false;
            outSubImgLb.Visible = false;
            outsublb.Visible = false;
            outsubretryTip.Visible = false;
            if (DataInfoManager.getEnvObj().isShare)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发共享查询");
                StdoutToMain.getShareOutSubtitle(m_playitem.fullpath, DataInfoManager.getEnvObj().sn,DataInfoManager.getEnvObj().shareid);
            }
            else
            {
                StdoutToMain.getOutSubtitle(m_playitem.fullpath);
            }

        }
        private void outsubretry_MouseEnter(object sender, EventArgs e)
        {
            outsubretry.ButtonBorderColor = BtnColor;
            outsubretry.BackColor =BtnColor;
        }

        private void outsubretry_MouseLeave(object sender, EventArgs e)
        {
            outsubretry.ButtonBorderColor = Color.White;
            outsubretry.ForeColor = Color.White;
            outsubretry.BackColor = Color.Transparent;
        }


        /// <summary>
        /// Switching to the external tab (index 1) requests the list only when subtitles are on, no
        /// request is pending (requestSubFinish) and playstatue is not 2. Clearing requestSubFinish
        /// stops further tab switches from sending another request until it is set true again
        /// elsewhere. Index 0 moves focus to the embedded list, and the tab is repainted in every
        /// case.
        /// </summary>
        private void subtitleTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DataInfoManager.isOpenSubtitle && subtitleTab.SelectedIndex==1 && DataInfoManager.requestSubFinish && playstatue!= 2)
            {
                DataInfoManager.requestSubFinish = false;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发index变化");
                outretrypb.Visible = true;
                outsubtextTip.Visible = false;
                outSubImgLb.Visible = false;
                outsublb.Visible = false;
                outsubretryTip.Visible = false;
                outsubretry.Visible = false;
                if (DataInfoManager.getEnvObj().isShare)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发共享查询");
                    StdoutToMain.getShareOutSubtitle(m_playitem.fullpath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                }
                else
                {
                    StdoutToMain.getOutSubtitle(m_playitem.fullpath);
                }
            }
            else if (subtitleTab.SelectedIndex == 0)
            {
                insubLB.Focus();
            }

            subtitleTab.Refresh();
        }

        private void sukeyimg_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles subtitles based on the current isOpenSubtitle. It stores the new value in
        /// Database and DataInfoManager and updates the switch image. It then rebuilds the embedded
        /// and external tab views to match the new state.
        /// </summary>
        private void sukeyimg_MouseDown(object sender, MouseEventArgs e)
        {
            if (!DataInfoManager.isOpenSubtitle)
            {

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发设置开");
                // Tip X position depends on language, 20 for "en" and 50 otherwise; turning
                // subtitles off below uses 0 for "en".
                if (DataInfoManager.language=="en")
                {
                    outsubtextTip.Location = new System.Drawing.Point(20, 149);
                   insuberrTip.Location = new System.Drawing.Point(20, 149);
                }
                else
                {
                    outsubtextTip.Location = new System.Drawing.Point(50, 149);
                    insuberrTip.Location = new System.Drawing.Point(50, 149);
                }
                sukeyimg.BackgroundImage = global::WindowsAssitant.Properties.Resources.开_1;
                Database.upDateIsOpenSubtitle(true);
                DataInfoManager.isOpenSubtitle = true;
                // No embedded entries shows the not-found view. Otherwise, when subtitleType is 0,
                // the selected embedded track is restored through track type 3 before the list is
                // shown.
                if (insubLB.Items.Count == 0)
                {
                    setErrorViewVisable(true, global::WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                }
                else if (insubLB.Items.Count > 0)
                {
                    if (DataInfoManager.subtitleType==0)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复内嵌字幕");
                        xmpcInterface.xmpc_track_change(3, DataInfoManager.m_insubtitleID);
                    }

                    setErrorViewVisable(false, null, "");
                }

                if (outsublb.Items.Count>0)
                {
                    // With playstatue 2 the external list is not shown even though it has entries;
                    // the not-found view and the autosubtip text appear instead.
                    if (playstatue==2)
                    {
                        setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                        outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
                        if (DataInfoManager.language=="en")
                        {
                            // For "en" the tip sits directly under outsubtextTip at X 0; other
                            // languages use X 16 and a further 10-pixel gap.
                            outsubretryTip.Location = new Point(0, outsubtextTip.Location.Y + outsubtextTip.Height );
                        }
                        else
                        {
                            outsubretryTip.Location = new Point(16, outsubtextTip.Location.Y + outsubtextTip.Height + 10);
                        } 
                        outsubretryTip.Visible = true;
                    }
                    else
                    {
                        // Only an external subtitle (type 1) needs reloading here; the embedded
                        // case was handled above.
                        if (DataInfoManager.subtitleType == 1)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复外挂字幕");
                            try
                            {
                                // The base folder is the user's Personal folder when no log path
                                // is set. Otherwise it is two levels up from the log file:
                                // D:\a\logs\run.log gives D:\a.
                                string subtitledir = "";
                                if (string.IsNullOrEmpty(RuntimeLog.globalLogPath))
                                {
                                    subtitledir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                                }
                                else
                                {
                                    subtitledir = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
                                }
                                string tempid = DataInfoManager.m_outsubpath;
                                // The cached file name is ToolManager.md5Str of the subtitle path
                                // plus the original extension, so "x.srt" keeps ".srt".
                                string savepath = subtitledir + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(tempid) + Path.GetExtension(tempid);
                                string name = DataInfoManager.makeUrl(tempid);

                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复是字幕文件");
                                // A cached file is loaded into the player directly; otherwise the
                                // main process is asked to download it, with the share overload
                                // for shared videos.
                                if (File.Exists(savepath))
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复存在");
                                    xmpcInterface.xmpc_subtitle_load(savepath);
                                }
                                else
                                {
                                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复不存在");
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.downloadShareSubtitle(tempid,DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                                    }
                                    else
                                    {
                                        StdoutToMain.downloadSubtitle(tempid);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "恢复外挂字幕流程报错" + ex.ToString());
                            }
                        }
                        

                        setOutSubViewVisable(false, null, "");
                    }
                }
                else if(outsublb.Items.Count==0)
                {
                    // An empty external list with a negative subreqcode while playstatue is not 2
                    // shows the failure view. A retry button is placed at X 43, 7 pixels below the
                    // tip. Any other empty case shows the not-found view with autosubtip and no
                    // retry button.
                    if (DataInfoManager.getEnvObj().subreqcode < 0 && playstatue != 2)
                    {
                        setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.数据加载失败_黑色, LanguageResx.GetLanResx("failsub"));
                        outsubretry.Location = new Point(43, outsubtextTip.Location.Y+ outsubtextTip.Height + 7);
                        outsubretry.Visible = true;
                    }
                    else
                    {
                        outsubretry.Visible = false;
                        setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                         outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
                        if (DataInfoManager.language == "en")
                        {
                            outsubretryTip.Location = new Point(0, outsubtextTip.Location.Y + outsubtextTip.Height);
                        }
                        else
                        {
                            outsubretryTip.Location = new Point(16, outsubtextTip.Location.Y + outsubtextTip.Height+10);
                        } 
                        outsubretryTip.Visible = true;
                    }
                }
               


            }
            else
            {
                // Turning off sends track type 3 with id -1 to the player, shows the closed view
                // on both tabs and hides the retry button, the retry tip and the progress
                // indicator.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发设置关");
                xmpcInterface.xmpc_track_change(3, -1);
                sukeyimg.BackgroundImage = global::WindowsAssitant.Properties.Resources.关_1;
                Database.upDateIsOpenSubtitle(false);
                DataInfoManager.isOpenSubtitle = false;

                if (DataInfoManager.language == "en")
                {
                    outsubtextTip.Location = new System.Drawing.Point(0, 149);
                    insuberrTip.Location = new System.Drawing.Point(0, 149);
                }
                else
                {
                    outsubtextTip.Location = new System.Drawing.Point(50, 149);
                    insuberrTip.Location = new System.Drawing.Point(50, 149);
                }
                setErrorViewVisable(true, global::WindowsAssitant.Properties.Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
                setOutSubViewVisable(true, global::WindowsAssitant.Properties.Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
                outsubretryTip.Visible = false;
                outsubretry.Visible = false;
                outretrypb.Visible = false;
            }
        }
        /// <summary>
        /// Sets the embedded tab view for a subtitle status; a status other than the three listed
        /// leaves the view unchanged.
        /// </summary>
        public void setOpenViewUI(SubtitleStatus status)
        {
            switch (status)
            {
                case SubtitleStatus.closesubkey:
                    setErrorViewVisable(true, global::WindowsAssitant.Properties.Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
                    break;
                case SubtitleStatus.subtitlenull:
                    setErrorViewVisable(true, global::WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                    break;
                case SubtitleStatus.subtitlenormal:
                    setErrorViewVisable(false, null, "");
                    break;

            }

        }

        /// <summary>
        /// Shows either the tip and image or the external list, never both. Hiding the tip focuses
        /// the list and also hides the retry tip. The image and text are only replaced when text is
        /// non-empty, so a call with "" keeps the previous ones.
        /// </summary>
        public void setOutSubViewVisable(bool isshow, System.Drawing.Bitmap b=null, string text = "")
        {
            if (isshow)
            {
                outsubtextTip.Visible = true;
                outSubImgLb.Visible = true;
                outsublb.Visible = false;
            }
            else
            {
                outsubtextTip.Visible = false;
                outSubImgLb.Visible = false;
                outsublb.Visible = true;
                outsublb.Focus();
                outsubretryTip.Visible = false;
            }


            if (!string.IsNullOrEmpty(text))
            {
                outSubImgLb.BackgroundImage = b;
                outsubtextTip.Text = text;
            }
        }

        /// <summary>
        /// Same switch as setOutSubViewVisable for the embedded tab, except that it has no retry
        /// tip to hide.
        /// </summary>
        public void setErrorViewVisable(bool isshow, System.Drawing.Bitmap b = null, string text="")
        {
            if (isshow)
            {
                insuberrTip.Visible = true;
                errorImgLb.Visible = true;
                insubLB.Visible = false;
            }
            else
            {
                insuberrTip.Visible = false;
                errorImgLb.Visible = false;
                insubLB.Visible = true;
                insubLB.Focus();
            }
            if (!string.IsNullOrEmpty(text))
            {
                errorImgLb.BackgroundImage = b;
                insuberrTip.Text = text;
            }
            
        }
        #endregion

        #region 关闭form 退出
        /// <summary>
        /// Losing activation clears isSetFront.
        /// </summary>
        private void TransForm_Deactivate(object sender, EventArgs e)
        {
            isSetFront = false;
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container only on an explicit Dispose (disposing true),
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
     
    }
}

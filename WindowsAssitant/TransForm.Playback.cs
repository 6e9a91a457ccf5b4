/*
 * Starts and controls media playback for this form through the native xmpc player. It keeps a
 * second form, videoForm, at the same location and size, maps keys to seeking, volume, track
 * changes and full screen, and swaps the controls for an error view when playback fails. VideoPlay
 * is static and reads shared settings from DataInfoManager, so it needs only a target window
 * handle; init is the instance entry that forwards to it. Seek and volume changes are ignored
 * until loadingstep is 100. For some transcoded video setups, each seek is also reported through
 * StdoutToMain.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WindowsAssitant.Properties;
using System.Diagnostics;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Brings both forms back on screen, but only when videoForm exists. Each window-state
        /// assignment below keeps Maximized as it is and turns every other state, such as
        /// Minimized, into Normal, so a minimized pair is restored.
        /// </summary>
        public void showForm()
        {
            if (videoForm != null)
            {
                if (!Visible)
                {
                    this.Visible = true;
                }
                      // Logs the size before the state changes so it can be compared with the log
                      // written at the end.
                      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "showFormstart"+ this.Size.ToString());
                                                                                                              
                if (videoForm.WindowState == FormWindowState.Maximized)
                {
                    videoForm.WindowState= FormWindowState.Maximized;
                   }
                else
                {
                    videoForm.WindowState= FormWindowState.Normal;
                    }
             
                   // videoForm is refreshed and then resized to this form's current size, so the
                   // two forms cover the same area before fronttrans runs.
                   videoForm.Refresh();
                   videoForm.Size = this.Size;
                if (this.WindowState == FormWindowState.Maximized)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    this.WindowState = FormWindowState.Normal;
                }
                 fronttrans();
                  RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "showFormend" + this.Size.ToString());

            }
      
        }


        /// <summary>
        /// Instance wrapper around the static VideoPlay. Note the different argument order: the
        /// window handle comes third here but first in VideoPlay, and newUrl and isswitch keep
        /// their defaults, so the URL is chosen from playobj.
        /// </summary>
        public void init(playItem playobj, int time ,IntPtr hand , int oldvoice, int trackid,  int subtitle_stream, string external_subtitle, bool isusecode, bool isuseonlincode)
          {          
            VideoPlay(hand,playobj, time, oldvoice, trackid,subtitle_stream, external_subtitle, isusecode, isuseonlincode);
          }
        /// <summary>
        /// Builds a PrePlayData object, picks the URL and starts the native player on playHWnd.
        /// Errors are logged and never rethrown, so callers get no sign of failure except the log.
        /// A non-empty newUrl overrides the three URLs on playobj.
        /// </summary>
        public static void VideoPlay(IntPtr playHWnd, playItem playobj, int oldplaytime,int oldvoice, int trackid ,int subtitle_stream, string external_subtitle, bool isneedtrancode,bool isuseonlinecode,string newUrl = null,bool isswitch = false)
        {
        PrePlayData play = new  PrePlayData();
            string sn = DataInfoManager.GetSn();
          int nettype = DataInfoManager.GetNetType();
            int logreport = DataInfoManager.GetLogReporter();
            int hardreport = DataInfoManager.GetDecodeReporter();
                    // The start time handed to the player is the caller's value times 1000, so 90
                    // becomes 90000. long arithmetic avoids int overflow for large values.
                    long postime = oldplaytime *  1000L;

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "本地字体存不存在" + File.Exists("C:\\WINDOWS\\Fonts\\msyh.ttc"));
            // Uses the .ttc font file when it exists and falls back to the .ttf path with the same
            // base name otherwise. The fallback is not checked for existence.
            if (!File.Exists("C:\\WINDOWS\\Fonts\\msyh.ttc")) //挂载字体文件
            {
                play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttf");
            }
            else
            {
                play.setFont_name("C:\\WINDOWS\\Fonts\\msyh.ttc");

            }

            play.setFont_size(24);
            play.setStartup_volume(oldvoice);
            play.setStart_time(postime);
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "外挂字幕的值为："+external_subtitle);
            play.setTrackid(trackid);
            play.setSn(sn);
            play.setTranet(nettype);
            play.setLogReport(logreport);
            play.setHardReport(hardreport);
             play.setChannelType(DataInfoManager.channel_type);
           // The remaining settings come from shared static state in DataInfoManager, so they
           // reflect whatever was set there before this call.
           play.setSpeed(DataInfoManager.speed_vaule);
                    // 字幕sdk
                    if (!DataInfoManager.isOpenSubtitle)
                    {
                        // Turning subtitles off only sets the disable flag. The subtitle stream
                        // and external file below are still filled in.
                        play.setSubtitleDisable(1);
                    }
                    // subtitleType 1 means an external subtitle file. Any other value uses
                    // embedded streams, unless the current play type is transcoded. In that case
                    // stream -1 is sent together with the external file passed in by the caller.
                    if (DataInfoManager.subtitleType == 1)
                    {
                        setPlayObjSubtitle(play, external_subtitle);
                    }
                    else
                    {
                  //字幕内嵌
                        if (isUseTrancode(DataInfoManager.videoPlayType))
                        {
                            play.setsubtitlestream(-1);
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "内嵌字幕（转码)使用设备端字幕文件1");
                            setPlayObjSubtitle(play, external_subtitle);
                        }
                        else
                        {
                            play.setsubtitlestream(subtitle_stream);
                        }
                    }
                    // Declared before the try block so the finally block can free it. It stays
                    // IntPtr.Zero if anything fails before allocation.
                    IntPtr buffer = IntPtr.Zero;
        string url;
                    if (string.IsNullOrEmpty(newUrl))
                    {
                        // Only one URL is used: offline when transcoding is needed, else online
                        // when isuseonlinecode is set, else the plain url. isneedtrancode wins if
                        // both flags are true.
                        if (isneedtrancode)
                        {
                            url = playobj.offlineurl;
                        }
                        else if (isuseonlinecode)
                        {
                            url = playobj.onlineurl;
                        }
                        else
                        {
                            url = playobj.url;
                        }
                    }
                    else
                    {
                        url = newUrl;
                    }
        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "传入的url为"+url);
          
          try {
                // Items that are not video get display disabled in the settings. For video,
                // videoForm is called instead, which requires videoForm to be non-null at this
                // point.
                if (!PlayDataInfo.IsVideo(playobj))
                {
                    play.setDisplay_disable(1);
                }
                else
                {
                    videoForm.setmusicbackupNULL();
                }

                // The native call takes a zero-terminated UTF-8 string. The buffer is one byte
                // longer than the encoded text, and that last byte is written as 0. A null url
                // makes GetBytes throw, which ends up in the catch below.
                byte[] buf = System.Text.Encoding.UTF8.GetBytes(url);
                buffer = Marshal.AllocHGlobal(buf.Length + 1);
                Marshal.Copy(buf, 0, buffer, buf.Length);
                Marshal.WriteByte(buffer, buf.Length, 0);

                // All the PrePlayData settings travel to the native side as one JSON string,
                // created by Json.NET from the object's serializable members.
                string playstr = JsonConvert.SerializeObject(play);

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "装换的json字符串为"+ playstr);
                int playret = 1;
                // Both branches make the same call, so isswitch has no effect on the result here.
                if (isswitch)
                {
                   playret = xmpcInterface.xmpc_play(buffer, playHWnd, playstr);
                }
                else
                {
                   playret = xmpcInterface.xmpc_play(buffer, playHWnd, playstr); //""：默认方式
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "play接口返回" + playret);

            }
                catch (Exception e)
            {
               RuntimeLog.WriteLine(RuntimeLog.LogType.Error, e.ToString());
            }
            finally
            {
                // The unmanaged buffer is freed on every path, including after an exception.
                if (buffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }
        

        /// <summary>
        /// Keeps videoForm at the same position and size as this form whenever this form is
        /// resized. panelloaction runs first, even when videoForm is null.
        /// </summary>
        private void TransForm_Resize(object sender, EventArgs e)
        {
            panelloaction();
            if (videoForm != null)
            {
                videoForm.Location = this.Location;
                videoForm.Size = this.Size;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "透明窗体resize="+this.Size.ToString());
                    Refresh();
            }
        }
        /// <summary>
        /// Moves videoForm along with this form so the two stay stacked.
        /// </summary>
        private void TransForm_Move(object sender, EventArgs e)
        {
            if (videoForm != null)
            {
                videoForm.Location = this.Location;
                videoForm.Size = this.Size;
                Refresh();
         }
        }

        /// <summary>
        /// Calls each of the four panel setters with true.
        /// </summary>
        public void setallPanelDisVisible()
        {
            setTrackPanelVisible(true);
            setSpeedPanelVisible(true);
            setSubtitlePanVis(true);
            setOffLineTrcPanVis(true);
        }

        /// <summary>
        /// Runs the panel setters, then reuses the next-track handler with NextType.finish in the
        /// sender slot.
        /// </summary>
        private void dSkinButton1_MouseClick(object sender, MouseEventArgs e)
        {
             setallPanelDisVisible();
            nextPlayerButton_MouseClick(NextType.finish, e);

        }

        /// <summary>
        /// Saves the current location before moving to the top-left corner. The size is saved after
        /// the state is set to Normal, then replaced by the primary screen's working area, which
        /// excludes the taskbar.
        /// </summary>
        private void MaxBox_MouseClick(object sender, DSkin.Forms.SystemButtonMouseClickEventArgs e)
        {
            lastlocation = this.Location;
            this.Location = new Point(0, 0);
            this.WindowState = FormWindowState.Normal;
            lastsize = this.Size;
            this.Size = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
        }
        /// <summary>
        /// Forwards the click to the minclick delegate only when one is attached.
        /// </summary>
        private void MinBox_MouseClick(object sender, DSkin.Forms.SystemButtonMouseClickEventArgs e)
        {
            if (minclick != null)
            {
                minclick(sender);
            }
        }

        /// <summary>
        /// Forwards the click to the closeclick delegate only when one is attached.
        /// </summary>
        private void CloseBox_MouseClick(object sender, DSkin.Forms.SystemButtonMouseClickEventArgs e)
        {
            if (closeclick != null)
            {
                closeclick(sender);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the play button.
        /// </summary>
        private void allhikPlayerButton_Click(object sender, EventArgs e)
        {
            beginhikPlayerBtn.Focus();
        }

        /// <summary>
        /// Seeks 10 position units forward when value &gt; 0, otherwise backward. The magnitude of
        /// value is ignored. Presses in the same whole second build on seekTempPosition rather than
        /// the player's position. Example: position 30,000,000, Right pressed twice within a
        /// second: the first press seeks to 40,000,000, the second to 50,000,000.
        /// </summary>
        public void setPostion(int value)
        {
            if (loadingstep == 100)
            {
                // Current Unix time in whole seconds, taken from UTC so local time-zone changes do
                // not affect the gap.
                DateTime now = System.DateTime.Now.ToUniversalTime();
                TimeSpan sinceEpoch = now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                Int64 timestamp = (Int64)sinceEpoch.TotalSeconds;
                // A difference below 1 means this press falls in the same truncated second as the
                // previous one. It can also be negative if the clock moves back. Either case takes
                // the accumulated path.
                Int64 diffTime = timestamp - seekTempTime;
                seekTempTime = timestamp;
                if (diffTime < 1)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "按键小于1s" + diffTime);
                    if (value > 0)
                    {
                        // 10 * 1000 * 1000 is one step. Dividing by 1000 * 1000 gives the playtime
                        // reported below, so one step adds 10 to that playtime. The result is
                        // capped at duration.
                        long seekTime = seekTempPosition + 10 * 1000 * 1000;
                        if (seekTime >= duration)
                        {
                            seekTime = duration;
                        }
                        seekTempPosition = seekTime;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "seek的时间" + seekTime);
                        xmpcInterface.xmpc_position(seekTime);
                        //转码分享向上层发送得消息
                        if (m_playitem.type == "video")
                        {

                            if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1
                                    || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                            else if (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };

                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The backward step is floored at 0. The player is moved before
                        // seekTempPosition is updated.
                        long seekTime = seekTempPosition - 10 * 1000 * 1000;
                        if (seekTime <= 0)
                        {
                            seekTime = 0;
                        }
                        xmpcInterface.xmpc_position(seekTime);
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "seek的时间" + seekTime);
                        seekTempPosition = seekTime;

                        if (m_playitem.type == "video")
                        {

                            if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1
                                    || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                            else if (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                        }

                    }
                }
                else
                {
                    // A slow press starts from the player's current position, which drops any
                    // accumulated value in seekTempPosition.
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "按键大于1s" + diffTime);
                    if (value > 0)
                    {
                        // Clamped to duration, then stored in seekTempPosition, so a fast
                        // follow-up press continues from here.
                        long seekTime = position + 10 * 1000 * 1000;
                        if (seekTime >= duration)
                        {
                            seekTime = duration;
                        }
                        seekTempPosition = seekTime;
                        xmpcInterface.xmpc_position(seekTime);
                        if (m_playitem.type == "video")
                        {

                            if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1
                                    || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                            else if (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Example: position 4,000,000 gives -6,000,000, clamped to 0.
                        long seekTime = position - 10 * 1000 * 1000;
                        if (seekTime <= 0)
                        {
                            seekTime = 0;
                        }
                        xmpcInterface.xmpc_position(seekTime);
                        seekTempPosition = seekTime;
                        if (m_playitem.type == "video")
                        {

                            // Same reporting rules as the forward case: video only, play types 1,
                            // 2, 3 or 1, 3, depending on which transcode flags are set.
                            if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1
                                    || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass,true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                            else if (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                            {
                                if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                                {
                                    onlineBackData backClass = new onlineBackData()
                                    {
                                        path = m_playitem.fullpath,
                                        playtime = (int)(seekTime  / (1000 * 1000)),
                                        sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
                                        seek = 1,
                                        type = m_playitem.type,
                                        sn = DataInfoManager.getEnvObj().sn,
                                        shareid = DataInfoManager.getEnvObj().shareid,
                                    };
                                    if (DataInfoManager.getEnvObj().isShare)
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass, true);
                                    }
                                    else
                                    {
                                        StdoutToMain.onlineSeekOrPlay(backClass);
                                    }
                                }
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Changes volume by 10 in the direction of value's sign, clamped to 0–100. It starts from
        /// the progress bar value, not from the player. Example: 95 and Up gives 105, clamped to
        /// 100. The player, the bar and the text are then updated to the same value.
        /// </summary>
        public void setVoicePostion(int value)
        {
            if (loadingstep == 100)
            {
                int currentVolume = dorderixVoiceProgress1.Value;
                if (value > 0)
                {
                    int newVolume = currentVolume + 10;
                    if (newVolume >= 100)
                    {
                        newVolume = 100;
                    }
                    xmpcInterface.xmpc_volume(newVolume);
                    dorderixVoiceProgress1.Value = newVolume;
                    voicetext.Text = newVolume.ToString();
                }
                else
                {
                    int newVolume = currentVolume - 10;
                    if (newVolume <= 0)
                    {
                        newVolume = 0;
                    }
                    xmpcInterface.xmpc_volume(newVolume);
                    dorderixVoiceProgress1.Value = newVolume;
                    voicetext.Text = newVolume.ToString();
                }
            }
        }
        /// <summary>
        /// Keys are handled on key-up, so holding a key sends one action when it is released. Seek
        /// and volume keys are still gated inside their handlers by loadingstep.
        /// </summary>
        private void TransForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape only leaves full screen: it acts when maximized and clears
                    // isButtonAllScreen before calling fullScreen.
                    if (this.WindowState == FormWindowState.Maximized)
                    {
                        isButtonAllScreen = false;
                        fullScreen();
                    }
                    
                    break;
                case Keys.Left:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "向左键按下");
                    setPostion(-10);
                    break;
                case Keys.Right:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "向右键按下");
                    setPostion(10);
                    break;
                case Keys.Up:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "向上键按下");

                    setVoicePostion(10);

                    break;
                case Keys.Down:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "向下键按下");

                    setVoicePostion(-10);

                    break;
                case Keys.PageUp:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "按下PageUp");
                    // Track changes are allowed once loading finished or when playstatue is not 1,
                    // and only while the button is enabled. The handler is called with null event
                    // arguments, so it must not use them.
                    if ((loadingstep == 100 || playstatue != 1) && lastPlayerButton.Enabled)
                    {
                        lastPlayerButton_MouseClick(sender,null);
                        }
                        break;
                case Keys.PageDown:
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "按下PageDown");
                    if ((loadingstep == 100 || playstatue != 1) && nextPlayerButton.Enabled)
                    {
                        nextPlayerButton_MouseClick(sender, null);
                    }
                        break;
                case Keys.F11:
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "按下F11");
                        fullScreen();
                    break;
                case Keys.Space:
                    playOrStop();
                    // Writes a burnpoint line for the pause/play key to standard output, in the
                    // same format used for playback errors below.
                    Console.WriteLine("burnpoint/_PlayMedia_Key_PauseOrPlay/1");
                    break;

                // These keys are matched only to do nothing, so they trigger no action here.
                case Keys.Enter:

                    break;
                case Keys.IMEConvert:

                    break;
                case Keys.IMENonconvert:

                    break;
                case Keys.IMEAccept:

                    break;
                case Keys.IMEModeChange:

                    break;
                case Keys.End:

                    break;
                case Keys.Home:

                    break;
            }
        }

        /// <summary>
        /// Shortens a name to fit about 300 pixels in the form's font. Null gives "", text already
        /// within 300 is returned unchanged, and longer text gets characters added one at a time
        /// until the width reaches 300, then "...". The result, including the ellipsis, can
        /// therefore be wider than 300.
        /// </summary>
        string FormatFileName(string strFileName)
        {
            string strResult = strFileName;

            if (strResult == null)
            {
                return "";
            }

            int nMaxWidth = 300;  //设定最大宽度
            SizeF textSize = TextRenderer.MeasureText(strResult, font);
            string strChange = strResult;
            string strShortened = "";
            int index = 0;

            //如果长度不够就直接返回
            if (textSize.Width <= nMaxWidth)
            {
                return strResult;
            }

            //否则就开始循环试验字符长度
            textSize = TextRenderer.MeasureText(strShortened, font);

            // The loop stops on the first prefix whose measured width is 300 or more, so the last
            // character added is the one that crossed the limit.
            while (textSize.Width < nMaxWidth)
            {
                strShortened = strShortened + strChange[index].ToString();
                textSize = TextRenderer.MeasureText(strShortened, font);
                index++;
            }

            strShortened = strShortened + "...";//最后加入结尾省略号

            return strShortened;
        }

        /// <summary>
        /// Resets lastvalue so the next setBufferValue call starts from scratch. The log line shows
        /// the new value, 0.
        /// </summary>
        public void setLastBufferValue()
        {
            lastvalue = 0;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置上一次的value=0" + lastvalue);
            
        }
        /// <summary>
        /// Sets Buffer, the span shown ahead of the track bar, and tracks the furthest point
        /// reached in lastvalue. Example with alltime 100 and bar 90: nStep 20 gives 110 &gt; 100,
        /// so lastvalue is 100 and Buffer is 10.
        /// </summary>
        public void setBufferValue(int nStep)
        {
            if (dSkinTrackBar1.Value + nStep > alltime)
            {
                lastvalue = alltime;
                Buffer = alltime - dSkinTrackBar1.Value;
            }
            else if (dSkinTrackBar1.Value + nStep < lastvalue)
            {
                if (lastvalue - dSkinTrackBar1.Value < 0)
                {
                    Buffer = 0;
                }
                else
                {
                    Buffer = lastvalue - dSkinTrackBar1.Value;
                }
            }
            else
            {
                // Otherwise the target becomes the new furthest point. Example: bar 40, nStep 5,
                // lastvalue 30 gives lastvalue 45 and Buffer 5.
                lastvalue = dSkinTrackBar1.Value + nStep;
                Buffer = nStep;
            }
        }
        /// <summary>
        /// Switches to the error view for a failed item. Msg replaces the default text when it is
        /// not empty. The music-backup step and the error report each run only while their flags
        /// are false, and those flags are set here.
        /// </summary>
        public void CanNotPlay(string Msg = null)
        {
            this.BackgroundImage = null;
            isCantPlay = true;
            // Only non-video items finish the music backup on videoForm. Any exception is logged
            // with the class, method and line number and then ignored, so the error view is still
            // shown.
            if (!PlayDataInfo.IsVideo(m_playitem))
            {
                try
                {
                    if (!isSettingMusicBack)
                    {
                        videoForm.setmusicbackupFinish();
                        isSettingMusicBack = true;
                    }
                }
                catch (Exception e)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                                   "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- " +
                                   "Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
                }

            }
            panel3.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;

            dorderixPlayerButton4.NormalImage = Resources.cantPlay;
            dorderixPlayerButton4.HoverImage = Resources.cantPlay;
            dorderixPlayerButton4.PressedImage = Resources.cantPlay;
            beginhikPlayerBtn.NormalImage = Resources.图标_视频_暂停;
            beginhikPlayerBtn.HoverImage = Resources.图标_视频_暂停_hov;
            beginhikPlayerBtn.PressedImage = Resources.图标_视频_暂停_hov;
            toolTipplay.SetToolTip(this.beginhikPlayerBtn, LanguageResx.GetLanResx("play"));

            // The end time is shown as dashes because no duration is known after a failure.
            startTime = "00:00:00";
            endTime = "--:--:--";
            Timelabel1.Text = startTime + "/" + endTime;

            if (string.IsNullOrEmpty(Msg))
            {
                label2.Text = LanguageResx.GetLanResx("videoCannotPlay");
            }
            else
            {
                label2.Text = Msg;
            }

            // Centres the error icon on the form and places the message 15 pixels below it.
            // Example: form width 800 and icon width 100 give x = 350. Label widths must already
            // reflect the new text for this centring to be right.
            dorderixPlayerButton4.Location = new Point(this.Width / 2 - this.dorderixPlayerButton4.Width / 2, this.Height / 2 - this.dorderixPlayerButton4.Height / 2);
            label2.Location = new Point(this.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
            dorderixPlayerButton4.Visible = true;
            label2.Visible = true;
 
            // Resets and disables the track bar so no seek can start from the error view.
            dSkinTrackBar1.Value = 0;
            presentTime = 0;
            dSkinTrackBar1.Refresh();
            dSkinTrackBar1.Enabled = false;
            dSkinTimelb.Visible = false;
            processtipsbtn.Visible = false;
            // The panels and the burnpoint line with errcode are produced only once while
            // isPushErrorToSever stays true, even if this method is called again.
            if (!isPushErrorToSever)
            {
                panel4.Visible = true;
                panel2.Visible = true;
                Console.WriteLine("burnpoint/_PlayMedia_Error/" + errcode.ToString());
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "视频播放失败播放状态为" + TransForm.errcode.ToString());
                isPushErrorToSever = true;
            }
        }

        /// <summary>
        /// Same error view as CanNotPlay, but for an unsupported format. It finishes the music
        /// backup for every item type, adds a second hint line in label6, shows the shortened file
        /// name, and finally refreshes the controls that depend on the list count and play index.
        /// </summary>
        public void typeNotPlay(string Msg = null)
        {
            this.BackgroundImage = null;
            isCantPlay = true;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置视频格式不支持");

            try
            {
                if (!isSettingMusicBack)
                {
                    videoForm.setmusicbackupFinish();
                    isSettingMusicBack = true;
                }
            }
            catch (Exception e)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception,
                               "class [" + MethodInfo.GetCurrentMethod().DeclaringType.FullName + "] -- " +
                               "Funcation : [" + MethodInfo.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + e.Message);
            }
            panel3.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;

            dorderixPlayerButton4.NormalImage = Resources.cantPlay;
            dorderixPlayerButton4.HoverImage = Resources.cantPlay;
            dorderixPlayerButton4.PressedImage = Resources.cantPlay;
            beginhikPlayerBtn.NormalImage = Resources.图标_视频_暂停;
            beginhikPlayerBtn.HoverImage = Resources.图标_视频_暂停_hov;
            beginhikPlayerBtn.PressedImage = Resources.图标_视频_暂停_hov;
            toolTipplay.SetToolTip(this.beginhikPlayerBtn, LanguageResx.GetLanResx("play"));

            startTime = "00:00:00";
            endTime = "--:--:--";
      
            Timelabel1.Text = startTime + "/" + endTime;

           
           // Without a custom message, the text depends on whether the item is video or audio.
           // label6 gets the same hint in every branch.
           if (string.IsNullOrEmpty(Msg))
            {
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    label2.Text = LanguageResx.GetLanResx("videotypecannotplay");
                    label6.Text = LanguageResx.GetLanResx("cannotplaytips");
                }
                else
                {
                    label2.Text = LanguageResx.GetLanResx("musictypecannotplay");
                    label6.Text = LanguageResx.GetLanResx("cannotplaytips");
                }

            }
            else
            {
                label2.Text = Msg;
                label6.Text = LanguageResx.GetLanResx("cannotplaytips");
            }

            dorderixPlayerButton4.Location = new Point(this.Width / 2 - this.dorderixPlayerButton4.Width / 2, this.Height / 2 - this.dorderixPlayerButton4.Height / 2);
            label2.Location = new Point(this.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
            // label6 goes under label2, at the icon bottom plus label2's height plus 15 pixels, so
            // label2 needs its final height before this line.
            label6.Location= new Point(this.Width / 2 - this.label6.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + this.label2.Height + 15);
            dorderixPlayerButton4.Visible = true;
            label2.Visible = true;
            label6.Visible = true;
            // The shortened name goes to both name labels. A null name shows as empty text.
            string filename = FormatFileName(m_playitem.name);
            this.nanelb.Text = filename;
            label1.Text = filename;

            dSkinTrackBar1.Value = 0;
            presentTime = 0;
            dSkinTrackBar1.Refresh();
            dSkinTrackBar1.Enabled = false;
            dSkinTimelb.Visible = false;
            processtipsbtn.Visible = false;
            if (!isPushErrorToSever)
            {
                panel4.Visible = true;
                panel2.Visible = true;
                Console.WriteLine("burnpoint/_PlayMedia_Error/" + errcode.ToString());
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "视频播放失败播放状态为" + TransForm.errcode.ToString());
                isPushErrorToSever = true;
            }

            // Runs last so the next and previous controls match the list size and current index,
            // even on the error view.
            ShowUIByVideoCount(m_medialist.Count, DataInfoManager.getPlayIndex());
        }

    }
}

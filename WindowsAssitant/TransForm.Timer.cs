/*
 * Drives the player window's on-screen state from a periodic timer that reads shared static
 * playback fields (playstatue, loadingstep, stuck, pause, pause_stuck, playdown, errcode,
 * netspeed) and toggles the matching labels, buttons, panels and track bar. Each tick takes
 * exactly one branch by playstatue: a ready/loading animation, error routing, or the main playing
 * path, which in turn splits into still loading, finished, and playing/buffering/paused.
 * SetLoadingText animates a dotted loading caption using the tick counters timercount and
 * readycount. setOnlineResLoading centres the label3/label4 overlay. The flags isFinishplay and
 * isFinishSendSeek are cleared on the ready and loading paths so that end-of-play handling runs
 * once per playback.
 */
using DSkin.Forms;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace WindowsAssitant
{
  public partial class TransForm : DSkinForm
  {
    /// <summary>
    /// Picks the caption from loadingstep and adds 0 to 3 dots from count, so successive counts 1,
    /// 2, 3, 4 give "X", "X.", "X..", "X...". Any other loading or count value leaves the label as
    /// it is.
    /// </summary>
    public void SetLoadingText(int loading, int count)
    {
        // Only the values 15 and 95 have captions; for any other loading value no counter is
        // reset, so the caller's counter keeps growing.
        switch (loading)
      {
        case 15:
                switch (count)
                {
                    case 1:
                        this.Loadinglb.Text = TransForm.loadingstep_1;
                        return;
                    case 2:
                        this.Loadinglb.Text = TransForm.loadingstep_1 + ".";
                        return;
                    case 3:
                        this.Loadinglb.Text = TransForm.loadingstep_1 + "..";
                        return;
                    case 4:
                        this.Loadinglb.Text = TransForm.loadingstep_1 + "...";
                        // Resetting both counters at the fourth step makes the next tick start
                        // again at 1, so the dots loop. This matters because the ready branch
                        // passes readycount and the loading branch passes timercount.
                        this.timercount = 0;
                        this.readycount = 0;
                        return;
                    default:
                        return;
                }
              // At step 95 the parse indicator is shown before the caption changes. Only
              // timercount is reset here, so readycount is left untouched.
              case 95:
                this.parseloading.Visible = true;
                switch (count)
                {
                    case 1:
                        this.Loadinglb.Text = TransForm.loadingstep_2;
                        return;
                    case 2:
                        this.Loadinglb.Text = TransForm.loadingstep_2 + ".";
                        return;
                    case 3:
                        this.Loadinglb.Text = TransForm.loadingstep_2 + "..";
                        return;
                    case 4:
                        this.Loadinglb.Text = TransForm.loadingstep_2 + "...";
                        this.timercount = 0;
                        return;
                    default:
                        return;
                }
              default:
                    return;
      }
    }

    /// <summary>
    /// Shows or hides the centred two-line overlay. label3 is the heading and label4 names the
    /// quality level chosen by type.
    /// </summary>
    public void setOnlineResLoading(int type, bool show)
    {
      if (show)
      {
        // type is cast to PlayVideoType. A value matching none of the four cases still shows the
        // overlay, but label4 keeps its previous text.
        switch ((PlayVideoType) type)
        {
          case PlayVideoType.origin:
            this.label4.Text = LanguageResx.GetLanResx("qingxiduLoading") + " " + LanguageResx.GetLanResx("yuanhua") + "...";
            break;
          case PlayVideoType.mid:
            this.label4.Text = LanguageResx.GetLanResx("qingxiduLoading") + " " + LanguageResx.GetLanResx("qingxi") + "...";
            break;
          case PlayVideoType.high:
            this.label4.Text = LanguageResx.GetLanResx("qingxiduLoading") + " " + LanguageResx.GetLanResx("high") + "...";
            break;
          case PlayVideoType.low:
            this.label4.Text = LanguageResx.GetLanResx("qingxiduLoading") + " " + LanguageResx.GetLanResx("low") + "...";
            break;
        }
        // Centres label3 in the form. label4 then goes 5 pixels below it, also centred
        // horizontally, so label3 must be positioned first.
        this.label3.Location = new Point(this.Width / 2 - this.label3.Width / 2, this.Height / 2 - this.label3.Height / 2);
        this.label4.Location = new Point(this.Width / 2 - this.label4.Width / 2, this.label3.Location.Y + 5 + this.label3.Height);
        this.label3.Visible = true;
        this.label4.Visible = true;
      }
      else
      {
        this.label3.Visible = false;
        this.label4.Visible = false;
      }
    }

    /// <summary>
    /// Called on every timer1 interval. Each tick logs the status and current item, then updates
    /// the UI from whichever playstatue value is current; values other than 200, 2 and 1 only hide
    /// label6.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入定时器+" + TransForm.playstatue.ToString());
      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放视频名称+" + this.m_playitem.name);
      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放视频路径+" + this.m_playitem.fullpath);
      // Ready path: shows the placeholder background and the loading panel, hides every
      // end-of-play and pause control, and animates the caption through readycount.
      if (TransForm.playstatue == 200)
      {
        ++this.readycount;
        this.label6.Visible = false;
        TransForm.isCantPlay = false;
        // The background is chosen by media kind: the video placeholder for videos, the music
        // image otherwise.
        if (PlayDataInfo.IsVideo(this.m_playitem))
          this.BackgroundImage = Properties.Resources.defVoid;
        else
          this.BackgroundImage = Properties.Resources.music;
        this.dSkinTrackBar1.Enabled = true;
        this.label2.Visible = false;
        this.panel3.Visible = true;
        this.panel4.Visible = false;
        this.dorderixPlayerButton2.Visible = false;
        this.dorderixPlayerButton3.Visible = false;
        this.dorderixPlayerButton4.Visible = false;
        this.label5.Visible = false;
        this.label3.Visible = false;
        this.label4.Visible = false;
        // Clearing these flags re-arms the once-only finish handling and seek request for the next
        // time playdown reaches 1.
        TransForm.isFinishplay = false;
        TransForm.isFinishSendSeek = false;
        this.SetLoadingText(15, this.readycount);
      }
      else if (TransForm.playstatue == 2)
      {
        // Error path. If Path.GetExtension throws, the empty catch leaves extension empty and the
        // extension check below runs on an empty string.
        string extension = "";
        try
        {
          extension = (Path.GetExtension(this.m_playitem.fullpath)).Replace(".", "").ToLower();
        }
        catch
        {
        }
        // An extension accepted by vedioExName goes to typeNotPlay. Every other case, whatever
        // errcode is, ends in CanNotPlay(null); unlisted codes are logged first.
        if (DataInfoManager.vedioExName(extension))
        {
          RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "收到后缀名" + extension);
          this.typeNotPlay(null);
        }
        else
        {
          this.label6.Visible = false;
          switch ((PlayerError) TransForm.errcode)
          {
            case PlayerError.UnKnowError:
            case PlayerError.SysError:
            case PlayerError.ParamError:
            case PlayerError.NoSuchFile:
            case PlayerError.Busy:
            case PlayerError.NetError:
            case PlayerError.FormatError:
              this.CanNotPlay(null);
              break;
            default:
              RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "其他的错误码");
              this.CanNotPlay(null);
              break;
          }
        }
      }
      else if (TransForm.playstatue == 1)
      {
        this.label6.Visible = false;
        // loadingstep 100 selects the loaded path. Any other value falls to the final else, which
        // keeps the loading animation running.
        if (TransForm.loadingstep == 100)
        {
          this.BackgroundImage = null;
          RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "视频加载完成" + TransForm.isSetTrack.ToString());
          // isSetTrack makes the resolution, subtitle and audio-track menus get filled only once,
          // not on every tick.
          if (!TransForm.isSetTrack)
          {
            this.addResoltionItem();
            this.addOutSubTitleItem();
            this.addMyTrackItem();
            this.addInSubTitleItem(DataInfoManager.videoPlayType, DataInfoManager.getEnvObj().devsubtitle);
            TransForm.isSetTrack = true;
          }
          this.parseloading.Visible = false;
          TransForm.isSettingMusicBack = false;
          TransForm.isPushErrorToSever = false;
          this.dSkinTrackBar1.Enabled = true;
          this.panel3.Visible = false;
          // panel4 is shown only while panel2 is visible, so the two panels stay in step.
          if (this.panel2.Visible)
            this.panel4.Visible = true;
          // When the token has changed while both paused and stuck, playback is restarted. It uses
          // a freshly built URL at presentTime with the current volume, track and subtitle
          // choices.
          if (PlayDataInfo.IsTokenChange && TransForm.pause == 1 && TransForm.stuck == 1)
          {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "Token发生变化");
            this.label3.Visible = false;
            this.label4.Visible = false;
            string url = DataInfoManager.makeUrl(this.m_playitem.fullpath);
            VideoPlay(TransForm.videoForm.Gethande(), this.m_playitem, TransForm.presentTime, TransForm.volume, DataInfoManager.m_trackid, DataInfoManager.m_insubtitleID, DataInfoManager.m_outsubpath, false, false, url, true);
            this.dorderixVoiceProgress1.Value = TransForm.volume;
            this.setVoiceTextLocation(TransForm.volume);
            this.voicetext.Text = TransForm.volume.ToString();
            // Clearing the flag limits the restart to once per token change. Without it, every
            // tick would call VideoPlay again.
            PlayDataInfo.IsTokenChange = false;
          }
          else
          {
            TransForm.isCantPlay = false;
            // duration and position are converted by ExchangeTime and formatted by getTime, giving
            // the "start/end" text of Timelabel1.
            this.endTime = ToolManager.getTime(ToolManager.ExchangeTime(TransForm.duration));
            this.startTime = ToolManager.getTime(ToolManager.ExchangeTime(TransForm.position));
            this.Timelabel1.Text = this.startTime + "/" + this.endTime;
            // Maximum is updated only when alltime is nonzero, so a zero reading never collapses
            // the track bar range.
            if (TransForm.alltime != 0)
              this.dSkinTrackBar1.Maximum = TransForm.alltime;
            // The thumb is moved only while the user is not moving or dragging it, so a tick never
            // pulls it out from under the mouse.
            if (!this.ismove && !this.drag)
            {
              this.dSkinTrackBar1.Value = TransForm.presentTime;
              RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置进度条最大值" + TransForm.alltime.ToString() + ":" + TransForm.presentTime.ToString() + ":" + this.drag.ToString() + ":" + this.ismove.ToString());
              this.dSkinTrackBar1.Refresh();
            }
            // playdown equal to 1 selects end-of-playback handling; any other value is the
            // playing, buffering or paused display.
            if (TransForm.playdown == 1)
            {
              // isFinishSendSeek makes the seek request go out at most once per finish, even
              // though the timer keeps ticking.
              if (!TransForm.isFinishSendSeek)
              {
                TransForm.isFinishSendSeek = true;
                if (PlayDataInfo.IsVideo(this.m_playitem))
                {
                  // With online transcoding on and offline transcoding off, a seek is sent for
                  // play types 1, 2 and 3. With both on, the next branch sends it only for types 1
                  // and 3.
                  if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                  {
                    if (DataInfoManager.videoPlayType == 2 || DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                    {
                      onlineBackData onlineBackData = new onlineBackData();
                      onlineBackData.path = this.m_playitem.fullpath;
                      onlineBackData.playtime = 0;
                      onlineBackData.sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType);
                      // The request asks for a seek to time 0 of the same path at the sharpness
                      // that getShapness maps from videoPlayType.
                      onlineBackData.seek = 1;
                      onlineBackData.type = this.m_playitem.type;
                      onlineBackData.sn = DataInfoManager.getEnvObj().sn;
                      onlineBackData.shareid = DataInfoManager.getEnvObj().shareid;

                      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放完成转码视频像设备端发送seek请求");
                      // The isShare flag selects the second argument of onlineSeekOrPlay; the rest
                      // of the request is the same.
                      if (DataInfoManager.getEnvObj().isShare)
                        StdoutToMain.onlineSeekOrPlay(onlineBackData, true);
                      else
                        StdoutToMain.onlineSeekOrPlay(onlineBackData, false);
                    }
                  }
                  else if (DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                  {
                    if (DataInfoManager.videoPlayType == 1 || DataInfoManager.videoPlayType == 3)
                    {
                      onlineBackData onlineBackData = new onlineBackData();
                      onlineBackData.path = this.m_playitem.fullpath;
                      onlineBackData.playtime = 0;
                      onlineBackData.sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType);
                      onlineBackData.seek = 1;
                      onlineBackData.type = this.m_playitem.type;
                      onlineBackData.sn = DataInfoManager.getEnvObj().sn;
                      onlineBackData.shareid = DataInfoManager.getEnvObj().shareid;

                      RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放完成转码视频像设备端发送seek请求1");
                      if (DataInfoManager.getEnvObj().isShare)
                        StdoutToMain.onlineSeekOrPlay(onlineBackData, true);
                      else
                        StdoutToMain.onlineSeekOrPlay(onlineBackData, false);
                    }
                  }
                }
              }
              // isFinishplay keeps the end screen from being rebuilt on later ticks. For audio,
              // setmusicbackupFinish is also called once, and its exceptions are logged rather
              // than thrown.
              if (!TransForm.isFinishplay)
              {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "视频：" + this.videoSourpath + "播放完成");
                this.setallPanelDisVisible();
                this.setBeginBtnUI(false);
                if (!PlayDataInfo.IsVideo(this.m_playitem))
                {
                  try
                  {
                    if (!TransForm.isFinishplay)
                    {
                      TransForm.videoForm.setmusicbackupFinish();
                      TransForm.isFinishplay = true;
                    }
                  }
                  catch (Exception ex)
                  {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString() + "] : " + ex.Message);
                  }
                }
                // After finishing, the clock shows zero elapsed time against the last computed
                // endTime.
                this.startTime = ToolManager.getTime(ToolManager.ExchangeTime(0L));
                this.Timelabel1.Text = this.startTime + "/" + this.endTime;
                this.label3.Visible = false;
                int playIndex = DataInfoManager.getPlayIndex();
                this.setLastBufferValue();
                // If the current index is the last one in m_medialist, a centred replay button and
                // the end text appear. Otherwise a centred next button with a "play next" caption
                // appears. For a 5-item list, index 4 takes the first branch.
                if (playIndex == this.m_medialist.Count - 1)
                {
                  this.isLastMovie = true;
                  this.dorderixPlayerButton2.Visible = false;
                  this.label5.Visible = false;
                  this.dorderixPlayerButton4.Location = new Point(this.Width / 2 - this.dorderixPlayerButton4.Width / 2, this.Height / 2 - this.dorderixPlayerButton4.Height / 2);
                  this.dorderixPlayerButton4.Visible = true;
                  this.label2.Text = LanguageResx.GetLanResx("videoEnd");
                  this.label2.Location = new Point(this.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
                  this.label2.Visible = true;
                  this.label4.Visible = false;
                  this.dorderixPlayerButton3.Visible = false;
                }
                else
                {
                  this.isLastMovie = false;
                  this.label5.Text = LanguageResx.GetLanResx("Playnext");
                  this.dorderixPlayerButton2.Location = new Point(this.Width / 2 - this.dorderixPlayerButton2.Width / 2, this.Height / 2 - this.dorderixPlayerButton2.Height / 2);
                  this.label5.Location = new Point(this.Width / 2 - this.label5.Width / 2, this.dorderixPlayerButton2.Location.Y + this.dorderixPlayerButton2.Height + 2);
                  this.label5.Visible = true;
                  this.dorderixPlayerButton2.Visible = true;
                  this.dorderixPlayerButton4.Visible = false;
                  this.label2.Visible = false;
                  this.label4.Visible = false;
                  this.dorderixPlayerButton3.Visible = false;
                }
                // The timer is stopped after the end screen is built, so no further ticks change
                // the UI until it is started again elsewhere.
                TransForm.isFinishplay = true;
                this.timer1.Stop();
              }
            }
            else
            {
              this.dorderixPlayerButton4.Visible = false;
              this.label2.Visible = false;
              this.label5.Visible = false;
              this.dorderixPlayerButton2.Visible = false;
              // The debug labels show the formatted network speed and the raw bit rate in KB/s on
              // every playing tick.
              this.netLb.Text = "debug速度显示:" + ToolManager.GetNetSpeed(TransForm.netspeed);
              this.ratLb.Text = "debug码率显示:" + TransForm.ratspeed.ToString() + "KB/s";
              // Stuck path: first checks whether the source has become unavailable, then shows the
              // buffering overlay with the current speed.
              if (TransForm.stuck == 1)
              {
                // True when any one device or share flag reports a failure, or pathNoePermit is
                // set.
                if (!(PlayDataInfo.DeviceFileExit && !PlayDataInfo.shareCancel && !PlayDataInfo.shareDirDel && !PlayDataInfo.shareNoPermit && !PlayDataInfo.shareQuit && !PlayDataInfo.shareRemove) || PlayDataInfo.pathNoePermit)
                {
                  string canNotPlayMsg = PlayDataInfo.CanNotPlayMsg;
                  RuntimeLog.WriteLine(RuntimeLog.LogType.Error, this.m_playitem.fullpath + "文件不存在判断");
                  // Playback is abandoned only if the recorded missing-file path matches the
                  // current item. Then the error is shown, a marker line goes to stdout, and the
                  // timer stops.
                  if (ToolManager.StrIsEqual(PlayDataInfo.fileNotExitPath, this.m_playitem.fullpath))
                  {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, this.videoSourpath + "文件不存在");
                    Console.WriteLine("burnpoint/_PlayMedia_Error/" + medianotiCode.fileErr.ToString());
                    this.CanNotPlay(canNotPlayMsg);
                    this.timer1.Stop();
                    return;
                  }
                  // For a different path, the flag is reset to true, so later ticks do not repeat
                  // this check until something clears it again.
                  PlayDataInfo.DeviceFileExit = true;
                }
                else
                  TransForm.isCantPlay = false;
                // The overlay is refreshed for online play, and for offline play only when no
                // resolution change is in progress; during a change it is left alone.
                if (DataInfoManager.isOfflineVideoPlay && DataInfoManager.changeStatus != ChangeReslutionStatus.changing)
                {
                  // A zero speed shows the generic loading text instead of a formatted speed.
                  if ((int) TransForm.netspeed == 0)
                    this.label4.Text = LanguageResx.GetLanResx("loading");
                  else
                    this.label4.Text = ToolManager.GetNetSpeed(TransForm.netspeed);
                  this.label3.Location = new Point(this.Width / 2 - this.label3.Width / 2, this.Height / 2 - this.label3.Height / 2);
                  this.label4.Location = new Point(this.Width / 2 - this.label4.Width / 2, this.label3.Location.Y + 5 + this.label3.Height);
                  // The overlay is shown only when none of the end, next or pause buttons is
                  // visible and label3 is not already shown.
                  if (!this.dorderixPlayerButton4.Visible && !this.label3.Visible && (!this.dorderixPlayerButton2.Visible && !this.dorderixPlayerButton3.Visible))
                  {
                    this.label3.Visible = true;
                    this.label4.Visible = true;
                  }
                }
                else if (!DataInfoManager.isOfflineVideoPlay)
                {
                  if ((int) TransForm.netspeed == 0)
                    this.label4.Text = LanguageResx.GetLanResx("loading");
                  else
                    this.label4.Text = ToolManager.GetNetSpeed(TransForm.netspeed);
                  this.label3.Location = new Point(this.Width / 2 - this.label3.Width / 2, this.Height / 2 - this.label3.Height / 2);
                  this.label4.Location = new Point(this.Width / 2 - this.label4.Width / 2, this.label3.Location.Y + 5 + this.label3.Height);
                  if (!this.dorderixPlayerButton4.Visible && !this.label3.Visible && (!this.dorderixPlayerButton2.Visible && !this.dorderixPlayerButton3.Visible))
                  {
                    this.label3.Visible = true;
                    this.label4.Visible = true;
                  }
                }
                // While stuck and paused at once, the begin button is still switched to its
                // playing state.
                if (TransForm.pause == 1)
                  this.setBeginBtnUI(true);
              }
              else if (TransForm.pause == 0)
              {
                // Playing normally: hides the buffering overlay, except during an offline
                // resolution change, and keeps the centred pause button hidden.
                this.setBeginBtnUI(true);
                if (DataInfoManager.isOfflineVideoPlay && DataInfoManager.changeStatus != ChangeReslutionStatus.changing)
                {
                  this.label3.Visible = false;
                  this.label4.Visible = false;
                }
                else if (!DataInfoManager.isOfflineVideoPlay)
                {
                  this.label3.Visible = false;
                  this.label4.Visible = false;
                }
                this.dorderixPlayerButton3.Location = new Point(this.Width / 2 - this.dorderixPlayerButton3.Width / 2, this.Height / 2 - this.dorderixPlayerButton3.Height / 2);
                this.dorderixPlayerButton3.Visible = false;
              }
              else
              {
                // A pause value other than 0 or 1 leaves the UI unchanged for this tick.
                if (TransForm.pause != 1)
                  return;
                this.setBeginBtnUI(false);
                // Paused and buffering shows the speed overlay. Paused without buffering shows the
                // centred pause button instead.
                if (TransForm.pause_stuck == 1)
                {
                  if ((int) TransForm.netspeed == 0)
                    this.label4.Text = LanguageResx.GetLanResx("loading");
                  else
                    this.label4.Text = ToolManager.GetNetSpeed(TransForm.netspeed);
                  this.label3.Location = new Point(this.Width / 2 - this.label3.Width / 2, this.Height / 2 - this.label3.Height / 2);
                  this.label4.Location = new Point(this.Width / 2 - this.label4.Width / 2, this.label3.Location.Y + 5 + this.label3.Height);
                  this.dorderixPlayerButton3.Visible = false;
                  this.label4.Visible = true;
                  this.label3.Visible = true;
                }
                else
                {
                  // For offline play during a resolution change, neither branch applies and the
                  // tick returns with the UI unchanged.
                  if (DataInfoManager.isOfflineVideoPlay && DataInfoManager.changeStatus != ChangeReslutionStatus.changing)
                  {
                    this.label3.Visible = false;
                    this.label4.Visible = false;
                    this.dorderixPlayerButton3.Location = new Point(this.Width / 2 - this.dorderixPlayerButton3.Width / 2, this.Height / 2 - this.dorderixPlayerButton3.Height / 2);
                    this.dorderixPlayerButton3.Visible = true;
                    return;
                  }
                  if (DataInfoManager.isOfflineVideoPlay)
                    return;
                  this.label3.Visible = false;
                  this.label4.Visible = false;
                  this.dorderixPlayerButton3.Location = new Point(this.Width / 2 - this.dorderixPlayerButton3.Width / 2, this.Height / 2 - this.dorderixPlayerButton3.Height / 2);
                  this.dorderixPlayerButton3.Visible = true;
                }
              }
            }
          }
        }
        else
        {
          // Still loading: keeps the placeholder background and loading panel, advances timercount
          // for the dot animation, and re-arms the finish flags.
          TransForm.isCantPlay = false;
          if (PlayDataInfo.IsVideo(this.m_playitem))
            this.BackgroundImage = Properties.Resources.defVoid;
          else
            this.BackgroundImage = Properties.Resources.music;
          this.dSkinTrackBar1.Enabled = true;
          this.label2.Visible = false;
          ++this.timercount;
          this.SetLoadingText(TransForm.loadingstep, this.timercount);
          this.panel3.Visible = true;
          this.panel4.Visible = false;
          this.dorderixPlayerButton2.Visible = false;
          this.dorderixPlayerButton3.Visible = false;
          this.dorderixPlayerButton4.Visible = false;
          this.label5.Visible = false;
          TransForm.isFinishplay = false;
          TransForm.isFinishSendSeek = false;
          // The quality overlay is shown only for offline playback and hidden otherwise.
          if (DataInfoManager.isOfflineVideoPlay)
            this.setOnlineResLoading(DataInfoManager.videoPlayType, true);
          else
            this.setOnlineResLoading(DataInfoManager.videoPlayType, false);
        }
      }
      else
        this.label6.Visible = false;
    }
  }
}

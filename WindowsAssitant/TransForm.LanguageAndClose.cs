/*
 * Re-localizes the player form's controls, switches the play button's look, maximizes or restores
 * the window, handles presses on the title strip, and shuts the player down. ApplyResource rereads
 * labels and tooltips through LanguageResx.GetLanResx, matching current texts against both Chinese
 * and English constants so either language can be swapped for the other, then rebuilds the audio
 * channel, resolution and track menus. The close paths stop playback with xmpcInterface.xmpc_stop,
 * in most cases detach from DataInfoManager's mediaErrorEvent and lanuagechange, close the form
 * and clear Form1.transForm; closeplayhand and closeplayform first call closeInsertData to save
 * position, track, subtitle choice and volume. Maximized state is judged by comparing the form
 * size with the primary screen working area, with lastweight, lastheight and lastlocation holding
 * the bounds to restore.
 */
using DSkin.DirectUI;
using DSkin.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using WindowsAssitant.Properties;
using Newtonsoft.Json;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        #region 应用语言资源
        /// <summary>
        /// 应用语音资源
        /// </summary>
        public void ApplyResource()
        {
            // Any exception stops the remaining steps, so controls later in this sequence keep
            // their old language and the menus are not rebuilt; the catch only logs.
            try
            {
                //设置控件说明(菜单项的tip是自动处理的，但状态跟菜单不一样，所以这边还是按原来的处理)
                ShowControlTip(toolTiplast, 5000, 1000, 500, true, lastPlayerButton, LanguageResx.GetLanResx("last"));
                ShowControlTip(toolTipvoice, 5000, 1000, 500, true, voicePlayerButton, LanguageResx.GetLanResx("voice"));
                ShowControlTip(toolTipnext, 5000, 1000, 500, true, nextPlayerButton, LanguageResx.GetLanResx("next"));
                ShowControlTip(toolTipmin, 5000, 1000, 500, true, dorderixPlayerButton1, LanguageResx.GetLanResx("minimize"));
                ShowControlTip(toolTipclose, 5000, 1000, 500, true, closePlayerButton, LanguageResx.GetLanResx("closeButton"));
                ShowControlTip(toolTipmax, 5000, 1000, 500, true, maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                // The form counts as maximized when its size equals the primary screen working
                // area exactly, the same test maxPlayerButton_MouseClick uses, so in that case the
                // tooltip offers restore.
                if (this.Width == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width && this.Height == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
                {
                    toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("dismaxmize"));
                }
                else
                {
                    toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                }
                // The current play tooltip text is read back and compared with both language
                // constants, so a tooltip set in either language is replaced by the same key in
                // the new one.
                string playTipText = toolTipplay.GetToolTip(beginhikPlayerBtn);
                // An empty tooltip gets the pause key; playTipText still holds the empty value, so
                // neither branch below matches afterwards.
                if (string.IsNullOrEmpty(playTipText))
                {
                    toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "开始按钮的值" + playTipText);
                // Example: a tooltip equal to pausebtn_EN maps to the pause key in the new
                // language; text matching none of the four constants is left as it is.
                if (string.Equals(playTipText, pausebtn_CN)||string.Equals(playTipText,pausebtn_EN))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置开始按钮的值");
                    toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置的值为" + LanguageResx.GetLanResx("pause"));
                }
                else if (string.Equals(playTipText, playbtn_CN) || string.Equals(playTipText, playbtn_EN))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置开始按钮的值1");
                    toolTipplay.SetToolTip(beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置的值1为" + LanguageResx.GetLanResx("play"));
                }
                ShowControlTip(toolTipFull, 5000, 1000, 500, true, allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                // The two loading step texts are stored in fields rather than written to a
                // control, so they take effect wherever those fields are read next.
                loadingstep_1 = LanguageResx.GetLanResx("mediastep1");
                loadingstep_2 = LanguageResx.GetLanResx("mediastep2");
                // netspeed is truncated to int, so any value strictly between -1 and 1 counts as
                // zero and shows the loading text; otherwise label4 keeps its current text.
                if ((int)(netspeed) == 0)
                {
                    label4.Text = LanguageResx.GetLanResx("loading");
                }
                label5.Text = LanguageResx.GetLanResx("Playnext");
                // label2 holds one of several status messages; its text is matched against each CN
                // and EN pair to pick the key to reload, and unmatched text stays unchanged.
                string labelText = label2.Text;
                if(string.Equals(labelText,videoend_CN)||string.Equals(labelText,videoend_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("videoEnd");
                }
                else if(string.Equals(labelText,videoCannotPlay_CN)||string.Equals(labelText,videoCannotPlay_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("videoCannotPlay");
                }
                else if(string.Equals(labelText,shareDel_CN)||string.Equals(labelText,shareDel_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("ShareDel");
                }
                else if(string.Equals(labelText,CancelShare_CN)||string.Equals(labelText,CancelShare_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("CancelShare");
                }
                else if(string.Equals(labelText,ExitShare_CN)||string.Equals(labelText,ExitShare_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("ExitShare");
                }
                else if(string.Equals(labelText,pathNoPermit_CN)||string.Equals(labelText,pathNoPermit_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("pathNoPermit");
                }
                else if(string.Equals(labelText,RemoveShare_CN)||string.Equals(labelText,RemoveShare_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("RemoveShare");
                }
                else if(string.Equals(labelText,shareNoPermit_CN)||string.Equals(labelText,shareNoPermit_EN))
                {
                    label2.Text = LanguageResx.GetLanResx("shareNoPermit");
                }
                parseloading.Text = LanguageResx.GetLanResx("parsesuccess");
                dSkinLabel1.Text = LanguageResx.GetLanResx("trackSelectStr");
                reloadBt.Text = LanguageResx.GetLanResx("reloadStr");
                // Layout depends on language: for "en" the tab headers use 13-pixel fonts and
                // 80-pixel tab items, other languages use 14-pixel fonts with narrower tabs; the
                // three button captions come from the _EN or _CN fields rather than from
                // LanguageResx.
                if(DataInfoManager.language=="en")
                {
                    voicetipBtn.Size = new System.Drawing.Size(60,24);
                    AudioChannelPage.Font = new System.Drawing.Font("微软雅黑",13, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    TrackPage.Font = new System.Drawing.Font("微软雅黑",13, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    insubPage.Font = new System.Drawing.Font("微软雅黑",13,FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    outsubPage.Font = new System.Drawing.Font("微软雅黑",13,FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    subtitlekey.Font = new System.Drawing.Font("微软雅黑",13,FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    // The two subtitle error tips drop to 12 pixels in English.
                    outsubtextTip.Font = new System.Drawing.Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    insuberrTip.Font = new System.Drawing.Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
                    this.AudioTab.ItemSize = new Size(80, 25);
                    this.subtitleTab.ItemSize = new Size(80, 25);
                    // outsubretryTip and resolutionTipLb are larger for English: 220x40 and
                    // 300x30, against 196x30 and 200x30 in the other branch.
                    this.outsubretryTip.Size = new System.Drawing.Size(220, 40);
                    this.outsubretryTip.Font = new System.Drawing.Font("微软雅黑", 10.46F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    this.resolutionTipLb.Size = new System.Drawing.Size(300, 30);

                    speedBtn.Text = speedstr_EN;
                    voicetipBtn.Text = audiotipstr_EN;
                    trackBtn.Text = audiostr_EN;
                }
                else
                {
                    voicetipBtn.Size = new System.Drawing.Size(58, 18);
                    AudioChannelPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    TrackPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    insubPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    outsubPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    subtitlekey.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    outsubtextTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    insuberrTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));

                    // Only this branch moves the two subtitle tips to (50,149); the English branch
                    // leaves their location as it was.
                    outsubtextTip.Location = new Point(50,149);
                    insuberrTip.Location = new Point(50, 149);
                    this.outsubretryTip.Size = new System.Drawing.Size(196, 30);
                    this.outsubretryTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
                    this.resolutionTipLb.Size = new System.Drawing.Size(200, 30);

                    this.AudioTab.ItemSize = new Size(50, 25);
                    this.subtitleTab.ItemSize = new Size(45, 25);
                    speedBtn.Text = speedstr_CN;
                    voicetipBtn.Text = audiotipstr_CN;
                    trackBtn.Text = audiostr_CN;
                }
                // The resolution caption is matched against literal Chinese names and the
                // two-letter labels OD, SD, HD and LD, so a caption in either language maps to its
                // resource key; any other caption is kept.
                string restr = resoltionBtn.Text;
                if(string.Equals(restr,"原画")||string.Equals(restr,"OD"))
                {
                    resoltionBtn.Text = LanguageResx.GetLanResx("yuanhua");
                }
                else if(string.Equals(restr,"清晰")||string.Equals(restr,"SD"))
                {
                    resoltionBtn.Text = LanguageResx.GetLanResx("qingxi");
                }
                else if(string.Equals(restr,"高清")||string.Equals(restr,"HD"))
                {
                    resoltionBtn.Text = LanguageResx.GetLanResx("high");
                }
                else if(string.Equals(restr,"省流")||string.Equals(restr,"LD"))
                {
                    resoltionBtn.Text = LanguageResx.GetLanResx("low");
                }

                subtitleBtn.Text = LanguageResx.GetLanResx("zimu");
                subtitlekey.Text = LanguageResx.GetLanResx("zimukey");
                insubPage.Text = LanguageResx.GetLanResx("neiqian");
                outsubPage.Text = LanguageResx.GetLanResx("waigua");
                outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");

                insubretry.Text = LanguageResx.GetLanResx("reloadsub");
                outsubretry.Text = LanguageResx.GetLanResx("reloadsub");

                AudioChannelPage.Text = LanguageResx.GetLanResx("SoundStr");
                TrackPage.Text = LanguageResx.GetLanResx("trackStr");
                myReloadBt.Text = LanguageResx.GetLanResx("reloadStr");
                      
                // sukeyimg is placed 1 pixel right of subtitlekey at y=22, after subtitlekey's
                // text and font were replaced above; e.g. subtitlekey at X=10 with width 60 puts
                // sukeyimg at X=71.
                sukeyimg.Location = new System.Drawing.Point(subtitlekey.Location.X+subtitlekey.Width+1,22);
                // The channel list is rebuilt in the new language in the fixed order stereo, left,
                // right.
                DataInfoManager.audioChannel = new List<string> {  LanguageResx.GetLanResx("StereoStr"), LanguageResx.GetLanResx("LeftStr"), LanguageResx.GetLanResx("RightStr") };
                // The resolution list depends on the two transcoding flags of the environment
                // object; when both are false none of the three branches runs and resoltionData
                // keeps its previous list.
                if (DataInfoManager.getEnvObj().isofftrancode == true && DataInfoManager.getEnvObj().isonlinetrancode == false)
                {
                    //正常画质 清晰画质
                    DataInfoManager.resoltionData = new List<string> { LanguageResx.GetLanResx("yuanhua"), LanguageResx.GetLanResx("qingxi") };
                }
                else if (DataInfoManager.getEnvObj().isofftrancode == false && DataInfoManager.getEnvObj().isonlinetrancode == true)
                {
                    // Online-only transcoding builds the list from supportReso with
                    // getResolutionData, while both flags set uses getResolutionDataDb with the
                    // same input.
                    DataInfoManager.resoltionData = ToolManager.getResolutionData(DataInfoManager.getEnvObj().supportReso);
                }
                else if (DataInfoManager.getEnvObj().isofftrancode == true && DataInfoManager.getEnvObj().isonlinetrancode == true)
                {
                    DataInfoManager.resoltionData = ToolManager.getResolutionDataDb(DataInfoManager.getEnvObj().supportReso);
                }
                // The menu builders are called only after audioChannel and resoltionData have been
                // reassigned above.
                addAudioChannelItem();
                addResoltionItem();
                addMyTrackItem();
               
            }
            catch (Exception ex)
            {
                // The log records declaring class, method name and a file line number, followed by
                // the message; GetFileLineNumber reports where this StackFrame is created in the
                // catch, not where the exception was thrown.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                return;
            }
        }
        #endregion

        #region 设置底下按钮状态
        /// <summary>
        /// if(isnormal==true)是暂停
        /// </summary>
        /// <param name="isnormal"></param>
        public void setBeginBtnUI(bool isnormal)
        {
            // true shows the start icon with the pause tooltip key, false the pause icon with the
            // play tooltip key; icon and tooltip change together, and ApplyResource later relies
            // on that tooltip text to tell the state.
            if (isnormal == true)
            {
                this.beginhikPlayerBtn.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始;
                this.beginhikPlayerBtn.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
                this.beginhikPlayerBtn.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
                toolTipplay.SetToolTip(this.beginhikPlayerBtn, LanguageResx.GetLanResx("pause"));
            }
            else
            {
                this.beginhikPlayerBtn.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停;
                this.beginhikPlayerBtn.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_hov;
                this.beginhikPlayerBtn.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_hov;
                toolTipplay.SetToolTip(this.beginhikPlayerBtn, LanguageResx.GetLanResx("play"));
            }
        }
        /// <summary>
        /// 播放按钮的状态
        /// </summary>
        public void BeginBtnNormal()
        {
            // Unlike setBeginBtnUI, this also hides two buttons and the two status labels, and
            // sets the start icon without touching the tooltip.
            this.dorderixPlayerButton2.Visible = false;
            this.dorderixPlayerButton4.Visible = false;
            this.label2.Visible = false;
            this.label5.Visible = false;
            this.beginhikPlayerBtn.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始;
            this.beginhikPlayerBtn.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
            this.beginhikPlayerBtn.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
        }
        #endregion

        #region 关闭播放器方式
        /// <summary>
        /// 直接关闭播放器不反馈
        /// </summary>
        public void closeplayformNo()
        {
            // Closes without saving to the database: stops playback, detaches the two
            // DataInfoManager handlers, closes both forms and clears Form1.transForm. If any call
            // throws, the later steps are skipped and only a log entry is written.
            try
            {
                xmpcInterface.xmpc_stop();
                //去除监听
                DataInfoManager.mediaErrorEvent -= new DataInfoManager.mediaErrEventHandle(ErrorDelEvent);
                // Removal with a freshly created delegate works because delegates for the same
                // method and the same target instance compare equal.
                DataInfoManager.lanuagechange -= new DataInfoManager.languageChangeEvent(LanuageCgEvent);
                videoForm.Close();
                this.Close();
                // Form1.transForm is cleared last, so an exception in either Close leaves it
                // pointing to this form.
                Form1.transForm = null;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + ex);
            }
        }
        public void closeplayNo()
        {
            try
            {
                // Lighter close: stops playback and closes this form, but neither detaches the
                // DataInfoManager handlers nor closes videoForm, and saves nothing.
                xmpcInterface.xmpc_stop();
                this.Close();
                Form1.transForm = null;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + ex);
            }
        }
        /// <summary>
        /// 关闭之前数据库的添加
        /// </summary>
        public void closeInsertData()
        {
            try
            {
                // Resets progress and clamps presentTime so a negative position is stored as 0,
                // e.g. -3 becomes 0.
                loadingProgress = 0;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "pressenttime" + presentTime);
                if (presentTime < 0)
                {
                    presentTime = 0;
                }
                //判断播放器大小
                if (this.WindowState != System.Windows.Forms.FormWindowState.Minimized && this.Width >= 814 && this.Height >= 632)
                {
                    // Window bounds are remembered only when the form is not minimized and at
                    // least 814 wide and 632 high; e.g. 800x700 is skipped, keeping the earlier
                    // PlayFormSize.
                    PlayDataInfo.PlayFormSize = new System.Drawing.Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
                }
                //进度条的添加
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "DataInfoManager.m_tracktitle的值" + DataInfoManager.m_tracktitle);
                //判断是否存在
                if (PlayDataInfo.IsVideo(m_playitem))
                {
                    // Playback state is saved only for video items: getVideoFilePath tells whether
                    // this user, path and sn already have a row, and datdaCount returns either
                    // null or four fields later passed to deleteFirstCount.
                    bool videoStored = Database.getVideoFilePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                     string[] tData = Database.datdaCount();
                     // The subtitle choice (type, embedded ids, external selection and path) is
                     // copied from DataInfoManager into one object used by whichever write
                     // follows.
                     SubtitleDataBase subtitlebase = new SubtitleDataBase();
                     subtitlebase.subtitletype = DataInfoManager.subtitleType;
                     subtitlebase.insubselid = DataInfoManager.m_insubselectID;
                     subtitlebase.insubtitleid = DataInfoManager.m_insubtitleID;
                     subtitlebase.outsubselid = DataInfoManager.m_outsubselectID;
                     subtitlebase.outsubpath = DataInfoManager.m_outsubpath;
                     // Three cases: no row and a null count result inserts; no row with a count
                     // result first deletes using tData, then inserts; an existing row is updated
                     // with position, track and subtitles.
                     if (!videoStored && tData == null)//不存在
                     {
                         Database.InsertVideoTb(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid,subtitlebase);
                     }
                     else if (!videoStored && tData != null)//超过十条的删除超过添加
                     {
                         // int.Parse throws on a non-numeric fourth entry, which jumps to the
                         // catch before the insert and before the volume is saved.
                         Database.deleteFirstCount(tData[0], tData[1], tData[2], int.Parse(tData[3]));
                         Database.InsertVideoTb(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid,subtitlebase);
                     }
                     else if (videoStored)//存在
                     {
                         Database.updataPlaytime(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid,subtitlebase);
                     }
                }
                //声音的保存校验
                int voiceToSave = volume;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"voice0的值"+voiceToSave);
                // When muted with a nonzero volume, the level is kept in muteVoice and 0 is saved
                // as the current volume. Example: volume -1 with slider 40 gives muteVoice 40 and
                // oldVoice 0.
                if (ismute == true && voiceToSave != 0)
                {
                    // A negative volume falls back to the slider value in both branches.
                    if (voiceToSave < 0)
                    {
                        voiceToSave = this.dorderixVoiceProgress1.Value;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "voice的值" + voiceToSave);
                    }
                    PlayDataInfo.muteVoice = voiceToSave;
                    voiceToSave = 0;
                }
                else
                {
                    // Not muted, or muted with volume already 0: the volume is saved as is, e.g.
                    // 65 stays 65.
                    voiceToSave = volume;
                    if (voiceToSave < 0)
                    {
                        voiceToSave = this.dorderixVoiceProgress1.Value;
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "voice1的值" + voiceToSave);
                    }
                }
                // The lookup runs before the range check, so it happens even when nothing is
                // written.
                bool voiceStored = Database.isExitVoice(enMsg.user, enMsg.sn);
                // Only 0 to 100 is written; e.g. a slider fallback of 120 skips the save, leaving
                // oldVoice and the stored row unchanged.
                if (voiceToSave >= 0 && voiceToSave <= 100)
                {
                    PlayDataInfo.oldVoice = voiceToSave;
                    if (voiceStored)
                    {
                        // An existing voice row for this user and sn is updated with current,
                        // muted and setVoice0 values; otherwise a new row is inserted.
                        Database.updataPlayvoice(enMsg.user, enMsg.sn, PlayDataInfo.oldVoice, PlayDataInfo.muteVoice, PlayDataInfo.setVoice0);
                    }
                    else
                    {
                        Database.InsertVoiceTb(enMsg.user, enMsg.sn, PlayDataInfo.oldVoice, PlayDataInfo.muteVoice, PlayDataInfo.setVoice0);
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                return;
            }
        }
        /// <summary>
        /// 手动关闭播放器
        /// </summary>
        public void closeplayhand()
        {
            try
            {
                #region 突然关闭保存数据库
                // Saving runs before Dispose and Close, since closeInsertData reads this form's
                // size, location and volume slider.
                closeInsertData();
                #endregion
                xmpcInterface.xmpc_stop();
                //去除监听
                DataInfoManager.mediaErrorEvent -= new DataInfoManager.mediaErrEventHandle(ErrorDelEvent);
                DataInfoManager.lanuagechange -= new DataInfoManager.languageChangeEvent(LanuageCgEvent);
                // This variant disposes the form before closing videoForm and calling Close;
                // closeplayform below closes this form first and then videoForm.
                this.Dispose();
                videoForm.Close();
                this.Close();
                Form1.transForm = null;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + ex);
            }
        }
        /// <summary>
        /// 手动关闭播放器
        /// </summary>
        public void closeplayform()
        {
            try
            {
                #region 突然关闭保存数据库
                // Same save, stop and detach steps as closeplayhand, without the Dispose call.
                closeInsertData();
                #endregion
                xmpcInterface.xmpc_stop();
                //去除监听
                DataInfoManager.mediaErrorEvent -= new DataInfoManager.mediaErrEventHandle(ErrorDelEvent);
                DataInfoManager.lanuagechange -= new DataInfoManager.languageChangeEvent(LanuageCgEvent);
                this.Close();
                videoForm.Close();
                // Form1.transForm is cleared only if both Close calls return without throwing.
                Form1.transForm = null;
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "异常" + ex);
            }

        }
        #endregion
        #region 关闭播放器
        /// <summary>
        /// 播放器关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closePlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                System.Console.WriteLine("[player][exist]");
                // The playlist is cleared before closing, then closeplayform saves state and
                // closes both forms.
                DataInfoManager.m_playlist = null;
                fronttrans();
                closeplayform();
                // Usage time is the current value of DataInfoManager.GetTimeStamp, parsed as long,
                // minus openplayertime; e.g. 125000 minus 5000 gives "120000".
                long openplayertimeTemp = long.Parse(DataInfoManager.GetTimeStamp());
                string openplayercountstr = (openplayertimeTemp - openplayertime).ToString();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放器使用时间" + openplayercountstr);
                // The one-second Sleep blocks the calling thread before the burnpoint is written;
                // any exception, including a parse failure, is swallowed without a log.
                Thread.Sleep(1000);
                System.Console.WriteLine("burnpoint/_PlayMedia_UseTime/" + openplayercountstr);
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region 界面缩小显示
        /// <summary>
        /// 界面缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dorderixPlayerButton1_MouseClick(object sender, MouseEventArgs e)
        {
            // Minimizing hides this form rather than changing WindowState; bounds are saved
            // without the size check closeInsertData applies, and videoForm.miniclick runs before
            // hiding.
            System.Console.WriteLine("burnpoint/_PlayMedia_Mini/1");
            fronttrans();
            PlayDataInfo.PlayFormSize = new System.Drawing.Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
            videoForm.miniclick();
            this.Visible = false;
        }
        #endregion
        #region 界面最大化
        /// <summary>
        /// lastweigth记录了上一个大小的width
        /// lastheight记录了上一个大小的height
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void maxPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "最大化");
            fronttrans();
            // Maximized is judged by size equal to the primary working area, not by WindowState,
            // so a form resized to that exact size is treated as maximized and restored.
            if (this.Width == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width && this.Height == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
            {
                try
                {
                    // sender is a MaxType only when called from the title double-click; a button
                    // click passes the button, the cast throws, and the catch logs it and writes
                    // the plain _PlayMedia_Normal burnpoint instead of the title one.
                    if ((MaxType)sender == MaxType.title)
                    {
                        System.Console.WriteLine("burnpoint/_PlayMedia_TitleBar_Normal/1");
                    }
                }
                catch(Exception ex)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "class [" + MethodBase.GetCurrentMethod().DeclaringType.FullName + "] -- Funcation : [" + MethodBase.GetCurrentMethod().Name + " Line:" + new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true)).GetFrame(0).GetFileLineNumber() + "] : " + ex.Message);
                    System.Console.WriteLine("burnpoint/_PlayMedia_Normal/1");
                }
                maxPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏nor;
                maxPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏hov;
                maxPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏pre;
                toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("maxmize"));
                // lastweight stays zero until the form has been maximized once here, so the first
                // restore uses 1125x632 centered on the working area; e.g. on 1920x1040 the
                // location is (397,204).
                if (lastweight != 0)
                {
                    this.Width = this.lastweight;
                    this.Height = this.lastheight;
                    this.Location = lastlocation;
                }
                else
                {
                    this.Width = 1125;
                    this.Height = 632;
                    this.Location = new Point(((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2), ((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2));
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "this.width变小" + this.Width.ToString() + "this.height变小" + this.Height.ToString());
            }
            else
            {
                try
                {
                    // Same MaxType test as above; here the catch writes the _PlayMedia_Max
                    // burnpoint and logs the message.
                    if ((MaxType)sender == MaxType.title)
                    {
                        System.Console.WriteLine("burnpoint/_PlayMedia_TitleBar_Max/1");
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("burnpoint/_PlayMedia_Max/1");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, "最大化" + ex.Message);
                }
                maxPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_退出全屏nor;
                maxPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_退出全屏hov;
                maxPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_退出全屏pre;
                toolTipmax.SetToolTip(maxPlayerButton, LanguageResx.GetLanResx("dismaxmize"));
                // Current bounds are stored before resizing so the restore branch can return to
                // them.
                lastweight = this.Width;
                lastheight = this.Height;
                lastlocation = this.Location;
                // Moving to (0,0) and sizing to the working area makes the next click pass the
                // maximized test above.
                this.Top = 0;
                this.Left = 0;
                this.Size = new Size(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height);
            }
            Refresh();
        }
        #endregion
        #region 最上面的title

        //判断 鼠标按下属性
        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on the title strip hides the other panels, posts a message to this window,
            // marks the pointer as inside the title and records the form's right and bottom edges.
            setallPanelDisVisible();
            PostMessage(this.Handle, 28, 0, 0);
            isintltle = true;
            fronttrans();
            panel2RightValue = this.Right;
            panel2TopVaule = this.Bottom;
            // Two presses within 400 ms count as a double click; e.g. presses at 10000 and 10300
            // differ by 300 and toggle, while 10000 and 10500 just start a new sequence. A
            // negative difference, from the clock moving back, never counts.
            long tickTime = GetTimeStamp();
            if (tickTime - lastdowntime >= 0 && tickTime - lastdowntime < 400)
            {
                lastdowntime = tickTime;
                // The toggle is skipped when WindowState is Maximized; otherwise
                // maxPlayerButton_MouseClick decides by size, so it can either maximize or
                // restore.
                if (!(this.WindowState == FormWindowState.Maximized))
                {
                    maxPlayerButton_MouseClick(MaxType.title, e);
                }
            }
            else
            {
                lastdowntime = tickTime;
                // Presses within 5 pixels of the strip's left, top or right edge only set
                // isMouseDown; only a left press elsewhere starts the drag.
                if (e.Location.X <= 5 || e.Location.Y <= 5 || e.Location.X >= (panel2.Width - 5))
                {
                    isMouseDown = true;
                }
                else if (e.Button == MouseButtons.Left)
                {
                    //全屏下不运行拖动窗体
                    if (this.WindowState == FormWindowState.Maximized)
                        return;

                    // Mouse capture is released before WM_SYSCOMMAND is sent, handing the press
                    // over to the window system for the drag.
                    ReleaseCapture();
                    SendMessage(this.Handle, WM_SYSCOMMAND, 61458, 0);
                }
            }
        }
        /// <summary>
        /// 获取1970至今的毫秒数，为保证重复概率低的方法
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp()
        {
            // Milliseconds since the Unix epoch in UTC; Convert.ToInt64 rounds the double to the
            // nearest whole value, e.g. 1500.6 becomes 1501.
            return (Convert.ToInt64((System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds));
        }

        /// <summary>
        /// 鼠标进入 判断 鼠标按下属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel2_MouseEnter(object sender, EventArgs e)
        {
            // Entering the title strip marks the pointer as inside the title and may reveal the
            // title panels.
            isintltle = true;
            showtitle(e);
        }
        public void showtitle(EventArgs e)
        {
            // panel5 is hidden each time; panel2 is shown only when both panel2 and panel4 are
            // hidden, and panel4 joins it only if panel3 is hidden, so an already visible panel4
            // blocks the whole reveal.
            this.panel5.Visible = false;
            if (!this.panel2.Visible && !this.panel4.Visible)
            {
                this.panel2.Visible = true;
                if (!this.panel3.Visible)//非常规范围
                {
                    this.panel4.Visible = true;
                }
            }
        }
        #endregion
    }
}

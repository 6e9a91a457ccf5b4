/*
 * Keeps the TransForm playback window in step with outside notifications and current playback
 * state. It runs callbacks on the form's UI thread through Invoke. It turns media notices into
 * flags and a localized can't-play message on PlayDataInfo. It refreshes the subtitle switch,
 * resolution label, previous/next buttons and tooltips. ErrorDelEvent and LanuageCgEvent receive
 * their payload as the sender argument rather than in EventArgs.
 */
using DSkin;
using DSkin.DirectUI;
using DSkin.Forms;
using System;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        /// <summary>
        /// Stores a new delegate for OnLineChnageCode in onlinechangefun and runs it synchronously
        /// on the form's thread. Control.Invoke rethrows exceptions from the handler, and it also
        /// throws if the form has no window handle yet. Both cases land in the catch, which logs
        /// and discards them, so the caller never sees a failure.
        /// </summary>
        public void myOnlineChangeFun(Object c)
        {
            try
            {
                onlinechangefun = new onlinechangeDelegateEvent(OnLineChnageCode);
                this.Invoke(onlinechangefun, new object[] { c });
            }
          
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"myOnlineChangeFun报错"+ex.ToString());
            }
        }

        /// <summary>
        /// Same Invoke pattern as above, using ChangeVideo through the changefun field; errors are
        /// only logged.
        /// </summary>
        public void myChangeReqFun(Object c)
        {
            try
            {
                changefun = new changeVideoDelegateEvent(ChangeVideo);
                this.Invoke(changefun, new object[] { c });
            }
          
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"myChangeReqFun报错"+ex.ToString());
            }
        }

        /// <summary>
        /// Same Invoke pattern, using ChangecannotPlay through the changenotplay field, so the
        /// can't-play state change happens on the UI thread.
        /// </summary>
        public void myChangeReqCannotPlay(Object c)
        {
            try
            {
                changenotplay = new changeVideoDelegateEvent(ChangecannotPlay);
                this.Invoke(changenotplay, new object[] { c });
            }
           
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"myChangeReqCannotPlay报错"+ex.ToString());
            }
        }
        public void initSubtitlekeyUI()
        {
            // Reads the setting from the database on every call and caches it in
            // DataInfoManager.isOpenSubtitle, so other code reading that field sees the same value
            // the switch image shows.
            DataInfoManager.isOpenSubtitle = Database.selectIsOpenSubtitle();
            if (DataInfoManager.isOpenSubtitle)
            {
                sukeyimg.BackgroundImage = Properties.Resources.开_1;
            }
            else
            {
                sukeyimg.BackgroundImage = Properties.Resources.关_1;
            }
        }
        /// <summary>
        /// 控件tip提示管理
        /// </summary>
        /// <param name="tip">tip控件</param>
        /// <param name="autopopdelay">时间(毫秒) 控制tooltip显示的时间</param>
        /// <param name="initialdelay">时间 确定在鼠标悬停多长时间之后显示相应的tooltip</param>
        /// <param name="reshowdelay">时间 鼠标移动到另个控件前后后显示tooltip的时间间隔</param>
        /// <param name="ishowAlways">表示能否显示提示信息。</param>
        /// <param name="c">控件</param>
        /// <param name="tipStr">tip提示文字 </param>
        public void ShowControlTip(ToolTip tip, int autopopdelay, int initialdelay, int reshowdelay, Boolean ishowAlways, Control c, string tipStr)
        {
            // These settings belong to the ToolTip object, not to the control, so they apply to
            // every control sharing this tip.
            tip.AutoPopDelay = autopopdelay;
            tip.InitialDelay = initialdelay;
            tip.ReshowDelay = reshowdelay;
            tip.ShowAlways = ishowAlways;
            tip.SetToolTip(c, tipStr);
        }

        public void win8check()
        {
            try
            {
                string osstr = ToolManager.GetOS_Version();
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "当前的系统str:" + osstr);
                // This is a substring test, so any OS string containing "Windows 8", including
                // "Windows 8.1", sets isWin8.
                if (osstr.Contains("Windows 8"))
                {
                    isWin8=true;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "win8系统");
                }
                else
                {
                    isWin8=false;
                }
            }
            catch
            {
                isWin8=false;
            }
        }
        /// <summary>
        /// 根据文件个数与现在的索引来控制上一个 下一个按钮的状态
        /// </summary>
        /// <param name="count"></param>
        /// <param name="index"></param>
        public void ShowUIByVideoCount(int count, int index)
        {
            // Only disables buttons and never enables them, so a button disabled earlier stays
            // disabled until something else re-enables it. A count of zero or less changes
            // nothing.
            if (count == 1)
            {
                nextPlayerButton.Enabled = false;
                lastPlayerButton.Enabled = false;
                nextPlayerButton.NormalImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                nextPlayerButton.HoverImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                nextPlayerButton.PressedImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                // Each image state is set to the same disabled image, so hovering or pressing
                // shows no change.
                nextPlayerButton.ControlState = ControlStates.Normal;

                lastPlayerButton.NormalImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                lastPlayerButton.HoverImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                lastPlayerButton.PressedImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                lastPlayerButton.ControlState = ControlStates.Normal;
            }
            else if (count > 1)
            {

                // With count 3, index 0 disables only "previous", index 2 disables only "next",
                // and index 1 leaves both as they are.
                if (index == 0)
                {
                    lastPlayerButton.Enabled = false;

                    lastPlayerButton.NormalImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                    lastPlayerButton.HoverImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                    lastPlayerButton.PressedImage = WindowsAssitant.Properties.Resources.图标_视频_上一个_禁用;
                    lastPlayerButton.ControlState = ControlStates.Normal;
                }
                else if (index == count - 1)
                {
                    nextPlayerButton.Enabled = false;
                    nextPlayerButton.NormalImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                    nextPlayerButton.HoverImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                    nextPlayerButton.PressedImage = WindowsAssitant.Properties.Resources.图标_视频_下一个_禁用;
                    nextPlayerButton.ControlState = ControlStates.Normal;
                }
            }
 
        }

        public void showOrHide()
        {
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "触发隐藏事件");
            // Only hides the form; it is not closed or disposed.
            this.Visible = false;
        }
        public void ErrorDelEvent(Object o, EventArgs e)
        {
            // The sender must be a mediaNotiParamFromE, or the cast throws. The numeric code is
            // cast to medianotiCode without a range check.
            mediaNotiParamFromE item = (mediaNotiParamFromE)o;
            WindowsAssitant.medianotiCode code = (medianotiCode)item.data.code;
            // The path is stored for every code, not just fileErr, so it always holds the args of
            // the latest notice.
            PlayDataInfo.fileNotExitPath = item.data.args;
            switch (code)
            {
                case medianotiCode.fileErr:
                    PlayDataInfo.DeviceFileExit = false;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "文件不存在路径" + PlayDataInfo.fileNotExitPath);
                    break;
                // A normal-file notice clears every share and permission flag and restores the
                // generic can't-play message. It is the only case here that resets them.
                case medianotiCode.fileNormal:
                    PlayDataInfo.DeviceFileExit = true;
                    PlayDataInfo.shareRemove = false;
                    PlayDataInfo.shareCancel = false;
                    PlayDataInfo.shareQuit = false;
                    PlayDataInfo.shareDirDel = false;
                    PlayDataInfo.shareNoPermit = false;
                    PlayDataInfo.pathNoePermit = false;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("videoCannotPlay");
                    break;
                 // Each share or permission case sets only its own flag and message and leaves
                 // flags set by earlier notices in place.
                 case medianotiCode.shareRemove:
                    PlayDataInfo.shareRemove = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("RemoveShare");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, RemoveShare_CN);
                    break;
                case medianotiCode.shareCancel :
                    PlayDataInfo.shareCancel = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("CancelShare");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, CancelShare_CN);
                    break;
                case medianotiCode.shareQuit:
                    PlayDataInfo.shareQuit = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("ExitShare");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, ExitShare_CN);
                    break;
                case medianotiCode.shareDirDel:
                    PlayDataInfo.shareDirDel = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("ShareDel");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, shareDel_CN);
                    break;
                case medianotiCode.shareNoPermit:
                    PlayDataInfo.shareNoPermit = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("shareNoPermit");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, shareNoPermit_CN);
                    break;
                case medianotiCode.pathNoPermit:
                    PlayDataInfo.pathNoePermit = true;
                    PlayDataInfo.CanNotPlayMsg = LanguageResx.GetLanResx("pathNoPermit");
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, pathNoPermit_CN);
                    break;
                // Only flags the token change; CanNotPlayMsg and DeviceFileExit stay as they were.
                case medianotiCode.tokenErr: //token失效
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "token失效");
                    PlayDataInfo.IsTokenChange = true;
                    break;
                // Codes without a case here only update fileNotExitPath.
                case medianotiCode.close:
                    closeplayformNo();
                    break;
 

            }
        }
        //客户端改变语言
        public void LanuageCgEvent(Object o, EventArgs e)
        {
            // The sender must be a languageSetParamFromE. A null or empty language leaves the
            // current language unchanged.
            languageSetParamFromE item = (languageSetParamFromE)o;
            string lan = item.data.lan;
            if (!string.IsNullOrEmpty(lan))
            {

                this.ChangeLanguage(lan);
            }
        }
        public void setResoltionBtn(int type)
        {
            // The int is cast straight to PlayVideoType; values matching none of the four cases
            // leave the button text as it is.
            switch ((PlayVideoType)type)
            {
                case PlayVideoType.origin:
                    resoltionBtn.Text = LanguageResx.GetLanResx("yuanhua");
                    break;
                case PlayVideoType.mid:
                    resoltionBtn.Text=LanguageResx.GetLanResx("qingxi");
                    break;
                case PlayVideoType.high:
                    resoltionBtn.Text=LanguageResx.GetLanResx("high");
                    break;
                case PlayVideoType.low:
                    resoltionBtn.Text=LanguageResx.GetLanResx("low");
                    break;
            }
        }
        public void ChangecannotPlay(Object o)
        {
            // playstatue is set to 2 before typeNotPlay runs, so that method sees the new status.
            playstatue = 2;
            typeNotPlay(null);
        }
	
    }

}

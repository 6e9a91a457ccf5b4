using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Forms;
using System.Management;
using WindowsAssitant.Forms;
using WindowsAssitant.Common;
using DSkin.Controls;
using WindowsAssitant.Properties;
using WindowsAssitant.UI;
using System.Drawing.Drawing2D;
using WindowsAssitant;
using System.Web;
using System.IO;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
         #region 切换音轨

         public tracksInfo getTrackInfo(string title, int id)
        {
            tracksInfo track = new tracksInfo();
            try
            {
                TitleList tileobj = new TitleList();
                tileobj.title = title;
                tileobj.m_titleid = id;
                Dictionary<TitleList, tracksInfo> dic = getTrackDictionary(backdata);
                foreach (var item in dic)
                {
                    if (item.Key.title.Equals(tileobj.title)&&item.Key.m_titleid.Equals(tileobj.m_titleid)){
                        track = item.Value;
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
              	RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"getTrackInfo函数异常"+ee.ToString());
            }
           
            return track;
        }


         public DevInSubtitle getDevInSubTrackInfo(string title, int id, List<DevInSubtitle> subtitle)
        {
            DevInSubtitle track = new DevInSubtitle();
            try
            {
                TitleList tileobj = new TitleList();
                tileobj.title = title;
                tileobj.m_titleid = id;
                Dictionary<TitleList, DevInSubtitle> dic = getDevInSubDictionary(subtitle);
                foreach (var item in dic)
                {
                    if (item.Key.title.Equals(tileobj.title) && item.Key.m_titleid.Equals(tileobj.m_titleid))
                    {
                        track = item.Value;
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubTrackInfo()异常" + ee.ToString());
            }

            return track;
        }

               /// <summary>
        /// 获取内嵌字幕信息
        /// </summary>
        /// <param name="title"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public tracksInfo getInSubTrackInfo(string title, int id)
        {
            tracksInfo track = new tracksInfo();
            try
            {
                TitleList tileobj = new TitleList();
                tileobj.title = title;
                tileobj.m_titleid = id;
                Dictionary<TitleList, tracksInfo> dic = getInSubDictionary(backdata);
                foreach (var item in dic)
                {
                    if (item.Key.title.Equals(tileobj.title) && item.Key.m_titleid.Equals(tileobj.m_titleid))
                    {
                        track = item.Value;
                        break;
                    }
                }
            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubTrackInfo()异常" + ee.ToString());
            }

            return track;
        }

                public Dictionary<TitleList, DevInSubtitle> getDevInSubDictionary(List<DevInSubtitle> subtitle)
        {
            Dictionary<TitleList, DevInSubtitle> dic = new Dictionary<TitleList, DevInSubtitle>();
            try
            {
                int trendno = 0;
                int subid = 0;
                for (int i = 0; i < subtitle.Count; i++)
                {
                    if (subtitle[i].name == "unknown")
                    {
                        trendno++;
                        string strnameno = "字幕"+"" + trendno;
                        TitleList titlean = new TitleList();
                        titlean.title = strnameno;
                        titlean.m_titleid = subid;
                        try
                        {
                            dic.Add(titlean, subtitle[i]);
                        }
                        catch (Exception ee)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ee.ToString());
                        }
                    }
                    else
                    {
                        TitleList titlean1 = new TitleList();
                        titlean1.title = subtitle[i].name;
                        titlean1.m_titleid = subid;
                        try
                        {
                            dic.Add(titlean1, subtitle[i]);
                        }
                        catch (Exception ee)
                        {
                            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ee.ToString());
                        }
                    }

                    subid++;
                }

            }
            catch (Exception t)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "getDevInSubDictionary" + t.ToString());
            }

            return dic;
        }
                /// <summary>
        /// 设备内嵌字幕信息的描述字典
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Dictionary<TitleList, tracksInfo> getInSubDictionary(xmpcDataBack data)
        {
            Dictionary<TitleList, tracksInfo> dic = new Dictionary<TitleList, tracksInfo>();
            try
            {
                List<tracksInfo> tracks = data.tracks;
                int trendno = 0;
                int subid = 0;
                for (int i = 0; i < tracks.Count; i++)
                {
                    if (tracks[i].type == "subtitle")
                    {
                        if (tracks[i].title == "unknown")
                        {
                            trendno++;
                            string strnameno = "字幕"+trendno;
                            TitleList titlean = new TitleList();
                            titlean.title = strnameno;
                            titlean.m_titleid = subid;
                            try
                            {
                                dic.Add(titlean, tracks[i]);
                            }
                            catch (Exception ee)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ee.ToString());
                            }

                        }
                        else
                        {
                            TitleList titlean = new TitleList();
                            titlean.title = tracks[i].title;
                            titlean.m_titleid = subid;
                            try
                            {
                                dic.Add(titlean, tracks[i]);
                            }
                            catch (Exception ee)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ee.ToString());
                            }


                        }
                        subid++;
                     
                    }
                }
            }
            catch (Exception t)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "getInSubDictionary" + t.ToString());
            }
            return dic;

        }

         /// <summary>
        /// 切换设备端字幕
        /// </summary>
        public void changeDevInSubtite(string title, int selectid, List<DevInSubtitle> subtitle)
        {
            try
            {
                DevInSubtitle track = getDevInSubTrackInfo(title, selectid, subtitle);
                DataInfoManager.subtitleType = 0;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的字幕name的值" + track.name + ":" + track.file_name);        
                //外挂字幕记忆播放
                string sdDir = "";
                if (String.IsNullOrEmpty(RuntimeLog.globalLogPath))
                {
                    sdDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    sdDir = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
                }
                string subtitlepath = DataInfoManager.getEnvObj().hashpath+"/"+track.file_name;
                DataInfoManager.m_outsubpath = subtitlepath;
                string subfilepath = sdDir + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(subtitlepath) + System.IO.Path.GetExtension(subtitlepath);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是设备端字幕文件" + subtitlepath);
                if (File.Exists(subfilepath))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在");
                    xmpcInterface.xmpc_subtitle_load(subfilepath);
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不存在");
             
                    if (DataInfoManager.getEnvObj().isShare)
                    {
                        StdoutToMain.downloadShareSubtitle(subtitlepath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                    }
                    else
                    {
                        StdoutToMain.downloadSubtitle(subtitlepath);
                    }
                }


            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "changeInSubtite出错" + ee.ToString());
            }
        }

           /// <summary>
        /// 切换内嵌字幕对外接口
        /// </summary>
        public void changeInSubtite(string title, int selectid)
        {
            try
            {
                 bool isalreadyinsubid = false;
                 tracksInfo track = getInSubTrackInfo(title, selectid);
                 if (DataInfoManager.m_insubtitleID == track.id)
                 {
                     //设备端内嵌字幕和切换设备端外挂字幕记忆都会改变此值
                     isalreadyinsubid = true;
                 }
                 else
                 {
                     DataInfoManager.m_insubtitleID = track.id;
                 }
                DataInfoManager.m_outsubpath = "";
                DataInfoManager.subtitleType = 0;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的字幕id的值" + track.id.ToString() + ":" + track.title + "是否相同"+isalreadyinsubid.ToString());
                if (!isalreadyinsubid)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用切换字幕");
                    xmpcInterface.xmpc_track_change(SubtitleInfo.AVDemux_TrackType.E_AVDEMUX_TRACK_TYPE_SUBTITLE, track.id);
                }
              
            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "changeInSubtite出错" + ee.ToString());
            }
        }

        /// <summary>
        /// 音轨信息的描述字典
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public Dictionary<TitleList, tracksInfo> getTrackDictionary(xmpcDataBack data)
        {
            Dictionary<TitleList, tracksInfo> dic = new Dictionary<TitleList, tracksInfo>();         
            try
            {
                List<tracksInfo> tracks = data.tracks;
                int trendno = 0;
                int trackid = 0;
                for (int i = 0; i < tracks.Count; i++)
                {
                    if (tracks[i].type == "audio")
                    {
                        if (tracks[i].title == "unknown")
                        {
                            trendno++;
                            string strnameno = LanguageResx.GetLanResx("trackStr")+"" + trendno;
                            TitleList titlean = new TitleList();
                            titlean.title = strnameno;
                            titlean.m_titleid = trackid;
                            try
                            {
                                dic.Add(titlean, tracks[i]);
                            }
                            catch (Exception ee)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误"+ee.ToString());
                            }

                        }
                        else
                        {
                            TitleList titlean =new TitleList();
                            titlean.title = tracks[i].title;
                            titlean.m_titleid = trackid;
                            try
                            {
                                dic.Add(titlean, tracks[i]);
                            }
                            catch (Exception ee)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误"+ee.ToString());          
                            }
                            
                            
                        }
                        trackid++;
                    }
                }
            }
            catch (Exception t)
            {         
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, " getTrackDictionary函数异常" + t.ToString());
            }
            return dic;
            
        }

        public void changeTrack(string title, int selectid)
        {
            try{
                 tracksInfo track = getTrackInfo(title,selectid);
                 xmpcInterface.xmpc_track_change(SubtitleInfo.AVDemux_TrackType.E_AVDEMUX_TRACK_TYPE_AUDIO, track.id);              
                 DataInfoManager.m_trackid = track.id;
                 setTrackPanelVisible(true);
                 }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "changeTrack函数异常" + ee.ToString());
            }
        }
#endregion

         #region 设置显示隐藏相关panel
        /// <summary>
        /// 切换音轨相关
        /// </summary>
        /// <param name="isshow"></param>
        public void setTrackPanelVisible(bool isshow)
        {
            try
            {
                if (isshow)
                {
                    trackBtnSelect = false;
                    mytrackPanel.Visible = false;
                    DataInfoManager.m_trackuishow = false;
                    trackBtn.ButtonBorderColor = Color.Transparent;
                    trackBtn.ForeColor = Color.White;
                    trackBtn.BackColor = Color.Transparent;
                }
                else
                {
                    trackBtnSelect = true;
                    trackBtn.ForeColor = BtnColor;
                    myTrackListBox.InnerScrollBar.Value = 0;
                    myTrackListBox.ListTop = 0;
                    mytrackPanel.Visible = true;                 
                    myTrackListBox.Focus();
                    DataInfoManager.m_trackuishow = true;
                    if (playstatue == 2)
                    {
                        myfailreloadlb.Visible = true;
                        myReloadBt.Visible = true;
                        myTrackListBox.Visible = false;
                    }
                    else
                    {
                        myfailreloadlb.Visible = false;
                        myReloadBt.Visible = false;
                        myTrackListBox.Visible = true;
                    }
                   
                }

            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setTrackPanelVisible函数异常" + ee.ToString());
            }
        }

        public void setOffLineTrcPanVis(bool isshow)
        {
            try
            {
                if (isshow)
                {
                    resolutionBtnSelect = false;
                    resoltionPan.Visible = false;
                    resoltionBtn.ButtonBorderColor = Color.Transparent;
                    resoltionBtn.ForeColor = System.Drawing.Color.White;
                    resoltionBtn.BackColor = Color.Transparent;
                    DataInfoManager.m_offlinetrcishow = false;
                 
                }
                else
                {
                    resolutionBtnSelect = true;
                    resoltionBtn.ForeColor = BtnColor;
                    if (DataInfoManager.resoltionData.Count == 2)
                        resoltionPan.Location = new Point((resoltionBtn.Location.X - resoltionPan.Width / 2) + resoltionBtn.Width / 2, ((panel4.Location.Y) - resoltionPan.Height) + 62);
                    else if (DataInfoManager.resoltionData.Count == 3)
                    {
                        resoltionPan.Size = new Size(76, 145);
                        resoltionLB.Size = new Size(76, resoltionPan.Height - 30);
                        resoltionPan.Location = new Point((resoltionBtn.Location.X - resoltionPan.Width / 2) + resoltionBtn.Width / 2, ((panel4.Location.Y) - resoltionPan.Height) + 62);
                    }
                    else if (DataInfoManager.resoltionData.Count == 4)
                    {
                        resoltionPan.Size = new Size(76, 180);
                        resoltionLB.Size = new Size(76, resoltionPan.Height - 30);
                        resoltionPan.Location = new Point((resoltionBtn.Location.X - resoltionPan.Width / 2) + resoltionBtn.Width / 2, ((panel4.Location.Y) - resoltionPan.Height) + 62);
                    }
                    resoltionPan.Visible = true;
                    resoltionPan.Focus();
                    resoltionLB.Focus();
                  
                    resoltionPan.BringToFront();
                    DataInfoManager.m_offlinetrcishow = true;
                  
                }

            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setOffLineTrcPanVis函数异常" + ee.ToString());
            }
        }
        /// <summary>
        /// 字幕相关
        /// </summary>
        /// <param name="isshow"></param>
        public void setSubtitlePanVis(bool isshow)
        {
            try
            {
                if (isshow)
                {
                    subtitlePan.Visible = false;
                    subBtnSelect = false;
                    DataInfoManager.m_subtitlepanshow = false;
                    subtitleBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
                    subtitleBtn.ForeColor = Color.White;
                    subtitleBtn.BackColor = Color.Transparent;
                }
                else
                {
                    subBtnSelect = true;
                    subtitleBtn.ForeColor = BtnColor;
                    subtitlePan.Visible = true;
                    if (DataInfoManager.subtitleType == 1)
                    {
                        subtitleTab.SelectedIndex = 1;
                    }
                    else
                    {
                        subtitleTab.SelectedIndex = 0;
                    }
                    DataInfoManager.m_subtitlepanshow = true;
                    if (DataInfoManager.isOpenSubtitle)
                    {
                        if (DataInfoManager.language == "en")
                        {
                            outsubtextTip.Location = new Point(20, 149);
                            insuberrTip.Location = new Point(20, 149);
                        }
                        else{
                            outsubtextTip.Location = new Point(50, 149);
                            insuberrTip.Location = new Point(50, 149);
                        }
                        if (playstatue == 2)
                        {
                            setErrorViewVisable(true, Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                            setOutSubViewVisable(true, Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                            
                            outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
                            if (DataInfoManager.language == "en")
                            {
                                outsubretryTip.Location = new Point(0,outsubtextTip.Location.Y + outsubtextTip.Height);
                            }
                            else
                            {
                                outsubretryTip.Location = new Point(16, outsubtextTip.Location.Y + outsubtextTip.Height + 7);
                            }
                            outsubretryTip.Visible = true;
                        }
                        else
                        {
                            if (DataInfoManager.insubtitleCount == 0)
                            {
                                setErrorViewVisable(true, Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
                            }
                            else { setErrorViewVisable(false, null, ""); }
                        }
                    }
                    else {
                        if (DataInfoManager.language == "en")
                        {
                            outsubtextTip.Location = new Point(0, 149);
                            insuberrTip.Location = new Point(0, 149);
                        }
                        else
                        {
                            outsubtextTip.Location = new Point(50, 149);
                            insuberrTip.Location = new Point(50, 149);
                        }
                        setErrorViewVisable(true, Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
                        setOutSubViewVisable(true, Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
                    }
                }
            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setSubtitlePanVis" + ee.ToString());
            }
        }
        public void setSpeedPanelVisible(bool isshow)
        {
            try
            {
                if (isshow)
                {
                    speedPanel.Visible = false;
                    speedBtnSelect = false;
                    DataInfoManager.m_sppeeduishow = false;
                    speedBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
                    speedBtn.ForeColor = Color.White;
                    speedBtn.BackColor = Color.Transparent;
                }
                else
                {
                    speedBtnSelect = true;
                    speedBtn.ForeColor = BtnColor;
                    speedPanel.Visible = true;
                    speedPanel.BringToFront();
                    DataInfoManager.m_sppeeduishow = true;
                }
            }
            catch (Exception ee)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setSpeedPanelVisible函数异常" + ee.ToString());
            }
        }
        #endregion

        private void trackBtn_Click(object sender, EventArgs e)
        {

        }

        private void reloadBt_Click(object sender, EventArgs e)
        {
            fronttrans();
            addTrackItem();
        }
        private void trackBtn_MouseEnter(object sender, EventArgs e)
        {
            trackBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            trackBtn.BackColor = Color.Transparent;
            trackBtn.ForeColor = BtnColor;
            isintltle = true;
            
        }

		private void trackBtn_MouseLeave(object sender, EventArgs e)
		{
            if (!trackBtnSelect)
            {
                trackBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
                trackBtn.ForeColor = System.Drawing.Color.White;
                trackBtn.BackColor = Color.Transparent;
            }
            else
            {
                trackBtn.ForeColor = BtnColor;
            }
		}

		private void trackBtn_MouseDown(object sender, MouseEventArgs e)
		{
            fronttrans();

            try
            {
                bool isalert = Database.selectInI();
                if (!isalert)
                {
                    Database.updataIniTb(true);
                }
                ////////////对应界面调整
                voicetipBtn.Visible = false;
            }
            catch (Exception)
            {

            }

            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击音轨按钮显示还是不显示" + DataInfoManager.m_trackuishow.ToString());
           
                mytrackPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                mytrackPanel.Location = new Point((trackBtn.Location.X - mytrackPanel.Width / 2) + trackBtn.Width / 2, (panel4.Location.Y) - 242);
                setTrackPanelVisible(DataInfoManager.m_trackuishow); 
                setSpeedPanelVisible(true);
                setOffLineTrcPanVis(true);
                setSubtitlePanVis(true);
                trackBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
                trackBtn.BackColor = Color.Transparent;
                trackBtn.ForeColor = BtnColor;
		}

        private void reloadBt_MouseEnter(object sender, EventArgs e)
        {
            reloadBt.ButtonBorderColor = tracklbcolor;
            reloadBt.ForeColor = tracklbcolor;
           
        }

        private void reloadBt_MouseLeave(object sender, EventArgs e)
        {
            reloadBt.ButtonBorderColor = System.Drawing.Color.White;
            reloadBt.ForeColor = Color.White;
        }

        private void reloadBt_MouseDown(object sender, MouseEventArgs e)
        {
            reloadBt.ButtonBorderColor = tracklbcolor;
            reloadBt.ForeColor = tracklbcolor;
        }

        private void ratLb_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();  
        }

        private void netLb_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
        }

        #region 音轨相关
        public int getSpeed(string str)
        {
            int result = -1;
            switch (str)
            {
                case "0.75X":
                    result = 75;
                    break;
                case "1.0X":
                    result = 100;
                    break;
                case "1.25X":
                    result = 125;
                    break;
                case "1.5X":
                    result = 150;
                    break;
                case "2.0X":
                    result = 200;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取视频播放地址
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public List<string> getOfflineVideoUrl(string str,ref bool issame) {
            List<string> urllist = new List<string>();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url1" + str+DataInfoManager.currentResoltion);
            if (str.Contains("清晰") || str.Contains("SD"))
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url2");
                if (DataInfoManager.videoPlayType == 2)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url3");
                    issame = true;
                 }
                else{
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url4" + m_playitem.offlineurl);
                    DataInfoManager.videoPlayType = 2;
                    DataInfoManager.currentSelectType = 2;
                }              
                resoltionBtn.Text = LanguageResx.GetLanResx("qingxi");
                string urlx = m_playitem.offlineurl;
                if (!DataInfoManager.getEnvObj().isofftrancode && DataInfoManager.getEnvObj().isonlinetrancode)
                {
                    urlx = m_playitem.onlineurl;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的清晰是在线转码的清晰url为" + urlx);
                }
                urllist.Add(urlx);
                urllist.Add(LanguageResx.GetLanResx("qingxi"));
            }
            else if (str.Contains("高清") || str.Contains("HD"))
            {
           
                if (DataInfoManager.videoPlayType == 1)
                {
                    issame = true;
    
                }
                else
                {
                    DataInfoManager.videoPlayType = 1;
                    DataInfoManager.currentSelectType = 1;
                   
                }
                string urlx = m_playitem.onlineurl;
                urllist.Add(urlx);
                urllist.Add(LanguageResx.GetLanResx("high"));
            }
            else if (str.Contains("省流")|| str.Contains("LD"))
            {
         
                if (DataInfoManager.videoPlayType == 3)
                {
                    issame = true;
                }
                else
                {
                    DataInfoManager.videoPlayType = 3;
                    DataInfoManager.currentSelectType = 3;                  
                }
                 string urlx = m_playitem.onlineurl;
                urllist.Add(urlx);
                urllist.Add(LanguageResx.GetLanResx("low"));
            }
            else {
                if (DataInfoManager.videoPlayType == 0)
                {
                    issame = true;
                }
                else
                {
                    DataInfoManager.videoPlayType = 0;
                    DataInfoManager.currentSelectType = 0;
                }
                resoltionBtn.Text = LanguageResx.GetLanResx("yuanhua");             
                urllist.Add(m_playitem.url);
                urllist.Add(LanguageResx.GetLanResx("yuanhua"));


            }



            return urllist;
        }


            /// <summary>
        /// 获取声道对应整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public int getVoiceChannel(string str)
        {
            int result = -1;
            string l = LanguageResx.GetLanResx("StereoStr");
            string r = LanguageResx.GetLanResx("LeftStr");
            string t = LanguageResx.GetLanResx("RightStr");

            if (str == l) { result = 1; }
            else if (str == r) { result = 2; }
            else if (str == t) { result = 3; }
            return result;
        }
        /// <summary>
        /// 设置声道
        /// </summary>
        /// <param name="str"></param>
        public void setAudioChannel(string str)
        {
            try
            {

                int channel = getVoiceChannel(str);

                if (channel != -1)
                {
                    DataInfoManager.channel_type = channel;
                    setTrackPanelVisible(true);
                    xmpcInterface.xmpc_audio_channel_change(channel);

                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 设置倍速播放
        /// </summary>
        /// <param name="str"></param>
        public void setSpeed(string str)
        {
            try
            {

                int speed = getSpeed(str);

                if (speed != -1)
                {
                    DataInfoManager.speed_vaule = speed;
                    speedBtn.Text = str;
                    setSpeedPanelVisible(true);

                    xmpcInterface.xmpc_speed(speed);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置倍速播放XXXXXXX" + speed.ToString());
                }
            }
            catch (Exception)
            {
               
            }
        }
        #endregion




        /// <summary>
        /// 设置记忆字幕
        /// </summary>
        /// <param name="subtitlePath"></param>
        public static void setPlayObjSubtitle(PrePlayData obj, string subtitlePath)
        {
            if (!String.IsNullOrEmpty(subtitlePath))
            {
                string sdDir = "";
                if (String.IsNullOrEmpty(RuntimeLog.globalLogPath))
                {
                    sdDir = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"\\DorderixStorageData";
                }
                else
                {
                    sdDir = Path.GetDirectoryName(RuntimeLog.globalLogPath);
                }
                //外挂字幕记忆播放
                string subfilepath = sdDir + "\\TempOutSubtitle\\" + ToolManager.md5Str(subtitlePath) + System.IO.Path.GetExtension(subtitlePath);
                string extype = System.IO.Path.GetExtension(subtitlePath);

                if (File.Exists(subfilepath))
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置记忆存在1");
                    obj.setexternalsubtitle(subfilepath);
                   
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置记忆不存在1");
                   
                    if (DataInfoManager.getEnvObj().isShare)
                    {
                        StdoutToMain.downloadShareSubtitle(subtitlePath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
                    }
                    else
                    {
                        StdoutToMain.downloadSubtitle(subtitlePath);
                    }
                    
                }
           }
        }

    }
}

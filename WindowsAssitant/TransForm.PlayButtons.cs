/*
 * Play-control part of the player window: it switches the overlay layout between maximized and
 * normal states, toggles play and pause through xmpcInterface, keeps tooltips and button images in
 * step, and advances to the next media item. The advance path saves the finished video's playback
 * record to Database, picks the next entry of m_medialist, sends an onlineBackData request through
 * StdoutToMain, then stops the current playback. Mouse-enter handlers set the shared isintltle
 * flag to true. The matching mouse-leave handlers clear it and start a background thread running
 * threaddispoint, but only when the cursor has left the control panel and TrackPanel is hidden.
 * The pause field decides whether a click resumes or pauses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// 全屏按钮按下后改变全屏显示
        /// </summary>
        #region fullScreenaction
        public void fullScreenaction()
        {
            // The retry button and its label are hidden first in both branches and shown again at
            // the end only when the item cannot play or is the last one, so neither stays visible
            // otherwise.
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;
            // Stores the time of this call in transFormlastdowntime.
            transFormlastdowntime = GetTimeStamp();
            // The branch follows the window state at the moment of the call, so the button gets
            // the exit-fullscreen icon only when the form is already maximized.
            if (this.WindowState == FormWindowState.Maximized)
            {
                allhikPlayerButton.NormalImage = Properties.Resources.图标_视频_退出全屏;
                allhikPlayerButton.HoverImage = Properties.Resources.图标_视频_退出全屏_hov;
                allhikPlayerButton.PressedImage = Properties.Resources.图标_视频_退出全屏_hov;

                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("disFullScree"));

                Setpanel2NameShow(true);
                panel2.Visible = true;
                // Captures the current screen location and size of the form in oldPlayRecF.
                oldPlayRecF = new Rectangle(this.Location.X, this.Location.Y, this.Width, this.Height);
                // Centres the title horizontally 18 pixels from the top, e.g. a form width of 1920
                // and a label width of 400 give X = 960 - 200 = 760.
                label1.Location = new System.Drawing.Point(this.Width / 2 - label1.Width / 2, 18);
                // Both centre buttons sit at the same point, e.g. form 1920x1080 and a 100x100
                // button give (910, 490), so they overlap and only their visibility decides which
                // one shows.
                dorderixPlayerButton3.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);

                // label5 is placed under dorderixPlayerButton2, with its Y offset taken from the
                // button's top plus its Width plus 2 pixels.
                label5.Location = new System.Drawing.Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);

                dorderixPlayerButton4.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                // label2 sits 15 pixels under the bottom edge of the retry button, which is
                // centred like the other overlay buttons.
                label2.Location = new System.Drawing.Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);

                label3.Location = new System.Drawing.Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                // label4 goes 5 pixels below label3, so label3 must be positioned first.
                label4.Location = new System.Drawing.Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);
                // The window title label shows the current item's name after FormatFileName, so
                // m_playitem must be set before entering full screen.
                label1.Text = FormatFileName(m_playitem.name);
                label1.Visible = true;

                if (isCantPlay||isLastMovie)
                {
                    dorderixPlayerButton4.Visible = true;
                    label2.Visible = true;
                }
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"设置界面全屏");
            }
            else
            {
                // The non-maximized branch restores the enter-fullscreen icons and tooltip and
                // hides the in-video title, because the normal title bar shows the name again.
                allhikPlayerButton.NormalImage = Properties.Resources.图标_视频_全屏;
                allhikPlayerButton.HoverImage = Properties.Resources.图标_视频_全屏_hov;
                allhikPlayerButton.PressedImage = Properties.Resources.图标_视频_全屏_hov;
                toolTipFull.SetToolTip(allhikPlayerButton, LanguageResx.GetLanResx("FullScreen"));
                label1.Visible = false;
                Setpanel2NameShow(false);
                panel2.Visible = true;
                // Positions are recomputed here because the form size has changed, so the centred
                // overlays follow the new Width and Height.
                dorderixPlayerButton3.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton3.Width / 2, this.Height / 2 - dorderixPlayerButton3.Height / 2);
                dorderixPlayerButton2.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton2.Width / 2, this.Height / 2 - dorderixPlayerButton2.Height / 2);
                label5.Location = new System.Drawing.Point(this.Width / 2 - label5.Width / 2, dorderixPlayerButton2.Location.Y + dorderixPlayerButton2.Width + 2);
                dorderixPlayerButton4.Location = new System.Drawing.Point(this.Width / 2 - dorderixPlayerButton4.Width / 2, this.Height / 2 - dorderixPlayerButton4.Height / 2);
                label2.Location = new System.Drawing.Point(this.Width / 2 - label2.Width / 2, dorderixPlayerButton4.Location.Y + dorderixPlayerButton4.Height + 15);
                label3.Location = new System.Drawing.Point(this.Width / 2 - label3.Width / 2, this.Height / 2 - label3.Height / 2);
                label4.Location = new System.Drawing.Point(this.Width / 2 - label4.Width / 2, label3.Location.Y + 5 + label3.Height);

                if (isCantPlay||isLastMovie)
                {
                    dorderixPlayerButton4.Visible = true;                   
                    label2.Visible = true;
                }

                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置界面全屏No");
            }
        }
        #endregion
        /// <summary>
        /// 设置表现层显示文字
        /// </summary>
        public void Setpanel2NameShow(bool isshow)
        {
            // label1 and the title-bar group (nanelb plus the three window buttons) are always
            // toggled in opposite directions, so exactly one way of showing the title is visible.
            if(isshow)
            {
                label1.Visible = true;
                nanelb.Visible = false;
                dorderixPlayerButton1.Visible = false;
                maxPlayerButton.Visible=false;
                closePlayerButton.Visible = false;
            }
            else
            {
                label1.Visible = false;
                nanelb.Visible = true;
                dorderixPlayerButton1.Visible = true;
                maxPlayerButton.Visible = true;
                closePlayerButton.Visible = true;
            }
        }

        /// <summary>
        /// 全屏按钮Label
        /// </summary>
        #region 全屏按钮Label

        private void allhikPlayerButton_MouseLeave(object sender, EventArgs e)
        {
            
            // Leaving the button does not by itself hide the controls; the cursor is first tested
            // against panel4's on-screen rectangle.
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position; //获取鼠标所在点
            // panel4.Location is converted through the form's PointToScreen, which gives panel4's
            // screen position when panel4 is placed directly on the form.
            System.Drawing.Point point2 = this.PointToScreen(panel4.Location);//将窗口上所示点转换至屏幕上的点
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(point2.X, point2.Y, panel4.Width, panel4.Height); //这两点确定此矩形的宽高
            // The hide thread starts only when the cursor is outside panel4 and TrackPanel is not
            // showing, so moving onto a neighbouring control in the same panel keeps the bar up.
            if (!rc.Contains(point)) // 用Contains函数判断point点是否在矩形rc内
                if (!TrackPanel.Visible)//弹幕积分  列表没有显示  
                {
                    isintltle = false;
                    // A new background thread is created on every qualifying leave and the
                    // dispearthread field is overwritten with it; IsBackground lets the process
                    // exit without waiting for it.
                    dispearthread = new Thread(new ThreadStart(threaddispoint));
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            return;
        }
     
        #endregion
       /// <summary>
        /// 开始播放 暂停
        /// </summary>
        #region beginhikPlayerBtn
        private void beginhikPlayerBtn_MouseClick(object sender, MouseEventArgs e)
        {
            //*******视频统计相关******

            setallPanelDisVisible();

            // Writes a fixed event marker string to the console for play/pause clicks.
            Console.WriteLine("burnpoint/_PlayMedia_PauseOrPlay/1");

            // fronttrans runs before playOrStop, and focus goes back to nanelb only after the
            // state change.
            fronttrans();
            playOrStop();
            nanelb.Focus();//让form拿到keyDown事件

        }
        //play/pause tooltip
        public void setTipPlayLan(bool isPause)
        {
            // Any language value other than "en" falls back to the Chinese tooltip text, so only
            // the exact string "en" selects English.
            if (isPause)
            {
                if (DataInfoManager.language == "en")
                {
                    toolTipplay.SetToolTip(beginhikPlayerBtn, pausebtn_EN);
                }
                else
                {
                    toolTipplay.SetToolTip(beginhikPlayerBtn, pausebtn_CN);
                }
            }
            else
            {
                if (DataInfoManager.language == "en")
                {
                    toolTipplay.SetToolTip(beginhikPlayerBtn, playbtn_EN);
                }
                else
                {
                    toolTipplay.SetToolTip(beginhikPlayerBtn, playbtn_CN);
                }
            }
        }

        public void playOrStop()
        {
            try
            {
                // The finish and seek flags are cleared and timer1 is started before the
                // isCantPlay check, so they are reset even when playback is in an error state.
                isFinishplay = false;
                isFinishSendSeek = false;
                this.timer1.Start();

                if (!isCantPlay)//播放出错
                {

                    // For audio items, setmusicbackup is called on videoForm only when one of the
                    // overlay labels label5 or label2 is visible at the time of the click.
                    if(!PlayDataInfo.IsVideo(m_playitem))//是音频的话暂停背景音，之前暂停了背景图音乐
                    {
                        if(label5.Visible || label2.Visible)
                        {
                            videoForm.setmusicbackup();
                        }
                    }

                    // Overlays are hidden before the pause decision, so they disappear even if
                    // pause holds neither 0 nor 1.
                    dorderixPlayerButton4.Visible = false;
                    label2.Visible = false;
                    label5.Visible = false;

                    // pause == 1 resumes with xmpc_pause(0) and sets the tooltip to the pause
                    // text; pause == 0 pauses with xmpc_pause(1) and sets the play text; any other
                    // value changes nothing.
                    if (pause == 1)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击开始");

                        xmpcInterface.xmpc_pause(0);
                        // Resuming clears isLastMovie, so fullScreenaction no longer re-shows the
                        // retry button on account of the last item.
                        isLastMovie = false;

                        setTipPlayLan(true);
                        dorderixPlayerButton2.Visible = false;//全屏暂停按钮关闭
                        dorderixPlayerButton4.Visible = false;
                        label2.Visible = false;
                        label5.Visible = false;
                    }
                    else if (pause == 0)
                    {
                        RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击暂停");

                        xmpcInterface.xmpc_pause(1);
                        setTipPlayLan(false);
                    }
                 }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// isintltle stays true while the cursor is over a control and is cleared only by a leave
        /// handler whose position checks pass.
        /// </summary>
        private void beginhikPlayerBtn_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void beginhikPlayerBtn_MouseLeave(object sender, EventArgs e)
        {
           
            
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position; //获取鼠标所在点
            System.Drawing.Point point2 = this.PointToScreen(panel4.Location);//将窗口上所示点转换至屏幕上的点
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(point2.X, point2.Y, panel4.Width, panel4.Height); //这两点确定此矩形的宽高
            if (!rc.Contains(point)) // 用Contains函数判断point点是否在矩形rc内
                if (!TrackPanel.Visible)//弹幕积分  列表没有显示
                {
                    isintltle = false;
                    dispearthread = new Thread(new ThreadStart(threaddispoint));
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            return;
        }
        #endregion

        /// <summary>
        /// 关闭按钮
        /// </summary>
        #region 关闭按钮

        private void closePlayerButton_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void closePlayerButton_MouseLeave(object sender, EventArgs e)
        {
          
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position; //获取鼠标所在点
            // The close button and dorderixPlayerButton1 test against panel2, the title panel,
            // instead of panel4, because they live in the title bar.
            System.Drawing.Point point2 = this.PointToScreen(panel2.Location);//将窗口上所示点转换至屏幕上的点
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(point2.X, point2.Y, panel2.Width, panel2.Height); //这两点确定此矩形的宽高
            if (!rc.Contains(point)) // 用Contains函数判断point点是否在矩形rc内
                if (!TrackPanel.Visible)//弹幕积分  列表没有显示
                {
                    isintltle = false;
                    dispearthread = new Thread(new ThreadStart(threaddispoint));
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            return;
        }
        #endregion

        private void dorderixPlayerButton1_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }
        private void dorderixPlayerButton1_MouseLeave(object sender, EventArgs e)
        {
          
            System.Drawing.Point point = System.Windows.Forms.Cursor.Position; //获取鼠标所在点
            System.Drawing.Point point2 = this.PointToScreen(panel2.Location);//将窗口上所示点转换至屏幕上的点
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle(point2.X, point2.Y, panel2.Width, panel2.Height); //这两点确定此矩形的宽高
            if (!rc.Contains(point)) // 用Contains函数判断point点是否在矩形rc内
            {
                if (!TrackPanel.Visible)//弹幕积分  列表没有显示
                {
                    isintltle = false;
                    dispearthread = new Thread(new ThreadStart(threaddispoint));
                    dispearthread.IsBackground = true;
                    dispearthread.Start();
                }
            }
            return;


        }

        //下一个按钮
        private void nextPlayerButton_MouseClick(object sender, MouseEventArgs e)
        {
           
            
            //==影视统计相关===
            DataInfoManager.currentPlayerStatus = (int)PlayerStatusType.next;
            // State in DataInfoManager is reset before anything else, so the next item starts with
            // normal resolution status and no pending subtitle request.
            DataInfoManager.isOfflineVideoPlay = false;//表示当前离线视频结束
            DataInfoManager.changeStatus = ChangeReslutionStatus.normal;
            DataInfoManager.requestSubFinish = true;


            DataInfoManager.m_trackuishow = false;//下一个 ui初始化
            setallPanelDisVisible();//设置面板显隐

            NextType nextType;

            // The method is also called directly with a NextType value as sender; for a real click
            // the cast throws, and the catch writes the click marker instead of the finish marker.
            try
            {
                nextType = (NextType)sender;
                if(nextType == NextType.finish)//播放下一个完成
                {
                    Console.WriteLine("burnpoint/_Finish_NextOne/1");
                }

            }
            catch//来自点击
            {
                Console.WriteLine("burnpoint/_PlayMedia_NextOne/1");
            }

            BeginBtnNormal();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"进入点击下一个事件");
            // Resets the stored buffer maximum so that the next item's progress starts fresh.
            setLastBufferValue();//播放下一个之切换的时候最大值重置
            fronttrans();
            isSettingMusicBack = false;//如果之前背景音乐在下载，下一个把它重置
            isPushErrorToSever = false;
            isPause = false;
            // isintltle is set to true so that the controls stay visible across the switch.
            isintltle = true;//下一个没有切走
            loadingProgress = 0;

            dorderixPlayerButton2.Visible = false;//全屏暂停按钮关闭          
            label5.Visible = false; 
            dorderixPlayerButton3.Visible = false;
            dorderixPlayerButton4.Visible = false;
            label2.Visible = false;


            string sendaddr = "";
            bool needstop = false;
            // getPlayIndex returns the position of the item that is still playing; it is
            // incremented only after its record has been saved.
            int Index = DataInfoManager.getPlayIndex();
           
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"index" + Index.ToString());
            // Only video items get a playback-position record; for audio items sendaddr stays
            // empty and needstop stays false.
            if (PlayDataInfo.IsVideo(m_playitem))//这里是播放器界面上一个播放文件，必定为视频文件
            {
                try
                {
                    sendaddr = m_playitem.fullpath;
                    // needstop is true when online transcoding is on and videoPlayType is
                    // non-zero, except type 2 with offline transcoding enabled, e.g. type 1 gives
                    // true, type 2 with isofftrancode gives false, type 0 gives false.
                    if (DataInfoManager.getEnvObj().isonlinetrancode)
                    {
                        if(DataInfoManager.videoPlayType != 0)
                        {
                            if (DataInfoManager.videoPlayType == 2)
                            {
                                if (!DataInfoManager.getEnvObj().isofftrancode)
                                {
                                    needstop = true;
                                }

                            }
                            else
                            {
                                needstop = true;
                            }
                        }
                    
                    }

                    // isselect tells whether a record for this user, path and sn already exists,
                    // and datdaCount supplies the first stored record or null.
                    bool isselect = Database.getVideoFilePath(enMsg.user, m_playitem.fullpath, enMsg.sn);
                    string[] firstRecord = Database.datdaCount();

                    SubtitleDataBase subtitledatabase = new SubtitleDataBase();
                    subtitledatabase.subtitletype = DataInfoManager.subtitleType;
                    subtitledatabase.insubselid = DataInfoManager.m_insubselectID;
                    subtitledatabase.insubtitleid = DataInfoManager.m_insubtitleID;
                    subtitledatabase.outsubselid = DataInfoManager.m_outsubselectID;
                    subtitledatabase.outsubpath = DataInfoManager.m_outsubpath;
                    // With no record and no stored rows the entry is inserted; with no record but
                    // stored rows, the first row is deleted before inserting; with an existing
                    // record only its play time and track and subtitle selections are updated.
                    if (!isselect && firstRecord == null)//没有记录，直接插入
                    {
                        Database.InsertVideoTb(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, subtitledatabase);
                    }
                    else if (!isselect && firstRecord != null)//数据库有数据，没有的话插入之前刷新第一个
                    {
                        // firstRecord[3] must parse as an int; a parse or database failure jumps
                        // to the catch, which logs it, and the advance continues without saving.
                        Database.deleteFirstCount(firstRecord[0], firstRecord[1], firstRecord[2], int.Parse(firstRecord[3]));
                        Database.InsertVideoTb(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, subtitledatabase);
                    }
                    else if (isselect)//更新
                    {
                        Database.updataPlaytime(enMsg.user, m_playitem.fullpath, enMsg.sn, presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, subtitledatabase);
                    }
                }
                catch (Exception ee)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,ee.ToString());
                }
            }
         
            // Example with 5 items and the current index 4: Index becomes 5, the range check fails
            // and nothing further happens, so the current item keeps playing while the overlays
            // stay hidden.
            Index++;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"index111" + Index.ToString());
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"m_medialist count" + m_medialist.Count.ToString());
            if (Index <= m_medialist.Count - 1)
            {
                // Guards against a negative index, e.g. getPlayIndex returning -2 still gives -1
                // after the increment and is skipped.
                if (Index >= 0)
                {              
                    // Reaching the last entry disables the next button and shows its disabled
                    // image, while the previous button is always re-enabled here.
                    if (Index == m_medialist.Count - 1)//不超出范围,但到了最后一个
                    {
                        nextPlayerButton.Enabled = false;
                        nextPlayerButton.NormalImage = Properties.Resources.图标_视频_下一个_禁用;
                        nextPlayerButton.HoverImage = Properties.Resources.图标_视频_下一个_禁用;
                        nextPlayerButton.PressedImage = Properties.Resources.图标_视频_下一个_禁用;
                        nextPlayerButton.ControlState = DSkin.DirectUI.ControlStates.Normal;
                        lastPlayerButton.Enabled = true;
                        lastPlayerButton.NormalImage = Properties.Resources.图标_视频_上一个;
                        lastPlayerButton.HoverImage = Properties.Resources.图标_视频_上一个_hov;
                        lastPlayerButton.PressedImage = Properties.Resources.图标_视频_上一个_hov;

                    }
                    else
                    {
                        nextPlayerButton.Enabled = true;
                        lastPlayerButton.Enabled = true;
                        nextPlayerButton.NormalImage = Properties.Resources.图标_视频_下一个;
                        nextPlayerButton.HoverImage = Properties.Resources.图标_视频_下一个_hov;
                        nextPlayerButton.PressedImage = Properties.Resources.图标_视频_下一个_hov;
                        lastPlayerButton.NormalImage = Properties.Resources.图标_视频_上一个;
                        lastPlayerButton.HoverImage = Properties.Resources.图标_视频_上一个_hov;
                        lastPlayerButton.PressedImage = Properties.Resources.图标_视频_上一个_hov;
                    }
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"m_medialist count" + m_medialist.Count.ToString());

                    // m_playitem now points to the new item, so the database lookup and the
                    // request below use the next item's path, not the finished one.
                    m_playitem = m_medialist[Index];
                    // The stored time is in milliseconds and is sent as whole seconds through
                    // integer division, e.g. 90500 becomes 90.
                    int time = Database.GetVideoTime(DataInfoManager.getEnvObj().user, m_playitem.fullpath, DataInfoManager.getEnvObj().sn);
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal,"下一个的name" + m_playitem.name);
                    DataInfoManager.SetPlayIndex(Index);
                    // The shared variant also carries sn and shareid and passes true to
                    // getOfflineTrCode; the other variant omits both fields.
                    if (DataInfoManager.getEnvObj().isShare)
                    {
                        onlineBackData data = new onlineBackData();
                        data.path = m_playitem.fullpath;
                        data.playtime = time / 1000;
                        data.sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType);
                        data.sn = DataInfoManager.getEnvObj().sn;
                        data.shareid = DataInfoManager.getEnvObj().shareid;
                        data.type = m_playitem.type;
                        // currentpath names the item being left, so the receiver can stop its
                        // transcoding when needstoptrancode is set.
                        data.currentpath = sendaddr;
                        data.needstoptrancode = needstop;
                        StdoutToMain.getOfflineTrCode(data, true);
                    }
                    else
                    {
                        onlineBackData data = new onlineBackData();
                        data.path = m_playitem.fullpath;
                        data.playtime = time / 1000;
                        data.sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType);
                        data.type = m_playitem.type;
                        data.currentpath = sendaddr;
                        data.needstoptrancode = needstop;
                        StdoutToMain.getOfflineTrCode(data, false);
                    }


                    // The current playback is stopped only after the request for the next item has
                    // been sent, and playstatue is set to 200.
                    xmpcInterface.xmpc_stop();
                    playstatue = 200;
                    // The new name is formatted once and pushed to both this form's Text and
                    // videoForm.
                    this.Text = FormatFileName(m_playitem.name);
                    videoForm.setFormText(this.Text);
                    this.timer1.Start();
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置下一个的窗体名称" + m_playitem.name + "     this.Text =" + this.Text);
                    this.beginhikPlayerBtn.Focus();  //让播放按钮获得焦点                     
                   
                }

            }
        }

        /// <summary>
        /// Swaps the normal, hover and pressed images together, so the button never mixes mute and
        /// volume icons across states.
        /// </summary>
        public void setVoiceBackGround(bool isMute)
        {
            if (isMute)
            {//设置静音状态图片
                voicePlayerButton.NormalImage = Properties.Resources.图标_视频_静音;
                voicePlayerButton.HoverImage = Properties.Resources.图标_视频_静音_hov;
                voicePlayerButton.PressedImage = Properties.Resources.图标_视频_静音_hov;
            }
            else
            {
                voicePlayerButton.NormalImage = Properties.Resources.图标_视频_音量;
                voicePlayerButton.HoverImage = Properties.Resources.图标_视频_音量_hov;
                voicePlayerButton.PressedImage = Properties.Resources.图标_视频_音量_hov;

            }

        }

        private void dorderixPlayerButton2_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }


        /// <summary>
        /// The centre play button only ever resumes: it calls xmpc_pause(0) when pause is 1 and
        /// otherwise only hides the panels and starts timer1.
        /// </summary>
        private void dorderixPlayerButton3_MouseClick(object sender, MouseEventArgs e)
        {
            
            try
            {
                setallPanelDisVisible();
                this.timer1.Start();               
                if (pause == 1)
                {
                    Console.WriteLine("burnpoint/_PlayMedia_Conter_Play/1");

                    xmpcInterface.xmpc_pause(0);
                }
            }
            catch (Exception)
            {
            }
        }

        private void dorderixPlayerButton3_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        private void label3_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }

        /// <summary>
        /// Pressing the retry button hides all panels and marks the cursor as over a control so
        /// that no hide thread is started by it.
        /// </summary>
        private void dorderixPlayerButton4_MouseDown(object sender, MouseEventArgs e)
        {
            setallPanelDisVisible();
            isintltle = true;
        }

        private void dorderixPlayerButton4_MouseEnter(object sender, EventArgs e)
        {
            isintltle = true;
        }


    }
}

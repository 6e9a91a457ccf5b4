/*
 * Turns the player's reported track list into labels for the audio-track and built-in subtitle
 * lists, maps a chosen label back to its track, and sends the switch through xmpcInterface. Each
 * label is keyed by its title and its position among tracks of the same kind, so building a list
 * and resolving a click must walk the tracks in the same order. Show and hide methods for the
 * track, resolution, subtitle and speed popups keep button colours, select flags and
 * DataInfoManager's shown flags in step. Device-side subtitle files are loaded from a local cache
 * named by a hash of their path, or requested for download when absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DSkin.Forms;
using DSkin.Controls;
using System.Collections;
using WindowsAssitant.Properties;
using Newtonsoft.Json;
using System.Web;
using System.IO;

namespace WindowsAssitant
{
    public partial class TransForm : DSkinForm
    {
        //把传来的数据转换成panell需要的源数据
        public ArrayList getTitle(xmpcDataBack data)
        {
            // Builds one display label per audio track, in track order. An audio track titled
            // unknown gets the localized trackStr text plus a counter that counts only unknown
            // tracks, so tracks [audio unknown, subtitle, audio English, audio unknown] give
            // trackStr1, English, trackStr2. Any exception, such as null data or tracks, is logged
            // and the list built so far is returned.
            ArrayList list = new ArrayList();
            try {
                List<tracksInfo> tracklst = data.tracks;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tracks的值" + tracklst);
                int index = 0;
                for (int i = 0; i < tracklst.Count; i++)
                {
                    if (tracklst[i].type == "audio")
                    {
                        if (tracklst[i].title == "unknown")
                        {
                            index = index + 1;
                            list.Add(LanguageResx.GetLanResx("trackStr") + index.ToString());
                        }
                        else
                        {
                            list.Add(tracklst[i].title);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getTitle函数异常" + ex.ToString());
            }
            
            return list;
        }

        /// <summary>
        /// Returns the zero-based position of the audio track with this id among audio tracks only,
        /// or -1 when none matches. For tracks [audio id 1, subtitle id 2, audio id 5], id 5 gives
        /// 1. There is no try block here, so null data or tracks throw to the caller.
        /// </summary>
        public int getTrackPosition(int id, xmpcDataBack data)
        {
            int pos = -1;
            List<tracksInfo> tracklst = data.tracks;
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "tracks的值" + tracklst);
            int count = 0;
            for (int i = 0; i < tracklst.Count; i++)
            {
                if (tracklst[i].type == "audio")
                {
                    if (tracklst[i].id==id)
                    {
                        pos = count;
                        break;
                    }
                    // count advances only for audio tracks that did not match, so it equals the
                    // index the same track has in getTitle's list.
                    count = count + 1;

                }
 
            }
            return pos;
        }

        /// <summary>
        /// Resolves a chosen audio label back to its track by rebuilding the label dictionary from
        /// backdata and scanning it for an entry whose title and position both equal the arguments.
        /// The scan compares fields directly rather than indexing, so TitleList's own equality is
        /// not relied on. When nothing matches, or on error, a new empty tracksInfo is returned,
        /// never null.
        /// </summary>
        public tracksInfo getTrackInfo(string title, int id)
        {

            tracksInfo obj = new tracksInfo();
            try {
                Dictionary<TitleList, tracksInfo> dic = getTrackDictionary(backdata);
                foreach (var kvp in dic)
                {
       
                    if (kvp.Key.title.Equals(title) && kvp.Key.m_titleid.Equals(id))
                    {
                        obj = kvp.Value;
                        break;
                    }
                }
            } catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getTrackInfo函数异常" + ex.ToString());
            }


            return obj;
         }

        /// <summary>
        /// Same lookup as getTrackInfo, but over the device-side subtitle list passed in, keyed by
        /// getDevInSubDictionary's labels and positions; it returns a new empty DevInSubtitle when
        /// nothing matches.
        /// </summary>
        public DevInSubtitle getDevInSubTrackInfo(string title, int id, List<DevInSubtitle> subtitle)
        {

			DevInSubtitle obj = new DevInSubtitle();
			try {
                Dictionary<TitleList, DevInSubtitle> dic = getDevInSubDictionary(subtitle);
				foreach (var kvp in dic) {

					if (kvp.Key.title.Equals(title) && kvp.Key.m_titleid.Equals(id)) {
						obj = kvp.Value;
						break;
					}
				}
			} catch (Exception ex) {
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubTrackInfo()异常" + ex.ToString());
			}


			return obj;
		}

		/// <summary>
		/// Same lookup as getTrackInfo for the built-in subtitle tracks of backdata, using
		/// getInSubDictionary's labels and positions.
		/// </summary>
		public tracksInfo getInSubTrackInfo(string title, int id)
        {

			tracksInfo obj = new tracksInfo();
			try {
				Dictionary<TitleList, tracksInfo> dic = getInSubDictionary(backdata);
				foreach (var kvp in dic) {

					if (kvp.Key.title.Equals(title) && kvp.Key.m_titleid.Equals(id)) {
						obj = kvp.Value;
						break;
					}
				}
			} catch (Exception ex) {
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "getInSubTrackInfo()异常" + ex.ToString());
			}


			return obj;
		}
        /// <summary>
        /// Keys every entry of the device subtitle list by a label and its index in the list. An
        /// entry named unknown gets a fixed prefix plus a counter of unknown entries; others keep
        /// their name. A failed Add is logged and that entry left out while the loop goes on; a
        /// null list is logged and an empty dictionary returned.
        /// </summary>
        public Dictionary<TitleList, DevInSubtitle> getDevInSubDictionary(List<DevInSubtitle> subtitle)
        {
            Dictionary<TitleList, DevInSubtitle> temtrackdic = new Dictionary<TitleList, DevInSubtitle>();
            try
            {
                int index = 0;
                int position = 0;
                for (int i = 0; i < subtitle.Count; i++)
                {

                    {
                        if (subtitle[i].name == "unknown")
                        {
                            index = index + 1;
                            string titlestr = "字幕" + index.ToString();
                            TitleList key = new TitleList();
                            key.title = titlestr;
                            key.m_titleid = position;
                            try
                            {
                                temtrackdic.Add(key, subtitle[i]);
                            }
                            catch (Exception ex)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
                            }

                        }
                        else
                        {
                            TitleList key = new TitleList();
                            key.title = subtitle[i].name;
                            key.m_titleid = position;
                            try
                            {
                                temtrackdic.Add(key, subtitle[i]);
                            }
                            catch (Exception ex)
                            {
                                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
                            }

                        }
                    }
                    // position grows for every entry, not only some kind of entry, so each key's
                    // position always equals the list index i.
                    position = position + 1;

                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "getDevInSubDictionary" + ex.ToString());
            }

            return temtrackdic;
        }
        /// <summary>
        /// Keys the built-in subtitle tracks by label and by position among subtitle tracks only.
        /// For tracks [audio, subtitle unknown, subtitle French, subtitle unknown] the keys are
        /// (prefix1, 0), (French, 1), (prefix2, 2); audio tracks add no key and advance neither
        /// counter.
        /// </summary>
        public Dictionary<TitleList, tracksInfo> getInSubDictionary(xmpcDataBack data)
        {
            Dictionary<TitleList, tracksInfo> temtrackdic = new Dictionary<TitleList, tracksInfo>();
            try
            {
                List<tracksInfo> tracklst = data.tracks;
                int index = 0;
                int position = 0;
                for (int i = 0; i < tracklst.Count; i++)
                {

                    if (tracklst[i].type == "subtitle") {
						if (tracklst[i].title == "unknown") {
							index = index + 1;
							string titlestr = "字幕" + index.ToString();
							TitleList key = new TitleList();
							key.title = titlestr;
							key.m_titleid = position;
							try {
								temtrackdic.Add(key, tracklst[i]);
							} catch (Exception ex) {
								RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
							}

						} else {
							TitleList key = new TitleList();
							key.title = tracklst[i].title;
							key.m_titleid = position;
							try {
								temtrackdic.Add(key, tracklst[i]);
							} catch (Exception ex) {
								RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
							}

						}
						position = position + 1;
					}

                }
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "getInSubDictionary" + ex.ToString());
            }

            return temtrackdic;
        }
		/// <summary>
		/// Switches to a device-side subtitle file. The entry is found by label and position, and
		/// its path on the device, built from the environment's hashpath and the entry's file_name,
		/// is recorded in m_outsubpath. The local cache name is md5Str of that device path plus its
		/// extension, inside a TempOutSubtitle folder. A cached file is loaded into the player
		/// straight away; otherwise only a download is requested and nothing is loaded here.
		/// </summary>
		public void changeDevInSubtite(string title, int selectid, List<DevInSubtitle> subtitle)
		{
            try {
				DevInSubtitle obj = getDevInSubTrackInfo(title, selectid, subtitle);

				DataInfoManager.subtitleType = 0;

				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的字幕name的值" + obj.name + ":" + obj.file_name);

				// With no log path set the Personal folder is the base; otherwise the base is two
				// levels above the log file, so a log at C:\W\Logs\run.log gives C:\W.
				string workdirpath = "";
				if (string.IsNullOrEmpty(RuntimeLog.globalLogPath)) {

					workdirpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				} else {

					workdirpath = Path.GetDirectoryName(Path.GetDirectoryName(RuntimeLog.globalLogPath));
				}
				string subtitlepath = DataInfoManager.getEnvObj().hashpath + "/" + obj.file_name;
				DataInfoManager.m_outsubpath = subtitlepath;
				string downloadpath = workdirpath + "\\DorderixStorageData\\TempOutSubtitle\\" + ToolManager.md5Str(subtitlepath) + Path.GetExtension(subtitlepath);
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "是设备端字幕文件" + subtitlepath);
				if (File.Exists(downloadpath)) {
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "存在");
					xmpcInterface.xmpc_subtitle_load(downloadpath);
				} else {
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "不存在");
					// In share mode the download request also carries the environment's sn and
					// shareid.
					if (DataInfoManager.getEnvObj().isShare) {
						StdoutToMain.downloadShareSubtitle(subtitlepath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
					} else {
						StdoutToMain.downloadSubtitle(subtitlepath);
					}
				}
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "changeInSubtite出错" + ex.ToString());
            }

		}
		/// <summary>
		/// Switches the built-in subtitle by label and position. m_insubtitleID remembers the last
		/// chosen track id, so choosing the track already active skips the xmpc_track_change call.
		/// Either way the external subtitle path is cleared and the subtitle type set to 0. When
		/// the lookup finds nothing, obj is the empty tracksInfo and its id is compared and sent
		/// unchanged.
		/// </summary>
		public void changeInSubtite(string title,int selectid)
        {
            try {
				bool issame = false;
				tracksInfo obj = getInSubTrackInfo(title, selectid);
				if (DataInfoManager.m_insubtitleID == obj.id) {
					issame = true;
				} else {
					DataInfoManager.m_insubtitleID = obj.id;
				}

				DataInfoManager.m_outsubpath = "";
                DataInfoManager.subtitleType = 0;
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的字幕id的值" + obj.id.ToString() + ":" + obj.title + "是否相同" + issame.ToString());
				if (!issame) {
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "调用切换字幕");
					// The type argument is 3 here, while changeTrack passes 2 for audio tracks.
					xmpcInterface.xmpc_track_change(3, obj.id);
				}
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "changeInSubtite出错" + ex.ToString());
            }

        }
        /// <summary>
        /// Keys audio tracks by their display label and their position among audio tracks, using
        /// the same labelling as getTitle, so the label and index shown in the list can be turned
        /// back into a track. Tracks [audio unknown, subtitle, audio English] give (trackStr1, 0)
        /// and (English, 1). A failed Add is logged per entry; any other failure returns what was
        /// built so far.
        /// </summary>
        public Dictionary<TitleList, tracksInfo> getTrackDictionary(xmpcDataBack data)
        {
            Dictionary<TitleList, tracksInfo> temtrackdic = new Dictionary<TitleList, tracksInfo>();
            try {
				List<tracksInfo> tracklst = data.tracks;
				int index = 0;
				int position = 0;
				for (int i = 0; i < tracklst.Count; i++) {
					if (tracklst[i].type == "audio") {
						if (tracklst[i].title == "unknown") {
							index = index + 1;
							string titlestr = LanguageResx.GetLanResx("trackStr") + index.ToString();
							TitleList key = new TitleList();
							key.title = titlestr;
							key.m_titleid = position;
							try {
								temtrackdic.Add(key, tracklst[i]);
							} catch (Exception ex) {
								RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
							}

						} else {
							TitleList key = new TitleList();
							key.title = tracklst[i].title;
							key.m_titleid = position;
							try {
								temtrackdic.Add(key, tracklst[i]);
							} catch (Exception ex) {
								RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "添加track字典对应消息错误" + ex.ToString());
							}

						}
						position = position + 1;
					}

				}
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, " getTrackDictionary函数异常" + ex.ToString());
            }

            return temtrackdic;  
        }

        /// <summary>
        /// Resolves the chosen audio label, tells the player to switch to that track id, stores the
        /// id in m_trackid, and then closes the track panel by passing true to
        /// setTrackPanelVisible.
        /// </summary>
        public void changeTrack(string title, int selectid)
        {
            try {
				tracksInfo obj = getTrackInfo(title, selectid);

				xmpcInterface.xmpc_track_change(2, obj.id);
				DataInfoManager.m_trackid = obj.id;
				setTrackPanelVisible(true);
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "changeTrack函数异常" + ex.ToString());
            }

        }//changeTrack


        /// <summary>
        /// true hides the track panel and resets the button to white on transparent; false shows
        /// it. Callers pass the current m_trackuishow flag, so each call toggles the panel. When
        /// opening, the list scroll is reset to the top and the list focused; with playstatue equal
        /// to 2 the reload label and button are shown instead of the list.
        /// </summary>
        public void setTrackPanelVisible(bool isshow)
        {
            try {
				if (isshow) {
					trackBtnSelect = false;
					mytrackPanel.Visible = false;

					DataInfoManager.m_trackuishow = false;
					trackBtn.ButtonBorderColor = Color.Transparent;
					trackBtn.ForeColor = System.Drawing.Color.White;
					trackBtn.BackColor = Color.Transparent;
				} else {
					trackBtnSelect = true;
					trackBtn.ForeColor = BtnColor;
					myTrackListBox.InnerScrollBar.Value = 0;
					myTrackListBox.ListTop = 0;
					mytrackPanel.Visible = true;
					myTrackListBox.Focus();
					DataInfoManager.m_trackuishow = true;
					if (playstatue == 2) {
						myfailreloadlb.Visible = true;
						myReloadBt.Visible = true;
						myTrackListBox.Visible = false;
					} else {
						myfailreloadlb.Visible = false;
						myReloadBt.Visible = false;
						myTrackListBox.Visible = true;
					}
				}
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setTrackPanelVisible函数异常" + ex.ToString());
            }
        }//setTrackPanelVisible
		/// <summary>
		/// Toggles the resolution popup, true closing and false opening it, with state kept in
		/// m_offlinetrcishow. On open the panel is sized by the option count: 3 gives height 145
		/// and 4 gives 180, the list box 30 pixels shorter; 2 keeps the current size, and other
		/// counts keep size and location. It is centred over the button: button X 500, width 40 and
		/// panel width 76 give 500 - 38 + 20 = 482, with the panel's bottom 62 pixels below
		/// panel4's top.
		/// </summary>
		public void setOffLineTrcPanVis(bool isshow)
		{
			try {
				if (isshow) {
					resolutionBtnSelect = false;
					resoltionPan.Visible = false;
					resoltionBtn.ButtonBorderColor = Color.Transparent;
					resoltionBtn.ForeColor = Color.White;
					resoltionBtn.BackColor = Color.Transparent;
					DataInfoManager.m_offlinetrcishow = false;
				} else {
					resolutionBtnSelect = true;
					resoltionBtn.ForeColor = BtnColor;
					if (DataInfoManager.resoltionData.Count == 2)
						resoltionPan.Location = new System.Drawing.Point(resoltionBtn.Location.X - resoltionPan.Width / 2 + resoltionBtn.Width / 2, panel4.Location.Y - resoltionPan.Height+62);
					else if (DataInfoManager.resoltionData.Count == 3)
					{
						resoltionPan.Size= new System.Drawing.Size(76, 145);
						resoltionLB.Size=new System.Drawing.Size(76,resoltionPan.Height- 30);
						resoltionPan.Location = new System.Drawing.Point(resoltionBtn.Location.X - resoltionPan.Width / 2 + resoltionBtn.Width / 2, panel4.Location.Y - resoltionPan.Height + 62);
					}
					else if (DataInfoManager.resoltionData.Count == 4)
					{
						resoltionPan.Size = new System.Drawing.Size(76, 180);
						resoltionLB.Size = new System.Drawing.Size(76, resoltionPan.Height - 30);
						resoltionPan.Location = new System.Drawing.Point(resoltionBtn.Location.X - resoltionPan.Width / 2 + resoltionBtn.Width / 2, panel4.Location.Y - resoltionPan.Height + 62);
					}
					// BringToFront keeps the popup above sibling controls, and focusing the list
					// box last leaves keyboard focus on the options.
					resoltionPan.Visible = true;
					resoltionPan.Focus();
					resoltionLB.Focus();
					resoltionPan.BringToFront();
					DataInfoManager.m_offlinetrcishow = true;
				}
			} catch (Exception ex) {
				RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setOffLineTrcPanVis函数异常" + ex.ToString());
			}
		}

		/// <summary>
		/// Toggles the subtitle popup, true closing and false opening it. On open it selects tab 1
		/// when subtitleType is 1 and tab 0 otherwise, places the tip labels by UI language, and
		/// picks the message: subtitles switched off shows the closed message in both tabs;
		/// playstatue 2 shows not-found in both plus the retry tip; otherwise the built-in tab
		/// shows not-found only when insubtitleCount is 0.
		/// </summary>
		public void setSubtitlePanVis(bool isshow) {
			try {
				if (isshow) {
					subtitlePan.Visible = false;
					subBtnSelect = false;
					DataInfoManager.m_subtitlepanshow = false;
					subtitleBtn.ButtonBorderColor = Color.Transparent;
					subtitleBtn.ForeColor = Color.White;
					subtitleBtn.BackColor = Color.Transparent;
                } else {
					subBtnSelect = true;
					subtitleBtn.ForeColor = BtnColor;
					subtitlePan.Visible = true;
                    if (DataInfoManager.subtitleType == 1) {
						subtitleTab.SelectedIndex = 1;
					} else {
						subtitleTab.SelectedIndex = 0;
                    }

					DataInfoManager.m_subtitlepanshow = true;
					if (DataInfoManager.isOpenSubtitle) {
						if (DataInfoManager.language == "en") {
							outsubtextTip.Location = new System.Drawing.Point(20, 149);// Left
							insuberrTip.Location  = new System.Drawing.Point(20, 149);
						} else {
							outsubtextTip.Location = new System.Drawing.Point(50, 149);// Left
							insuberrTip.Location = new System.Drawing.Point(50, 149);
						}


						if (playstatue == 2) {
							setErrorViewVisable(true, WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
							setOutSubViewVisable(true, WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
							outsubretryTip.Text = LanguageResx.GetLanResx("autosubtip");
							if (DataInfoManager.language == "en") {
								// The retry tip sits just under the text tip; the non-English
								// layout adds a 16-pixel indent and a 7-pixel gap.
								outsubretryTip.Location = new System.Drawing.Point(0, outsubtextTip.Location.Y + outsubtextTip.Height);
							} else {
								outsubretryTip.Location = new System.Drawing.Point(16, outsubtextTip.Location.Y + outsubtextTip.Height + 7);
							}
							outsubretryTip.Visible = true;
						} else {
							if (DataInfoManager.insubtitleCount == 0) {
								setErrorViewVisable(true, WindowsAssitant.Properties.Resources.未发现字幕, LanguageResx.GetLanResx("nofoundsub"));
							} else {
								setErrorViewVisable(false, null, "");
							}
						}

                    } else {

						if (DataInfoManager.language == "en") {
							outsubtextTip.Location = new System.Drawing.Point(0, 149);
							insuberrTip.Location = new System.Drawing.Point(0, 149);
						} else {
							outsubtextTip.Location = new System.Drawing.Point(50, 149);     // Left
							insuberrTip.Location = new System.Drawing.Point(50, 149);     // Left
						}
						setErrorViewVisable(true, WindowsAssitant.Properties.Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
						setOutSubViewVisable(true, WindowsAssitant.Properties.Resources.视频字幕已关闭, LanguageResx.GetLanResx("closesub"));
					}
				}
			} catch (Exception ex) {
				RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setSubtitlePanVis" + ex.ToString());
			}
		}
		/// <summary>
		/// Toggles the speed popup, true closing and false opening it, with state kept in
		/// m_sppeeduishow and the panel brought to the front when opened.
		/// </summary>
		public void setSpeedPanelVisible(bool isshow)
        {
            try {
				if (isshow) {
					speedPanel.Visible = false;
					speedBtnSelect = false;
					DataInfoManager.m_sppeeduishow = false;
					speedBtn.ButtonBorderColor = Color.Transparent;
					speedBtn.ForeColor = System.Drawing.Color.White;
					speedBtn.BackColor = Color.Transparent;
				} else {
					speedBtnSelect = true;
					speedBtn.ForeColor = BtnColor;
					speedPanel.Visible = true;
					speedPanel.BringToFront();
					DataInfoManager.m_sppeeduishow = true;
				}
			} catch (Exception ex) {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "setSpeedPanelVisible函数异常" + ex.ToString());
            }
        }//setSpeedPanelVisible

		private void trackBtn_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs fronttrans and then addMyTrackItem again when the reload button is clicked.
        /// </summary>
        private void reloadBt_Click(object sender, EventArgs e)
        {
			fronttrans();
			addMyTrackItem();
        }

        private void trackBtn_MouseEnter(object sender, EventArgs e)
        {
            trackBtn.ButtonBorderColor = Color.Transparent;
            trackBtn.BackColor = Color.Transparent;
            trackBtn.ForeColor = BtnColor;
            isintltle = true;
        }

        /// <summary>
        /// Keeps the accent colour while the track panel is open, so moving off the button does not
        /// make an open panel's button look closed.
        /// </summary>
        private void trackBtn_MouseLeave(object sender, EventArgs e)
        {
            if (!trackBtnSelect) {
				trackBtn.ButtonBorderColor = Color.Transparent;
				trackBtn.ForeColor = Color.White;
				trackBtn.BackColor = Color.Transparent;

			} else {
				trackBtn.ForeColor = BtnColor;
			}
        }

        /// <summary>
        /// Toggles the track popup on press. The Database.selectInI check and updataIniTb(true) run
        /// first and voicetipBtn is hidden; any error there is swallowed so the panel still
        /// toggles. The panel is anchored bottom-right, centred over the button and placed 242
        /// pixels above panel4's top, then toggled from m_trackuishow while the speed, resolution
        /// and subtitle popups are closed, so only one popup stays open.
        /// </summary>
        private void trackBtn_MouseDown(object sender, MouseEventArgs e)
        {
			fronttrans();
			try {
                if (!Database.selectInI()) {

					Database.updataIniTb(true);
				}
				voicetipBtn.Visible = false;
			} catch (Exception) {

            }
			
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "点击音轨按钮显示还是不显示" + DataInfoManager.m_trackuishow);
			mytrackPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			mytrackPanel.Location = new Point(trackBtn.Location.X - mytrackPanel.Width / 2+ trackBtn.Width / 2, panel4.Location.Y - 242);
			setTrackPanelVisible(DataInfoManager.m_trackuishow);
            setSpeedPanelVisible(true);
            setOffLineTrcPanVis(true);
            setSubtitlePanVis(true);
			trackBtn.ButtonBorderColor = Color.Transparent;
            trackBtn.BackColor = Color.Transparent;
            trackBtn.ForeColor = BtnColor;
        }

        /// <summary>
        /// Hover and press tint the reload button's border and text with tracklbcolor; leaving
        /// restores white.
        /// </summary>
        private void reloadBt_MouseEnter(object sender, EventArgs e)
        {
            reloadBt.ButtonBorderColor = tracklbcolor;
            reloadBt.ForeColor = tracklbcolor;
        }

        private void reloadBt_MouseLeave(object sender, EventArgs e)
        {
            reloadBt.ButtonBorderColor = System.Drawing.Color.White;
            reloadBt.ForeColor = System.Drawing.Color.White;
        }

        private void reloadBt_MouseDown(object sender, MouseEventArgs e)
        {
            reloadBt.ButtonBorderColor = tracklbcolor;
            reloadBt.ForeColor = tracklbcolor;
        }

        /// <summary>
        /// Clicking these labels closes every popup through setallPanelDisVisible.
        /// </summary>
        private void ratLb_MouseDown(object sender, MouseEventArgs e)
        {
			setallPanelDisVisible();
		}

        private void netLb_MouseDown(object sender, MouseEventArgs e)
        {
			setallPanelDisVisible();
		}
        //设置倍速值
        public int getSpeed(string str)
        {
           

            // Maps a speed label to the percentage passed to xmpc_speed, so 1.25X gives 125. Any
            // other text, including a different case or spacing, gives -1, which setSpeed ignores.
            int value = -1;
            switch (str)
            {

                case "0.75X":
                    value = 75;
                    break;
                case "1.0X":
                    value = 100;
                    break;
                case "1.25X":
                    value = 125;
                    break;
                case "1.5X":
                    value = 150;
                    break;
                case "2.0X":
                    value = 200;
                    break;
            }
            return value;
        }

        //获取播放url根据清晰度
        public List<string> getOfflineVideoUrl(string str,ref bool issame)
        {
            // Chooses the URL for a resolution label and returns two items: the URL, then the
            // localized label. Matching is by substring in the order SD, HD, LD, and anything else
            // falls through to original quality, so a label containing both SD and HD keywords
            // counts as SD. issame is only ever set to true, when videoPlayType already equals the
            // chosen type (SD 2, HD 1, LD 3, original 0), so the caller must initialise it;
            // otherwise videoPlayType and currentSelectType are both updated.
            List<string> urllist = new List<string>();
            RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url1" + str +DataInfoManager.currentResoltion);
			if (str.Contains("清晰") || str.Contains("SD"))
			{
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url2");
                if (DataInfoManager.videoPlayType == (int)PlayVideoType.mid)
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url3");
                    issame = true;
                }
                else
                {
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "获取播放url4"+m_playitem.offlineurl);
                    DataInfoManager.videoPlayType= (int)PlayVideoType.mid;
                    DataInfoManager.currentSelectType = (int)PlayVideoType.mid;
                }
                resoltionBtn.Text = LanguageResx.GetLanResx("qingxi");
				string urlstr = m_playitem.offlineurl;
                // With only online transcoding available, the SD choice plays the online URL
                // instead of the offline one.
                if (!DataInfoManager.getEnvObj().isofftrancode &&DataInfoManager.getEnvObj().isonlinetrancode) //存在在线清晰度且没有离线清晰度
                {
                    urlstr = m_playitem.onlineurl;
                    RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "切换的清晰是在线转码的清晰url为" + urlstr);
                }
                urllist.Add(urlstr);

                urllist.Add(LanguageResx.GetLanResx("qingxi"));
			}
			else if (str.Contains("高清") || str.Contains("HD"))
			{
				if (DataInfoManager.videoPlayType == (int)PlayVideoType.high)
				{
					issame = true;
				}
				else
				{
					DataInfoManager.videoPlayType = (int)PlayVideoType.high;
					DataInfoManager.currentSelectType = (int)PlayVideoType.high;
				}
				// HD and LD both return onlineurl and differ only in label and play type; neither
				// branch changes resoltionBtn.Text, unlike SD and original.
				urllist.Add(m_playitem.onlineurl);
                urllist.Add(LanguageResx.GetLanResx("high"));
			}
			else if (str.Contains("省流") || str.Contains("LD"))
			{
				if (DataInfoManager.videoPlayType == (int)PlayVideoType.low)
				{
					issame = true;
				}
				else
				{

					DataInfoManager.videoPlayType = (int)PlayVideoType.low;
					DataInfoManager.currentSelectType = (int)PlayVideoType.low;
				}
				urllist.Add(m_playitem.onlineurl);
                urllist.Add(LanguageResx.GetLanResx("low"));
			}
			else
			{
				if (DataInfoManager.videoPlayType == (int)PlayVideoType.origin)
				{
					issame = true;
				}
				else
				{


					DataInfoManager.videoPlayType = (int)PlayVideoType.origin;
					DataInfoManager.currentSelectType = (int)PlayVideoType.origin;
				}
				resoltionBtn.Text = LanguageResx.GetLanResx("yuanhua");
				urllist.Add(m_playitem.url);
                urllist.Add(LanguageResx.GetLanResx("yuanhua"));

			}
            return urllist;
        }//getOfflineVideoUrl

        //根据声道名字返回所属声道的int值
        public int getVoiceChannel(string str)
        {
            // Compares the text exactly with the StereoStr, LeftStr and RightStr resources and
            // returns 1, 2 or 3; other text returns -1, so the list labels must come from the same
            // LanguageResx strings.
            int value = -1;
			string stertostr = LanguageResx.GetLanResx("StereoStr");
			string leftsstr = LanguageResx.GetLanResx("LeftStr");
			string rightstr = LanguageResx.GetLanResx("RightStr");
			if (str == stertostr)
            {
                value = 1;
            }else if (str== leftsstr)
            {
                value = 2;
            }else if (str== rightstr)
            {
                value = 3;
            }


            return value;
        }//getVoiceChannel

        //设置声音的播放声道
        public void setAudioChannel(string str)
        {
            // Unknown channel text does nothing; a known value is stored in channel_type, the
            // track panel is closed and the value sent to the player. Exceptions are swallowed
            // without logging.
            try {
				int vaule = getVoiceChannel(str);
				if (vaule != -1) {
					DataInfoManager.channel_type = vaule;
					setTrackPanelVisible(true);
					xmpcInterface.xmpc_audio_channel_change(vaule);
				}
			} catch (Exception) {

            }
        }//setAudioChannel

        //设置倍速播放
        public void setSpeed(string str)
        {
            // Only a label getSpeed recognises takes effect: the percentage is stored in
            // speed_vaule, the label shown on speedBtn, the speed panel closed and the value sent
            // to the player. Exceptions are swallowed without logging.
            try {
				int vaule = getSpeed(str);
				if (vaule != -1) {
					DataInfoManager.speed_vaule = vaule;
					speedBtn.Text = str;
					setSpeedPanelVisible(true);
					xmpcInterface.xmpc_speed(vaule);
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置倍速播放XXXXXXX" + vaule);
				}
			} catch (Exception) {

            }
        }//setSpeed

        /// <summary>
        /// Attaches a device subtitle path to a play object when its cached copy exists, otherwise
        /// requests the download. An empty or null path does nothing. The cache folder here is
        /// under the log file's own directory, or under a fixed folder in Personal when no log path
        /// is set, and the file name is md5Str of the path plus its extension. Being static, it
        /// uses only DataInfoManager and its arguments, not form state.
        /// </summary>
        public static void setPlayObjSubtitle(PrePlayData obj, string subtitlePath)
        {
            if (!string.IsNullOrEmpty(subtitlePath)) {
				string workdirpath = "";
				if (string.IsNullOrEmpty(RuntimeLog.globalLogPath)) {

					workdirpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DorderixStorageData";
				} else {

					workdirpath = Path.GetDirectoryName(RuntimeLog.globalLogPath);
				}
				string downloadpath = workdirpath + "\\TempOutSubtitle\\" + ToolManager.md5Str(subtitlePath) + Path.GetExtension(subtitlePath);
				if (File.Exists(downloadpath)) {
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置记忆存在1");
                    obj.setexternalsubtitle(downloadpath);
				} else {
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "设置记忆不存在1");
					if (DataInfoManager.getEnvObj().isShare) {
						StdoutToMain.downloadShareSubtitle(subtitlePath, DataInfoManager.getEnvObj().sn, DataInfoManager.getEnvObj().shareid);
					} else {
						StdoutToMain.downloadSubtitle(subtitlePath);
					}
				}
			}

        }

    }
}

/*
 * Handles the player window's previous-item button, the hover logic that keeps or hides the
 * control bars, single-click play toggling on the form, and the mute button and volume slider, and
 * it paints the buffered range on the progress bar. The enter handlers set isintltle true. The
 * leave handlers clear it and start a background thread running threaddispoint once the pointer is
 * outside the relevant bar. Mute and slider handlers share the static PlayDataInfo fields
 * muteVoice, oldVoice, setVoice0 and downVoice0, so each one's result depends on what the other
 * last wrote. The progress bar reads the static presentTime, playbuffer and alltime fields.
 */
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Forms;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WindowsAssitant.Properties;

namespace WindowsAssitant
{
	public partial class TransForm : DSkinForm
	{
		/// <summary>
		/// Steps back one item: it resets shared playback state, saves the leaving video's
		/// position, moves the index back, updates the button images, requests the new item through
		/// StdoutToMain and only then stops the current player.
		/// </summary>
		private void lastPlayerButton_MouseClick(object sender, MouseEventArgs e)
		{
			DataInfoManager.currentPlayerStatus = (int)PlayerStatus.Pre;
			DataInfoManager.isOfflineVideoPlay = false;
			DataInfoManager.changeStatus = ChangeReslutionStatus.normal;
			DataInfoManager.m_trackuishow = false;
			DataInfoManager.requestSubFinish = true;
			this.setallPanelDisVisible();
			Console.WriteLine("burnpoint/_PlayMedia_LastOne/1");
			this.timerFileExit = 0;
			this.setLastBufferValue();
			this.fronttrans();
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "进入点击上一个事件");
			TransForm.isSettingMusicBack = false;
			TransForm.isPushErrorToSever = false;
			TransForm.loadingProgress = 0;
			this.isPause = false;
			this.isintltle = true;
			string path = "";
			bool needOfflinetrans = false;
			this.dorderixPlayerButton3.Visible = false;
			this.dorderixPlayerButton4.Visible = false;
			this.label2.Visible = false;
			this.BeginBtnNormal();
			// The stored play index points at the item being left; it is decremented below.
			int index = DataInfoManager.getPlayIndex();
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "index1" + index.ToString());
			if (PlayDataInfo.IsVideo(this.m_playitem))
			{
				try
				{
					path = this.m_playitem.fullpath;
					// Example: with online transcoding on, videoPlayType 1 gives true, type 0
					// gives false, and type 2 gives false only when offline transcoding is also
					// enabled.
					if (DataInfoManager.getEnvObj().isonlinetrancode && DataInfoManager.videoPlayType != 0 && (DataInfoManager.videoPlayType != 2 || !DataInfoManager.getEnvObj().isofftrancode))
					{
						needOfflinetrans = true;
					}
					// hasRecord tells whether this user, path and sn already have a row; when
					// there is none and datdaCount returns a row, that row is deleted before the
					// insert.
					bool hasRecord = Database.getVideoFilePath(this.enMsg.user, this.m_playitem.fullpath, this.enMsg.sn);
					string[] firstRecord = Database.datdaCount();
					SubtitleDataBase sub = new SubtitleDataBase
					{
						subtitletype = DataInfoManager.subtitleType,
						insubselid = DataInfoManager.m_insubselectID,
						insubtitleid = DataInfoManager.m_insubtitleID,
						outsubselid = DataInfoManager.m_outsubselectID,
						outsubpath = DataInfoManager.m_outsubpath
					};
					if (!hasRecord && firstRecord == null)
					{
						Database.InsertVideoTb(this.enMsg.user, this.m_playitem.fullpath, this.enMsg.sn, TransForm.presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, sub);
					}
					else if (!hasRecord && firstRecord != null)
					{
						// The fourth field is parsed with int.Parse, so a non-numeric value throws
						// and lands in the catch below, skipping the insert.
						Database.deleteFirstCount(firstRecord[0], firstRecord[1], firstRecord[2], int.Parse(firstRecord[3]));
						Database.InsertVideoTb(this.enMsg.user, this.m_playitem.fullpath, this.enMsg.sn, TransForm.presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, sub);
					}
					else if (hasRecord)
					{
						Database.updataPlaytime(this.enMsg.user, this.m_playitem.fullpath, this.enMsg.sn, TransForm.presentTime, DataInfoManager.m_tracktitle, DataInfoManager.m_trackid, DataInfoManager.m_selectid, sub);
					}
				}
				catch (Exception exception)
				{
					// A failed save is only logged with class, method and line number; the switch
					// to the previous item still goes ahead.
					RuntimeLog.WriteLine(RuntimeLog.LogType.Exception, string.Concat(new string[]
					{
						"class [",
						MethodBase.GetCurrentMethod().DeclaringType.FullName,
						"] -- Funcation : [",
						MethodBase.GetCurrentMethod().Name,
						" Line:",
						new StackTrace(new StackFrame(true)).GetFrame(0).GetFileLineNumber().ToString(),
						"] : ",
						exception.Message
					}));
				}
			}
			// At the first item this gives -1, which fails the range check below, so nothing
			// switches and only the earlier resets and the focus change take effect.
			index--;
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "index1" + index.ToString());
			RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上一个m_medialist Count" + this.m_medialist.Count.ToString());
			if (index >= 0 && index <= this.m_medialist.Count - 1)
			{
				this.dorderixPlayerButton4.Visible = false;
				this.label2.Visible = false;
				// At index 0 the previous button is disabled and uses one image for all three
				// states, while next is re-enabled; otherwise both buttons are enabled with their
				// usual images.
				if (index == 0)
				{
					this.lastPlayerButton.NormalImage = Resources.图标_视频_上一个_禁用;
					this.lastPlayerButton.Enabled = false;
					this.lastPlayerButton.HoverImage = Resources.图标_视频_上一个_禁用;
					this.lastPlayerButton.PressedImage = Resources.图标_视频_上一个_禁用;
					this.lastPlayerButton.ControlState = ControlStates.Normal;
					this.nextPlayerButton.Enabled = true;
					this.nextPlayerButton.NormalImage = Resources.图标_视频_下一个;
					this.nextPlayerButton.HoverImage = Resources.图标_视频_下一个_hov;
					this.nextPlayerButton.PressedImage = Resources.图标_视频_下一个_hov;
					this.nextPlayerButton.ControlState = ControlStates.Normal;
				}
				else
				{
					this.lastPlayerButton.Enabled = true;
					this.nextPlayerButton.Enabled = true;
					this.nextPlayerButton.NormalImage = Resources.图标_视频_下一个;
					this.nextPlayerButton.HoverImage = Resources.图标_视频_下一个_hov;
					this.nextPlayerButton.PressedImage = Resources.图标_视频_下一个_hov;
					this.lastPlayerButton.NormalImage = Resources.图标_视频_上一个;
					this.lastPlayerButton.HoverImage = Resources.图标_视频_上一个_hov;
					this.lastPlayerButton.PressedImage = Resources.图标_视频_上一个_hov;
				}
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上一个m_medialist Count" + this.m_medialist.Count.ToString());
				// The play item is replaced before GetVideoTime, so the saved position read here
				// belongs to the new item.
				this.m_playitem = this.m_medialist[index];
				int videoTime = Database.GetVideoTime(DataInfoManager.getEnvObj().user, this.m_playitem.fullpath, DataInfoManager.getEnvObj().sn);
				DataInfoManager.SetPlayIndex(index);
				// Shared playback adds sn and shareid to the request and passes true as the second
				// argument; otherwise both are left out and false is passed.
				if (DataInfoManager.getEnvObj().isShare)
				{
					onlineBackData backData = new onlineBackData
					{
						path = this.m_playitem.fullpath,
						playtime = videoTime / 1000,
						sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
						sn = DataInfoManager.getEnvObj().sn,
						shareid = DataInfoManager.getEnvObj().shareid,
						type = this.m_playitem.type,
						currentpath = path,
						needstoptrancode = needOfflinetrans
					};
					StdoutToMain.getOfflineTrCode(backData, true);
				}
				else
				{
					onlineBackData backData = new onlineBackData
					{
						path = this.m_playitem.fullpath,
						playtime = videoTime / 1000,
						sharpness = ToolManager.getShapness(DataInfoManager.videoPlayType),
						type = this.m_playitem.type,
						currentpath = path,
						needstoptrancode = needOfflinetrans
					};
					StdoutToMain.getOfflineTrCode(backData, false);
				}
				// The current player is stopped only after the new item has been requested.
				xmpcInterface.xmpc_stop();
				TransForm.playstatue = 200;
				base.Text = this.FormatFileName(this.m_playitem.name);
				TransForm.videoForm.setFormText(base.Text);
				// timer1 is restarted for the new item.
				this.timer1.Start();
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(new string[]
				{
					"设置上一个的窗体名称",
					this.m_playitem.name,
					"     this.Text =",
					base.Text
				}));
			}
			// Moves focus off the previous button onto beginhikPlayerBtn.
			this.beginhikPlayerBtn.Focus();
		}

		/// <summary>
		/// Entering marks the pointer as being over the controls.
		/// </summary>
		private void lastPlayerButton_MouseEnter(object sender, EventArgs e)
		{
			this.isintltle = true;
		}

		/// <summary>
		/// panel4's location is converted to screen coordinates so it can be compared with
		/// Cursor.Position; if the pointer is outside panel4 and TrackPanel is hidden, the flag is
		/// cleared and threaddispoint runs on a background thread, which does not keep the process
		/// alive.
		/// </summary>
		private void lastPlayerButton_MouseLeave(object sender, EventArgs e)
		{
			Point mousePosition = Cursor.Position;
			Point point = base.PointToScreen(this.panel4.Location);
			Rectangle rectangle = new Rectangle(point.X, point.Y, this.panel4.Width, this.panel4.Height);
			if (!rectangle.Contains(mousePosition) && !this.TrackPanel.Visible)
			{
				this.isintltle = false;
				this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
				this.dispearthread.IsBackground = true;
				this.dispearthread.Start();
			}
		}

		private void maxPlayerButton_MouseEnter(object sender, EventArgs e)
		{
			this.isintltle = true;
		}

		/// <summary>
		/// Same leave check as the previous button, but measured against panel2.
		/// </summary>
		private void maxPlayerButton_MouseLeave(object sender, EventArgs e)
		{
			Point mousePosition = Cursor.Position;
			Point point = base.PointToScreen(this.panel2.Location);
			Rectangle rectangle = new Rectangle(point.X, point.Y, this.panel2.Width, this.panel2.Height);
			if (!rectangle.Contains(mousePosition) && !this.TrackPanel.Visible)
			{
				this.isintltle = false;
				this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
				this.dispearthread.IsBackground = true;
				this.dispearthread.Start();
			}
		}

		private void nanelb_MouseEnter(object sender, EventArgs e)
		{
			this.isintltle = true;
		}

		/// <summary>
		/// Same panel2 leave check as maxPlayerButton.
		/// </summary>
		private void nanelb_MouseLeave(object sender, EventArgs e)
		{
			Point mousePosition = Cursor.Position;
			Point point = base.PointToScreen(this.panel2.Location);
			Rectangle rectangle = new Rectangle(point.X, point.Y, this.panel2.Width, this.panel2.Height);
			if (!rectangle.Contains(mousePosition) && !this.TrackPanel.Visible)
			{
				this.isintltle = false;
				this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
				this.dispearthread.IsBackground = true;
				this.dispearthread.Start();
			}
		}

		/// <summary>
		/// Same panel2 leave check, used by the next button.
		/// </summary>
		private void nextPlayerButton_MouseLeave(object sender, EventArgs e)
		{
			Point mousePosition = Cursor.Position;
			Point point = base.PointToScreen(this.panel2.Location);
			Rectangle rectangle = new Rectangle(point.X, point.Y, this.panel2.Width, this.panel2.Height);
			if (!rectangle.Contains(mousePosition) && !this.TrackPanel.Visible)
			{
				this.isintltle = false;
				this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
				this.dispearthread.IsBackground = true;
				this.dispearthread.Start();
			}
		}

		private void nextPlayerButton_MouseEnter(object sender, EventArgs e)
		{
			this.isintltle = true;
		}

		/// <summary>
		/// Hides the volume popup panel5; when both panel2 and panel4 are hidden, it re-centres the
		/// overlay buttons and labels and shows the bars again. Example: a form 800 wide with a
		/// 60-wide button places it at x = 370.
		/// </summary>
		private void TransForm_MouseEnter(object sender, EventArgs e)
		{
			this.panel5.Visible = false;
			if (!this.panel2.Visible && !this.panel4.Visible)
			{
				this.dorderixPlayerButton4.Location = new Point(base.Width / 2 - this.dorderixPlayerButton4.Width / 2, base.Height / 2 - this.dorderixPlayerButton4.Height / 2);
				// label2 sits 15 pixels below dorderixPlayerButton4.
				this.label2.Location = new Point(base.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
				this.dorderixPlayerButton3.Location = new Point(base.Width / 2 - this.dorderixPlayerButton3.Width / 2, base.Height / 2 - this.dorderixPlayerButton3.Height / 2);
				this.dorderixPlayerButton2.Location = new Point(base.Width / 2 - this.dorderixPlayerButton2.Width / 2, base.Height / 2 - this.dorderixPlayerButton2.Height / 2);
				this.label5.Location = new Point(base.Width / 2 - this.label5.Width / 2, this.dorderixPlayerButton2.Location.Y + this.dorderixPlayerButton2.Width + 2);
				// panel2 is shown only when the window is not maximized.
				if (base.WindowState != FormWindowState.Maximized)
				{
					this.panel2.Visible = true;
					this.dorderixPlayerButton4.Location = new Point(base.Width / 2 - this.dorderixPlayerButton4.Width / 2, base.Height / 2 - this.dorderixPlayerButton4.Height / 2);
					this.label2.Location = new Point(base.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
					this.dorderixPlayerButton3.Location = new Point(base.Width / 2 - this.dorderixPlayerButton3.Width / 2, base.Height / 2 - this.dorderixPlayerButton3.Height / 2);
					this.dorderixPlayerButton2.Location = new Point(base.Width / 2 - this.dorderixPlayerButton2.Width / 2, base.Height / 2 - this.dorderixPlayerButton2.Height / 2);
					this.label5.Location = new Point(base.Width / 2 - this.label5.Width / 2, this.dorderixPlayerButton2.Location.Y + this.dorderixPlayerButton2.Width + 2);
				}
				else
				{
					this.panel2.Visible = false;
					this.dorderixPlayerButton4.Location = new Point(base.Width / 2 - this.dorderixPlayerButton4.Width / 2, base.Height / 2 - this.dorderixPlayerButton4.Height / 2);
					this.label2.Location = new Point(base.Width / 2 - this.label2.Width / 2, this.dorderixPlayerButton4.Location.Y + this.dorderixPlayerButton4.Height + 15);
					this.dorderixPlayerButton3.Location = new Point(base.Width / 2 - this.dorderixPlayerButton3.Width / 2, base.Height / 2 - this.dorderixPlayerButton3.Height / 2);
					this.dorderixPlayerButton2.Location = new Point(base.Width / 2 - this.dorderixPlayerButton2.Width / 2, base.Height / 2 - this.dorderixPlayerButton2.Height / 2);
					this.label5.Location = new Point(base.Width / 2 - this.label5.Width / 2, this.dorderixPlayerButton2.Location.Y + this.dorderixPlayerButton2.Width + 2);
				}
				// panel4 is not shown while panel3 is visible.
				if (!this.panel3.Visible)
				{
					this.panel4.Visible = true;
				}
			}
		}

		/// <summary>
		/// A press within 5 pixels of the left, top or right edge only sets isMouseDown and
		/// returns, so edge presses never toggle playback; e.g. on an 800-wide form, X of 795 or
		/// more counts.
		/// </summary>
		private void TransForm_MouseDown(object sender, MouseEventArgs e)
		{
			this.setallPanelDisVisible();
			this.isintltle = true;
			this.fronttrans();
			this.panel2RightValue = base.Right;
			long timeStamp = TransForm.GetTimeStamp();
			this.lastdowntime = timeStamp;
			if (e.Location.X <= 5 || e.Location.Y <= 5 || e.Location.X >= base.Width - 5)
			{
				this.isMouseDown = true;
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(new string[]
				{
					"进入双击播放   ",
					timeStamp.ToString(),
					"   ",
					this.transFormlastdowntime.ToString()
				}));
				// A thread starts only if more than 400 ms have passed since the previous left
				// press and playback has not finished; lastclickdowntime is updated on every left
				// press, so a quick second press starts nothing.
				if (timeStamp - this.lastclickdowntime > 400L && !TransForm.isFinishplay)
				{
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "双击播放时间间隔");
					Thread thread = new Thread(new ParameterizedThreadStart(this.threadClick));
					thread.Start(timeStamp);
				}
				this.lastclickdowntime = timeStamp;
			}
		}

		/// <summary>
		/// Runs on a worker thread: after 500 ms it compares transFormlastdowntime with the click
		/// time and toggles playback only when the gap is negative or over 500 ms. Example: click
		/// at 1000 and transFormlastdowntime 1200 gives 200, no toggle; 900 gives -100, toggle.
		/// </summary>
		public void threadClick(object o)
		{
			try
			{
				Thread.Sleep(500);
				long clickTime = (long)o;
				long span = this.transFormlastdowntime - clickTime;
				if (span < 0L || span > 500L)
				{
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(new string[]
					{
						"单击执行播放函数",
						clickTime.ToString(),
						"  transFormlastdowntime=",
						this.transFormlastdowntime.ToString(),
						"   span=",
						span.ToString()
					}));
					// playOrStop is run through Invoke so it executes on the UI thread that owns
					// the controls.
					this.playUI = new TransForm.InitMainUI(this.playOrStop);
					base.Invoke(this.playUI);
				}
			}
			catch (Exception ex)
			{
				RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "threadClick函数异常" + ex.ToString());
			}
		}

		/// <summary>
		/// Toggles mute. Muting saves the current volume in muteVoice and zeroes the slider.
		/// Unmuting picks one of three cases: restore to 50 when setVoice0 is set, restore
		/// muteVoice when it is positive, or otherwise just show TransForm.volume without calling
		/// xmpc_volume.
		/// </summary>
		private void voicePlayerButton_MouseClick(object sender, MouseEventArgs e)
		{
			this.setallPanelDisVisible();
			this.ismute = !this.ismute;
			this.fronttrans();
			if (this.ismute)
			{
				Console.WriteLine("burnpoint/_PlayMedia_Silence/1");
				// Captured before muting so it can be restored on unmute.
				int currentVolume = TransForm.volume;
				xmpcInterface.xmpc_mute(1);
				// downVoice0 marks that the zero came from the mute button, so the slider handler
				// does not treat it as a user-chosen zero.
				PlayDataInfo.downVoice0 = true;
				this.setVoiceBackGround(this.ismute);
				this.dorderixVoiceProgress1.Value = 0;
				this.voicetext.Text = "0";
				PlayDataInfo.muteVoice = currentVolume;
				PlayDataInfo.oldVoice = 0;
			}
			else
			{
				Console.WriteLine("burnpoint/_PlayMedia_CancelSilence/1");
				xmpcInterface.xmpc_mute(0);
				this.setVoiceBackGround(this.ismute);
				// The stored flag is read from the database only when the in-memory flag is false.
				if (!PlayDataInfo.setVoice0)
				{
					PlayDataInfo.setVoice0 = Database.GetIsVoicemove0(this.enMsg.user, this.enMsg.sn);
				}
				if (PlayDataInfo.setVoice0)
				{
					xmpcInterface.xmpc_volume(50);
					this.dorderixVoiceProgress1.Value = 50;
					this.voicetext.Text = "50";
					PlayDataInfo.oldVoice = 50;
					PlayDataInfo.setVoice0 = false;
					// The stored flag is updated only when a row for this user and sn already
					// exists.
					if (Database.isExitVoiceMove0(this.enMsg.user, this.enMsg.sn))
					{
						Database.updataIsMove0(this.enMsg.user, this.enMsg.sn, PlayDataInfo.setVoice0);
					}
				}
				else if (PlayDataInfo.muteVoice > 0)
				{
					xmpcInterface.xmpc_volume(PlayDataInfo.muteVoice);
					this.dorderixVoiceProgress1.Value = PlayDataInfo.muteVoice;
					this.voicetext.Text = PlayDataInfo.muteVoice.ToString();
					PlayDataInfo.downVoice0 = false;
					PlayDataInfo.oldVoice = PlayDataInfo.muteVoice;
					PlayDataInfo.muteVoice = 0;
				}
				else
				{
					int currentVolume = TransForm.volume;
					this.dorderixVoiceProgress1.Value = currentVolume;
					this.voicetext.Text = currentVolume.ToString();
					PlayDataInfo.downVoice0 = false;
					PlayDataInfo.oldVoice = currentVolume;
				}
			}
			// Moves focus off the volume button onto nanelb.
			this.nanelb.Focus();
		}

		/// <summary>
		/// Shows the volume popup 4 pixels left of the volume button and 88 pixels above panel4's
		/// top, anchored right and bottom so it follows resizing.
		/// </summary>
		private void voicePlayerButton_MouseEnter(object sender, EventArgs e)
		{
			this.voicein = true;
			this.isintltle = true;
			this.panel5.Visible = true;
			this.panel5.BringToFront();
			this.panel5.Anchor = (AnchorStyles.Right | AnchorStyles.Bottom);
			this.panel5.Location = new Point(this.voicePlayerButton.Location.X - 4, this.panel4.Location.Y - 88);
		}

		/// <summary>
		/// If the pointer's Y lies within panel5's height plus 30 pixels, measured from the form's
		/// Location, the controls stay active. Otherwise panel5 stays visible only while the
		/// pointer is within its horizontal span, and then the usual panel4 leave check runs. Any
		/// exception is swallowed.
		/// </summary>
		private void voicePlayerButton_MouseLeave(object sender, EventArgs e)
		{
			try
			{
				Point mousePosition = Cursor.Position;
				Point point = base.PointToScreen(this.panel5.Location);
				if (mousePosition.Y > base.Location.Y + this.panel5.Location.Y && mousePosition.Y < base.Location.Y + this.panel5.Location.Y + this.panel5.Height + 30)
				{
					this.isintltle = true;
				}
				else
				{
					this.isintltle = false;
					if (mousePosition.X > point.X && mousePosition.X < point.X + this.panel5.Width)
					{
						this.panel5.Visible = true;
					}
					else
					{
						this.panel5.Visible = false;
					}
					Point mousePosition2 = Cursor.Position;
					Point point2 = base.PointToScreen(this.panel4.Location);
					Rectangle rectangle = new Rectangle(point2.X, point2.Y, this.panel4.Width, this.panel4.Height);
					if (!rectangle.Contains(mousePosition2) && !this.TrackPanel.Visible)
					{
						this.isintltle = false;
						this.dispearthread = new Thread(new ThreadStart(this.threaddispoint));
						this.dispearthread.IsBackground = true;
						this.dispearthread.Start();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Moves the volume text left as the digit count grows: below 10 gives x 19, 10 to 99 gives
		/// 15, and exactly 100 gives 10; values above 100 leave it where it was.
		/// </summary>
		public void setVoiceTextLocation(int value)
		{
			if (value < 10)
			{
				this.voicetext.Location = new Point(19, 8);
				return;
			}
			if (value >= 10 && value < 100)
			{
				this.voicetext.Location = new Point(15, 8);
				return;
			}
			if (value == 100)
			{
				this.voicetext.Location = new Point(10, 8);
			}
		}

		/// <summary>
		/// Applies the slider value to the player, TransForm.volume and oldVoice; an active mute is
		/// lifted on the player first so the new volume is audible.
		/// </summary>
		private void dorderixVoiceProgress1_ValueChanged(object sender, EventArgs e)
		{
			if (this.ismute)
			{
				xmpcInterface.xmpc_mute(0);
			}
			int value = ((DSkinTrackBar)sender).Value;
			// Same placement rule as setVoiceTextLocation.
			if (value < 10)
			{
				this.voicetext.Location = new Point(19, 8);
			}
			else if (value >= 10 && value < 100)
			{
				this.voicetext.Location = new Point(15, 8);
			}
			else if (value == 100)
			{
				this.voicetext.Location = new Point(10, 8);
			}
			xmpcInterface.xmpc_volume(value);
			TransForm.volume = value;
			PlayDataInfo.oldVoice = value;
			// A zero reached by dragging sets setVoice0, which makes the next unmute restore 50; a
			// zero coming from the mute button leaves it false. Either way the button shows muted.
			if (value == 0)
			{
				if (PlayDataInfo.downVoice0)
				{
					PlayDataInfo.setVoice0 = false;
				}
				else
				{
					PlayDataInfo.setVoice0 = true;
				}
				this.ismute = true;
				this.setVoiceBackGround(this.ismute);
				this.dorderixVoiceProgress1.Value = 0;
				this.voicetext.Text = "0";
				return;
			}
			// Any nonzero value clears both zero flags and the mute state.
			PlayDataInfo.setVoice0 = false;
			PlayDataInfo.downVoice0 = false;
			this.ismute = false;
			this.setVoiceBackGround(this.ismute);
			this.dorderixVoiceProgress1.Value = value;
			this.voicetext.Text = value.ToString();
		}

		/// <summary>
		/// Paints the buffered range as a light bar starting at the played position. It is skipped
		/// while alltime is not positive, while ismove is set, or when Maximum is 0, which would
		/// divide by zero.
		/// </summary>
		private void dSkinTrackBar1_LayeredPaintEvent(object sender, PaintEventArgs e)
		{
			try
			{
				if (TransForm.alltime > 0 && !this.ismove)
				{
					Graphics graphics = e.Graphics;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					if (this.dSkinTrackBar1.Maximum == 0)
					{
						return;
					}
					long value = this.dSkinTrackBar1.Value;
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "播放大小" + value.ToString());
					// 40 pixels of the track are excluded from the scale, and the bar is offset by
					// 28 pixels on the left.
					long trackWidth = this.dSkinTrackBar1.Width - 40;
					long buffered = TransForm.playbuffer;
					// Example: a width of 440 gives trackWidth 400; with Maximum 1000, value 250
					// and playbuffer 100, x = 250*400/1000+28 = 128 and width = 100*400/1000-7 =
					// 33. A negative width is clamped to 0.
					int bufferWidth = (int)(buffered * trackWidth / this.dSkinTrackBar1.Maximum) - 7;
					if (bufferWidth < 0)
					{
						bufferWidth = 0;
					}
					Rectangle rectangle;
					// When the buffer would run past the end, the static playbuffer itself is cut
					// to alltime minus the position, so the bar ends at the track's end and other
					// readers see the shortened value.
					if (TransForm.playbuffer + this.dSkinTrackBar1.Value >= TransForm.alltime)
					{
						TransForm.playbuffer = TransForm.alltime - this.dSkinTrackBar1.Value;
						buffered = TransForm.playbuffer;
						bufferWidth = (int)(buffered * trackWidth / this.dSkinTrackBar1.Maximum) - 7;
						RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "playbuffer" + TransForm.playbuffer.ToString());
						rectangle = new Rectangle((int)(value * trackWidth / this.dSkinTrackBar1.Maximum) + 28, (this.dSkinTrackBar1.Height - this.dSkinTrackBar1.MainLineWidth) / 2, bufferWidth, this.dSkinTrackBar1.MainLineWidth);
					}
					else
					{
						rectangle = new Rectangle((int)(value * trackWidth / this.dSkinTrackBar1.Maximum) + 28, (this.dSkinTrackBar1.Height - this.dSkinTrackBar1.MainLineWidth) / 2, bufferWidth, this.dSkinTrackBar1.MainLineWidth);
					}
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "缓冲条大小" + rectangle.ToString());
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(new string[]
					{
						"缓冲大小",
						TransForm.playbuffer.ToString(),
						"计算值:",
						((int)(buffered * trackWidth)).ToString(),
						"值width:",
						trackWidth.ToString(),
						"maxtime",
						this.dSkinTrackBar1.Maximum.ToString()
					}));
					RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, string.Concat(new string[]
					{
						"值playvalue：",
						value.ToString(),
						"值width：",
						(TransForm.playbuffer * (this.dSkinTrackBar1.Width - 40) / this.dSkinTrackBar1.Maximum).ToString()
					}));
					// Nothing is drawn while playdown equals 1.
					if (TransForm.playdown != 1)
					{
						using (SolidBrush brush = new SolidBrush(Color.FromArgb(255, 219, 219, 219)))
						{
							graphics.FillRectangle(brush, rectangle);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// While the bar is enabled, each tick copies presentTime into it; the timer stops once
		/// Value exceeds Maximum.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			if (this.dSkinTrackBar1.Enabled)
			{
				if (this.dSkinTrackBar1.Value <= this.dSkinTrackBar1.Maximum)
				{
					this.dSkinTrackBar1.Value = TransForm.presentTime;
					return;
				}
				this.timer2.Stop();
			}
		}

		/// <summary>
		/// Stops timer2 so its ticks stop overwriting the bar while the user drags, and sets drag
		/// for the other progress-bar handlers; the press is logged at Error level.
		/// </summary>
		private void dSkinTrackBar1_MouseDown(object sender, MouseEventArgs e)
		{
			this.setallPanelDisVisible();
			this.fronttrans();
			this.timer2.Stop();
			this.drag = true;
			RuntimeLog.WriteLine(RuntimeLog.LogType.Error, "鼠标按下" + this.drag.ToString());
		}
	}
}

using System;
using System.Management;
using System.Windows;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Drawing;
using Microsoft.Win32;
using System.Threading;
using System.Web;
using DSkin.Forms;
using DSkin.DirectUI;
using DSkin.Controls;

namespace WindowsAssitant
{
    public partial class TransForm : DSkin.Forms.DSkinForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransForm));
            this.dorderixPlayerButton2 = new DSkin.Controls.DSkinButton();
            this.label3 = new DSkin.Controls.DSkinPictureBox();
            this.panel4 = new DSkin.Controls.DSkinPanel();
            this.newtpBtnSb = new DSkin.Controls.DSkinButton();
            this.subtitleBtn = new DSkin.Controls.DSkinButton();
            this.newtipBtn = new DSkin.Controls.DSkinButton();
            this.resoltionBtn = new DSkin.Controls.DSkinButton();
            this.voicetipBtn = new DSkin.Controls.DSkinButton();
            this.speedBtn = new DSkin.Controls.DSkinButton();
            this.trackBtn = new DSkin.Controls.DSkinButton();
            this.Timelabel1 = new DSkin.Controls.DSkinLabel();
            this.dSkinLabelProcess = new DSkin.Controls.DSkinLabel();
            this.dSkinTimelb = new DSkin.Controls.DSkinLabel();
            this.dSkinTrackBar1 = new DSkin.Controls.DSkinTrackBar();
            this.nextPlayerButton = new DSkin.Controls.DSkinButton();
            this.lastPlayerButton = new DSkin.Controls.DSkinButton();
            this.allhikPlayerButton = new DSkin.Controls.DSkinButton();
            this.voicePlayerButton = new DSkin.Controls.DSkinButton();
            this.beginhikPlayerBtn = new DSkin.Controls.DSkinButton();
            this.processtipsbtn = new DSkin.Controls.DSkinButton();
            this.panel5 = new DSkin.Controls.DSkinPanel();
            this.dorderixVoiceProgress1 = new DSkin.Controls.DSkinTrackBar();
            this.voicetext = new DSkin.DirectUI.DuiLabel();
            this.Loadinglb = new DSkin.Controls.DSkinLabel();
            this.label4 = new DSkin.Controls.DSkinLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dorderixPlayerButton4 = new DSkin.Controls.DSkinButton();
            this.label2 = new DSkin.Controls.DSkinLabel();
            this.dorderixPlayerButton3 = new DSkin.Controls.DSkinButton();
            this.label5 = new DSkin.Controls.DSkinLabel();
            this.panel2 = new DSkin.Controls.DSkinPanel();
            this.ratLb = new DSkin.Controls.DSkinLabel();
            this.netLb = new DSkin.Controls.DSkinLabel();
            this.closePlayerButton = new DSkin.Controls.DSkinButton();
            this.label1 = new DSkin.Controls.DSkinLabel();
            this.nanelb = new DSkin.Controls.DSkinLabel();
            this.maxPlayerButton = new DSkin.Controls.DSkinButton();
            this.dorderixPlayerButton1 = new DSkin.Controls.DSkinButton();
            this.panel3 = new DSkin.Controls.DSkinPanel();
            this.parseloading = new DSkin.Controls.DSkinLabel();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.TrackPanel = new DSkin.Controls.DSkinPanel();
            this.reloadBt = new DSkin.Controls.DSkinButton();
            this.reLoadFailLb = new DSkin.Controls.DSkinLabel();
            this.tracklistbox = new DSkin.Controls.DSkinListBox();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.AudioTab = new DSkin.Controls.DSkinTabControl();
            this.TrackPage = new DSkin.Controls.DSkinTabPage();
            this.tracktipsbtn1 = new DSkin.Controls.DSkinButton();
            this.myReloadBt = new DSkin.Controls.DSkinButton();
            this.myfailreloadlb = new DSkin.Controls.DSkinLabel();
            this.myTrackListBox = new DSkin.Controls.DSkinListBox();
            this.AudioChannelPage = new DSkin.Controls.DSkinTabPage();
            this.tracktipsbtn2 = new DSkin.Controls.DSkinButton();
            this.audioChannelLB = new DSkin.Controls.DSkinListBox();
            this.speedPanel = new DSkin.Controls.DSkinPanel();
            this.speedListBox = new DSkin.Controls.DSkinListBox();
            this.mytrackPanel = new DSkin.Controls.DSkinPanel();
            this.resoltionPan = new DSkin.Controls.DSkinPanel();
            this.resoltionLB = new DSkin.Controls.DSkinListBox();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.subtitlePan = new DSkin.Controls.DSkinPanel();
            this.subtitleTab = new DSkin.Controls.DSkinTabControl();
            this.insubPage = new DSkin.Controls.DSkinTabPage();
            this.subIntipsbtn = new DSkin.Controls.DSkinButton();
            this.insubretry = new DSkin.Controls.DSkinButton();
            this.insuberrTip = new DSkin.Controls.DSkinLabel();
            this.errorImgLb = new DSkin.Controls.DSkinLabel();
            this.insubLB = new DSkin.Controls.DSkinListBox();
            this.outsubPage = new DSkin.Controls.DSkinTabPage();
            this.subOuttipsbtn = new DSkin.Controls.DSkinButton();
            this.outretrypb = new DSkin.Controls.DSkinPictureBox();
            this.outsubretryTip = new DSkin.Controls.DSkinLabel();
            this.outsubretry = new DSkin.Controls.DSkinButton();
            this.outsublb = new DSkin.Controls.DSkinListBox();
            this.outsubtextTip = new DSkin.Controls.DSkinLabel();
            this.outSubImgLb = new DSkin.Controls.DSkinLabel();
            this.sukeyimg = new DSkin.Controls.DSkinButton();
            this.subtitlekey = new DSkin.Controls.DSkinLabel();
            this.changevcLD = new DSkin.Controls.DSkinLabel();
            this.resolutionTipLb = new DSkin.Controls.DSkinButton();
            this.label6 = new DSkin.Controls.DSkinLabel();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.TrackPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tracklistbox)).BeginInit();
            this.AudioTab.SuspendLayout();
            this.TrackPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myTrackListBox)).BeginInit();
            this.AudioChannelPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.audioChannelLB)).BeginInit();
            this.speedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedListBox)).BeginInit();
            this.mytrackPanel.SuspendLayout();
            this.resoltionPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resoltionLB)).BeginInit();
            this.subtitlePan.SuspendLayout();
            this.subtitleTab.SuspendLayout();
            this.insubPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insubLB)).BeginInit();
            this.outsubPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outsublb)).BeginInit();
            this.SuspendLayout();
            // 
            // dorderixPlayerButton2
            // 
            this.dorderixPlayerButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton2.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton2.ButtonBorderWidth = 1;
            this.dorderixPlayerButton2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton2.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton2.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_播放下一个_hov;
            this.dorderixPlayerButton2.Location = new System.Drawing.Point(690, 256);
            this.dorderixPlayerButton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton2.Name = "dorderixPlayerButton2";
            this.dorderixPlayerButton2.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_播放下一个;
            this.dorderixPlayerButton2.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton2.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_播放下一个_hov;
            this.dorderixPlayerButton2.Radius = 10;
            this.dorderixPlayerButton2.ShowButtonBorder = true;
            this.dorderixPlayerButton2.Size = new System.Drawing.Size(80, 80);
            this.dorderixPlayerButton2.TabIndex = 0;
            this.dorderixPlayerButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton2.TextPadding = 0;
            this.dorderixPlayerButton2.Visible = false;
            this.dorderixPlayerButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dSkinButton1_MouseClick);
            this.dorderixPlayerButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton2_MouseDown);
            this.dorderixPlayerButton2.MouseEnter += new System.EventHandler(this.dorderixPlayerButton2_MouseEnter);
            // 
            // label3
            // 
            this.label3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.label3.Image = global::WindowsAssitant.Properties.Resources.wndloding;
            this.label3.Images = new System.Drawing.Image[] {
        global::WindowsAssitant.Properties.Resources.wndloding};
            this.label3.Location = new System.Drawing.Point(129, 256);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 120);
            this.label3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.label3.TabIndex = 4;
            this.label3.Text = "dSkinPictureBox1";
            this.label3.Visible = false;
            this.label3.MouseEnter += new System.EventHandler(this.label3_MouseEnter);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImage = global::WindowsAssitant.Properties.Resources.videoaction;
            this.panel4.Controls.Add(this.newtpBtnSb);
            this.panel4.Controls.Add(this.subtitleBtn);
            this.panel4.Controls.Add(this.newtipBtn);
            this.panel4.Controls.Add(this.resoltionBtn);
            this.panel4.Controls.Add(this.voicetipBtn);
            this.panel4.Controls.Add(this.speedBtn);
            this.panel4.Controls.Add(this.trackBtn);
            this.panel4.Controls.Add(this.Timelabel1);
            this.panel4.Controls.Add(this.dSkinLabelProcess);
            this.panel4.Controls.Add(this.dSkinTimelb);
            this.panel4.Controls.Add(this.dSkinTrackBar1);
            this.panel4.Controls.Add(this.nextPlayerButton);
            this.panel4.Controls.Add(this.lastPlayerButton);
            this.panel4.Controls.Add(this.allhikPlayerButton);
            this.panel4.Controls.Add(this.voicePlayerButton);
            this.panel4.Controls.Add(this.beginhikPlayerBtn);
            this.panel4.Controls.Add(this.processtipsbtn);
            this.panel4.Location = new System.Drawing.Point(0, 492);
            this.panel4.Name = "panel4";
            this.panel4.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel4.RightBottom")));
            this.panel4.Size = new System.Drawing.Size(1125, 140);
            this.panel4.TabIndex = 5;
            this.panel4.Text = "dSkinPanel1";
            this.panel4.Visible = false;
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseDown);
            this.panel4.MouseEnter += new System.EventHandler(this.panel4_MouseEnter);
            this.panel4.MouseLeave += new System.EventHandler(this.panel4_MouseLeave);
            this.panel4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseMove);
            this.panel4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel4_MouseUp);
            // 
            // newtpBtnSb
            // 
            this.newtpBtnSb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.newtpBtnSb.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtpBtnSb.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtpBtnSb.ButtonBorderWidth = 1;
            this.newtpBtnSb.DialogResult = System.Windows.Forms.DialogResult.None;
            this.newtpBtnSb.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtpBtnSb.HoverColor = System.Drawing.Color.Empty;
            this.newtpBtnSb.HoverImage = null;
            this.newtpBtnSb.IsDrawText = false;
            this.newtpBtnSb.Location = new System.Drawing.Point(986, 93);
            this.newtpBtnSb.Name = "newtpBtnSb";
            this.newtpBtnSb.NormalImage = null;
            this.newtpBtnSb.PressColor = System.Drawing.Color.Empty;
            this.newtpBtnSb.PressedImage = null;
            this.newtpBtnSb.Radius = 3;
            this.newtpBtnSb.ShowButtonBorder = true;
            this.newtpBtnSb.Size = new System.Drawing.Size(6, 6);
            this.newtpBtnSb.TabIndex = 18;
            this.newtpBtnSb.Text = "dSkinButton1";
            this.newtpBtnSb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newtpBtnSb.TextPadding = 0;
            // 
            // subtitleBtn
            // 
            this.subtitleBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.subtitleBtn.BaseColor = System.Drawing.Color.Transparent;
            this.subtitleBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.subtitleBtn.ButtonBorderWidth = 1;
            this.subtitleBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.subtitleBtn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.subtitleBtn.ForeColor = System.Drawing.Color.White;
            this.subtitleBtn.HoverColor = System.Drawing.Color.Empty;
            this.subtitleBtn.HoverImage = null;
            this.subtitleBtn.Location = new System.Drawing.Point(942, 90);
            this.subtitleBtn.Name = "subtitleBtn";
            this.subtitleBtn.NormalImage = null;
            this.subtitleBtn.PressColor = System.Drawing.Color.Empty;
            this.subtitleBtn.PressedImage = null;
            this.subtitleBtn.Radius = 2;
            this.subtitleBtn.ShowButtonBorder = true;
            this.subtitleBtn.Size = new System.Drawing.Size(64, 32);
            this.subtitleBtn.TabIndex = 17;
            this.subtitleBtn.Text = "字幕";
            this.subtitleBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.subtitleBtn.TextPadding = 0;
            this.subtitleBtn.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.subtitleBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.subtitleBtn_MouseDown);
            this.subtitleBtn.MouseEnter += new System.EventHandler(this.subtitleBtn_MouseEnter);
            this.subtitleBtn.MouseLeave += new System.EventHandler(this.subtitleBtn_MouseLeave);
            // 
            // newtipBtn
            // 
            this.newtipBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.newtipBtn.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtipBtn.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtipBtn.ButtonBorderWidth = 1;
            this.newtipBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.newtipBtn.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtipBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.newtipBtn.HoverColor = System.Drawing.Color.Empty;
            this.newtipBtn.HoverImage = null;
            this.newtipBtn.IsDrawText = false;
            this.newtipBtn.Location = new System.Drawing.Point(815, 93);
            this.newtipBtn.Name = "newtipBtn";
            this.newtipBtn.NormalImage = null;
            this.newtipBtn.PressColor = System.Drawing.Color.Empty;
            this.newtipBtn.PressedImage = null;
            this.newtipBtn.Radius = 3;
            this.newtipBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.newtipBtn.ShowButtonBorder = true;
            this.newtipBtn.Size = new System.Drawing.Size(6, 6);
            this.newtipBtn.TabIndex = 16;
            this.newtipBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newtipBtn.TextPadding = 0;
            // 
            // resoltionBtn
            // 
            this.resoltionBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.resoltionBtn.BaseColor = System.Drawing.Color.Transparent;
            this.resoltionBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.resoltionBtn.ButtonBorderWidth = 1;
            this.resoltionBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.resoltionBtn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.resoltionBtn.ForeColor = System.Drawing.Color.White;
            this.resoltionBtn.HoverColor = System.Drawing.Color.Empty;
            this.resoltionBtn.HoverImage = null;
            this.resoltionBtn.Location = new System.Drawing.Point(771, 90);
            this.resoltionBtn.Name = "resoltionBtn";
            this.resoltionBtn.NormalImage = null;
            this.resoltionBtn.PressColor = System.Drawing.Color.Empty;
            this.resoltionBtn.PressedImage = null;
            this.resoltionBtn.Radius = 2;
            this.resoltionBtn.ShowButtonBorder = true;
            this.resoltionBtn.Size = new System.Drawing.Size(64, 32);
            this.resoltionBtn.TabIndex = 15;
            this.resoltionBtn.Text = "原画";
            this.resoltionBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resoltionBtn.TextPadding = 0;
            this.resoltionBtn.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.resoltionBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.resoltionBtn_MouseDown);
            this.resoltionBtn.MouseEnter += new System.EventHandler(this.resoltionBtn_MouseEnter);
            this.resoltionBtn.MouseLeave += new System.EventHandler(this.resoltionBtn_MouseLeave);
            // 
            // voicetipBtn
            // 
            this.voicetipBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.voicetipBtn.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(87)))), ((int)(((byte)(83)))));
            this.voicetipBtn.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(87)))), ((int)(((byte)(83)))));
            this.voicetipBtn.ButtonBorderWidth = 1;
            this.voicetipBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.voicetipBtn.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.voicetipBtn.ForeColor = System.Drawing.Color.White;
            this.voicetipBtn.HoverColor = System.Drawing.Color.Empty;
            this.voicetipBtn.HoverImage = null;
            this.voicetipBtn.Location = new System.Drawing.Point(861, 78);
            this.voicetipBtn.Name = "voicetipBtn";
            this.voicetipBtn.NormalImage = null;
            this.voicetipBtn.PressColor = System.Drawing.Color.Empty;
            this.voicetipBtn.PressedImage = null;
            this.voicetipBtn.Radius = 15;
            this.voicetipBtn.ShowButtonBorder = true;
            this.voicetipBtn.Size = new System.Drawing.Size(58, 18);
            this.voicetipBtn.TabIndex = 14;
            this.voicetipBtn.Text = audiotipstr_CN;
            this.voicetipBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.voicetipBtn.TextPadding = 0;
            // 
            // speedBtn
            // 
            this.speedBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.speedBtn.BaseColor = System.Drawing.Color.Empty;
            this.speedBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.speedBtn.ButtonBorderWidth = 1;
            this.speedBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.speedBtn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.speedBtn.ForeColor = System.Drawing.Color.White;
            this.speedBtn.HoverColor = System.Drawing.Color.Transparent;
            this.speedBtn.HoverImage = null;
            this.speedBtn.Location = new System.Drawing.Point(828, 90);
            this.speedBtn.Name = "speedBtn";
            this.speedBtn.NormalImage = null;
            this.speedBtn.PressColor = System.Drawing.Color.Transparent;
            this.speedBtn.PressedImage = null;
            this.speedBtn.Radius = 2;
            this.speedBtn.ShowButtonBorder = true;
            this.speedBtn.Size = new System.Drawing.Size(64, 32);
            this.speedBtn.TabIndex = 12;
            this.speedBtn.Text = speedstr_CN;
            this.speedBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.speedBtn.TextPadding = 0;
            this.speedBtn.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.speedBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.speedBtn_MouseDown);
            this.speedBtn.MouseEnter += new System.EventHandler(this.speedBtn_MouseEnter);
            this.speedBtn.MouseLeave += new System.EventHandler(this.speedBtn_MouseLeave);
            // 
            // trackBtn
            // 
            this.trackBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBtn.BaseColor = System.Drawing.Color.Transparent;
            this.trackBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.trackBtn.ButtonBorderWidth = 1;
            this.trackBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.trackBtn.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.trackBtn.ForeColor = System.Drawing.Color.White;
            this.trackBtn.HoverColor = System.Drawing.Color.Transparent;
            this.trackBtn.HoverImage = null;
            this.trackBtn.Location = new System.Drawing.Point(885, 90);
            this.trackBtn.Name = "trackBtn";
            this.trackBtn.NormalImage = null;
            this.trackBtn.PressColor = System.Drawing.Color.Transparent;
            this.trackBtn.PressedImage = null;
            this.trackBtn.Radius = 2;
            this.trackBtn.ShowButtonBorder = true;
            this.trackBtn.Size = new System.Drawing.Size(64, 32);
            this.trackBtn.TabIndex = 11;
            this.trackBtn.Text = audiostr_CN;
            this.trackBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.trackBtn.TextPadding = 0;
            this.trackBtn.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.trackBtn.Click += new System.EventHandler(this.trackBtn_Click);
            this.trackBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBtn_MouseDown);
            this.trackBtn.MouseEnter += new System.EventHandler(this.trackBtn_MouseEnter);
            this.trackBtn.MouseLeave += new System.EventHandler(this.trackBtn_MouseLeave);
            // 
            // Timelabel1
            // 
            this.Timelabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Timelabel1.ForeColor = System.Drawing.Color.White;
            this.Timelabel1.Location = new System.Drawing.Point(204, 98);
            this.Timelabel1.Name = "Timelabel1";
            this.Timelabel1.Size = new System.Drawing.Size(135, 21);
            this.Timelabel1.TabIndex = 1;
            this.Timelabel1.Text = "00:00:00/00:00:00";
            this.Timelabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.Timelabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Timelabel1_MouseDown);
            this.Timelabel1.MouseEnter += new System.EventHandler(this.Timelabel1_MouseEnter);
            this.Timelabel1.MouseLeave += new System.EventHandler(this.Timelabel1_MouseLeave);
            // 
            // dSkinLabelProcess
            // 
            this.dSkinLabelProcess.Location = new System.Drawing.Point(391, 38);
            this.dSkinLabelProcess.Name = "dSkinLabelProcess";
            this.dSkinLabelProcess.Size = new System.Drawing.Size(73, 14);
            this.dSkinLabelProcess.TabIndex = 4;
            this.dSkinLabelProcess.Text = "dSkinLabel2";
            this.dSkinLabelProcess.Visible = false;
            // 
            // dSkinTimelb
            // 
            this.dSkinTimelb.AutoSize = false;
            this.dSkinTimelb.BackgroundImage = global::WindowsAssitant.Properties.Resources.矩形_1x;
            this.dSkinTimelb.Borders.AllWidth = 0;
            this.dSkinTimelb.Borders.BottomWidth = 0;
            this.dSkinTimelb.Borders.LeftWidth = 0;
            this.dSkinTimelb.Borders.RightWidth = 0;
            this.dSkinTimelb.Borders.TopWidth = 0;
            this.dSkinTimelb.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinTimelb.DuiBackgroundRender.Radius = 30;
            this.dSkinTimelb.EffectColor = System.Drawing.Color.Transparent;
            this.dSkinTimelb.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dSkinTimelb.ForeColor = System.Drawing.Color.White;
            this.dSkinTimelb.Location = new System.Drawing.Point(520, 3);
            this.dSkinTimelb.Name = "dSkinTimelb";
            this.dSkinTimelb.Size = new System.Drawing.Size(82, 30);
            this.dSkinTimelb.TabIndex = 7;
            this.dSkinTimelb.Text = "dSkinLabel1";
            this.dSkinTimelb.TextInnerPadding = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.dSkinTimelb.Visible = false;
            // 
            // dSkinTrackBar1
            // 
            this.dSkinTrackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dSkinTrackBar1.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.DuiBackgroundRender.Radius = 2;
            this.dSkinTrackBar1.DuiBackgroundRender.RenderBorders = true;
            this.dSkinTrackBar1.ForeImagePartitionWidth = new System.Windows.Forms.Padding(15, 5, 30, 5);
            this.dSkinTrackBar1.InnerPadding = 20;
            this.dSkinTrackBar1.IsEllipsePointButton = false;
            this.dSkinTrackBar1.Location = new System.Drawing.Point(5, 38);
            this.dSkinTrackBar1.MainLineBorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.MainLineBorderWidth = 1;
            this.dSkinTrackBar1.MainLineBrushDown = null;
            this.dSkinTrackBar1.MainLineBrushUp = null;
            this.dSkinTrackBar1.MainLineColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(76)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dSkinTrackBar1.MainLineColorUp = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.dSkinTrackBar1.MainLineWidth = 2;
            this.dSkinTrackBar1.Maximum = 1000;
            this.dSkinTrackBar1.Minimum = 0;
            this.dSkinTrackBar1.Name = "dSkinTrackBar1";
            this.dSkinTrackBar1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dSkinTrackBar1.PointButtonBorderColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonBorderWidth = 1;
            this.dSkinTrackBar1.PointButtonHoverColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonHoverImage = global::WindowsAssitant.Properties.Resources.进度移入;
            this.dSkinTrackBar1.PointButtonNormalColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonNormalImage = global::WindowsAssitant.Properties.Resources.进度常态;
            this.dSkinTrackBar1.PointButtonPressColor = System.Drawing.Color.Transparent;
            this.dSkinTrackBar1.PointButtonPressImage = global::WindowsAssitant.Properties.Resources.进度移入;
            this.dSkinTrackBar1.PointButtonSize = new System.Drawing.Size(60, 60);
            this.dSkinTrackBar1.Size = new System.Drawing.Size(1116, 60);
            this.dSkinTrackBar1.SudokuPartitionWidth = new System.Windows.Forms.Padding(15);
            this.dSkinTrackBar1.TabIndex = 10;
            this.dSkinTrackBar1.Text = "dSkinTrackBar1";
            this.dSkinTrackBar1.Value = 0;
            this.dSkinTrackBar1.LayeredPaintEvent += new System.EventHandler<System.Windows.Forms.PaintEventArgs>(this.dSkinTrackBar1_LayeredPaintEvent);
            this.dSkinTrackBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseDown);
            this.dSkinTrackBar1.MouseEnter += new System.EventHandler(this.dSkinTrackBar1_MouseEnter);
            this.dSkinTrackBar1.MouseLeave += new System.EventHandler(this.dSkinTrackBar1_MouseLeave);
            this.dSkinTrackBar1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseMove);
            this.dSkinTrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dSkinTrackBar1_MouseUp);
            // 
            // nextPlayerButton
            // 
            this.nextPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.nextPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.nextPlayerButton.ButtonBorderWidth = 1;
            this.nextPlayerButton.CausesValidation = false;
            this.nextPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.nextPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.nextPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_下一个_hov;
            this.nextPlayerButton.Location = new System.Drawing.Point(140, 88);
            this.nextPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nextPlayerButton.Name = "nextPlayerButton";
            this.nextPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_下一个;
            this.nextPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.nextPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_下一个_hov;
            this.nextPlayerButton.Radius = 10;
            this.nextPlayerButton.ShowButtonBorder = true;
            this.nextPlayerButton.Size = new System.Drawing.Size(36, 36);
            this.nextPlayerButton.TabIndex = 0;
            this.nextPlayerButton.TabStop = false;
            this.nextPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nextPlayerButton.TextPadding = 0;
            this.nextPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nextPlayerButton_MouseClick);
            this.nextPlayerButton.MouseEnter += new System.EventHandler(this.nextPlayerButton_MouseEnter);
            this.nextPlayerButton.MouseLeave += new System.EventHandler(this.nextPlayerButton_MouseLeave);
            // 
            // lastPlayerButton
            // 
            this.lastPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.lastPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.lastPlayerButton.ButtonBorderWidth = 1;
            this.lastPlayerButton.CausesValidation = false;
            this.lastPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.lastPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.lastPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_上一个_hov;
            this.lastPlayerButton.Location = new System.Drawing.Point(80, 88);
            this.lastPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lastPlayerButton.Name = "lastPlayerButton";
            this.lastPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_上一个;
            this.lastPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.lastPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_上一个_hov;
            this.lastPlayerButton.Radius = 10;
            this.lastPlayerButton.ShowButtonBorder = true;
            this.lastPlayerButton.Size = new System.Drawing.Size(36, 36);
            this.lastPlayerButton.TabIndex = 0;
            this.lastPlayerButton.TabStop = false;
            this.lastPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lastPlayerButton.TextPadding = 0;
            this.lastPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lastPlayerButton_MouseClick);
            this.lastPlayerButton.MouseEnter += new System.EventHandler(this.lastPlayerButton_MouseEnter);
            this.lastPlayerButton.MouseLeave += new System.EventHandler(this.lastPlayerButton_MouseLeave);
            // 
            // allhikPlayerButton
            // 
            this.allhikPlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.allhikPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.allhikPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.allhikPlayerButton.ButtonBorderWidth = 1;
            this.allhikPlayerButton.CausesValidation = false;
            this.allhikPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.allhikPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.allhikPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_全屏_hov;
            this.allhikPlayerButton.Location = new System.Drawing.Point(1069, 88);
            this.allhikPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.allhikPlayerButton.Name = "allhikPlayerButton";
            this.allhikPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_全屏;
            this.allhikPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.allhikPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_全屏_hov;
            this.allhikPlayerButton.Radius = 10;
            this.allhikPlayerButton.ShowButtonBorder = true;
            this.allhikPlayerButton.Size = new System.Drawing.Size(36, 36);
            this.allhikPlayerButton.TabIndex = 0;
            this.allhikPlayerButton.TabStop = false;
            this.allhikPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.allhikPlayerButton.TextPadding = 0;
            this.allhikPlayerButton.Click += new System.EventHandler(this.allhikPlayerButton_Click);
            this.allhikPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.allhikPlayerButton_MouseClick);
            this.allhikPlayerButton.MouseEnter += new System.EventHandler(this.allhikPlayerButton_MouseEnter);
            this.allhikPlayerButton.MouseLeave += new System.EventHandler(this.allhikPlayerButton_MouseLeave);
            // 
            // voicePlayerButton
            // 
            this.voicePlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.voicePlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.voicePlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.voicePlayerButton.ButtonBorderWidth = 1;
            this.voicePlayerButton.CausesValidation = false;
            this.voicePlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.voicePlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.voicePlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_音量_hov;
            this.voicePlayerButton.Location = new System.Drawing.Point(1009, 88);
            this.voicePlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.voicePlayerButton.Name = "voicePlayerButton";
            this.voicePlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_音量;
            this.voicePlayerButton.PressColor = System.Drawing.Color.Empty;
            this.voicePlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_音量_hov;
            this.voicePlayerButton.Radius = 10;
            this.voicePlayerButton.ShowButtonBorder = true;
            this.voicePlayerButton.Size = new System.Drawing.Size(36, 36);
            this.voicePlayerButton.TabIndex = 0;
            this.voicePlayerButton.TabStop = false;
            this.voicePlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.voicePlayerButton.TextPadding = 0;
            this.voicePlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.voicePlayerButton_MouseClick);
            this.voicePlayerButton.MouseEnter += new System.EventHandler(this.voicePlayerButton_MouseEnter);
            this.voicePlayerButton.MouseLeave += new System.EventHandler(this.voicePlayerButton_MouseLeave);
            // 
            // beginhikPlayerBtn
            // 
            this.beginhikPlayerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.beginhikPlayerBtn.BaseColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.RightColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.Borders.TopColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.beginhikPlayerBtn.ButtonBorderWidth = 1;
            this.beginhikPlayerBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.beginhikPlayerBtn.HoverColor = System.Drawing.Color.Empty;
            this.beginhikPlayerBtn.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
            this.beginhikPlayerBtn.Location = new System.Drawing.Point(20, 88);
            this.beginhikPlayerBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.beginhikPlayerBtn.Name = "beginhikPlayerBtn";
            this.beginhikPlayerBtn.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始;
            this.beginhikPlayerBtn.PressColor = System.Drawing.Color.Empty;
            this.beginhikPlayerBtn.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_开始_hov;
            this.beginhikPlayerBtn.Radius = 10;
            this.beginhikPlayerBtn.ShowButtonBorder = true;
            this.beginhikPlayerBtn.Size = new System.Drawing.Size(36, 36);
            this.beginhikPlayerBtn.TabIndex = 0;
            this.beginhikPlayerBtn.TabStop = false;
            this.beginhikPlayerBtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.beginhikPlayerBtn.TextPadding = 0;
            this.beginhikPlayerBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.beginhikPlayerBtn_MouseClick);
            this.beginhikPlayerBtn.MouseEnter += new System.EventHandler(this.beginhikPlayerBtn_MouseEnter);
            this.beginhikPlayerBtn.MouseLeave += new System.EventHandler(this.beginhikPlayerBtn_MouseLeave);
            // 
            // processtipsbtn
            // 
            this.processtipsbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.processtipsbtn.BaseColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.Borders.AllWidth = 0;
            this.processtipsbtn.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.Borders.BottomWidth = 0;
            this.processtipsbtn.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.Borders.LeftWidth = 0;
            this.processtipsbtn.Borders.RightColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.Borders.RightWidth = 0;
            this.processtipsbtn.Borders.TopColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.Borders.TopWidth = 0;
            this.processtipsbtn.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.ButtonBorderWidth = 0;
            this.processtipsbtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.processtipsbtn.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.DuiBackgroundRender.BorderWidth = 0;
            this.processtipsbtn.DuiBackgroundRender.Radius = 6;
            this.processtipsbtn.EffectColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.ForeColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.HoverColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.HoverImage = global::WindowsAssitant.Properties.Resources.进度条移入点;
            this.processtipsbtn.IsDrawText = false;
            this.processtipsbtn.Location = new System.Drawing.Point(559, 67);
            this.processtipsbtn.Name = "processtipsbtn";
            this.processtipsbtn.NormalImage = global::WindowsAssitant.Properties.Resources.进度条移入点;
            this.processtipsbtn.PressColor = System.Drawing.Color.Transparent;
            this.processtipsbtn.PressedImage = global::WindowsAssitant.Properties.Resources.进度条移入点;
            this.processtipsbtn.Radius = 0;
            this.processtipsbtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.processtipsbtn.ShowButtonBorder = true;
            this.processtipsbtn.Size = new System.Drawing.Size(10, 10);
            this.processtipsbtn.TabIndex = 18;
            this.processtipsbtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.processtipsbtn.TextPadding = 0;
            this.processtipsbtn.Visible = false;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel5.Controls.Add(this.dorderixVoiceProgress1);
            this.panel5.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.panel5.DuiBackgroundRender.Radius = 2;
            this.panel5.DUIControls.Add(this.voicetext);
            this.panel5.Location = new System.Drawing.Point(967, 270);
            this.panel5.Name = "panel5";
            this.panel5.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel5.RightBottom")));
            this.panel5.Size = new System.Drawing.Size(50, 150);
            this.panel5.TabIndex = 3;
            this.panel5.Text = "dSkinPanel1";
            this.panel5.Visible = false;
            // 
            // dorderixVoiceProgress1
            // 
            this.dorderixVoiceProgress1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixVoiceProgress1.InnerPadding = 9;
            this.dorderixVoiceProgress1.IsEllipsePointButton = false;
            this.dorderixVoiceProgress1.Location = new System.Drawing.Point(2, 26);
            this.dorderixVoiceProgress1.MainLineBorderColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.MainLineBorderWidth = 1;
            this.dorderixVoiceProgress1.MainLineBrushDown = null;
            this.dorderixVoiceProgress1.MainLineBrushUp = null;
            this.dorderixVoiceProgress1.MainLineColorDown = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(219)))));
            this.dorderixVoiceProgress1.MainLineColorUp = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.dorderixVoiceProgress1.MainLineWidth = 2;
            this.dorderixVoiceProgress1.Maximum = 100;
            this.dorderixVoiceProgress1.Minimum = 0;
            this.dorderixVoiceProgress1.Name = "dorderixVoiceProgress1";
            this.dorderixVoiceProgress1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.dorderixVoiceProgress1.PointButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonBorderWidth = 1;
            this.dorderixVoiceProgress1.PointButtonHoverColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonHoverImage = global::WindowsAssitant.Properties.Resources.音量移入;
            this.dorderixVoiceProgress1.PointButtonNormalColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonNormalImage = global::WindowsAssitant.Properties.Resources.音量正常态;
            this.dorderixVoiceProgress1.PointButtonPressColor = System.Drawing.Color.Transparent;
            this.dorderixVoiceProgress1.PointButtonPressImage = global::WindowsAssitant.Properties.Resources.音量移入;
            this.dorderixVoiceProgress1.PointButtonSize = new System.Drawing.Size(40, 40);
            this.dorderixVoiceProgress1.Size = new System.Drawing.Size(47, 117);
            this.dorderixVoiceProgress1.TabIndex = 0;
            this.dorderixVoiceProgress1.TabStop = false;
            this.dorderixVoiceProgress1.Text = "dSkinTrackBar2";
            this.dorderixVoiceProgress1.Value = 0;
            this.dorderixVoiceProgress1.ValueChanged += new System.EventHandler(this.dorderixVoiceProgress1_ValueChanged);
            this.dorderixVoiceProgress1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixVoiceProgress1_MouseDown);
            // 
            // voicetext
            // 
            this.voicetext.AutoSize = true;
            this.voicetext.DesignModeCanResize = false;
            this.voicetext.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.voicetext.ForeColor = System.Drawing.Color.White;
            this.voicetext.Location = new System.Drawing.Point(15, 8);
            this.voicetext.Name = "voicetext";
            this.voicetext.ShowBorder = false;
            this.voicetext.Size = new System.Drawing.Size(22, 21);
            this.voicetext.Text = "55";
            // 
            // Loadinglb
            // 
            this.Loadinglb.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Loadinglb.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Loadinglb.ForeColor = System.Drawing.Color.White;
            this.Loadinglb.Location = new System.Drawing.Point(28, 96);
            this.Loadinglb.Name = "Loadinglb";
            this.Loadinglb.Size = new System.Drawing.Size(101, 24);
            this.Loadinglb.TabIndex = 2;
            this.Loadinglb.Text = "dSkinLabel2";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(411, 231);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "dSkinLabel2";
            this.label4.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.label4.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 600;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dorderixPlayerButton4
            // 
            this.dorderixPlayerButton4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton4.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton4.ButtonBorderWidth = 1;
            this.dorderixPlayerButton4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton4.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton4.HoverImage = global::WindowsAssitant.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.Location = new System.Drawing.Point(707, 98);
            this.dorderixPlayerButton4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton4.Name = "dorderixPlayerButton4";
            this.dorderixPlayerButton4.NormalImage = global::WindowsAssitant.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton4.PressedImage = global::WindowsAssitant.Properties.Resources.NoVideo;
            this.dorderixPlayerButton4.Radius = 10;
            this.dorderixPlayerButton4.ShowButtonBorder = true;
            this.dorderixPlayerButton4.Size = new System.Drawing.Size(218, 150);
            this.dorderixPlayerButton4.TabIndex = 0;
            this.dorderixPlayerButton4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton4.TextPadding = 0;
            this.dorderixPlayerButton4.Visible = false;
            this.dorderixPlayerButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton4_MouseDown);
            this.dorderixPlayerButton4.MouseEnter += new System.EventHandler(this.dorderixPlayerButton4_MouseEnter);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(855, 289);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 22);
            this.label2.TabIndex = 7;
            this.label2.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.label2.Visible = false;
            // 
            // dorderixPlayerButton3
            // 
            this.dorderixPlayerButton3.BackgroundImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_大;
            this.dorderixPlayerButton3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton3.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton3.ButtonBorderWidth = 1;
            this.dorderixPlayerButton3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton3.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton3.HoverImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_大_hov;
            this.dorderixPlayerButton3.Location = new System.Drawing.Point(563, 242);
            this.dorderixPlayerButton3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton3.Name = "dorderixPlayerButton3";
            this.dorderixPlayerButton3.NormalImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_大;
            this.dorderixPlayerButton3.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton3.PressedImage = global::WindowsAssitant.Properties.Resources.图标_视频_暂停_大_hov;
            this.dorderixPlayerButton3.Radius = 10;
            this.dorderixPlayerButton3.ShowButtonBorder = true;
            this.dorderixPlayerButton3.Size = new System.Drawing.Size(80, 80);
            this.dorderixPlayerButton3.TabIndex = 0;
            this.dorderixPlayerButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton3.TextPadding = 0;
            this.dorderixPlayerButton3.Visible = false;
            this.dorderixPlayerButton3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton3_MouseClick);
            this.dorderixPlayerButton3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton3_MouseDown);
            this.dorderixPlayerButton3.MouseEnter += new System.EventHandler(this.dorderixPlayerButton3_MouseEnter);
            this.dorderixPlayerButton3.MouseLeave += new System.EventHandler(this.dorderixPlayerButton3_MouseLeave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(542, 233);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(2, 19);
            this.label5.TabIndex = 6;
            this.label5.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.label5.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::WindowsAssitant.Properties.Resources.PlayMeng;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Controls.Add(this.ratLb);
            this.panel2.Controls.Add(this.netLb);
            this.panel2.Controls.Add(this.closePlayerButton);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.nanelb);
            this.panel2.Controls.Add(this.maxPlayerButton);
            this.panel2.Controls.Add(this.dorderixPlayerButton1);
            this.panel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel2.RightBottom")));
            this.panel2.Size = new System.Drawing.Size(1125, 100);
            this.panel2.TabIndex = 8;
            this.panel2.Text = "dSkinPanel1";
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            this.panel2.MouseEnter += new System.EventHandler(this.panel2_MouseEnter);
            this.panel2.MouseLeave += new System.EventHandler(this.panel2_MouseLeave);
            this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseMove);
            this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseUp);
            // 
            // ratLb
            // 
            this.ratLb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ratLb.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ratLb.ForeColor = System.Drawing.Color.White;
            this.ratLb.Location = new System.Drawing.Point(728, 55);
            this.ratLb.Name = "ratLb";
            this.ratLb.Size = new System.Drawing.Size(139, 24);
            this.ratLb.TabIndex = 9;
            this.ratLb.Text = "debug码率显示：";
            this.ratLb.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.ratLb.Visible = false;
            this.ratLb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ratLb_MouseDown);
            // 
            // netLb
            // 
            this.netLb.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.netLb.ForeColor = System.Drawing.Color.White;
            this.netLb.Location = new System.Drawing.Point(183, 55);
            this.netLb.Name = "netLb";
            this.netLb.Size = new System.Drawing.Size(139, 24);
            this.netLb.TabIndex = 8;
            this.netLb.Text = "debug速度显示：";
            this.netLb.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.netLb.Visible = false;
            this.netLb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.netLb_MouseDown);
            // 
            // closePlayerButton
            // 
            this.closePlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closePlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.closePlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.closePlayerButton.ButtonBorderWidth = 1;
            this.closePlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.closePlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.closePlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_关闭hov;
            this.closePlayerButton.Location = new System.Drawing.Point(1069, 15);
            this.closePlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.closePlayerButton.Name = "closePlayerButton";
            this.closePlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_关闭nor;
            this.closePlayerButton.PressColor = System.Drawing.Color.Empty;
            this.closePlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_关闭pre;
            this.closePlayerButton.Radius = 10;
            this.closePlayerButton.ShowButtonBorder = true;
            this.closePlayerButton.Size = new System.Drawing.Size(30, 30);
            this.closePlayerButton.TabIndex = 0;
            this.closePlayerButton.TabStop = false;
            this.closePlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.closePlayerButton.TextPadding = 0;
            this.closePlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.closePlayerButton_MouseClick);
            this.closePlayerButton.MouseEnter += new System.EventHandler(this.closePlayerButton_MouseEnter);
            this.closePlayerButton.MouseLeave += new System.EventHandler(this.closePlayerButton_MouseLeave);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(482, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 27);
            this.label1.TabIndex = 7;
            this.label1.Text = "dsk";
            this.label1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.label1.Visible = false;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // nanelb
            // 
            this.nanelb.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.nanelb.ForeColor = System.Drawing.Color.White;
            this.nanelb.Location = new System.Drawing.Point(18, 21);
            this.nanelb.Name = "nanelb";
            this.nanelb.Size = new System.Drawing.Size(119, 27);
            this.nanelb.TabIndex = 7;
            this.nanelb.Text = "dSkinLabel1";
            this.nanelb.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.nanelb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nanelb_MouseDown);
            this.nanelb.MouseEnter += new System.EventHandler(this.nanelb_MouseEnter);
            this.nanelb.MouseLeave += new System.EventHandler(this.nanelb_MouseLeave);
            // 
            // maxPlayerButton
            // 
            this.maxPlayerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxPlayerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.maxPlayerButton.BaseColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.RightColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.Borders.TopColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.maxPlayerButton.ButtonBorderWidth = 1;
            this.maxPlayerButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.maxPlayerButton.HoverColor = System.Drawing.Color.Empty;
            this.maxPlayerButton.HoverImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏hov;
            this.maxPlayerButton.Location = new System.Drawing.Point(1018, 15);
            this.maxPlayerButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maxPlayerButton.Name = "maxPlayerButton";
            this.maxPlayerButton.NormalImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏nor;
            this.maxPlayerButton.PressColor = System.Drawing.Color.Empty;
            this.maxPlayerButton.PressedImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_全屏pre;
            this.maxPlayerButton.Radius = 10;
            this.maxPlayerButton.ShowButtonBorder = true;
            this.maxPlayerButton.Size = new System.Drawing.Size(30, 30);
            this.maxPlayerButton.TabIndex = 0;
            this.maxPlayerButton.TabStop = false;
            this.maxPlayerButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.maxPlayerButton.TextPadding = 0;
            this.maxPlayerButton.Click += new System.EventHandler(this.maxPlayerButton_Click);
            this.maxPlayerButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.maxPlayerButton_MouseClick);
            this.maxPlayerButton.MouseEnter += new System.EventHandler(this.maxPlayerButton_MouseEnter);
            this.maxPlayerButton.MouseLeave += new System.EventHandler(this.maxPlayerButton_MouseLeave);
            // 
            // dorderixPlayerButton1
            // 
            this.dorderixPlayerButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorderixPlayerButton1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.dorderixPlayerButton1.BaseColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.RightColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.Borders.TopColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.dorderixPlayerButton1.ButtonBorderWidth = 1;
            this.dorderixPlayerButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dorderixPlayerButton1.HoverColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton1.HoverImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_最小化hov;
            this.dorderixPlayerButton1.Location = new System.Drawing.Point(967, 15);
            this.dorderixPlayerButton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dorderixPlayerButton1.Name = "dorderixPlayerButton1";
            this.dorderixPlayerButton1.NormalImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_最小化nor;
            this.dorderixPlayerButton1.PressColor = System.Drawing.Color.Empty;
            this.dorderixPlayerButton1.PressedImage = global::WindowsAssitant.Properties.Resources.图标_功能_图片查看_最小化pre;
            this.dorderixPlayerButton1.Radius = 10;
            this.dorderixPlayerButton1.ShowButtonBorder = true;
            this.dorderixPlayerButton1.Size = new System.Drawing.Size(30, 30);
            this.dorderixPlayerButton1.TabIndex = 0;
            this.dorderixPlayerButton1.TabStop = false;
            this.dorderixPlayerButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dorderixPlayerButton1.TextPadding = 0;
            this.dorderixPlayerButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dorderixPlayerButton1_MouseClick);
            this.dorderixPlayerButton1.MouseEnter += new System.EventHandler(this.dorderixPlayerButton1_MouseEnter);
            this.dorderixPlayerButton1.MouseLeave += new System.EventHandler(this.dorderixPlayerButton1_MouseLeave);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::WindowsAssitant.Properties.Resources.videoaction;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel3.Controls.Add(this.parseloading);
            this.panel3.Controls.Add(this.Loadinglb);
            this.panel3.Location = new System.Drawing.Point(0, 492);
            this.panel3.Name = "panel3";
            this.panel3.RightBottom = ((System.Drawing.Image)(resources.GetObject("panel3.RightBottom")));
            this.panel3.Size = new System.Drawing.Size(1125, 140);
            this.panel3.TabIndex = 9;
            this.panel3.Text = "dSkinPanel1";
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            // 
            // parseloading
            // 
            this.parseloading.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.parseloading.ForeColor = System.Drawing.Color.White;
            this.parseloading.Location = new System.Drawing.Point(28, 74);
            this.parseloading.Name = "parseloading";
            this.parseloading.Size = new System.Drawing.Size(121, 24);
            this.parseloading.TabIndex = 3;
            this.parseloading.Text = "媒体文件已解析";
            this.parseloading.Visible = false;
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 600;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // TrackPanel
            // 
            this.TrackPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TrackPanel.Borders.AllWidth = 0;
            this.TrackPanel.Borders.BottomColor = System.Drawing.Color.FromArgb(51, 0, 0, 0);
            this.TrackPanel.Borders.BottomWidth = 0;
            this.TrackPanel.Borders.LeftColor = System.Drawing.Color.FromArgb(51, 0, 0, 0);
            this.TrackPanel.Borders.LeftWidth = 0;
            this.TrackPanel.Borders.RightColor = System.Drawing.Color.FromArgb(51, 0, 0, 0);
            this.TrackPanel.Borders.RightWidth = 0;
            this.TrackPanel.Borders.TopColor = System.Drawing.Color.FromArgb(51, 0, 0, 0);
            this.TrackPanel.Borders.TopWidth = 0;
            this.TrackPanel.Controls.Add(this.reloadBt);
            this.TrackPanel.Controls.Add(this.reLoadFailLb);
            this.TrackPanel.Controls.Add(this.tracklistbox);
            this.TrackPanel.Controls.Add(this.dSkinLabel1);
            this.TrackPanel.DuiBackgroundRender.BorderWidth = 0;
            this.TrackPanel.DuiBackgroundRender.Radius = 10;
            this.TrackPanel.DuiBackgroundRender.RenderBorders = true;
            this.TrackPanel.Location = new System.Drawing.Point(550, 216);
            this.TrackPanel.Name = "TrackPanel";
            this.TrackPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("TrackPanel.RightBottom")));
            this.TrackPanel.Size = new System.Drawing.Size(244, 304);
            this.TrackPanel.TabIndex = 10;
            this.TrackPanel.Text = "dSkinPanel1";
            this.TrackPanel.Visible = false;
            // 
            // reloadBt
            // 
            this.reloadBt.BaseColor = System.Drawing.Color.Transparent;
            this.reloadBt.ButtonBorderColor = System.Drawing.Color.White;
            this.reloadBt.ButtonBorderWidth = 1;
            this.reloadBt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.reloadBt.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.reloadBt.ForeColor = System.Drawing.Color.White;
            this.reloadBt.HoverColor = System.Drawing.Color.Transparent;
            this.reloadBt.HoverImage = null;
            this.reloadBt.Location = new System.Drawing.Point(52, 228);
            this.reloadBt.Name = "reloadBt";
            this.reloadBt.NormalImage = null;
            this.reloadBt.PressColor = System.Drawing.Color.Transparent;
            this.reloadBt.PressedImage = null;
            this.reloadBt.Radius = 30;
            this.reloadBt.ShowButtonBorder = true;
            this.reloadBt.Size = new System.Drawing.Size(140, 36);
            this.reloadBt.TabIndex = 3;
            this.reloadBt.Text = "重新加载";
            this.reloadBt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.reloadBt.TextPadding = 0;
            this.reloadBt.Visible = false;
            this.reloadBt.Click += new System.EventHandler(this.reloadBt_Click);
            this.reloadBt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.reloadBt_MouseDown);
            this.reloadBt.MouseEnter += new System.EventHandler(this.reloadBt_MouseEnter);
            this.reloadBt.MouseLeave += new System.EventHandler(this.reloadBt_MouseLeave);
            // 
            // reLoadFailLb
            // 
            this.reLoadFailLb.BackgroundImage = global::WindowsAssitant.Properties.Resources.reloadFail_2x;
            this.reLoadFailLb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.reLoadFailLb.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.reLoadFailLb.ForeColor = System.Drawing.Color.White;
            this.reLoadFailLb.Location = new System.Drawing.Point(13, 54);
            this.reLoadFailLb.Name = "reLoadFailLb";
            this.reLoadFailLb.Size = new System.Drawing.Size(218, 150);
            this.reLoadFailLb.TabIndex = 2;
            this.reLoadFailLb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.reLoadFailLb.Visible = false;
            // 
            // tracklistbox
            // 
            this.tracklistbox.BackColor = System.Drawing.Color.Transparent;
            this.tracklistbox.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.tracklistbox.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.tracklistbox.Borders.RightColor = System.Drawing.Color.Transparent;
            this.tracklistbox.Borders.TopColor = System.Drawing.Color.Transparent;
            this.tracklistbox.Location = new System.Drawing.Point(24, 54);
            this.tracklistbox.Name = "tracklistbox";
            this.tracklistbox.ScrollBarWidth = 12;
            this.tracklistbox.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.tracklistbox.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.tracklistbox.Size = new System.Drawing.Size(196, 220);
            this.tracklistbox.TabIndex = 1;
            this.tracklistbox.Text = "dSkinListBox1";
            this.tracklistbox.Value = 0;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.White;
            this.dSkinLabel1.Location = new System.Drawing.Point(24, 20);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(63, 21);
            this.dSkinLabel1.TabIndex = 0;
            this.dSkinLabel1.Text = "选择音轨";
            this.dSkinLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // AudioTab
            // 
            this.AudioTab.BitmapCache = false;
            this.AudioTab.Controls.Add(this.TrackPage);
            this.AudioTab.Controls.Add(this.AudioChannelPage);
            this.AudioTab.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.AudioTab.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.AudioTab.ImgSize = new System.Drawing.Size(0, 0);
            this.AudioTab.ImgTxtSpace = 0;
            this.AudioTab.ItemBackgroundImage = null;
            this.AudioTab.ItemBackgroundImageHover = null;
            this.AudioTab.ItemBackgroundImageSelected = null;
            this.AudioTab.ItemSize = new System.Drawing.Size(50, 25);
            this.AudioTab.Location = new System.Drawing.Point(20, 24);
            this.AudioTab.Name = "AudioTab";
            this.AudioTab.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.AudioTab.Padding = new System.Drawing.Point(0, 3);
            this.AudioTab.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.AudioTab.PageHoverTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.AudioTab.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.AudioTab.PageNormlTxtColor = System.Drawing.Color.White;
            this.AudioTab.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.AudioTab.SelectedBottomLineColor = System.Drawing.Color.Transparent;
            this.AudioTab.SelectedBottomLineHeight = ((uint)(2u));
            this.AudioTab.Size = new System.Drawing.Size(232, 278);
            this.AudioTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.AudioTab.TabIndex = 11;
            this.AudioTab.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.AudioTab.UpdownBtnArrowNormalColor = System.Drawing.Color.Transparent;
            this.AudioTab.UpdownBtnArrowPressColor = System.Drawing.Color.Transparent;
            this.AudioTab.UpdownBtnBackColor = System.Drawing.Color.Transparent;
            this.AudioTab.UpdownBtnBorderColor = System.Drawing.Color.Transparent;
            this.AudioTab.MouseEnter += new System.EventHandler(this.AudioTab_MouseEnter);
            // 
            // TrackPage
            // 
            this.TrackPage.BackColor = System.Drawing.Color.Transparent;
            this.TrackPage.Controls.Add(this.tracktipsbtn1);
            this.TrackPage.Controls.Add(this.myReloadBt);
            this.TrackPage.Controls.Add(this.myfailreloadlb);
            this.TrackPage.Controls.Add(this.myTrackListBox);
            this.TrackPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrackPage.Location = new System.Drawing.Point(0, 25);
            this.TrackPage.Name = "TrackPage";
            this.TrackPage.Size = new System.Drawing.Size(232, 253);
            this.TrackPage.TabIndex = 0;
            this.TrackPage.TabItemImage = null;
            this.TrackPage.Text = "音轨";
            // 
            // tracktipsbtn1
            // 
            this.tracktipsbtn1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tracktipsbtn1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn1.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn1.ButtonBorderWidth = 1;
            this.tracktipsbtn1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tracktipsbtn1.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn1.HoverColor = System.Drawing.Color.Empty;
            this.tracktipsbtn1.HoverImage = null;
            this.tracktipsbtn1.IsDrawText = false;
            this.tracktipsbtn1.Location = new System.Drawing.Point(29, 0);
            this.tracktipsbtn1.Name = "tracktipsbtn1";
            this.tracktipsbtn1.NormalImage = null;
            this.tracktipsbtn1.PressColor = System.Drawing.Color.Empty;
            this.tracktipsbtn1.PressedImage = null;
            this.tracktipsbtn1.Radius = 3;
            this.tracktipsbtn1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tracktipsbtn1.ShowButtonBorder = true;
            this.tracktipsbtn1.Size = new System.Drawing.Size(10, 2);
            this.tracktipsbtn1.TabIndex = 19;
            this.tracktipsbtn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tracktipsbtn1.TextPadding = 0;
            // 
            // myReloadBt
            // 
            this.myReloadBt.BaseColor = System.Drawing.Color.Transparent;
            this.myReloadBt.ButtonBorderColor = System.Drawing.Color.White;
            this.myReloadBt.ButtonBorderWidth = 1;
            this.myReloadBt.DialogResult = System.Windows.Forms.DialogResult.None;
            this.myReloadBt.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.myReloadBt.ForeColor = System.Drawing.Color.White;
            this.myReloadBt.HoverColor = System.Drawing.Color.Transparent;
            this.myReloadBt.HoverImage = null;
            this.myReloadBt.Location = new System.Drawing.Point(24, 190);
            this.myReloadBt.Name = "myReloadBt";
            this.myReloadBt.NormalImage = null;
            this.myReloadBt.PressColor = System.Drawing.Color.Transparent;
            this.myReloadBt.PressedImage = null;
            this.myReloadBt.Radius = 30;
            this.myReloadBt.ShowButtonBorder = true;
            this.myReloadBt.Size = new System.Drawing.Size(140, 36);
            this.myReloadBt.TabIndex = 4;
            this.myReloadBt.Text = "重新加载";
            this.myReloadBt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myReloadBt.TextPadding = 0;
            this.myReloadBt.MouseDown += new System.Windows.Forms.MouseEventHandler(this.myReloadBt_MouseDown);
            this.myReloadBt.MouseEnter += new System.EventHandler(this.myReloadBt_MouseEnter);
            this.myReloadBt.MouseLeave += new System.EventHandler(this.myReloadBt_MouseLeave);
            // 
            // myfailreloadlb
            // 
            this.myfailreloadlb.AutoSize = false;
            this.myfailreloadlb.BackgroundImage = global::WindowsAssitant.Properties.Resources.reloadFail_2x;
            this.myfailreloadlb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myfailreloadlb.Location = new System.Drawing.Point(0, 21);
            this.myfailreloadlb.Name = "myfailreloadlb";
            this.myfailreloadlb.Size = new System.Drawing.Size(190, 150);
            this.myfailreloadlb.TabIndex = 1;
            // 
            // myTrackListBox
            // 
            this.myTrackListBox.BackColor = System.Drawing.Color.Transparent;
            this.myTrackListBox.Location = new System.Drawing.Point(0, 17);
            this.myTrackListBox.Name = "myTrackListBox";
            this.myTrackListBox.ScrollBarWidth = 12;
            this.myTrackListBox.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.myTrackListBox.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.myTrackListBox.Size = new System.Drawing.Size(224, 220);
            this.myTrackListBox.TabIndex = 0;
            this.myTrackListBox.Text = "dSkinListBox1";
            this.myTrackListBox.Value = 0;
            // 
            // AudioChannelPage
            // 
            this.AudioChannelPage.BackColor = System.Drawing.Color.Transparent;
            this.AudioChannelPage.Controls.Add(this.tracktipsbtn2);
            this.AudioChannelPage.Controls.Add(this.audioChannelLB);
            this.AudioChannelPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AudioChannelPage.Location = new System.Drawing.Point(0, 25);
            this.AudioChannelPage.Name = "AudioChannelPage";
            this.AudioChannelPage.Size = new System.Drawing.Size(232, 253);
            this.AudioChannelPage.TabIndex = 1;
            this.AudioChannelPage.TabItemImage = null;
            this.AudioChannelPage.Text = "声道";
            // 
            // tracktipsbtn2
            // 
            this.tracktipsbtn2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.tracktipsbtn2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn2.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn2.ButtonBorderWidth = 1;
            this.tracktipsbtn2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.tracktipsbtn2.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.tracktipsbtn2.HoverColor = System.Drawing.Color.Empty;
            this.tracktipsbtn2.HoverImage = null;
            this.tracktipsbtn2.IsDrawText = false;
            this.tracktipsbtn2.Location = new System.Drawing.Point(70, 0);
            this.tracktipsbtn2.Name = "tracktipsbtn2";
            this.tracktipsbtn2.NormalImage = null;
            this.tracktipsbtn2.PressColor = System.Drawing.Color.Empty;
            this.tracktipsbtn2.PressedImage = null;
            this.tracktipsbtn2.Radius = 3;
            this.tracktipsbtn2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tracktipsbtn2.ShowButtonBorder = true;
            this.tracktipsbtn2.Size = new System.Drawing.Size(10, 2);
            this.tracktipsbtn2.TabIndex = 20;
            this.tracktipsbtn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tracktipsbtn2.TextPadding = 0;
            // 
            // audioChannelLB
            // 
            this.audioChannelLB.BackColor = System.Drawing.Color.Transparent;
            this.audioChannelLB.Location = new System.Drawing.Point(0, 17);
            this.audioChannelLB.Name = "audioChannelLB";
            this.audioChannelLB.ScrollBarWidth = 12;
            this.audioChannelLB.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.audioChannelLB.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.audioChannelLB.Size = new System.Drawing.Size(224, 220);
            this.audioChannelLB.TabIndex = 0;
            this.audioChannelLB.Text = "dSkinListBox1";
            this.audioChannelLB.Value = 0;
            // 
            // speedPanel
            // 
            this.speedPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.speedPanel.Borders.AllColor = System.Drawing.Color.Transparent;
            this.speedPanel.Borders.AllWidth = 0;
            this.speedPanel.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.speedPanel.Borders.BottomWidth = 0;
            this.speedPanel.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.speedPanel.Borders.LeftWidth = 0;
            this.speedPanel.Borders.RightColor = System.Drawing.Color.Transparent;
            this.speedPanel.Borders.RightWidth = 0;
            this.speedPanel.Borders.TopColor = System.Drawing.Color.Transparent;
            this.speedPanel.Borders.TopWidth = 0;
            this.speedPanel.Controls.Add(this.speedListBox);
            this.speedPanel.DuiBackgroundRender.BorderWidth = 0;
            this.speedPanel.DuiBackgroundRender.Radius = 10;
            this.speedPanel.Location = new System.Drawing.Point(827, 334);
            this.speedPanel.Name = "speedPanel";
            this.speedPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("speedPanel.RightBottom")));
            this.speedPanel.Size = new System.Drawing.Size(88, 220);
            this.speedPanel.TabIndex = 12;
            this.speedPanel.Text = "dSkinPanel1";
            this.speedPanel.Visible = false;
            // 
            // speedListBox
            // 
            this.speedListBox.BackColor = System.Drawing.Color.Transparent;
            this.speedListBox.Borders.AllWidth = 0;
            this.speedListBox.Borders.BottomWidth = 0;
            this.speedListBox.Borders.LeftWidth = 0;
            this.speedListBox.Borders.RightWidth = 0;
            this.speedListBox.Borders.TopWidth = 0;
            this.speedListBox.DuiBackgroundRender.Radius = 2;
            this.speedListBox.Location = new System.Drawing.Point(0, 0);
            this.speedListBox.Name = "speedListBox";
            this.speedListBox.ScrollBarWidth = 12;
            this.speedListBox.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.speedListBox.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.speedListBox.Size = new System.Drawing.Size(88, 220);
            this.speedListBox.TabIndex = 0;
            this.speedListBox.Text = "dSkinListBox1";
            this.speedListBox.Value = 0;
            // 
            // mytrackPanel
            // 
            this.mytrackPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mytrackPanel.Borders.AllColor = System.Drawing.Color.Transparent;
            this.mytrackPanel.Borders.AllWidth = 0;
            this.mytrackPanel.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.mytrackPanel.Borders.BottomWidth = 0;
            this.mytrackPanel.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.mytrackPanel.Borders.LeftWidth = 0;
            this.mytrackPanel.Borders.RightColor = System.Drawing.Color.Transparent;
            this.mytrackPanel.Borders.RightWidth = 0;
            this.mytrackPanel.Borders.TopColor = System.Drawing.Color.Transparent;
            this.mytrackPanel.Borders.TopWidth = 0;
            this.mytrackPanel.Controls.Add(this.AudioTab);
            this.mytrackPanel.DuiBackgroundRender.BorderWidth = 0;
            this.mytrackPanel.DuiBackgroundRender.Radius = 2;
            this.mytrackPanel.Location = new System.Drawing.Point(255, 120);
            this.mytrackPanel.Name = "mytrackPanel";
            this.mytrackPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("mytrackPanel.RightBottom")));
            this.mytrackPanel.Size = new System.Drawing.Size(244, 304);
            this.mytrackPanel.TabIndex = 13;
            this.mytrackPanel.Text = "dSkinPanel1";
            this.mytrackPanel.Visible = false;
            // 
            // resoltionPan
            // 
            this.resoltionPan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resoltionPan.Borders.AllColor = System.Drawing.Color.Transparent;
            this.resoltionPan.Borders.AllWidth = 0;
            this.resoltionPan.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.resoltionPan.Borders.BottomWidth = 0;
            this.resoltionPan.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.resoltionPan.Borders.LeftWidth = 0;
            this.resoltionPan.Borders.RightColor = System.Drawing.Color.Transparent;
            this.resoltionPan.Borders.RightWidth = 0;
            this.resoltionPan.Borders.TopColor = System.Drawing.Color.Transparent;
            this.resoltionPan.Borders.TopWidth = 0;
            this.resoltionPan.Controls.Add(this.resoltionLB);
            this.resoltionPan.DuiBackgroundRender.BorderWidth = 0;
            this.resoltionPan.DuiBackgroundRender.Radius = 10;
            this.resoltionPan.DuiBackgroundRender.RenderBorders = true;
            this.resoltionPan.Location = new System.Drawing.Point(657, 334);
            this.resoltionPan.Name = "resoltionPan";
            this.resoltionPan.RightBottom = ((System.Drawing.Image)(resources.GetObject("resoltionPan.RightBottom")));
            this.resoltionPan.Size = new System.Drawing.Size(76, 100);
            this.resoltionPan.TabIndex = 14;
            this.resoltionPan.Text = "dSkinPanel1";
            this.resoltionPan.Visible = false;
            // 
            // resoltionLB
            // 
            this.resoltionLB.BackColor = System.Drawing.Color.Transparent;
            this.resoltionLB.Location = new System.Drawing.Point(0, 20);
            this.resoltionLB.Name = "resoltionLB";
            this.resoltionLB.ScrollBarWidth = 12;
            this.resoltionLB.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.resoltionLB.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.resoltionLB.ShowScrollBar = false;
            this.resoltionLB.Size = new System.Drawing.Size(76, 62);
            this.resoltionLB.TabIndex = 1;
            this.resoltionLB.Text = "dSkinListBox1";
            this.resoltionLB.Value = 0;
            // 
            // timer4
            // 
            this.timer4.Interval = 2000;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // subtitlePan
            // 
            this.subtitlePan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.subtitlePan.Borders.AllWidth = 0;
            this.subtitlePan.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.subtitlePan.Borders.BottomWidth = 0;
            this.subtitlePan.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.subtitlePan.Borders.LeftWidth = 0;
            this.subtitlePan.Borders.RightColor = System.Drawing.Color.Transparent;
            this.subtitlePan.Borders.RightWidth = 0;
            this.subtitlePan.Borders.TopColor = System.Drawing.Color.Transparent;
            this.subtitlePan.Borders.TopWidth = 0;
            this.subtitlePan.Controls.Add(this.subtitleTab);
            this.subtitlePan.Controls.Add(this.sukeyimg);
            this.subtitlePan.Controls.Add(this.subtitlekey);
            this.subtitlePan.DuiBackgroundRender.BorderWidth = 0;
            this.subtitlePan.DuiBackgroundRender.Radius = 2;
            this.subtitlePan.Location = new System.Drawing.Point(7, 165);
            this.subtitlePan.Name = "subtitlePan";
            this.subtitlePan.RightBottom = ((System.Drawing.Image)(resources.GetObject("subtitlePan.RightBottom")));
            this.subtitlePan.Size = new System.Drawing.Size(244, 304);
            this.subtitlePan.TabIndex = 16;
            this.subtitlePan.Text = "dSkinPanel1";
            this.subtitlePan.Visible = false;
            // 
            // subtitleTab
            // 
            this.subtitleTab.BitmapCache = false;
            this.subtitleTab.Controls.Add(this.insubPage);
            this.subtitleTab.Controls.Add(this.outsubPage);
            this.subtitleTab.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.subtitleTab.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.subtitleTab.ItemBackgroundImage = null;
            this.subtitleTab.ItemBackgroundImageHover = null;
            this.subtitleTab.ItemBackgroundImageSelected = null;
            this.subtitleTab.ItemSize = new System.Drawing.Size(45, 25);
            this.subtitleTab.Location = new System.Drawing.Point(20, 51);
            this.subtitleTab.Name = "subtitleTab";
            this.subtitleTab.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.subtitleTab.Padding = new System.Drawing.Point(0, 3);
            this.subtitleTab.PageDownTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subtitleTab.PageHoverTxtColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subtitleTab.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.subtitleTab.PageNormlTxtColor = System.Drawing.Color.White;
            this.subtitleTab.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.Transparent};
            this.subtitleTab.SelectedBottomLineColor = System.Drawing.Color.Transparent;
            this.subtitleTab.SelectedBottomLineHeight = ((uint)(2u));
            this.subtitleTab.Size = new System.Drawing.Size(219, 240);
            this.subtitleTab.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.subtitleTab.TabIndex = 2;
            this.subtitleTab.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.subtitleTab.UpdownBtnArrowNormalColor = System.Drawing.Color.Transparent;
            this.subtitleTab.UpdownBtnArrowPressColor = System.Drawing.Color.Transparent;
            this.subtitleTab.UpdownBtnBackColor = System.Drawing.Color.Transparent;
            this.subtitleTab.UpdownBtnBorderColor = System.Drawing.Color.Transparent;
            this.subtitleTab.SelectedIndexChanged += new System.EventHandler(this.subtitleTab_SelectedIndexChanged);
            // 
            // insubPage
            // 
            this.insubPage.BackColor = System.Drawing.Color.Transparent;
            this.insubPage.Controls.Add(this.subIntipsbtn);
            this.insubPage.Controls.Add(this.insubretry);
            this.insubPage.Controls.Add(this.insuberrTip);
            this.insubPage.Controls.Add(this.errorImgLb);
            this.insubPage.Controls.Add(this.insubLB);
            this.insubPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insubPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.insubPage.Location = new System.Drawing.Point(0, 25);
            this.insubPage.Name = "insubPage";
            this.insubPage.Size = new System.Drawing.Size(219, 215);
            this.insubPage.TabIndex = 0;
            this.insubPage.TabItemImage = null;
            this.insubPage.Text = "内嵌";
            // 
            // subIntipsbtn
            // 
            this.subIntipsbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.subIntipsbtn.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subIntipsbtn.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subIntipsbtn.ButtonBorderWidth = 1;
            this.subIntipsbtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.subIntipsbtn.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subIntipsbtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subIntipsbtn.HoverColor = System.Drawing.Color.Empty;
            this.subIntipsbtn.HoverImage = null;
            this.subIntipsbtn.IsDrawText = false;
            this.subIntipsbtn.Location = new System.Drawing.Point(24, 0);
            this.subIntipsbtn.Name = "subIntipsbtn";
            this.subIntipsbtn.NormalImage = null;
            this.subIntipsbtn.PressColor = System.Drawing.Color.Empty;
            this.subIntipsbtn.PressedImage = null;
            this.subIntipsbtn.Radius = 3;
            this.subIntipsbtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.subIntipsbtn.ShowButtonBorder = true;
            this.subIntipsbtn.Size = new System.Drawing.Size(10, 2);
            this.subIntipsbtn.TabIndex = 18;
            this.subIntipsbtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.subIntipsbtn.TextPadding = 0;
            // 
            // insubretry
            // 
            this.insubretry.BaseColor = System.Drawing.Color.Transparent;
            this.insubretry.ButtonBorderColor = System.Drawing.Color.White;
            this.insubretry.ButtonBorderWidth = 1;
            this.insubretry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.insubretry.ForeColor = System.Drawing.Color.White;
            this.insubretry.HoverColor = System.Drawing.Color.Empty;
            this.insubretry.HoverImage = null;
            this.insubretry.Location = new System.Drawing.Point(43, 172);
            this.insubretry.Name = "insubretry";
            this.insubretry.NormalImage = null;
            this.insubretry.PressColor = System.Drawing.Color.Empty;
            this.insubretry.PressedImage = null;
            this.insubretry.Radius = 30;
            this.insubretry.ShowButtonBorder = true;
            this.insubretry.Size = new System.Drawing.Size(118, 36);
            this.insubretry.TabIndex = 3;
            this.insubretry.Text = "重新加载";
            this.insubretry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.insubretry.TextPadding = 0;
            this.insubretry.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.insubretry.Visible = false;
            this.insubretry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.insubretry_MouseDown);
            this.insubretry.MouseEnter += new System.EventHandler(this.insubretry_MouseEnter);
            this.insubretry.MouseLeave += new System.EventHandler(this.insubretry_MouseLeave);
            // 
            // insuberrTip
            // 
            this.insuberrTip.ForeColor = System.Drawing.Color.White;
            this.insuberrTip.Location = new System.Drawing.Point(50, 149);
            this.insuberrTip.Name = "insuberrTip";
            this.insuberrTip.Size = new System.Drawing.Size(106, 21);
            this.insuberrTip.TabIndex = 2;
            this.insuberrTip.Text = "视频字幕已关闭";
            this.insuberrTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.insuberrTip.Visible = false;
            // 
            // errorImgLb
            // 
            this.errorImgLb.AutoSize = false;
            this.errorImgLb.BackgroundImage = global::WindowsAssitant.Properties.Resources.未发现字幕;
            this.errorImgLb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.errorImgLb.ForeColor = System.Drawing.Color.White;
            this.errorImgLb.Location = new System.Drawing.Point(20, 23);
            this.errorImgLb.Name = "errorImgLb";
            this.errorImgLb.Size = new System.Drawing.Size(164, 120);
            this.errorImgLb.TabIndex = 1;
            this.errorImgLb.Visible = false;
            // 
            // insubLB
            // 
            this.insubLB.BackColor = System.Drawing.Color.Transparent;
            this.insubLB.Location = new System.Drawing.Point(0, 17);
            this.insubLB.Name = "insubLB";
            this.insubLB.ScrollBarWidth = 12;
            this.insubLB.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.insubLB.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.insubLB.Size = new System.Drawing.Size(215, 188);
            this.insubLB.TabIndex = 0;
            this.insubLB.Text = "dSkinListBox1";
            this.insubLB.Value = 0;
            // 
            // outsubPage
            // 
            this.outsubPage.BackColor = System.Drawing.Color.Transparent;
            this.outsubPage.Controls.Add(this.subOuttipsbtn);
            this.outsubPage.Controls.Add(this.outretrypb);
            this.outsubPage.Controls.Add(this.outsubretryTip);
            this.outsubPage.Controls.Add(this.outsubretry);
            this.outsubPage.Controls.Add(this.outsublb);
            this.outsubPage.Controls.Add(this.outsubtextTip);
            this.outsubPage.Controls.Add(this.outSubImgLb);
            this.outsubPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outsubPage.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.outsubPage.ForeColor = System.Drawing.Color.White;
            this.outsubPage.Location = new System.Drawing.Point(0, 25);
            this.outsubPage.Name = "outsubPage";
            this.outsubPage.Size = new System.Drawing.Size(219, 215);
            this.outsubPage.TabIndex = 1;
            this.outsubPage.TabItemImage = null;
            this.outsubPage.Text = "外挂";
            // 
            // subOuttipsbtn
            // 
            this.subOuttipsbtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.subOuttipsbtn.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subOuttipsbtn.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subOuttipsbtn.ButtonBorderWidth = 1;
            this.subOuttipsbtn.DialogResult = System.Windows.Forms.DialogResult.None;
            this.subOuttipsbtn.EffectColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subOuttipsbtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(18)))), ((int)(((byte)(137)))), ((int)(((byte)(255)))));
            this.subOuttipsbtn.HoverColor = System.Drawing.Color.Empty;
            this.subOuttipsbtn.HoverImage = null;
            this.subOuttipsbtn.IsDrawText = false;
            this.subOuttipsbtn.Location = new System.Drawing.Point(64, 0);
            this.subOuttipsbtn.Name = "subOuttipsbtn";
            this.subOuttipsbtn.NormalImage = null;
            this.subOuttipsbtn.PressColor = System.Drawing.Color.Empty;
            this.subOuttipsbtn.PressedImage = null;
            this.subOuttipsbtn.Radius = 3;
            this.subOuttipsbtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.subOuttipsbtn.ShowButtonBorder = true;
            this.subOuttipsbtn.Size = new System.Drawing.Size(10, 2);
            this.subOuttipsbtn.TabIndex = 19;
            this.subOuttipsbtn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.subOuttipsbtn.TextPadding = 0;
            // 
            // outretrypb
            // 
            this.outretrypb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.outretrypb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.outretrypb.Image = global::WindowsAssitant.Properties.Resources.PC_loading_1_;
            this.outretrypb.Images = new System.Drawing.Image[] {
        global::WindowsAssitant.Properties.Resources.PC_loading_1_};
            this.outretrypb.Location = new System.Drawing.Point(45, 26);
            this.outretrypb.Name = "outretrypb";
            this.outretrypb.Size = new System.Drawing.Size(120, 120);
            this.outretrypb.TabIndex = 5;
            this.outretrypb.Text = "dSkinPictureBox1";
            this.outretrypb.Visible = false;
            // 
            // outsubretryTip
            // 
            this.outsubretryTip.AutoSize = false;
            this.outsubretryTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.outsubretryTip.Location = new System.Drawing.Point(15, 129);
            this.outsubretryTip.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.outsubretryTip.Name = "outsubretryTip";
            this.outsubretryTip.Size = new System.Drawing.Size(196, 30);
            this.outsubretryTip.TabIndex = 4;
            this.outsubretryTip.Text = "自动匹配视频所在文件夹的外挂字幕文件";
            this.outsubretryTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.outsubretryTip.Visible = false;
            // 
            // outsubretry
            // 
            this.outsubretry.BaseColor = System.Drawing.Color.Transparent;
            this.outsubretry.ButtonBorderColor = System.Drawing.Color.White;
            this.outsubretry.ButtonBorderWidth = 1;
            this.outsubretry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.outsubretry.HoverColor = System.Drawing.Color.Empty;
            this.outsubretry.HoverImage = null;
            this.outsubretry.Location = new System.Drawing.Point(50, 172);
            this.outsubretry.Name = "outsubretry";
            this.outsubretry.NormalImage = null;
            this.outsubretry.PressColor = System.Drawing.Color.Empty;
            this.outsubretry.PressedImage = null;
            this.outsubretry.Radius = 2;
            this.outsubretry.ShowButtonBorder = true;
            this.outsubretry.Size = new System.Drawing.Size(118, 36);
            this.outsubretry.TabIndex = 3;
            this.outsubretry.Text = "重新加载";
            this.outsubretry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.outsubretry.TextPadding = 0;
            this.outsubretry.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.outsubretry.Visible = false;
            this.outsubretry.MouseDown += new System.Windows.Forms.MouseEventHandler(this.outsubretry_MouseDown);
            this.outsubretry.MouseEnter += new System.EventHandler(this.outsubretry_MouseEnter);
            this.outsubretry.MouseLeave += new System.EventHandler(this.outsubretry_MouseLeave);
            // 
            // outsublb
            // 
            this.outsublb.BackColor = System.Drawing.Color.Transparent;
            this.outsublb.Location = new System.Drawing.Point(0, 17);
            this.outsublb.Name = "outsublb";
            this.outsublb.ScrollBarWidth = 12;
            this.outsublb.SelectedItemBackColor = System.Drawing.Color.Empty;
            this.outsublb.SelectedItemForeColor = System.Drawing.Color.Empty;
            this.outsublb.Size = new System.Drawing.Size(215, 188);
            this.outsublb.TabIndex = 2;
            this.outsublb.Text = "dSkinListBox1";
            this.outsublb.Value = 0;
            // 
            // outsubtextTip
            // 
            this.outsubtextTip.ForeColor = System.Drawing.Color.White;
            this.outsubtextTip.Location = new System.Drawing.Point(50, 149);
            this.outsubtextTip.Name = "outsubtextTip";
            this.outsubtextTip.Size = new System.Drawing.Size(106, 21);
            this.outsubtextTip.TabIndex = 1;
            this.outsubtextTip.Text = "视频字幕已关闭";
            this.outsubtextTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.outsubtextTip.Visible = false;
            // 
            // outSubImgLb
            // 
            this.outSubImgLb.AutoSize = false;
            this.outSubImgLb.BackgroundImage = global::WindowsAssitant.Properties.Resources.视频字幕已关闭;
            this.outSubImgLb.Location = new System.Drawing.Point(20, 23);
            this.outSubImgLb.Name = "outSubImgLb";
            this.outSubImgLb.Size = new System.Drawing.Size(164, 120);
            this.outSubImgLb.TabIndex = 0;
            this.outSubImgLb.Visible = false;
            // 
            // sukeyimg
            // 
            this.sukeyimg.BackgroundImage = global::WindowsAssitant.Properties.Resources.开_1;
            this.sukeyimg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.sukeyimg.BaseColor = System.Drawing.Color.Transparent;
            this.sukeyimg.ButtonBorderWidth = 1;
            this.sukeyimg.DialogResult = System.Windows.Forms.DialogResult.None;
            this.sukeyimg.HoverColor = System.Drawing.Color.Empty;
            this.sukeyimg.HoverImage = null;
            this.sukeyimg.IsDrawText = false;
            this.sukeyimg.Location = new System.Drawing.Point(90, 22);
            this.sukeyimg.Name = "sukeyimg";
            this.sukeyimg.NormalImage = null;
            this.sukeyimg.PressColor = System.Drawing.Color.Empty;
            this.sukeyimg.PressedImage = null;
            this.sukeyimg.Radius = 0;
            this.sukeyimg.ShowButtonBorder = false;
            this.sukeyimg.Size = new System.Drawing.Size(32, 16);
            this.sukeyimg.TabIndex = 1;
            this.sukeyimg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.sukeyimg.TextPadding = 0;
            this.sukeyimg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sukeyimg_MouseDown);
            // 
            // subtitlekey
            // 
            this.subtitlekey.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.subtitlekey.ForeColor = System.Drawing.Color.White;
            this.subtitlekey.Location = new System.Drawing.Point(24, 20);
            this.subtitlekey.Name = "subtitlekey";
            this.subtitlekey.Size = new System.Drawing.Size(63, 21);
            this.subtitlekey.TabIndex = 0;
            this.subtitlekey.Text = "字幕开关";
            this.subtitlekey.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // changevcLD
            // 
            this.changevcLD.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.changevcLD.ForeColor = System.Drawing.Color.White;
            this.changevcLD.Location = new System.Drawing.Point(550, 186);
            this.changevcLD.Name = "changevcLD";
            this.changevcLD.Size = new System.Drawing.Size(101, 24);
            this.changevcLD.TabIndex = 17;
            this.changevcLD.Text = "dSkinLabel3";
            this.changevcLD.Visible = false;
            // 
            // resolutionTipLb
            // 
            this.resolutionTipLb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.resolutionTipLb.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resolutionTipLb.Borders.BottomColor = System.Drawing.Color.Transparent;
            this.resolutionTipLb.Borders.LeftColor = System.Drawing.Color.Transparent;
            this.resolutionTipLb.Borders.RightColor = System.Drawing.Color.Transparent;
            this.resolutionTipLb.Borders.TopColor = System.Drawing.Color.Transparent;
            this.resolutionTipLb.ButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.resolutionTipLb.ButtonBorderWidth = 1;
            this.resolutionTipLb.DialogResult = System.Windows.Forms.DialogResult.None;
            this.resolutionTipLb.EffectColor = System.Drawing.Color.Transparent;
            this.resolutionTipLb.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.resolutionTipLb.ForeColor = System.Drawing.Color.White;
            this.resolutionTipLb.HoverColor = System.Drawing.Color.Empty;
            this.resolutionTipLb.HoverImage = null;
            this.resolutionTipLb.Location = new System.Drawing.Point(513, 120);
            this.resolutionTipLb.Name = "resolutionTipLb";
            this.resolutionTipLb.NormalImage = null;
            this.resolutionTipLb.PressColor = System.Drawing.Color.Empty;
            this.resolutionTipLb.PressedImage = null;
            this.resolutionTipLb.Radius = 8;
            this.resolutionTipLb.ShowButtonBorder = true;
            this.resolutionTipLb.Size = new System.Drawing.Size(224, 40);
            this.resolutionTipLb.TabIndex = 18;
            this.resolutionTipLb.Text = "该视频没有可切换的分辨率";
            this.resolutionTipLb.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.resolutionTipLb.TextPadding = 0;
            this.resolutionTipLb.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.resolutionTipLb.Visible = false;
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label6.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(888, 289);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(2, 22);
            this.label6.TabIndex = 19;
            this.label6.TextRenderMode = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.label6.Visible = false;
            // 
            // TransForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CaptionColor = System.Drawing.Color.Transparent;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 19F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 4;
            this.CaptionOffset = new System.Drawing.Point(15, 18);
            this.CaptionShowMode = DSkin.TextShowModes.Line;
            this.ClientSize = new System.Drawing.Size(1125, 632);
            this.CloseBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.CloseBox.ImageSize = new System.Drawing.Size(30, 30);
            this.CloseBox.PressBackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.resolutionTipLb);
            this.Controls.Add(this.changevcLD);
            this.Controls.Add(this.subtitlePan);
            this.Controls.Add(this.resoltionPan);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.mytrackPanel);
            this.Controls.Add(this.TrackPanel);
            this.Controls.Add(this.speedPanel);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dorderixPlayerButton4);
            this.Controls.Add(this.dorderixPlayerButton3);
            this.Controls.Add(this.dorderixPlayerButton2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label3);
            this.DrawIcon = false;
            this.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.EnableAnimation = false;
            this.EnabledDWM = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HaloColor = System.Drawing.Color.Transparent;
            this.HaloSize = 0;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaxBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.MaxBox.PressBackColor = System.Drawing.Color.Transparent;
            this.MinBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.MinBox.PressBackColor = System.Drawing.Color.Transparent;
            this.MinimumSize = new System.Drawing.Size(814, 632);
            this.Name = "TransForm";
            this.NormalBox.HoverBackColor = System.Drawing.Color.Transparent;
            this.NormalBox.PressBackColor = System.Drawing.Color.Transparent;
            this.ShowSystemButtons = false;
            this.SystemButtonsGap = 21;
            this.SystemButtonsOffset = new System.Drawing.Point(26, 15);
            this.Text = "7777.jpg";
            this.Activated += new System.EventHandler(this.TransForm_Activated);
            this.Deactivate += new System.EventHandler(this.TransForm_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TransForm_FormClosed);
            this.SizeChanged += new System.EventHandler(this.TransForm_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TransForm_KeyUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TransForm_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransForm_MouseDown);
            this.MouseEnter += new System.EventHandler(this.TransForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.TransForm_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransForm_MouseMove);
            this.Move += new System.EventHandler(this.TransForm_Move);
            this.Resize += new System.EventHandler(this.TransForm_Resize);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.TrackPanel.ResumeLayout(false);
            this.TrackPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tracklistbox)).EndInit();
            this.AudioTab.ResumeLayout(false);
            this.TrackPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myTrackListBox)).EndInit();
            this.AudioChannelPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.audioChannelLB)).EndInit();
            this.speedPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedListBox)).EndInit();
            this.mytrackPanel.ResumeLayout(false);
            this.resoltionPan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resoltionLB)).EndInit();
            this.subtitlePan.ResumeLayout(false);
            this.subtitlePan.PerformLayout();
            this.subtitleTab.ResumeLayout(false);
            this.insubPage.ResumeLayout(false);
            this.insubPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.insubLB)).EndInit();
            this.outsubPage.ResumeLayout(false);
            this.outsubPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outsublb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinButton dorderixPlayerButton2;
        private DSkin.Controls.DSkinPictureBox label3;
        private DSkin.Controls.DSkinPanel panel4;
        private DSkin.Controls.DSkinButton newtpBtnSb;
        private DSkin.Controls.DSkinButton subtitleBtn;
        private DSkin.Controls.DSkinButton newtipBtn;
        private DSkin.Controls.DSkinButton resoltionBtn;
        private DSkin.Controls.DSkinButton voicetipBtn;
        private DSkin.Controls.DSkinButton speedBtn;
        private DSkin.Controls.DSkinButton trackBtn;
        private DSkin.Controls.DSkinLabel Timelabel1;
        private DSkin.Controls.DSkinLabel dSkinLabelProcess;
        private DSkin.Controls.DSkinLabel dSkinTimelb;
        private DSkin.Controls.DSkinTrackBar dSkinTrackBar1;
        private DSkin.Controls.DSkinButton nextPlayerButton;
        private DSkin.Controls.DSkinButton lastPlayerButton;
        private DSkin.Controls.DSkinButton allhikPlayerButton;
        private DSkin.Controls.DSkinButton voicePlayerButton;
        private DSkin.Controls.DSkinButton beginhikPlayerBtn;
        private DSkin.Controls.DSkinButton processtipsbtn;
        private DSkin.Controls.DSkinPanel panel5;
        private DSkin.Controls.DSkinTrackBar dorderixVoiceProgress1;
        private DSkin.DirectUI.DuiLabel voicetext;
        private DSkin.Controls.DSkinLabel Loadinglb;
        private DSkin.Controls.DSkinLabel label4;
        private System.Windows.Forms.Timer timer1;
        private DSkin.Controls.DSkinButton dorderixPlayerButton4;
        private DSkin.Controls.DSkinLabel label2;
        private DSkin.Controls.DSkinButton dorderixPlayerButton3;
        private DSkin.Controls.DSkinLabel label5;
        private DSkin.Controls.DSkinPanel panel2;
        private DSkin.Controls.DSkinLabel ratLb;
        private DSkin.Controls.DSkinLabel netLb;
        private DSkin.Controls.DSkinButton closePlayerButton;
        private DSkin.Controls.DSkinLabel label1;
        private DSkin.Controls.DSkinLabel nanelb;
        private DSkin.Controls.DSkinButton maxPlayerButton;
        private DSkin.Controls.DSkinButton dorderixPlayerButton1;
        private DSkin.Controls.DSkinPanel panel3;
        private DSkin.Controls.DSkinLabel parseloading;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Timer timer3;
        private DSkin.Controls.DSkinPanel TrackPanel;
        private DSkin.Controls.DSkinButton reloadBt;
        private DSkin.Controls.DSkinLabel reLoadFailLb;
        private DSkin.Controls.DSkinListBox tracklistbox;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private DSkin.Controls.DSkinTabControl AudioTab;
        private DSkin.Controls.DSkinTabPage TrackPage;
        private DSkin.Controls.DSkinButton tracktipsbtn1;
        private DSkin.Controls.DSkinButton myReloadBt;
        private DSkin.Controls.DSkinLabel myfailreloadlb;
        private DSkin.Controls.DSkinListBox myTrackListBox;
        private DSkin.Controls.DSkinTabPage AudioChannelPage;
        private DSkin.Controls.DSkinButton tracktipsbtn2;
        private DSkin.Controls.DSkinListBox audioChannelLB;
        private DSkin.Controls.DSkinPanel speedPanel;
        private DSkin.Controls.DSkinListBox speedListBox;
        private DSkin.Controls.DSkinPanel mytrackPanel;
        private DSkin.Controls.DSkinPanel resoltionPan;
        private DSkin.Controls.DSkinListBox resoltionLB;
        private System.Windows.Forms.Timer timer4;
        private DSkin.Controls.DSkinPanel subtitlePan;
        private DSkin.Controls.DSkinTabControl subtitleTab;
        private DSkin.Controls.DSkinTabPage insubPage;
        private DSkin.Controls.DSkinButton subIntipsbtn;
        private DSkin.Controls.DSkinButton insubretry;
        private DSkin.Controls.DSkinLabel insuberrTip;
        private DSkin.Controls.DSkinLabel errorImgLb;
        private DSkin.Controls.DSkinListBox insubLB;
        private DSkin.Controls.DSkinTabPage outsubPage;
        private DSkin.Controls.DSkinButton subOuttipsbtn;
        private DSkin.Controls.DSkinPictureBox outretrypb;
        private DSkin.Controls.DSkinLabel outsubretryTip;
        private DSkin.Controls.DSkinButton outsubretry;
        private DSkin.Controls.DSkinListBox outsublb;
        private DSkin.Controls.DSkinLabel outsubtextTip;
        private DSkin.Controls.DSkinLabel outSubImgLb;
        private DSkin.Controls.DSkinButton sukeyimg;
        private DSkin.Controls.DSkinLabel subtitlekey;
        private DSkin.Controls.DSkinLabel changevcLD;
        private DSkin.Controls.DSkinButton resolutionTipLb;
        private DSkin.Controls.DSkinLabel label6;
    }
}

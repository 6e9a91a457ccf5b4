using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsAssitant
{
    /// <summary>
    /// 视频窗体：放在透明的TransForm下面，播放库把画面画到它的句柄上（TransForm.videoForm）
    /// </summary>
    public class VideoForm : DSkin.Forms.DSkinForm
    {
        public VideoForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowSystemButtons = false;
            this.StartPosition = FormStartPosition.Manual;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Size = new Size(1125, 632);
            this.Resize += new EventHandler(VideoForm_Resize);
        }

        //播放库画面的窗口句柄
        public IntPtr Gethande()
        {
            return this.Handle;
        }

        public void setFormText(string text)
        {
            this.Text = text;
        }

        //音频播放时显示音乐背景
        public void setmusicbackup()
        {
            this.BackgroundImage = Properties.Resources.music;
        }

        //音频播放结束或不能播放时的背景
        public void setmusicbackupFinish()
        {
            this.BackgroundImage = Properties.Resources.music;
        }

        //视频不显示背景
        public void setmusicbackupNULL()
        {
            this.BackgroundImage = null;
        }

        //播放器最小化
        public void miniclick()
        {
            this.WindowState = FormWindowState.Minimized;
        }

        //从最小化还原时把播放器的控制窗体显示回来
        private void VideoForm_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized && Form1.transForm != null && !Form1.transForm.Visible)
            {
                Form1.transForm.showForm();
            }
        }
    }
}

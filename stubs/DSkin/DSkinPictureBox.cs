// Stand-in for the DSkin WinForms skin library: the skinned picture box, built on
// System.Windows.Forms.PictureBox (which shows Image, and plays an animated GIF by itself). When Images holds
// more than one frame, the box cycles Image through them while it is visible (the loading spinner).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public class DSkinPictureBox : PictureBox
    {
        private const int FrameInterval = 100;
        private readonly Timer frameTimer;
        private Image[] images;
        private int frame;

        public DSkinPictureBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            frameTimer = new Timer();
            frameTimer.Interval = FrameInterval;
            frameTimer.Tick += (s, e) => NextFrame();
        }

        /// <summary>Animation frames; with more than one, Image cycles through them.</summary>
        public Image[] Images
        {
            get { return images; }
            set
            {
                images = value;
                frame = 0;
                UpdateTimer();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateTimer();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                frameTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UpdateTimer()
        {
            frameTimer.Enabled = images != null && images.Length > 1 && Visible;
        }

        private void NextFrame()
        {
            if (images == null || images.Length == 0)
            {
                return;
            }
            frame = (frame + 1) % images.Length;
            Image = images[frame];
        }
    }
}

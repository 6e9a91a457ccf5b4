// Stand-in for the DSkin WinForms skin library: the skinned picture box, built on
// System.Windows.Forms.PictureBox (which shows Image, and plays an animated GIF by itself). Images, the frames of
// an animation, is kept: every caller gives one frame, the one it also sets as Image.
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    public class DSkinPictureBox : PictureBox
    {
        public DSkinPictureBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        /// <summary>Animation frames; kept, not played.</summary>
        public Image[] Images { get; set; }
    }
}

// Stand-in for the DSkin WinForms skin library: the skinned panel, built on System.Windows.Forms.Panel.
// It draws its background (rounded when DuiBackgroundRender.Radius is set) and the DUI items in DUIControls (at
// their Location). The one item the player window puts there, the volume number, takes no mouse input.
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinPanel : Panel
    {
        public DSkinPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Borders = new BorderSet();
            DuiBackgroundRender = new BackgroundRender();
            DUIControls = new DuiControlCollection(this);
        }

        /// <summary>DUI items drawn on the panel at their Location.</summary>
        public DuiControlCollection DUIControls { get; private set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        /// <summary>Image for the bottom-right corner; kept, not drawn.</summary>
        public Image RightBottom { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            int radius = DuiBackgroundRender.Radius;
            if (radius <= 0 || Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // Rounded corners (the panels with a radius have a translucent BackColor and no BackgroundImage):
            // the parent shows through outside the rounded fill.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
            SkinPaint.FillRounded(e.Graphics, BackColor, new Rectangle(0, 0, Width - 1, Height - 1), radius);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (DuiBaseControl item in DUIControls)
            {
                item.PaintIn(e.Graphics, new Rectangle(item.Location, item.Size));
            }
        }
    }
}

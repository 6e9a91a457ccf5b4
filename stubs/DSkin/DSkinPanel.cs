// Stand-in for the DSkin WinForms skin library: the skinned panel, built on System.Windows.Forms.Panel.
// It draws its background (rounded when DuiBackgroundRender.Radius is set), its borders and the DUI items in
// DUIControls (at their Location), and forwards the mouse to those items.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinPanel : Panel
    {
        private readonly DuiHost duiHost;

        public DSkinPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            Borders = new BorderSet(this);
            DuiBackgroundRender = new BackgroundRender(this);
            DUIControls = new DuiControlCollection(this);
            duiHost = new DuiHost(this, DUIControls, Arrange);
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
            if (radius <= 0 || BackColor.A == 255 || Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // Rounded corners: the parent shows through outside the rounded fill.
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
            SkinPaint.FillRounded(e.Graphics, BackColor, new Rectangle(0, 0, Width - 1, Height - 1), radius);
            if (BackgroundImage != null)
            {
                e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            duiHost.Paint(e.Graphics, e.ClipRectangle);
            Borders.Draw(e.Graphics, ClientRectangle);
            DuiBackgroundRender.DrawBorder(e.Graphics, ClientRectangle);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            duiHost.MouseMove(e);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            duiHost.MouseLeave();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            duiHost.MouseClick(e);
            base.OnMouseClick(e);
        }

        private List<KeyValuePair<DuiBaseControl, Rectangle>> Arrange()
        {
            List<KeyValuePair<DuiBaseControl, Rectangle>> list = new List<KeyValuePair<DuiBaseControl, Rectangle>>();
            foreach (DuiBaseControl item in DUIControls)
            {
                if (item.Visible)
                {
                    list.Add(new KeyValuePair<DuiBaseControl, Rectangle>(item, new Rectangle(item.Location, item.Size)));
                }
            }
            return list;
        }
    }
}

using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace WindowsAssitant
{
    /// <summary>
    /// 播放器弹出列表的列表项：rectColor 是移入和选中时的背景色，borderColor 是选中时的边框色
    /// </summary>
    public class myDuilabel : DuiLabel
    {
        private Color m_rectColor = Color.Transparent;
        private Color m_borderColor = Color.Transparent;

        public Color rectColor
        {
            get { return m_rectColor; }
            set { m_rectColor = value; Invalidate(); }
        }

        public Color borderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle rect = new Rectangle(0, 0, Size.Width - 1, Size.Height - 1);
            if (m_rectColor.A != 0)
            {
                using (SolidBrush brush = new SolidBrush(m_rectColor))
                {
                    e.Graphics.FillRectangle(brush, rect);
                }
            }
            if (m_borderColor.A != 0)
            {
                using (Pen pen = new Pen(m_borderColor))
                {
                    e.Graphics.DrawRectangle(pen, rect);
                }
            }
        }
    }
}

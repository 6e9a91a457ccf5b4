// Stand-in for the DSkin WinForms skin library: the border and background settings that skinned controls expose
// (a control's Borders and DuiBackgroundRender). Changing a setting repaints the control that owns it.
using System.Drawing;
using System.Windows.Forms;
using DSkin.Drawing;

namespace DSkin.Common
{
    /// <summary>Per-side border colours and widths, drawn inside the control's edges.</summary>
    public class BorderSet
    {
        private readonly Control owner;
        private Color leftColor = Color.Transparent, topColor = Color.Transparent, rightColor = Color.Transparent, bottomColor = Color.Transparent;
        private int leftWidth, topWidth, rightWidth, bottomWidth;

        public BorderSet(Control owner)
        {
            this.owner = owner;
        }

        public Color AllColor
        {
            get { return leftColor; }
            set { leftColor = topColor = rightColor = bottomColor = value; Changed(); }
        }

        public int AllWidth
        {
            get { return leftWidth; }
            set { leftWidth = topWidth = rightWidth = bottomWidth = value; Changed(); }
        }

        public Color LeftColor { get { return leftColor; } set { leftColor = value; Changed(); } }
        public Color TopColor { get { return topColor; } set { topColor = value; Changed(); } }
        public Color RightColor { get { return rightColor; } set { rightColor = value; Changed(); } }
        public Color BottomColor { get { return bottomColor; } set { bottomColor = value; Changed(); } }

        public int LeftWidth { get { return leftWidth; } set { leftWidth = value; Changed(); } }
        public int TopWidth { get { return topWidth; } set { topWidth = value; Changed(); } }
        public int RightWidth { get { return rightWidth; } set { rightWidth = value; Changed(); } }
        public int BottomWidth { get { return bottomWidth; } set { bottomWidth = value; Changed(); } }

        /// <summary>Draws the four sides inside bounds.</summary>
        public void Draw(Graphics g, Rectangle bounds)
        {
            Fill(g, leftColor, new Rectangle(bounds.Left, bounds.Top, leftWidth, bounds.Height));
            Fill(g, topColor, new Rectangle(bounds.Left, bounds.Top, bounds.Width, topWidth));
            Fill(g, rightColor, new Rectangle(bounds.Right - rightWidth, bounds.Top, rightWidth, bounds.Height));
            Fill(g, bottomColor, new Rectangle(bounds.Left, bounds.Bottom - bottomWidth, bounds.Width, bottomWidth));
        }

        private static void Fill(Graphics g, Color color, Rectangle rect)
        {
            if (color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, rect);
            }
        }

        private void Changed()
        {
            if (owner != null)
            {
                owner.Invalidate();
            }
        }
    }

    /// <summary>Corner radius of a control's background and an optional outline around it.</summary>
    public class BackgroundRender
    {
        private readonly Control owner;
        private Color borderColor = Color.Black;
        private int borderWidth = 1;
        private int radius;
        private bool renderBorders;

        public BackgroundRender(Control owner)
        {
            this.owner = owner;
        }

        public Color BorderColor { get { return borderColor; } set { borderColor = value; Changed(); } }

        public int BorderWidth { get { return borderWidth; } set { borderWidth = value; Changed(); } }

        /// <summary>Corner radius of the background, in pixels; 0 for square corners.</summary>
        public int Radius { get { return radius; } set { radius = value; Changed(); } }

        /// <summary>Whether the outline (BorderColor, BorderWidth) is drawn.</summary>
        public bool RenderBorders { get { return renderBorders; } set { renderBorders = value; Changed(); } }

        /// <summary>Draws the outline inside bounds when RenderBorders is on.</summary>
        public void DrawBorder(Graphics g, Rectangle bounds)
        {
            if (!renderBorders || borderWidth <= 0 || borderColor.A == 0)
            {
                return;
            }
            Rectangle rect = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            using (Pen pen = new Pen(borderColor, borderWidth))
            {
                SkinPaint.DrawRounded(g, pen, rect, radius);
            }
        }

        private void Changed()
        {
            if (owner != null)
            {
                owner.Invalidate();
            }
        }
    }
}

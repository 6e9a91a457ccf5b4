// Stand-in for the DSkin WinForms skin library: drawing helpers shared by the skinned controls
// (rounded shapes, aligned text, state images).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DSkin.Drawing
{
    public static class SkinPaint
    {
        /// <summary>A rectangle with rounded corners; a plain rectangle when radius is 0.</summary>
        public static GraphicsPath RoundedPath(Rectangle rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int d = System.Math.Min(radius * 2, System.Math.Min(rect.Width, rect.Height));
            if (d <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            path.AddArc(rect.Right - d, rect.Y, d, d, 270, 90);
            path.AddArc(rect.Right - d, rect.Bottom - d, d, d, 0, 90);
            path.AddArc(rect.X, rect.Bottom - d, d, d, 90, 90);
            path.CloseFigure();
            return path;
        }

        public static void FillRounded(Graphics g, Color color, Rectangle rect, int radius)
        {
            if (color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = radius > 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (SolidBrush brush = new SolidBrush(color))
            using (GraphicsPath path = RoundedPath(rect, radius))
            {
                g.FillPath(brush, path);
            }
            g.SmoothingMode = old;
        }

        public static void DrawRounded(Graphics g, Pen pen, Rectangle rect, int radius)
        {
            if (pen.Color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = radius > 0 ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (GraphicsPath path = RoundedPath(rect, radius))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = old;
        }

        /// <summary>Draws text inside rect with the given alignment and rendering hint.</summary>
        public static void DrawText(Graphics g, string text, Font font, Color color, Rectangle rect,
            ContentAlignment align, TextRenderingHint hint, bool ellipsis)
        {
            if (string.IsNullOrEmpty(text) || color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            TextRenderingHint oldHint = g.TextRenderingHint;
            g.TextRenderingHint = hint;
            using (StringFormat format = Format(align, ellipsis))
            using (SolidBrush brush = new SolidBrush(color))
            {
                g.DrawString(text, font, brush, rect, format);
            }
            g.TextRenderingHint = oldHint;
        }

        private static StringFormat Format(ContentAlignment align, bool ellipsis)
        {
            StringFormat format = new StringFormat();
            int a = (int)align;
            // ContentAlignment uses one bit per cell: 0x007 top row, 0x070 middle row, 0x700 bottom row;
            // 0x111 left column, 0x222 centre column, 0x444 right column.
            format.LineAlignment = (a & 0x007) != 0 ? StringAlignment.Near : (a & 0x070) != 0 ? StringAlignment.Center : StringAlignment.Far;
            format.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
            format.Trimming = ellipsis ? StringTrimming.EllipsisCharacter : StringTrimming.None;
            return format;
        }
    }
}

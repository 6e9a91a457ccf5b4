// Stand-in for the DSkin WinForms skin library: drawing helpers shared by the skinned controls
// (rounded shapes, text placed top-left or centred).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DSkin.Drawing
{
    internal static class SkinPaint
    {
        /// <summary>A rectangle with rounded corners; a plain rectangle when radius is 0.</summary>
        private static GraphicsPath RoundedPath(Rectangle rect, int radius)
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

        /// <summary>Draws a rounded outline (the callers' radii are all above 0).</summary>
        public static void DrawRounded(Graphics g, Pen pen, Rectangle rect, int radius)
        {
            if (pen.Color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            SmoothingMode old = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = RoundedPath(rect, radius))
            {
                g.DrawPath(pen, path);
            }
            g.SmoothingMode = old;
        }

        /// <summary>Draws text inside rect, centred for MiddleCenter and from the top-left otherwise.</summary>
        public static void DrawText(Graphics g, string text, Font font, Color color, Rectangle rect,
            ContentAlignment align, TextRenderingHint hint, bool ellipsis)
        {
            if (string.IsNullOrEmpty(text) || color.A == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            TextRenderingHint oldHint = g.TextRenderingHint;
            g.TextRenderingHint = hint;
            using (StringFormat format = new StringFormat())
            using (SolidBrush brush = new SolidBrush(color))
            {
                // The callers place text MiddleCenter or TopLeft.
                format.Alignment = format.LineAlignment = align == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near;
                format.Trimming = ellipsis ? StringTrimming.EllipsisCharacter : StringTrimming.None;
                g.DrawString(text, font, brush, rect, format);
            }
            g.TextRenderingHint = oldHint;
        }
    }
}

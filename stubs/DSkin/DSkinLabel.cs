// Stand-in for the DSkin WinForms skin library: the skinned label, built on System.Windows.Forms.Label
// (which does the auto-sizing). It draws its text with TextRenderMode, inside TextInnerPadding. With
// DuiBackgroundRender.Radius set (only on labels with a transparent BackColor) it shows its parent through and
// stretches its BackgroundImage over itself.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinLabel : Label
    {
        public DSkinLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Borders = new BorderSet();
            DuiBackgroundRender = new BackgroundRender();
            AutoSize = true;
        }

        /// <summary>Space between the label's edges and its text.</summary>
        public Padding TextInnerPadding { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Colour of a glow around the text; kept, not drawn.</summary>
        public Color EffectColor { get; set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (DuiBackgroundRender.Radius <= 0 || Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
            e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            Padding padding = TextInnerPadding;
            Rectangle textRect = new Rectangle(
                rect.X + padding.Left,
                rect.Y + padding.Top,
                rect.Width - padding.Horizontal,
                rect.Height - padding.Vertical);
            SkinPaint.DrawText(e.Graphics, Text, Font, ForeColor, textRect, TextAlign, TextRenderMode, false);
        }
    }
}

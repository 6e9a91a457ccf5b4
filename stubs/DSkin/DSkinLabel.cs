// Stand-in for the DSkin WinForms skin library: the skinned label, built on System.Windows.Forms.Label
// (which does the auto-sizing). It draws its background (rounded when DuiBackgroundRender.Radius is set), its
// borders and its text with TextRenderMode, inside TextInnerPadding.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinLabel : Label
    {
        private Padding textInnerPadding;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;

        public DSkinLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            Borders = new BorderSet(this);
            DuiBackgroundRender = new BackgroundRender(this);
            AutoSize = true;
        }

        /// <summary>Space between the label's edges and its text.</summary>
        public Padding TextInnerPadding
        {
            get { return textInnerPadding; }
            set { textInnerPadding = value; Invalidate(); }
        }

        public TextRenderingHint TextRenderMode
        {
            get { return textRenderMode; }
            set { textRenderMode = value; Invalidate(); }
        }

        /// <summary>Colour of a glow around the text; kept, not drawn.</summary>
        public Color EffectColor { get; set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            int radius = DuiBackgroundRender.Radius;
            if (radius <= 0 || BackColor.A == 255 || Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            // Rounded corners: the parent shows through outside the rounded fill.
            PaintParentBackground(e);
            SkinPaint.FillRounded(e.Graphics, BackColor, new Rectangle(0, 0, Width - 1, Height - 1), radius);
            if (BackgroundImage != null)
            {
                e.Graphics.DrawImage(BackgroundImage, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = ClientRectangle;
            Rectangle textRect = new Rectangle(
                rect.X + textInnerPadding.Left + Padding.Left,
                rect.Y + textInnerPadding.Top + Padding.Top,
                rect.Width - textInnerPadding.Horizontal - Padding.Horizontal,
                rect.Height - textInnerPadding.Vertical - Padding.Vertical);
            SkinPaint.DrawText(e.Graphics, Text, Font, ForeColor, textRect, TextAlign, textRenderMode, AutoEllipsis);
            Borders.Draw(e.Graphics, rect);
            DuiBackgroundRender.DrawBorder(e.Graphics, rect);
        }

        private void PaintParentBackground(PaintEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
        }
    }
}

// Stand-in for the DSkin WinForms skin library: a DUI item that shows text (list entries, the volume number).
// Subclasses may override OnPaintBackground/OnPaint (the graphics origin is the label's top-left corner) and
// call Invalidate() when their own look changes.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Drawing;

namespace DSkin.DirectUI
{
    public class DuiLabel : DuiBaseControl
    {
        private ContentAlignment textAlign = ContentAlignment.TopLeft;
        private Padding textInnerPadding;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;
        private bool autoEllipsis;
        private bool showBorder;

        public DuiLabel()
        {
            // A label sizes itself to its text until AutoSize is turned off.
            AutoSize = true;
        }

        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Invalidate(); }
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

        /// <summary>Whether text that does not fit ends in an ellipsis.</summary>
        public bool AutoEllipsis
        {
            get { return autoEllipsis; }
            set { autoEllipsis = value; Invalidate(); }
        }

        /// <summary>Whether a one-pixel outline in the text colour is drawn.</summary>
        public bool ShowBorder
        {
            get { return showBorder; }
            set { showBorder = value; Invalidate(); }
        }

        protected override Size GetPreferredSize()
        {
            Size text = TextRenderer.MeasureText(Text, Font);
            return new Size(text.Width + textInnerPadding.Horizontal, text.Height + textInnerPadding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = new Rectangle(Point.Empty, Size);
            Rectangle textRect = new Rectangle(
                bounds.X + textInnerPadding.Left,
                bounds.Y + textInnerPadding.Top,
                bounds.Width - textInnerPadding.Horizontal,
                bounds.Height - textInnerPadding.Vertical);
            SkinPaint.DrawText(e.Graphics, Text, Font, ForeColor, textRect, textAlign, textRenderMode, autoEllipsis);
            if (showBorder)
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
                }
            }
            base.OnPaint(e);
        }
    }
}

// Stand-in for the DSkin WinForms skin library: a DUI item that shows text (list entries, the volume number),
// from its top-left corner inside TextInnerPadding. Subclasses may override OnPaintBackground/OnPaint (the
// graphics origin is the label's top-left corner) and call Invalidate() when their own look changes.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Drawing;

namespace DSkin.DirectUI
{
    public class DuiLabel : DuiBaseControl
    {
        /// <summary>Kept; every caller places the text top-left.</summary>
        public ContentAlignment TextAlign { get; set; }

        /// <summary>Space between the label's edges and its text.</summary>
        public Padding TextInnerPadding { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Whether text that does not fit ends in an ellipsis.</summary>
        public bool AutoEllipsis { get; set; }

        /// <summary>Whether an outline is drawn; kept, no caller turns it on.</summary>
        public bool ShowBorder { get; set; }

        /// <summary>The text's size (only the volume number sizes itself, and it has no padding).</summary>
        protected override Size GetPreferredSize()
        {
            return TextRenderer.MeasureText(Text, Font);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size size = Size;
            Padding padding = TextInnerPadding;
            Rectangle textRect = new Rectangle(padding.Left, padding.Top, size.Width - padding.Horizontal, size.Height - padding.Vertical);
            SkinPaint.DrawText(e.Graphics, Text, Font, ForeColor, textRect, ContentAlignment.TopLeft, TextRenderMode, AutoEllipsis);
            base.OnPaint(e);
        }
    }
}

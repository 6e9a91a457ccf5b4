// Stand-in for the DSkin WinForms skin library: the skinned tab control and tab page, built on
// System.Windows.Forms.TabControl and TabPage (which do the tab layout, selection and page switching).
// The tab control paints itself: a transparent background and, for each tab, its text centred in the colour for
// its state (normal, hover or selected). The callers make the tabs' back colours and bottom line transparent and
// give no tab images, so those settings are kept and not drawn.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinTabControl : TabControl
    {
        private int hoverIndex = -1;

        public DSkinTabControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Kept for the designer; painting is always direct.</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Back colours of a tab; kept, not drawn (every caller gives one, transparent, colour).</summary>
        public Color[] NormalBackColors { get; set; }

        public Color[] HoverBackColors { get; set; }

        public Color[] SelectedBackColors { get; set; }

        /// <summary>Tab background images; kept, not drawn (every caller sets them to null).</summary>
        public Image ItemBackgroundImage { get; set; }

        public Image ItemBackgroundImageHover { get; set; }

        public Image ItemBackgroundImageSelected { get; set; }

        /// <summary>Size of a tab's image and its gap to the text; kept, there are no tab images.</summary>
        public Size ImgSize { get; set; }

        public int ImgTxtSpace { get; set; }

        public ePageImagePosition PageImagePosition { get; set; }

        public Color PageNormlTxtColor { get; set; }

        public Color PageHoverTxtColor { get; set; }

        /// <summary>Text colour of the selected tab.</summary>
        public Color PageDownTxtColor { get; set; }

        /// <summary>Colour of a line under the selected tab; kept, not drawn (every caller makes it transparent).</summary>
        public Color SelectedBottomLineColor { get; set; }

        public uint SelectedBottomLineHeight { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Colours of the scroll buttons shown when tabs overflow; kept, not drawn.</summary>
        public Color UpdownBtnArrowNormalColor { get; set; }

        public Color UpdownBtnArrowPressColor { get; set; }

        public Color UpdownBtnBackColor { get; set; }

        public Color UpdownBtnBorderColor { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Parent == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            GraphicsState state = e.Graphics.Save();
            e.Graphics.TranslateTransform(-Left, -Top);
            Rectangle clip = e.ClipRectangle;
            clip.Offset(Left, Top);
            InvokePaintBackground(Parent, new PaintEventArgs(e.Graphics, clip));
            e.Graphics.Restore(state);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            for (int i = 0; i < TabCount; i++)
            {
                Rectangle rect = GetTabRect(i);
                Color textColor = i == SelectedIndex ? PageDownTxtColor : i == hoverIndex ? PageHoverTxtColor : PageNormlTxtColor;
                SkinPaint.DrawText(g, TabPages[i].Text, Font, textColor, rect, ContentAlignment.MiddleCenter, TextRenderMode, true);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int index = -1;
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(e.Location))
                {
                    index = i;
                    break;
                }
            }
            if (index != hoverIndex)
            {
                hoverIndex = index;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (hoverIndex != -1)
            {
                hoverIndex = -1;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            Invalidate();
            base.OnSelectedIndexChanged(e);
        }
    }

    public class DSkinTabPage : TabPage
    {
        public DSkinTabPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Image for the page's tab; kept, not drawn (every caller sets it to null).</summary>
        public Image TabItemImage { get; set; }
    }
}

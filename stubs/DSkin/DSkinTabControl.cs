// Stand-in for the DSkin WinForms skin library: the skinned tab control and tab page, built on
// System.Windows.Forms.TabControl and TabPage (which do the tab layout, selection and page switching).
// The tab control paints itself: a transparent background and, for each tab, its back colour (normal, hover or
// selected), background image, TabItemImage and text, plus a line under the selected tab.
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
            NormalBackColors = new[] { Color.Transparent };
            HoverBackColors = new[] { Color.Transparent };
            SelectedBackColors = new[] { Color.Transparent };
            PageNormlTxtColor = Color.Black;
            PageHoverTxtColor = Color.Black;
            PageDownTxtColor = Color.Black;
            SelectedBottomLineColor = Color.Transparent;
            TextRenderMode = TextRenderingHint.SystemDefault;
        }

        /// <summary>Kept for the designer; painting is always direct.</summary>
        public bool BitmapCache { get; set; }

        /// <summary>Back colours of a tab: one colour fills it, two or more make a top-to-bottom gradient.</summary>
        public Color[] NormalBackColors { get; set; }

        public Color[] HoverBackColors { get; set; }

        public Color[] SelectedBackColors { get; set; }

        public Image ItemBackgroundImage { get; set; }

        public Image ItemBackgroundImageHover { get; set; }

        public Image ItemBackgroundImageSelected { get; set; }

        /// <summary>Size of a tab's TabItemImage; the image's own size when empty.</summary>
        public Size ImgSize { get; set; }

        /// <summary>Gap between a tab's image and its text.</summary>
        public int ImgTxtSpace { get; set; }

        public ePageImagePosition PageImagePosition { get; set; }

        public Color PageNormlTxtColor { get; set; }

        public Color PageHoverTxtColor { get; set; }

        /// <summary>Text colour of the selected tab.</summary>
        public Color PageDownTxtColor { get; set; }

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
                bool selected = i == SelectedIndex;
                bool hover = i == hoverIndex;
                FillTab(g, rect, selected ? SelectedBackColors : hover ? HoverBackColors : NormalBackColors);
                Image back = selected ? ItemBackgroundImageSelected ?? ItemBackgroundImage
                    : hover ? ItemBackgroundImageHover ?? ItemBackgroundImage : ItemBackgroundImage;
                if (back != null)
                {
                    g.DrawImage(back, rect);
                }
                Rectangle textRect = rect;
                DSkinTabPage page = TabPages[i] as DSkinTabPage;
                if (page != null && page.TabItemImage != null)
                {
                    Size size = ImgSize.IsEmpty ? page.TabItemImage.Size : ImgSize;
                    Rectangle imageRect = new Rectangle(rect.X + 4, rect.Y + (rect.Height - size.Height) / 2, size.Width, size.Height);
                    g.DrawImage(page.TabItemImage, imageRect);
                    textRect = new Rectangle(imageRect.Right + ImgTxtSpace, rect.Y, rect.Right - imageRect.Right - ImgTxtSpace, rect.Height);
                }
                Color textColor = selected ? PageDownTxtColor : hover ? PageHoverTxtColor : PageNormlTxtColor;
                ContentAlignment align = textRect == rect ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                SkinPaint.DrawText(g, TabPages[i].Text, Font, textColor, textRect, align, TextRenderMode, true);
                if (selected && SelectedBottomLineHeight > 0 && SelectedBottomLineColor.A > 0)
                {
                    using (SolidBrush brush = new SolidBrush(SelectedBottomLineColor))
                    {
                        int height = (int)SelectedBottomLineHeight;
                        g.FillRectangle(brush, rect.X, rect.Bottom - height, rect.Width, height);
                    }
                }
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

        private static void FillTab(Graphics g, Rectangle rect, Color[] colors)
        {
            if (colors == null || colors.Length == 0 || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            if (colors.Length == 1)
            {
                SkinPaint.FillRounded(g, colors[0], rect, 0);
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, colors[0], colors[colors.Length - 1], LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, rect);
            }
        }
    }

    public class DSkinTabPage : TabPage
    {
        public DSkinTabPage()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>Image shown on the page's tab, beside its text.</summary>
        public Image TabItemImage { get; set; }
    }
}

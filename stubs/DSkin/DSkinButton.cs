// Stand-in for the DSkin WinForms skin library: the skinned button, a Control that paints itself.
// It shows NormalImage, HoverImage or PressedImage by mouse state (stretched over the button); without an image
// it fills a rounded rectangle in BaseColor, HoverColor or PressColor. Then it draws its Text. A disabled button
// raises no Click or MouseClick.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinButton : Control
    {
        private ControlStates controlState = ControlStates.Normal;
        private Color baseColor = Color.FromArgb(0, 122, 204);
        private Color hoverColor = Color.Empty;
        private Color pressColor = Color.Empty;
        private Color buttonBorderColor = Color.Black;
        private int buttonBorderWidth = 1;
        private bool showButtonBorder;
        private int radius;
        private int textPadding;
        private bool isDrawText = true;
        private Image normalImage, hoverImage, pressedImage;
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        private TextRenderingHint textRenderMode = TextRenderingHint.SystemDefault;

        public DSkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.StandardClick, true);
            BackColor = Color.Transparent;
            Borders = new BorderSet(this);
            DuiBackgroundRender = new BackgroundRender(this);
            Size = new Size(100, 30);
        }

        /// <summary>The visual state; setting it (e.g. back to Normal) repaints the button in that state.</summary>
        public ControlStates ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Color BaseColor { get { return baseColor; } set { baseColor = value; Invalidate(); } }

        /// <summary>Fill while the mouse is over the button; BaseColor when empty.</summary>
        public Color HoverColor { get { return hoverColor; } set { hoverColor = value; Invalidate(); } }

        /// <summary>Fill while the button is pressed; BaseColor when empty.</summary>
        public Color PressColor { get { return pressColor; } set { pressColor = value; Invalidate(); } }

        public Color ButtonBorderColor { get { return buttonBorderColor; } set { buttonBorderColor = value; Invalidate(); } }

        public int ButtonBorderWidth { get { return buttonBorderWidth; } set { buttonBorderWidth = value; Invalidate(); } }

        public bool ShowButtonBorder { get { return showButtonBorder; } set { showButtonBorder = value; Invalidate(); } }

        /// <summary>Corner radius of the fill and border.</summary>
        public int Radius { get { return radius; } set { radius = value; Invalidate(); } }

        /// <summary>Space between the edges and the text.</summary>
        public int TextPadding { get { return textPadding; } set { textPadding = value; Invalidate(); } }

        public bool IsDrawText { get { return isDrawText; } set { isDrawText = value; Invalidate(); } }

        public Image NormalImage { get { return normalImage; } set { normalImage = value; Invalidate(); } }

        public Image HoverImage { get { return hoverImage; } set { hoverImage = value; Invalidate(); } }

        public Image PressedImage { get { return pressedImage; } set { pressedImage = value; Invalidate(); } }

        public ContentAlignment TextAlign { get { return textAlign; } set { textAlign = value; Invalidate(); } }

        public TextRenderingHint TextRenderMode { get { return textRenderMode; } set { textRenderMode = value; Invalidate(); } }

        /// <summary>Colour of a glow around the text; kept, not drawn.</summary>
        public Color EffectColor { get; set; }

        public DialogResult DialogResult { get; set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = ClientRectangle;
            Image image = StateImage();
            if (image != null)
            {
                g.DrawImage(image, rect);
            }
            else
            {
                SkinPaint.FillRounded(g, StateColor(), new Rectangle(0, 0, Width - 1, Height - 1), radius);
            }
            if (showButtonBorder && buttonBorderWidth > 0)
            {
                using (Pen pen = new Pen(buttonBorderColor, buttonBorderWidth))
                {
                    SkinPaint.DrawRounded(g, pen, new Rectangle(0, 0, Width - 1, Height - 1), radius);
                }
            }
            Borders.Draw(g, rect);
            DuiBackgroundRender.DrawBorder(g, rect);
            if (isDrawText)
            {
                Rectangle textRect = Rectangle.Inflate(rect, -textPadding, -textPadding);
                SkinPaint.DrawText(g, Text, Font, ForeColor, textRect, textAlign, textRenderMode, false);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            controlState = ControlStates.Hover;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            controlState = ControlStates.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                controlState = ControlStates.Pressed;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (controlState == ControlStates.Pressed)
            {
                controlState = ClientRectangle.Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (Enabled)
            {
                base.OnClick(e);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (Enabled)
            {
                base.OnMouseClick(e);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            controlState = ControlStates.Normal;
            Invalidate();
            base.OnEnabledChanged(e);
        }

        private Image StateImage()
        {
            switch (controlState)
            {
                case ControlStates.Pressed:
                    return pressedImage ?? hoverImage ?? normalImage;
                case ControlStates.Hover:
                    return hoverImage ?? normalImage;
                default:
                    return normalImage;
            }
        }

        private Color StateColor()
        {
            if (controlState == ControlStates.Pressed && !pressColor.IsEmpty)
            {
                return pressColor;
            }
            if (controlState != ControlStates.Normal && !hoverColor.IsEmpty)
            {
                return hoverColor;
            }
            return baseColor;
        }
    }
}

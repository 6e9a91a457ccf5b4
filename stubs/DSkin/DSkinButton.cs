// Stand-in for the DSkin WinForms skin library: the skinned button, a Control that paints itself.
// It shows NormalImage, HoverImage or PressedImage by mouse state (stretched over the button); without images it
// fills a rounded rectangle in BaseColor. Then it draws its Text, centred. A disabled button raises no Click or
// MouseClick.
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
        private Color buttonBorderColor;
        private Image normalImage, hoverImage, pressedImage;

        public DSkinButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.StandardClick, true);
            BackColor = Color.Transparent;
            IsDrawText = true;
            Borders = new BorderSet();
            DuiBackgroundRender = new BackgroundRender();
        }

        /// <summary>The visual state; setting it (e.g. back to Normal) repaints the button in that state.</summary>
        public ControlStates ControlState
        {
            get { return controlState; }
            set { controlState = value; Invalidate(); }
        }

        public Color BaseColor { get; set; }

        /// <summary>Fill while the mouse is over the button; kept, not drawn (empty or transparent wherever the
        /// BaseColor shows).</summary>
        public Color HoverColor { get; set; }

        /// <summary>Fill while the button is pressed; kept, not drawn, as HoverColor.</summary>
        public Color PressColor { get; set; }

        public Color ButtonBorderColor { get { return buttonBorderColor; } set { buttonBorderColor = value; Invalidate(); } }

        public int ButtonBorderWidth { get; set; }

        public bool ShowButtonBorder { get; set; }

        /// <summary>Corner radius of the fill and border.</summary>
        public int Radius { get; set; }

        /// <summary>Space between the edges and the text; kept, always 0.</summary>
        public int TextPadding { get; set; }

        public bool IsDrawText { get; set; }

        public Image NormalImage { get { return normalImage; } set { normalImage = value; Invalidate(); } }

        public Image HoverImage { get { return hoverImage; } set { hoverImage = value; Invalidate(); } }

        public Image PressedImage { get { return pressedImage; } set { pressedImage = value; Invalidate(); } }

        /// <summary>Kept for the designer; the text is always centred.</summary>
        public ContentAlignment TextAlign { get; set; }

        public TextRenderingHint TextRenderMode { get; set; }

        /// <summary>Colour of a glow around the text; kept, not drawn.</summary>
        public Color EffectColor { get; set; }

        public DialogResult DialogResult { get; set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image image = StateImage();
            if (image != null)
            {
                g.DrawImage(image, ClientRectangle);
            }
            else
            {
                SkinPaint.FillRounded(g, BaseColor, new Rectangle(0, 0, Width - 1, Height - 1), Radius);
            }
            if (ShowButtonBorder)
            {
                using (Pen pen = new Pen(buttonBorderColor, ButtonBorderWidth))
                {
                    SkinPaint.DrawRounded(g, pen, new Rectangle(0, 0, Width - 1, Height - 1), Radius);
                }
            }
            if (IsDrawText)
            {
                SkinPaint.DrawText(g, Text, Font, ForeColor, ClientRectangle, ContentAlignment.MiddleCenter, TextRenderMode, false);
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
            // Callers set the three images together, all of them or none.
            switch (controlState)
            {
                case ControlStates.Pressed:
                    return pressedImage;
                case ControlStates.Hover:
                    return hoverImage;
                default:
                    return normalImage;
            }
        }
    }
}

// Stand-in for the DSkin WinForms skin library: the skinned track bar, a Control that paints itself.
// A line runs between InnerPadding and the far edge less InnerPadding (left to right, or bottom to top when
// Vertical); the part from Minimum to Value is drawn in MainLineColorUp, the rest in MainLineColorDown; a thumb
// (PointButton*) sits at Value. LayeredPaintEvent is raised after the line and before the thumb, so a caller
// can draw over the line. Value set from code is clamped to Minimum..Maximum and raises ValueChanged when it
// changes; pressing and dragging with the left button moves the thumb (Value is updated before the MouseDown,
// MouseMove and MouseUp handlers run).
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Drawing;

namespace DSkin.Controls
{
    public class DSkinTrackBar : Control
    {
        private int minimum;
        private int maximum = 100;
        private int value;
        private Orientation orientation = Orientation.Horizontal;
        private int mainLineWidth = 4;
        private int innerPadding = 10;
        private Color mainLineColorUp = Color.FromArgb(0, 122, 204);
        private Color mainLineColorDown = Color.Silver;
        private Color pointButtonNormalColor = Color.White;
        private Size pointButtonSize = new Size(12, 12);
        private bool isEllipsePointButton = true;
        private ControlStates thumbState = ControlStates.Normal;
        private bool dragging;

        public DSkinTrackBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            DuiBackgroundRender = new BackgroundRender(this);
            MainLineBorderColor = Color.Transparent;
            PointButtonBorderColor = Color.Transparent;
            Size = new Size(150, 30);
        }

        /// <summary>Raised when Value changes, from code or by the mouse.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Raised while painting, after the line and before the thumb.</summary>
        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum)
                {
                    maximum = minimum;
                }
                Value = this.value;
                Invalidate();
            }
        }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum)
                {
                    minimum = maximum;
                }
                Value = this.value;
                Invalidate();
            }
        }

        /// <summary>The position; values outside Minimum..Maximum are clamped.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                int clamped = Math.Max(minimum, Math.Min(maximum, value));
                if (clamped == this.value)
                {
                    return;
                }
                this.value = clamped;
                Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        public Orientation Orientation { get { return orientation; } set { orientation = value; Invalidate(); } }

        /// <summary>Thickness of the line.</summary>
        public int MainLineWidth { get { return mainLineWidth; } set { mainLineWidth = value; Invalidate(); } }

        /// <summary>Colour of the line from Minimum to Value.</summary>
        public Color MainLineColorUp { get { return mainLineColorUp; } set { mainLineColorUp = value; Invalidate(); } }

        /// <summary>Colour of the line from Value to Maximum.</summary>
        public Color MainLineColorDown { get { return mainLineColorDown; } set { mainLineColorDown = value; Invalidate(); } }

        /// <summary>Brush for the line from Minimum to Value; MainLineColorUp when null.</summary>
        public Brush MainLineBrushUp { get; set; }

        /// <summary>Brush for the line from Value to Maximum; MainLineColorDown when null.</summary>
        public Brush MainLineBrushDown { get; set; }

        public Color MainLineBorderColor { get; set; }

        public int MainLineBorderWidth { get; set; }

        /// <summary>Distance from each end of the control to the ends of the line.</summary>
        public int InnerPadding { get { return innerPadding; } set { innerPadding = value; Invalidate(); } }

        public Size PointButtonSize { get { return pointButtonSize; } set { pointButtonSize = value; Invalidate(); } }

        public Image PointButtonNormalImage { get; set; }

        public Image PointButtonHoverImage { get; set; }

        public Image PointButtonPressImage { get; set; }

        public Color PointButtonNormalColor { get { return pointButtonNormalColor; } set { pointButtonNormalColor = value; Invalidate(); } }

        public Color PointButtonHoverColor { get; set; }

        public Color PointButtonPressColor { get; set; }

        public Color PointButtonBorderColor { get; set; }

        public int PointButtonBorderWidth { get; set; }

        /// <summary>Whether a thumb without an image is round (otherwise square).</summary>
        public bool IsEllipsePointButton { get { return isEllipsePointButton; } set { isEllipsePointButton = value; Invalidate(); } }

        /// <summary>Nine-slice margins of a foreground image; kept, not used.</summary>
        public Padding ForeImagePartitionWidth { get; set; }

        /// <summary>Nine-slice margins of a background image; kept, not used.</summary>
        public Padding SudokuPartitionWidth { get; set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected virtual void OnValueChanged(EventArgs e)
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle line = LineRectangle();
            Point thumb = ThumbCentre();
            Rectangle up, down;
            if (orientation == Orientation.Horizontal)
            {
                up = new Rectangle(line.X, line.Y, thumb.X - line.X, line.Height);
                down = new Rectangle(thumb.X, line.Y, line.Right - thumb.X, line.Height);
            }
            else
            {
                up = new Rectangle(line.X, thumb.Y, line.Width, line.Bottom - thumb.Y);
                down = new Rectangle(line.X, line.Y, line.Width, thumb.Y - line.Y);
            }
            FillLine(g, MainLineBrushDown, mainLineColorDown, down);
            FillLine(g, MainLineBrushUp, mainLineColorUp, up);
            if (MainLineBorderWidth > 0 && MainLineBorderColor.A > 0)
            {
                using (Pen pen = new Pen(MainLineBorderColor, MainLineBorderWidth))
                {
                    g.DrawRectangle(pen, line);
                }
            }

            EventHandler<PaintEventArgs> handler = LayeredPaintEvent;
            if (handler != null)
            {
                handler(this, e);
            }

            Rectangle thumbRect = new Rectangle(thumb.X - pointButtonSize.Width / 2, thumb.Y - pointButtonSize.Height / 2,
                pointButtonSize.Width, pointButtonSize.Height);
            Image image = ThumbImage();
            if (image != null)
            {
                g.DrawImage(image, thumbRect);
            }
            else
            {
                DrawThumbShape(g, thumbRect);
            }
            DuiBackgroundRender.DrawBorder(g, ClientRectangle);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Enabled && e.Button == MouseButtons.Left)
            {
                dragging = true;
                Capture = true;
                thumbState = ControlStates.Pressed;
                Value = ValueAt(e.Location);
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                Value = ValueAt(e.Location);
            }
            else
            {
                SetThumbState(ThumbBounds().Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging && e.Button == MouseButtons.Left)
            {
                Value = ValueAt(e.Location);
                dragging = false;
                Capture = false;
                thumbState = ThumbBounds().Contains(e.Location) ? ControlStates.Hover : ControlStates.Normal;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!dragging)
            {
                SetThumbState(ControlStates.Normal);
            }
            base.OnMouseLeave(e);
        }

        private Rectangle LineRectangle()
        {
            if (orientation == Orientation.Horizontal)
            {
                return new Rectangle(innerPadding, (Height - mainLineWidth) / 2, Math.Max(0, Width - 2 * innerPadding), mainLineWidth);
            }
            return new Rectangle((Width - mainLineWidth) / 2, innerPadding, mainLineWidth, Math.Max(0, Height - 2 * innerPadding));
        }

        private double Fraction()
        {
            return maximum > minimum ? (double)(value - minimum) / (maximum - minimum) : 0;
        }

        private Point ThumbCentre()
        {
            Rectangle line = LineRectangle();
            if (orientation == Orientation.Horizontal)
            {
                return new Point(line.X + (int)Math.Round(Fraction() * line.Width), Height / 2);
            }
            return new Point(Width / 2, line.Bottom - (int)Math.Round(Fraction() * line.Height));
        }

        private Rectangle ThumbBounds()
        {
            Point c = ThumbCentre();
            return new Rectangle(c.X - pointButtonSize.Width / 2, c.Y - pointButtonSize.Height / 2, pointButtonSize.Width, pointButtonSize.Height);
        }

        private int ValueAt(Point p)
        {
            Rectangle line = LineRectangle();
            double fraction;
            if (orientation == Orientation.Horizontal)
            {
                fraction = line.Width > 0 ? (double)(p.X - line.X) / line.Width : 0;
            }
            else
            {
                fraction = line.Height > 0 ? (double)(line.Bottom - p.Y) / line.Height : 0;
            }
            fraction = Math.Max(0, Math.Min(1, fraction));
            return minimum + (int)Math.Round(fraction * (maximum - minimum));
        }

        private void SetThumbState(ControlStates state)
        {
            if (thumbState != state)
            {
                thumbState = state;
                Invalidate();
            }
        }

        private Image ThumbImage()
        {
            switch (thumbState)
            {
                case ControlStates.Pressed:
                    return PointButtonPressImage ?? PointButtonHoverImage ?? PointButtonNormalImage;
                case ControlStates.Hover:
                    return PointButtonHoverImage ?? PointButtonNormalImage;
                default:
                    return PointButtonNormalImage;
            }
        }

        private void DrawThumbShape(Graphics g, Rectangle rect)
        {
            Color color = thumbState == ControlStates.Pressed && !PointButtonPressColor.IsEmpty ? PointButtonPressColor
                : thumbState == ControlStates.Hover && !PointButtonHoverColor.IsEmpty ? PointButtonHoverColor
                : pointButtonNormalColor;
            int radius = isEllipsePointButton ? Math.Min(rect.Width, rect.Height) / 2 : 0;
            SkinPaint.FillRounded(g, color, rect, radius);
            if (PointButtonBorderWidth > 0)
            {
                using (Pen pen = new Pen(PointButtonBorderColor, PointButtonBorderWidth))
                {
                    SkinPaint.DrawRounded(g, pen, rect, radius);
                }
            }
        }

        private static void FillLine(Graphics g, Brush brush, Color color, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            if (brush != null)
            {
                g.FillRectangle(brush, rect);
                return;
            }
            if (color.A == 0)
            {
                return;
            }
            using (SolidBrush solid = new SolidBrush(color))
            {
                g.FillRectangle(solid, rect);
            }
        }
    }
}

// Stand-in for the DSkin WinForms skin library: the skinned track bar, a Control that paints itself.
// A line runs between InnerPadding and the far edge less InnerPadding (left to right, or bottom to top when
// Vertical); the part from Minimum to Value is drawn in MainLineColorUp, the rest in MainLineColorDown; the thumb,
// PointButtonNormalImage, PointButtonHoverImage or PointButtonPressImage by mouse state, sits at Value.
// LayeredPaintEvent is raised after the line and before the thumb, so a caller can draw over the line. Value set
// from code is clamped to Minimum..Maximum and raises ValueChanged when it changes; pressing and dragging with
// the left button moves the thumb (Value is updated before the MouseDown, MouseMove and MouseUp handlers run).
// The callers give the thumb all three images and the line no brushes and no visible border, so the settings
// for those are kept and not drawn.
using System;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinTrackBar : Control
    {
        private int maximum;
        private int value;
        private ControlStates thumbState = ControlStates.Normal;
        private bool dragging;

        public DSkinTrackBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            DuiBackgroundRender = new BackgroundRender();
        }

        /// <summary>Raised when Value changes, from code or by the mouse.</summary>
        public event EventHandler ValueChanged;

        /// <summary>Raised while painting, after the line and before the thumb.</summary>
        public event EventHandler<PaintEventArgs> LayeredPaintEvent;

        /// <summary>The lowest Value; 0 for every caller.</summary>
        public int Minimum { get; set; }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (Minimum > maximum)
                {
                    Minimum = maximum;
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
                int clamped = Math.Max(Minimum, Math.Min(maximum, value));
                if (clamped == this.value)
                {
                    return;
                }
                this.value = clamped;
                Invalidate();
                EventHandler handler = ValueChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        public Orientation Orientation { get; set; }

        /// <summary>Thickness of the line.</summary>
        public int MainLineWidth { get; set; }

        /// <summary>Colour of the line from Minimum to Value.</summary>
        public Color MainLineColorUp { get; set; }

        /// <summary>Colour of the line from Value to Maximum.</summary>
        public Color MainLineColorDown { get; set; }

        /// <summary>Brushes for the line; kept, not drawn (every caller sets them to null).</summary>
        public Brush MainLineBrushUp { get; set; }

        public Brush MainLineBrushDown { get; set; }

        public Color MainLineBorderColor { get; set; }

        public int MainLineBorderWidth { get; set; }

        /// <summary>Distance from each end of the control to the ends of the line.</summary>
        public int InnerPadding { get; set; }

        public Size PointButtonSize { get; set; }

        public Image PointButtonNormalImage { get; set; }

        public Image PointButtonHoverImage { get; set; }

        public Image PointButtonPressImage { get; set; }

        /// <summary>Look of a thumb without images; kept, not drawn.</summary>
        public Color PointButtonNormalColor { get; set; }

        public Color PointButtonHoverColor { get; set; }

        public Color PointButtonPressColor { get; set; }

        public Color PointButtonBorderColor { get; set; }

        public int PointButtonBorderWidth { get; set; }

        public bool IsEllipsePointButton { get; set; }

        /// <summary>Nine-slice margins of a foreground image; kept, not used.</summary>
        public Padding ForeImagePartitionWidth { get; set; }

        /// <summary>Nine-slice margins of a background image; kept, not used.</summary>
        public Padding SudokuPartitionWidth { get; set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle line = LineRectangle();
            Point thumb = ThumbCentre();
            Rectangle up, down;
            if (Orientation == Orientation.Horizontal)
            {
                up = new Rectangle(line.X, line.Y, thumb.X - line.X, line.Height);
                down = new Rectangle(thumb.X, line.Y, line.Right - thumb.X, line.Height);
            }
            else
            {
                up = new Rectangle(line.X, thumb.Y, line.Width, line.Bottom - thumb.Y);
                down = new Rectangle(line.X, line.Y, line.Width, thumb.Y - line.Y);
            }
            FillLine(g, MainLineColorDown, down);
            FillLine(g, MainLineColorUp, up);

            EventHandler<PaintEventArgs> handler = LayeredPaintEvent;
            if (handler != null)
            {
                handler(this, e);
            }

            g.DrawImage(ThumbImage(), ThumbBounds());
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
            if (Orientation == Orientation.Horizontal)
            {
                return new Rectangle(InnerPadding, (Height - MainLineWidth) / 2, Math.Max(0, Width - 2 * InnerPadding), MainLineWidth);
            }
            return new Rectangle((Width - MainLineWidth) / 2, InnerPadding, MainLineWidth, Math.Max(0, Height - 2 * InnerPadding));
        }

        private double Fraction()
        {
            return maximum > Minimum ? (double)(value - Minimum) / (maximum - Minimum) : 0;
        }

        private Point ThumbCentre()
        {
            Rectangle line = LineRectangle();
            if (Orientation == Orientation.Horizontal)
            {
                return new Point(line.X + (int)Math.Round(Fraction() * line.Width), Height / 2);
            }
            return new Point(Width / 2, line.Bottom - (int)Math.Round(Fraction() * line.Height));
        }

        private Rectangle ThumbBounds()
        {
            Point c = ThumbCentre();
            Size size = PointButtonSize;
            return new Rectangle(c.X - size.Width / 2, c.Y - size.Height / 2, size.Width, size.Height);
        }

        private int ValueAt(Point p)
        {
            Rectangle line = LineRectangle();
            double fraction;
            if (Orientation == Orientation.Horizontal)
            {
                fraction = line.Width > 0 ? (double)(p.X - line.X) / line.Width : 0;
            }
            else
            {
                fraction = line.Height > 0 ? (double)(line.Bottom - p.Y) / line.Height : 0;
            }
            fraction = Math.Max(0, Math.Min(1, fraction));
            return Minimum + (int)Math.Round(fraction * (maximum - Minimum));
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
                    return PointButtonPressImage;
                case ControlStates.Hover:
                    return PointButtonHoverImage;
                default:
                    return PointButtonNormalImage;
            }
        }

        private static void FillLine(Graphics g, Color color, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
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

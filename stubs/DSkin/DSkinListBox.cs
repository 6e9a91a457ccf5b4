// Stand-in for the DSkin WinForms skin library: the skinned list box, a Control that lays out its DUI Items top
// to bottom (each item's Margin around its Size), paints them and forwards the mouse to them (MouseEnter,
// MouseLeave, MouseClick, tool tips). Value (also InnerScrollBar.Value) is the scroll offset in pixels; the mouse
// wheel and dragging the scroll bar's thumb change it. Of the scroll bar only the thumb is drawn (the callers
// leave its track transparent).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin.Common;
using DSkin.DirectUI;
using DSkin.Drawing;
using DSkin.Secondary;

namespace DSkin.Controls
{
    public class DSkinListBox : Control, ISupportInitialize
    {
        private const int WheelStep = 40;
        private readonly DuiHost duiHost;
        private int scroll;
        private bool thumbHover;
        private int thumbDragOffset = -1;

        public DSkinListBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.Selectable, true);
            Items = new DuiControlCollection(this);
            Items.Changed += (s, e) => Value = scroll;
            InnerScrollBar = new ListScrollBar(this);
            ShowScrollBar = true;
            Borders = new BorderSet();
            DuiBackgroundRender = new BackgroundRender();
            duiHost = new DuiHost(this, Items, Arrange);
        }

        /// <summary>The entries, shown top to bottom.</summary>
        public DuiControlCollection Items { get; private set; }

        public ListScrollBar InnerScrollBar { get; private set; }

        /// <summary>Scroll offset in pixels; clamped to the scrollable range.</summary>
        public int Value
        {
            get { return scroll; }
            set
            {
                int clamped = Math.Max(0, Math.Min(MaxScroll(), value));
                if (clamped != scroll)
                {
                    scroll = clamped;
                    Invalidate();
                }
            }
        }

        /// <summary>Position of the list's top relative to the control (the negative of Value).</summary>
        public int ListTop
        {
            get { return -scroll; }
            set { Value = -value; }
        }

        public bool ShowScrollBar { get; set; }

        public int ScrollBarWidth
        {
            get { return InnerScrollBar.Width; }
            set { InnerScrollBar.Width = value; }
        }

        /// <summary>Kept for the designer; the items draw their own selection.</summary>
        public Color SelectedItemBackColor { get; set; }

        /// <summary>Kept for the designer; the items draw their own selection.</summary>
        public Color SelectedItemForeColor { get; set; }

        public BorderSet Borders { get; private set; }

        public BackgroundRender DuiBackgroundRender { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            duiHost.Paint(g, e.ClipRectangle);
            if (ScrollBarShown())
            {
                Color thumbColor = thumbDragOffset >= 0 ? InnerScrollBar.ScrollBarPressColor
                    : thumbHover ? InnerScrollBar.ScrollBarHoverColor : InnerScrollBar.ScrollBarNormalColor;
                Rectangle thumb = ThumbRectangle();
                SkinPaint.FillRounded(g, thumbColor, thumb, InnerScrollBar.Fillet ? thumb.Width / 2 : 0);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (thumbDragOffset >= 0)
            {
                Rectangle track = TrackRectangle();
                int thumbHeight = ThumbRectangle().Height;
                int room = track.Height - thumbHeight;
                if (room > 0)
                {
                    Value = (int)((long)(e.Y - thumbDragOffset - track.Y) * MaxScroll() / room);
                }
            }
            else
            {
                bool hover = ScrollBarShown() && ThumbRectangle().Contains(e.Location);
                if (hover != thumbHover)
                {
                    thumbHover = hover;
                    Invalidate();
                }
                duiHost.MouseMove(e);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && ScrollBarShown() && TrackRectangle().Contains(e.Location))
            {
                Rectangle thumb = ThumbRectangle();
                if (!thumb.Contains(e.Location))
                {
                    // A click on the track moves the thumb's middle there.
                    thumbDragOffset = thumb.Height / 2;
                    OnMouseMove(e);
                }
                thumbDragOffset = e.Y - ThumbRectangle().Y;
                Capture = true;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (thumbDragOffset >= 0)
            {
                thumbDragOffset = -1;
                Capture = false;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            thumbHover = false;
            duiHost.MouseLeave();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (!(ScrollBarShown() && TrackRectangle().Contains(e.Location)))
            {
                duiHost.MouseClick(e);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Value -= e.Delta / 120 * WheelStep;
            base.OnMouseWheel(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Value = scroll;
        }

        private List<KeyValuePair<DuiBaseControl, Rectangle>> Arrange()
        {
            List<KeyValuePair<DuiBaseControl, Rectangle>> list = new List<KeyValuePair<DuiBaseControl, Rectangle>>();
            int y = -scroll;
            foreach (DuiBaseControl item in Items)
            {
                Padding margin = item.Margin;
                Size size = item.Size;
                list.Add(new KeyValuePair<DuiBaseControl, Rectangle>(item, new Rectangle(margin.Left, y + margin.Top, size.Width, size.Height)));
                y += margin.Vertical + size.Height;
            }
            return list;
        }

        private int ContentHeight()
        {
            int height = 0;
            foreach (DuiBaseControl item in Items)
            {
                height += item.Margin.Vertical + item.Size.Height;
            }
            return height;
        }

        private int MaxScroll()
        {
            return Math.Max(0, ContentHeight() - ClientSize.Height);
        }

        private bool ScrollBarShown()
        {
            return ShowScrollBar && MaxScroll() > 0;
        }

        private Rectangle TrackRectangle()
        {
            int width = InnerScrollBar.Width;
            return new Rectangle(ClientSize.Width - width, 0, width, ClientSize.Height);
        }

        private Rectangle ThumbRectangle()
        {
            Rectangle track = TrackRectangle();
            int content = Math.Max(1, ContentHeight());
            int height = Math.Max(20, (int)((long)track.Height * track.Height / content));
            height = Math.Min(track.Height, height);
            int max = MaxScroll();
            int y = max > 0 ? track.Y + (int)((long)(track.Height - height) * scroll / max) : track.Y;
            return new Rectangle(track.X, y, track.Width, height);
        }
    }
}

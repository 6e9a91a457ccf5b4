// Stand-in for the DSkin WinForms skin library: the light-weight item ("DUI control") that a DSkinListBox or a
// DSkinPanel holds and draws itself. It is not a Control: it has no window; its host paints it, and a list box
// forwards the mouse to it. The callers give every item its text colour and font, and a transparent back colour.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiBaseControl
    {
        private Control hostControl;
        private string text = "";
        private Color foreColor;
        private Font font;
        private Padding margin;
        private Point location;
        private Size size;

        public DuiBaseControl()
        {
            Visible = true;
            Controls = new DuiControlCollection(null);
        }

        public event EventHandler<MouseEventArgs> MouseEnter;

        public event EventHandler MouseLeave;

        public event EventHandler<DuiMouseEventArgs> MouseClick;

        public string Name { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Invalidate(); }
        }

        /// <summary>Shown by the host as a tool tip while the mouse is over the item; empty for none.</summary>
        public string ToolTip { get; set; }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        /// <summary>Kept, not drawn: every caller makes it transparent.</summary>
        public Color BackColor { get; set; }

        public Font Font
        {
            get { return font; }
            set { font = value; Invalidate(); }
        }

        /// <summary>Space around the item; a list box uses it to lay its items out.</summary>
        public Padding Margin
        {
            get { return margin; }
            set { margin = value; Invalidate(); }
        }

        /// <summary>Position inside the host (a panel).</summary>
        public Point Location
        {
            get { return location; }
            set { location = value; Invalidate(); }
        }

        /// <summary>The item's size; when AutoSize is on, the size its content needs.</summary>
        public Size Size
        {
            get { return AutoSize ? GetPreferredSize() : size; }
            set { size = value; }
        }

        public bool AutoSize { get; set; }

        public bool DesignModeCanResize { get; set; }

        /// <summary>Kept; the hosts show every item (no caller hides one).</summary>
        public bool Visible { get; set; }

        /// <summary>Child items; kept, no caller adds any.</summary>
        public DuiControlCollection Controls { get; private set; }

        /// <summary>Asks the host to repaint.</summary>
        public void Invalidate()
        {
            if (hostControl != null && !hostControl.IsDisposed)
            {
                hostControl.Invalidate();
            }
        }

        /// <summary>The size used when AutoSize is on.</summary>
        protected virtual Size GetPreferredSize()
        {
            return size;
        }

        /// <summary>Paints the background; the graphics origin is the item's top-left corner.</summary>
        protected virtual void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>Paints the content; the graphics origin is the item's top-left corner.</summary>
        protected virtual void OnPaint(PaintEventArgs e)
        {
        }

        internal void OnMouseEnter(MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> handler = MouseEnter;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void OnMouseLeave()
        {
            EventHandler handler = MouseLeave;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void OnMouseClick(DuiMouseEventArgs e)
        {
            EventHandler<DuiMouseEventArgs> handler = MouseClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void Attach(Control host)
        {
            hostControl = host;
        }

        /// <summary>Paints the item into bounds (host coordinates).</summary>
        internal void PaintIn(Graphics g, Rectangle bounds)
        {
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(bounds.X, bounds.Y);
            Rectangle local = new Rectangle(Point.Empty, bounds.Size);
            g.IntersectClip(local);
            PaintEventArgs e = new PaintEventArgs(g, local);
            OnPaintBackground(e);
            OnPaint(e);
            g.Restore(state);
        }
    }

    /// <summary>Arguments of a click on a DUI item; X and Y are relative to the item.</summary>
    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    /// <summary>The items of a host control; adding or clearing them repaints the host.</summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly Control hostControl;

        internal DuiControlCollection(Control host)
        {
            hostControl = host;
        }

        internal event EventHandler Changed;

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            item.Attach(hostControl);
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl item in this)
            {
                item.Attach(null);
            }
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            if (hostControl != null && !hostControl.IsDisposed)
            {
                hostControl.Invalidate();
            }
        }
    }
}

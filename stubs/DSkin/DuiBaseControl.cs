// Stand-in for the DSkin WinForms skin library: the light-weight item ("DUI control") that a DSkinListBox or a
// DSkinPanel holds and draws itself. It is not a Control: it has no window; its host paints it and forwards
// the mouse to it.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiBaseControl
    {
        private Control hostControl;
        private DuiBaseControl parentItem;
        private string text = "";
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Transparent;
        private Font font;
        private Padding margin = new Padding(3);
        private Point location;
        private Size size = new Size(100, 23);
        private bool autoSize;
        private bool visible = true;

        public DuiBaseControl()
        {
            Controls = new DuiControlCollection(this);
        }

        public event EventHandler<MouseEventArgs> MouseEnter;

        public event EventHandler MouseLeave;

        public event EventHandler<DuiMouseEventArgs> MouseClick;

        public string Name { get; set; }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? ""; Invalidate(); }
        }

        /// <summary>Shown by the host as a tool tip while the mouse is over the item; empty for none.</summary>
        public string ToolTip { get; set; }

        /// <summary>The text colour; the host's when not set.</summary>
        public Color ForeColor
        {
            get
            {
                if (!foreColor.IsEmpty)
                {
                    return foreColor;
                }
                Control host = HostControl;
                return host != null ? host.ForeColor : Control.DefaultForeColor;
            }
            set { foreColor = value; Invalidate(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        /// <summary>The text font; the host's when not set.</summary>
        public Font Font
        {
            get
            {
                if (font != null)
                {
                    return font;
                }
                Control host = HostControl;
                return host != null ? host.Font : Control.DefaultFont;
            }
            set { font = value; Invalidate(); }
        }

        /// <summary>Space around the item; a list box uses it to lay its items out.</summary>
        public Padding Margin
        {
            get { return margin; }
            set { margin = value; Invalidate(); }
        }

        /// <summary>Position inside the host (a panel) or inside the parent item.</summary>
        public Point Location
        {
            get { return location; }
            set { location = value; Invalidate(); }
        }

        /// <summary>The item's size; when AutoSize is on, the size its content needs.</summary>
        public Size Size
        {
            get { return autoSize ? GetPreferredSize() : size; }
            set { size = value; Invalidate(); }
        }

        public virtual bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; Invalidate(); }
        }

        public bool DesignModeCanResize { get; set; }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Invalidate(); }
        }

        /// <summary>Child items, drawn inside this item at their Location.</summary>
        public DuiControlCollection Controls { get; private set; }

        /// <summary>The control that draws this item (through its parent items), or null while detached.</summary>
        protected Control HostControl
        {
            get { return parentItem != null ? parentItem.HostControl : hostControl; }
        }

        /// <summary>Asks the host to repaint.</summary>
        public void Invalidate()
        {
            Control host = HostControl;
            if (host != null && !host.IsDisposed)
            {
                host.Invalidate();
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
            if (backColor.A == 0)
            {
                return;
            }
            using (SolidBrush brush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
            }
        }

        /// <summary>Paints the content; the graphics origin is the item's top-left corner.</summary>
        protected virtual void OnPaint(PaintEventArgs e)
        {
        }

        protected virtual void OnMouseEnter(MouseEventArgs e)
        {
            EventHandler<MouseEventArgs> handler = MouseEnter;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnMouseLeave(EventArgs e)
        {
            EventHandler handler = MouseLeave;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnMouseClick(DuiMouseEventArgs e)
        {
            EventHandler<DuiMouseEventArgs> handler = MouseClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        internal void Attach(Control host, DuiBaseControl parent)
        {
            hostControl = host;
            parentItem = parent;
        }

        /// <summary>Paints the item and its children into bounds (host coordinates).</summary>
        internal void PaintIn(Graphics g, Rectangle bounds)
        {
            System.Drawing.Drawing2D.GraphicsState state = g.Save();
            g.TranslateTransform(bounds.X, bounds.Y);
            Rectangle local = new Rectangle(Point.Empty, bounds.Size);
            g.IntersectClip(local);
            PaintEventArgs e = new PaintEventArgs(g, local);
            OnPaintBackground(e);
            OnPaint(e);
            foreach (DuiBaseControl child in Controls)
            {
                if (child.Visible)
                {
                    child.PaintIn(g, new Rectangle(child.Location, child.Size));
                }
            }
            g.Restore(state);
        }

        internal void RaiseMouseEnter(MouseEventArgs e)
        {
            OnMouseEnter(e);
        }

        internal void RaiseMouseLeave()
        {
            OnMouseLeave(EventArgs.Empty);
        }

        internal void RaiseMouseClick(DuiMouseEventArgs e)
        {
            OnMouseClick(e);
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

    /// <summary>The items of a host control or the children of an item; changes repaint the host.</summary>
    public class DuiControlCollection : Collection<DuiBaseControl>
    {
        private readonly Control hostControl;
        private readonly DuiBaseControl parentItem;

        internal DuiControlCollection(Control host)
        {
            hostControl = host;
        }

        internal DuiControlCollection(DuiBaseControl parent)
        {
            parentItem = parent;
        }

        internal event EventHandler Changed;

        protected override void InsertItem(int index, DuiBaseControl item)
        {
            item.Attach(hostControl, parentItem);
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void SetItem(int index, DuiBaseControl item)
        {
            this[index].Attach(null, null);
            item.Attach(hostControl, parentItem);
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Attach(null, null);
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (DuiBaseControl item in this)
            {
                item.Attach(null, null);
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
            if (parentItem != null)
            {
                parentItem.Invalidate();
            }
            else if (hostControl != null && !hostControl.IsDisposed)
            {
                hostControl.Invalidate();
            }
        }
    }
}

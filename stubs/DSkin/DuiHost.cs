// Stand-in for the DSkin WinForms skin library: the part of a DSkinListBox that paints its DUI items and forwards
// the mouse to them: MouseEnter/MouseLeave as the pointer moves from item to item, MouseClick on a click, and the
// item's ToolTip while hovering.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    internal sealed class DuiHost
    {
        private readonly Control owner;
        private readonly Func<List<KeyValuePair<DuiBaseControl, Rectangle>>> arrange;
        private DuiBaseControl hovered;
        private ToolTip toolTip;

        /// <param name="arrange">Lists the visible items with their bounds in the owner's client coordinates.</param>
        public DuiHost(Control owner, DuiControlCollection items, Func<List<KeyValuePair<DuiBaseControl, Rectangle>>> arrange)
        {
            this.owner = owner;
            this.arrange = arrange;
            items.Changed += (s, e) =>
            {
                if (hovered != null && !items.Contains(hovered))
                {
                    hovered = null;
                    SetToolTip(null);
                }
            };
        }

        public void Paint(Graphics g, Rectangle clip)
        {
            foreach (KeyValuePair<DuiBaseControl, Rectangle> pair in arrange())
            {
                if (pair.Value.IntersectsWith(clip))
                {
                    pair.Key.PaintIn(g, pair.Value);
                }
            }
        }

        public void MouseMove(MouseEventArgs e)
        {
            Rectangle bounds;
            DuiBaseControl item = ItemAt(e.Location, out bounds);
            if (item == hovered)
            {
                return;
            }
            DuiBaseControl old = hovered;
            hovered = item;
            if (old != null)
            {
                old.OnMouseLeave();
            }
            if (item != null)
            {
                item.OnMouseEnter(new MouseEventArgs(e.Button, e.Clicks, e.X - bounds.X, e.Y - bounds.Y, e.Delta));
            }
            SetToolTip(item);
            owner.Invalidate();
        }

        public void MouseLeave()
        {
            DuiBaseControl old = hovered;
            hovered = null;
            SetToolTip(null);
            if (old != null)
            {
                old.OnMouseLeave();
                owner.Invalidate();
            }
        }

        public void MouseClick(MouseEventArgs e)
        {
            Rectangle bounds;
            DuiBaseControl item = ItemAt(e.Location, out bounds);
            if (item != null)
            {
                item.OnMouseClick(new DuiMouseEventArgs(e.Button, e.Clicks, e.X - bounds.X, e.Y - bounds.Y, e.Delta));
                owner.Invalidate();
            }
        }

        private DuiBaseControl ItemAt(Point p, out Rectangle bounds)
        {
            List<KeyValuePair<DuiBaseControl, Rectangle>> items = arrange();
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].Value.Contains(p))
                {
                    bounds = items[i].Value;
                    return items[i].Key;
                }
            }
            bounds = Rectangle.Empty;
            return null;
        }

        private void SetToolTip(DuiBaseControl item)
        {
            string text = item != null ? item.ToolTip : null;
            if (toolTip == null)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                toolTip = new ToolTip();
                owner.Disposed += (s, e) => toolTip.Dispose();
            }
            toolTip.SetToolTip(owner, text ?? "");
        }
    }
}

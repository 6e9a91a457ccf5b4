// Stand-in for the DSkin WinForms skin library: the scroll bar drawn inside a DSkinListBox (its InnerScrollBar).
// Value is the list's scroll offset in pixels; setting it scrolls the list.
using System.Drawing;
using DSkin.Controls;

namespace DSkin.Secondary
{
    public class ListScrollBar
    {
        private readonly DSkinListBox owner;
        private int width = 12;

        internal ListScrollBar(DSkinListBox owner)
        {
            this.owner = owner;
            BackColor = Color.Transparent;
            ScrollBarNormalColor = Color.FromArgb(120, 128, 128, 128);
            ScrollBarHoverColor = Color.FromArgb(160, 128, 128, 128);
            ScrollBarPressColor = Color.FromArgb(200, 128, 128, 128);
            ShowArrow = true;
        }

        /// <summary>Scroll offset of the list, in pixels from its top.</summary>
        public int Value
        {
            get { return owner.Value; }
            set { owner.Value = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; owner.Invalidate(); }
        }

        /// <summary>Whether arrow buttons are shown; kept, the bar has none.</summary>
        public bool ShowArrow { get; set; }

        /// <summary>Whether the thumb has round ends.</summary>
        public bool Fillet { get; set; }

        public Color BackColor { get; set; }

        public Color ScrollBarNormalColor { get; set; }

        public Color ScrollBarHoverColor { get; set; }

        public Color ScrollBarPressColor { get; set; }
    }
}

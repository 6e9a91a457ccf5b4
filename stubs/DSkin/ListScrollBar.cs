// Stand-in for the DSkin WinForms skin library: the scroll bar drawn inside a DSkinListBox (its InnerScrollBar).
// Value is the list's scroll offset in pixels; setting it scrolls the list. Lists that the callers do not style
// (and that overflow once the form is scaled to its font) keep the grey, square thumb set here.
using System.Drawing;
using DSkin.Controls;

namespace DSkin.Secondary
{
    public class ListScrollBar
    {
        private readonly DSkinListBox owner;

        internal ListScrollBar(DSkinListBox owner)
        {
            this.owner = owner;
            ScrollBarNormalColor = Color.FromArgb(120, 128, 128, 128);
            ScrollBarHoverColor = Color.FromArgb(160, 128, 128, 128);
            ScrollBarPressColor = Color.FromArgb(200, 128, 128, 128);
        }

        /// <summary>Scroll offset of the list, in pixels from its top.</summary>
        public int Value
        {
            get { return owner.Value; }
            set { owner.Value = value; }
        }

        public int Width { get; set; }

        /// <summary>Whether arrow buttons are shown; kept, the bar has none.</summary>
        public bool ShowArrow { get; set; }

        /// <summary>Whether the thumb has round ends.</summary>
        public bool Fillet { get; set; }

        /// <summary>Colour of the track; kept, not drawn (the callers make it transparent or leave it unset).</summary>
        public Color BackColor { get; set; }

        public Color ScrollBarNormalColor { get; set; }

        public Color ScrollBarHoverColor { get; set; }

        public Color ScrollBarPressColor { get; set; }
    }
}

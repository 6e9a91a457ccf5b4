// Stand-in for the DSkin WinForms skin library: the border and background settings that skinned controls expose
// (a control's Borders and DuiBackgroundRender). The player window gives its borders no width and its outlines
// no visible colour or width, so nothing here draws; only Radius is read, by DSkinLabel and DSkinPanel.
using System.Drawing;

namespace DSkin.Common
{
    /// <summary>Per-side border colours and widths; kept, not drawn (every width is 0).</summary>
    public class BorderSet
    {
        public Color AllColor { get; set; }

        public int AllWidth { get; set; }

        public Color LeftColor { get; set; }
        public Color TopColor { get; set; }
        public Color RightColor { get; set; }
        public Color BottomColor { get; set; }

        public int LeftWidth { get; set; }
        public int TopWidth { get; set; }
        public int RightWidth { get; set; }
        public int BottomWidth { get; set; }
    }

    /// <summary>Corner radius of a control's background and an outline around it (kept, not drawn).</summary>
    public class BackgroundRender
    {
        public Color BorderColor { get; set; }

        public int BorderWidth { get; set; }

        /// <summary>Corner radius of the background, in pixels; 0 for square corners.</summary>
        public int Radius { get; set; }

        public bool RenderBorders { get; set; }
    }
}

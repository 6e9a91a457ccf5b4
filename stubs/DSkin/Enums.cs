// Stand-in for the DSkin WinForms skin library: the enums that the player window names.

namespace DSkin
{
    /// <summary>How a form caption is shown.</summary>
    public enum TextShowModes
    {
        Line
    }
}

namespace DSkin.DirectUI
{
    /// <summary>The visual state of a skinned button.</summary>
    public enum ControlStates
    {
        Normal,
        Hover,
        Pressed
    }
}

namespace DSkin.Controls
{
    /// <summary>Where a tab's image sits beside its text.</summary>
    public enum ePageImagePosition
    {
        Left
    }
}

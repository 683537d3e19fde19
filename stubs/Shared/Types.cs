// Stand-in for the maker's cross-platform UI framework (namespace Shared): event arguments and enums.
using System;

namespace Shared
{
    public class MouseEventArgs : EventArgs
    {
        public float X;
        public float Y;
    }

    public class FocusEventArgs : EventArgs
    {
        public bool Focus;
    }

    /// <summary>Where a view sits in its parent.</summary>
    [Flags]
    public enum Gravity
    {
        Left = 1,
        Right = 2,
        CenterHorizontal = 4,
        Top = 8,
        Bottom = 16,
        CenterVertical = 32,
        Center = CenterHorizontal | CenterVertical,
        TopCenter = Top | CenterHorizontal,
        BottomCenter = Bottom | CenterHorizontal,
        BottomLeft = Bottom | Left,
        BottomRight = Bottom | Right,
    }

    /// <summary>Where the text sits in its view.</summary>
    [Flags]
    public enum TextAlignment
    {
        Left = 1,
        Right = 2,
        CenterHorizontal = 4,
        Top = 8,
        Bottom = 16,
        CenterVertical = 32,
        Center = CenterHorizontal | CenterVertical,
        CenterLeft = CenterVertical | Left,
        CenterRight = CenterVertical | Right,
        TopLeft = Top | Left,
        TopRight = Top | Right,
        BottomLeft = Bottom | Left,
        BottomRight = Bottom | Right,
        BottomCenter = Bottom | CenterHorizontal,
    }

    /// <summary>Sizes with a meaning: a view as wide (or high) as its parent.</summary>
    public static class LayoutParams
    {
        public const int MatchParent = -1;
    }

    /// <summary>The phone's system.</summary>
    public enum Device
    {
        Android,
    }

    /// <summary>Which side a Tip points to.</summary>
    public enum AMPopTipDirection
    {
        None,
        Up,
        Down,
        Left,
        Right,
        Top,
        Bottom,
    }
}

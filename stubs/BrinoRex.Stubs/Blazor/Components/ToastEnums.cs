/*
 * Stand-in for the library's toast enums: the look of a toast and the corner or edge of the
 * window its host shows it at.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>The look of a toast.</summary>
public enum ToastAppearance
{
    /// <summary>A plain notice.</summary>
    Neutral,
    /// <summary>An accented notice.</summary>
    Accent,
    /// <summary>A success.</summary>
    Success,
    /// <summary>A warning.</summary>
    Warning,
    /// <summary>An error.</summary>
    Error,
    /// <summary>A danger notice.</summary>
    Danger
}

/// <summary>Where the toast host shows a toast.</summary>
public enum ToastPosition
{
    /// <summary>Top right corner.</summary>
    TopRight,
    /// <summary>Top centre.</summary>
    TopCenter,
    /// <summary>Top left corner.</summary>
    TopLeft,
    /// <summary>Bottom right corner.</summary>
    BottomRight,
    /// <summary>Bottom centre.</summary>
    BottomCenter,
    /// <summary>Bottom left corner.</summary>
    BottomLeft
}

/*
 * Stand-in for the library's AvatarShape: the outline of an avatar.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>The outline of an avatar.</summary>
public enum AvatarShape
{
    /// <summary>A circle.</summary>
    Circular,
    /// <summary>A square with rounded corners.</summary>
    Square
}

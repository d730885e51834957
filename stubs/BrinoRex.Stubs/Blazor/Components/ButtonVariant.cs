/*
 * Stand-in for the library's ButtonVariant: the button variant the theme test page names.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// A button's variant.
/// </summary>
public enum ButtonVariant
{
    /// <summary>Drawn with an outline.</summary>
    Outlined,
}

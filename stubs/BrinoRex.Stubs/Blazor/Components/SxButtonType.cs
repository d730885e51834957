/*
 * Stand-in for the library's SxButtonType: the HTML type a button renders with.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// The type attribute of a button.
/// </summary>
public enum SxButtonType
{
    /// <summary>A plain button.</summary>
    Button,
    /// <summary>Submits its form.</summary>
    Submit,
    /// <summary>Resets its form.</summary>
    Reset,
}

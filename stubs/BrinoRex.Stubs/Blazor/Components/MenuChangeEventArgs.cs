/*
 * Stand-in for the library's MenuChangeEventArgs: what a menu hands its OnMenuChanged callback
 * when one of its items is picked (the item's id, text and value).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// The item picked in a menu.
/// </summary>
public class MenuChangeEventArgs : EventArgs
{
    /// <summary>The picked item's id, where it has one.</summary>
    public string? Id { get; set; }

    /// <summary>The picked item's text.</summary>
    public string? Text { get; set; }

    /// <summary>The picked item's value.</summary>
    public object? Value { get; set; }
}

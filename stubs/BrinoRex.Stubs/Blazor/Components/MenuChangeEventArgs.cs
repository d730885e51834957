/*
 * Stand-in for the library's MenuChangeEventArgs: what SxMenu raises through OnMenuChanged when
 * one of its items is chosen.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// The menu item that was chosen.
/// </summary>
public class MenuChangeEventArgs
{
    /// <summary>The item's id: its Value, else its Text.</summary>
    public string? Id { get; set; }

    /// <summary>The item's text.</summary>
    public string? Text { get; set; }

    /// <summary>The item's value.</summary>
    public object? Value { get; set; }
}

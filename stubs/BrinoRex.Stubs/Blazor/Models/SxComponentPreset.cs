/*
 * Stand-in for the library's SxComponentPreset: a named set of property values for a component.
 */
namespace BrinoRex.Blazor.Models;

/// <summary>
/// A named preset of a component's property values.
/// </summary>
public class SxComponentPreset
{
    /// <summary>The preset's name.</summary>
    public string Name { get; set; } = "";
    /// <summary>A short description of the preset.</summary>
    public string? Description { get; set; }
    /// <summary>The property values, by property name.</summary>
    public Dictionary<string, object?> Values { get; set; } = new();
}

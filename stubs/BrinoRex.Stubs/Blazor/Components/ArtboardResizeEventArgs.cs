/*
 * Stand-in for the library's ArtboardResizeEventArgs: the size an artboard reports when it is
 * resized.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// The artboard's new size, in pixels.
/// </summary>
public class ArtboardResizeEventArgs
{
    /// <summary>The new width.</summary>
    public double Width { get; set; }
    /// <summary>The new height.</summary>
    public double Height { get; set; }
}

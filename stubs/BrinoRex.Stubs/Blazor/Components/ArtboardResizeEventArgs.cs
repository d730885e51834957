/*
 * Stand-in for the library's ArtboardResizeEventArgs: the size SxArtboard reports through OnResize.
 * (Placeholder so the navigation pages compile; the playground family owns SxArtboard.)
 */
namespace BrinoRex.Blazor.Components;

/// <summary>The artboard's new size.</summary>
public class ArtboardResizeEventArgs
{
    /// <summary>The width in pixels.</summary>
    public double Width { get; set; }

    /// <summary>The height in pixels.</summary>
    public double Height { get; set; }
}

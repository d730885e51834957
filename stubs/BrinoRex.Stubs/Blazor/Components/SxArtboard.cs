/*
 * Stand-in for the library's SxArtboard component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxArtboard.
/// </summary>
public partial class SxArtboard : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-artboard";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The ContentMode that callers set.</summary>
    [Parameter] public ArtboardContentMode ContentMode { get; set; }
    /// <summary>The DefaultHeight that callers set.</summary>
    [Parameter] public double DefaultHeight { get; set; }
    /// <summary>The DefaultWidth that callers set.</summary>
    [Parameter] public double DefaultWidth { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The MinHeight that callers set.</summary>
    [Parameter] public double MinHeight { get; set; }
    /// <summary>The MinWidth that callers set.</summary>
    [Parameter] public double MinWidth { get; set; }
    /// <summary>The OnResize that callers set.</summary>
    [Parameter] public EventCallback<ArtboardResizeEventArgs> OnResize { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
}

/*
 * Stand-in for the library's SxSection component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSection.
/// </summary>
public partial class SxSection : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-section";

    /// <summary>The Background that callers set.</summary>
    [Parameter] public string Background { get; set; }
    /// <summary>The Bleed that callers set.</summary>
    [Parameter] public bool Bleed { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The Fill that callers set.</summary>
    [Parameter] public bool Fill { get; set; }
    /// <summary>The GutterSize that callers set.</summary>
    [Parameter] public ControlSize GutterSize { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
}

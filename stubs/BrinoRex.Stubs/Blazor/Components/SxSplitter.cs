/*
 * Stand-in for the library's SxSplitter component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSplitter.
/// </summary>
public partial class SxSplitter : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-splitter";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SplitterAppearance Appearance { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public StackOrientation Orientation { get; set; }
    /// <summary>The Panel1 that callers set.</summary>
    [Parameter] public RenderFragment Panel1 { get; set; }
    /// <summary>The Panel2 that callers set.</summary>
    [Parameter] public RenderFragment Panel2 { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public double Position { get; set; }
    /// <summary>The PositionChanged that callers set.</summary>
    [Parameter] public EventCallback<double> PositionChanged { get; set; }
}

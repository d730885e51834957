/*
 * Stand-in for the library's SxStack component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxStack.
/// </summary>
public partial class SxStack : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-stack";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Gap that callers set.</summary>
    [Parameter] public ControlSize Gap { get; set; }
    /// <summary>The GapValue that callers set.</summary>
    [Parameter] public string GapValue { get; set; }
    /// <summary>The HorizontalAlignment that callers set.</summary>
    [Parameter] public HorizontalAlignment HorizontalAlignment { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public StackOrientation Orientation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The VerticalAlignment that callers set.</summary>
    [Parameter] public VerticalAlignment VerticalAlignment { get; set; }
    /// <summary>The Wrap that callers set.</summary>
    [Parameter] public bool Wrap { get; set; }
    /// <summary>The onclick that callers set.</summary>
    [Parameter] public EventCallback<MouseEventArgs> onclick { get; set; }
}

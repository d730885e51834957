/*
 * Stand-in for the library's SxProgressRing component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxProgressRing.
/// </summary>
public partial class SxProgressRing : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-progress-ring";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Max that callers set.</summary>
    [Parameter] public double Max { get; set; }
    /// <summary>The Min that callers set.</summary>
    [Parameter] public double Min { get; set; }
    /// <summary>The Paused that callers set.</summary>
    [Parameter] public bool Paused { get; set; }
    /// <summary>The Size that callers set.</summary>
    [Parameter] public string Size { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public double? Value { get; set; }
}

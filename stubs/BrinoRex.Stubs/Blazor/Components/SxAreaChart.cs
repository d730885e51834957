/*
 * Stand-in for the library's SxAreaChart component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAreaChart.
/// </summary>
public partial class SxAreaChart : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-area-chart";

    /// <summary>The AreaOpacity that callers set.</summary>
    [Parameter] public double AreaOpacity { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The Data that callers set.</summary>
    [Parameter] public object? Data { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The Labels that callers set.</summary>
    [Parameter] public string[] Labels { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The ShowSymbol that callers set.</summary>
    [Parameter] public bool ShowSymbol { get; set; }
    /// <summary>The Smooth that callers set.</summary>
    [Parameter] public bool Smooth { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string? Title { get; set; }
}

/*
 * Stand-in for the library's SxRadarChart component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxRadarChart.
/// </summary>
public partial class SxRadarChart : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-radar-chart";

    /// <summary>The ChartTitle that callers set.</summary>
    [Parameter] public string ChartTitle { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string? Title { get; set; }
}

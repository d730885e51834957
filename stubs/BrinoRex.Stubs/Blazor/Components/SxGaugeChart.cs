/*
 * Stand-in for the library's SxGaugeChart component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGaugeChart.
/// </summary>
public partial class SxGaugeChart : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-gauge-chart";

    /// <summary>The ChartTitle that callers set.</summary>
    [Parameter] public string ChartTitle { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The DataName that callers set.</summary>
    [Parameter] public string DataName { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The EndAngle that callers set.</summary>
    [Parameter] public int EndAngle { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The Max that callers set.</summary>
    [Parameter] public double Max { get; set; }
    /// <summary>The Min that callers set.</summary>
    [Parameter] public double Min { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The ShowProgress that callers set.</summary>
    [Parameter] public bool ShowProgress { get; set; }
    /// <summary>The SplitNumber that callers set.</summary>
    [Parameter] public int SplitNumber { get; set; }
    /// <summary>The StartAngle that callers set.</summary>
    [Parameter] public int StartAngle { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public double Value { get; set; }
}

/*
 * Stand-in for the library's SxBarChart component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBarChart.
/// </summary>
public partial class SxBarChart : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-bar-chart";

    /// <summary>The BarWidth that callers set.</summary>
    [Parameter] public string BarWidth { get; set; }
    /// <summary>The BorderRadius that callers set.</summary>
    [Parameter] public int BorderRadius { get; set; }
    /// <summary>The ChartTitle that callers set.</summary>
    [Parameter] public string ChartTitle { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Data that callers set.</summary>
    [Parameter] public double[] Data { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Horizontal that callers set.</summary>
    [Parameter] public bool Horizontal { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The LabelPosition that callers set.</summary>
    [Parameter] public string LabelPosition { get; set; }
    /// <summary>The Labels that callers set.</summary>
    [Parameter] public string[] Labels { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The ShowLabel that callers set.</summary>
    [Parameter] public bool ShowLabel { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}

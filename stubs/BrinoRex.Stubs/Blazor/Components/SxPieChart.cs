/*
 * Stand-in for the library's SxPieChart component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPieChart.
/// </summary>
public partial class SxPieChart : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-pie-chart";

    /// <summary>The ChartTitle that callers set.</summary>
    [Parameter] public string ChartTitle { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Data that callers set.</summary>
    [Parameter] public object? Data { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The InnerRadius that callers set.</summary>
    [Parameter] public string InnerRadius { get; set; }
    /// <summary>The LabelPosition that callers set.</summary>
    [Parameter] public string LabelPosition { get; set; }
    /// <summary>The Labels that callers set.</summary>
    [Parameter] public string[] Labels { get; set; }
    /// <summary>The Options that callers set.</summary>
    [Parameter] public object? Options { get; set; }
    /// <summary>The Radius that callers set.</summary>
    [Parameter] public string Radius { get; set; }
    /// <summary>The RoseType that callers set.</summary>
    [Parameter] public bool RoseType { get; set; }
    /// <summary>The ShowLabel that callers set.</summary>
    [Parameter] public bool ShowLabel { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
}

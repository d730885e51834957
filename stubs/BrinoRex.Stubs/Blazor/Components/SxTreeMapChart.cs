/*
 * Stand-in for the library's SxTreeMapChart, the tree map chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTreeMapChart.
/// </summary>
public partial class SxTreeMapChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tree-map-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>Engine options (series, data, nodes, links ...) that carry the chart's data.</summary>
    [Parameter] public object? Options { get; set; }
}

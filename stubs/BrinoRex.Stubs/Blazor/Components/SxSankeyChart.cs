/*
 * Stand-in for the library's SxSankeyChart, the sankey chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSankeyChart.
/// </summary>
public partial class SxSankeyChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-sankey-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>Engine options (series, data, nodes, links ...) that carry the chart's data.</summary>
    [Parameter] public object? Options { get; set; }
}

/*
 * Stand-in for the library's SxParallelChart, the parallel coordinates chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxParallelChart.
/// </summary>
public partial class SxParallelChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-parallel-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>Engine options (series, data, nodes, links ...) that carry the chart's data.</summary>
    [Parameter] public object? Options { get; set; }
}

/*
 * Stand-in for the library's SxLinesChart, the lines (flow) chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLinesChart.
/// </summary>
public partial class SxLinesChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-lines-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Engine options (series, geo ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }
}

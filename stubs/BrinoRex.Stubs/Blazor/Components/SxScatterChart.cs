/*
 * Stand-in for the library's SxScatterChart, the scatter chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxScatterChart.
/// </summary>
public partial class SxScatterChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-scatter-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Point symbol.</summary>
    [Parameter] public string? Symbol { get; set; } = "circle";

    /// <summary>Size of the point symbols.</summary>
    [Parameter] public int SymbolSize { get; set; } = 10;
}

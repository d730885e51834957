/*
 * Stand-in for the library's SxLineChart, the line chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLineChart.
/// </summary>
public partial class SxLineChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-line-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Fills the area under the line.</summary>
    [Parameter] public bool AreaStyle { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>The values, one per label.</summary>
    [Parameter] public double[] Data { get; set; } = [];

    /// <summary>The category labels.</summary>
    [Parameter] public string[] Labels { get; set; } = [];

    /// <summary>Width of the line.</summary>
    [Parameter] public int LineWidth { get; set; } = 2;

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Shows a symbol on each point.</summary>
    [Parameter] public bool ShowSymbol { get; set; } = true;

    /// <summary>Draws the line smooth.</summary>
    [Parameter] public bool Smooth { get; set; }

    /// <summary>Size of the point symbols.</summary>
    [Parameter] public int SymbolSize { get; set; } = 4;
}

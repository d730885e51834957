/*
 * Stand-in for the library's SxAreaChart, the area chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAreaChart.
/// </summary>
public partial class SxAreaChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-area-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Opacity of the filled area.</summary>
    [Parameter] public double AreaOpacity { get; set; } = 0.7;

    /// <summary>The values, one per label.</summary>
    [Parameter] public double[] Data { get; set; } = [];

    /// <summary>The category labels.</summary>
    [Parameter] public string[] Labels { get; set; } = [];

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Shows a symbol on each point.</summary>
    [Parameter] public bool ShowSymbol { get; set; }

    /// <summary>Draws the line smooth.</summary>
    [Parameter] public bool Smooth { get; set; } = true;
}

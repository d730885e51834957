/*
 * Stand-in for the library's SxBarChart, the bar chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBarChart.
/// </summary>
public partial class SxBarChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-bar-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Width of the bars, such as 40% or 20.</summary>
    [Parameter] public string? BarWidth { get; set; }

    /// <summary>Corner radius of the bars.</summary>
    [Parameter] public int BorderRadius { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>The values, one per label.</summary>
    [Parameter] public double[] Data { get; set; } = [];

    /// <summary>Lays the bars out horizontally.</summary>
    [Parameter] public bool Horizontal { get; set; }

    /// <summary>Where value labels sit.</summary>
    [Parameter] public string? LabelPosition { get; set; } = "top";

    /// <summary>The category labels.</summary>
    [Parameter] public string[] Labels { get; set; } = [];

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Shows the value labels.</summary>
    [Parameter] public bool ShowLabel { get; set; }
}

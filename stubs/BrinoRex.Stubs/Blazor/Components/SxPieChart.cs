/*
 * Stand-in for the library's SxPieChart, the pie chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPieChart.
/// </summary>
public partial class SxPieChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-pie-chart";

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>The values, one per label.</summary>
    [Parameter] public double[] Data { get; set; } = [];

    /// <summary>Inner radius, which makes a ring.</summary>
    [Parameter] public string? InnerRadius { get; set; }

    /// <summary>Where labels sit.</summary>
    [Parameter] public string? LabelPosition { get; set; } = "outside";

    /// <summary>The slice labels.</summary>
    [Parameter] public string[] Labels { get; set; } = [];

    /// <summary>Engine options (series, legend ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Outer radius.</summary>
    [Parameter] public string? Radius { get; set; } = "75%";

    /// <summary>Draws a rose (Nightingale) chart.</summary>
    [Parameter] public bool RoseType { get; set; }

    /// <summary>Shows the slice labels.</summary>
    [Parameter] public bool ShowLabel { get; set; } = true;
}

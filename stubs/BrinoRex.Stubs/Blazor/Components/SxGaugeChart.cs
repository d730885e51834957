/*
 * Stand-in for the library's SxGaugeChart, the gauge chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGaugeChart.
/// </summary>
public partial class SxGaugeChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-gauge-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The chart's heading.</summary>
    [Parameter] public string? ChartTitle { get; set; }

    /// <summary>Name of the shown value.</summary>
    [Parameter] public string? DataName { get; set; } = "Score";

    /// <summary>Angle where the dial ends.</summary>
    [Parameter] public int EndAngle { get; set; } = -45;

    /// <summary>Largest value of the dial.</summary>
    [Parameter] public double Max { get; set; } = 100;

    /// <summary>Smallest value of the dial.</summary>
    [Parameter] public double Min { get; set; }

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }

    /// <summary>Shows a progress arc.</summary>
    [Parameter] public bool ShowProgress { get; set; }

    /// <summary>Number of dial segments.</summary>
    [Parameter] public int SplitNumber { get; set; } = 10;

    /// <summary>Angle where the dial starts.</summary>
    [Parameter] public int StartAngle { get; set; } = 225;

    /// <summary>The shown value.</summary>
    [Parameter] public double Value { get; set; } = 50;
}

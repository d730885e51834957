/*
 * Stand-in for the library's SxChart, the general chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxChart.
/// </summary>
public partial class SxChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>The engine options as JSON text.</summary>
    [Parameter] public string? OptionJson { get; set; }
}

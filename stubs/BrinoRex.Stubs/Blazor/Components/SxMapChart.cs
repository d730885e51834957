/*
 * Stand-in for the library's SxMapChart, the map chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMapChart.
/// </summary>
public partial class SxMapChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-map-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Name of the registered map, such as world or china.</summary>
    [Parameter] public string? MapName { get; set; }

    /// <summary>Engine options (series, visual map ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }
}

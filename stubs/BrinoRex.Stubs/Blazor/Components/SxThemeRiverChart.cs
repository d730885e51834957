/*
 * Stand-in for the library's SxThemeRiverChart, the theme river chart: declares the parameters its callers set and
 * shows its title, settings and data as plain HTML through SxChartStandIn (no drawing engine).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxThemeRiverChart.
/// </summary>
public partial class SxThemeRiverChart : SxChartStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-theme-river-chart";

    /// <summary>Marks the chart disabled.</summary>
    [Parameter] public bool Disabled { get; set; }

    /// <summary>Engine options (series, axes ...) for advanced use.</summary>
    [Parameter] public object? Options { get; set; }
}

/*
 * Stand-in for the library's SxProgressRing component: an SVG ring whose arc shows the share of
 * Value between Min and Max; with no Value it is an indeterminate spinner.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxProgressRing: a round progress indicator.
/// </summary>
public class SxProgressRing : SxStandIn
{
    /// <summary>The ring's circumference in SVG units (radius 7 in a 16-unit box).</summary>
    private const double Circumference = 2 * Math.PI * 7;

    /// <inheritdoc />
    protected override string CssName => "sx-progress-ring";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The value of a full ring.</summary>
    [Parameter] public double Max { get; set; } = 100;
    /// <summary>The value of an empty ring.</summary>
    [Parameter] public double Min { get; set; }
    /// <summary>Whether the ring is shown paused.</summary>
    [Parameter] public bool Paused { get; set; }
    /// <summary>The ring's size.</summary>
    [Parameter] public ControlSize? Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The current value; null for an indeterminate ring.</summary>
    [Parameter] public double? Value { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var percent = Value.HasValue ? SxProgress.Percent(Value.Value, Min, Max) : 25;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Size), Value.HasValue ? "" : "sx-progress-ring-indeterminate",
            Paused ? "sx-progress-ring-paused" : ""));
        builder.AddAttribute(10, "role", "progressbar");
        builder.AddAttribute(11, "aria-valuemin", Min);
        builder.AddAttribute(12, "aria-valuemax", Max);
        if (Value.HasValue) builder.AddAttribute(13, "aria-valuenow", Value.Value);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(14, "title", Title);
        builder.AddMarkupContent(15, FormattableString.Invariant(
            $"<svg viewBox=\"0 0 16 16\" width=\"100%\" height=\"100%\"><circle cx=\"8\" cy=\"8\" r=\"7\" fill=\"none\" stroke-width=\"2\" class=\"sx-progress-ring-track\" stroke=\"currentColor\" opacity=\"0.2\"/><circle cx=\"8\" cy=\"8\" r=\"7\" fill=\"none\" stroke-width=\"2\" stroke=\"currentColor\" class=\"sx-progress-ring-arc\" stroke-dasharray=\"{Circumference * percent / 100:0.###} {Circumference:0.###}\" transform=\"rotate(-90 8 8)\"/></svg>"));
        builder.CloseElement();
    }
}

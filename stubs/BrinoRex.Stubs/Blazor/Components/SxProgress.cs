/*
 * Stand-in for the library's SxProgress component: a bar filled to the share of Value between Min
 * and Max (with that share as text when ShowValue); with no Value it is indeterminate.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxProgress: a progress bar.
/// </summary>
public class SxProgress : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-progress";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Colour of the filled part.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The value of a full bar.</summary>
    [Parameter] public double Max { get; set; } = 100;
    /// <summary>The value of an empty bar.</summary>
    [Parameter] public double Min { get; set; }
    /// <summary>Whether the bar is shown paused.</summary>
    [Parameter] public bool Paused { get; set; }
    /// <summary>Whether the share is shown as text.</summary>
    [Parameter] public bool ShowValue { get; set; }
    /// <summary>The bar's thickness.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The current value; null for an indeterminate bar.</summary>
    [Parameter] public double? Value { get; set; }

    /// <summary>The share of Value between Min and Max, in percent from 0 to 100.</summary>
    internal static double Percent(double value, double min, double max) =>
        max <= min ? 0 : Math.Clamp((value - min) / (max - min) * 100, 0, 100);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var percent = Value.HasValue ? Percent(Value.Value, Min, Max) : (double?)null;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Size), percent is null ? "sx-progress-indeterminate" : "",
            Paused ? "sx-progress-paused" : ""));
        builder.AddAttribute(10, "role", "progressbar");
        builder.AddAttribute(11, "aria-valuemin", Min);
        builder.AddAttribute(12, "aria-valuemax", Max);
        if (Value.HasValue) builder.AddAttribute(13, "aria-valuenow", Value.Value);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(14, "title", Title);
        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "sx-progress-bar");
        builder.AddAttribute(22, "style", SxDisplayParts.Style(percent is null ? null : FormattableString.Invariant($"width: {percent:0.##}%"),
            string.IsNullOrEmpty(Color) ? null : $"background-color: {Color}"));
        builder.CloseElement();
        if (ShowValue && percent is not null)
        {
            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "sx-progress-value");
            builder.AddContent(32, FormattableString.Invariant($"{percent:0}%"));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

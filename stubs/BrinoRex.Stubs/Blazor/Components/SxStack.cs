/*
 * Stand-in for the library's SxStack: a flex row or column with a gap (a ControlSize, or GapValue
 * as CSS), alignment and wrapping; a click raises onclick.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxStack.
/// </summary>
public class SxStack : ComponentBase
{
    /// <summary>The stacked content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Space between the children.</summary>
    [Parameter] public ControlSize Gap { get; set; }
    /// <summary>Space between the children as CSS; wins over Gap.</summary>
    [Parameter] public string? GapValue { get; set; }
    /// <summary>Horizontal placement of the children.</summary>
    [Parameter] public HorizontalAlignment? HorizontalAlignment { get; set; }
    /// <summary>Row or column.</summary>
    [Parameter] public StackOrientation Orientation { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Vertical placement of the children.</summary>
    [Parameter] public VerticalAlignment? VerticalAlignment { get; set; }
    /// <summary>Whether the children wrap.</summary>
    [Parameter] public bool Wrap { get; set; }
    /// <summary>Raised when the stack is clicked.</summary>
    [Parameter] public EventCallback<MouseEventArgs> onclick { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var vertical = Orientation == StackOrientation.Vertical;
        var horizontal = HorizontalAlignment is { } h ? SxCss.Flex(h) : null;
        var verticalAlign = VerticalAlignment is { } v ? SxCss.Flex(v) : null;
        var (align, justify) = vertical ? (horizontal, verticalAlign) : (verticalAlign, horizontal);
        var style = string.Concat(
            $"display: flex; flex-direction: {(vertical ? "column" : "row")}; gap: {(string.IsNullOrEmpty(GapValue) ? SxCss.Spacing(Gap) : GapValue)};",
            align is null ? "" : $" align-items: {align};",
            justify is null ? "" : $" justify-content: {justify};",
            Wrap ? " flex-wrap: wrap;" : "",
            string.IsNullOrEmpty(Style) ? "" : " " + Style);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", SxCss.Join("sx-stack", vertical ? "sx-stack--vertical" : "sx-stack--horizontal", Class));
        builder.AddAttribute(2, "style", style);
        if (onclick.HasDelegate) builder.AddAttribute(3, "onclick", onclick);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}

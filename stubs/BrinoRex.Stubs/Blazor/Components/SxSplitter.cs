/*
 * Stand-in for the library's SxSplitter component: two panels side by side (or one above the
 * other) with a handle between them. The handle is a range input over the first panel's share in
 * percent; moving it resizes the panels and raises PositionChanged.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSplitter: two resizable panels.
/// </summary>
public partial class SxSplitter : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-splitter";

    /// <summary>The look of the handle.</summary>
    [Parameter] public SplitterAppearance Appearance { get; set; }
    /// <summary>Horizontal puts the panels side by side; vertical stacks them.</summary>
    [Parameter] public StackOrientation Orientation { get; set; } = StackOrientation.Horizontal;
    /// <summary>The first (left or top) panel.</summary>
    [Parameter] public RenderFragment Panel1 { get; set; }
    /// <summary>The second (right or bottom) panel.</summary>
    [Parameter] public RenderFragment Panel2 { get; set; }
    /// <summary>The first panel's share of the splitter, in percent.</summary>
    [Parameter] public double Position { get; set; } = 50;
    /// <summary>Raised with the new position after the user moved the handle.</summary>
    [Parameter] public EventCallback<double> PositionChanged { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var horizontal = Orientation == StackOrientation.Horizontal;
        var position = Math.Clamp(Position, 0, 100).ToString(System.Globalization.CultureInfo.InvariantCulture);
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"sx-splitter--{(horizontal ? "horizontal" : "vertical")} sx-splitter--{Appearance.ToString().ToLowerInvariant()}");
        builder.AddAttribute(4, "style", $"display: flex; flex-direction: {(horizontal ? "row" : "column")}; height: 100%; width: 100%;");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "sx-splitter-panel sx-splitter-panel1");
        builder.AddAttribute(7, "style", $"flex: 0 0 {position}%; overflow: auto;");
        builder.AddContent(8, Panel1);
        builder.CloseElement();

        builder.OpenElement(9, "input");
        builder.AddAttribute(10, "type", "range");
        builder.AddAttribute(11, "class", "sx-splitter-handle");
        builder.AddAttribute(12, "role", "separator");
        builder.AddAttribute(13, "aria-orientation", horizontal ? "vertical" : "horizontal");
        builder.AddAttribute(14, "aria-label", "Resize panels");
        builder.AddAttribute(15, "min", "0");
        builder.AddAttribute(16, "max", "100");
        builder.AddAttribute(17, "value", position);
        builder.AddAttribute(18, "style", horizontal ? "flex: 0 0 6rem; align-self: center;" : "flex: 0 0 auto; align-self: center; width: 12rem;");
        builder.AddAttribute(19, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnHandleMoved));
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "sx-splitter-panel sx-splitter-panel2");
        builder.AddAttribute(22, "style", "flex: 1 1 0; overflow: auto;");
        builder.AddContent(23, Panel2);
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Takes the handle's new value as the position and reports it.</summary>
    private Task OnHandleMoved(ChangeEventArgs e)
    {
        if (!double.TryParse(e.Value?.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var value))
            return Task.CompletedTask;
        Position = value;
        return PositionChanged.InvokeAsync(value);
    }
}

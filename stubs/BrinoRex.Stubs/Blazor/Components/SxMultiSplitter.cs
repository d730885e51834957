/*
 * Stand-in for the library's SxMultiSplitter component: its SxMultiSplitterPanel children in a row
 * (or a column) with a gutter between neighbours. A panel without its own Size takes its share
 * from Positions (split points in percent); without either it fills the space left.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMultiSplitter: several panels in a row or column.
/// </summary>
public partial class SxMultiSplitter : SxStandIn
{
    /// <summary>The panels in the order they registered.</summary>
    private readonly List<SxMultiSplitterPanel> _panels = [];

    /// <inheritdoc />
    protected override string CssName => "sx-multi-splitter";

    /// <summary>The SxMultiSplitterPanel children.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Horizontal puts the panels side by side; vertical stacks them.</summary>
    [Parameter] public StackOrientation Orientation { get; set; } = StackOrientation.Horizontal;
    /// <summary>Split points in percent, ascending: panel i spans from point i-1 to point i.</summary>
    [Parameter] public double[]? Positions { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>Whether the panels are side by side.</summary>
    internal bool IsHorizontal => Orientation == StackOrientation.Horizontal;

    /// <summary>Adds a panel and returns its index.</summary>
    internal int Register(SxMultiSplitterPanel panel)
    {
        if (!_panels.Contains(panel)) _panels.Add(panel);
        return _panels.IndexOf(panel);
    }

    /// <summary>Removes a panel that left the splitter.</summary>
    internal void Unregister(SxMultiSplitterPanel panel) => _panels.Remove(panel);

    /// <summary>The index of a panel, or -1.</summary>
    internal int IndexOf(SxMultiSplitterPanel panel) => _panels.IndexOf(panel);

    /// <summary>The percent share Positions gives the panel at an index, or null.</summary>
    internal double? ShareFromPositions(int index)
    {
        if (Positions is null || Positions.Length == 0 || index < 0 || index > Positions.Length) return null;
        var start = index == 0 ? 0 : Positions[index - 1];
        var end = index == Positions.Length ? 100 : Positions[index];
        return Math.Max(0, end - start);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass(IsHorizontal ? "sx-multi-splitter--horizontal" : "sx-multi-splitter--vertical"));
        builder.AddAttribute(2, "style", $"display: flex; flex-direction: {(IsHorizontal ? "row" : "column")}; {Style}");
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddAttribute(5, "data-orientation", IsHorizontal ? "horizontal" : "vertical");
        builder.OpenComponent<CascadingValue<SxMultiSplitter>>(6);
        builder.AddComponentParameter(7, "Value", this);
        builder.AddComponentParameter(8, "IsFixed", true);
        builder.AddComponentParameter(9, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

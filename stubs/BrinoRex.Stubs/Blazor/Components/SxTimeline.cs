/*
 * Stand-in for the library's SxTimeline component: an ordered list of SxTimelineItem children along
 * a vertical (or horizontal) line, all on one side of it or alternating sides.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimeline: events along a line.
/// </summary>
public partial class SxTimeline : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-timeline";

    /// <summary>The SxTimelineItem children.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Whether the items sit on one side of the line or alternate.</summary>
    [Parameter] public TimelineLinePosition LinePosition { get; set; } = TimelineLinePosition.Start;
    /// <summary>The direction of the line.</summary>
    [Parameter] public TimelineOrientation Orientation { get; set; } = TimelineOrientation.Vertical;
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>The items in the order they joined the timeline.</summary>
    private readonly List<SxTimelineItem> _items = [];

    /// <summary>Adds an item that joined the timeline.</summary>
    internal void Register(SxTimelineItem item)
    {
        if (!_items.Contains(item)) _items.Add(item);
    }

    /// <summary>Removes an item that left the timeline.</summary>
    internal void Unregister(SxTimelineItem item) => _items.Remove(item);

    /// <summary>The position of an item on the timeline, or -1.</summary>
    internal int IndexOf(SxTimelineItem item) => _items.IndexOf(item);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var horizontal = Orientation == TimelineOrientation.Horizontal;
        builder.OpenElement(0, "ol");
        builder.AddAttribute(1, "class", CssClass($"sx-timeline--{Orientation.ToString().ToLowerInvariant()} sx-timeline--{LinePosition.ToString().ToLowerInvariant()}"));
        builder.AddAttribute(2, "style", $"display: flex; flex-direction: {(horizontal ? "row" : "column")}; list-style: none; padding: 0; gap: 1rem; {Style}");
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenComponent<CascadingValue<SxTimeline>>(5);
        builder.AddComponentParameter(6, "Value", this);
        builder.AddComponentParameter(7, "IsFixed", true);
        builder.AddComponentParameter(8, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

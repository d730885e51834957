/*
 * Stand-in for the library's SxTimelineItem component: one event of an SxTimeline, with its point
 * (style, variant, colour or custom content), time, header text and body. On an alternating
 * timeline every second item is mirrored to the other side of the line.
 */
using BrinoRex.Blazor.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimelineItem: one event on a timeline.
/// </summary>
public partial class SxTimelineItem : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-timeline-item";

    /// <summary>The timeline holding this item.</summary>
    [CascadingParameter] public SxTimeline? Timeline { get; set; }

    /// <summary>Whether this is the current event.</summary>
    [Parameter] public bool Active { get; set; }
    /// <summary>The event's body.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The CSS colour of the point.</summary>
    [Parameter] public string? Color { get; set; }
    /// <summary>The event's heading.</summary>
    [Parameter] public string? HeaderText { get; set; }
    /// <summary>Custom content inside the point (for example an icon).</summary>
    [Parameter] public RenderFragment PointContent { get; set; }
    /// <summary>The colour role of the point.</summary>
    [Parameter] public TimelinePointStyle PointStyle { get; set; }
    /// <summary>Whether the point is outlined or filled.</summary>
    [Parameter] public TimelinePointVariant PointVariant { get; set; }
    /// <summary>The time shown with the event.</summary>
    [Parameter] public string? Time { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized() => Timeline?.Register(this);

    /// <inheritdoc />
    public void Dispose() => Timeline?.Unregister(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "li");
        builder.AddAttribute(1, "class", CssClass(Active ? "sx-timeline-item--active" : null));
        var mirrored = Timeline is { LinePosition: TimelineLinePosition.Alternate } && Timeline.IndexOf(this) % 2 == 1;
        builder.AddAttribute(2, "style", $"display: flex; gap: 0.75rem; align-items: flex-start;{(mirrored ? " flex-direction: row-reverse; text-align: end;" : "")}");
        builder.AddAttribute(3, "aria-current", Active ? "step" : null);

        builder.OpenElement(4, "span");
        builder.AddAttribute(5, "class", $"sx-timeline-point sx-timeline-point--{PointStyle.ToString().ToLowerInvariant()} sx-timeline-point--{PointVariant.ToString().ToLowerInvariant()}");
        var color = !string.IsNullOrEmpty(Color) ? Color : PointStyle switch
        {
            TimelinePointStyle.Success => "var(--sx-colorStatusSuccess, #107c10)",
            TimelinePointStyle.Warning => "var(--sx-colorStatusWarning, #bc4b09)",
            TimelinePointStyle.Danger => "var(--sx-colorStatusDanger, #c50f1f)",
            TimelinePointStyle.Disabled => "var(--sx-colorNeutralStroke1, #d1d1d1)",
            _ => "currentColor",
        };
        builder.AddAttribute(6, "style", "display: inline-flex; min-width: 0.75rem; min-height: 0.75rem; border-radius: 50%; border-width: 2px; border-style: solid; "
            + $"border-color: {color};" + (PointVariant == TimelinePointVariant.Solid ? $" background-color: {color};" : ""));
        builder.AddContent(7, PointContent);
        builder.CloseElement();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "sx-timeline-item-body");
        if (!string.IsNullOrEmpty(Time))
        {
            builder.OpenElement(10, "time");
            builder.AddAttribute(11, "class", "sx-timeline-item-time");
            builder.AddContent(12, Time);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(HeaderText))
        {
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "sx-timeline-item-header");
            builder.AddContent(15, HeaderText);
            builder.CloseElement();
        }
        builder.AddContent(16, ChildContent);
        builder.CloseElement();
        builder.CloseElement();
    }
}

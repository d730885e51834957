/*
 * Stand-in for the library's SxTimelineItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimelineItem.
/// </summary>
public partial class SxTimelineItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-timeline-item";

    /// <summary>The Active that callers set.</summary>
    [Parameter] public bool Active { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The Color that callers set.</summary>
    [Parameter] public object? Color { get; set; }
    /// <summary>The HeaderText that callers set.</summary>
    [Parameter] public object? HeaderText { get; set; }
    /// <summary>The PointContent that callers set.</summary>
    [Parameter] public RenderFragment PointContent { get; set; }
    /// <summary>The PointStyle that callers set.</summary>
    [Parameter] public object? PointStyle { get; set; }
    /// <summary>The PointVariant that callers set.</summary>
    [Parameter] public object? PointVariant { get; set; }
    /// <summary>The Time that callers set.</summary>
    [Parameter] public string? Time { get; set; }
}

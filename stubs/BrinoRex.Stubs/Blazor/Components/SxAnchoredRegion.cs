/*
 * Stand-in for the library's SxAnchoredRegion component: its content in a region placed next to
 * the element named by AnchorId, on the side Position names (the stand-in marks the anchor and
 * side; it measures nothing).
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAnchoredRegion.
/// </summary>
public partial class SxAnchoredRegion : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-anchored-region";

    /// <summary>The AnchorId that callers set.</summary>
    [Parameter] public string AnchorId { get; set; }
    /// <summary>The AutoUpdateMode that callers set.</summary>
    [Parameter] public AutoUpdateMode AutoUpdateMode { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The FixedPlacement that callers set.</summary>
    [Parameter] public bool FixedPlacement { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public TooltipPosition Position { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, FixedPlacement ? "sx-fixed" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        if (!string.IsNullOrEmpty(AnchorId)) builder.AddAttribute(5, "data-anchor", AnchorId);
        builder.AddAttribute(6, "data-position", Position.ToString());
        builder.AddAttribute(7, "data-auto-update", AutoUpdateMode.ToString());
        builder.AddContent(8, ChildContent);
        builder.CloseElement();
    }
}

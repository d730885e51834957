/*
 * Stand-in for the library's SxList component: a plain list holding SxListItem children.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxList: a list of items.
/// </summary>
public partial class SxList : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-list";

    /// <summary>The SxListItem children.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        builder.AddAttribute(4, "role", "list");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        builder.AddContent(6, ChildContent);
        builder.CloseElement();
    }
}

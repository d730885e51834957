/*
 * Stand-in for the library's SxContent component: the main area of an SxLayout, taking the space
 * the other parts leave.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxContent: a layout's main area.
/// </summary>
public partial class SxContent : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-content";

    /// <summary>The main content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        LayoutMarkup.Element(builder, "main", CssClass(), null, null, ChildContent, "flex: 1 1 auto; overflow: auto", Style);
}

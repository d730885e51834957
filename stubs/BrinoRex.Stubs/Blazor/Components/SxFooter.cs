/*
 * Stand-in for the library's SxFooter component: the bottom bar of a layout or page, with its
 * background.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxFooter: a bottom bar.
/// </summary>
public partial class SxFooter : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-footer";

    /// <summary>The CSS background.</summary>
    [Parameter] public string Background { get; set; }
    /// <summary>The bar's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Inline style, applied after Background.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        LayoutMarkup.Element(builder, "footer", CssClass(), Id, Title, ChildContent, "flex: 0 0 auto",
            string.IsNullOrEmpty(Background) ? null : $"background: {Background}", Style);
}

/*
 * Stand-in for the library's SxHeader component: the top bar of a layout or page, with its height
 * and background.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxHeader: a top bar.
/// </summary>
public partial class SxHeader : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-header";

    /// <summary>The CSS background.</summary>
    [Parameter] public string Background { get; set; }
    /// <summary>The bar's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The CSS height.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Inline style, applied after Height and Background.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        LayoutMarkup.Element(builder, "header", CssClass(), Id, Title, ChildContent, "flex: 0 0 auto",
            string.IsNullOrEmpty(Height) ? null : $"height: {Height}",
            string.IsNullOrEmpty(Background) ? null : $"background: {Background}", Style);
}

/*
 * Stand-in for the library's SxOverflow component: its items in one clipped row, each shown through
 * the caller's item template, followed by the caller's overflow entry. The stand-in does not
 * measure the row, so the overflow entry is handed every item.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxOverflow: a row of items with an overflow entry at its end.
/// </summary>
public partial class SxOverflow<TItem> : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-overflow";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Renders one item.</summary>
    [Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
    /// <summary>The items of the row.</summary>
    [Parameter] public IEnumerable<TItem> Items { get; set; }
    /// <summary>Renders the overflow entry (for example a "more" button); none where null.</summary>
    [Parameter] public RenderFragment<IEnumerable<TItem>> OverflowTemplate { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var items = Items?.ToList() ?? [];
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "sx-overflow-items");
        builder.AddAttribute(7, "style", "display: flex; flex-wrap: nowrap; gap: 0.5rem; overflow: hidden; min-width: 0;");
        foreach (var item in items)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "sx-overflow-item");
            if (ItemTemplate is not null) builder.AddContent(10, ItemTemplate(item));
            else builder.AddContent(11, item?.ToString());
            builder.CloseElement();
        }
        builder.CloseElement();
        if (OverflowTemplate is not null)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "sx-overflow-menu");
            builder.AddContent(14, OverflowTemplate(items));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

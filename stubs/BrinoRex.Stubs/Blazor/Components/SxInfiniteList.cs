/*
 * Stand-in for the library's SxInfiniteList component: its items, each through the caller's
 * template at the given height, and at the end a "load more" button standing in for scrolling to
 * the bottom: it asks OnLoadMore for the next items. While Loading, a loading line shows in its
 * place and nothing is asked.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxInfiniteList: a list that loads more items at its end.
/// </summary>
public partial class SxInfiniteList<TItem> : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-infinite-list";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Renders one item.</summary>
    [Parameter] public RenderFragment<TItem> ItemContent { get; set; }
    /// <summary>The height of one item, in rem.</summary>
    [Parameter] public float ItemHeight { get; set; } = 3f;
    /// <summary>The items loaded so far.</summary>
    [Parameter] public List<TItem> Items { get; set; }
    /// <summary>Whether the caller is loading more items.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>Raised when the user reaches the end of the list.</summary>
    [Parameter] public EventCallback OnLoadMore { get; set; }
    /// <summary>How many items past the visible ones a virtualizing list keeps rendered (all are rendered here).</summary>
    [Parameter] public int OverscanCount { get; set; } = 5;
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var height = ItemHeight.ToString(System.Globalization.CultureInfo.InvariantCulture);
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Loading ? "sx-infinite-list--loading" : null);
        builder.AddAttribute(4, "role", "feed");
        builder.AddAttribute(5, "aria-busy", Loading ? "true" : "false");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(6, "title", Title);
        foreach (var item in Items ?? [])
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "sx-infinite-list-item");
            builder.AddAttribute(9, "style", $"min-height: {height}rem;");
            if (ItemContent is not null) builder.AddContent(10, ItemContent(item));
            else builder.AddContent(11, item?.ToString());
            builder.CloseElement();
        }
        if (Loading)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "sx-infinite-list-loading");
            builder.AddAttribute(14, "role", "status");
            builder.AddContent(15, "Loading…");
            builder.CloseElement();
        }
        else if (OnLoadMore.HasDelegate)
        {
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", "sx-infinite-list-more");
            builder.AddAttribute(19, "onclick", EventCallback.Factory.Create(this, LoadMoreAsync));
            builder.AddContent(20, "Load more");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Asks the caller for the next items, unless it is still loading.</summary>
    private Task LoadMoreAsync() => Loading ? Task.CompletedTask : OnLoadMore.InvokeAsync();
}

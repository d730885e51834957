/*
 * Stand-in for the library's SxSortableList component: its items in order, each shown through the
 * caller's template. Where sorting is allowed, each item has "move up" and "move down" buttons
 * standing in for dragging; a move reorders the list and raises OnUpdate with the new order.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSortableList: a list the user reorders.
/// </summary>
public partial class SxSortableList<TItem> : SxStandIn
{
    /// <summary>The order shown, taken from Items each time the caller hands in another list.</summary>
    private List<TItem> _order = [];
    /// <summary>The Items list the shown order was taken from.</summary>
    private IEnumerable<TItem>? _source;

    /// <inheritdoc />
    protected override string CssName => "sx-sortable-list";

    /// <summary>Whether items are moved by their handle only (the stand-in's buttons stand for both).</summary>
    [Parameter] public bool Handle { get; set; }
    /// <summary>Renders one item.</summary>
    [Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
    /// <summary>The items in their current order.</summary>
    [Parameter] public IEnumerable<TItem> Items { get; set; }
    /// <summary>Raised after a move with the old and new index and the whole new order.</summary>
    [Parameter] public EventCallback<SortableListEventArgs<TItem>> OnUpdate { get; set; }
    /// <summary>Whether the user may reorder the items.</summary>
    [Parameter] public bool Sort { get; set; } = true;

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (!ReferenceEquals(_source, Items))
        {
            _source = Items;
            _order = Items?.ToList() ?? [];
        }
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "ul");
        AddCommonAttributes(builder, Handle ? "sx-sortable-list--handle" : null);
        for (var i = 0; i < _order.Count; i++)
        {
            var index = i;
            builder.OpenElement(10, "li");
            builder.AddAttribute(11, "class", "sx-sortable-item");
            if (ItemTemplate is not null) builder.AddContent(12, ItemTemplate(_order[index]));
            else builder.AddContent(13, _order[index]?.ToString());
            if (Sort)
            {
                builder.OpenElement(14, "button");
                builder.AddAttribute(15, "type", "button");
                builder.AddAttribute(16, "class", "sx-sortable-up");
                builder.AddAttribute(17, "disabled", index == 0);
                builder.AddAttribute(18, "onclick", EventCallback.Factory.Create(this, () => MoveAsync(index, index - 1)));
                builder.AddContent(19, "↑");
                builder.CloseElement();
                builder.OpenElement(20, "button");
                builder.AddAttribute(21, "type", "button");
                builder.AddAttribute(22, "class", "sx-sortable-down");
                builder.AddAttribute(23, "disabled", index == _order.Count - 1);
                builder.AddAttribute(24, "onclick", EventCallback.Factory.Create(this, () => MoveAsync(index, index + 1)));
                builder.AddContent(25, "↓");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Moves one item to another index and reports the new order.</summary>
    private Task MoveAsync(int oldIndex, int newIndex)
    {
        if (!Sort || newIndex < 0 || newIndex >= _order.Count || oldIndex == newIndex) return Task.CompletedTask;
        var item = _order[oldIndex];
        _order.RemoveAt(oldIndex);
        _order.Insert(newIndex, item);
        return OnUpdate.InvokeAsync(new SortableListEventArgs<TItem>(oldIndex, newIndex, _order.ToList()));
    }
}

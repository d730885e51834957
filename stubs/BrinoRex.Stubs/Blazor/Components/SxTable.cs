/*
 * Stand-in for the library's SxTable component: a plain table of its items with one column per
 * SxTableColumn child. A column shows its Field's value or its cell template; clicking a sortable
 * column's header orders the rows by that field, and clicking it again reverses the order.
 */
using System.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTable: rows of items under column headers.
/// </summary>
public partial class SxTable<TItem> : SxStandIn
{
    /// <summary>The columns in the order they registered.</summary>
    private readonly List<SxTableColumn<TItem>> _columns = [];
    /// <summary>The column the rows are ordered by, if any.</summary>
    private SxTableColumn<TItem>? _sortColumn;
    /// <summary>Whether the order is descending.</summary>
    private bool _descending;

    /// <inheritdoc />
    protected override string CssName => "sx-table";

    /// <summary>The SxTableColumn children.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The rows.</summary>
    [Parameter] public IEnumerable<TItem> Items { get; set; }
    /// <summary>Whether a row is highlighted under the pointer.</summary>
    [Parameter] public bool ShowHover { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The element's title (tooltip).</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>Adds a column declared in the table's content.</summary>
    internal void AddColumn(SxTableColumn<TItem> column)
    {
        if (_columns.Contains(column)) return;
        _columns.Add(column);
        StateHasChanged();
    }

    /// <summary>Removes a column that left the table.</summary>
    internal void RemoveColumn(SxTableColumn<TItem> column)
    {
        if (_columns.Remove(column)) StateHasChanged();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<SxTable<TItem>>>(0);
        builder.AddComponentParameter(1, "Value", this);
        builder.AddComponentParameter(2, "IsFixed", true);
        builder.AddComponentParameter(3, "ChildContent", ChildContent);
        builder.CloseComponent();

        builder.OpenElement(4, "table");
        AddCommonAttributes(builder, ShowHover ? "sx-table--hover" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        builder.OpenElement(6, "thead");
        builder.OpenElement(7, "tr");
        foreach (var column in _columns)
        {
            builder.OpenElement(8, "th");
            if (!string.IsNullOrEmpty(column.Width)) builder.AddAttribute(9, "style", $"width: {column.Width}");
            if (column.Sortable && !string.IsNullOrEmpty(column.Field))
            {
                builder.AddAttribute(10, "aria-sort", column == _sortColumn ? (_descending ? "descending" : "ascending") : "none");
                builder.OpenElement(11, "button");
                builder.AddAttribute(12, "type", "button");
                builder.AddAttribute(13, "class", "sx-table-sort");
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, () => SortBy(column)));
                builder.AddContent(15, column.Title);
                builder.AddContent(16, column == _sortColumn ? (_descending ? " ▼" : " ▲") : "");
                builder.CloseElement();
            }
            else
            {
                builder.AddContent(17, column.Title);
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(18, "tbody");
        foreach (var item in SortedItems())
        {
            builder.OpenElement(19, "tr");
            foreach (var column in _columns)
            {
                builder.OpenElement(20, "td");
                if (column.ChildContent is not null) builder.AddContent(21, column.ChildContent(item));
                else builder.AddContent(22, column.ValueOf(item)?.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Orders the rows by a column, or reverses the order where it already is that column.</summary>
    private void SortBy(SxTableColumn<TItem> column)
    {
        _descending = column == _sortColumn && !_descending;
        _sortColumn = column;
    }

    /// <summary>The items in the chosen order.</summary>
    private IEnumerable<TItem> SortedItems()
    {
        var items = Items ?? [];
        if (_sortColumn is null) return items;
        var comparer = Comparer<object?>.Create((a, b) => Comparer.Default.Compare(a, b));
        return _descending
            ? items.OrderByDescending(_sortColumn.ValueOf, comparer)
            : items.OrderBy(_sortColumn.ValueOf, comparer);
    }
}

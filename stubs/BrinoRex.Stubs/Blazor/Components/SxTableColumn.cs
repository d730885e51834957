/*
 * Stand-in for the library's SxTableColumn component: declares one column of its SxTable (title,
 * bound field, width, whether it sorts, and an optional cell template); the table draws it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTableColumn: one column of a table.
/// </summary>
public partial class SxTableColumn<TItem> : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-table-column";

    /// <summary>The table holding this column.</summary>
    [CascadingParameter] public SxTable<TItem>? Table { get; set; }

    /// <summary>The cell template, given the row's item.</summary>
    [Parameter] public RenderFragment<TItem> ChildContent { get; set; }
    /// <summary>The name of the item property the column shows.</summary>
    [Parameter] public string Field { get; set; }
    /// <summary>Whether the header click orders the rows by this column.</summary>
    [Parameter] public bool Sortable { get; set; }
    /// <summary>The header text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The CSS width of the column.</summary>
    [Parameter] public string Width { get; set; }

    /// <summary>The value of the column's Field on an item, or null.</summary>
    internal object? ValueOf(TItem item) =>
        item is null || string.IsNullOrEmpty(Field) ? null : item.GetType().GetProperty(Field)?.GetValue(item);

    /// <inheritdoc />
    protected override void OnInitialized() => Table?.AddColumn(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The table draws the column.
    }

    /// <inheritdoc />
    public void Dispose() => Table?.RemoveColumn(this);
}

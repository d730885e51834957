/*
 * Stand-in for the library's data grid column base: a column renders nothing itself; it registers
 * with the SxDataGrid it sits in (received as a cascading value) and the grid asks it for its
 * header, its cell per row, its sort and its filter value.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Base of the columns of <see cref="SxDataGrid{TGridItem}"/>.
/// </summary>
public abstract class SxGridColumn<TGridItem> : ComponentBase, IDisposable
{
    /// <summary>The grid this column belongs to.</summary>
    [CascadingParameter] internal SxDataGrid<TGridItem>? Grid { get; set; }

    /// <summary>The header text.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The column width (CSS).</summary>
    [Parameter] public string? Width { get; set; }
    /// <summary>The alignment of the header and cells.</summary>
    [Parameter] public DataGridAlign? Align { get; set; }
    /// <summary>Extra content of the column's menu.</summary>
    [Parameter] public RenderFragment? ColumnOptions { get; set; }

    /// <summary>Whether a header click sorts by this column.</summary>
    public virtual bool IsSortable => false;

    /// <summary>Whether the column offers a filter box (the grid decides the default).</summary>
    internal virtual bool? FilterableSetting => false;

    /// <summary>Whether the column is the grid's initial sort column.</summary>
    internal virtual bool IsDefaultSort => false;

    /// <summary>The direction of the first sort by this column.</summary>
    internal virtual SortDirection FirstSortDirection => SortDirection.Ascending;

    /// <summary>The key the column's filter is stored under.</summary>
    internal string FilterKey => Title ?? GetType().Name;

    /// <summary>Orders the items by this column.</summary>
    internal virtual IQueryable<TGridItem> ApplySort(IQueryable<TGridItem> source, bool ascending) => source;

    /// <summary>The value the column's filter tests, per item.</summary>
    internal virtual object? FilterValue(TGridItem item) => null;

    /// <summary>Renders the header content.</summary>
    internal virtual void RenderHeader(RenderTreeBuilder builder, IReadOnlyList<TGridItem> rows) => builder.AddContent(0, Title);

    /// <summary>Renders the cell content of one item.</summary>
    internal abstract void RenderCell(RenderTreeBuilder builder, TGridItem item);

    /// <summary>Extra class of the column's cells.</summary>
    internal virtual string? CellClassName => null;

    /// <summary>Raised when a row is clicked (select columns act on it).</summary>
    internal virtual Task OnRowClickAsync(TGridItem item) => Task.CompletedTask;

    /// <summary>Whether the item's row shows as selected.</summary>
    internal virtual bool IsSelected(TGridItem item) => false;

    /// <inheritdoc />
    protected override void OnParametersSet() => Grid?.TouchColumn(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) { }

    /// <inheritdoc />
    public void Dispose() => Grid?.RemoveColumn(this);
}

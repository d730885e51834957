/*
 * Stand-in for the library's remote-data contract of SxDataGrid: the SxGridItemsProvider<T>
 * delegate a page hands the grid, the request the grid calls it with (start index, count, the
 * grid's sort and filters, a cancellation token) and the result the page returns.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>Supplies one window of grid items for a request.</summary>
public delegate ValueTask<SxGridItemsProviderResult<TGridItem>> SxGridItemsProvider<TGridItem>(SxGridItemsProviderRequest<TGridItem> request);

/// <summary>
/// What the grid asks its provider for: a window of items in the grid's sort, narrowed by its filters.
/// </summary>
public readonly struct SxGridItemsProviderRequest<TGridItem>
{
    private readonly Func<IQueryable<TGridItem>, IQueryable<TGridItem>>? _sort;
    private readonly Func<IQueryable<TGridItem>, IQueryable<TGridItem>>? _filter;

    /// <summary>Creates a request (the grid does).</summary>
    public SxGridItemsProviderRequest(int startIndex, int? count, SxGridColumn<TGridItem>? sortByColumn, bool sortByAscending,
        Func<IQueryable<TGridItem>, IQueryable<TGridItem>>? sort, Func<IQueryable<TGridItem>, IQueryable<TGridItem>>? filter,
        CancellationToken cancellationToken)
    {
        StartIndex = startIndex;
        Count = count;
        SortByColumn = sortByColumn;
        SortByAscending = sortByAscending;
        _sort = sort;
        _filter = filter;
        CancellationToken = cancellationToken;
    }

    /// <summary>The index of the first item wanted.</summary>
    public int StartIndex { get; }

    /// <summary>How many items are wanted, or null for the provider's own default.</summary>
    public int? Count { get; }

    /// <summary>The column the grid sorts by, or null when unsorted.</summary>
    public SxGridColumn<TGridItem>? SortByColumn { get; }

    /// <summary>Whether the sort is ascending.</summary>
    public bool SortByAscending { get; }

    /// <summary>Cancelled when the grid no longer needs this request's answer.</summary>
    public CancellationToken CancellationToken { get; }

    /// <summary>Orders the source as the grid currently sorts (unchanged when unsorted).</summary>
    public IQueryable<TGridItem> ApplySorting(IQueryable<TGridItem> source) => _sort is null ? source : _sort(source);

    /// <summary>Narrows the source by the grid's column filters (unchanged when none is set).</summary>
    public IQueryable<TGridItem> ApplyFilters(IQueryable<TGridItem> source) => _filter is null ? source : _filter(source);
}

/// <summary>
/// A provider's answer: the items of the requested window and the total count of all matching items.
/// </summary>
public readonly struct SxGridItemsProviderResult<TGridItem>
{
    /// <summary>The items of the window.</summary>
    public IReadOnlyList<TGridItem> Items { get; init; }

    /// <summary>The total count of matching items.</summary>
    public int TotalItemCount { get; init; }

    /// <summary>Builds a result from a window of items and the total count.</summary>
    public static SxGridItemsProviderResult<TGridItem> From(IReadOnlyList<TGridItem> items, int totalItemCount) =>
        new() { Items = items, TotalItemCount = totalItemCount };
}

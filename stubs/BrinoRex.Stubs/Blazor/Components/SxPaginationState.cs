/*
 * Stand-in for the library's SxPaginationState: the paging state a data grid and its SxPaginator
 * share. It holds the page size, the current page and the total item count, and tells its
 * listeners when the page or the total changes.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Paging state shared by a grid and a paginator.
/// </summary>
public class SxPaginationState
{
    /// <summary>Creates a state showing ten items a page.</summary>
    public SxPaginationState() : this(10) { }

    /// <summary>Creates a state showing <paramref name="itemsPerPage"/> items a page.</summary>
    public SxPaginationState(int itemsPerPage) => ItemsPerPage = itemsPerPage;

    /// <summary>How many items one page shows.</summary>
    public int ItemsPerPage { get; set; }

    /// <summary>The zero-based index of the page shown.</summary>
    public int CurrentPageIndex { get; private set; }

    /// <summary>How many items there are in all, once the grid has told it.</summary>
    public int? TotalItemCount { get; private set; }

    /// <summary>The index of the last page, once the total is known.</summary>
    public int? LastPageIndex => TotalItemCount is int total
        ? Math.Max(0, (total - 1) / Math.Max(1, ItemsPerPage))
        : null;

    /// <summary>Raised when the current page or the page size changes.</summary>
    public event EventHandler? CurrentPageChanged;

    /// <summary>Raised when the total item count changes.</summary>
    public event EventHandler? TotalItemCountChanged;

    /// <summary>Goes to page <paramref name="pageIndex"/>, kept within the known pages.</summary>
    public Task SetCurrentPageIndexAsync(int pageIndex)
    {
        var index = Math.Max(0, LastPageIndex is int last ? Math.Min(pageIndex, last) : pageIndex);
        if (index != CurrentPageIndex)
        {
            CurrentPageIndex = index;
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }
        return Task.CompletedTask;
    }

    /// <summary>Changes the page size and goes back to the first page.</summary>
    public Task SetItemsPerPageAsync(int itemsPerPage)
    {
        ItemsPerPage = Math.Max(1, itemsPerPage);
        CurrentPageIndex = 0;
        CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }

    /// <summary>Records the total item count (the grid calls it) and keeps the page within it.</summary>
    public Task SetTotalItemCountAsync(int totalItemCount)
    {
        if (TotalItemCount == totalItemCount) return Task.CompletedTask;
        TotalItemCount = totalItemCount;
        if (CurrentPageIndex > LastPageIndex) CurrentPageIndex = LastPageIndex ?? 0;
        TotalItemCountChanged?.Invoke(this, EventArgs.Empty);
        return Task.CompletedTask;
    }
}

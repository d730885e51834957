/*
 * Stand-in for the library's SxPaginationState: the page size, the current page and the total
 * item count one grid and its paginator share. The grid reports its total; a paginator moves the
 * page; both listen to TotalItemCountChanged / CurrentPageChanged to re-render.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Paging state shared by a data grid and a paginator.
/// </summary>
public class SxPaginationState
{
    /// <summary>Creates a state showing <paramref name="itemsPerPage"/> items per page.</summary>
    public SxPaginationState(int itemsPerPage = 10) => ItemsPerPage = itemsPerPage;

    /// <summary>How many items one page shows.</summary>
    public int ItemsPerPage { get; set; }

    /// <summary>The zero-based index of the page shown.</summary>
    public int CurrentPageIndex { get; private set; }

    /// <summary>The total item count the grid reported, or null before it has.</summary>
    public int? TotalItemCount { get; private set; }

    /// <summary>The index of the last page, or null while the total is unknown.</summary>
    public int? LastPageIndex => TotalItemCount is int total
        ? Math.Max(0, (total - 1) / Math.Max(1, ItemsPerPage))
        : null;

    /// <summary>Raised after the current page changed.</summary>
    public event EventHandler<int>? CurrentPageChanged;

    /// <summary>Raised after the total item count changed.</summary>
    public event EventHandler<int?>? TotalItemCountChanged;

    /// <summary>Moves to the given page and tells the listeners.</summary>
    public Task SetCurrentPageIndexAsync(int pageIndex)
    {
        CurrentPageIndex = Math.Max(0, pageIndex);
        CurrentPageChanged?.Invoke(this, CurrentPageIndex);
        return Task.CompletedTask;
    }

    /// <summary>Records the total item count; a page past the end moves back to the last one.</summary>
    public Task SetTotalItemCountAsync(int totalItemCount)
    {
        if (TotalItemCount == totalItemCount) return Task.CompletedTask;
        TotalItemCount = totalItemCount;
        if (CurrentPageIndex > LastPageIndex) CurrentPageIndex = LastPageIndex ?? 0;
        TotalItemCountChanged?.Invoke(this, TotalItemCount);
        return Task.CompletedTask;
    }
}

/*
 * Stand-in for the library's SxGridSort<T>: a chain of sort keys (ByAscending(...).ThenDescending(...))
 * a column hands the grid as its SortBy. Applied ascending, the keys order as written; applied
 * descending, every key's direction is reversed.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// A chained sort over grid items.
/// </summary>
public sealed class SxGridSort<TGridItem>
{
    /// <summary>One key: orders the source (first key) or the ordered source (later keys).</summary>
    private delegate IOrderedQueryable<TGridItem> SortStep(IQueryable<TGridItem> source, bool first, bool ascending);

    private readonly List<(SortStep Step, bool Ascending)> _steps = [];

    private SxGridSort() { }

    /// <summary>Starts a sort with an ascending key.</summary>
    public static SxGridSort<TGridItem> ByAscending<TKey>(Expression<Func<TGridItem, TKey>> key) => new SxGridSort<TGridItem>().Then(key, true);

    /// <summary>Starts a sort with a descending key.</summary>
    public static SxGridSort<TGridItem> ByDescending<TKey>(Expression<Func<TGridItem, TKey>> key) => new SxGridSort<TGridItem>().Then(key, false);

    /// <summary>Adds an ascending tie-breaking key.</summary>
    public SxGridSort<TGridItem> ThenAscending<TKey>(Expression<Func<TGridItem, TKey>> key) => Then(key, true);

    /// <summary>Adds a descending tie-breaking key.</summary>
    public SxGridSort<TGridItem> ThenDescending<TKey>(Expression<Func<TGridItem, TKey>> key) => Then(key, false);

    private SxGridSort<TGridItem> Then<TKey>(Expression<Func<TGridItem, TKey>> key, bool ascending)
    {
        _steps.Add(((source, first, asc) => first
            ? (asc ? source.OrderBy(key) : source.OrderByDescending(key))
            : (asc ? ((IOrderedQueryable<TGridItem>)source).ThenBy(key) : ((IOrderedQueryable<TGridItem>)source).ThenByDescending(key)),
            ascending));
        return this;
    }

    /// <summary>Orders the source by the chain; descending reverses each key's direction.</summary>
    public IQueryable<TGridItem> Apply(IQueryable<TGridItem> source, bool ascending)
    {
        for (var i = 0; i < _steps.Count; i++)
            source = _steps[i].Step(source, i == 0, _steps[i].Ascending == ascending);
        return source;
    }
}

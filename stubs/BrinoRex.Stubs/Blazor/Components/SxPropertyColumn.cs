/*
 * Stand-in for the library's SxPropertyColumn: a data grid column showing one property of each
 * item (formatted with Format), sortable by the property, a Comparer or a SortBy chain, and
 * filterable by the filter syntax of SxFilterState.
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// A data grid column bound to a property of the item.
/// </summary>
public class SxPropertyColumn<TGridItem, TProp> : SxGridColumn<TGridItem>
{
    private Expression<Func<TGridItem, TProp>>? _compiledFrom;
    private Func<TGridItem, TProp>? _getter;

    /// <summary>The property shown.</summary>
    [Parameter] public Expression<Func<TGridItem, TProp>> Property { get; set; }
    /// <summary>The .NET format string of the value.</summary>
    [Parameter] public string? Format { get; set; }
    /// <summary>Whether a header click sorts by this column.</summary>
    [Parameter] public bool? Sortable { get; set; }
    /// <summary>A comparer sorting the values instead of their natural order.</summary>
    [Parameter] public IComparer<TProp>? Comparer { get; set; }
    /// <summary>A sort chain used instead of the property.</summary>
    [Parameter] public SxGridSort<TGridItem>? SortBy { get; set; }
    /// <summary>The direction of the first sort by this column.</summary>
    [Parameter] public SortDirection InitialSortDirection { get; set; }
    /// <summary>Whether the grid starts sorted by this column.</summary>
    [Parameter] public bool IsDefaultSortColumn { get; set; }
    /// <summary>Whether the column offers a filter box.</summary>
    [Parameter] public bool? Filterable { get; set; }

    /// <inheritdoc />
    public override bool IsSortable => Sortable == true;
    internal override bool? FilterableSetting => Filterable;
    internal override bool IsDefaultSort => IsDefaultSortColumn;
    internal override SortDirection FirstSortDirection => InitialSortDirection;

    private Func<TGridItem, TProp> Getter
    {
        get
        {
            if (!ReferenceEquals(_compiledFrom, Property)) (_compiledFrom, _getter) = (Property, Property.Compile());
            return _getter!;
        }
    }

    internal override IQueryable<TGridItem> ApplySort(IQueryable<TGridItem> source, bool ascending)
    {
        if (SortBy is not null) return SortBy.Apply(source, ascending);
        if (Comparer is not null) return ascending ? source.OrderBy(Property, Comparer) : source.OrderByDescending(Property, Comparer);
        return ascending ? source.OrderBy(Property) : source.OrderByDescending(Property);
    }

    internal override object? FilterValue(TGridItem item) => Getter(item);

    internal override void RenderCell(RenderTreeBuilder builder, TGridItem item)
    {
        var value = Getter(item);
        builder.AddContent(0, Format is not null && value is IFormattable formattable
            ? formattable.ToString(Format, CultureInfo.CurrentCulture)
            : value?.ToString());
    }
}

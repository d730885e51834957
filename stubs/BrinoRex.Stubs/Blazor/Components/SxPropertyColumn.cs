/*
 * Stand-in for the library's SxPropertyColumn component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPropertyColumn.
/// </summary>
public partial class SxPropertyColumn<TGridItem, TProp> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-property-column";

    /// <summary>The Align that callers set.</summary>
    [Parameter] public DataGridAlign Align { get; set; }
    /// <summary>The ColumnOptions that callers set.</summary>
    [Parameter] public RenderFragment ColumnOptions { get; set; }
    /// <summary>The Comparer that callers set.</summary>
    [Parameter] public IComparer<TProp>? Comparer { get; set; }
    /// <summary>The Filterable that callers set.</summary>
    [Parameter] public bool Filterable { get; set; }
    /// <summary>The Format that callers set.</summary>
    [Parameter] public string? Format { get; set; }
    /// <summary>The InitialSortDirection that callers set.</summary>
    [Parameter] public SortDirection InitialSortDirection { get; set; }
    /// <summary>The IsDefaultSortColumn that callers set.</summary>
    [Parameter] public bool IsDefaultSortColumn { get; set; }
    /// <summary>The Property that callers set.</summary>
    [Parameter] public Expression<Func<TGridItem, TProp>> Property { get; set; }
    /// <summary>The SortBy that callers set.</summary>
    [Parameter] public string? SortBy { get; set; }
    /// <summary>The Sortable that callers set.</summary>
    [Parameter] public bool? Sortable { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string? Width { get; set; }
}

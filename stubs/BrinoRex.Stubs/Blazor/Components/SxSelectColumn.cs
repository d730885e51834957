/*
 * Stand-in for the library's SxSelectColumn component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSelectColumn.
/// </summary>
public partial class SxSelectColumn<TGridItem> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-select-column";

    /// <summary>The SelectFromEntireRow that callers set.</summary>
    [Parameter] public bool SelectFromEntireRow { get; set; }
    /// <summary>The SelectMode that callers set.</summary>
    [Parameter] public DataGridSelectMode SelectMode { get; set; }
    /// <summary>The SelectedItems that callers set.</summary>
    [Parameter] public IEnumerable<TGridItem> SelectedItems { get; set; }
    /// <summary>The SelectedItemsChanged that callers set.</summary>
    [Parameter] public EventCallback<IEnumerable<TGridItem>> SelectedItemsChanged { get; set; }
}

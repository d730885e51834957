/*
 * Stand-in for the library's SxTableColumn component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTableColumn.
/// </summary>
public partial class SxTableColumn<TItem> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-table-column";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment<TItem> ChildContent { get; set; }
    /// <summary>The Field that callers set.</summary>
    [Parameter] public string Field { get; set; }
    /// <summary>The Sortable that callers set.</summary>
    [Parameter] public bool Sortable { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }
}

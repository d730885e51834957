/*
 * Stand-in for the library's SxPagination component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPagination.
/// </summary>
public partial class SxPagination : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-pagination";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The ItemsPerPage that callers set.</summary>
    [Parameter] public int ItemsPerPage { get; set; }
    /// <summary>The SelectedPageIndex that callers set.</summary>
    [Parameter] public int SelectedPageIndex { get; set; }
    /// <summary>The SelectedPageIndexChanged that callers set.</summary>
    [Parameter] public EventCallback<int> SelectedPageIndexChanged { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The TotalItems that callers set.</summary>
    [Parameter] public int TotalItems { get; set; }
}

/*
 * Stand-in for the library's SxPaginator component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPaginator.
/// </summary>
public partial class SxPaginator : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-paginator";

    /// <summary>The FirstButtonContent that callers set.</summary>
    [Parameter] public RenderFragment FirstButtonContent { get; set; }
    /// <summary>The ItemsPerPageOptions that callers set.</summary>
    [Parameter] public object? ItemsPerPageOptions { get; set; }
    /// <summary>The LastButtonContent that callers set.</summary>
    [Parameter] public RenderFragment LastButtonContent { get; set; }
    /// <summary>The NextButtonContent that callers set.</summary>
    [Parameter] public RenderFragment NextButtonContent { get; set; }
    /// <summary>The PreviousButtonContent that callers set.</summary>
    [Parameter] public RenderFragment PreviousButtonContent { get; set; }
    /// <summary>The ShowFirstLastButtons that callers set.</summary>
    [Parameter] public bool ShowFirstLastButtons { get; set; }
    /// <summary>The ShowItemsPerPage that callers set.</summary>
    [Parameter] public bool ShowItemsPerPage { get; set; }
    /// <summary>The ShowPageNumbers that callers set.</summary>
    [Parameter] public bool ShowPageNumbers { get; set; }
    /// <summary>The State that callers set.</summary>
    [Parameter] public SxPaginationState State { get; set; }
}

/*
 * Stand-in for the library's SxInfiniteList component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxInfiniteList.
/// </summary>
public partial class SxInfiniteList<TItem> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-infinite-list";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public TItem Class { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public TItem Id { get; set; }
    /// <summary>The ItemContent that callers set.</summary>
    [Parameter] public RenderFragment<TItem> ItemContent { get; set; }
    /// <summary>The ItemHeight that callers set.</summary>
    [Parameter] public float ItemHeight { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public List<TItem> Items { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The OnLoadMore that callers set.</summary>
    [Parameter] public EventCallback OnLoadMore { get; set; }
    /// <summary>The OverscanCount that callers set.</summary>
    [Parameter] public int OverscanCount { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public TItem Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public TItem Title { get; set; }
}

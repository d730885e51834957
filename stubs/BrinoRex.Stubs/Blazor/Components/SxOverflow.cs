/*
 * Stand-in for the library's SxOverflow component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxOverflow.
/// </summary>
public partial class SxOverflow<TItem> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-overflow";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public TItem Class { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public TItem Id { get; set; }
    /// <summary>The ItemTemplate that callers set.</summary>
    [Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public IEnumerable<TItem> Items { get; set; }
    /// <summary>The OverflowTemplate that callers set.</summary>
    [Parameter] public RenderFragment<IEnumerable<TItem>> OverflowTemplate { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public TItem Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public TItem Title { get; set; }
}

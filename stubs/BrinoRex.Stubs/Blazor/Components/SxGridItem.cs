/*
 * Stand-in for the library's SxGridItem component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxGridItem.
/// </summary>
public partial class SxGridItem : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-grid-item";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Lg that callers set.</summary>
    [Parameter] public int Lg { get; set; }
    /// <summary>The Md that callers set.</summary>
    [Parameter] public int Md { get; set; }
    /// <summary>The Xs that callers set.</summary>
    [Parameter] public int Xs { get; set; }
}

/*
 * Stand-in for the library's SxLayout component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLayout.
/// </summary>
public partial class SxLayout : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-layout";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
}

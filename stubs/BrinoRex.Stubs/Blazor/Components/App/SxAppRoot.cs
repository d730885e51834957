/*
 * Stand-in for the library's SxAppRoot component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.App;

/// <summary>
/// Stand-in for SxAppRoot.
/// </summary>
public partial class SxAppRoot : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-app-root";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
}

/*
 * Stand-in for the library's SxNavBarSlot component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavBarSlot.
/// </summary>
public partial class SxNavBarSlot : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-nav-bar-slot";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The ContentKey that callers set.</summary>
    [Parameter] public string ContentKey { get; set; }
    /// <summary>The Zone that callers set.</summary>
    [Parameter] public NavBarSlotZone? Zone { get; set; }
}

/*
 * Stand-in for the library's SxIdentityAdminMenuItems component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxIdentityAdminMenuItems.
/// </summary>
public partial class SxIdentityAdminMenuItems : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-identity-admin-menu-items";

    /// <summary>The ProfileAdminText that callers set.</summary>
    [Parameter] public string ProfileAdminText { get; set; }
}

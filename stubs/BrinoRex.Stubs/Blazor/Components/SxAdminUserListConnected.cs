/*
 * Stand-in for the library's SxAdminUserListConnected component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAdminUserListConnected.
/// </summary>
public partial class SxAdminUserListConnected : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-admin-user-list-connected";

    /// <summary>The PageSize that callers set.</summary>
    [Parameter] public int PageSize { get; set; }
}

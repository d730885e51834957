/*
 * Stand-in for the library's SxAdminRoleListConnected component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAdminRoleListConnected.
/// </summary>
public partial class SxAdminRoleListConnected : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-admin-role-list-connected";

    /// <summary>The HeaderText that callers set.</summary>
    [Parameter] public object? HeaderText { get; set; }
}

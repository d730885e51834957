/*
 * Stand-in for the library's SxAdminClientListConnected component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAdminClientListConnected.
/// </summary>
public partial class SxAdminClientListConnected : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-admin-client-list-connected";


}

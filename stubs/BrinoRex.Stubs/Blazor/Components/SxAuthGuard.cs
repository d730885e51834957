/*
 * Stand-in for the library's SxAuthGuard component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAuthGuard.
/// </summary>
public partial class SxAuthGuard : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-auth-guard";

    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Permissions that callers set.</summary>
    [Parameter] public object? Permissions { get; set; }
    /// <summary>The RedirectToLogin that callers set.</summary>
    [Parameter] public bool RedirectToLogin { get; set; }
    /// <summary>The Roles that callers set.</summary>
    [Parameter] public string[] Roles { get; set; }
    /// <summary>The UnauthorizedContent that callers set.</summary>
    [Parameter] public RenderFragment UnauthorizedContent { get; set; }
}

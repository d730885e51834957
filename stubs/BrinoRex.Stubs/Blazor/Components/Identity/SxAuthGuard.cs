/*
 * Stand-in for the library's SxAuthGuard component: shows its content only to a signed-in user
 * who holds one of the given roles (any) and every given permission, and the unauthorized content
 * to everyone else; it follows sign-in and sign-out. With RedirectToLogin a signed-out visitor is
 * sent to sign in.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxAuthGuard.
/// </summary>
public partial class SxAuthGuard : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;

    /// <inheritdoc />
    protected override string CssName => "sx-auth-guard";

    /// <summary>Shown to a user who passes the guard.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Shown to a user who passes the guard (another name for ChildContent).</summary>
    [Parameter] public RenderFragment? Authorized { get; set; }
    /// <summary>Permissions the user must all hold; none means no permission check.</summary>
    [Parameter] public string[]? Permissions { get; set; }
    /// <summary>Whether a signed-out visitor is sent to sign in.</summary>
    [Parameter] public bool RedirectToLogin { get; set; }
    /// <summary>Roles of which the user must hold one; none means any signed-in user.</summary>
    [Parameter] public string[]? Roles { get; set; }
    /// <summary>Shown to everyone else.</summary>
    [Parameter] public RenderFragment? UnauthorizedContent { get; set; }

    /// <summary>Whether a user passes a guard of these roles and permissions.</summary>
    public static bool IsAuthorized(ICurrentUser user, IReadOnlyCollection<string>? roles, IReadOnlyCollection<string>? permissions) =>
        user.IsAuthenticated
        && (roles is null || roles.Count == 0 || roles.Any(user.IsInRole))
        && (permissions is null || permissions.All(user.HasPermission));

    /// <inheritdoc />
    protected override void OnInitialized() => CurrentUser.Changed += OnUserChanged;

    /// <inheritdoc />
    protected override async Task OnParametersSetAsync()
    {
        if (RedirectToLogin && !CurrentUser.IsAuthenticated) await IdentityService.LoginAsync(Navigation.Uri);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var content = IsAuthorized(CurrentUser, Roles, Permissions)
            ? ChildContent ?? Authorized
            : UnauthorizedContent;
        builder.AddContent(0, content);
    }

    /// <inheritdoc />
    public void Dispose() => CurrentUser.Changed -= OnUserChanged;

    private void OnUserChanged() => InvokeAsync(StateHasChanged);
}

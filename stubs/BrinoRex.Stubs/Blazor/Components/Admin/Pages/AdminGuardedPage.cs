/*
 * Stand-in for a shared part of the admin library's own pages (/admin, /admin/servers): the content shows only
 * to a user with the admin role, through SxAuthGuard; everyone else reads the access-denied text
 * and, signed out, gets a sign-in button.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;

namespace BrinoRex.Blazor.Components.Admin.Pages;

/// <summary>An admin page behind the admin guard.</summary>
public abstract class AdminGuardedPage : LocalizedComponentBase
{
    /// <summary>The signed-in user.</summary>
    [Inject] protected ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>The page's heading.</summary>
    protected abstract string Title { get; }

    /// <summary>Renders the page's content for an administrator.</summary>
    protected abstract void BuildContent(RenderTreeBuilder builder);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxAuthGuard>(0);
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "sx-admin-page");
            content.OpenElement(2, "h1");
            content.AddContent(3, Title);
            content.CloseElement();
            content.OpenRegion(4);
            BuildContent(content);
            content.CloseRegion();
            content.CloseElement();
        }));
        builder.AddComponentParameter(4, "UnauthorizedContent", (RenderFragment)(denied =>
        {
            denied.OpenElement(0, "div");
            denied.AddAttribute(1, "class", "sx-admin-page sx-admin-page--denied");
            denied.OpenElement(2, "h2");
            denied.AddContent(3, L["Admin.ServersPage.Unauthorized.Title"]);
            denied.CloseElement();
            denied.OpenElement(4, "p");
            denied.AddContent(5, L["Admin.ServersPage.Unauthorized.Body"]);
            denied.CloseElement();
            if (!CurrentUser.IsAuthenticated)
            {
                denied.OpenComponent<SxLoginButton>(6);
                denied.AddComponentParameter(7, "Text", L["Admin.ServersPage.Unauthorized.Login"]);
                denied.CloseComponent();
            }
            denied.CloseElement();
        }));
        builder.CloseComponent();
    }
}

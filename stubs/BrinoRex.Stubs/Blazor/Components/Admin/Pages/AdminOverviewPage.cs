/*
 * Stand-in for the admin library's /admin page: the admin sections, each a link to its page, and
 * how many servers are configured.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Services;

namespace BrinoRex.Blazor.Components.Admin.Pages;

/// <summary>The admin overview.</summary>
[Route("/admin")]
public class AdminOverviewPage : AdminGuardedPage
{
    private static readonly (string Href, string Text, string Description)[] Sections =
    [
        ("/admin/users", "Users", "The identity server's users"),
        ("/admin/roles", "Roles", "Realm roles"),
        ("/admin/groups", "Groups", "Groups, their members and roles"),
        ("/admin/clients", "Clients", "OAuth/OIDC client applications"),
        ("/admin/sessions", "Sessions", "Open sign-in sessions"),
        ("/admin/profiles", "Profiles", "Users' shared profiles"),
        ("/admin/shared-profiles", "Shared profiles", "Shared profile records"),
        ("/admin/activity", "Activity", "System activity and audit log"),
        ("/admin/servers", "Servers", "Configured identity and data servers")
    ];

    [Inject] private IAdminConfigStorage ConfigStorage { get; set; } = default!;

    private int _serverCount;

    /// <inheritdoc />
    protected override string Title => "Administration";

    /// <inheritdoc />
    protected override async Task OnInitializedAsync() => _serverCount = (await ConfigStorage.GetServersAsync()).Count;

    /// <inheritdoc />
    protected override void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "p");
        builder.AddContent(1, $"{_serverCount} servers configured.");
        builder.CloseElement();
        builder.OpenElement(2, "ul");
        builder.AddAttribute(3, "class", "sx-admin-sections");
        foreach (var (href, text, description) in Sections)
        {
            builder.OpenElement(4, "li");
            builder.OpenElement(5, "a");
            builder.AddAttribute(6, "href", href);
            builder.AddContent(7, text);
            builder.CloseElement();
            builder.AddContent(8, $" — {description}");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

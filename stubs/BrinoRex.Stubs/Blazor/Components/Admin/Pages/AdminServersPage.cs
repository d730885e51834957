/*
 * Stand-in for the admin library's /admin/servers page: the configured servers (name, type,
 * address, realm), each linking to its detail page /admin/servers/{id}.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Services;

namespace BrinoRex.Blazor.Components.Admin.Pages;

/// <summary>The configured servers.</summary>
[Route("/admin/servers")]
public class AdminServersPage : AdminGuardedPage
{
    [Inject] private IAdminConfigStorage ConfigStorage { get; set; } = default!;

    private List<AdminServer> _servers = [];

    /// <inheritdoc />
    protected override string Title => "Servers";

    /// <inheritdoc />
    protected override async Task OnInitializedAsync() => _servers = await ConfigStorage.GetServersAsync();

    /// <inheritdoc />
    protected override void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "sx-admin-servers");
        builder.AddMarkupContent(2, "<thead><tr><th>Name</th><th>Type</th><th>Base URL</th><th>Realm</th></tr></thead>");
        builder.OpenElement(3, "tbody");
        foreach (var server in _servers)
        {
            builder.OpenElement(4, "tr");
            builder.SetKey(server.Id);
            builder.OpenElement(5, "td");
            builder.OpenElement(6, "a");
            builder.AddAttribute(7, "href", $"/admin/servers/{Uri.EscapeDataString(server.Id)}");
            builder.AddContent(8, server.Name);
            builder.CloseElement();
            builder.CloseElement();
            foreach (var text in new[] { server.Type.ToString(), server.BaseUrl, server.Realm ?? "" })
            {
                builder.OpenElement(9, "td");
                builder.AddContent(10, text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

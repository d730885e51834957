/*
 * Stand-in for the library's SxAdminClientListConnected component: the client applications of the
 * current Keycloak server's realm, with their kind (public, confidential, bearer-only) and state.
 */
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Keycloak.Models;
using BrinoRex.Identity.Admin.Providers;

namespace BrinoRex.Blazor.Components.Admin;

/// <summary>
/// Stand-in for SxAdminClientListConnected.
/// </summary>
public class SxAdminClientListConnected : SxAdminConnectedList
{
    private List<ClientRepresentation> _clients = [];

    /// <inheritdoc />
    protected override string CssName => "sx-admin-client-list-connected";

    /// <inheritdoc />
    protected override async Task LoadAsync(IAdminProvider provider) =>
        _clients = provider is KeycloakAdminProvider keycloak
            ? await keycloak.GetClientsAsync(ContextService.CurrentRealm ?? "master")
            : throw new NotSupportedException("Clients are listed for Keycloak servers only.");

    /// <inheritdoc />
    protected override void BuildList(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "h3");
        builder.AddContent(1, $"Clients ({_clients.Count})");
        builder.CloseElement();
        BuildTable(builder, ["Client ID", "Name", "Type", "Protocol", "Status"], _clients, c => c.Id, c =>
            [c.ClientId, c.Name, c.BearerOnly ? "bearer-only" : c.PublicClient ? "public" : "confidential", c.Protocol,
             c.Enabled ? "Enabled" : "Disabled"]);
    }
}

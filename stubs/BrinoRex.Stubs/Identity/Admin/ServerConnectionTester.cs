/*
 * Stand-in for the admin library's connection tester: a server passes when the in-memory
 * replacement of its type answers at its base address (and knows its realm); otherwise the result
 * says why it failed.
 */
using System.Diagnostics;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;

namespace BrinoRex.Identity.Admin.Services;

/// <summary>Tests whether a configured server answers.</summary>
public class ServerConnectionTester(KeycloakRealmStore realm, DataServerAdminService dataServer)
{
    /// <summary>Success when the server answers, else Failed with the reason.</summary>
    public Task<ConnectionTestResult> TestConnectionAsync(AdminServer server)
    {
        var watch = Stopwatch.StartNew();
        if (!Uri.TryCreate(server.BaseUrl, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
            return Task.FromResult(ConnectionTestResult.Failed($"'{server.BaseUrl}' is not an http(s) address."));

        string? failure = server.Type switch
        {
            ServerType.Keycloak when !realm.AnswersAt(server.BaseUrl) => $"No Keycloak server answers at {server.BaseUrl}.",
            ServerType.Keycloak when server.Realm is { } r && r != realm.RealmName => $"Realm '{r}' not found on {server.BaseUrl}.",
            ServerType.DataServer or ServerType.DataServerWithIdentity when !dataServer.AnswersAt(server.BaseUrl) => $"No data server answers at {server.BaseUrl}.",
            _ => null
        };
        return Task.FromResult(failure is null
            ? ConnectionTestResult.Succeeded($"Connected to {server.Name}.", watch.Elapsed)
            : ConnectionTestResult.Failed(failure));
    }
}

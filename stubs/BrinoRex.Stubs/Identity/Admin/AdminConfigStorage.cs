/*
 * Stand-in for the admin library's server configuration storage: the servers of the "Admin"
 * section of appsettings.json, held in memory, where saved changes last for the run.
 */
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Identity.Admin.Services;

/// <summary>Keeps the configured admin servers.</summary>
public interface IAdminConfigStorage
{
    /// <summary>The configured servers, in order.</summary>
    Task<List<AdminServer>> GetServersAsync();
    /// <summary>Adds the server, or replaces the one with its id.</summary>
    Task SaveServerAsync(AdminServer server);
    /// <summary>Removes the server with the id.</summary>
    Task DeleteServerAsync(string serverId);
}

/// <summary>The configured servers in memory, starting from the settings.</summary>
public class AdminConfigStorage(AdminSettings settings) : IAdminConfigStorage
{
    private readonly List<AdminServer> _servers = settings.Servers.Select(s => s.Clone()).ToList();

    /// <inheritdoc />
    public Task<List<AdminServer>> GetServersAsync() => Task.FromResult(_servers.Select(s => s.Clone()).ToList());

    /// <inheritdoc />
    public Task SaveServerAsync(AdminServer server)
    {
        var copy = server.Clone();
        if (string.IsNullOrWhiteSpace(copy.Id)) copy.Id = Guid.NewGuid().ToString("N");
        var index = _servers.FindIndex(s => s.Id == copy.Id);
        if (index >= 0) _servers[index] = copy;
        else _servers.Add(copy);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task DeleteServerAsync(string serverId)
    {
        _servers.RemoveAll(s => s.Id == serverId);
        return Task.CompletedTask;
    }
}

/// <summary>The server and realm the admin pages work on, shared by them all.</summary>
public class AdminContextService(IAdminConfigStorage storage)
{
    /// <summary>Whether InitializeAsync has run.</summary>
    public bool IsInitialized { get; private set; }
    /// <summary>The chosen server, or null.</summary>
    public AdminServer? CurrentServer { get; private set; }
    /// <summary>The chosen realm of the server, or null.</summary>
    public string? CurrentRealm { get; private set; }
    /// <summary>Raised after the server or realm changes.</summary>
    public event Action? ContextChanged;

    /// <summary>Chooses the first identity server (Keycloak, or a data server with identity) and its realm.</summary>
    public async Task InitializeAsync()
    {
        var servers = await storage.GetServersAsync();
        CurrentServer = servers.FirstOrDefault(s => s.Type is ServerType.Keycloak or ServerType.DataServerWithIdentity);
        CurrentRealm = CurrentServer?.Realm;
        IsInitialized = true;
    }

    /// <summary>Chooses a server (and its realm unless one is given) and raises ContextChanged.</summary>
    public void SetServer(AdminServer? server, string? realm = null)
    {
        CurrentServer = server;
        CurrentRealm = realm ?? server?.Realm;
        IsInitialized = true;
        ContextChanged?.Invoke();
    }
}

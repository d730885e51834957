/*
 * Stand-in for the admin library's providers: IAdminProvider (users, roles and groups of one
 * identity server), KeycloakAdminProvider over the in-memory realm (plus clients and sessions),
 * and IAdminProviderFactory, which makes a provider for a configured server of a type that has one.
 */
using BrinoRex.Identity.Admin.Keycloak.Models;
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Identity.Admin.Providers;

/// <summary>Administers the users, roles and groups of one identity server.</summary>
public interface IAdminProvider
{
    /// <summary>The server this provider talks to.</summary>
    AdminServer Server { get; }
    /// <summary>A page of users matching the query.</summary>
    Task<PagedResult<AdminUser>> GetUsersAsync(UserQuery query);
    /// <summary>The realm roles.</summary>
    Task<List<AdminRole>> GetRolesAsync();
    /// <summary>The root groups, each with its subgroup count.</summary>
    Task<List<AdminGroup>> GetGroupsAsync();
    /// <summary>A group's direct subgroups.</summary>
    Task<List<AdminGroup>> GetGroupChildrenAsync(string groupId);
    /// <summary>A group's members.</summary>
    Task<List<AdminUser>> GetGroupMembersAsync(string groupId);
    /// <summary>The roles mapped to a group.</summary>
    Task<List<AdminRole>> GetGroupRolesAsync(string groupId);
    /// <summary>Creates a group under the parent, or at the root when it is null.</summary>
    Task<AdminGroup> CreateGroupAsync(AdminGroup group, string? parentId = null);
    /// <summary>Renames a group and sets its attributes.</summary>
    Task UpdateGroupAsync(string groupId, AdminGroup group);
    /// <summary>Deletes a group and its subgroups.</summary>
    Task DeleteGroupAsync(string groupId);
    /// <summary>Adds a user to a group.</summary>
    Task AddUserToGroupAsync(string groupId, string userId);
    /// <summary>Removes a user from a group.</summary>
    Task RemoveUserFromGroupAsync(string groupId, string userId);
    /// <summary>Maps roles (by id) to a group.</summary>
    Task AssignGroupRolesAsync(string groupId, List<string> roleIds);
    /// <summary>Removes role mappings (by id) from a group.</summary>
    Task RemoveGroupRolesAsync(string groupId, List<string> roleIds);
}

/// <summary>Administers the in-memory Keycloak realm at the server's address.</summary>
public class KeycloakAdminProvider(KeycloakRealmStore realm, AdminServer server) : IAdminProvider
{
    /// <inheritdoc />
    public AdminServer Server { get; } = server;

    /// <inheritdoc />
    public Task<PagedResult<AdminUser>> GetUsersAsync(UserQuery query) => Run(() => realm.GetUsers(query));
    /// <inheritdoc />
    public Task<List<AdminRole>> GetRolesAsync() => Run(realm.GetRoles);
    /// <inheritdoc />
    public Task<List<AdminGroup>> GetGroupsAsync() => Run(() => realm.GetGroups());
    /// <inheritdoc />
    public Task<List<AdminGroup>> GetGroupChildrenAsync(string groupId) => Run(() => realm.GetGroups(groupId));
    /// <inheritdoc />
    public Task<List<AdminUser>> GetGroupMembersAsync(string groupId) => Run(() => realm.GetMembers(groupId));
    /// <inheritdoc />
    public Task<List<AdminRole>> GetGroupRolesAsync(string groupId) => Run(() => realm.GetGroupRoles(groupId));
    /// <inheritdoc />
    public Task<AdminGroup> CreateGroupAsync(AdminGroup group, string? parentId = null) => Run(() => realm.CreateGroup(group, parentId));
    /// <inheritdoc />
    public Task UpdateGroupAsync(string groupId, AdminGroup group) => Run(() => realm.UpdateGroup(groupId, group));
    /// <inheritdoc />
    public Task DeleteGroupAsync(string groupId) => Run(() => realm.DeleteGroup(groupId));
    /// <inheritdoc />
    public Task AddUserToGroupAsync(string groupId, string userId) => Run(() => realm.AddMember(groupId, userId));
    /// <inheritdoc />
    public Task RemoveUserFromGroupAsync(string groupId, string userId) => Run(() => realm.RemoveMember(groupId, userId));
    /// <inheritdoc />
    public Task AssignGroupRolesAsync(string groupId, List<string> roleIds) => Run(() => realm.AssignGroupRoles(groupId, roleIds));
    /// <inheritdoc />
    public Task RemoveGroupRolesAsync(string groupId, List<string> roleIds) => Run(() => realm.RemoveGroupRoles(groupId, roleIds));

    /// <summary>The clients of the realm.</summary>
    public Task<List<ClientRepresentation>> GetClientsAsync(string realmName) => Run(realm.GetClients, realmName);
    /// <summary>Every open session of the realm.</summary>
    public Task<List<UserSessionRepresentation>> GetAllSessionsAsync(string realmName) => Run(realm.GetSessions, realmName);
    /// <summary>How many clients have open sessions.</summary>
    public Task<int> GetActiveClientSessionCountAsync(string realmName) => Run(realm.CountClientsWithSessions, realmName);
    /// <summary>Ends one session.</summary>
    public Task RemoveSessionAsync(string sessionId, string realmName) => Run(() => realm.RemoveSession(sessionId), realmName);
    /// <summary>Ends every session of the realm.</summary>
    public Task LogoutAllUsersAsync(string realmName) => Run(realm.RemoveAllSessions, realmName);

    private Task<T> Run<T>(Func<T> call, string? realmName = null)
    {
        try
        {
            realm.EnsureRealm(Server.BaseUrl, realmName ?? Server.Realm);
            return Task.FromResult(call());
        }
        catch (Exception ex)
        {
            return Task.FromException<T>(ex);
        }
    }

    private Task Run(Action call, string? realmName = null) => Run(() => { call(); return true; }, realmName);
}

/// <summary>Makes providers for configured servers.</summary>
public interface IAdminProviderFactory
{
    /// <summary>A provider for the server; a type without one throws.</summary>
    IAdminProvider CreateProvider(AdminServer server);
    /// <summary>Whether servers of the type have a provider.</summary>
    bool IsProviderAvailable(ServerType type);
}

/// <summary>Makes Keycloak providers over the in-memory realm; data servers have none.</summary>
public class AdminProviderFactory(KeycloakRealmStore realm) : IAdminProviderFactory
{
    /// <inheritdoc />
    public IAdminProvider CreateProvider(AdminServer server) => IsProviderAvailable(server.Type)
        ? new KeycloakAdminProvider(realm, server)
        : throw new NotSupportedException($"No admin provider for {server.Type} servers.");

    /// <inheritdoc />
    public bool IsProviderAvailable(ServerType type) => type == ServerType.Keycloak;
}

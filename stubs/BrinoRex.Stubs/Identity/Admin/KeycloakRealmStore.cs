/*
 * Stand-in for the Keycloak server the admin pages talk to: one in-memory realm for the run, built
 * from the built-in identity's demo users (their realm roles, groups and client roles) and the
 * workbench's own client from the settings. Each sign-in through the built-in identity opens a
 * session for that user (the registration hands every sign-in to OpenSession). The provider reads and changes the realm through this store; it hands
 * out copies, so nothing changes the realm behind its back.
 */
using BrinoRex.Identity.Admin.Keycloak.Models;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Builtin;

namespace BrinoRex.Identity.Admin.Providers;

/// <summary>The in-memory Keycloak realm.</summary>
public class KeycloakRealmStore
{
    private sealed record UserEntry(AdminUser User, HashSet<string> GroupIds);
    private sealed class GroupEntry
    {
        public string Id { get; init; } = Guid.NewGuid().ToString();
        public string Name { get; set; } = "";
        public string? ParentId { get; init; }
        public Dictionary<string, List<string>> Attributes { get; set; } = [];
        public HashSet<string> RoleIds { get; } = [];
    }

    private readonly AdminSettings _settings;
    private readonly List<UserEntry> _users = [];
    private readonly List<AdminRole> _roles = [];
    private readonly List<GroupEntry> _groups = [];
    private readonly List<ClientRepresentation> _clients = [];
    private readonly List<UserSessionRepresentation> _sessions = [];
    private readonly string _workbenchClientId;

    /// <summary>Builds the realm from the demo users and the settings.</summary>
    public KeycloakRealmStore(AdminSettings settings, IdentityOptions identityOptions)
    {
        _settings = settings;
        RealmName = settings.Servers.FirstOrDefault(s => s.Type == ServerType.Keycloak)?.Realm ?? "master";
        _workbenchClientId = identityOptions.OpenIdConnect?.ClientId ?? "brinorex-workbench";

        var demo = DemoUsers.GetAll();
        var defaultRoles = new[] { "offline_access", "uma_authorization" };
        foreach (var name in defaultRoles)
            _roles.Add(new AdminRole { Id = Guid.NewGuid().ToString(), Name = name, IsSystem = true, Description = $"${{role_{name}}}" });
        _roles.Add(new AdminRole { Id = Guid.NewGuid().ToString(), Name = $"default-roles-{RealmName}", IsSystem = true, IsComposite = true, Description = "${role_default-roles}" });
        foreach (var name in demo.SelectMany(u => u.Roles).Distinct())
            _roles.Add(new AdminRole { Id = Guid.NewGuid().ToString(), Name = name });
        foreach (var name in demo.SelectMany(u => u.Groups).Distinct())
            _groups.Add(new GroupEntry { Name = name });
        foreach (var u in demo)
        {
            var names = u.DisplayName.Split(' ', 2);
            _users.Add(new UserEntry(
                new AdminUser
                {
                    Id = u.UserId, Username = u.Username, FirstName = names[0], LastName = names.Length > 1 ? names[1] : null,
                    Email = u.Email, Roles = [.. u.Roles]
                },
                _groups.Where(g => u.Groups.Contains(g.Name)).Select(g => g.Id).ToHashSet()));
        }

        _clients.Add(new ClientRepresentation
        {
            Id = Guid.NewGuid().ToString(), ClientId = _workbenchClientId, Name = "BrinoRex Workbench", PublicClient = true,
            RedirectUris = ["http://127.0.0.1/*", "http://localhost/*"]
        });
        foreach (var roleSet in demo.SelectMany(u => u.ClientRoles).GroupBy(c => c.Key))
            _clients.Add(new ClientRepresentation
            {
                Id = Guid.NewGuid().ToString(), ClientId = roleSet.Key, Name = roleSet.Key,
                Roles = roleSet.SelectMany(c => c.Value).Distinct().ToList()
            });
    }

    /// <summary>The realm's name (the first Keycloak server's realm in the settings).</summary>
    public string RealmName { get; }

    /// <summary>Whether this realm's server answers at the base address (a Keycloak server configured there).</summary>
    public bool AnswersAt(string? baseUrl) => _settings.IsConfigured(baseUrl, ServerType.Keycloak);

    /// <summary>Throws as the server would when the address or the realm is not this one.</summary>
    public void EnsureRealm(string? baseUrl, string? realm)
    {
        if (!AnswersAt(baseUrl)) throw new HttpRequestException($"No Keycloak server answers at '{baseUrl}'.");
        if (realm is not null && realm != RealmName) throw new KeyNotFoundException($"Realm '{realm}' not found.");
    }

    /// <summary>A page of users matching the query's search, ordered by user name.</summary>
    public PagedResult<AdminUser> GetUsers(UserQuery query)
    {
        var page = Math.Max(0, query.Page);
        var size = Math.Max(1, query.PageSize);
        var search = query.Search?.Trim();
        var matches = _users.Where(e => string.IsNullOrEmpty(search) || Matches(e.User, search))
            .OrderBy(e => e.User.Username, StringComparer.OrdinalIgnoreCase).ToList();
        return new PagedResult<AdminUser>
        {
            Items = matches.Skip(page * size).Take(size).Select(ToUser).ToList(),
            TotalCount = matches.Count, Page = page, PageSize = size
        };
    }

    /// <summary>Every user, ordered by user name.</summary>
    public List<AdminUser> GetAllUsers() => _users.OrderBy(e => e.User.Username).Select(ToUser).ToList();

    /// <summary>The realm roles.</summary>
    public List<AdminRole> GetRoles() => _roles.Select(Copy).ToList();

    /// <summary>The root groups, or the children of a group, each with its subgroup count.</summary>
    public List<AdminGroup> GetGroups(string? parentId = null)
    {
        if (parentId is not null) Group(parentId);
        return _groups.Where(g => g.ParentId == parentId).OrderBy(g => g.Name).Select(ToGroup).ToList();
    }

    /// <summary>Every group at every depth.</summary>
    public List<AdminGroup> GetAllGroups() => _groups.Select(ToGroup).ToList();

    /// <summary>The group's members.</summary>
    public List<AdminUser> GetMembers(string groupId)
    {
        Group(groupId);
        return _users.Where(e => e.GroupIds.Contains(groupId)).OrderBy(e => e.User.Username).Select(ToUser).ToList();
    }

    /// <summary>The roles mapped to the group.</summary>
    public List<AdminRole> GetGroupRoles(string groupId) =>
        _roles.Where(r => Group(groupId).RoleIds.Contains(r.Id)).Select(Copy).ToList();

    /// <summary>Creates a group under the parent (or at the root); a blank or taken name throws.</summary>
    public AdminGroup CreateGroup(AdminGroup group, string? parentId)
    {
        if (parentId is not null) Group(parentId);
        var name = CheckName(group.Name, parentId, null);
        var entry = new GroupEntry { Name = name, ParentId = parentId, Attributes = CopyAttributes(group.Attributes) };
        _groups.Add(entry);
        return ToGroup(entry);
    }

    /// <summary>Renames the group and sets its attributes; a blank or taken name throws.</summary>
    public void UpdateGroup(string groupId, AdminGroup group)
    {
        var entry = Group(groupId);
        entry.Name = CheckName(group.Name, entry.ParentId, groupId);
        entry.Attributes = CopyAttributes(group.Attributes);
    }

    /// <summary>Deletes the group with all its subgroups; their members leave them.</summary>
    public void DeleteGroup(string groupId)
    {
        var doomed = Descendants(Group(groupId)).Select(g => g.Id).ToHashSet();
        _groups.RemoveAll(g => doomed.Contains(g.Id));
        foreach (var user in _users) user.GroupIds.ExceptWith(doomed);
    }

    /// <summary>Makes the user a member of the group.</summary>
    public void AddMember(string groupId, string userId)
    {
        Group(groupId);
        User(userId).GroupIds.Add(groupId);
    }

    /// <summary>Takes the user out of the group.</summary>
    public void RemoveMember(string groupId, string userId)
    {
        Group(groupId);
        User(userId).GroupIds.Remove(groupId);
    }

    /// <summary>Maps the roles to the group; an unknown role throws.</summary>
    public void AssignGroupRoles(string groupId, IEnumerable<string> roleIds)
    {
        var entry = Group(groupId);
        foreach (var id in roleIds)
            entry.RoleIds.Add(_roles.Any(r => r.Id == id) ? id : throw new KeyNotFoundException($"Role '{id}' not found."));
    }

    /// <summary>Removes the roles from the group.</summary>
    public void RemoveGroupRoles(string groupId, IEnumerable<string> roleIds) => Group(groupId).RoleIds.ExceptWith(roleIds);

    /// <summary>The realm's clients.</summary>
    public List<ClientRepresentation> GetClients() => _clients.Select(c => new ClientRepresentation
    {
        Id = c.Id, ClientId = c.ClientId, Name = c.Name, Description = c.Description, Enabled = c.Enabled,
        PublicClient = c.PublicClient, BearerOnly = c.BearerOnly, Protocol = c.Protocol,
        RedirectUris = [.. c.RedirectUris], Roles = [.. c.Roles]
    }).ToList();

    /// <summary>The open sessions, newest first.</summary>
    public List<UserSessionRepresentation> GetSessions() => _sessions.OrderByDescending(s => s.Start).Select(s => new UserSessionRepresentation
    {
        Id = s.Id, Username = s.Username, UserId = s.UserId, IpAddress = s.IpAddress, Start = s.Start,
        LastAccess = s.LastAccess, Clients = s.Clients is null ? null : new(s.Clients)
    }).ToList();

    /// <summary>How many clients have at least one open session.</summary>
    public int CountClientsWithSessions() =>
        _sessions.SelectMany(s => s.Clients?.Values ?? (IEnumerable<string>)[]).Distinct().Count();

    /// <summary>Ends one session; an unknown id throws.</summary>
    public void RemoveSession(string sessionId)
    {
        if (_sessions.RemoveAll(s => s.Id == sessionId) == 0) throw new KeyNotFoundException($"Session '{sessionId}' not found.");
    }

    /// <summary>Ends every session.</summary>
    public void RemoveAllSessions() => _sessions.Clear();

    /// <summary>Opens a session of the user in the workbench's client, as a sign-in does.</summary>
    public void OpenSession(BuiltinUser user)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        var client = _clients[0];
        _sessions.Add(new UserSessionRepresentation
        {
            Id = Guid.NewGuid().ToString(), Username = user.Username, UserId = user.UserId, IpAddress = "127.0.0.1",
            Start = now, LastAccess = now, Clients = new() { [client.Id] = client.ClientId }
        });
    }

    private static bool Matches(AdminUser user, string search) =>
        new[] { user.Username, user.FirstName, user.LastName, user.Email }
            .Any(v => v?.Contains(search, StringComparison.OrdinalIgnoreCase) == true);

    private string CheckName(string? name, string? parentId, string? selfId)
    {
        if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("A group needs a name.");
        name = name.Trim();
        if (_groups.Any(g => g.ParentId == parentId && g.Id != selfId && string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
            throw new InvalidOperationException($"A group named '{name}' already exists {(parentId is null ? "at the top level" : "under this parent")}.");
        return name;
    }

    private IEnumerable<GroupEntry> Descendants(GroupEntry group) =>
        _groups.Where(g => g.ParentId == group.Id).SelectMany(Descendants).Prepend(group);

    private GroupEntry Group(string id) =>
        _groups.FirstOrDefault(g => g.Id == id) ?? throw new KeyNotFoundException($"Group '{id}' not found.");

    private UserEntry User(string id) =>
        _users.FirstOrDefault(u => u.User.Id == id) ?? throw new KeyNotFoundException($"User '{id}' not found.");

    private string PathOf(GroupEntry group) =>
        (group.ParentId is { } p && _groups.FirstOrDefault(g => g.Id == p) is { } parent ? PathOf(parent) : "") + "/" + group.Name;

    private AdminUser ToUser(UserEntry entry) => new()
    {
        Id = entry.User.Id, Username = entry.User.Username, FirstName = entry.User.FirstName, LastName = entry.User.LastName,
        Email = entry.User.Email, Enabled = entry.User.Enabled, Roles = [.. entry.User.Roles],
        Groups = _groups.Where(g => entry.GroupIds.Contains(g.Id)).Select(g => g.Name).ToList()
    };

    private AdminGroup ToGroup(GroupEntry entry) => new()
    {
        Id = entry.Id, Name = entry.Name, ParentId = entry.ParentId, Path = PathOf(entry),
        SubGroupCount = _groups.Count(g => g.ParentId == entry.Id), Attributes = CopyAttributes(entry.Attributes)
    };

    private static AdminRole Copy(AdminRole role) => new()
    {
        Id = role.Id, Name = role.Name, Description = role.Description, IsSystem = role.IsSystem, IsComposite = role.IsComposite
    };

    private static Dictionary<string, List<string>> CopyAttributes(Dictionary<string, List<string>>? attributes) =>
        attributes?.ToDictionary(a => a.Key, a => a.Value.ToList()) ?? [];
}

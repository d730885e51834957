/*
 * Stand-in for the core library's ICurrentUser: who is signed in (name, email, avatar, roles,
 * groups, client roles) and a notice when that changes; CurrentUser holds it in memory for the
 * identity service that signs users in and out.
 */
namespace BrinoRex.Core.Identity;

/// <summary>The signed-in user as the application sees it.</summary>
public interface ICurrentUser
{
    /// <summary>The user's id (the token's subject), or null when signed out.</summary>
    string? UserId { get; }
    /// <summary>Whether a user is signed in.</summary>
    bool IsAuthenticated { get; }
    /// <summary>The user's display name.</summary>
    string? DisplayName { get; }
    /// <summary>The user's email address.</summary>
    string? Email { get; }
    /// <summary>The user's avatar image address, if any.</summary>
    string? AvatarUrl { get; }
    /// <summary>The user's global roles.</summary>
    IReadOnlyList<string> Roles { get; }
    /// <summary>The groups the user belongs to.</summary>
    IReadOnlyList<string> Groups { get; }
    /// <summary>The roles the user holds in one client (role set), empty when none.</summary>
    IReadOnlyList<string> GetClientRoles(string clientId);
    /// <summary>Whether the user holds a global role.</summary>
    bool IsInRole(string role);
    /// <summary>Whether the user holds a permission: a role of any of their clients.</summary>
    bool HasPermission(string permission);
    /// <summary>Raised after the user signs in, out or changes.</summary>
    event Action? Changed;
}

/// <summary>In-memory current user, set by the identity service.</summary>
public class CurrentUser : ICurrentUser
{
    private static readonly IReadOnlyList<string> None = Array.Empty<string>();
    private IReadOnlyDictionary<string, IReadOnlyList<string>> _clientRoles = new Dictionary<string, IReadOnlyList<string>>();

    /// <inheritdoc />
    public string? UserId { get; private set; }
    /// <inheritdoc />
    public bool IsAuthenticated => UserId is not null;
    /// <inheritdoc />
    public string? DisplayName { get; private set; }
    /// <inheritdoc />
    public string? Email { get; private set; }
    /// <inheritdoc />
    public string? AvatarUrl { get; private set; }
    /// <inheritdoc />
    public IReadOnlyList<string> Roles { get; private set; } = None;
    /// <inheritdoc />
    public IReadOnlyList<string> Groups { get; private set; } = None;
    /// <summary>The organisations the user belongs to.</summary>
    public IReadOnlyList<ITenantMembership> TenantMemberships { get; private set; } = Array.Empty<ITenantMembership>();

    /// <inheritdoc />
    public event Action? Changed;

    /// <inheritdoc />
    public IReadOnlyList<string> GetClientRoles(string clientId) =>
        _clientRoles.TryGetValue(clientId, out var roles) ? roles : None;

    /// <inheritdoc />
    public bool IsInRole(string role) => Roles.Contains(role, StringComparer.OrdinalIgnoreCase);

    /// <inheritdoc />
    public bool HasPermission(string permission) =>
        _clientRoles.Values.Any(roles => roles.Contains(permission, StringComparer.OrdinalIgnoreCase));

    /// <summary>Makes the given user the signed-in one and raises Changed.</summary>
    public void SignIn(string userId, string? displayName, string? email, string? avatarUrl,
        IEnumerable<string> roles, IEnumerable<string> groups,
        IReadOnlyDictionary<string, List<string>> clientRoles, IEnumerable<ITenantMembership> memberships)
    {
        UserId = userId;
        DisplayName = displayName;
        Email = email;
        AvatarUrl = avatarUrl;
        Roles = roles.ToList();
        Groups = groups.ToList();
        _clientRoles = clientRoles.ToDictionary(p => p.Key, p => (IReadOnlyList<string>)p.Value.ToList());
        TenantMemberships = memberships.ToList();
        Changed?.Invoke();
    }

    /// <summary>Makes the user anonymous and raises Changed.</summary>
    public void SignOut()
    {
        UserId = DisplayName = Email = AvatarUrl = null;
        Roles = Groups = None;
        _clientRoles = new Dictionary<string, IReadOnlyList<string>>();
        TenantMemberships = Array.Empty<ITenantMembership>();
        Changed?.Invoke();
    }
}

/*
 * Stand-in for the core library's multi-tenant types: an organisation (ITenant), a user's
 * membership in one (ITenantMembership: roles, permissions, owner flag) and ITenantContext, the
 * signed-in user's current organisation. TenantContext follows CurrentUser: on sign-in it takes
 * the user's memberships and selects the first; switching goes only to a tenant the user belongs to.
 */
namespace BrinoRex.Core.Identity;

/// <summary>An organisation a user can belong to.</summary>
public interface ITenant
{
    /// <summary>The tenant's id.</summary>
    string TenantId { get; }
    /// <summary>The tenant's name as shown.</summary>
    string DisplayName { get; }
}

/// <summary>A user's membership in one tenant.</summary>
public interface ITenantMembership
{
    /// <summary>The tenant.</summary>
    ITenant Tenant { get; }
    /// <summary>The user's roles in that tenant.</summary>
    IReadOnlyList<string> Roles { get; }
    /// <summary>The user's permissions in that tenant.</summary>
    IReadOnlyList<string> Permissions { get; }
    /// <summary>Whether the user owns the tenant.</summary>
    bool IsOwner { get; }
}

/// <summary>An organisation.</summary>
public record Tenant(string TenantId, string DisplayName) : ITenant;

/// <summary>A membership with its roles and permissions.</summary>
public record TenantMembership(ITenant Tenant, IReadOnlyList<string> Roles, IReadOnlyList<string> Permissions, bool IsOwner = false) : ITenantMembership;

/// <summary>The signed-in user's current tenant.</summary>
public interface ITenantContext
{
    /// <summary>The current tenant, or null when none is selected.</summary>
    ITenant? CurrentTenant { get; }
    /// <summary>The current tenant's id, or null.</summary>
    string? CurrentTenantId { get; }
    /// <summary>The user's membership in the current tenant, or null.</summary>
    ITenantMembership? CurrentMembership { get; }
    /// <summary>All of the signed-in user's memberships.</summary>
    IReadOnlyList<ITenantMembership> Memberships { get; }
    /// <summary>The user's roles in the current tenant.</summary>
    IReadOnlyList<string> GetCurrentRoles();
    /// <summary>Whether the user holds a role in the current tenant.</summary>
    bool IsInRole(string role);
    /// <summary>Whether the user holds a permission in the current tenant.</summary>
    bool HasPermission(string permission);
    /// <summary>Makes one of the user's tenants current; an id the user has no membership in changes nothing.</summary>
    Task SwitchTenantAsync(string tenantId);
    /// <summary>Raised after the current tenant changes.</summary>
    event Action<ITenant?>? TenantChanged;
    /// <summary>Raised after the user's memberships change (sign-in or out).</summary>
    event Action<IReadOnlyList<ITenantMembership>>? MembershipsChanged;
}

/// <summary>In-memory tenant context over the current user's memberships.</summary>
public class TenantContext : ITenantContext
{
    private readonly CurrentUser _user;

    /// <summary>Follows the given user's sign-ins and sign-outs.</summary>
    public TenantContext(CurrentUser user)
    {
        _user = user;
        _user.Changed += OnUserChanged;
        OnUserChanged();
    }

    /// <inheritdoc />
    public ITenant? CurrentTenant => CurrentMembership?.Tenant;
    /// <inheritdoc />
    public string? CurrentTenantId => CurrentTenant?.TenantId;
    /// <inheritdoc />
    public ITenantMembership? CurrentMembership { get; private set; }
    /// <inheritdoc />
    public IReadOnlyList<ITenantMembership> Memberships { get; private set; } = Array.Empty<ITenantMembership>();

    /// <inheritdoc />
    public event Action<ITenant?>? TenantChanged;
    /// <inheritdoc />
    public event Action<IReadOnlyList<ITenantMembership>>? MembershipsChanged;

    /// <inheritdoc />
    public IReadOnlyList<string> GetCurrentRoles() => CurrentMembership?.Roles ?? Array.Empty<string>();

    /// <inheritdoc />
    public bool IsInRole(string role) => GetCurrentRoles().Contains(role, StringComparer.OrdinalIgnoreCase);

    /// <inheritdoc />
    public bool HasPermission(string permission) =>
        CurrentMembership?.Permissions.Contains(permission, StringComparer.OrdinalIgnoreCase) == true;

    /// <inheritdoc />
    public Task SwitchTenantAsync(string tenantId)
    {
        var membership = Memberships.FirstOrDefault(m => m.Tenant.TenantId == tenantId);
        if (membership is not null && membership != CurrentMembership)
        {
            CurrentMembership = membership;
            TenantChanged?.Invoke(CurrentTenant);
        }
        return Task.CompletedTask;
    }

    private void OnUserChanged()
    {
        Memberships = _user.TenantMemberships;
        CurrentMembership = Memberships.FirstOrDefault();
        MembershipsChanged?.Invoke(Memberships);
        TenantChanged?.Invoke(CurrentTenant);
    }
}

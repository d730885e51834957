/*
 * Stand-in for the identity library's built-in (demo) users: BuiltinUser holds one user's
 * profile, roles, groups, client roles (per role set) and organisation memberships; DemoUsers lists
 * the users the workbench's pages describe.
 */
using BrinoRex.Core.Identity;

namespace BrinoRex.Identity.Builtin;

/// <summary>A user of the built-in identity.</summary>
public class BuiltinUser
{
    /// <summary>The user's id.</summary>
    public string UserId { get; init; } = "";
    /// <summary>The user's sign-in name.</summary>
    public string Username { get; init; } = "";
    /// <summary>The user's display name.</summary>
    public string DisplayName { get; init; } = "";
    /// <summary>The user's email address.</summary>
    public string Email { get; init; } = "";
    /// <summary>The user's avatar image address, if any.</summary>
    public string? AvatarUrl { get; init; }
    /// <summary>The user's global roles.</summary>
    public List<string> Roles { get; init; } = [];
    /// <summary>The user's groups.</summary>
    public List<string> Groups { get; init; } = [];
    /// <summary>The user's roles per client (role set), e.g. role-set-devtools.</summary>
    public Dictionary<string, List<string>> ClientRoles { get; init; } = [];
    /// <summary>The organisations the user belongs to.</summary>
    public List<ITenantMembership> TenantMemberships { get; init; } = [];
}

/// <summary>The built-in demo users.</summary>
public static class DemoUsers
{
    private static readonly Tenant Acme = new("acme", "Acme Corporation");
    private static readonly Tenant Globex = new("globex", "Globex Inc.");
    private static readonly Tenant Initech = new("initech", "Initech");

    private static readonly IReadOnlyList<BuiltinUser> Users =
    [
        new()
        {
            UserId = "demo-admin", Username = "admin", DisplayName = "Admin User", Email = "admin@brinorex.dev",
            Roles = ["admin", "user"], Groups = ["Administrators", "Developers"],
            ClientRoles = new() { ["role-set-devtools"] = ["read", "write", "deploy"], ["role-set-admin"] = ["admin:users", "admin:settings"] },
            TenantMemberships = [new TenantMembership(Acme, ["admin", "owner"], ["manage:users", "manage:billing", "read", "write"], IsOwner: true)]
        },
        new()
        {
            UserId = "demo-user", Username = "user", DisplayName = "Regular User", Email = "user@brinorex.dev",
            Roles = ["user"], Groups = ["Developers"],
            ClientRoles = new() { ["role-set-devtools"] = ["read", "write"] },
            TenantMemberships = [new TenantMembership(Acme, ["member"], ["read"])]
        },
        new()
        {
            UserId = "demo-manager", Username = "manager", DisplayName = "Manager User", Email = "manager@brinorex.dev",
            Roles = ["manager", "user"], Groups = ["Managers"],
            ClientRoles = new() { ["role-set-devtools"] = ["read"], ["role-set-admin"] = ["admin:users"] },
            TenantMemberships = [new TenantMembership(Acme, ["admin"], ["manage:users", "read", "write"])]
        },
        new()
        {
            UserId = "demo-guest", Username = "guest", DisplayName = "Guest User", Email = "guest@brinorex.dev",
            Roles = ["guest"]
        },
        new()
        {
            UserId = "demo-multi", Username = "multi", DisplayName = "Multi-Tenant User", Email = "multi@brinorex.dev",
            Roles = ["user"], Groups = ["Consultants"],
            ClientRoles = new() { ["role-set-devtools"] = ["read", "write"] },
            TenantMemberships =
            [
                new TenantMembership(Acme, ["admin", "owner"], ["manage:users", "read", "write"], IsOwner: true),
                new TenantMembership(Globex, ["member"], ["read"]),
                new TenantMembership(Initech, ["admin"], ["manage:users", "read"])
            ]
        }
    ];

    /// <summary>All demo users: an admin, a user, a manager, a guest and a multi-tenant user.</summary>
    public static IReadOnlyList<BuiltinUser> GetAll() => Users;
}

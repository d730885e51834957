/*
 * Stand-in for the identity library's built-in identity service: signs in as one of the demo
 * users (no server) by making the current user that user (whose shared profile is created at the
 * first sign-in), and signs out to anonymous.
 */
using BrinoRex.Core.Identity;

namespace BrinoRex.Identity.Builtin;

/// <summary>Signs in as built-in demo users.</summary>
public class BuiltinIdentityService(CurrentUser currentUser, SharedProfileStore profiles) : IIdentityService
{
    private BuiltinUser? _user;

    /// <summary>Whether the signed-in user is the guest, who may still pick another demo user.</summary>
    public bool IsGuestMode => _user is not null && _user.Roles.Contains("guest");

    /// <summary>The signed-in demo user, or null.</summary>
    public BuiltinUser? User => _user;

    /// <summary>Raised with the user after each sign-in.</summary>
    public event Action<BuiltinUser>? SignedIn;

    /// <summary>
    /// Signs in as the given user: creates the user's shared profile at the first sign-in, and the
    /// current user becomes that user and raises Changed.
    /// </summary>
    public Task LoginAsAsync(BuiltinUser user)
    {
        _user = user;
        profiles.GetOrCreate(user.UserId, user.DisplayName, user.AvatarUrl);
        currentUser.SignIn(user.UserId, user.DisplayName, user.Email, user.AvatarUrl, user.Roles, user.Groups,
            user.ClientRoles, user.TenantMemberships);
        SignedIn?.Invoke(user);
        return Task.CompletedTask;
    }

    /// <summary>Signs in as the first demo user (the admin); there is no sign-in form.</summary>
    public Task LoginAsync(string? returnUrl = null) => LoginAsAsync(DemoUsers.GetAll()[0]);

    /// <summary>Signs out: the current user becomes anonymous.</summary>
    public Task LogoutAsync(string? returnUrl = null)
    {
        _user = null;
        currentUser.SignOut();
        return Task.CompletedTask;
    }
}

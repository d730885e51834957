/*
 * Stand-in for the identity library's sign-in service and its settings: IIdentityService signs
 * the user in and out; IdentityOptions (read from the "Identity" section of appsettings.json)
 * chooses the built-in demo users or OpenID Connect and holds the OIDC and SharedProfile settings.
 * OidcIdentityService hands sign-in and sign-out to the /authentication/{action} page.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using BrinoRex.Core.Identity;

namespace BrinoRex.Identity;

/// <summary>Signs the user in and out.</summary>
public interface IIdentityService
{
    /// <summary>Starts a sign-in; <paramref name="returnUrl"/> is where to come back to.</summary>
    Task LoginAsync(string? returnUrl = null);
    /// <summary>Signs the user out; <paramref name="returnUrl"/> is where to go afterwards.</summary>
    Task LogoutAsync(string? returnUrl = null);
}

/// <summary>How users are signed in.</summary>
public enum AuthenticationMode
{
    /// <summary>Built-in demo users, no server.</summary>
    Builtin,
    /// <summary>An OpenID Connect provider.</summary>
    OpenIdConnect
}

/// <summary>The identity settings.</summary>
public class IdentityOptions
{
    /// <summary>How users are signed in.</summary>
    public AuthenticationMode Mode { get; set; } = AuthenticationMode.Builtin;
    /// <summary>The OpenID Connect provider, when configured.</summary>
    public OpenIdConnectSettings? OpenIdConnect { get; set; }
    /// <summary>The shared profile settings, when configured.</summary>
    public SharedProfileOptions? SharedProfile { get; set; }
}

/// <summary>An OpenID Connect provider's settings.</summary>
public class OpenIdConnectSettings
{
    /// <summary>The provider's authority (issuer) address.</summary>
    public string? Authority { get; set; }
    /// <summary>This application's client id at the provider.</summary>
    public string? ClientId { get; set; }
}

/// <summary>Shared profile settings.</summary>
public class SharedProfileOptions
{
    /// <summary>Whether profiles are shared across applications.</summary>
    public bool Enabled { get; set; }
}

/// <summary>
/// Signs in and out through the OpenID Connect provider via /authentication/{action}, and keeps
/// the current user in step with the signed-in principal's claims.
/// </summary>
public class OidcIdentityService : IIdentityService, IDisposable
{
    private readonly NavigationManager _navigation;
    private readonly AuthenticationStateProvider _authentication;
    private readonly CurrentUser _user;

    /// <summary>Follows the authentication state into the current user.</summary>
    public OidcIdentityService(NavigationManager navigation, AuthenticationStateProvider authentication, CurrentUser user)
    {
        _navigation = navigation;
        _authentication = authentication;
        _user = user;
        _authentication.AuthenticationStateChanged += OnStateChanged;
        OnStateChanged(_authentication.GetAuthenticationStateAsync());
    }

    /// <inheritdoc />
    public Task LoginAsync(string? returnUrl = null)
    {
        _navigation.NavigateToLogin("authentication/login", new InteractiveRequestOptions
        {
            Interaction = InteractionType.SignIn,
            ReturnUrl = returnUrl ?? _navigation.Uri
        });
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task LogoutAsync(string? returnUrl = null)
    {
        _navigation.NavigateToLogout("authentication/logout", returnUrl);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public void Dispose() => _authentication.AuthenticationStateChanged -= OnStateChanged;

    private async void OnStateChanged(Task<AuthenticationState> task)
    {
        var principal = (await task).User;
        string? Claim(params string[] types) => types.Select(t => principal.FindFirst(t)?.Value).FirstOrDefault(v => v is not null);
        List<string> Claims(params string[] types) => principal.Claims.Where(c => types.Contains(c.Type)).Select(c => c.Value).ToList();
        if (principal.Identity?.IsAuthenticated == true && Claim("sub") is { } id)
            _user.SignIn(id, Claim("name", "preferred_username"), Claim("email"), Claim("picture"),
                Claims("role", "roles"), Claims("groups"), new Dictionary<string, List<string>>(), []);
        else if (_user.IsAuthenticated)
            _user.SignOut();
    }
}

/*
 * Stand-in for the admin library's Keycloak models: a user's sign-in session and a client
 * application, in the shapes Keycloak's admin API gives them (times in Unix milliseconds).
 */
namespace BrinoRex.Identity.Admin.Keycloak.Models;

/// <summary>One sign-in session of a user.</summary>
public class UserSessionRepresentation
{
    /// <summary>The session's id.</summary>
    public string Id { get; set; } = "";
    /// <summary>The signed-in user's name.</summary>
    public string? Username { get; set; }
    /// <summary>The signed-in user's id.</summary>
    public string UserId { get; set; } = "";
    /// <summary>Where the user signed in from.</summary>
    public string? IpAddress { get; set; }
    /// <summary>When the session started, in Unix milliseconds.</summary>
    public long Start { get; set; }
    /// <summary>When the session was last used, in Unix milliseconds.</summary>
    public long LastAccess { get; set; }
    /// <summary>The clients the session signed in to: internal id to client id.</summary>
    public Dictionary<string, string>? Clients { get; set; }
}

/// <summary>A client application of a realm.</summary>
public class ClientRepresentation
{
    /// <summary>The client's internal id.</summary>
    public string Id { get; set; } = "";
    /// <summary>The client id applications sign in with.</summary>
    public string ClientId { get; set; } = "";
    /// <summary>The display name.</summary>
    public string? Name { get; set; }
    /// <summary>A description.</summary>
    public string? Description { get; set; }
    /// <summary>Whether it may be used.</summary>
    public bool Enabled { get; set; } = true;
    /// <summary>Whether it signs in without a secret (a browser app).</summary>
    public bool PublicClient { get; set; }
    /// <summary>Whether it only accepts tokens and never signs anyone in.</summary>
    public bool BearerOnly { get; set; }
    /// <summary>The sign-in protocol.</summary>
    public string Protocol { get; set; } = "openid-connect";
    /// <summary>Where users return after signing in.</summary>
    public List<string> RedirectUris { get; set; } = [];
    /// <summary>The roles defined by the client.</summary>
    public List<string> Roles { get; set; } = [];
}

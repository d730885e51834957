/*
 * Stand-in for the admin library's settings: the "Admin" section of appsettings.json, listing the
 * servers the admin pages manage. The in-memory replacements of those servers answer at the base
 * addresses configured here for their type.
 */
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Identity.Admin;

/// <summary>The admin pages' settings.</summary>
public class AdminSettings
{
    /// <summary>The configured servers.</summary>
    public List<AdminServer> Servers { get; set; } = [];

    /// <summary>Whether a server of one of the given types is configured at the base address.</summary>
    public bool IsConfigured(string? baseUrl, params ServerType[] types) =>
        Servers.Any(s => types.Contains(s.Type) && SameUrl(s.BaseUrl, baseUrl));

    /// <summary>Whether two base addresses name the same place (case and a final slash aside).</summary>
    public static bool SameUrl(string? a, string? b) =>
        a is not null && b is not null &&
        string.Equals(a.Trim().TrimEnd('/'), b.Trim().TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
}

/*
 * Stand-in for the identity library's hierarchical user preferences: each signed-in user stores
 * values (theme, language) at scope paths such as /, /devtools and /devtools/ide. Resolving a path
 * takes each value from the nearest scope on the way up to / that sets it, falls back to a default
 * where none does, and says which scope each value came from.
 */
using BrinoRex.Core.Identity;

namespace BrinoRex.Identity.Preferences;

/// <summary>The values stored at one scope; null where the scope leaves a value to its parent.</summary>
public class UserPreferences
{
    /// <summary>The scope path, such as /devtools.</summary>
    public string ScopePath { get; set; } = "/";
    /// <summary>light, dark or system; null to inherit.</summary>
    public string? ThemePreference { get; set; }
    /// <summary>A culture name; null to inherit.</summary>
    public string? PreferredLanguage { get; set; }
    /// <summary>When this scope last changed.</summary>
    public DateTimeOffset UpdatedAt { get; set; } = DateTimeOffset.UtcNow;
}

/// <summary>The values to set at a scope; null leaves a value as it is.</summary>
public class PreferencesUpdate
{
    /// <summary>The theme to set, or null.</summary>
    public string? ThemePreference { get; set; }
    /// <summary>The language to set, or null.</summary>
    public string? PreferredLanguage { get; set; }
}

/// <summary>The values in effect at a scope, each with the scope it came from.</summary>
public class ResolvedPreferences
{
    /// <summary>The source named for a value no scope sets.</summary>
    public const string DefaultSource = "default";

    /// <summary>The scope path that was resolved.</summary>
    public string ScopePath { get; init; } = "/";
    /// <summary>The theme in effect.</summary>
    public string ThemePreference { get; init; } = "";
    /// <summary>The language in effect.</summary>
    public string PreferredLanguage { get; init; } = "";
    /// <summary>The scopes that supplied a value, nearest first.</summary>
    public IReadOnlyList<string> ResolvedFrom { get; init; } = [];
    /// <summary>For each value (themePreference, preferredLanguage), the scope it came from or "default".</summary>
    public IReadOnlyDictionary<string, string> Sources { get; init; } = new Dictionary<string, string>();
}

/// <summary>Reads and writes the signed-in user's preferences by scope.</summary>
public interface IUserPreferencesService
{
    /// <summary>The values in effect at a scope path.</summary>
    Task<ResolvedPreferences> GetPreferencesAsync(string scopePath);
    /// <summary>The values stored at exactly that scope, or null when it stores none.</summary>
    Task<UserPreferences?> GetRawPreferencesAsync(string scopePath);
    /// <summary>Sets the update's non-null values at a scope.</summary>
    Task UpdatePreferencesAsync(PreferencesUpdate update, string scopePath);
    /// <summary>Removes everything stored at a scope, so it inherits again.</summary>
    Task ClearPreferencesAsync(string scopePath);
    /// <summary>Raised with the changed scope's resolved values after an update or clear.</summary>
    event Action<ResolvedPreferences>? PreferencesChanged;
}

/// <summary>In-memory preferences per user and scope.</summary>
public class UserPreferencesService(ICurrentUser user) : IUserPreferencesService
{
    /// <summary>The theme where no scope sets one.</summary>
    public const string DefaultTheme = "system";
    /// <summary>The language where no scope sets one.</summary>
    public const string DefaultLanguage = "zh-CN";

    private readonly Dictionary<(string User, string Scope), UserPreferences> _store = new();

    /// <inheritdoc />
    public event Action<ResolvedPreferences>? PreferencesChanged;

    /// <summary>A path in the form /a/b: leading slash, no trailing one, / for the root.</summary>
    public static string NormalizeScope(string? scopePath) =>
        "/" + string.Join('/', (scopePath ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));

    /// <summary>The path and its parents, nearest first: /devtools/ide, /devtools, /.</summary>
    public static IReadOnlyList<string> ScopeChain(string scopePath)
    {
        var parts = NormalizeScope(scopePath).Split('/', StringSplitOptions.RemoveEmptyEntries);
        return Enumerable.Range(0, parts.Length + 1).Reverse()
            .Select(n => "/" + string.Join('/', parts.Take(n))).ToList();
    }

    /// <summary>Every scope every user stores, as (user id, preferences), for administration.</summary>
    public IReadOnlyList<(string UserId, UserPreferences Preferences)> GetAllStored() =>
        _store.Select(e => (e.Key.User, e.Value)).OrderBy(e => e.User).ThenBy(e => e.Value.ScopePath).ToList();

    /// <inheritdoc />
    public Task<ResolvedPreferences> GetPreferencesAsync(string scopePath) => Task.FromResult(Resolve(scopePath));

    /// <inheritdoc />
    public Task<UserPreferences?> GetRawPreferencesAsync(string scopePath) =>
        Task.FromResult(_store.TryGetValue((UserKey, NormalizeScope(scopePath)), out var raw) ? raw : null);

    /// <inheritdoc />
    public Task UpdatePreferencesAsync(PreferencesUpdate update, string scopePath)
    {
        var key = (UserKey, NormalizeScope(scopePath));
        var raw = _store.TryGetValue(key, out var existing) ? existing : new UserPreferences { ScopePath = key.Item2 };
        raw.ThemePreference = update.ThemePreference ?? raw.ThemePreference;
        raw.PreferredLanguage = update.PreferredLanguage ?? raw.PreferredLanguage;
        raw.UpdatedAt = DateTimeOffset.UtcNow;
        _store[key] = raw;
        PreferencesChanged?.Invoke(Resolve(scopePath));
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task ClearPreferencesAsync(string scopePath)
    {
        if (_store.Remove((UserKey, NormalizeScope(scopePath)))) PreferencesChanged?.Invoke(Resolve(scopePath));
        return Task.CompletedTask;
    }

    private string UserKey => user.UserId ?? throw new InvalidOperationException("Preferences need a signed-in user.");

    private ResolvedPreferences Resolve(string scopePath)
    {
        var chain = ScopeChain(scopePath)
            .Select(scope => _store.GetValueOrDefault((UserKey, scope)))
            .OfType<UserPreferences>().ToList();
        var theme = chain.FirstOrDefault(p => p.ThemePreference is not null);
        var language = chain.FirstOrDefault(p => p.PreferredLanguage is not null);
        return new ResolvedPreferences
        {
            ScopePath = NormalizeScope(scopePath),
            ThemePreference = theme?.ThemePreference ?? DefaultTheme,
            PreferredLanguage = language?.PreferredLanguage ?? DefaultLanguage,
            ResolvedFrom = new[] { theme, language }.OfType<UserPreferences>()
                .OrderByDescending(p => p.ScopePath.Length).Select(p => p.ScopePath).Distinct().ToList(),
            Sources = new Dictionary<string, string>
            {
                ["themePreference"] = theme?.ScopePath ?? ResolvedPreferences.DefaultSource,
                ["preferredLanguage"] = language?.ScopePath ?? ResolvedPreferences.DefaultSource
            }
        };
    }
}

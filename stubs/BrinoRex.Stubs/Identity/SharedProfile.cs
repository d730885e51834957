/*
 * Stand-in for the identity library's shared profile: the preferences a user shares across
 * applications (display name, avatar, language, theme, timezone), one in-memory store of them,
 * ISharedProfileService for the signed-in user's own profile (created from the user at first
 * sign-in or read) and, in BrinoRex.Identity.Admin, ISharedProfileAdminService over every profile.
 * Fields are named in camelCase in updates and patches (displayName, preferredLanguage ...).
 */
using BrinoRex.Core.Identity;

namespace BrinoRex.Identity;

/// <summary>A user's shared profile.</summary>
public class SharedProfile
{
    /// <summary>The user's id.</summary>
    public string UserId { get; set; } = "";
    /// <summary>The display name.</summary>
    public string? DisplayName { get; set; }
    /// <summary>The avatar image address.</summary>
    public string? AvatarUrl { get; set; }
    /// <summary>The preferred UI language, such as en-US.</summary>
    public string? PreferredLanguage { get; set; }
    /// <summary>light, dark or system.</summary>
    public string? ThemePreference { get; set; }
    /// <summary>The time zone id, such as Asia/Shanghai.</summary>
    public string? Timezone { get; set; }
    /// <summary>When the profile last changed.</summary>
    public DateTimeOffset UpdatedAt { get; set; } = DateTimeOffset.UtcNow;

    /// <summary>A copy of this profile.</summary>
    public SharedProfile Clone() => (SharedProfile)MemberwiseClone();

    /// <summary>Sets one field by its camelCase name; an unknown name throws.</summary>
    public void SetField(string field, object? value)
    {
        var text = value?.ToString();
        switch (field)
        {
            case "displayName": DisplayName = text; break;
            case "avatarUrl": AvatarUrl = text; break;
            case "preferredLanguage": PreferredLanguage = text; break;
            case "themePreference": ThemePreference = text; break;
            case "timezone": Timezone = text; break;
            default: throw new ArgumentException($"Unknown shared profile field '{field}'.", nameof(field));
        }
        UpdatedAt = DateTimeOffset.UtcNow;
    }
}

/// <summary>The shared profiles of all users, held in memory for the run.</summary>
public class SharedProfileStore
{
    private readonly Dictionary<string, SharedProfile> _profiles = new();

    /// <summary>Raised with the user id after a profile is created, changed or deleted.</summary>
    public event Action<string>? Changed;

    /// <summary>A copy of every profile, ordered by user id.</summary>
    public List<SharedProfile> GetAll() => _profiles.Values.OrderBy(p => p.UserId).Select(p => p.Clone()).ToList();

    /// <summary>A copy of one user's profile, or null.</summary>
    public SharedProfile? Get(string userId) => _profiles.TryGetValue(userId, out var p) ? p.Clone() : null;

    /// <summary>Stores the profile under the user id, replacing any before.</summary>
    public void Put(string userId, SharedProfile profile)
    {
        var copy = profile.Clone();
        copy.UserId = userId;
        _profiles[userId] = copy;
        Changed?.Invoke(userId);
    }

    /// <summary>Sets fields of an existing profile; false when the user has none.</summary>
    public bool Patch(string userId, IDictionary<string, object?> fields)
    {
        if (!_profiles.TryGetValue(userId, out var profile)) return false;
        var copy = profile.Clone();
        foreach (var (field, value) in fields) copy.SetField(field, value);
        _profiles[userId] = copy;
        Changed?.Invoke(userId);
        return true;
    }

    /// <summary>The user's profile, first created with the user's name and avatar and default preferences.</summary>
    public SharedProfile GetOrCreate(string userId, string? displayName, string? avatarUrl)
    {
        if (!_profiles.ContainsKey(userId))
            Put(userId, new SharedProfile
            {
                UserId = userId,
                DisplayName = displayName,
                AvatarUrl = avatarUrl,
                PreferredLanguage = "zh-CN",
                ThemePreference = "system",
                Timezone = "Asia/Shanghai"
            });
        return _profiles[userId].Clone();
    }

    /// <summary>Deletes a profile; false when there was none.</summary>
    public bool Delete(string userId)
    {
        if (!_profiles.Remove(userId)) return false;
        Changed?.Invoke(userId);
        return true;
    }
}

/// <summary>The signed-in user's shared profile.</summary>
public interface ISharedProfileService
{
    /// <summary>The user's profile (created from the user on first read), or null when signed out.</summary>
    Task<SharedProfile?> GetSharedProfileAsync();
    /// <summary>Sets several fields at once by camelCase name.</summary>
    Task UpdateSharedProfileAsync(IDictionary<string, object?> fields);
    /// <summary>Sets one field by camelCase name.</summary>
    Task UpdateFieldAsync(string field, object? value);
    /// <summary>Raised with the user's profile after it changes.</summary>
    event Action<SharedProfile?>? ProfileChanged;
}

/// <summary>The signed-in user's profile in the shared store.</summary>
public class SharedProfileService : ISharedProfileService, IDisposable
{
    private readonly SharedProfileStore _store;
    private readonly ICurrentUser _user;

    /// <summary>Works on the current user's entry of the store.</summary>
    public SharedProfileService(SharedProfileStore store, ICurrentUser user)
    {
        _store = store;
        _user = user;
        _store.Changed += OnStoreChanged;
    }

    /// <inheritdoc />
    public event Action<SharedProfile?>? ProfileChanged;

    /// <inheritdoc />
    public Task<SharedProfile?> GetSharedProfileAsync() => Task.FromResult(GetOrCreate());

    /// <inheritdoc />
    public Task UpdateSharedProfileAsync(IDictionary<string, object?> fields)
    {
        if (GetOrCreate() is { } profile) _store.Patch(profile.UserId, fields);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task UpdateFieldAsync(string field, object? value) =>
        UpdateSharedProfileAsync(new Dictionary<string, object?> { [field] = value });

    /// <inheritdoc />
    public void Dispose() => _store.Changed -= OnStoreChanged;

    private SharedProfile? GetOrCreate() =>
        _user.IsAuthenticated && _user.UserId is { } id ? _store.GetOrCreate(id, _user.DisplayName ?? _user.Email, _user.AvatarUrl) : null;

    private void OnStoreChanged(string userId)
    {
        if (userId == _user.UserId) ProfileChanged?.Invoke(_store.Get(userId));
    }
}

/*
 * Stand-in for the identity library's shared profile administration: every user's profile in the
 * shared in-memory store, listed, created, patched and deleted, with a notice after each change.
 */
namespace BrinoRex.Identity.Admin;

/// <summary>Administers all users' shared profiles.</summary>
public interface ISharedProfileAdminService
{
    /// <summary>Every profile, ordered by user id.</summary>
    Task<List<SharedProfile>> GetAllProfilesAsync();
    /// <summary>One user's profile, or null.</summary>
    Task<SharedProfile?> GetProfileAsync(string userId);
    /// <summary>Creates or replaces the user's profile.</summary>
    Task UpdateProfileAsync(string userId, SharedProfile profile);
    /// <summary>Sets fields of the user's profile by camelCase name; a user without one throws.</summary>
    Task PatchProfileAsync(string userId, IDictionary<string, object?> fields);
    /// <summary>Deletes the user's profile.</summary>
    Task DeleteProfileAsync(string userId);
    /// <summary>Raised after any profile changes.</summary>
    event Action? ProfilesChanged;
}

/// <summary>Administers the shared in-memory store.</summary>
public class SharedProfileAdminService : ISharedProfileAdminService, IDisposable
{
    private readonly SharedProfileStore _store;

    /// <summary>Works on the given store.</summary>
    public SharedProfileAdminService(SharedProfileStore store)
    {
        _store = store;
        _store.Changed += OnStoreChanged;
    }

    /// <inheritdoc />
    public event Action? ProfilesChanged;

    /// <inheritdoc />
    public Task<List<SharedProfile>> GetAllProfilesAsync() => Task.FromResult(_store.GetAll());

    /// <inheritdoc />
    public Task<SharedProfile?> GetProfileAsync(string userId) => Task.FromResult(_store.Get(userId));

    /// <inheritdoc />
    public Task UpdateProfileAsync(string userId, SharedProfile profile)
    {
        _store.Put(userId, profile);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public Task PatchProfileAsync(string userId, IDictionary<string, object?> fields) =>
        _store.Patch(userId, fields) ? Task.CompletedTask
            : Task.FromException(new KeyNotFoundException($"No shared profile for user '{userId}'."));

    /// <inheritdoc />
    public Task DeleteProfileAsync(string userId)
    {
        _store.Delete(userId);
        return Task.CompletedTask;
    }

    /// <inheritdoc />
    public void Dispose() => _store.Changed -= OnStoreChanged;

    private void OnStoreChanged(string _) => ProfilesChanged?.Invoke();
}

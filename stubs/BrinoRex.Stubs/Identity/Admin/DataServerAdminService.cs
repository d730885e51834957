/*
 * Stand-in for the admin library's data server client: the "data server" at the configured data
 * server addresses is the data the other replacements hold, laid out as namespaces and tables:
 * identity (the realm's users, groups and roles), profiles (the shared profiles) and preferences
 * (every user's stored preference scopes). Rows page by skip and take, filter by user id, and
 * export as JSON.
 */
using System.Text.Json;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Preferences;

namespace BrinoRex.Identity.Admin.Services;

/// <summary>Browses a data server's namespaces, tables and rows.</summary>
public interface IDataServerAdminService
{
    /// <summary>The counts of what the server holds.</summary>
    Task<DataServerOverview> GetOverviewAsync(string baseUrl);
    /// <summary>The server's namespaces.</summary>
    Task<List<NamespaceInfo>> GetNamespacesAsync(string baseUrl);
    /// <summary>The tables of a namespace.</summary>
    Task<List<TableInfo>> GetTablesAsync(string baseUrl, string ns);
    /// <summary>A page of a table's rows (of one user when userId is set), skipping and taking as asked.</summary>
    Task<PagedResult<DataRow>> GetDataAsync(string baseUrl, string ns, string table, string? userId, int skip, int take);
    /// <summary>All of a table's rows (of one user when userId is set) as UTF-8 JSON.</summary>
    Task<byte[]> ExportDataAsync(string baseUrl, string ns, string table, string? userId);
}

/// <summary>The data server over the in-memory realm, shared profiles and preferences.</summary>
public class DataServerAdminService(AdminSettings settings, KeycloakRealmStore realm, SharedProfileStore profiles,
    UserPreferencesService preferences) : IDataServerAdminService
{
    private sealed record Table(string Namespace, string Name, string Description, bool UserScoped, Func<IEnumerable<DataRow>> Rows);

    private static readonly JsonSerializerOptions ExportOptions = new() { WriteIndented = true };

    private IEnumerable<Table> Tables =>
    [
        new("identity", "users", "The realm's users", true, () => realm.GetAllUsers().Select(u => Row(u.Id, u.Id, null, new()
        {
            ["username"] = u.Username, ["firstName"] = u.FirstName, ["lastName"] = u.LastName, ["email"] = u.Email,
            ["enabled"] = u.Enabled, ["roles"] = u.Roles, ["groups"] = u.Groups
        }))),
        new("identity", "groups", "The realm's groups", false, () => realm.GetAllGroups().Select(g => Row(g.Id, null, null, new()
        {
            ["name"] = g.Name, ["path"] = g.Path, ["parentId"] = g.ParentId, ["subGroupCount"] = g.SubGroupCount,
            ["members"] = realm.GetMembers(g.Id).Select(m => m.Id).ToList()
        }))),
        new("identity", "roles", "The realm's roles", false, () => realm.GetRoles().Select(r => Row(r.Id, null, null, new()
        {
            ["name"] = r.Name, ["description"] = r.Description, ["system"] = r.IsSystem, ["composite"] = r.IsComposite
        }))),
        new("profiles", "shared_profiles", "Users' shared profiles", true, () => profiles.GetAll().Select(p => Row(p.UserId, p.UserId, p.UpdatedAt, new()
        {
            ["displayName"] = p.DisplayName, ["avatarUrl"] = p.AvatarUrl, ["preferredLanguage"] = p.PreferredLanguage,
            ["themePreference"] = p.ThemePreference, ["timezone"] = p.Timezone
        }))),
        new("preferences", "user_preferences", "Users' preferences per scope", true, () => preferences.GetAllStored().Select(e =>
            Row($"{e.UserId}:{e.Preferences.ScopePath}", e.UserId, e.Preferences.UpdatedAt, new()
            {
                ["scopePath"] = e.Preferences.ScopePath, ["themePreference"] = e.Preferences.ThemePreference,
                ["preferredLanguage"] = e.Preferences.PreferredLanguage
            })))
    ];

    /// <summary>Whether a data server is configured at the base address.</summary>
    public bool AnswersAt(string? baseUrl) => settings.IsConfigured(baseUrl, ServerType.DataServer, ServerType.DataServerWithIdentity);

    /// <inheritdoc />
    public Task<DataServerOverview> GetOverviewAsync(string baseUrl) => Run(baseUrl, () =>
    {
        var tables = Tables.ToList();
        var rows = tables.Select(t => (t, rows: t.Rows().ToList())).ToList();
        return new DataServerOverview
        {
            NamespaceCount = tables.Select(t => t.Namespace).Distinct().Count(),
            TableCount = tables.Count,
            TotalRows = rows.Sum(r => r.rows.Count),
            UserCount = rows.Where(r => r.t.UserScoped).SelectMany(r => r.rows).Select(r => r.UserId).Distinct().Count()
        };
    });

    /// <inheritdoc />
    public Task<List<NamespaceInfo>> GetNamespacesAsync(string baseUrl) => Run(baseUrl, () =>
        Tables.GroupBy(t => t.Namespace).Select(g => new NamespaceInfo
        {
            Name = g.Key, TableCount = g.Count(), Description = string.Join(", ", g.Select(t => t.Name))
        }).ToList());

    /// <inheritdoc />
    public Task<List<TableInfo>> GetTablesAsync(string baseUrl, string ns) => Run(baseUrl, () =>
    {
        var tables = Tables.Where(t => t.Namespace == ns).ToList();
        if (tables.Count == 0) throw new KeyNotFoundException($"Namespace '{ns}' not found.");
        return tables.Select(t => new TableInfo
        {
            Namespace = ns, TableName = t.Name, Description = t.Description, RowCount = t.Rows().Count(), IsUserScoped = t.UserScoped
        }).ToList();
    });

    /// <inheritdoc />
    public Task<PagedResult<DataRow>> GetDataAsync(string baseUrl, string ns, string table, string? userId, int skip, int take) => Run(baseUrl, () =>
    {
        skip = Math.Max(0, skip);
        take = Math.Max(1, take);
        var rows = Rows(ns, table, userId);
        return new PagedResult<DataRow> { Items = rows.Skip(skip).Take(take).ToList(), TotalCount = rows.Count, Page = skip / take, PageSize = take };
    });

    /// <inheritdoc />
    public Task<byte[]> ExportDataAsync(string baseUrl, string ns, string table, string? userId) => Run(baseUrl, () =>
        JsonSerializer.SerializeToUtf8Bytes(Rows(ns, table, userId).Select(r => new Dictionary<string, object?>(r.Data)
        {
            ["_key"] = r.Key, ["_userId"] = r.UserId, ["_updatedAt"] = r.UpdatedAt
        }), ExportOptions));

    private List<DataRow> Rows(string ns, string table, string? userId)
    {
        var found = Tables.FirstOrDefault(t => t.Namespace == ns && t.Name == table)
            ?? throw new KeyNotFoundException($"Table '{ns}/{table}' not found.");
        return found.Rows().Where(r => string.IsNullOrEmpty(userId) || r.UserId == userId).ToList();
    }

    private static DataRow Row(string key, string? userId, DateTimeOffset? updatedAt, Dictionary<string, object?> data) =>
        new() { Key = key, UserId = userId, UpdatedAt = updatedAt, Data = data };

    private Task<T> Run<T>(string baseUrl, Func<T> call)
    {
        try
        {
            return AnswersAt(baseUrl) ? Task.FromResult(call())
                : Task.FromException<T>(new HttpRequestException($"No data server answers at '{baseUrl}'."));
        }
        catch (Exception ex)
        {
            return Task.FromException<T>(ex);
        }
    }
}

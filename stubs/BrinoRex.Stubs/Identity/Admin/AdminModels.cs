/*
 * Stand-in for the admin library's models: the configured admin servers and their types, the user
 * query and its paged result, the users, roles and groups an identity provider hands out, the
 * result of a connection test, and what a data server reports (overview, namespaces, tables, rows).
 */
namespace BrinoRex.Identity.Admin.Models;

/// <summary>The kinds of server the admin pages manage.</summary>
public enum ServerType
{
    /// <summary>A data server without its own identity.</summary>
    DataServer,
    /// <summary>A data server that also holds identities.</summary>
    DataServerWithIdentity,
    /// <summary>A Keycloak identity server.</summary>
    Keycloak
}

/// <summary>One configured admin server.</summary>
public class AdminServer
{
    /// <summary>The server's id, used in /admin/servers/{id}.</summary>
    public string Id { get; set; } = "";
    /// <summary>The display name.</summary>
    public string Name { get; set; } = "";
    /// <summary>What kind of server it is.</summary>
    public ServerType Type { get; set; }
    /// <summary>The server's base address.</summary>
    public string BaseUrl { get; set; } = "";
    /// <summary>The realm administered on an identity server.</summary>
    public string? Realm { get; set; }
    /// <summary>A short description.</summary>
    public string? Description { get; set; }
    /// <summary>When a connection test last succeeded.</summary>
    public DateTime? LastConnectedAt { get; set; }

    /// <summary>A copy of this server.</summary>
    public AdminServer Clone() => (AdminServer)MemberwiseClone();
}

/// <summary>A page of users to fetch: a search text, a zero-based page and its size.</summary>
public class UserQuery
{
    /// <summary>Text matched against user name, names and email; blank matches everyone.</summary>
    public string? Search { get; set; }
    /// <summary>The zero-based page.</summary>
    public int Page { get; set; }
    /// <summary>Users per page.</summary>
    public int PageSize { get; set; } = 20;
}

/// <summary>One page of a longer list.</summary>
public class PagedResult<T>
{
    /// <summary>The items of this page.</summary>
    public List<T> Items { get; set; } = [];
    /// <summary>How many items match in all.</summary>
    public int TotalCount { get; set; }
    /// <summary>The zero-based page.</summary>
    public int Page { get; set; }
    /// <summary>Items per page.</summary>
    public int PageSize { get; set; }
    /// <summary>How many pages the matches fill.</summary>
    public int TotalPages => PageSize <= 0 ? 0 : (TotalCount + PageSize - 1) / PageSize;
}

/// <summary>A user of an identity server.</summary>
public class AdminUser
{
    /// <summary>The user's id.</summary>
    public string Id { get; set; } = "";
    /// <summary>The sign-in name.</summary>
    public string Username { get; set; } = "";
    /// <summary>The first name.</summary>
    public string? FirstName { get; set; }
    /// <summary>The last name.</summary>
    public string? LastName { get; set; }
    /// <summary>The email address.</summary>
    public string? Email { get; set; }
    /// <summary>Whether the user may sign in.</summary>
    public bool Enabled { get; set; } = true;
    /// <summary>The user's realm role names.</summary>
    public List<string> Roles { get; set; } = [];
    /// <summary>The names of the user's groups.</summary>
    public List<string> Groups { get; set; } = [];
}

/// <summary>A realm role.</summary>
public class AdminRole
{
    /// <summary>The role's id.</summary>
    public string Id { get; set; } = "";
    /// <summary>The role's name.</summary>
    public string Name { get; set; } = "";
    /// <summary>A description.</summary>
    public string? Description { get; set; }
    /// <summary>Whether the server made it (not an administrator).</summary>
    public bool IsSystem { get; set; }
    /// <summary>Whether it includes other roles.</summary>
    public bool IsComposite { get; set; }
}

/// <summary>A group of users, with its subgroups.</summary>
public class AdminGroup
{
    /// <summary>The group's id.</summary>
    public string Id { get; set; } = "";
    /// <summary>The group's name.</summary>
    public string Name { get; set; } = "";
    /// <summary>The path from the root, such as /Engineering/Backend.</summary>
    public string Path { get; set; } = "";
    /// <summary>The parent's id, null for a root group.</summary>
    public string? ParentId { get; set; }
    /// <summary>How many subgroups the group has.</summary>
    public int SubGroupCount { get; set; }
    /// <summary>The subgroups handed out with the group.</summary>
    public List<AdminGroup> SubGroups { get; set; } = [];
    /// <summary>Whether the group has subgroups.</summary>
    public bool HasChildren => SubGroupCount > 0 || SubGroups.Count > 0;
    /// <summary>The group's attributes, each with its values.</summary>
    public Dictionary<string, List<string>> Attributes { get; set; } = [];
}

/// <summary>The outcome of a connection test.</summary>
public class ConnectionTestResult
{
    /// <summary>Whether the server answered.</summary>
    public bool Success { get; init; }
    /// <summary>What happened, such as the reason of a failure.</summary>
    public string? Message { get; init; }
    /// <summary>How long the test took.</summary>
    public TimeSpan? ResponseTime { get; init; }
    /// <summary>When the test ran.</summary>
    public DateTime TestedAt { get; init; } = DateTime.UtcNow;

    /// <summary>A successful test.</summary>
    public static ConnectionTestResult Succeeded(string? message = null, TimeSpan? responseTime = null) =>
        new() { Success = true, Message = message, ResponseTime = responseTime };

    /// <summary>A failed test with its reason.</summary>
    public static ConnectionTestResult Failed(string message) => new() { Success = false, Message = message };
}

/// <summary>What a data server holds, counted.</summary>
public class DataServerOverview
{
    /// <summary>How many namespaces.</summary>
    public int NamespaceCount { get; set; }
    /// <summary>How many tables in all namespaces.</summary>
    public int TableCount { get; set; }
    /// <summary>How many rows in all tables.</summary>
    public long TotalRows { get; set; }
    /// <summary>How many distinct users own rows.</summary>
    public int UserCount { get; set; }
}

/// <summary>A namespace of a data server.</summary>
public class NamespaceInfo
{
    /// <summary>The namespace's name.</summary>
    public string Name { get; set; } = "";
    /// <summary>What it holds.</summary>
    public string? Description { get; set; }
    /// <summary>How many tables it has.</summary>
    public int TableCount { get; set; }
}

/// <summary>A table of a data server namespace.</summary>
public class TableInfo
{
    /// <summary>The namespace the table is in.</summary>
    public string Namespace { get; set; } = "";
    /// <summary>The table's name.</summary>
    public string TableName { get; set; } = "";
    /// <summary>What it holds.</summary>
    public string? Description { get; set; }
    /// <summary>How many rows it has.</summary>
    public long RowCount { get; set; }
    /// <summary>Whether its rows belong to users (and can be filtered by user id).</summary>
    public bool IsUserScoped { get; set; }
}

/// <summary>One row of a data server table.</summary>
public class DataRow
{
    /// <summary>The row's key.</summary>
    public string Key { get; set; } = "";
    /// <summary>The user the row belongs to, if any.</summary>
    public string? UserId { get; set; }
    /// <summary>The row's fields.</summary>
    public Dictionary<string, object?> Data { get; set; } = [];
    /// <summary>When the row last changed.</summary>
    public DateTimeOffset? UpdatedAt { get; set; }
}

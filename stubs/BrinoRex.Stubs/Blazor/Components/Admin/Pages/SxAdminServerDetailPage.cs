/*
 * Stand-in for the library's SxAdminServerDetailPage component: shows the server the page hands
 * it (type, address, realm, last connection), the connection test's result, the user, role and
 * group counts and, for a data server, its overview and namespaces, whose tables load on demand
 * through LoadTablesHandler. Its buttons raise the page's callbacks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Blazor.Components.Admin.Pages;

/// <summary>
/// Stand-in for SxAdminServerDetailPage.
/// </summary>
public class SxAdminServerDetailPage : ComponentBase
{
    private readonly Dictionary<string, List<TableInfo>> _tables = [];

    /// <summary>The last connection test's result, or null.</summary>
    [Parameter] public ConnectionTestResult? ConnectionResult { get; set; }
    /// <summary>Whether a connection test is running.</summary>
    [Parameter] public bool ConnectionTesting { get; set; }
    /// <summary>Whether the data overview is loading.</summary>
    [Parameter] public bool DataOverviewLoading { get; set; }
    /// <summary>The data server's overview, or null.</summary>
    [Parameter] public DataServerOverview? DataServerOverview { get; set; }
    /// <summary>How many groups, or null when unknown.</summary>
    [Parameter] public int? GroupCount { get; set; }
    /// <summary>Loads a namespace's tables.</summary>
    [Parameter] public Func<string, Task<List<TableInfo>>>? LoadTablesHandler { get; set; }
    /// <summary>Whether the server is loading.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The data server's namespaces, or null.</summary>
    [Parameter] public List<NamespaceInfo>? Namespaces { get; set; }
    /// <summary>Raised by the Edit button.</summary>
    [Parameter] public EventCallback OnEditServer { get; set; }
    /// <summary>Raised by the Back button.</summary>
    [Parameter] public EventCallback OnNavigateBack { get; set; }
    /// <summary>Raised by the Browse data button.</summary>
    [Parameter] public EventCallback OnNavigateToDataBrowser { get; set; }
    /// <summary>Raised by the Roles button.</summary>
    [Parameter] public EventCallback OnNavigateToRoles { get; set; }
    /// <summary>Raised with (namespace, table) by a table's button.</summary>
    [Parameter] public EventCallback<(string, string)> OnNavigateToTable { get; set; }
    /// <summary>Raised by the Users button.</summary>
    [Parameter] public EventCallback OnNavigateToUsers { get; set; }
    /// <summary>Raised by the Refresh button.</summary>
    [Parameter] public EventCallback OnRefresh { get; set; }
    /// <summary>Raised by the Test connection button.</summary>
    [Parameter] public EventCallback OnTestConnection { get; set; }
    /// <summary>How many roles, or null when unknown.</summary>
    [Parameter] public int? RoleCount { get; set; }
    /// <summary>The server shown, or null when none matches.</summary>
    [Parameter] public AdminServer? Server { get; set; }
    /// <summary>Why the counts could not be loaded, or null.</summary>
    [Parameter] public string? StatsError { get; set; }
    /// <summary>Whether the counts are loading.</summary>
    [Parameter] public bool StatsLoading { get; set; }
    /// <summary>How many users, or null when unknown.</summary>
    [Parameter] public int? UserCount { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-admin-server-detail-page");
        if (Loading)
            Text(builder, 2, "p", "sx-admin-server-detail-loading", "Loading server...");
        else if (Server is null)
        {
            Text(builder, 3, "p", "sx-admin-server-detail-missing", "Server not found.");
            Button(builder, 4, "Back to servers", OnNavigateBack);
        }
        else
        {
            builder.OpenRegion(5);
            BuildServer(builder, Server);
            builder.CloseRegion();
        }
        builder.CloseElement();
    }

    private void BuildServer(RenderTreeBuilder builder, AdminServer server)
    {
        Text(builder, 0, "h3", "sx-admin-server-detail-name", server.Name);
        builder.OpenElement(1, "dl");
        Field(builder, 2, "Type", server.Type.ToString());
        Field(builder, 3, "Base URL", server.BaseUrl);
        if (server.Realm is not null) Field(builder, 4, "Realm", server.Realm);
        Field(builder, 5, "Last connected", server.LastConnectedAt?.ToLocalTime().ToString("g") ?? "never");
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "sx-admin-server-detail-actions");
        Button(builder, 8, "Back", OnNavigateBack);
        Button(builder, 9, ConnectionTesting ? "Testing..." : "Test connection", OnTestConnection, ConnectionTesting);
        Button(builder, 10, "Refresh", OnRefresh);
        Button(builder, 11, "Edit", OnEditServer);
        Button(builder, 12, "Users", OnNavigateToUsers);
        Button(builder, 13, "Roles", OnNavigateToRoles);
        if (server.Type is ServerType.DataServer or ServerType.DataServerWithIdentity)
            Button(builder, 14, "Browse data", OnNavigateToDataBrowser);
        builder.CloseElement();

        if (ConnectionResult is { } result)
            Text(builder, 15, "p", result.Success ? "sx-admin-server-connection sx-admin-server-connection--ok" : "sx-admin-server-connection sx-admin-server-connection--failed",
                result.Success ? $"Connected{(result.Message is null ? "" : ": " + result.Message)}" : $"Connection failed: {result.Message}");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "sx-admin-server-stats");
        if (StatsLoading) Text(builder, 18, "p", "sx-admin-server-stats-loading", "Loading counts...");
        else if (StatsError is not null) Text(builder, 19, "p", "sx-admin-server-stats-error", StatsError);
        else
        {
            Stat(builder, 20, "users", "Users", UserCount);
            Stat(builder, 21, "roles", "Roles", RoleCount);
            Stat(builder, 22, "groups", "Groups", GroupCount);
        }
        builder.CloseElement();

        if (DataOverviewLoading) Text(builder, 23, "p", "sx-admin-server-data-loading", "Loading data overview...");
        if (DataServerOverview is { } overview)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "sx-admin-server-data");
            Stat(builder, 26, "namespaces", "Namespaces", overview.NamespaceCount);
            Stat(builder, 27, "tables", "Tables", overview.TableCount);
            Stat(builder, 28, "rows", "Rows", (int)overview.TotalRows);
            Stat(builder, 29, "data-users", "Users with data", overview.UserCount);
            builder.OpenElement(30, "ul");
            foreach (var ns in Namespaces ?? [])
            {
                builder.OpenElement(31, "li");
                builder.SetKey(ns.Name);
                builder.AddAttribute(32, "class", "sx-admin-server-namespace");
                Text(builder, 33, "strong", null, $"{ns.Name} ({ns.TableCount} tables)");
                if (_tables.TryGetValue(ns.Name, out var tables))
                {
                    foreach (var table in tables)
                        Button(builder, 34, $"{table.TableName} ({table.RowCount})",
                            EventCallback.Factory.Create(this, () => OnNavigateToTable.InvokeAsync((ns.Name, table.TableName))));
                }
                else
                    Button(builder, 35, "Show tables", EventCallback.Factory.Create(this, () => LoadTablesAsync(ns.Name)), LoadTablesHandler is null);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    private async Task LoadTablesAsync(string ns)
    {
        if (LoadTablesHandler is not null) _tables[ns] = await LoadTablesHandler(ns);
    }

    private static void Text(RenderTreeBuilder builder, int sequence, string element, string? cssClass, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, element);
        if (cssClass is not null) builder.AddAttribute(1, "class", cssClass);
        builder.AddContent(2, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void Field(RenderTreeBuilder builder, int sequence, string name, string value)
    {
        builder.OpenRegion(sequence);
        Text(builder, 0, "dt", null, name);
        Text(builder, 1, "dd", null, value);
        builder.CloseRegion();
    }

    private static void Stat(RenderTreeBuilder builder, int sequence, string key, string label, int? value)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", $"sx-admin-server-stat sx-admin-server-stat--{key}");
        Text(builder, 2, "span", "sx-admin-server-stat-value", value?.ToString() ?? "—");
        Text(builder, 3, "span", "sx-admin-server-stat-label", label);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void Button(RenderTreeBuilder builder, int sequence, string text, EventCallback onClick, bool disabled = false)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "disabled", disabled);
        if (!disabled) builder.AddAttribute(3, "onclick", onClick);
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }
}

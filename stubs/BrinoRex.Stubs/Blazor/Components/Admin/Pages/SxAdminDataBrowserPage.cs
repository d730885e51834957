/*
 * Stand-in for the library's SxAdminDataBrowserPage component: the namespace and table choosers,
 * a user id filter with a Search button, an Export button, the page of rows the page hands it with
 * Previous/Next paging, and a row's JSON detail with Copy and Close. Every choice raises the
 * page's callback; the page does the loading.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.Identity.Admin.Models;

namespace BrinoRex.Blazor.Components.Admin.Pages;

/// <summary>
/// Stand-in for SxAdminDataBrowserPage.
/// </summary>
public class SxAdminDataBrowserPage : ComponentBase
{
    private static readonly JsonSerializerOptions JsonOptions = new() { WriteIndented = true };
    private string? _filterDraft;

    /// <summary>The zero-based page shown.</summary>
    [Parameter] public int CurrentPage { get; set; }
    /// <summary>Whether rows are loading.</summary>
    [Parameter] public bool DataLoading { get; set; }
    /// <summary>The rows of the page, or null before a table is chosen.</summary>
    [Parameter] public List<DataRow>? DataRows { get; set; }
    /// <summary>Whether an export is running.</summary>
    [Parameter] public bool Exporting { get; set; }
    /// <summary>Whether the server and its namespaces are loading.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The server's namespaces.</summary>
    [Parameter] public List<NamespaceInfo>? Namespaces { get; set; }
    /// <summary>Raised by the detail's Close button.</summary>
    [Parameter] public EventCallback OnCloseDetail { get; set; }
    /// <summary>Raised with the row's JSON by the detail's Copy button.</summary>
    [Parameter] public EventCallback<string> OnCopyJson { get; set; }
    /// <summary>Raised by the Export button.</summary>
    [Parameter] public EventCallback OnExport { get; set; }
    /// <summary>Raised with the namespace chosen.</summary>
    [Parameter] public EventCallback<string> OnNamespaceChanged { get; set; }
    /// <summary>Raised with the zero-based page asked for.</summary>
    [Parameter] public EventCallback<int> OnPageChanged { get; set; }
    /// <summary>Raised by the Search button or Enter in the filter.</summary>
    [Parameter] public EventCallback OnSearch { get; set; }
    /// <summary>Raised with the table chosen.</summary>
    [Parameter] public EventCallback<string> OnTableChanged { get; set; }
    /// <summary>Raised with the user id filter's text.</summary>
    [Parameter] public EventCallback<string> OnUserIdFilterChanged { get; set; }
    /// <summary>Raised with the row whose View button is clicked.</summary>
    [Parameter] public EventCallback<DataRow> OnViewRow { get; set; }
    /// <summary>Rows per page.</summary>
    [Parameter] public int PageSize { get; set; }
    /// <summary>The chosen namespace.</summary>
    [Parameter] public string? SelectedNamespace { get; set; }
    /// <summary>The row shown in detail, or null.</summary>
    [Parameter] public DataRow? SelectedRow { get; set; }
    /// <summary>The chosen table.</summary>
    [Parameter] public string? SelectedTable { get; set; }
    /// <summary>The chosen table's description.</summary>
    [Parameter] public TableInfo? SelectedTableInfo { get; set; }
    /// <summary>The chosen namespace's tables.</summary>
    [Parameter] public List<TableInfo>? Tables { get; set; }
    /// <summary>How many rows match in all.</summary>
    [Parameter] public long TotalCount { get; set; }
    /// <summary>The user id filter.</summary>
    [Parameter] public string? UserIdFilter { get; set; }

    /// <summary>A row as the JSON shown and copied.</summary>
    public static string ToJson(DataRow row) => JsonSerializer.Serialize(
        new Dictionary<string, object?>(row.Data) { ["_key"] = row.Key, ["_userId"] = row.UserId, ["_updatedAt"] = row.UpdatedAt }, JsonOptions);

    /// <inheritdoc />
    protected override void OnParametersSet() => _filterDraft = UserIdFilter;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-admin-data-browser-page");
        if (Loading)
        {
            builder.OpenElement(2, "p");
            builder.AddContent(3, "Loading...");
            builder.CloseElement();
        }
        else
        {
            builder.OpenRegion(4);
            BuildToolbar(builder);
            BuildRows(builder);
            BuildDetail(builder);
            builder.CloseRegion();
        }
        builder.CloseElement();
    }

    private void BuildToolbar(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-admin-data-browser-toolbar");
        Select(builder, 2, "sx-admin-data-browser-namespace", "Namespace...", SelectedNamespace,
            (Namespaces ?? []).Select(n => (n.Name, $"{n.Name} ({n.TableCount})")), OnNamespaceChanged);
        Select(builder, 3, "sx-admin-data-browser-table", "Table...", SelectedTable,
            (Tables ?? []).Select(t => (t.TableName, $"{t.TableName} ({t.RowCount})")), OnTableChanged);

        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "type", "text");
        builder.AddAttribute(6, "class", "sx-admin-data-browser-user-filter");
        builder.AddAttribute(7, "placeholder", "Filter by user id");
        builder.AddAttribute(8, "value", UserIdFilter);
        builder.AddAttribute(9, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _filterDraft = e.Value?.ToString()));
        builder.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnUserIdFilterChanged.InvokeAsync(e.Value?.ToString() ?? "")));
        builder.AddAttribute(11, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, async e =>
        {
            if (e.Key != "Enter") return;
            await OnUserIdFilterChanged.InvokeAsync(_filterDraft ?? "");
            await OnSearch.InvokeAsync();
        }));
        builder.CloseElement();

        var hasTable = !string.IsNullOrEmpty(SelectedTable);
        Button(builder, 12, "sx-admin-data-browser-search", "Search", OnSearch, !hasTable);
        Button(builder, 13, "sx-admin-data-browser-export", Exporting ? "Exporting..." : "Export JSON", OnExport, !hasTable || Exporting);
        builder.CloseElement();
    }

    private void BuildRows(RenderTreeBuilder builder)
    {
        if (DataLoading)
        {
            builder.OpenElement(0, "p");
            builder.AddAttribute(1, "class", "sx-admin-data-browser-loading");
            builder.AddContent(2, "Loading rows...");
            builder.CloseElement();
            return;
        }
        if (DataRows is null) return;

        builder.OpenElement(3, "table");
        builder.AddAttribute(4, "class", "sx-admin-data-browser-rows");
        builder.OpenElement(5, "thead");
        builder.AddMarkupContent(6, "<tr><th>Key</th><th>User</th><th>Updated</th><th>Data</th><th></th></tr>");
        builder.CloseElement();
        builder.OpenElement(7, "tbody");
        foreach (var row in DataRows)
        {
            builder.OpenElement(8, "tr");
            builder.SetKey(row.Key);
            Cell(builder, 9, row.Key);
            Cell(builder, 10, row.UserId ?? "");
            Cell(builder, 11, row.UpdatedAt?.ToLocalTime().ToString("g") ?? "");
            Cell(builder, 12, string.Join(", ", row.Data.Select(d => $"{d.Key}={Format(d.Value)}")));
            builder.OpenElement(13, "td");
            Button(builder, 14, "sx-admin-data-browser-view", "View", EventCallback.Factory.Create(this, () => OnViewRow.InvokeAsync(row)));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        var pages = PageSize <= 0 ? 1 : (int)Math.Max(1, (TotalCount + PageSize - 1) / PageSize);
        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "sx-admin-data-browser-pager");
        Button(builder, 17, "sx-admin-data-browser-prev", "Previous", EventCallback.Factory.Create(this, () => OnPageChanged.InvokeAsync(CurrentPage - 1)), CurrentPage <= 0);
        builder.OpenElement(18, "span");
        builder.AddAttribute(19, "class", "sx-admin-data-browser-summary");
        builder.AddContent(20, $"Page {CurrentPage + 1} of {pages} ({TotalCount} rows)");
        builder.CloseElement();
        Button(builder, 21, "sx-admin-data-browser-next", "Next", EventCallback.Factory.Create(this, () => OnPageChanged.InvokeAsync(CurrentPage + 1)), CurrentPage + 1 >= pages);
        builder.CloseElement();
    }

    private void BuildDetail(RenderTreeBuilder builder)
    {
        if (SelectedRow is not { } row) return;
        var json = ToJson(row);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-admin-data-browser-detail");
        builder.OpenElement(2, "pre");
        builder.AddContent(3, json);
        builder.CloseElement();
        Button(builder, 4, "sx-admin-data-browser-copy", "Copy JSON", EventCallback.Factory.Create(this, () => OnCopyJson.InvokeAsync(json)));
        Button(builder, 5, "sx-admin-data-browser-close", "Close", OnCloseDetail);
        builder.CloseElement();
    }

    private static string Format(object? value) =>
        value is string or null ? value as string ?? "" : value is System.Collections.IEnumerable list
            ? "[" + string.Join(", ", list.Cast<object?>()) + "]" : value.ToString() ?? "";

    private void Select(RenderTreeBuilder builder, int sequence, string cssClass, string placeholder, string? selected,
        IEnumerable<(string Value, string Text)> options, EventCallback<string> onChange)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "select");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "value", selected ?? "");
        builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => onChange.InvokeAsync(e.Value?.ToString() ?? "")));
        builder.OpenElement(4, "option");
        builder.AddAttribute(5, "value", "");
        builder.AddContent(6, placeholder);
        builder.CloseElement();
        foreach (var (value, text) in options)
        {
            builder.OpenElement(7, "option");
            builder.SetKey(value);
            builder.AddAttribute(8, "value", value);
            builder.AddAttribute(9, "selected", value == selected);
            builder.AddContent(10, text);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void Cell(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "td");
        builder.AddContent(1, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private static void Button(RenderTreeBuilder builder, int sequence, string cssClass, string text, EventCallback onClick, bool disabled = false)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", cssClass);
        builder.AddAttribute(3, "disabled", disabled);
        if (!disabled) builder.AddAttribute(4, "onclick", onClick);
        builder.AddContent(5, text);
        builder.CloseElement();
        builder.CloseRegion();
    }
}

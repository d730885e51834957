/*
 * Backs an admin data browser with a page of row data, a row detail and export, for the server
 * whose Id matches the route's ServerId. Initialization loads the server and its namespaces, and
 * when the route also carries a namespace and table, it loads that table's first page straight
 * away. After that, the child browser component drives the page through the Handle methods. Each
 * handler updates the shared selection and paging fields and calls StateHasChanged. LoadDataAsync
 * and HandleExport read those fields, and both do nothing until a server, namespace and table are
 * all set.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Core.Identity;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BrinoRex.Workbench.Pages.Admin;

public partial class AdminDataBrowserPage : LocalizedComponentBase
{
    [Inject]
    private IJSRuntime JS { get; set; } = null!;
    [Inject]
    private NavigationManager Navigation { get; set; } = null!;
    [Inject]
    private IDataServerAdminService DataServerAdminService { get; set; } = null!;
    [Inject]
    private IAdminConfigStorage ConfigStorage { get; set; } = null!;
    [Inject]
    private ICurrentUser CurrentUser { get; set; } = null!;

    [Parameter]
    public string ServerId { get; set; } = "";
    [Parameter]
    public string? InitNamespace { get; set; }
    [Parameter]
    public string? InitTable { get; set; }

    /// <summary>
    /// Hides the base class's member of the same name; starting true means the first render shows
    /// the loading state until initialization finishes.
    /// </summary>
    private new bool _loading = true;
    private bool _dataLoading = false;
    private bool _exporting = false;

    // Lists & State
    private List<NamespaceInfo>? _namespaces;
    private List<TableInfo>? _tables;

    private string? _selectedNamespace;
    private string? _selectedTable;
    private string? _userIdFilter;
    private TableInfo? _selectedTableInfo;

    private List<DataRow>? _dataRows;
    /// <summary>
    /// Total matching rows reported by the server, not the number on the current page.
    /// </summary>
    private long _totalCount = 0;
    /// <summary>
    /// Zero-based page index; multiplied by PageSize to get the skip offset.
    /// </summary>
    private int _currentPage = 0;
    private const int PageSize = 50;

    private DataRow? _selectedRow;

    private AdminServer? _server;

    protected override async Task OnInitializedAsync()
    {
        // Only authenticated users holding the admin role trigger any server calls; everyone else
        // just gets the loading flag cleared.
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadServerAndNamespacesAsync();
        }
        else
        {
            _loading = false;
        }
    }

    private async Task LoadServerAndNamespacesAsync()
    {
        _loading = true;
        StateHasChanged();
        try
        {
            var servers = await ConfigStorage.GetServersAsync();
            // An unknown ServerId leaves _server null, so nothing further loads and later data and
            // export calls return early.
            _server = servers.FirstOrDefault(s => s.Id == ServerId);
            if (_server != null)
            {
                _namespaces = await DataServerAdminService.GetNamespacesAsync(_server.BaseUrl);

                // Route based initial selection
                if (!string.IsNullOrEmpty(InitNamespace) && _namespaces != null)
                {
                    // Route segments may arrive percent-escaped, so they are unescaped before
                    // being used as a namespace or table name.
                    var ns = Uri.UnescapeDataString(InitNamespace);
                    _selectedNamespace = ns;
                    _tables = await DataServerAdminService.GetTablesAsync(_server.BaseUrl, ns);

                    if (!string.IsNullOrEmpty(InitTable) && _tables != null)
                    {
                        var decodedTable = Uri.UnescapeDataString(InitTable);
                        _selectedTable = decodedTable;
                        _selectedTableInfo = _tables.FirstOrDefault(t => t.TableName == decodedTable);
                        // Cleared before LoadDataAsync so the page-level loading state gives way
                        // to the browser while its own data-loading flag covers the fetch; finally
                        // clears it again anyway.
                        _loading = false;
                        StateHasChanged();
                        // Since namespace & table are selected, we can load data right away
                        await LoadDataAsync();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Failures are only logged; the lists stay null and the page renders without them.
            Console.WriteLine($"Failed to load server/namespaces: {ex.Message}");
        }
        finally
        {
            _loading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Changing namespace discards the table selection, rows and paging, then fetches that
    /// namespace's tables; an empty namespace fetches nothing.
    /// </summary>
    private async Task HandleNamespaceChanged(string ns)
    {
        _selectedNamespace = ns;
        _selectedTable = null;
        _selectedTableInfo = null;
        _dataRows = null;
        _totalCount = 0;
        _currentPage = 0;
        StateHasChanged();

        if (_server != null && !string.IsNullOrEmpty(ns))
        {
            try
            {
                _tables = await DataServerAdminService.GetTablesAsync(_server.BaseUrl, ns);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Failed to load tables: {ex.Message}");
            }
            StateHasChanged();
        }
    }

    /// <summary>
    /// Selecting a table always starts at page zero and loads immediately.
    /// </summary>
    private async Task HandleTableChanged(string table)
    {
        _selectedTable = table;
        _selectedTableInfo = _tables?.FirstOrDefault(t => t.TableName == table);
        _dataRows = null;
        _totalCount = 0;
        _currentPage = 0;
        StateHasChanged();

        await LoadDataAsync();
    }

    /// <summary>
    /// Only stores the filter; rows reload when a search, page change or table change follows.
    /// </summary>
    private void HandleUserIdFilterChanged(string userId)
    {
        _userIdFilter = userId;
    }

    private async Task HandleSearch()
    {
        // A new filter can shrink the result set, so paging restarts at the first page.
        _currentPage = 0;
        await LoadDataAsync();
    }

    private async Task HandlePageChanged(int page)
    {
        _currentPage = page;
        await LoadDataAsync();
    }

    private async Task LoadDataAsync()
    {
        if (_server == null || string.IsNullOrEmpty(_selectedNamespace) || string.IsNullOrEmpty(_selectedTable)) return;
        _dataLoading = true;
        StateHasChanged();

        try
        {
            // Example: page 2 gives skip 100 and take 50, that is rows 101 to 150.
            var skip = _currentPage * PageSize;
            var take = PageSize;

            // Pass it through if provided, otherwise null (all users)
            var filter = string.IsNullOrWhiteSpace(_userIdFilter) ? null : _userIdFilter;

            var result = await DataServerAdminService.GetDataAsync(
                _server.BaseUrl, _selectedNamespace, _selectedTable, filter, skip, take);
            _dataRows = result.Items;
            _totalCount = result.TotalCount;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to load data: {ex.Message}");
            // On failure the rows become an empty list, unlike the null used before a table is
            // chosen.
            _dataRows = new List<DataRow>();
            _totalCount = 0;
        }
        finally
        {
            _dataLoading = false;
            StateHasChanged();
        }
    }

    private void HandleViewRow(DataRow row)
    {
        _selectedRow = row;
        StateHasChanged();
    }

    private void HandleCloseDetail()
    {
        _selectedRow = null;
        StateHasChanged();
    }

    private async Task HandleCopyJson(string json)
    {
        try
        {
            // Errors from the browser clipboard call are logged and not shown to the user.
            await JS.InvokeVoidAsync("navigator.clipboard.writeText", json);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to copy to clipboard: {ex.Message}");
        }
    }

    private async Task HandleExport()
    {
        if (_server == null || string.IsNullOrEmpty(_selectedNamespace) || string.IsNullOrEmpty(_selectedTable)) return;

        _exporting = true;
        StateHasChanged();

        try
        {
            // Same blank-means-all-users rule as paging, so the export matches the filtered view.
            var userId = string.IsNullOrWhiteSpace(_userIdFilter) ? null : _userIdFilter;
            var jsonData = await DataServerAdminService.ExportDataAsync(
                _server.BaseUrl, _selectedNamespace, _selectedTable, userId);

            // An empty export produces no download.
            if (jsonData.Length > 0)
            {
                // Example: namespace "ns", table "t" and filter "u1" give "ns_t_u1_export.json";
                // with no filter, "ns_t_export.json".
                var fileName = string.IsNullOrWhiteSpace(_userIdFilter)
                    ? $"{_selectedNamespace}_{_selectedTable}_export.json"
                    : $"{_selectedNamespace}_{_selectedTable}_{_userIdFilter}_export.json";

                await DownloadFileAsync(fileName, jsonData);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to export data: {ex.Message}");
        }
        finally
        {
            _exporting = false;
            StateHasChanged();
        }
    }

    private async Task DownloadFileAsync(string fileName, byte[] data)
    {
        // The whole file is embedded as a base64 data URL.
        var base64 = Convert.ToBase64String(data);
        // Serializing the name yields a quoted, escaped JavaScript string literal that can be
        // placed directly into the script.
        var fileNameLiteral = JsonSerializer.Serialize(fileName);
        // The script adds a temporary anchor with the download name, clicks it to start the
        // download, then removes it from the document.
        await JS.InvokeVoidAsync("eval", $@"
            (function() {{
                var link = document.createElement('a');
                link.download = {fileNameLiteral};
                link.href = 'data:application/json;base64,{base64}';
                document.body.appendChild(link);
                link.click();
                document.body.removeChild(link);
            }})()
        ");
    }
}

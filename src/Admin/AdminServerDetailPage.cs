/*
 * Renders an admin-only detail view for one stored server, chosen by the route's ServerId, inside
 * an auth guard that requires the "admin" role. On initialization it reads the saved server list,
 * picks the matching entry and tests the connection. Only after a successful test does it load
 * user, role and group counts and, for data servers, a data overview with namespaces, running the
 * two loads side by side. All loading flags, results and errors live in private fields that are
 * passed down as parameters to SxAdminServerDetailPage, which calls back into this page to retest,
 * refresh, navigate or fetch tables for a namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Admin.Pages;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Workbench.Layout;

namespace BrinoRex.Workbench.Pages.Admin;

[Layout(typeof(AdminLayout))]
[Route("/admin/servers/{ServerId}")]
public class AdminServerDetailPage : Blazor.Components.LocalizedComponentBase
{
    /// <summary>
    /// Cascaded only when the page sits inside an app shell; NavigateToAsync falls back to
    /// NavigationManager when it is null.
    /// </summary>
    [CascadingParameter] private SxAppShellNavigationContext? ShellNavigation { get; set; }

    [Inject] private NavigationManager Navigation { get; set; } = default!;
    [Inject] private IDataServerAdminService DataServerAdminService { get; set; } = default!;
    [Inject] private IAdminProviderFactory ProviderFactory { get; set; } = default!;
    [Inject] private ServerConnectionTester ConnectionTester { get; set; } = default!;
    [Inject] private IAdminConfigStorage ConfigStorage { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    [Inject] private Core.Identity.ICurrentUser CurrentUser { get; set; } = default!;

    [Parameter]
    public string ServerId { get; set; } = "";

    private AdminServer? _server;
    private ConnectionTestResult? _connectionResult;
    /// <summary>
    /// Starts true so the first render, before OnInitializedAsync finishes, shows a loading state
    /// rather than an empty or not-found server.
    /// </summary>
    private bool _loading = true;
    private bool _connectionTesting;
    private bool _statsLoading;

    /// <summary>
    /// A null count means not loaded yet, cleared by a refresh, or that the provider call for that
    /// count failed; the child receives null and not zero in those cases.
    /// </summary>
    private int? _userCount;
    private int? _roleCount;
    private int? _groupCount;
    private string? _statsError;

    /// <summary>
    /// Stays null for servers that are not data servers, and whenever the connection test fails, so
    /// namespaces are never fetched without an overview.
    /// </summary>
    private DataServerOverview? _dataServerOverview;
    private List<NamespaceInfo>? _namespaces;
    private bool _dataOverviewLoading;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The guard shows ChildContent only to users with the "admin" role and, with
        // RedirectToLogin false, shows UnauthorizedContent in place of redirecting.
        builder.OpenComponent<SxAuthGuard>(0);
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            RenderHeader(content);
            RenderDetail(content);
        }));
        builder.AddAttribute(78, "UnauthorizedContent", (RenderFragment)RenderUnauthorized);
        builder.CloseComponent();
    }

    private void RenderHeader(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(6, "GutterSize", ControlSize.None);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.Large);
            section.AddAttribute(10, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(11);
                box.AddComponentParameter(12, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(13, "Gap", ControlSize.Small);
                box.AddAttribute(14, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxBreadcrumb>(15);
                    stack.AddAttribute(16, "ChildContent", (RenderFragment)(breadcrumb =>
                    {
                        breadcrumb.OpenComponent<SxBreadcrumbItem>(17);
                        breadcrumb.AddComponentParameter(18, "Href", "/admin");
                        breadcrumb.AddComponentParameter(19, "ChildContent", (RenderFragment)(item => item.AddContent(0, "Admin")));
                        breadcrumb.CloseComponent();
                        breadcrumb.OpenComponent<SxBreadcrumbItem>(21);
                        breadcrumb.AddComponentParameter(22, "Href", "/admin/servers");
                        breadcrumb.AddComponentParameter(23, "ChildContent", (RenderFragment)(item => item.AddContent(0, L["Admin.ServerDetail.BreadcrumbServers"])));
                        breadcrumb.CloseComponent();
                        breadcrumb.OpenComponent<SxBreadcrumbItem>(25);
                        // Falls back to a localized placeholder while the server is still loading
                        // or when no stored server matches ServerId.
                        breadcrumb.AddComponentParameter(26, "ChildContent", (RenderFragment)(item => item.AddContent(0, _server?.Name ?? L["Admin.ServerDetail.BreadcrumbDetail"])));
                        breadcrumb.CloseComponent();
                    }));
                    stack.CloseComponent();

                    stack.OpenComponent<SxStack>(28);
                    stack.AddComponentParameter(29, "Orientation", StackOrientation.Horizontal);
                    stack.AddComponentParameter(30, "Gap", ControlSize.Medium);
                    stack.AddComponentParameter(31, "VerticalAlignment", VerticalAlignment.Center);
                    stack.AddAttribute(32, "ChildContent", (RenderFragment)(row =>
                    {
                        row.OpenComponent<SxIcon>(33);
                        row.AddComponentParameter(34, "Name", "server");
                        row.AddComponentParameter(35, "Style", "font-size: 2rem; color: var(--sx-colorBrandForeground1);");
                        row.CloseComponent();
                        row.OpenElement(37, "div");
                        row.OpenComponent<SxTypography>(38);
                        row.AddComponentParameter(39, "Variant", TypographyVariant.Title1);
                        row.AddAttribute(40, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddContent(41, L["Admin.ServerDetail.PageTitle"]);
                        }));
                        row.CloseComponent();
                        row.OpenComponent<SxTypography>(43);
                        row.AddComponentParameter(44, "Variant", TypographyVariant.Body1);
                        row.AddAttribute(45, "ChildContent", (RenderFragment)(text =>
                        {
                            text.AddContent(46, L["Admin.ServerDetail.PageSubtitle"]);
                        }));
                        row.CloseComponent();
                        row.CloseElement();
                    }));
                    stack.CloseComponent();
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderDetail(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(48);
        builder.AddComponentParameter(49, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(50, "Fill", true);
        builder.AddAttribute(51, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(52);
            section.AddComponentParameter(53, "Fill", true);
            section.AddComponentParameter(54, "PaddingSize", ControlSize.Large);
            section.AddAttribute(55, "ChildContent", (RenderFragment)(box =>
            {
                // All page state flows one way into this child as parameters, and every user
                // action flows back through the callbacks below, so the child never touches
                // storage or services itself.
                box.OpenComponent<SxAdminServerDetailPage>(56);
                box.AddComponentParameter(57, "Server", _server);
                box.AddComponentParameter(58, "ConnectionResult", _connectionResult);
                box.AddComponentParameter(59, "Loading", _loading);
                box.AddComponentParameter(60, "ConnectionTesting", _connectionTesting);
                box.AddComponentParameter(61, "StatsLoading", _statsLoading);
                box.AddComponentParameter(62, "UserCount", _userCount);
                box.AddComponentParameter(63, "RoleCount", _roleCount);
                box.AddComponentParameter(64, "GroupCount", _groupCount);
                box.AddComponentParameter(65, "StatsError", _statsError);
                box.AddComponentParameter(66, "OnTestConnection", EventCallback.Factory.Create(this, HandleTestConnection));
                box.AddComponentParameter(67, "OnRefresh", EventCallback.Factory.Create(this, HandleRefresh));
                box.AddComponentParameter(68, "OnNavigateBack", EventCallback.Factory.Create(this, HandleNavigateBack));
                box.AddComponentParameter(69, "OnNavigateToUsers", EventCallback.Factory.Create(this, HandleNavigateToUsers));
                box.AddComponentParameter(70, "OnNavigateToRoles", EventCallback.Factory.Create(this, HandleNavigateToRoles));
                box.AddComponentParameter(71, "OnEditServer", EventCallback.Factory.Create(this, HandleEditServer));
                box.AddComponentParameter(72, "OnNavigateToDataBrowser", EventCallback.Factory.Create(this, HandleNavigateToDataBrowser));
                // The child raises this with a (namespace, table name) pair, which
                // HandleNavigateToTable turns into an escaped URL.
                box.AddComponentParameter(73, "OnNavigateToTable", EventCallback.Factory.Create<(string, string)>(this, HandleNavigateToTable));
                // Passed as a delegate so the child can fetch tables lazily, one namespace at a
                // time, instead of this page loading every table up front.
                box.AddComponentParameter(74, "LoadTablesHandler", new Func<string, Task<List<TableInfo>>>(LoadTablesForNamespace));
                box.AddComponentParameter(75, "DataServerOverview", _dataServerOverview);
                box.AddComponentParameter(76, "Namespaces", _namespaces);
                box.AddComponentParameter(77, "DataOverviewLoading", _dataOverviewLoading);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderUnauthorized(RenderTreeBuilder builder)
    {
        string pageTitle = L["Admin.ServerDetail.PageTitle"];
        string pageSubtitle = L["Admin.ServerDetail.PageSubtitle"];

        builder.OpenComponent<SxPageHeader>(79);
        builder.AddComponentParameter(80, "Title", pageTitle);
        builder.AddComponentParameter(81, "Description", pageSubtitle);
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(83);
        builder.AddComponentParameter(84, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(85, "Fill", true);
        builder.AddAttribute(86, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(87);
            section.AddComponentParameter(88, "Fill", true);
            section.AddComponentParameter(89, "PaddingSize", ControlSize.Large);
            section.AddAttribute(90, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(91);
                box.AddComponentParameter(92, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(93, "Gap", ControlSize.Large);
                box.AddComponentParameter(94, "HorizontalAlignment", HorizontalAlignment.Center);
                box.AddComponentParameter(95, "Style", "padding: var(--sx-spacing-xxl) 0;");
                box.AddAttribute(96, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(97);
                    stack.AddComponentParameter(98, "Name", "server");
                    stack.AddComponentParameter(99, "Style", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
                    stack.CloseComponent();

                    stack.OpenComponent<SxTypography>(101);
                    stack.AddComponentParameter(102, "Variant", TypographyVariant.Title2);
                    stack.AddAttribute(103, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(104, L["Admin.ServersPage.Unauthorized.Title"]);
                    }));
                    stack.CloseComponent();

                    stack.OpenComponent<SxTypography>(106);
                    stack.AddComponentParameter(107, "Variant", TypographyVariant.Body1);
                    stack.AddComponentParameter(108, "Style", "text-align: center; max-width: 25rem;");
                    stack.AddAttribute(109, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(110, L["Admin.ServersPage.Unauthorized.Body"]);
                    }));
                    stack.CloseComponent();

                    // Authenticated users who lack the admin role see only the message, since
                    // logging in again would not change their roles.
                    if (!CurrentUser.IsAuthenticated)
                    {
                        string loginText = L["Admin.ServersPage.Unauthorized.Login"];
                        stack.OpenComponent<SxLoginButton>(111);
                        stack.AddComponentParameter(112, "Text", loginText);
                        stack.CloseComponent();
                    }
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override async Task OnInitializedAsync()
    {
        // Repeats the guard's role check so non-admins never trigger storage reads or connection
        // tests; only the loading flag is cleared for them.
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadServerAsync();
        }
        else
        {
            _loading = false;
        }
    }

    /// <summary>
    /// Looks up the server in stored configuration, then chains into the connection test and stats.
    /// Any exception that escapes, such as from GetServersAsync, leaves _server null, and the
    /// finally block always clears the loading flag and re-renders.
    /// </summary>
    private async Task LoadServerAsync()
    {
        _loading = true;
        StateHasChanged();

        try
        {
            var servers = await ConfigStorage.GetServersAsync();
            // An unknown ServerId leaves _server null, skips the connection test and ends with
            // loading off.
            _server = servers.FirstOrDefault(s => s.Id == ServerId);

            if (_server != null)
            {
                // Clears loading before the connection test so the server details render while the
                // slower test and stats loads are still running.
                _loading = false;
                StateHasChanged();

                await TestConnectionAndLoadStatsAsync();
            }
        }
        catch
        {
            _server = null;
        }
        finally
        {
            _loading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Tests the connection, records a successful connect time in storage, and only then loads
    /// stats and the data overview. A failure at any step of the test, including the save, is
    /// turned into a failed result with the exception message rather than thrown.
    /// </summary>
    private async Task TestConnectionAndLoadStatsAsync()
    {
        if (_server is null) return;

        _connectionTesting = true;
        StateHasChanged();

        try
        {
            _connectionResult = await ConnectionTester.TestConnectionAsync(_server);

            if (_connectionResult.Success)
            {
                // The timestamp is written back through SaveServerAsync so the stored server list
                // reflects the last successful connection.
                _server.LastConnectedAt = DateTime.UtcNow;
                await ConfigStorage.SaveServerAsync(_server);
            }
        }
        catch (Exception ex)
        {
            _connectionResult = ConnectionTestResult.Failed(ex.Message);
        }
        finally
        {
            // Cleared in finally so the test button never stays stuck in its testing state after
            // an exception.
            _connectionTesting = false;
            StateHasChanged();
        }

        // Stats and overview are loaded only after a successful test; a failed test keeps whatever
        // counts were shown before.
        if (_connectionResult?.Success == true)
        {
            // Both loads start at once and run concurrently; for a server that is not a data
            // server the second slot is an already completed task, so WhenAll waits only on the
            // stats.
            var tasks = new[]
            {
                LoadStatsAsync(),
                IsDataServer() ? LoadDataServerOverviewAsync() : Task.CompletedTask
            };
            await Task.WhenAll(tasks);
        }
    }

    /// <summary>
    /// Fetches the overview first and requests namespaces only when an overview came back. Failures
    /// are written to the console and not shown in the UI, leaving the overview and namespaces at
    /// whatever values they held.
    /// </summary>
    private async Task LoadDataServerOverviewAsync()
    {
        if (_server is null) return;

        _dataOverviewLoading = true;
        // Re-render requests go through InvokeAsync because this method runs alongside
        // LoadStatsAsync under Task.WhenAll.
        await InvokeAsync(StateHasChanged);

        try
        {
            _dataServerOverview = await DataServerAdminService.GetOverviewAsync(_server.BaseUrl);
            if (_dataServerOverview is not null)
            {
                _namespaces = await DataServerAdminService.GetNamespacesAsync(_server.BaseUrl);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Failed to load DataServer overview: {ex.Message}");
        }
        finally
        {
            _dataOverviewLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Collects three counts in parallel from the provider for this server's type. Each count fails
    /// on its own into null, while errors from the provider check or creation go to _statsError; in
    /// every case the finally block clears the loading flag.
    /// </summary>
    private async Task LoadStatsAsync()
    {
        if (_server is null) return;

        _statsLoading = true;
        _statsError = null;
        StateHasChanged();

        try
        {
            // When no provider exists for the type, the counts are left untouched: null after a
            // refresh, or their earlier values after a retest.
            if (!ProviderFactory.IsProviderAvailable(_server.Type))
            {
                _statsError = L["Admin.ServerDetail.ProviderNotAvailable"];
                // Returning here still runs the finally block, so the loading flag is cleared and
                // the error is rendered.
                return;
            }

            var provider = ProviderFactory.CreateProvider(_server);

            // Each count has its own try/catch so one failing call yields null for that count
            // only; for example, if GetRolesAsync throws, users and groups still show their
            // totals.
            var userTask = Task.Run(async () =>
            {
                try
                {
                    // PageSize 1 keeps the transfer small while TotalCount still gives the full
                    // total; a server with 250 users returns one user record and a count of 250.
                    var result = await provider.GetUsersAsync(new UserQuery { PageSize = 1 });
                    return (int?)result.TotalCount;
                }
                catch
                {
                    return (int?)null;
                }
            });

            var roleTask = Task.Run(async () =>
            {
                try
                {
                    var roles = await provider.GetRolesAsync();
                    return (int?)roles.Count;
                }
                catch
                {
                    return (int?)null;
                }
            });

            var groupTask = Task.Run(async () =>
            {
                try
                {
                    var groups = await provider.GetGroupsAsync();
                    return (int?)groups.Count;
                }
                catch
                {
                    return (int?)null;
                }
            });

            // The three tasks never fault because each catches its own errors, so reading Result
            // afterwards does not throw.
            await Task.WhenAll(userTask, roleTask, groupTask);

            _userCount = userTask.Result;
            _roleCount = roleTask.Result;
            _groupCount = groupTask.Result;
        }
        catch (Exception ex)
        {
            _statsError = ex.Message;
        }
        finally
        {
            _statsLoading = false;
            StateHasChanged();
        }
    }

    private async Task HandleTestConnection()
    {
        // A manual retest keeps existing counts and overview until the new results replace them.
        await TestConnectionAndLoadStatsAsync();
    }

    /// <summary>
    /// Clears every derived value first so stale counts, errors or namespaces from the previous
    /// load are not shown, then reloads the server from storage so edits to its stored
    /// configuration are picked up.
    /// </summary>
    private async Task HandleRefresh()
    {
        _connectionResult = null;
        _userCount = null;
        _roleCount = null;
        _groupCount = null;
        _statsError = null;
        _dataServerOverview = null;
        _namespaces = null;
        await LoadServerAsync();
    }

    private async Task HandleNavigateBack()
    {
        await NavigateToAsync("/admin/servers");
    }

    private async Task HandleNavigateToUsers()
    {
        await NavigateToAsync("/admin/users");
    }

    private async Task HandleNavigateToRoles()
    {
        await NavigateToAsync("/admin/roles");
    }

    private async Task HandleEditServer()
    {
        // Goes to the server list, the same target as HandleNavigateBack.
        await NavigateToAsync("/admin/servers");
    }

    private async Task HandleNavigateToDataBrowser()
    {
        await NavigateToAsync($"/admin/servers/{ServerId}/data");
    }

    private async Task HandleNavigateToTable((string ns, string tableName) args)
    {
        // Each segment is escaped so names with special characters stay single path segments;
        // namespace "sales/eu" becomes "sales%2Feu" and table "q1 data" becomes "q1%20data".
        await NavigateToAsync($"/admin/servers/{ServerId}/data/{Uri.EscapeDataString(args.ns)}/{Uri.EscapeDataString(args.tableName)}");
    }

    /// <summary>
    /// Routes navigation through the app shell when one is cascaded, otherwise navigates directly
    /// with NavigationManager.
    /// </summary>
    private async Task NavigateToAsync(string href)
    {
        if (ShellNavigation is not null)
        {
            await ShellNavigation.NavigateAsync(new SxAppShellNavigateRequest { Href = href });
        }
        else
        {
            Navigation.NavigateTo(href);
        }
    }

    private async Task<List<TableInfo>> LoadTablesForNamespace(string ns)
    {
        // Returns an empty list instead of calling the service when no server has been loaded.
        if (_server is null) return new List<TableInfo>();
        return await DataServerAdminService.GetTablesAsync(_server.BaseUrl, ns);
    }

    private bool IsDataServer()
    {
        // Covers both data server types; a null _server makes the pattern false, so no overview
        // load is started.
        return _server?.Type is ServerType.DataServer or ServerType.DataServerWithIdentity;
    }
}

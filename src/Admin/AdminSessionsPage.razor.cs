/*
 * Renders a session-management page for a Keycloak identity server and runs the loads and
 * terminations behind it. OnInitializedAsync subscribes to user and context changes, then calls
 * LoadSessionsAsync. That method asks the provider factory for a provider for the current server
 * and, when it gets a Keycloak one, fills the session list and the three counters. BuildRenderTree
 * reads this shared state: the counters, the search text through FilteredSessions, and the dialog
 * flags, which row and toolbar buttons set and the dialog footers act on. Both terminate handlers
 * reuse the provider kept by the last load and reload afterwards, and Dispose detaches the two
 * event handlers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Admin;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Blazor.Services;
using BrinoRex.Core.Identity;
using BrinoRex.Identity.Admin.Keycloak.Models;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BrinoRex.Workbench.Pages.Admin;

/// <summary>
/// The page has no markup file, so every element, parameter and sequence number is built by hand in
/// BuildRenderTree. It implements IDisposable only to unhook the two service events it subscribes
/// to in OnInitializedAsync.
/// </summary>
[Route("/admin/sessions")]
[Layout(typeof(Layout.AdminLayout))]
public class AdminSessionsPage : ComponentBase, System.IDisposable
{
    /// <summary>
    /// Turns the current server into an admin provider. Data is loaded only when the result is a
    /// KeycloakAdminProvider.
    /// </summary>
    [Inject] private IAdminProviderFactory ProviderFactory { get; set; } = null!;
    /// <summary>
    /// Holds the current server and realm. Loading and terminating both read CurrentServer and
    /// CurrentRealm from here at call time, and its ContextChanged event triggers a reload.
    /// </summary>
    [Inject] private AdminContextService ContextService { get; set; } = null!;
    /// <summary>
    /// Checked for authentication and the admin role before any load. The unauthorized view reads
    /// it again to decide whether to offer a login button.
    /// </summary>
    [Inject] private ICurrentUser CurrentUser { get; set; } = null!;
    /// <summary>
    /// Reports the outcome of the terminate actions only; load errors go to the error bar in the
    /// list card instead.
    /// </summary>
    [Inject] private ISxToastService ToastService { get; set; } = null!;

    /// <summary>
    /// Both flags start true so the first render, which can happen while OnInitializedAsync is
    /// still awaiting, shows spinners instead of zero counters or an empty grid. Every path through
    /// initialization and loading ends by setting them false.
    /// </summary>
    private bool _loading = true;
    private bool _statsLoading = true;
    /// <summary>
    /// Mirrors ContextService.CurrentServer for the selector. Loading never reads this field, so
    /// changing it alone does not reload sessions.
    /// </summary>
    private AdminServer? _selectedServer;
    /// <summary>
    /// Null means the last load succeeded. A message here replaces the whole session list with an
    /// error bar until the next load clears it.
    /// </summary>
    private string? _error;
    /// <summary>
    /// Empty or whitespace means no filter; the search box writes straight into it.
    /// </summary>
    private string _searchText = "";
    /// <summary>
    /// The provider from the last load that reached a Keycloak server, kept so the terminate
    /// actions use the same provider. It is null when the current server is missing or is not
    /// Keycloak, and then both terminate handlers return without doing anything.
    /// </summary>
    private KeycloakAdminProvider? _keycloakProvider;

    /// <summary>
    /// Snapshot of the last load. On error, on a non-Keycloak server and for non-admin users it is
    /// replaced with a new empty list rather than cleared in place.
    /// </summary>
    private List<UserSessionRepresentation> _sessions = new();
    /// <summary>
    /// Counters for the three stat cards. They are computed at load time, so they describe the
    /// whole snapshot and do not follow the search text.
    /// </summary>
    private int _totalSessions;
    private int _uniqueUsers;
    private int _clientsWithSessions;

    /// <summary>
    /// Dialog state. ConfirmTerminate sets _terminatingSession together with its flag to name the
    /// row the single-session dialog acts on. The terminate-all dialog needs no target because it
    /// acts on the whole realm.
    /// </summary>
    private bool _terminateDialogOpen;
    private UserSessionRepresentation? _terminatingSession;
    private bool _terminateAllDialogOpen;

    private List<UserSessionRepresentation> FilteredSessions
    {
        get
        {
            // Recomputed from _sessions and _searchText on every read, so it always matches the
            // latest search. Each render reads it twice: once for the grid and once for the
            // summary count.
            var query = _sessions.AsEnumerable();
            // Whitespace-only text counts as no search, so every loaded session is returned.
            if (!string.IsNullOrWhiteSpace(_searchText))
            {
                query = query.Where(s => 
                    (s.Username?.Contains(_searchText, System.StringComparison.OrdinalIgnoreCase) ?? false) ||
                    (s.IpAddress?.Contains(_searchText, System.StringComparison.OrdinalIgnoreCase) ?? false));
            }
            // Materialized to a list so Count and the grid work on one fixed result rather than
            // re-running the filter.
            return query.ToList();
        }
    }

    /// <summary>
    /// Builds the page as three siblings: the auth guard holding the real content, then the
    /// single-session dialog, then the terminate-all dialog. Sequence numbers in each builder are
    /// literal constants so Blazor's diff matches each frame to the same source position between
    /// renders. New frames need fresh numbers, not reused ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The guard renders ChildContent only for users in the admin role. With RedirectToLogin
        // set to false, it shows the fragment from RenderUnauthorized instead of navigating away.
        builder.OpenComponent<SxAuthGuard>(0);
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            // Header band with icon, title and description; it reads no page state.
            content.OpenComponent<SxSection>(0);
            content.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
            content.AddComponentParameter(2, "GutterSize", ControlSize.None);
            content.AddAttribute(3, "ChildContent", (RenderFragment)(headerSection =>
            {
                headerSection.OpenComponent<SxPageBox>(0);
                headerSection.AddComponentParameter(1, "PaddingSize", ControlSize.Medium);
                headerSection.AddAttribute(2, "ChildContent", (RenderFragment)(headerBox =>
                {
                    headerBox.OpenComponent<SxStack>(0);
                    headerBox.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                    headerBox.AddComponentParameter(2, "Gap", ControlSize.Small);
                    headerBox.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                    headerBox.AddAttribute(4, "ChildContent", (RenderFragment)(headerRow =>
                    {
                        headerRow.OpenComponent<SxIcon>(0);
                        headerRow.AddComponentParameter(1, "Name", "clock-rotate-left");
                        headerRow.AddComponentParameter(2, "Style", "font-size: 2rem; color: var(--sx-colorBrandForeground1);");
                        headerRow.CloseComponent();
                        headerRow.OpenElement(3, "div");
                        headerRow.OpenComponent<SxTypography>(4);
                        headerRow.AddComponentParameter(5, "Variant", TypographyVariant.H2);
                        headerRow.AddAttribute(6, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Session Management")));
                        headerRow.CloseComponent();
                        headerRow.OpenComponent<SxTypography>(7);
                        headerRow.AddComponentParameter(8, "Variant", TypographyVariant.Body);
                        headerRow.AddAttribute(9, "ChildContent", (RenderFragment)(description => description.AddContent(0, "Monitor and manage active user sessions across the system.")));
                        headerRow.CloseComponent();
                        headerRow.CloseElement();
                    }));
                    headerBox.CloseComponent();
                }));
                headerSection.CloseComponent();
            }));
            content.CloseComponent();

            // Main section: server picker, stat cards and the session list card, stacked
            // vertically.
            content.OpenComponent<SxSection>(4);
            content.AddComponentParameter(5, "GutterSize", ControlSize.Medium);
            content.AddComponentParameter(6, "Fill", true);
            content.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.Medium);
                section.AddAttribute(3, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxStack>(0);
                    box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    box.AddComponentParameter(2, "Gap", ControlSize.Medium);
                    box.AddAttribute(3, "ChildContent", (RenderFragment)(page =>
                    {
                        page.OpenComponent<SxCard>(0);
                        page.AddComponentParameter(1, "Flat", true);
                        page.AddAttribute(2, "ChildContent", (RenderFragment)(serverCard =>
                        {
                            serverCard.OpenComponent<SxStack>(0);
                            serverCard.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                            serverCard.AddComponentParameter(2, "Gap", ControlSize.Small);
                            serverCard.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                            serverCard.AddAttribute(4, "ChildContent", (RenderFragment)(serverRow =>
                            {
                                serverRow.OpenComponent<SxIcon>(0);
                                serverRow.AddComponentParameter(1, "Name", "server");
                                serverRow.CloseComponent();
                                serverRow.OpenComponent<SxTypography>(2);
                                serverRow.AddComponentParameter(3, "Variant", TypographyVariant.BodyStrong);
                                serverRow.AddAttribute(4, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Identity Server:")));
                                serverRow.CloseComponent();
                                // The selector shows _selectedServer, and its callback only stores
                                // the choice. Sessions reload when ContextService raises
                                // ContextChanged, because LoadSessionsAsync reads the server from
                                // the service, not from this field.
                                serverRow.OpenComponent<SxAdminServerSelector>(5);
                                serverRow.AddComponentParameter(6, "Width", "300px");
                                serverRow.AddComponentParameter(7, "Value", _selectedServer);
                                serverRow.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<AdminServer>(this, value => _selectedServer = value));
                                serverRow.CloseComponent();
                            }));
                            serverCard.CloseComponent();
                        }));
                        page.CloseComponent();

                        // Plain div that groups the three stat cards under the stats-grid class.
                        page.OpenElement(3, "div");
                        page.AddAttribute(4, "class", "stats-grid");

                        page.OpenComponent<SxCard>(5);
                        page.AddComponentParameter(6, "Flat", true);
                        page.AddAttribute(7, "ChildContent", (RenderFragment)(totalCard =>
                        {
                            totalCard.OpenComponent<SxStack>(0);
                            totalCard.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                            totalCard.AddComponentParameter(2, "Gap", ControlSize.XXSmall);
                            totalCard.AddAttribute(3, "ChildContent", (RenderFragment)(stat =>
                            {
                                stat.OpenComponent<SxIcon>(0);
                                stat.AddComponentParameter(1, "Name", "users");
                                stat.AddComponentParameter(2, "Size", IconSize.Large);
                                stat.AddComponentParameter(3, "Style", "color: var(--sx-colorBrandForeground1);");
                                stat.CloseComponent();
                                // While _statsLoading is true a spinner is rendered in place of
                                // the number. The two branches use different sequence numbers (4-5
                                // versus 6-8) so the diff treats them as different frames instead
                                // of patching one into the other.
                                if (_statsLoading)
                                {
                                    stat.OpenComponent<SxProgressRing>(4);
                                    stat.AddComponentParameter(5, "Size", ControlSize.Small);
                                    stat.CloseComponent();
                                }
                                else
                                {
                                    stat.OpenComponent<SxTypography>(6);
                                    stat.AddComponentParameter(7, "Variant", TypographyVariant.H1);
                                    // Number of sessions in the last load. It also reads 0 after
                                    // an error or on a non-Keycloak server, because those paths
                                    // zero it.
                                    stat.AddAttribute(8, "ChildContent", (RenderFragment)(value => value.AddContent(0, _totalSessions)));
                                    stat.CloseComponent();
                                }
                                stat.OpenComponent<SxTypography>(9);
                                stat.AddComponentParameter(10, "Variant", TypographyVariant.Caption);
                                stat.AddAttribute(11, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Active Sessions")));
                                stat.CloseComponent();
                            }));
                            totalCard.CloseComponent();
                        }));
                        page.CloseComponent();

                        page.OpenComponent<SxCard>(8);
                        page.AddComponentParameter(9, "Flat", true);
                        page.AddAttribute(10, "ChildContent", (RenderFragment)(usersCard =>
                        {
                            usersCard.OpenComponent<SxStack>(0);
                            usersCard.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                            usersCard.AddComponentParameter(2, "Gap", ControlSize.XXSmall);
                            usersCard.AddAttribute(3, "ChildContent", (RenderFragment)(stat =>
                            {
                                stat.OpenComponent<SxIcon>(0);
                                stat.AddComponentParameter(1, "Name", "user-check");
                                stat.AddComponentParameter(2, "Size", IconSize.Large);
                                stat.AddComponentParameter(3, "Style", "color: var(--sx-colorBrandForeground1);");
                                stat.CloseComponent();
                                if (_statsLoading)
                                {
                                    stat.OpenComponent<SxProgressRing>(4);
                                    stat.AddComponentParameter(5, "Size", ControlSize.Small);
                                    stat.CloseComponent();
                                }
                                else
                                {
                                    stat.OpenComponent<SxTypography>(6);
                                    stat.AddComponentParameter(7, "Variant", TypographyVariant.H1);
                                    // Distinct user ids across the loaded sessions, so one user
                                    // with two sessions counts once.
                                    stat.AddAttribute(8, "ChildContent", (RenderFragment)(value => value.AddContent(0, _uniqueUsers)));
                                    stat.CloseComponent();
                                }
                                stat.OpenComponent<SxTypography>(9);
                                stat.AddComponentParameter(10, "Variant", TypographyVariant.Caption);
                                stat.AddAttribute(11, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Unique Users")));
                                stat.CloseComponent();
                            }));
                            usersCard.CloseComponent();
                        }));
                        page.CloseComponent();

                        page.OpenComponent<SxCard>(11);
                        page.AddComponentParameter(12, "Flat", true);
                        page.AddAttribute(13, "ChildContent", (RenderFragment)(clientsCard =>
                        {
                            clientsCard.OpenComponent<SxStack>(0);
                            clientsCard.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                            clientsCard.AddComponentParameter(2, "Gap", ControlSize.XXSmall);
                            clientsCard.AddAttribute(3, "ChildContent", (RenderFragment)(stat =>
                            {
                                stat.OpenComponent<SxIcon>(0);
                                stat.AddComponentParameter(1, "Name", "window-restore");
                                stat.AddComponentParameter(2, "Size", IconSize.Large);
                                stat.AddComponentParameter(3, "Style", "color: var(--sx-colorBrandForeground1);");
                                stat.CloseComponent();
                                if (_statsLoading)
                                {
                                    stat.OpenComponent<SxProgressRing>(4);
                                    stat.AddComponentParameter(5, "Size", ControlSize.Small);
                                    stat.CloseComponent();
                                }
                                else
                                {
                                    stat.OpenComponent<SxTypography>(6);
                                    stat.AddComponentParameter(7, "Variant", TypographyVariant.H1);
                                    // Comes from its own provider call in LoadSessionsAsync rather
                                    // than being counted from the loaded sessions.
                                    stat.AddAttribute(8, "ChildContent", (RenderFragment)(value => value.AddContent(0, _clientsWithSessions)));
                                    stat.CloseComponent();
                                }
                                stat.OpenComponent<SxTypography>(9);
                                stat.AddComponentParameter(10, "Variant", TypographyVariant.Caption);
                                stat.AddAttribute(11, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Clients with Sessions")));
                                stat.CloseComponent();
                            }));
                            clientsCard.CloseComponent();
                        }));
                        page.CloseComponent();

                        page.CloseElement();

                        // Session list card. Its header holds the title, search, Refresh and
                        // Terminate All; its body shows an error, a loading row, or the grid with
                        // a summary.
                        page.OpenComponent<SxCard>(14);
                        page.AddComponentParameter(15, "Flat", true);
                        page.AddComponentParameter(16, "Class", "session-list-card");
                        page.AddAttribute(17, "Header", (RenderFragment)(listHeader =>
                        {
                            listHeader.OpenComponent<SxStack>(0);
                            listHeader.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                            listHeader.AddComponentParameter(2, "Gap", ControlSize.Small);
                            listHeader.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                            listHeader.AddComponentParameter(4, "Style", "width: 100%;");
                            listHeader.AddAttribute(5, "ChildContent", (RenderFragment)(toolbar =>
                            {
                                toolbar.OpenComponent<SxTypography>(0);
                                toolbar.AddComponentParameter(1, "Variant", TypographyVariant.H3);
                                toolbar.AddAttribute(2, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Active Sessions")));
                                toolbar.CloseComponent();
                                toolbar.OpenComponent<SxSpacer>(3);
                                toolbar.CloseComponent();
                                toolbar.OpenComponent<SxSearch>(4);
                                toolbar.AddComponentParameter(5, "Placeholder", "Search by user or IP...");
                                toolbar.AddComponentParameter(6, "Style", "width: 250px;");
                                // Two-way binding by hand. The callback writes _searchText, and
                                // because it is created with this page as receiver, the page
                                // rerenders afterwards and FilteredSessions is evaluated again.
                                toolbar.AddComponentParameter(7, "Value", _searchText);
                                toolbar.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _searchText = value));
                                toolbar.CloseComponent();
                                toolbar.OpenComponent<SxButton>(9);
                                toolbar.AddComponentParameter(10, "Appearance", ButtonAppearance.Secondary);
                                toolbar.AddComponentParameter(11, "Size", ControlSize.XSmall);
                                // Refresh reruns the full load, including spinners and error
                                // reset, against the current context server and realm.
                                toolbar.AddComponentParameter(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, RefreshSessions));
                                toolbar.AddAttribute(13, "ChildContent", (RenderFragment)(button =>
                                {
                                    button.OpenComponent<SxIcon>(0);
                                    button.AddComponentParameter(1, "Name", "arrows-rotate");
                                    button.CloseComponent();
                                    button.AddContent(2, "Refresh");
                                }));
                                toolbar.CloseComponent();
                                toolbar.OpenComponent<SxButton>(14);
                                toolbar.AddComponentParameter(15, "Appearance", ButtonAppearance.Primary);
                                toolbar.AddComponentParameter(16, "Size", ControlSize.XSmall);
                                // Only opens the confirmation dialog; the logout itself happens in
                                // TerminateAllSessions from the dialog footer.
                                toolbar.AddComponentParameter(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _terminateAllDialogOpen = true));
                                toolbar.AddAttribute(18, "ChildContent", (RenderFragment)(button =>
                                {
                                    button.OpenComponent<SxIcon>(0);
                                    button.AddComponentParameter(1, "Name", "right-from-bracket");
                                    button.CloseComponent();
                                    button.AddContent(2, "Terminate All");
                                }));
                                toolbar.CloseComponent();
                            }));
                            listHeader.CloseComponent();
                        }));
                        page.AddAttribute(18, "ChildContent", (RenderFragment)(list =>
                        {
                            // An error takes precedence and returns early, so neither the grid nor
                            // the summary renders while _error is set. The three branches use
                            // separate sequence ranges (0-2, 3-7, 8 onward) so the diff can tell
                            // them apart.
                            if (_error != null)
                            {
                                list.OpenComponent<SxMessageBar>(0);
                                list.AddComponentParameter(1, "Intent", MessageIntent.Error);
                                list.AddAttribute(2, "ChildContent", (RenderFragment)(message => message.AddContent(0, _error)));
                                list.CloseComponent();
                                return;
                            }

                            // Shown while a load runs. LoadSessionsAsync clears _error in the same
                            // step that sets _loading, so an old error does not hide the spinner.
                            if (_loading)
                            {
                                list.OpenComponent<SxStack>(3);
                                list.AddComponentParameter(4, "Orientation", StackOrientation.Horizontal);
                                list.AddComponentParameter(5, "Gap", ControlSize.XSmall);
                                list.AddComponentParameter(6, "VerticalAlignment", VerticalAlignment.Center);
                                list.AddAttribute(7, "ChildContent", (RenderFragment)(loading =>
                                {
                                    loading.OpenComponent<SxProgressRing>(0);
                                    loading.AddComponentParameter(1, "Size", ControlSize.Small);
                                    loading.CloseComponent();
                                    loading.OpenComponent<SxTypography>(2);
                                    loading.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Loading sessions...")));
                                    loading.CloseComponent();
                                }));
                                list.CloseComponent();
                                return;
                            }

                            // Grid over the filtered list. EmptyContent shows the same text
                            // whether nothing was loaded or the search matched nothing.
                            list.OpenComponent<SxDataGrid<UserSessionRepresentation>>(8);
                            // AsQueryable only wraps the freshly filtered in-memory list for the
                            // grid's Items parameter.
                            list.AddComponentParameter(9, "Items", FilteredSessions.AsQueryable());
                            list.AddComponentParameter(10, "ShowHover", true);
                            list.AddComponentParameter(11, "RowSize", DataGridRowSize.Medium);
                            list.AddComponentParameter(12, "Sizing", DataGridSizing.FillContainer);
                            list.AddAttribute(13, "EmptyContent", (RenderFragment)(empty =>
                            {
                                empty.OpenComponent<SxStack>(0);
                                empty.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                                empty.AddComponentParameter(2, "Gap", ControlSize.XSmall);
                                empty.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
                                empty.AddComponentParameter(4, "Style", "padding: var(--sx-spacingVerticalXXL) var(--sx-spacingHorizontalL);");
                                empty.AddAttribute(5, "ChildContent", (RenderFragment)(emptyStack =>
                                {
                                    emptyStack.OpenComponent<SxIcon>(0);
                                    emptyStack.AddComponentParameter(1, "Name", "clock-rotate-left");
                                    emptyStack.AddComponentParameter(2, "Size", IconSize.XXLarge);
                                    emptyStack.AddComponentParameter(3, "Style", "color: var(--sx-colorNeutralForeground3);");
                                    emptyStack.CloseComponent();
                                    emptyStack.OpenComponent<SxTypography>(4);
                                    emptyStack.AddComponentParameter(5, "Variant", TypographyVariant.Body);
                                    emptyStack.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(0, "No active sessions found.")));
                                    emptyStack.CloseComponent();
                                }));
                                empty.CloseComponent();
                            }));
                            list.AddAttribute(14, "ChildContent", (RenderFragment)(columns =>
                            {
                                columns.OpenComponent<SxPropertyColumn<UserSessionRepresentation, string>>(0);
                                // Username and IpAddress bind directly to their properties through
                                // expressions; the other columns need formatting and use
                                // templates.
                                columns.AddComponentParameter(1, "Property", (Expression<System.Func<UserSessionRepresentation, string>>)(s => s.Username));
                                columns.AddComponentParameter(2, "Title", "User");
                                columns.AddComponentParameter(3, "Width", "200px");
                                columns.CloseComponent();

                                columns.OpenComponent<SxPropertyColumn<UserSessionRepresentation, string>>(4);
                                columns.AddComponentParameter(5, "Property", (Expression<System.Func<UserSessionRepresentation, string>>)(s => s.IpAddress));
                                columns.AddComponentParameter(6, "Title", "IP Address");
                                columns.AddComponentParameter(7, "Width", "140px");
                                columns.CloseComponent();

                                columns.OpenComponent<SxTemplateColumn<UserSessionRepresentation>>(8);
                                columns.AddComponentParameter(9, "Title", "Clients");
                                columns.AddComponentParameter(10, "Width", "200px");
                                // Joins the values of Clients with a comma and space, so two
                                // entries appear as one line such as "x, y". A null Clients shows
                                // a dash.
                                columns.AddAttribute(11, "ChildContent", (RenderFragment<UserSessionRepresentation>)(session => cell =>
                                {
                                    cell.OpenComponent<SxTypography>(0);
                                    cell.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
                                    cell.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                                        text.AddContent(0, session.Clients != null ? string.Join(", ", session.Clients.Values) : "-")));
                                    cell.CloseComponent();
                                }));
                                columns.CloseComponent();

                                columns.OpenComponent<SxTemplateColumn<UserSessionRepresentation>>(12);
                                columns.AddComponentParameter(13, "Title", "Started");
                                columns.AddComponentParameter(14, "Width", "150px");
                                columns.AddAttribute(15, "ChildContent", (RenderFragment<UserSessionRepresentation>)(session => cell =>
                                {
                                    cell.OpenComponent<SxTypography>(0);
                                    cell.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
                                    // Start is read as Unix milliseconds. A value of 0 or less
                                    // shows a dash; anything else becomes the viewer's local time
                                    // in the short "g" format of the current culture.
                                    cell.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                                        text.AddContent(0, session.Start > 0 ? System.DateTimeOffset.FromUnixTimeMilliseconds(session.Start).LocalDateTime.ToString("g") : "-")));
                                    cell.CloseComponent();
                                }));
                                columns.CloseComponent();

                                columns.OpenComponent<SxTemplateColumn<UserSessionRepresentation>>(16);
                                columns.AddComponentParameter(17, "Title", "Last Access");
                                columns.AddComponentParameter(18, "Width", "150px");
                                columns.AddAttribute(19, "ChildContent", (RenderFragment<UserSessionRepresentation>)(session => cell =>
                                {
                                    cell.OpenComponent<SxTypography>(0);
                                    cell.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
                                    // Uses the same millisecond conversion as Started, then
                                    // GetTimeAgo turns it into a relative label against the local
                                    // clock at render time. The label does not tick on its own and
                                    // changes only when the page rerenders.
                                    cell.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                                        text.AddContent(0, session.LastAccess > 0 ? GetTimeAgo(System.DateTimeOffset.FromUnixTimeMilliseconds(session.LastAccess).LocalDateTime) : "-")));
                                    cell.CloseComponent();
                                }));
                                columns.CloseComponent();

                                columns.OpenComponent<SxTemplateColumn<UserSessionRepresentation>>(20);
                                columns.AddComponentParameter(21, "Title", "");
                                columns.AddComponentParameter(22, "Width", "80px");
                                columns.AddAttribute(23, "ChildContent", (RenderFragment<UserSessionRepresentation>)(session => cell =>
                                {
                                    cell.OpenComponent<SxTooltip>(0);
                                    cell.AddComponentParameter(1, "Text", "Terminate Session");
                                    cell.AddAttribute(2, "ChildContent", (RenderFragment)(tooltip =>
                                    {
                                        tooltip.OpenComponent<SxButton>(0);
                                        tooltip.AddComponentParameter(1, "Appearance", ButtonAppearance.Subtle);
                                        tooltip.AddComponentParameter(2, "Size", ControlSize.XSmall);
                                        // The lambda captures this row's session, so each button
                                        // passes its own row to ConfirmTerminate.
                                        tooltip.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ConfirmTerminate(session)));
                                        tooltip.AddAttribute(4, "ChildContent", (RenderFragment)(button =>
                                        {
                                            button.OpenComponent<SxIcon>(0);
                                            button.AddComponentParameter(1, "Name", "right-from-bracket");
                                            button.CloseComponent();
                                        }));
                                        tooltip.CloseComponent();
                                    }));
                                    cell.CloseComponent();
                                }));
                                columns.CloseComponent();
                            }));
                            list.CloseComponent();

                            // The summary compares the filtered count with everything loaded: 12
                            // sessions with a search matching 3 reads "Showing 3 of 12 sessions".
                            list.OpenComponent<SxTypography>(15);
                            list.AddComponentParameter(16, "Variant", TypographyVariant.Caption);
                            list.AddComponentParameter(17, "Style", "margin-top: var(--sx-spacing-md);");
                            list.AddAttribute(18, "ChildContent", (RenderFragment)(summary =>
                            {
                                summary.AddContent(0, "Showing ");
                                summary.AddContent(1, FilteredSessions.Count);
                                summary.AddContent(2, " of ");
                                summary.AddContent(3, _sessions.Count);
                                summary.AddContent(4, " sessions");
                            }));
                            list.CloseComponent();
                        }));
                        page.CloseComponent();
                    }));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            content.CloseComponent();
        }));
        // Passed as a fragment from RenderUnauthorized, which reads CurrentUser when the guard
        // renders it.
        builder.AddAttribute(4, "UnauthorizedContent", RenderUnauthorized());
        builder.CloseComponent();

        // The dialogs sit beside the guard, not inside it. Each shows only while its flag is true,
        // and the flags are set by buttons inside the guarded content or by the dialog's own
        // VisibleChanged.
        builder.OpenComponent<SxDialog>(5);
        builder.AddComponentParameter(6, "Title", "Terminate Session");
        builder.AddComponentParameter(7, "Visible", _terminateDialogOpen);
        // Keeps _terminateDialogOpen in step when the dialog changes its own visibility.
        // _terminatingSession is left as it is and is overwritten by the next ConfirmTerminate.
        builder.AddComponentParameter(8, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _terminateDialogOpen = value));
        builder.AddAttribute(9, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<SxStack>(0);
            dialog.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            dialog.AddComponentParameter(2, "Gap", ControlSize.Small);
            dialog.AddAttribute(3, "ChildContent", (RenderFragment)(body =>
            {
                body.OpenComponent<SxMessageBar>(0);
                body.AddComponentParameter(1, "Intent", MessageIntent.Warning);
                body.AddAttribute(2, "ChildContent", (RenderFragment)(message => message.AddContent(0, "The user will be logged out from this session immediately.")));
                body.CloseComponent();
                body.OpenComponent<SxTypography>(3);
                body.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                body.AddAttribute(5, "ChildContent", (RenderFragment)(question =>
                {
                    question.AddContent(0, "Terminate session for ");
                    question.OpenElement(1, "strong");
                    // Username may be null, which leaves the strong element without text. The
                    // address falls back to "unknown".
                    question.AddContent(2, _terminatingSession?.Username);
                    question.CloseElement();
                    question.AddContent(3, " from ");
                    question.AddContent(4, _terminatingSession?.IpAddress ?? "unknown");
                    question.AddContent(5, "?");
                }));
                body.CloseComponent();
            }));
            dialog.CloseComponent();
        }));
        builder.AddAttribute(10, "Footer", (RenderFragment)(footer =>
        {
            footer.OpenComponent<SxButton>(0);
            footer.AddComponentParameter(1, "Appearance", ButtonAppearance.Secondary);
            // Cancel only hides the dialog; the chosen session stays in _terminatingSession until
            // replaced.
            footer.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _terminateDialogOpen = false));
            footer.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Cancel")));
            footer.CloseComponent();
            footer.OpenComponent<SxButton>(4);
            footer.AddComponentParameter(5, "Appearance", ButtonAppearance.Primary);
            // TerminateSession closes the dialog only on success. On failure the dialog stays open
            // for another try or Cancel.
            footer.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TerminateSession));
            footer.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Terminate")));
            footer.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxDialog>(11);
        builder.AddComponentParameter(12, "Title", "Terminate All Sessions");
        builder.AddComponentParameter(13, "Visible", _terminateAllDialogOpen);
        builder.AddComponentParameter(14, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _terminateAllDialogOpen = value));
        builder.AddAttribute(15, "ChildContent", (RenderFragment)(dialog =>
        {
            dialog.OpenComponent<SxStack>(0);
            dialog.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            dialog.AddComponentParameter(2, "Gap", ControlSize.Small);
            dialog.AddAttribute(3, "ChildContent", (RenderFragment)(body =>
            {
                body.OpenComponent<SxMessageBar>(0);
                body.AddComponentParameter(1, "Intent", MessageIntent.Error);
                body.AddAttribute(2, "ChildContent", (RenderFragment)(message =>
                {
                    message.OpenComponent<SxIcon>(0);
                    message.AddComponentParameter(1, "Name", "triangle-exclamation");
                    message.CloseComponent();
                    message.AddContent(2, "This will log out ALL users from ALL sessions immediately.");
                }));
                body.CloseComponent();
                body.OpenComponent<SxTypography>(3);
                body.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                body.AddAttribute(5, "ChildContent", (RenderFragment)(question =>
                {
                    question.AddContent(0, "Are you sure you want to terminate all ");
                    // Uses the full loaded count, not the filtered one, because the action logs
                    // out the whole realm regardless of the search.
                    question.AddContent(1, _sessions.Count);
                    question.AddContent(2, " active sessions?");
                }));
                body.CloseComponent();
            }));
            dialog.CloseComponent();
        }));
        builder.AddAttribute(16, "Footer", (RenderFragment)(footer =>
        {
            footer.OpenComponent<SxButton>(0);
            footer.AddComponentParameter(1, "Appearance", ButtonAppearance.Secondary);
            footer.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => _terminateAllDialogOpen = false));
            footer.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Cancel")));
            footer.CloseComponent();
            footer.OpenComponent<SxButton>(4);
            footer.AddComponentParameter(5, "Appearance", ButtonAppearance.Primary);
            // Same pattern as the single-session dialog: this dialog closes only after the logout
            // call succeeds.
            footer.AddComponentParameter(6, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, TerminateAllSessions));
            footer.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Terminate All")));
            footer.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Subscribes first, so a user or context change that arrives while initialization awaits still
    /// triggers a reload. The context service is initialized on demand so CurrentServer and
    /// CurrentRealm are filled before the first load.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        CurrentUser.Changed += OnUserChanged;
        ContextService.ContextChanged += OnContextChanged;
        
        if (!ContextService.IsInitialized)
        {
            await ContextService.InitializeAsync();
        }
        
        // Seeds the selector with the server the context already holds.
        _selectedServer = ContextService.CurrentServer;
        
        // Non-admins never call the provider. Their loading flags are cleared so the state settles
        // instead of staying at its initial true.
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadSessionsAsync();
        }
        else
        {
            _loading = false;
            _statsLoading = false;
        }
    }

    /// <summary>
    /// Handles CurrentUser.Changed, so it is async void like the event's signature requires, and
    /// the caller does not await it. Gaining admin loads sessions; losing it drops the loaded list.
    /// InvokeAsync routes the whole handler body through the renderer's dispatcher because the
    /// event may be raised from outside it.
    /// </summary>
    private async void OnUserChanged()
    {
        await InvokeAsync(async () =>
        {
            if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
            {
                await LoadSessionsAsync();
            }
            else
            {
                // Only the list is replaced here and the counters keep their values. They sit inside
                // the guarded content, which a non-admin no longer sees.
                _sessions = new List<UserSessionRepresentation>();
                _loading = false;
                _statsLoading = false;
            }
            StateHasChanged();
        });
    }

    /// <summary>
    /// Handles ContextChanged. It picks up the new server for the selector and, for an admin,
    /// reloads from it; a missing or non-Keycloak server ends with an empty list and zero counters.
    /// </summary>
    private async void OnContextChanged()
    {
        await InvokeAsync(async () =>
        {
            _selectedServer = ContextService.CurrentServer;
            if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
            {
                await LoadSessionsAsync();
            }
            StateHasChanged();
        });
    }

    /// <summary>
    /// Shared by initialization, both event handlers, Refresh and both terminate actions. It reads
    /// the server and realm from ContextService at call time, so every caller works against the
    /// current context.
    /// </summary>
    private async Task LoadSessionsAsync()
    {
        // No server, or a non-Keycloak one, resets all data and flags and returns before any
        // provider call. The grid then shows its empty content beside zero counters.
        if (ContextService.CurrentServer == null || ContextService.CurrentServer.Type != ServerType.Keycloak)
        {
            _keycloakProvider = null;
            _sessions = new List<UserSessionRepresentation>();
            _totalSessions = 0;
            _uniqueUsers = 0;
            _clientsWithSessions = 0;
            _loading = false;
            _statsLoading = false;
            return;
        }

        _loading = true;
        _statsLoading = true;
        _error = null;
        // Requests a render so the spinners and the cleared error appear while the awaits below
        // are pending.
        StateHasChanged();

        try
        {
            var provider = ProviderFactory.CreateProvider(ContextService.CurrentServer);

            if (provider is KeycloakAdminProvider keycloakProvider)
            {
                _keycloakProvider = keycloakProvider;
                // With no realm in the context, the master realm is used. The terminate handlers
                // apply the same fallback, so they act on the realm that was listed.
                var realm = ContextService.CurrentRealm ?? "master";
                
                _sessions = await keycloakProvider.GetAllSessionsAsync(realm);
                _totalSessions = _sessions.Count;
                // Counts distinct user ids: three sessions with user ids a, a and b give 2.
                // Sessions without a user id all collapse into a single null entry.
                _uniqueUsers = _sessions.Select(s => s.UserId).Distinct().Count();
                // Second awaited call. If it throws, the catch below also discards the sessions
                // already fetched.
                _clientsWithSessions = await keycloakProvider.GetActiveClientSessionCountAsync(realm);
            }
        }
        catch (System.Exception ex)
        {
            // The exception message becomes the error bar text. All data is zeroed so old numbers
            // are not shown beside the error.
            _error = ex.Message;
            _sessions = new List<UserSessionRepresentation>();
            _totalSessions = 0;
            _uniqueUsers = 0;
            _clientsWithSessions = 0;
        }
        finally
        {
            // Runs after success, after failure, and when the provider is not a Keycloak one, so
            // the spinners never stay up after a load.
            _loading = false;
            _statsLoading = false;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Target of the Refresh button; it reruns the full load with its own error handling.
    /// </summary>
    private async Task RefreshSessions()
    {
        await LoadSessionsAsync();
    }

    /// <summary>
    /// Both fields are set in one handler, so the dialog never renders without its target. The
    /// EventCallback that calls this rerenders the page afterwards.
    /// </summary>
    private void ConfirmTerminate(UserSessionRepresentation session)
    {
        _terminatingSession = session;
        _terminateDialogOpen = true;
    }

    private async Task TerminateSession()
    {
        // Needs both a provider from a Keycloak load and a chosen row; otherwise the click does
        // nothing and the dialog stays open.
        if (_keycloakProvider == null || _terminatingSession == null) return;

        try
        {
            var realm = ContextService.CurrentRealm ?? "master";
            // Ends the chosen session by its id in the realm that the context holds at this
            // moment.
            await _keycloakProvider.RemoveSessionAsync(_terminatingSession.Id, realm);
            // The toast text uses _terminatingSession, so the field is cleared only after this
            // line.
            ToastService.Notify($"Session for '{_terminatingSession.Username}' terminated.", "Success", ToastAppearance.Success, 3000);
            _terminateDialogOpen = false;
            _terminatingSession = null;
            // Reloads so the grid and counters drop the ended session. LoadSessionsAsync catches
            // its own exceptions, so a failed reload shows in the error bar rather than in the
            // catch below.
            await LoadSessionsAsync();
        }
        catch (System.Exception ex)
        {
            // On failure the dialog and the chosen session are kept, so the user can retry or
            // cancel.
            ToastService.Notify($"Failed to terminate session: {ex.Message}", "Error", ToastAppearance.Danger, 3000);
        }
    }

    private async Task TerminateAllSessions()
    {
        // Needs only the provider; without one the click does nothing and the dialog stays open.
        if (_keycloakProvider == null) return;

        try
        {
            var realm = ContextService.CurrentRealm ?? "master";
            // Acts on the whole realm through the provider, whatever was loaded or searched.
            await _keycloakProvider.LogoutAllUsersAsync(realm);
            ToastService.Notify("All sessions terminated.", "Success", ToastAppearance.Success, 3000);
            _terminateAllDialogOpen = false;
            await LoadSessionsAsync();
        }
        catch (System.Exception ex)
        {
            ToastService.Notify($"Failed to terminate all sessions: {ex.Message}", "Error", ToastAppearance.Danger, 3000);
        }
    }

    /// <summary>
    /// Turns elapsed time into a short label, truncating rather than rounding: 30 seconds gives
    /// "Just now", 59.9 minutes "59m ago", 90 minutes "1h ago", 50 hours "2d ago". Both sides use
    /// local time. A time in the future gives a negative span, which is under one minute and so
    /// reads "Just now".
    /// </summary>
    private string GetTimeAgo(System.DateTime time)
    {
        var span = System.DateTime.Now - time;
        if (span.TotalMinutes < 1) return "Just now";
        if (span.TotalMinutes < 60) return $"{(int)span.TotalMinutes}m ago";
        if (span.TotalHours < 24) return $"{(int)span.TotalHours}h ago";
        return $"{(int)span.TotalDays}d ago";
    }

    /// <summary>
    /// Detaches the handlers added in OnInitializedAsync. Without this, the services would keep
    /// delegates to this page and call into it after it is disposed.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        ContextService.ContextChanged -= OnContextChanged;
    }

    /// <summary>
    /// The lambda runs when the guard renders it, so CurrentUser.IsAuthenticated is read at that
    /// moment. Its header is an SxPageHeader rather than the custom header band of the guarded
    /// content.
    /// </summary>
    private RenderFragment RenderUnauthorized() => builder =>
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Session Management");
        builder.AddComponentParameter(2, "Description", "Monitor and manage active user sessions across the system.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.Medium);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Medium);
            section.AddAttribute(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(2, "Gap", ControlSize.Medium);
                box.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
                box.AddComponentParameter(4, "Style", "padding: var(--sx-spacing-xxl) 0;");
                box.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(0);
                    stack.AddComponentParameter(1, "Name", "clock-rotate-left");
                    stack.AddComponentParameter(2, "Style", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
                    stack.CloseComponent();
                    stack.OpenComponent<SxTypography>(3);
                    stack.AddComponentParameter(4, "Variant", TypographyVariant.H3);
                    stack.AddAttribute(5, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Access Denied")));
                    stack.CloseComponent();
                    stack.OpenComponent<SxTypography>(6);
                    stack.AddComponentParameter(7, "Variant", TypographyVariant.Body);
                    stack.AddComponentParameter(8, "Style", "text-align: center; max-width: 400px;");
                    stack.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(0, "You need administrator privileges to manage sessions.")));
                    stack.CloseComponent();
                    // Only signed-out visitors get a login button; a signed-in user without the
                    // admin role sees just the denial text.
                    if (!CurrentUser.IsAuthenticated)
                    {
                        stack.OpenComponent<SxLoginButton>(10);
                        stack.AddComponentParameter(11, "Text", "Login as Admin");
                        stack.CloseComponent();
                    }
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    };
}

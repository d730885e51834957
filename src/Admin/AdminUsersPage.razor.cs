/*
 * Renders the user-management admin page as a hand-built render tree and keeps its four user-count
 * tiles in step with the signed-in user and the selected identity server. BuildRenderTree wraps
 * everything in an auth guard that gets two fragments: an authorized one with a header, server
 * picker, stat tiles and user list, and an unauthorized one with an access notice.
 * OnInitializedAsync subscribes to the user and context change events, initializes the context
 * service if needed and copies its current server. It then loads statistics, but only for an
 * authenticated admin. LoadStatsAsync is shared by initialization and both event handlers; it
 * writes the count fields that RenderStatCard reads, and Dispose removes both subscriptions.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Admin;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity.Admin.Models;
using BrinoRex.Identity.Admin.Providers;
using BrinoRex.Identity.Admin.Services;
using BrinoRex.Workbench.Layout;

namespace BrinoRex.Workbench.Pages.Admin;

/// <summary>
/// The page is routed at /admin/users inside AdminLayout and has no markup, so all output comes
/// from BuildRenderTree below.
/// </summary>
[Route("/admin/users")]
[Layout(typeof(AdminLayout))]
public class AdminUsersPage : ComponentBase, IDisposable
{
    /// <summary>
    /// The framework sets injected properties before OnInitializedAsync runs, so default! only
    /// silences nullability warnings.
    /// </summary>
    [Inject] private IAdminProviderFactory ProviderFactory { get; set; } = default!;
    [Inject] private AdminContextService ContextService { get; set; } = default!;
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// This is a local copy of the context service's current server and is passed to the selector
    /// as its Value. It is refreshed in OnInitializedAsync, on ContextChanged and by the selector's
    /// ValueChanged callback.
    /// </summary>
    private AdminServer? _selectedServer;
    /// <summary>
    /// Starts true so the tiles show progress rings on the first render, before initialization
    /// finishes. It is cleared at the end of every load and on each path that skips loading.
    /// </summary>
    private bool _statsLoading = true;
    /// <summary>
    /// These four counts feed the stat tiles. All four are reset to zero together when the user is
    /// not an admin, when no server is selected, or when loading throws.
    /// </summary>
    private int _totalUsers;
    private int _activeUsers;
    private int _adminUsers;
    private int _disabledUsers;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The admin role and both fragments are handed to the guard, which picks between them.
        // RedirectToLogin is false, and the unauthorized fragment supplies its own login button.
        builder.OpenComponent<SxAuthGuard>(0);
        builder.AddComponentParameter(1, "Roles", new[] { "admin" });
        builder.AddComponentParameter(2, "RedirectToLogin", false);
        // The method group is cast because it matches the RenderFragment signature.
        // RenderUnauthorized is called instead, because it already returns a fragment.
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)RenderAuthorized);
        builder.AddComponentParameter(4, "UnauthorizedContent", RenderUnauthorized());
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds two sections, a header band and a filled body holding the server picker, the stats
    /// grid and the user list. Each nested lambda writes to its own builder, so sequence numbers
    /// restart at 0 inside every ChildContent and need only be unique within one lambda.
    /// </summary>
    private void RenderAuthorized(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                box.AddComponentParameter(2, "Gap", ControlSize.Medium);
                box.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                box.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(0);
                    stack.AddComponentParameter(1, "Name", "users");
                    stack.AddComponentParameter(2, "Style", "font-size: 2rem; color: var(--sx-colorBrandForeground1);");
                    stack.CloseComponent();
                    stack.OpenElement(3, "div");
                    RenderTypography(stack, 4, TypographyVariant.Title1, "User Management");
                    RenderTypography(stack, 5, TypographyVariant.Body, "Manage system users, roles, and permissions.");
                    stack.CloseElement();
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // Sequence 4 continues after the first section's 0-3 because both sections are written to
        // the same builder.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(2, "Gap", ControlSize.Large);
                box.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxCard>(0);
                    stack.AddComponentParameter(1, "Flat", true);
                    stack.AddComponentParameter(2, "ChildContent", (RenderFragment)RenderServerSelection);
                    stack.CloseComponent();

                    stack.OpenElement(3, "div");
                    stack.AddAttribute(4, "class", "stats-grid");
                    // Each tile reads its count field at render time, so one StateHasChanged after
                    // a load redraws all four. Sequences 5-8 keep the tiles apart, while each
                    // helper call opens its own region.
                    RenderStatCard(stack, 5, "users", "color: var(--sx-colorBrandForeground1);", _totalUsers, "Total Users");
                    RenderStatCard(stack, 6, "user-check", "color: var(--sx-colorSuccessForeground1);", _activeUsers, "Active Users");
                    RenderStatCard(stack, 7, "shield-halved", "color: var(--sx-colorPaletteDarkOrangeForeground1);", _adminUsers, "Admins");
                    RenderStatCard(stack, 8, "user-xmark", "color: var(--sx-colorPaletteRedForeground1);", _disabledUsers, "Disabled");
                    stack.CloseElement();

                    stack.OpenElement(9, "div");
                    stack.AddAttribute(10, "class", "user-list-container");
                    stack.OpenComponent<SxCard>(11);
                    stack.AddComponentParameter(12, "Flat", true);
                    stack.AddComponentParameter(13, "ChildContent", (RenderFragment)(card =>
                    {
                        // Only PageSize is passed; the list receives neither the selected server
                        // nor the counts loaded by this page.
                        card.OpenComponent<SxAdminUserListConnected>(0);
                        card.AddComponentParameter(1, "PageSize", 20);
                        card.CloseComponent();
                    }));
                    stack.CloseComponent();
                    stack.CloseElement();
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Shows the current server and writes the user's choice into _selectedServer through
    /// ValueChanged. The callback only stores the value and does not call LoadStatsAsync. Creating
    /// it with this as receiver makes the page rerender after the callback runs.
    /// </summary>
    private void RenderServerSelection(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxIcon>(0);
            stack.AddComponentParameter(1, "Name", "server");
            stack.CloseComponent();
            RenderTypography(stack, 2, TypographyVariant.BodyStrong, "Identity Server:");
            stack.OpenComponent<SxAdminServerSelector>(3);
            stack.AddComponentParameter(4, "Width", "300px");
            stack.AddComponentParameter(5, "Value", _selectedServer);
            stack.AddComponentParameter(6, "ValueChanged",
                EventCallback.Factory.Create<AdminServer?>(this, value => _selectedServer = value));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Opens a region at the caller's sequence so the fixed numbers 0-7 inside can repeat across
    /// the four calls without clashing. While _statsLoading is true the value slot shows a progress
    /// ring, otherwise the number. For example, after a load with TotalCount 42 the Total Users
    /// tile shows 42 between its icon and caption.
    /// </summary>
    private void RenderStatCard(RenderTreeBuilder builder, int sequence, string icon, string iconStyle, int value, string label)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "Flat", true);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(2, "Gap", ControlSize.ExtraSmall);
            card.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxIcon>(0);
                stack.AddComponentParameter(1, "Name", icon);
                stack.AddComponentParameter(2, "Size", IconSize.ExtraLarge);
                stack.AddComponentParameter(3, "Style", iconStyle);
                stack.CloseComponent();
                if (_statsLoading)
                {
                    stack.OpenComponent<SxProgressRing>(4);
                    stack.AddComponentParameter(5, "Size", ControlSize.Small);
                    stack.CloseComponent();
                }
                else
                {
                    RenderTypography(stack, 6, TypographyVariant.LargeTitle, value);
                }
                RenderTypography(stack, 7, TypographyVariant.Caption, label);
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Returns a new fragment on each call, so BuildRenderTree creates a fresh delegate every
    /// render. The fragment repeats the page title and description in a page header and centres the
    /// access-denied content below it.
    /// </summary>
    private RenderFragment RenderUnauthorized() => builder =>
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "User Management");
        builder.AddComponentParameter(2, "Description", "Manage system users, roles, and permissions.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.Large);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(2, "Gap", ControlSize.Large);
                box.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
                box.AddComponentParameter(4, "Style", "padding: var(--sx-spacing-xxl) 0;");
                box.AddComponentParameter(5, "ChildContent", (RenderFragment)RenderAccessDenied);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private void RenderAccessDenied(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", "users");
        builder.AddComponentParameter(2, "Style", "font-size: 4rem; color: var(--sx-colorNeutralForeground3);");
        builder.CloseComponent();
        RenderTypography(builder, 3, TypographyVariant.Title2, "Access Denied");
        RenderTypography(builder, 4, TypographyVariant.Body,
            "You need administrator privileges to access user management. Please log in with an admin account.",
            "text-align: center; max-width: 400px;");

        // Unauthenticated visitors get a login button. An authenticated user who lands here is
        // shown their display name and current roles instead.
        if (!CurrentUser.IsAuthenticated)
        {
            builder.OpenComponent<SxLoginButton>(5);
            builder.AddComponentParameter(6, "Text", "Login as Admin");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<SxStack>(7);
            builder.AddComponentParameter(8, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(9, "Gap", ControlSize.Small);
            builder.AddComponentParameter(10, "HorizontalAlignment", HorizontalAlignment.Center);
            builder.AddComponentParameter(11, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxTypography>(0);
                stack.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
                stack.AddComponentParameter(2, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddContent(0, "Currently logged in as: ");
                    text.AddContent(1, CurrentUser.DisplayName);
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxStack>(3);
                stack.AddComponentParameter(4, "Orientation", StackOrientation.Horizontal);
                stack.AddComponentParameter(5, "Gap", ControlSize.Small);
                stack.AddComponentParameter(6, "ChildContent", (RenderFragment)(roles =>
                {
                    RenderTypography(roles, 0, TypographyVariant.Caption, "Your roles:");
                    // Each role becomes an outline badge. Every iteration reuses sequences 1-3,
                    // which is valid in a loop because each badge comes from the same code
                    // position.
                    foreach (var role in CurrentUser.Roles)
                    {
                        roles.OpenComponent<SxBadge>(1);
                        roles.AddComponentParameter(2, "Appearance", BadgeAppearance.Outline);
                        roles.AddComponentParameter(3, "ChildContent", (RenderFragment)(badge => badge.AddContent(0, role)));
                        roles.CloseComponent();
                    }
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }

    /// <summary>
    /// Shared text helper: the region at the caller's sequence isolates the inner numbers 0-3.
    /// Style is added only when given, so callers without it leave the component's own default.
    /// Content is typed object so both strings and int counts can be passed; AddContent renders
    /// either as text.
    /// </summary>
    private static void RenderTypography(RenderTreeBuilder builder, int sequence, TypographyVariant variant, object? content, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        if (style != null)
        {
            builder.AddComponentParameter(2, "Style", style);
        }
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, content)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Subscribes before the first await, so change events raised while initialization is pending
    /// still reach this page. The context service is initialized only when IsInitialized is false,
    /// and its current server is copied before any stats load.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        CurrentUser.Changed += OnUserChanged;
        ContextService.ContextChanged += OnContextChanged;

        if (!ContextService.IsInitialized)
        {
            await ContextService.InitializeAsync();
        }

        _selectedServer = ContextService.CurrentServer;

        // Stats load only for an authenticated user holding the admin role. For anyone else the
        // loading flag is turned off, so the tiles show their zero values rather than progress
        // rings.
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _statsLoading = false;
        }
    }

    /// <summary>
    /// Runs when the signed-in user changes. It reloads the stats for an admin and otherwise clears
    /// all counts, so an earlier admin's numbers are not kept. InvokeAsync moves the final rerender
    /// onto the renderer's context, because the event may fire outside it.
    /// </summary>
    private async void OnUserChanged()
    {
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        else
        {
            _totalUsers = 0;
            _activeUsers = 0;
            _adminUsers = 0;
            _disabledUsers = 0;
            _statsLoading = false;
        }
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Follows a server switch in the context service. It copies the new server into the selector's
    /// value, reloads the counts for that server (for an admin only) and rerenders.
    /// </summary>
    private async void OnContextChanged()
    {
        _selectedServer = ContextService.CurrentServer;
        if (CurrentUser.IsAuthenticated && CurrentUser.Roles.Contains("admin"))
        {
            await LoadStatsAsync();
        }
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// With no current server, every count is zeroed and the method returns without a request.
    /// Otherwise it sets the loading flag and rerenders at once, so progress rings show while the
    /// request runs.
    /// </summary>
    private async Task LoadStatsAsync()
    {
        if (ContextService.CurrentServer == null)
        {
            _totalUsers = 0;
            _activeUsers = 0;
            _adminUsers = 0;
            _disabledUsers = 0;
            _statsLoading = false;
            return;
        }

        _statsLoading = true;
        await InvokeAsync(StateHasChanged);

        try
        {
            var provider = ProviderFactory.CreateProvider(ContextService.CurrentServer);
            // Makes one request with PageSize 1000. Total Users comes from TotalCount, while the
            // other three are counted over the returned Items. For example, Items holding three
            // enabled users (one of them with the admin role) and one disabled user give 3 active,
            // 1 disabled and 1 admin.
            var result = await provider.GetUsersAsync(new UserQuery { PageSize = 1000 });
            
            _totalUsers = result.TotalCount;
            _activeUsers = result.Items.Count(u => u.Enabled);
            _disabledUsers = result.Items.Count(u => !u.Enabled);
            _adminUsers = result.Items.Count(u => u.Roles.Contains("admin"));
        }
        catch (Exception ex)
        {
            // On a failed request the message is written to the console and all counts drop to
            // zero. The finally block still ends the loading state, so the tiles never stay on a
            // progress ring after an error.
            Console.WriteLine($"Failed to load user stats: {ex.Message}");
            _totalUsers = 0;
            _activeUsers = 0;
            _adminUsers = 0;
            _disabledUsers = 0;
        }
        finally
        {
            _statsLoading = false;
            await InvokeAsync(StateHasChanged);
        }
    }

    /// <summary>
    /// Removes both handlers, so the services stop invoking this page's reload and StateHasChanged
    /// after it is disposed.
    /// </summary>
    public void Dispose()
    {
        CurrentUser.Changed -= OnUserChanged;
        ContextService.ContextChanged -= OnContextChanged;
    }
}

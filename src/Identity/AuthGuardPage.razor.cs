/*
 * Renders a demo page whose live examples show content or a fallback depending on the signed-in
 * user, and lets the viewer switch users. BuildRenderTree wraps a playground whose Showcase
 * fragment stacks five cards, each filled by one Render* method. Guard examples go through
 * RenderGuardExample into RenderGuard, which configures one SxAuthGuard. The status card reads
 * CurrentUser and offers login or logout buttons that call LoginAs or HandleLogout on the injected
 * IdentityService. The page subscribes to CurrentUser.Changed in OnInitialized and re-renders when
 * it fires, so every card reflects the new user. The subscription must be removed in Dispose.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.Identity;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Builtin;

namespace BrinoRex.Workbench.Pages.Identity;

/// <summary>
/// Showcase page for the SxAuthGuard component.
/// </summary>
[Route("/identity/auth-guard")]
[Route("/components/SxAuthGuard")]
public class AuthGuardPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Shown as text in the Usage Code card only; it does not drive the live guards below. The raw
    /// string literal strips the indentation of its closing quotes from every line, so the snippet
    /// starts at column zero.
    /// </summary>
    private string _usageCode = """
        @* Basic authentication check *@
        <SxAuthGuard>
            <ChildContent>
                <p>Welcome, logged-in user!</p>
            </ChildContent>
            <UnauthorizedContent>
                <p>Please login to continue.</p>
            </UnauthorizedContent>
        </SxAuthGuard>

        @* Role-based access *@
        <SxAuthGuard Roles="@(new[] { "admin" })">
            <ChildContent>
                <AdminPanel />
            </ChildContent>
        </SxAuthGuard>

        @* Multiple roles (OR) *@
        <SxAuthGuard Roles="@(new[] { "admin", "manager" })">
            <ChildContent>
                <ManagementDashboard />
            </ChildContent>
        </SxAuthGuard>

        @* Permission-based access *@
        <SxAuthGuard Permissions="@(new[] { "users:write" })">
            <ChildContent>
                <EditUserButton />
            </ChildContent>
        </SxAuthGuard>
        """;

    /// <summary>
    /// Gets the identity service.
    /// </summary>
    [Inject]
    private IIdentityService IdentityService { get; set; } = default!;

    /// <summary>
    /// Gets the current user.
    /// </summary>
    [Inject]
    private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// Builds the page layout around the component playground.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers must be compile-time constants so the renderer can match frames between
        // renders; they need not be contiguous, and each nested RenderFragment gets its own
        // numbering.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxAuthGuard");
        builder.AddComponentParameter(2, "Description", "Authorization guard component for conditional content rendering based on authentication state and roles.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // The explicit RenderFragment cast gives the lambda a delegate type, since AddAttribute
        // takes an object value and a bare lambda has no type.
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxAuthGuard");
                // RenderShowcase is a property, so each read builds a new delegate; the playground
                // decides where the showcase is rendered.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Gets the showcase content with all guard examples.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        // Each card takes its own sequence from 4 to 8, and RenderCard opens a region with it, so
        // the card's inner numbers can restart at 0 without clashing with sibling cards.
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(cards =>
        {
            // These method groups become RenderFragments bound to this instance, so they read
            // CurrentUser each time they render rather than capturing a snapshot.
            RenderCard(cards, 4, "Current Status", RenderStatus);
            RenderCard(cards, 5, "Basic Authentication Guard", RenderBasicGuard);
            RenderCard(cards, 6, "Role-Based Guard", RenderRoleGuards);
            RenderCard(cards, 7, "Permission-Based Guard", RenderPermissionGuards);
            RenderCard(cards, 8, "Usage Code", RenderUsageCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders a card with a title header and the given content.
    /// </summary>
    private static void RenderCard(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
    {
        // The region isolates the fixed numbers 0 to 6 below, so RenderCard can be called
        // repeatedly in one parent.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddAttribute(1, "Header", (RenderFragment)(header =>
        {
            header.OpenComponent<SxTypography>(2);
            header.AddComponentParameter(3, "Variant", TypographyVariant.Title3);
            header.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, title)));
            header.CloseComponent();
        }));
        // The caller's fragment is passed unchanged as the card body.
        builder.AddAttribute(6, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a badge with the given appearance and text.
    /// </summary>
    private static void RenderBadge(RenderTreeBuilder builder, int sequence, BadgeAppearance appearance, string text)
    {
        // A region again lets every badge reuse sequences 0 to 3. Callers inside loops pass the
        // same outer sequence for each badge, and the badges are then matched by position.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxBadge>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(3, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a message bar with an icon and a text.
    /// </summary>
    private static void RenderMessage(RenderTreeBuilder builder, MessageIntent intent, string icon, string text)
    {
        // No region here, because each caller invokes this as the entire body of a granted or
        // denied fragment, which already has its own numbering.
        builder.OpenComponent<SxMessageBar>(0);
        builder.AddComponentParameter(1, "Intent", intent);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxIcon>(3);
            content.AddComponentParameter(4, "Name", icon);
            content.CloseComponent();
            // The space separates the icon from the message text.
            content.AddContent(5, " ");
            content.AddContent(6, text);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders an auth guard that never redirects to the login page.
    /// </summary>
    private static void RenderGuard(RenderTreeBuilder builder, int sequence, string[]? roles, string[]? permissions, RenderFragment granted, RenderFragment denied)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxAuthGuard>(0);
        // Roles is added only when given, so an unset parameter keeps the guard's own default
        // instead of receiving null; permissions follow the same rule.
        if (roles is not null)
        {
            builder.AddComponentParameter(1, "Roles", roles);
        }
        if (permissions is not null)
        {
            builder.AddComponentParameter(2, "Permissions", permissions);
        }
        // Every example passes false, so the no-redirect promise in the summary rests on this
        // line.
        builder.AddComponentParameter(3, "RedirectToLogin", false);
        // The granted fragment becomes ChildContent and the denied one UnauthorizedContent; the
        // guard chooses which one appears.
        builder.AddAttribute(4, "ChildContent", granted);
        builder.AddAttribute(5, "UnauthorizedContent", denied);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a titled guard example.
    /// </summary>
    private static void RenderGuardExample(RenderTreeBuilder builder, int sequence, string title, string[]? roles, string[]? permissions, RenderFragment granted, RenderFragment denied)
    {
        // The region lets several titled examples share one parent while each reuses sequences 0
        // to 8 inside.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(example =>
        {
            example.OpenComponent<SxTypography>(4);
            example.AddComponentParameter(5, "Variant", TypographyVariant.Body1Strong);
            example.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, title)));
            example.CloseComponent();
            // The guard's region takes sequence 8, placing it after the title inside the vertical
            // stack.
            RenderGuard(example, 8, roles, permissions, granted, denied);
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders the current authentication state with login and logout actions.
    /// </summary>
    private void RenderStatus(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(row =>
        {
            // Evaluated on every render. The two branches use disjoint sequences, 5 to 21 versus
            // 22 to 33, so switching users replaces frames instead of patching one branch into the
            // other.
            if (CurrentUser.IsAuthenticated)
            {
                RenderBadge(row, 5, BadgeAppearance.Success, "Authenticated");

                row.OpenComponent<SxTypography>(6);
                row.AddComponentParameter(7, "Variant", TypographyVariant.Body1);
                row.AddAttribute(8, "ChildContent", (RenderFragment)(text =>
                {
                    text.AddContent(9, "as ");
                    // Read at render time, so the name updates when the Changed handler triggers a
                    // re-render.
                    text.AddContent(10, CurrentUser.DisplayName);
                }));
                row.CloseComponent();

                row.OpenComponent<SxStack>(11);
                row.AddComponentParameter(12, "Orientation", StackOrientation.Horizontal);
                row.AddComponentParameter(13, "Gap", ControlSize.Small);
                row.AddAttribute(14, "ChildContent", (RenderFragment)(roles =>
                {
                    // One outline badge per role. For example, a user with the roles admin and
                    // user gets two badges, both under sequence 15 and told apart by order.
                    foreach (var role in CurrentUser.Roles)
                    {
                        RenderBadge(roles, 15, BadgeAppearance.Outline, role);
                    }
                }));
                row.CloseComponent();

                row.OpenComponent<SxButton>(16);
                row.AddComponentParameter(17, "Appearance", ButtonAppearance.Outline);
                row.AddComponentParameter(18, "Size", ControlSize.Small);
                // Creating the callback with this as receiver makes the page re-render after
                // HandleLogout's task completes, in addition to any re-render from the Changed
                // event.
                row.AddComponentParameter(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLogout));
                row.AddAttribute(20, "ChildContent", (RenderFragment)(text => text.AddContent(21, "Logout")));
                row.CloseComponent();
            }
            else
            {
                RenderBadge(row, 22, BadgeAppearance.Warning, "Not Authenticated");

                row.OpenComponent<SxStack>(23);
                row.AddComponentParameter(24, "Orientation", StackOrientation.Horizontal);
                row.AddComponentParameter(25, "Gap", ControlSize.Small);
                row.AddComponentParameter(26, "Wrap", true);
                row.AddAttribute(27, "ChildContent", (RenderFragment)(users =>
                {
                    // One button per demo user. Each label is the display name followed by the
                    // roles joined with commas, for example "Name (admin, user)".
                    foreach (var user in DemoUsers.GetAll())
                    {
                        users.OpenComponent<SxButton>(28);
                        users.AddComponentParameter(29, "Appearance", ButtonAppearance.Outline);
                        users.AddComponentParameter(30, "Size", ControlSize.Small);
                        // Since C# 5 each foreach iteration has its own user variable, so each
                        // button's lambda logs in its own user rather than the last one.
                        users.AddComponentParameter(31, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoginAs(user)));
                        users.AddAttribute(32, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(33, $"{user.DisplayName} ({string.Join(", ", user.Roles)})")));
                        users.CloseComponent();
                    }
                }));
                row.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the basic authentication guard example.
    /// </summary>
    private void RenderBasicGuard(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxTypography>(4);
            content.AddComponentParameter(5, "Variant", TypographyVariant.Body1);
            content.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(7, "Content visible only to authenticated users:")));
            content.CloseComponent();

            // Passes neither roles nor permissions, which is the only difference from the role and
            // permission examples. The welcome text reads DisplayName when the granted fragment
            // renders.
            RenderGuard(content, 8, null, null,
                granted => RenderMessage(granted, MessageIntent.Success, "check-circle", $"Welcome back, {CurrentUser.DisplayName}! You have access to this content."),
                denied => RenderMessage(denied, MessageIntent.Warning, "lock", "Please login to view this content."));
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the role-based guard examples.
    /// </summary>
    private void RenderRoleGuards(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            // Each example takes its own region sequence, 4 to 6. The role arrays are newly
            // allocated on each render, so the guard receives a new array reference every time.
            RenderGuardExample(content, 4, "Admin Only Content", new[] { "admin" }, null,
                granted => RenderMessage(granted, MessageIntent.Success, "shield-check", "Admin panel access granted. You can manage users and settings."),
                denied => RenderMessage(denied, MessageIntent.Error, "ban", "Admin access required. Your current roles do not include 'admin'."));

            RenderGuardExample(content, 5, "User Content (admin OR user)", new[] { "admin", "user" }, null,
                granted => RenderMessage(granted, MessageIntent.Success, "user-check", "Standard user content is accessible to you."),
                denied => RenderMessage(denied, MessageIntent.Warning, "user-slash", "This content requires 'admin' or 'user' role."));

            RenderGuardExample(content, 6, "Guest Content", new[] { "guest" }, null,
                granted => RenderMessage(granted, MessageIntent.Info, "eye", "Guest-level content visible. Limited functionality available."),
                denied => RenderMessage(denied, MessageIntent.Info, "circle-info", "This section is for guest users only."));
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the permission-based guard examples.
    /// </summary>
    private void RenderPermissionGuards(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            // Roles is null here, so only Permissions is set on these guards.
            RenderGuardExample(content, 4, "Write Permission Required", null, new[] { "write" },
                granted => RenderMessage(granted, MessageIntent.Success, "pen", "You have write permission. You can edit content."),
                denied => RenderMessage(denied, MessageIntent.Warning, "pen-slash", "Write permission required to edit content."));

            RenderGuardExample(content, 5, "Admin Settings Permission", null, new[] { "admin:settings" },
                granted => RenderMessage(granted, MessageIntent.Success, "gear", "Full access granted. You can modify system settings."),
                denied => RenderMessage(denied, MessageIntent.Error, "gear", "Insufficient permissions for admin settings."));
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders the usage code snippet.
    /// </summary>
    private void RenderUsageCode(RenderTreeBuilder builder)
    {
        // The "razor" language value is handed to the snippet component for display of _usageCode.
        builder.OpenComponent<SxCodeSnippet>(0);
        builder.AddComponentParameter(1, "Language", "razor");
        builder.AddComponentParameter(2, "Code", _usageCode);
        builder.CloseComponent();
    }

    /// <summary>
    /// Called when the component is initialized.
    /// </summary>
    protected override void OnInitialized()
    {
        // This subscription is paired with the removal in Dispose. Without that, a CurrentUser
        // that outlives the page would keep calling into a disposed component.
        CurrentUser.Changed += OnUserChanged;
    }

    /// <summary>
    /// Handles user changes by refreshing the component.
    /// </summary>
    private void OnUserChanged()
    {
        // The event may be raised outside the renderer's synchronization context, so InvokeAsync
        // queues StateHasChanged onto it. The returned task is not awaited, so the handler returns
        // at once.
        InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Logs in as a built-in user.
    /// </summary>
    /// <param name="user">The built-in user to log in as.</param>
    private async Task LoginAs(BuiltinUser user)
    {
        // Login only happens when the injected service is a BuiltinIdentityService. With any other
        // implementation the click completes and nothing changes.
        if (IdentityService is BuiltinIdentityService builtinService)
        {
            // The page redraws after this call through the EventCallback receiver, and again when
            // CurrentUser raises Changed.
            await builtinService.LoginAsAsync(user);
        }
    }

    /// <summary>
    /// Handles the logout action.
    /// </summary>
    private async Task HandleLogout()
    {
        // Passes null as the single argument to LogoutAsync.
        await IdentityService.LogoutAsync(null);
    }

    /// <summary>
    /// Disposes the component and unregisters event handlers.
    /// </summary>
    public void Dispose()
    {
        // The handler is removed using the same method group that OnInitialized added, so the
        // delegates compare equal and the removal takes effect.
        CurrentUser.Changed -= OnUserChanged;
    }
}

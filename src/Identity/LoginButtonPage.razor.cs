/*
 * Builds the sign-in button showcase page entirely in C# by writing the render tree by hand. The
 * outer tree is a header and then a section and box holding a playground, whose Showcase fragment
 * stacks five titled cards. AddCard, AddRow and AddLoginButton each wrap their output in a region,
 * so every helper keeps its own sequence numbers. The page subscribes to the current user's
 * Changed event when it initializes and unsubscribes on dispose, re-rendering on every change.
 * That re-render decides whether the first card also shows the signed-in name and a logout button.
 */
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
/// Documentation and showcase page for SxLoginButton.
/// </summary>
[Route("/identity/login-button")]
[Route("/components/SxLoginButton")]
public class LoginButtonPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Used for logout, and also for demo sign-in when it is the builtin implementation.
    /// </summary>
    [Inject]
    private IIdentityService IdentityService { get; set; } = null!;

    /// <summary>
    /// Read during rendering for IsAuthenticated and DisplayName; its Changed event triggers
    /// re-rendering.
    /// </summary>
    [Inject]
    private ICurrentUser CurrentUser { get; set; } = null!;

    /// <summary>
    /// Sequence numbers are literal constants because Blazor's diff matches frames across renders
    /// by them. Keep each one fixed and ascending within its builder rather than computed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxLoginButton");
        builder.AddComponentParameter(2, "Description", "Login button component for authentication flows.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxLoginButton");
                // RenderShowcase is a property, so every render passes a newly built delegate as
                // the playground's Showcase parameter.
                box.AddAttribute(14, "Showcase", RenderShowcase);
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(cards =>
        {
            // The card indices 0 to 4 become the sequence numbers of AddCard's regions, so each
            // card's frames are diffed separately from the others.
            AddCard(cards, 0, "Basic Usage", content =>
                AddRow(content, 0, centered: true, wrap: false, RenderBasicUsage));

            AddCard(cards, 1, "Button Variants", content =>
                AddRow(content, 0, centered: false, wrap: true, row =>
                {
                    AddLoginButton(row, 0, "Sign In");
                    AddLoginButton(row, 1, "Login", appearance: ButtonAppearance.Primary);
                    AddLoginButton(row, 2, "Get Started", appearance: ButtonAppearance.Outline);
                }));

            AddCard(cards, 2, "With Custom Icon", content =>
                AddRow(content, 0, centered: false, wrap: true, row =>
                {
                    AddLoginButton(row, 0, "Login with Google", icon: "google");
                    AddLoginButton(row, 1, "Login with GitHub", icon: "github");
                    AddLoginButton(row, 2, "Login with Microsoft", icon: "microsoft");
                }));

            AddCard(cards, 3, "Different Sizes", content =>
                AddRow(content, 0, centered: true, wrap: true, row =>
                {
                    AddLoginButton(row, 0, "Small", size: ControlSize.Small);
                    AddLoginButton(row, 1, "Medium", size: ControlSize.Medium);
                    AddLoginButton(row, 2, "Large", size: ControlSize.Large);
                }));

            // The text uses sequences 0 to 4 and the row's region takes 5, which keeps this
            // fragment's top-level sequences ascending.
            AddCard(cards, 4, "Demo: Quick Login", content =>
            {
                content.OpenComponent<SxTypography>(0);
                content.AddComponentParameter(1, "Variant", TypographyVariant.Body);
                content.AddComponentParameter(2, "Style", "margin-bottom: var(--sx-spacing-md);");
                content.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
                    text.AddContent(4, "Click a button to quickly login as a demo user:")));
                content.CloseComponent();
                AddRow(content, 5, centered: false, wrap: true, RenderDemoUsers);
            });
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The default SxLoginButton is always rendered with no parameters. The name and the logout
    /// button appear only while CurrentUser.IsAuthenticated is true. These conditional frames use
    /// sequences 1 to 10, distinct from the button's 0, so the diff sees them as inserted or
    /// removed rather than as changed.
    /// </summary>
    private void RenderBasicUsage(RenderTreeBuilder row)
    {
        row.OpenComponent<SxLoginButton>(0);
        row.CloseComponent();
        if (CurrentUser.IsAuthenticated)
        {
            row.OpenComponent<SxTypography>(1);
            row.AddComponentParameter(2, "Variant", TypographyVariant.Body);
            row.AddAttribute(3, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(4, "Logged in as: ");
                // The user's name is a separate content frame after the fixed label, so a change
                // of user updates only this text node.
                text.AddContent(5, CurrentUser.DisplayName);
            }));
            row.CloseComponent();

            row.OpenComponent<SxButton>(6);
            row.AddComponentParameter(7, "Appearance", ButtonAppearance.Outline);
            // An EventCallback with this page as receiver re-renders the page after HandleLogout
            // completes, in addition to any Changed notification.
            row.AddComponentParameter(8, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleLogout));
            row.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "Logout")));
            row.CloseComponent();
        }
    }

    private void RenderDemoUsers(RenderTreeBuilder row)
    {
        // Every iteration reuses sequences 0 to 9, and no key is set, so the diff matches demo
        // buttons to users by their position in the list.
        foreach (var user in DemoUsers.GetAll())
        {
            row.OpenComponent<SxButton>(0);
            row.AddComponentParameter(1, "Appearance", ButtonAppearance.Outline);
            // A foreach variable is fresh in each iteration, so each lambda captures its own user
            // and signs in as that user.
            row.AddComponentParameter(2, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => LoginAs(user)));
            row.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SxAvatar>(4);
                content.AddComponentParameter(5, "Src", user.AvatarUrl);
                content.AddComponentParameter(6, "Name", user.DisplayName);
                content.AddComponentParameter(7, "Size", ControlSize.Small);
                content.CloseComponent();
                content.AddContent(8, " ");
                content.AddContent(9, user.DisplayName);
            }));
            row.CloseComponent();
        }
    }

    /// <summary>
    /// Renders an SxCard with an H4 title header and the given body. The region scopes the internal
    /// sequences 0 to 6, so callers supply only the region's number; for example, the quick-login
    /// card passes 4.
    /// </summary>
    private static void AddCard(RenderTreeBuilder builder, int sequence, string title, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddAttribute(1, "Header", (RenderFragment)(header =>
        {
            header.OpenComponent<SxTypography>(2);
            header.AddComponentParameter(3, "Variant", TypographyVariant.H4);
            header.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, title)));
            header.CloseComponent();
        }));
        builder.AddAttribute(6, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a horizontal SxStack with a medium gap. VerticalAlignment is added only when
    /// centered and Wrap only when wrap; otherwise the component's defaults apply. Gaps in the
    /// sequence numbers are allowed as long as they still ascend.
    /// </summary>
    private static void AddRow(RenderTreeBuilder builder, int sequence, bool centered, bool wrap, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        if (centered)
        {
            builder.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
        }
        if (wrap)
        {
            builder.AddComponentParameter(4, "Wrap", true);
        }
        builder.AddAttribute(5, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Only supplied optional values become parameters. For example, the "Large" call emits Text at
    /// 1 and Size at 4, and skips Appearance and Icon.
    /// </summary>
    private static void AddLoginButton(
        RenderTreeBuilder builder,
        int sequence,
        string text,
        ButtonAppearance? appearance = null,
        string? icon = null,
        ControlSize? size = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxLoginButton>(0);
        builder.AddComponentParameter(1, "Text", text);
        if (appearance.HasValue)
        {
            builder.AddComponentParameter(2, "Appearance", appearance.Value);
        }
        if (icon is not null)
        {
            builder.AddComponentParameter(3, "Icon", icon);
        }
        if (size.HasValue)
        {
            builder.AddComponentParameter(4, "Size", size.Value);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    protected override void OnInitialized()
    {
        // Must stay paired with the unsubscribe in Dispose so the user object does not keep
        // calling back into a discarded page.
        CurrentUser.Changed += OnUserChanged;
    }

    private void OnUserChanged()
    {
        // InvokeAsync runs StateHasChanged on the renderer's synchronization context, because
        // Changed may be raised from elsewhere. Its task is discarded so that the handler stays
        // synchronous.
        _ = InvokeAsync(StateHasChanged);
    }

    private async Task LoginAs(BuiltinUser user)
    {
        // Only the builtin service offers signing in as a given user. With any other service this
        // click does nothing.
        if (IdentityService is BuiltinIdentityService builtinService)
        {
            await builtinService.LoginAsAsync(user);
        }
    }

    private async Task HandleLogout()
    {
        // Passes null as LogoutAsync's only argument.
        await IdentityService.LogoutAsync(null);
    }

    public void Dispose()
    {
        // Detaches the handler added in OnInitialized.
        CurrentUser.Changed -= OnUserChanged;
    }
}

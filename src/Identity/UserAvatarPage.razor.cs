/*
 * Builds a Blazor demo page by hand in the render tree. It shows either the signed-in user's
 * avatar with a logout button, or a sign-in button for each demo user, followed by cards that
 * preview the avatar at several sizes, shapes and presence states. BuildRenderTree wraps the page
 * in a header, section and page box, and passes RenderShowcase to the playground component as its
 * showcase fragment. Static helpers build the card headers, the horizontal avatar rows and the
 * captioned avatar cells. The page subscribes to the current user's Changed event when it
 * initializes and unsubscribes when it is disposed, so sign-in and logout changes re-render the
 * page.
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
/// Both routes reach this same page, so either URL shows identical content.
/// </summary>
[Route("/identity/user-avatar")]
[Route("/components/SxUserAvatar")]
public class UserAvatarPage : ComponentBase, IDisposable
{
    /// <summary>
    /// Used only by the sign-in and logout handlers; injection sets it before OnInitialized runs,
    /// which is why the default! placeholder is never read.
    /// </summary>
    [Inject] private IIdentityService IdentityService { get; set; } = default!;
    /// <summary>
    /// Read on every render for IsAuthenticated and DisplayName, and its Changed event drives
    /// re-rendering.
    /// </summary>
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <summary>
    /// Each nested RenderFragment restarts its sequence numbers at 0 on its own builder. The
    /// numbers are fixed literals because Blazor's diffing matches frames by sequence between
    /// renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxUserAvatar");
        builder.AddComponentParameter(2, "Description", "User avatar display component that automatically shows the current user's avatar.");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(pageBox =>
            {
                pageBox.OpenComponent<SxComponentPlayground>(0);
                pageBox.AddComponentParameter(1, "ComponentName", "SxUserAvatar");
                // RenderShowcase is a property, so each read here creates a fresh delegate that is
                // evaluated when the playground renders it.
                pageBox.AddComponentParameter(2, "Showcase", RenderShowcase);
                pageBox.CloseComponent();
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
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxCard>(0);
            stack.AddAttribute(1, "Header", CardHeader("Current User Avatar"));
            stack.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
            {
                // This branch is re-evaluated on every render. The two stacks use different
                // sequence numbers (0 versus 5), so switching between signed-in and anonymous
                // replaces the subtree rather than patching one stack into the other.
                if (CurrentUser.IsAuthenticated)
                {
                    card.OpenComponent<SxStack>(0);
                    card.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                    card.AddComponentParameter(2, "Gap", ControlSize.Large);
                    card.AddComponentParameter(3, "VerticalAlignment", VerticalAlignment.Center);
                    card.AddAttribute(4, "ChildContent", (RenderFragment)(row =>
                    {
                        // No parameters are passed, so this avatar uses the component's own
                        // defaults for size, shape and presence.
                        row.OpenComponent<SxUserAvatar>(0);
                        row.CloseComponent();

                        row.OpenComponent<SxStack>(1);
                        row.AddComponentParameter(2, "Orientation", StackOrientation.Vertical);
                        row.AddComponentParameter(3, "Gap", ControlSize.Small);
                        row.AddAttribute(4, "ChildContent", (RenderFragment)(details =>
                        {
                            details.OpenComponent<SxTypography>(0);
                            details.AddComponentParameter(1, "Variant", TypographyVariant.Body);
                            details.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                            {
                                text.AddContent(0, "Displaying avatar for: ");
                                text.AddContent(1, CurrentUser.DisplayName);
                            }));
                            details.CloseComponent();

                            details.OpenComponent<SxButton>(3);
                            details.AddComponentParameter(4, "Appearance", ButtonAppearance.Outline);
                            details.AddComponentParameter(5, "Size", ControlSize.Small);
                            details.AddComponentParameter(6, "OnClick",
                                EventCallback.Factory.Create<MouseEventArgs>(this, HandleLogout));
                            details.AddAttribute(7, "ChildContent", (RenderFragment)(label => label.AddContent(0, "Logout")));
                            details.CloseComponent();
                        }));
                        row.CloseComponent();
                    }));
                    card.CloseComponent();
                }
                else
                {
                    // Starting at 5 keeps these frames distinct from the signed-in branch's frames
                    // at 0 through 4.
                    card.OpenComponent<SxStack>(5);
                    card.AddComponentParameter(6, "Orientation", StackOrientation.Vertical);
                    card.AddComponentParameter(7, "Gap", ControlSize.Medium);
                    card.AddAttribute(8, "ChildContent", (RenderFragment)(column =>
                    {
                        column.OpenComponent<SxTypography>(0);
                        column.AddComponentParameter(1, "Variant", TypographyVariant.Body);
                        column.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                            text.AddContent(0, "Login to see your avatar. The component shows a placeholder for anonymous users.")));
                        column.CloseComponent();

                        column.OpenComponent<SxUserAvatar>(3);
                        column.CloseComponent();

                        column.OpenComponent<SxStack>(4);
                        column.AddComponentParameter(5, "Orientation", StackOrientation.Horizontal);
                        column.AddComponentParameter(6, "Gap", ControlSize.Small);
                        column.AddComponentParameter(7, "Wrap", true);
                        column.AddAttribute(8, "ChildContent", (RenderFragment)(buttons =>
                        {
                            // Every button reuses sequences 0 to 4, which Blazor allows inside a
                            // loop. Without keys, the buttons are matched by position. Each
                            // iteration gets its own user variable, so each click lambda signs in
                            // the user of its own button.
                            foreach (var user in DemoUsers.GetAll())
                            {
                                buttons.OpenComponent<SxButton>(0);
                                buttons.AddComponentParameter(1, "Appearance", ButtonAppearance.Outline);
                                buttons.AddComponentParameter(2, "Size", ControlSize.Small);
                                buttons.AddComponentParameter(3, "OnClick",
                                    EventCallback.Factory.Create<MouseEventArgs>(this, () => LoginAs(user)));
                                buttons.AddAttribute(4, "ChildContent", (RenderFragment)(label =>
                                {
                                    label.AddContent(0, "Login as ");
                                    label.AddContent(1, user.DisplayName);
                                }));
                                buttons.CloseComponent();
                            }
                        }));
                        column.CloseComponent();
                    }));
                    card.CloseComponent();
                }
            }));
            stack.CloseComponent();

            stack.OpenComponent<SxCard>(3);
            stack.AddAttribute(4, "Header", CardHeader("Avatar Sizes"));
            // Cells are spaced ten sequence numbers apart because RenderAvatarCell uses sequence
            // through sequence + 4; for example, 0–4, 10–14, 20–24 and 30–34 never overlap.
            stack.AddAttribute(5, "ChildContent", AvatarRow(VerticalAlignment.Bottom, row =>
            {
                RenderAvatarCell(row, 0, ControlSize.Small, "Small");
                RenderAvatarCell(row, 10, ControlSize.Medium, "Medium");
                RenderAvatarCell(row, 20, ControlSize.Large, "Large");
                RenderAvatarCell(row, 30, ControlSize.XLarge, "XLarge");
            }));
            stack.CloseComponent();

            stack.OpenComponent<SxCard>(6);
            stack.AddAttribute(7, "Header", CardHeader("Avatar Shapes"));
            stack.AddAttribute(8, "ChildContent", AvatarRow(VerticalAlignment.Center, row =>
            {
                // Only the shape is supplied; presence stays null, so no Presence parameter
                // reaches the avatar.
                RenderAvatarCell(row, 0, ControlSize.Large, "Circular", shape: AvatarShape.Circular);
                RenderAvatarCell(row, 10, ControlSize.Large, "Square", shape: AvatarShape.Square);
            }));
            stack.CloseComponent();

            stack.OpenComponent<SxCard>(9);
            stack.AddAttribute(10, "Header", CardHeader("With Presence Indicator"));
            stack.AddAttribute(11, "ChildContent", AvatarRow(VerticalAlignment.Center, row =>
            {
                // All four presence cells use Large, so only the indicator differs between them.
                RenderAvatarCell(row, 0, ControlSize.Large, "Online", presence: AvatarPresence.Available);
                RenderAvatarCell(row, 10, ControlSize.Large, "Busy", presence: AvatarPresence.Busy);
                RenderAvatarCell(row, 20, ControlSize.Large, "Away", presence: AvatarPresence.Away);
                RenderAvatarCell(row, 30, ControlSize.Large, "Offline", presence: AvatarPresence.OutOfOffice);
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The returned fragment captures title, so each card gets its own H4 heading when the card
    /// renders it.
    /// </summary>
    private static RenderFragment CardHeader(string title) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.H4);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, title)));
        builder.CloseComponent();
    };

    /// <summary>
    /// The caller's fragment becomes the stack's ChildContent. Bottom alignment is used for the
    /// sizes card so avatars of different heights line up along their lower edge.
    /// </summary>
    private static RenderFragment AvatarRow(VerticalAlignment alignment, RenderFragment content) => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "VerticalAlignment", alignment);
        builder.AddAttribute(4, "ChildContent", content);
        builder.CloseComponent();
    };

    /// <summary>
    /// Writes five frames into the caller's builder, using sequence through sequence + 4. Callers
    /// must leave at least that gap between cells; with sequence 20, the frames use 20 through 24.
    /// </summary>
    private static void RenderAvatarCell(RenderTreeBuilder builder, int sequence, ControlSize size, string caption,
        AvatarShape? shape = null, AvatarPresence? presence = null)
    {
        builder.OpenComponent<SxStack>(sequence);
        builder.AddComponentParameter(sequence + 1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(sequence + 2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(sequence + 3, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddAttribute(sequence + 4, "ChildContent", (RenderFragment)(cell =>
        {
            cell.OpenComponent<SxUserAvatar>(0);
            // Shape and Presence are added only when given, so otherwise the avatar keeps its own
            // defaults. Their sequence numbers (1 and 3) stay fixed whether or not they are
            // emitted, which keeps diffs stable. Size is always passed.
            if (shape.HasValue)
            {
                cell.AddComponentParameter(1, "Shape", shape.Value);
            }
            cell.AddComponentParameter(2, "Size", size);
            if (presence.HasValue)
            {
                cell.AddComponentParameter(3, "Presence", presence.Value);
            }
            cell.CloseComponent();

            cell.OpenComponent<SxTypography>(4);
            cell.AddComponentParameter(5, "Variant", TypographyVariant.Caption);
            cell.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddContent(0, caption)));
            cell.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Paired with the removal in Dispose; without that removal, the event would keep calling into
    /// a disposed page.
    /// </summary>
    protected override void OnInitialized()
    {
        CurrentUser.Changed += OnUserChanged;
    }

    private void OnUserChanged()
    {
        // The event may be raised outside the renderer's synchronization context, so InvokeAsync
        // marshals StateHasChanged onto it.
        InvokeAsync(StateHasChanged);
    }

    private async Task LoginAs(BuiltinUser user)
    {
        // Demo sign-in works only when the injected service is BuiltinIdentityService; with any
        // other implementation the button click completes without doing anything.
        if (IdentityService is BuiltinIdentityService builtinService)
        {
            await builtinService.LoginAsAsync(user);
        }
    }

    private async Task HandleLogout()
    {
        // Logout goes through the general IIdentityService interface, so unlike sign-in it does
        // not depend on the built-in implementation.
        await IdentityService.LogoutAsync(null);
    }

    public void Dispose()
    {
        // Detaching the handler stops user changes from asking this disposed page to render again.
        CurrentUser.Changed -= OnUserChanged;
    }
}

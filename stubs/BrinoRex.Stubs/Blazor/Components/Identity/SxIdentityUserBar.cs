/*
 * Stand-in for the library's SxIdentityUserBar component: the user bar of the app shell. Signed
 * in, it shows the user's avatar, name and email and a menu button; the menu (opening at
 * Placement) holds the caller's MenuContent, the demo users to switch to, and Logout. Signed out,
 * it shows a login button. A settings button raises OnSettings in either state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;
using BrinoRex.Identity.Builtin;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxIdentityUserBar.
/// </summary>
public partial class SxIdentityUserBar : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;

    private bool _menuOpen;

    /// <inheritdoc />
    protected override string CssName => "sx-identity-user-bar";

    /// <summary>Shows the avatar only, without name and email.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The login button's appearance.</summary>
    [Parameter] public ButtonAppearance LoginButtonAppearance { get; set; } = ButtonAppearance.Primary;
    /// <summary>The login button's text.</summary>
    [Parameter] public string LoginText { get; set; } = "Login";
    /// <summary>Extra entries at the top of the user menu.</summary>
    [Parameter] public RenderFragment? MenuContent { get; set; }
    /// <summary>Raised by the settings button.</summary>
    [Parameter] public EventCallback OnSettings { get; set; }
    /// <summary>Where the menu opens.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>Whether the email is shown under the name.</summary>
    [Parameter] public bool ShowEmail { get; set; } = true;
    /// <summary>Whether the settings button shows even without an OnSettings handler.</summary>
    [Parameter] public bool ShowQuickSettings { get; set; }
    /// <summary>Whether the menu offers switching to another user.</summary>
    [Parameter] public bool ShowSwitchUser { get; set; }
    /// <summary>The heading of the switch-user entries.</summary>
    [Parameter] public string SwitchUserText { get; set; } = "Switch user";

    /// <inheritdoc />
    protected override void OnInitialized() => CurrentUser.Changed += OnUserChanged;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Compact ? "sx-identity-user-bar--compact" : null);
        if (CurrentUser.IsAuthenticated)
        {
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "type", "button");
            builder.AddAttribute(12, "class", "sx-identity-user-bar-user");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, () => _menuOpen = !_menuOpen));
            builder.OpenRegion(14);
            SxAvatar.Render(builder, "sx-avatar sx-avatar--small", CurrentUser.AvatarUrl, CurrentUser.DisplayName);
            builder.CloseRegion();
            if (!Compact)
            {
                SxPlainMarkup.Span(builder, 15, "sx-identity-user-bar-name", CurrentUser.DisplayName);
                if (ShowEmail) SxPlainMarkup.Span(builder, 16, "sx-identity-user-bar-email", CurrentUser.Email);
            }
            builder.CloseElement();
        }
        else
        {
            SxPlainMarkup.Button(builder, 20, $"sx-identity-user-bar-login sx-button--{LoginButtonAppearance.ToString().ToLowerInvariant()}",
                LoginText, EventCallback.Factory.Create(this, () => IdentityService.LoginAsync()));
        }
        if (OnSettings.HasDelegate || ShowQuickSettings)
            SxPlainMarkup.Button(builder, 30, "sx-identity-user-bar-settings", "Settings", OnSettings);
        if (CurrentUser.IsAuthenticated && _menuOpen) RenderMenu(builder);
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => CurrentUser.Changed -= OnUserChanged;

    private void RenderMenu(RenderTreeBuilder builder)
    {
        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", $"sx-identity-user-bar-menu sx-menu--{Placement.ToString().ToLowerInvariant()}");
        builder.AddContent(42, MenuContent);
        if (ShowSwitchUser)
        {
            SxPlainMarkup.Span(builder, 43, "sx-identity-user-bar-switch", SwitchUserText);
            if (IdentityService is BuiltinIdentityService builtin)
            {
                foreach (var user in DemoUsers.GetAll().Where(u => u.UserId != CurrentUser.UserId))
                    SxPlainMarkup.Button(builder, 44, "sx-identity-user-bar-switch-user", user.DisplayName,
                        EventCallback.Factory.Create(this, () => builtin.LoginAsAsync(user)));
            }
            else
            {
                SxPlainMarkup.Button(builder, 45, "sx-identity-user-bar-switch-user", LoginText,
                    EventCallback.Factory.Create(this, () => IdentityService.LoginAsync()));
            }
        }
        SxPlainMarkup.Button(builder, 46, "sx-identity-user-bar-logout", "Logout",
            EventCallback.Factory.Create(this, () => IdentityService.LogoutAsync(null)));
        builder.CloseElement();
    }

    private void OnUserChanged()
    {
        _menuOpen = false;
        InvokeAsync(StateHasChanged);
    }
}

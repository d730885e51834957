/*
 * Stand-in for the library's SxUserBar component: the user bar at the bottom of a sidebar. It
 * shows the given user's avatar with a presence dot, name and subtitle (only the avatar while the
 * cascaded shell is collapsed); clicking the user raises OnUserClick and opens a menu with the
 * caller's MenuContent, Settings and Logout. A quick settings button raises OnSettings directly.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components.App;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxUserBar.
/// </summary>
public partial class SxUserBar : global::BrinoRex.Blazor.Components.SxStandIn
{
    private bool _menuOpen;

    /// <inheritdoc />
    protected override string CssName => "sx-user-bar";

    /// <summary>The shell the bar sits in, if any.</summary>
    [CascadingParameter] public SxAppShellContext? ShellContext { get; set; }

    /// <summary>The avatar's size.</summary>
    [Parameter] public ControlSize AvatarSize { get; set; } = ControlSize.Medium;
    /// <summary>Extra menu entries before Settings and Logout.</summary>
    [Parameter] public RenderFragment? MenuContent { get; set; }
    /// <summary>Raised by the menu's Logout.</summary>
    [Parameter] public EventCallback OnLogout { get; set; }
    /// <summary>Raised by Settings and by the quick settings button.</summary>
    [Parameter] public EventCallback OnSettings { get; set; }
    /// <summary>Raised when the user is clicked.</summary>
    [Parameter] public EventCallback OnUserClick { get; set; }
    /// <summary>Whether the menu offers Logout.</summary>
    [Parameter] public bool ShowLogout { get; set; } = true;
    /// <summary>Whether the quick settings button shows.</summary>
    [Parameter] public bool ShowQuickSettings { get; set; } = true;
    /// <summary>Whether the menu offers Settings.</summary>
    [Parameter] public bool ShowSettings { get; set; } = true;
    /// <summary>Whether the bar has the translucent look.</summary>
    [Parameter] public bool UseGlassEffect { get; set; } = true;
    /// <summary>The avatar picture's address.</summary>
    [Parameter] public string? UserAvatarUrl { get; set; }
    /// <summary>The user's name.</summary>
    [Parameter] public string? UserName { get; set; }
    /// <summary>The user's presence.</summary>
    [Parameter] public AvatarPresence UserPresence { get; set; }
    /// <summary>The line under the name, such as the email.</summary>
    [Parameter] public string? UserSubtitle { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var collapsed = ShellContext?.Collapsed == true;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"{(UseGlassEffect ? "sx-user-bar--glass" : null)} {(collapsed ? "sx-user-bar--collapsed" : null)}".Trim());
        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "sx-user-bar-user");
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create(this, OnUserClicked));
        builder.OpenRegion(14);
        SxAvatar.Render(builder, $"sx-avatar sx-avatar--{AvatarSize.ToString().ToLowerInvariant()}", UserAvatarUrl, UserName);
        builder.CloseRegion();
        builder.OpenElement(15, "span");
        builder.AddAttribute(16, "class", $"sx-user-bar-presence sx-presence--{UserPresence.ToString().ToLowerInvariant()}");
        builder.AddAttribute(17, "title", UserPresence.ToString());
        builder.CloseElement();
        if (!collapsed)
        {
            if (!string.IsNullOrEmpty(UserName)) SxPlainMarkup.Span(builder, 18, "sx-user-bar-name", UserName);
            if (!string.IsNullOrEmpty(UserSubtitle)) SxPlainMarkup.Span(builder, 19, "sx-user-bar-subtitle", UserSubtitle);
        }
        builder.CloseElement();
        if (ShowQuickSettings && !collapsed) SxPlainMarkup.Button(builder, 20, "sx-user-bar-quick-settings", "⚙", OnSettings);
        if (_menuOpen)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "sx-user-bar-menu");
            builder.AddContent(32, MenuContent);
            if (ShowSettings) SxPlainMarkup.Button(builder, 33, "sx-user-bar-settings", "Settings", OnSettings);
            if (ShowLogout) SxPlainMarkup.Button(builder, 34, "sx-user-bar-logout", "Logout", OnLogout);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    private async Task OnUserClicked()
    {
        _menuOpen = !_menuOpen;
        await OnUserClick.InvokeAsync();
    }
}

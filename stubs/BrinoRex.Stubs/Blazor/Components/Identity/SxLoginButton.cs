/*
 * Stand-in for the library's SxLoginButton component: signed out, a button that starts sign-in
 * through the identity service; signed in, a button with the user's name that opens a small menu
 * with Logout.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;
using BrinoRex.Identity;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxLoginButton.
/// </summary>
public partial class SxLoginButton : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;
    [Inject] private IIdentityService IdentityService { get; set; } = default!;

    private bool _menuOpen;

    /// <inheritdoc />
    protected override string CssName => "sx-login-button";

    /// <summary>The button's appearance.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; } = ButtonAppearance.Primary;
    /// <summary>An icon name shown before the text.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The button's size.</summary>
    [Parameter] public ControlSize Size { get; set; } = ControlSize.Medium;
    /// <summary>The button's text while signed out.</summary>
    [Parameter] public string Text { get; set; } = "Login";

    /// <inheritdoc />
    protected override void OnInitialized() => CurrentUser.Changed += OnUserChanged;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder, $"sx-login-button--{Appearance.ToString().ToLowerInvariant()} sx-login-button--{Size.ToString().ToLowerInvariant()}");
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "class", "sx-login-button-button");
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, OnButtonClick));
        if (!CurrentUser.IsAuthenticated && Icon is not null)
        {
            builder.OpenElement(8, "i");
            builder.AddAttribute(9, "class", $"sx-icon sx-icon-{Icon}");
            builder.CloseElement();
            builder.AddContent(10, " ");
        }
        builder.AddContent(11, CurrentUser.IsAuthenticated ? CurrentUser.DisplayName : Text);
        builder.CloseElement();
        if (CurrentUser.IsAuthenticated && _menuOpen)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "sx-login-button-menu");
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "sx-login-button-logout");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => IdentityService.LogoutAsync(null)));
            builder.AddContent(18, "Logout");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => CurrentUser.Changed -= OnUserChanged;

    private async Task OnButtonClick()
    {
        if (CurrentUser.IsAuthenticated) _menuOpen = !_menuOpen;
        else await IdentityService.LoginAsync();
    }

    private void OnUserChanged()
    {
        _menuOpen = false;
        InvokeAsync(StateHasChanged);
    }
}

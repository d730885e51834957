/*
 * Stand-in for the library's SxIdentityAdminMenuItems component: the administration entries of
 * the user menu (the admin area and shared profile administration), shown to admins only.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxIdentityAdminMenuItems.
/// </summary>
public partial class SxIdentityAdminMenuItems : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <inheritdoc />
    protected override string CssName => "sx-identity-admin-menu-items";

    /// <summary>The text of the shared profile administration entry.</summary>
    [Parameter] public string ProfileAdminText { get; set; } = "Profile Admin";

    /// <inheritdoc />
    protected override void OnInitialized() => CurrentUser.Changed += OnUserChanged;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!CurrentUser.IsInRole("admin")) return;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        Link(builder, 4, "/admin", "Admin");
        Link(builder, 5, "/admin/shared-profiles", ProfileAdminText);
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => CurrentUser.Changed -= OnUserChanged;

    private static void Link(RenderTreeBuilder builder, int sequence, string href, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "class", "sx-menu-item");
        builder.AddAttribute(2, "href", href);
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    private void OnUserChanged() => InvokeAsync(StateHasChanged);
}

/*
 * Stand-in for the library's SxUserAvatar component: the signed-in user's avatar (picture or
 * initials), a placeholder when nobody is signed in, with an optional presence dot; it follows
 * sign-in and sign-out.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Core.Identity;

namespace BrinoRex.Blazor.Components.Identity;

/// <summary>
/// Stand-in for SxUserAvatar.
/// </summary>
public partial class SxUserAvatar : global::BrinoRex.Blazor.Components.SxStandIn, IDisposable
{
    [Inject] private ICurrentUser CurrentUser { get; set; } = default!;

    /// <inheritdoc />
    protected override string CssName => "sx-user-avatar";

    /// <summary>A presence state shown as a dot, or none.</summary>
    [Parameter] public AvatarPresence? Presence { get; set; }
    /// <summary>The outline.</summary>
    [Parameter] public AvatarShape Shape { get; set; }
    /// <summary>The size.</summary>
    [Parameter] public ControlSize Size { get; set; } = ControlSize.Medium;

    /// <inheritdoc />
    protected override void OnInitialized() => CurrentUser.Changed += OnUserChanged;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder, CurrentUser.IsAuthenticated ? null : "sx-user-avatar--anonymous");
        builder.OpenRegion(4);
        SxAvatar.Render(builder,
            $"sx-avatar sx-avatar--{Size.ToString().ToLowerInvariant()} sx-avatar--{Shape.ToString().ToLowerInvariant()}",
            CurrentUser.AvatarUrl, CurrentUser.IsAuthenticated ? CurrentUser.DisplayName : "?");
        builder.CloseRegion();
        if (Presence is { } presence)
        {
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", $"sx-user-avatar-presence sx-presence--{presence.ToString().ToLowerInvariant()}");
            builder.AddAttribute(7, "title", presence.ToString());
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => CurrentUser.Changed -= OnUserChanged;

    private void OnUserChanged() => InvokeAsync(StateHasChanged);
}

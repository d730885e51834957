/*
 * Stand-in for the library's SxNavBarSlot component: content meant for one zone of the app's
 * navigation bar. The stand-in has no bar to move it into, so it shows the content in place,
 * marked with its zone (and its content key).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNavBarSlot.
/// </summary>
public partial class SxNavBarSlot : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-nav-bar-slot";

    /// <summary>The slot's content.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Changes when the content does, so the bar knows to refresh it.</summary>
    [Parameter] public string? ContentKey { get; set; }
    /// <summary>The bar zone the content belongs in; none for a wrapper of zoned slots.</summary>
    [Parameter] public NavBarSlotZone? Zone { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass(Zone is null ? null : $"sx-zone-{Zone.Value.ToString().ToLowerInvariant()}"));
        if (Zone is not null) builder.AddAttribute(2, "data-zone", Zone.Value.ToString());
        if (!string.IsNullOrEmpty(ContentKey)) builder.AddAttribute(3, "data-content-key", ContentKey);
        builder.AddContent(4, ChildContent);
        builder.CloseElement();
    }
}

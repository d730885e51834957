/*
 * Stand-in for the library's SxDrawer component: a panel on its Position side with the header text,
 * a close button, its content and footer, shown while IsOpen (kept, hidden, while closed, so its
 * content keeps its state). The close button raises IsOpenChanged with false (a disabled drawer's
 * close button does nothing).
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDrawer.
/// </summary>
public partial class SxDrawer : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-drawer";

    /// <summary>The BodyPadding that callers set.</summary>
    [Parameter] public string? BodyPadding { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Footer that callers set.</summary>
    [Parameter] public RenderFragment Footer { get; set; }
    /// <summary>The HeaderText that callers set.</summary>
    [Parameter] public string HeaderText { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string? Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IsOpen that callers set.</summary>
    [Parameter] public bool IsOpen { get; set; }
    /// <summary>The IsOpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> IsOpenChanged { get; set; }
    /// <summary>The OverlayMode that callers set.</summary>
    [Parameter] public SxDrawerOverlayMode OverlayMode { get; set; }
    /// <summary>The Position that callers set.</summary>
    [Parameter] public DrawerPlacement Position { get; set; }
    /// <summary>The PositioningMode that callers set.</summary>
    [Parameter] public SxDrawerPositioningMode PositioningMode { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string? Width { get; set; }

    /// <summary>Whether the drawer is shown now.</summary>
    private bool _open;

    /// <inheritdoc />
    protected override void OnParametersSet() => _open = IsOpen;

    /// <summary>Hides the drawer and tells the caller.</summary>
    private async Task CloseAsync()
    {
        if (Disabled) return;
        _open = false;
        await IsOpenChanged.InvokeAsync(false);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var side = Position.ToString().ToLowerInvariant();
        builder.OpenElement(0, "aside");
        builder.AddAttribute(1, "class", CssClass($"sx-drawer-{side}" + (Disabled ? " sx-disabled" : "")));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(2, "id", Id);
        var style = (string.IsNullOrEmpty(Width) ? "" : $"width:{Width};") + (string.IsNullOrEmpty(Height) ? "" : $"height:{Height};") + Style;
        if (style.Length > 0) builder.AddAttribute(3, "style", style);
        builder.AddAttribute(4, "role", "dialog");
        builder.AddAttribute(5, "data-position", Position.ToString());
        builder.AddAttribute(6, "hidden", !_open);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(7, "title", Title);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "sx-drawer-header");
        builder.OpenElement(9, "h2");
        builder.AddAttribute(10, "class", "sx-drawer-title");
        builder.AddContent(11, HeaderText);
        builder.CloseElement();
        builder.OpenElement(12, "button");
        builder.AddAttribute(13, "type", "button");
        builder.AddAttribute(14, "class", "sx-drawer-close");
        builder.AddAttribute(15, "aria-label", "Close");
        builder.AddAttribute(16, "disabled", Disabled);
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, CloseAsync));
        builder.AddContent(18, "×");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "sx-drawer-body");
        if (!string.IsNullOrEmpty(BodyPadding)) builder.AddAttribute(21, "style", $"padding:{BodyPadding};");
        builder.AddContent(22, ChildContent);
        builder.CloseElement();

        if (Footer is not null)
        {
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "sx-drawer-footer");
            builder.AddContent(25, Footer);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

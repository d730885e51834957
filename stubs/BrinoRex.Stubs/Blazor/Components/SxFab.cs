/*
 * Stand-in for the library's SxFab component: a floating action button. When it holds actions
 * (ChildContent) a click opens or closes them (showing OpenIcon while open); a disabled one opens
 * nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxFab: a floating action button with a speed dial of actions.
/// </summary>
public class SxFab : SxStandIn
{
    private bool _open;

    /// <inheritdoc />
    protected override string CssName => "sx-fab";

    /// <summary>The button's appearance.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The speed-dial actions.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The direction the actions open in.</summary>
    [Parameter] public FabDirection Direction { get; set; }
    /// <summary>Whether the button is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The button's icon.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The icon shown while the actions are open.</summary>
    [Parameter] public string OpenIcon { get; set; }
    /// <summary>Where the button is pinned on the page.</summary>
    [Parameter] public FabPosition Position { get; set; }
    /// <summary>The button's size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Text beside the icon (an extended button).</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>Opens or closes the actions unless the button is disabled.</summary>
    private void Toggle()
    {
        if (!Disabled && ChildContent is not null) _open = !_open;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Direction), SxDisplayParts.Modifier(CssName, Position),
            _open ? "sx-fab-open" : ""));
        if (_open && ChildContent is not null)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "sx-fab-actions");
            builder.AddContent(12, ChildContent);
            builder.CloseElement();
        }
        builder.OpenElement(20, "button");
        builder.AddAttribute(21, "type", "button");
        builder.AddAttribute(22, "class", string.Join(" ", "sx-fab-button", SxDisplayParts.Modifier("sx-button", Appearance), SxDisplayParts.Modifier("sx-button", Size)));
        builder.AddAttribute(23, "disabled", Disabled);
        builder.AddAttribute(24, "aria-expanded", _open ? "true" : "false");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(25, "title", Title);
        builder.AddAttribute(26, "onclick", EventCallback.Factory.Create(this, Toggle));
        SxDisplayParts.Icon(builder, 27, _open && !string.IsNullOrEmpty(OpenIcon) ? OpenIcon : Icon);
        if (!string.IsNullOrEmpty(Text))
        {
            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "sx-fab-text");
            builder.AddContent(32, Text);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

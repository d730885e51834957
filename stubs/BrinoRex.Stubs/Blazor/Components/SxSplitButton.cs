/*
 * Stand-in for the library's SxSplitButton component: a main button beside a chevron button that
 * opens and closes its menu (an SxMenu of MenuContent, which closes again when an item is picked).
 * Open sets the menu's state from outside; a disabled split button opens nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSplitButton: a button with an attached menu.
/// </summary>
public class SxSplitButton : SxStandIn
{
    private bool _open;
    private bool _lastOpenParameter;

    /// <inheritdoc />
    protected override string CssName => "sx-split-button";

    /// <summary>The buttons' appearance.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>Whether both buttons are disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Whether the split button fills its row.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>Icon before the main button's text.</summary>
    [Parameter] public string? IconStart { get; set; }
    /// <summary>The menu's items, shown while the menu is open.</summary>
    [Parameter] public RenderFragment? MenuContent { get; set; }
    /// <summary>Whether the menu is open.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The buttons' shape.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>The buttons' size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The main button's text.</summary>
    [Parameter] public string Text { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (Open != _lastOpenParameter) _open = Open;
        _lastOpenParameter = Open;
    }

    /// <summary>Opens or closes the menu unless the button is disabled.</summary>
    private void ToggleMenu()
    {
        if (!Disabled) _open = !_open;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance),
            SxDisplayParts.Modifier(CssName, Shape), SxDisplayParts.Modifier(CssName, Size), Fluid ? "sx-fluid" : ""));
        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "sx-split-button-main");
        builder.AddAttribute(13, "disabled", Disabled);
        SxDisplayParts.Icon(builder, 14, IconStart);
        builder.AddContent(18, Text);
        builder.CloseElement();
        builder.OpenElement(20, "button");
        builder.AddAttribute(21, "type", "button");
        builder.AddAttribute(22, "class", "sx-split-button-toggle");
        builder.AddAttribute(23, "aria-expanded", _open && !Disabled ? "true" : "false");
        builder.AddAttribute(24, "disabled", Disabled);
        builder.AddAttribute(25, "onclick", EventCallback.Factory.Create(this, ToggleMenu));
        SxDisplayParts.Icon(builder, 26, "chevron-down");
        builder.CloseElement();
        if (_open && !Disabled && MenuContent is not null)
        {
            builder.OpenComponent<SxMenu>(30);
            builder.AddComponentParameter(31, "Class", "sx-split-button-menu");
            builder.AddComponentParameter(32, "IsOpen", true);
            builder.AddComponentParameter(33, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, open => _open = open));
            builder.AddComponentParameter(34, "ChildContent", MenuContent);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }
}

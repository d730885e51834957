/*
 * Stand-in for the library's SxMenuButton component: a trigger (a plain button with TriggerText
 * and TriggerIcon, or the caller's Trigger fragment) that opens an SxMenu holding its
 * ChildContent items. The menu's pick is handed on to OnMenuChanged and closes the menu; a
 * disabled menu button opens nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenuButton: SxButton and SxMenu in one.
/// </summary>
public class SxMenuButton : SxStandIn
{
    private bool _open;

    /// <inheritdoc />
    protected override string CssName => "sx-menu-button";

    /// <summary>The menu's alignment against the trigger.</summary>
    [Parameter] public MenuAlignment Alignment { get; set; }
    /// <summary>The menu's items.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the trigger is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Raised with the picked item.</summary>
    [Parameter] public EventCallback<MenuChangeEventArgs> OnMenuChanged { get; set; }
    /// <summary>Where the menu opens.</summary>
    [Parameter] public MenuPlacement Placement { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>A custom trigger shown instead of the button.</summary>
    [Parameter] public RenderFragment Trigger { get; set; }
    /// <summary>The trigger button's appearance.</summary>
    [Parameter] public ButtonAppearance TriggerAppearance { get; set; }
    /// <summary>The trigger button's icon.</summary>
    [Parameter] public string? TriggerIcon { get; set; }
    /// <summary>The trigger button's shape.</summary>
    [Parameter] public ButtonShape TriggerShape { get; set; }
    /// <summary>The trigger button's size.</summary>
    [Parameter] public ControlSize TriggerSize { get; set; }
    /// <summary>The trigger button's text.</summary>
    [Parameter] public string TriggerText { get; set; }
    /// <summary>Whether the menu goes through the menu service (handed on to SxMenu).</summary>
    [Parameter] public bool UseMenuService { get; set; }

    /// <summary>Opens or closes the menu unless the button is disabled.</summary>
    private void ToggleMenu()
    {
        if (!Disabled) _open = !_open;
    }

    /// <summary>Hands the menu's pick on and closes the menu.</summary>
    private async Task MenuChangedAsync(MenuChangeEventArgs args)
    {
        _open = false;
        await OnMenuChanged.InvokeAsync(args);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier("sx-menu-placement", Placement), SxDisplayParts.Modifier("sx-menu-alignment", Alignment),
            Disabled ? "sx-disabled" : ""));
        builder.AddAttribute(4, "data-menu-service", UseMenuService ? "true" : "false");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        if (Trigger is not null)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "sx-menu-button-trigger");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, ToggleMenu));
            builder.AddContent(13, Trigger);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(20, "button");
            builder.AddAttribute(21, "type", "button");
            builder.AddAttribute(22, "class", string.Join(" ", "sx-menu-button-trigger", SxDisplayParts.Modifier("sx-button", TriggerAppearance),
                SxDisplayParts.Modifier("sx-button", TriggerShape), SxDisplayParts.Modifier("sx-button", TriggerSize)));
            builder.AddAttribute(23, "aria-expanded", _open ? "true" : "false");
            builder.AddAttribute(24, "disabled", Disabled);
            builder.AddAttribute(25, "onclick", EventCallback.Factory.Create(this, ToggleMenu));
            SxDisplayParts.Icon(builder, 26, TriggerIcon);
            if (!string.IsNullOrEmpty(TriggerText)) builder.AddContent(29, TriggerText);
            builder.CloseElement();
        }
        if (_open && !Disabled)
        {
            builder.OpenComponent<SxMenu>(30);
            builder.AddComponentParameter(31, "IsOpen", true);
            builder.AddComponentParameter(32, "IsOpenChanged", EventCallback.Factory.Create<bool>(this, open => _open = open));
            builder.AddComponentParameter(33, "OnMenuChanged", EventCallback.Factory.Create<MenuChangeEventArgs>(this, MenuChangedAsync));
            builder.AddComponentParameter(34, "Placement", Placement);
            builder.AddComponentParameter(35, "Alignment", Alignment);
            builder.AddComponentParameter(36, "UseMenuService", UseMenuService);
            builder.AddComponentParameter(37, "ChildContent", ChildContent);
            builder.CloseComponent();
        }
        builder.CloseElement();
    }
}

/*
 * Stand-in for the library's SxMenuItem component: one role="menuitem" button with its icon name,
 * text and shortcut. A click raises OnClick; a checkable item (Checked set) flips and raises
 * CheckedChanged; inside an SxMenu the menu then reports the choice. A disabled item raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxMenuItem.
/// </summary>
public partial class SxMenuItem : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-menu-item";

    /// <summary>The menu this item sits in, if any.</summary>
    [CascadingParameter] private SxMenu? Menu { get; set; }

    /// <summary>The check state of a checkable item; null for a plain item.</summary>
    [Parameter] public bool? Checked { get; set; }
    /// <summary>Raised with the new check state when a checkable item is clicked.</summary>
    [Parameter] public EventCallback<bool?> CheckedChanged { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the item can't be chosen.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The icon's name.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>Raised when the item is clicked.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>The keyboard shortcut shown beside the text.</summary>
    [Parameter] public string? Shortcut { get; set; }
    /// <summary>The item's text.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>The value reported to the menu when the item is chosen.</summary>
    [Parameter] public object? Value { get; set; }

    /// <summary>Raises the item's callbacks, then tells its menu.</summary>
    private async Task ClickAsync()
    {
        if (Disabled) return;
        await OnClick.InvokeAsync();
        if (Checked is not null || CheckedChanged.HasDelegate)
            await CheckedChanged.InvokeAsync(!(Checked ?? false));
        if (Menu is not null) await Menu.ItemChosenAsync(this);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", CssClass(Disabled ? "sx-disabled" : null));
        builder.AddAttribute(3, "role", Checked is null ? "menuitem" : "menuitemcheckbox");
        if (Checked is not null) builder.AddAttribute(4, "aria-checked", Checked.Value ? "true" : "false");
        builder.AddAttribute(5, "disabled", Disabled);
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, ClickAsync));
        if (Checked == true) builder.AddMarkupContent(7, "<span class=\"sx-menu-item-check\">✓</span>");
        if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", $"sx-icon sx-icon-{Icon}");
            builder.AddAttribute(10, "data-icon", Icon);
            builder.CloseElement();
        }
        builder.OpenElement(11, "span");
        builder.AddAttribute(12, "class", "sx-menu-item-text");
        builder.AddContent(13, Text);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Shortcut))
        {
            builder.OpenElement(15, "kbd");
            builder.AddAttribute(16, "class", "sx-menu-item-shortcut");
            builder.AddContent(17, Shortcut);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

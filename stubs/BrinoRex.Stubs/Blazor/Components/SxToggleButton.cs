/*
 * Stand-in for the library's SxToggleButton component: a plain button that holds a pressed state.
 * A click flips Value and raises ValueChanged with the new state; a disabled button raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxToggleButton: a button pressed or not.
/// </summary>
public class SxToggleButton : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-toggle-button";

    /// <summary>The access key of the button.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The button's appearance.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The accessible label.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>Whether the button takes focus when shown.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the button is disabled: clicks then change nothing.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Whether the button fills its row.</summary>
    [Parameter] public bool Fluid { get; set; }
    /// <summary>Icon after the label.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>Whether only the icons are shown.</summary>
    [Parameter] public bool IconOnly { get; set; }
    /// <summary>Icon before the label.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>Style of the icons.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The button's text.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The button's shape.</summary>
    [Parameter] public ButtonShape Shape { get; set; }
    /// <summary>The button's size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tab order.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>Whether the button is pressed.</summary>
    [Parameter] public bool Value { get; set; }
    /// <summary>Raised with the new pressed state after a click.</summary>
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }

    /// <summary>Flips the pressed state unless the button is disabled.</summary>
    private async Task ToggleAsync()
    {
        if (Disabled) return;
        Value = !Value;
        await ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance), SxDisplayParts.Modifier(CssName, Shape),
            SxDisplayParts.Modifier(CssName, Size), SxDisplayParts.Modifier("sx-icon-style", IconStyle),
            Value ? "sx-toggle-button-pressed" : "", Fluid ? "sx-fluid" : ""));
        builder.AddAttribute(10, "type", "button");
        builder.AddAttribute(11, "aria-pressed", Value ? "true" : "false");
        builder.AddAttribute(12, "disabled", Disabled);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(13, "title", Title);
        if (!string.IsNullOrEmpty(AriaLabel)) builder.AddAttribute(14, "aria-label", AriaLabel);
        if (!string.IsNullOrEmpty(AccessKey)) builder.AddAttribute(15, "accesskey", AccessKey);
        if (TabIndex.HasValue) builder.AddAttribute(16, "tabindex", TabIndex.Value);
        builder.AddAttribute(17, "autofocus", Autofocus);
        builder.AddAttribute(18, "onclick", EventCallback.Factory.Create(this, ToggleAsync));
        SxDisplayParts.Icon(builder, 20, IconStart, IconStyle);
        if (!IconOnly && !string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(30, "span");
            builder.AddAttribute(31, "class", "sx-toggle-button-label");
            builder.AddContent(32, Label);
            builder.CloseElement();
        }
        SxDisplayParts.Icon(builder, 40, IconEnd, IconStyle);
        builder.CloseElement();
    }
}

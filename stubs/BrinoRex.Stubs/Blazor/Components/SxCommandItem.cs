/*
 * Stand-in for the library's SxCommandItem component: one button of an SxCommandBar with its icon
 * name and label; a click raises OnClick unless the bar is disabled.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCommandItem.
/// </summary>
public partial class SxCommandItem : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-command-item";

    /// <summary>The bar the item sits in.</summary>
    [CascadingParameter] private SxCommandBar? Bar { get; set; }

    /// <summary>The button look, over the bar's.</summary>
    [Parameter] public ButtonAppearance? Appearance { get; set; }
    /// <summary>Whether the item may move into the overflow menu.</summary>
    [Parameter] public bool Collapsible { get; set; } = true;
    /// <summary>The icon's name.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The label.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>Raised when the item is clicked.</summary>
    [Parameter] public EventCallback OnClick { get; set; }
    /// <summary>Higher stays in the bar longer.</summary>
    [Parameter] public int Priority { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized() => Bar?.Register(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var disabled = Bar?.Disabled == true;
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", CssClass($"sx-appearance-{(Appearance ?? Bar?.Appearance ?? ButtonAppearance.Default).ToString().ToLowerInvariant()}"));
        builder.AddAttribute(3, "disabled", disabled);
        if (!string.IsNullOrEmpty(Label)) builder.AddAttribute(4, "aria-label", Label);
        builder.AddAttribute(5, "data-priority", Priority);
        if (!disabled) builder.AddAttribute(6, "onclick", OnClick);
        if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", $"sx-icon sx-icon-{Icon}");
            builder.AddAttribute(9, "data-icon", Icon);
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "sx-command-item-label");
            builder.AddContent(12, Label);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => Bar?.Unregister(this);
}

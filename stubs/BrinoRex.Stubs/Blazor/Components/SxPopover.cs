/*
 * Stand-in for the library's SxPopover component: its trigger content, and beside it, while open,
 * a surface with its title and content. A click on the trigger opens or closes it and raises
 * OpenChanged; a disabled popover doesn't open.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPopover.
/// </summary>
public partial class SxPopover : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-popover";

    /// <summary>Whether the surface takes its content's size.</summary>
    [Parameter] public bool AutoSize { get; set; }
    /// <summary>The content shown while open.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the trigger can't open it.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Whether it is open.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>Raised with the new state when the trigger opens or closes it.</summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    /// <summary>The side of the trigger the surface shows on.</summary>
    [Parameter] public TooltipPosition Position { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The surface's title.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>What the user clicks to open it.</summary>
    [Parameter] public RenderFragment? TriggerContent { get; set; }
    /// <summary>Whether the surface points at its trigger.</summary>
    [Parameter] public bool WithArrow { get; set; }

    /// <summary>Whether the surface is shown now.</summary>
    private bool _open;

    /// <inheritdoc />
    protected override void OnParametersSet() => _open = Open;

    /// <summary>Opens a closed popover and closes an open one, telling the caller.</summary>
    private async Task ToggleAsync()
    {
        if (Disabled && !_open) return;
        _open = !_open;
        await OpenChanged.InvokeAsync(_open);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", CssClass(Disabled ? "sx-disabled" : null));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(2, "id", Id);
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(3, "style", Style);
        builder.AddAttribute(4, "data-position", Position.ToString());
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "class", "sx-popover-trigger");
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, ToggleAsync));
        builder.AddContent(8, TriggerContent);
        builder.CloseElement();
        if (_open)
        {
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "sx-popover-surface" + (WithArrow ? " sx-popover-arrow" : "") + (AutoSize ? " sx-popover-autosize" : ""));
            builder.AddAttribute(11, "role", "dialog");
            if (!string.IsNullOrEmpty(Title))
            {
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "sx-popover-title");
                builder.AddContent(14, Title);
                builder.CloseElement();
            }
            builder.AddContent(15, ChildContent);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/*
 * Stand-in for the library's SxTooltip component: its content (the element it describes), and,
 * while the pointer or focus is on that content, the tooltip text beside it. Showing raises
 * OnTooltipOpened, hiding raises OnTooltipClosed; a disabled tooltip never shows.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTooltip.
/// </summary>
public partial class SxTooltip : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tooltip";

    /// <summary>The tooltip's look.</summary>
    [Parameter] public TooltipAppearance Appearance { get; set; }
    /// <summary>The element the tooltip describes.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The tooltip text.</summary>
    [Parameter] public string? Content { get; set; }
    /// <summary>Milliseconds before showing (the stand-in shows at once).</summary>
    [Parameter] public int Delay { get; set; }
    /// <summary>Whether the tooltip never shows.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The widest the tooltip grows.</summary>
    [Parameter] public string? MaxWidth { get; set; }
    /// <summary>Raised when the tooltip shows.</summary>
    [Parameter] public EventCallback OnTooltipOpened { get; set; }
    /// <summary>Raised when the tooltip hides.</summary>
    [Parameter] public EventCallback OnTooltipClosed { get; set; }
    /// <summary>The side it shows on.</summary>
    [Parameter] public TooltipPosition Position { get; set; }
    /// <summary>The tooltip text, where Content isn't set.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>Whether it points at its element.</summary>
    [Parameter] public bool WithArrow { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }

    /// <summary>Whether the tooltip shows now.</summary>
    private bool _shown;

    /// <summary>Shows the tooltip and raises OnTooltipOpened.</summary>
    private async Task ShowAsync()
    {
        if (Disabled || _shown) return;
        _shown = true;
        await OnTooltipOpened.InvokeAsync();
    }

    /// <summary>Hides the tooltip and raises OnTooltipClosed.</summary>
    private async Task HideAsync()
    {
        if (!_shown) return;
        _shown = false;
        await OnTooltipClosed.InvokeAsync();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", CssClass(Disabled ? "sx-disabled" : null));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(2, "id", Id);
        if (!string.IsNullOrEmpty(Style)) builder.AddAttribute(3, "style", Style);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.AddAttribute(5, "onmouseenter", EventCallback.Factory.Create(this, ShowAsync));
        builder.AddAttribute(6, "onfocusin", EventCallback.Factory.Create(this, ShowAsync));
        builder.AddAttribute(7, "onmouseleave", EventCallback.Factory.Create(this, HideAsync));
        builder.AddAttribute(8, "onfocusout", EventCallback.Factory.Create(this, HideAsync));
        builder.AddContent(9, ChildContent);
        if (_shown && !Disabled)
        {
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", $"sx-tooltip-text sx-tooltip-{Appearance.ToString().ToLowerInvariant()}" + (WithArrow ? " sx-tooltip-arrow" : ""));
            builder.AddAttribute(12, "role", "tooltip");
            builder.AddAttribute(13, "data-position", Position.ToString());
            if (!string.IsNullOrEmpty(MaxWidth)) builder.AddAttribute(14, "style", $"max-width:{MaxWidth};");
            builder.AddContent(15, Content ?? Text);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/*
 * Stand-in for the library's SxAccordionItem component: one panel of an SxAccordion, a heading
 * button (its icon, heading text or template, tooltip) and, while it is the accordion's expanded
 * item, its content. A disabled item's heading is disabled and raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAccordionItem.
/// </summary>
public partial class SxAccordionItem : SxStandIn, IDisposable
{
    /// <inheritdoc />
    protected override string CssName => "sx-accordion-item";

    /// <summary>The accordion the item belongs to.</summary>
    [CascadingParameter] private SxAccordion? Accordion { get; set; }

    /// <summary>The content shown while expanded.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Whether the heading can't be clicked.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The heading text.</summary>
    [Parameter] public string? Heading { get; set; }
    /// <summary>Heading content shown instead of the text.</summary>
    [Parameter] public RenderFragment? HeadingTemplate { get; set; }
    /// <summary>The heading's tooltip.</summary>
    [Parameter] public string? HeadingTooltip { get; set; }
    /// <summary>The heading icon's name.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The item's id, which the accordion's ActiveId names.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }

    /// <summary>Whether this is the accordion's expanded item.</summary>
    private bool Expanded => Accordion is not null && Id is not null && Accordion.CurrentId == Id;

    /// <inheritdoc />
    protected override void OnInitialized() => Accordion?.Register(this);

    /// <summary>Re-renders after the accordion's expanded item changed.</summary>
    internal void Refresh() => StateHasChanged();

    /// <summary>Asks the accordion to expand or collapse this item.</summary>
    private Task ToggleAsync() => Disabled || Accordion is null ? Task.CompletedTask : Accordion.ToggleAsync(this);

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var expanded = Expanded;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, (expanded ? "sx-expanded" : null) + (Disabled ? " sx-disabled" : null));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "button");
        builder.AddAttribute(6, "type", "button");
        builder.AddAttribute(7, "class", "sx-accordion-heading");
        builder.AddAttribute(8, "aria-expanded", expanded ? "true" : "false");
        builder.AddAttribute(9, "disabled", Disabled);
        if (!string.IsNullOrEmpty(HeadingTooltip)) builder.AddAttribute(10, "title", HeadingTooltip);
        builder.AddAttribute(11, "onclick", EventCallback.Factory.Create(this, ToggleAsync));
        if (!string.IsNullOrEmpty(Icon))
        {
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", $"sx-icon sx-icon-{Icon}");
            builder.AddAttribute(14, "data-icon", Icon);
            builder.CloseElement();
        }
        if (HeadingTemplate is not null) builder.AddContent(15, HeadingTemplate);
        else builder.AddContent(16, Heading);
        builder.CloseElement();
        if (expanded)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "sx-accordion-panel");
            builder.AddContent(19, ChildContent);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <inheritdoc />
    public void Dispose() => Accordion?.Unregister(this);
}

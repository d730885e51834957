/*
 * Stand-in for the library's SxAccordion component: a list of SxAccordionItem panels of which the
 * one named by ActiveId is expanded. Clicking an item's heading expands it (or collapses it when
 * it is the expanded one) and raises ActiveIdChanged; a disabled item raises nothing.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAccordion.
/// </summary>
public partial class SxAccordion : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-accordion";

    /// <summary>The id of the expanded item.</summary>
    [Parameter] public string? ActiveId { get; set; }
    /// <summary>Raised with the newly expanded item's id (null when all are collapsed).</summary>
    [Parameter] public EventCallback<string> ActiveIdChanged { get; set; }
    /// <summary>The SxAccordionItem panels.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>Extra classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The title attribute.</summary>
    [Parameter] public string? Title { get; set; }

    /// <summary>The items inside, told to re-render when the expanded one changes.</summary>
    private readonly List<SxAccordionItem> _items = new();

    /// <summary>The id of the item expanded now.</summary>
    internal string? CurrentId { get; private set; }

    /// <inheritdoc />
    protected override void OnParametersSet() => CurrentId = ActiveId;

    /// <summary>Adds an item to those kept in step.</summary>
    internal void Register(SxAccordionItem item) => _items.Add(item);

    /// <summary>Drops an item that left.</summary>
    internal void Unregister(SxAccordionItem item) => _items.Remove(item);

    /// <summary>Expands the item (or collapses it when it is expanded) and tells the caller.</summary>
    internal async Task ToggleAsync(SxAccordionItem item)
    {
        if (item.Disabled) return;
        CurrentId = CurrentId == item.Id ? null : item.Id;
        foreach (var other in _items.ToList()) other.Refresh();
        await ActiveIdChanged.InvokeAsync(CurrentId);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenComponent<CascadingValue<SxAccordion>>(5);
        builder.AddComponentParameter(6, "Value", this);
        builder.AddComponentParameter(7, "IsFixed", true);
        builder.AddComponentParameter(8, "ChildContent", ChildContent);
        builder.CloseComponent();
        builder.CloseElement();
    }
}

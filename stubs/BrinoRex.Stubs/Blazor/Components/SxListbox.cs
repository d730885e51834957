/*
 * Stand-in for the library's SxListbox component: a labelled list (role="listbox") of Items.
 * Clicking an item chooses it: a single listbox raises ValueChanged with it (and
 * SelectedOptionsChanged with it alone); a Multiple listbox toggles it among SelectedOptions and
 * raises SelectedOptionsChanged. A disabled listbox raises nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxListbox.
/// </summary>
public partial class SxListbox<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-listbox";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Height that callers set.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public IEnumerable<TValue> Items { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Multiple that callers set.</summary>
    [Parameter] public bool Multiple { get; set; }
    /// <summary>The SelectedOptions that callers set (Multiple).</summary>
    [Parameter] public IEnumerable<TValue> SelectedOptions { get; set; }
    /// <summary>The SelectedOptionsChanged that callers set.</summary>
    [Parameter] public EventCallback<IEnumerable<TValue>> SelectedOptionsChanged { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set (single).</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }

    /// <summary>Whether an item is chosen.</summary>
    private bool IsChosen(TValue item) => Multiple
        ? (SelectedOptions ?? []).Contains(item)
        : EqualityComparer<TValue>.Default.Equals(Value, item);

    /// <summary>Chooses (or, when Multiple, toggles) an item unless the listbox is disabled.</summary>
    private async Task ChooseAsync(TValue item)
    {
        if (Disabled) return;
        if (Multiple)
        {
            var chosen = (SelectedOptions ?? []).ToList();
            if (!chosen.Remove(item)) chosen.Add(item);
            SelectedOptions = chosen;
            await SelectedOptionsChanged.InvokeAsync(chosen);
            return;
        }
        Value = item;
        await ValueChanged.InvokeAsync(item);
        await SelectedOptionsChanged.InvokeAsync([item]);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "sx-listbox-label");
            builder.AddContent(7, Label);
            builder.CloseElement();
        }
        builder.OpenElement(8, "ul");
        builder.AddAttribute(9, "role", "listbox");
        builder.AddAttribute(10, "aria-multiselectable", Multiple ? "true" : "false");
        builder.AddAttribute(11, "aria-disabled", Disabled ? "true" : "false");
        builder.AddAttribute(12, "style", $"{(string.IsNullOrEmpty(Width) ? "" : $"width: {Width};")}{(string.IsNullOrEmpty(Height) ? "" : $" height: {Height}; overflow: auto;")}");
        foreach (var item in Items ?? [])
        {
            var option = item;
            var chosen = IsChosen(option);
            builder.OpenElement(13, "li");
            builder.AddAttribute(14, "role", "option");
            builder.AddAttribute(15, "class", chosen ? "sx-listbox-option sx-selected" : "sx-listbox-option");
            builder.AddAttribute(16, "aria-selected", chosen ? "true" : "false");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => ChooseAsync(option)));
            builder.AddContent(18, SxFieldText.Format(option));
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

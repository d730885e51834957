/*
 * Stand-in for the library's SxSelect component: a labelled <select> of Items or Options (shown
 * through LabelSelector) and any SxOption children. A single select raises ValueChanged with the
 * chosen item; a Multiple select shows and raises (SelectedValuesChanged) every chosen item; the clear
 * button empties the choice. Disabled, read-only or loading selects raise nothing. A single select
 * with a Placeholder leads with an empty option showing it, unless an item already is the empty choice.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSelect.
/// </summary>
public partial class SxSelect<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-select";

    /// <summary>The AllowClear that callers set: shows a button that empties the choice.</summary>
    [Parameter] public bool AllowClear { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>Options written as markup (SxOption).</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Height that callers set: the height of a multiple select's list.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public IEnumerable<TValue>? Items { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The LabelSelector that callers set: the text shown for an item.</summary>
    [Parameter] public Func<TValue, string>? LabelSelector { get; set; }
    /// <summary>The Loading that callers set.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>The Multiple that callers set.</summary>
    [Parameter] public bool Multiple { get; set; }
    /// <summary>The Options that callers set (the same role as Items).</summary>
    [Parameter] public IEnumerable<TValue>? Options { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The SelectedValues that callers set (Multiple).</summary>
    [Parameter] public IEnumerable<TValue>? SelectedValues { get; set; }
    /// <summary>Raised with the chosen items of a Multiple select.</summary>
    [Parameter] public EventCallback<IEnumerable<TValue>> SelectedValuesChanged { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }

    /// <summary>Items and Options together.</summary>
    private IEnumerable<TValue> AllItems => (Items ?? []).Concat(Options ?? []);

    /// <summary>Whether the select takes no choice now.</summary>
    private bool Locked => Disabled || ReadOnly || Loading;

    /// <summary>Raises the single choice named by the chosen option's value.</summary>
    private Task ChooseAsync(object? raw)
    {
        if (Locked) return Task.CompletedTask;
        if (raw as string is null or "") return ClearAsync();
        if (!SxFieldText.TryPick(AllItems, raw, out TValue value)) return Task.CompletedTask;
        Value = value;
        return ValueChanged.InvokeAsync(value);
    }

    /// <summary>Raises the multiple choice named by the chosen options' values.</summary>
    private Task ChooseManyAsync(object? raw)
    {
        if (Locked) return Task.CompletedTask;
        string[] texts = raw switch
        {
            string one => [one],
            System.Collections.IEnumerable many => many.Cast<object?>().Select(SxFieldText.Format).ToArray(),
            _ => []
        };
        var chosen = new List<TValue>();
        foreach (var text in texts)
            if (SxFieldText.TryPick(AllItems, text, out TValue value)) chosen.Add(value);
        SelectedValues = chosen;
        return SelectedValuesChanged.InvokeAsync(chosen);
    }

    /// <summary>Empties the choice.</summary>
    private Task ClearAsync()
    {
        if (Locked) return Task.CompletedTask;
        if (Multiple)
        {
            SelectedValues = [];
            return SelectedValuesChanged.InvokeAsync(SelectedValues);
        }
        Value = default!;
        return ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var chosen = Multiple ? (SelectedValues ?? []).Select(v => SxFieldText.Format(v)).ToHashSet() : [SxFieldText.Format(Value)];
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, (Multiple ? "sx-multiple " : "") + (Disabled ? "sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Width)) builder.AddAttribute(4, "style", $"width: {Width}; {Style}");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(6, "label");
            builder.AddAttribute(7, "class", "sx-select-label");
            builder.AddContent(8, Label);
            builder.CloseElement();
        }
        builder.OpenElement(9, "select");
        builder.AddAttribute(10, "multiple", Multiple);
        builder.AddAttribute(11, "disabled", Disabled || Loading);
        builder.AddAttribute(12, "aria-readonly", ReadOnly ? "true" : null);
        if (Multiple && !string.IsNullOrEmpty(Height)) builder.AddAttribute(13, "style", $"height: {Height}");
        if (!Multiple) builder.AddAttribute(14, "value", SxFieldText.Format(Value));
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => Multiple ? ChooseManyAsync(e.Value) : ChooseAsync(e.Value)));
        if (!Multiple && !string.IsNullOrEmpty(Placeholder) && !AllItems.Any(i => SxFieldText.Format(i).Length == 0))
        {
            builder.OpenElement(16, "option");
            builder.AddAttribute(17, "value", "");
            builder.AddContent(18, Placeholder);
            builder.CloseElement();
        }
        foreach (var item in AllItems)
        {
            var text = SxFieldText.Format(item);
            builder.OpenElement(19, "option");
            builder.AddAttribute(20, "value", text);
            builder.AddAttribute(21, "selected", chosen.Contains(text));
            builder.AddContent(22, LabelSelector != null ? LabelSelector(item) : text);
            builder.CloseElement();
        }
        builder.AddContent(23, ChildContent);
        builder.CloseElement();
        if (Multiple)
        {
            builder.OpenElement(32, "span");
            builder.AddAttribute(33, "class", "sx-select-chosen");
            builder.AddContent(34, string.Join(", ", (SelectedValues ?? []).Select(v => LabelSelector != null ? LabelSelector(v) : SxFieldText.Format(v))));
            builder.CloseElement();
        }
        if (Loading)
        {
            builder.OpenElement(24, "span");
            builder.AddAttribute(25, "class", "sx-select-loading");
            builder.AddContent(26, "…");
            builder.CloseElement();
        }
        if (AllowClear && !Locked && chosen.Any(c => c.Length > 0))
        {
            builder.OpenElement(27, "button");
            builder.AddAttribute(28, "type", "button");
            builder.AddAttribute(29, "class", "sx-select-clear");
            builder.AddAttribute(30, "onclick", EventCallback.Factory.Create(this, ClearAsync));
            builder.AddContent(31, "×");
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

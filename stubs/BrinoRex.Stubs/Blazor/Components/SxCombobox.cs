/*
 * Stand-in for the library's SxCombobox component: a labelled text <input> with a toggle that opens
 * a list of Items (shown through OptionTemplate or LabelSelector). Typing raises ValueChanged with
 * the text; choosing an item raises ValueChanged with its text and closes the list; opening and
 * closing raise OpenChanged. Disabled or read-only comboboxes raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCombobox.
/// </summary>
public partial class SxCombobox<TOption> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>Whether the list is shown.</summary>
    private bool _open;

    /// <inheritdoc />
    protected override string CssName => "sx-combobox";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Height that callers set: the height of the list.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Items that callers set.</summary>
    [Parameter] public IEnumerable<TOption> Items { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The LabelSelector that callers set: the text of an item.</summary>
    [Parameter] public Func<TOption, string>? LabelSelector { get; set; }
    /// <summary>The Open that callers set.</summary>
    [Parameter] public bool Open { get; set; }
    /// <summary>The OpenChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> OpenChanged { get; set; }
    /// <summary>The OptionTemplate that callers set.</summary>
    [Parameter] public RenderFragment<TOption>? OptionTemplate { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: the text in the box.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }
    /// <summary>The Width that callers set.</summary>
    [Parameter] public string Width { get; set; }

    /// <summary>Whether the combobox takes no input now.</summary>
    private bool Locked => Disabled || ReadOnly;

    /// <summary>The text of an item.</summary>
    private string TextOf(TOption item) => LabelSelector != null ? LabelSelector(item) : SxFieldText.Format(item);

    /// <inheritdoc />
    protected override void OnParametersSet() => _open = Open;

    /// <summary>Opens or closes the list, raising OpenChanged.</summary>
    private Task SetOpenAsync(bool open)
    {
        if (Locked || open == _open) return Task.CompletedTask;
        _open = open;
        return OpenChanged.InvokeAsync(open);
    }

    /// <summary>Raises new text unless the combobox is locked.</summary>
    private Task SetAsync(string? text)
    {
        if (Locked) return Task.CompletedTask;
        Value = text ?? "";
        return ValueChanged.InvokeAsync(Value);
    }

    /// <summary>Takes a chosen item's text and closes the list.</summary>
    private async Task ChooseAsync(TOption item)
    {
        if (Locked) return;
        await SetAsync(TextOf(item));
        await SetOpenAsync(false);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, (_open ? "sx-open " : "") + (Disabled ? "sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Width)) builder.AddAttribute(4, "style", $"width: {Width}; {Style}");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(5, "title", Title);
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(6, "label");
            builder.AddAttribute(7, "class", "sx-combobox-label");
            builder.AddContent(8, Required ? Label + " *" : Label);
            builder.CloseElement();
        }
        builder.OpenElement(9, "input");
        builder.AddAttribute(10, "type", "text");
        builder.AddAttribute(11, "role", "combobox");
        builder.AddAttribute(12, "value", Value);
        builder.AddAttribute(13, "placeholder", Placeholder);
        builder.AddAttribute(14, "aria-label", AriaLabel);
        builder.AddAttribute(15, "aria-expanded", _open ? "true" : "false");
        builder.AddAttribute(16, "autofocus", Autofocus);
        builder.AddAttribute(17, "disabled", Disabled);
        builder.AddAttribute(18, "readonly", ReadOnly);
        builder.AddAttribute(19, "required", Required);
        builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        builder.OpenElement(21, "button");
        builder.AddAttribute(22, "type", "button");
        builder.AddAttribute(23, "class", "sx-combobox-toggle");
        builder.AddAttribute(24, "disabled", Locked);
        builder.AddAttribute(25, "onclick", EventCallback.Factory.Create(this, () => SetOpenAsync(!_open)));
        builder.AddContent(26, "▾");
        builder.CloseElement();
        if (_open)
        {
            builder.OpenElement(27, "ul");
            builder.AddAttribute(28, "role", "listbox");
            builder.AddAttribute(29, "class", "sx-combobox-list");
            if (!string.IsNullOrEmpty(Height)) builder.AddAttribute(30, "style", $"max-height: {Height}; overflow: auto");
            foreach (var item in Items ?? [])
            {
                var option = item;
                var text = TextOf(option);
                builder.OpenElement(31, "li");
                builder.AddAttribute(32, "role", "option");
                builder.AddAttribute(33, "class", text == Value ? "sx-combobox-option sx-selected" : "sx-combobox-option");
                builder.AddAttribute(34, "aria-selected", text == Value ? "true" : "false");
                builder.AddAttribute(35, "onclick", EventCallback.Factory.Create(this, () => ChooseAsync(option)));
                if (OptionTemplate != null) builder.AddContent(36, OptionTemplate(option));
                else builder.AddContent(37, text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

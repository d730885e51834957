/*
 * Stand-in for the library's SxCheckbox component: a labelled <input type="checkbox"> checked by
 * Value or Checked; a change raises ValueChanged and CheckedChanged with the new state. Disabled or
 * read-only checkboxes raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCheckbox.
/// </summary>
public partial class SxCheckbox : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-checkbox";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The Checked that callers set (the same state as Value).</summary>
    [Parameter] public bool Checked { get; set; }
    /// <summary>The CheckedChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> CheckedChanged { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Indeterminate that callers set.</summary>
    [Parameter] public bool Indeterminate { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Name that callers set.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public bool Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<bool> ValueChanged { get; set; }

    /// <summary>Raises the new state unless the checkbox is disabled or read-only.</summary>
    private async Task SetAsync(bool state)
    {
        if (Disabled || ReadOnly) return;
        Value = Checked = state;
        await ValueChanged.InvokeAsync(state);
        await CheckedChanged.InvokeAsync(state);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        AddCommonAttributes(builder, (Indeterminate ? "sx-indeterminate " : "") + (Disabled ? "sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "input");
        builder.AddAttribute(6, "type", "checkbox");
        builder.AddAttribute(7, "checked", Value || Checked);
        builder.AddAttribute(8, "name", Name);
        builder.AddAttribute(9, "accesskey", AccessKey);
        builder.AddAttribute(10, "aria-label", AriaLabel);
        builder.AddAttribute(11, "autofocus", Autofocus);
        builder.AddAttribute(12, "tabindex", TabIndex);
        builder.AddAttribute(13, "disabled", Disabled);
        builder.AddAttribute(14, "required", Required);
        builder.AddAttribute(15, "aria-checked", Indeterminate ? "mixed" : (Value || Checked) ? "true" : "false");
        builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value is true or "true" or "on")));
        builder.AddEventPreventDefaultAttribute(17, "onclick", ReadOnly);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(18, "span");
            builder.AddAttribute(19, "class", "sx-checkbox-label");
            builder.AddContent(20, Label);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

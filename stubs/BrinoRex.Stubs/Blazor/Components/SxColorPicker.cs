/*
 * Stand-in for the library's SxColorPicker component: a labelled <input type="color"> with the hex
 * value shown beside it; picking a colour raises ValueChanged with its hex text. Disabled or
 * read-only pickers raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxColorPicker.
/// </summary>
public partial class SxColorPicker : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-color-picker";

    /// <summary>The AccessKey that callers set.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Autofocus that callers set.</summary>
    [Parameter] public bool Autofocus { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TabIndex that callers set.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: a hex colour such as #0078d4.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Raises the picked colour unless the picker is disabled or read-only.</summary>
    private Task SetAsync(string? hex)
    {
        if (Disabled || ReadOnly || string.IsNullOrEmpty(hex)) return Task.CompletedTask;
        Value = hex;
        return ValueChanged.InvokeAsync(hex);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "color");
        builder.AddAttribute(10, "value", Value);
        AddAccessAttributes(builder, 11, AccessKey, AriaLabel, Autofocus, TabIndex);
        builder.AddAttribute(15, "disabled", Disabled || ReadOnly);
        builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        builder.OpenElement(17, "span");
        builder.AddAttribute(18, "class", "sx-color-picker-value");
        builder.AddContent(19, Value);
        builder.CloseElement();
        builder.CloseElement();
    }
}

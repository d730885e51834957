/*
 * Stand-in for the library's SxInput component: a labelled <input> showing Value and raising
 * ValueChanged with the typed text (on change, and on every input when Immediate), with start/end
 * icons, a prefix slot and a clear button. Disabled or read-only inputs raise nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxInput.
/// </summary>
public partial class SxInput : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-input";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Borderless that callers set.</summary>
    [Parameter] public bool Borderless { get; set; }
    /// <summary>Content placed after the input.</summary>
    [Parameter] public RenderFragment? ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Clearable that callers set: shows a button that empties the value.</summary>
    [Parameter] public bool Clearable { get; set; }
    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The FloatingLabel that callers set.</summary>
    [Parameter] public bool FloatingLabel { get; set; }
    /// <summary>The Fluid that callers set.</summary>
    [Parameter] public string Fluid { get; set; }
    /// <summary>The IconEnd that callers set: an icon name shown after the input.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>The IconStart that callers set: an icon name shown before the input.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>Markup shown before the input instead of IconStart.</summary>
    [Parameter] public RenderFragment? IconStartContent { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Immediate that callers set: raise ValueChanged while typing.</summary>
    [Parameter] public bool Immediate { get; set; }
    /// <summary>The ImmediateDelay that callers set.</summary>
    [Parameter] public int ImmediateDelay { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string? Label { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>Markup shown before the input.</summary>
    [Parameter] public RenderFragment? Prefix { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Required that callers set.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public SxInputShape Shape { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Type that callers set.</summary>
    [Parameter] public TextFieldType Type { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public string Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ValueChanged { get; set; }

    /// <summary>Reports new text unless the input is disabled or read-only.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled || ReadOnly) return Task.CompletedTask;
        Value = text ?? "";
        return ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Required ? Label + " *" : Label,
            $"sx-input-{Appearance.ToString().ToLowerInvariant()} sx-input-{Shape.ToString().ToLowerInvariant()}");
        builder.AddContent(8, Prefix);
        if (IconStartContent != null) builder.AddContent(9, IconStartContent);
        else if (!string.IsNullOrEmpty(IconStart)) AddIcon(builder, 10, IconStart);
        builder.OpenElement(11, "input");
        builder.AddAttribute(12, "type", Type.ToString().ToLowerInvariant());
        builder.AddAttribute(13, "value", Value);
        builder.AddAttribute(14, "placeholder", Placeholder);
        builder.AddAttribute(15, "disabled", Disabled);
        builder.AddAttribute(16, "readonly", ReadOnly);
        builder.AddAttribute(17, "required", Required);
        if (Immediate) builder.AddAttribute(18, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        if (!string.IsNullOrEmpty(IconEnd)) AddIcon(builder, 20, IconEnd);
        if (Clearable && !string.IsNullOrEmpty(Value))
        {
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "type", "button");
            builder.AddAttribute(23, "class", "sx-input-clear");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create(this, () => SetAsync("")));
            builder.AddContent(25, "×");
            builder.CloseElement();
        }
        builder.AddContent(26, ChildContent);
        builder.CloseElement();
    }

    /// <summary>Renders a named icon through SxIcon.</summary>
    private static void AddIcon(RenderTreeBuilder builder, int sequence, string name)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", name);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

/*
 * Stand-in for the library's SxNumberInput component: a labelled <input type="number"> with
 * step buttons. Typed numbers and steps (kept within Min and Max) are raised through ValueChanged
 * as TValue; text that is not a number, a disabled or a read-only input raise nothing. After any
 * entry the box shows the kept value, also when a clamped or refused entry leaves it unchanged.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxNumberInput.
/// </summary>
public partial class SxNumberInput<TValue> : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-number-input";

    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public SxInputAppearance Appearance { get; set; }
    /// <summary>The Borderless that callers set.</summary>
    [Parameter] public bool Borderless { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The HideStep that callers set: hides the step buttons.</summary>
    [Parameter] public bool HideStep { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Max that callers set, as text.</summary>
    [Parameter] public string Max { get; set; }
    /// <summary>The Min that callers set, as text.</summary>
    [Parameter] public string Min { get; set; }
    /// <summary>The Placeholder that callers set.</summary>
    [Parameter] public string Placeholder { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Shape that callers set.</summary>
    [Parameter] public SxInputShape Shape { get; set; }
    /// <summary>The Size that callers set: the input's width in characters.</summary>
    [Parameter] public int? Size { get; set; }
    /// <summary>The Step that callers set, as text.</summary>
    [Parameter] public string Step { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }

    /// <summary>Parses one of the text bounds, or null when it is empty or not a number.</summary>
    private static double? Number(string? text) =>
        double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : null;

    /// <summary>Raises a new value from text, kept within Min and Max.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled || ReadOnly || Number(text) is not double n) return Task.CompletedTask;
        if (Number(Min) is double min && n < min) n = min;
        if (Number(Max) is double max && n > max) n = max;
        if (!SxFieldText.TryParse<TValue>(SxFieldText.Format(n), out var value)) return Task.CompletedTask;
        Value = value;
        return ValueChanged.InvokeAsync(value);
    }

    /// <summary>Moves the value by one step up or down.</summary>
    private Task StepAsync(int direction) =>
        SetAsync(SxFieldText.Format((Number(SxFieldText.Format(Value)) ?? 0) + direction * (Number(Step) ?? 1)));

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        if (!HideStep) AddStepButton(builder, 8, "sx-number-input-down", "−", -1);
        builder.OpenElement(9, "input");
        builder.AddAttribute(10, "type", "number");
        builder.AddAttribute(11, "value", SxFieldText.Format(Value));
        builder.AddAttribute(12, "min", Min);
        builder.AddAttribute(13, "max", Max);
        builder.AddAttribute(14, "step", Step);
        builder.AddAttribute(15, "size", Size);
        builder.AddAttribute(16, "placeholder", Placeholder);
        builder.AddAttribute(17, "disabled", Disabled);
        builder.AddAttribute(18, "readonly", ReadOnly);
        builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        // Records the typed text as the box's last rendered value, so the next render writes the kept one back.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        if (!HideStep) AddStepButton(builder, 20, "sx-number-input-up", "+", 1);
        builder.CloseElement();
    }

    /// <summary>Renders one step button.</summary>
    private void AddStepButton(RenderTreeBuilder builder, int sequence, string css, string text, int direction)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", css);
        builder.AddAttribute(3, "disabled", Disabled || ReadOnly);
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => StepAsync(direction)));
        builder.AddContent(5, text);
        builder.CloseElement();
        builder.CloseRegion();
    }
}

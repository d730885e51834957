/*
 * Stand-in for the library's SxSlider component: an <input type="range"> between Min and Max
 * (0 to 100 unless set) in steps of Step (1 unless set); moving it raises ValueChanged as TValue.
 * A disabled slider raises nothing.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSlider.
/// </summary>
public partial class SxSlider<TValue> : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>Sets the bounds a slider has when its caller leaves them out.</summary>
    public SxSlider()
    {
        SxFieldText.TryParse("100", out TValue max);
        SxFieldText.TryParse("1", out TValue step);
        Max = max;
        Step = step;
    }

    /// <inheritdoc />
    protected override string CssName => "sx-slider";

    /// <summary>The AriaLabel that callers set.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Max that callers set.</summary>
    [Parameter] public TValue Max { get; set; }
    /// <summary>The Min that callers set.</summary>
    [Parameter] public TValue Min { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public Orientation Orientation { get; set; }
    /// <summary>The Step that callers set.</summary>
    [Parameter] public TValue Step { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public TValue Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }

    /// <summary>Raises the moved-to value unless the slider is disabled.</summary>
    private Task SetAsync(object? raw)
    {
        if (Disabled || !SxFieldText.TryParse<TValue>(raw, out var value)) return Task.CompletedTask;
        Value = value;
        return ValueChanged.InvokeAsync(value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, $"sx-{Orientation.ToString().ToLowerInvariant()}" + (Disabled ? " sx-disabled" : ""));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "input");
        builder.AddAttribute(6, "type", "range");
        builder.AddAttribute(7, "min", SxFieldText.Format(Min));
        builder.AddAttribute(8, "max", SxFieldText.Format(Max));
        builder.AddAttribute(9, "step", SxFieldText.Format(Step));
        builder.AddAttribute(10, "value", SxFieldText.Format(Value));
        builder.AddAttribute(11, "aria-label", AriaLabel);
        builder.AddAttribute(12, "aria-orientation", Orientation.ToString().ToLowerInvariant());
        builder.AddAttribute(13, "disabled", Disabled);
        builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value)));
        builder.CloseElement();
        builder.CloseElement();
    }
}

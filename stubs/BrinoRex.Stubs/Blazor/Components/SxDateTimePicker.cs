/*
 * Stand-in for the library's SxDateTimePicker component: a labelled <input type="datetime-local">;
 * picking a date and time raises ValueChanged with the DateTime, emptying it raises null. Disabled
 * or read-only pickers raise nothing.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDateTimePicker.
/// </summary>
public partial class SxDateTimePicker : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <summary>The text form an input of type datetime-local takes.</summary>
    private const string InputFormat = "yyyy-MM-ddTHH:mm";

    /// <inheritdoc />
    protected override string CssName => "sx-date-time-picker";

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
    /// <summary>The Value that callers set.</summary>
    [Parameter] public DateTime? Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<DateTime?> ValueChanged { get; set; }

    /// <summary>Raises the picked date and time unless the picker is disabled or read-only.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled || ReadOnly) return Task.CompletedTask;
        DateTime? value = null;
        if (!string.IsNullOrEmpty(text))
        {
            if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed)) return Task.CompletedTask;
            value = parsed;
        }
        Value = value;
        return ValueChanged.InvokeAsync(value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "datetime-local");
        builder.AddAttribute(10, "value", Value?.ToString(InputFormat, CultureInfo.InvariantCulture));
        AddAccessAttributes(builder, 11, AccessKey, AriaLabel, Autofocus, TabIndex);
        builder.AddAttribute(15, "disabled", Disabled);
        builder.AddAttribute(16, "readonly", ReadOnly);
        builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        builder.CloseElement();
    }
}

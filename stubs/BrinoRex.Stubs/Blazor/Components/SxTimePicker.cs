/*
 * Stand-in for the library's SxTimePicker component: a labelled <input type="time"> with the time
 * shown in the chosen TimeFormat; picking a time raises ValueChanged with that time on the value's
 * date (today when there is none). A disabled picker raises nothing.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimePicker.
/// </summary>
public partial class SxTimePicker : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-time-picker";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The TimeFormat that callers set.</summary>
    [Parameter] public TimeFormat TimeFormat { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set.</summary>
    [Parameter] public DateTime? Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<DateTime?> ValueChanged { get; set; }

    /// <summary>A time as the chosen format shows it.</summary>
    internal static string Show(TimeSpan time, TimeFormat format) =>
        DateTime.Today.Add(time).ToString(format == TimeFormat.TwelveHour ? "h:mm tt" : "HH:mm", CultureInfo.InvariantCulture);

    /// <summary>Parses the text of a time input, or null when it is empty or no time.</summary>
    internal static TimeSpan? ParseTime(string? text) =>
        TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var time) ? time : null;

    /// <summary>Raises the picked time unless the picker is disabled.</summary>
    private Task SetAsync(string? text)
    {
        if (Disabled) return Task.CompletedTask;
        var time = ParseTime(text);
        if (time is null && !string.IsNullOrEmpty(text)) return Task.CompletedTask;
        Value = time is TimeSpan t ? (Value ?? DateTime.Today).Date.Add(t) : null;
        return ValueChanged.InvokeAsync(Value);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        builder.OpenElement(8, "input");
        builder.AddAttribute(9, "type", "time");
        builder.AddAttribute(10, "value", Value?.ToString("HH:mm", CultureInfo.InvariantCulture));
        builder.AddAttribute(11, "disabled", Disabled);
        builder.AddAttribute(12, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => SetAsync(e.Value as string)));
        builder.CloseElement();
        if (Value is DateTime value)
        {
            builder.OpenElement(13, "span");
            builder.AddAttribute(14, "class", "sx-time-picker-value");
            builder.AddContent(15, Show(value.TimeOfDay, TimeFormat));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

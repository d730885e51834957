/*
 * Stand-in for the library's SxTimeRangePicker component: a labelled pair of <input type="time">
 * (start and end) keeping the picked range and showing it in the chosen TimeFormat; an end before
 * the start is refused. A disabled picker takes nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimeRangePicker.
/// </summary>
public partial class SxTimeRangePicker : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <summary>The picked start and end.</summary>
    private TimeSpan? _start, _end;

    /// <inheritdoc />
    protected override string CssName => "sx-time-range-picker";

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

    /// <summary>Takes a picked start or end, refusing a range that ends before it starts.</summary>
    private void Set(bool isStart, string? text)
    {
        if (Disabled) return;
        var time = SxTimePicker.ParseTime(text);
        var (start, end) = isStart ? (time, _end) : (_start, time);
        if (start is TimeSpan s && end is TimeSpan e && e < s) return;
        (_start, _end) = (start, end);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        AddTimeInput(builder, 8, "sx-time-range-start", _start, true);
        builder.AddContent(9, " – ");
        AddTimeInput(builder, 10, "sx-time-range-end", _end, false);
        if (_start is TimeSpan start && _end is TimeSpan end)
        {
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "sx-time-range-picker-value");
            builder.AddContent(13, $"{SxTimePicker.Show(start, TimeFormat)} – {SxTimePicker.Show(end, TimeFormat)}");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Renders the start or end input.</summary>
    private void AddTimeInput(RenderTreeBuilder builder, int sequence, string css, TimeSpan? value, bool isStart)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "time");
        builder.AddAttribute(2, "class", css);
        builder.AddAttribute(3, "value", value?.ToString(@"hh\:mm"));
        builder.AddAttribute(4, "disabled", Disabled);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Set(isStart, e.Value as string)));
        builder.CloseElement();
        builder.CloseRegion();
    }
}

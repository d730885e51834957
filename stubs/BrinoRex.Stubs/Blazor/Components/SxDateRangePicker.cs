/*
 * Stand-in for the library's SxDateRangePicker component: a labelled pair of <input type="date">
 * starting from StartValue and EndValue, keeping the picked range and showing its number of days;
 * an end before the start is refused. A disabled picker takes nothing.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDateRangePicker.
/// </summary>
public partial class SxDateRangePicker : global::BrinoRex.Blazor.Components.SxFieldStandIn
{
    /// <summary>The picked start and end.</summary>
    private DateTime? _start, _end;

    /// <summary>The StartValue and EndValue the range was last taken from.</summary>
    private (DateTime?, DateTime?)? _takenFrom;

    /// <inheritdoc />
    protected override string CssName => "sx-date-range-picker";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The EndValue that callers set.</summary>
    [Parameter] public DateTime? EndValue { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Label that callers set.</summary>
    [Parameter] public string Label { get; set; }
    /// <summary>The StartValue that callers set.</summary>
    [Parameter] public DateTime? StartValue { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_takenFrom == (StartValue, EndValue)) return;
        _takenFrom = (StartValue, EndValue);
        (_start, _end) = (StartValue, EndValue);
    }

    /// <summary>Takes a picked start or end, refusing a range that ends before it starts.</summary>
    private void Set(bool isStart, string? text)
    {
        if (Disabled) return;
        DateTime? date = DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.Date : null;
        var (start, end) = isStart ? (date, _end) : (_start, date);
        if (start is DateTime s && end is DateTime e && e < s) return;
        (_start, _end) = (start, end);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        AddDateInput(builder, 8, "sx-date-range-start", _start, true);
        builder.AddContent(9, " – ");
        AddDateInput(builder, 10, "sx-date-range-end", _end, false);
        if (_start is DateTime start && _end is DateTime end)
        {
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "sx-date-range-picker-days");
            builder.AddContent(13, $"{(end.Date - start.Date).Days + 1} d");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Renders the start or end input.</summary>
    private void AddDateInput(RenderTreeBuilder builder, int sequence, string css, DateTime? value, bool isStart)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", "date");
        builder.AddAttribute(2, "class", css);
        builder.AddAttribute(3, "value", value?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        builder.AddAttribute(4, "disabled", Disabled);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Set(isStart, e.Value as string)));
        builder.CloseElement();
        builder.CloseRegion();
    }
}

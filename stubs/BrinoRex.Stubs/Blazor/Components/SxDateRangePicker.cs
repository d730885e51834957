/*
 * Stand-in for the library's SxDateRangePicker component: a labelled pair of <input type="date">
 * starting from StartValue and EndValue, keeping the picked range and showing its number of days;
 * an end before the start is refused. A disabled picker takes nothing. The range keeping and the
 * markup are SxRangePickerStandIn's.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxDateRangePicker. Class, Disabled, Id, Label, Style and Title are declared by
/// <see cref="SxRangePickerStandIn{T}"/>.
/// </summary>
public partial class SxDateRangePicker : global::BrinoRex.Blazor.Components.SxRangePickerStandIn<DateTime>
{
    /// <summary>The StartValue and EndValue the range was last taken from.</summary>
    private (DateTime?, DateTime?)? _takenFrom;

    /// <inheritdoc />
    protected override string CssName => "sx-date-range-picker";

    /// <summary>The EndValue that callers set.</summary>
    [Parameter] public DateTime? EndValue { get; set; }
    /// <summary>The StartValue that callers set.</summary>
    [Parameter] public DateTime? StartValue { get; set; }

    /// <inheritdoc />
    protected override string InputType => "date";

    /// <inheritdoc />
    protected override string SummaryName => "days";

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_takenFrom == (StartValue, EndValue)) return;
        _takenFrom = (StartValue, EndValue);
        (Start, End) = (StartValue, EndValue);
    }

    /// <inheritdoc />
    protected override string ToInputText(DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    /// <inheritdoc />
    protected override DateTime? Parse(string? text) =>
        DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d.Date : null;

    /// <inheritdoc />
    protected override string Summary(DateTime start, DateTime end) => $"{(end.Date - start.Date).Days + 1} d";
}

/*
 * Stand-in for the library's SxTimeRangePicker component: a labelled pair of <input type="time">
 * (start and end) keeping the picked range and showing it in the chosen TimeFormat; an end before
 * the start is refused. A disabled picker takes nothing. The range keeping and the markup are
 * SxRangePickerStandIn's.
 */
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTimeRangePicker. Class, Disabled, Id, Label, Style and Title are declared by
/// <see cref="SxRangePickerStandIn{T}"/>.
/// </summary>
public partial class SxTimeRangePicker : global::BrinoRex.Blazor.Components.SxRangePickerStandIn<TimeSpan>
{
    /// <inheritdoc />
    protected override string CssName => "sx-time-range-picker";

    /// <summary>The TimeFormat that callers set.</summary>
    [Parameter] public TimeFormat TimeFormat { get; set; }

    /// <inheritdoc />
    protected override string InputType => "time";

    /// <inheritdoc />
    protected override string SummaryName => "value";

    /// <inheritdoc />
    protected override string ToInputText(TimeSpan value) => value.ToString(@"hh\:mm");

    /// <inheritdoc />
    protected override TimeSpan? Parse(string? text) => SxTimePicker.ParseTime(text);

    /// <inheritdoc />
    protected override string Summary(TimeSpan start, TimeSpan end) =>
        $"{SxTimePicker.Show(start, TimeFormat)} – {SxTimePicker.Show(end, TimeFormat)}";
}

/*
 * Stand-in for the library's SxCalendar component: a month grid of day buttons with previous and
 * next month buttons, opening on the month of Value (or today). Clicking a day between Min and Max
 * raises ValueChanged with that date; days outside them, and a disabled or read-only calendar,
 * raise nothing.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCalendar.
/// </summary>
public partial class SxCalendar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <summary>The first day of the month shown.</summary>
    private DateTime _month;

    /// <summary>The Value last handed in, to follow when it changes.</summary>
    private DateTime? _shownValue;

    /// <inheritdoc />
    protected override string CssName => "sx-calendar";

    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Disabled that callers set.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The Max that callers set: the last day that can be chosen.</summary>
    [Parameter] public DateTime? Max { get; set; }
    /// <summary>The Min that callers set: the first day that can be chosen.</summary>
    [Parameter] public DateTime? Min { get; set; }
    /// <summary>The ReadOnly that callers set.</summary>
    [Parameter] public bool ReadOnly { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The Value that callers set: the chosen day.</summary>
    [Parameter] public DateTime? Value { get; set; }
    /// <summary>The ValueChanged that callers set.</summary>
    [Parameter] public EventCallback<DateTime?> ValueChanged { get; set; }

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (_month == default || Value != _shownValue)
        {
            var day = Value ?? DateTime.Today;
            _month = new DateTime(day.Year, day.Month, 1);
        }
        _shownValue = Value;
    }

    /// <summary>Whether a day lies between Min and Max.</summary>
    private bool InRange(DateTime day) => (Min is null || day >= Min.Value.Date) && (Max is null || day <= Max.Value.Date);

    /// <summary>Raises a chosen day unless it is out of range or the calendar is locked.</summary>
    private Task ChooseAsync(DateTime day)
    {
        if (Disabled || ReadOnly || !InRange(day)) return Task.CompletedTask;
        Value = _shownValue = day;
        return ValueChanged.InvokeAsync(day);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, Disabled ? "sx-disabled" : null);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "sx-calendar-header");
        AddNavButton(builder, 7, "sx-calendar-prev", "‹", -1);
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", "sx-calendar-month");
        builder.AddContent(10, _month.ToString("yyyy-MM", CultureInfo.InvariantCulture));
        builder.CloseElement();
        AddNavButton(builder, 11, "sx-calendar-next", "›", 1);
        builder.CloseElement();
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "sx-calendar-days");
        builder.AddAttribute(14, "style", "display: grid; grid-template-columns: repeat(7, 1fr)");
        for (var blank = 0; blank < (int)_month.DayOfWeek; blank++)
        {
            builder.OpenElement(15, "span");
            builder.CloseElement();
        }
        for (var day = _month; day.Month == _month.Month; day = day.AddDays(1))
        {
            var date = day;
            var chosen = Value?.Date == date;
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", "sx-calendar-day" + (chosen ? " sx-selected" : "") + (date == DateTime.Today ? " sx-today" : ""));
            builder.AddAttribute(19, "data-date", date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            builder.AddAttribute(20, "aria-selected", chosen ? "true" : "false");
            builder.AddAttribute(21, "disabled", Disabled || !InRange(date));
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create(this, () => ChooseAsync(date)));
            builder.AddContent(23, date.Day);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>Renders a button moving the shown month.</summary>
    private void AddNavButton(RenderTreeBuilder builder, int sequence, string css, string text, int months) =>
        SxPlainMarkup.Button(builder, sequence, css, text, EventCallback.Factory.Create(this, () => _month = _month.AddMonths(months)));
}

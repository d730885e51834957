/*
 * Stand-in base for the library's range pickers (SxDateRangePicker, SxTimeRangePicker): a labelled
 * pair of inputs (start and end, classes sx-date-range-start ... by input type) keeping the picked
 * range and, once both ends are set, a summary of it; an end before the start is refused, and the
 * inputs then show the kept range again. A disabled picker takes nothing. The derived picker names
 * its input type, how its values are written and read, and its summary.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Range keeping and plain rendering shared by the range picker stand-ins.
/// </summary>
/// <typeparam name="T">The type of the range's ends, such as DateTime or TimeSpan.</typeparam>
public abstract class SxRangePickerStandIn<T> : SxFieldStandIn where T : struct, IComparable<T>
{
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
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>The picked start.</summary>
    protected T? Start { get; set; }

    /// <summary>The picked end.</summary>
    protected T? End { get; set; }

    /// <summary>The type of the two inputs, such as date or time.</summary>
    protected abstract string InputType { get; }

    /// <summary>The last part of the summary's class (sx-...-picker-<c>name</c>).</summary>
    protected abstract string SummaryName { get; }

    /// <summary>An end as its input shows it.</summary>
    protected abstract string ToInputText(T value);

    /// <summary>Reads an input's text, or null when it is empty or no value.</summary>
    protected abstract T? Parse(string? text);

    /// <summary>The summary of a range whose two ends are set.</summary>
    protected abstract string Summary(T start, T end);

    /// <summary>Takes a picked start or end, refusing a range that ends before it starts.</summary>
    private void Set(bool isStart, string? text)
    {
        if (Disabled) return;
        var value = Parse(text);
        var (start, end) = isStart ? (value, End) : (Start, value);
        if (start is T s && end is T e && e.CompareTo(s) < 0) return;
        (Start, End) = (start, end);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenField(builder, Disabled, Title, Label);
        AddInput(builder, 8, "start", Start, true);
        builder.AddContent(9, " – ");
        AddInput(builder, 10, "end", End, false);
        if (Start is T start && End is T end)
        {
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", $"{CssName}-{SummaryName}");
            builder.AddContent(13, Summary(start, end));
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Renders the start or end input.</summary>
    private void AddInput(RenderTreeBuilder builder, int sequence, string part, T? value, bool isStart)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "input");
        builder.AddAttribute(1, "type", InputType);
        builder.AddAttribute(2, "class", $"sx-{InputType}-range-{part}");
        builder.AddAttribute(3, "value", value is T v ? ToInputText(v) : null);
        builder.AddAttribute(4, "disabled", Disabled);
        builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Set(isStart, e.Value as string)));
        // Records the picked text as the input's last rendered value, so the next render writes the kept one back.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseRegion();
    }
}

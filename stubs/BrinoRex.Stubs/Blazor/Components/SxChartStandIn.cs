/*
 * Stand-in base for the library's chart components (SxAreaChart, SxBarChart ... SxWordcloudChart).
 * The library draws with a browser charting engine; this stand-in draws nothing. It shows what a
 * chart is given as plain HTML: its title, its own settings (smooth, radius, symbol ...), its
 * labels and values as a small table, and what its option object or option JSON carries (series,
 * data, nodes, links ...) as a nested list.
 */
using System.Collections;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Plain rendering shared by the chart stand-ins. Derived charts declare their own parameters;
/// the ones named Data, Labels, Options, OptionJson, ChartTitle and Disabled are read by name.
/// </summary>
public abstract class SxChartStandIn : SxStandIn
{
    /// <summary>At most this many items of one array are listed.</summary>
    private const int MaxItems = 40;

    /// <summary>Parameters shown by their own part of the chart rather than in the settings list.</summary>
    private static readonly HashSet<string> OwnParts = ["Data", "Labels", "Options", "OptionJson", "ChartTitle", "Disabled"];

    /// <summary>Writes option objects as the JSON the charting engine would receive.</summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>The element's id.</summary>
    [Parameter] public string? Id { get; set; }

    /// <summary>Extra CSS classes of the element.</summary>
    [Parameter] public string? Class { get; set; }

    /// <summary>Inline style of the element.</summary>
    [Parameter] public string? Style { get; set; }

    /// <summary>The element's title (its hover text); shown as the heading when no ChartTitle is given.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var disabled = Param("Disabled") is true;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, (CssName == "sx-chart" ? "" : "sx-chart") + (disabled ? " sx-chart-disabled" : ""));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(4, "title", Title);
        if (disabled) builder.AddAttribute(5, "aria-disabled", "true");

        var heading = Param("ChartTitle") as string;
        if (string.IsNullOrEmpty(heading)) heading = Title;
        if (!string.IsNullOrEmpty(heading))
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "sx-chart-title");
            builder.AddContent(8, heading);
            builder.CloseElement();
        }

        builder.OpenRegion(9);
        RenderSettings(builder);
        builder.CloseRegion();
        builder.OpenRegion(10);
        var hasData = RenderDataTable(builder);
        builder.CloseRegion();
        builder.OpenRegion(11);
        hasData |= RenderOptions(builder);
        builder.CloseRegion();
        if (!hasData)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "sx-chart-empty");
            builder.AddContent(14, "No data");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Lists the chart's own scalar parameters (smooth, radius, symbol ...) with their values.</summary>
    private void RenderSettings(RenderTreeBuilder builder)
    {
        var settings = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(p => p.IsDefined(typeof(ParameterAttribute)) && !OwnParts.Contains(p.Name))
            .Select(p => (p.Name, Value: p.GetValue(this)))
            .Where(s => s.Value is not null && !(s.Value is string text && text.Length == 0))
            .ToList();
        if (settings.Count == 0) return;
        builder.OpenElement(0, "dl");
        builder.AddAttribute(1, "class", "sx-chart-settings");
        foreach (var (name, value) in settings)
        {
            builder.OpenElement(2, "dt");
            builder.AddContent(3, name);
            builder.CloseElement();
            builder.OpenElement(4, "dd");
            builder.AddAttribute(5, "data-setting", name);
            builder.AddContent(6, Format(value));
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>Shows Labels and Data side by side, one row per point; false when there are none.</summary>
    private bool RenderDataTable(RenderTreeBuilder builder)
    {
        var values = (Param("Data") as IEnumerable)?.Cast<object?>().ToList() ?? [];
        var labels = (Param("Labels") as IEnumerable<string>)?.ToList() ?? [];
        var rows = Math.Max(values.Count, labels.Count);
        if (rows == 0) return false;
        builder.OpenElement(0, "table");
        builder.AddAttribute(1, "class", "sx-chart-data");
        for (var i = 0; i < rows; i++)
        {
            builder.OpenElement(2, "tr");
            builder.OpenElement(3, "th");
            builder.AddContent(4, i < labels.Count ? labels[i] : (i + 1).ToString(CultureInfo.InvariantCulture));
            builder.CloseElement();
            builder.OpenElement(5, "td");
            builder.AddContent(6, i < values.Count ? Format(values[i]) : "");
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        return true;
    }

    /// <summary>Shows what the option object or the option JSON carries as a nested list; false when there is nothing to show.</summary>
    private bool RenderOptions(RenderTreeBuilder builder)
    {
        JsonElement? options = null;
        string? error = null;
        if (Param("OptionJson") is string json && !string.IsNullOrWhiteSpace(json))
        {
            try { options = JsonDocument.Parse(json).RootElement; }
            catch (JsonException ex) { error = ex.Message; }
        }
        else if (Param("Options") is { } value)
        {
            try { options = JsonSerializer.SerializeToElement(value, JsonOptions); }
            catch (Exception ex) when (ex is NotSupportedException or JsonException or ArgumentException or InvalidOperationException) { error = ex.Message; }
        }
        if (error is not null)
        {
            builder.OpenElement(0, "pre");
            builder.AddAttribute(1, "class", "sx-chart-options-error");
            builder.AddContent(2, error);
            builder.CloseElement();
        }
        if (options is not { } root) return error is not null;
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "sx-chart-options");
        RenderJson(builder, root);
        builder.CloseElement();
        return true;
    }

    /// <summary>Renders one JSON value: objects as key lists, arrays of plain values on one line, other arrays as item lists (an item of plain values on one line).</summary>
    private static void RenderJson(RenderTreeBuilder builder, JsonElement element)
    {
        builder.OpenRegion(0);
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                builder.OpenElement(0, "ul");
                foreach (var property in element.EnumerateObject())
                {
                    builder.OpenElement(1, "li");
                    builder.OpenElement(2, "span");
                    builder.AddAttribute(3, "class", "sx-chart-key");
                    builder.AddContent(4, property.Name + ": ");
                    builder.CloseElement();
                    RenderJson(builder, property.Value);
                    builder.CloseElement();
                }
                builder.CloseElement();
                break;
            case JsonValueKind.Array:
                var items = element.EnumerateArray().ToList();
                var more = items.Count > MaxItems ? $" … (+{items.Count - MaxItems})" : "";
                if (items.All(IsPlain))
                {
                    builder.AddContent(5, "[" + string.Join(", ", items.Take(MaxItems).Select(Plain)) + "]" + more);
                    break;
                }
                builder.OpenElement(6, "ol");
                foreach (var item in items.Take(MaxItems))
                {
                    builder.OpenElement(7, "li");
                    if (item.ValueKind == JsonValueKind.Array && item.EnumerateArray().All(IsPlain))
                        builder.AddContent(8, "[" + string.Join(", ", item.EnumerateArray().Take(MaxItems).Select(Plain)) + "]");
                    else if (item.ValueKind == JsonValueKind.Object && item.EnumerateObject().All(p => IsPlain(p.Value)))
                        builder.AddContent(8, string.Join(", ", item.EnumerateObject().Select(p => p.Name + ": " + Plain(p.Value))));
                    else
                        RenderJson(builder, item);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddContent(9, more);
                break;
            default:
                builder.AddContent(10, Plain(element));
                break;
        }
        builder.CloseRegion();
    }

    /// <summary>Whether a JSON value is a single value rather than an object or an array.</summary>
    private static bool IsPlain(JsonElement element) => element.ValueKind is not (JsonValueKind.Object or JsonValueKind.Array);

    /// <summary>A plain JSON value as text: strings without quotes.</summary>
    private static string Plain(JsonElement element) =>
        element.ValueKind == JsonValueKind.String ? element.GetString() ?? "" : element.GetRawText();

    /// <summary>A parameter value as text, numbers in the invariant culture.</summary>
    private static string Format(object? value) => value switch
    {
        null => "",
        IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
        IEnumerable list and not string => string.Join(", ", list.Cast<object?>().Select(Format)),
        _ => value.ToString() ?? "",
    };
}

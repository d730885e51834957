/*
 * Stand-in for the library's property inspector: the item, group, type and update-argument
 * types that pages fill, and a component that shows one editor for each item and reports each
 * edit as a PropertyUpdateArgs carrying the value the item's kind hands back: a string from a
 * text box, text area (the multi-line kinds, or a text item whose value spans lines) or select,
 * a bool from a check box, a double from a number box, a DateTime from a date-time box and a
 * List<string> from a list box (comma-separated). A read-only item's editor is disabled and
 * raises nothing.
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPropertyInspector: edits a list of property groups.
/// </summary>
public class SxPropertyInspector : ComponentBase
{
    /// <summary>The groups of items to edit.</summary>
    [Parameter] public List<PropertyResultGroup>? Groups { get; set; }

    /// <summary>Raised with the item's id and its new value on each edit.</summary>
    [Parameter] public EventCallback<PropertyUpdateArgs> OnPropertyUpdate { get; set; }

    /// <summary>Values edited here, by item id, shown until the caller hands in other groups.</summary>
    private readonly Dictionary<string, object?> _edited = new();

    /// <summary>The groups last rendered, to notice when the caller hands in new ones.</summary>
    private List<PropertyResultGroup>? _lastGroups;

    /// <summary>The editor an item kind is shown with.</summary>
    private enum EditorKind { Text, Area, Check, Number, Choice, Date, List }

    /// <summary>Maps each item kind to its editor.</summary>
    private static EditorKind EditorOf(PropertyType type) => type switch
    {
        PropertyType.Boolean or PropertyType.Bool or PropertyType.Switch or PropertyType.Toggle or PropertyType.Checkbox => EditorKind.Check,
        PropertyType.Number or PropertyType.Integer or PropertyType.Int or PropertyType.Int32 => EditorKind.Number,
        PropertyType.Select or PropertyType.Dropdown or PropertyType.DropDown or PropertyType.ComboBox or PropertyType.Combobox
            or PropertyType.Combo or PropertyType.Choice or PropertyType.Selector or PropertyType.Enum or PropertyType.Options => EditorKind.Choice,
        PropertyType.DateTime => EditorKind.Date,
        PropertyType.TextList or PropertyType.List or PropertyType.Array => EditorKind.List,
        PropertyType.TextArea or PropertyType.Textarea or PropertyType.Multiline or PropertyType.MultilineText or PropertyType.LargeText => EditorKind.Area,
        _ => EditorKind.Text,
    };

    /// <inheritdoc />
    protected override void OnParametersSet()
    {
        if (!ReferenceEquals(Groups, _lastGroups)) _edited.Clear();
        _lastGroups = Groups;
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-property-inspector");
        foreach (var group in Groups ?? [])
        {
            builder.OpenElement(2, "section");
            builder.AddAttribute(3, "class", "sx-property-group");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "sx-property-group-title");
            builder.AddContent(6, group.Title);
            builder.CloseElement();
            foreach (var item in group.Properties ?? [])
            {
                builder.OpenElement(7, "label");
                builder.AddAttribute(8, "class", "sx-property-item");
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "sx-property-label");
                builder.AddContent(11, item.Label);
                builder.CloseElement();
                builder.OpenRegion(12);
                BuildEditor(builder, item);
                builder.CloseRegion();
                if (!string.IsNullOrEmpty(item.Hint))
                {
                    builder.OpenElement(13, "small");
                    builder.AddAttribute(14, "class", "sx-property-hint");
                    builder.AddContent(15, item.Hint);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Renders the one editor of an item, disabled when it is read-only; a text item whose starting
    /// value spans lines gets a text area, as a one-line box would drop its line breaks.
    /// </summary>
    private void BuildEditor(RenderTreeBuilder builder, PropertyItem item)
    {
        var kind = EditorOf(item.Type);
        if (kind == EditorKind.Text && item.Value is string text && text.Contains('\n')) kind = EditorKind.Area;
        var value = _edited.TryGetValue(item.Id, out var edited) ? edited : item.Value;
        builder.OpenElement(0, kind switch { EditorKind.Choice => "select", EditorKind.Area => "textarea", _ => "input" });
        builder.AddAttribute(1, "class", "sx-property-editor");
        builder.AddAttribute(2, "data-prop-id", item.Id);
        switch (kind)
        {
            case EditorKind.Check:
                builder.AddAttribute(3, "type", "checkbox");
                builder.AddAttribute(4, "checked", value is true || (value is string s && bool.TryParse(s, out var b) && b));
                break;
            case EditorKind.Number:
                builder.AddAttribute(3, "type", "number");
                builder.AddAttribute(4, "value", Convert.ToString(value, CultureInfo.InvariantCulture));
                if (item.Min is double min) builder.AddAttribute(5, "min", min.ToString(CultureInfo.InvariantCulture));
                if (item.Max is double max) builder.AddAttribute(6, "max", max.ToString(CultureInfo.InvariantCulture));
                if (item.Step is double step) builder.AddAttribute(7, "step", step.ToString(CultureInfo.InvariantCulture));
                break;
            case EditorKind.Date:
                builder.AddAttribute(3, "type", "datetime-local");
                builder.AddAttribute(4, "value", value is DateTime date ? date.ToString("yyyy-MM-ddTHH:mm", CultureInfo.InvariantCulture) : value?.ToString());
                break;
            case EditorKind.List:
                builder.AddAttribute(3, "type", "text");
                builder.AddAttribute(4, "value", value is System.Collections.IEnumerable list and not string
                    ? string.Join(", ", list.Cast<object?>()) : value?.ToString());
                break;
            case EditorKind.Choice or EditorKind.Area:
                builder.AddAttribute(4, "value", value?.ToString());
                break;
            default:
                builder.AddAttribute(3, "type", "text");
                builder.AddAttribute(4, "value", value?.ToString());
                break;
        }
        if (item.IsReadOnly)
            builder.AddAttribute(8, "disabled", true);
        else
            builder.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => EditAsync(item, kind, e.Value)));
        if (kind == EditorKind.Choice)
        {
            foreach (var option in item.Options ?? [])
            {
                builder.OpenElement(10, "option");
                builder.AddAttribute(11, "value", option);
                builder.AddContent(12, option);
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Turns the editor's raw value into the value its kind hands back and raises the update; a
    /// number box that holds no number raises nothing, and an emptied date-time box hands back null.
    /// </summary>
    private async Task EditAsync(PropertyItem item, EditorKind kind, object? raw)
    {
        var text = raw?.ToString() ?? "";
        object? value;
        switch (kind)
        {
            case EditorKind.Check:
                value = raw is bool b ? b : bool.TryParse(text, out var parsed) && parsed;
                break;
            case EditorKind.Number:
                if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) return;
                value = number;
                break;
            case EditorKind.Date:
                if (text.Length == 0) value = null;
                else if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)) value = date;
                else return;
                break;
            case EditorKind.List:
                value = text.Split([',', '\n'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).ToList();
                break;
            default:
                value = text;
                break;
        }
        _edited[item.Id] = value;
        await OnPropertyUpdate.InvokeAsync(new PropertyUpdateArgs { Id = item.Id, Value = value });
    }

    /// <summary>The kinds of editor an item asks for; several names share one editor.</summary>
    public enum PropertyType
    {
        /// <summary>Text box (a text area for the multi-line kinds); hands back a string.</summary>
        String, Text, TextInput, TextBox, Input, TextArea, Textarea, LargeText, Multiline, MultilineText, Color, Template,
        /// <summary>Comma-separated text box; hands back a List of strings.</summary>
        TextList, List, Array,
        /// <summary>Check box; hands back a bool.</summary>
        Boolean, Bool, Switch, Toggle, Checkbox,
        /// <summary>Number box; hands back a double.</summary>
        Number, Integer, Int, Int32,
        /// <summary>Select of the item's options; hands back the chosen string.</summary>
        Select, Dropdown, DropDown, ComboBox, Combobox, Combo, Choice, Selector, Enum, Options,
        /// <summary>Date-time box; hands back a DateTime.</summary>
        DateTime,
    }

    /// <summary>One editable property.</summary>
    public class PropertyItem
    {
        /// <summary>The id the update reports.</summary>
        public string Id { get; set; } = "";
        /// <summary>The label shown beside the editor.</summary>
        public string Label { get; set; } = "";
        /// <summary>The editor kind.</summary>
        public PropertyType Type { get; set; }
        /// <summary>The value the editor starts from.</summary>
        public object? Value { get; set; }
        /// <summary>The choices of a select.</summary>
        public List<string>? Options { get; set; }
        /// <summary>A short help text.</summary>
        public string? Hint { get; set; }
        /// <summary>A read-only item is shown and can't be edited.</summary>
        public bool IsReadOnly { get; set; }
        /// <summary>A longer description.</summary>
        public string? Description { get; set; }
        /// <summary>The group name the item belongs to.</summary>
        public string? Group { get; set; }
        /// <summary>Lowest number.</summary>
        public double? Min { get; set; }
        /// <summary>Highest number.</summary>
        public double? Max { get; set; }
        /// <summary>Number step.</summary>
        public double? Step { get; set; }
    }

    /// <summary>A titled group of properties.</summary>
    public class PropertyResultGroup
    {
        /// <summary>The group's title.</summary>
        public string Title { get; set; } = "";
        /// <summary>The group's items.</summary>
        public List<PropertyItem> Properties { get; set; } = new();
    }

    /// <summary>One edit: the item's id and its new value.</summary>
    public class PropertyUpdateArgs
    {
        /// <summary>The edited item's id.</summary>
        public string Id { get; set; } = "";
        /// <summary>The new value: bool, double, string or DateTime by the item's kind.</summary>
        public object? Value { get; set; }
    }
}

/*
 * Stand-in for the library's property inspector: the item, group, type and update-argument
 * types that pages fill, and a component that shows one editor for each item and reports each
 * edit as a PropertyUpdateArgs carrying the value the item's kind hands back.
 */
using System.Globalization;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPropertyInspector: edits a list of property groups.
/// </summary>
public class SxPropertyInspector : ComponentBase
{
    /// <summary>The kinds of editor an item asks for; several names share one editor.</summary>
    public enum PropertyType
    {
        /// <summary>Text box.</summary>
        String, Text, TextInput, TextBox, Input, TextArea, Textarea, TextList, LargeText, Multiline, MultilineText,
        /// <summary>Check box.</summary>
        Boolean, Bool, Switch, Toggle, Checkbox,
        /// <summary>Number box.</summary>
        Number, Integer, Int, Int32,
        /// <summary>Select of the item's options.</summary>
        Select, Dropdown, DropDown, ComboBox, Combobox, Combo, Choice, Selector, Enum, Options, List,
        /// <summary>Date-time box.</summary>
        DateTime,
        /// <summary>Shown as text.</summary>
        Color, Array, Template,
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

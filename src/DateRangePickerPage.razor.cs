/*
 * Builds a gallery page for the date range picker: a page header above a playground that gets live
 * render fragments, generated snippets, property inspector groups and an update callback. The
 * fields hold the picker's current settings. OnInitialized fills the inspector groups from the
 * fields' starting values and then computes the snippet. Each inspector edit goes to HandleUpdate,
 * which writes one field and rebuilds the snippet. The render fragments read the fields each time
 * they run, so the preview and the code text follow the same state.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using System.Collections.Generic;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxDateRangePicker")]
public class DateRangePickerPage : ComponentBase
{
    /// <summary>
    /// The default range runs from seven days before today through today. It is taken once, when
    /// the page instance is created, not again on later renders.
    /// </summary>
    private DateTime? _startValue = DateTime.Today.AddDays(-7);
    private DateTime? _endValue = DateTime.Today;
        private string _label = "有效期";
    private bool _disabled;

    // Core Properties
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized. HandleUpdate changes the backing fields, not the Value entries
    /// stored here.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    // Snippets
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diffing can match frames across renders. The
    /// nested fragments keep counting upward instead of starting again at zero.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDateRangePicker 日期范围选择");
        builder.AddComponentParameter(2, "Description", "用于选取一段时间的开始日期和结束日期。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxDateRangePicker");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These snippet strings are passed by value on each render, so a new render after
                // UpdateSnippets is what shows the edited text.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. That re-render pushes the new fields and snippet
                // into the playground.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // The Id strings here must match the case labels in HandleUpdate, or edits to that
        // property are silently ignored.
        _inspectorGroups = new()
        {
            new() { Title = "配置", Properties = new()
            {
                new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                new() { Id = "startValue", Label = "开始日期 (StartValue)", Type = SxPropertyInspector.PropertyType.DateTime, Value = _startValue },
                new() { Id = "endValue", Label = "结束日期 (EndValue)", Type = SxPropertyInspector.PropertyType.DateTime, Value = _endValue },
                new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
            }},
            new() { Title = "基础属性 (继承)", Properties = new()
            {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint="Inspector does not support dictionary editing." },
            }}
        };
        // Without this call _currentCode would stay empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, and UpdateSnippets then leaves the attribute
            // out.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // The as-cast gives null for null or for any value that is not a DateTime, which
            // clears that end of the range.
            case "startValue": _startValue = args.Value as DateTime?; break;
            case "endValue": _endValue = args.Value as DateTime?; break;
            // A null value is treated as false. A non-null value that is not a bool makes the cast
            // throw.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The getter builds a new delegate on each access, and the delegate reads the fields only when
    /// it runs, so the preview always shows the latest settings.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.FitNormal);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxDateRangePicker>(26);
            artboard.AddComponentParameter(27, "StartValue", _startValue);
            artboard.AddComponentParameter(28, "EndValue", _endValue);
            artboard.AddComponentParameter(29, "Label", _label);
            artboard.AddComponentParameter(30, "Disabled", _disabled);
            artboard.AddComponentParameter(31, "Id", _id);
            artboard.AddComponentParameter(32, "Class", _class);
            artboard.AddComponentParameter(33, "Style", _style);
            artboard.AddComponentParameter(34, "Title", _title);
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two example scenarios vertically, each pairing a live effect with its fixed code
    /// text.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(35);
        builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(37, "Gap", ControlSize.Lg);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(39);
            stack.AddComponentParameter(40, "Title", "默认用法");
            stack.AddComponentParameter(41, "Effect", RenderDefault);
            stack.AddComponentParameter(42, "Code", _defaultCode);
            stack.AddComponentParameter(43, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(44, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(45);
            stack.AddComponentParameter(46, "Title", "预设范围");
            stack.AddComponentParameter(47, "Effect", RenderPresetRange);
            stack.AddComponentParameter(48, "Code", _presetRangeCode);
            stack.AddComponentParameter(49, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Raw string literal. Trim removes any leading or trailing whitespace left around the markup.
    /// </summary>
    private readonly string _defaultCode = """
        <SxDateRangePicker Label="有效期"
                           @bind-StartValue="_start"
                           @bind-EndValue="_end" />
        """.Trim();

    private readonly string _presetRangeCode = """
        <SxDateRangePicker Label="周期" StartValue="_start" EndValue="_end" />
        """.Trim();

    /// <summary>
    /// Passes only a label, so this picker starts with whatever range the component itself defaults
    /// to.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxDateRangePicker>(50);
        builder.AddComponentParameter(51, "Label", "有效期");
        builder.CloseComponent();
    };

    private RenderFragment RenderPresetRange => builder =>
    {
        builder.OpenComponent<SxDateRangePicker>(52);
        builder.AddComponentParameter(53, "Label", "周期");
        // Shares the inspector-edited fields, so changing the dates in the panel also changes this
        // scenario.
        builder.AddComponentParameter(54, "StartValue", _startValue);
        builder.AddComponentParameter(55, "EndValue", _endValue);
        builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        // The HTML preview is always empty and the config preview is always this fixed message.
        // Only the Razor code varies.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // Each fragment starts with a space or is empty, so joining them gives single spaces
        // between attributes. Dates are written as year-month-day only, so any time of day is
        // dropped.
        string startStr = _startValue.HasValue ? $" StartValue=\"@(new DateTime({_startValue.Value.Year}, {_startValue.Value.Month}, {_startValue.Value.Day}))\"" : "";
        string endStr = _endValue.HasValue ? $" EndValue=\"@(new DateTime({_endValue.Value.Year}, {_endValue.Value.Month}, {_endValue.Value.Day}))\"" : "";
        // With the initial state (a label, both dates, not disabled, empty basic attributes) the
        // output is the tag with StartValue, EndValue and Label only.
        string labelStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string disabledStr = _disabled ? " Disabled=\"true\"" : "";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // Attributes always appear in this fixed order, whatever order the edits were made in.
        _currentCode = $"<SxDateRangePicker{startStr}{endStr}{labelStr}{disabledStr}{idStr}{classStr}{styleStr}{titleStr} />";
    }
}

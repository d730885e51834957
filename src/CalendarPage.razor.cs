/*
 * Builds a demo page for a date picker: a header, then a playground that receives a sample, a live
 * preview, a generated code snippet and a property inspector. The inspector groups are built once
 * in OnInitialized from the current field values. Each edit arrives in HandleUpdate, which writes
 * the matching field and rebuilds the snippet. The following render passes the new fields to the
 * preview calendar. The selected date is one field shared by the sample and the preview, so
 * picking a date in either changes both.
 */
namespace BrinoRex.Workbench.Pages;

using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using SxPropertyInspectorItem = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem;
using SxPropertyInspectorGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using SxPropertyInspectorType = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType;
using SxPropertyInspectorArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;


[Route("/components/SxCalendar")]
public class CalendarPage : ComponentBase
{
    /// <summary>
    /// Selected date, written by the ValueChanged callbacks of both calendars; neither the
    /// inspector nor the snippet shows it.
    /// </summary>
    DateTime? _value = DateTime.Today;
    /// <summary>
    /// Default range is one week either side of today, e.g. today plus or minus 7 days, fixed when
    /// the page object is created.
    /// </summary>
    DateTime? _min = DateTime.Today.AddDays(-7);
    DateTime? _max = DateTime.Today.AddDays(7);
    private bool _disabled = false;
    private bool _readonly = false;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Filled in OnInitialized; its items take the field values of that moment and are never
    /// rebuilt, since only the fields change afterwards.
    /// </summary>
    private List<SxPropertyInspectorGroup> _inspectorGroups = new();
    
    /// <summary>
    /// Passed to the playground as plain strings at render time, so UpdateSnippets must run before
    /// a render for a change to appear.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed code shown beside the default sample; unlike _currentCode, it ignores inspector
    /// settings.
    /// </summary>
    private readonly string _defaultCode = """
        <SxCalendar @bind-Value="_value" />
        """.Trim();

    /// <summary>
    /// Sequence numbers are literal constants so the renderer can match frames between renders; a
    /// new parameter needs a number not already used in the same builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxCalendar (日历面板)");
        __builder.AddComponentParameter(2, "Description", "完整的日历展示与选择面板。遵循 Fluent UI Blazor API 规格。");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxCalendar");
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, Blazor re-renders
                // the page after HandleUpdate returns, which carries the new fields to the preview
                // and snippet.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspectorArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Dates are shown as yyyy-MM-dd text and a null limit as an empty string, which ParseDate
        // later turns back into null.
        _inspectorGroups = new List<SxPropertyInspectorGroup>
        {
            new() 
            { 
                Title = "配置", 
                Properties = new List<SxPropertyInspectorItem>
                {
                    new() { Id = "disabled", Label = "禁用", Type = SxPropertyInspectorType.Boolean, Value = _disabled },
                    new() { Id = "readonly", Label = "只读", Type = SxPropertyInspectorType.Boolean, Value = _readonly },
                    new() { Id = "min", Label = "最小日期 (Min)", Type = SxPropertyInspectorType.String, Value = _min?.ToString("yyyy-MM-dd") ?? "" },
                    new() { Id = "max", Label = "最大日期 (Max)", Type = SxPropertyInspectorType.String, Value = _max?.ToString("yyyy-MM-dd") ?? "" },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspectorItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspectorType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspectorType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspectorType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspectorType.String, Value = _title },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspectorType.String, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspectorType.String, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspectorType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        
        // Without this call, the first render would show empty code, because snippets are
        // otherwise built only after an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids without a case fall through the switch unchanged, but the snippet is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspectorArgs args)
    {
        switch (args.Id)
        {
            // A null value counts as false; a non-null value must be a bool, or the cast throws.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readonly": _readonly = (bool)(args.Value ?? false); break;
            // Blank or unparsable text such as "abc" yields null, which removes Min from both the
            // preview and the snippet; Min is not checked against Max here.
            case "min": _min = ParseDate(args.Value?.ToString()); break;
            case "max": _max = ParseDate(args.Value?.ToString()); break;
            
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: Value plus ValueChanged form a hand-written two-way binding to _value.
    /// </summary>
    RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Preview);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxCalendar>(3);
            artboard.AddComponentParameter(4, "Disabled", _disabled);
            artboard.AddComponentParameter(5, "ReadOnly", _readonly);
            artboard.AddComponentParameter(6, "Min", _min);
            artboard.AddComponentParameter(7, "Max", _max);
            artboard.AddComponentParameter(8, "Id", _id);
            artboard.AddComponentParameter(9, "Class", _class);
            artboard.AddComponentParameter(10, "Style", _style);
            artboard.AddComponentParameter(11, "Title", _title);
            artboard.AddComponentParameter(12, "Value", _value);
            // The new date goes to the shared field, and the re-render that follows updates the
            // sample's text as well.
            artboard.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { _value = value; }));
            artboard.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Holds a single scenario, whose code text is the fixed _defaultCode.
    /// </summary>
    RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "默认用法");
            stack.AddComponentParameter(6, "Effect", RenderDefault);
            stack.AddComponentParameter(7, "Code", _defaultCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Sample calendar with a caption showing the chosen date as a culture-dependent short date, or
    /// the fallback text when none is set.
    /// </summary>
    RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-calendar-card");
        __builder.OpenComponent<SxCalendar>(2);
        __builder.AddComponentParameter(3, "Value", _value);
        __builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { _value = value; }));
        __builder.CloseComponent();
        __builder.OpenComponent<SxTypography>(5);
        __builder.AddComponentParameter(6, "Variant", TypographyVariant.Detail);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(typography =>
        {
            typography.AddMarkupContent(8, "选中日期: ");
            typography.AddContent(9, _value?.ToShortDateString() ?? "无");
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private void UpdateSnippets()
    {
        // Neither preview is generated for this component, so both are reset to fixed values on
        // every call.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";
        
        string disabledStr = _disabled ? " Disabled=\"true\"" : "";
        string readonlyStr = _readonly ? " ReadOnly=\"true\"" : "";
        // A DateTime parameter takes a C# expression, so the date is written as a DateTime
        // constructor call holding its year, month and day.
        string minStr = _min.HasValue ? $" Min=\"@(new DateTime({_min.Value.Year}, {_min.Value.Month}, {_min.Value.Day}))\"" : "";
        string maxStr = _max.HasValue ? $" Max=\"@(new DateTime({_max.Value.Year}, {_max.Value.Month}, {_max.Value.Day}))\"" : "";
        // Text goes in exactly as typed; an empty string and null both drop the attribute.
        string idStr = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        string classStr = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";
        
        _currentCode = $"<SxCalendar @bind-Value=\"_value\"{disabledStr}{readonlyStr}{minStr}{maxStr}{idStr}{classStr}{styleStr}{titleStr} />";
    }

    private static DateTime? ParseDate(string? input)
    {
        // Whitespace-only input means no limit; TryParse uses the current culture and returns null
        // on failure instead of throwing.
        if (string.IsNullOrWhiteSpace(input)) return null;
        return DateTime.TryParse(input, out var dt) ? dt : null;
    }
}

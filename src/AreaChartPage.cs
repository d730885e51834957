/*
 * Defines a routed showcase page for the area chart: a playground that shows a live, resizable
 * preview, a property inspector, generated markup and a JSON config, next to three fixed example
 * scenarios. The fields hold the single editable chart state. OnInitialized seeds the inspector
 * from that state and fills the text panes. Each inspector edit goes through HandleUpdate, which
 * writes one field and then calls UpdateSnippets again. The preview fragment and the text panes
 * read the same fields, so after each edit they show the same values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAreaChart")]
public class AreaChartPage : ComponentBase
{
    /// <summary>
    /// Starting series values; the inspector shows them as "820, 932, 901, ..." and the basic
    /// example draws this array too, so data edits also change that scenario.
    /// </summary>
    private double[] _data = new[] { 820d, 932d, 901d, 934d, 1290d, 1330d, 1320d };
    private string[] _labels = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
    private bool _smooth = true;
    private bool _showSymbol = false;
    /// <summary>
    /// Opacity 0.7 is also the fallback in HandleUpdate and the baseline UpdateSnippets compares
    /// against when it decides whether to write AreaOpacity.
    /// </summary>
    private double _areaOpacity = 0.7;
    private string _id = "";
    private string _class = "";
    /// <summary>
    /// Style appears only in the generated markup; the live preview always passes its own full-size
    /// style.
    /// </summary>
    private string _style = "";
    private string _title = "";
    private bool _disabled = false;
    /// <summary>
    /// Built once in OnInitialized; later edits change the fields, not the Value entries stored
    /// here.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Never reassigned, so the playground always labels the current code as razor.
    /// </summary>
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The text below is shown as example code next to the matching rendered scenario; it is not
    /// compiled or run.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxAreaChart Data=""@data"" Labels=""@labels"" />

@code {
    private double[] data = new[] { 820d, 932d, 901d, 934d, 1290d, 1330d, 1320d };
    private string[] labels = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"", ""Sat"", ""Sun"" };
}";

    private readonly string _blazorSmoothCode = @"<SxAreaChart Options=""@smoothOptions"" />

@code {
    private object smoothOptions = new {
        xAxis = new { type = ""category"", boundaryGap = false, data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"", ""Sat"", ""Sun"" } },
        yAxis = new { type = ""value"" },
        series = new[] { new { type = ""line"", smooth = true, areaStyle = new { opacity = 0.3 }, data = new[] { 120, 200, 150, 80, 70, 110, 130 } } }
    };
}";
    private readonly string _blazorStackedCode = @"<SxAreaChart Options=""@stackedOptions"" />

@code {
    private object stackedOptions = new {
        xAxis = new { type = ""category"", boundaryGap = false, data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"", ""Sat"", ""Sun"" } },
        yAxis = new { type = ""value"" },
        series = new[] {
            new { name = ""Email"", type = ""line"", stack = ""Total"", areaStyle = new { }, data = new[] { 120, 132, 101, 134, 90, 230, 210 } },
            new { name = ""Video"", type = ""line"", stack = ""Total"", areaStyle = new { }, data = new[] { 220, 182, 191, 234, 290, 330, 310 } }
        }
    };
}";

    /// <summary>
    /// Builds the page tree by hand. Each frame's sequence number has to stay fixed per call site
    /// so that Blazor's diffing matches frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxAreaChart 面积图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的面积图组件，适用于展示数据的趋势和累积变化。面积图通过填充折线下方区域来强调数据的总量变化。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxAreaChart");
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so Blazor re-renders the
                // page after HandleUpdate returns and the new snippet fields reach the playground.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render. It turns each field into an inspector entry whose Id matches a
    /// case in HandleUpdate.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new() { Title = "面积图属性", Properties = new() {
                new() { Id = "data", Label = "Data (逗号分隔)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _data) },
                new() { Id = "labels", Label = "Labels (逗号分隔)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _labels) },
                new() { Id = "smooth", Label = "Smooth", Type = SxPropertyInspector.PropertyType.Boolean, Value = _smooth },
                new() { Id = "showSymbol", Label = "ShowSymbol", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showSymbol },
                new() { Id = "areaOpacity", Label = "AreaOpacity", Type = SxPropertyInspector.PropertyType.String, Value = _areaOpacity.ToString() },
            }},
            new() { Title = "图表通用属性", Properties = new() {
                new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
            }},
            new() { Title = "通用属性", Properties = new() {
                new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
            }},
        };
        // Fills the code and config panes so they are not empty on the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector Id to one field. An Id with no case changes nothing, but the snippets are
    /// still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Bad numbers become 0 rather than being dropped, so "1, x, 3" gives [1, 0, 3] and
            // keeps its positions lined up with the labels.
            case "data": _data = ParseDoubles(args.Value?.ToString()); break;
            case "labels": _labels = ParseStrings(args.Value?.ToString()); break;
            // A value that is not a bool leaves the current flag unchanged.
            case "smooth": if (args.Value is bool bSmooth) _smooth = bSmooth; break;
            case "showSymbol": if (args.Value is bool bSym) _showSymbol = bSym; break;
            // Text that does not parse, such as "abc", resets opacity to 0.7 rather than keeping
            // the previous value.
            case "areaOpacity": _areaOpacity = double.TryParse(args.Value?.ToString(), out var op) ? op : 0.7; break;
            // A null value is stored as an empty string, so later IsNullOrEmpty checks only have
            // to handle one case.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            case "disabled": if (args.Value is bool bd) _disabled = bd; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: the chart sits in a resizable artboard, 600 by 320 at the start and never
    /// smaller than 50 by 50, and Fit mode scales the chart to the artboard.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "DefaultWidth", 600d);
        __builder.AddComponentParameter(25, "DefaultHeight", 320d);
        __builder.AddComponentParameter(26, "MinWidth", 50d);
        __builder.AddComponentParameter(27, "MinHeight", 50d);
        __builder.AddComponentParameter(28, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(29, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxAreaChart>(30);
            __builder2.AddComponentParameter(31, "Data", _data);
            __builder2.AddComponentParameter(32, "Labels", _labels);
            __builder2.AddComponentParameter(33, "Smooth", _smooth);
            __builder2.AddComponentParameter(34, "ShowSymbol", _showSymbol);
            __builder2.AddComponentParameter(35, "AreaOpacity", _areaOpacity);
            // An empty Id, Class or Title is passed as null so the chart gets no empty attribute.
            __builder2.AddComponentParameter(36, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddComponentParameter(37, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // A fixed full-size style lets the chart track the artboard's size; the user's _style
            // is not used here.
            __builder2.AddComponentParameter(38, "Style", "width: 100%; height: 100%;");
            __builder2.AddComponentParameter(39, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddComponentParameter(40, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the three scenarios vertically. Each scenario pairs a rendered effect with its
    /// display code string.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(41);
        __builder.AddComponentParameter(42, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(43, "Gap", ControlSize.Lg);
        __builder.AddAttribute(44, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(45);
            __builder2.AddComponentParameter(46, "Title", "基础面积图");
            __builder2.AddComponentParameter(47, "Effect", RenderBasicEffect);
            __builder2.AddComponentParameter(48, "Code", _blazorBasicCode);
            __builder2.AddComponentParameter(49, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(50, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(51);
            __builder2.AddComponentParameter(52, "Title", "平滑面积图");
            __builder2.AddComponentParameter(53, "Effect", RenderSmoothEffect);
            __builder2.AddComponentParameter(54, "Code", _blazorSmoothCode);
            __builder2.AddComponentParameter(55, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(56, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(57);
            __builder2.AddComponentParameter(58, "Title", "堆叠面积图");
            __builder2.AddComponentParameter(59, "Effect", RenderStackedEffect);
            __builder2.AddComponentParameter(60, "Code", _blazorStackedCode);
            __builder2.AddComponentParameter(61, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the page's live _data and _labels, so this example follows the inspector edits.
    /// </summary>
    private RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(62, "div");
        __builder.AddAttribute(63, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxAreaChart>(64);
        __builder.AddComponentParameter(65, "Data", _data);
        __builder.AddComponentParameter(66, "Labels", _labels);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderSmoothEffect => __builder =>
    {
        // A new options object is built each time the fragment renders. The values are fixed, so
        // the drawn chart never changes.
        var basicOptions = new
        {
            xAxis = new { type = "category", boundaryGap = false, data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            yAxis = new { type = "value" },
            series = new[] 
            { 
                new { type = "line", smooth = true, areaStyle = new { opacity = 0.3 }, data = new[] { 120, 200, 150, 80, 70, 110, 130 } } 
            }
        };
        __builder.OpenElement(67, "div");
        __builder.AddAttribute(68, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxAreaChart>(69);
        __builder.AddComponentParameter(70, "Options", basicOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderStackedEffect => __builder =>
    {
        // Both series share stack "Total", so Video's area is drawn on top of Email's. For Monday,
        // the top of the stack is 120 + 220 = 340.
        var stackedOptions = new
        {
            tooltip = new { trigger = "axis" },
            legend = new { data = new[] { "Email", "Video" } },
            xAxis = new { type = "category", boundaryGap = false, data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            yAxis = new { type = "value" },
            series = new object[] 
            { 
                new { name = "Email", type = "line", stack = "Total", areaStyle = new { }, data = new[] { 120, 132, 101, 134, 90, 230, 210 } },
                new { name = "Video", type = "line", stack = "Total", areaStyle = new { }, data = new[] { 220, 182, 191, 234, 290, 330, 310 } }
            }
        };
        __builder.OpenElement(71, "div");
        __builder.AddAttribute(72, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxAreaChart>(73);
        __builder.AddComponentParameter(74, "Options", stackedOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the three text panes from the current fields. The config JSON holds only the
    /// chart-specific values, not id, class, style, title or disabled.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
        _configSnippet = JsonSerializer.Serialize(new { Data = _data, Labels = _labels, Smooth = _smooth, ShowSymbol = _showSymbol, AreaOpacity = _areaOpacity }, new JsonSerializerOptions { WriteIndented = true });
        var attrs = new List<string>();
        // Data and Labels are written as references to fields, not as literal values, and are left
        // out when the arrays are empty.
        if (_data.Length > 0) attrs.Add("Data=\"@_data\"");
        if (_labels.Length > 0) attrs.Add("Labels=\"@_labels\"");
        // Smooth is written only when false and ShowSymbol only when true, that is, only when they
        // differ from this page's starting values.
        if (!_smooth) attrs.Add("Smooth=\"false\"");
        if (_showSymbol) attrs.Add("ShowSymbol=\"true\"");
        // The 0.01 tolerance ignores tiny drift: 0.705 is left out, while 0.75 gives
        // AreaOpacity="0.75".
        if (Math.Abs(_areaOpacity - 0.7) > 0.01) attrs.Add(FormattableString.Invariant($"AreaOpacity=\"{_areaOpacity}\""));
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");
        // Attributes are joined in the order they were added, which keeps the output stable from
        // one edit to the next.
        _currentCode = $"<SxAreaChart {string.Join(" ", attrs)} />";
    }

    /// <summary>
    /// Null, empty or blank input gives an empty array, so the preview gets no data rather than a
    /// single zero.
    /// </summary>
    private static double[] ParseDoubles(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<double>();
        // RemoveEmptyEntries drops only truly empty pieces. A piece that is only spaces, as in "1,
        // ,2", trims to empty, fails to parse and becomes 0, giving [1, 0, 2].
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => double.TryParse(x.Trim(), out var val) ? val : 0).ToArray();
    }
    private static string[] ParseStrings(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<string>();
        // Labels are trimmed but kept even when blank, so "a, ,b" gives three labels, the middle
        // one empty. That keeps the label count equal to the parsed data count for the same comma
        // layout.
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
    }
}

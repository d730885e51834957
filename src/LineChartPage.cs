/*
 * Runs a gallery page for the line chart, with a live preview, an inspector panel, six fixed
 * scenarios and generated markup. The private fields are the single source of state. OnInitialized
 * copies them into the inspector groups and builds the first snippet. After that, each inspector
 * edit goes through HandleUpdate, which writes one field and rebuilds the snippet. BuildRenderTree
 * then passes the updated fields and snippet to the playground. The preview, and the scenarios
 * that use _data and _labels, read the fields again each time they render, so edits show up in
 * them without any extra wiring.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Linq;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxLineChart")]
public class LineChartPage : ComponentBase
{
    /// <summary>
    /// Seven points paired index by index with the seven labels below. ParseDoubles and
    /// ParseStrings replace either array independently, so the two lengths can differ after an
    /// edit.
    /// </summary>
    private double[] _data = { 120, 220, 150, 300, 180, 240, 260 };
    private string[] _labels = { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
    private bool _smooth = false;
    private bool _showSymbol = true;
    /// <summary>
    /// These two initial values, 4 and 2, are also the values UpdateSnippets treats as defaults and
    /// leaves out of the generated markup. The null fallbacks in HandleUpdate use the same numbers.
    /// </summary>
    private int _symbolSize = 4;
    private int _lineWidth = 2;
    private bool _areaStyle = false;
    private string _chartTitle = "";
    private bool _disabled = false;
    private string _id = "";
    private string _class = "sx-line-chart-preview";
    /// <summary>
    /// Reaches only the inspector and the generated code. RenderBlazor always gives the chart a
    /// fixed full-size style so that it fills the artboard.
    /// </summary>
    private string _style = "height: 280px;";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. Each item Id must match a case label in HandleUpdate, or edits
    /// to that item change no field.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    /// <summary>
    /// Never reassigned, so the HTML tab always shows this placeholder.
    /// </summary>
    private string _htmlSnippet = "<!-- HTML preview not available for SxLineChart -->";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Sequence numbers are fixed literals, which lets the diff match frames between renders.
    /// Inside a nested RenderFragment the numbering runs on within that fragment's own builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxLineChart 折线图");
        builder.AddComponentParameter(2, "Description", "轻量折线图封装，基于 ECharts。支持便捷参数和 Options 扩展配置。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxLineChart");
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // The snippet strings are read at render time. UpdateSnippets must therefore run
                // before the render that follows an edit, which HandleUpdate does by calling it
                // last.
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Created with this component as receiver. After HandleUpdate returns,
                // ComponentBase re-renders the page, so the handler needs no StateHasChanged call
                // of its own.
                box.AddComponentParameter(21, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each inspector item is seeded from the matching field's current value. The Data and Labels
    /// items are joined with ", ", so the initial text is "120, 220, 150, 300, 180, 240, 260".
    /// HandleUpdate later splits that text back into an array.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "便捷参数 (Convenience)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "smooth", Label = "Smooth", Type = SxPropertyInspector.PropertyType.Boolean, Value = _smooth },
                    new() { Id = "showSymbol", Label = "ShowSymbol", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showSymbol },
                    new() { Id = "symbolSize", Label = "SymbolSize", Type = SxPropertyInspector.PropertyType.Number, Value = _symbolSize },
                    new() { Id = "lineWidth", Label = "LineWidth", Type = SxPropertyInspector.PropertyType.Number, Value = _lineWidth },
                    new() { Id = "areaStyle", Label = "AreaStyle", Type = SxPropertyInspector.PropertyType.Boolean, Value = _areaStyle },
                    new() { Id = "chartTitle", Label = "ChartTitle", Type = SxPropertyInspector.PropertyType.Text, Value = _chartTitle },
                }
            },
            new()
            {
                Title = "数据配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "data", Label = "Data (comma)", Type = SxPropertyInspector.PropertyType.Text, Value = string.Join(", ", _data) },
                    new() { Id = "labels", Label = "Labels (comma)", Type = SxPropertyInspector.PropertyType.Text, Value = string.Join(", ", _labels) },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                }
            }
        };

        // Without this call _currentCode stays empty until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector change by Id, then always regenerates the snippets, even for an
    /// unknown Id. Null values fall back to each field's initial value. The exception is style,
    /// which falls back to "height: 280px;". The boolean cases unbox directly, so a non-bool value
    /// throws InvalidCastException. Convert.ToInt32 rounds fractional numbers to even: 4.5 becomes
    /// 4 and 5.5 becomes 6. It throws FormatException on non-numeric text.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "smooth": _smooth = (bool)(args.Value ?? false); break;
            case "showSymbol": _showSymbol = (bool)(args.Value ?? true); break;
            case "symbolSize": _symbolSize = System.Convert.ToInt32(args.Value ?? 4); break;
            case "lineWidth": _lineWidth = System.Convert.ToInt32(args.Value ?? 2); break;
            case "areaStyle": _areaStyle = (bool)(args.Value ?? false); break;
            case "chartTitle": _chartTitle = args.Value?.ToString() ?? ""; break;
            // An empty or blank text gives an empty array. UpdateSnippets then leaves Data out of
            // the generated markup.
            case "data": _data = ParseDoubles(args.Value?.ToString()); break;
            case "labels": _labels = ParseStrings(args.Value?.ToString()); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? "height: 280px;"; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// A fresh fragment is created on each access, so every render reads the latest fields. The
    /// artboard starts at 600 by 320, cannot shrink below 50 in either direction, and stretches its
    /// content.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "DefaultWidth", 600d);
        builder.AddComponentParameter(2, "DefaultHeight", 320d);
        builder.AddComponentParameter(3, "MinWidth", 50d);
        builder.AddComponentParameter(4, "MinHeight", 50d);
        builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Stretch);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxLineChart>(7);
            artboard.AddComponentParameter(8, "Data", _data);
            artboard.AddComponentParameter(9, "Labels", _labels);
            artboard.AddComponentParameter(10, "Smooth", _smooth);
            artboard.AddComponentParameter(11, "ShowSymbol", _showSymbol);
            artboard.AddComponentParameter(12, "SymbolSize", _symbolSize);
            artboard.AddComponentParameter(13, "LineWidth", _lineWidth);
            artboard.AddComponentParameter(14, "AreaStyle", _areaStyle);
            artboard.AddComponentParameter(15, "ChartTitle", _chartTitle);
            artboard.AddComponentParameter(16, "Disabled", _disabled);
            artboard.AddComponentParameter(17, "Id", _id);
            artboard.AddComponentParameter(18, "Class", _class);
            // The chart gets a fixed full-size style instead of _style, so its height follows the
            // artboard as the user drags it.
            artboard.AddComponentParameter(19, "Style", "width: 100%; height: 100%;");
            artboard.AddComponentParameter(20, "Title", _title);
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks six scenario groups vertically. Each group pairs a live Effect fragment with a fixed
    /// code string. The code text never changes, while the Basic, Smooth and Advanced effects read
    /// _data and _labels and so follow inspector edits.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "默认用法");
            stack.AddComponentParameter(6, "Effect", RenderBlazorBasicEffect);
            stack.AddComponentParameter(7, "Code", _blazorBasicCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(9);
            stack.AddComponentParameter(10, "Title", "平滑曲线与面积图");
            stack.AddComponentParameter(11, "Effect", RenderBlazorSmoothEffect);
            stack.AddComponentParameter(12, "Code", _blazorSmoothCode);
            stack.AddComponentParameter(13, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(14);
            stack.AddComponentParameter(15, "Title", "阶梯折线图");
            stack.AddComponentParameter(16, "Effect", RenderBlazorStepEffect);
            stack.AddComponentParameter(17, "Code", _blazorStepCode);
            stack.AddComponentParameter(18, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(19);
            stack.AddComponentParameter(20, "Title", "多系列折线图");
            stack.AddComponentParameter(21, "Effect", RenderBlazorMultiSeriesEffect);
            stack.AddComponentParameter(22, "Code", _blazorMultiSeriesCode);
            stack.AddComponentParameter(23, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(24);
            stack.AddComponentParameter(25, "Title", "堆叠折线图");
            stack.AddComponentParameter(26, "Effect", RenderBlazorStackedEffect);
            stack.AddComponentParameter(27, "Code", _blazorStackedCode);
            stack.AddComponentParameter(28, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(29);
            stack.AddComponentParameter(30, "Title", "高级配置 (Options 扩展)");
            stack.AddComponentParameter(31, "Effect", RenderBlazorAdvancedEffect);
            stack.AddComponentParameter(32, "Code", _blazorAdvancedCode);
            stack.AddComponentParameter(33, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // === 场景渲染 ===
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-line-chart-wrapper");
        builder.OpenComponent<SxLineChart>(2);
        builder.AddComponentParameter(3, "Data", _data);
        builder.AddComponentParameter(4, "Labels", _labels);
        builder.AddComponentParameter(5, "ChartTitle", "基础折线图");
        builder.AddComponentParameter(6, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Two charts share the row through flex: 1. Both use the same live data. The second one adds
    /// AreaStyle on top of Smooth.
    /// </summary>
    private RenderFragment RenderBlazorSmoothEffect => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(5, "div");
            stack.AddAttribute(6, "class", "sx-line-chart-wrapper");
            stack.AddAttribute(7, "style", "flex: 1;");
            stack.OpenComponent<SxLineChart>(8);
            stack.AddComponentParameter(9, "Data", _data);
            stack.AddComponentParameter(10, "Labels", _labels);
            stack.AddComponentParameter(11, "Smooth", true);
            stack.AddComponentParameter(12, "ChartTitle", "平滑曲线");
            stack.AddComponentParameter(13, "Class", "sx-line-chart-preview");
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(14, "div");
            stack.AddAttribute(15, "class", "sx-line-chart-wrapper");
            stack.AddAttribute(16, "style", "flex: 1;");
            stack.OpenComponent<SxLineChart>(17);
            stack.AddComponentParameter(18, "Data", _data);
            stack.AddComponentParameter(19, "Labels", _labels);
            stack.AddComponentParameter(20, "Smooth", true);
            stack.AddComponentParameter(21, "AreaStyle", true);
            stack.AddComponentParameter(22, "ChartTitle", "面积图");
            stack.AddComponentParameter(23, "Class", "sx-line-chart-preview");
            stack.CloseComponent();
            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The sample arrays are fixed and local, so inspector edits never reach this scenario. One
    /// array instance is shared by all three charts.
    /// </summary>
    private RenderFragment RenderBlazorStepEffect => builder =>
    {
        var stepData = new double[] { 120, 132, 101, 134, 90, 230, 210 };
        var stepLabels = new string[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(5, "div");
            stack.AddAttribute(6, "class", "sx-line-chart-wrapper");
            stack.AddAttribute(7, "style", "flex: 1;");
            stack.OpenComponent<SxLineChart>(8);
            stack.AddComponentParameter(9, "Data", stepData);
            stack.AddComponentParameter(10, "Labels", stepLabels);
            // Only the step mode is set, on the first series entry, while Data and Labels still
            // supply the points. "start", "middle" and "end" are the ECharts step modes: the level
            // changes at the start of the interval, at its midpoint or at its end.
            stack.AddComponentParameter(11, "Options", new { series = new[] { new { step = "start" } } });
            stack.AddComponentParameter(12, "ChartTitle", "Step Start");
            stack.AddComponentParameter(13, "Class", "sx-line-chart-preview");
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(14, "div");
            stack.AddAttribute(15, "class", "sx-line-chart-wrapper");
            stack.AddAttribute(16, "style", "flex: 1;");
            stack.OpenComponent<SxLineChart>(17);
            stack.AddComponentParameter(18, "Data", stepData);
            stack.AddComponentParameter(19, "Labels", stepLabels);
            stack.AddComponentParameter(20, "Options", new { series = new[] { new { step = "middle" } } });
            stack.AddComponentParameter(21, "ChartTitle", "Step Middle");
            stack.AddComponentParameter(22, "Class", "sx-line-chart-preview");
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(23, "div");
            stack.AddAttribute(24, "class", "sx-line-chart-wrapper");
            stack.AddAttribute(25, "style", "flex: 1;");
            stack.OpenComponent<SxLineChart>(26);
            stack.AddComponentParameter(27, "Data", stepData);
            stack.AddComponentParameter(28, "Labels", stepLabels);
            stack.AddComponentParameter(29, "Options", new { series = new[] { new { step = "end" } } });
            stack.AddComponentParameter(30, "ChartTitle", "Step End");
            stack.AddComponentParameter(31, "Class", "sx-line-chart-preview");
            stack.CloseComponent();
            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Passes no Data or Labels. The category axis, the value axis and all three series come
    /// entirely from the Options object. The empty legend object turns on the ECharts legend, which
    /// takes its entries from the series names.
    /// </summary>
    private RenderFragment RenderBlazorMultiSeriesEffect => builder =>
    {
        var multiSeriesOptions = new
        {
            legend = new { },
            xAxis = new { type = "category", data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            yAxis = new { type = "value" },
            series = new object[]
            {
                new { name = "邮件营销", type = "line", data = new[] { 120, 132, 101, 134, 90, 230, 210 } },
                new { name = "联盟广告", type = "line", data = new[] { 220, 182, 191, 234, 290, 330, 310 } },
                new { name = "搜索引擎", type = "line", data = new[] { 150, 232, 201, 154, 190, 330, 410 } }
            }
        };
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-line-chart-wrapper");
        builder.OpenComponent<SxLineChart>(2);
        builder.AddComponentParameter(3, "Options", multiSeriesOptions);
        builder.AddComponentParameter(4, "ChartTitle", "多系列折线图");
        builder.AddComponentParameter(5, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// All three series share the same stack string, so ECharts adds each series on top of the ones
    /// before it. With the first values 120, 220 and 150, the top line starts at 490. boundaryGap
    /// false places the first and last points on the axis edges. The empty areaStyle fills each
    /// band with default styling.
    /// </summary>
    private RenderFragment RenderBlazorStackedEffect => builder =>
    {
        var stackedOptions = new
        {
            legend = new { },
            xAxis = new { type = "category", boundaryGap = false, data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            yAxis = new { type = "value" },
            series = new object[]
            {
                new { name = "邮件", type = "line", stack = "总量", areaStyle = new { }, data = new[] { 120, 132, 101, 134, 90, 230, 210 } },
                new { name = "广告", type = "line", stack = "总量", areaStyle = new { }, data = new[] { 220, 182, 191, 234, 290, 330, 310 } },
                new { name = "视频", type = "line", stack = "总量", areaStyle = new { }, data = new[] { 150, 232, 201, 154, 190, 330, 410 } }
            }
        };
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-line-chart-wrapper");
        builder.OpenComponent<SxLineChart>(2);
        builder.AddComponentParameter(3, "Options", stackedOptions);
        builder.AddComponentParameter(4, "ChartTitle", "堆叠折线图");
        builder.AddComponentParameter(5, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Combines the shorthand parameters with an Options grid that widens the left margin to 15
    /// percent and the right margin to 10 percent.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-line-chart-wrapper");
        builder.OpenComponent<SxLineChart>(2);
        builder.AddComponentParameter(3, "Data", _data);
        builder.AddComponentParameter(4, "Labels", _labels);
        builder.AddComponentParameter(5, "Smooth", true);
        builder.AddComponentParameter(6, "ShowSymbol", false);
        builder.AddComponentParameter(7, "ChartTitle", "高级配置示例");
        builder.AddComponentParameter(8, "Options", new { grid = new { left = "15%", right = "10%" } });
        builder.AddComponentParameter(9, "Class", "sx-line-chart-preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// These are verbatim strings, where a doubled quote produces one quote character. Trim removes
    /// the newline that follows the opening quote, so the displayed code starts on its first tag.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxLineChart Data=""@_data"" Labels=""@_labels"" ChartTitle=""基础折线图"" />

@code {
    private double[] _data = new[] { 120d, 220d, 150d, 300d, 180d };
    private string[] _labels = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"" };
}".Trim();

    private readonly string _blazorSmoothCode = @"
<!-- 平滑曲线 -->
<SxLineChart Data=""@_data"" Labels=""@_labels""
             Smooth=""true"" ChartTitle=""平滑曲线"" />

<!-- 面积图 -->
<SxLineChart Data=""@_data"" Labels=""@_labels""
             Smooth=""true"" AreaStyle=""true"" ChartTitle=""面积图"" />".Trim();

    /// <summary>
    /// The "//" line inside this string is shown to the reader as part of the sample. It has no
    /// effect on this page.
    /// </summary>
    private readonly string _blazorStepCode = @"
<!-- 阶梯折线图 - 使用 Options 设置 step 属性 -->
<SxLineChart Data=""@_data"" Labels=""@_labels""
             Options=""@stepOptions"" ChartTitle=""阶梯折线图"" />

@code {
    // step 值可以是 ""start"", ""middle"", ""end""
    private object stepOptions = new {
        series = new[] { new { step = ""middle"" } }
    };
}".Trim();

    private readonly string _blazorMultiSeriesCode = @"
<!-- 多系列折线图 - 使用 Options 配置多条线 -->
<SxLineChart Options=""@multiSeriesOptions"" ChartTitle=""多系列折线图"" />

@code {
    private object multiSeriesOptions = new {
        legend = new { },
        xAxis = new { type = ""category"", data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"" } },
        yAxis = new { type = ""value"" },
        series = new[] {
            new { name = ""邮件营销"", type = ""line"", data = new[] { 120, 132, 101, 134, 90 } },
            new { name = ""联盟广告"", type = ""line"", data = new[] { 220, 182, 191, 234, 290 } },
            new { name = ""搜索引擎"", type = ""line"", data = new[] { 150, 232, 201, 154, 190 } }
        }
    };
}".Trim();

    private readonly string _blazorStackedCode = @"
<!-- 堆叠折线图 - 使用 stack 属性 -->
<SxLineChart Options=""@stackedOptions"" ChartTitle=""堆叠折线图"" />

@code {
    private object stackedOptions = new {
        legend = new { },
        xAxis = new { type = ""category"", boundaryGap = false, data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"" } },
        yAxis = new { type = ""value"" },
        series = new[] {
            new { name = ""邮件"", type = ""line"", stack = ""总量"", areaStyle = new { }, data = new[] { 120, 132, 101, 134, 90 } },
            new { name = ""广告"", type = ""line"", stack = ""总量"", areaStyle = new { }, data = new[] { 220, 182, 191, 234, 290 } }
        }
    };
}".Trim();

    private readonly string _blazorAdvancedCode = @"
<!-- 使用 Options 扩展高级配置 -->
<SxLineChart Data=""@_data""
             Labels=""@_labels""
             Smooth=""true""
             Options=""@advancedOptions"" />

@code {
    private object advancedOptions = new
    {
        xAxis = new { axisLabel = new { rotate = 45 } },
        grid = new { left = ""15%"", right = ""10%"" }
    };
}".Trim();

    /// <summary>
    /// Rebuilds the markup from the current fields. Each attribute is emitted only when its value
    /// differs from the empty or default case. Data and Labels are written as the field names, not
    /// their values. With the initial fields, the result is &lt;SxLineChart Data="_data"
    /// Labels="_labels" Class="sx-line-chart-preview" Style="height: 280px;" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        // Reset on every call, so this tab always shows the same text.
        _configSnippet = "No additional config preview.";

        var parts = new List<string>();
        if (_data.Length > 0) parts.Add($"Data=\"_data\"");
        if (_labels.Length > 0) parts.Add($"Labels=\"_labels\"");
        if (_smooth) parts.Add($"Smooth=\"true\"");
        if (!_showSymbol) parts.Add($"ShowSymbol=\"false\"");
        // The comparisons use the literal defaults 4 and 2, so they have to change together with
        // the field initializers above.
        if (_symbolSize != 4) parts.Add($"SymbolSize=\"{_symbolSize}\"");
        if (_lineWidth != 2) parts.Add($"LineWidth=\"{_lineWidth}\"");
        if (_areaStyle) parts.Add($"AreaStyle=\"true\"");
        // Text values are inserted exactly as typed, with no quoting or escaping.
        if (!string.IsNullOrEmpty(_chartTitle)) parts.Add($"ChartTitle=\"{_chartTitle}\"");
        if (_disabled) parts.Add($"Disabled=\"true\"");
        if (!string.IsNullOrEmpty(_id)) parts.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) parts.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) parts.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) parts.Add($"Title=\"{_title}\"");

        // A leading space is added only when there are attributes, so an empty list yields
        // <SxLineChart /> rather than a stray space before the slash.
        var params_ = parts.Count > 0 ? " " + string.Join(" ", parts) : "";
        _currentCode = $"<SxLineChart{params_} />";
    }

    /// <summary>
    /// Splits on commas, drops empty entries and trims each piece. A piece that fails to parse
    /// becomes 0 instead of being dropped, so the point count matches the number of non-empty
    /// pieces. For example, "1, x, ,3" yields 1, 0, 0, 3. Parsing uses the current culture's number
    /// format.
    /// </summary>
    private static double[] ParseDoubles(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<double>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => double.TryParse(x.Trim(), out var d) ? d : 0)
            .ToArray();
    }

    /// <summary>
    /// Splits on commas, drops empty entries, then trims. Because trimming happens after the empty
    /// check, a blank piece stays as an empty label. For example, "a, ,b" yields "a", "", "b".
    /// </summary>
    private static string[] ParseStrings(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<string>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(x => x.Trim()).ToArray();
    }
}

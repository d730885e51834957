/*
 * Runs a live playground page for the SxBarChart component. A property inspector edits a set of
 * private fields, and those same fields feed both the interactive chart preview and a generated
 * one-line markup snippet. Inspector edits arrive in HandleUpdate, which writes the matching field
 * and calls UpdateSnippets to rebuild the snippet. The event callback then re-renders the page, so
 * BuildRenderTree hands the new values to the playground. A separate fixed showcase renders six
 * sample charts through AddScenario, each paired with a display-only code string. OnInitialized
 * must run before the first render so that the inspector groups and the snippet exist.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Serves the page at this route. The render tree is built directly in C# rather than from markup,
/// so every frame sequence number below is written out explicitly and must stay unique within its
/// builder.
/// </summary>
[Route("/components/SxBarChart")]
public class BarChartPage : ComponentBase
{
    /// <summary>
    /// HandleUpdate replaces _data and _labels with fresh arrays from the parsers; they are never
    /// changed in place. Besides the live preview, they also feed the basic, horizontal and label
    /// showcase charts, so inspector edits show up there too. Nothing here keeps the two arrays the
    /// same length.
    /// </summary>
    private double[] _data = new[] { 120d, 200d, 150d, 80d, 70d, 110d, 130d };
    private string[] _labels = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" };
    /// <summary>
    /// These starting values seed the inspector in OnInitialized and also act as the baseline in
    /// UpdateSnippets; for example, LabelPosition is left out of the snippet while it is still
    /// "top".
    /// </summary>
    private bool _horizontal = false;
    private string _barWidth = "";
    private bool _showLabel = false;
    private string _labelPosition = "top";
    private int _borderRadius = 0;
    private string _chartTitle = "";
    private bool _disabled = false;
    private string _id = "";
    private string _class = "";
    /// <summary>
    /// This value reaches only the generated snippet. The live preview passes its own
    /// fill-the-artboard style, so with this starting value the snippet includes a Style attribute
    /// from the first render.
    /// </summary>
    private string _style = "height: 280px;";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. Each item's Value copies the field at that moment, and
    /// HandleUpdate does not write back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// A fixed placeholder; no code in this class reassigns it.
    /// </summary>
    private string _htmlSnippet = "<!-- HTML preview not available for SxBarChart -->";
    private string _configSnippet = "";
    /// <summary>
    /// UpdateSnippets rebuilds this on every edit; it is empty only until OnInitialized runs.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Display-only sample code shown beside each showcase chart. These are verbatim strings with
    /// doubled quotes, trimmed to drop the leading line break. They are never compiled or checked
    /// against what the matching effect fragment actually draws.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxBarChart Data=""@_data"" Labels=""@_labels"" ChartTitle=""基础柱状图"" />

@code {
    private double[] _data = new[] { 120d, 200d, 150d, 80d, 70d };
    private string[] _labels = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"" };
}".Trim();

    private readonly string _blazorHorizontalCode = @"
<!-- 水平条形图 -->
<SxBarChart Data=""@_data"" Labels=""@_labels""
            Horizontal=""true"" ChartTitle=""水平条形图"" />

<!-- 圆角柱状图 -->
<SxBarChart Data=""@_data"" Labels=""@_labels""
            BorderRadius=""8"" ChartTitle=""圆角柱状图"" />".Trim();

    private readonly string _blazorLabelCode = @"
<SxBarChart Data=""@_data"" Labels=""@_labels""
            ShowLabel=""true"" LabelPosition=""top""
            ChartTitle=""带标签柱状图"" />".Trim();

    private readonly string _blazorStackedCode = @"
<!-- 堆叠柱状图 - 使用 Options 配置多系列堆叠 -->
<SxBarChart Options=""@stackedOptions"" ChartTitle=""堆叠柱状图"" />

@code {
    private object stackedOptions = new {
        legend = new { },
        xAxis = new { type = ""category"", data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"" } },
        yAxis = new { type = ""value"" },
        series = new[] {
            new { name = ""直接访问"", type = ""bar"", stack = ""total"", data = new[] { 320, 302, 301, 334, 390 } },
            new { name = ""搜索引擎"", type = ""bar"", stack = ""total"", data = new[] { 120, 132, 101, 134, 90 } },
            new { name = ""邮件营销"", type = ""bar"", stack = ""total"", data = new[] { 220, 182, 191, 234, 290 } }
        }
    };
}".Trim();

    private readonly string _blazorPolarCode = @"
<!-- 极坐标柱状图 - 使用 polar 配置 -->
<SxBarChart Options=""@polarOptions"" ChartTitle=""极坐标柱状图"" />

@code {
    private object polarOptions = new {
        angleAxis = new { type = ""category"", data = new[] { ""Mon"", ""Tue"", ""Wed"", ""Thu"", ""Fri"", ""Sat"", ""Sun"" } },
        radiusAxis = new { },
        polar = new { },
        series = new[] {
            new { type = ""bar"", data = new[] { 1, 2, 3, 4, 3, 5, 1 }, coordinateSystem = ""polar"", name = ""A"" }
        }
    };
}".Trim();

    private readonly string _blazorWaterfallCode = @"
<!-- 瀑布图 - 使用透明柱子实现 -->
<SxBarChart Options=""@waterfallOptions"" ChartTitle=""瀑布图"" />

@code {
    private object waterfallOptions = new {
        xAxis = new { type = ""category"", data = new[] { ""总收入"", ""成本"", ""毛利"", ""税费"", ""净利"" } },
        yAxis = new { type = ""value"" },
        series = new object[] {
            new { name = ""辅助"", type = ""bar"", stack = ""总量"", itemStyle = new { borderColor = ""transparent"", color = ""transparent"" },
                  data = new[] { 0, 500, 0, 400, 0 } },
            new { name = ""收入"", type = ""bar"", stack = ""总量"",
                  data = new[] { 900, 400, 500, 100, 400 } }
        }
    };
}".Trim();

    /// <summary>
    /// Lays out a header, then a filling section and box that host the playground. The playground
    /// gets the two preview fragments, the snippet strings and the inspector groups as values read
    /// during this render, so it sees new field values only after a re-render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxBarChart 柱状图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的柱状图封装组件，支持便捷参数和 Options 扩展。");
        __builder.CloseComponent();
        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(7);
            sectionBuilder.AddComponentParameter(8, "Fill", true);
            sectionBuilder.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(10, "EnableSafeArea", false);
            sectionBuilder.AddComponentParameter(11, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(12);
                boxBuilder.AddComponentParameter(13, "ComponentName", "SxBarChart");
                boxBuilder.AddComponentParameter(14, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, Blazor re-renders
                // the page after HandleUpdate returns. That re-render is what pushes the new
                // _currentCode and preview parameters down to the playground.
                boxBuilder.AddComponentParameter(21, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. Each item Id must match a case label in HandleUpdate
    /// exactly; an Id with no matching case changes no field.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // There are three groups: convenience chart parameters; the two arrays as
                // comma-joined text, for example "120, 200, 150, 80, 70, 110, 130" for the
                // starting data; and the inherited base parameters.
                Title = "便捷参数 (Convenience)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "horizontal", Label = "Horizontal", Type = SxPropertyInspector.PropertyType.Boolean, Value = _horizontal },
                    new SxPropertyInspector.PropertyItem { Id = "barWidth", Label = "BarWidth", Type = SxPropertyInspector.PropertyType.String, Value = _barWidth, Hint = "e.g., '30%' or '20'" },
                    new SxPropertyInspector.PropertyItem { Id = "showLabel", Label = "ShowLabel", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showLabel },
                    new SxPropertyInspector.PropertyItem { Id = "labelPosition", Label = "LabelPosition", Type = SxPropertyInspector.PropertyType.String, Value = _labelPosition, Hint = "top, inside, right" },
                    new SxPropertyInspector.PropertyItem { Id = "borderRadius", Label = "BorderRadius", Type = SxPropertyInspector.PropertyType.Number, Value = _borderRadius },
                    new SxPropertyInspector.PropertyItem { Id = "chartTitle", Label = "ChartTitle", Type = SxPropertyInspector.PropertyType.String, Value = _chartTitle }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "数据配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "data", Label = "Data (comma)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _data) },
                    new SxPropertyInspector.PropertyItem { Id = "labels", Label = "Labels (comma)", Type = SxPropertyInspector.PropertyType.String, Value = string.Join(", ", _labels) }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title }
                }
            }
        };

        // Fills _currentCode before the first render so the code pane starts with the snippet for
        // the starting values.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto one field by Id, then always rebuilds the snippet, even for an
    /// unknown Id. Boolean cases expect a boxed bool and fall back to false on null. String cases
    /// fall back to their starting value on null, so a null LabelPosition restores "top", while an
    /// empty string is kept as is.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "horizontal": _horizontal = (bool)(args.Value ?? false); break;
            case "barWidth": _barWidth = args.Value?.ToString() ?? ""; break;
            case "showLabel": _showLabel = (bool)(args.Value ?? false); break;
            case "labelPosition": _labelPosition = args.Value?.ToString() ?? "top"; break;
            // Convert.ToInt32 accepts other numeric types and numeric strings. A double is rounded
            // to the nearest even number on ties, so 2.5 becomes 2 and 3.5 becomes 4.
            case "borderRadius": _borderRadius = Convert.ToInt32(args.Value ?? 0); break;
            case "chartTitle": _chartTitle = args.Value?.ToString() ?? ""; break;
            // Both parsers return new arrays. A null or blank value gives an empty array, which
            // also drops Data or Labels from the snippet.
            case "data": _data = ParseDoubles(args.Value?.ToString()); break;
            case "labels": _labels = ParseStrings(args.Value?.ToString()); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview, driven by every edited field. The artboard starts at 600 by 320 and can
    /// shrink to 50 in each direction. Style is fixed to full width and height, so the chart
    /// follows the artboard size rather than _style.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "DefaultWidth", 600d);
        __builder.AddComponentParameter(2, "DefaultHeight", 320d);
        __builder.AddComponentParameter(3, "MinWidth", 50d);
        __builder.AddComponentParameter(4, "MinHeight", 50d);
        __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.None);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxBarChart>(7);
            artboardBuilder.AddComponentParameter(8, "Data", _data);
            artboardBuilder.AddComponentParameter(9, "Labels", _labels);
            artboardBuilder.AddComponentParameter(10, "Horizontal", _horizontal);
            artboardBuilder.AddComponentParameter(11, "BarWidth", _barWidth);
            artboardBuilder.AddComponentParameter(12, "ShowLabel", _showLabel);
            artboardBuilder.AddComponentParameter(13, "LabelPosition", _labelPosition);
            artboardBuilder.AddComponentParameter(14, "BorderRadius", _borderRadius);
            artboardBuilder.AddComponentParameter(15, "ChartTitle", _chartTitle);
            artboardBuilder.AddComponentParameter(16, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(17, "Id", _id);
            artboardBuilder.AddComponentParameter(18, "Class", _class);
            artboardBuilder.AddComponentParameter(19, "Style", "width: 100%; height: 100%;");
            artboardBuilder.AddComponentParameter(20, "Title", _title);
            artboardBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The fixed showcase, with six titled examples stacked vertically. Each AddScenario call is
    /// given a start six above the previous one (4, 10, 16 and so on) so that their sequence ranges
    /// never overlap.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            AddScenario(stackBuilder, 4, "默认用法", RenderBlazorBasicEffect, _blazorBasicCode);
            AddScenario(stackBuilder, 10, "水平条形图与圆角", RenderBlazorHorizontalEffect, _blazorHorizontalCode);
            AddScenario(stackBuilder, 16, "显示数值标签", RenderBlazorLabelEffect, _blazorLabelCode);
            AddScenario(stackBuilder, 22, "堆叠柱状图", RenderBlazorStackedEffect, _blazorStackedCode);
            AddScenario(stackBuilder, 28, "极坐标柱状图", RenderBlazorPolarEffect, _blazorPolarCode);
            AddScenario(stackBuilder, 34, "瀑布图效果", RenderBlazorWaterfallEffect, _blazorWaterfallCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Emits one scenario group using sequence numbers from sequence through sequence + 4. Callers
    /// must space start values at least five apart; for example, a start of 4 uses 4 to 8, and the
    /// next call starts at 10. The language is always "razor", matching the sample code strings.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// Each showcase example wraps its chart in a div with a fixed inline height and passes no
    /// Style to the chart. This one uses the live _data and _labels.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 220px;");
        __builder.OpenComponent<SxBarChart>(2);
        __builder.AddComponentParameter(3, "Data", _data);
        __builder.AddComponentParameter(4, "Labels", _labels);
        __builder.AddComponentParameter(5, "ChartTitle", "基础柱状图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Places two charts side by side; flex: 1 on each wrapper splits the row equally. The first
    /// chart sets Horizontal and the second sets BorderRadius to 8, each over the same live data.
    /// </summary>
    private RenderFragment RenderBlazorHorizontalEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenElement(5, "div");
            stackBuilder.AddAttribute(6, "style", "flex: 1; height: 220px;");
            stackBuilder.OpenComponent<SxBarChart>(7);
            stackBuilder.AddComponentParameter(8, "Data", _data);
            stackBuilder.AddComponentParameter(9, "Labels", _labels);
            stackBuilder.AddComponentParameter(10, "Horizontal", true);
            stackBuilder.AddComponentParameter(11, "ChartTitle", "水平条形图");
            stackBuilder.CloseComponent();
            stackBuilder.CloseElement();

            stackBuilder.OpenElement(12, "div");
            stackBuilder.AddAttribute(13, "style", "flex: 1; height: 220px;");
            stackBuilder.OpenComponent<SxBarChart>(14);
            stackBuilder.AddComponentParameter(15, "Data", _data);
            stackBuilder.AddComponentParameter(16, "Labels", _labels);
            stackBuilder.AddComponentParameter(17, "BorderRadius", 8);
            stackBuilder.AddComponentParameter(18, "ChartTitle", "圆角柱状图");
            stackBuilder.CloseComponent();
            stackBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Turns value labels on at the top position with fixed parameters, independent of the
    /// inspector's ShowLabel and LabelPosition fields.
    /// </summary>
    private RenderFragment RenderBlazorLabelEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 220px;");
        __builder.OpenComponent<SxBarChart>(2);
        __builder.AddComponentParameter(3, "Data", _data);
        __builder.AddComponentParameter(4, "Labels", _labels);
        __builder.AddComponentParameter(5, "ShowLabel", true);
        __builder.AddComponentParameter(6, "LabelPosition", "top");
        __builder.AddComponentParameter(7, "ChartTitle", "带标签柱状图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Skips Data and Labels and passes a raw ECharts option object through Options, rebuilt each
    /// time this fragment renders. All three series share the stack key "total", so ECharts draws
    /// them on top of one another per category; the first category reaches 320 + 120 + 220 = 660.
    /// </summary>
    private RenderFragment RenderBlazorStackedEffect => __builder =>
    {
        var stackedOptions = new
        {
            legend = new { },
            xAxis = new { type = "category", data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            yAxis = new { type = "value" },
            series = new object[]
            {
                new { name = "直接访问", type = "bar", stack = "total", data = new[] { 320, 302, 301, 334, 390, 330, 320 } },
                new { name = "搜索引擎", type = "bar", stack = "total", data = new[] { 120, 132, 101, 134, 90, 230, 210 } },
                new { name = "邮件营销", type = "bar", stack = "total", data = new[] { 220, 182, 191, 234, 290, 330, 310 } }
            }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 280px;");
        __builder.OpenComponent<SxBarChart>(2);
        __builder.AddComponentParameter(3, "Options", stackedOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "堆叠柱状图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Draws bars on a polar grid. The category angle axis supplies seven spokes, the empty
    /// radiusAxis and polar objects take ECharts defaults, and coordinateSystem "polar" ties each
    /// series to that grid. Both series share stack "a", so the first spoke reaches 1 + 2 = 3, and
    /// the legend lists both series by name.
    /// </summary>
    private RenderFragment RenderBlazorPolarEffect => __builder =>
    {
        var polarOptions = new
        {
            angleAxis = new { type = "category", data = new[] { "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Sun" } },
            radiusAxis = new { },
            polar = new { },
            series = new object[]
            {
                new { type = "bar", data = new[] { 1, 2, 3, 4, 3, 5, 1 }, coordinateSystem = "polar", name = "A", stack = "a" },
                new { type = "bar", data = new[] { 2, 4, 6, 1, 3, 2, 1 }, coordinateSystem = "polar", name = "B", stack = "a" }
            },
            legend = new { show = true, data = new[] { "A", "B" } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 350px;");
        __builder.OpenComponent<SxBarChart>(2);
        __builder.AddComponentParameter(3, "Options", polarOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "极坐标柱状图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds a waterfall from two series sharing one stack key. The first series is transparent in
    /// both its normal and emphasis styles, so hovering never reveals it; it only adds height
    /// beneath the visible bars. Where its value is 0, the visible bar starts at the axis, as with
    /// the first category's 900.
    /// </summary>
    private RenderFragment RenderBlazorWaterfallEffect => __builder =>
    {
        var waterfallOptions = new
        {
            xAxis = new { type = "category", data = new[] { "总收入", "成本", "毛利", "税费", "净利" } },
            yAxis = new { type = "value" },
            series = new object[]
            {
                new { name = "辅助", type = "bar", stack = "总量", itemStyle = new { borderColor = "transparent", color = "transparent" }, emphasis = new { itemStyle = new { borderColor = "transparent", color = "transparent" } }, data = new[] { 0, 500, 0, 400, 0 } },
                new { name = "收入", type = "bar", stack = "总量", label = new { show = true, position = "inside" }, data = new[] { 900, 400, 500, 100, 400 } }
            }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 280px;");
        __builder.OpenComponent<SxBarChart>(2);
        __builder.AddComponentParameter(3, "Options", waterfallOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "瀑布图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the markup snippet from the current fields. A parameter is emitted only when it is
    /// set: non-empty arrays and strings, true booleans, a positive BorderRadius, and a
    /// LabelPosition other than "top". Data and Labels are written as field names, not values.
    /// Example: with Horizontal on, BorderRadius 8 and all other fields at their start values, the
    /// result is &lt;SxBarChart Data="_data" Labels="_labels" Horizontal="true" BorderRadius="8"
    /// Style="height: 280px;" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        // The config pane always shows this fixed text.
        _configSnippet = "No additional config preview.";

        var parameters = new List<string>();
        if (_data.Length > 0) parameters.Add("Data=\"_data\"");
        if (_labels.Length > 0) parameters.Add("Labels=\"_labels\"");
        if (_horizontal) parameters.Add("Horizontal=\"true\"");
        if (!string.IsNullOrEmpty(_barWidth)) parameters.Add($"BarWidth=\"{_barWidth}\"");
        if (_showLabel) parameters.Add("ShowLabel=\"true\"");
        if (_labelPosition != "top") parameters.Add($"LabelPosition=\"{_labelPosition}\"");
        // Both zero and negative radii are left out of the snippet.
        if (_borderRadius > 0) parameters.Add($"BorderRadius=\"{_borderRadius}\"");
        if (!string.IsNullOrEmpty(_chartTitle)) parameters.Add($"ChartTitle=\"{_chartTitle}\"");
        if (_disabled) parameters.Add("Disabled=\"true\"");
        if (!string.IsNullOrEmpty(_id)) parameters.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) parameters.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) parameters.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) parameters.Add($"Title=\"{_title}\"");

        // The leading space is added only when there are parameters, so clearing every field gives
        // exactly <SxBarChart />.
        var attrs = parameters.Count > 0 ? " " + string.Join(" ", parameters) : "";
        _currentCode = $"<SxBarChart{attrs} />";
    }

    /// <summary>
    /// Splits the text on commas, drops only truly empty pieces, trims each piece, and parses it
    /// with the current culture. Unparseable pieces become 0 rather than being dropped, so the
    /// array length matches the number of typed pieces. For example, "1, x, ,3" splits into "1", "
    /// x", " ", "3" and yields [1, 0, 0, 3].
    /// </summary>
    private static double[] ParseDoubles(string? input)
    {
        // Blank input returns an empty array rather than a single zero.
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<double>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => double.TryParse(x.Trim(), out var val) ? val : 0)
                    .ToArray();
    }

    /// <summary>
    /// Splits the same way as ParseDoubles, but whitespace-only pieces survive as empty strings;
    /// for example, "a, ,b" gives ["a", "", "b"].
    /// </summary>
    private static string[] ParseStrings(string? input)
    {
        if (string.IsNullOrWhiteSpace(input)) return Array.Empty<string>();
        return input.Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => x.Trim())
                    .ToArray();
    }
}

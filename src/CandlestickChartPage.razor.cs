/*
 * Builds the gallery page for the candlestick chart: a header, then a playground with four
 * showcase charts and their sample code, a live preview and a property panel. The panel edits five
 * fields: id, class, style, title and disabled. Each edit reaches HandleUpdate, which stores the
 * value and calls UpdateSnippets to rebuild the markup text. The page then renders again, and the
 * preview and the code panel both read the same fields. OnInitialized seeds the panel from those
 * fields and builds the first snippet before the first render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxCandlestickChart")]
public class CandlestickChartPage : ComponentBase
{
    /// <summary>
    /// Read by the inspector seed, the snippet and the preview. Only a boxed true from the panel
    /// sets it.
    /// </summary>
    private bool _disabled;

    /// <summary>
    /// Every builder call carries a fixed sequence number that the renderer uses to match frames
    /// between renders. Keep each number constant, and give any new call a number that is not used
    /// elsewhere in this class; the numbering runs on through the fragments below, up to 78.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddAttribute(1, "Title", "SxCandlestickChart K线图");
        __builder.AddAttribute(2, "Description", "基于 ECharts 的K线图组件，用于展示金融数据的价格走势。K线图是股票和期货市场最常用的图表类型。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");

        __builder.OpenComponent<SxSection>(4);
        __builder.AddAttribute(5, "GutterSize", ControlSize.Xs);
        __builder.AddAttribute(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddAttribute(9, "Fill", true);
            __builder2.AddAttribute(10, "PaddingSize", ControlSize.Xs);
            __builder2.AddAttribute(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder3) =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddAttribute(14, "ComponentName", "SxCandlestickChart");
                // Showcase and BlazorPreview get a new delegate from the properties below on each
                // render. Fields inside them are read when the fragment runs, so edits appear on
                // the next render.
                __builder3.AddAttribute(15, "Showcase", this.RenderShowcase);
                __builder3.AddAttribute(16, "BlazorPreview", this.RenderBlazor);
                __builder3.AddAttribute(17, "ConfigPreview", _configSnippet);
                __builder3.AddAttribute(18, "CurrentCode", _currentCode);
                __builder3.AddAttribute(19, "CodeLanguage", _codeLang);
                __builder3.AddAttribute(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns, which is how new values reach the preview and
                // CurrentCode.
                __builder3.AddAttribute(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Panel-backed values where empty means not set: UpdateSnippets leaves them out and
    /// RenderBlazor passes null for them.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _configSnippet = "";
    private string _currentCode = "";

    protected override void OnInitialized()
    {
        // Each item's Id must match a case in HandleUpdate, or edits to it change nothing. Values
        // are taken from the fields at this point, so the panel starts with empty boxes and an
        // unchecked Disabled.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.TextInput, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.TextInput, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.TextInput, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.TextInput, Value = _title },
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _disabled }
                }
            }
        };
        // Without this call CurrentCode would stay an empty string until the first edit; here it
        // becomes <SxCandlestickChart />.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown id changes no field, but the snippet is still rebuilt. A null value becomes
        // the empty string, which counts as unset.
        switch (args.Id)
        {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only an actual bool true checks it; null or a string such as "true" leaves it false.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        UpdateSnippets();
    }

    private void UpdateSnippets()
    {
        // The config preview is always an empty object, whatever the panel holds.
        _configSnippet = "{}";
        var attrs = new List<string>();
        // Attributes are added in the fixed order Id, Class, Style, Title, Disabled, each only
        // when set. For example, _id "k1", _title "Demo" and _disabled true give
        // <SxCandlestickChart Id="k1" Title="Demo" Disabled="true" />. Values are inserted exactly
        // as typed.
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");
        _currentCode = attrs.Count > 0
            ? $"<SxCandlestickChart {string.Join(" ", attrs)} />"
            : "<SxCandlestickChart />";
    }

    /// <summary>
    /// Hosts one chart in a resizable artboard that starts at 600 by 320 and can shrink to 50 in
    /// either direction.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(22);
        __builder.AddAttribute(23, "DefaultWidth", 600.0);
        __builder.AddAttribute(24, "DefaultHeight", 320.0);
        __builder.AddAttribute(25, "MinWidth", 50.0);
        __builder.AddAttribute(26, "MinHeight", 50.0);
        __builder.AddAttribute(27, "ContentMode", ArtboardContentMode.Max);
        __builder.AddAttribute(28, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<SxCandlestickChart>(29);
            // An empty string is passed as null, so the chart receives no value rather than an
            // empty one.
            __builder2.AddAttribute(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddAttribute(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The preview always uses this fill style; the Style field from the panel only appears
            // in the snippet.
            __builder2.AddAttribute(32, "Style", "width: 100%; height: 100%;");
            __builder2.AddAttribute(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddAttribute(34, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks four scenario groups, each pairing a live chart fragment with the code string shown
    /// beside it. The markup between groups is only whitespace.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(35);
        __builder.AddAttribute(36, "Orientation", StackOrientation.Vertical);
        __builder.AddAttribute(37, "Gap", ControlSize.Sm);
        __builder.AddAttribute(38, "ChildContent", (RenderFragment)((RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(39);
            __builder2.AddAttribute(40, "Title", "基础K线图");
            __builder2.AddAttribute(41, "Effect", this.RenderBasicEffect);
            __builder2.AddAttribute(42, "Code", _blazorBasicCode);
            __builder2.AddAttribute(43, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(44, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(45);
            __builder2.AddAttribute(46, "Title", "带均线的K线图");
            __builder2.AddAttribute(47, "Effect", this.RenderWithMAEffect);
            __builder2.AddAttribute(48, "Code", _blazorWithMACode);
            __builder2.AddAttribute(49, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(50, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(51);
            __builder2.AddAttribute(52, "Title", "带成交量K线图");
            __builder2.AddAttribute(53, "Effect", this.RenderWithVolumeEffect);
            __builder2.AddAttribute(54, "Code", _blazorWithVolumeCode);
            __builder2.AddAttribute(55, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(56, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(57);
            __builder2.AddAttribute(58, "Title", "带数据缩放");
            __builder2.AddAttribute(59, "Effect", this.RenderWithZoomEffect);
            __builder2.AddAttribute(60, "Code", _blazorWithZoomCode);
            __builder2.AddAttribute(61, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderBasicEffect => __builder =>
    {
        // The wrapper's fixed height gives the chart its height. The chart gets no parameters, so
        // it relies on its own defaults.
        __builder.OpenElement(62, "div");
        __builder.AddAttribute(63, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxCandlestickChart>(64);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderWithMAEffect => __builder =>
    {
        // Each candle is four numbers ordered open, close, low, high, as the basic sample states.
        // For example, [38,15,5,42] opens at 38 and closes at 15, spanning 5 to 42. The legend
        // names match the series names, and MA5 has one point per category, seven in all. The
        // series array is object[] because its two anonymous objects have different shapes and so
        // share no common type.
        var options = new
        {
            tooltip = new { trigger = "axis", axisPointer = new { type = "cross" } },
            legend = new { data = new[] { "K线", "MA5" } },
            xAxis = new { data = new[] { "2024-01", "2024-02", "2024-03", "2024-04", "2024-05", "2024-06", "2024-07" } },
            yAxis = new { },
            series = new object[]
            {
                new { name = "K线", type = "candlestick", data = new[] { new[]{20,34,10,38}, new[]{40,35,30,50}, new[]{31,38,33,44}, new[]{38,15,5,42}, new[]{25,30,20,35}, new[]{28,36,25,40}, new[]{35,42,30,48} } },
                new { name = "MA5", type = "line", data = new[] { 25, 32, 35, 30, 28, 32, 38 }, smooth = true, lineStyle = new { opacity = 0.5 } }
            }
        };
        __builder.OpenElement(65, "div");
        __builder.AddAttribute(66, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxCandlestickChart>(67);
        __builder.AddAttribute(68, "Options", options);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderWithVolumeEffect => __builder =>
    {
        // dates, candlestickData and volumeData must stay the same length (eight), so that each
        // candle and bar lines up with one category.
        string[] dates = new[] { "2024-01", "2024-02", "2024-03", "2024-04", "2024-05", "2024-06", "2024-07", "2024-08" };
        int[][] candlestickData = new[] {
            new[]{20,34,10,38}, new[]{40,35,30,50}, new[]{31,38,33,44}, new[]{38,15,5,42},
            new[]{25,30,20,35}, new[]{28,36,25,40}, new[]{35,42,30,48}, new[]{40,38,32,45}
        };
        int[] volumeData = new[] { 2000, 3500, 2800, 4200, 1800, 2500, 3200, 2900 };
        // Two grids are stacked: the main plot is 50% high, and the volume plot starts 70% down
        // and is 18% high. The second x and y axes take gridIndex 1, and the bar series selects
        // them with index 1, which places volume in the lower grid.
        var options = new
        {
            tooltip = new { trigger = "axis", axisPointer = new { type = "cross" } },
            grid = new object[]
            {
                new { left = "10%", right = "8%", height = "50%" },
                new { left = "10%", right = "8%", top = "70%", height = "18%" }
            },
            xAxis = new object[]
            {
                new { type = "category", data = dates, boundaryGap = false, axisLine = new { onZero = false } },
                new { type = "category", gridIndex = 1, data = dates, boundaryGap = false, axisLine = new { onZero = false } }
            },
            yAxis = new object[]
            {
                new { scale = true, splitArea = new { show = true } },
                new { scale = true, gridIndex = 1, splitNumber = 2, splitLine = new { show = false } }
            },
            series = new object[]
            {
                new { name = "K线", type = "candlestick", data = candlestickData },
                new { name = "成交量", type = "bar", xAxisIndex = 1, yAxisIndex = 1, data = volumeData, itemStyle = new { color = "#73c0de" } }
            }
        };
        __builder.OpenElement(69, "div");
        __builder.AddAttribute(70, "style", "height: 450px; width: 100%;");
        __builder.OpenComponent<SxCandlestickChart>(71);
        __builder.AddAttribute(72, "Options", options);
        __builder.AddAttribute(73, "ChartTitle", "带成交量K线图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderWithZoomEffect => __builder =>
    {
        // A fixed seed gives the same thirty candles every time this fragment runs, so the chart
        // does not reshuffle when the page re-renders.
        var random = new Random(42);
        // Thirty categories, with day numbers padded to two digits.
        string[] dates = Enumerable.Range(1, 30).Select(i => $"2024-01-{i:D2}").ToArray();
        int baseValue = 30;
        // baseValue is captured and changed inside the lambda, so each day opens near the previous
        // close; ToArray runs the lambda once per date, in order. Next excludes its upper bound,
        // so open moves -5..5, close moves -8..8 from open, and low and high extend 0..4 past the
        // body. This keeps low at or below min(open, close) and high at or above max. For example,
        // base 30 with draws 2, -5, 3, 1 gives open 32, close 27, low 24, high 33, and the next
        // day starts from 27.
        int[][] candlestickData = dates.Select(_ => {
            var open = baseValue + random.Next(-5, 6);
            var close = open + random.Next(-8, 9);
            var low = Math.Min(open, close) - random.Next(0, 5);
            var high = Math.Max(open, close) + random.Next(0, 5);
            baseValue = close;
            return new[] { open, close, low, high };
        }).ToArray();
        // Both zoom controls start at 50 to 100 percent, so the first view shows the later half of
        // the thirty days. The slider sits 90% down.
        var options = new
        {
            tooltip = new { trigger = "axis", axisPointer = new { type = "cross" } },
            xAxis = new { type = "category", data = dates },
            yAxis = new { scale = true },
            dataZoom = new object[]
            {
                new { type = "inside", start = 50, end = 100 },
                new { show = true, type = "slider", top = "90%", start = 50, end = 100 }
            },
            series = new object[] { new { type = "candlestick", data = candlestickData } }
        };
        __builder.OpenElement(74, "div");
        __builder.AddAttribute(75, "style", "height: 400px; width: 100%;");
        __builder.OpenComponent<SxCandlestickChart>(76);
        __builder.AddAttribute(77, "Options", options);
        __builder.AddAttribute(78, "ChartTitle", "带数据缩放");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// These sample strings appear only as text in each scenario's code panel and are never
    /// compiled. Doubled quotes inside a verbatim string stand for a single quote.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxCandlestickChart />

// 默认显示示例K线图数据
// 数据格式: [开盘价, 收盘价, 最低价, 最高价]";

    private readonly string _blazorWithMACode = @"<SxCandlestickChart Options=""@withMAOptions"" />

@code {
    private object withMAOptions = new {
        xAxis = new { data = new[] { ""2024-01"", ""2024-02"", ""2024-03"", ""2024-04"", ""2024-05"" } },
        yAxis = new { },
        series = new object[] {
            new { type = ""candlestick"", data = new[] { new[] { 20, 34, 10, 38 }, new[] { 40, 35, 30, 50 }, new[] { 31, 38, 33, 44 }, new[] { 38, 15, 5, 42 }, new[] { 25, 30, 20, 35 } } },
            new { name = ""MA5"", type = ""line"", data = new[] { 25, 32, 35, 30, 28 }, smooth = true }
        }
    };
}";

    /// <summary>
    /// The text starts with a line break because the content begins on the line after the opening
    /// quote.
    /// </summary>
    private readonly string _blazorWithVolumeCode = @"
<!-- 带成交量的K线图 - 使用多个 yAxis 和 grid -->
<SxCandlestickChart Options=""@withVolumeOptions"" ChartTitle=""带成交量K线图"" />

@code {
    private object withVolumeOptions = new {
        grid = new object[] {
            new { left = ""10%"", right = ""8%"", height = ""50%"" },
            new { left = ""10%"", right = ""8%"", top = ""70%"", height = ""20%"" }
        },
        xAxis = new object[] {
            new { type = ""category"", data = dates, axisLine = new { onZero = true } },
            new { type = ""category"", gridIndex = 1, data = dates, axisLine = new { onZero = true } }
        },
        yAxis = new object[] {
            new { scale = true, splitArea = new { show = true } },
            new { scale = true, gridIndex = 1, splitNumber = 2 }
        },
        series = new object[] {
            new { type = ""candlestick"", data = candlestickData },
            new { name = ""Volume"", type = ""bar"", xAxisIndex = 1, yAxisIndex = 1, data = volumeData }
        }
    };
}";

    private readonly string _blazorWithZoomCode = @"
<!-- 带数据缩放的K线图 - 使用 dataZoom -->
<SxCandlestickChart Options=""@withZoomOptions"" ChartTitle=""带数据缩放"" />

@code {
    private object withZoomOptions = new {
        xAxis = new { data = dates },
        yAxis = new { scale = true },
        dataZoom = new object[] {
            new { type = ""inside"", start = 50, end = 100 },
            new { show = true, type = ""slider"", top = ""90%"", start = 50, end = 100 }
        },
        series = new[] { new { type = ""candlestick"", data = candlestickData } }
    };
}";
}

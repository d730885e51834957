/*
 * Renders a catalogue page, at the route below, that previews SxScatterChart in a playground and
 * keeps generated sample code in step with an editable property inspector. The private fields hold
 * the current setting values. OnInitialized seeds the inspector groups from those fields and fills
 * the snippet strings. Each inspector edit goes to HandleUpdate, which writes one field and
 * rebuilds the snippets. The following render then passes the fresh snippets and the live preview
 * fragment to SxComponentPlayground. A separate showcase fragment shows five fixed scenarios, each
 * pairing a live chart with a static code string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxScatterChart")]
public class ScatterChartPage : ComponentBase
{
    /// <summary>
    /// Defaults 10 and "circle" must match the defaults that UpdateSnippets leaves out of the
    /// markup and the fallbacks in HandleUpdate, or the generated code will list or drop attributes
    /// wrongly.
    /// </summary>
    private int _symbolSize = 10;
    private string _symbol = "circle";
    private bool _disabled;
    /// <summary>
    /// An empty string means "not set": RenderBlazor passes null in its place and UpdateSnippets
    /// omits the attribute.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Every OpenComponent, AddAttribute and markup call carries a constant sequence number that
    /// must stay unique and stable across renders so Blazor's diff can match nodes. New calls need
    /// fresh numbers; reusing existing ones is not safe.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxScatterChart 散点图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的散点图组件，用于展示数据点的分布和相关性。散点图常用于发现数据中的模式、趋势和异常值。");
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
                __builder3.AddComponentParameter(14, "ComponentName", "SxScatterChart");
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The three snippet strings are read here at render time, so they show whatever
                // the last UpdateSnippets call left in the fields.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns, which is how the preview and snippets refresh.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    #region Render Snippets

    /// <summary>
    /// Each access builds a new fragment that reads the fields when it runs, so the preview always
    /// reflects the latest inspector values. The chart sits in a 600×320 artboard that the user can
    /// shrink to 50×50, with AutoFit content.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "DefaultWidth", 600d);
        __builder.AddComponentParameter(25, "DefaultHeight", 320d);
        __builder.AddComponentParameter(26, "MinWidth", 50d);
        __builder.AddComponentParameter(27, "MinHeight", 50d);
        __builder.AddComponentParameter(28, "ContentMode", ArtboardContentMode.AutoFit);
        __builder.AddAttribute(29, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxScatterChart>(30);
            __builder2.AddComponentParameter(31, "SymbolSize", _symbolSize);
            __builder2.AddComponentParameter(32, "Symbol", _symbol);
            // Empty inspector text is sent as null rather than "", so the chart receives no Id,
            // Class or Title until one is typed.
            __builder2.AddComponentParameter(33, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddComponentParameter(34, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The style is fixed so the chart fills the artboard; the inspector's Style value is
            // used only in the generated code, never here.
            __builder2.AddComponentParameter(35, "Style", "width: 100%; height: 100%;");
            __builder2.AddComponentParameter(36, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddComponentParameter(37, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds five scenario groups in a vertical stack with a large gap. Each group gets a title, a
    /// live effect fragment and a static razor code string; sequence numbers continue from 38 so
    /// they never collide with the other fragments.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(38);
        __builder.AddComponentParameter(39, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(40, "Gap", ControlSize.Large);
        __builder.AddAttribute(41, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(42);
            __builder2.AddComponentParameter(43, "Title", "基础散点图");
            __builder2.AddComponentParameter(44, "Effect", RenderBasicEffect);
            __builder2.AddComponentParameter(45, "Code", _blazorBasicCode);
            __builder2.AddComponentParameter(46, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(47, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(48);
            __builder2.AddComponentParameter(49, "Title", "气泡图");
            __builder2.AddComponentParameter(50, "Effect", RenderBubbleEffect);
            __builder2.AddComponentParameter(51, "Code", _blazorBubbleCode);
            __builder2.AddComponentParameter(52, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(53, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(54);
            __builder2.AddComponentParameter(55, "Title", "多系列散点图");
            __builder2.AddComponentParameter(56, "Effect", RenderMultiSeriesEffect);
            __builder2.AddComponentParameter(57, "Code", _blazorMultiSeriesCode);
            __builder2.AddComponentParameter(58, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(59, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(60);
            __builder2.AddComponentParameter(61, "Title", "涟漪散点图 (effectScatter)");
            __builder2.AddComponentParameter(62, "Effect", RenderEffectScatterEffect);
            __builder2.AddComponentParameter(63, "Code", _blazorEffectScatterCode);
            __builder2.AddComponentParameter(64, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(65, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(66);
            __builder2.AddComponentParameter(67, "Title", "分类散点图");
            __builder2.AddComponentParameter(68, "Effect", RenderCategoryScatterEffect);
            __builder2.AddComponentParameter(69, "Code", _blazorCategoryScatterCode);
            __builder2.AddComponentParameter(70, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Gives SxScatterChart no parameters at all, so whatever it draws comes from the component's
    /// own defaults. The wrapper div supplies a 300px height.
    /// </summary>
    private RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(71, "div");
        __builder.AddAttribute(72, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxScatterChart>(73);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderBubbleEffect => __builder =>
    {
        // The options use ECharts option names. Empty xAxis and yAxis objects keep the chart's
        // default axes, and the single series plots eight [x, y] pairs.
        var bubbleOptions = new
        {
            xAxis = new { },
            yAxis = new { },
            series = new[]
            {
                new
                {
                    // Every point uses the same size of 20, and the points have only two values,
                    // unlike the size-by-third-value sample shown in _blazorBubbleCode.
                    type = "scatter",
                    symbolSize = 20,
                    data = new[]
                    {
                        new[] { 10.0, 8.04 },
                        new[] { 8.0, 6.95 },
                        new[] { 13.0, 7.58 },
                        new[] { 9.0, 8.81 },
                        new[] { 11.0, 8.33 },
                        new[] { 14.0, 9.96 },
                        new[] { 6.0, 7.24 },
                        new[] { 4.0, 4.26 }
                    }
                }
            }
        };

        __builder.OpenElement(74, "div");
        __builder.AddAttribute(75, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxScatterChart>(76);
        // The anonymous options object is passed as a plain object, so the chart receives it
        // without any typed model.
        __builder.AddComponentParameter(77, "Options", bubbleOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderMultiSeriesEffect => __builder =>
    {
        // An empty legend object turns on the legend. The legend then lists each series by its
        // name, giving two entries, "Series A" and "Series B", of four points each.
        var multiSeriesOptions = new
        {
            legend = new { },
            xAxis = new { },
            yAxis = new { },
            series = new object[]
            {
                new
                {
                    name = "Series A",
                    type = "scatter",
                    data = new[]
                    {
                        new[] { 10.0, 8.04 }, new[] { 8.0, 6.95 }, new[] { 13.0, 7.58 }, new[] { 9.0, 8.81 }
                    }
                },
                new
                {
                    name = "Series B",
                    type = "scatter",
                    data = new[]
                    {
                        new[] { 11.0, 8.33 }, new[] { 14.0, 9.96 }, new[] { 6.0, 7.24 }, new[] { 4.0, 4.26 }
                    }
                }
            }
        };

        __builder.OpenElement(78, "div");
        __builder.AddAttribute(79, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxScatterChart>(80);
        __builder.AddComponentParameter(81, "Options", multiSeriesOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderEffectScatterEffect => __builder =>
    {
        var effectOptions = new
        {
            xAxis = new { },
            yAxis = new { },
            series = new object[]
            {
                new
                {
                    // The effectScatter series type draws animated ripples around each point.
                    // brushType "stroke" draws those ripples as rings rather than filled discs.
                    type = "effectScatter",
                    symbolSize = 20,
                    rippleEffect = new { brushType = "stroke" },
                    data = new object[]
                    {
                        new[] { 10.0, 8.04 }, new[] { 8.0, 6.95 }, new[] { 13.0, 7.58 },
                        new[] { 9.0, 8.81 }, new[] { 11.0, 8.33 }, new[] { 14.0, 9.96 }
                    }
                }
            }
        };

        __builder.OpenElement(82, "div");
        __builder.AddAttribute(83, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxScatterChart>(84);
        __builder.AddComponentParameter(85, "Options", effectOptions);
        // ChartTitle is set here as well as the options; the first two scenarios set no title.
        __builder.AddComponentParameter(86, "ChartTitle", "涟漪散点图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderCategoryScatterEffect => __builder =>
    {
        // Generate random scatter data
        var random = new Random(42);
        // The fixed seed 42 makes the same 50 points appear on every render. The fragment runs
        // again on each showcase render, so an unseeded Random would make the points jump. Each
        // point is [x in 0–20, y in 0–15, value in 0–100).
        var data = Enumerable.Range(0, 50)
            .Select(_ => new[]
            {
                random.NextDouble() * 20,
                random.NextDouble() * 15,
                random.NextDouble() * 100
            })
            .ToArray();

        // visualMap reads dimension 2, the third value of each point, over the range 0–100 and
        // colours the point along the three-colour gradient. For example, a value of 50 lands on
        // the middle colour, and 0 and 100 take the ends.
        var categoryOptions = new
        {
            xAxis = new { },
            yAxis = new { },
            visualMap = new
            {
                min = 0,
                max = 100,
                dimension = 2,
                inRange = new
                {
                    color = new[] { "#50a3ba", "#eac736", "#d94e5d" }
                }
            },
            series = new object[]
            {
                new
                {
                    type = "scatter",
                    symbolSize = 15,
                    data = data
                }
            }
        };

        __builder.OpenElement(87, "div");
        // This scenario is 50px taller than the others.
        __builder.AddAttribute(88, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxScatterChart>(89);
        __builder.AddComponentParameter(90, "Options", categoryOptions);
        __builder.AddComponentParameter(91, "ChartTitle", "分类散点图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    #endregion

    #region Property Inspector

    /// <summary>
    /// The list is replaced in OnInitialized before the first render, and the playground receives
    /// it as InspectorGroups.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    protected override void OnInitialized()
    {
        // Each item's Value is copied from its field once, here; HandleUpdate changes the fields
        // but never these items. The Id strings must equal the case labels in HandleUpdate, or
        // edits to that item are ignored.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "散点图属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // The Number type lets the inspector send a numeric value, which
                        // HandleUpdate converts to int.
                        Id = "symbolSize",
                        Label = "SymbolSize",
                        Type = SxPropertyInspector.PropertyType.Number,
                        Value = _symbolSize
                    },
                    new()
                    {
                        Id = "symbol",
                        Label = "Symbol",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _symbol,
                        Hint = "circle, rect, roundRect, triangle, diamond, pin, arrow"
                    }
                }
            },
            new()
            {
                Title = "图表通用属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // HandleUpdate only accepts an actual bool for this Id; any other value
                        // type clears the flag.
                        Id = "disabled",
                        Label = "Disabled",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _disabled
                    }
                }
            },
            new()
            {
                Title = "通用属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new()
                    {
                        // Id, Class, Style and Title all start empty, so they produce no
                        // attributes in the generated code until edited.
                        Id = "id",
                        Label = "Id",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _id
                    },
                    new()
                    {
                        Id = "class",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _class
                    },
                    new()
                    {
                        Id = "style",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _style
                    },
                    new()
                    {
                        Id = "title",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _title
                    }
                }
            }
        };

        // This call fills the snippet strings before the first render; without it the playground
        // would show empty code and config.
        UpdateSnippets();
    }

    /// <summary>
    /// Writes the matching field for a known property Id. Unknown Ids fall through the switch and
    /// change nothing, but the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "symbolSize":
                // A null value falls back to 10. Convert.ToInt32 accepts numbers and numeric
                // strings: "12" gives 12, and 12.5 rounds to even, giving 12. A non-numeric string
                // throws FormatException.
                _symbolSize = Convert.ToInt32(args.Value ?? 10);
                break;
            case "symbol":
                // A null value restores the default "circle". Any other text is kept as typed,
                // even names not listed in the hint.
                _symbol = args.Value?.ToString() ?? "circle";
                break;
            case "id":
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
            case "disabled":
                // Only a real bool true sets the flag; a string "true" or null both give false.
                _disabled = args.Value is bool b && b;
                break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// All three snippet strings are overwritten together by UpdateSnippets.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// These sample strings are only displayed and never compiled or run, so changing a scenario
    /// fragment does not change its shown code.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxScatterChart />

// 默认显示示例散点数据
""";

    private readonly string _blazorBubbleCode = """
<SxScatterChart Options="@bubbleOptions" />

@code {
    private object bubbleOptions = new {
        xAxis = new { },
        yAxis = new { },
        series = new[] { new {
            type = "scatter",
            symbolSize = (Func<double[], double>)(data => Math.Sqrt(data[2]) * 5),
            data = new[] {
                new[] { 10.0, 8.04, 50 },
                new[] { 8.0, 6.95, 30 },
                new[] { 13.0, 7.58, 80 }
            }
        } }
    };
}
""";

    private readonly string _blazorMultiSeriesCode = """
<SxScatterChart Options="@multiSeriesOptions" />

@code {
    private object multiSeriesOptions = new {
        legend = new { },
        xAxis = new { },
        yAxis = new { },
        series = new[] {
            new { name = "Series A", type = "scatter", data = new[] { new[] { 10.0, 8.04 }, new[] { 8.0, 6.95 } } },
            new { name = "Series B", type = "scatter", data = new[] { new[] { 9.0, 8.81 }, new[] { 11.0, 8.33 } } }
        }
    };
}
""";

    private readonly string _blazorEffectScatterCode = """

<!-- 涟漪散点图 - 使用 effectScatter 类型 -->
<SxScatterChart Options="@effectOptions" ChartTitle="涟漪散点图" />

@code {
    private object effectOptions = new {
        xAxis = new { },
        yAxis = new { },
        series = new[] {
            new {
                type = "effectScatter",
                symbolSize = 20,
                rippleEffect = new { brushType = "stroke" },
                data = new[] {
                    new[] { 10.0, 8.04 }, new[] { 8.0, 6.95 }, new[] { 13.0, 7.58 }
                }
            }
        }
    };
}
""";

    private readonly string _blazorCategoryScatterCode = """

<!-- 分类散点图 - 带有视觉映射 -->
<SxScatterChart Options="@categoryOptions" ChartTitle="分类散点图" />

@code {
    private object categoryOptions = new {
        xAxis = new { },
        yAxis = new { },
        visualMap = new {
            min = 0, max = 100,
            dimension = 2,
            inRange = new { color = new[] { "#50a3ba", "#eac736", "#d94e5d" } }
        },
        series = new[] {
            new { type = "scatter", symbolSize = 15, data = GenerateData() }
        }
    };
}
""";

    private void UpdateSnippets()
    {
        // The HTML tab always shows the same fixed comment text, whatever the settings.
        _htmlSnippet = "<!-- WebComponent 暂不支持 -->";

        // The config JSON covers only symbolSize and symbol, written indented. With the defaults
        // it holds "symbolSize": 10 and "symbol": "circle".
        _configSnippet = System.Text.Json.JsonSerializer.Serialize(new
        {
            symbolSize = _symbolSize,
            symbol = _symbol,
        }, new System.Text.Json.JsonSerializerOptions { WriteIndented = true });

        // An attribute is added only when its value differs from the default, and the attributes
        // keep this fixed order. For example, size 12 with Disabled on gives SymbolSize="12"
        // Disabled="true".
        var attrs = new List<string>();
        if (_symbolSize != 10) attrs.Add($"SymbolSize=\"{_symbolSize}\"");
        if (_symbol != "circle") attrs.Add($"Symbol=\"{_symbol}\"");
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");

        // With no attributes, the code is the bare self-closing tag rather than a tag with a
        // trailing space.
        _currentCode = attrs.Count > 0
            ? $"<SxScatterChart {string.Join(" ", attrs)} />"
            : "<SxScatterChart />";
    }

    #endregion
}

/*
 * Drives a catalogue page for the map chart. A property panel edits a few private fields, and each
 * edit rebuilds a JSON settings snippet and a markup string that the playground shows beside a
 * live chart. OnInitialized builds the panel groups from the field defaults and then fills both
 * snippets once, so the first render already has code to show. HandleUpdate is wired through an
 * EventCallback bound to this component, so Blazor re-renders the page after each edit, and
 * BuildRenderTree then passes the fresh strings while the preview fragment reads the new field
 * values. The showcase fragments draw two sample charts from inline option objects and pair them
 * with fixed example code strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;
using System.Text.Json;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxMapChart")]
public class MapChartPage : ComponentBase
{
    /// <summary>
    /// Panel-backed values where an empty string means not set: the preview passes null for them
    /// and the generated markup leaves them out.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Starting map name, also the fallback when the panel sends null. An empty string sent by the
    /// panel is kept as it is.
    /// </summary>
    private string _mapName = "world";
    private bool _disabled;
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Always razor, since nothing here reassigns it, so the playground labels the generated markup
    /// as Razor.
    /// </summary>
    private string _codeLang = "razor";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Builds a header over a full-height section that holds the playground. Blazor diffs renders
    /// by sequence number, so each call site must keep its own fixed literal from one render to the
    /// next.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxMapChart 地图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的地图组件，用于展示地理数据的分布。地图图表需要预先注册地理数据（GeoJSON）。");
        __builder.CloseComponent();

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
                __builder3.AddComponentParameter(14, "ComponentName", "SxMapChart");
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read at render time, so they show whatever the last
                // UpdateSnippets call produced.
                __builder3.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(18, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(19, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, Blazor re-renders
                // the page after HandleUpdate returns, which pushes the new snippets and field
                // values into the playground.
                __builder3.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Item values are copied from the fields here, so the panel starts in step with the
        // defaults: MapName shows world and Disabled is off.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup { Title = "地图配置", Properties = new List<SxPropertyInspector.PropertyItem>
            {
                new SxPropertyInspector.PropertyItem { Id = "mapName", Label = "MapName", Type = SxPropertyInspector.PropertyType.Text, Value = _mapName, Hint = "需预先注册地图数据" }
            }},
            new SxPropertyInspector.PropertyResultGroup { Title = "基础属性", Properties = new List<SxPropertyInspector.PropertyItem>
            {
                new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Toggle, Value = _disabled }
            }}
        };
        // Filled once before the first render so the playground gets a config snippet and markup
        // instead of empty strings.
        UpdateSnippets();
    }

    /// <summary>
    /// Routes one panel edit to its field by item id. Ids not listed change nothing, but the
    /// snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Null returns the name to world. Any other value goes through ToString, so a
            // non-string value still yields text.
            case "mapName": _mapName = args.Value?.ToString() ?? "world"; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a real bool changes the flag. Any other value leaves the previous state in
            // place.
            case "disabled": if (args.Value is bool b) _disabled = b; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The expression-bodied property builds a new fragment on each access, so every preview render
    /// reads the current field values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        // The artboard starts at 600 by 320 and can shrink to 50 by 50. FillStretch together with
        // the full width and height style makes the chart follow the artboard's size.
        __builder.OpenComponent<SxArtboard>(22);
        __builder.AddComponentParameter(23, "DefaultWidth", 600d);
        __builder.AddComponentParameter(24, "DefaultHeight", 320d);
        __builder.AddComponentParameter(25, "MinWidth", 50d);
        __builder.AddComponentParameter(26, "MinHeight", 50d);
        __builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.FillStretch);
        __builder.AddAttribute(28, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxMapChart>(29);
            __builder2.AddComponentParameter(30, "MapName", _mapName);
            // Empty text turns into null, so the chart gets null instead of an empty string for
            // Id, Class and Title.
            __builder2.AddComponentParameter(31, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddComponentParameter(32, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            __builder2.AddComponentParameter(33, "Style", "width: 100%; height: 100%;");
            __builder2.AddComponentParameter(34, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddComponentParameter(35, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks three scenario groups, each pairing a rendered effect with a code string shown as
    /// Razor. The code strings are display text only, and the two chart samples use value axes, not
    /// the registered maps their code refers to.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(36);
        __builder.AddComponentParameter(37, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(38, "Gap", ControlSize.Small);
        __builder.AddAttribute(39, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(40);
            __builder2.AddComponentParameter(41, "Title", "地图使用说明");
            __builder2.AddComponentParameter(42, "Effect", RenderInfoEffect);
            __builder2.AddComponentParameter(43, "Code", _blazorInfoCode);
            __builder2.AddComponentParameter(44, "Language", "razor");
            __builder2.CloseComponent();

            __builder2.OpenComponent<WorkbenchScenarioGroup>(46);
            __builder2.AddComponentParameter(47, "Title", "散点地图示例（模拟）");
            __builder2.AddComponentParameter(48, "Effect", RenderScatterMapEffect);
            __builder2.AddComponentParameter(49, "Code", _blazorScatterMapCode);
            __builder2.AddComponentParameter(50, "Language", "razor");
            __builder2.CloseComponent();

            __builder2.OpenComponent<WorkbenchScenarioGroup>(52);
            __builder2.AddComponentParameter(53, "Title", "热力地图示例（模拟）");
            __builder2.AddComponentParameter(54, "Effect", RenderHeatMapEffect);
            __builder2.AddComponentParameter(55, "Code", _blazorHeatMapCode);
            __builder2.AddComponentParameter(56, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Static usage notes: a warning, three numbered steps and an info note. All of it is plain
    /// text except the bold heading, which is added as raw markup.
    /// </summary>
    private RenderFragment RenderInfoEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(57);
        __builder.AddComponentParameter(58, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(59, "Gap", ControlSize.Medium);
        __builder.AddAttribute(60, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxMessageBar>(61);
            __builder2.AddComponentParameter(62, "Intent", MessageIntent.Warning);
            __builder2.AddAttribute(63, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddContent(64, "地图组件需要预先注册 GeoJSON 数据才能正常显示。请参考 ECharts 文档获取地图数据。")));
            __builder2.CloseComponent();

            __builder2.OpenComponent<SxTypography>(66);
            __builder2.AddComponentParameter(67, "Variant", TypographyVariant.Body2);
            __builder2.AddAttribute(68, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddMarkupContent(69, "<strong>使用步骤：</strong>")));
            __builder2.CloseComponent();

            __builder2.OpenComponent<SxTypography>(71);
            __builder2.AddComponentParameter(72, "Variant", TypographyVariant.Body2);
            __builder2.AddAttribute(73, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddContent(74, "1. 获取地图 GeoJSON 数据（如中国地图、世界地图）")));
            __builder2.CloseComponent();

            __builder2.OpenComponent<SxTypography>(76);
            __builder2.AddComponentParameter(77, "Variant", TypographyVariant.Body2);
            __builder2.AddAttribute(78, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddContent(79, "2. 使用 echarts.registerMap() 注册地图")));
            __builder2.CloseComponent();

            __builder2.OpenComponent<SxTypography>(81);
            __builder2.AddComponentParameter(82, "Variant", TypographyVariant.Body2);
            __builder2.AddAttribute(83, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddContent(84, "3. 在 SxMapChart 中设置 MapName 参数")));
            __builder2.CloseComponent();

            __builder2.OpenComponent<SxMessageBar>(86);
            __builder2.AddComponentParameter(87, "Intent", MessageIntent.Info);
            __builder2.AddAttribute(88, "ChildContent", (RenderFragment)(__builder3 =>
                __builder3.AddContent(89, "下方示例使用模拟数据展示地图配合其他图表类型的效果。")));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds a new anonymous options object on every render and hands it to the chart without
    /// setting MapName.
    /// </summary>
    private RenderFragment RenderScatterMapEffect => __builder =>
    {
        // Two value axes stand in for a map, with x as longitude from 70 to 140 and y as latitude
        // from 15 to 55. Each value is a longitude, latitude pair, so 116.46, 39.92 falls inside
        // both ranges. In the ECharts tooltip template, {b} is the item name and {c} its value, so
        // hovering shows the name and then the pair.
        var options = new
        {
            title = new { text = "城市分布示意图", left = "center", textStyle = new { fontSize = 14 } },
            tooltip = new { trigger = "item", formatter = "{b}: {c}" },
            grid = new { left = "10%", right = "10%", bottom = "15%", top = "10%" },
            xAxis = new { type = "value", min = 70, max = 140, name = "经度",
                          axisLine = new { lineStyle = new { color = "#999" } },
                          splitLine = new { lineStyle = new { type = "dashed", opacity = 0.5 } } },
            yAxis = new { type = "value", min = 15, max = 55, name = "纬度",
                          axisLine = new { lineStyle = new { color = "#999" } },
                          splitLine = new { lineStyle = new { type = "dashed", opacity = 0.5 } } },
            series = new[]
            {
                new { type = "effectScatter", symbolSize = 15, itemStyle = new { color = "#5470c6" },
                      label = new { show = true, formatter = "{b}", position = "right", fontSize = 10 },
                      rippleEffect = new { brushType = "stroke" },
                      data = new object[] {
                          new { name = "北京", value = new object[] { 116.46, 39.92 } },
                          new { name = "上海", value = new object[] { 121.48, 31.22 } },
                          new { name = "广州", value = new object[] { 113.23, 23.16 } },
                          new { name = "深圳", value = new object[] { 114.07, 22.62 } },
                          new { name = "成都", value = new object[] { 104.06, 30.67 } },
                          new { name = "杭州", value = new object[] { 120.19, 30.26 } },
                          new { name = "武汉", value = new object[] { 114.31, 30.52 } },
                          new { name = "西安", value = new object[] { 108.95, 34.27 } }
                      }
                }
            }
        };
        // The wrapper fixes the height at 350px so the chart has a definite size inside the
        // vertical stack.
        __builder.OpenElement(90, "div");
        __builder.AddAttribute(91, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxMapChart>(92);
        __builder.AddComponentParameter(93, "Options", options);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Uses the same coordinate layout as the scatter sample, but each point is longitude, latitude
    /// and score, and the colour comes from the visualMap.
    /// </summary>
    private RenderFragment RenderHeatMapEffect => __builder =>
    {
        // The visualMap maps 0 to 100 onto five colours running from light to dark. By ECharts
        // default it reads the last data dimension, so a score of 92 lands near the dark end and
        // 35 near the light end, and calculable adds drag handles to filter the range.
        var options = new
        {
            title = new { text = "区域热度分布", left = "center", textStyle = new { fontSize = 14 } },
            tooltip = new { trigger = "item" },
            visualMap = new { min = 0, max = 100, calculable = true, orient = "horizontal", left = "center", bottom = "5%", inRange = new { color = new string[] { "#e0f3f8", "#abd9e9", "#74add1", "#4575b4", "#313695" } } },
            grid = new { left = "10%", right = "10%", bottom = "15%", top = "20%" },
            xAxis = new { type = "value", min = 70, max = 140,
                          axisLine = new { lineStyle = new { color = "#999" } },
                          splitLine = new { show = false } },
            yAxis = new { type = "value", min = 15, max = 55,
                          axisLine = new { lineStyle = new { color = "#999" } },
                          splitLine = new { show = false } },
            series = new[]
            {
                new { type = "scatter", symbolSize = 30,
                      data = new object[] {
                          new object[] { 116.46, 39.92, 85 },
                          new object[] { 121.48, 31.22, 92 },
                          new object[] { 113.23, 23.16, 78 },
                          new object[] { 114.07, 22.62, 71 },
                          new object[] { 104.06, 30.67, 65 },
                          new object[] { 120.19, 30.26, 58 },
                          new object[] { 114.31, 30.52, 52 },
                          new object[] { 108.95, 34.27, 48 },
                          new object[] { 106.55, 29.56, 45 },
                          new object[] { 117.00, 36.65, 40 },
                          new object[] { 118.78, 32.04, 55 },
                          new object[] { 126.63, 45.75, 35 }
                      }
                }
            }
        };
        __builder.OpenElement(94, "div");
        __builder.AddAttribute(95, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxMapChart>(96);
        __builder.AddComponentParameter(97, "Options", options);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// These are raw string literals, so the indentation up to the closing quotes is stripped and
    /// the example shows flush left. The text is displayed and never compiled or run by this page.
    /// </summary>
    private readonly string _blazorInfoCode = """
        // 地图使用需要两步：
        // 1. 注册地图数据（GeoJSON）
        // 2. 使用 SxMapChart 组件

        // 注册地图（通常在应用启动时）
        // await JSRuntime.InvokeVoidAsync("echarts.registerMap", "china", chinaGeoJson);

        <SxMapChart MapName="china" Options="@mapOptions" />

        @code {
            private object mapOptions = new {
                tooltip = new { trigger = "item" },
                visualMap = new { min = 0, max = 1000, left = "left", top = "bottom" },
                series = new[] { new {
                    type = "map",
                    map = "china",
                    roam = true,
                    data = new[] {
                        new { name = "Beijing", value = 800 },
                        new { name = "Shanghai", value = 950 }
                    }
                } }
            };
        }
        """;

    /// <summary>
    /// Example code for the scatter scenario. It places points on a geo coordinate system over a
    /// registered map, while the chart drawn beside it uses plain value axes.
    /// </summary>
    private readonly string _blazorScatterMapCode = """
        // 在地图上显示散点数据
        <SxMapChart MapName="china" Options="@scatterOptions" />

        @code {
            private object scatterOptions = new {
                geo = new { map = "china", roam = true },
                series = new[] { new {
                    type = "scatter",
                    coordinateSystem = "geo",
                    data = new[] {
                        new { name = "北京", value = new[] { 116.46, 39.92, 4000 } },
                        new { name = "上海", value = new[] { 121.48, 31.22, 3800 } },
                        new { name = "广州", value = new[] { 113.23, 23.16, 2500 } }
                    },
                    symbolSize = 15
                } }
            };
        }
        """;

    /// <summary>
    /// Example code for the heat scenario. Its visualMap runs from 0 to 1000, while the rendered
    /// sample uses 0 to 100.
    /// </summary>
    private readonly string _blazorHeatMapCode = """
        // 地图热力图
        <SxMapChart MapName="china" Options="@heatOptions" />

        @code {
            private object heatOptions = new {
                visualMap = new {
                    min = 0,
                    max = 1000,
                    inRange = new { color = new[] { "#e0f3f8", "#abd9e9", "#74add1", "#4575b4", "#313695" } }
                },
                series = new[] { new {
                    type = "map",
                    map = "china",
                    data = new[] {
                        new { name = "北京", value = 850 },
                        new { name = "上海", value = 920 },
                        new { name = "广东", value = 780 }
                    }
                } }
            };
        }
        """;

    /// <summary>
    /// Rebuilds both code views from the current fields. It runs once after initialisation and
    /// again after every panel edit.
    /// </summary>
    private void UpdateSnippets()
    {
        // The settings snippet carries only mapName, so with the defaults it is an indented object
        // with mapName set to world. An empty name serialises as an empty string instead of being
        // dropped.
        var props = new { mapName = _mapName };
        _configSnippet = JsonSerializer.Serialize(props, new JsonSerializerOptions { WriteIndented = true });
        // Attributes are added in a fixed order and only when set. For example, map world, id m1
        // and Disabled on give <SxMapChart MapName="world" Id="m1" Disabled="true" />.
        var attrs = new List<string>();
        if (!string.IsNullOrEmpty(_mapName)) attrs.Add($"MapName=\"{_mapName}\"");
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        // Disabled is written only when true, so a false flag leaves no attribute at all.
        if (_disabled) attrs.Add("Disabled=\"true\"");
        // If every field is empty the join yields nothing and the markup is the bare tag with no
        // attributes.
        _currentCode = $"<SxMapChart {string.Join(" ", attrs)} />";
    }
}

/*
 * Runs an interactive demo page for the sunburst chart. The inspector edits five fields, and those
 * fields feed both the live chart preview and the markup snippet. OnInitialized seeds the
 * inspector groups from the fields and builds the first snippet. After that, each inspector edit
 * goes through HandleUpdate, which stores the value and rebuilds the snippets. The edit's event
 * callback then re-renders the page, so the playground receives the new preview and the new
 * strings together. A separate showcase renders four fixed chart option sets, each beside a
 * display-only code string.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxSunburstChart 组件交互实验室页面。
/// </summary>
[Route("/components/SxSunburstChart")]
public class SunburstChartPage : ComponentBase
{
    // ===== 属性状态 =====
    private string _id = "";
    /// <summary>
    /// These fields hold the inspector's current values, and an empty string means unset. Unset
    /// values are passed to the preview as null and are left out of the snippet, so an empty field
    /// never shows up as an empty attribute.
    /// </summary>
    private string _class = "";
    /// <summary>
    /// The snippet picks up this value, but the live preview always passes its own fixed fill style
    /// to the chart.
    /// </summary>
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// This is true only when the inspector sends an actual boolean true; HandleUpdate treats any
    /// other value as false.
    /// </summary>
    private bool _disabled;

    // ===== 属性面板分组 =====
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    // ===== 代码预览 =====
    private string _codeLang = "razor";
    /// <summary>
    /// UpdateSnippets fills these three strings. The playground reads them at render time, so they
    /// must be rebuilt before the next render or the panel shows stale code.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    // ===== 渲染 =====
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        {
            // This header holds only fixed text and does not depend on any page state.
            __builder.OpenComponent<Blazor.Components.SxPageHeader>(0);
            __builder.AddAttribute(1, "Title", "SxSunburstChart 旭日图");
            __builder.AddAttribute(2, "Description", "基于 ECharts 的旭日图组件，用于展示层级数据的占比关系。旭日图以放射状方式展示数据层级结构。");
            __builder.CloseComponent();
        }
        // This adds a literal line-break text node between the header and the section; it does not
        // change layout.
        __builder.AddContent(3, "\n\n");
        {
            __builder.OpenComponent<Blazor.Components.SxSection>(4);
            __builder.AddAttribute(5, "GutterSize", Blazor.Components.ControlSize.Small);
            __builder.AddAttribute(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<Blazor.Components.SxPageBox>(8);
                __builder2.AddAttribute(9, "Fill", true);
                __builder2.AddAttribute(10, "PaddingSize", Blazor.Components.ControlSize.Small);
                __builder2.AddAttribute(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    // The playground gets two kinds of input: render fragments for the examples
                    // and the live preview, and plain strings for the code panes and inspector.
                    // Each fragment property builds a fresh delegate whenever it is read.
                    __builder3.OpenComponent<App.Components.SxComponentPlayground>(13);
                    __builder3.AddAttribute(14, "ComponentName", "SxSunburstChart");
                    __builder3.AddAttribute(15, "Showcase", RenderShowcase);
                    __builder3.AddAttribute(16, "BlazorPreview", RenderBlazor);
                    // These strings are read on every render. HandleUpdate sets them before the
                    // callback's re-render, so the code pane and the preview stay in step.
                    __builder3.AddAttribute(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddAttribute(18, "ConfigPreview", _configSnippet);
                    __builder3.AddAttribute(19, "CurrentCode", _currentCode);
                    __builder3.AddAttribute(20, "CodeLanguage", _codeLang);
                    // This passes the same list object that OnInitialized built. The inspector
                    // reads its groups from here, while edits come back only through
                    // OnPropertyUpdate.
                    __builder3.AddAttribute(21, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this page as its receiver. After HandleUpdate
                    // returns, Blazor re-renders this page, and the new field values reach the
                    // chart and the snippet.
                    __builder3.AddAttribute(22, "OnPropertyUpdate", EventCallback.Factory.Create<Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }

    /// <summary>
    /// Runs once, before the first render. It fills the inspector and computes the first snippet;
    /// with every field empty or false, that snippet is the bare tag.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each property Id here must match a case label in HandleUpdate. An Id with no matching
        // case is silently ignored, so that property would never change. Each Value is copied from
        // its field only at this point; HandleUpdate never writes back to these entries.
        _inspectorGroups = new List<Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基础属性",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "disabled", Label = "Disabled", Type = Blazor.Components.SxPropertyInspector.PropertyType.Toggle, Value = _disabled }
                }
            }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Stores one inspector edit in its field and then rebuilds the snippets. Text values go
    /// through ToString, and a null value becomes an empty string, which means unset.
    /// </summary>
    private void HandleUpdate(Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id not covered by a case leaves all state unchanged, but UpdateSnippets still runs
        // and produces the same text as before.
        switch (args.Id)
        {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // The pattern match means only a boxed boolean true enables Disabled. For example, the
            // string "true" or a null value both give false.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        UpdateSnippets();
    }

    // ===== 渲染展示 =====
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<Blazor.Components.SxArtboard>(23);
        // The artboard starts at 600 by 320 and cannot shrink below 50 in either direction, so the
        // chart always gets a non-zero area.
        __builder.AddAttribute(24, "DefaultWidth", 600d);
        __builder.AddAttribute(25, "DefaultHeight", 320d);
        __builder.AddAttribute(26, "MinWidth", 50d);
        __builder.AddAttribute(27, "MinHeight", 50d);
        __builder.AddAttribute(28, "ContentMode", Blazor.Components.ArtboardContentMode.Natural);
        __builder.AddAttribute(29, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // The chart gets no Options here, so the inspector can only change its Id, Class,
            // Title and Disabled parameters.
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxSunburstChart>(30);
            // An empty string becomes null, so clearing the Id field in the inspector sends null
            // instead of an empty Id. Class and Title below work the same way.
            __builder2.AddAttribute(31, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddAttribute(32, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // This fixed style lets the chart fill whatever size the artboard is currently set to.
            __builder2.AddAttribute(33, "Style", "width: 100%; height: 100%;");
            __builder2.AddAttribute(34, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddAttribute(35, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the four examples vertically. Each one pairs an Effect fragment, which draws a chart,
    /// with a Code string that is shown as razor.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<Blazor.Components.SxStack>(36);
        __builder.AddAttribute(37, "Orientation", Blazor.Components.StackOrientation.Vertical);
        __builder.AddAttribute(38, "Gap", Blazor.Components.ControlSize.Medium);
        __builder.AddAttribute(39, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            // 基础旭日图
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(40);
            __builder2.AddAttribute(41, "Title", "基础旭日图");
            __builder2.AddAttribute(42, "Effect", RenderBasicEffect);
            __builder2.AddAttribute(43, "Code", _blazorBasicCode);
            __builder2.AddAttribute(44, "Language", "razor");
            __builder2.CloseComponent();
            // A whitespace-only markup node separates the example groups and carries no content.
            __builder2.AddMarkupContent(45, "\n            ");

            // 多层级旭日图
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(46);
            __builder2.AddAttribute(47, "Title", "多层级旭日图");
            __builder2.AddAttribute(48, "Effect", RenderMultiLevelEffect);
            __builder2.AddAttribute(49, "Code", _blazorMultiLevelCode);
            __builder2.AddAttribute(50, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(51, "\n            ");

            // 可下钻旭日图
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(52);
            __builder2.AddAttribute(53, "Title", "可下钻旭日图");
            __builder2.AddAttribute(54, "Effect", RenderDrilldownEffect);
            __builder2.AddAttribute(55, "Code", _blazorDrilldownCode);
            __builder2.AddAttribute(56, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(57, "\n            ");

            // 圆角旭日图
            __builder2.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(58);
            __builder2.AddAttribute(59, "Title", "圆角旭日图");
            __builder2.AddAttribute(60, "Effect", RenderRoundedEffect);
            __builder2.AddAttribute(61, "Code", _blazorRoundedCode);
            __builder2.AddAttribute(62, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The chart gets no parameters at all, so this example shows how the component behaves with
    /// nothing set. The wrapping div gives it a fixed 300-pixel height.
    /// </summary>
    private RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(63, "div");
        __builder.AddAttribute(64, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSunburstChart>(65);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// A new options object is built every time this fragment runs. In ECharts a parent with no
    /// value is sized by the sum of its children. Here the parents come to Sales 100, Marketing 75
    /// and R&amp;D 158, for a total of 333, so Sales takes about 30% of the ring.
    /// </summary>
    private RenderFragment RenderMultiLevelEffect => __builder =>
    {
        var options = new
        {
            series = new[] { new {
                // The radius pair puts the inner edge at 15% and the outer edge at 80% of the
                // available size, which leaves a hole in the middle.
                type = "sunburst",
                radius = new[] { "15%", "80%" },
                data = new[] {
                    new {
                        // Every child here has the same shape, name plus value, so new[] can infer
                        // one anonymous array type. Adding a child with different members would
                        // stop that inference.
                        name = "Sales",
                        children = new[] {
                            new { name = "Q1", value = 25 },
                            new { name = "Q2", value = 30 },
                            new { name = "Q3", value = 20 },
                            new { name = "Q4", value = 25 }
                        }
                    },
                    new {
                        name = "Marketing",
                        children = new[] {
                            new { name = "Q1", value = 15 },
                            new { name = "Q2", value = 20 },
                            new { name = "Q3", value = 18 },
                            new { name = "Q4", value = 22 }
                        }
                    },
                    new {
                        name = "R&D",
                        children = new[] {
                            new { name = "Q1", value = 35 },
                            new { name = "Q2", value = 40 },
                            new { name = "Q3", value = 38 },
                            new { name = "Q4", value = 45 }
                        }
                    }
                }
            }}
        };
        __builder.OpenElement(66, "div");
        __builder.AddAttribute(67, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSunburstChart>(68);
        __builder.AddAttribute(69, "Options", options);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// This example uses object arrays because its nodes have different shapes: some nest children,
    /// some carry a value, and the radius mixes a number with a string. new[] cannot infer one
    /// element type for such mixed entries.
    /// </summary>
    private RenderFragment RenderDrilldownEffect => __builder =>
    {
        var options = new
        {
            tooltip = new { },
            series = new object[] { new {
                // A zero inner radius removes the center hole. The ancestor highlight policy
                // highlights a hovered sector together with its ancestors. The empty tooltip
                // object above turns on the ECharts tooltip with its default settings.
                type = "sunburst",
                radius = new object[] { 0, "90%" },
                highlightPolicy = "ancestor",
                data = new object[] {
                    new {
                        // This subtree goes three levels deep. Its leaves sum to 22 and 23 in the
                        // two groups, 45 in total, while the two-level departments below total 38
                        // and 40.
                        name = "技术部",
                        children = new object[] {
                            new { name = "前端组", children = new object[] { new { name = "张三", value = 10 }, new { name = "李四", value = 12 } } },
                            new { name = "后端组", children = new object[] { new { name = "王五", value = 15 }, new { name = "赵六", value = 8 } } }
                        }
                    },
                    new {
                        name = "产品部",
                        children = new object[] {
                            new { name = "产品A组", value = 20 },
                            new { name = "产品B组", value = 18 }
                        }
                    },
                    new {
                        name = "运营部",
                        children = new object[] {
                            new { name = "市场组", value = 25 },
                            new { name = "客服组", value = 15 }
                        }
                    }
                }
            }}
        };
        __builder.OpenElement(70, "div");
        __builder.AddAttribute(71, "style", "height: 380px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSunburstChart>(72);
        __builder.AddAttribute(73, "Options", options);
        // ChartTitle is a parameter separate from Title; the live preview sets only Title.
        __builder.AddAttribute(74, "ChartTitle", "可下钻旭日图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The border radius and border width on the series apply to every sector. Each node's own
    /// itemStyle color overrides the default palette color, and radial rotation lines labels up
    /// along each sector's radius.
    /// </summary>
    private RenderFragment RenderRoundedEffect => __builder =>
    {
        var options = new
        {
            tooltip = new { },
            series = new object[] { new {
                // This ring runs from 20% to 85%. Going by leaf values, the two groups total 75
                // and 53, so the first group takes about 59% of the circle.
                type = "sunburst",
                radius = new[] { "20%", "85%" },
                itemStyle = new { borderRadius = 7, borderWidth = 2 },
                label = new { rotate = "radial" },
                data = new object[] {
                    new {
                        name = "水果",
                        itemStyle = new { color = "#da0d68" },
                        children = new object[] {
                            new { name = "苹果", value = 30, itemStyle = new { color = "#e0719c" } },
                            new { name = "香蕉", value = 25, itemStyle = new { color = "#f99e1c" } },
                            new { name = "橙子", value = 20, itemStyle = new { color = "#ef5a78" } }
                        }
                    },
                    new {
                        name = "蔬菜",
                        itemStyle = new { color = "#0aa3b5" },
                        children = new object[] {
                            new { name = "白菜", value = 15, itemStyle = new { color = "#4cc3d9" } },
                            new { name = "萝卜", value = 20, itemStyle = new { color = "#5eb9b5" } },
                            new { name = "番茄", value = 18, itemStyle = new { color = "#3aa1bf" } }
                        }
                    }
                }
            }}
        };
        __builder.OpenElement(75, "div");
        __builder.AddAttribute(76, "style", "height: 380px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSunburstChart>(77);
        __builder.AddAttribute(78, "Options", options);
        __builder.AddAttribute(79, "ChartTitle", "圆角旭日图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // ===== 代码快照 =====
    private readonly string _blazorBasicCode =
        "<SxSunburstChart />\n\n// 默认显示示例旭日图数据";

    /// <summary>
    /// These code strings are for display only and are never compiled or run. Each backslash-quote
    /// becomes a literal quote character, and each \n becomes a line break in the code pane.
    /// </summary>
    private readonly string _blazorMultiLevelCode =
        "<SxSunburstChart Options=\"@multiLevelOptions\" />\n\n@code {\n" +
        "    private object multiLevelOptions = new {\n" +
        "        series = new[] { new {\n" +
        "            type = \"sunburst\",\n" +
        "            radius = new[] { \"15%\", \"80%\" },\n" +
        "            data = new[] {\n" +
        "                new {\n" +
        "                    name = \"Sales\",\n" +
        "                    children = new[] {\n" +
        "                        new { name = \"Q1\", value = 25 },\n" +
        "                        new { name = \"Q2\", value = 30 },\n" +
        "                        new { name = \"Q3\", value = 20 },\n" +
        "                        new { name = \"Q4\", value = 25 }\n" +
        "                    }\n" +
        "                },\n" +
        "                new {\n" +
        "                    name = \"Marketing\",\n" +
        "                    children = new[] {\n" +
        "                        new { name = \"Q1\", value = 15 },\n" +
        "                        new { name = \"Q2\", value = 20 }\n" +
        "                    }\n" +
        "                }\n" +
        "            }\n" +
        "        } }\n" +
        "    };\n}";

    /// <summary>
    /// The leading newline pushes the HTML comment onto its own line when the code pane shows this
    /// text.
    /// </summary>
    private readonly string _blazorDrilldownCode =
        "\n<!-- 可下钻旭日图 - 点击可以聚焦到特定层级 -->\n" +
        "<SxSunburstChart Options=\"@drilldownOptions\" ChartTitle=\"可下钻旭日图\" />\n\n" +
        "@code {\n" +
        "    private object drilldownOptions = new {\n" +
        "        series = new[] { new {\n" +
        "            type = \"sunburst\",\n" +
        "            radius = new object[] { 0, \"90%\" },\n" +
        "            highlightPolicy = \"ancestor\",\n" +
        "            data = GetDrilldownData()\n" +
        "        } }\n" +
        "    };\n}";

    private readonly string _blazorRoundedCode =
        "\n<!-- 圆角旭日图 - 使用 itemStyle.borderRadius -->\n" +
        "<SxSunburstChart Options=\"@roundedOptions\" ChartTitle=\"圆角旭日图\" />\n\n" +
        "@code {\n" +
        "    private object roundedOptions = new {\n" +
        "        series = new[] { new {\n" +
        "            type = \"sunburst\",\n" +
        "            radius = new[] { \"20%\", \"85%\" },\n" +
        "            itemStyle = new { borderRadius = 7, borderWidth = 2 },\n" +
        "            label = new { rotate = \"radial\" },\n" +
        "            data = GetRoundedData()\n" +
        "        } }\n" +
        "    };\n}";

    // ===== 辅助方法 =====
    private void UpdateSnippets()
    {
        // The HTML and config panes always get these same fixed strings, whatever the field values
        // are.
        _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
        _configSnippet = "{}";

        // Attributes are added in a fixed order: Id, Class, Style, Title, then Disabled. Empty
        // text fields and a false Disabled are skipped. Each value is inserted exactly as typed.
        var parts = new List<string>();
        if (!string.IsNullOrEmpty(_id)) parts.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) parts.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) parts.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) parts.Add($"Title=\"{_title}\"");
        if (_disabled) parts.Add("Disabled=\"true\"");

        // For example, if Id is "a" and Disabled is true while everything else is empty, the
        // result is <SxSunburstChart Id="a" Disabled="true" />. With no attributes, the result is
        // the bare self-closing tag.
        _currentCode = parts.Count > 0
            ? $"<SxSunburstChart {string.Join(" ", parts)} />"
            : "<SxSunburstChart />";
    }
}

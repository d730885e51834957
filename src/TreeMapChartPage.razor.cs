/*
 * Demonstrates a treemap chart on a gallery page that pairs a live, editable chart with a
 * generated markup snippet and four fixed example charts. OnInitialized builds the property
 * inspector from the current field values and produces the first snippet. Each inspector edit
 * arrives in HandleUpdate, which writes one field and regenerates the snippet. BuildRenderTree
 * passes the playground both these fields and the fragment properties, so on every render the live
 * preview and the code text read the same state. The example fragments build their chart options
 * inline and use none of the editable fields.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// TreeMapChart 矩形树图组件展示页面
/// </summary>
[Route("/components/SxTreeMapChart")]
public class TreeMapChartPage : ComponentBase
{
    /// <summary>
    /// Toggled from the inspector; it feeds both the live chart's Disabled parameter and the
    /// Disabled attribute of the generated snippet.
    /// </summary>
    private bool _disabled = false;

    /// <summary>
    /// Sequence numbers are constant literals so Blazor's diff can match frames between renders;
    /// added calls need their own numbers rather than reusing existing ones.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxTreeMapChart 矩形树图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的矩形树图组件，用于展示层级数据的占比关系。矩形树图常用于磁盘空间分析、组织架构等场景。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");

        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.Large);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.Large);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                // The playground receives the showcase and live-preview fragments as delegates and
                // invokes them itself, so they are evaluated at its render time.
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxTreeMapChart");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These snippet strings are the ones last set by UpdateSnippets, so after an edit
                // the playground shows the text matching the latest field values.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so after HandleUpdate returns Blazor
                // re-renders this page and the playground receives the refreshed fields and
                // snippets.
                box.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Inspector items are seeded from the fields' initial values, which are empty strings and
        // false. The groups are built once, so later edits change the fields but not these items'
        // Value.
        _inspectorGroups = new()
        {
            new()
            {
                Title = "基础属性",
                Properties = new List<PropertyItem> {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "disabled", Label = "Disabled", Type = PropertyType.Toggle, Value = _disabled }
                }
            }
        };

        // Produces the initial snippet before the first render; without it _currentCode would
        // still be empty and the code pane blank.
        UpdateSnippets();
    }

    private void HandleUpdate(Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // The cases must match the PropertyItem Ids above; an unknown Id changes no field but
        // still regenerates the snippet.
        switch (args.Id)
        {
            // A null value becomes an empty string, which both the snippet and the live chart
            // treat as not set.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a boxed bool true enables the flag; any other value, including null or the
            // string "true", leaves it false.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// A new fragment is produced on each access, so it reads the current fields at the moment the
    /// playground renders it.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "DefaultWidth", 600d);
        __builder.AddComponentParameter(2, "DefaultHeight", 320d);
        __builder.AddComponentParameter(3, "MinWidth", 50d);
        __builder.AddComponentParameter(4, "MinHeight", 50d);
        __builder.AddComponentParameter(5, "ContentMode", Blazor.Components.ArtboardContentMode.Center);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxTreeMapChart>(7);
            // Empty text is passed as null so the chart gets no Id, Class or Title at all rather
            // than an empty one.
            artboard.AddComponentParameter(8, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(9, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The chart always fills the artboard; the inspector's Style value appears only in the
            // generated snippet.
            artboard.AddComponentParameter(10, "Style", "width: 100%; height: 100%;");
            artboard.AddComponentParameter(11, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(12, "Disabled", _disabled);
            artboard.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each scenario pairs a live chart from one Render*Effect fragment with the matching code
    /// string from the fields below, shown as razor.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", Blazor.Components.StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", Blazor.Components.ControlSize.Medium);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "基础矩形树图");
            stack.AddComponentParameter(6, "Effect", RenderBasicEffect);
            stack.AddComponentParameter(7, "Code", _blazorBasicCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(9, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "多层级矩形树图");
            stack.AddComponentParameter(12, "Effect", RenderMultiLevelEffect);
            stack.AddComponentParameter(13, "Code", _blazorMultiLevelCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(15, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(16);
            stack.AddComponentParameter(17, "Title", "可下钻矩形树图");
            stack.AddComponentParameter(18, "Effect", RenderDrilldownEffect);
            stack.AddComponentParameter(19, "Code", _blazorDrilldownCode);
            stack.AddComponentParameter(20, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(21, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(22);
            stack.AddComponentParameter(23, "Title", "渐变色彩");
            stack.AddComponentParameter(24, "Effect", RenderGradientEffect);
            stack.AddComponentParameter(25, "Code", _blazorGradientCode);
            stack.AddComponentParameter(26, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
        // No parameters are set, so the chart renders whatever it shows when it has no Options.
        __builder.OpenComponent<SxTreeMapChart>(2);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderMultiLevelEffect => __builder =>
    {
        // Each parent value equals the sum of its children: Category A is 30 = 15 + 10 + 5, B is
        // 25 = 12 + 13, and C is 20 = 8 + 12. The nested rectangles therefore fill their parent
        // exactly.
        var multiLevelOptions = new {
            series = new[] { new {
                type = "treemap",
                data = new object[] {
                    new {
                        name = "Category A",
                        value = 30,
                        children = new object[] {
                            new { name = "A1", value = 15 },
                            new { name = "A2", value = 10 },
                            new { name = "A3", value = 5 }
                        }
                    },
                    new {
                        name = "Category B",
                        value = 25,
                        children = new object[] {
                            new { name = "B1", value = 12 },
                            new { name = "B2", value = 13 }
                        }
                    },
                    new {
                        name = "Category C",
                        value = 20,
                        children = new object[] {
                            new { name = "C1", value = 8 },
                            new { name = "C2", value = 12 }
                        }
                    }
                }
            } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxTreeMapChart>(2);
        __builder.AddComponentParameter(3, "Options", multiLevelOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderDrilldownEffect => __builder =>
    {
        // In ECharts, leafDepth 1 shows one level at a time and clicking a node drills into its
        // children. The breadcrumb leads back up, and roam "move" allows panning but not zooming.
        // The drive nodes carry no value, so their size comes from their children; for the second
        // drive that is 25 + 40 + 15 = 80.
        var drilldownOptions = new {
            tooltip = new { },
            series = new object[] { new {
                type = "treemap",
                leafDepth = 1,
                roam = "move",
                breadcrumb = new { show = true },
                data = new object[] {
                    new {
                        // Inner values again match their children, e.g. 20 = 12 + 8 and 15 = 8 +
                        // 7, so drilling down keeps the same proportions.
                        name = "系统盘 (C:)",
                        children = new object[] {
                            new { name = "Windows", value = 20, children = new object[] {
                                new { name = "System32", value = 12 },
                                new { name = "WinSxS", value = 8 }
                            }},
                            new { name = "Program Files", value = 15, children = new object[] {
                                new { name = "Office", value = 8 },
                                new { name = "Chrome", value = 7 }
                            }},
                            new { name = "Users", value = 10, children = new object[] {
                                new { name = "Documents", value = 5 },
                                new { name = "Desktop", value = 5 }
                            }}
                        }
                    },
                    new {
                        name = "数据盘 (D:)",
                        children = new object[] {
                            new { name = "Projects", value = 25 },
                            new { name = "Games", value = 40 },
                            new { name = "Downloads", value = 15 }
                        }
                    }
                }
            } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 380px; width: 100%;");
        __builder.OpenComponent<SxTreeMapChart>(2);
        __builder.AddComponentParameter(3, "Options", drilldownOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "可下钻矩形树图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderGradientEffect => __builder =>
    {
        // The fixed seed makes every render produce the same eight values, so the chart does not
        // change between re-renders. Next(min, max) excludes max, so the first value lies in
        // 50..99.
        var random = new Random(42);
        var gradientData = new object[]
        {
            new { name = "产品A", value = random.Next(50, 100) },
            new { name = "产品B", value = random.Next(40, 90) },
            new { name = "产品C", value = random.Next(30, 80) },
            new { name = "产品D", value = random.Next(20, 70) },
            new { name = "产品E", value = random.Next(60, 100) },
            new { name = "产品F", value = random.Next(35, 75) },
            new { name = "产品G", value = random.Next(25, 65) },
            new { name = "产品H", value = random.Next(45, 85) }
        };

        // The continuous visualMap spans 0..100, and every generated value falls inside it, at
        // most 99. Each rectangle's color is therefore interpolated along the three-color ramp by
        // its value. The label formatter prints each item's name and value.
        var gradientOptions = new {
            tooltip = new { },
            visualMap = new {
                type = "continuous",
                min = 0,
                max = 100,
                inRange = new { color = new[] { "#2D5F7B", "#73C0DE", "#EEF6B6" } }
            },
            series = new object[] { new {
                type = "treemap",
                data = gradientData,
                label = new { show = true, formatter = "{b}: {c}" }
            } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxTreeMapChart>(2);
        __builder.AddComponentParameter(3, "Options", gradientOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "渐变色彩");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private void UpdateSnippets()
    {
        // The WebComponent and config previews are fixed placeholders; only the razor snippet
        // depends on the fields.
        _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
        _configSnippet = "{}";

        // Attributes are appended in a fixed order (id, class, style, title, disabled), and empty
        // values are skipped. For example, _id "main" with _disabled true gives <SxTreeMapChart
        // Id="main" Disabled="true" />.
        var attrs = new List<string>();
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");

        // With no attributes, the bare self-closing tag is produced instead of a tag with a stray
        // space before the closing slash.
        _currentCode = attrs.Count > 0 ? $"<SxTreeMapChart {string.Join(" ", attrs)} />" : "<SxTreeMapChart />";
    }

    /// <summary>
    /// The four text properties edited through the inspector; an empty string means not set, both
    /// in the snippet and in the live chart.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Read by the playground's inspector and filled once in OnInitialized.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Language tag for the playground's code pane; the generated snippet is razor markup.
    /// </summary>
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Fixed sample code shown beside each showcase chart; these strings are display text only and
    /// are never compiled or rendered.
    /// </summary>
    private readonly string _blazorBasicCode =
@"<SxTreeMapChart />

// 默认显示示例矩形树图数据";

    private readonly string _blazorMultiLevelCode =
@"<SxTreeMapChart Options=""@multiLevelOptions"" />

@code {
    private object multiLevelOptions = new {
        series = new[] { new {
            type = ""treemap"",
            data = new[] {
                new {
                    name = ""Category A"",
                    value = 30,
                    children = new[] {
                        new { name = ""A1"", value = 15 },
                        new { name = ""A2"", value = 10 },
                        new { name = ""A3"", value = 5 }
                    }
                },
                new {
                    name = ""Category B"",
                    value = 25,
                    children = new[] {
                        new { name = ""B1"", value = 12 },
                        new { name = ""B2"", value = 13 }
                    }
                }
            }
        } }
    };
}";

    private readonly string _blazorDrilldownCode = @"
<!-- 可下钻矩形树图 - 点击可以进入下一层级 -->
<SxTreeMapChart Options=""@drilldownOptions"" ChartTitle=""可下钻矩形树图"" />

@code {
    private object drilldownOptions = new {
        series = new[] { new {
            type = ""treemap"",
            leafDepth = 1,
            roam = ""move"",
            breadcrumb = new { show = true },
            data = GetDiskData()
        } }
    };
}";

    private readonly string _blazorGradientCode = @"
<!-- 渐变色彩矩形树图 - 使用 colorMappingBy 和 visualMap -->
<SxTreeMapChart Options=""@gradientOptions"" ChartTitle=""渐变色彩"" />

@code {
    private object gradientOptions = new {
        visualMap = new {
            type = ""continuous"",
            min = 0,
            max = 100,
            inRange = new { color = new[] { ""#2D5F7B"", ""#73C0DE"", ""#EEF6B6"" } }
        },
        series = new[] { new {
            type = ""treemap"",
            data = GetGradientData()
        } }
    };
}";
}

/*
 * Renders a gallery page for the SxLinesChart component: a header, then a playground that combines
 * a property inspector, a live resizable preview, generated markup and three fixed sample charts.
 * The playground reports each inspector edit through HandleUpdate, which stores the value in one
 * of the private fields and calls UpdateSnippets to rebuild the displayed code. The page then
 * re-renders, so RenderBlazor and the code panel both read the same fields. OnInitialized must run
 * before the first render because it builds the inspector groups and the first code snippet. The
 * scenario fragments build their chart options fresh on every render and share no state.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Blazor's router maps this path to the page. No parameters are read from the route.
/// </summary>
[Route("/components/SxLinesChart")]
public class LinesChartPage : ComponentBase
{
    /// <summary>
    /// Each of these five fields backs one property in the inspector. They all start empty or
    /// false, so the first generated snippet is the bare tag.
    /// </summary>
    private bool _disabled;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// The property list the playground shows. OnInitialized replaces it once; HandleUpdate never
    /// rebuilds it.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>();
    private string _codeLang = "razor";
    /// <summary>
    /// Always "{}" after UpdateSnippets runs, because this component's options are not driven by
    /// the inspector.
    /// </summary>
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Display-only sample text for the basic scenario. It is shown as code and never compiled or
    /// rendered.
    /// </summary>
    private readonly string _blazorBasicCode = "<SxLinesChart Options=\"@linesOptions\" />\n\n@code {\n    private object linesOptions = new {\n        xAxis = new { },\n        yAxis = new { },\n        series = new[] { new {\n            type = \"lines\",\n            coordinateSystem = \"cartesian2d\",\n            data = new[] {\n                new { coords = new[] { new[] { 0, 0 }, new[] { 100, 100 } } }\n            }\n        } }\n    };\n}";

    private readonly string _blazorAnimatedCode = "<SxLinesChart Options=\"@animatedOptions\" />\n\n@code {\n    private object animatedOptions = new {\n        xAxis = new { min = 0, max = 100, show = false },\n        yAxis = new { min = 0, max = 100, show = false },\n        series = new[] { new {\n            type = \"lines\",\n            coordinateSystem = \"cartesian2d\",\n            polyline = true,\n            lineStyle = new { width = 2, color = \"#5470c6\", curveness = 0.3 },\n            effect = new {\n                show = true,\n                period = 4,\n                trailLength = 0.5,\n                symbol = \"arrow\",\n                symbolSize = 8\n            },\n            data = new[] {\n                new { coords = new object[][] {\n                    new object[] { 10, 20 },\n                    new object[] { 50, 80 },\n                    new object[] { 90, 40 }\n                } }\n            }\n        } }\n    };\n}";

    /// <summary>
    /// The coords entries in this sample are elided with "...", so the text illustrates the shape
    /// of the options rather than runnable code.
    /// </summary>
    private readonly string _blazorMultiPathCode = "<SxLinesChart Options=\"@multiPathOptions\" />\n\n@code {\n    private object multiPathOptions = new {\n        // 多条不同颜色的路径\n        series = new[] { new {\n            type = \"lines\",\n            coordinateSystem = \"cartesian2d\",\n            data = new[] {\n                new { coords = new[] { ... }, lineStyle = new { color = \"#5470c6\" } },\n                new { coords = new[] { ... }, lineStyle = new { color = \"#91cc75\" } },\n                new { coords = new[] { ... }, lineStyle = new { color = \"#fac858\" } }\n            }\n        } }\n    };\n}";

    /// <summary>
    /// Written by hand against RenderTreeBuilder. Each sequence number is a fixed constant per call
    /// site, so Blazor's diff can match frames across renders. The numbers continue through the
    /// fragment properties below, so each stays unique within this class.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxLinesChart 路径图");
        builder.AddComponentParameter(2, "Description", "基于 ECharts 的路径图组件，用于展示路径和轨迹数据。路径图常用于航线图、物流轨迹等场景。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // The nested lambdas receive their own builders, here named section and box. Frames must
        // be written to that builder, not to the outer one.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxLinesChart");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These three values are read at render time. Because HandleUpdate recalculates
                // them before the page re-renders, the panels stay in step with the inspector.
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. That is how the preview and the code panel pick up
                // an edit without an explicit StateHasChanged.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Id is the key HandleUpdate switches on, so the two lists of strings must
        // match. The Value entries copy the fields once, at initialization.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            }
        };
        // Without this call, _currentCode would stay empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id that matches no case changes no field, but the snippet is still rebuilt.
        switch (args.Id)
        {
            case "id":
                // A null value becomes an empty string, and an empty string later means the
                // attribute is left out. For example, clearing Id removes Id="…" from the snippet
                // and passes null to the preview.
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
                // Only an actual boolean true enables Disabled. A non-bool value such as the
                // string "true", or null, yields false.
                _disabled = args.Value is bool value && value;
                break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Uses a property that returns a lambda, so each read creates a fragment that captures the
    /// current field values.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(22);
        // The artboard sizes are double parameters, hence the d suffix. 600 by 320 is the initial
        // size and 50 by 50 the smallest size allowed when resizing.
        builder.AddComponentParameter(23, "DefaultWidth", 600d);
        builder.AddComponentParameter(24, "DefaultHeight", 320d);
        builder.AddComponentParameter(25, "MinWidth", 50d);
        builder.AddComponentParameter(26, "MinHeight", 50d);
        builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.Fill);
        builder.AddAttribute(28, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<SxLinesChart>(29);
            // Empty text is mapped to null so the chart gets no Id, Class or Title attribute
            // instead of an empty one.
            content.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            content.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // Style is fixed here so the chart fills the resizable artboard. The inspector's Style
            // value appears only in the code produced by UpdateSnippets.
            content.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
            content.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            content.AddComponentParameter(34, "Disabled", _disabled);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each scenario pairs a live Effect fragment with its sample code string. The markup strings
    /// between groups only add whitespace between the stacked frames.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(35);
        builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(37, "Gap", ControlSize.Large);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(39);
            stack.AddComponentParameter(40, "Title", "基础路径图");
            stack.AddComponentParameter(41, "Effect", RenderBasicEffect);
            stack.AddComponentParameter(42, "Code", _blazorBasicCode);
            stack.AddComponentParameter(43, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(44, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(45);
            stack.AddComponentParameter(46, "Title", "带动画效果的路径");
            stack.AddComponentParameter(47, "Effect", RenderAnimatedEffect);
            stack.AddComponentParameter(48, "Code", _blazorAnimatedCode);
            stack.AddComponentParameter(49, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(50, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(51);
            stack.AddComponentParameter(52, "Title", "多条路径");
            stack.AddComponentParameter(53, "Effect", RenderMultiPathEffect);
            stack.AddComponentParameter(54, "Code", _blazorMultiPathCode);
            stack.AddComponentParameter(55, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The options are anonymous objects handed to SxLinesChart as object, and their property names
    /// follow ECharts option names. Both axes are fixed to 0–100, so the data coordinates place
    /// points directly in that range.
    /// </summary>
    private RenderFragment RenderBasicEffect => builder =>
    {
        var options = new
        {
            grid = new { left = "10%", right = "10%", top = "10%", bottom = "10%" },
            xAxis = new
            {
                type = "value",
                min = 0,
                max = 100,
                axisLine = new { lineStyle = new { color = "#999" } },
                splitLine = new { lineStyle = new { type = "dashed" } }
            },
            yAxis = new
            {
                type = "value",
                min = 0,
                max = 100,
                axisLine = new { lineStyle = new { color = "#999" } },
                splitLine = new { lineStyle = new { type = "dashed" } }
            },
            series = new[]
            {
                new
                {
                    // A single lines series draws each data entry as a separate route. Here there
                    // are two diagonals, (10,10)→(90,90) and (10,90)→(90,10), and with curveness
                    // 0.2 each one bends slightly instead of crossing straight.
                    type = "lines",
                    coordinateSystem = "cartesian2d",
                    lineStyle = new { width = 3, color = "#5470c6", curveness = 0.2 },
                    data = new[]
                    {
                        new { coords = new object[][] { new object[] { 10, 10 }, new object[] { 90, 90 } } },
                        new { coords = new object[][] { new object[] { 10, 90 }, new object[] { 90, 10 } } }
                    }
                }
            }
        };
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "style", "height: 300px; width: 100%;");
        builder.OpenComponent<SxLinesChart>(58);
        // The cast makes the anonymous-type value go in as a plain object parameter.
        builder.AddComponentParameter(59, "Options", options);
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderAnimatedEffect => builder =>
    {
        // The axes are hidden, so only the animated routes are visible inside a 5% margin.
        var options = new
        {
            grid = new { left = "5%", right = "5%", top = "5%", bottom = "5%" },
            xAxis = new { type = "value", min = 0, max = 100, show = false },
            yAxis = new { type = "value", min = 0, max = 100, show = false },
            series = new[]
            {
                new
                {
                    // polyline = true makes ECharts draw every point in coords. Without it the
                    // route would only link the start and end points. In the effect settings,
                    // period 4 is the seconds for one pass of the arrow symbol, and trailLength
                    // 0.5 is the length of its fading tail as a fraction of the route.
                    type = "lines",
                    coordinateSystem = "cartesian2d",
                    polyline = true,
                    lineStyle = new { width = 2, color = "#5470c6", opacity = 0.6 },
                    effect = new
                    {
                        show = true,
                        period = 4,
                        trailLength = 0.5,
                        symbol = "arrow",
                        symbolSize = 10,
                        color = "#5470c6"
                    },
                    data = new[]
                    {
                        new
                        {
                            // The first route visits five points and the second four. Routes in
                            // one series may have different point counts.
                            coords = new object[][]
                            {
                                new object[] { 10, 20 },
                                new object[] { 30, 60 },
                                new object[] { 50, 40 },
                                new object[] { 70, 80 },
                                new object[] { 90, 50 }
                            }
                        },
                        new
                        {
                            coords = new object[][]
                            {
                                new object[] { 10, 80 },
                                new object[] { 40, 30 },
                                new object[] { 60, 70 },
                                new object[] { 90, 20 }
                            }
                        }
                    }
                }
            }
        };
        builder.OpenElement(60, "div");
        builder.AddAttribute(61, "style", "height: 300px; width: 100%;");
        builder.OpenComponent<SxLinesChart>(62);
        builder.AddComponentParameter(63, "Options", options);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Combines one lines series with two scatter series on the same cartesian grid, to form a
    /// hub-and-spoke delivery map.
    /// </summary>
    private RenderFragment RenderMultiPathEffect => builder =>
    {
        // series is typed object[] because the lines element and the scatter elements are
        // different anonymous types, so new[] could not infer one element type.
        var options = new
        {
            title = new { text = "物流配送路径", left = "center", textStyle = new { fontSize = 14 } },
            grid = new { left = "10%", right = "10%", top = "15%", bottom = "10%" },
            xAxis = new
            {
                type = "value",
                min = 0,
                max = 100,
                name = "经度",
                axisLine = new { lineStyle = new { color = "#999" } },
                splitLine = new { show = false }
            },
            yAxis = new
            {
                type = "value",
                min = 0,
                max = 100,
                name = "纬度",
                axisLine = new { lineStyle = new { color = "#999" } },
                splitLine = new { show = false }
            },
            series = new object[]
            {
                new
                {
                    // Every route starts at (50,50), the hub marked by the first scatter series.
                    // Each route sets its own lineStyle color per data item, so the series-level
                    // lineStyle sets only width and curveness. In the effect, period 6 makes the
                    // moving circle slower than the 4-second arrow in the animated scenario.
                    type = "lines",
                    coordinateSystem = "cartesian2d",
                    lineStyle = new { width = 2, curveness = 0.2 },
                    effect = new
                    {
                        show = true,
                        period = 6,
                        trailLength = 0.3,
                        symbol = "circle",
                        symbolSize = 6
                    },
                    data = new[]
                    {
                        new { coords = new object[][] { new object[] { 50, 50 }, new object[] { 20, 80 } }, lineStyle = new { color = "#5470c6" } },
                        new { coords = new object[][] { new object[] { 50, 50 }, new object[] { 80, 70 } }, lineStyle = new { color = "#91cc75" } },
                        new { coords = new object[][] { new object[] { 50, 50 }, new object[] { 30, 20 } }, lineStyle = new { color = "#fac858" } },
                        new { coords = new object[][] { new object[] { 50, 50 }, new object[] { 85, 25 } }, lineStyle = new { color = "#ee6666" } }
                    }
                },
                new
                {
                    type = "scatter",
                    coordinateSystem = "cartesian2d",
                    symbolSize = 15,
                    itemStyle = new { color = "#ee6666" },
                    data = new object[][] { new object[] { 50, 50 } },
                    label = new { show = true, formatter = "配送中心", position = "bottom" }
                },
                new
                {
                    type = "scatter",
                    coordinateSystem = "cartesian2d",
                    symbolSize = 10,
                    itemStyle = new { color = "#5470c6" },
                    data = new object[][]
                    {
                        new object[] { 20, 80 },
                        new object[] { 80, 70 },
                        new object[] { 30, 20 },
                        new object[] { 85, 25 }
                    }
                }
            }
        };
        // This chart is 350px tall, 50px more than the other scenarios, which gives the title row
        // above the grid room. The grid's top margin of 15% also leaves space for that title.
        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "style", "height: 350px; width: 100%;");
        builder.OpenComponent<SxLinesChart>(66);
        builder.AddComponentParameter(67, "Options", options);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the preview code from the current field values. It must be called after every field
    /// change, because the render methods only read _currentCode and never compute it.
    /// </summary>
    private void UpdateSnippets()
    {
        _configSnippet = "{}";
        var attributes = new List<string>();
        // Attributes are added in a fixed order (Id, Class, Style, Title, Disabled), and empty
        // values are left out. The field values are concatenated verbatim between the quotes.
        if (!string.IsNullOrEmpty(_id))
        {
            attributes.Add("Id=\"" + _id + "\"");
        }
        if (!string.IsNullOrEmpty(_class))
        {
            attributes.Add("Class=\"" + _class + "\"");
        }
        if (!string.IsNullOrEmpty(_style))
        {
            attributes.Add("Style=\"" + _style + "\"");
        }
        if (!string.IsNullOrEmpty(_title))
        {
            attributes.Add("Title=\"" + _title + "\"");
        }
        if (_disabled)
        {
            attributes.Add("Disabled=\"true\"");
        }
        // A worked example: with _id "a", _title "t" and _disabled true, the snippet is
        // <SxLinesChart Id="a" Title="t" Disabled="true" />. When no attribute is set, the result
        // is the bare self-closing tag with no trailing space.
        _currentCode = attributes.Count > 0
            ? "<SxLinesChart " + string.Join(" ", attributes) + " />"
            : "<SxLinesChart />";
    }
}

/*
 * Builds the word-cloud chart showcase page by writing its Blazor render tree in code instead of
 * markup. Five private fields hold the playground's current Id, Class, Style, Title and Disabled
 * values. The property inspector reports each edit through HandleUpdate, which stores the value
 * and calls UpdateSnippets to rebuild the code string shown beside the live preview. OnInitialized
 * must run before the first render so that the inspector groups and the first snippet already
 * exist when BuildRenderTree passes them to the playground. The four scenario fragments build
 * their own ECharts option objects on every render and do not read the playground fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Deriving from ComponentBase and overriding BuildRenderTree means the page has no markup
/// template, so every element and component below is emitted by builder calls.
/// </summary>
[Route("/components/SxWordcloudChart")]
public class WordcloudChartPage : ComponentBase
{
    /// <summary>
    /// These five fields drive both the live preview and the generated snippet. An empty string
    /// means "not set" and is turned into null or left out further down. The fields change only in
    /// HandleUpdate.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private bool _disabled;

    /// <summary>
    /// Filled once in OnInitialized and handed to the playground as is. Each item's Value takes the
    /// field value at that moment, so later assignments to the fields do not change these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    private string _codeLang = "razor";
    /// <summary>
    /// Once UpdateSnippets has run, this holds only "{}". It is passed to the playground as the
    /// config preview.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Rebuilt by UpdateSnippets after every inspector edit and read by BuildRenderTree on the next
    /// render, so it always matches the field values.
    /// </summary>
    private string _currentCode = "";

    private readonly string _blazorBasicCode = """
<SxWordcloudChart />

// 默认显示基础词云
// 需要安装 echarts-wordcloud 扩展
""";

    private readonly string _blazorShapeCode = """
<SxWordcloudChart Shape="cardioid" Options="@shapeOptions" />

@code {
    // 心形词云
    private object shapeOptions = new {
        series = new[] { new {
            type = "wordCloud",
            shape = "cardioid",  // 心形
            sizeRange = new[] { 12, 50 },
            rotationRange = new[] { -45, 45 },
            data = wordData
        } }
    };
}
""";

    private readonly string _blazorCustomStyleCode = """

<!-- 自定义样式词云 -->
<SxWordcloudChart Options="@customOptions" ChartTitle="自定义样式" />

@code {
    private object customOptions = new {
        series = new[] { new {
            type = "wordCloud",
            shape = "circle",
            sizeRange = new[] { 15, 80 },
            rotationRange = new[] { 0, 0 },  // 不旋转
            gridSize = 10,
            textStyle = new {
                fontFamily = "Microsoft YaHei",
                fontWeight = "bold",
                color = "#5470c6"  // 固定颜色
            },
            data = wordData
        } }
    };
}
""";

    private readonly string _blazorHorizontalCode = """

<!-- 横向词云 - 所有文字水平显示 -->
<SxWordcloudChart RotationRange="@(new[] { 0, 0 })" Options="@horizontalOptions" ChartTitle="横向词云" />

@code {
    private object horizontalOptions = new {
        series = new[] { new {
            type = "wordCloud",
            shape = "circle",
            sizeRange = new[] { 14, 60 },
            rotationRange = new[] { 0, 0 },  // 水平显示
            gridSize = 12,
            data = wordData
        } }
    };
}
""";

    /// <summary>
    /// Sequence numbers run from 0 to 108 across this method and every fragment below. Blazor's
    /// diff matches frames between renders by these numbers. Each call therefore keeps a fixed
    /// literal, and a new call needs a number no other call uses; computed or reused numbers make
    /// updates rebuild or mismatch subtrees.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxWordcloudChart 词云图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts Wordcloud 扩展的词云图组件，用于展示文本数据的词频分布。文字大小与权重成正比，常用于展示关键词、标签分布等。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(6, "GutterSize", ControlSize.None);
        // Each nesting level gets its own builder parameter (__builder2, __builder3, __builder4),
        // so a child fragment writes only into the content of the component that opened it.
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "PaddingSize", ControlSize.Medium);
            __builder2.AddAttribute(10, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxMessageBar>(11);
                __builder3.AddComponentParameter(12, "Intent", MessageIntent.Warning);
                __builder3.AddComponentParameter(13, "Style", "margin-top: var(--sx-spacing-md);");
                __builder3.AddAttribute(14, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddMarkupContent(15, "\n            注意：此组件需要安装 echarts-wordcloud 扩展包。请运行 ");
                    __builder4.AddMarkupContent(16, "<code>npm install echarts-wordcloud</code> 并在页面中引入。\n        ");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(17, "\n\n");
        __builder.OpenComponent<SxSection>(18);
        __builder.AddComponentParameter(19, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(20, "Fill", true);
        __builder.AddAttribute(21, "ChildContent", (RenderFragment)((Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(22);
            __builder2.AddComponentParameter(23, "Fill", true);
            __builder2.AddComponentParameter(24, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(25, "EnableSafeArea", false);
            __builder2.AddAttribute(26, "ChildContent", (RenderFragment)((__builder3) =>
            {
                // The playground receives the two preview fragments and three plain strings read
                // at render time. HandleUpdate must therefore set _currentCode before the
                // re-render for a new snippet to appear.
                __builder3.OpenComponent<SxComponentPlayground>(27);
                __builder3.AddComponentParameter(28, "ComponentName", "SxWordcloudChart");
                __builder3.AddComponentParameter(29, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(30, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns. That re-render pushes the new snippet and a fresh
                // preview fragment down to the playground.
                __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. The inspector items start from the field defaults, empty
    /// strings and false. UpdateSnippets then sets _currentCode to the bare tag, so the playground
    /// never shows an empty snippet.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each item's Id must match a case label in HandleUpdate. An item whose Id has no matching
        // case still triggers a snippet rebuild but changes no field.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                }
            }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the inspector item Id and normalizes the value. Text entries take their string
    /// form, and null becomes the empty string, so the fields never hold null.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // The pattern matches only a boxed bool true. Null, false, or a string such as "true"
            // all leave Disabled false.
            case "disabled": _disabled = args.Value is true; break;
        }
        // Runs after the switch even for unknown Ids, so the snippet is consistent with the fields
        // before the callback's re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// The expression-bodied property returns a new fragment each time it is read. The fragment
    /// reads the fields only when it runs, so the preview reflects the latest values on every
    /// render.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(36);
        // The artboard starts at 600 by 400 and can shrink to 50 by 50. Fill content mode,
        // together with the chart's 100% width and height, makes the chart follow the artboard as
        // it resizes.
        __builder.AddComponentParameter(37, "DefaultWidth", 600d);
        __builder.AddComponentParameter(38, "DefaultHeight", 400d);
        __builder.AddComponentParameter(39, "MinWidth", 50d);
        __builder.AddComponentParameter(40, "MinHeight", 50d);
        __builder.AddComponentParameter(41, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddAttribute(42, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxWordcloudChart>(43);
            // Empty strings become null, so the chart gets no Id, Class or Title instead of an
            // empty one. For example, an untouched Title passes null, while "Sales" passes
            // "Sales".
            __builder2.AddComponentParameter(44, "Id", _id == "" ? null : _id);
            __builder2.AddComponentParameter(45, "Class", _class == "" ? null : _class);
            // This Style value is fixed so that the chart always fills the artboard's content
            // area.
            __builder2.AddComponentParameter(46, "Style", "width: 100%; height: 100%;");
            __builder2.AddComponentParameter(47, "Title", _title == "" ? null : _title);
            __builder2.AddComponentParameter(48, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the four scenario groups vertically. Each group pairs a live Effect fragment with its
    /// matching sample-code string, and the razor language tag selects the code highlighting.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(49);
        __builder.AddComponentParameter(50, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(51, "Gap", ControlSize.Large);
        __builder.AddAttribute(52, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(53);
            __builder2.AddComponentParameter(54, "Title", "基础词云");
            __builder2.AddComponentParameter(55, "Effect", RenderBasicEffect);
            __builder2.AddComponentParameter(56, "Code", _blazorBasicCode);
            __builder2.AddComponentParameter(57, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(58, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(59);
            __builder2.AddComponentParameter(60, "Title", "形状词云");
            __builder2.AddComponentParameter(61, "Effect", RenderShapeEffect);
            __builder2.AddComponentParameter(62, "Code", _blazorShapeCode);
            __builder2.AddComponentParameter(63, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(64, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(65);
            __builder2.AddComponentParameter(66, "Title", "自定义样式");
            __builder2.AddComponentParameter(67, "Effect", RenderCustomStyleEffect);
            __builder2.AddComponentParameter(68, "Code", _blazorCustomStyleCode);
            __builder2.AddComponentParameter(69, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(70, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(71);
            __builder2.AddComponentParameter(72, "Title", "横向词云");
            __builder2.AddComponentParameter(73, "Effect", RenderHorizontalEffect);
            __builder2.AddComponentParameter(74, "Code", _blazorHorizontalCode);
            __builder2.AddComponentParameter(75, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    // 词云示例数据
    private object[] GetDemoData() => new object[]
    {
        new { name = "数据可视化", value = 1000 },
        new { name = "ECharts", value = 900 },
        new { name = "Blazor", value = 850 },
        new { name = "词云", value = 800 },
        new { name = "组件", value = 750 },
        new { name = "图表", value = 700 },
        new { name = "前端", value = 650 },
        new { name = "可视化", value = 600 },
        new { name = "交互", value = 550 },
        new { name = "设计", value = 500 },
        new { name = "开发", value = 480 },
        new { name = "API", value = 450 },
        new { name = "框架", value = 420 },
        new { name = "库", value = 400 },
        new { name = "JavaScript", value = 380 },
        new { name = "TypeScript", value = 360 },
        new { name = "CSS", value = 340 },
        new { name = "HTML", value = 320 },
        new { name = "WebAssembly", value = 300 },
        new { name = ".NET", value = 280 },
        new { name = "C#", value = 260 },
        new { name = "性能", value = 240 },
        new { name = "响应式", value = 220 },
        new { name = "动画", value = 200 },
        new { name = "主题", value = 180 },
    };

    /// <summary>
    /// Lowercase member names in the anonymous option object follow ECharts option keys such as
    /// series, type and sizeRange. The object and its data are rebuilt every time this fragment
    /// renders.
    /// </summary>
    private RenderFragment RenderBasicEffect => __builder =>
    {
        // GetDemoData returns a new 25-item array on each call, with weights from 1000 down to
        // 180. echarts-wordcloud maps each weight linearly into sizeRange, so 1000 draws at 60px,
        // 180 at 14px, and 500 at about 14 + (500 - 180) / (1000 - 180) × 46 ≈ 32px.
        var wordData = GetDemoData();
        var basicOptions = new
        {
            tooltip = new { show = true },
            series = new[] { new {
                // With rotationStep 8, words turn in 8-degree steps within -45 to 45 degrees.
                // gridSize 15 leaves 15px of spacing between words. drawOutOfBound false drops any
                // word that does not fit rather than letting it cross the edge.
                type = "wordCloud",
                shape = "circle",
                left = "center",
                top = "center",
                width = "80%",
                height = "80%",
                sizeRange = new[] { 14, 60 },
                rotationRange = new[] { -45, 45 },
                gridSize = 15,
                rotationStep = 8,
                drawOutOfBound = false,
                textStyle = new {
                    fontFamily = "sans-serif",
                    fontWeight = "bold"
                },
                data = wordData
            } }
        };
        
        // The wrapper div gives the chart a definite 350px height. ECharts draws at its
        // container's size, so a box without a height would show nothing.
        __builder.OpenElement(76, "div");
        __builder.AddAttribute(77, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxWordcloudChart>(78);
        __builder.AddComponentParameter(79, "Options", basicOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Renders three charts side by side that differ only in shape and title. All three series
    /// reference the same wordData array, which nothing here modifies.
    /// </summary>
    private RenderFragment RenderShapeEffect => __builder =>
    {
        var wordData = GetDemoData();
        
        __builder.OpenComponent<SxStack>(80);
        __builder.AddComponentParameter(81, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(82, "Gap", ControlSize.Large);
        __builder.AddAttribute(83, "ChildContent", (RenderFragment)((__builder2) =>
        {
            // The narrower sizeRange of 10 to 40 and gridSize 6 pack the words tighter for the
            // small boxes. With weights from 180 to 1000, the middle weight 590 lands at 10 + 0.5
            // × 30 = 25px.
            var heartOptions = new
            {
                series = new[] { new {
                    type = "wordCloud",
                    shape = "cardioid",
                    left = "center",
                    top = "center",
                    width = "80%",
                    height = "80%",
                    sizeRange = new[] { 10, 40 },
                    rotationRange = new[] { -30, 30 },
                    gridSize = 6,
                    textStyle = new {
                        fontFamily = "sans-serif",
                        fontWeight = "bold"
                    },
                    data = wordData
                } }
            };
            
            // Each shape gets a fixed 280 by 280 box so the three stay equal in the horizontal
            // stack. ChartTitle labels which shape is which.
            __builder2.OpenElement(84, "div");
            __builder2.AddAttribute(85, "style", "height: 280px; width: 280px;");
            __builder2.OpenComponent<SxWordcloudChart>(86);
            __builder2.AddComponentParameter(87, "Options", heartOptions);
            __builder2.AddComponentParameter(88, "ChartTitle", "心形");
            __builder2.CloseComponent();
            __builder2.CloseElement();
            
            // Identical to the heart options except for shape, so a change to any shared setting
            // must be repeated in all three objects.
            var starOptions = new
            {
                series = new[] { new {
                    type = "wordCloud",
                    shape = "star",
                    left = "center",
                    top = "center",
                    width = "80%",
                    height = "80%",
                    sizeRange = new[] { 10, 40 },
                    rotationRange = new[] { -30, 30 },
                    gridSize = 6,
                    textStyle = new {
                        fontFamily = "sans-serif",
                        fontWeight = "bold"
                    },
                    data = wordData
                } }
            };
            
            __builder2.OpenElement(89, "div");
            __builder2.AddAttribute(90, "style", "height: 280px; width: 280px;");
            __builder2.OpenComponent<SxWordcloudChart>(91);
            __builder2.AddComponentParameter(92, "Options", starOptions);
            __builder2.AddComponentParameter(93, "ChartTitle", "星形");
            __builder2.CloseComponent();
            __builder2.CloseElement();
            
            var diamondOptions = new
            {
                series = new[] { new {
                    type = "wordCloud",
                    shape = "diamond",
                    left = "center",
                    top = "center",
                    width = "80%",
                    height = "80%",
                    sizeRange = new[] { 10, 40 },
                    rotationRange = new[] { -30, 30 },
                    gridSize = 6,
                    textStyle = new {
                        fontFamily = "sans-serif",
                        fontWeight = "bold"
                    },
                    data = wordData
                } }
            };
            
            __builder2.OpenElement(94, "div");
            __builder2.AddAttribute(95, "style", "height: 280px; width: 280px;");
            __builder2.OpenComponent<SxWordcloudChart>(96);
            __builder2.AddComponentParameter(97, "Options", diamondOptions);
            __builder2.AddComponentParameter(98, "ChartTitle", "菱形");
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A single circular cloud with every word horizontal and a heavier font. The font list falls
    /// back to sans-serif where Microsoft YaHei is not available.
    /// </summary>
    private RenderFragment RenderCustomStyleEffect => __builder =>
    {
        var wordData = GetDemoData();
        var customOptions = new
        {
            tooltip = new { show = true },
            series = new[] { new {
                // rotationRange [0, 0] gives every word zero rotation. sizeRange 16 to 70 maps
                // weight 1000 to 70px and 180 to 16px, so the largest word is about four times the
                // smallest.
                type = "wordCloud",
                shape = "circle",
                left = "center",
                top = "center",
                width = "85%",
                height = "85%",
                sizeRange = new[] { 16, 70 },
                rotationRange = new[] { 0, 0 },
                gridSize = 12,
                drawOutOfBound = false,
                textStyle = new {
                    fontFamily = "Microsoft YaHei, sans-serif",
                    fontWeight = "600"
                },
                data = wordData
            } }
        };
        
        __builder.OpenElement(99, "div");
        __builder.AddAttribute(100, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxWordcloudChart>(101);
        __builder.AddComponentParameter(102, "Options", customOptions);
        __builder.AddComponentParameter(103, "ChartTitle", "自定义样式");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Uses its own 25-word technology list instead of GetDemoData. The entries are not in weight
    /// order, which does not affect sizing because each word's size comes from its own value.
    /// </summary>
    private RenderFragment RenderHorizontalEffect => __builder =>
    {
        // Weights run from 420 to 950. With sizeRange 14 to 55, React draws at 55px and Tauri at
        // 14px, and Blazor at 580 comes to about 14 + (580 - 420) / (950 - 420) × 41 ≈ 26px.
        var techData = new object[]
        {
            new { name = "React", value = 950 },
            new { name = "Vue", value = 900 },
            new { name = "Angular", value = 750 },
            new { name = "Svelte", value = 600 },
            new { name = "Next.js", value = 850 },
            new { name = "Nuxt", value = 700 },
            new { name = "Node.js", value = 880 },
            new { name = "Express", value = 650 },
            new { name = "FastAPI", value = 500 },
            new { name = "Django", value = 550 },
            new { name = "Spring", value = 680 },
            new { name = "ASP.NET", value = 620 },
            new { name = "Blazor", value = 580 },
            new { name = "Flutter", value = 700 },
            new { name = "React Native", value = 650 },
            new { name = "Electron", value = 480 },
            new { name = "Tauri", value = 420 },
            new { name = "Docker", value = 800 },
            new { name = "Kubernetes", value = 750 },
            new { name = "AWS", value = 820 },
            new { name = "Azure", value = 780 },
            new { name = "GCP", value = 700 },
            new { name = "MongoDB", value = 650 },
            new { name = "PostgreSQL", value = 720 },
            new { name = "Redis", value = 600 },
        };
        // A width of 90% against a height of 85% gives unrotated words more room across. The
        // monospace font stack gives names such as Next.js and Node.js even character widths.
        var horizontalOptions = new
        {
            tooltip = new { show = true },
            series = new[] { new {
                type = "wordCloud",
                shape = "circle",
                left = "center",
                top = "center",
                width = "90%",
                height = "85%",
                sizeRange = new[] { 14, 55 },
                rotationRange = new[] { 0, 0 },
                gridSize = 10,
                drawOutOfBound = false,
                textStyle = new {
                    fontFamily = "Consolas, monospace",
                    fontWeight = "bold"
                },
                data = techData
            } }
        };
        
        // Same 350px full-width wrapper as the other single-chart scenarios, so the cards line up
        // in the vertical stack.
        __builder.OpenElement(104, "div");
        __builder.AddAttribute(105, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxWordcloudChart>(106);
        __builder.AddComponentParameter(107, "Options", horizontalOptions);
        __builder.AddComponentParameter(108, "ChartTitle", "技术栈词云");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds the razor snippet from the fields that differ from their defaults, in the fixed order
    /// Id, Class, Style, Title, Disabled, separated by single spaces. Field values are placed
    /// between quotes verbatim.
    /// </summary>
    private void UpdateSnippets()
    {
        _configSnippet = "{}";
        var attrs = new List<string>();
        // For example, Id "c1", Title "Tags" and Disabled true produce the SxWordcloudChart tag
        // with Id="c1" Title="Tags" Disabled="true" in that order. With every field at its default
        // the list stays empty and the bare self-closing tag is used.
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");
        _currentCode = attrs.Count > 0 ? $"<SxWordcloudChart {string.Join(" ", attrs)} />" : "<SxWordcloudChart />";
    }
}

/*
 * Renders a showcase page for the liquid-fill chart: a header, a warning bar about the
 * echarts-liquidfill package, and a playground that holds a live preview, a generated markup
 * snippet, a property inspector and four scenario examples. OnInitialized fills the inspector
 * groups from the backing fields and then calls UpdateSnippets. Each inspector edit arrives in
 * HandleUpdate, which writes one backing field and calls UpdateSnippets again. The preview
 * fragment and the snippet text both read _id, _class, _title and _disabled, so they stay in step
 * only if every field change is followed by UpdateSnippets. The scenario fragments ignore that
 * state and build fixed chart option objects each time they run.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Makes the page reachable at this path through Blazor routing. The component takes no
    /// parameters, so all of its state lives in the private fields below.
    /// </summary>
    [Route("/components/SxLiquidfillChart")]
    public class LiquidfillChartPage : ComponentBase
    {
        /// <summary>
        /// Mirrors the inspector's Disabled switch. The preview, the inspector seed and the snippet
        /// all read it, and only HandleUpdate changes it, and only when the incoming value is a
        /// real bool.
        /// </summary>
        private bool _disabled = false;

        /// <summary>
        /// Builds the page frame by frame. The integer passed with each call is a sequence number
        /// that Blazor's diff uses to match frames between renders. Each call site keeps a fixed
        /// number that no other call site in this class reuses, and the numbering continues into
        /// the fragment properties below from 36 on. Changing or reusing these numbers can make the
        /// diff treat unchanged content as replaced.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxLiquidfillChart 水球图");
            __builder.AddComponentParameter(2, "Description", "基于 ECharts Liquidfill 扩展的水球图组件，常用于展示百分比或进度。波浪动画效果生动直观。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "Background", "var(--sx-colorNeutralBackground2)");
            __builder.AddComponentParameter(6, "GutterSize", ControlSize.Small);
            // Child content is handed over as a RenderFragment delegate with its own builder. It
            // runs when SxSection renders its children, not at this point in the method.
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "PaddingSize", ControlSize.Medium);
                __builder2.AddAttribute(10, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxMessageBar>(11);
                    __builder3.AddComponentParameter(12, "Intent", MessageIntent.Warning);
                    __builder3.AddComponentParameter(13, "Style", "margin-top: var(--sx-spacing-md);");
                    __builder3.AddAttribute(14, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        // AddMarkupContent inserts raw HTML, so the code tag in the next call
                        // renders as an element rather than as literal text.
                        __builder4.AddMarkupContent(15, "\n            注意：此组件需要安装 echarts-liquidfill 扩展包。请运行 ");
                        __builder4.AddMarkupContent(16, "<code>npm install echarts-liquidfill</code> 并在页面中引入。\n        ");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(17, "\n\n");
            __builder.OpenComponent<SxSection>(18);
            __builder.AddComponentParameter(19, "GutterSize", ControlSize.Small);
            __builder.AddComponentParameter(20, "Fill", true);
            __builder.AddAttribute(21, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(22);
                __builder2.AddComponentParameter(23, "Fill", true);
                __builder2.AddComponentParameter(24, "PaddingSize", ControlSize.Small);
                __builder2.AddComponentParameter(25, "EnableSafeArea", false);
                __builder2.AddAttribute(26, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    // The playground gets everything it shows from this page: the fragments for
                    // the scenario list and the live preview, the current snippet strings, and the
                    // inspector definition.
                    __builder3.OpenComponent<SxComponentPlayground>(27);
                    __builder3.AddComponentParameter(28, "ComponentName", "SxLiquidfillChart");
                    __builder3.AddComponentParameter(29, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(30, "BlazorPreview", RenderBlazor);
                    // Carries whatever UpdateSnippets last wrote, which is always "{}".
                    __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                    // Because the callback is created with this page as its receiver, Blazor
                    // re-renders the page after HandleUpdate returns. That re-render passes the
                    // playground the freshly built snippet strings and a new preview fragment.
                    __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        // ===== Properties =====
        private string _id = "";
        /// <summary>
        /// Together with _id, these fields hold inspector text as typed. An empty string means
        /// unset, and the snippet builder leaves out any attribute whose value is empty.
        /// </summary>
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Starts empty and is replaced in OnInitialized before the first render, so the inspector
        /// never renders from this empty list.
        /// </summary>
        private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        // ===== Code preview =====
        private string _codeLang = "razor";
        /// <summary>
        /// Rebuilt by UpdateSnippets on every change and shown as the configuration preview.
        /// </summary>
        private string _configSnippet = "";
        /// <summary>
        /// Holds the markup text shown in the playground's code pane. UpdateSnippets rebuilds it
        /// from the fields after every inspector update.
        /// </summary>
        private string _currentCode = "";

        /// <summary>
        /// Runs once, before the first render. It seeds each PropertyItem's Value from the current
        /// field, so the inspector opens showing the defaults: four empty strings and false.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
            {
                new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
                {
                    // Each item's Id must match a case label in HandleUpdate. An Id with no
                    // matching case falls through the switch and leaves every field unchanged,
                    // although UpdateSnippets still runs.
                    Title = "基础属性",
                    Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                    {
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                        new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Bool, Value = _disabled }
                    }
                }
            };
            // Builds the snippet before the first render, so the code pane starts with
            // "<SxLiquidfillChart />" instead of an empty string.
            UpdateSnippets();
        }

        /// <summary>
        /// Applies one inspector edit by writing the field whose key matches args.Id, then
        /// regenerates the code text. The re-render that follows refreshes the preview.
        /// </summary>
        private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
        {
            // Matching is exact and case-sensitive. For example, an Id of "Title" would not reach
            // the "title" case.
            switch (args.Id)
            {
                // A null value becomes the empty string, which counts as unset. Other non-string
                // values are stored as their ToString text, so an integer 5 would become "5".
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Only a boxed bool is accepted. A string such as "true" fails the pattern and
                // leaves _disabled as it was.
                case "disabled": if (args.Value is bool bVal) _disabled = bVal; break;
            }
            // Runs even when the switch changed nothing, so the snippet is always rebuilt from the
            // current field values.
            UpdateSnippets();
        }

        // ===== Blazor Preview =====
        private RenderFragment RenderBlazor => __builder =>
        {
            // Hosts the preview in an artboard that starts at 300 by 300 and cannot shrink below
            // 50 in either direction.
            __builder.OpenComponent<SxArtboard>(36);
            __builder.AddComponentParameter(37, "DefaultWidth", 300d);
            __builder.AddComponentParameter(38, "DefaultHeight", 300d);
            __builder.AddComponentParameter(39, "MinWidth", 50d);
            __builder.AddComponentParameter(40, "MinHeight", 50d);
            __builder.AddComponentParameter(41, "ContentMode", ArtboardContentMode.Fit);
            __builder.AddAttribute(42, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxLiquidfillChart>(43);
                // Turns empty text into null, so the chart receives no Id at all rather than an
                // empty one. Class and Title below follow the same rule.
                __builder2.AddComponentParameter(44, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __builder2.AddComponentParameter(45, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                // This style is fixed so the chart fills the artboard and follows it when the
                // artboard is resized.
                __builder2.AddComponentParameter(46, "Style", "width: 100%; height: 100%;");
                __builder2.AddComponentParameter(47, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                __builder2.AddComponentParameter(48, "Disabled", _disabled);
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the four scenario groups vertically in the order written here, which is the order
        /// they appear on the page. Each group pairs a live effect fragment with its code text.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(49);
            __builder.AddComponentParameter(50, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(51, "Gap", ControlSize.Large);
            __builder.AddAttribute(52, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(53);
                __builder2.AddComponentParameter(54, "Title", "基础水球图");
                __builder2.AddComponentParameter(55, "Effect", RenderBasicEffect);
                // The Code text is display only and is never compiled or run, so it and the Effect
                // fragment beside it have to be kept in step by hand.
                __builder2.AddComponentParameter(56, "Code", _blazorBasicCode);
                __builder2.AddComponentParameter(57, "Language", "razor");
                __builder2.CloseComponent();
                // Whitespace between groups is passed as markup, so it becomes part of the
                // rendered output between the stacked items.
                __builder2.AddMarkupContent(58, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(59);
                __builder2.AddComponentParameter(60, "Title", "多波浪水球图");
                __builder2.AddComponentParameter(61, "Effect", RenderMultiWaveEffect);
                __builder2.AddComponentParameter(62, "Code", _blazorMultiWaveCode);
                __builder2.AddComponentParameter(63, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(64, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(65);
                __builder2.AddComponentParameter(66, "Title", "自定义形状");
                __builder2.AddComponentParameter(67, "Effect", RenderCustomShapeEffect);
                __builder2.AddComponentParameter(68, "Code", _blazorCustomShapeCode);
                __builder2.AddComponentParameter(69, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(70, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(71);
                __builder2.AddComponentParameter(72, "Title", "进度仪表板");
                __builder2.AddComponentParameter(73, "Effect", RenderDashboardEffect);
                __builder2.AddComponentParameter(74, "Code", _blazorDashboardCode);
                __builder2.AddComponentParameter(75, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        // ===== Scenario Code =====
        private readonly string _blazorBasicCode = @"<SxLiquidfillChart Value=""0.6"" />

// 显示 60% 的水球图
// 需要安装 echarts-liquidfill 扩展";

        /// <summary>
        /// These are verbatim strings: doubled quotes show as single quotes, so ""0.6"" displays as
        /// "0.6", and the line breaks and indentation appear exactly as written.
        /// </summary>
        private readonly string _blazorMultiWaveCode = @"<SxLiquidfillChart Options=""@multiWaveOptions"" />

@code {
    // 多波浪效果，每个值对应一个波浪层
    private object multiWaveOptions = new {
        series = new[] { new {
            type = ""liquidFill"",
            data = new[] { 0.6, 0.5, 0.4, 0.3 },
            radius = ""80%"",
            color = new[] { ""#5470c6"", ""#73c0de"", ""#91cc75"", ""#fac858"" },
            backgroundStyle = new { color = ""rgba(180, 180, 180, 0.2)"" }
        } }
    };
}";

        /// <summary>
        /// Braces need no escaping here because the string is verbatim but not interpolated. Adding
        /// a $ prefix would turn {value*100} into an interpolation hole and break the build.
        /// </summary>
        private readonly string _blazorCustomShapeCode = @"
<!-- 自定义形状水球图 - 使用圆角矩形 -->
<SxLiquidfillChart Shape=""roundRect"" Options=""@customShapeOptions"" ChartTitle=""自定义形状"" />

@code {
    private object customShapeOptions = new {
        series = new[] { new {
            type = ""liquidFill"",
            shape = ""roundRect"",
            data = new[] { 0.75 },
            radius = ""70%"",
            outline = new { show = true },
            label = new {
                fontSize = 40,
                formatter = ""{value*100}%""
            }
        } }
    };
}";

        /// <summary>
        /// Shows a three-chart horizontal layout as text only. The rendered dashboard below builds
        /// its three charts from full option objects instead.
        /// </summary>
        private readonly string _blazorDashboardCode = @"
<!-- 进度仪表板 - 多个水球图组合展示 -->
<SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.Large"">
    <SxLiquidfillChart Value=""0.85"" WaveColors=""@cpuColors"" SeriesName=""CPU"" />
    <SxLiquidfillChart Value=""0.62"" WaveColors=""@memColors"" SeriesName=""内存"" />
    <SxLiquidfillChart Value=""0.45"" WaveColors=""@diskColors"" SeriesName=""磁盘"" />
</SxStack>

@code {
    private string[] cpuColors = new[] { ""#5470c6"" };
    private string[] memColors = new[] { ""#91cc75"" };
    private string[] diskColors = new[] { ""#fac858"" };
}";

        // ===== Scenario Effects =====
        private RenderFragment RenderBasicEffect => __builder =>
        {
            // An anonymous object laid out like an ECharts option, with a series array, passed to
            // the chart as Options. In liquidfill, data values are fractions of full, so 0.6 fills
            // the shape to 60 percent.
            var basicOptions = new
            {
                series = new[]
                {
                    new
                    {
                        // This series type exists only once the echarts-liquidfill extension is
                        // loaded into ECharts; without it, ECharts does not recognise the series.
                        type = "liquidFill",
                        data = new[] { 0.6 },
                        radius = "80%",
                        label = new { fontSize = 40, color = "#5470c6" },
                        outline = new { show = true, borderDistance = 4, itemStyle = new { borderWidth = 3, borderColor = "#5470c6" } },
                        backgroundStyle = new { color = "rgba(84, 112, 198, 0.1)" }
                    }
                }
            };
            // ECharts draws into its container's size, so this fixed 250 px box gives the chart
            // real dimensions to work with.
            __builder.OpenElement(76, "div");
            __builder.AddAttribute(77, "style", "height: 250px; width: 250px;");
            __builder.OpenComponent<SxLiquidfillChart>(78);
            __builder.AddComponentParameter(79, "Options", basicOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderMultiWaveEffect => __builder =>
        {
            // Every run of this fragment creates a new options object. The four data values each
            // draw one wave layer, and the color at the same index paints it: 0.6 uses the first
            // color and 0.45 uses the last.
            var multiWaveOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        data = new[] { 0.6, 0.55, 0.5, 0.45 },
                        radius = "80%",
                        color = new[] { "#5470c6", "#6582d0", "#7694da", "#87a6e4" },
                        label = new { fontSize = 35, color = "#5470c6" },
                        outline = new { show = true, borderDistance = 4, itemStyle = new { borderWidth = 3, borderColor = "#5470c6" } },
                        backgroundStyle = new { color = "rgba(84, 112, 198, 0.1)" }
                    }
                }
            };
            __builder.OpenElement(80, "div");
            __builder.AddAttribute(81, "style", "height: 250px; width: 250px;");
            __builder.OpenComponent<SxLiquidfillChart>(82);
            __builder.AddComponentParameter(83, "Options", multiWaveOptions);
            // This is the only scenario effect that also sets ChartTitle; the other effects pass
            // Options alone.
            __builder.AddComponentParameter(84, "ChartTitle", "多波浪水球图");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderCustomShapeEffect => __builder =>
        {
            // The three option objects differ only in shape, level, color and label size. The
            // shape names select outlines that liquidfill draws itself.
            var shapeOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        shape = "roundRect",
                        data = new[] { 0.75 },
                        radius = "70%",
                        color = new[] { "#91cc75" },
                        label = new { fontSize = 30, color = "#91cc75" },
                        outline = new { show = true, borderDistance = 4, itemStyle = new { borderWidth = 3, borderColor = "#91cc75" } },
                        backgroundStyle = new { color = "rgba(145, 204, 117, 0.1)" }
                    }
                }
            };

            var diamondOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        shape = "diamond",
                        data = new[] { 0.55 },
                        radius = "70%",
                        color = new[] { "#ee6666" },
                        label = new { fontSize = 25, color = "#ee6666" },
                        outline = new { show = true, borderDistance = 4, itemStyle = new { borderWidth = 3, borderColor = "#ee6666" } },
                        backgroundStyle = new { color = "rgba(238, 102, 102, 0.1)" }
                    }
                }
            };

            var triangleOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        shape = "triangle",
                        data = new[] { 0.45 },
                        radius = "70%",
                        color = new[] { "#fac858" },
                        label = new { fontSize = 25, color = "#fac858" },
                        outline = new { show = true, borderDistance = 4, itemStyle = new { borderWidth = 3, borderColor = "#fac858" } },
                        backgroundStyle = new { color = "rgba(250, 200, 88, 0.1)" }
                    }
                }
            };

            // Lays the three shapes side by side, each in its own 200 px square so every chart
            // gets an equal, fixed container.
            __builder.OpenComponent<SxStack>(85);
            __builder.AddComponentParameter(86, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(87, "Gap", ControlSize.Large);
            __builder.AddAttribute(88, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(89, "div");
                __builder2.AddAttribute(90, "style", "height: 200px; width: 200px;");
                __builder2.OpenComponent<SxLiquidfillChart>(91);
                __builder2.AddComponentParameter(92, "Options", shapeOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.OpenElement(93, "div");
                __builder2.AddAttribute(94, "style", "height: 200px; width: 200px;");
                __builder2.OpenComponent<SxLiquidfillChart>(95);
                __builder2.AddComponentParameter(96, "Options", diamondOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.OpenElement(97, "div");
                __builder2.AddAttribute(98, "style", "height: 200px; width: 200px;");
                __builder2.OpenComponent<SxLiquidfillChart>(99);
                __builder2.AddComponentParameter(100, "Options", triangleOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        };

        private RenderFragment RenderDashboardEffect => __builder =>
        {
            // The label formatter uses ECharts rich text: the line break puts the name on its own
            // line, and {a|85%} draws 85% with the rich style a, which sets fontSize 30 and
            // lineHeight 40. The percentage is literal text rather than computed from data, so
            // changing data to 0.9 would still show 85%.
            var cpuOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        name = "CPU",
                        data = new[] { 0.85 },
                        radius = "80%",
                        color = new[] { "#ee6666" },
                        label = new
                        {
                            fontSize = 25,
                            color = "#ee6666",
                            formatter = "CPU\n{a|85%}",
                            rich = new
                            {
                                a = new { fontSize = 30, lineHeight = 40 }
                            }
                        },
                        outline = new { show = true, borderDistance = 3, itemStyle = new { borderWidth = 2, borderColor = "#ee6666" } },
                        backgroundStyle = new { color = "rgba(238, 102, 102, 0.1)" }
                    }
                }
            };

            // Follows the same pattern as the CPU chart, with a 0.62 level and matching literal
            // 62% label text that has to be edited together with data.
            var memOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        name = "内存",
                        data = new[] { 0.62 },
                        radius = "80%",
                        color = new[] { "#5470c6" },
                        label = new
                        {
                            fontSize = 25,
                            color = "#5470c6",
                            formatter = "内存\n{a|62%}",
                            rich = new
                            {
                                a = new { fontSize = 30, lineHeight = 40 }
                            }
                        },
                        outline = new { show = true, borderDistance = 3, itemStyle = new { borderWidth = 2, borderColor = "#5470c6" } },
                        backgroundStyle = new { color = "rgba(84, 112, 198, 0.1)" }
                    }
                }
            };

            // Again the level 0.45 and the literal 45% in the formatter are separate values and
            // must change together.
            var diskOptions = new
            {
                series = new[]
                {
                    new
                    {
                        type = "liquidFill",
                        name = "磁盘",
                        data = new[] { 0.45 },
                        radius = "80%",
                        color = new[] { "#91cc75" },
                        label = new
                        {
                            fontSize = 25,
                            color = "#91cc75",
                            formatter = "磁盘\n{a|45%}",
                            rich = new
                            {
                                a = new { fontSize = 30, lineHeight = 40 }
                            }
                        },
                        outline = new { show = true, borderDistance = 3, itemStyle = new { borderWidth = 2, borderColor = "#91cc75" } },
                        backgroundStyle = new { color = "rgba(145, 204, 117, 0.1)" }
                    }
                }
            };

            // Centres the three gauges horizontally with an XLarge gap between them.
            __builder.OpenComponent<SxStack>(101);
            __builder.AddComponentParameter(102, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(103, "Gap", ControlSize.XLarge);
            __builder.AddComponentParameter(104, "HorizontalAlignment", HorizontalAlignment.Center);
            __builder.AddAttribute(105, "ChildContent", (RenderFragment)(__builder2 =>
            {
                // Each gauge sits in a fixed 180 px square, a little smaller than the other
                // scenarios so three fit in one row.
                __builder2.OpenElement(106, "div");
                __builder2.AddAttribute(107, "style", "height: 180px; width: 180px;");
                __builder2.OpenComponent<SxLiquidfillChart>(108);
                __builder2.AddComponentParameter(109, "Options", cpuOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.OpenElement(110, "div");
                __builder2.AddAttribute(111, "style", "height: 180px; width: 180px;");
                __builder2.OpenComponent<SxLiquidfillChart>(112);
                __builder2.AddComponentParameter(113, "Options", memOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.OpenElement(114, "div");
                __builder2.AddAttribute(115, "style", "height: 180px; width: 180px;");
                __builder2.OpenComponent<SxLiquidfillChart>(116);
                __builder2.AddComponentParameter(117, "Options", diskOptions);
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Builds the displayed markup from the current fields, with attributes always in the order
        /// Id, Class, Style, Title, Disabled. For example, _id "a" with _disabled true yields
        /// &lt;SxLiquidfillChart Id="a" Disabled="true" /&gt;. Values are inserted as typed between
        /// the quotes.
        /// </summary>
        private void UpdateSnippets()
        {
            // Reset to "{}" on every call, whatever the fields hold.
            _configSnippet = "{}";
            var props = new List<string>();
            if (!string.IsNullOrEmpty(_id)) props.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class)) props.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style)) props.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title)) props.Add($"Title=\"{_title}\"");
            // Disabled is written only when true. A false value adds nothing, the same as when the
            // switch is never touched.
            if (_disabled) props.Add("Disabled=\"true\"");

            // With no attributes, the bare tag is written, which avoids a double space before the
            // closing slash.
            _currentCode = props.Count > 0
                ? $"<SxLiquidfillChart {string.Join(" ", props)} />"
                : "<SxLiquidfillChart />";
        }
    }
}

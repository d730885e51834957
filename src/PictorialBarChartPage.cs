/*
 * Renders a documentation page for the pictorial bar chart: a header, then a playground that holds
 * a live preview, a property inspector, generated markup and a set of example charts. Editable
 * values live in private fields. OnInitialized builds the inspector from those fields and computes
 * the first snippet. Each inspector edit reaches HandleUpdate, which rewrites one field and
 * regenerates the markup; the page then re-renders, so RenderBlazor and UpdateSnippets always read
 * the same state. The examples are fixed option objects, and each one is paired with a sample-code
 * string that is kept separately.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The route attribute makes the page reachable at this path, and it is also the only way the
    /// page is reached, since nothing here links to it.
    /// </summary>
    [Route("/components/SxPictorialBarChart")]
    public class PictorialBarChartPage : ComponentBase
    {
        /// <summary>
        /// The integer passed to each builder call is a sequence number that Blazor uses to match
        /// frames between renders. The numbers are hard-coded and rise in source order, so new
        /// calls need fresh numbers that keep this order.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxPictorialBarChart 象形柱图");
            __builder.AddComponentParameter(2, "Description", "基于 ECharts 的象形柱图组件，用图片或符号代替传统柱形图的柱子。可用于创建更生动、直观的数据可视化效果。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.ExtraSmall);
            __builder.AddComponentParameter(6, "Fill", true);
            // The section and page box each take their content as a nested render fragment, which
            // is why a second and third builder appear inside this method.
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.ExtraSmall);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxPictorialBarChart");
                    // The showcase and the preview are passed as render fragments rather than
                    // rendered here, so the playground decides where and when they appear. Both
                    // are properties that read the current fields each time they are invoked.
                    __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // These three strings are produced by UpdateSnippets. They are read on every
                    // render, so an inspector edit shows up here after the next re-render.
                    __builder3.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(18, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // An EventCallback created with this page as the receiver triggers a re-render
                    // of the page after HandleUpdate returns, which is how the new field values
                    // reach the preview and the code panel.
                    __builder3.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create(this, new Action<SxPropertyInspector.PropertyUpdateArgs>(HandleUpdate)));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs once, before the first render, so the inspector and the code text are both filled
        /// in before the playground first reads them.
        /// </summary>
        protected override void OnInitialized()
        {
            // The Id values must match the case labels in HandleUpdate. An item whose Id has no
            // matching case would be shown in the inspector, but its edits would be ignored.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup()
                {
                    Title = "基础属性",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                    }
                }
            };
            // Without this call, _currentCode would stay empty until the first edit, and the code
            // panel would show nothing at first.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one edited property back onto its field by Id. Unknown Ids fall through the switch
        /// unchanged, and the snippet is regenerated in every case.
        /// </summary>
        void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // A null value becomes the empty string, which the rest of the page treats as "not
                // set".
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Only a boxed boolean true turns this on. A null value, or a string such as
                // "true", leaves _disabled false.
                case "disabled": _disabled = args.Value is bool b && b; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Wraps the live chart in a resizable artboard. It starts at 600 by 320 and can shrink to
        /// 50 by 50, and its content is stretched to fill it.
        /// </summary>
        RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(22);
            __builder.AddComponentParameter(23, "DefaultWidth", 600d);
            __builder.AddComponentParameter(24, "DefaultHeight", 320d);
            __builder.AddComponentParameter(25, "MinWidth", 50d);
            __builder.AddComponentParameter(26, "MinHeight", 50d);
            __builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.Stretch);
            __builder.AddAttribute(28, "ChildContent", (RenderFragment)(__b => {
                __b.OpenComponent<SxPictorialBarChart>(29);
                // Empty strings are passed as null, so the chart receives no Id, Class or Title at
                // all rather than an empty attribute.
                __b.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __b.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                // The preview always uses this fixed style so the chart fills the artboard. The
                // inspector's style value only appears in the generated markup.
                __b.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
                __b.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                __b.AddComponentParameter(34, "Disabled", _disabled);
                __b.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the five example groups vertically. Each group pairs a live effect with the code
        /// string that is displayed beside it.
        /// </summary>
        RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(35);
            __builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(37, "Gap", ControlSize.Medium);
            __builder.AddAttribute(38, "ChildContent", (RenderFragment)(__builder2 =>
            {
                // Effect and Code come from separate members, so changing an example's options
                // does not change its displayed code. Each pair has to be edited together.
                __builder2.OpenComponent<WorkbenchScenarioGroup>(39);
                __builder2.AddComponentParameter(40, "Title", "基础象形柱图");
                __builder2.AddComponentParameter(41, "Effect", RenderBasicEffect);
                __builder2.AddComponentParameter(42, "Code", _blazorBasicCode);
                __builder2.AddComponentParameter(43, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(44, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(45);
                __builder2.AddComponentParameter(46, "Title", "精灵图柱状图");
                __builder2.AddComponentParameter(47, "Effect", RenderSpriteEffect);
                __builder2.AddComponentParameter(48, "Code", _blazorSpriteCode);
                __builder2.AddComponentParameter(49, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(50, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(51);
                __builder2.AddComponentParameter(52, "Title", "符号重复柱图");
                __builder2.AddComponentParameter(53, "Effect", RenderRepeatEffect);
                __builder2.AddComponentParameter(54, "Code", _blazorRepeatCode);
                __builder2.AddComponentParameter(55, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(56, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(57);
                __builder2.AddComponentParameter(58, "Title", "动态进度条");
                __builder2.AddComponentParameter(59, "Effect", RenderProgressEffect);
                __builder2.AddComponentParameter(60, "Code", _blazorProgressCode);
                __builder2.AddComponentParameter(61, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(62, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(63);
                __builder2.AddComponentParameter(64, "Title", "水平象形柱图");
                __builder2.AddComponentParameter(65, "Effect", RenderHorizontalEffect);
                __builder2.AddComponentParameter(66, "Code", _blazorHorizontalCode);
                __builder2.AddComponentParameter(67, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// With no parameters set, the chart shows whatever default content the component supplies.
        /// </summary>
        RenderFragment RenderBasicEffect => __builder =>
        {
            __builder.OpenElement(68, "div");
            __builder.AddAttribute(69, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxPictorialBarChart>(70);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        RenderFragment RenderSpriteEffect => __builder =>
        {
            // Property names are lowercase because they must match ECharts option keys exactly.
            // The object is rebuilt every time the fragment is rendered.
            var spriteOptions = new
            {
                tooltip = new { },
                xAxis = new { type = "category", data = new[] { "一月", "二月", "三月", "四月", "五月" }, axisTick = new { show = false } },
                yAxis = new { },
                series = new[] { new {
                    // The path is drawn in a 10-by-20 box, and ECharts scales it to the symbolSize
                    // set below.
                    type = "pictorialBar",
                    symbol = "path://M0,10 L5,0 L10,10 L8,10 L8,20 L2,20 L2,10 Z", // 简单的树形状
                    symbolSize = new object[] { 25, "100%" },
                    symbolRepeat = false,
                    data = new[] { 120, 200, 150, 80, 70 },
                    itemStyle = new { color = "#91cc75" },
                    label = new { show = true, position = "top", formatter = "{c}" }
                } }
            };
            // The wrapper gives the chart an explicit height. Without one, a chart sized at 100%
            // inside a container with no height would have nothing to fill.
            __builder.OpenElement(71, "div");
            __builder.AddAttribute(72, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxPictorialBarChart>(73);
            __builder.AddComponentParameter(74, "Options", spriteOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Draws each bar as a column of repeated small circles instead of one shape.
        /// </summary>
        RenderFragment RenderRepeatEffect => __builder =>
        {
            var repeatOptions = new
            {
                tooltip = new { trigger = "axis" },
                xAxis = new { type = "category", data = new[] { "周一", "周二", "周三", "周四", "周五" }, axisTick = new { show = false } },
                yAxis = new { show = false },
                series = new[] { new {
                    // With symbolRepeat on, ECharts fills each bar's length with 12-pixel circles
                    // spaced by symbolMargin, so the count follows the value: the 120 bar gets
                    // about twice as many circles as the 60 bar.
                    type = "pictorialBar",
                    symbol = "circle",
                    symbolRepeat = true,
                    symbolSize = 12,
                    symbolMargin = 4,
                    data = new[] { 80, 120, 100, 60, 90 },
                    itemStyle = new { color = "#5470c6" },
                    label = new { show = true, position = "top", formatter = "{c}" }
                } }
            };
            __builder.OpenElement(75, "div");
            __builder.AddAttribute(76, "style", "height: 350px; width: 100%;");
            __builder.OpenComponent<SxPictorialBarChart>(77);
            __builder.AddComponentParameter(78, "Options", repeatOptions);
            __builder.AddComponentParameter(79, "ChartTitle", "符号重复柱图");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Draws three progress bars, each made of two overlapping series at the same categories.
        /// </summary>
        RenderFragment RenderProgressEffect => __builder =>
        {
            var progressOptions = new
            {
                xAxis = new { type = "category", data = new[] { "任务A", "任务B", "任务C" }, axisTick = new { show = false }, axisLabel = new { show = false } },
                yAxis = new { show = false, max = 100 },
                grid = new { left = "10%", right = "10%", top = "20%", bottom = "20%" },
                series = new object[] {
                    new {
                        // This is the grey background track. Every item is 100 so the full-height
                        // rounded rectangle is drawn, and symbolClip is off so it is never cut.
                        type = "pictorialBar",
                        symbol = "roundRect",
                        symbolSize = new object[] { "90%", "100%" },
                        symbolClip = false,
                        data = new object[] {
                            new { value = 100, itemStyle = new { color = "#e0e0e0" } },
                            new { value = 100, itemStyle = new { color = "#e0e0e0" } },
                            new { value = 100, itemStyle = new { color = "#e0e0e0" } }
                        },
                        z = 1
                    },
                    new {
                        type = "pictorialBar",
                        symbol = "roundRect",
                        symbolSize = new object[] { "90%", "100%" },
                        symbolClip = true,
                        data = new object[] {
                            new { value = 85, itemStyle = new { color = "#5470c6" } },
                            new { value = 60, itemStyle = new { color = "#91cc75" } },
                            new { value = 45, itemStyle = new { color = "#fac858" } }
                        },
                        label = new { show = true, position = "inside", formatter = "{c}%", color = "#fff" },
                        z = 2
                    }
                }
            };
            __builder.OpenElement(80, "div");
            __builder.AddAttribute(81, "style", "height: 280px; width: 100%;");
            __builder.OpenComponent<SxPictorialBarChart>(82);
            __builder.AddComponentParameter(83, "Options", progressOptions);
            __builder.AddComponentParameter(84, "ChartTitle", "动态进度条");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Puts the value axis on x and the category axis on y, which makes the bars run
        /// horizontally instead of vertically.
        /// </summary>
        RenderFragment RenderHorizontalEffect => __builder =>
        {
            var horizontalOptions = new
            {
                tooltip = new { },
                xAxis = new { type = "value", show = false },
                yAxis = new { type = "category", data = new[] { "苹果", "香蕉", "橙子", "葡萄", "西瓜" }, axisTick = new { show = false }, axisLabel = new { show = false } },
                grid = new { left = "15%", right = "10%", top = "10%", bottom = "10%" },
                series = new[] { new {
                    // Each item carries its own itemStyle, so the five bars get five colours. The
                    // labels sit to the right, at the end of each row of circles.
                    type = "pictorialBar",
                    symbol = "circle",
                    symbolRepeat = true,
                    symbolSize = new[] { 12, 12 },
                    symbolMargin = 3,
                    data = new object[] {
                        new { value = 25, itemStyle = new { color = "#ee6666" } },
                        new { value = 18, itemStyle = new { color = "#fac858" } },
                        new { value = 22, itemStyle = new { color = "#ff9f7f" } },
                        new { value = 30, itemStyle = new { color = "#9b59b6" } },
                        new { value = 15, itemStyle = new { color = "#73c0de" } }
                    },
                    label = new { show = true, position = "right", formatter = "{c}" }
                } }
            };
            __builder.OpenElement(85, "div");
            __builder.AddAttribute(86, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxPictorialBarChart>(87);
            __builder.AddComponentParameter(88, "Options", horizontalOptions);
            __builder.AddComponentParameter(89, "ChartTitle", "水平象形柱图");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Rebuilds the markup shown in the code panel from the current fields. Only non-empty
        /// strings and a true Disabled are written. For example, an Id of c1 with Disabled on gives
        /// &lt;SxPictorialBarChart Id="c1" Disabled="true" /&gt;.
        /// </summary>
        void UpdateSnippets()
        {
            // The config preview is reset to an empty object on every call, whatever the field
            // values are.
            _configSnippet = "{}";
            var parts = new List<string>();
            // Values are inserted exactly as typed, and attributes are written in a fixed order:
            // Id, Class, Style, Title, then Disabled.
            if (!string.IsNullOrEmpty(_id)) parts.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class)) parts.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style)) parts.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title)) parts.Add($"Title=\"{_title}\"");
            if (_disabled) parts.Add("Disabled=\"true\"");
            // When nothing is set, the bare self-closing tag is produced. This avoids a stray
            // space before the closing slash.
            _currentCode = parts.Count > 0 ? $"<SxPictorialBarChart {string.Join(" ", parts)} />" : "<SxPictorialBarChart />";
        }

        /// <summary>
        /// These fields start empty, which means "not set" both for the preview parameters and for
        /// the generated markup.
        /// </summary>
        string _id = "", _class = "", _style = "", _title = "";
        bool _disabled = false;
        /// <summary>
        /// This list is filled once in OnInitialized. HandleUpdate writes only to the plain fields
        /// and never to these items.
        /// </summary>
        List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        string _codeLang = "razor";
        string _configSnippet = "", _currentCode = "";

        /// <summary>
        /// These strings are display-only text for the code panels. They are never compiled or
        /// parsed, so they can differ from the live options above.
        /// </summary>
        private readonly string _blazorBasicCode = "<SxPictorialBarChart />\n\n// 默认显示基础象形柱图\n// 使用矩形符号";
        private readonly string _blazorSpriteCode = "<SxPictorialBarChart Options=\"@spriteOptions\" />\n\n@code {\n    // 使用 SVG Path 作为符号\n    private object spriteOptions = new {\n        xAxis = new { type = \"category\", data = new[] { \"January\", \"February\", \"March\", \"April\", \"May\" } },\n        yAxis = new { },\n        series = new[] { new {\n            type = \"pictorialBar\",\n            symbol = \"path://M0,10 L5,0 L10,10 L8,10 L8,20 L2,20 L2,10 Z\",  // 简单的树形状\n            symbolSize = new object[] { 20, \"100%\" },\n            symbolRepeat = true,\n            symbolMargin = 2,\n            data = new[] { 120, 200, 150, 80, 70 },\n            itemStyle = new { color = \"#5470c6\" }\n        } }\n    };\n}";
        private readonly string _blazorRepeatCode = "\n<!-- 符号重复柱图 - 每个柱子由多个符号堆叠 -->\n<SxPictorialBarChart Options=\"@repeatOptions\" ChartTitle=\"符号重复柱图\" />\n\n@code {\n    private object repeatOptions = new {\n        xAxis = new { data = categories },\n        yAxis = new { show = false },\n        series = new[] { new {\n            type = \"pictorialBar\",\n            symbol = \"circle\",\n            symbolRepeat = true,\n            symbolSize = 15,\n            symbolMargin = 5,\n            data = dataValues,\n            itemStyle = new { color = \"#91cc75\" }\n        } }\n    };\n}";
        private readonly string _blazorProgressCode = "\n<!-- 动态进度条 - 使用 symbolClip 实现进度效果 -->\n<SxPictorialBarChart Options=\"@progressOptions\" ChartTitle=\"动态进度条\" />\n\n@code {\n    private object progressOptions = new {\n        xAxis = new { data = new[] { \"进度\" }, axisTick = new { show = false }, axisLabel = new { show = false } },\n        yAxis = new { show = false, max = 100 },\n        grid = new { left = \"20%\", right = \"20%\", top = \"30%\", bottom = \"30%\" },\n        series = new object[] {\n            new {  // 背景\n                type = \"pictorialBar\",\n                symbol = \"roundRect\",\n                symbolSize = new object[] { \"100%\", \"100%\" },\n                symbolClip = false,\n                data = new[] { 100 },\n                itemStyle = new { color = \"#e0e0e0\" },\n                z = 1\n            },\n            new {  // 进度\n                type = \"pictorialBar\",\n                symbol = \"roundRect\",\n                symbolSize = new object[] { \"100%\", \"100%\" },\n                symbolClip = true,\n                data = new[] { 75 },  // 75% 进度\n                itemStyle = new { color = \"#5470c6\" },\n                z = 2\n            }\n        }\n    };\n}";
        private readonly string _blazorHorizontalCode = "\n<!-- 水平象形柱图 - 横向展示 -->\n<SxPictorialBarChart Horizontal=\"true\" Options=\"@horizontalOptions\" ChartTitle=\"水平象形柱图\" />\n\n@code {\n    private object horizontalOptions = new {\n        xAxis = new { type = \"value\", show = false },\n        yAxis = new { type = \"category\", data = new[] { \"苹果\", \"香蕉\", \"橙子\", \"葡萄\", \"西瓜\" } },\n        series = new[] { new {\n            type = \"pictorialBar\",\n            symbol = \"circle\",\n            symbolRepeat = true,\n            symbolSize = new[] { 15, 15 },\n            symbolMargin = 3,\n            data = new[] { 25, 18, 22, 30, 15 }\n        } }\n    };\n}";
    }
}

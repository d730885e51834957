/*
 * Backs a workbench page for the radar chart component, pairing a live, editable preview with four
 * fixed example charts. The editable values live in five private fields. They reach the page in
 * two ways: RenderBlazor passes them to the preview chart on each render, and UpdateSnippets turns
 * them into the markup shown as the current code. OnInitialized seeds the inspector and snippets
 * before the first render. After that, each inspector edit goes through HandleUpdate, which
 * changes one field and rebuilds the snippets; the page then re-renders with the new values.
 */
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Runtime.CompilerServices;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Routable page built by hand in BuildRenderTree rather than from markup, so every element and
    /// parameter below is emitted through RenderTreeBuilder calls.
    /// </summary>
    [Route("/components/SxRadarChart")]
    public class RadarChartPage : ComponentBase
    {
        /// <summary>
        /// Current values of the editable properties; an empty string means the property is left
        /// out of both the preview parameters and the generated snippet.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        private bool _disabled = false;

        /// <summary>
        /// Built once in OnInitialized and handed to the playground, which reads it to draw the
        /// property inspector.
        /// </summary>
        private List<PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Language tag for the current-code panel; nothing in this class reassigns it.
        /// </summary>
        private string _codeLang = "razor";
        /// <summary>
        /// These three are rewritten only by UpdateSnippets and read at render time, so they must
        /// be refreshed before the page renders again.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";

        /// <summary>
        /// The example code strings are display text for the showcase only; they are verbatim
        /// strings, so each doubled quote shows as one quote and nothing in them is compiled or
        /// run.
        /// </summary>
        private readonly string _blazorBasicCode = @"<SxRadarChart />

// 默认显示示例雷达图数据";

        /// <summary>
        /// Display text that mirrors the options built in RenderMultiSeriesEffect; when one
        /// changes, the other has to be edited by hand to keep the example honest.
        /// </summary>
        private readonly string _blazorMultiSeriesCode = @"<SxRadarChart Options=""@multiOptions"" />

@code {
    private object multiOptions = new {
        legend = new { data = new[] { ""Allocated"", ""Actual"" } },
        radar = new { indicator = new[] {
            new { name = ""Sales"", max = 6500 },
            new { name = ""Admin"", max = 16000 },
            new { name = ""Tech"", max = 30000 },
            new { name = ""Support"", max = 38000 },
            new { name = ""Dev"", max = 52000 }
        } },
        series = new[] { new {
            type = ""radar"",
            data = new[] {
                new { value = new[] { 4200, 3000, 20000, 35000, 50000 }, name = ""Allocated"" },
                new { value = new[] { 5000, 14000, 28000, 26000, 42000 }, name = ""Actual"" }
            }
        } }
    };
}";

        /// <summary>
        /// Display text matching RenderCustomEffect, including the circular shape and the empty
        /// areaStyle that turns on area fill.
        /// </summary>
        private readonly string _blazorCustomCode = @"<SxRadarChart Options=""@customOptions"" />

@code {
    private object customOptions = new {
        radar = new {
            shape = ""circle"",
            indicator = new[] {
                new { name = ""Feature A"", max = 100 },
                new { name = ""Feature B"", max = 100 },
                new { name = ""Feature C"", max = 100 },
                new { name = ""Feature D"", max = 100 },
                new { name = ""Feature E"", max = 100 },
                new { name = ""Feature F"", max = 100 }
            }
        },
        series = new[] { new {
            type = ""radar"",
            areaStyle = new { },
            data = new[] {
                new { value = new[] { 80, 90, 70, 85, 95, 75 }, name = ""Score"" }
            }
        } }
    };
}";

        /// <summary>
        /// Starts with a line break because the verbatim string opens on a new line; the shown code
        /// begins with a markup comment above the tag.
        /// </summary>
        private readonly string _blazorCircleCode = @"
<!-- 圆形雷达图带渐变填充 -->
<SxRadarChart Options=""@circleOptions"" ChartTitle=""圆形雷达图"" />

@code {
    private object circleOptions = new {
        radar = new {
            shape = ""circle"",
            splitNumber = 5,
            indicator = new[] {
                new { name = ""研发"", max = 100 },
                new { name = ""市场"", max = 100 },
                new { name = ""销售"", max = 100 },
                new { name = ""运营"", max = 100 },
                new { name = ""客服"", max = 100 }
            }
        },
        series = new[] { new {
            type = ""radar"",
            areaStyle = new { opacity = 0.3 },
            data = new[] {
                new { value = new[] { 90, 70, 85, 75, 95 }, name = ""预算分配"" },
                new { value = new[] { 80, 85, 70, 90, 80 }, name = ""实际支出"" }
            }
        } }
    };
}";

        /// <summary>
        /// Builds the page as a header followed by a filling section, a page box and the
        /// playground. The numbers passed to each builder call are sequence numbers that Blazor
        /// uses to match frames between renders, so they must stay constant literals and be unique
        /// within each fragment.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxRadarChart 雷达图");
            __builder.AddComponentParameter(2, "Description", "基于 ECharts 的雷达图组件，用于展示多维度数据的对比。雷达图常用于能力评估、产品对比等场景。");
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(6, "Fill", true);
            // Each nested ChildContent lambda gets its own builder, so its sequence numbers
            // continue the outer count but belong to that inner fragment.
            __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxRadarChart");
                    // The showcase and preview are passed as fragments that the playground renders
                    // itself, so they read the fields at the time they run, not when this method
                    // runs.
                    __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // Snippet strings are passed by value on each render; an edit shows up in the
                    // playground only after UpdateSnippets runs and this component renders again.
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Using this component as the callback receiver makes Blazor re-render the
                    // page after HandleUpdate returns, which pushes the new snippets and field
                    // values to the playground.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Must run before the first render, since the playground receives the inspector groups and
        /// the current code straight from the fields.
        /// </summary>
        protected override void OnInitialized()
        {
            // Each item Id has to match a case label in HandleUpdate; an item whose Id matches
            // none would edit nothing. Item values are copied from the fields here, so at startup
            // they are empty strings and false.
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new PropertyResultGroup
                {
                    Title = "基础属性",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                        new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                        new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                        new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                        new PropertyItem { Id = "disabled", Label = "Disabled", Type = PropertyType.Boolean, Value = _disabled }
                    }
                }
            };
            // Fills the current-code field so the first render shows the bare tag rather than an
            // empty string.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes one inspector edit to its field by Id; unknown Ids fall through the switch, and
        /// UpdateSnippets still runs afterwards.
        /// </summary>
        private void HandleUpdate(PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // A null value becomes an empty string, which later omits the property from the
                // preview and the snippet.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Only a boxed true sets the flag; a null, a string such as "true" or any other
                // type leaves it false.
                case "disabled": _disabled = args.Value is bool b && b; break;
            }
            // Rebuilds the snippet text; the re-render that shows it comes from the event
            // callback, not from this method.
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview: an artboard that starts at 600 by 320 and can shrink to 50 by 50, holding
        /// one chart bound to the edited fields.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(0);
            __builder.AddComponentParameter(1, "DefaultWidth", 600d);
            __builder.AddComponentParameter(2, "DefaultHeight", 320d);
            __builder.AddComponentParameter(3, "MinWidth", 50d);
            __builder.AddComponentParameter(4, "MinHeight", 50d);
            __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Adaptive);
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<SxRadarChart>(7);
                // Empty strings are passed as null so the chart gets no value at all rather than
                // an empty one; the same rule applies to Class and Title.
                __builder2.AddComponentParameter(8, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __builder2.AddComponentParameter(9, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                // The preview always gets this fixed style so the chart fills the artboard; the
                // edited style field affects only the generated snippet.
                __builder2.AddComponentParameter(10, "Style", "width: 100%; height: 100%;");
                __builder2.AddComponentParameter(11, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                __builder2.AddComponentParameter(12, "Disabled", _disabled);
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the four examples vertically; each group pairs a live effect fragment with the
        /// matching display code string.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(0);
            __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<WorkbenchScenarioGroup>(4);
                __builder2.AddComponentParameter(5, "Title", "基础雷达图");
                __builder2.AddComponentParameter(6, "Effect", RenderBasicEffect);
                __builder2.AddComponentParameter(7, "Code", _blazorBasicCode);
                __builder2.AddComponentParameter(8, "Language", "razor");
                __builder2.CloseComponent();
                // Whitespace between groups is emitted as literal markup and takes up its own
                // sequence number.
                __builder2.AddMarkupContent(9, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(10);
                __builder2.AddComponentParameter(11, "Title", "多系列雷达图");
                __builder2.AddComponentParameter(12, "Effect", RenderMultiSeriesEffect);
                __builder2.AddComponentParameter(13, "Code", _blazorMultiSeriesCode);
                __builder2.AddComponentParameter(14, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(15, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(16);
                __builder2.AddComponentParameter(17, "Title", "自定义雷达图");
                __builder2.AddComponentParameter(18, "Effect", RenderCustomEffect);
                __builder2.AddComponentParameter(19, "Code", _blazorCustomCode);
                __builder2.AddComponentParameter(20, "Language", "razor");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(21, "\n            ");
                __builder2.OpenComponent<WorkbenchScenarioGroup>(22);
                __builder2.AddComponentParameter(23, "Title", "圆形雷达图");
                __builder2.AddComponentParameter(24, "Effect", RenderCircleEffect);
                __builder2.AddComponentParameter(25, "Code", _blazorCircleCode);
                __builder2.AddComponentParameter(26, "Language", "razor");
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// The chart gets no Options, so it shows whatever it draws by default; the wrapping div
        /// sets the height because the chart is sized to its container.
        /// </summary>
        private RenderFragment RenderBasicEffect => __builder =>
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxRadarChart>(2);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderMultiSeriesEffect => __builder =>
        {
            // Fresh options object each time the fragment runs. Each series entry lists one value
            // per indicator, in the same order. For example, Allocated's 50000 sits on Dev, whose
            // max is 52000, and Actual's 5000 sits on Sales, whose max is 6500. The legend names
            // match the data names, so the legend can toggle each series.
            var multiOptions = new
            {
                legend = new { data = new[] { "Allocated", "Actual" } },
                radar = new
                {
                    indicator = new[]
                    {
                        new { name = "Sales", max = 6500 },
                        new { name = "Admin", max = 16000 },
                        new { name = "Tech", max = 30000 },
                        new { name = "Support", max = 38000 },
                        new { name = "Dev", max = 52000 }
                    }
                },
                series = new[]
                {
                    new
                    {
                        // ECharts picks the radar series renderer from this type, and that
                        // renderer draws against the radar coordinate system defined above.
                        type = "radar",
                        data = new[]
                        {
                            new { value = new[] { 4200, 3000, 20000, 35000, 50000 }, name = "Allocated" },
                            new { value = new[] { 5000, 14000, 28000, 26000, 42000 }, name = "Actual" }
                        }
                    }
                }
            };
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxRadarChart>(2);
            __builder.AddComponentParameter(3, "Options", (object)multiOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderCustomEffect => __builder =>
        {
            // Six indicators, all scaled 0 to 100, so the single Score series needs exactly six
            // values: 80 on Feature A through 75 on Feature F.
            var customOptions = new
            {
                radar = new
                {
                    shape = "circle",
                    indicator = new[]
                    {
                        new { name = "Feature A", max = 100 },
                        new { name = "Feature B", max = 100 },
                        new { name = "Feature C", max = 100 },
                        new { name = "Feature D", max = 100 },
                        new { name = "Feature E", max = 100 },
                        new { name = "Feature F", max = 100 }
                    }
                },
                series = new[]
                {
                    new
                    {
                        // In ECharts, a present but empty areaStyle fills the polygon with the
                        // default look; leaving it out would draw only the outline.
                        type = "radar",
                        areaStyle = new { },
                        data = new[]
                        {
                            new { value = new[] { 80, 90, 70, 85, 95, 75 }, name = "Score" }
                        }
                    }
                }
            };
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxRadarChart>(2);
            __builder.AddComponentParameter(3, "Options", (object)customOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderCircleEffect => __builder =>
        {
            // Circular grid with five rings (splitNumber 5) and five axes scaled 0 to 100. Each of
            // the two series gives five values in axis order, and the legend names match the data
            // names.
            var circleOptions = new
            {
                legend = new { data = new[] { "预算分配", "实际支出" } },
                radar = new
                {
                    shape = "circle",
                    splitNumber = 5,
                    indicator = new[]
                    {
                        new { name = "研发", max = 100 },
                        new { name = "市场", max = 100 },
                        new { name = "销售", max = 100 },
                        new { name = "运营", max = 100 },
                        new { name = "客服", max = 100 }
                    }
                },
                series = new[]
                {
                    new
                    {
                        // An areaStyle opacity of 0.3 keeps both filled polygons see-through where
                        // they overlap.
                        type = "radar",
                        areaStyle = new { opacity = 0.3 },
                        data = new[]
                        {
                            new { value = new[] { 90, 70, 85, 75, 95 }, name = "预算分配" },
                            new { value = new[] { 80, 85, 70, 90, 80 }, name = "实际支出" }
                        }
                    }
                }
            };
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "style", "height: 350px; width: 100%;");
            __builder.OpenComponent<SxRadarChart>(2);
            __builder.AddComponentParameter(3, "Options", (object)circleOptions);
            // Passes a chart title only for this example; the other examples leave ChartTitle
            // unset.
            __builder.AddComponentParameter(4, "ChartTitle", "圆形雷达图");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Rebuilds the three snippet fields from the current property values. The HTML and config
        /// panels always get fixed placeholder text.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
            _configSnippet = "{}";
            // Attributes are always emitted in this fixed order, and empty strings and a false
            // Disabled are skipped.
            var attrs = new List<string>();
            if (!string.IsNullOrEmpty(_id))
                attrs.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class))
                attrs.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style))
                attrs.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title))
                attrs.Add($"Title=\"{_title}\"");
            if (_disabled)
                attrs.Add($"Disabled=\"true\"");
            // For example, an id of "a" with Disabled set and every other field empty gives
            // <SxRadarChart Id="a" Disabled="true" />; with nothing set, the result is the bare
            // self-closing tag.
            _currentCode = attrs.Count > 0
                ? "<SxRadarChart " + string.Join(" ", attrs) + " />"
                : "<SxRadarChart />";
        }
    }
}

/*
 * Renders the SxFunnelChart documentation page: a playground with four fixed scenarios, a
 * resizable live preview driven by five editable properties, and a generated usage snippet.
 * OnInitialized seeds the property inspector from the backing fields and builds the first
 * snippets. Each inspector edit arrives in HandleUpdate, which writes one field and rebuilds the
 * snippets. The re-render that follows the EventCallback then passes the new field values into the
 * preview and code parameters. The scenario fragments give the chart anonymous-object option
 * trees, and the matching source text lives in separate string fields that are only displayed.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    [Route("/components/SxFunnelChart")]
    public class FunnelChartPage : ComponentBase
    {
        /// <summary>
        /// An empty string means "not set" in the editable fields below. The preview passes null
        /// for such a field and the snippet leaves its attribute out.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        private bool _disabled = false;

        /// <summary>
        /// Built once in OnInitialized from the initial field values. HandleUpdate later writes the
        /// backing fields, not these items.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        /// <summary>
        /// _codeLang is fixed, while the three snippet strings are recomputed by UpdateSnippets
        /// after every edit.
        /// </summary>
        private string _codeLang = "razor";
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";

        /// <summary>
        /// The snippet strings are passed by value on each render, so the playground sees new text
        /// only after a re-render; the EventCallback in HandleUpdate triggers that re-render.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxFunnelChart 漏斗图");
            builder.AddComponentParameter(2, "Description", "基于 ECharts 的漏斗图组件，用于展示数据在各阶段的转化率。漏斗图常用于销售漏斗、用户转化分析等场景。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(8);
                section.AddComponentParameter(9, "Fill", true);
                section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(11, "EnableSafeArea", false);
                section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(13);
                    box.AddComponentParameter(14, "ComponentName", "SxFunnelChart");
                    // Both fragments read the fields when they render, so the preview follows the
                    // latest inspector values.
                    box.AddComponentParameter(15, "Showcase", RenderShowcase);
                    box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(19, "CurrentCode", _currentCode);
                    box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Every inspector change is sent here, with the property Id and the new value
                    // as an object.
                    box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render, so the inspector and the snippets are filled before
        /// the playground first draws.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // Property Ids here must match the case labels in HandleUpdate. An Id that has
                    // no case is ignored.
                    Title = "基础属性",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                        new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                        new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                        new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                    }
                }
            };
            // Without this call the first render would show empty code, because the snippet fields
            // start as "".
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one edited property onto its field, then rebuilds the snippets. Text values become
        /// "" when null. For example, clearing the Title box gives _title = "", so the Title
        /// attribute disappears from the snippet.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Only a real bool is accepted. Any other value, such as the string "true",
                // becomes false.
                case "disabled": _disabled = args.Value is bool b ? b : false; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// The artboard starts at 600×320 and can be resized down to 50×50. The chart's Style is
        /// fixed to fill the artboard, so _style shows up only in the generated snippet, not in the
        /// preview.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(23);
            __builder.AddComponentParameter(24, "DefaultWidth", 600d);
            __builder.AddComponentParameter(25, "DefaultHeight", 320d);
            __builder.AddComponentParameter(26, "MinWidth", 50d);
            __builder.AddComponentParameter(27, "MinHeight", 50d);
            __builder.AddComponentParameter(28, "ContentMode", ArtboardContentMode.Center);
            __builder.AddAttribute(29, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenComponent<SxFunnelChart>(30);
                // Empty fields are sent as null, so the chart gets an unset parameter rather than
                // an empty attribute.
                artboard.AddComponentParameter(31, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                artboard.AddComponentParameter(32, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                artboard.AddComponentParameter(33, "Style", "width: 100%; height: 100%;");
                artboard.AddComponentParameter(34, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                artboard.AddComponentParameter(35, "Disabled", _disabled);
                artboard.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Showcase 展示区域
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            // Each AddScenario call uses five sequence numbers (sequence to sequence+4). The
            // starts at 40, 46, 52 and 58, with markup at 45, 51 and 57, therefore never overlap.
            __builder.OpenComponent<SxStack>(36);
            __builder.AddComponentParameter(37, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(38, "Gap", ControlSize.Large);
            __builder.AddAttribute(39, "ChildContent", (RenderFragment)(stack =>
            {
                AddScenario(stack, 40, "基础漏斗图", RenderBasicEffect, _blazorBasicCode);
                stack.AddMarkupContent(45, "\n            ");
                AddScenario(stack, 46, "销售漏斗", RenderSalesEffect, _blazorSalesCode);
                stack.AddMarkupContent(51, "\n            ");
                AddScenario(stack, 52, "对比漏斗图", RenderCompareEffect, _blazorCompareCode);
                stack.AddMarkupContent(57, "\n            ");
                AddScenario(stack, 58, "金字塔图", RenderPyramidEffect, _blazorPyramidCode);
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Wraps one example in a scenario group that shows the rendered effect next to its Razor
        /// source. For example, sequence 46 uses 46 for the component and 47–50 for its four
        /// parameters.
        /// </summary>
        private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
        {
            builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
            builder.AddComponentParameter(sequence + 1, "Title", title);
            builder.AddComponentParameter(sequence + 2, "Effect", effect);
            builder.AddComponentParameter(sequence + 3, "Code", code);
            builder.AddComponentParameter(sequence + 4, "Language", "razor");
            builder.CloseComponent();
        }

        /// <summary>
        /// No Options are passed, so this shows whatever the chart renders with no configuration.
        /// The wrapper div gives the chart a fixed 300px height to size itself to.
        /// </summary>
        private RenderFragment RenderBasicEffect => __builder =>
        {
            __builder.OpenElement(63, "div");
            __builder.AddAttribute(64, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxFunnelChart>(65);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderSalesEffect => __builder =>
        {
            // Keys follow ECharts option names. The values fall from 100 to 20, so with the
            // funnel's default descending order the shape narrows from Visit down to Purchase.
            var salesOptions = new
            {
                title = new { text = "Sales Funnel" },
                tooltip = new { trigger = "item", formatter = "{b}: {c}" },
                series = new[] { new {
                    type = "funnel",
                    left = "10%",
                    width = "80%",
                    label = new { show = true, position = "inside" },
                    data = new object[] {
                        new { value = 100, name = "Visit" },
                        new { value = 80, name = "Inquiry" },
                        new { value = 60, name = "Order" },
                        new { value = 40, name = "Click" },
                        new { value = 20, name = "Purchase" }
                    }
                } }
            };

            __builder.OpenElement(66, "div");
            __builder.AddAttribute(67, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxFunnelChart>(68);
            __builder.AddComponentParameter(69, "Options", salesOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderCompareEffect => __builder =>
        {
            // Two funnels are drawn side by side: the first spans 10%–45% of the width and the
            // second spans 55%–90%, leaving a 10% gap between them. The legend entries match the
            // two series names.
            var compareOptions = new
            {
                legend = new { data = new[] { "Expected", "Actual" } },
                series = new object[] {
                    new { name = "Expected", type = "funnel", left = "10%", width = "35%", data = new object[] { new { value = 100, name = "Visit" }, new { value = 60, name = "Click" }, new { value = 30, name = "Purchase" } } },
                    new { name = "Actual", type = "funnel", left = "55%", width = "35%", data = new object[] { new { value = 80, name = "Visit" }, new { value = 40, name = "Click" }, new { value = 25, name = "Purchase" } } }
                }
            };

            __builder.OpenElement(70, "div");
            __builder.AddAttribute(71, "style", "height: 300px; width: 100%;");
            __builder.OpenComponent<SxFunnelChart>(72);
            __builder.AddComponentParameter(73, "Options", compareOptions);
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        private RenderFragment RenderPyramidEffect => __builder =>
        {
            // sort = "ascending" places the smallest value (20) at the top, turning the funnel
            // into a pyramid; gap adds space between the segments.
            var pyramidOptions = new
            {
                tooltip = new { trigger = "item", formatter = "{b}: {c}" },
                series = new object[] { new {
                    type = "funnel",
                    sort = "ascending",
                    label = new { show = true, position = "inside" },
                    gap = 2,
                    data = new object[] {
                        new { value = 20, name = "CEO" },
                        new { value = 40, name = "管理层" },
                        new { value = 60, name = "中层" },
                        new { value = 80, name = "员工" },
                        new { value = 100, name = "实习生" }
                    }
                } }
            };

            __builder.OpenElement(74, "div");
            __builder.AddAttribute(75, "style", "height: 350px; width: 100%;");
            __builder.OpenComponent<SxFunnelChart>(76);
            __builder.AddComponentParameter(77, "Options", pyramidOptions);
            // The title is passed through the separate ChartTitle parameter rather than inside the
            // options object.
            __builder.AddComponentParameter(78, "ChartTitle", "金字塔图");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// The scenario source strings are displayed only and never compiled. In these verbatim
        /// strings, "" stands for one quote character. Any change to a scenario's options above has
        /// to be copied into its string by hand.
        /// </summary>
        private readonly string _blazorBasicCode = @"<SxFunnelChart />

// 默认显示示例漏斗图数据";

        private readonly string _blazorSalesCode = @"<SxFunnelChart Options=""@salesOptions"" />

@code {
    private object salesOptions = new {
        title = new { text = ""Sales Funnel"" },
        tooltip = new { trigger = ""item"", formatter = ""{b}: {c}"" },
        series = new[] { new {
            type = ""funnel"",
            left = ""10%"",
            width = ""80%"",
            label = new { show = true, position = ""inside"" },
            data = new[] {
                new { value = 100, name = ""Visit"" },
                new { value = 80, name = ""Inquiry"" },
                new { value = 60, name = ""Order"" },
                new { value = 40, name = ""Click"" },
                new { value = 20, name = ""Purchase"" }
            }
        } }
    };
}";

        private readonly string _blazorCompareCode = @"<SxFunnelChart Options=""@compareOptions"" />

@code {
    private object compareOptions = new {
        legend = new { data = new[] { ""Expected"", ""Actual"" } },
        series = new[] {
            new { name = ""Expected"", type = ""funnel"", left = ""10%"", width = ""35%"", data = new[] { new { value = 100, name = ""Visit"" }, new { value = 60, name = ""Click"" }, new { value = 30, name = ""Purchase"" } } },
            new { name = ""Actual"", type = ""funnel"", left = ""55%"", width = ""35%"", data = new[] { new { value = 80, name = ""Visit"" }, new { value = 40, name = ""Click"" }, new { value = 25, name = ""Purchase"" } } }
        }
    };
}";

        /// <summary>
        /// This string starts with a line break because the verbatim literal begins right after @".
        /// </summary>
        private readonly string _blazorPyramidCode = @"
<!-- 金字塔图 - 使用 sort = ""ascending"" -->
<SxFunnelChart Options=""@pyramidOptions"" ChartTitle=""金字塔图"" />

@code {
    private object pyramidOptions = new {
        tooltip = new { trigger = ""item"", formatter = ""{b}: {c}"" },
        series = new[] { new {
            type = ""funnel"",
            sort = ""ascending"",  // 从小到大排列
            label = new { show = true, position = ""inside"" },
            gap = 2,
            data = new[] {
                new { value = 20, name = ""CEO"" },
                new { value = 40, name = ""管理层"" },
                new { value = 60, name = ""中层"" },
                new { value = 80, name = ""员工"" },
                new { value = 100, name = ""实习生"" }
            }
        } }
    };
}";

        /// <summary>
        /// The HTML and config previews are always fixed text. Attributes are added in a fixed
        /// order and only when they are set. For example, _id = "f1" with _disabled = true gives
        /// &lt;SxFunnelChart Id="f1" Disabled="true" /&gt;.
        /// </summary>
        private void UpdateSnippets()
        {
            _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
            _configSnippet = "{}";

            var unplugAttrs = new List<string>();
            if (!string.IsNullOrEmpty(_id)) unplugAttrs.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class)) unplugAttrs.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style)) unplugAttrs.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title)) unplugAttrs.Add($"Title=\"{_title}\"");
            if (_disabled) unplugAttrs.Add("Disabled=\"true\"");

            // With no attributes set, the result is the bare self-closing tag rather than a tag
            // with a trailing space.
            _currentCode = unplugAttrs.Count > 0
                ? $"<SxFunnelChart {string.Join(" ", unplugAttrs)} />"
                : "<SxFunnelChart />";
        }
    }
}

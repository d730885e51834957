/*
 * Renders the documentation page for the theme-river chart and keeps its live preview and
 * generated markup in step with a property inspector. Five private fields hold the edited values;
 * OnInitialized seeds the inspector from them and builds the first snippet. HandleUpdate writes
 * one field per inspector event and rebuilds the snippet, and the page then re-renders.
 * BuildRenderTree passes the snippet text into the playground, and the RenderBlazor fragment reads
 * the same fields for the preview. The three scenario fragments are independent of that state and
 * each build their own fixed chart options.
 */
namespace BrinoRex.Workbench.Pages
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using BrinoRex.App.Components;
    using BrinoRex.Workbench.Components;
    using BrinoRex.Blazor.Components;

    /// <summary>
    /// The page is reachable only through this route; there is no Razor markup, so all output comes
    /// from the hand-written BuildRenderTree below.
    /// </summary>
    [Route("/components/SxThemeRiverChart")]
    public class ThemeRiverChartPage : ComponentBase
    {
        /// <summary>
        /// Shared state for the preview and the snippet: an empty string means "not set", and after
        /// start-up HandleUpdate is the only method that changes these five fields.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";
        private bool _disabled;
        /// <summary>
        /// Replaced in OnInitialized; until then it is an empty list, so the inspector has no rows
        /// before initialisation.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        private string _codeLang = "razor";
        /// <summary>
        /// UpdateSnippets always resets this to "{}", because no chart options are editable on this
        /// page.
        /// </summary>
        private string _configSnippet = "";
        /// <summary>
        /// Markup text rebuilt by UpdateSnippets from the five fields and shown as the playground's
        /// current code.
        /// </summary>
        private string _currentCode = "";

        /// <summary>
        /// Display text only, shown beside the first scenario; it is never compiled or used to
        /// build the chart.
        /// </summary>
        private readonly string _blazorBasicCode = @"<SxThemeRiverChart />

// 默认显示示例主题河流图数据
// 数据格式: [日期, 值, 主题名称]";

        /// <summary>
        /// Display text for the second scenario: an abridged form of the options built in
        /// RenderTopicEffect, which is what actually drives the live chart.
        /// </summary>
        private readonly string _blazorTopicCode = @"<SxThemeRiverChart Options=""@topicOptions"" />

@code {
    private object topicOptions = new {
        tooltip = new { trigger = ""axis"" },
        legend = new { data = new[] { ""AI"", ""区块链"", ""元宇宙"", ""新能源"" } },
        singleAxis = new { type = ""time"" },
        series = new[] { new {
            type = ""themeRiver"",
            data = new[] {
                // [日期, 热度值, 话题名称]
                new object[] { ""2024/01"", 120, ""AI"" },
                new object[] { ""2024/02"", 180, ""AI"" },
                new object[] { ""2024/03"", 250, ""AI"" },
                // ... 更多数据
            }
        } }
    };
}";

        /// <summary>
        /// Display text for the third scenario; the live chart takes its options from
        /// RenderProductEffect, not from this string.
        /// </summary>
        private readonly string _blazorProductCode = @"<SxThemeRiverChart Options=""@productOptions"" />

@code {
    private object productOptions = new {
        tooltip = new { trigger = ""axis"" },
        legend = new { data = new[] { ""手机"", ""平板"", ""笔记本"", ""配件"" } },
        singleAxis = new { type = ""category"", data = new[] { ""Q1"", ""Q2"", ""Q3"", ""Q4"" } },
        series = new[] { new {
            type = ""themeRiver"",
            data = new[] {
                new object[] { ""Q1"", 500, ""手机"" },
                new object[] { ""Q2"", 600, ""手机"" },
                // ... 更多数据
            }
        } }
    };
}";

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders;
        /// keep each one constant rather than computing it. The playground gets the current values
        /// of _configSnippet and _currentCode on every render, so these fields must be up to date
        /// before a re-render happens.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxThemeRiverChart 主题河流图");
            builder.AddComponentParameter(2, "Description", "基于 ECharts 的主题河流图组件，用于展示主题随时间变化的趋势。主题河流图常用于话题热度分析、事件演化等场景。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            // Child content is passed as a RenderFragment attribute named ChildContent, the same
            // slot that markup nesting would fill.
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
            {
                sectionBuilder.OpenComponent<SxPageBox>(8);
                sectionBuilder.AddComponentParameter(9, "Fill", true);
                sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
                sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<SxComponentPlayground>(13);
                    boxBuilder.AddComponentParameter(14, "ComponentName", "SxThemeRiverChart");
                    boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                    boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                    boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                    boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                    boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this page as receiver, so after HandleUpdate
                    // returns, ComponentBase re-renders the page and the new snippet and preview
                    // values reach the playground.
                    boxBuilder.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    boxBuilder.CloseComponent();
                }));
                sectionBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs once before the first render, so the inspector and the snippet both exist when
        /// BuildRenderTree first reads them.
        /// </summary>
        protected override void OnInitialized()
        {
            // Each item's Value is a copy of the field at this moment, all empty or false here;
            // HandleUpdate never writes back into these items.
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // The Id strings of the items must match the case labels in HandleUpdate, or
                    // edits to that property are ignored.
                    Title = "基础属性",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                        new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                    }
                }
            };

            // Without this call _currentCode would stay empty on the first render.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one inspector edit onto its field, then rebuilds the snippet; an unknown Id changes
        /// no field but still rebuilds the same text.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // A null value becomes an empty string, which later counts as "not set" in both
                // the preview and the snippet.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                // Only a boxed bool true turns the flag on; null, a string such as "true", or any
                // other type gives false.
                case "disabled": _disabled = args.Value is bool b && b; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Live preview inside a resizable artboard that starts at 600 by 320 and can be shrunk to
        /// no less than 50 by 50.
        /// </summary>
        RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(22);
            builder.AddComponentParameter(23, "DefaultWidth", 600d);
            builder.AddComponentParameter(24, "DefaultHeight", 320d);
            builder.AddComponentParameter(25, "MinWidth", 50d);
            builder.AddComponentParameter(26, "MinHeight", 50d);
            builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.Scalable);
            builder.AddAttribute(28, "ChildContent", (RenderFragment)(artboardBuilder =>
            {
                artboardBuilder.OpenComponent<SxThemeRiverChart>(29);
                // Empty strings are passed as null, so the chart receives no value rather than an
                // empty one; the same applies to Class and Title.
                artboardBuilder.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                artboardBuilder.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                // The style is fixed so the chart fills the artboard; the inspector's style value
                // reaches only the generated snippet, never the preview.
                artboardBuilder.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
                artboardBuilder.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                artboardBuilder.AddComponentParameter(34, "Disabled", _disabled);
                artboardBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the three scenario groups vertically, each pairing a live fragment with its
        /// display code string.
        /// </summary>
        RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(35);
            builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(37, "Gap", ControlSize.ExtraSmall);
            builder.AddAttribute(38, "ChildContent", (RenderFragment)(stackBuilder =>
            {
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(39);
                stackBuilder.AddComponentParameter(40, "Title", "基础主题河流图");
                stackBuilder.AddComponentParameter(41, "Effect", RenderBasicEffect);
                stackBuilder.AddComponentParameter(42, "Code", _blazorBasicCode);
                stackBuilder.AddComponentParameter(43, "Language", "razor");
                stackBuilder.CloseComponent();
                // Whitespace text between groups, kept with its own sequence number like any other
                // frame.
                stackBuilder.AddMarkupContent(44, "\n            ");
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(45);
                stackBuilder.AddComponentParameter(46, "Title", "话题热度趋势");
                stackBuilder.AddComponentParameter(47, "Effect", RenderTopicEffect);
                stackBuilder.AddComponentParameter(48, "Code", _blazorTopicCode);
                stackBuilder.AddComponentParameter(49, "Language", "razor");
                stackBuilder.CloseComponent();
                stackBuilder.AddMarkupContent(50, "\n            ");
                stackBuilder.OpenComponent<WorkbenchScenarioGroup>(51);
                stackBuilder.AddComponentParameter(52, "Title", "产品销量演化");
                stackBuilder.AddComponentParameter(53, "Effect", RenderProductEffect);
                stackBuilder.AddComponentParameter(54, "Code", _blazorProductCode);
                stackBuilder.AddComponentParameter(55, "Language", "razor");
                stackBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// No Options are passed here, so what the chart shows depends entirely on the component's
        /// own defaults.
        /// </summary>
        RenderFragment RenderBasicEffect => builder =>
        {
            builder.OpenElement(56, "div");
            // The wrapper gives the chart a fixed 350px height, since the chart takes its size
            // from its container.
            builder.AddAttribute(57, "style", "height: 350px; width: 100%;");
            builder.OpenComponent<SxThemeRiverChart>(58);
            builder.CloseComponent();
            builder.CloseElement();
        };

        RenderFragment RenderTopicEffect => builder =>
        {
            // An anonymous object is rebuilt each time the fragment runs, so every render passes a
            // fresh options instance to the chart.
            var topicOptions = new
            {
                tooltip = new { trigger = "axis", axisPointer = new { type = "line" } },
                legend = new { data = new[] { "AI", "区块链", "元宇宙", "新能源" } },
                singleAxis = new
                {
                    type = "time",
                    axisTick = new { },
                    splitLine = new { show = true, lineStyle = new { type = "dashed", opacity = 0.2 } }
                },
                series = new[]
                {
                    new
                    {
                        // Each row is [date, value, topic name]: four topics with six monthly
                        // points each makes 24 rows, and the names match the legend entries
                        // exactly.
                        type = "themeRiver",
                        emphasis = new { itemStyle = new { shadowBlur = 20, shadowColor = "rgba(0,0,0,0.8)" } },
                        data = new object[]
                        {
                            new object[] { "2024/01/01", 50, "AI" },
                            new object[] { "2024/02/01", 80, "AI" },
                            new object[] { "2024/03/01", 120, "AI" },
                            new object[] { "2024/04/01", 180, "AI" },
                            new object[] { "2024/05/01", 220, "AI" },
                            new object[] { "2024/06/01", 280, "AI" },
                            new object[] { "2024/01/01", 80, "区块链" },
                            new object[] { "2024/02/01", 60, "区块链" },
                            new object[] { "2024/03/01", 45, "区块链" },
                            new object[] { "2024/04/01", 35, "区块链" },
                            new object[] { "2024/05/01", 40, "区块链" },
                            new object[] { "2024/06/01", 50, "区块链" },
                            new object[] { "2024/01/01", 30, "元宇宙" },
                            new object[] { "2024/02/01", 45, "元宇宙" },
                            new object[] { "2024/03/01", 35, "元宇宙" },
                            new object[] { "2024/04/01", 25, "元宇宙" },
                            new object[] { "2024/05/01", 20, "元宇宙" },
                            new object[] { "2024/06/01", 15, "元宇宙" },
                            new object[] { "2024/01/01", 40, "新能源" },
                            new object[] { "2024/02/01", 55, "新能源" },
                            new object[] { "2024/03/01", 70, "新能源" },
                            new object[] { "2024/04/01", 90, "新能源" },
                            new object[] { "2024/05/01", 110, "新能源" },
                            new object[] { "2024/06/01", 130, "新能源" }
                        }
                    }
                }
            };

            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "style", "height: 350px; width: 100%;");
            builder.OpenComponent<SxThemeRiverChart>(61);
            builder.AddComponentParameter(62, "Options", topicOptions);
            builder.CloseComponent();
            builder.CloseElement();
        };

        RenderFragment RenderProductEffect => builder =>
        {
            // Same structure as the topic options, but with four products and five points each,
            // giving 20 rows.
            var productOptions = new
            {
                tooltip = new { trigger = "axis" },
                legend = new { data = new[] { "手机", "平板", "笔记本", "配件" } },
                singleAxis = new
                {
                    type = "time",
                    axisTick = new { },
                    splitLine = new { show = true, lineStyle = new { type = "dashed", opacity = 0.2 } },
                    min = "2024/01/01",
                    max = "2024/12/01"
                },
                series = new[]
                {
                    new
                    {
                        // Stream labels are hidden, so the legend and the tooltip are the only
                        // place names appear.
                        type = "themeRiver",
                        label = new { show = false },
                        emphasis = new { itemStyle = new { shadowBlur = 20, shadowColor = "rgba(0,0,0,0.8)" } },
                        data = new object[]
                        {
                            new object[] { "2024/01/01", 500, "手机" },
                            new object[] { "2024/03/01", 650, "手机" },
                            new object[] { "2024/06/01", 580, "手机" },
                            new object[] { "2024/09/01", 720, "手机" },
                            new object[] { "2024/12/01", 850, "手机" },
                            new object[] { "2024/01/01", 200, "平板" },
                            new object[] { "2024/03/01", 280, "平板" },
                            new object[] { "2024/06/01", 320, "平板" },
                            new object[] { "2024/09/01", 350, "平板" },
                            new object[] { "2024/12/01", 400, "平板" },
                            new object[] { "2024/01/01", 300, "笔记本" },
                            new object[] { "2024/03/01", 350, "笔记本" },
                            new object[] { "2024/06/01", 280, "笔记本" },
                            new object[] { "2024/09/01", 420, "笔记本" },
                            new object[] { "2024/12/01", 480, "笔记本" },
                            new object[] { "2024/01/01", 150, "配件" },
                            new object[] { "2024/03/01", 180, "配件" },
                            new object[] { "2024/06/01", 220, "配件" },
                            new object[] { "2024/09/01", 260, "配件" },
                            new object[] { "2024/12/01", 300, "配件" }
                        }
                    }
                }
            };

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "style", "height: 350px; width: 100%;");
            builder.OpenComponent<SxThemeRiverChart>(65);
            builder.AddComponentParameter(66, "Options", productOptions);
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Builds the text from the same fields the preview reads; the attribute order is fixed as
        /// Id, Class, Style, Title, Disabled.
        /// </summary>
        private void UpdateSnippets()
        {
            _configSnippet = "{}";

            // Only set values are collected, so an unset property never appears in the generated
            // markup.
            List<string> ps = new();
            if (!string.IsNullOrEmpty(_id)) ps.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class)) ps.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style)) ps.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title)) ps.Add($"Title=\"{_title}\"");
            // Disabled appears only when true, because false is the default and needs no
            // attribute.
            if (_disabled) ps.Add("Disabled=\"true\"");

            // For example, with _id "a", _title "T" and _disabled true this gives
            // <SxThemeRiverChart Id="a" Title="T" Disabled="true" />; with nothing set it falls
            // back to the bare tag.
            _currentCode = ps.Count > 0 ? $"<SxThemeRiverChart {string.Join(" ", ps)} />" : "<SxThemeRiverChart />";
        }
    }
}

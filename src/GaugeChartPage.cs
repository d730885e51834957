/*
 * Builds a catalogue page for the gauge chart entirely in code through RenderTreeBuilder. One set
 * of private fields feeds three places: the live preview fragment, the JSON and Razor snippets,
 * and the starting values of the inspector. OnInitialized copies the field defaults into the
 * inspector groups and computes the first snippets. After that, each inspector edit arrives
 * through HandleUpdate, which writes one field and recomputes every snippet. The five showcase
 * samples do not read these fields and use fixed options objects.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// Routable page whose whole output comes from BuildRenderTree and the fragment properties
    /// below.
    /// </summary>
    [Route("/components/SxGaugeChart")]
    public class GaugeChartPage : ComponentBase
    {
        /// <summary>
        /// Current gauge settings. The starting values here are repeated in two other places: as
        /// the null fallbacks in HandleUpdate, and as the comparison values in UpdateSnippets,
        /// where a field equal to them is left out of the generated markup. Change all three places
        /// together.
        /// </summary>
        double _value = 50;
        double _min = 0;
        double _max = 100;
        /// <summary>
        /// With these starting values the sweep is 225 - (-45) = 270 degrees, and the 0 to 100
        /// range split 10 times gives 100 / 10 = 10 units per split.
        /// </summary>
        int _startAngle = 225;
        int _endAngle = -45;
        int _splitNumber = 10;
        bool _showProgress = false;
        string _dataName = "Score";
        bool _disabled = false;
        /// <summary>
        /// Common attributes start empty, and an empty string means unset: the preview passes null
        /// for them and the markup omits them.
        /// </summary>
        string _id = "";
        string _class = "";
        string _style = "";
        string _title = "";

        /// <summary>
        /// Inspector layout, filled once in OnInitialized. Each PropertyItem Id must match a case
        /// in HandleUpdate. An Id with no case changes no field, yet still recomputes the snippets.
        /// </summary>
        List<PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Fixed language tag for CurrentCode, because the markup that UpdateSnippets builds is
        /// Razor.
        /// </summary>
        string _codeLang = "razor";
        /// <summary>
        /// Strings shown by the playground. UpdateSnippets rewrites all three, and OnInitialized
        /// calls it once so they hold real content before the first render.
        /// </summary>
        string _htmlSnippet = "";
        string _configSnippet = "";
        string _currentCode = "";

        /// <summary>
        /// Nests the header, a filling section and a page box, then places the playground inside.
        /// The playground receives the preview fragments, the current snippet strings and the
        /// inspector wiring. The snippet strings are read at render time, so the playground sees
        /// new values only on the render that follows an edit.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "SxGaugeChart 仪表盘");
            builder.AddComponentParameter(2, "Description", "基于 ECharts 的仪表盘组件，用于展示单个指标的进度或状态。仪表盘常用于显示KPI、完成率、速度等数据。");
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\n\n");
            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.Normal);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
            {
                sectionBuilder.OpenComponent<SxPageBox>(8);
                sectionBuilder.AddComponentParameter(9, "Fill", true);
                sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.Normal);
                sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
                sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<SxComponentPlayground>(13);
                    boxBuilder.AddComponentParameter(14, "ComponentName", "SxGaugeChart");
                    // RenderShowcase and RenderBlazor are properties, so every render passes a
                    // newly created delegate. Those fragments read the fields when they run, not
                    // when they are created.
                    boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                    boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                    boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this page as receiver makes Blazor re-render the
                    // page after HandleUpdate returns. That re-render is what pushes the
                    // recomputed snippets and field values into the playground.
                    boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                    boxBuilder.CloseComponent();
                }));
                sectionBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds three inspector groups: gauge settings, chart-wide settings and common HTML
        /// attributes. Each item's Value is copied from its field at this moment. HandleUpdate
        /// later writes only the fields, not these items.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<PropertyResultGroup>
            {
                new PropertyResultGroup
                {
                    Title = "仪表盘属性",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "value", Label = "Value", Type = PropertyType.Number, Value = _value },
                        new PropertyItem { Id = "min", Label = "Min", Type = PropertyType.Number, Value = _min },
                        new PropertyItem { Id = "max", Label = "Max", Type = PropertyType.Number, Value = _max },
                        new PropertyItem { Id = "startAngle", Label = "StartAngle", Type = PropertyType.Number, Value = _startAngle },
                        new PropertyItem { Id = "endAngle", Label = "EndAngle", Type = PropertyType.Number, Value = _endAngle },
                        new PropertyItem { Id = "splitNumber", Label = "SplitNumber", Type = PropertyType.Number, Value = _splitNumber },
                        new PropertyItem { Id = "showProgress", Label = "ShowProgress", Type = PropertyType.Bool, Value = _showProgress },
                        new PropertyItem { Id = "dataName", Label = "DataName", Type = PropertyType.String, Value = _dataName }
                    }
                },
                new PropertyResultGroup
                {
                    Title = "图表通用属性",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "disabled", Label = "Disabled", Type = PropertyType.Bool, Value = _disabled }
                    }
                },
                new PropertyResultGroup
                {
                    Title = "通用属性",
                    Properties = new List<PropertyItem>
                    {
                        new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                        new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                        new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                        new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title }
                    }
                }
            };

            // Fills the snippets from the starting field values so the first render already shows
            // the default JSON and the bare tag.
            UpdateSnippets();
        }

        /// <summary>
        /// Applies one inspector edit, chosen by Id, and then recomputes all snippets. A null value
        /// falls back to the field's starting default instead of keeping the old value; for
        /// example, clearing Max sets the max back to 100.
        /// </summary>
        void HandleUpdate(PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // Convert accepts any IConvertible, so a boxed int, a double or a numeric string
                // all work. A string that is not a number throws FormatException before any field
                // or snippet changes.
                case "value": _value = Convert.ToDouble(args.Value ?? 50); break;
                case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
                case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
                // Convert.ToInt32 rounds fractional input to the nearest integer, with ties going
                // to the even neighbour. So 224.5 becomes 224 and 225.5 becomes 226.
                case "startAngle": _startAngle = Convert.ToInt32(args.Value ?? 225); break;
                case "endAngle": _endAngle = Convert.ToInt32(args.Value ?? -45); break;
                case "splitNumber": _splitNumber = Convert.ToInt32(args.Value ?? 10); break;
                // Only a boxed bool true counts as true. Any other value, including the string
                // "true", sets the flag to false.
                case "showProgress": _showProgress = args.Value is true; break;
                // Unlike the common attributes, a null name restores Score rather than an empty
                // string.
                case "dataName": _dataName = args.Value?.ToString() ?? "Score"; break;
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
                case "disabled": _disabled = args.Value is true; break;
            }
            // Runs for every Id, including unknown ones that changed nothing above.
            UpdateSnippets();
        }

        /// <summary>
        /// Preview fragment: an artboard that defaults to 600 by 320 and has a 50 by 50 minimum. It
        /// holds one gauge bound to the current field values, using Fit content mode.
        /// </summary>
        RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(0);
            builder.AddComponentParameter(1, "DefaultWidth", 600.0);
            builder.AddComponentParameter(2, "DefaultHeight", 320.0);
            builder.AddComponentParameter(3, "MinWidth", 50.0);
            builder.AddComponentParameter(4, "MinHeight", 50.0);
            builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Fit);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<SxGaugeChart>(0);
                childBuilder.AddComponentParameter(1, "Value", _value);
                childBuilder.AddComponentParameter(2, "Min", _min);
                childBuilder.AddComponentParameter(3, "Max", _max);
                childBuilder.AddComponentParameter(4, "StartAngle", _startAngle);
                childBuilder.AddComponentParameter(5, "EndAngle", _endAngle);
                childBuilder.AddComponentParameter(6, "SplitNumber", _splitNumber);
                childBuilder.AddComponentParameter(7, "ShowProgress", _showProgress);
                childBuilder.AddComponentParameter(8, "DataName", _dataName);
                // Empty common attributes are sent as null, so an empty string is never forwarded
                // as a value.
                childBuilder.AddComponentParameter(9, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                childBuilder.AddComponentParameter(10, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                // The preview always uses this fixed full-size style. The user's style setting
                // appears only in the generated markup, never in the preview.
                childBuilder.AddComponentParameter(11, "Style", "width: 100%; height: 100%;");
                childBuilder.AddComponentParameter(12, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                childBuilder.AddComponentParameter(13, "Disabled", _disabled);
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Stacks the five sample groups vertically with loose spacing. Each group gets a title, a
        /// fragment that draws the sample and the matching code string, tagged with language razor.
        /// </summary>
        RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(0);
            builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(2, "Gap", ControlSize.Loose);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // 基础仪表盘
                childBuilder.OpenComponent<WorkbenchScenarioGroup>(0);
                childBuilder.AddComponentParameter(1, "Title", "基础仪表盘");
                childBuilder.AddComponentParameter(2, "Effect", RenderBasicEffect);
                childBuilder.AddComponentParameter(3, "Code", _blazorBasicCode);
                childBuilder.AddComponentParameter(4, "Language", "razor");
                childBuilder.CloseComponent();
                
                // 速度仪表盘
                childBuilder.OpenComponent<WorkbenchScenarioGroup>(0);
                childBuilder.AddComponentParameter(1, "Title", "速度仪表盘");
                childBuilder.AddComponentParameter(2, "Effect", RenderSpeedEffect);
                childBuilder.AddComponentParameter(3, "Code", _blazorSpeedCode);
                childBuilder.AddComponentParameter(4, "Language", "razor");
                childBuilder.CloseComponent();
                
                // 进度仪表盘
                childBuilder.OpenComponent<WorkbenchScenarioGroup>(0);
                childBuilder.AddComponentParameter(1, "Title", "进度仪表盘");
                childBuilder.AddComponentParameter(2, "Effect", RenderProgressEffect);
                childBuilder.AddComponentParameter(3, "Code", _blazorProgressCode);
                childBuilder.AddComponentParameter(4, "Language", "razor");
                childBuilder.CloseComponent();
                
                // 多指针仪表盘
                childBuilder.OpenComponent<WorkbenchScenarioGroup>(0);
                childBuilder.AddComponentParameter(1, "Title", "多指针仪表盘");
                childBuilder.AddComponentParameter(2, "Effect", RenderMultiPointerEffect);
                childBuilder.AddComponentParameter(3, "Code", _blazorMultiPointerCode);
                childBuilder.AddComponentParameter(4, "Language", "razor");
                childBuilder.CloseComponent();
                
                // 温度计样式
                childBuilder.OpenComponent<WorkbenchScenarioGroup>(0);
                childBuilder.AddComponentParameter(1, "Title", "温度计样式");
                childBuilder.AddComponentParameter(2, "Effect", RenderTemperatureEffect);
                childBuilder.AddComponentParameter(3, "Code", _blazorTemperatureCode);
                childBuilder.AddComponentParameter(4, "Language", "razor");
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        // 基础仪表盘 - 嵌套显示
        RenderFragment RenderBasicEffect => builder =>
        {
            // The wrapping div gives the sample a fixed 300 pixel height and full width. The gauge
            // itself receives no parameters, so it shows whatever the component uses by default.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            builder.OpenComponent<SxGaugeChart>(0);
            builder.CloseComponent();
            builder.CloseElement();
        };

        // 速度仪表盘 - 嵌套显示
        RenderFragment RenderSpeedEffect => builder =>
        {
            // Anonymous options in ECharts layout, passed as a plain object through the Options
            // parameter. A range of 0 to 220 in 11 splits puts a major mark every 20. The
            // formatter puts the value before the unit, so 85 is shown as 85 km/h.
            var speedOptions = new
            {
                series = new[] { new {
                    type = "gauge",
                    min = 0,
                    max = 220,
                    splitNumber = 11,
                    detail = new { formatter = "{value} km/h" },
                    data = new[] { new { value = 85, name = "Speed" } }
                } }
            };
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            builder.OpenComponent<SxGaugeChart>(0);
            builder.AddComponentParameter(1, "Options", speedOptions);
            builder.CloseComponent();
            builder.CloseElement();
        };

        // 进度仪表盘 - 嵌套显示
        RenderFragment RenderProgressEffect => builder =>
        {
            // The progress bar and the axis line both have width 18, so the progress arc lies
            // exactly over the track. offsetCenter mixes a number and a percentage string, which
            // is why the array is typed object[]. It places the value text below the centre, at 70
            // percent.
            var progressOptions = new
            {
                series = new[] { new {
                    type = "gauge",
                    progress = new { show = true, width = 18 },
                    axisLine = new { lineStyle = new { width = 18 } },
                    axisTick = new { show = false },
                    splitLine = new { length = 15, lineStyle = new { width = 2, color = "#999" } },
                    axisLabel = new { distance = 25, color = "#999", fontSize = 14 },
                    anchor = new { show = true, showAbove = true, size = 25, itemStyle = new { borderWidth = 10 } },
                    detail = new { valueAnimation = true, fontSize = 32, offsetCenter = new object[] { 0, "70%" } },
                    data = new[] { new { value = 70, name = "Progress" } }
                } }
            };
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            builder.OpenComponent<SxGaugeChart>(0);
            builder.AddComponentParameter(1, "Options", progressOptions);
            builder.CloseComponent();
            builder.CloseElement();
        };

        // 多指针仪表盘
        RenderFragment RenderMultiPointerEffect => builder =>
        {
            // The three data items draw three pointers on one gauge, each coloured through its own
            // itemStyle and named for the legend. The detail text is turned off, so only the
            // pointers show the values. ChartTitle is passed alongside Options.
            var options = new
            {
                legend = new { show = true },
                series = new[] { new {
                    type = "gauge",
                    anchor = new { show = true, size = 20 },
                    pointer = new { width = 4 },
                    data = new[] {
                        new { value = 70, name = "完成率", itemStyle = new { color = "#5470C6" } },
                        new { value = 45, name = "正确率", itemStyle = new { color = "#91CC75" } },
                        new { value = 85, name = "参与率", itemStyle = new { color = "#EE6666" } }
                    },
                    detail = new { show = false }
                } }
            };
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
            builder.OpenComponent<SxGaugeChart>(0);
            builder.AddComponentParameter(1, "Options", options);
            builder.AddComponentParameter(2, "ChartTitle", "多指针仪表盘");
            builder.CloseComponent();
            builder.CloseElement();
        };

        // 温度计样式
        RenderFragment RenderTemperatureEffect => builder =>
        {
            // The sweep from 200 to -20 is 220 degrees. The range 0 to 60 in 12 splits gives a
            // major line every 5 degrees, and the axisTick splitNumber of 5 divides each into 1
            // degree ticks. The pointer and anchor are hidden, so only the 30 wide progress arc
            // shows the value. The single data item has no name, so the formatter yields 36.5 °C.
            // The center moves the gauge down to 60 percent, inside a box taller than the other
            // samples.
            var options = new
            {
                series = new[] { new {
                    type = "gauge",
                    center = new[] { "50%", "60%" },
                    startAngle = 200,
                    endAngle = -20,
                    min = 0,
                    max = 60,
                    splitNumber = 12,
                    itemStyle = new { color = "#FFAB91" },
                    progress = new { show = true, width = 30 },
                    pointer = new { show = false },
                    axisLine = new { lineStyle = new { width = 30 } },
                    axisTick = new { distance = -45, splitNumber = 5, lineStyle = new { width = 2, color = "#999" } },
                    splitLine = new { distance = -52, length = 14, lineStyle = new { width = 3, color = "#999" } },
                    axisLabel = new { distance = -20, color = "#999", fontSize = 14 },
                    anchor = new { show = false },
                    detail = new { valueAnimation = true, width = "60%", lineHeight = 40, borderRadius = 8, offsetCenter = new object[] { 0, "-15%" }, fontSize = 40, fontWeight = "bolder", formatter = "{value} °C", color = "inherit" },
                    data = new[] { new { value = 36.5 } }
                } }
            };
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "height: 350px; width: 100%;");
            builder.OpenComponent<SxGaugeChart>(0);
            builder.AddComponentParameter(1, "Options", options);
            builder.AddComponentParameter(2, "ChartTitle", "温度仪表盘");
            builder.CloseComponent();
            builder.CloseElement();
        };

        /// <summary>
        /// Code text shown beside each sample. These strings are plain text and are never compiled,
        /// so edit each one together with its render fragment.
        /// </summary>
        readonly string _blazorBasicCode = @"<SxGaugeChart />

// 默认显示50%的仪表盘";

        /// <summary>
        /// In verbatim strings every doubled quote appears as a single quote in the shown code.
        /// </summary>
        readonly string _blazorSpeedCode = @"<SxGaugeChart Options=""@speedOptions"" />

@code {
    private object speedOptions = new {
        series = new[] { new {
            type = ""gauge"",
            min = 0,
            max = 220,
            splitNumber = 11,
            detail = new { formatter = ""{value} km/h"" },
            data = new[] { new { value = 85, name = ""Speed"" } }
        } }
    };
}";

        readonly string _blazorProgressCode = @"<SxGaugeChart Options=""@progressOptions"" />

@code {
    private object progressOptions = new {
        series = new[] { new {
            type = ""gauge"",
            progress = new { show = true, width = 18 },
            axisLine = new { lineStyle = new { width = 18 } },
            axisTick = new { show = false },
            splitLine = new { length = 15, lineStyle = new { width = 2, color = ""#999"" } },
            axisLabel = new { distance = 25, color = ""#999"", fontSize = 14 },
            anchor = new { show = true, showAbove = true, size = 25, itemStyle = new { borderWidth = 10 } },
            detail = new { valueAnimation = true, fontSize = 32, offsetCenter = new object[] { 0, ""70%"" } },
            data = new[] { new { value = 70, name = ""Progress"" } }
        } }
    };
}";

        /// <summary>
        /// Starts with a newline, so the shown code opens with a blank line before the HTML
        /// comment.
        /// </summary>
        readonly string _blazorMultiPointerCode = @"
<!-- 多指针仪表盘 - 同时显示多个指标 -->
<SxGaugeChart Options=""@multiPointerOptions"" ChartTitle=""多指针仪表盘"" />

@code {
    private object multiPointerOptions = new {
        series = new[] { new {
            type = ""gauge"",
            anchor = new { show = true, size = 20 },
            pointer = new { width = 4 },
            data = new[] {
                new { value = 70, name = ""完成率"", itemStyle = new { color = ""#5470C6"" } },
                new { value = 45, name = ""正确率"", itemStyle = new { color = ""#91CC75"" } },
                new { value = 85, name = ""参与率"", itemStyle = new { color = ""#EE6666"" } }
            },
            detail = new { show = false }
        } }
    };
}";

        readonly string _blazorTemperatureCode = @"
<!-- 温度计样式仪表盘 -->
<SxGaugeChart Options=""@temperatureOptions"" ChartTitle=""温度仪表盘"" />

@code {
    private object temperatureOptions = new {
        series = new[] { new {
            type = ""gauge"",
            center = new[] { ""50%"", ""60%"" },
            startAngle = 200,
            endAngle = -20,
            min = 0,
            max = 60,
            splitNumber = 12,
            itemStyle = new { color = ""#FFAB91"" },
            progress = new { show = true, width = 30 },
            pointer = new { show = false },
            axisLine = new { lineStyle = new { width = 30 } },
            axisTick = new { distance = -45, splitNumber = 5, lineStyle = new { width = 2, color = ""#999"" } },
            splitLine = new { distance = -52, length = 14, lineStyle = new { width = 3, color = ""#999"" } },
            axisLabel = new { distance = -20, color = ""#999"", fontSize = 14 },
            anchor = new { show = false },
            detail = new { valueAnimation = true, width = ""60%"", lineHeight = 40, borderRadius = 8, offsetCenter = new object[] { 0, ""-15%"" }, fontSize = 40, fontWeight = ""bolder"", formatter = ""{value} °C"", color = ""inherit"" },
            data = new[] { new { value = 36.5 } }
        } }
    };
}";

        /// <summary>
        /// Rebuilds all three snippet strings from the current fields. The HTML preview is always
        /// the same fixed comment, while the JSON and Razor snippets change with every edit.
        /// </summary>
        void UpdateSnippets()
        {
            _htmlSnippet = "<!-- WebComponent 暂不支持 -->";

            // The JSON covers only the eight gauge settings; Disabled and the common attributes
            // appear only in the Razor markup. System.Text.Json keeps the property names as
            // declared, so the keys are PascalCase and the default output starts with "Value": 50.
            var configObj = new 
            { 
                Value = _value, Min = _min, Max = _max,
                StartAngle = _startAngle, EndAngle = _endAngle, SplitNumber = _splitNumber,
                ShowProgress = _showProgress, DataName = _dataName
            };
            _configSnippet = JsonSerializer.Serialize(configObj, new JsonSerializerOptions { WriteIndented = true });

            // Collects one attribute for each field that differs from its starting value, in a
            // fixed order, so the markup lists only what the user changed.
            var sb = new List<string>();
            // Doubles are compared with a 0.01 tolerance instead of exact equality. A value of
            // 50.005 counts as the default and is left out, while 50.02 is emitted. The numbers
            // are written in the invariant culture, so the decimal separator is always a dot.
            if (Math.Abs(_value - 50) > 0.01) sb.Add(FormattableString.Invariant($"Value=\"{_value}\""));
            if (Math.Abs(_min) > 0.01) sb.Add(FormattableString.Invariant($"Min=\"{_min}\""));
            if (Math.Abs(_max - 100) > 0.01) sb.Add(FormattableString.Invariant($"Max=\"{_max}\""));
            if (_startAngle != 225) sb.Add($"StartAngle=\"{_startAngle}\"");
            if (_endAngle != -45) sb.Add($"EndAngle=\"{_endAngle}\"");
            if (_splitNumber != 10) sb.Add($"SplitNumber=\"{_splitNumber}\"");
            if (_showProgress) sb.Add("ShowProgress=\"true\"");
            // Plain ordinal comparison, so an empty name differs from Score and is emitted as
            // DataName="".
            if (_dataName != "Score") sb.Add("DataName=\"" + _dataName + "\"");
            if (!string.IsNullOrEmpty(_id)) sb.Add("Id=\"" + _id + "\"");
            if (!string.IsNullOrEmpty(_class)) sb.Add("Class=\"" + _class + "\"");
            if (!string.IsNullOrEmpty(_style)) sb.Add("Style=\"" + _style + "\"");
            if (!string.IsNullOrEmpty(_title)) sb.Add("Title=\"" + _title + "\"");
            if (_disabled) sb.Add("Disabled=\"true\"");

            // Worked example: with Value 75, ShowProgress on and everything else at its default,
            // the list holds two entries. The result is a self-closing SxGaugeChart tag carrying
            // Value="75" ShowProgress="true". With no changes the bare tag is used instead.
            _currentCode = sb.Count > 0 
                ? "<SxGaugeChart " + string.Join(" ", sb) + " />"
                : "<SxGaugeChart />";
        }
    }
}

/*
 * Drives a gallery page that shows one pie chart live and a list of fixed example charts.
 * OnInitialized builds the inspector groups from the current field values and then calls
 * UpdateSnippets, so the first render already has markup to show. Each inspector edit reaches
 * HandleUpdate, which writes one field by its id and rebuilds the markup text. The callback is
 * bound to this component, so Blazor re-renders it afterwards and RenderBlazor reads the new
 * fields. Three of the showcase charts read the same data and label arrays, while their code
 * strings never change.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages
{
    /// <summary>
    /// The class builds its render tree by hand instead of from Razor markup, so every sequence
    /// number below is a literal. Each one must stay the same for its position from one render to
    /// the next, because Blazor diffs on them.
    /// </summary>
    [Route("/components/SxPieChart")]
    public class PieChartPage : ComponentBase
    {
        /// <summary>
        /// Values for the live preview and for the basic, donut and rose showcase charts, which
        /// read this array on every render. Editing Data replaces the array with a new one; it is
        /// never changed in place.
        /// </summary>
        private double[] _data = new[] { 40d, 30d, 20d, 10d };
        /// <summary>
        /// Paired by position with _data. Nothing here keeps the two arrays the same length, so
        /// editing one field can leave them uneven.
        /// </summary>
        private string[] _labels = new[] { "Category A", "Category B", "Category C", "Category D" };
        /// <summary>
        /// Default radius. The same text is the null fallback in HandleUpdate and the value
        /// UpdateSnippets leaves out of the markup, so all three must change together.
        /// </summary>
        private string _radius = "75%";
        /// <summary>
        /// Empty means a plain pie: RenderBlazor passes null instead, and UpdateSnippets omits the
        /// attribute.
        /// </summary>
        private string _innerRadius = "";
        private bool _roseType = false;
        /// <summary>
        /// Like _radius, true and outside are both the null fallbacks in HandleUpdate and the
        /// defaults that UpdateSnippets leaves out.
        /// </summary>
        private bool _showLabel = true;
        private string _labelPosition = "outside";
        private string _chartTitle = "";
        private string _id = "";
        /// <summary>
        /// Starts with the same class the showcase charts use, so it appears in the initial markup;
        /// clearing it drops the attribute.
        /// </summary>
        private string _class = "sx-pie-chart-preview";
        /// <summary>
        /// Appears only in the generated markup; the live preview always receives a fixed full-size
        /// style instead.
        /// </summary>
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Replaced in OnInitialized, so the empty list only covers the time before that runs. The
        /// item values are read from the fields once there, and HandleUpdate never writes back to
        /// them.
        /// </summary>
        private System.Collections.Generic.List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups 
            = new System.Collections.Generic.List<SxPropertyInspector.PropertyResultGroup>();

        private string _codeLang = "razor";
        /// <summary>
        /// Passed unchanged to the playground; nothing in the class reassigns it.
        /// </summary>
        private string _htmlSnippet = "<!-- HTML preview not available for SxPieChart -->";
        private string _configSnippet = "";
        /// <summary>
        /// Markup for the live settings, rebuilt by UpdateSnippets after every inspector edit.
        /// </summary>
        private string _currentCode = "";

        // Blazor 代码片段
        private readonly string _blazorBasicCode = @"
<SxPieChart Data=""@_data"" Labels=""@_labels"" ChartTitle=""基础饼图"" />

@code {
    private double[] _data = new[] { 40d, 30d, 20d, 10d };
    private string[] _labels = new[] { ""A"", ""B"", ""C"", ""D"" };
}".Trim();

        /// <summary>
        /// These strings are display text only. The charts beside them are built separately in the
        /// Render*Effect fragments, so editing one never changes the other. Trim drops the newline
        /// that follows each opening quote.
        /// </summary>
        private readonly string _blazorDonutCode = @"
<!-- 环形图 -->
<SxPieChart Data=""@_data"" Labels=""@_labels""
            InnerRadius=""40%"" ChartTitle=""环形图"" />

<!-- 半环形图 -->
<SxPieChart Data=""@_data"" Labels=""@_labels""
            InnerRadius=""50%"" Radius=""80%"" ChartTitle=""半环形图"" />".Trim();

        private readonly string _blazorRoseCode = @"
<SxPieChart Data=""@_data"" Labels=""@_labels""
            RoseType=""true"" ChartTitle=""南丁格尔玫瑰图"" />".Trim();

        /// <summary>
        /// In each radius pair the first value is the inner edge and the second the outer, so the
        /// 0%–30% pie and the 45%–60% ring leave an empty band between them.
        /// </summary>
        private readonly string _blazorNestedCode = @"
<!-- 嵌套环形图 - 使用 Options 配置多个系列 -->
<SxPieChart Options=""@nestedOptions"" ChartTitle=""嵌套环形图"" />

@code {
    private object nestedOptions = new {
        series = new object[] {
            new {
                type = ""pie"", radius = new[] { ""0%"", ""30%"" },
                label = new { position = ""inner"", fontSize = 12 },
                labelLine = new { show = false },
                data = new[] {
                    new { value = 1548, name = ""搜索引擎"" },
                    new { value = 775, name = ""直接访问"" },
                    new { value = 679, name = ""其他"" }
                }
            },
            new {
                type = ""pie"", radius = new[] { ""45%"", ""60%"" },
                data = new[] {
                    new { value = 1048, name = ""百度"" },
                    new { value = 335, name = ""谷歌"" },
                    new { value = 165, name = ""必应"" },
                    new { value = 310, name = ""直接访问"" },
                    new { value = 465, name = ""邮件营销"" },
                    new { value = 251, name = ""其他"" }
                }
            }
        }
    };
}".Trim();

        /// <summary>
        /// startAngle and endAngle limit the ring to a half turn, and the second center value moves
        /// the ring's centre down to 70% of the height.
        /// </summary>
        private readonly string _blazorHalfPieCode = @"
<!-- 半圆饼图 - 使用 startAngle 和 endAngle -->
<SxPieChart Options=""@halfPieOptions"" ChartTitle=""半圆饼图"" />

@code {
    private object halfPieOptions = new {
        series = new[] {
            new {
                type = ""pie"",
                radius = new[] { ""40%"", ""70%"" },
                center = new[] { ""50%"", ""70%"" },
                startAngle = 180,
                endAngle = 360,
                data = new[] {
                    new { value = 1048, name = ""搜索引擎"" },
                    new { value = 735, name = ""直接访问"" },
                    new { value = 580, name = ""邮件营销"" },
                    new { value = 484, name = ""联盟广告"" }
                }
            }
        }
    };
}".Trim();

        /// <summary>
        /// Lays out a header above a filling section whose page box holds the playground. The
        /// playground receives the two fragments, the current snippet strings, the inspector groups
        /// and an update callback. The snippet strings are read here, so new text only reaches the
        /// playground through a re-render, which the callback triggers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "SxPieChart 饼图");
            __builder.AddComponentParameter(2, "Description", "基于 ECharts 的饼图封装组件，支持普通饼图、环形图和南丁格尔玫瑰图。");
            __builder.CloseComponent();

            __builder.OpenComponent<SxSection>(3);
            // No gutter here and no padding below, with Fill on both wrappers, so the playground
            // can take the whole area.
            __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(5, "Fill", true);
            // Each nested fragment has its own builder, so sequence numbers restart at zero inside
            // it.
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(3, "EnableSafeArea", false);
                section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(0);
                    box.AddComponentParameter(1, "ComponentName", "SxPieChart");
                    box.AddComponentParameter(2, "Showcase", RenderShowcase);
                    box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(6, "CurrentCode", _currentCode);
                    box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                    // Created with this component as receiver, so after HandleUpdate returns,
                    // Blazor re-renders this page and the preview and snippets are redrawn.
                    box.AddComponentParameter(9, "OnPropertyUpdate",
                        EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Runs once, before the first render. Each item Id is the key that HandleUpdate switches
        /// on. Adding a setting therefore needs an item here, a case there, and usually lines in
        /// UpdateSnippets and RenderBlazor.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new System.Collections.Generic.List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "便捷参数 (Convenience)",
                    Properties = new System.Collections.Generic.List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "radius",
                            Label = "Radius",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _radius,
                            Hint = "e.g., '75%' or '150'"
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "innerRadius",
                            Label = "InnerRadius",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _innerRadius,
                            Hint = "e.g., '40%' (donut)"
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "roseType",
                            Label = "RoseType",
                            Type = SxPropertyInspector.PropertyType.Toggle,
                            Value = _roseType
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "showLabel",
                            Label = "ShowLabel",
                            Type = SxPropertyInspector.PropertyType.Toggle,
                            Value = _showLabel
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "labelPosition",
                            Label = "LabelPosition",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _labelPosition,
                            Hint = "outside, inside, center"
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "chartTitle",
                            Label = "ChartTitle",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _chartTitle
                        }
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "数据配置",
                    Properties = new System.Collections.Generic.List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem
                        {
                            // Arrays are shown as comma-joined text, for example 40, 30, 20, 10,
                            // and HandleUpdate parses the edited text back. Formatting and parsing
                            // both follow the current culture.
                            Id = "data",
                            Label = "Data (comma)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = string.Join(", ", _data)
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "labels",
                            Label = "Labels (comma)",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = string.Join(", ", _labels)
                        }
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new System.Collections.Generic.List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "id",
                            Label = "Id",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _id
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "class",
                            Label = "Class",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _class
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "style",
                            Label = "Style",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _style
                        },
                        new SxPropertyInspector.PropertyItem
                        {
                            Id = "title",
                            Label = "Title",
                            Type = SxPropertyInspector.PropertyType.Text,
                            Value = _title
                        }
                    }
                }
            };
            // Called last so the markup reflects the defaults before the first render; without it
            // _currentCode would stay empty until the first edit.
            UpdateSnippets();
        }

        /// <summary>
        /// Writes the one field named by args.Id, then rebuilds the markup text. A null value falls
        /// back to that field's starting default, except for Data and Labels, whose parsers turn
        /// null into an empty array.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                case "radius":
                    _radius = args.Value?.ToString() ?? "75%";
                    break;
                case "innerRadius":
                    _innerRadius = args.Value?.ToString() ?? "";
                    break;
                case "roseType":
                    // Toggle values arrive boxed. Null falls back to false, and a value that is
                    // not a bool makes the unboxing cast throw.
                    _roseType = (bool)(args.Value ?? false);
                    break;
                case "showLabel":
                    // Null falls back to true here, which matches the field's starting value.
                    _showLabel = (bool)(args.Value ?? true);
                    break;
                case "labelPosition":
                    _labelPosition = args.Value?.ToString() ?? "outside";
                    break;
                case "chartTitle":
                    _chartTitle = args.Value?.ToString() ?? "";
                    break;
                case "data":
                    // Replaces the array reference, so the next render passes a new array to every
                    // chart that reads _data.
                    _data = ParseDoubles(args.Value?.ToString());
                    break;
                case "labels":
                    _labels = ParseStrings(args.Value?.ToString());
                    break;
                case "id":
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
            }
            // Runs for every id, including ones no case matches, which change no field.
            UpdateSnippets();
        }

        /// <summary>
        /// Builds the live preview inside a resizable artboard. It starts at 600 by 320, never goes
        /// below 50 in either direction, and stretches its content to fill it. The fields are read
        /// at render time, so every edit reaches the chart on the next render.
        /// </summary>
        RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(0);
            __builder.AddComponentParameter(1, "DefaultWidth", 600d);
            __builder.AddComponentParameter(2, "DefaultHeight", 320d);
            __builder.AddComponentParameter(3, "MinWidth", 50d);
            __builder.AddComponentParameter(4, "MinHeight", 50d);
            __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Stretch);
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenComponent<SxPieChart>(0);
                artboard.AddComponentParameter(1, "Data", _data);
                artboard.AddComponentParameter(2, "Labels", _labels);
                artboard.AddComponentParameter(3, "Radius", _radius);
                // An empty inner radius is sent as null, so the chart receives no value rather
                // than an empty string.
                artboard.AddComponentParameter(4, "InnerRadius", string.IsNullOrEmpty(_innerRadius) ? null : _innerRadius);
                artboard.AddComponentParameter(5, "RoseType", _roseType);
                artboard.AddComponentParameter(6, "ShowLabel", _showLabel);
                artboard.AddComponentParameter(7, "LabelPosition", _labelPosition);
                artboard.AddComponentParameter(8, "ChartTitle", _chartTitle);
                artboard.AddComponentParameter(9, "Id", _id);
                artboard.AddComponentParameter(10, "Class", _class);
                // Fixed so the chart fills the stretched artboard and follows its size; _style is
                // not applied here.
                artboard.AddComponentParameter(11, "Style", "width: 100%; height: 100%;");
                artboard.AddComponentParameter(12, "Title", _title);
                artboard.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        RenderFragment RenderShowcase => __builder =>
        {
            // Each entry pairs a title with a chart fragment and fixed code text. The fragment
            // properties build a new delegate every time they are read.
            var scenarios = new (string Title, RenderFragment Effect, string Code)[]
            {
                ("基础饼图", RenderBlazorBasicEffect, _blazorBasicCode),
                ("环形图 (Donut)", RenderBlazorDonutEffect, _blazorDonutCode),
                ("南丁格尔玫瑰图", RenderBlazorRoseEffect, _blazorRoseCode),
                ("嵌套环形图", RenderBlazorNestedEffect, _blazorNestedCode),
                ("半圆饼图", RenderBlazorHalfPieEffect, _blazorHalfPieCode)
            };

            __builder.OpenComponent<SxStack>(0);
            __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                // Every iteration reuses sequence numbers 0 to 4 and sets no key, so Blazor
                // matches the groups by their order.
                foreach (var scenario in scenarios)
                {
                    stack.OpenComponent<WorkbenchScenarioGroup>(0);
                    stack.AddComponentParameter(1, "Title", scenario.Title);
                    stack.AddComponentParameter(2, "Effect", scenario.Effect);
                    stack.AddComponentParameter(3, "Code", scenario.Code);
                    stack.AddComponentParameter(4, "Language", "razor");
                    stack.CloseComponent();
                }
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Uses the live _data and _labels, so editing Data or Labels in the inspector changes this
        /// chart while its code text keeps its fixed values.
        /// </summary>
        RenderFragment RenderBlazorBasicEffect => __builder =>
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "sx-pie-chart-wrapper");
            __builder.OpenComponent<SxPieChart>(2);
            __builder.AddComponentParameter(3, "Data", _data);
            __builder.AddComponentParameter(4, "Labels", _labels);
            __builder.AddComponentParameter(5, "ChartTitle", "基础饼图");
            __builder.AddComponentParameter(6, "Class", "sx-pie-chart-preview");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Two charts side by side, each in a flex: 1 wrapper so they share the row equally. One
        /// has a 40% inner radius; the other has a 50% inner radius within an 80% outer radius.
        /// </summary>
        RenderFragment RenderBlazorDonutEffect => __builder =>
        {
            __builder.OpenComponent<SxStack>(0);
            __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
            __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
            __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenElement(0, "div");
                stack.AddAttribute(1, "class", "sx-pie-chart-wrapper");
                stack.AddAttribute(2, "style", "flex: 1;");
                stack.OpenComponent<SxPieChart>(3);
                stack.AddComponentParameter(4, "Data", _data);
                stack.AddComponentParameter(5, "Labels", _labels);
                stack.AddComponentParameter(6, "InnerRadius", "40%");
                stack.AddComponentParameter(7, "ChartTitle", "环形图");
                stack.AddComponentParameter(8, "Class", "sx-pie-chart-preview");
                stack.CloseComponent();
                stack.CloseElement();

                // Numbering continues from 9 rather than restarting, because both charts belong to
                // the same fragment.
                stack.OpenElement(9, "div");
                stack.AddAttribute(10, "class", "sx-pie-chart-wrapper");
                stack.AddAttribute(11, "style", "flex: 1;");
                stack.OpenComponent<SxPieChart>(12);
                stack.AddComponentParameter(13, "Data", _data);
                stack.AddComponentParameter(14, "Labels", _labels);
                stack.AddComponentParameter(15, "InnerRadius", "50%");
                stack.AddComponentParameter(16, "Radius", "80%");
                stack.AddComponentParameter(17, "ChartTitle", "半环形图");
                stack.AddComponentParameter(18, "Class", "sx-pie-chart-preview");
                stack.CloseComponent();
                stack.CloseElement();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Rose mode with the live data; in ECharts the values 40, 30, 20 and 10 then vary each
        /// slice's radius as well as its angle.
        /// </summary>
        RenderFragment RenderBlazorRoseEffect => __builder =>
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "sx-pie-chart-wrapper");
            __builder.OpenComponent<SxPieChart>(2);
            __builder.AddComponentParameter(3, "Data", _data);
            __builder.AddComponentParameter(4, "Labels", _labels);
            __builder.AddComponentParameter(5, "RoseType", true);
            __builder.AddComponentParameter(6, "ChartTitle", "南丁格尔玫瑰图");
            __builder.AddComponentParameter(7, "Class", "sx-pie-chart-preview");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Ignores the live fields and passes a whole options object, which is built anew on each
        /// render.
        /// </summary>
        RenderFragment RenderBlazorNestedEffect => __builder =>
        {
            var nestedOptions = new
            {
                tooltip = new { trigger = "item" },
                series = new object[]
                {
                    new
                    {
                        // Inner pie with its labels drawn inside the slices and its leader lines
                        // hidden; the outer ring uses ECharts' default labels.
                        type = "pie", radius = new[] { "0%", "30%" },
                        label = new { position = "inner", fontSize = 12 },
                        labelLine = new { show = false },
                        data = new object[]
                        {
                            new { value = 1548, name = "搜索引擎" },
                            new { value = 775, name = "直接访问" },
                            new { value = 679, name = "其他" }
                        }
                    },
                    new
                    {
                        type = "pie", radius = new[] { "45%", "60%" },
                        data = new object[]
                        {
                            new { value = 1048, name = "百度" },
                            new { value = 335, name = "谷歌" },
                            new { value = 165, name = "必应" },
                            new { value = 310, name = "直接访问" },
                            new { value = 465, name = "邮件营销" },
                            new { value = 251, name = "其他" }
                        }
                    }
                }
            };
            // Only Options, title and class are passed; Data and Labels stay unset for this chart.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "sx-pie-chart-wrapper");
            __builder.OpenComponent<SxPieChart>(2);
            __builder.AddComponentParameter(3, "Options", nestedOptions);
            __builder.AddComponentParameter(4, "ChartTitle", "嵌套环形图");
            __builder.AddComponentParameter(5, "Class", "sx-pie-chart-preview");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        RenderFragment RenderBlazorHalfPieEffect => __builder =>
        {
            var halfPieOptions = new
            {
                tooltip = new { trigger = "item" },
                series = new object[]
                {
                    new
                    {
                        // Same approach as the nested example: a fixed options object, rebuilt on
                        // every render and passed whole.
                        type = "pie",
                        radius = new[] { "40%", "70%" },
                        center = new[] { "50%", "70%" },
                        startAngle = 180,
                        endAngle = 360,
                        data = new object[]
                        {
                            new { value = 1048, name = "搜索引擎" },
                            new { value = 735, name = "直接访问" },
                            new { value = 580, name = "邮件营销" },
                            new { value = 484, name = "联盟广告" }
                        }
                    }
                }
            };
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "sx-pie-chart-wrapper");
            __builder.OpenComponent<SxPieChart>(2);
            __builder.AddComponentParameter(3, "Options", halfPieOptions);
            __builder.AddComponentParameter(4, "ChartTitle", "半圆饼图");
            __builder.AddComponentParameter(5, "Class", "sx-pie-chart-preview");
            __builder.CloseComponent();
            __builder.CloseElement();
        };

        /// <summary>
        /// Builds the markup for the current settings and leaves out each attribute still at its
        /// default. With the starting fields the result is &lt;SxPieChart Data="_data"
        /// Labels="_labels" Class="sx-pie-chart-preview" /&gt;. Radius, ShowLabel and LabelPosition
        /// are absent because they hold 75%, true and outside. Values are inserted as typed,
        /// without escaping.
        /// </summary>
        private void UpdateSnippets()
        {
            _configSnippet = "No additional config preview.";
            var attrs = new System.Collections.Generic.List<string>();

            // Data and Labels are written as field names, not values, and appear only when the
            // array is non-empty.
            if (_data.Length > 0) attrs.Add("Data=\"_data\"");
            if (_labels.Length > 0) attrs.Add("Labels=\"_labels\"");
            if (_radius != "75%") attrs.Add($"Radius=\"{_radius}\"");
            if (!string.IsNullOrEmpty(_innerRadius)) attrs.Add($"InnerRadius=\"{_innerRadius}\"");
            if (_roseType) attrs.Add("RoseType=\"true\"");
            if (!_showLabel) attrs.Add("ShowLabel=\"false\"");
            if (_labelPosition != "outside") attrs.Add($"LabelPosition=\"{_labelPosition}\"");
            if (!string.IsNullOrEmpty(_chartTitle)) attrs.Add($"ChartTitle=\"{_chartTitle}\"");
            if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
            if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
            if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
            if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");

            // The leading space is added only when there is an attribute, so with none the result
            // is <SxPieChart />.
            var attrStr = attrs.Count > 0 ? " " + string.Join(" ", attrs) : "";
            _currentCode = $"<SxPieChart{attrStr} />";
        }

        /// <summary>
        /// Splits on commas and trims each piece. RemoveEmptyEntries drops only pieces that are
        /// empty before trimming, so "10, x, ,5" gives 10, 0, 0, 5: both the unparsable x and the
        /// blank piece become 0. Null or blank input gives an empty array.
        /// </summary>
        private static double[] ParseDoubles(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return System.Array.Empty<double>();
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
                input.Split(',', System.StringSplitOptions.RemoveEmptyEntries),
                x => double.TryParse(x.Trim(), out var v) ? v : 0));
        }

        /// <summary>
        /// Splits the same way as ParseDoubles but parses no numbers, so "A, ,B" gives A, an empty
        /// label and B. Null or blank input gives an empty array.
        /// </summary>
        private static string[] ParseStrings(string input)
        {
            if (string.IsNullOrWhiteSpace(input)) return System.Array.Empty<string>();
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(
                input.Split(',', System.StringSplitOptions.RemoveEmptyEntries),
                x => x.Trim()));
        }
    }
}

/*
 * Renders a gallery page for the calendar chart by building its render tree by hand rather than
 * from markup. A page header and a full-height section host a playground. The playground receives
 * a resizable live preview, a stack of four demos with sample code, a property-inspector
 * definition and the current markup snippet. Edits in the inspector arrive through HandleUpdate,
 * which updates the private fields and rebuilds the snippet strings. Because the callback is bound
 * to this component, it then re-renders, and BuildRenderTree passes the new values back into the
 * playground. The demo fragments seed their own random generators, so every render produces the
 * same sample data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Routable page component with no markup file; all output comes from BuildRenderTree and the
/// render-fragment properties below.
/// </summary>
[Route("/components/SxCalendarChart")]
public class CalendarChartPage : ComponentBase
{
    /// <summary>
    /// Sequence numbers are hard-coded literals so Blazor's diffing can match frames across
    /// renders. They only need to stay constant and rise within each fragment, so the gaps in the
    /// numbering are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxCalendarChart 日历图");
        builder.AddComponentParameter(2, "Description", "基于 ECharts 的日历图组件，用于展示日期维度的数据分布。常用于展示活动频率、提交记录等随时间变化的数据。");
        builder.CloseComponent();

        // The section and the box inside it both fill the page and have their gutter, padding and
        // safe area turned off, so the playground gets the whole content area.
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxCalendarChart");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The two snippet strings are read at render time, so they only show new text
                // after a re-render following UpdateSnippets.
                boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after HandleUpdate returns, which is how inspector edits reach the
                // preview and snippet.
                boxBuilder.AddComponentParameter(21, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Expression-bodied property, so each read builds a new delegate; it closes over the fields
    /// and reads their current values whenever the playground renders it.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(22);
        // The artboard starts at 800 by 220 and cannot shrink below 50 by 50; the chart inside
        // follows its size.
        builder.AddComponentParameter(23, "DefaultWidth", 800d);
        builder.AddComponentParameter(24, "DefaultHeight", 220d);
        builder.AddComponentParameter(25, "MinWidth", 50d);
        builder.AddComponentParameter(26, "MinHeight", 50d);
        builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.Blank);
        builder.AddAttribute(28, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxCalendarChart>(29);
            // Empty inspector text is turned into null, so the chart receives no value rather than
            // an empty attribute; the same rule is used for Class and Title.
            artboardBuilder.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboardBuilder.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The style is fixed so the chart always fills the resizable artboard; the Style text
            // from the inspector is only written into the generated markup.
            artboardBuilder.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
            artboardBuilder.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboardBuilder.AddComponentParameter(34, "Disabled", _disabled);
            artboardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Four scenario groups stacked vertically, each pairing a live effect fragment with a
    /// read-only razor code string shown beside it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(35);
        builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(37, "Gap", ControlSize.Large);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(39);
            stackBuilder.AddComponentParameter(40, "Title", "基础日历图");
            stackBuilder.AddComponentParameter(41, "Effect", RenderBasicEffect);
            stackBuilder.AddComponentParameter(42, "Code", _blazorBasicCode);
            stackBuilder.AddComponentParameter(43, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(45);
            stackBuilder.AddComponentParameter(46, "Title", "GitHub 提交热力日历");
            stackBuilder.AddComponentParameter(47, "Effect", RenderGithubEffect);
            stackBuilder.AddComponentParameter(48, "Code", _blazorGithubCode);
            stackBuilder.AddComponentParameter(49, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(51);
            stackBuilder.AddComponentParameter(52, "Title", "多年份日历");
            stackBuilder.AddComponentParameter(53, "Effect", RenderMultiYearEffect);
            stackBuilder.AddComponentParameter(54, "Code", _blazorMultiYearCode);
            stackBuilder.AddComponentParameter(55, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(57);
            stackBuilder.AddComponentParameter(58, "Title", "日历散点图");
            stackBuilder.AddComponentParameter(59, "Effect", RenderScatterEffect);
            stackBuilder.AddComponentParameter(60, "Code", _blazorScatterCode);
            stackBuilder.AddComponentParameter(61, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // 基础日历图预览效果
    private RenderFragment RenderBasicEffect => builder =>
    {
        // The fixed 220px wrapper gives the chart a definite height, since the chart itself is
        // sized to its container.
        builder.OpenElement(62, "div");
        builder.AddAttribute(63, "style", "height: 220px; width: 100%;");
        // No parameters are passed, so this demo shows whatever the component renders with its
        // defaults.
        builder.OpenComponent<SxCalendarChart>(64);
        builder.CloseComponent();
        builder.CloseElement();
    };

    // GitHub 热力图预览效果
    private RenderFragment RenderGithubEffect => builder =>
    {
        // Seed 42 makes the generated data identical on every render, so a re-render does not
        // reshuffle the heatmap.
        var random = new Random(42);

        // The local function captures random, so each call continues the same sequence of draws.
        object[][] GenerateGithubData()
        {
            var year = 2024;
            var startDate = new DateTime(year, 1, 1);
            // Counts the days of the year inclusively: 2024 is a leap year, so Dec 31 minus Jan 1
            // is 365 days, plus one gives 366 entries.
            var dayCount = (new DateTime(year, 12, 31) - startDate).Days + 1;
            return Enumerable.Range(0, dayCount)
                .Select(i =>
                {
                    var date = startDate.AddDays(i);
                    // Next has an exclusive upper bound, so weekends get 0 to 4 and weekdays 0 to
                    // 11. Weekday values of 10 or 11 fall into the open-ended top piece of the
                    // visual map.
                    var count = date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday
                        ? random.Next(0, 5)
                        : random.Next(0, 12);
                    // Each row is a [date string, value] pair, the shape ECharts expects for
                    // calendar coordinates.
                    return new object[] { date.ToString("yyyy-MM-dd"), count };
                })
                .ToArray();
        }

        // Anonymous-object property names match ECharts option keys exactly, including their
        // lower-case spelling.
        var options = new
        {
            tooltip = new { textStyle = new { } },
            visualMap = new
            {
                min = 0,
                max = 10,
                type = "piecewise",
                orient = "horizontal",
                left = "center",
                top = 30,
                pieces = new object[]
                {
                    new { value = 0, color = "#ebedf0" },
                    new { min = 1, max = 3, color = "#9be9a8" },
                    new { min = 4, max = 6, color = "#40c463" },
                    new { min = 7, max = 9, color = "#30a14e" },
                    new { min = 10, color = "#216e39" }
                }
            },
            calendar = new
            {
                top = 80,
                left = 30,
                right = 30,
                cellSize = new object[] { "auto", 13 },
                range = "2024",
                itemStyle = new { borderWidth = 0.5, borderColor = "#fff" },
                yearLabel = new { show = true },
                monthLabel = new { show = true },
                dayLabel = new { show = true, firstDay = 0 }
            },
            series = new[]
            {
                new
                {
                    // Heatmap on the calendar coordinate system. The pieces above cover every
                    // integer count: exactly 0, 1 to 3, 4 to 6, 7 to 9 and 10 or more. For
                    // example, a weekday count of 5 is drawn in the third colour.
                    type = "heatmap",
                    coordinateSystem = "calendar",
                    data = GenerateGithubData()
                }
            }
        };

        builder.OpenElement(65, "div");
        builder.AddAttribute(66, "style", "height: 220px; width: 100%;");
        builder.OpenComponent<SxCalendarChart>(67);
        // The anonymous type has no name, so it is passed as a plain object parameter.
        builder.AddComponentParameter(68, "Options", options);
        builder.CloseComponent();
        builder.CloseElement();
    };

    // 多年份日历预览效果
    private RenderFragment RenderMultiYearEffect => builder =>
    {
        // Both years draw from this one seeded generator, so 2024's values depend on 2023 having
        // consumed its 365 draws first; swapping the two calls changes both datasets.
        var random = new Random(42);
        var data2023 = GenerateYearData(2023, random);
        var data2024 = GenerateYearData(2024, random);

        // A local function may be declared after the lines that call it. Here rng.Next(0, 10)
        // yields 0 to 9, so the top of the 0 to 10 visual map is never reached.
        object[] GenerateYearData(int year, Random rng)
        {
            var startDate = new DateTime(year, 1, 1);
            var dayCount = (new DateTime(year, 12, 31) - startDate).Days + 1;
            return Enumerable.Range(0, dayCount)
                .Select(i => new object[] { startDate.AddDays(i).ToString("yyyy-MM-dd"), rng.Next(0, 10) })
                .ToArray();
        }

        // Two calendars are stacked vertically, and calendarIndex 0 and 1 bind each series to its
        // entry in the calendar array. Each is seven 10px rows tall, so they span roughly 80 to
        // 150 and 200 to 270 inside the 320px container.
        var options = new
        {
            tooltip = new { },
            visualMap = new
            {
                min = 0, max = 10,
                type = "piecewise",
                orient = "horizontal",
                left = "center",
                top = 20
            },
            calendar = new object[] {
                new { top = 80, left = 30, right = 30, range = "2023", cellSize = new object[] { "auto", 10 }, yearLabel = new { show = true } },
                new { top = 200, left = 30, right = 30, range = "2024", cellSize = new object[] { "auto", 10 }, yearLabel = new { show = true } }
            },
            series = new object[] {
                new { type = "heatmap", coordinateSystem = "calendar", calendarIndex = 0, data = data2023 },
                new { type = "heatmap", coordinateSystem = "calendar", calendarIndex = 1, data = data2024 }
            }
        };

        builder.OpenElement(69, "div");
        // Taller than the other demos so the second calendar, which starts at 200px, fits below
        // the first.
        builder.AddAttribute(70, "style", "height: 320px; width: 100%;");
        builder.OpenComponent<SxCalendarChart>(71);
        builder.AddComponentParameter(72, "Options", options);
        // This demo and the scatter demo also pass a chart title; the other demos do not.
        builder.AddComponentParameter(73, "ChartTitle", "多年份日历");
        builder.CloseComponent();
        builder.CloseElement();
    };

    // 日历散点图预览效果
    private RenderFragment RenderScatterEffect => builder =>
    {
        // A separate seed 123 keeps the scatter data stable across renders and independent of the
        // other demos.
        var random = new Random(123);
        var data = GenerateScatterData(2024, random);

        object[][] GenerateScatterData(int year, Random rng)
        {
            var startDate = new DateTime(year, 1, 1);
            var dayCount = (new DateTime(year, 12, 31) - startDate).Days + 1;
            // LINQ runs lazily, so for each day Where draws once and, only if that draw is below
            // 30, Select draws the value. About 30 percent of days get a point, valued 100 to 999.
            // Where passes the day index through unchanged, so dates stay aligned with their day.
            return Enumerable.Range(0, dayCount)
                .Where(_ => rng.Next(0, 100) < 30)
                .Select(i => new object[] { startDate.AddDays(i).ToString("yyyy-MM-dd"), rng.Next(100, 1000) })
                .ToArray();
        }

        // A continuous visual map spans 100 to 1000 to match the generated range, shading points
        // from the lighter to the darker blue as the value rises.
        var options = new
        {
            tooltip = new { },
            visualMap = new
            {
                min = 100, max = 1000,
                type = "continuous",
                orient = "horizontal",
                left = "center",
                top = 20,
                inRange = new
                {
                    color = new[] { "#C7DBFF", "#5291FF" }
                }
            },
            calendar = new
            {
                top = 80,
                left = 30,
                right = 30,
                cellSize = new object[] { "auto", 20 },
                range = "2024",
                itemStyle = new { borderWidth = 1, borderColor = "#e0e0e0" },
                yearLabel = new { show = true },
                monthLabel = new { show = true },
                dayLabel = new { show = true, firstDay = 1 }
            },
            series = new[]
            {
                new
                {
                    // Plotting points rather than filled cells leaves empty days visible as bare
                    // grid. Weeks start on Monday here because firstDay is 1, while the heatmap
                    // uses 0 for Sunday.
                    type = "scatter",
                    coordinateSystem = "calendar",
                    symbolSize = 8,
                    data = data
                }
            }
        };

        builder.OpenElement(74, "div");
        // Seven 20px rows starting at top 80 end near 220px, which fits inside the 250px wrapper.
        builder.AddAttribute(75, "style", "height: 250px; width: 100%;");
        builder.OpenComponent<SxCalendarChart>(76);
        builder.AddComponentParameter(77, "Options", options);
        builder.AddComponentParameter(78, "ChartTitle", "日历散点图");
        builder.CloseComponent();
        builder.CloseElement();
    };

    // 基础日历图
    private readonly string _blazorBasicCode = """
        <SxCalendarChart />

        // 默认显示当前年份的日历热力图
        // 数据格式: [日期, 值] 如 ["2024-01-01", 5]
        """;

    // GitHub 风格热力图
    private readonly string _blazorGithubCode = """
        <SxCalendarChart Options="@githubOptions" />

        @code {
            // GitHub 风格的提交热力日历
            private object githubOptions = new {
                visualMap = new {
                    min = 0,
                    max = 10,
                    type = "piecewise",
                    orient = "horizontal",
                    left = "center",
                    top = 30,
                    pieces = new object[] {
                        new { value = 0, color = "#ebedf0" },
                        new { min = 1, max = 3, color = "#9be9a8" },
                        new { min = 4, max = 6, color = "#40c463" },
                        new { min = 7, max = 9, color = "#30a14e" },
                        new { min = 10, color = "#216e39" }
                    }
                },
                calendar = new {
                    top = 80,
                    left = 30,
                    right = 30,
                    cellSize = new object[] { "auto", 13 },
                    range = "2024",
                    itemStyle = new { borderWidth = 0.5, borderColor = "#fff" },
                    yearLabel = new { show = true },
                    monthLabel = new { show = true },
                    dayLabel = new { show = true, firstDay = 0, nameMap = "EN" }
                },
                series = new[] { new {
                    type = "heatmap",
                    coordinateSystem = "calendar",
                    data = GenerateGithubData()
                } }
            };
        }
        """;

    // 多年份日历
    private readonly string _blazorMultiYearCode = """

                <!-- 多年份日历 - 展示多个年份的数据对比 -->
                <SxCalendarChart Options="@multiYearOptions" ChartTitle="多年份日历" />

                @code {
                    private object multiYearOptions = new {
                        calendar = new[] {
                            new { top = 80, left = 30, range = "2023", cellSize = new object[] { "auto", 10 } },
                            new { top = 200, left = 30, range = "2024", cellSize = new object[] { "auto", 10 } }
                        },
                        visualMap = new {
                            min = 0, max = 10,
                            type = "piecewise",
                            orient = "horizontal",
                            left = "center",
                            top = 30
                        },
                        series = new[] {
                            new { type = "heatmap", coordinateSystem = "calendar", calendarIndex = 0, data = data2023 },
                            new { type = "heatmap", coordinateSystem = "calendar", calendarIndex = 1, data = data2024 }
                        }
                    };
                }
                """;

    // 日历散点图
    private readonly string _blazorScatterCode = """

                <!-- 日历散点图 - 使用散点代替热力色块 -->
                <SxCalendarChart Options="@scatterOptions" ChartTitle="日历散点图" />

                @code {
                    private object scatterOptions = new {
                        calendar = new {
                            top = 80,
                            left = 30,
                            right = 30,
                            cellSize = new object[] { "auto", 20 },
                            range = "2024",
                            itemStyle = new { borderWidth = 1, borderColor = "#ccc" }
                        },
                        visualMap = new {
                            min = 0, max = 1000,
                            type = "continuous",
                            orient = "horizontal",
                            left = "center",
                            top = 30,
                            inRange = new { color = new[] { "#5291FF", "#C7DBFF" }, symbolSize = new[] { 10, 30 } }
                        },
                        series = new[] { new {
                            type = "scatter",
                            coordinateSystem = "calendar",
                            symbolSize = 10,  // 可动态映射
                            data = scatterData
                        } }
                    };
                }
                """;

    /// <summary>
    /// Inspector-backed text values start empty; an empty value means the attribute is left out of
    /// both the preview and the snippet.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized; the empty list only covers the time before initialization.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// Both strings are rebuilt together by UpdateSnippets and passed to the playground on the next
    /// render.
    /// </summary>
    private string _configSnippet = "";
    private string _currentCode = "";


    protected override void OnInitialized()
    {
        // Each property Id must match a case label in HandleUpdate, or edits to that property are
        // silently ignored. Initial values are copied from the fields, so the inspector starts in
        // sync with the preview.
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
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _disabled },
                }
            },
        };

        // Builds the snippets before the first render, so the playground shows the bare tag
        // immediately rather than an empty string.
        UpdateSnippets();
    }

    /// <summary>
    /// Defaults to false; it is read by OnInitialized even though it is declared below it.
    /// </summary>
    private bool _disabled;


    /// <summary>
    /// Inspector edits arrive one property at a time, identified by Id.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Unknown ids match no case, leave all fields unchanged and still cause the snippets to be
        // rebuilt.
        switch (args.Id)
        {
            // A null value is stored as an empty string, which keeps the IsNullOrEmpty checks in
            // the preview and snippet consistent.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a boxed true enables Disabled; null, false or any non-bool value, such as the
            // string "true", clears it.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        // The snippets are regenerated after every edit, so the displayed markup always reflects
        // all current fields.
        UpdateSnippets();
    }

    private void UpdateSnippets()
    {
        // The config preview is always an empty JSON object, whatever the inspector holds.
        _configSnippet = "{}";

        // Attributes are appended in a fixed order of Id, Class, Style, Title and Disabled,
        // regardless of the order in which they were edited.
        var attrs = new List<string>();
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        // Disabled is only written when true, since false is the default.
        if (_disabled) attrs.Add("Disabled=\"true\"");
        // For example, with _id "cal" and _disabled true the snippet is <SxCalendarChart Id="cal"
        // Disabled="true" />; with nothing set it is the bare self-closing tag.
        _currentCode = attrs.Count > 0
            ? "<SxCalendarChart " + string.Join(" ", attrs) + " />"
            : "<SxCalendarChart />";
    }
}

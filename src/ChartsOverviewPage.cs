/*
 * Renders a static documentation page for the chart components in C# through BuildRenderTree. A
 * page header is followed by a section, a page box and a vertical stack holding seven cards, and
 * each card's body comes from one Render method passed to AddCard as a RenderFragment. Code
 * samples are kept in string fields and handed verbatim to AddSnippet, while the parameter table
 * is assembled as one HTML string from the CommonParameters tuples. Every helper wraps its output
 * in a region keyed by the caller's sequence number, so each helper can number its own frames from
 * zero without clashing with its neighbours.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page lives under the same /components/ prefix that AddChartLinks uses to build the links to
/// each chart page.
/// </summary>
[Route("/components/charts-overview")]
public class ChartsOverviewPage : ComponentBase
{
    /// <summary>
    /// Sample text only, shown in a bash snippet; nothing here is run.
    /// </summary>
    private readonly string _installCode = "npm install echarts";

    /// <summary>
    /// Raw string literal: the indentation of the closing quotes is stripped from every line, so
    /// the snippet starts at column zero.
    /// </summary>
    private readonly string _scriptCode = """
        <script src="https://cdn.jsdelivr.net/npm/echarts@5/dist/echarts.min.js"></script>

        <!-- 或者使用本地安装的版本 -->
        <script src="_content/BrinoRex.Blazor/js/echarts.min.js"></script>
        """;

    /// <summary>
    /// Names such as _values, _labels and _chartOptions are only text for the reader; they are not
    /// members of this class.
    /// </summary>
    private readonly string _usageCode = """
        @using BrinoRex.Blazor.Components

        <!-- 简单使用 -->
        <SxLineChart Data="@_values" Labels="@_labels" Style="height: 300px;" />

        <!-- 高级配置 -->
        <SxChart Options="@_chartOptions" Style="height: 400px;" />
        """;

    /// <summary>
    /// The extension script tags are kept separate from _scriptCode because RenderExtensions shows
    /// each one under its own chart heading.
    /// </summary>
    private readonly string _liquidfillScriptCode = """
        <script src="https://cdn.jsdelivr.net/npm/echarts-liquidfill@3/dist/echarts-liquidfill.min.js"></script>
        """;

    private readonly string _wordcloudScriptCode = """
        <script src="https://cdn.jsdelivr.net/npm/echarts-wordcloud@2/dist/echarts-wordcloud.min.js"></script>
        """;

    /// <summary>
    /// Shows SxChart taking a complete options object built from anonymous types; the code is
    /// displayed, never compiled.
    /// </summary>
    private readonly string _sxChartCode = """
        <SxChart Options="@options" Style="height: 300px;" />

        @code {
            private object options = new {
                xAxis = new { type = "category", data = new[] { "Mon", "Tue", "Wed" } },
                yAxis = new { type = "value" },
                series = new[] { new { type = "bar", data = new[] { 120, 200, 150 } } }
            };
        }
        """;

    /// <summary>
    /// Pairs the simplified Data/Labels API with an Options override, matching the deep-merge rule
    /// stated in RenderArchitecture.
    /// </summary>
    private readonly string _specializedCode = """
        <!-- 使用简化 API -->
        <SxLineChart Data="@(new double[] { 120, 200, 150 })"
                     Labels="@(new[] { "Mon", "Tue", "Wed" })" />

        <!-- 使用 Options 进行高级定制 -->
        <SxLineChart Data="@_data"
                     Labels="@_labels"
                     Options="@(new {
                         series = new[] { new { smooth = true, areaStyle = new { } } }
                     })" />
        """;

    /// <summary>
    /// Three alternative ways to give a chart a height, shown under the best-practices card.
    /// </summary>
    private readonly string _heightCode = """
        <!-- 方式1: 直接设置 Style -->
        <SxLineChart Style="height: 300px; width: 100%;" />

        <!-- 方式2: 使用容器 -->
        <div style="height: 300px;">
            <SxLineChart Style="height: 100%; width: 100%;" />
        </div>

        <!-- 方式3: 使用 SxArtboard -->
        <SxArtboard DefaultHeight="300">
            <SxLineChart Style="height: 100%; width: 100%;" />
        </SxArtboard>
        """;

    /// <summary>
    /// Rows for the common-parameter table, in display order. BuildParameterTable appends each
    /// value into HTML unescaped, so an entry containing &lt; or &amp; would be read as markup, and
    /// the last entry is the one drawn without a bottom border.
    /// </summary>
    private static readonly (string Name, string Type, string Default, string Description)[] CommonParameters =
    {
        ("Id", "string?", "null", "组件的 HTML id 属性"),
        ("Class", "string?", "null", "自定义 CSS 类名"),
        ("Style", "string?", "null", "自定义内联样式（建议显式设置高度）"),
        ("Title", "string?", "null", "HTML title 属性（鼠标悬停提示）"),
        ("Disabled", "bool", "false", "禁用状态，为 true 时不更新图表"),
        ("Options", "object?", "null", "ECharts 配置对象，用于高级定制"),
        ("ChartTitle", "string?", "null", "图表标题"),
        ("ShowLegend", "bool", "true", "是否显示图例"),
        ("ShowTooltip", "bool", "true", "是否显示提示框"),
        ("Animation", "bool", "true", "是否启用动画"),
    };

    /// <summary>
    /// Rendered in this order as list items by RenderReferences, each opening in a new tab.
    /// </summary>
    private static readonly (string Href, string Text)[] ReferenceLinks =
    {
        ("https://echarts.apache.org/", "Apache ECharts 官网"),
        ("https://echarts.apache.org/zh/option.html", "ECharts 配置项手册"),
        ("https://echarts.apache.org/examples/zh/index.html", "ECharts 示例库"),
        ("https://github.com/ecomfe/echarts-liquidfill", "echarts-liquidfill (水球图扩展)"),
        ("https://github.com/ecomfe/echarts-wordcloud", "echarts-wordcloud (词云图扩展)"),
    };

    /// <summary>
    /// Sequence numbers are literals fixed per call site so that Blazor's diff can match frames
    /// between renders; they only need to increase within one builder or region.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The header is a sibling of the section, so it stays above the scrolling content box.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "图表组件概览");
        builder.AddComponentParameter(2, "Description", "基于 Apache ECharts 封装的图表组件库，提供丰富的数据可视化能力。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // The cast is needed because a lambda has no type of its own and AddComponentParameter
        // takes an object.
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.Medium);
            section.AddComponentParameter(3, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxStack>(0);
                box.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                box.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
                box.AddComponentParameter(3, "ChildContent", (RenderFragment)(cards =>
                {
                    // The call order sets the order of the cards on the page; the numbers 0 to 6
                    // become region sequences inside AddCard, and each Render method group
                    // converts to a RenderFragment.
                    AddCard(cards, 0, RenderQuickStart);
                    AddCard(cards, 1, RenderExtensions);
                    AddCard(cards, 2, RenderArchitecture);
                    AddCard(cards, 3, RenderCommonParameters);
                    AddCard(cards, 4, RenderChartTypes);
                    AddCard(cards, 5, RenderBestPractices);
                    AddCard(cards, 6, RenderReferences);
                }));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Three numbered steps, each a subtitle followed by its snippet, using sequences 0 to 7 in
    /// order.
    /// </summary>
    private void RenderQuickStart(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "快速开始");
        AddText(builder, 1, TypographyVariant.Subtitle1, "1. 安装 ECharts 依赖");
        AddSnippet(builder, 2, "bash", _installCode);
        AddText(builder, 3, TypographyVariant.Subtitle1, "2. 在 HTML 中引入 ECharts");
        // AddText inserts its string as markup, so the code tags render as HTML, not as literal
        // text.
        AddText(builder, 4, TypographyVariant.Body1, "在 <code>index.html</code> 或 <code>_Host.cshtml</code> 中添加：");
        AddSnippet(builder, 5, "html", _scriptCode);
        AddText(builder, 6, TypographyVariant.Subtitle1, "3. 使用图表组件");
        AddSnippet(builder, 7, "razor", _usageCode);
    }

    private void RenderExtensions(RenderTreeBuilder builder)
    {
        // Placed second, ahead of the architecture card, so the extra dependencies are seen right
        // after the basic setup.
        AddText(builder, 0, TypographyVariant.Title3, "扩展图表（需要额外依赖）");

        builder.OpenComponent<SxMessageBar>(1);
        builder.AddComponentParameter(2, "Intent", MessageIntent.Warning);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(bar =>
            bar.AddMarkupContent(0, "以下图表类型需要安装额外的 ECharts 扩展包才能正常使用。")));
        builder.CloseComponent();

        // Each extension gets a heading, an npm command given inline, and the matching script tag
        // from its field.
        AddText(builder, 4, TypographyVariant.Subtitle1, "水球图 (SxLiquidfillChart)");
        AddSnippet(builder, 5, "bash", "npm install echarts-liquidfill");
        AddSnippet(builder, 6, "html", _liquidfillScriptCode);
        AddText(builder, 7, TypographyVariant.Subtitle1, "词云图 (SxWordcloudChart)");
        AddSnippet(builder, 8, "bash", "npm install echarts-wordcloud");
        AddSnippet(builder, 9, "html", _wordcloudScriptCode);
    }

    /// <summary>
    /// Explains the two layers, SxChart with raw options and the specialised charts with a
    /// simplified API, each followed by a sample.
    /// </summary>
    private void RenderArchitecture(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "组件架构");
        AddText(builder, 1, TypographyVariant.Body1, "图表组件采用两层架构设计：");
        AddText(builder, 2, TypographyVariant.Subtitle1, "基础组件 (SxChart)");
        AddText(builder, 3, TypographyVariant.Body1,
            "<code>SxChart</code> 是 ECharts 的薄封装，支持通过 <code>Options</code> 参数直接传入完整的 ECharts 配置。\n适用于需要完全自定义配置的场景。");
        AddSnippet(builder, 4, "razor", _sxChartCode);
        AddText(builder, 5, TypographyVariant.Subtitle1, "专用组件 (SxLineChart, SxBarChart, ...)");
        AddText(builder, 6, TypographyVariant.Body1,
            "专用组件针对特定图表类型提供简化的 API，同时保留 <code>Options</code> 参数用于高级定制。\n当同时提供简化参数和 <code>Options</code> 时，<code>Options</code> 会深度合并覆盖自动生成的配置。");
        AddSnippet(builder, 7, "razor", _specializedCode);
    }

    /// <summary>
    /// The whole table is added as a single markup frame, so Blazor replaces it as one unit and
    /// does not diff its cells.
    /// </summary>
    private void RenderCommonParameters(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "通用参数");
        AddText(builder, 1, TypographyVariant.Body1, "所有图表组件都支持以下通用参数：");
        builder.AddMarkupContent(2, BuildParameterTable());
    }

    /// <summary>
    /// Headings take the odd sequences and link groups the even ones, so every call site keeps a
    /// distinct, increasing number.
    /// </summary>
    private void RenderChartTypes(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "可用图表类型");

        AddText(builder, 1, TypographyVariant.Subtitle1, "基础图表");
        // The first tuple element is the route segment and the second the visible text; for
        // example, SxBarChart links to /components/SxBarChart.
        AddChartLinks(builder, 2,
            ("SxChart", "SxChart (基础)"),
            ("SxLineChart", "SxLineChart (折线图)"),
            ("SxAreaChart", "SxAreaChart (面积图)"),
            ("SxBarChart", "SxBarChart (柱状图)"),
            ("SxPieChart", "SxPieChart (饼图)"),
            ("SxScatterChart", "SxScatterChart (散点图)"));

        AddText(builder, 3, TypographyVariant.Subtitle1, "统计图表");
        AddChartLinks(builder, 4,
            ("SxRadarChart", "SxRadarChart (雷达图)"),
            ("SxGaugeChart", "SxGaugeChart (仪表盘)"),
            ("SxFunnelChart", "SxFunnelChart (漏斗图)"),
            ("SxHeatmapChart", "SxHeatmapChart (热力图)"),
            ("SxCalendarChart", "SxCalendarChart (日历图)"),
            ("SxBoxplotChart", "SxBoxplotChart (箱线图)"),
            ("SxCandlestickChart", "SxCandlestickChart (K线图)"));

        AddText(builder, 5, TypographyVariant.Subtitle1, "层级/关系图表");
        AddChartLinks(builder, 6,
            ("SxTreeMapChart", "SxTreeMapChart (矩形树图)"),
            ("SxSunburstChart", "SxSunburstChart (旭日图)"),
            ("SxTreeChart", "SxTreeChart (树图)"),
            ("SxGraphChart", "SxGraphChart (关系图)"),
            ("SxSankeyChart", "SxSankeyChart (桑基图)"));

        AddText(builder, 7, TypographyVariant.Subtitle1, "特殊图表");
        AddChartLinks(builder, 8,
            ("SxPictorialBarChart", "SxPictorialBarChart (象形柱图)"),
            ("SxParallelChart", "SxParallelChart (平行坐标图)"),
            ("SxThemeRiverChart", "SxThemeRiverChart (主题河流图)"),
            ("SxLiquidfillChart", "SxLiquidfillChart (水球图)*"),
            ("SxWordcloudChart", "SxWordcloudChart (词云图)*"));

        AddText(builder, 9, TypographyVariant.Subtitle1, "地理图表");
        AddChartLinks(builder, 10,
            ("SxMapChart", "SxMapChart (地图)"),
            ("SxLinesChart", "SxLinesChart (路径图)"));

        // This note explains the asterisks on the two extension charts listed above; it is the
        // only AddText call that passes a style.
        AddText(builder, 11, TypographyVariant.Caption1, "* 标记的图表需要安装额外的扩展包",
            "color: var(--sx-colorNeutralForeground3);");
    }

    /// <summary>
    /// Four tips, each a subtitle and a body paragraph, with a height snippet and a closing bullet
    /// list added as raw markup.
    /// </summary>
    private void RenderBestPractices(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "最佳实践");
        AddText(builder, 1, TypographyVariant.Subtitle1, "1. 显式设置容器高度");
        AddText(builder, 2, TypographyVariant.Body1,
            "图表组件需要明确的高度才能正确渲染。推荐使用 <code>Style</code> 参数或包裹在有高度的容器中。");
        AddSnippet(builder, 3, "razor", _heightCode);
        AddText(builder, 4, TypographyVariant.Subtitle1, "2. 响应式布局");
        AddText(builder, 5, TypographyVariant.Body1, "图表组件内置 ResizeObserver，会自动响应容器大小变化并重绘。");
        AddText(builder, 6, TypographyVariant.Subtitle1, "3. 数据更新");
        AddText(builder, 7, TypographyVariant.Body1, "当数据变化时，组件会自动检测并更新图表。无需手动调用刷新方法。");
        AddText(builder, 8, TypographyVariant.Subtitle1, "4. 性能优化");
        AddText(builder, 9, TypographyVariant.Body1, "对于大数据量场景，建议：");
        // The quotes inside the list are escaped because this is an ordinary string literal, not a
        // raw one.
        builder.AddMarkupContent(10,
            "<ul><li>使用 <code>Animation=\"false\"</code> 关闭动画</li>\n<li>开启 ECharts 的 <code>large</code> 模式（通过 Options 配置）</li>\n<li>考虑数据采样或聚合</li></ul>");
    }

    /// <summary>
    /// Each link becomes a list item inside a single ul, following the order of ReferenceLinks.
    /// </summary>
    private void RenderReferences(RenderTreeBuilder builder)
    {
        AddText(builder, 0, TypographyVariant.Title3, "参考链接");
        builder.OpenElement(1, "ul");
        // Every iteration reuses sequences 2 and 3, which Blazor permits in loops; with no key
        // set, items are matched by position.
        foreach (var link in ReferenceLinks)
        {
            builder.OpenElement(2, "li");
            AddAnchor(builder, 3, link.Href, link.Text, "_blank");
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps content in a card holding a vertical medium-gap stack, so every section gets the same
    /// spacing; the region isolates the card's internal numbering from the caller's.
    /// </summary>
    private static void AddCard(RenderTreeBuilder builder, int sequence, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCard>(0);
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(2, "Gap", ControlSize.Medium);
            card.AddComponentParameter(3, "ChildContent", content);
            card.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders markup inside SxTypography with the given variant; when style is null the Style
    /// parameter is left out and the component keeps its default.
    /// </summary>
    private static void AddText(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string markup, string? style = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", variant);
        if (style != null)
        {
            // Skipping sequence 2 when no style is given is allowed, since sequences need only
            // increase, not be contiguous.
            builder.AddComponentParameter(2, "Style", style);
        }
        // The string is added as markup, not text, so callers may embed tags such as code, and any
        // markup they pass is rendered as HTML.
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, markup)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Passes the language name and the code string to SxCodeSnippet unchanged; whatever formatting
    /// or highlighting happens is left to that component.
    /// </summary>
    private static void AddSnippet(RenderTreeBuilder builder, int sequence, string language, string code)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxCodeSnippet>(0);
        builder.AddComponentParameter(1, "Language", language);
        builder.AddComponentParameter(2, "Code", code);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Target is set only when given: the chart links omit it and open in the same tab, while the
    /// reference links pass _blank.
    /// </summary>
    private static void AddAnchor(RenderTreeBuilder builder, int sequence, string href, string text, string? target = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxAnchor>(0);
        builder.AddComponentParameter(1, "Href", href);
        if (target != null)
        {
            builder.AddComponentParameter(2, "Target", target);
        }
        // The link text goes in as markup, as AddText does, so tags inside it would render.
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(anchor => anchor.AddMarkupContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Lays the links out in a horizontal stack with flex-wrap, so long groups break onto new
    /// lines; an empty charts array yields an empty stack.
    /// </summary>
    private static void AddChartLinks(RenderTreeBuilder builder, int sequence, params (string Component, string Text)[] charts)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "Style", "flex-wrap: wrap;");
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(links =>
        {
            foreach (var chart in charts)
            {
                // All anchors share sequence 0 inside the loop, and each href is the /components/
                // prefix plus the tuple's component name.
                AddAnchor(links, 0, "/components/" + chart.Component, chart.Text);
            }
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds the table as one HTML string: a header row of four column titles, then one row per
    /// CommonParameters entry with four padded cells.
    /// </summary>
    private static string BuildParameterTable()
    {
        var html = new StringBuilder();
        html.Append("<table style=\"width: 100%; border-collapse: collapse;\"><thead><tr style=\"border-bottom: 1px solid var(--sx-colorNeutralStroke1);\">");
        foreach (var header in new[] { "参数名", "类型", "默认值", "描述" })
        {
            html.Append("<th style=\"text-align: left; padding: 8px;\">").Append(header).Append("</th>\n");
        }
        html.Append("</tr></thead>\n<tbody>");
        for (var i = 0; i < CommonParameters.Length; i++)
        {
            var parameter = CommonParameters[i];
            // Every row except the last gets a bottom border; with the ten entries, rows 0 to 8
            // are bordered and row 9 uses a bare tr, so the table ends without a trailing line.
            html.Append(i < CommonParameters.Length - 1
                ? "<tr style=\"border-bottom: 1px solid var(--sx-colorNeutralStroke2);\">"
                : "<tr>");
            // Only the name column is wrapped in code; the type, default and description go in as
            // plain cell content.
            html.Append("<td style=\"padding: 8px;\"><code>").Append(parameter.Name).Append("</code></td>\n");
            html.Append("<td style=\"padding: 8px;\">").Append(parameter.Type).Append("</td>\n");
            html.Append("<td style=\"padding: 8px;\">").Append(parameter.Default).Append("</td>\n");
            html.Append("<td style=\"padding: 8px;\">").Append(parameter.Description).Append("</td></tr>\n");
        }
        html.Append("</tbody></table>");
        return html.ToString();
    }
}

/*
 * Builds a routed Blazor page entirely in code: BuildRenderTree hosts an SxComponentPlayground and
 * hands it a showcase fragment, a live preview fragment, code snippets and inspector groups.
 * OnInitialized builds the inspector groups from the current field values and then calls
 * UpdateSnippets. Each inspector edit goes through HandleUpdate, which stores the value in one of
 * four string fields and regenerates the snippet. BuildRenderTree and RenderBlazor read those same
 * fields on every render, so the next render passes the edited Id, Class, Style and Title both to
 * the live SxTimeline and into the generated code.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxTimeline 工作台组件展示页。
/// </summary>
[Route("/components/SxTimeline")]
public class TimelinePage : ComponentBase
{
    /// <summary>
    /// Sample events feed only the live preview and the read-only count in the inspector. Items
    /// render in list order. Nothing modifies the list, so the count shown stays 3.
    /// </summary>
    private readonly List<TimelineEvent> _events = new()
    {
        new TimelineEvent { Time = "2026-01-01", Title = "项目立项", Content = "确定 BrinoRex 1.2 版本核心目标。", Active = true, Color = "var(--sx-colorBrandBackground1)" },
        new TimelineEvent { Time = "2026-01-05", Title = "基础设施加固", Content = "完成 TFM 统一与构建流程优化。", Active = false, Color = "var(--sx-colorStatusSuccess)" },
        new TimelineEvent { Time = "2026-01-10", Title = "组件批量导入", Content = "将 30+ 组件接入工作台展示。", Active = false, Color = "var(--sx-colorNeutralStroke1)" }
    };

    /// <summary>
    /// The four editable attributes start empty, and HandleUpdate is the only code that changes
    /// them. Empty means the attribute is left out of the snippet, but it is still passed as an
    /// empty string to the live SxTimeline.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. HandleUpdate replaces the backing fields but never touches
    /// these groups or their Value entries.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets always resets this to empty, sets the config text to a fixed message and
    /// rebuilds the current code. The code language stays "razor".
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Fixed markup shown beside each scenario. Nothing ties these strings to the fragments that
    /// draw the scenarios, so changing an example means editing both. The raw literal already drops
    /// the indentation set by its closing quotes, and Trim removes any remaining outer whitespace.
    /// </summary>
    private readonly string _defaultCode = """
        <SxTimeline>
            <SxTimelineItem Time="2026-01-01" HeaderText="项目立项">内容</SxTimelineItem>
            <SxTimelineItem Time="2026-01-05" HeaderText="基础设施加固">内容</SxTimelineItem>
            <SxTimelineItem Time="2026-01-10" HeaderText="组件批量导入">内容</SxTimelineItem>
        </SxTimeline>
        """.Trim();

    private readonly string _orientationCode = """
        @* Horizontal *@
        <SxTimeline Orientation="TimelineOrientation.Horizontal">
            <SxTimelineItem HeaderText="Step 1">Start</SxTimelineItem>
            <SxTimelineItem HeaderText="Step 2">Middle</SxTimelineItem>
        </SxTimeline>
        """.Trim();

    private readonly string _alternateCode = """
        <SxTimeline LinePosition="TimelineLinePosition.Alternate">
            <SxTimelineItem HeaderText="Left">Content on the left</SxTimelineItem>
            <SxTimelineItem HeaderText="Right">Content on the right</SxTimelineItem>
            <SxTimelineItem HeaderText="Left again">More content</SxTimelineItem>
        </SxTimeline>
        """.Trim();

    private readonly string _customPointCode = """
        <SxTimeline>
            <SxTimelineItem HeaderText="Custom icon">
                <PointContent><SxIcon Name="check" /></PointContent>
            </SxTimelineItem>
        </SxTimeline>
        """.Trim();

    /// <summary>
    /// Each nested fragment is rendered by its own child component, so its sequence numbers restart
    /// at 0. The numbers must stay constant per source position so that diffing can match frames
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxTimeline 时间轴");
        builder.AddComponentParameter(2, "Description", "用于展示按时间排序的事件，支持垂直/水平方向、交替布局、自定义点样式。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxTimeline");
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These values are read from the fields on each render, so a rebuilt snippet
                // reaches the playground on the next render.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver means ComponentBase handles the event and
                // re-renders the page after HandleUpdate returns. Without that, the new field
                // values would not show up.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. The groups and the snippet must be ready by then,
    /// otherwise the playground would first receive an empty list and empty code.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "count", Label = "事件数量", Type = SxPropertyInspector.PropertyType.Number, Value = _events.Count, IsReadOnly = true }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Ids without a case fall through the switch, but the snippet is still rebuilt. A null value
    /// becomes an empty string, and any other value goes through ToString, so a number 12 is stored
    /// as "12".
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// A property that returns a new fragment on each read. It reads the editable fields when the
    /// fragment runs, not when it is created.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fit);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(0, "div");
            board.AddAttribute(1, "class", "sx-timeline-preview");
            board.OpenComponent<SxTimeline>(2);
            board.AddComponentParameter(3, "Id", _id);
            board.AddComponentParameter(4, "Class", _class);
            board.AddComponentParameter(5, "Style", _style);
            board.AddComponentParameter(6, "Title", _title);
            board.AddAttribute(7, "ChildContent", (RenderFragment)(items =>
            {
                // Every iteration reuses sequence numbers 0 to 5, so on re-render the diff matches
                // items by their position in the list.
                foreach (var ev in _events)
                {
                    items.OpenComponent<SxTimelineItem>(0);
                    items.AddComponentParameter(1, "Time", ev.Time);
                    items.AddComponentParameter(2, "HeaderText", ev.Title);
                    items.AddComponentParameter(3, "Active", ev.Active);
                    items.AddComponentParameter(4, "Color", ev.Color);
                    items.AddAttribute(5, "ChildContent", Body(ev.Content));
                    items.CloseComponent();
                }
            }));
            board.CloseComponent();
            board.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The four scenario groups stack vertically in the order of the calls below.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            AddScenario(stack, "默认用法", RenderDefault, _defaultCode);
            AddScenario(stack, "方向", RenderOrientation, _orientationCode);
            AddScenario(stack, "交替布局", RenderAlternate, _alternateCode);
            AddScenario(stack, "自定义点样式", RenderCustomPoint, _customPointCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sets only header, body and time on each item. Everything else uses the SxTimelineItem
    /// defaults.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-timeline-preview");
        builder.OpenComponent<SxTimeline>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(items =>
        {
            AddItem(items, "项目立项", Body("确定核心目标"), time: "2026-01-01");
            AddItem(items, "基础设施加固", Body("TFM 统一"), time: "2026-01-05");
            AddItem(items, "组件批量导入", Body("30+ 组件接入"), time: "2026-01-10");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Uses Text instead of Body, so the item content is plain text with no typography wrapper.
    /// </summary>
    private RenderFragment RenderOrientation => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-timeline-preview");
        builder.OpenComponent<SxTimeline>(2);
        builder.AddComponentParameter(3, "Orientation", TimelineOrientation.Horizontal);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(items =>
        {
            AddItem(items, "Step 1", Text("启动"), time: "Jan");
            AddItem(items, "Step 2", Text("开发"), time: "Feb");
            AddItem(items, "Step 3", Text("发布"), time: "Mar");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// The last two items set no point variant, so AddItem leaves that parameter out and the
    /// component's own default applies.
    /// </summary>
    private RenderFragment RenderAlternate => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-timeline-preview");
        builder.OpenComponent<SxTimeline>(2);
        builder.AddComponentParameter(3, "LinePosition", TimelineLinePosition.Alternate);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(items =>
        {
            AddItem(items, "Q1 启动", Body("项目启动与需求分析"), time: "2026-01", pointStyle: TimelinePointStyle.Circle, pointVariant: TimelinePointVariant.Solid);
            AddItem(items, "Q2 开发", Body("核心功能开发与测试"), time: "2026-04", pointStyle: TimelinePointStyle.Success, pointVariant: TimelinePointVariant.Solid);
            AddItem(items, "Q3 Beta", Body("Beta 版本发布"), time: "2026-07", pointStyle: TimelinePointStyle.Warning);
            AddItem(items, "Q4 发布", Body("正式版本发布"), time: "2026-10", pointStyle: TimelinePointStyle.Danger);
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// No time is given here, so the Time parameter is never sent. The middle item is the only one
    /// marked active.
    /// </summary>
    private RenderFragment RenderCustomPoint => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-timeline-preview");
        builder.OpenComponent<SxTimeline>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(items =>
        {
            AddItem(items, "已完成", Body("任务已完成"), pointStyle: TimelinePointStyle.Success, pointVariant: TimelinePointVariant.Solid, pointContent: Icon("check_circle"));
            AddItem(items, "进行中", Body("正在处理"), pointStyle: TimelinePointStyle.Circle, pointVariant: TimelinePointVariant.Solid, active: true, pointContent: Icon("pending"));
            AddItem(items, "待开始", Body("等待开始"), pointStyle: TimelinePointStyle.Disabled, pointContent: Icon("schedule"));
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Every scenario is labelled as razor code, whatever the string holds.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// Optional arguments emit their parameter only when they are set, so unset ones fall back to
    /// the component defaults. For example, AddItem(items, "x", Body("y")) emits only HeaderText at
    /// 1 and ChildContent at 7. A false active sends no Active parameter at all, rather than an
    /// explicit false. Each parameter keeps a fixed sequence number even when earlier ones are
    /// skipped, which keeps frame positions stable for diffing.
    /// </summary>
    private static void AddItem(RenderTreeBuilder builder, string headerText, RenderFragment content, string? time = null, TimelinePointStyle? pointStyle = null, TimelinePointVariant? pointVariant = null, bool active = false, RenderFragment? pointContent = null)
    {
        builder.OpenComponent<SxTimelineItem>(0);
        builder.AddComponentParameter(1, "HeaderText", headerText);
        if (time != null)
        {
            builder.AddComponentParameter(2, "Time", time);
        }
        if (pointStyle.HasValue)
        {
            builder.AddComponentParameter(3, "PointStyle", pointStyle.Value);
        }
        if (pointVariant.HasValue)
        {
            builder.AddComponentParameter(4, "PointVariant", pointVariant.Value);
        }
        if (active)
        {
            builder.AddComponentParameter(5, "Active", true);
        }
        if (pointContent != null)
        {
            builder.AddAttribute(6, "PointContent", pointContent);
        }
        builder.AddAttribute(7, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps the text in SxTypography at the Body200 variant.
    /// </summary>
    private static RenderFragment Body(string text) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body200);
        builder.AddAttribute(2, "ChildContent", Text(text));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds a text node. Blazor renders it as text, not as markup.
    /// </summary>
    private static RenderFragment Text(string text) => builder => builder.AddContent(0, text);

    /// <summary>
    /// Small SxIcon chosen by name. It is used only as point content.
    /// </summary>
    private static RenderFragment Icon(string name) => builder =>
    {
        builder.OpenComponent<SxIcon>(0);
        builder.AddComponentParameter(1, "Name", name);
        builder.AddComponentParameter(2, "Size", BrinoRex.Blazor.Components.IconSize.Small);
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds only the current code. Each attribute appears only when its field is non-empty, and
    /// the value is inserted verbatim. For example, with _id "main" and the other fields empty, the
    /// result is &lt;SxTimeline Id="main"&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // A single $ makes each brace pair an interpolation hole. The snippet always lists one
        // fixed item, whatever the sample events contain.
        _currentCode = $"""
            <SxTimeline{idAttr}{classAttr}{styleAttr}{titleAttr}>
                <SxTimelineItem Time="2026-01-01" HeaderText="项目立项">内容</SxTimelineItem>
            </SxTimeline>
            """;
    }

    /// <summary>
    /// Private holder for the sample events. Color has no initializer, so it would be null if left
    /// unset; all three samples set it.
    /// </summary>
    private class TimelineEvent
    {
        public string Time { get; set; } = "";
        public string Title { get; set; } = "";
        public string Content { get; set; } = "";
        public bool Active { get; set; }
        public string Color { get; set; }
    }
}

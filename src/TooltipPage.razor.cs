/*
 * Renders the workbench page for SxTooltip: a page header, then a section holding a component
 * playground that receives a live preview, a showcase of scenarios, code snippets and inspector
 * groups. All tooltip settings live in private fields. The preview and the generated code both
 * read those fields. When the inspector reports a change, HandleUpdate writes the matching field
 * and UpdateSnippets rebuilds the code text, and the playground shows the new values on the next
 * render. The tooltip open and close callbacks write `_eventLog`, which both the preview and the
 * events scenario display. Small static helpers build the buttons, rows, tooltips and scenario
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Registers the page at this URL; the route segment uses the component's name.
/// </summary>
[Route("/components/SxTooltip")]
public class TooltipPage : ComponentBase
{
    /// <summary>
    /// These initial values match the defaults that UpdateSnippets leaves out of the generated
    /// code: Top, Normal, 300 ms and an arrow shown.
    /// </summary>
    private string _content = "这是一段提示信息";
    private TooltipPosition _position = TooltipPosition.Top;
    private TooltipAppearance _appearance = TooltipAppearance.Normal;
    private int _delay = 300;
    private bool _withArrow = true;
    /// <summary>
    /// An empty string means no maximum width: the preview passes null, and the snippet leaves out
    /// the MaxWidth attribute.
    /// </summary>
    private string _maxWidth = "";
    private bool _disabled = false;
    /// <summary>
    /// Shared by the live preview and the events scenario, so an open or close event in either one
    /// changes the text shown in both.
    /// </summary>
    private string _eventLog = "事件状态: 等待操作...";

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Built once in OnInitialized from the field values. HandleUpdate changes the fields, not the
    /// Value entries stored here.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These fields are recomputed by UpdateSnippets and read by RenderPlayground whenever it
    /// renders.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// The sample markup is only shown as text beside the matching Render* effect through Scenario.
    /// Editing a string does not change the rendered demo. Doubled quotes are how a verbatim string
    /// writes a quote, and Trim removes the newline that follows the opening @".
    /// </summary>
    private readonly string _positionsCode = @"
<SxTooltip Content=""上方提示"" Position=""TooltipPosition.Top"">
    <SxButton>Top</SxButton>
</SxTooltip>
<SxTooltip Content=""下方提示"" Position=""TooltipPosition.Bottom"">
    <SxButton>Bottom</SxButton>
</SxTooltip>
<SxTooltip Content=""左侧提示"" Position=""TooltipPosition.Left"">
    <SxButton>Left</SxButton>
</SxTooltip>
<SxTooltip Content=""右侧提示"" Position=""TooltipPosition.Right"">
    <SxButton>Right</SxButton>
</SxTooltip>".Trim();

    private readonly string _appearancesCode = @"
@* 默认深色背景 *@
<SxTooltip Content=""默认深色背景"" Appearance=""TooltipAppearance.Normal"">
    <SxButton>Normal</SxButton>
</SxTooltip>

@* 浅色背景带边框 *@
<SxTooltip Content=""浅色背景带边框"" Appearance=""TooltipAppearance.Inverted"">
    <SxButton>Inverted</SxButton>
</SxTooltip>".Trim();

    private readonly string _withArrowCode = @"
<SxTooltip Content=""带箭头的提示"" WithArrow=""true"">
    <SxButton>有箭头 (默认)</SxButton>
</SxTooltip>

<SxTooltip Content=""无箭头的提示"" WithArrow=""false"">
    <SxButton>无箭头</SxButton>
</SxTooltip>".Trim();

    private readonly string _maxWidthCode = @"
@* 设置最大宽度，超出自动换行 *@
<SxTooltip Content=""这是一段很长的提示文字..."" MaxWidth=""16rem"">
    <SxButton>MaxWidth 16rem</SxButton>
</SxTooltip>

@* 默认不换行 *@
<SxTooltip Content=""极长文本只显示在一行"">
    <SxButton>无 MaxWidth</SxButton>
</SxTooltip>".Trim();

    private readonly string _delayCode = @"
<SxTooltip Content=""无延迟"" Delay=""0"">
    <SxButton>0ms</SxButton>
</SxTooltip>
<SxTooltip Content=""默认延迟"" Delay=""300"">
    <SxButton>300ms</SxButton>
</SxTooltip>
<SxTooltip Content=""较长延迟"" Delay=""1000"">
    <SxButton>1000ms</SxButton>
</SxTooltip>".Trim();

    private readonly string _disabledCode = @"
<SxTooltip Content=""这段提示不会显示"" Disabled=""true"">
    <SxButton Disabled=""true"">禁用按钮</SxButton>
</SxTooltip>".Trim();

    private readonly string _eventsCode = @"
<SxTooltip Content=""悬停触发事件"" Delay=""0""
           OnTooltipOpened=""HandleOpened""
           OnTooltipClosed=""HandleClosed"">
    <SxButton>悬停我试试</SxButton>
</SxTooltip>

@code {
    private void HandleOpened() { /* tooltip 显示 */ }
    private void HandleClosed() { /* tooltip 隐藏 */ }
}".Trim();

    private readonly string _triggerElementsCode = @"
<SxTooltip Content=""图标提示"">
    <SxIcon Name=""circle-info"" />
</SxTooltip>
<SxTooltip Content=""链接提示"">
    <SxLink Href=""#"">示例链接</SxLink>
</SxTooltip>
<SxTooltip Content=""徽标提示"">
    <SxBadge Appearance=""BadgeAppearance.Brand"">New</SxBadge>
</SxTooltip>".Trim();

    /// <summary>
    /// The sequence numbers are fixed literals so Blazor's diff can match frames between renders.
    /// The section's content is the RenderPageBox fragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxTooltip 文字提示");
        builder.AddComponentParameter(2, "Description", "用户悬停或聚焦元素时显示的简短描述。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", RenderPageBox);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each access of this expression-bodied property returns a new delegate. Its only job is to
    /// wrap the playground in a page box with no padding and no safe area.
    /// </summary>
    private RenderFragment RenderPageBox => builder =>
    {
        builder.OpenComponent<SxPageBox>(0);
        builder.AddComponentParameter(1, "Fill", true);
        builder.AddComponentParameter(2, "PaddingSize", ControlSize.None);
        builder.AddComponentParameter(3, "EnableSafeArea", false);
        builder.AddComponentParameter(4, "ChildContent", RenderPlayground);
        builder.CloseComponent();
    };

    /// <summary>
    /// The snippet fields are read when this fragment runs, so the values set by HandleUpdate reach
    /// the playground on the next render. The callback is created with this component as its
    /// receiver, so Blazor re-renders the page after HandleUpdate returns. That is why HandleUpdate
    /// never calls StateHasChanged itself.
    /// </summary>
    private RenderFragment RenderPlayground => builder =>
    {
        builder.OpenComponent<SxComponentPlayground>(0);
        builder.AddComponentParameter(1, "ComponentName", "SxTooltip");
        builder.AddComponentParameter(2, "Showcase", RenderShowcase);
        builder.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
        builder.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
        builder.AddComponentParameter(5, "ConfigPreview", _configSnippet);
        builder.AddComponentParameter(6, "CurrentCode", _currentCode);
        builder.AddComponentParameter(7, "CodeLanguage", _codeLang);
        builder.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
        builder.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
        builder.CloseComponent();
    };

    /// <summary>
    /// The Select options come from Enum.GetNames, and the current values come from ToString. The
    /// inspector therefore only offers names that Enum.Parse in HandleUpdate accepts.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new()
            {
                Title = "提示配置",
                Properties = new()
                {
                    new() { Id = "content", Label = "提示内容 (Content)", Type = PropertyType.String, Value = _content },
                    new() { Id = "position", Label = "弹出位置 (Position)", Type = PropertyType.Select, Value = _position.ToString(), Options = Enum.GetNames<TooltipPosition>().ToList() },
                    new() { Id = "appearance", Label = "外观 (Appearance)", Type = PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<TooltipAppearance>().ToList() },
                    new() { Id = "delay", Label = "延迟 (ms)", Type = PropertyType.Number, Value = _delay },
                    new() { Id = "withArrow", Label = "显示箭头 (WithArrow)", Type = PropertyType.Boolean, Value = _withArrow },
                    new() { Id = "maxWidth", Label = "最大宽度 (MaxWidth)", Type = PropertyType.String, Value = _maxWidth },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };

        // Called here so the first render already has code to show; otherwise `_currentCode` would
        // stay empty until the first inspector edit.
        UpdateSnippets();
    }

    /// <summary>
    /// The inspector Id chooses the field to update, and a null Value falls back to that field's
    /// default. Ids with no case, such as the read-only additionalAttributes entry, change nothing
    /// but still rebuild the snippets. Enum.Parse throws on a name that is not in the enum.
    /// Convert.ToInt32 accepts numbers and numeric strings: 450.0 gives 450, and 2.5 gives 2
    /// because it rounds to even. The bool casts unbox, so a Value that is not a boxed bool throws.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "content": _content = args.Value?.ToString() ?? ""; break;
            case "position": _position = Enum.Parse<TooltipPosition>(args.Value?.ToString() ?? "Top"); break;
            case "appearance": _appearance = Enum.Parse<TooltipAppearance>(args.Value?.ToString() ?? "Normal"); break;
            case "delay": _delay = Convert.ToInt32(args.Value ?? 300); break;
            case "withArrow": _withArrow = (bool)(args.Value ?? true); break;
            case "maxWidth": _maxWidth = args.Value?.ToString() ?? ""; break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// Raised through an EventCallback by both the preview tooltip and the events scenario. The
    /// explicit StateHasChanged re-renders the page, and with it both places that show `_eventLog`.
    /// </summary>
    private void HandleTooltipOpened()
    {
        _eventLog = "事件状态: OnTooltipOpened 触发!";
        StateHasChanged();
    }

    private void HandleTooltipClosed()
    {
        _eventLog = "事件状态: OnTooltipClosed 触发!";
        StateHasChanged();
    }

    /// <summary>
    /// The inner fragment has its own sequence numbers, starting again at 0. Every inspector-backed
    /// field is passed on each render, so the preview always reflects the latest HandleUpdate. The
    /// event log text sits under the tooltip inside the same preview div.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Stacked);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(preview =>
        {
            preview.OpenElement(0, "div");
            preview.AddAttribute(1, "class", "sx-tooltip-preview");
            preview.OpenComponent<SxTooltip>(2);
            preview.AddComponentParameter(3, "Content", _content);
            preview.AddComponentParameter(4, "Position", _position);
            preview.AddComponentParameter(5, "Appearance", _appearance);
            preview.AddComponentParameter(6, "Delay", _delay);
            preview.AddComponentParameter(7, "WithArrow", _withArrow);
            // An empty width string becomes null, so the tooltip gets no width value instead of an
            // empty one.
            preview.AddComponentParameter(8, "MaxWidth", string.IsNullOrEmpty(_maxWidth) ? null : _maxWidth);
            preview.AddComponentParameter(9, "Disabled", _disabled);
            preview.AddComponentParameter(10, "OnTooltipOpened", EventCallback.Factory.Create(this, HandleTooltipOpened));
            preview.AddComponentParameter(11, "OnTooltipClosed", EventCallback.Factory.Create(this, HandleTooltipClosed));
            preview.AddComponentParameter(12, "Id", _id);
            preview.AddComponentParameter(13, "Class", _class);
            preview.AddComponentParameter(14, "Style", _style);
            preview.AddComponentParameter(15, "Title", _title);
            preview.AddComponentParameter(16, "ChildContent", Button("悬停查看提示", ButtonAppearance.Brand));
            preview.CloseComponent();
            preview.AddContent(17, Typography(_eventLog));
            preview.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The eight scenarios stack vertically in this fixed order, each with its own sequence number.
    /// Each one pairs a rendered effect with its sample code string.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Lg);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.AddContent(0, Scenario("弹出位置 (Positions)", RenderPositions, _positionsCode));
            stack.AddContent(1, Scenario("外观样式 (Appearance)", RenderAppearances, _appearancesCode));
            stack.AddContent(2, Scenario("箭头控制 (WithArrow)", RenderWithArrow, _withArrowCode));
            stack.AddContent(3, Scenario("最大宽度 (MaxWidth)", RenderMaxWidth, _maxWidthCode));
            stack.AddContent(4, Scenario("延迟与触发 (Delay)", RenderDelay, _delayCode));
            stack.AddContent(5, Scenario("禁用状态 (Disabled)", RenderDisabled, _disabledCode));
            stack.AddContent(6, Scenario("事件回调 (Events)", RenderEvents, _eventsCode));
            stack.AddContent(7, Scenario("不同触发元素", RenderTriggerElements, _triggerElementsCode));
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Only the parameters named in each Tooltip call are set; all others keep SxTooltip's own
    /// defaults.
    /// </summary>
    private RenderFragment RenderPositions => Row("sx-tooltip-row",
        Tooltip("上方提示", Button("Top"), position: TooltipPosition.Top),
        Tooltip("下方提示", Button("Bottom"), position: TooltipPosition.Bottom),
        Tooltip("左侧提示", Button("Left"), position: TooltipPosition.Left),
        Tooltip("右侧提示", Button("Right"), position: TooltipPosition.Right));

    private RenderFragment RenderAppearances => Row("sx-tooltip-row",
        Tooltip("默认深色背景", Button("Normal"), appearance: TooltipAppearance.Normal),
        Tooltip("浅色背景带边框", Button("Inverted"), appearance: TooltipAppearance.Inverted));

    /// <summary>
    /// The third case combines the Inverted look with no arrow, and has no counterpart in
    /// `_withArrowCode`.
    /// </summary>
    private RenderFragment RenderWithArrow => Row("sx-tooltip-row",
        Tooltip("带箭头的提示", Button("有箭头 (默认)"), withArrow: true),
        Tooltip("无箭头的提示", Button("无箭头"), withArrow: false),
        Tooltip("Inverted 无箭头", Button("Inverted 无箭头"), appearance: TooltipAppearance.Inverted, withArrow: false));

    /// <summary>
    /// The last tooltip omits maxWidth, so no MaxWidth parameter is passed at all, unlike the two
    /// tooltips given 16rem.
    /// </summary>
    private RenderFragment RenderMaxWidth => Row("sx-tooltip-row",
        Tooltip("这是一段很长很长的提示文字，用来演示 MaxWidth 属性的效果。当内容超过最大宽度时会自动换行显示。", Button("MaxWidth 16rem"), maxWidth: "16rem"),
        Tooltip("短文本不受影响", Button("短文本"), maxWidth: "16rem"),
        Tooltip("默认不换行的极长文本只显示在一行", Button("无 MaxWidth")));

    private RenderFragment RenderDelay => Row("sx-tooltip-row",
        Tooltip("无延迟", Button("0ms"), delay: 0),
        Tooltip("默认延迟", Button("300ms (默认)"), delay: 300),
        Tooltip("较长延迟", Button("1000ms"), delay: 1000));

    /// <summary>
    /// The first case disables both the trigger button and the tooltip. The second disables only
    /// the tooltip, so its button still responds.
    /// </summary>
    private RenderFragment RenderDisabled => Row("sx-tooltip-row",
        Tooltip("这段提示不会显示", Button("禁用按钮", disabled: true), disabled: true),
        Tooltip("提示被禁用", Button("正常按钮 (Tooltip 禁用)"), disabled: true));

    /// <summary>
    /// Built by hand because the Tooltip helper has no callback parameters. It uses the same
    /// handlers and `_eventLog` as the live preview.
    /// </summary>
    private RenderFragment RenderEvents => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-tooltip-column");
        builder.OpenComponent<SxTooltip>(2);
        builder.AddComponentParameter(3, "Content", "悬停触发事件");
        builder.AddComponentParameter(4, "Position", TooltipPosition.Top);
        builder.AddComponentParameter(5, "Delay", 0);
        builder.AddComponentParameter(6, "OnTooltipOpened", EventCallback.Factory.Create(this, HandleTooltipOpened));
        builder.AddComponentParameter(7, "OnTooltipClosed", EventCallback.Factory.Create(this, HandleTooltipClosed));
        builder.AddComponentParameter(8, "ChildContent", Button("悬停我试试", ButtonAppearance.Brand));
        builder.CloseComponent();
        builder.AddContent(9, Typography(_eventLog));
        builder.CloseElement();
    };

    /// <summary>
    /// Inline lambdas stand in for the trigger fragments here, because the icon, anchor and badge
    /// need component frames that the Button helper does not build.
    /// </summary>
    private RenderFragment RenderTriggerElements => Row("sx-tooltip-row",
        Tooltip("图标提示", icon =>
        {
            icon.OpenComponent<SxIcon>(0);
            icon.AddComponentParameter(1, "Name", "circle-info");
            icon.CloseComponent();
        }),
        Tooltip("链接提示", anchor =>
        {
            anchor.OpenComponent<SxAnchor>(0);
            anchor.AddComponentParameter(1, "Href", "#");
            anchor.AddComponentParameter(2, "ChildContent", Text("示例链接"));
            anchor.CloseComponent();
        }, position: TooltipPosition.Bottom),
        Tooltip("文字提示", Typography("带提示的文本", "text-decoration: underline dashed; cursor: help;"), position: TooltipPosition.Right),
        Tooltip("徽标提示", badge =>
        {
            badge.OpenComponent<SxBadge>(0);
            badge.AddComponentParameter(1, "Appearance", BadgeAppearance.Brand);
            badge.AddComponentParameter(2, "ChildContent", Text("New"));
            badge.CloseComponent();
        }, position: TooltipPosition.Bottom));

    /// <summary>
    /// Wraps a plain string as a fragment so it can be passed as a ChildContent parameter.
    /// </summary>
    private static RenderFragment Text(string text) => builder => builder.AddContent(0, text);

    /// <summary>
    /// Every item uses sequence 2 inside the loop, which Blazor allows for content emitted in a
    /// loop. Items render in the order given in the params array; an empty array yields an empty
    /// div.
    /// </summary>
    private static RenderFragment Row(string cssClass, params RenderFragment[] items) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        foreach (var item in items)
        {
            builder.AddContent(2, item);
        }
        builder.CloseElement();
    };

    /// <summary>
    /// Disabled is only added when true, so an enabled button leaves the parameter unset rather
    /// than passing false. Without an argument, the button uses the Secondary appearance.
    /// </summary>
    private static RenderFragment Button(string text, ButtonAppearance appearance = ButtonAppearance.Secondary, bool disabled = false) => builder =>
    {
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", appearance);
        if (disabled)
        {
            builder.AddComponentParameter(2, "Disabled", true);
        }
        builder.AddComponentParameter(3, "ChildContent", Text(text));
        builder.CloseComponent();
    };

    /// <summary>
    /// Always uses the Body1 variant. The Style parameter is added only when a style string is
    /// given, and null leaves it out.
    /// </summary>
    private static RenderFragment Typography(string text, string? style = null) => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body1);
        if (style != null)
        {
            builder.AddComponentParameter(2, "Style", style);
        }
        builder.AddComponentParameter(3, "ChildContent", Text(text));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each nullable argument that stays null leaves its parameter unset. For example, Tooltip("x",
    /// Button("Top")) sets only Content and ChildContent. Content and the trigger are always
    /// passed.
    /// </summary>
    private static RenderFragment Tooltip(string content, RenderFragment trigger,
        TooltipPosition? position = null, TooltipAppearance? appearance = null,
        bool? withArrow = null, int? delay = null, string? maxWidth = null, bool? disabled = null) => builder =>
    {
        builder.OpenComponent<SxTooltip>(0);
        builder.AddComponentParameter(1, "Content", content);
        if (position.HasValue) builder.AddComponentParameter(2, "Position", position.Value);
        if (appearance.HasValue) builder.AddComponentParameter(3, "Appearance", appearance.Value);
        if (withArrow.HasValue) builder.AddComponentParameter(4, "WithArrow", withArrow.Value);
        if (delay.HasValue) builder.AddComponentParameter(5, "Delay", delay.Value);
        if (maxWidth != null) builder.AddComponentParameter(6, "MaxWidth", maxWidth);
        if (disabled.HasValue) builder.AddComponentParameter(7, "Disabled", disabled.Value);
        builder.AddComponentParameter(8, "ChildContent", trigger);
        builder.CloseComponent();
    };

    /// <summary>
    /// The Language value is always "razor", matching the sample strings passed in as code.
    /// </summary>
    private static RenderFragment Scenario(string title, RenderFragment effect, string code) => builder =>
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", "razor");
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the markup from the current fields and writes each attribute only when it differs
    /// from the default. For example, content "Hi", position Bottom, delay 500 and everything else
    /// at default give `&lt;SxTooltip Content="Hi" Position="TooltipPosition.Bottom"
    /// Delay="500"&gt;`. Only the tooltip-specific settings appear; the inherited Id, Class, Style
    /// and Title values are not written.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed messages that do not depend on any setting.
        _htmlSnippet = "<!-- HTML preview not available for SxTooltip -->";

        _configSnippet = "No additional config preview.";
        
        string cContent = string.IsNullOrEmpty(_content) ? "" : $" Content=\"{_content.Replace("\"", "&quot;")}\"";
        // Enum values are written with their type prefix through ToString, so they read as Razor
        // parameter expressions rather than bare names.
        string cPos = _position != TooltipPosition.Top ? $" Position=\"TooltipPosition.{_position}\"" : "";
        string cApp = _appearance != TooltipAppearance.Normal ? $" Appearance=\"TooltipAppearance.{_appearance}\"" : "";
        string cDelay = _delay != 300 ? $" Delay=\"{_delay}\"" : "";
        string cArrow = !_withArrow ? $" WithArrow=\"false\"" : "";
        string cWidth = string.IsNullOrEmpty(_maxWidth) ? "" : $" MaxWidth=\"{_maxWidth}\"";
        string cDis = _disabled ? $" Disabled=\"true\"" : "";

        // The trigger is always a fixed button label, and `\n` plus four spaces lays the markup
        // out on three lines.
        _currentCode = $"<SxTooltip{cContent}{cPos}{cApp}{cDelay}{cArrow}{cWidth}{cDis}>\n    <SxButton>悬停查看提示</SxButton>\n</SxTooltip>";
    }
}

/*
 * Renders a routed Blazor page as a hand-built render tree that demonstrates the SxTabs component
 * in two ways: fixed scenarios, each paired with a sample markup string, and a live preview driven
 * by an inspector. The private fields hold the live settings and are the only state the parts
 * share. OnInitialized builds the inspector groups from those fields and calls UpdateSnippets, so
 * the generated code exists before the first render. After that, each inspector edit reaches
 * HandleUpdate, which changes one field and rebuilds the code text. The EventCallback then
 * re-renders the page, so RenderBlazor and the playground parameters pick up the new values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page answers at this path and builds its output in code by overriding BuildRenderTree, with
/// no markup file.
/// </summary>
[Route("/components/SxTabs")]
public class TabsPage : ComponentBase
{
    /// <summary>
    /// Orientation, Appearance and Alignment start at Horizontal, Standard and Start.
    /// UpdateSnippets compares against these same values to decide whether an attribute is written,
    /// and HandleUpdate falls back to the same names when a value is null, so all three places must
    /// change together.
    /// </summary>
    private SxTabsOrientation _orientation = SxTabsOrientation.Horizontal;
    private TabsAppearance _appearance = TabsAppearance.Standard;
    private TabsAlignment _alignment = TabsAlignment.Start;
    /// <summary>
    /// Matches the id of the first panel in RenderBlazor, so that panel is active at start. Because
    /// the value is not empty, ActiveTabId appears in the generated code unless the inspector
    /// clears it.
    /// </summary>
    private string _activeTabId = "tab1";
    /// <summary>
    /// Defaults to true, unlike the other flags. UpdateSnippets therefore writes this attribute
    /// only when it is false, and HandleUpdate restores true when it gets a null value.
    /// </summary>
    private bool _activeIndicator = true;
    /// <summary>
    /// These flags start false and are written to the generated code only when true.
    /// </summary>
    private bool _verticalKeepHorizontal;
    private bool _isDisabled;
    /// <summary>
    /// These are not SxTabs parameters. They choose whether the shared slot fragments are passed to
    /// the live preview and whether the generated code wraps the panels in ChildContent.
    /// </summary>
    private bool _showPrefix;
    private bool _showSuffix;
    private bool _compact;
    private bool _adaptive;

    // 基础属性
    private string _id = "";
    /// <summary>
    /// Empty means unset: UpdateSnippets leaves the attribute out, while the live preview still
    /// passes the empty string to the component.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized and passed to the playground on every render. HandleUpdate
    /// changes the backing fields, not these items.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These three strings are rewritten as a set by UpdateSnippets and only read in
    /// BuildRenderTree, so they show whatever the last update produced.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Stays "razor" because the generated code is Razor component markup.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Each sample below is display text shown beside its scenario and is never parsed. The preview
    /// comes from the matching Render fragment. The verbatim strings escape quotes as doubled
    /// quotes, and Trim drops the leading newline left by starting the literal on a new line.
    /// </summary>
    private readonly string _defaultCode = $@"
<SxTabs>
    <SxTabPanel Id=""tab1"" Label=""个人信息"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""安全设置"">内容</SxTabPanel>
</SxTabs>".Trim();

    /// <summary>
    /// Shows two styles in one sample, matching the two captioned tab sets that RenderAppearance
    /// draws.
    /// </summary>
    private readonly string _appearanceCode = $@"
<!-- Button 风格 -->
<SxTabs Appearance=""TabsAppearance.Button"">
    <SxTabPanel Id=""tab1"" Label=""看板"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""清单"">内容</SxTabPanel>
    <SxTabPanel Id=""tab3"" Label=""文件"">内容</SxTabPanel>
</SxTabs>

<!-- Capsule 风格 -->
<SxTabs Appearance=""TabsAppearance.Capsule"" Alignment=""TabsAlignment.Center"">
    <SxTabPanel Id=""tab1"" Label=""个人信息"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""安全设置"">内容</SxTabPanel>
</SxTabs>".Trim();

    /// <summary>
    /// Sample for RenderVertical: a vertical layout whose labels keep horizontal text.
    /// </summary>
    private readonly string _verticalCode = $@"
<SxTabs Orientation=""SxTabsOrientation.Vertical"" VerticalKeepHorizontal=""true"">
    <SxTabPanel Id=""tab1"" Label=""个人信息"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""安全设置"">内容</SxTabPanel>
</SxTabs>".Trim();

    /// <summary>
    /// Sample for RenderDisabled, written with the attribute as Razor markup would state it.
    /// </summary>
    private readonly string _disabledCode = $@"
<SxTabs IsDisabled=""true"">
    <SxTabPanel Id=""tab1"" Label=""个人信息"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""安全设置"">内容</SxTabPanel>
</SxTabs>".Trim();

    /// <summary>
    /// Each panel carries both a label and an icon and has no body, as in RenderWithIcon.
    /// </summary>
    private readonly string _withIconCode = $@"
<SxTabs>
    <SxTabPanel Id=""tab1"" Label=""首页"" Icon=""house"" />
    <SxTabPanel Id=""tab2"" Label=""用户"" Icon=""user"" />
    <SxTabPanel Id=""tab3"" Label=""设置"" Icon=""gear"" />
</SxTabs>".Trim();

    /// <summary>
    /// Three icon-only tab sets, one per appearance, with no Label on any panel.
    /// </summary>
    private readonly string _iconOnlyCode = $@"
<!-- 纯图标 Standard -->
<SxTabs>
    <SxTabPanel Id=""t1"" Icon=""house"" />
    <SxTabPanel Id=""t2"" Icon=""user"" />
    <SxTabPanel Id=""t3"" Icon=""gear"" />
    <SxTabPanel Id=""t4"" Icon=""bell"" />
</SxTabs>

<!-- 纯图标 Button -->
<SxTabs Appearance=""TabsAppearance.Button"">
    <SxTabPanel Id=""t1"" Icon=""table-cells-large"" />
    <SxTabPanel Id=""t2"" Icon=""list"" />
    <SxTabPanel Id=""t3"" Icon=""chart-bar"" />
</SxTabs>

<!-- 纯图标 Capsule -->
<SxTabs Appearance=""TabsAppearance.Capsule"">
    <SxTabPanel Id=""t1"" Icon=""align-left"" />
    <SxTabPanel Id=""t2"" Icon=""align-center"" />
    <SxTabPanel Id=""t3"" Icon=""align-right"" />
</SxTabs>".Trim();

    /// <summary>
    /// Once a component receives a fragment parameter as a named child element, Razor requires the
    /// remaining child content to be named as well. That is why the panels sit inside an explicit
    /// ChildContent here, and why UpdateSnippets adds the same wrapper.
    /// </summary>
    private readonly string _headerSlotCode = $@"
<SxTabs>
    <HeaderPrefix>
        <SxButton Appearance=""ButtonAppearance.Lightweight"" Icon=""plus"" />
    </HeaderPrefix>
    <HeaderSuffix>
        <SxButton Appearance=""ButtonAppearance.Lightweight"" Icon=""ellipsis"" />
    </HeaderSuffix>
    <ChildContent>
        <SxTabPanel Id=""tab1"" Label=""概览"">内容</SxTabPanel>
        <SxTabPanel Id=""tab2"" Label=""详情"">内容</SxTabPanel>
    </ChildContent>
</SxTabs>".Trim();

    /// <summary>
    /// The two tab sets differ only in VerticalKeepHorizontal. The fixed height gives each vertical
    /// strip room to lay out its tabs.
    /// </summary>
    private readonly string _verticalRotateCode = $@"
<!-- 纵向默认旋转 -->
<SxTabs Orientation=""SxTabsOrientation.Vertical"" Style=""height: 18rem;"">
    <SxTabPanel Id=""tab1"" Label=""概览"" Icon=""house"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""详情"" Icon=""circle-info"">内容</SxTabPanel>
</SxTabs>

<!-- 纵向保持横排 -->
<SxTabs Orientation=""SxTabsOrientation.Vertical""
        VerticalKeepHorizontal=""true""
        Style=""height: 18rem;"">
    <SxTabPanel Id=""tab1"" Label=""概览"" Icon=""house"">内容</SxTabPanel>
    <SxTabPanel Id=""tab2"" Label=""详情"" Icon=""circle-info"">内容</SxTabPanel>
</SxTabs>".Trim();

    /// <summary>
    /// Builds the page as a header over a filled section, a page box and then the playground. Each
    /// nested lambda is a separate RenderFragment rendered inside its child component, so its
    /// sequence numbers start again at 0 without clashing with the outer ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxTabs 标签页");
        __builder.AddComponentParameter(2, "Description", "用于在同一视图中切换不同内容组。");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxTabs");
                // These fragments read the page fields when they run, not when they are passed, so
                // each render shows the current state.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These are the string values at render time. Because HandleUpdate runs through an
                // EventCallback that re-renders this page, the strings it rebuilds arrive on the
                // next pass.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Passing this page as the receiver makes Blazor re-render the page after
                // HandleUpdate returns. Without the receiver, the live preview and code text would
                // not refresh.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. The item values are read from the fields, so the
    /// inspector opens showing the same state the preview uses.
    /// </summary>
    protected override void OnInitialized()
    {
        // The enum options come from Enum.GetNames, so every choice is a member name that
        // HandleUpdate can turn back into a value with Enum.Parse. Calling UpdateSnippets at the
        // end of this method fills the code strings before BuildRenderTree first reads them.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                // Each item Id must match a case in HandleUpdate, otherwise edits to that item
                // change nothing. The read-only additionalAttributes item has no case at all.
                Title = "标签页配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "orientation", Label = "排列方向 (Orientation)", Type = PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<SxTabsOrientation>().ToList() },
                    new PropertyItem { Id = "appearance", Label = "视觉风格 (Appearance)", Type = PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<TabsAppearance>().ToList() },
                    new PropertyItem { Id = "alignment", Label = "对齐方式 (Alignment)", Type = PropertyType.Select, Value = _alignment.ToString(), Options = Enum.GetNames<TabsAlignment>().ToList() },
                    new PropertyItem { Id = "activeId", Label = "激活标签 (ActiveTabId)", Type = PropertyType.Text, Value = _activeTabId },
                    new PropertyItem { Id = "activeIndicator", Label = "指示线 (ActiveIndicator)", Type = PropertyType.Boolean, Value = _activeIndicator },
                    new PropertyItem { Id = "verticalKeepHorizontal", Label = "纵向保持横排 (VerticalKeepHorizontal)", Type = PropertyType.Boolean, Value = _verticalKeepHorizontal },
                    new PropertyItem { Id = "isDisabled", Label = "禁用 (IsDisabled)", Type = PropertyType.Boolean, Value = _isDisabled },
                    new PropertyItem { Id = "showPrefix", Label = "显示前缀插槽 (HeaderPrefix)", Type = PropertyType.Boolean, Value = _showPrefix },
                    new PropertyItem { Id = "showSuffix", Label = "显示后缀插槽 (HeaderSuffix)", Type = PropertyType.Boolean, Value = _showSuffix },
                    new PropertyItem { Id = "compact", Label = "紧凑模式 (Compact)", Type = PropertyType.Boolean, Value = _compact },
                    new PropertyItem { Id = "adaptive", Label = "适应性 (Adaptive)", Type = PropertyType.Boolean, Value = _adaptive }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit: the Id selects which field to set. An Id with no case, such as
    /// additionalAttributes, leaves every field unchanged, but UpdateSnippets still runs
    /// afterwards.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "orientation":
                // A null value falls back to the default member name. A string that is not a
                // member name makes Enum.Parse throw, which is why the Select options come from
                // the same enums.
                _orientation = Enum.Parse<SxTabsOrientation>(args.Value?.ToString() ?? "Horizontal");
                break;
            case "appearance":
                _appearance = Enum.Parse<TabsAppearance>(args.Value?.ToString() ?? "Standard");
                break;
            case "alignment":
                _alignment = Enum.Parse<TabsAlignment>(args.Value?.ToString() ?? "Start");
                break;
            case "activeId":
                // A null value becomes empty, and an empty id makes UpdateSnippets drop the
                // ActiveTabId attribute.
                _activeTabId = args.Value?.ToString() ?? "";
                break;
            case "activeIndicator":
                // The cast unboxes the object value. Null falls back to true, the field's default.
                // A boxed value that is not a bool throws InvalidCastException.
                _activeIndicator = (bool?)args.Value ?? true;
                break;
            case "verticalKeepHorizontal":
                // The remaining flags fall back to false on null, matching their defaults.
                _verticalKeepHorizontal = (bool?)args.Value ?? false;
                break;
            case "isDisabled":
                _isDisabled = (bool?)args.Value ?? false;
                break;
            case "showPrefix":
                _showPrefix = (bool?)args.Value ?? false;
                break;
            case "showSuffix":
                _showSuffix = (bool?)args.Value ?? false;
                break;
            case "compact":
                _compact = (bool?)args.Value ?? false;
                break;
            case "adaptive":
                _adaptive = (bool?)args.Value ?? false;
                break;
            case "id":
                // Null becomes empty for the base text properties, which UpdateSnippets treats as
                // unset.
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
        // Runs after every case, so the displayed code always follows the fields it was built
        // from.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview: one SxTabs whose parameters are read from the fields each time the
    /// fragment runs. It sits in an artboard set to fill, so the tabs stretch across the preview
    /// area.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxTabs>(0);
            artboard.AddComponentParameter(1, "Orientation", _orientation);
            artboard.AddComponentParameter(2, "Appearance", _appearance);
            artboard.AddComponentParameter(3, "Alignment", _alignment);
            artboard.AddComponentParameter(4, "ActiveIndicator", _activeIndicator);
            artboard.AddComponentParameter(5, "VerticalKeepHorizontal", _verticalKeepHorizontal);
            artboard.AddComponentParameter(6, "Compact", _compact);
            artboard.AddComponentParameter(7, "Adaptive", _adaptive);
            artboard.AddComponentParameter(8, "IsDisabled", _isDisabled);
            artboard.AddComponentParameter(9, "Id", _id);
            artboard.AddComponentParameter(10, "Class", _class);
            // Passes the combined style rather than the raw field. The generated code shows only
            // _style, so the width or height added for the preview never appears in the copied
            // markup.
            artboard.AddComponentParameter(11, "Style", CombineStyleForTabs());
            artboard.AddComponentParameter(12, "Title", _title);
            // Passes null when a slot is off, so SxTabs receives no fragment. When a slot is on,
            // the same static fragment instance is passed on every render.
            artboard.AddComponentParameter(13, "HeaderPrefix", _showPrefix ? PrefixContent : null);
            artboard.AddComponentParameter(14, "HeaderSuffix", _showSuffix ? SuffixContent : null);
            artboard.AddComponentParameter(15, "ActiveTabId", _activeTabId);
            // Together with ActiveTabId this forms a two-way binding. Clicking a tab writes the
            // new id back into the field and rebuilds the code, and the EventCallback re-render
            // passes it in again, so the preview keeps the user's choice.
            artboard.AddComponentParameter(16, "ActiveTabIdChanged", EventCallback.Factory.Create<string>(this, (string v) => { _activeTabId = v; UpdateSnippets(); }));
            artboard.AddComponentParameter(17, "ChildContent", (RenderFragment)(tabs =>
            {
                // The ids tab1 to tab3 line up with the default _activeTabId. withContent is
                // false, so these panels have no body and only their headers carry content.
                AddTabPanel(tabs, 0, "tab1", "个人信息", "user", false);
                AddTabPanel(tabs, 1, "tab2", "安全设置", "shield-halved", false);
                AddTabPanel(tabs, 2, "tab3", "消息通知", "bell", false);
            }));
            artboard.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>填满预览区的外层高度/宽度补足</summary>
    private string CombineStyleForTabs()
    {
        // Examples: horizontal with _style "color: red" gives "color: red; width: 100%;". With an
        // empty _style the result is just "width: 100%;". Any vertical orientation adds "height:
        // 100%;" instead.
        var baseStyle = _style ?? "";
        // Only Horizontal stretches width. Every other orientation stretches height, so the tab
        // strip fills the artboard in the direction it runs.
        if (_orientation == SxTabsOrientation.Horizontal)
            return string.IsNullOrEmpty(baseStyle) ? "width: 100%;" : $"{baseStyle}; width: 100%;";
        return string.IsNullOrEmpty(baseStyle) ? "height: 100%;" : $"{baseStyle}; height: 100%;";
    }

    // ──────────── 插槽内容（可复用） ────────────
    private static readonly RenderFragment PrefixContent = __builder => AddSlotButton(__builder, 0, "plus");

    /// <summary>
    /// Both slot fragments are static readonly, so each is a single delegate instance shared by the
    /// live preview and the header-slot scenario.
    /// </summary>
    private static readonly RenderFragment SuffixContent = __builder => AddSlotButton(__builder, 0, "ellipsis");

    private static void AddSlotButton(RenderTreeBuilder builder, int sequence, string icon)
    {
        // The region gives this helper its own sequence-number space. The caller spends one
        // sequence on the call, and the inner numbers 0 to 3 cannot clash with the caller's. The
        // region must be closed before the method returns.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxButton>(0);
        builder.AddComponentParameter(1, "Appearance", ButtonAppearance.Lightweight);
        // The icon name goes to IconStart, the same attribute name the generated code writes for
        // the slot buttons.
        builder.AddComponentParameter(2, "IconStart", icon);
        builder.AddComponentParameter(3, "Size", ControlSize.Small);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one SxTabPanel inside its own region. A null label or icon leaves that parameter out
    /// entirely, and withContent decides whether the panel gets a placeholder body.
    /// </summary>
    private static void AddTabPanel(RenderTreeBuilder builder, int sequence, string id, string? label, string? icon, bool withContent)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTabPanel>(0);
        builder.AddComponentParameter(1, "Id", id);
        // Skipped parameters keep their fixed sequence numbers (2, 3, 4), so the renderer can
        // still match frames between renders when some parameters are absent.
        if (label != null)
            builder.AddComponentParameter(2, "Label", label);
        if (icon != null)
            builder.AddComponentParameter(3, "Icon", icon);
        // The body is added with AddMarkupContent, so the text goes in as markup and not as
        // escaped text.
        if (withContent)
            builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, "内容")));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds a caption-variant typography line above a tab example. The bottom margin and block
    /// display place it on its own line, and the text goes in as markup.
    /// </summary>
    private static void AddCaption(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddComponentParameter(2, "Style", "margin-bottom: var(--sx-spacing-sm); display: block;");
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(0, text)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    // ──────────── Showcases ────────────

    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        // Wraps one scenario: a title, the live effect fragment and its sample string. The
        // language is always razor, because every sample is component markup.
        builder.OpenRegion(sequence);
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", "razor");
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Stacks the eight scenarios vertically with a large gap. Each AddScenario call pairs a Render
    /// fragment with the sample string that describes it and uses one sequence number, from 0 to 7.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            AddScenario(stack, 0, "默认用法", RenderDefault, _defaultCode);
            AddScenario(stack, 1, "外观样式", RenderAppearance, _appearanceCode);
            AddScenario(stack, 2, "纵向", RenderVertical, _verticalCode);
            AddScenario(stack, 3, "禁用状态", RenderDisabled, _disabledCode);
            AddScenario(stack, 4, "带图标", RenderWithIcon, _withIconCode);
            AddScenario(stack, 5, "纯图标", RenderIconOnly, _iconOnlyCode);
            AddScenario(stack, 6, "左右插槽", RenderHeaderSlot, _headerSlotCode);
            AddScenario(stack, 7, "纵向文字旋转", RenderVerticalRotate, _verticalRotateCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The simplest scenario: two labelled panels with placeholder bodies and no SxTabs parameters.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxTabs>(0);
        __builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(tabs =>
        {
            AddTabPanel(tabs, 0, "tab1", "个人信息", null, true);
            AddTabPanel(tabs, 1, "tab2", "安全设置", null, true);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each captioned example is wrapped in a div, so the caption and its tabs form one stack item.
    /// The id prefixes keep panel ids distinct from those of the other scenarios on the same page.
    /// Each helper call uses one sequence number, which is why the numbers jump from 2 to 5.
    /// </summary>
    private RenderFragment RenderAppearance => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            AddCaption(stack, 1, "Button 风格");
            stack.OpenComponent<SxTabs>(2);
            stack.AddComponentParameter(3, "Appearance", TabsAppearance.Button);
            stack.AddComponentParameter(4, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "btn-tab1", "看板", null, true);
                AddTabPanel(tabs, 1, "btn-tab2", "清单", null, true);
                AddTabPanel(tabs, 2, "btn-tab3", "文件", null, true);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(5, "div");
            AddCaption(stack, 6, "Capsule 风格");
            stack.OpenComponent<SxTabs>(7);
            stack.AddComponentParameter(8, "Appearance", TabsAppearance.Capsule);
            stack.AddComponentParameter(9, "Alignment", TabsAlignment.Center);
            stack.AddComponentParameter(10, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "cap-tab1", "个人信息", null, true);
                AddTabPanel(tabs, 1, "cap-tab2", "安全设置", null, true);
            }));
            stack.CloseComponent();
            stack.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A vertical tab set that keeps its labels horizontal. No height is set here, unlike the later
    /// vertical scenarios.
    /// </summary>
    private RenderFragment RenderVertical => __builder =>
    {
        __builder.OpenComponent<SxTabs>(0);
        __builder.AddComponentParameter(1, "Orientation", SxTabsOrientation.Vertical);
        __builder.AddComponentParameter(2, "VerticalKeepHorizontal", true);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(tabs =>
        {
            AddTabPanel(tabs, 0, "vert-tab1", "个人信息", null, true);
            AddTabPanel(tabs, 1, "vert-tab2", "安全设置", null, true);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The same two-panel set as the default scenario with IsDisabled given. Its panel ids carry
    /// the dis- prefix.
    /// </summary>
    private RenderFragment RenderDisabled => __builder =>
    {
        __builder.OpenComponent<SxTabs>(0);
        __builder.AddComponentParameter(1, "IsDisabled", true);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(tabs =>
        {
            AddTabPanel(tabs, 0, "dis-tab1", "个人信息", null, true);
            AddTabPanel(tabs, 1, "dis-tab2", "安全设置", null, true);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The panels have a label and an icon but no body, the same shape as the live preview panels.
    /// </summary>
    private RenderFragment RenderWithIcon => __builder =>
    {
        __builder.OpenComponent<SxTabs>(0);
        __builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(tabs =>
        {
            AddTabPanel(tabs, 0, "icon-tab1", "首页", "house", false);
            AddTabPanel(tabs, 1, "icon-tab2", "用户", "user", false);
            AddTabPanel(tabs, 2, "icon-tab3", "设置", "gear", false);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Passing null as the label means no Label parameter is set at all, so each tab shows only its
    /// icon. There is one captioned set per appearance.
    /// </summary>
    private RenderFragment RenderIconOnly => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            AddCaption(stack, 1, "纯图标 Standard");
            stack.OpenComponent<SxTabs>(2);
            stack.AddComponentParameter(3, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "ico-s1", null, "house", false);
                AddTabPanel(tabs, 1, "ico-s2", null, "user", false);
                AddTabPanel(tabs, 2, "ico-s3", null, "gear", false);
                AddTabPanel(tabs, 3, "ico-s4", null, "bell", false);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(4, "div");
            AddCaption(stack, 5, "纯图标 Button");
            stack.OpenComponent<SxTabs>(6);
            stack.AddComponentParameter(7, "Appearance", TabsAppearance.Button);
            stack.AddComponentParameter(8, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "ico-b1", null, "table-cells-large", false);
                AddTabPanel(tabs, 1, "ico-b2", null, "list", false);
                AddTabPanel(tabs, 2, "ico-b3", null, "chart-bar", false);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(9, "div");
            AddCaption(stack, 10, "纯图标 Capsule");
            stack.OpenComponent<SxTabs>(11);
            stack.AddComponentParameter(12, "Appearance", TabsAppearance.Capsule);
            stack.AddComponentParameter(13, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "ico-c1", null, "align-left", false);
                AddTabPanel(tabs, 1, "ico-c2", null, "align-center", false);
                AddTabPanel(tabs, 2, "ico-c3", null, "align-right", false);
            }));
            stack.CloseComponent();
            stack.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows both slots on a horizontal and on a vertical tab set. The two sets reuse the same
    /// static slot fragments as the live preview.
    /// </summary>
    private RenderFragment RenderHeaderSlot => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            AddCaption(stack, 1, "水平 + 左右插槽");
            stack.OpenComponent<SxTabs>(2);
            stack.AddComponentParameter(3, "HeaderPrefix", PrefixContent);
            stack.AddComponentParameter(4, "HeaderSuffix", SuffixContent);
            stack.AddComponentParameter(5, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "slot-h1", "概览", null, true);
                AddTabPanel(tabs, 1, "slot-h2", "详情", null, true);
                AddTabPanel(tabs, 2, "slot-h3", "日志", null, true);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(6, "div");
            AddCaption(stack, 7, "纵向 + 上下插槽");
            stack.OpenComponent<SxTabs>(8);
            stack.AddComponentParameter(9, "Orientation", SxTabsOrientation.Vertical);
            // A vertical tab set has no height of its own here, so a fixed height gives the strip
            // and the slot buttons room to lay out.
            stack.AddComponentParameter(10, "Style", "height: 18rem;");
            stack.AddComponentParameter(11, "HeaderPrefix", PrefixContent);
            stack.AddComponentParameter(12, "HeaderSuffix", SuffixContent);
            stack.AddComponentParameter(13, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "slot-v1", "概览", null, true);
                AddTabPanel(tabs, 1, "slot-v2", "详情", null, true);
                AddTabPanel(tabs, 2, "slot-v3", "日志", null, true);
            }));
            stack.CloseComponent();
            stack.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A horizontal stack places the four vertical tab sets side by side at the same 18rem height.
    /// They differ only in appearance and in whether VerticalKeepHorizontal is set.
    /// </summary>
    private RenderFragment RenderVerticalRotate => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            AddCaption(stack, 1, "Standard 纵向（默认旋转）");
            stack.OpenComponent<SxTabs>(2);
            stack.AddComponentParameter(3, "Orientation", SxTabsOrientation.Vertical);
            stack.AddComponentParameter(4, "Style", "height: 18rem;");
            stack.AddComponentParameter(5, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "rot-s1", "概览", "house", true);
                AddTabPanel(tabs, 1, "rot-s2", "详情", "circle-info", true);
                AddTabPanel(tabs, 2, "rot-s3", "设置", "gear", true);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(6, "div");
            AddCaption(stack, 7, "Standard 纵向（保持横排）");
            stack.OpenComponent<SxTabs>(8);
            stack.AddComponentParameter(9, "Orientation", SxTabsOrientation.Vertical);
            stack.AddComponentParameter(10, "VerticalKeepHorizontal", true);
            stack.AddComponentParameter(11, "Style", "height: 18rem;");
            stack.AddComponentParameter(12, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "rot-h1", "概览", "house", true);
                AddTabPanel(tabs, 1, "rot-h2", "详情", "circle-info", true);
                AddTabPanel(tabs, 2, "rot-h3", "设置", "gear", true);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(13, "div");
            AddCaption(stack, 14, "Button 纵向（默认旋转）");
            stack.OpenComponent<SxTabs>(15);
            stack.AddComponentParameter(16, "Orientation", SxTabsOrientation.Vertical);
            stack.AddComponentParameter(17, "Appearance", TabsAppearance.Button);
            stack.AddComponentParameter(18, "Style", "height: 18rem;");
            stack.AddComponentParameter(19, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "rot-b1", "概览", "house", true);
                AddTabPanel(tabs, 1, "rot-b2", "详情", "circle-info", true);
                AddTabPanel(tabs, 2, "rot-b3", "设置", "gear", true);
            }));
            stack.CloseComponent();
            stack.CloseElement();

            // The Capsule example sets no VerticalKeepHorizontal, in line with its caption.
            stack.OpenElement(20, "div");
            AddCaption(stack, 21, "Capsule 纵向（始终旋转）");
            stack.OpenComponent<SxTabs>(22);
            stack.AddComponentParameter(23, "Orientation", SxTabsOrientation.Vertical);
            stack.AddComponentParameter(24, "Appearance", TabsAppearance.Capsule);
            stack.AddComponentParameter(25, "Style", "height: 18rem;");
            stack.AddComponentParameter(26, "ChildContent", (RenderFragment)(tabs =>
            {
                AddTabPanel(tabs, 0, "rot-c1", "概览", "house", true);
                AddTabPanel(tabs, 1, "rot-c2", "详情", "circle-info", true);
                AddTabPanel(tabs, 2, "rot-c3", "设置", "gear", true);
            }));
            stack.CloseComponent();
            stack.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the three code strings from the fields. Each attribute part is either empty or
    /// begins with a space, so the parts join with no separators. Only values that differ from the
    /// defaults are written.
    /// </summary>
    private void UpdateSnippets()
    {
        // These two are fixed texts and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxTabs -->";
        _configSnippet = "No additional config preview.";

        // Enum values are written with their type name. For example, Vertical gives the text
        // Orientation="SxTabsOrientation.Vertical" with a leading space, while Horizontal gives an
        // empty string.
        var oStr = _orientation != SxTabsOrientation.Horizontal ? $" Orientation=\"SxTabsOrientation.{_orientation}\"" : "";
        var aStr = _appearance != TabsAppearance.Standard ? $" Appearance=\"TabsAppearance.{_appearance}\"" : "";
        var alnStr = _alignment != TabsAlignment.Start ? $" Alignment=\"TabsAlignment.{_alignment}\"" : "";
        var tidStr = !string.IsNullOrEmpty(_activeTabId) ? $" ActiveTabId=\"{_activeTabId}\"" : "";
        var iStr = !_activeIndicator ? $" ActiveIndicator=\"false\"" : "";
        var vkhStr = _verticalKeepHorizontal ? $" VerticalKeepHorizontal=\"true\"" : "";
        var cStr = _compact ? $" Compact=\"true\"" : "";
        var adStr = _adaptive ? $" Adaptive=\"true\"" : "";
        var disStr = _isDisabled ? $" IsDisabled=\"true\"" : "";

        // Field text is inserted as typed, so a value containing a double quote ends up inside the
        // quoted attribute unchanged.
        var idStr = !string.IsNullOrEmpty(_id) ? $" Id=\"{_id}\"" : "";
        var classStr = !string.IsNullOrEmpty(_class) ? $" Class=\"{_class}\"" : "";
        var styleStr = !string.IsNullOrEmpty(_style) ? $" Style=\"{_style}\"" : "";
        var titleStr = !string.IsNullOrEmpty(_title) ? $" Title=\"{_title}\"" : "";

        // Each slot block starts with a newline and a four-space indent, so it sits as a direct
        // child of SxTabs, before any ChildContent.
        var pre = _showPrefix ? "\n    <HeaderPrefix>\n        <SxButton Appearance=\"ButtonAppearance.Lightweight\" IconStart=\"plus\" />\n    </HeaderPrefix>" : "";
        var suf = _showSuffix ? "\n    <HeaderSuffix>\n        <SxButton Appearance=\"ButtonAppearance.Lightweight\" IconStart=\"ellipsis\" />\n    </HeaderSuffix>" : "";

        // Razor requires the panels to be named as ChildContent once either slot appears as an
        // element, so the wrapper is added only in that case.
        var needChildContent = _showPrefix || _showSuffix;
        var cStart = needChildContent ? "\n    <ChildContent>" : "";
        var cEnd = needChildContent ? "\n    </ChildContent>" : "";
        // With a wrapper the panels need eight spaces of indent, otherwise four, to stay one level
        // below their parent element.
        var panelIndent = needChildContent ? "        " : "    ";

        // The first panel has no indent of its own because the final template puts panelIndent
        // before it. The second panel gets its indent after the embedded newline.
        var panelBlock = $"<SxTabPanel Id=\"tab1\" Label=\"个人信息\">内容</SxTabPanel>\n{panelIndent}" +
                         $"<SxTabPanel Id=\"tab2\" Label=\"安全设置\">内容</SxTabPanel>";

        // Example: with Vertical orientation, the default "tab1" and only the prefix slot on, the
        // result is <SxTabs Orientation="SxTabsOrientation.Vertical" ActiveTabId="tab1">, then the
        // HeaderPrefix block, then a ChildContent element holding both panels at eight spaces, and
        // finally </SxTabs>.
        _currentCode = $"<SxTabs{oStr}{aStr}{alnStr}{tidStr}{iStr}{vkhStr}{cStr}{adStr}{disStr}{idStr}{classStr}{styleStr}{titleStr}>{pre}{suf}{cStart}\n{panelIndent}{panelBlock}{cEnd}\n</SxTabs>";
    }
}

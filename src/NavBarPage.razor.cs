/*
 * Builds a workbench page that shows a live navigation bar preview, a property inspector for
 * editing it, a generated markup string and a set of fixed example scenarios. The private fields
 * hold the current settings and are the single source for all three views. OnInitialized seeds the
 * inspector groups from those fields and generates the first snippet. Each inspector edit arrives
 * in HandleUpdate, which writes one field and regenerates the snippet. The page then re-renders,
 * and the preview and scenario fragments read the fields again.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Collections.Generic;
using System.Linq;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using NavBarAlignment = BrinoRex.Blazor.Components.SxNavBar.NavBarAlignment;
using NavBarAppearance = BrinoRex.Blazor.Components.SxNavBar.NavBarAppearance;
using PropertyResultGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using PropertyItem = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem;
using PropertyType = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType;
using PropertyUpdateArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Served at /components/SxNavBar and rendered entirely through a hand-written BuildRenderTree
/// rather than Razor markup.
/// </summary>
[Route("/components/SxNavBar")]
public class NavBarPage : ComponentBase
{
    // ─── Props ────────────────────────────────────────────────
    private string _title = "消息中心";
    /// <summary>
    /// Starts non-empty, so the first generated snippet already carries a BackLabel attribute; an
    /// empty value drops the attribute.
    /// </summary>
    private string _backLabel = "返回";
    /// <summary>
    /// Center is treated as the default in three places: here, in the snippet check in
    /// UpdateSnippets and in the null fallback in HandleUpdate. Keep all three in step.
    /// </summary>
    private NavBarAlignment _alignment = NavBarAlignment.Center;
    /// <summary>
    /// Solid is the default that UpdateSnippets omits and that HandleUpdate falls back to on null.
    /// </summary>
    private NavBarAppearance _appearance = NavBarAppearance.Solid;
    /// <summary>
    /// None is the size that UpdateSnippets leaves out of the snippet.
    /// </summary>
    private ControlSize _size = ControlSize.None;
    /// <summary>
    /// The snippet only emits ShowFunctionalMenu when this is false, because true is the starting
    /// value.
    /// </summary>
    private bool _showFunctionalMenu = true;
    /// <summary>
    /// The same list instance feeds the live preview, every showcase bar and the inspector item's
    /// initial Value, so replacing it in HandleUpdate changes the icons everywhere on the next
    /// render.
    /// </summary>
    private List<string> _quickActions = new() { "magnifying-glass", "bell", "user", "gear" };
    /// <summary>
    /// The value 2 is repeated in the snippet check and in the null fallback of HandleUpdate.
    /// </summary>
    private int _maxTitleLines = 2;
    /// <summary>
    /// The value 700 is repeated in the snippet check and in the null fallback of HandleUpdate.
    /// </summary>
    private int _titleFontWeight = 700;
    private string _titleStyle = "";
    private string _titleClass = "";

    // ─── Base props ───────────────────────────────────────────
    private string _id = "";
    /// <summary>
    /// Inherited base attributes; an empty string means the attribute is left out of the generated
    /// snippet.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _titleAttr = "";

    // ─── Inspector & Preview ──────────────────────────────────
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Rebuilt only by UpdateSnippets and passed to the playground on each render, so it must be
    /// refreshed before a render to show current settings.
    /// </summary>
    private string _currentCode = "";
    /// <summary>
    /// Always set to a fixed placeholder by UpdateSnippets; no HTML is generated.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Language tag handed to the playground for highlighting the generated code; it never changes.
    /// </summary>
    private string _codeLang = "razor";

    // ─── Code constants ───────────────────────────────────────
    private readonly string _centeredCode = """
        <SxNavBar TitleText="消息中心" QuickActionIcons="@_icons" />
        """.Trim();

    /// <summary>
    /// The scenario code strings are fixed text and are not derived from the Effect fragments, so
    /// editing a scenario's Render method needs a matching edit here. Trim strips any leading or
    /// trailing whitespace the raw literal keeps.
    /// </summary>
    private readonly string _startCode = """
        <SxNavBar Alignment="SxNavBar.NavBarAlignment.Start" TitleText="节点监控" QuickActionIcons="@_icons" />
        """.Trim();

    private readonly string _endCode = """
        <SxNavBar Alignment="SxNavBar.NavBarAlignment.End" TitleText="设置" QuickActionIcons="@_icons" />
        """.Trim();

    /// <summary>
    /// Markup shown next to RenderAlignmentComparison, listing all three alignment modes.
    /// </summary>
    private readonly string _comparisonCode = """
        <!-- 三种对齐模式并排 -->
        <SxNavBar Alignment="Center" TitleText="居中" />
        <SxNavBar Alignment="Start"  TitleText="左对齐" />
        <SxNavBar Alignment="End"    TitleText="右对齐" />
        """.Trim();

    /// <summary>
    /// Holds the same TitleStyle strings that RenderTitleStyle passes, so a style change must be
    /// made in both places.
    /// </summary>
    private readonly string _titleStyleCode = """
        <!-- 浅灰色小字标题 -->
        <SxNavBar TitleText="系统通知"
                  TitleStyle="color: var(--sx-colorNeutralForeground3); font-size: 0.75rem; font-weight: 400;"
                  QuickActionIcons="@_icons" />

        <!-- 品牌色粗体标题 -->
        <SxNavBar TitleText="品牌专区"
                  TitleStyle="color: var(--sx-colorBrandForeground1); font-weight: 900;"
                  Alignment="SxNavBar.NavBarAlignment.Start"
                  QuickActionIcons="@_icons" />
        """.Trim();

    private readonly string _compactCode = """
        <SxNavBar TitleText="窄屏收纳" QuickActionIcons="@_icons" />
        """.Trim();

    /// <summary>
    /// These fields have no initializer and start as false or 0. With _minVisibleQuickActions at 0
    /// the snippet omits it, because only values above 0 are emitted.
    /// </summary>
    private bool _showHamburger;
    private bool _debugLayout;
    private bool _allowTitleWrap;
    private int _minVisibleQuickActions;
    private bool _enableAppStack;

    /// <summary>
    /// Sequence numbers must stay constant for each call site so the renderer can diff frames. Each
    /// nested RenderFragment lambda has its own builder, which is why numbering restarts at 0
    /// inside it.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Static page header with a fixed title and description.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxNavBar 导航栏");
        builder.AddComponentParameter(2, "Description", "支持标题对齐、快捷图标与功能菜单的导航栏。");
        builder.CloseComponent();

        // Nests section, page box and playground, passing each inner level as a ChildContent
        // RenderFragment lambda.
        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddComponentParameter(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxNavBar");
                // Showcase and BlazorPreview are passed as delegates and run when the playground
                // renders them, so they read the field values current at that moment.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // The snippet strings are passed by value at this render. This is why HandleUpdate
                // calls UpdateSnippets before the re-render happens.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this as receiver, Blazor re-renders this
                // component after HandleUpdate returns. BuildRenderTree then runs again with the
                // updated fields and snippets.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds four inspector groups whose item Values are
    /// copied from the current fields.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each item Id must match a case label in HandleUpdate; an edit with any other Id changes
        // no field. Enum options come from Enum.GetNames, so any chosen option parses back through
        // Enum.Parse. The read-only AdditionalAttributes item has no matching case.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "核心配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "title", Label = "标题 (TitleText)", Type = PropertyType.String, Value = _title },
                    new() { Id = "backLabel", Label = "返回文本 (BackLabel)", Type = PropertyType.String, Value = _backLabel },
                    new() { Id = "alignment", Label = "对齐 (Alignment)", Type = PropertyType.Enum, Value = _alignment.ToString(), Options = Enum.GetNames<NavBarAlignment>().ToList() },
                    new() { Id = "appearance", Label = "外观 (Appearance)", Type = PropertyType.Enum, Value = _appearance.ToString(), Options = Enum.GetNames<NavBarAppearance>().ToList() },
                    new() { Id = "size", Label = "尺寸 (Size)", Type = PropertyType.Enum, Value = _size.ToString(), Options = Enum.GetNames<ControlSize>().ToList() }
                }
            },
            new PropertyResultGroup
            {
                Title = "功能配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "quickActions", Label = "快捷图标 (QuickActionIcons)", Type = PropertyType.List, Value = _quickActions },
                    new() { Id = "minVisibleQuickActions", Label = "最少保留图标", Type = PropertyType.Number, Value = _minVisibleQuickActions },
                    new() { Id = "showHamburger", Label = "显示汉堡按钮", Type = PropertyType.Bool, Value = _showHamburger },
                    new() { Id = "showFunctionalMenu", Label = "显示功能菜单", Type = PropertyType.Bool, Value = _showFunctionalMenu },
                    new() { Id = "enableAppStack", Label = "启用 AppStack", Type = PropertyType.Bool, Value = _enableAppStack }
                }
            },
            new PropertyResultGroup
            {
                Title = "标题与布局",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "allowWrap", Label = "允许换行", Type = PropertyType.Bool, Value = _allowTitleWrap },
                    new() { Id = "maxLines", Label = "最大行数", Type = PropertyType.Number, Value = _maxTitleLines },
                    new() { Id = "fontWeight", Label = "字重", Type = PropertyType.Number, Value = _titleFontWeight },
                    new() { Id = "titleStyle", Label = "标题样式 (TitleStyle)", Type = PropertyType.String, Value = _titleStyle },
                    new() { Id = "titleClass", Label = "标题类名 (TitleClass)", Type = PropertyType.String, Value = _titleClass },
                    new() { Id = "debugLayout", Label = "布局调试", Type = PropertyType.Bool, Value = _debugLayout }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "titleAttr", Label = "Title", Type = PropertyType.String, Value = _titleAttr },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call _currentCode would still be empty on the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the inspector Id and converts the boxed Value into the field's type. Every
    /// null fallback equals that field's initial value, so a null edit restores the starting
    /// setting.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets treats as absent.
            case "title": _title = args.Value?.ToString() ?? ""; break;
            case "backLabel": _backLabel = args.Value?.ToString() ?? ""; break;
            // Enum.Parse is case-sensitive and throws ArgumentException for a name outside the
            // enum. The inspector options come from the same enum names.
            case "alignment": _alignment = Enum.Parse<NavBarAlignment>(args.Value?.ToString() ?? "Center"); break;
            case "appearance": _appearance = Enum.Parse<NavBarAppearance>(args.Value?.ToString() ?? "Solid"); break;
            case "size": _size = Enum.Parse<ControlSize>(args.Value?.ToString() ?? "None"); break;
            // The cast needs the value to be a List<string>. Assigning it replaces the field
            // reference, so every bar reads the new list on the next render.
            case "quickActions": _quickActions = (List<string>)(args.Value ?? new List<string>()); break;
            // Convert.ToInt32 accepts boxed numbers and numeric strings and rounds doubles to the
            // nearest even integer, for example 2.5 becomes 2 and 3.5 becomes 4. A non-numeric
            // string throws FormatException.
            case "minVisibleQuickActions": _minVisibleQuickActions = Convert.ToInt32(args.Value ?? 0); break;
            // Unboxing needs a boxed bool; a string such as "true" would throw
            // InvalidCastException here.
            case "showHamburger": _showHamburger = (bool)(args.Value ?? false); break;
            // The fallback is true rather than false because the menu starts visible.
            case "showFunctionalMenu": _showFunctionalMenu = (bool)(args.Value ?? true); break;
            case "enableAppStack": _enableAppStack = (bool)(args.Value ?? false); break;
            case "allowWrap": _allowTitleWrap = (bool)(args.Value ?? false); break;
            case "maxLines": _maxTitleLines = Convert.ToInt32(args.Value ?? 2); break;
            case "fontWeight": _titleFontWeight = Convert.ToInt32(args.Value ?? 700); break;
            case "titleStyle": _titleStyle = args.Value?.ToString() ?? ""; break;
            case "titleClass": _titleClass = args.Value?.ToString() ?? ""; break;
            case "debugLayout": _debugLayout = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "titleAttr": _titleAttr = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every update, including an unrecognised Id, so the snippet is always rebuilt
        // before the re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview, with every settings field mapped to the matching SxNavBar parameter. As an
    /// expression-bodied property it returns a new delegate on each access.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Start);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(content =>
        {
            // The wrapper div holds the bar followed by a body div, so the bar is laid out above
            // the sample content.
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "sx-navbar-preview");
            content.OpenComponent<SxNavBar>(2);
            content.AddComponentParameter(3, "TitleText", _title);
            content.AddComponentParameter(4, "BackLabel", _backLabel);
            content.AddComponentParameter(5, "ShowHamburger", _showHamburger);
            content.AddComponentParameter(6, "ShowFunctionalMenu", _showFunctionalMenu);
            content.AddComponentParameter(7, "Alignment", _alignment);
            content.AddComponentParameter(8, "Appearance", _appearance);
            content.AddComponentParameter(9, "Size", _size);
            content.AddComponentParameter(10, "TitleFontWeight", _titleFontWeight);
            content.AddComponentParameter(11, "TitleStyle", _titleStyle);
            content.AddComponentParameter(12, "TitleClass", _titleClass);
            content.AddComponentParameter(13, "AllowTitleWrap", _allowTitleWrap);
            content.AddComponentParameter(14, "MaxTitleLines", _maxTitleLines);
            content.AddComponentParameter(15, "MinVisibleQuickActions", _minVisibleQuickActions);
            content.AddComponentParameter(16, "DebugLayout", _debugLayout);
            content.AddComponentParameter(17, "EnableAppStack", _enableAppStack);
            content.AddComponentParameter(18, "QuickActionIcons", _quickActions);
            content.AddComponentParameter(19, "Id", _id);
            content.AddComponentParameter(20, "Class", _class);
            content.AddComponentParameter(21, "Style", _style);
            content.AddComponentParameter(22, "Title", _titleAttr);
            content.CloseComponent();
            // Sample body area with a heading, so the bar can be seen above page content.
            content.OpenElement(23, "div");
            content.AddAttribute(24, "class", "sx-navbar-preview-body");
            content.OpenComponent<SxTypography>(25);
            content.AddComponentParameter(26, "Variant", TypographyVariant.H2);
            content.AddComponentParameter(27, "ChildContent", (RenderFragment)(text => text.AddContent(0, "内容区域示例")));
            content.CloseComponent();
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks five scenario groups vertically. Each group pairs a live Effect fragment with a fixed
    /// Code string in the razor language.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            // Sequence numbers run from 0 to 24 across the five groups within this one lambda,
            // keeping each call site unique.
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "居中对齐（默认）+ 胶囊岛");
            stack.AddComponentParameter(2, "Effect", RenderCentered);
            stack.AddComponentParameter(3, "Code", _centeredCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "左对齐 + 胶囊岛");
            stack.AddComponentParameter(7, "Effect", RenderStart);
            stack.AddComponentParameter(8, "Code", _startCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "右对齐 + 胶囊岛");
            stack.AddComponentParameter(12, "Effect", RenderEnd);
            stack.AddComponentParameter(13, "Code", _endCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(15);
            stack.AddComponentParameter(16, "Title", "三种对齐模式并排对比");
            stack.AddComponentParameter(17, "Effect", RenderAlignmentComparison);
            stack.AddComponentParameter(18, "Code", _comparisonCode);
            stack.AddComponentParameter(19, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(20);
            stack.AddComponentParameter(21, "Title", "自定义标题样式 (TitleStyle)");
            stack.AddComponentParameter(22, "Effect", RenderTitleStyle);
            stack.AddComponentParameter(23, "Code", _titleStyleCode);
            stack.AddComponentParameter(24, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Title and alignment are fixed, but the icons come from _quickActions, so icon edits made in
    /// the inspector also show in this scenario.
    /// </summary>
    private RenderFragment RenderCentered => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-navbar-card");
        builder.OpenComponent<SxNavBar>(2);
        builder.AddComponentParameter(3, "TitleText", "绝对居中标题");
        builder.AddComponentParameter(4, "Alignment", NavBarAlignment.Center);
        builder.AddComponentParameter(5, "QuickActionIcons", _quickActions);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Pairs a long title with a custom back label to show start alignment with more text.
    /// </summary>
    private RenderFragment RenderStart => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-navbar-card");
        builder.OpenComponent<SxNavBar>(2);
        builder.AddComponentParameter(3, "TitleText", "节点监控 / 华东集群-01");
        builder.AddComponentParameter(4, "Alignment", NavBarAlignment.Start);
        builder.AddComponentParameter(5, "BackLabel", "返回列表");
        builder.AddComponentParameter(6, "QuickActionIcons", _quickActions);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// End alignment with a short title and the shared icon list.
    /// </summary>
    private RenderFragment RenderEnd => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-navbar-card");
        builder.OpenComponent<SxNavBar>(2);
        builder.AddComponentParameter(3, "TitleText", "设置");
        builder.AddComponentParameter(4, "Alignment", NavBarAlignment.End);
        builder.AddComponentParameter(5, "QuickActionIcons", _quickActions);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Three full-width cards with the hamburger button switched on, one for each alignment,
    /// stacked with a medium gap for side-by-side comparison.
    /// </summary>
    private RenderFragment RenderAlignmentComparison => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "Class", "sx-navbar-comparison");
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            stack.AddAttribute(1, "class", "sx-navbar-card");
            // The inline width makes every card span the stack, so the title positions can be
            // compared against the same edges.
            stack.AddAttribute(2, "style", "width:100%");
            stack.OpenComponent<SxNavBar>(3);
            stack.AddComponentParameter(4, "TitleText", "居中对齐");
            stack.AddComponentParameter(5, "Alignment", NavBarAlignment.Center);
            stack.AddComponentParameter(6, "QuickActionIcons", _quickActions);
            stack.AddComponentParameter(7, "ShowHamburger", true);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(8, "div");
            stack.AddAttribute(9, "class", "sx-navbar-card");
            stack.AddAttribute(10, "style", "width:100%");
            stack.OpenComponent<SxNavBar>(11);
            stack.AddComponentParameter(12, "TitleText", "左对齐");
            stack.AddComponentParameter(13, "Alignment", NavBarAlignment.Start);
            stack.AddComponentParameter(14, "QuickActionIcons", _quickActions);
            stack.AddComponentParameter(15, "ShowHamburger", true);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(16, "div");
            stack.AddAttribute(17, "class", "sx-navbar-card");
            stack.AddAttribute(18, "style", "width:100%");
            stack.OpenComponent<SxNavBar>(19);
            stack.AddComponentParameter(20, "TitleText", "右对齐");
            stack.AddComponentParameter(21, "Alignment", NavBarAlignment.End);
            stack.AddComponentParameter(22, "QuickActionIcons", _quickActions);
            stack.AddComponentParameter(23, "ShowHamburger", true);
            stack.CloseComponent();
            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Two bars whose TitleStyle values are inline CSS using custom properties. The second also
    /// uses start alignment.
    /// </summary>
    private RenderFragment RenderTitleStyle => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenElement(0, "div");
            stack.AddAttribute(1, "class", "sx-navbar-card");
            stack.AddAttribute(2, "style", "width:100%");
            stack.OpenComponent<SxNavBar>(3);
            stack.AddComponentParameter(4, "TitleText", "系统通知");
            stack.AddComponentParameter(5, "TitleStyle", "color: var(--sx-colorNeutralForeground3); font-size: 0.75rem; font-weight: 400;");
            stack.AddComponentParameter(6, "QuickActionIcons", _quickActions);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(7, "div");
            stack.AddAttribute(8, "class", "sx-navbar-card");
            stack.AddAttribute(9, "style", "width:100%");
            stack.OpenComponent<SxNavBar>(10);
            stack.AddComponentParameter(11, "TitleText", "品牌专区");
            stack.AddComponentParameter(12, "TitleStyle", "color: var(--sx-colorBrandForeground1); font-weight: 900;");
            stack.AddComponentParameter(13, "Alignment", NavBarAlignment.Start);
            stack.AddComponentParameter(14, "QuickActionIcons", _quickActions);
            stack.CloseComponent();
            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderCompact => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-navbar-card sx-navbar-card--compact");
        builder.OpenComponent<SxNavBar>(2);
        builder.AddComponentParameter(3, "TitleText", "窄屏收纳");
        builder.AddComponentParameter(4, "QuickActionIcons", _quickActions);
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Builds one SxNavBar tag that contains only the attributes whose values differ from the
    /// starting defaults. Field values are inserted into the text as they are.
    /// </summary>
    private void UpdateSnippets()
    {
        // Enum names are inserted through interpolation, for example Start produces
        // Alignment="SxNavBar.NavBarAlignment.Start".
        var alignParam = _alignment != NavBarAlignment.Center ? $" Alignment=\"SxNavBar.NavBarAlignment.{_alignment}\"" : "";
        var appearParam = _appearance != NavBarAppearance.Solid ? $" Appearance=\"SxNavBar.NavBarAppearance.{_appearance}\"" : "";
        var sizeParam = _size != ControlSize.None ? $" Size=\"ControlSize.{_size}\"" : "";
        // An empty or null title omits TitleText altogether rather than writing an empty
        // attribute.
        var titleP = string.IsNullOrEmpty(_title) ? "" : $" TitleText=\"{_title}\"";
        var backP = string.IsNullOrEmpty(_backLabel) ? "" : $" BackLabel=\"{_backLabel}\"";
        var hamP = _showHamburger ? " ShowHamburger=\"true\"" : "";
        var funcP = !_showFunctionalMenu ? " ShowFunctionalMenu=\"false\"" : "";
        var wrapP = _allowTitleWrap ? " AllowTitleWrap=\"true\"" : "";
        var linesP = _maxTitleLines != 2 ? $" MaxTitleLines=\"{_maxTitleLines}\"" : "";
        var weightP = _titleFontWeight != 700 ? $" TitleFontWeight=\"{_titleFontWeight}\"" : "";
        var tStyleP = string.IsNullOrEmpty(_titleStyle) ? "" : $" TitleStyle=\"{_titleStyle}\"";
        var tClassP = string.IsNullOrEmpty(_titleClass) ? "" : $" TitleClass=\"{_titleClass}\"";
        // Only positive counts are written; 0 and negative values leave the attribute out.
        var minActP = _minVisibleQuickActions > 0 ? $" MinVisibleQuickActions=\"{_minVisibleQuickActions}\"" : "";
        var debugP = _debugLayout ? " DebugLayout=\"true\"" : "";
        var stackP = _enableAppStack ? " EnableAppStack=\"true\"" : "";
        // The outer single quotes let the joined items keep their double quotes. For example, the
        // list bell and user gives QuickActionIcons='@new() { "bell", "user" }', and an empty list
        // omits the attribute.
        var qaList = _quickActions.Count > 0 ? " QuickActionIcons='@new() { \"" + string.Join("\", \"", _quickActions) + "\" }'" : "";
        var idP = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classP = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleP = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttrP = string.IsNullOrEmpty(_titleAttr) ? "" : $" Title=\"{_titleAttr}\"";

        // The attribute order is fixed here. With the starting settings the result holds
        // TitleText, BackLabel and a QuickActionIcons list of the four initial icons, then closes
        // with />.
        _currentCode = $"<SxNavBar{titleP}{backP}{alignParam}{appearParam}{sizeParam}{qaList}{hamP}{funcP}{wrapP}{linesP}{weightP}{tStyleP}{tClassP}{minActP}{debugP}{stackP}{idP}{classP}{styleP}{titleAttrP} />";
        // Both preview strings are constant and do not depend on the settings.
        _htmlSnippet = "<!-- HTML preview not available for SxNavBar -->";
        _configSnippet = "No additional config preview.";
    }
}

/*
 * Renders a routed showcase page for a badge component, building its render tree by hand with
 * fixed sequence numbers. The private fields hold the current badge settings. OnInitialized seeds
 * the inspector items from those fields and then builds the first code snippet. When the
 * playground reports an edit, HandleUpdate writes one field and regenerates the snippet. Blazor
 * then re-renders the page, so RenderBlazor and the code preview both read the updated fields. The
 * showcase scenarios are fixed fragments, each paired with a literal code string, and they ignore
 * the inspector completely.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route template is a literal path with no parameters, so the page takes no input from the
/// URL.
/// </summary>
[Route("/components/SxBadge")]
public class BadgePage : ComponentBase
{
    /// <summary>
    /// These fields are the single source of truth for the live preview and the generated code, and
    /// their initial values also seed the inspector items. A default of "8" means the first render
    /// shows Content="8" in both the preview and the code.
    /// </summary>
    private string _content = "8";
    /// <summary>
    /// True is treated as the default here, so UpdateSnippets emits a Show attribute only when this
    /// is false.
    /// </summary>
    private bool _show = true;
    /// <summary>
    /// Danger is also the value HandleUpdate falls back to when the appearance update carries a
    /// null value.
    /// </summary>
    private BadgeAppearance _appearance = BadgeAppearance.Danger;
    private bool _circular;
    /// <summary>
    /// An empty string means "not set" for every string setting. UpdateSnippets leaves such
    /// attributes out of the code, but RenderBlazor still passes the empty string as a parameter.
    /// </summary>
    private string _dismissIcon = "";
    private string _dismissTitle = "";
    private string _backgroundColor = "";
    private string _color = "";
    private string _fill = "";
    private string _width = "";
    private string _height = "";
    private bool _disabled;
    private bool _loading;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. HandleUpdate changes only the fields, never these items, so
    /// each item's Value reflects the field only as it was at initialization.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets resets this to an empty string on every call, so the HTML preview never
    /// carries content in the shown code.
    /// </summary>
    private string _htmlSnippet = "";
    /// <summary>
    /// UpdateSnippets always sets this to the same fixed message.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Rebuilt by UpdateSnippets after initialization and after every inspector edit. It is the
    /// only snippet that depends on the settings.
    /// </summary>
    private string _currentCode = "";
    /// <summary>
    /// Nothing in the shown code assigns this after its initializer, so the code language stays
    /// "razor".
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// This text is only displayed next to RenderDefault's output. It is not parsed or rendered, so
    /// the markup and the fragment have to be kept in agreement by hand.
    /// </summary>
    private readonly string _defaultCode =
        "<SxBadge Content=\"NEW\" Appearance=\"BadgeAppearance.Accent\">\n" +
        "    <SxButton Appearance=\"ButtonAppearance.Outline\">通知</SxButton>\n" +
        "</SxBadge>";

    /// <summary>
    /// Displayed beside RenderAppearance, with one line per appearance member used there, joined
    /// with "\n".
    /// </summary>
    private readonly string _appearanceCode =
        "<SxBadge Content=\"5\" Appearance=\"BadgeAppearance.Accent\">Accent</SxBadge>\n" +
        "<SxBadge Content=\"5\" Appearance=\"BadgeAppearance.Danger\">Danger</SxBadge>\n" +
        "<SxBadge Content=\"5\" Appearance=\"BadgeAppearance.Warning\">Warning</SxBadge>\n" +
        "<SxBadge Content=\"5\" Appearance=\"BadgeAppearance.Success\">Success</SxBadge>\n" +
        "<SxBadge Content=\"5\" Appearance=\"BadgeAppearance.Neutral\">Neutral</SxBadge>";

    /// <summary>
    /// Displayed beside RenderColor. The var() values are CSS custom property references that are
    /// passed through as plain strings.
    /// </summary>
    private readonly string _colorCode =
        "<SxBadge Content=\"OK\" BackgroundColor=\"var(--sx-colorBrandBackground1)\" Color=\"var(--sx-colorOnBrand)\" />";

    /// <summary>
    /// Displayed beside RenderCircular, which shows the same badge with and without Circular so the
    /// shapes can be compared.
    /// </summary>
    private readonly string _circularCode =
        "<SxBadge Content=\"8\" Circular=\"true\" Appearance=\"BadgeAppearance.Danger\">\n" +
        "    <SxIcon Name=\"bell\" />\n" +
        "</SxBadge>\n" +
        "<SxBadge Content=\"8\" Appearance=\"BadgeAppearance.Danger\">\n" +
        "    <SxIcon Name=\"bell\" />\n" +
        "</SxBadge>";

    /// <summary>
    /// Displayed beside RenderSizes: one badge with an explicit 1.25rem box and one that sizes
    /// itself to the "99+" text.
    /// </summary>
    private readonly string _sizesCode =
        "<SxBadge Content=\"3\" Width=\"1.25rem\" Height=\"1.25rem\" Appearance=\"BadgeAppearance.Danger\" />\n" +
        "<SxBadge Content=\"99+\" Appearance=\"BadgeAppearance.Danger\" />";

    /// <summary>
    /// Displayed beside RenderIcon, which shows a badge with a dismiss icon and no child content.
    /// </summary>
    private readonly string _iconCode =
        "<SxBadge Content=\"!\" Appearance=\"BadgeAppearance.Warning\" DismissIcon=\"xmark\" />";

    /// <summary>
    /// Sequence numbers 0–22 are fixed per call site, as Blazor's diffing expects. The nested
    /// fragments use their own builder parameters and keep numbering upward without reusing a
    /// number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxBadge 徽标");
        __builder.AddComponentParameter(2, "Description", "用于在元素右上角展示通知计数或状态点。");
        __builder.CloseComponent();
        // Raw whitespace markup placed between the header and the section.
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", BrinoRex.Blazor.Components.ControlSize.Medium);
        __builder.AddComponentParameter(6, "Fill", true);
        // ChildContent is passed with AddAttribute as a RenderFragment lambda. The lambda runs
        // when SxSection renders its content, not at this point.
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.Medium);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxBadge");
                // Showcase gets the static scenarios, and BlazorPreview gets the fragment bound to
                // the inspector fields. RenderFragment is a delegate type that Blazor treats as
                // possibly changed, so the playground re-renders each time this page renders.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The three snippet strings are read at render time. HandleUpdate runs
                // UpdateSnippets before the re-render, so the playground receives the code that
                // matches the edit just made.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Using this component as the callback receiver makes Blazor call StateHasChanged
                // here after HandleUpdate returns. That re-render is what pushes the new field
                // values into the preview and the code.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each Id must exactly match a case label in HandleUpdate, or edits to that item change no
        // field. The appearance options come from Enum.GetNames, so the select lists the member
        // names in declaration order, and _appearance.ToString() gives a name that Enum.Parse can
        // read back. The read-only items (tabIndex, accessKey, additionalAttributes, onClick,
        // onDismissClick) have no case in HandleUpdate.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "徽标配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "content", Label = "显示内容 (Content)", Type = PropertyType.String, Value = _content },
                    new PropertyItem { Id = "appearance", Label = "风格 (Appearance)", Type = PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<BadgeAppearance>().ToList() },
                    new PropertyItem { Id = "show", Label = "是否显示 (Show)", Type = PropertyType.Boolean, Value = _show },
                    new PropertyItem { Id = "circular", Label = "圆形 (Circular)", Type = PropertyType.Boolean, Value = _circular },
                    new PropertyItem { Id = "dismissIcon", Label = "移除图标 (DismissIcon)", Type = PropertyType.String, Value = _dismissIcon },
                    new PropertyItem { Id = "dismissTitle", Label = "移除提示 (DismissTitle)", Type = PropertyType.String, Value = _dismissTitle }
                }
            },
            new PropertyResultGroup
            {
                Title = "尺寸与颜色",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "backgroundColor", Label = "背景色 (BackgroundColor)", Type = PropertyType.String, Value = _backgroundColor },
                    new PropertyItem { Id = "color", Label = "文字色 (Color)", Type = PropertyType.String, Value = _color },
                    new PropertyItem { Id = "fill", Label = "填充变量 (Fill)", Type = PropertyType.String, Value = _fill },
                    new PropertyItem { Id = "width", Label = "宽度 (Width)", Type = PropertyType.String, Value = _width },
                    new PropertyItem { Id = "height", Label = "高度 (Height)", Type = PropertyType.String, Value = _height }
                }
            },
            new PropertyResultGroup
            {
                Title = "状态",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled },
                    new PropertyItem { Id = "loading", Label = "加载 (Loading)", Type = PropertyType.Boolean, Value = _loading }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new PropertyItem { Id = "accessKey", Label = "AccessKey", Type = PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    new PropertyItem { Id = "onClick", Label = "OnClick", Type = PropertyType.String, Value = "EventCallback", IsReadOnly = true },
                    new PropertyItem { Id = "onDismissClick", Label = "OnDismissClick", Type = PropertyType.String, Value = "EventCallback", IsReadOnly = true }
                }
            }
        };

        // Without this call _currentCode would stay empty until the first edit. With the defaults
        // it produces <SxBadge Content="8" Appearance="BadgeAppearance.Danger" />.
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the item Id and writes exactly one field. An Id with no matching case falls
    /// through the switch, changes nothing, and still rebuilds the snippets.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // String settings map a null value to "". Boolean settings cast the boxed value, so a
        // non-bool value throws InvalidCastException, while null becomes that field's default.
        switch (args.Id)
        {
            case "content": _content = args.Value?.ToString() ?? ""; break;
            // A null value falls back to "Danger". Enum.Parse is case-sensitive and throws
            // ArgumentException for a string that is neither a member name nor a number. For
            // example, "Warning" becomes BadgeAppearance.Warning.
            case "appearance": _appearance = Enum.Parse<BadgeAppearance>(args.Value?.ToString() ?? "Danger"); break;
            // Null maps to true here, unlike the other booleans, which map null to false. This
            // matches Show's initial value.
            case "show": _show = (bool)(args.Value ?? true); break;
            case "circular": _circular = (bool)(args.Value ?? false); break;
            case "dismissIcon": _dismissIcon = args.Value?.ToString() ?? ""; break;
            case "dismissTitle": _dismissTitle = args.Value?.ToString() ?? ""; break;
            case "backgroundColor": _backgroundColor = args.Value?.ToString() ?? ""; break;
            case "color": _color = args.Value?.ToString() ?? ""; break;
            case "fill": _fill = args.Value?.ToString() ?? ""; break;
            case "width": _width = args.Value?.ToString() ?? ""; break;
            case "height": _height = args.Value?.ToString() ?? ""; break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "loading": _loading = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs after every update, including unknown Ids, so _currentCode always describes the
        // current fields at the next render.
        UpdateSnippets();
    }

    /// <summary>
    /// Declared as an expression-bodied property, so each read creates a lambda that reads the
    /// fields when it runs rather than when it is created. It shows three badges that share some
    /// settings: the first gets every setting, the second gets a subset, and the third gets only
    /// Show, Appearance and Circular.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Inline);
        __builder.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxStack>(26);
            __builder2.AddComponentParameter(27, "Orientation", StackOrientation.Horizontal);
            __builder2.AddComponentParameter(28, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
            __builder2.AddComponentParameter(29, "Class", "sx-badge-demo-row");
            __builder2.AddAttribute(30, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                // The only preview badge that receives DismissTitle, Width, Height, Disabled,
                // Loading, Id, Class, Style and Title. Edits to those settings therefore show up
                // only on this badge.
                __builder3.OpenComponent<SxBadge>(31);
                __builder3.AddComponentParameter(32, "Content", _content);
                __builder3.AddComponentParameter(33, "Show", _show);
                __builder3.AddComponentParameter(34, "Appearance", _appearance);
                __builder3.AddComponentParameter(35, "Circular", _circular);
                __builder3.AddComponentParameter(36, "DismissIcon", _dismissIcon);
                __builder3.AddComponentParameter(37, "DismissTitle", _dismissTitle);
                __builder3.AddComponentParameter(38, "BackgroundColor", _backgroundColor);
                __builder3.AddComponentParameter(39, "Color", _color);
                __builder3.AddComponentParameter(40, "Fill", _fill);
                __builder3.AddComponentParameter(41, "Width", _width);
                __builder3.AddComponentParameter(42, "Height", _height);
                __builder3.AddComponentParameter(43, "Disabled", _disabled);
                __builder3.AddComponentParameter(44, "Loading", _loading);
                __builder3.AddComponentParameter(45, "Id", _id);
                __builder3.AddComponentParameter(46, "Class", _class);
                __builder3.AddComponentParameter(47, "Style", _style);
                __builder3.AddComponentParameter(48, "Title", _title);
                __builder3.AddAttribute(49, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxButton>(50);
                    __builder4.AddComponentParameter(51, "Appearance", ButtonAppearance.Outline);
                    __builder4.AddAttribute(52, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder5) =>
                    {
                        // AddMarkupContent inserts the string as raw markup without encoding.
                        __builder5.AddMarkupContent(53, "通知消息");
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(54, "\n\n                ");
                // Gets Content, Show, Appearance, Circular, DismissIcon and the colour and fill
                // settings, and wraps an icon instead of a button.
                __builder3.OpenComponent<SxBadge>(55);
                __builder3.AddComponentParameter(56, "Content", _content);
                __builder3.AddComponentParameter(57, "Show", _show);
                __builder3.AddComponentParameter(58, "Appearance", _appearance);
                __builder3.AddComponentParameter(59, "Circular", _circular);
                __builder3.AddComponentParameter(60, "DismissIcon", _dismissIcon);
                __builder3.AddComponentParameter(61, "BackgroundColor", _backgroundColor);
                __builder3.AddComponentParameter(62, "Color", _color);
                __builder3.AddComponentParameter(63, "Fill", _fill);
                __builder3.AddAttribute(64, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.OpenComponent<SxIcon>(65);
                    __builder4.AddComponentParameter(66, "Name", "envelope");
                    __builder4.AddComponentParameter(67, "Class", "sx-badge-demo-icon");
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(68, "\n\n                ");
                // No Content is passed, so content edits in the inspector never reach this badge.
                // It reacts only to Show, Appearance and Circular.
                __builder3.OpenComponent<SxBadge>(69);
                __builder3.AddComponentParameter(70, "Show", _show);
                __builder3.AddComponentParameter(71, "Appearance", _appearance);
                __builder3.AddComponentParameter(72, "Circular", _circular);
                __builder3.AddAttribute(73, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    // Raw markup: the span and its class are emitted exactly as written.
                    __builder4.AddMarkupContent(74, "<span class=\"sx-badge-demo-dot\">红点模式</span>");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds a vertical stack of six scenario groups. Each group pairs an Effect fragment with its
    /// literal Code string. None of these fragments reads the inspector fields, so edits never
    /// change this part of the page.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        // Sequence numbers 75–113 continue after RenderBlazor's range, so no number is used twice
        // in this component.
        builder.OpenComponent<SxStack>(75);
        builder.AddComponentParameter(76, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(77, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
        builder.AddAttribute(78, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((sBuilder) =>
        {
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(79);
            sBuilder.AddComponentParameter(80, "Title", "默认用法");
            sBuilder.AddComponentParameter(81, "Effect", RenderDefault);
            sBuilder.AddComponentParameter(82, "Code", _defaultCode);
            sBuilder.AddComponentParameter(83, "Language", "razor");
            sBuilder.CloseComponent();

            sBuilder.AddMarkupContent(84, "\n            ");
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(85);
            sBuilder.AddComponentParameter(86, "Title", "外观样式");
            sBuilder.AddComponentParameter(87, "Effect", RenderAppearance);
            sBuilder.AddComponentParameter(88, "Code", _appearanceCode);
            sBuilder.AddComponentParameter(89, "Language", "razor");
            sBuilder.CloseComponent();

            sBuilder.AddMarkupContent(90, "\n            ");
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(91);
            sBuilder.AddComponentParameter(92, "Title", "颜色");
            sBuilder.AddComponentParameter(93, "Effect", RenderColor);
            sBuilder.AddComponentParameter(94, "Code", _colorCode);
            sBuilder.AddComponentParameter(95, "Language", "razor");
            sBuilder.CloseComponent();

            sBuilder.AddMarkupContent(96, "\n            ");
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(97);
            sBuilder.AddComponentParameter(98, "Title", "形状");
            sBuilder.AddComponentParameter(99, "Effect", RenderCircular);
            sBuilder.AddComponentParameter(100, "Code", _circularCode);
            sBuilder.AddComponentParameter(101, "Language", "razor");
            sBuilder.CloseComponent();

            sBuilder.AddMarkupContent(102, "\n            ");
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(103);
            sBuilder.AddComponentParameter(104, "Title", "尺寸");
            sBuilder.AddComponentParameter(105, "Effect", RenderSizes);
            sBuilder.AddComponentParameter(106, "Code", _sizesCode);
            sBuilder.AddComponentParameter(107, "Language", "razor");
            sBuilder.CloseComponent();

            sBuilder.AddMarkupContent(108, "\n            ");
            sBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(109);
            sBuilder.AddComponentParameter(110, "Title", "图标");
            sBuilder.AddComponentParameter(111, "Effect", RenderIcon);
            sBuilder.AddComponentParameter(112, "Code", _iconCode);
            sBuilder.AddComponentParameter(113, "Language", "razor");
            sBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed example: an Accent badge reading "NEW" that wraps an outline button.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxBadge>(114);
        builder.AddComponentParameter(115, "Content", "NEW");
        builder.AddComponentParameter(116, "Appearance", BadgeAppearance.Accent);
        builder.AddAttribute(117, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((cBuilder) =>
        {
            cBuilder.OpenComponent<SxButton>(118);
            cBuilder.AddComponentParameter(119, "Appearance", ButtonAppearance.Outline);
            cBuilder.AddAttribute(120, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((dBuilder) =>
            {
                dBuilder.AddMarkupContent(121, "通知");
            }));
            cBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds a wrapping horizontal row with one badge per appearance. Each badge has Content "5"
    /// and wraps an outline button labelled with the appearance name.
    /// </summary>
    private RenderFragment RenderAppearance => builder =>
    {
        builder.OpenComponent<SxStack>(122);
        builder.AddComponentParameter(123, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(124, "Wrap", true);
        builder.AddComponentParameter(125, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
        builder.AddAttribute(126, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxBadge>(127);
            __builder2.AddComponentParameter(128, "Content", "5");
            __builder2.AddComponentParameter(129, "Appearance", BadgeAppearance.Accent);
            __builder2.AddAttribute(130, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxButton>(131);
                __builder3.AddComponentParameter(132, "Appearance", ButtonAppearance.Outline);
                __builder3.AddAttribute(133, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    // AddContent adds text that Blazor HTML-encodes, unlike AddMarkupContent,
                    // which inserts raw markup.
                    __builder4.AddContent(134, "Accent");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(135, "\n            ");
            __builder2.OpenComponent<SxBadge>(136);
            __builder2.AddComponentParameter(137, "Content", "5");
            __builder2.AddComponentParameter(138, "Appearance", BadgeAppearance.Danger);
            __builder2.AddAttribute(139, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxButton>(140);
                __builder3.AddComponentParameter(141, "Appearance", ButtonAppearance.Outline);
                __builder3.AddAttribute(142, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(143, "Danger");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(144, "\n            ");
            __builder2.OpenComponent<SxBadge>(145);
            __builder2.AddComponentParameter(146, "Content", "5");
            __builder2.AddComponentParameter(147, "Appearance", BadgeAppearance.Warning);
            __builder2.AddAttribute(148, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxButton>(149);
                __builder3.AddComponentParameter(150, "Appearance", ButtonAppearance.Outline);
                __builder3.AddAttribute(151, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(152, "Warning");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(153, "\n            ");
            __builder2.OpenComponent<SxBadge>(154);
            __builder2.AddComponentParameter(155, "Content", "5");
            __builder2.AddComponentParameter(156, "Appearance", BadgeAppearance.Success);
            __builder2.AddAttribute(157, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxButton>(158);
                __builder3.AddComponentParameter(159, "Appearance", ButtonAppearance.Outline);
                __builder3.AddAttribute(160, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(161, "Success");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(162, "\n            ");
            __builder2.OpenComponent<SxBadge>(163);
            __builder2.AddComponentParameter(164, "Content", "5");
            __builder2.AddComponentParameter(165, "Appearance", BadgeAppearance.Neutral);
            __builder2.AddAttribute(166, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxButton>(167);
                __builder3.AddComponentParameter(168, "Appearance", ButtonAppearance.Outline);
                __builder3.AddAttribute(169, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) =>
                {
                    __builder4.AddContent(170, "Neutral");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A badge with no child content whose colours are set directly through two CSS custom property
    /// references. No Appearance is passed, so it uses the component's own default.
    /// </summary>
    private RenderFragment RenderColor => builder =>
    {
        builder.OpenComponent<SxBadge>(171);
        builder.AddComponentParameter(172, "Content", "OK");
        builder.AddComponentParameter(173, "BackgroundColor", "var(--sx-colorBrandBackground1)");
        builder.AddComponentParameter(174, "Color", "var(--sx-colorOnBrand)");
        builder.CloseComponent();
    };

    /// <summary>
    /// The two badges differ only in Circular, so any difference between them comes from that one
    /// parameter.
    /// </summary>
    private RenderFragment RenderCircular => builder =>
    {
        builder.OpenComponent<SxStack>(175);
        builder.AddComponentParameter(176, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(177, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
        builder.AddAttribute(178, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxBadge>(179);
            __builder2.AddComponentParameter(180, "Content", "8");
            __builder2.AddComponentParameter(181, "Circular", true);
            __builder2.AddComponentParameter(182, "Appearance", BadgeAppearance.Danger);
            __builder2.AddAttribute(183, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxIcon>(184);
                __builder3.AddComponentParameter(185, "Name", "bell");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(186, "\n            ");
            __builder2.OpenComponent<SxBadge>(187);
            __builder2.AddComponentParameter(188, "Content", "8");
            __builder2.AddComponentParameter(189, "Appearance", BadgeAppearance.Danger);
            __builder2.AddAttribute(190, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxIcon>(191);
                __builder3.AddComponentParameter(192, "Name", "bell");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Vertical centring keeps the fixed 1.25rem badge and the self-sized "99+" badge aligned on
    /// one line.
    /// </summary>
    private RenderFragment RenderSizes => builder =>
    {
        builder.OpenComponent<SxStack>(193);
        builder.AddComponentParameter(194, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(195, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
        builder.AddComponentParameter(196, "VerticalAlignment", VerticalAlignment.Center);
        builder.AddAttribute(197, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxBadge>(198);
            __builder2.AddComponentParameter(199, "Content", "3");
            __builder2.AddComponentParameter(200, "Width", "1.25rem");
            __builder2.AddComponentParameter(201, "Height", "1.25rem");
            __builder2.AddComponentParameter(202, "Appearance", BadgeAppearance.Danger);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(203, "\n            ");
            __builder2.OpenComponent<SxBadge>(204);
            __builder2.AddComponentParameter(205, "Content", "99+");
            __builder2.AddComponentParameter(206, "Appearance", BadgeAppearance.Danger);
            __builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sets only DismissIcon and no DismissTitle, so only the icon name reaches the component.
    /// </summary>
    private RenderFragment RenderIcon => builder =>
    {
        builder.OpenComponent<SxBadge>(207);
        builder.AddComponentParameter(208, "Content", "!");
        builder.AddComponentParameter(209, "Appearance", BadgeAppearance.Warning);
        builder.AddComponentParameter(210, "DismissIcon", "xmark");
        builder.CloseComponent();
    };

    /// <summary>
    /// Each attribute is built as a fragment that starts with a space, or as an empty string when
    /// omitted. The fragments are then joined in a fixed order. Values are inserted exactly as
    /// typed. For example, with Circular on and Width "2rem", the result is &lt;SxBadge Content="8"
    /// Appearance="BadgeAppearance.Danger" Circular="true" Width="2rem" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // IsNullOrEmpty drops only an empty value, so a value of a single space is still emitted
        // as Content=" ".
        var contentAttr = string.IsNullOrEmpty(_content) ? "" : $" Content=\"{_content}\"";
        // Inverted compared with the other booleans: the attribute appears only when Show is
        // false, because true is the default assumed here.
        var showAttr = _show ? "" : " Show=\"false\"";
        // Always emitted, even for the initial Danger, so the code always names an appearance.
        var appAttr = $" Appearance=\"BadgeAppearance.{_appearance}\"";
        var circAttr = _circular ? " Circular=\"true\"" : "";
        var dismissIconAttr = string.IsNullOrEmpty(_dismissIcon) ? "" : $" DismissIcon=\"{_dismissIcon}\"";
        var dismissTitleAttr = string.IsNullOrEmpty(_dismissTitle) ? "" : $" DismissTitle=\"{_dismissTitle}\"";
        var bgAttr = string.IsNullOrEmpty(_backgroundColor) ? "" : $" BackgroundColor=\"{_backgroundColor}\"";
        var colorAttr = string.IsNullOrEmpty(_color) ? "" : $" Color=\"{_color}\"";
        var fillAttr = string.IsNullOrEmpty(_fill) ? "" : $" Fill=\"{_fill}\"";
        var widthAttr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        var heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        // Disabled and Loading appear only when true, so their false state produces no attribute.
        var disAttr = _disabled ? " Disabled=\"true\"" : "";
        var loadAttr = _loading ? " Loading=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed here and does not depend on the order of the edits. The tag
        // is self-closing, so the child content wrapped by the preview badges does not appear in
        // the code.
        _currentCode = $"<SxBadge{contentAttr}{showAttr}{appAttr}{circAttr}{dismissIconAttr}{dismissTitleAttr}{bgAttr}{colorAttr}{fillAttr}{widthAttr}{heightAttr}{disAttr}{loadAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}

/*
 * Builds a demo page for the SxAnchor link component, pairing a live, editable anchor with fixed
 * example scenarios. Private fields hold the current value of every anchor parameter.
 * OnInitialized shows those values as grouped inspector properties, and HandleUpdate writes edits
 * back into the fields. UpdateSnippets then rebuilds the generated markup text. BuildRenderTree
 * passes the fields, the snippets and the RenderBlazor and RenderShowcase fragments to
 * SxComponentPlayground, so a re-render after each update shows the new preview and code together.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Served at this route. Everything on the page comes from the hand-written BuildRenderTree below
/// rather than from a markup template.
/// </summary>
[Route("/components/SxAnchor")]
public class SxAnchorPage : ComponentBase
{
    /// <summary>
    /// Editable anchor state. These initial values seed both the inspector defaults and the first
    /// generated snippet, and HandleUpdate overwrites them one property id at a time.
    /// </summary>
    private string _text = "访问官网";
    private string _href = "https://www.fluentui-blazor.net";
    private string _target = "_blank";
    private string _download = "";
    private string _rel = "noopener";
    private string _hreflang = "";
    private string _ping = "";
    private string _referrerPolicy = "";
    private string _type = "";
    private string _ariaLabel = "";
    private bool _stopPropagation = false;
    /// <summary>
    /// Left unassigned, so it starts as the enum's default value. UpdateSnippets and the
    /// inspector's initial Value both print that member's name.
    /// </summary>
    private ButtonAppearance _appearance;
    private string _iconStart = "link";
    private string _iconEnd = "";
    private IconStyle _iconStyle = IconStyle.Regular;
    private bool _disabled = false;
    private bool _loading = false;

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Null means no tab index was chosen, and UpdateSnippets then leaves the TabIndex attribute
    /// out. The inspector cannot show null, so it displays 0 instead.
    /// </summary>
    private int? _tabIndex = null;
    private string _accessKey = "";

    /// <summary>
    /// Inspector layout handed to the playground. It is filled once in OnInitialized, and each
    /// item's Id must match a case label in HandleUpdate for an edit to take effect.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Language tag for the generated code, passed as CodeLanguage. Nothing on this page changes
    /// it.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// The three snippets below are recomputed by UpdateSnippets and only read during rendering.
    /// They must be current before BuildRenderTree runs.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Renders two stacked sections: a header with the title and description, then a filling
    /// section that hosts the playground. Sequence numbers are fixed literals and are unique within
    /// each builder or fragment, so the diffing stays stable across re-renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Child content is passed as a RenderFragment lambda. The nested builder (header, box,
        // heading) restarts nothing and keeps counting sequence numbers from the parent's range.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(4);
            header.AddComponentParameter(5, "PaddingSize", ControlSize.Xs);
            header.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(heading => heading.AddMarkupContent(10, "SxAnchor (超链接)")));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(description => description.AddMarkupContent(14, "用于导航的超链接组件，支持图标与多种视觉风格。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        __builder.CloseComponent();

        // Second section. Fill and the None gutter and padding let the playground take the
        // remaining page space without extra insets.
        __builder.OpenComponent<SxSection>(15);
        __builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(17, "Fill", true);
        __builder.AddAttribute(18, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(19);
            section.AddComponentParameter(20, "Fill", true);
            section.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(22, "EnableSafeArea", false);
            section.AddAttribute(23, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(24);
                box.AddComponentParameter(25, "ComponentName", "SxAnchor");
                // The fragment properties are passed as delegates rather than rendered output. The
                // playground calls them later, and they read the fields at that moment.
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // Plain string values are captured at render time. An edit shows up here only
                // because HandleUpdate calls UpdateSnippets before the re-render.
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Binding the callback with this as receiver makes Blazor re-render the page after
                // HandleUpdate returns. Without it the preview and code would not refresh after an
                // edit.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds the inspector model from the current field
    /// values and then generates the initial snippets.
    /// </summary>
    protected override void OnInitialized()
    {
        // Five groups of items. Each Id string is the key that HandleUpdate switches on, and the
        // Type picks the editor kind (String, Select, Boolean, Number).
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "基础配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "text", Label = "链接文字", Type = PropertyType.String, Value = _text },
                    new PropertyItem { Id = "href", Label = "链接地址 (Href)", Type = PropertyType.String, Value = _href },
                    new PropertyItem { Id = "target", Label = "目标窗口 (Target)", Type = PropertyType.String, Value = _target },
                    new PropertyItem { Id = "appearance", Label = "风格 (Appearance)", Type = PropertyType.Select, Value = _appearance.ToString(), Options = System.Enum.GetNames<ButtonAppearance>().ToList() }
                }
            },
            new PropertyResultGroup
            {
                Title = "图标与状态",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "iconStart", Label = "前置图标", Type = PropertyType.String, Value = _iconStart },
                    new PropertyItem { Id = "iconEnd", Label = "后置图标", Type = PropertyType.String, Value = _iconEnd },
                    new PropertyItem { Id = "iconStyle", Label = "图标风格 (IconStyle)", Type = PropertyType.Select, Value = _iconStyle.ToString(), Options = System.Enum.GetNames<IconStyle>().ToList() },
                    new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Boolean, Value = _disabled },
                    new PropertyItem { Id = "loading", Label = "加载 (Loading)", Type = PropertyType.Boolean, Value = _loading }
                }
            },
            new PropertyResultGroup
            {
                Title = "链接属性",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "download", Label = "下载 (Download)", Type = PropertyType.String, Value = _download },
                    new PropertyItem { Id = "rel", Label = "关系 (Rel)", Type = PropertyType.String, Value = _rel },
                    new PropertyItem { Id = "hreflang", Label = "语言 (Hreflang)", Type = PropertyType.String, Value = _hreflang },
                    new PropertyItem { Id = "ping", Label = "Ping", Type = PropertyType.String, Value = _ping },
                    new PropertyItem { Id = "referrerPolicy", Label = "ReferrerPolicy", Type = PropertyType.String, Value = _referrerPolicy },
                    new PropertyItem { Id = "type", Label = "Type", Type = PropertyType.String, Value = _type }
                }
            },
            new PropertyResultGroup
            {
                Title = "无障碍与交互",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "ariaLabel", Label = "AriaLabel", Type = PropertyType.String, Value = _ariaLabel },
                    new PropertyItem { Id = "stopPropagation", Label = "阻止冒泡 (StopPropagation)", Type = PropertyType.Boolean, Value = _stopPropagation }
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
                    new PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = PropertyType.Number, Value = _tabIndex ?? 0 },
                    new PropertyItem { Id = "accessKey", Label = "AccessKey", Type = PropertyType.String, Value = _accessKey },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    new PropertyItem { Id = "onClick", Label = "OnClick (Event)", Type = PropertyType.String, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." }
                }
            }
        };

        // Must come after the fields are set and before the first render, otherwise CurrentCode
        // would start as an empty string.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit. Ids with no case, such as the read-only additionalAttributes and
    /// onClick items, fall through without changing state, but the snippets are still regenerated.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Null values become empty strings. Downstream, UpdateSnippets treats an empty string
            // as "omit this attribute".
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "href": _href = args.Value?.ToString() ?? ""; break;
            case "target": _target = args.Value?.ToString() ?? ""; break;
            // Enum.Parse needs an exact member name (case-sensitive) and throws ArgumentException
            // for any other text. Only a null value falls back to the literal name given here.
            case "appearance": _appearance = System.Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
            case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
            case "iconEnd": _iconEnd = args.Value?.ToString() ?? ""; break;
            case "iconStyle": _iconStyle = System.Enum.Parse<IconStyle>(args.Value?.ToString() ?? "Regular"); break;
            // Unboxing cast: the value must be a boxed bool, otherwise InvalidCastException is
            // thrown. Null maps to false.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "loading": _loading = (bool)(args.Value ?? false); break;
            case "download": _download = args.Value?.ToString() ?? ""; break;
            case "rel": _rel = args.Value?.ToString() ?? ""; break;
            case "hreflang": _hreflang = args.Value?.ToString() ?? ""; break;
            case "ping": _ping = args.Value?.ToString() ?? ""; break;
            case "referrerPolicy": _referrerPolicy = args.Value?.ToString() ?? ""; break;
            case "type": _type = args.Value?.ToString() ?? ""; break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            case "stopPropagation": _stopPropagation = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 accepts a boxed number or a numeric string and returns 0 for null.
            // After any edit the field therefore holds a value, so the TabIndex attribute appears
            // in the code from then on, even for 0.
            case "tabIndex": _tabIndex = System.Convert.ToInt32(args.Value); break;
            case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview of the anchor, with one attribute per field. It is a property, so each read
    /// builds a new lambda that sees the latest field values.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxAnchor>(0);
        __builder.AddAttribute(1, "Href", _href);
        __builder.AddAttribute(2, "Target", _target);
        __builder.AddAttribute(3, "Appearance", _appearance);
        __builder.AddAttribute(4, "Disabled", _disabled);
        __builder.AddAttribute(5, "Loading", _loading);
        __builder.AddAttribute(6, "IconStart", _iconStart);
        __builder.AddAttribute(7, "IconEnd", _iconEnd);
        __builder.AddAttribute(8, "IconStyle", _iconStyle);
        __builder.AddAttribute(9, "Download", _download);
        __builder.AddAttribute(10, "Rel", _rel);
        __builder.AddAttribute(11, "Hreflang", _hreflang);
        __builder.AddAttribute(12, "Ping", _ping);
        __builder.AddAttribute(13, "ReferrerPolicy", _referrerPolicy);
        __builder.AddAttribute(14, "Type", _type);
        __builder.AddAttribute(15, "AriaLabel", _ariaLabel);
        __builder.AddAttribute(16, "StopPropagation", _stopPropagation);
        __builder.AddAttribute(17, "Id", _id);
        __builder.AddAttribute(18, "Class", _class);
        __builder.AddAttribute(19, "Style", _style);
        __builder.AddAttribute(20, "Title", _title);
        // Passed as the nullable int itself, so null is handed on to the anchor unchanged.
        __builder.AddAttribute(21, "TabIndex", _tabIndex);
        __builder.AddAttribute(22, "AccessKey", _accessKey);
        // AddContent writes the link text as encoded text, not markup. Any angle brackets typed in
        // the inspector display literally.
        __builder.AddAttribute(23, "ChildContent", (RenderFragment)(content => content.AddContent(24, _text)));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Scenario gallery with two tabs, Blazor and HTML. Each tab holds three WorkbenchScenarioGroup
    /// entries that pair a rendered effect with the code string that produces it.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Md);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.LineEmphasis);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(7);
                // Distinct panel Ids tell the two tab panels apart inside SxTabs.
                tabs.AddComponentParameter(8, "Id", "blazor-group");
                tabs.AddComponentParameter(9, "Label", "Blazor");
                tabs.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(11, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(12);
                    panel.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(14, "Gap", ControlSize.Sm);
                    panel.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(16, "ChildContent", (RenderFragment)(groups =>
                    {
                        groups.OpenComponent<WorkbenchScenarioGroup>(17);
                        groups.AddComponentParameter(18, "Title", "基础使用场景");
                        // Effect and Code must describe the same anchors. Each effect fragment
                        // below is written by hand to match its _blazor…Code string.
                        groups.AddComponentParameter(19, "Effect", RenderBlazorBasicEffect);
                        groups.AddComponentParameter(20, "Code", _blazorBasicCode);
                        groups.AddComponentParameter(21, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(22);
                        groups.AddComponentParameter(23, "Title", "状态与异常场景");
                        groups.AddComponentParameter(24, "Effect", RenderBlazorStateEffect);
                        groups.AddComponentParameter(25, "Code", _blazorStateCode);
                        groups.AddComponentParameter(26, "Language", "razor");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(27);
                        groups.AddComponentParameter(28, "Title", "组合与高级场景");
                        groups.AddComponentParameter(29, "Effect", RenderBlazorAdvancedEffect);
                        groups.AddComponentParameter(30, "Code", _blazorAdvancedCode);
                        groups.AddComponentParameter(31, "Language", "razor");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(32);
                tabs.AddComponentParameter(33, "Id", "html-group");
                tabs.AddComponentParameter(34, "Label", "HTML");
                tabs.AddComponentParameter(35, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(36, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(37);
                    panel.AddComponentParameter(38, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(39, "Gap", ControlSize.Sm);
                    panel.AddComponentParameter(40, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(41, "ChildContent", (RenderFragment)(groups =>
                    {
                        groups.OpenComponent<WorkbenchScenarioGroup>(42);
                        groups.AddComponentParameter(43, "Title", "基础使用场景");
                        // The HTML tab reuses each _html…Code string twice: once as raw markup
                        // inside the effect fragment and once as the displayed code.
                        groups.AddComponentParameter(44, "Effect", RenderHtmlBasicEffect);
                        groups.AddComponentParameter(45, "Code", _htmlBasicCode);
                        groups.AddComponentParameter(46, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(47);
                        groups.AddComponentParameter(48, "Title", "状态与异常场景");
                        groups.AddComponentParameter(49, "Effect", RenderHtmlStateEffect);
                        groups.AddComponentParameter(50, "Code", _htmlStateCode);
                        groups.AddComponentParameter(51, "Language", "html");
                        groups.CloseComponent();
                        groups.OpenComponent<WorkbenchScenarioGroup>(52);
                        groups.AddComponentParameter(53, "Title", "组合与高级场景");
                        groups.AddComponentParameter(54, "Effect", RenderHtmlAdvancedEffect);
                        groups.AddComponentParameter(55, "Code", _htmlAdvancedCode);
                        groups.AddComponentParameter(56, "Language", "html");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Four anchors laid out in a wrapping horizontal row. The matching code string shows only the
    /// first two.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(2, "Wrap", true);
        __builder.AddComponentParameter(3, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxAnchor>(5);
            stack.AddComponentParameter(6, "Href", "https://www.fluentui-blazor.net");
            // Literal text passed as markup content. The English-labelled anchors below use
            // AddContent instead, which renders the same for plain text.
            stack.AddAttribute(7, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(8, "基础链接")));
            stack.CloseComponent();
            stack.OpenComponent<SxAnchor>(9);
            stack.AddComponentParameter(10, "Href", "#");
            stack.AddComponentParameter(11, "Appearance", ButtonAppearance.Accent);
            stack.AddAttribute(12, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(13, "强调链接")));
            stack.CloseComponent();
            stack.OpenComponent<SxAnchor>(14);
            stack.AddComponentParameter(15, "Href", "#");
            stack.AddComponentParameter(16, "Appearance", ButtonAppearance.Outline);
            stack.AddAttribute(17, "ChildContent", (RenderFragment)(content => content.AddContent(18, "Outline")));
            stack.CloseComponent();
            stack.OpenComponent<SxAnchor>(19);
            stack.AddComponentParameter(20, "Href", "#");
            stack.AddComponentParameter(21, "Appearance", ButtonAppearance.Stealth);
            stack.AddAttribute(22, "ChildContent", (RenderFragment)(content => content.AddContent(23, "Stealth")));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Anchors forced into the Disabled and Loading states, to show how they look next to the basic
    /// ones.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(2, "Wrap", true);
        __builder.AddComponentParameter(3, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxAnchor>(5);
            stack.AddComponentParameter(6, "Href", "#");
            stack.AddComponentParameter(7, "Disabled", true);
            stack.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(9, "禁用链接")));
            stack.CloseComponent();
            stack.OpenComponent<SxAnchor>(10);
            stack.AddComponentParameter(11, "Href", "#");
            stack.AddComponentParameter(12, "Loading", true);
            stack.AddAttribute(13, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(14, "加载状态")));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Anchors with a leading or trailing icon. The second also combines an icon with the Accent
    /// appearance.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(2, "Wrap", true);
        __builder.AddComponentParameter(3, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxAnchor>(5);
            stack.AddComponentParameter(6, "Href", "#");
            stack.AddComponentParameter(7, "IconStart", "home");
            stack.AddAttribute(8, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(9, "首页")));
            stack.CloseComponent();
            stack.OpenComponent<SxAnchor>(10);
            stack.AddComponentParameter(11, "Href", "#");
            stack.AddComponentParameter(12, "IconEnd", "arrow-right");
            stack.AddComponentParameter(13, "Appearance", ButtonAppearance.Accent);
            stack.AddAttribute(14, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(15, "了解更多")));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each string begins with a newline, and Trim removes it, so the displayed code starts
    /// directly with the first tag.
    /// </summary>
    private readonly string _blazorBasicCode =
        "\n<SxAnchor Href=\"https://www.fluentui-blazor.net\">基础链接</SxAnchor>\n<SxAnchor Href=\"#\" Appearance=\"ButtonAppearance.Accent\">强调链接</SxAnchor>".Trim();

    private readonly string _blazorStateCode =
        "\n<SxAnchor Href=\"#\" Disabled=\"true\">禁用链接</SxAnchor>\n<SxAnchor Href=\"#\" Loading=\"true\">加载状态</SxAnchor>".Trim();

    private readonly string _blazorAdvancedCode =
        "\n<SxAnchor Href=\"#\" IconStart=\"home\">首页</SxAnchor>\n<SxAnchor Href=\"#\" IconEnd=\"arrow-right\" Appearance=\"ButtonAppearance.Accent\">了解更多</SxAnchor>".Trim();

    /// <summary>
    /// HTML counterparts use lowercase element and attribute names. Boolean states are written as
    /// bare attributes (disabled, loading) instead of ="true".
    /// </summary>
    private readonly string _htmlBasicCode =
        "\n<sx-anchor href=\"https://www.fluentui-blazor.net\">基础链接</sx-anchor>\n<sx-anchor href=\"#\" appearance=\"accent\">强调链接</sx-anchor>".Trim();

    private readonly string _htmlStateCode =
        "\n<sx-anchor href=\"#\" disabled>禁用链接</sx-anchor>\n<sx-anchor href=\"#\" loading>加载状态</sx-anchor>".Trim();

    private readonly string _htmlAdvancedCode =
        "\n<sx-anchor href=\"#\" icon-start=\"home\">首页</sx-anchor>\n<sx-anchor href=\"#\" icon-end=\"arrow-right\" appearance=\"accent\">了解更多</sx-anchor>".Trim();

    /// <summary>
    /// Casting to MarkupString inserts the HTML string into the DOM unescaped, so the sx-anchor
    /// tags are rendered as elements, not shown as text.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack => stack.AddContent(4, (MarkupString)_htmlBasicCode)));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack => stack.AddContent(4, (MarkupString)_htmlStateCode)));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Xxs);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack => stack.AddContent(4, (MarkupString)_htmlAdvancedCode)));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Regenerates the three snippet fields from the current state. Called from OnInitialized and
    /// at the end of every HandleUpdate.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews do not depend on the edited state. Only CurrentCode changes
        // with the inspector.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        
        // Each fragment is either empty or starts with a space. That lets the fragments be joined
        // directly into the tag without doubled or missing separators.
        string iconStartAttr = string.IsNullOrEmpty(_iconStart) ? "" : $" IconStart=\"{_iconStart}\"";
        string iconEndAttr = string.IsNullOrEmpty(_iconEnd) ? "" : $" IconEnd=\"{_iconEnd}\"";
        // IconStyle is always written, even at its starting value, because an enum field has no
        // "unset" state.
        string iconStyleAttr = $" IconStyle=\"IconStyle.{_iconStyle}\"";
        string hrefAttr = string.IsNullOrEmpty(_href) ? "" : $" Href=\"{_href}\"";
        string targetAttr = string.IsNullOrEmpty(_target) ? "" : $" Target=\"{_target}\"";
        string downloadAttr = string.IsNullOrEmpty(_download) ? "" : $" Download=\"{_download}\"";
        string relAttr = string.IsNullOrEmpty(_rel) ? "" : $" Rel=\"{_rel}\"";
        string hreflangAttr = string.IsNullOrEmpty(_hreflang) ? "" : $" Hreflang=\"{_hreflang}\"";
        string pingAttr = string.IsNullOrEmpty(_ping) ? "" : $" Ping=\"{_ping}\"";
        string referrerAttr = string.IsNullOrEmpty(_referrerPolicy) ? "" : $" ReferrerPolicy=\"{_referrerPolicy}\"";
        string typeAttr = string.IsNullOrEmpty(_type) ? "" : $" Type=\"{_type}\"";
        string ariaAttr = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        // Boolean attributes appear only when true. False is the state that is left out.
        string stopPropAttr = _stopPropagation ? " StopPropagation=\"true\"" : "";
        string disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        string loadingAttr = _loading ? " Loading=\"true\"" : "";

        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // Checks HasValue rather than the number itself, so an explicit 0 is written as
        // TabIndex="0".
        string tabIdxAttr = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
        string accessKeyAttr = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";

        // Attributes are emitted in a fixed order, with Appearance always first. With the starting
        // fields (Href set, Target _blank, Rel noopener, IconStart link, Regular style, other
        // strings empty, flags false, no tab index) the result reads <SxAnchor
        // Appearance="ButtonAppearance.{default}" Href="…" Target="_blank" Rel="noopener"
        // IconStart="link" IconStyle="IconStyle.Regular">, then a line holding the link text
        // indented by four spaces, then </SxAnchor>.
        string htmlCode = $"<SxAnchor Appearance=\"ButtonAppearance.{_appearance}\"{hrefAttr}{targetAttr}{downloadAttr}{relAttr}{hreflangAttr}{pingAttr}{referrerAttr}{typeAttr}{ariaAttr}{iconStartAttr}{iconEndAttr}{iconStyleAttr}{disabledAttr}{loadingAttr}{stopPropAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}{tabIdxAttr}{accessKeyAttr}>\n    {_text}\n</SxAnchor>";

        // Field values are inserted verbatim, with no escaping, so a quote typed into the
        // inspector appears as-is inside the generated attribute.
        _currentCode = htmlCode;
    }
}

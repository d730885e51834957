/*
 * Builds a documentation page that shows a hyperlink component three ways: a fixed set of usage
 * examples with their source, a live preview driven by private fields, and a generated markup
 * snippet that mirrors those fields. OnInitialized seeds the property inspector from the field
 * defaults and builds the first snippet. Each inspector edit arrives in HandleUpdate, which writes
 * one field and then rebuilds the snippet. The next render hands the fresh strings to the
 * playground, and the live preview reads the fields directly. The live preview and the snippet
 * stay in step only because both read the same fields and UpdateSnippets runs after every change.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxAnchor")]
public class AnchorPage : ComponentBase
{
    /// <summary>
    /// These defaults feed both the inspector's initial values in OnInitialized and the first
    /// snippet, so changing one here changes both. An empty string means unset: UpdateSnippets
    /// leaves that attribute out of the snippet, while RenderBlazor still passes it to the preview.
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

    private ButtonAppearance _appearance = ButtonAppearance.Neutral;
    private bool _disabled = false;
    private bool _loading = false;
    private string _iconStart = "link";
    private string _iconEnd = "";
    private IconStyle _iconStyle = IconStyle.Regular;

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Null means no tab index has been chosen yet. The inspector shows it as 0, and the snippet
    /// leaves TabIndex out until the first edit of that property.
    /// </summary>
    private int? _tabIndex = null;
    private string _accessKey = "";

    /// <summary>
    /// Rebuilt only in OnInitialized. The page holds the list, and the playground gets the same
    /// instance on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    /// <summary>
    /// These three strings are produced by UpdateSnippets and are only passed on at render time.
    /// Assigning them without a render, or rendering without UpdateSnippets, leaves the playground
    /// showing stale text.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// This is the source shown beside the default example. The raw literal begins with a blank
    /// line, and Trim removes it along with the trailing whitespace. It lists the same four anchors
    /// that RenderDefault builds by hand, so the two must be edited together.
    /// </summary>
    private readonly string _defaultCode = """

                                           <SxAnchor Href="https://www.fluentui-blazor.net">基础链接</SxAnchor>
                                           <SxAnchor Href="#" Appearance="ButtonAppearance.Accent">强调链接</SxAnchor>
                                           <SxAnchor Href="#" Appearance="ButtonAppearance.Outline">Outline</SxAnchor>
                                           <SxAnchor Href="#" Appearance="ButtonAppearance.Stealth">Stealth</SxAnchor>
                                           """.Trim();

    /// <summary>
    /// The sequence numbers are fixed literals so the render tree diff can match frames between
    /// renders. Snippet strings and fragments are passed as parameters on each render, which is how
    /// inspector edits reach the playground.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxAnchor (超链接)");
        builder.AddComponentParameter(2, "Description", "用于导航的超链接组件，支持图标与多种视觉风格。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(builder2 =>
        {
            builder2.OpenComponent<SxPageBox>(8);
            builder2.AddComponentParameter(9, "Fill", true);
            builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            builder2.AddComponentParameter(11, "EnableSafeArea", false);
            builder2.AddAttribute(12, "ChildContent", (RenderFragment)(builder3 =>
            {
                builder3.OpenComponent<SxComponentPlayground>(13);
                builder3.AddComponentParameter(14, "ComponentName", "SxAnchor");
                builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this
                // component after HandleUpdate returns, so the updated fields and snippets flow
                // back into the playground without an explicit StateHasChanged.
                builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                builder3.CloseComponent();
            }));
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each property Id must match a case label in HandleUpdate, or edits to it change nothing.
        // The Select options come from Enum.GetNames, so any chosen value is a valid member name
        // that Enum.Parse in HandleUpdate accepts.
        _inspectorGroups = new()
        {
            new()
            {
                Title = "基础配置",
                Properties = new()
                {
                    new() { Id = "text", Label = "链接文字", Type = SxPropertyInspector.PropertyType.Text, Value = _text },
                    new() { Id = "href", Label = "链接地址 (Href)", Type = SxPropertyInspector.PropertyType.Text, Value = _href },
                    new() { Id = "target", Label = "目标窗口 (Target)", Type = SxPropertyInspector.PropertyType.Text, Value = _target },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = [.. Enum.GetNames<ButtonAppearance>()] },
                }
            },
            new()
            {
                Title = "图标与状态",
                Properties = new()
                {
                    new() { Id = "iconStart", Label = "前置图标", Type = SxPropertyInspector.PropertyType.Text, Value = _iconStart },
                    new() { Id = "iconEnd", Label = "后置图标", Type = SxPropertyInspector.PropertyType.Text, Value = _iconEnd },
                    new() { Id = "iconStyle", Label = "图标风格 (IconStyle)", Type = SxPropertyInspector.PropertyType.Select, Value = _iconStyle.ToString(), Options = [.. Enum.GetNames<IconStyle>()] },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Switch, Value = _disabled },
                    new() { Id = "loading", Label = "加载 (Loading)", Type = SxPropertyInspector.PropertyType.Switch, Value = _loading },
                }
            },
            new()
            {
                Title = "链接属性",
                Properties = new()
                {
                    new() { Id = "download", Label = "下载 (Download)", Type = SxPropertyInspector.PropertyType.Text, Value = _download },
                    new() { Id = "rel", Label = "关系 (Rel)", Type = SxPropertyInspector.PropertyType.Text, Value = _rel },
                    new() { Id = "hreflang", Label = "语言 (Hreflang)", Type = SxPropertyInspector.PropertyType.Text, Value = _hreflang },
                    new() { Id = "ping", Label = "Ping", Type = SxPropertyInspector.PropertyType.Text, Value = _ping },
                    new() { Id = "referrerPolicy", Label = "ReferrerPolicy", Type = SxPropertyInspector.PropertyType.Text, Value = _referrerPolicy },
                    new() { Id = "type", Label = "Type", Type = SxPropertyInspector.PropertyType.Text, Value = _type },
                }
            },
            new()
            {
                Title = "无障碍与交互",
                Properties = new()
                {
                    new() { Id = "ariaLabel", Label = "AriaLabel", Type = SxPropertyInspector.PropertyType.Text, Value = _ariaLabel },
                    new() { Id = "stopPropagation", Label = "阻止冒泡 (StopPropagation)", Type = SxPropertyInspector.PropertyType.Switch, Value = _stopPropagation },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _tabIndex ?? 0 },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.Text, Value = _accessKey },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    new() { Id = "onClick", Label = "OnClick (Event)", Type = SxPropertyInspector.PropertyType.Text, Value = "EventCallback", IsReadOnly = true, Hint = "Event callbacks are not editable in inspector." },
                }
            },
        };
        // Fills the snippet fields before the first render; without this call the playground would
        // first show empty code.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit onto one field by Id, then regenerates the snippet. Text values turn
    /// null into an empty string, which later drops that attribute from the snippet. Switch values
    /// are unboxed, so the inspector must send a boxed bool. The read-only entries,
    /// additionalAttributes and onClick, match no case; the snippet is still rebuilt, with nothing
    /// changed.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "href": _href = args.Value?.ToString() ?? ""; break;
            case "target": _target = args.Value?.ToString() ?? ""; break;
            // The null fallbacks are the same members as the field defaults, so a cleared select
            // falls back to the initial appearance and icon style.
            case "appearance": _appearance = Enum.Parse<ButtonAppearance>(args.Value?.ToString() ?? "Neutral"); break;
            case "iconStart": _iconStart = args.Value?.ToString() ?? ""; break;
            case "iconEnd": _iconEnd = args.Value?.ToString() ?? ""; break;
            case "iconStyle": _iconStyle = Enum.Parse<IconStyle>(args.Value?.ToString() ?? "Regular"); break;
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
            // Convert.ToInt32 returns 0 for null, so after any edit here the field is never null
            // again, and the snippet then always carries TabIndex, even "0".
            case "tabIndex": _tabIndex = Convert.ToInt32(args.Value); break;
            case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview from the current fields on every render, so it needs no call to
    /// UpdateSnippets. Unlike the snippet, it passes empty strings and a null TabIndex as real
    /// parameter values and leaves the component to treat them as it does.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddAttribute(1, "ContentMode", ArtboardContentMode.Default);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(b2 =>
        {
            b2.OpenComponent<SxAnchor>(3);
            b2.AddAttribute(4, "Href", _href);
            b2.AddAttribute(5, "Target", _target);
            b2.AddAttribute(6, "Appearance", _appearance);
            b2.AddAttribute(7, "Disabled", _disabled);
            b2.AddAttribute(8, "Loading", _loading);
            b2.AddAttribute(9, "IconStart", _iconStart);
            b2.AddAttribute(10, "IconEnd", _iconEnd);
            b2.AddAttribute(11, "IconStyle", _iconStyle);
            b2.AddAttribute(12, "Download", _download);
            b2.AddAttribute(13, "Rel", _rel);
            b2.AddAttribute(14, "Hreflang", _hreflang);
            b2.AddAttribute(15, "Ping", _ping);
            b2.AddAttribute(16, "ReferrerPolicy", _referrerPolicy);
            b2.AddAttribute(17, "Type", _type);
            b2.AddAttribute(18, "AriaLabel", _ariaLabel);
            b2.AddAttribute(19, "StopPropagation", _stopPropagation);
            b2.AddAttribute(20, "Id", _id);
            b2.AddAttribute(21, "Class", _class);
            b2.AddAttribute(22, "Style", _style);
            b2.AddAttribute(23, "Title", _title);
            b2.AddAttribute(24, "TabIndex", _tabIndex);
            b2.AddAttribute(25, "AccessKey", _accessKey);
            // The link text goes in as child content through AddContent, so it is rendered as
            // text, not markup.
            b2.AddAttribute(26, "ChildContent", (RenderFragment)(b3 => b3.AddContent(27, _text)));
            b2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Shows the fixed usage examples. Each scenario pairs a live effect fragment with its source
    /// string, here RenderDefault and _defaultCode.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(23);
        builder.AddComponentParameter(24, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(25, "Gap", ControlSize.Large);
        builder.AddAttribute(26, "ChildContent", (RenderFragment)(builder2 =>
        {
            builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(27);
            builder2.AddComponentParameter(28, "Title", "默认用法");
            builder2.AddComponentParameter(29, "Effect", RenderDefault);
            builder2.AddComponentParameter(30, "Code", _defaultCode);
            builder2.AddComponentParameter(31, "Language", "razor");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the default example by hand: four anchors in a wrapping horizontal stack, separated
    /// by whitespace markup, matching the entries in _defaultCode one for one.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxStack>(32);
        builder.AddComponentParameter(33, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(34, "Wrap", true);
        builder.AddComponentParameter(35, "Gap", ControlSize.Medium);
        builder.AddAttribute(36, "ChildContent", (RenderFragment)(builder2 =>
        {
            builder2.OpenComponent<SxAnchor>(37);
            builder2.AddComponentParameter(38, "Href", "https://www.fluentui-blazor.net");
            builder2.AddAttribute(39, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(40, "基础链接")));
            builder2.CloseComponent();
            builder2.AddMarkupContent(41, "\n            ");
            builder2.OpenComponent<SxAnchor>(42);
            builder2.AddComponentParameter(43, "Href", "#");
            builder2.AddComponentParameter(44, "Appearance", ButtonAppearance.Accent);
            builder2.AddAttribute(45, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(46, "强调链接")));
            builder2.CloseComponent();
            builder2.AddMarkupContent(47, "\n            ");
            builder2.OpenComponent<SxAnchor>(48);
            builder2.AddComponentParameter(49, "Href", "#");
            builder2.AddComponentParameter(50, "Appearance", ButtonAppearance.Outline);
            builder2.AddAttribute(51, "ChildContent", (RenderFragment)(b => b.AddContent(52, "Outline")));
            builder2.CloseComponent();
            builder2.AddMarkupContent(53, "\n            ");
            builder2.OpenComponent<SxAnchor>(54);
            builder2.AddComponentParameter(55, "Href", "#");
            builder2.AddComponentParameter(56, "Appearance", ButtonAppearance.Stealth);
            builder2.AddAttribute(57, "ChildContent", (RenderFragment)(b => b.AddContent(58, "Stealth")));
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the code snippet from the fields. Each optional attribute becomes either an empty
    /// string or a fragment with a leading space, so concatenating them gives single spaces between
    /// attributes. Appearance and IconStyle are always written because their enums have no unset
    /// state.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed placeholder texts that do not depend on any
        // field.
        _htmlSnippet = "<!-- HTML preview not available for SxAnchor -->";
        _configSnippet = "No additional config preview.";

        var iconStart = string.IsNullOrEmpty(_iconStart) ? "" : $" IconStart=\"{_iconStart}\"";
        var iconEnd = string.IsNullOrEmpty(_iconEnd) ? "" : $" IconEnd=\"{_iconEnd}\"";
        var iconStyle = $" IconStyle=\"IconStyle.{_iconStyle}\"";

        var href = string.IsNullOrEmpty(_href) ? "" : $" Href=\"{_href}\"";
        var target = string.IsNullOrEmpty(_target) ? "" : $" Target=\"{_target}\"";
        var download = string.IsNullOrEmpty(_download) ? "" : $" Download=\"{_download}\"";
        var rel = string.IsNullOrEmpty(_rel) ? "" : $" Rel=\"{_rel}\"";
        var hreflang = string.IsNullOrEmpty(_hreflang) ? "" : $" Hreflang=\"{_hreflang}\"";
        var ping = string.IsNullOrEmpty(_ping) ? "" : $" Ping=\"{_ping}\"";
        var referrerPolicy = string.IsNullOrEmpty(_referrerPolicy) ? "" : $" ReferrerPolicy=\"{_referrerPolicy}\"";
        var type = string.IsNullOrEmpty(_type) ? "" : $" Type=\"{_type}\"";
        var ariaLabel = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        // Boolean attributes are written only when true, because false needs no attribute in the
        // snippet.
        var stopPropagation = _stopPropagation ? " StopPropagation=\"true\"" : "";

        var disabled = _disabled ? " Disabled=\"true\"" : "";
        var loading = _loading ? " Loading=\"true\"" : "";

        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var ttl = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // This tests HasValue rather than the number, so a tab index of 0 set through the
        // inspector still appears, while the initial null leaves it out.
        var idx = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
        var ack = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";

        // Attribute order here is fixed and differs from the inspector's order. With the defaults,
        // the output begins with Appearance="ButtonAppearance.Neutral", then the Href value,
        // Target="_blank" and Rel="noopener", followed by IconStart="link" and
        // IconStyle="IconStyle.Regular", with no TabIndex. The link text then sits on its own
        // line, indented four spaces, before the closing tag.
        _currentCode = $"<SxAnchor Appearance=\"ButtonAppearance.{_appearance}\"{href}{target}{download}{rel}{hreflang}{ping}{referrerPolicy}{type}{ariaLabel}{iconStart}{iconEnd}{iconStyle}{disabled}{loading}{stopPropagation}{id}{cls}{style}{ttl}{idx}{ack}>\n    {_text}\n</SxAnchor>";
    }
}

/*
 * Serves a workbench page for the teaching bubble component, with a title banner above a
 * playground that offers a live preview, fixed example scenarios and a property inspector.
 * OnInitialized seeds the inspector groups from the private state fields and then builds the first
 * code snippet. Edits from the inspector arrive through HandleUpdate, which writes the matching
 * field and rebuilds the snippet. The live preview and the snippet both read those same fields on
 * the next render. Dismissing the live bubble goes through HandleDismiss, which clears visibility
 * in both the field and its inspector entry.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route attribute on this class alone makes it reachable at that path; the page is built
/// entirely in code through BuildRenderTree instead of Razor markup.
/// </summary>
[Route("/components/SxTeachingBubble")]
public class SxTeachingBubblePage : ComponentBase
{
    /// <summary>
    /// Shared state for the live preview, with one field per editable inspector property; these
    /// values are also copied into the inspector items' Value in OnInitialized.
    /// </summary>
    private bool _visible = true;
    private string _headline = "提示标题";
    private string _content = "这里是教学气泡的内容说明。";
    private string _primary = "立即了解";
    private string _secondary = "稍后再说";
    /// <summary>
    /// The inherited base attributes start empty, and UpdateSnippets leaves an empty one out of the
    /// generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Assigned again in OnInitialized; HandleDismiss looks up the "visible" item in this list, so
    /// it must keep that Id.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These three strings are what the playground shows as HTML, config and current code; only
    /// UpdateSnippets rewrites them.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Verbatim strings open with a newline after the @", and Trim drops it so the shown code
    /// starts at the tag.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxTeachingBubble Visible=""true"" Headline=""提示标题""
                  PrimaryButtonText=""立即了解"" SecondaryButtonText=""稍后再说"">
    <SxTypography Variant=""TypographyVariant.Body"">这里是教学气泡内容。</SxTypography>
</SxTeachingBubble>".Trim();

    private readonly string _blazorStateCode = @"
<SxTeachingBubble Visible=""true"" Headline=""提示标题"">
    <SxTypography Variant=""TypographyVariant.Body"">仅展示内容。</SxTypography>
</SxTeachingBubble>".Trim();

    private readonly string _blazorAdvancedCode = @"
<SxTeachingBubble Visible=""true"" Headline=""提示标题""
                  PrimaryButtonText=""立即了解"">
    <Illustration>
        <SxIcon Name=""rocket"" Size=""IconSize.Size32"" />
    </Illustration>
    <SxTypography Variant=""TypographyVariant.Body"">包含插图的气泡。</SxTypography>
</SxTeachingBubble>".Trim();

    /// <summary>
    /// All three HTML variants hold the same placeholder comment, matched by the RenderHtml effects
    /// that only print a notice.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxTeachingBubble -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxTeachingBubble -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxTeachingBubble -->";

    /// <summary>
    /// Sequence numbers passed to the builder are fixed literals, so the diffing stays stable
    /// between renders; if they were reused or computed, frames could be mismatched.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The first section is a static header with the component's name and a one-line
        // description.
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.XSmall);
            section.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title);
                // AddMarkupContent inserts the string as raw markup, which is fine here because
                // the text is a fixed literal.
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxTeachingBubble 教学气泡")));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "用于引导用户、解释新功能或提供操作提示。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();

        // The second section fills the rest of the page and hosts the playground.
        builder.OpenComponent<SxSection>(15);
        builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(17, "Fill", true);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(19);
            section.AddComponentParameter(20, "Fill", true);
            section.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(22, "EnableSafeArea", false);
            section.AddAttribute(23, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(24);
                box.AddComponentParameter(25, "ComponentName", "SxTeachingBubble");
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // These snippet values are read when the page renders, so UpdateSnippets has to
                // run before a render for changes to show.
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Created with this page as receiver, so Blazor re-renders the page after
                // HandleUpdate returns and the new field values reach the preview and the
                // snippets.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render; the items copy the current field values, so the inspector
    /// opens in step with the preview.
    /// </summary>
    protected override void OnInitialized()
    {
        // The Ids in the items below are the keys HandleUpdate switches on; renaming one here
        // without matching it there leaves that property without an effect.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "气泡配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "visible", Label = "是否显示 (Visible)", Type = PropertyType.Bool, Value = _visible },
                    new() { Id = "headline", Label = "标题 (Headline)", Type = PropertyType.String, Value = _headline },
                    new() { Id = "content", Label = "内容 (Body)", Type = PropertyType.String, Value = _content },
                    new() { Id = "primary", Label = "主按钮 (PrimaryButtonText)", Type = PropertyType.String, Value = _primary },
                    new() { Id = "secondary", Label = "次按钮 (SecondaryButtonText)", Type = PropertyType.String, Value = _secondary }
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
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Builds _currentCode from the initial fields, so the code pane is filled on first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit by Id onto one field; an Id with no case, such as the read-only
    /// additionalAttributes, changes nothing, but the snippet is still rebuilt.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value counts as visible; any non-null value is cast straight to bool, so it
            // must already be a bool or the cast throws.
            case "visible": _visible = (bool)(args.Value ?? true); break;
            // String properties fall back to an empty string on null, which UpdateSnippets then
            // treats as an absent attribute.
            case "headline": _headline = args.Value?.ToString() ?? ""; break;
            case "content": _content = args.Value?.ToString() ?? ""; break;
            case "primary": _primary = args.Value?.ToString() ?? ""; break;
            case "secondary": _secondary = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Runs when the live bubble raises OnDismiss and hides it.
    /// </summary>
    private void HandleDismiss()
    {
        _visible = false;
        // The inspector item is updated by hand so the switch shows the bubble as hidden; First
        // throws if no item has Id "visible", which OnInitialized ensures.
        _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "visible").Value = false;
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview built from the current fields, so it follows every inspector edit; each access
    /// to this property creates a fresh fragment.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
        __builder.OpenComponent<SxTeachingBubble>(2);
        __builder.AddComponentParameter(3, "Visible", _visible);
        // Two-way binding for Visible: when the bubble reports a change, only the field is set,
        // and neither the inspector item nor the snippet is touched here.
        __builder.AddComponentParameter(4, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool v) => _visible = v));
        __builder.AddComponentParameter(5, "OnDismiss", EventCallback.Factory.Create(this, HandleDismiss));
        __builder.AddComponentParameter(6, "Headline", _headline);
        __builder.AddComponentParameter(7, "PrimaryButtonText", _primary);
        __builder.AddComponentParameter(8, "SecondaryButtonText", _secondary);
        __builder.AddComponentParameter(9, "Id", _id);
        __builder.AddComponentParameter(10, "Class", _class);
        __builder.AddComponentParameter(11, "Style", _style);
        __builder.AddComponentParameter(12, "Title", _title);
        __builder.AddAttribute(13, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxTypography>(14);
            body.AddComponentParameter(15, "Variant", TypographyVariant.Body);
            // AddContent renders the user-typed body as encoded text, unlike the fixed literals
            // elsewhere that go in through AddMarkupContent.
            body.AddAttribute(16, "ChildContent", (RenderFragment)(text => text.AddContent(17, _content)));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds the showcase as two tabs, Blazor and HTML, each passing its three effect fragments
    /// with their matching code strings and language to RenderScenarioStack.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.Deemphasized);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(7);
                tabs.AddComponentParameter(8, "Id", "blazor-group");
                tabs.AddComponentParameter(9, "Label", "Blazor");
                tabs.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                // The razor language tag goes with the Blazor code strings; the HTML tab below
                // passes "html" for its placeholders.
                tabs.AddAttribute(11, "ChildContent", (RenderFragment)(panel =>
                    RenderScenarioStack(panel,
                        RenderBlazorBasicEffect, _blazorBasicCode,
                        RenderBlazorStateEffect, _blazorStateCode,
                        RenderBlazorAdvancedEffect, _blazorAdvancedCode,
                        "razor")));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(12);
                tabs.AddComponentParameter(13, "Id", "html-group");
                tabs.AddComponentParameter(14, "Label", "HTML");
                tabs.AddComponentParameter(15, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(16, "ChildContent", (RenderFragment)(panel =>
                    RenderScenarioStack(panel,
                        RenderHtmlBasicEffect, _htmlBasicCode,
                        RenderHtmlStateEffect, _htmlStateCode,
                        RenderHtmlAdvancedEffect, _htmlAdvancedCode,
                        "html")));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Static helper that stacks three scenario groups (basic, state, advanced), each pairing a
    /// rendered effect with its source text; the arguments come in effect-then-code pairs, so
    /// swapping them would mismatch the preview and its code.
    /// </summary>
    private static void RenderScenarioStack(RenderTreeBuilder builder,
        RenderFragment basicEffect, string basicCode,
        RenderFragment stateEffect, string stateCode,
        RenderFragment advancedEffect, string advancedCode,
        string language)
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // All three groups share the same language value, so one tab cannot mix code
            // languages.
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "基础使用场景");
            stack.AddComponentParameter(7, "Effect", basicEffect);
            stack.AddComponentParameter(8, "Code", basicCode);
            stack.AddComponentParameter(9, "Language", language);
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "状态与异常场景");
            stack.AddComponentParameter(12, "Effect", stateEffect);
            stack.AddComponentParameter(13, "Code", stateCode);
            stack.AddComponentParameter(14, "Language", language);
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(15);
            stack.AddComponentParameter(16, "Title", "组合与高级场景");
            stack.AddComponentParameter(17, "Effect", advancedEffect);
            stack.AddComponentParameter(18, "Code", advancedCode);
            stack.AddComponentParameter(19, "Language", language);
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Fixed rendering that matches _blazorBasicCode; it ignores the page fields, so inspector
    /// edits do not affect it.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
        __builder.OpenComponent<SxTeachingBubble>(2);
        __builder.AddComponentParameter(3, "Visible", true);
        __builder.AddComponentParameter(4, "Headline", "提示标题");
        __builder.AddComponentParameter(5, "PrimaryButtonText", "立即了解");
        __builder.AddComponentParameter(6, "SecondaryButtonText", "稍后再说");
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxTypography>(8);
            body.AddComponentParameter(9, "Variant", TypographyVariant.Body);
            body.AddAttribute(10, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(11, "这里是教学气泡内容。")));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Matches _blazorStateCode: no button texts are passed, so the bubble shows just a headline
    /// and body.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
        __builder.OpenComponent<SxTeachingBubble>(2);
        __builder.AddComponentParameter(3, "Visible", true);
        __builder.AddComponentParameter(4, "Headline", "提示标题");
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxTypography>(6);
            body.AddComponentParameter(7, "Variant", TypographyVariant.Body);
            body.AddAttribute(8, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(9, "仅展示内容。")));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Matches _blazorAdvancedCode; the icon goes into the Illustration fragment and the text into
    /// ChildContent.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-teaching-bubble-preview");
        __builder.OpenComponent<SxTeachingBubble>(2);
        __builder.AddComponentParameter(3, "Visible", true);
        __builder.AddComponentParameter(4, "Headline", "提示标题");
        __builder.AddComponentParameter(5, "PrimaryButtonText", "立即了解");
        __builder.AddAttribute(6, "Illustration", (RenderFragment)(illustration =>
        {
            illustration.OpenComponent<SxIcon>(7);
            illustration.AddComponentParameter(8, "Name", "rocket");
            illustration.AddComponentParameter(9, "Size", IconSize.Size32);
            illustration.CloseComponent();
        }));
        __builder.AddAttribute(10, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxTypography>(11);
            body.AddComponentParameter(12, "Variant", TypographyVariant.Body);
            body.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14, "包含插图的气泡。")));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The three HTML effects are identical and each renders only the unavailability notice.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        RenderHtmlUnavailable(__builder);
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        RenderHtmlUnavailable(__builder);
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        RenderHtmlUnavailable(__builder);
    };

    /// <summary>
    /// Writes one body-styled line of plain text with AddContent, used by every HTML scenario.
    /// </summary>
    private static void RenderHtmlUnavailable(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxTeachingBubble.")));
        builder.CloseComponent();
    }

    /// <summary>
    /// Rebuilds all three playground snippets from the current fields; it only writes strings, and
    /// the page shows them on its next render.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML snippet is always the basic placeholder, whatever the current state is.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        
        // Visible is always written out, as "true" or "false", while every other attribute below
        // is left out when its field is null or empty.
        string visStr = _visible ? " Visible=\"true\"" : " Visible=\"false\"";
        // Values are inserted verbatim, without escaping, so the snippet shows each string exactly
        // as typed.
        string headStr = string.IsNullOrEmpty(_headline) ? "" : $" Headline=\"{_headline}\"";
        string primStr = string.IsNullOrEmpty(_primary) ? "" : $" PrimaryButtonText=\"{_primary}\"";
        string secStr = string.IsNullOrEmpty(_secondary) ? "" : $" SecondaryButtonText=\"{_secondary}\"";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string clsStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string stStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string ttlStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Example: with _headline "A", _primary empty and the other fields at their defaults, the
        // opening tag becomes <SxTeachingBubble Visible="true" Headline="A"
        // SecondaryButtonText="稍后再说">, followed by the body line and the closing tag, joined by
        // \n.
        _currentCode = $"<SxTeachingBubble{visStr}{headStr}{primStr}{secStr}{idStr}{clsStr}{stStr}{ttlStr}>\n    <SxTypography Variant=\"TypographyVariant.Body\">{_content}</SxTypography>\n</SxTeachingBubble>";
    }
}

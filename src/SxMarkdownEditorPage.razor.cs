/*
 * Renders a gallery page for the Markdown editor, with a title header above a playground that
 * combines fixed scenario examples, a live editor and a property inspector. The private fields
 * hold the live editor's settings. OnInitialized seeds the inspector groups from those fields and
 * builds the first snippets. Each inspector change goes through HandleUpdate, which writes one
 * field and rebuilds the snippets, and the page then re-renders so the live editor and the
 * playground both pick up the new values. Typing in the live editor writes back to _value through
 * HandleValueChanged.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page is served at this path, and its whole tree is built by hand in BuildRenderTree and the
/// RenderFragment properties below.
/// </summary>
[Route("/components/SxMarkdownEditor")]
public class SxMarkdownEditorPage : ComponentBase
{
    /// <summary>
    /// These starting values appear in two places: the inspector's first Value entries, and the
    /// live editor through RenderBlazor.
    /// </summary>
    private string _value = "# 标题\n\n在此编写 Markdown 内容。";
    private string _placeholder = "开始编写文档...";
    private bool _readOnly = false;
    private bool _disabled = false;

    /// <summary>
    /// An empty string means "not set" here: UpdateSnippets leaves empty attributes out of the
    /// generated tag, but RenderBlazor still passes them to the editor.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// The empty list is replaced in OnInitialized before the first render, so the playground never
    /// receives it.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// No shown code assigns this again, so the playground is always told the current code is
    /// Razor.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// The three snippet fields are filled only by UpdateSnippets, so they stay empty until
    /// OnInitialized calls it.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The verbatim string starts with a line break, and Trim removes it so the sample begins at
    /// the tag. The doubled quotes are how a verbatim string holds one quote character.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxMarkdownEditor @bind-Value=""_content"" />".Trim();
    private readonly string _blazorStateCode = @"
<SxMarkdownEditor Disabled=""true"" />".Trim();
    private readonly string _blazorAdvancedCode = @"
<SxMarkdownEditor Placeholder=""开始编写文档..."" />".Trim();

    /// <summary>
    /// All three HTML samples are the same notice. The basic one is also reused as the playground's
    /// HTML preview in UpdateSnippets.
    /// </summary>
    private readonly string _htmlBasicCode = @"<!-- HTML preview not available for SxMarkdownEditor -->";
    private readonly string _htmlStateCode = @"<!-- HTML preview not available for SxMarkdownEditor -->";
    private readonly string _htmlAdvancedCode = @"<!-- HTML preview not available for SxMarkdownEditor -->";

    /// <summary>
    /// Sequence numbers let Blazor match frames between renders, so they must stay fixed for each
    /// call site. Each nested RenderFragment gets its own builder, which is why numbering restarts
    /// at 0 inside every lambda.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(0);
            header.AddComponentParameter(1, "PaddingSize", ControlSize.ExtraSmall);
            header.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(0);
                box.AddComponentParameter(1, "Variant", TypographyVariant.Title);
                box.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "SxMarkdownEditor Markdown 编辑器")));
                box.CloseComponent();
                // These whitespace markup frames keep the spacing that the equivalent Razor markup
                // would produce between sibling components.
                box.AddMarkupContent(3, "\n        ");
                box.OpenComponent<SxTypography>(4);
                box.AddComponentParameter(5, "Variant", TypographyVariant.Body);
                box.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "基础 Markdown 编辑器输入区。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(4, "\n\n");
        __builder.OpenComponent<SxSection>(5);
        __builder.AddComponentParameter(6, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(7, "Fill", true);
        __builder.AddAttribute(8, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxPageBox>(0);
            body.AddComponentParameter(1, "Fill", true);
            body.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            body.AddComponentParameter(3, "EnableSafeArea", false);
            body.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxMarkdownEditor");
                // The fragment getters return lambdas that read the fields when they run, so each
                // render shows the current settings rather than a copy from an earlier render.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These strings are read as they stand at this render, so they show fresh text
                // only because HandleUpdate rebuilds them before the re-render.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so Blazor re-renders the
                // page after HandleUpdate returns and passes the changed fields to the playground.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// This runs once before the first render, so the inspector's Value entries hold the fields'
    /// initial values, for example Switch entries of false for readOnly and disabled.
    /// </summary>
    protected override void OnInitialized()
    {
        // 初始化组件属性面板支持的元数据
        _inspectorGroups = new()
        {
            new()
            {
                Title = "编辑器配置",
                Properties = new()
                {
                    new() { Id = "value", Label = "内容 (Value)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Textarea, Value = _value },
                    new() { Id = "placeholder", Label = "占位 (Placeholder)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _placeholder },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _readOnly },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _disabled }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // This call has to come before the first render, or CurrentCode, HtmlPreview and
        // ConfigPreview would reach the playground as empty strings.
        UpdateSnippets();
    }

    /// <summary>
    /// This matches the inspector's Id strings to fields. An Id with no case, such as the read-only
    /// additionalAttributes, changes nothing, but the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets treats as unset. Any
            // non-null object is stored through ToString.
            case "value": _value = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // The Switch entries send a boxed bool, and a null value counts as false. The cast
            // unboxes it, so a value of any other type would throw InvalidCastException.
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// This fragment renders the live editor wrapped in the preview div. It passes every field on
    /// each render, so all inspector settings apply here at once.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-markdown-editor-preview");
        __builder.OpenComponent<SxMarkdownEditor>(2);
        __builder.AddComponentParameter(3, "Value", _value);
        // Value and ValueChanged together act like @bind-Value. Typing calls HandleValueChanged,
        // and because the receiver is this page, the page re-renders with the new text.
        __builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleValueChanged));
        __builder.AddComponentParameter(5, "Placeholder", _placeholder);
        __builder.AddComponentParameter(6, "ReadOnly", _readOnly);
        __builder.AddComponentParameter(7, "Disabled", _disabled);
        __builder.AddComponentParameter(8, "Id", _id);
        __builder.AddComponentParameter(9, "Class", _class);
        __builder.AddComponentParameter(10, "Style", _style);
        __builder.AddComponentParameter(11, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// This builds two tabs that share one three-scenario layout through RenderScenarios. They
    /// differ only in the effect fragments, the code strings and the language passed in.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(0);
            stack.AddComponentParameter(1, "Appearance", TabsAppearance.Underline);
            stack.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(0);
                tabs.AddComponentParameter(1, "Id", "blazor-group");
                tabs.AddComponentParameter(2, "Label", "Blazor");
                tabs.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
                // The lambda hands its own builder to the static helper, so the helper's frames
                // land inside this tab panel.
                tabs.AddAttribute(4, "ChildContent", (RenderFragment)(panel => RenderScenarios(panel,
                    RenderBlazorBasicEffect, _blazorBasicCode,
                    RenderBlazorStateEffect, _blazorStateCode,
                    RenderBlazorAdvancedEffect, _blazorAdvancedCode,
                    "razor")));
                tabs.CloseComponent();
                tabs.AddMarkupContent(5, "\n                ");
                tabs.OpenComponent<SxTabPanel>(6);
                tabs.AddComponentParameter(7, "Id", "html-group");
                tabs.AddComponentParameter(8, "Label", "HTML");
                tabs.AddComponentParameter(9, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(10, "ChildContent", (RenderFragment)(panel => RenderScenarios(panel,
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
    /// This helper is static and reads only its parameters, so both tabs get the same three titled
    /// groups in the same order, each paired with its effect, code and language.
    /// </summary>
    private static void RenderScenarios(RenderTreeBuilder panel,
        RenderFragment basicEffect, string basicCode,
        RenderFragment stateEffect, string stateCode,
        RenderFragment advancedEffect, string advancedCode,
        string language)
    {
        panel.OpenComponent<SxStack>(0);
        panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        panel.AddComponentParameter(2, "Gap", ControlSize.Small);
        panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        panel.AddAttribute(4, "ChildContent", (RenderFragment)(group =>
        {
            group.OpenComponent<WorkbenchScenarioGroup>(0);
            group.AddComponentParameter(1, "Title", "基础使用场景");
            group.AddComponentParameter(2, "Effect", basicEffect);
            group.AddComponentParameter(3, "Code", basicCode);
            group.AddComponentParameter(4, "Language", language);
            group.CloseComponent();
            group.AddMarkupContent(5, "\n                        ");
            group.OpenComponent<WorkbenchScenarioGroup>(6);
            group.AddComponentParameter(7, "Title", "状态与异常场景");
            group.AddComponentParameter(8, "Effect", stateEffect);
            group.AddComponentParameter(9, "Code", stateCode);
            group.AddComponentParameter(10, "Language", language);
            group.CloseComponent();
            group.AddMarkupContent(11, "\n                        ");
            group.OpenComponent<WorkbenchScenarioGroup>(12);
            group.AddComponentParameter(13, "Title", "组合与高级场景");
            group.AddComponentParameter(14, "Effect", advancedEffect);
            group.AddComponentParameter(15, "Code", advancedCode);
            group.AddComponentParameter(16, "Language", language);
            group.CloseComponent();
        }));
        panel.CloseComponent();
    }

    /// <summary>
    /// Value is fixed and no ValueChanged is given, so nothing on this page records what the user
    /// types into this example.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-markdown-editor-preview");
        __builder.OpenComponent<SxMarkdownEditor>(2);
        __builder.AddComponentParameter(3, "Value", "## 基础输入");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// This example matches _blazorStateCode, which sets Disabled, and it adds a fixed text so the
    /// disabled editor has content to show.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-markdown-editor-preview");
        __builder.OpenComponent<SxMarkdownEditor>(2);
        __builder.AddComponentParameter(3, "Disabled", true);
        __builder.AddComponentParameter(4, "Value", "Disabled editor");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Value is an empty string alongside the same Placeholder text used in _blazorAdvancedCode.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-markdown-editor-preview");
        __builder.OpenComponent<SxMarkdownEditor>(2);
        __builder.AddComponentParameter(3, "Placeholder", "开始编写文档...");
        __builder.AddComponentParameter(4, "Value", "");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// All three HTML effects render the same notice, matching the three identical HTML code
    /// strings.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        RenderHtmlNotice(__builder);
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        RenderHtmlNotice(__builder);
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        RenderHtmlNotice(__builder);
    };

    /// <summary>
    /// AddContent adds the message as text, so it is HTML-encoded, unlike the AddMarkupContent
    /// calls elsewhere that insert raw markup.
    /// </summary>
    private static void RenderHtmlNotice(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxMarkdownEditor.")));
        __builder.CloseComponent();
    }

    /// <summary>
    /// A null from the editor is stored as an empty string, so _value never holds null.
    /// </summary>
    private void HandleValueChanged(string value)
    {
        _value = value ?? "";
        UpdateSnippets();
    }

    /// <summary>
    /// This builds the tag by appending attributes in a fixed order, keeping only non-empty strings
    /// and true flags. For example, with an empty value, a placeholder of x and Disabled on, the
    /// result is &lt;SxMarkdownEditor Placeholder="x" Disabled="true" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are constants, so only _currentCode depends on the fields.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        
        var attrs = "";
        
        attrs += $"<SxMarkdownEditor";

        // The text goes into the quotes exactly as entered. With the initial value, the attribute
        // therefore spans several lines, because the value holds real line breaks.
        if (!string.IsNullOrEmpty(_value)) attrs += $" Value=\"{_value}\"";
        if (!string.IsNullOrEmpty(_placeholder)) attrs += $" Placeholder=\"{_placeholder}\"";
        // Flags that are false are left out, so only switched-on options appear in the tag.
        if (_readOnly) attrs += " ReadOnly=\"true\"";
        if (_disabled) attrs += " Disabled=\"true\"";

        // The inherited base attributes come after the editor settings, in the same order as the
        // inspector lists them.
        if (!string.IsNullOrEmpty(_id)) attrs += $" Id=\"{_id}\"";
        if (!string.IsNullOrEmpty(_class)) attrs += $" Class=\"{_class}\"";
        if (!string.IsNullOrEmpty(_style)) attrs += $" Style=\"{_style}\"";
        if (!string.IsNullOrEmpty(_title)) attrs += $" Title=\"{_title}\"";
        
        // The self-closing end is added last, so a tag with no settings still comes out as
        // <SxMarkdownEditor />.
        _currentCode = $"{attrs} />";
    }
}

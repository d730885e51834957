/*
 * Builds a gallery page that previews the Markdown editor component and lets the viewer change its
 * options through a property inspector. OnInitialized fills the inspector groups from the page's
 * own fields, then builds the usage snippet. When a property changes, HandleUpdate writes the new
 * value into the matching field and rebuilds the snippet. The next render passes those fields to
 * both the live preview and the playground. Text typed into the preview flows back through
 * HandleValueChanged into the same _value field.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxMarkdownEditor 页面
/// </summary>
[Route("/components/SxMarkdownEditor")]
public class MarkdownEditorPage : ComponentBase
{
    /// <summary>
    /// Seeds both the inspector's "value" item and the live preview. It contains newlines, so the
    /// generated snippet spans several lines until the content is changed.
    /// </summary>
    private string _value = "# 标题\n\n在此编写 Markdown 内容。";
    private string _placeholder = "开始编写文档...";

    /// <summary>
    /// 只读模式
    /// </summary>
    private bool _readOnly = false;

    /// <summary>
    /// 禁用模式
    /// </summary>
    private bool _disabled = false;

    #region 基础属性 (继承)
    /// <summary>
    /// These start empty. UpdateSnippets leaves out any attribute that is still empty, but
    /// RenderBlazor always passes all four to the preview, even when they are empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    #endregion

    // 属性检查器状态
    private List<PropertyResultGroup> _inspectorGroups = new();

    // 代码状态
    private string _codeLang = "razor";
    /// <summary>
    /// All three snippet fields are rebuilt only by UpdateSnippets. BuildRenderTree reads them, so
    /// they must be current before each render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    // 默认摘录
    private readonly string _defaultCode = """
        
        <SxMarkdownEditor @bind-Value="_content" />
        """.Trim();

    /// <summary>
    /// The sequence numbers are fixed constants so that Blazor's diff can match frames between
    /// renders. Reordering or reusing them would make it recreate components instead of updating
    /// them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxMarkdownEditor Markdown 编辑器");
        __builder.AddComponentParameter(2, "Description", "基础 Markdown 编辑器输入区。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxMarkdownEditor");
                // RenderShowcase and RenderBlazor are properties, so each render hands over a new
                // delegate. That delegate reads the fields when it runs, not when it is created.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver. After HandleUpdate returns,
                // the page therefore re-renders and pushes the updated fields and snippets down to
                // the playground.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// 初始化属性检查器
    /// </summary>
    protected override void OnInitialized()
    {
        // Each item is seeded from the field's current value. Each item Id must match a case label
        // in HandleUpdate exactly, including lowercase, or edits to it are silently ignored.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "编辑器配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "value", Label = "内容 (Value)", Type = PropertyType.Text, Value = _value },
                    new PropertyItem { Id = "placeholder", Label = "占位 (Placeholder)", Type = PropertyType.String, Value = _placeholder },
                    new PropertyItem { Id = "readOnly", Label = "只读 (ReadOnly)", Type = PropertyType.Bool, Value = _readOnly },
                    new PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = PropertyType.Bool, Value = _disabled }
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
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call the first render would show an empty code panel, since _currentCode
        // starts as "".
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // Ids with no matching case leave every field unchanged but still fall through to
        // UpdateSnippets. "additionalAttributes" is one of these, since its item is read-only.
        switch (args.Id)
        {
            // Editor options
            case "value": _value = args.Value?.ToString() ?? ""; break;
            // A null value becomes "", which UpdateSnippets treats as "attribute not set".
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // The value must be a boxed bool. Null maps to false, and any other type throws
            // InvalidCastException from the unboxing cast.
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            
            // Base options
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every update, so the snippet always reflects the fields as they are after the
        // switch.
        UpdateSnippets();
    }

    /// <summary>
    /// Drives the interactive preview. Value and ValueChanged together form a two-way binding with
    /// _value, so typing in the editor updates the page field.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Default);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(26, "div");
            artboardBuilder.AddAttribute(27, "class", "sx-markdown-editor-preview");
            artboardBuilder.AddAttribute(28, "b-1bjk57rwne");
            artboardBuilder.OpenComponent<SxMarkdownEditor>(29);
            artboardBuilder.AddComponentParameter(30, "Value", _value);
            // Sends edits from the preview to HandleValueChanged. Because the receiver is this
            // page, each edit also re-renders the page.
            artboardBuilder.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleValueChanged));
            artboardBuilder.AddComponentParameter(32, "Placeholder", _placeholder);
            artboardBuilder.AddComponentParameter(33, "ReadOnly", _readOnly);
            artboardBuilder.AddComponentParameter(34, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(35, "Id", _id);
            artboardBuilder.AddComponentParameter(36, "Class", _class);
            artboardBuilder.AddComponentParameter(37, "Style", _style);
            artboardBuilder.AddComponentParameter(38, "Title", _title);
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Holds the fixed "default usage" scenario. It pairs the RenderDefault effect with the static
    /// _defaultCode text, independent of inspector state.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(39);
        __builder.AddComponentParameter(40, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(41, "Gap", ControlSize.Medium);
        __builder.AddAttribute(42, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(43);
            stackBuilder.AddComponentParameter(44, "Title", "默认用法");
            stackBuilder.AddComponentParameter(45, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(46, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(47, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Passes a fixed Value and no ValueChanged. Edits made in this instance are never stored by
    /// the page, and the next render resets them.
    /// </summary>
    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(48, "div");
        __builder.AddAttribute(49, "class", "sx-markdown-editor-preview");
        __builder.AddAttribute(50, "b-1bjk57rwne");
        __builder.OpenComponent<SxMarkdownEditor>(51);
        __builder.AddComponentParameter(52, "Value", "## 基础输入");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Stores the text, mapping null to "", then updates the inspector's value item and rebuilds
    /// the snippets.
    /// </summary>
    private void HandleValueChanged(string value)
    {
        _value = value ?? "";
        _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "value").Value = _value;
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the tag from fragments that are either empty or start with a space, so concatenating
    /// them gives correctly spaced attributes.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // For example, _value "", _placeholder "开始编写文档..." and _readOnly true give valStr "",
        // phStr " Placeholder=\"开始编写文档...\"" and readStr " ReadOnly=\"true\"".
        var valStr = string.IsNullOrEmpty(_value) ? "" : $" Value=\"{_value}\"";
        var phStr = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        var readStr = _readOnly ? " ReadOnly=\"true\"" : "";
        var disabStr = _disabled ? " Disabled=\"true\"" : "";

        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the values above and all base fields empty, the result is <SxMarkdownEditor
        // Placeholder="开始编写文档..." ReadOnly="true" />. Values are inserted as they are, with no
        // escaping.
        _currentCode = $"<SxMarkdownEditor{valStr}{phStr}{readStr}{disabStr}{idStr}{classStr}{styleStr}{titleStr} />";
    }
}

/*
 * Drives an interactive playground for SxHtmlEditor. Inspector edits arrive in HandleUpdate and
 * are stored in private fields, and UpdateSnippets then rebuilds the markup string shown as the
 * current code. The same fields feed RenderBlazor, which renders a live editor; edits made inside
 * that editor flow back to the fields through HandleValueChanged. RenderShowcase adds a fixed
 * default example along with its source text. OnInitialized builds the inspector groups from the
 * field defaults and produces the first snippet, so the playground has data at the first render.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.IO;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxHtmlEditor")]
public class HtmlEditorPage : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to both demo wrapper divs, so the live preview and the
    /// default example carry the same marker.
    /// </summary>
    private const string ScopeAttribute = "b-l0fnkpkoha";

    private bool _disabled = false;

    /// <summary>
    /// Holds the editor's HTML. Both the inspector ("value" id) and the live editor's ValueChanged
    /// write to it.
    /// </summary>
    private string _value = "<p>Write your content here...</p>";
    private string _placeholder = "Enter content...";

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// The doubled quotes in this verbatim string become literal quotes. Trim removes the
    /// surrounding newlines, so the shown code starts directly with "&lt;SxHtmlEditor".
    /// </summary>
    private readonly string _defaultCode = $@"
<SxHtmlEditor @bind-Value=""_content"" />
".Trim();

    /// <summary>
    /// Blazor diffs renders by sequence number, so each number stays fixed and unique, continuing
    /// across the nested fragments (0–22 here, 23–51 below).
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxHtmlEditor 富文本编辑器");
        __builder.AddComponentParameter(2, "Description", "基于浏览器的富文本 HTML 编辑器。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddComponentParameter(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxHtmlEditor");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These snippet fields are read at render time. They change only in
                // UpdateSnippets, and the playground receives the new text on the next render of
                // this page.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, the page re-renders
                // after HandleUpdate. That re-render is what pushes the rebuilt snippets and field
                // values into the playground.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item Id must match a case label in HandleUpdate. The read-only
        // "additionalAttributes" item has no case, so any update for it changes nothing.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "编辑器配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem{ Id="value", Label="内容 (Value)", Type=SxPropertyInspector.PropertyType.TextArea, Value=_value },
                    new SxPropertyInspector.PropertyItem{ Id="placeholder", Label="占位 (Placeholder)", Type=SxPropertyInspector.PropertyType.String, Value=_placeholder },
                    new SxPropertyInspector.PropertyItem{ Id="disabled", Label="禁用 (Disabled)", Type=SxPropertyInspector.PropertyType.Boolean, Value=_disabled },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem{ Id="id", Label="Id", Type=SxPropertyInspector.PropertyType.String, Value=_id },
                    new SxPropertyInspector.PropertyItem{ Id="class", Label="Class", Type=SxPropertyInspector.PropertyType.String, Value=_class },
                    new SxPropertyInspector.PropertyItem{ Id="style", Label="Style", Type=SxPropertyInspector.PropertyType.String, Value=_style },
                    new SxPropertyInspector.PropertyItem{ Id="title", Label="Title", Type=SxPropertyInspector.PropertyType.String, Value=_title },
                    new SxPropertyInspector.PropertyItem{ Id="additionalAttributes", Label="AdditionalAttributes", Type=SxPropertyInspector.PropertyType.String, Value="Dictionary", IsReadOnly=true, Hint="Inspector does not support dictionary editing." },
                }
            }
        };
        // Without this call, _currentCode would stay empty until the first inspector edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids without a case fall through unchanged, but the snippets are still rebuilt. A null
        // value becomes an empty string for the text fields.
        switch (args.Id)
        {
            case "value": _value = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // Expects a boxed bool. A null value is treated as false.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // The rebuild runs after every update, so the shown code always reflects all current
        // fields, not just the one that changed.
        UpdateSnippets();
    }

    /// <summary>
    /// Each access returns a new fragment that reads the fields when it runs, so the preview shows
    /// whatever state exists at the time of rendering.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(26, "div");
            artboardBuilder.AddAttribute(27, "class", "sx-html-editor-demo");
            artboardBuilder.AddAttribute(28, ScopeAttribute);
            artboardBuilder.OpenComponent<SxHtmlEditor>(29);
            artboardBuilder.AddComponentParameter(30, "Value", _value);
            // Wiring ValueChanged to HandleValueChanged makes this a two-way binding: typing in
            // the preview updates _value, which is passed back as Value on the next render.
            artboardBuilder.AddComponentParameter(31, "ValueChanged", EventCallback.Factory.Create<string>(this, HandleValueChanged));
            artboardBuilder.AddComponentParameter(32, "Placeholder", _placeholder);
            artboardBuilder.AddComponentParameter(33, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(34, "Id", _id);
            artboardBuilder.AddComponentParameter(35, "Class", _class);
            artboardBuilder.AddComponentParameter(36, "Style", _style);
            artboardBuilder.AddComponentParameter(37, "Title", _title);
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(38);
        __builder.AddComponentParameter(39, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(40, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(41, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(42);
            stackBuilder.AddComponentParameter(43, "Title", "默认用法");
            stackBuilder.AddComponentParameter(44, "Effect", RenderDefault);
            // The shown code is the fixed _defaultCode, not the editor state. It uses @bind-Value
            // while the rendered example below uses a constant.
            stackBuilder.AddComponentParameter(45, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(46, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(47, "div");
        __builder.AddAttribute(48, "class", "sx-html-editor-demo");
        __builder.AddAttribute(49, ScopeAttribute);
        __builder.OpenComponent<SxHtmlEditor>(50);
        // A constant value with no ValueChanged, so this example never touches the page's fields.
        __builder.AddComponentParameter(51, "Value", "<p>Basic editor content</p>");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private void HandleValueChanged(string value)
    {
        // Null is stored as an empty string, which UpdateSnippets treats as "omit Value". The
        // snippet is then rebuilt from the new value.
        _value = value ?? "";
        UpdateSnippets();
    }

    private void UpdateSnippets()
    {
        // The HTML and config previews are always reset to fixed text; only the current code
        // depends on state.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // Each attribute is omitted when its field is empty (or false for Disabled), and values
        // are inserted exactly as stored.
        var vAttr = string.IsNullOrEmpty(_value) ? "" : $" Value=\"{_value}\"";
        var pAttr = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        var dAttr = _disabled ? " Disabled=\"true\"" : "";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var sAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var tAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed. For example, _value "<p>Hi</p>", an empty placeholder and
        // _disabled true, with the other fields empty, give: <SxHtmlEditor Value="<p>Hi</p>"
        // Disabled="true" />.
        _currentCode = $"<SxHtmlEditor{vAttr}{pAttr}{dAttr}{idAttr}{cAttr}{sAttr}{tAttr} />";
    }
}

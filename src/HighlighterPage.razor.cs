/*
 * Builds, by hand through RenderTreeBuilder, a documentation page for SxHighlighter: a header,
 * then a playground that holds a fixed showcase example, a live preview and a property inspector.
 * Every editable highlighter parameter lives in a private field. OnInitialized copies those fields
 * into the inspector items and builds the first code snippet. When the inspector reports an edit,
 * HandleUpdate writes the matching field and rebuilds the snippet. The next render then passes the
 * new values both to the live SxHighlighter and to the playground's code view.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxHighlighter")]
public class HighlighterPage : ComponentBase
{
    /// <summary>
    /// These fields are the single source of the live preview's parameters, and their initial
    /// values are what the inspector and snippet show on first load.
    /// </summary>
    private string _text = "The quick brown fox jumps over the lazy dog. BrinoRex is a beautiful design system.";
    /// <summary>
    /// The search string is passed to SxHighlighter unsplit; splitting it by _delimiters is left to
    /// that component.
    /// </summary>
    private string _searchText = "fox, design";
    private string _delimiters = ",";
    private bool _caseSensitive = false;
    private bool _untilFound = false;
    private string _highlightStyle = "background: var(--sx-colorPaletteYellowBackground2);";
    
    /// <summary>
    /// The inherited base attributes start empty, and UpdateSnippets leaves an empty one out of the
    /// generated tag.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized from the field values at that moment; HandleUpdate changes only
    /// the fields, never these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets resets these two to fixed values on every call, so the playground always gets
    /// an empty HTML preview and a fixed config message.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim string doubles its quotes, and Trim drops the leading line break so the snippet
    /// starts at the tag; it must match the parameters hard-coded in RenderDefault.
    /// </summary>
    private readonly string _defaultCode = @"
<SxHighlighter Text=""BrinoRex is awesome"" SearchText=""BrinoRex"" />".Trim();

    /// <summary>
    /// Sequence numbers are constant literals so Blazor's diffing can match frames between renders.
    /// The nested lambdas are fragments rendered later inside the component they are handed to.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxHighlighter 文本高亮");
        builder.AddComponentParameter(2, "Description", "用于高亮显示文本中匹配特定关键词的部分。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddComponentParameter(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxHighlighter");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings are read at render time, so the playground shows whatever
                // UpdateSnippets last produced.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render the page
                // after HandleUpdate returns. That re-render is what pushes the new fields and
                // snippets down to the preview and code view.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item Id must match a case in HandleUpdate, or edits to that property are silently
        // ignored.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "text", Label = "原始文本 (Text)", Type = SxPropertyInspector.PropertyType.TextArea, Value = _text },
                    new SxPropertyInspector.PropertyItem { Id = "search", Label = "关键词 (SearchText)", Type = SxPropertyInspector.PropertyType.String, Value = _searchText },
                    new SxPropertyInspector.PropertyItem { Id = "delimiters", Label = "分隔符 (Delimiters)", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_delimiters },
                    new SxPropertyInspector.PropertyItem { Id = "case", Label = "大小写敏感 (CaseSensitive)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _caseSensitive },
                    new SxPropertyInspector.PropertyItem { Id = "untilFound", Label = "仅匹配首个 (UntilFound)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _untilFound },
                    new SxPropertyInspector.PropertyItem { Id = "highlightStyle", Label = "高亮样式 (HighlightStyle)", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_highlightStyle },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = (object?)_title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Without this call _currentCode would stay empty until the first edit, so the code view
        // would start blank.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector item Id to its field. Unknown ids, including the read-only
    /// additionalAttributes item, change nothing but still rebuild the snippet.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets then omits from the tag.
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "search": _searchText = args.Value?.ToString() ?? ""; break;
            case "delimiters": _delimiters = args.Value?.ToString() ?? ""; break;
            // The unboxing cast requires the inspector to send a boxed bool for this id; null is
            // read as false.
            case "case": _caseSensitive = (bool)(args.Value ?? false); break;
            case "untilFound": _untilFound = (bool)(args.Value ?? false); break;
            case "highlightStyle": _highlightStyle = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Being a property, this yields a new delegate on each read, and the delegate reads the fields
    /// when it runs. The preview therefore always reflects the latest edit, and every parameter is
    /// passed even when empty.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Centered);
        builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(26, "div");
            artboard.AddAttribute(27, "class", "sx-highlighter-demo");
            artboard.OpenComponent<SxHighlighter>(28);
            artboard.AddComponentParameter(29, "Text", _text);
            artboard.AddComponentParameter(30, "SearchText", _searchText);
            artboard.AddComponentParameter(31, "Delimiters", _delimiters);
            artboard.AddComponentParameter(32, "CaseSensitive", _caseSensitive);
            artboard.AddComponentParameter(33, "UntilFound", _untilFound);
            artboard.AddComponentParameter(34, "HighlightStyle", _highlightStyle);
            artboard.AddComponentParameter(35, "Id", _id);
            artboard.AddComponentParameter(36, "Class", _class);
            artboard.AddComponentParameter(37, "Style", _style);
            artboard.AddComponentParameter(38, "Title", _title);
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The showcase holds one fixed scenario whose effect and code do not depend on the inspector
    /// fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(39);
        builder.AddComponentParameter(40, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(41, "Gap", ControlSize.Large);
        builder.AddComponentParameter(42, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(43);
            stack.AddComponentParameter(44, "Title", "默认用法");
            stack.AddComponentParameter(45, "Effect", RenderDefault);
            stack.AddComponentParameter(46, "Code", _defaultCode);
            stack.AddComponentParameter(47, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders the same text and keyword that _defaultCode shows, so the example and its code stay
    /// in step.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(48, "div");
        builder.AddAttribute(49, "class", "sx-highlighter-panel");
        builder.OpenComponent<SxHighlighter>(50);
        builder.AddComponentParameter(51, "Text", "BrinoRex is awesome");
        builder.AddComponentParameter(52, "SearchText", "BrinoRex");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the code snippet as a single SxHighlighter tag with attributes in a fixed order.
    /// String attributes are left out when empty, and the two flags appear only when true. Values
    /// are interpolated exactly as typed.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = ""; 
        _configSnippet = "No additional config preview.";
        
        // With the defaults, the result is <SxHighlighter Text="The quick brown fox …"
        // SearchText="fox, design" Delimiters="," HighlightStyle="background: …;" />, with no flag
        // attributes because both are false.
        string textAttr = string.IsNullOrEmpty(_text) ? "" : $" Text=\"{_text}\"";
        string searchAttr = string.IsNullOrEmpty(_searchText) ? "" : $" SearchText=\"{_searchText}\"";
        string delAttr = string.IsNullOrEmpty(_delimiters) ? "" : $" Delimiters=\"{_delimiters}\"";
        string csAttr = _caseSensitive ? " CaseSensitive=\"true\"" : "";
        string ufAttr = _untilFound ? " UntilFound=\"true\"" : "";
        string styleAttr = string.IsNullOrEmpty(_highlightStyle) ? "" : $" HighlightStyle=\"{_highlightStyle}\"";
        
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string sAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute strings each carry their own leading space, so concatenating them directly
        // gives correctly spaced markup, and an all-empty state yields <SxHighlighter />.
        _currentCode = $"<SxHighlighter{textAttr}{searchAttr}{delAttr}{csAttr}{ufAttr}{styleAttr}{idAttr}{classAttr}{sAttr}{titleAttr} />";
    }
}

/*
 * Builds a workbench page for the highlighter component: a title header, then a playground that
 * gets a live preview, a showcase of fixed examples, code snippets and property inspector groups.
 * OnInitialized seeds the inspector from the private fields and calls UpdateSnippets. Each
 * inspector edit arrives in HandleUpdate, which writes the value into the matching field and
 * rebuilds the Razor snippet. The page then re-renders, and RenderBlazor reads the same fields, so
 * the preview and the snippet show the same settings. The showcase examples and their code strings
 * are constants, and every HTML tab shows only a notice.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxHighlighter")]
public class SxHighlighterPage : ComponentBase
{
    /// <summary>
    /// These fields hold the current value of each highlighter parameter and seed both the
    /// inspector items and the live preview; HandleUpdate is the only shown code that changes them
    /// after construction.
    /// </summary>
    private string _text = "The quick brown fox jumps over the lazy dog. BrinoRex is a beautiful design system.";
    private string _searchText = "fox, design";
    private string _delimiters = ",";
    private bool _caseSensitive = false;
    private bool _untilFound = false;
    private string _highlightStyle = "background: var(--sx-colorPaletteYellowBackground2);";

    /// <summary>
    /// The inherited attributes start empty, so UpdateSnippets leaves them out of the first
    /// snippet.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Holds an empty list until OnInitialized replaces it; the list is built once, and
    /// HandleUpdate changes fields, not these items.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// The three snippet strings are computed by UpdateSnippets; _codeLang is set only here, so the
    /// current code is always labelled as Razor.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Hand-written render tree; sequence numbers are literal constants in source order, and
    /// Blazor's diffing matches frames by them, so they must not be computed at runtime or reused
    /// within one builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Each child-content lambda gets its own builder, but the numbering keeps counting up from
        // the parent, which keeps every number in this method unique.
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(4);
            header.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            header.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.Title);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "SxHighlighter 文本高亮")));
                box.CloseComponent();
                box.OpenComponent<SxTypography>(11);
                box.AddComponentParameter(12, "Variant", TypographyVariant.Body);
                box.AddAttribute(13, "ChildContent", (RenderFragment)(text => text.AddContent(14, "用于高亮显示文本中匹配特定关键词的部分。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        __builder.CloseComponent();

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
                box.AddComponentParameter(25, "ComponentName", "SxHighlighter");
                // Showcase and BlazorPreview are passed as render fragments, so their content is
                // built inside the playground when it renders them.
                box.AddComponentParameter(26, "Showcase", RenderShowcase);
                box.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // These snippet values are read at render time, so after HandleUpdate runs and the
                // page re-renders, the playground receives the strings UpdateSnippets just
                // rebuilt.
                box.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(30, "CurrentCode", _currentCode);
                box.AddComponentParameter(31, "CodeLanguage", _codeLang);
                box.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns, which is what pushes the new field values into the
                // preview and snippets.
                box.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Id must equal a case label in HandleUpdate for its edits to take effect;
        // "additionalAttributes" has no case there, so any update for it would fall through with
        // no field changed.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "text", Label = "原始文本 (Text)", Type = PropertyType.TextArea, Value = _text },
                    new() { Id = "search", Label = "关键词 (SearchText)", Type = PropertyType.Text, Value = _searchText },
                    new() { Id = "delimiters", Label = "分隔符 (Delimiters)", Type = PropertyType.Text, Value = _delimiters },
                    new() { Id = "case", Label = "大小写敏感 (CaseSensitive)", Type = PropertyType.Boolean, Value = _caseSensitive },
                    new() { Id = "untilFound", Label = "仅匹配首个 (UntilFound)", Type = PropertyType.Boolean, Value = _untilFound },
                    new() { Id = "highlightStyle", Label = "高亮样式 (HighlightStyle)", Type = PropertyType.Text, Value = _highlightStyle }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call the first render would pass empty snippets, since they are otherwise
        // built only after an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit to its field by Id, then rebuilds the snippets; the re-render that
    /// follows comes from the event callback.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // An Id with no case changes nothing here, but UpdateSnippets still runs and yields the
        // same text.
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets treats as "leave this
            // attribute out".
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "search": _searchText = args.Value?.ToString() ?? ""; break;
            case "delimiters": _delimiters = args.Value?.ToString() ?? ""; break;
            // The value must be a boxed bool; null counts as false, and any other type would make
            // the unboxing cast throw.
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
    /// The live preview passes every field, empty strings included, while the snippet leaves out
    /// empty values and false flags.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-highlighter-demo");
        __builder.OpenComponent<SxHighlighter>(2);
        __builder.AddComponentParameter(3, "Text", _text);
        __builder.AddComponentParameter(4, "SearchText", _searchText);
        __builder.AddComponentParameter(5, "Delimiters", _delimiters);
        __builder.AddComponentParameter(6, "CaseSensitive", _caseSensitive);
        __builder.AddComponentParameter(7, "UntilFound", _untilFound);
        __builder.AddComponentParameter(8, "HighlightStyle", _highlightStyle);
        __builder.AddComponentParameter(9, "Id", _id);
        __builder.AddComponentParameter(10, "Class", _class);
        __builder.AddComponentParameter(11, "Style", _style);
        __builder.AddComponentParameter(12, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Two tabs, Blazor and HTML, each holding three scenario groups; each tab panel and each group
    /// is wrapped in a region, so both tabs can reuse the group numbers 0 to 2.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.Subtle);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                // The two tab panels take sequence numbers 7 and 8 in the tabs builder, continuing
                // after the 6 used for ChildContent.
                AddTabPanel(tabs, 7, "blazor-group", "Blazor", groups =>
                {
                    AddScenarioGroup(groups, 0, "基础使用场景", RenderBlazorBasicEffect, _blazorBasicCode, "razor");
                    AddScenarioGroup(groups, 1, "状态与异常场景", RenderBlazorStateEffect, _blazorStateCode, "razor");
                    AddScenarioGroup(groups, 2, "组合与高级场景", RenderBlazorAdvancedEffect, _blazorAdvancedCode, "razor");
                });
                AddTabPanel(tabs, 8, "html-group", "HTML", groups =>
                {
                    AddScenarioGroup(groups, 0, "基础使用场景", RenderHtmlBasicEffect, _htmlBasicCode, "html");
                    AddScenarioGroup(groups, 1, "状态与异常场景", RenderHtmlStateEffect, _htmlStateCode, "html");
                    AddScenarioGroup(groups, 2, "组合与高级场景", RenderHtmlAdvancedEffect, _htmlAdvancedCode, "html");
                });
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// OpenRegion gives this helper its own sequence space, so its fixed numbers 0 to 9 cannot
    /// clash with the caller's; callers must still pass a distinct sequence per call.
    /// </summary>
    private static void AddTabPanel(RenderTreeBuilder builder, int sequence, string id, string label, RenderFragment scenarios)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxTabPanel>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "Label", label);
        builder.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(panel =>
        {
            panel.OpenComponent<SxStack>(5);
            panel.AddComponentParameter(6, "Orientation", StackOrientation.Vertical);
            panel.AddComponentParameter(7, "Gap", ControlSize.Large);
            panel.AddComponentParameter(8, "HorizontalAlignment", HorizontalAlignment.Stretch);
            // The caller's scenarios fragment becomes the stack's content, so AddScenarioGroup
            // calls inside it render as the panel's vertical list.
            panel.AddAttribute(9, "ChildContent", scenarios);
            panel.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Same region pattern as AddTabPanel: the group gets numbers 0 to 4 in its own space, and the
    /// outer sequence must differ between sibling calls.
    /// </summary>
    private static void AddScenarioGroup(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code, string language)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", language);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Fixed example that the inspector does not affect; the matching markup is held in
    /// _blazorBasicCode and must be edited by hand to stay in step.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-highlighter-panel");
        __builder.OpenComponent<SxHighlighter>(2);
        __builder.AddComponentParameter(3, "Text", "BrinoRex is awesome");
        __builder.AddComponentParameter(4, "SearchText", "BrinoRex");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Shows the case flag: the search term "world" differs in case from "World" in the text, with
    /// CaseSensitive set to true.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-highlighter-panel");
        __builder.OpenComponent<SxHighlighter>(2);
        __builder.AddComponentParameter(3, "Text", "Hello World");
        __builder.AddComponentParameter(4, "SearchText", "world");
        __builder.AddComponentParameter(5, "CaseSensitive", true);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Shows a split search: "One,Three" with "," as delimiter gives two terms, both of which also
    /// appear in the text.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-highlighter-panel");
        __builder.OpenComponent<SxHighlighter>(2);
        __builder.AddComponentParameter(3, "Text", "One, Two, Three");
        __builder.AddComponentParameter(4, "SearchText", "One,Three");
        __builder.AddComponentParameter(5, "Delimiters", ",");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Trim removes any whitespace left around the single line of markup; these strings are only
    /// displayed, never parsed.
    /// </summary>
    private readonly string _blazorBasicCode = """
        <SxHighlighter Text="BrinoRex is awesome" SearchText="BrinoRex" />
        """.Trim();

    private readonly string _blazorStateCode = """
        <SxHighlighter Text="Hello World" SearchText="world" CaseSensitive="true" />
        """.Trim();

    private readonly string _blazorAdvancedCode = """
        <SxHighlighter Text="One, Two, Three" SearchText="One,Three" Delimiters="," />
        """.Trim();

    /// <summary>
    /// All three HTML effects render the same notice, because the HTML tab has no markup to show
    /// for this component.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxHighlighter.")));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxHighlighter.")));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxHighlighter.")));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The raw literals drop the indentation up to the closing quotes, so each holds just the
    /// comment line; unlike the Blazor strings, they are not trimmed.
    /// </summary>
    private readonly string _htmlBasicCode = """
        <!-- HTML preview not available for SxHighlighter -->
        """;

    private readonly string _htmlStateCode = """
        <!-- HTML preview not available for SxHighlighter -->
        """;

    private readonly string _htmlAdvancedCode = """
        <!-- HTML preview not available for SxHighlighter -->
        """;

    /// <summary>
    /// Rebuilds the three playground snippets from the current fields; only _currentCode depends on
    /// them, and the HTML and config previews are fixed.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Each attribute piece is either empty or starts with a space, so joining them needs no
        // separators; with the default fields, for example, the result holds Text, SearchText,
        // Delimiters="," and HighlightStyle and no other attribute.
        string textAttr = string.IsNullOrEmpty(_text) ? "" : $" Text=\"{_text}\"";
        string searchAttr = string.IsNullOrEmpty(_searchText) ? "" : $" SearchText=\"{_searchText}\"";
        string delimitersAttr = string.IsNullOrEmpty(_delimiters) ? "" : $" Delimiters=\"{_delimiters}\"";
        // Flags appear only when true, so with both flags at their default false, neither
        // CaseSensitive nor UntilFound is written.
        string caseAttr = _caseSensitive ? " CaseSensitive=\"true\"" : "";
        string untilFoundAttr = _untilFound ? " UntilFound=\"true\"" : "";
        // styleAttr carries HighlightStyle; the component's own Style attribute is built
        // separately as styleHtmlAttr.
        string styleAttr = string.IsNullOrEmpty(_highlightStyle) ? "" : $" HighlightStyle=\"{_highlightStyle}\"";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleHtmlAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The order of attributes here is fixed and matches the field order, not the order in
        // which the user edited them.
        _currentCode = $"<SxHighlighter{textAttr}{searchAttr}{delimitersAttr}{caseAttr}{untilFoundAttr}{styleAttr}{idAttr}{classAttr}{styleHtmlAttr}{titleAttr} />";
    }
}

/*
 * Renders a gallery page for SxTypography: a playground with a live preview driven by private
 * fields, an inspector that edits those fields, a generated usage string and two fixed example
 * scenarios. OnInitialized builds the inspector groups from the field defaults and calls
 * UpdateSnippets. Each inspector edit goes through HandleUpdate, which sets one field and rebuilds
 * the code string. The callback is bound to this page, so the page re-renders and BuildRenderTree
 * passes the new strings while RenderBlazor reads the same fields for the preview.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxTypography")]
public class TypographyPage : ComponentBase
{
    /// <summary>
    /// Body is the starting variant and the one UpdateSnippets leaves out of the generated markup.
    /// </summary>
    private TypographyVariant _variant = TypographyVariant.Body;
    /// <summary>
    /// Starting text, shared by the inspector's initial value and the preview; the default scenario
    /// repeats the same sentence literally.
    /// </summary>
    private string _text = "The quick brown fox jumps over the lazy dog.";
    /// <summary>
    /// An empty string means unset: UpdateSnippets leaves it out of the code, but the preview still
    /// receives it as an empty parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized; each Value is a snapshot of a field at that moment, and
    /// HandleUpdate does not write edits back into these entries.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Always cleared to empty by UpdateSnippets; the config preview likewise always gets a fixed
    /// message.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";


    /// <summary>
    /// Code text shown beside RenderDefault; nothing ties the two together, so a change to one must
    /// be copied to the other.
    /// </summary>
    private readonly string _defaultCode = """
    <SxTypography>The quick brown fox jumps over the lazy dog.</SxTypography>
    """.Trim();

    /// <summary>
    /// Mirrors the ten AddSample calls in RenderVariant line for line, with the same variants,
    /// texts and order.
    /// </summary>
    private readonly string _variantCode = """
    <SxTypography Variant="TypographyVariant.H1">H1 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.H2">H2 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.H3">H3 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.H4">H4 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.H5">H5 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.H6">H6 标题</SxTypography>
    <SxTypography Variant="TypographyVariant.Body">正文文本</SxTypography>
    <SxTypography Variant="TypographyVariant.BodyStrong">强调文本</SxTypography>
    <SxTypography Variant="TypographyVariant.Caption">辅助说明</SxTypography>
    <SxTypography Variant="TypographyVariant.Hint">提示信息</SxTypography>
    """.Trim();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxTypography 排版");
        builder.AddComponentParameter(2, "Description", "标准文本排版组件，确保字号与层级一致性。");
        builder.CloseComponent();
        // Whitespace between header and section, kept as markup so the output spacing matches the
        // page's layout.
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
                box.AddComponentParameter(14, "ComponentName", "SxTypography");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read at render time, so each re-render after HandleUpdate
                // passes the newly built snippets.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Because the receiver is this page, Blazor re-renders it after HandleUpdate
                // returns, so no explicit StateHasChanged is needed.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Groups are built before UpdateSnippets so that _currentCode is already set when the first
    /// render runs.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new()
            {
                Title = "文本配置",
                Properties =
                [
                    new() { Id = "text", Label = "显示文本", Type = SxPropertyInspector.PropertyType.String, Value = _text },
                    new() { Id = "variant", Label = "变体 (Variant)", Type = SxPropertyInspector.PropertyType.Select, Value = _variant.ToString(), Options = Enum.GetNames<TypographyVariant>().ToList() },
                ]
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                ]
            }
        ];

        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids with no case fall through untouched, but UpdateSnippets still runs and rebuilds the
        // same string.
        switch (args.Id)
        {
            case "text": _text = args.Value?.ToString() ?? ""; break;
            // A null value falls back to Body; any other string must be an exact enum name, which
            // the select options supply, or Parse throws.
            case "variant": _variant = Enum.Parse<TypographyVariant>(args.Value?.ToString() ?? "Body"); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the usage tag from the current fields. Example: variant H2, class "big", everything
    /// else empty gives &lt;SxTypography Variant="TypographyVariant.H2" Class="big"&gt;The quick
    /// brown fox jumps over the lazy dog.&lt;/SxTypography&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = ""; 
        _configSnippet = "No additional config preview.";

        var attributes = new List<string>();
        // Attributes are always added in this fixed order, whatever order the edits arrived in.
        if (_variant != TypographyVariant.Body) attributes.Add($"Variant=\"TypographyVariant.{_variant}\"");
        if (!string.IsNullOrEmpty(_id)) attributes.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attributes.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attributes.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attributes.Add($"Title=\"{_title}\"");

        // The leading space is added only when at least one attribute exists, so a bare tag
        // becomes <SxTypography>.
        string attrs = attributes.Count > 0 ? " " + string.Join(" ", attributes) : "";
        // Empty text shows the placeholder Text in the code only; the preview renders the empty
        // string.
        string content = string.IsNullOrEmpty(_text) ? "Text" : _text;
        _currentCode = $"<SxTypography{attrs}>{content}</SxTypography>";
    }

    /// <summary>
    /// Each access builds a new fragment that reads the fields when it runs, so the preview follows
    /// every edit.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.StageDocked);
        builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(26, "div");
            artboard.AddAttribute(27, "class", "sx-typography-preview");
            // Every field is passed even when empty, unlike the generated code, which omits empty
            // ones.
            artboard.OpenComponent<SxTypography>(29);
            artboard.AddComponentParameter(30, "Variant", _variant);
            artboard.AddComponentParameter(31, "Id", _id);
            artboard.AddComponentParameter(32, "Class", _class);
            artboard.AddComponentParameter(33, "Style", _style);
            artboard.AddComponentParameter(34, "Title", _title);
            artboard.AddComponentParameter(35, "ChildContent", (RenderFragment)(content => content.AddContent(36, _text)));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Two scenario groups, each pairing a rendered effect with its fixed code string and language.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(37);
        builder.AddComponentParameter(38, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(39, "Gap", ControlSize.Large);
        builder.AddComponentParameter(40, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(41);
            stack.AddComponentParameter(42, "Title", "默认用法");
            stack.AddComponentParameter(43, "Effect", RenderDefault);
            stack.AddComponentParameter(44, "Code", _defaultCode);
            stack.AddComponentParameter(45, "Language", "razor");
            stack.CloseComponent();
            // Whitespace between the two groups, matching the spacing AddSample inserts between
            // samples.
            stack.AddMarkupContent(46, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(47);
            stack.AddComponentParameter(48, "Title", "变体");
            stack.AddComponentParameter(49, "Effect", RenderVariant);
            stack.AddComponentParameter(50, "Code", _variantCode);
            stack.AddComponentParameter(51, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxTypography>(52);
        builder.AddComponentParameter(53, "ChildContent", (RenderFragment)(content => content.AddContent(54, "The quick brown fox jumps over the lazy dog.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderVariant => builder =>
    {
        builder.OpenComponent<SxStack>(55);
        builder.AddComponentParameter(56, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(57, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(58, "ChildContent", (RenderFragment)(stack =>
        {
            // AddSample uses up to five sequence numbers, sequence through sequence + 4, so the
            // starts step by five: 59, 64 and so on up to 104.
            AddSample(stack, 59, TypographyVariant.H1, "H1 标题", true);
            AddSample(stack, 64, TypographyVariant.H2, "H2 标题", true);
            AddSample(stack, 69, TypographyVariant.H3, "H3 标题", true);
            AddSample(stack, 74, TypographyVariant.H4, "H4 标题", true);
            AddSample(stack, 79, TypographyVariant.H5, "H5 标题", true);
            AddSample(stack, 84, TypographyVariant.H6, "H6 标题", true);
            AddSample(stack, 89, TypographyVariant.Body, "正文文本", true);
            AddSample(stack, 94, TypographyVariant.BodyStrong, "强调文本", true);
            AddSample(stack, 99, TypographyVariant.Caption, "辅助说明", true);
            // The last sample passes false, so no whitespace markup follows it and its slot at 108
            // stays unused.
            AddSample(stack, 104, TypographyVariant.Hint, "提示信息", false);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds one SxTypography with the given variant and text, then optional whitespace. Sequence
    /// numbers come from the call site, so each sample keeps the same numbers on every render.
    /// </summary>
    private static void AddSample(RenderTreeBuilder builder, int sequence, TypographyVariant variant, string text, bool separator)
    {
        builder.OpenComponent<SxTypography>(sequence);
        builder.AddComponentParameter(sequence + 1, "Variant", variant);
        // The captured sequence + 3 numbers the text inside the child fragment, which is built by
        // its own builder.
        builder.AddComponentParameter(sequence + 2, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 3, text)));
        builder.CloseComponent();
        if (separator)
        {
            builder.AddMarkupContent(sequence + 4, "\n            ");
        }
    }
}

/*
 * Runs a routed Blazor documentation page for SxTag that builds its whole render tree in code and
 * keeps the editable tag settings in private fields. OnInitialized seeds the property inspector
 * from those fields and calls UpdateSnippets, so the first render already has generated markup.
 * Each inspector edit reaches HandleUpdate through an EventCallback bound to this page.
 * HandleUpdate writes one field and regenerates the snippet, and the page then re-renders. On that
 * render the live preview fragment reads the fields again, while the four showcase scenarios only
 * pair fixed fragments with fixed code strings.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page has no markup file, so this attribute alone registers it with the router.
/// </summary>
[Route("/components/SxTag")]
public class TagPage : ComponentBase
{
    /// <summary>
    /// These four initial values are shown in the inspector, drawn in the live preview and written
    /// into the first snippet, so changing one changes all three.
    /// </summary>
    private string _text = "Label";
    private TagAppearance _appearance = TagAppearance.Brand;
    private TagShape _shape = TagShape.Rounded;
    /// <summary>
    /// Nullable because HandleUpdate stores the inspector value without a fallback; null and empty
    /// both leave Icon out of the snippet.
    /// </summary>
    private string? _icon = "tag";

    // Base properties
    private string _id = "";
    /// <summary>
    /// An empty string here means the attribute is left out of the generated snippet, but it is
    /// still passed to the preview tag.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate never writes back into these entries, and the
    /// inspector keeps track of later edits.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Recomputed by UpdateSnippets on every edit: the HTML preview is reset to empty and the
    /// config preview to fixed text.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Holds the markup line built by UpdateSnippets from the current fields and handed to the
    /// playground on each render.
    /// </summary>
    private string _currentCode = "";
    
    /// <summary>
    /// Each code sample is a raw string literal whose indentation is stripped relative to the
    /// closing quotes, and Trim removes surrounding whitespace; keep each one matched to its Render
    /// fragment by hand, because nothing ties them together.
    /// </summary>
    private readonly string _defaultCode = """
        <SxTag Text="Label" />
        """.Trim();

    private readonly string _appearanceCode = """
        <SxTag Text="Neutral" Appearance="TagAppearance.Neutral" />
        <SxTag Text="Brand" Appearance="TagAppearance.Brand" />
        <SxTag Text="Success" Appearance="TagAppearance.Success" />
        <SxTag Text="Warning" Appearance="TagAppearance.Warning" />
        <SxTag Text="Danger" Appearance="TagAppearance.Danger" />
        <SxTag Text="Subtle" Appearance="TagAppearance.Subtle" />
        """.Trim();

    private readonly string _shapeCode = """
        <SxTag Text="Rounded" Shape="TagShape.Rounded" Appearance="TagAppearance.Brand" />
        <SxTag Text="Square" Shape="TagShape.Square" Appearance="TagAppearance.Brand" />
        <SxTag Text="Capsule" Shape="TagShape.Capsule" Appearance="TagAppearance.Brand" />
        """.Trim();

    private readonly string _iconCode = """
        <SxTag Icon="tag" Appearance="TagAppearance.Success">Success</SxTag>
        <SxTag Icon="circle-exclamation" Appearance="TagAppearance.Warning">Warning</SxTag>
        <SxTag Icon="circle-xmark" Appearance="TagAppearance.Danger">Error</SxTag>
        """.Trim();

    /// <summary>
    /// Passed to the playground as the language of the generated snippet; the showcase groups pass
    /// their own "razor" literal.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Sequence numbers are fixed literals so the Blazor diff can line up frames between renders;
    /// within one builder they must keep rising and must never be computed in a loop.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, nameof(SxPageHeader.Title), "SxTag 标签");
        builder.AddComponentParameter(2, nameof(SxPageHeader.Description), "用于标记和分类，支持多种风格和形状。");
        builder.CloseComponent();
        // Whitespace between the header and the section, matching what Razor would emit for a
        // blank line.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        // Passes ControlSize's default value instead of a named member.
        builder.AddComponentParameter(5, nameof(SxSection.GutterSize), default(ControlSize));
        builder.AddComponentParameter(6, nameof(SxSection.Fill), true);
        // The section and box bodies are nested RenderFragments, each writing through its own
        // builder parameter instead of the outer builder.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionContent =>
        {
            sectionContent.OpenComponent<SxPageBox>(8);
            sectionContent.AddComponentParameter(9, nameof(SxPageBox.Fill), true);
            sectionContent.AddComponentParameter(10, nameof(SxPageBox.PaddingSize), default(ControlSize));
            sectionContent.AddComponentParameter(11, nameof(SxPageBox.EnableSafeArea), false);
            sectionContent.AddAttribute(12, "ChildContent", (RenderFragment)(boxContent =>
            {
                boxContent.OpenComponent<SxComponentPlayground>(13);
                boxContent.AddComponentParameter(14, nameof(SxComponentPlayground.ComponentName), "SxTag");
                // RenderShowcase and RenderBlazor are properties that return a new delegate on
                // each access; the delegates close over this page, so they read the fields when
                // the playground invokes them, not when they are passed.
                boxContent.AddComponentParameter(15, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                boxContent.AddComponentParameter(16, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                // These three strings are read at render time, and they are current because
                // HandleUpdate runs UpdateSnippets before the page re-renders.
                boxContent.AddComponentParameter(17, nameof(SxComponentPlayground.HtmlPreview), _htmlSnippet);
                boxContent.AddComponentParameter(18, nameof(SxComponentPlayground.ConfigPreview), _configSnippet);
                boxContent.AddComponentParameter(19, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                boxContent.AddComponentParameter(20, nameof(SxComponentPlayground.CodeLanguage), _codeLang);
                boxContent.AddComponentParameter(21, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Using this page as the receiver makes Blazor re-render the page after
                // HandleUpdate finishes, which pushes the new snippet and preview into the
                // playground.
                boxContent.AddComponentParameter(22, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxContent.CloseComponent();
            }));
            sectionContent.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Inspector values are taken from the fields, so field defaults and the inspector's starting
    /// state always agree. Dropdown options come from Enum.GetNames, so every option is a name that
    /// Enum.Parse in HandleUpdate accepts. The AdditionalAttributes row is read-only and has no
    /// case in HandleUpdate.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new()
        {
            new()
            {
                Title = "标签配置",
                Properties = new()
                {
                    new() { Id = "text", Label = "文本 (Text)", Type = SxPropertyInspector.PropertyType.Text, Value = _text },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _appearance.ToString(), Options = Enum.GetNames<TagAppearance>().ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _shape.ToString(), Options = Enum.GetNames<TagShape>().ToList() },
                    new() { Id = "icon", Label = "图标 (Icon)", Type = SxPropertyInspector.PropertyType.Text, Value = _icon }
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
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // Without this call, _currentCode would stay empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Cases must match the Id strings given in OnInitialized; an unknown Id changes no field
        // but still regenerates the snippet.
        switch (args.Id)
        {
            // A null value becomes an empty string, which drops Text from the snippet while the
            // preview still gets "".
            case "text": _text = args.Value?.ToString() ?? ""; break;
            // Enum.Parse throws on a name outside the enum; inspector values come from
            // Enum.GetNames, so "Success" parses to TagAppearance.Success, and a null value falls
            // back to "Brand".
            case "appearance": _appearance = Enum.Parse<TagAppearance>(args.Value?.ToString() ?? "Brand"); break;
            // Same pattern as appearance, with "Rounded" as the fallback name for a null value.
            case "shape": _shape = Enum.Parse<TagShape>(args.Value?.ToString() ?? "Rounded"); break;
            // No fallback here, so a null value keeps _icon null.
            case "icon": _icon = args.Value?.ToString(); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview passes all eight fields on every render, including empty strings, so it can
    /// differ from the snippet, which leaves empty values out. The preview-only wrapper div carries
    /// the sx-tag-preview class.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        // Sets the artboard's content mode to the Content member.
        builder.AddComponentParameter(1, nameof(SxArtboard.ContentMode), ArtboardContentMode.Content);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenElement(3, "div");
            contentBuilder.AddAttribute(4, "class", "sx-tag-preview");
            
            contentBuilder.OpenComponent<SxTag>(5);
            contentBuilder.AddComponentParameter(6, nameof(SxTag.Text), _text);
            contentBuilder.AddComponentParameter(7, nameof(SxTag.Appearance), _appearance);
            contentBuilder.AddComponentParameter(8, nameof(SxTag.Shape), _shape);
            contentBuilder.AddComponentParameter(9, nameof(SxTag.Icon), _icon);
            contentBuilder.AddComponentParameter(10, nameof(SxTag.Id), _id);
            contentBuilder.AddComponentParameter(11, nameof(SxTag.Class), _class);
            contentBuilder.AddComponentParameter(12, nameof(SxTag.Style), _style);
            contentBuilder.AddComponentParameter(13, nameof(SxTag.Title), _title);
            contentBuilder.CloseComponent();
            
            contentBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Four scenario groups are stacked vertically; each pairs a fixed Effect fragment with its
    /// code string and never reads the editable fields, so edits leave the showcase unchanged.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(2, nameof(SxStack.Gap), ControlSize.XL);
        
        // Sequence numbers restart at 0 here because this lambda writes through its own builder.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(childContent =>
        {
            childContent.OpenComponent<WorkbenchScenarioGroup>(0);
            childContent.AddComponentParameter(1, nameof(WorkbenchScenarioGroup.Title), "默认用法");
            childContent.AddComponentParameter(2, nameof(WorkbenchScenarioGroup.Effect), RenderDefault);
            childContent.AddComponentParameter(3, nameof(WorkbenchScenarioGroup.Code), _defaultCode);
            childContent.AddComponentParameter(4, nameof(WorkbenchScenarioGroup.Language), "razor");
            childContent.CloseComponent();

            // Whitespace between groups, the same as the literal line breaks a Razor file would
            // leave between components.
            childContent.AddMarkupContent(5, @"
            ");
            childContent.OpenComponent<WorkbenchScenarioGroup>(6);
            childContent.AddComponentParameter(7, nameof(WorkbenchScenarioGroup.Title), "外观样式");
            childContent.AddComponentParameter(8, nameof(WorkbenchScenarioGroup.Effect), RenderAppearance);
            childContent.AddComponentParameter(9, nameof(WorkbenchScenarioGroup.Code), _appearanceCode);
            childContent.AddComponentParameter(10, nameof(WorkbenchScenarioGroup.Language), "razor");
            childContent.CloseComponent();

            childContent.AddMarkupContent(11, @"
            ");
            childContent.OpenComponent<WorkbenchScenarioGroup>(12);
            childContent.AddComponentParameter(13, nameof(WorkbenchScenarioGroup.Title), "形状");
            childContent.AddComponentParameter(14, nameof(WorkbenchScenarioGroup.Effect), RenderShape);
            childContent.AddComponentParameter(15, nameof(WorkbenchScenarioGroup.Code), _shapeCode);
            childContent.AddComponentParameter(16, nameof(WorkbenchScenarioGroup.Language), "razor");
            childContent.CloseComponent();

            childContent.AddMarkupContent(17, @"
            ");
            childContent.OpenComponent<WorkbenchScenarioGroup>(18);
            childContent.AddComponentParameter(19, nameof(WorkbenchScenarioGroup.Title), "图标");
            childContent.AddComponentParameter(20, nameof(WorkbenchScenarioGroup.Effect), RenderIcon);
            childContent.AddComponentParameter(21, nameof(WorkbenchScenarioGroup.Code), _iconCode);
            childContent.AddComponentParameter(22, nameof(WorkbenchScenarioGroup.Language), "razor");
            childContent.CloseComponent();
        }));

        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors _defaultCode: one tag with only Text set.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxTag>(0);
        builder.AddComponentParameter(1, nameof(SxTag.Text), "Label");
        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors _appearanceCode: one tag per appearance in the same order, placed in a wrapping
    /// horizontal stack with medium gaps.
    /// </summary>
    private RenderFragment RenderAppearance => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Horizontal);
        builder.AddComponentParameter(2, nameof(SxStack.Wrap), true);
        builder.AddComponentParameter(3, nameof(SxStack.Gap), ControlSize.M);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(child =>
        {
            child.OpenComponent<SxTag>(0);
            child.AddComponentParameter(1, nameof(SxTag.Text), "Neutral");
            child.AddComponentParameter(2, nameof(SxTag.Appearance), TagAppearance.Neutral);
            child.CloseComponent();
            // Whitespace markup between tags so inline tags keep the same spacing Razor source
            // would give them.
            child.AddMarkupContent(3, @"
            ");

            child.OpenComponent<SxTag>(4);
            child.AddComponentParameter(5, nameof(SxTag.Text), "Brand");
            child.AddComponentParameter(6, nameof(SxTag.Appearance), TagAppearance.Brand);
            child.CloseComponent();
            child.AddMarkupContent(7, @"
            ");

            child.OpenComponent<SxTag>(8);
            child.AddComponentParameter(9, nameof(SxTag.Text), "Success");
            child.AddComponentParameter(10, nameof(SxTag.Appearance), TagAppearance.Success);
            child.CloseComponent();
            child.AddMarkupContent(11, @"
            ");

            child.OpenComponent<SxTag>(12);
            child.AddComponentParameter(13, nameof(SxTag.Text), "Warning");
            child.AddComponentParameter(14, nameof(SxTag.Appearance), TagAppearance.Warning);
            child.CloseComponent();
            child.AddMarkupContent(15, @"
            ");

            child.OpenComponent<SxTag>(16);
            child.AddComponentParameter(17, nameof(SxTag.Text), "Danger");
            child.AddComponentParameter(18, nameof(SxTag.Appearance), TagAppearance.Danger);
            child.CloseComponent();
            child.AddMarkupContent(19, @"
            ");

            child.OpenComponent<SxTag>(20);
            child.AddComponentParameter(21, nameof(SxTag.Text), "Subtle");
            child.AddComponentParameter(22, nameof(SxTag.Appearance), TagAppearance.Subtle);
            child.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors _shapeCode: every tag uses the Brand appearance so that only the shape varies
    /// between them.
    /// </summary>
    private RenderFragment RenderShape => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Horizontal);
        builder.AddComponentParameter(2, nameof(SxStack.Wrap), true);
        builder.AddComponentParameter(3, nameof(SxStack.Gap), ControlSize.M);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(child =>
        {
            child.OpenComponent<SxTag>(0);
            child.AddComponentParameter(1, nameof(SxTag.Text), "Rounded");
            child.AddComponentParameter(2, nameof(SxTag.Shape), TagShape.Rounded);
            child.AddComponentParameter(3, nameof(SxTag.Appearance), TagAppearance.Brand);
            child.CloseComponent();
            child.AddMarkupContent(4, @"
            ");

            child.OpenComponent<SxTag>(5);
            child.AddComponentParameter(6, nameof(SxTag.Text), "Square");
            child.AddComponentParameter(7, nameof(SxTag.Shape), TagShape.Square);
            child.AddComponentParameter(8, nameof(SxTag.Appearance), TagAppearance.Brand);
            child.CloseComponent();
            child.AddMarkupContent(9, @"
            ");

            child.OpenComponent<SxTag>(10);
            child.AddComponentParameter(11, nameof(SxTag.Text), "Capsule");
            child.AddComponentParameter(12, nameof(SxTag.Shape), TagShape.Capsule);
            child.AddComponentParameter(13, nameof(SxTag.Appearance), TagAppearance.Brand);
            child.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors _iconCode, where the label is child content and not the Text parameter; each
    /// ChildContent fragment adds the label as plain text.
    /// </summary>
    private RenderFragment RenderIcon => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Horizontal);
        builder.AddComponentParameter(2, nameof(SxStack.Wrap), true);
        builder.AddComponentParameter(3, nameof(SxStack.Gap), ControlSize.M);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(child =>
        {
            child.OpenComponent<SxTag>(0);
            child.AddComponentParameter(1, nameof(SxTag.Icon), "tag");
            child.AddComponentParameter(2, nameof(SxTag.Appearance), TagAppearance.Success);
            // The label goes in as ChildContent, so these tags set no Text parameter.
            child.AddAttribute(3, "ChildContent", (RenderFragment)(c => c.AddContent(0, "Success")));
            child.CloseComponent();
            child.AddMarkupContent(4, @"
            ");

            child.OpenComponent<SxTag>(5);
            child.AddComponentParameter(6, nameof(SxTag.Icon), "circle-exclamation");
            child.AddComponentParameter(7, nameof(SxTag.Appearance), TagAppearance.Warning);
            child.AddAttribute(8, "ChildContent", (RenderFragment)(c => c.AddContent(0, "Warning")));
            child.CloseComponent();
            child.AddMarkupContent(9, @"
            ");

            child.OpenComponent<SxTag>(10);
            child.AddComponentParameter(11, nameof(SxTag.Icon), "circle-xmark");
            child.AddComponentParameter(12, nameof(SxTag.Appearance), TagAppearance.Danger);
            child.AddAttribute(13, "ChildContent", (RenderFragment)(c => c.AddContent(0, "Error")));
            child.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds one self-closing SxTag line from the fields; each attribute fragment is empty when
    /// its value is empty or equals the chosen baseline, so only meaningful attributes appear.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        // Both fields are reset on every call, so the playground always gets the same fixed config
        // text.
        _configSnippet = "No additional config preview.";

        // Each fragment starts with a space so the parts join directly after the tag name without
        // extra separators.
        var textAttr = string.IsNullOrEmpty(_text) ? "" : $" Text=\"{_text}\"";
        // Appearance is left out only when it is Neutral; the initial Brand value therefore
        // appears. The initial state (Label, Brand, Rounded, icon tag) yields <SxTag Text="Label"
        // Appearance="TagAppearance.Brand" Icon="tag" />.
        var appearanceAttr = _appearance != TagAppearance.Neutral ? $" Appearance=\"{nameof(TagAppearance)}.{_appearance}\"" : "";
        // Shape is left out only when it is Rounded; choosing Capsule adds
        // Shape="TagShape.Capsule" using the qualified enum name.
        var shapeAttr = _shape != TagShape.Rounded ? $" Shape=\"{nameof(TagShape)}.{_shape}\"" : "";
        // IsNullOrEmpty handles both the null that HandleUpdate can store and an empty edit.
        var iconAttr = string.IsNullOrEmpty(_icon) ? "" : $" Icon=\"{_icon}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed here and does not depend on which inspector field was
        // edited last.
        _currentCode = $"<SxTag{textAttr}{appearanceAttr}{shapeAttr}{iconAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}

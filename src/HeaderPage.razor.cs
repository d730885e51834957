/*
 * Renders a gallery page for the SxHeader component: a fixed page header, then a playground that
 * holds a live preview, a property inspector and code panes. The playground gets the preview and
 * showcase as render fragments and the snippets as plain strings. Inspector edits come back
 * through HandleUpdate, which stores them in private fields and rebuilds the snippet strings.
 * Because the callback is bound to this component, the page re-renders afterwards, so the preview
 * and snippets are read again from the updated fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route is a literal path, so this page is reached only at this exact address.
/// </summary>
[Route("/components/SxHeader")]
public class HeaderPage : ComponentBase
{
    // Properties
    private string _text = "应用顶栏标题";
    /// <summary>
    /// Also the fallback height that HandleUpdate applies when the inspector sends a null height
    /// value.
    /// </summary>
    private string _height = "64px";
    private string _background = "var(--sx-colorNeutralBackground1)";
    
    // Base props
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Inspectors
    private List<PropertyResultGroup> _inspectorGroups = new();
    
    // Default snippet
    private readonly string _defaultCode = 
        """
        <SxHeader Height="64px">
            <SxTypography>应用标题</SxTypography>
        </SxHeader>
        """.Trim();

    // Code preview state
    private string _codeLang = "razor";
    /// <summary>
    /// Always empty: UpdateSnippets resets it on every call and nothing else assigns it.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// The Razor markup shown in the code pane, rebuilt by UpdateSnippets from the fields below.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Sequence numbers here are fixed per call site, which lets Blazor's diff match frames between
    /// renders. Nested fragments restart at 0 because each fragment has its own frame scope.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxHeader 顶栏");
        builder.AddComponentParameter(2, "Description", "用于布局的顶部区域。它是一个语义化的容器，通常配合布局使用。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxHeader");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The snippet strings are copied into parameters at render time, so they must be
                // rebuilt before the re-render that follows an edit.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Passing this as receiver makes Blazor call StateHasChanged on the page after
                // HandleUpdate, which pushes the new field values to the playground.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Item values are copied from the fields once. HandleUpdate never rebuilds this list, so
        // edits change the fields but not these PropertyItem objects.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "顶栏配置",
                Properties = 
                [
                    new PropertyItem { Id = "text", Label = "显示文本 (Text)", Type = PropertyType.Text, Value = _text },
                    new PropertyItem { Id = "height", Label = "高度 (Height)", Type = PropertyType.Text, Value = _height },
                    new PropertyItem { Id = "background", Label = "背景 (Background)", Type = PropertyType.Text, Value = _background }
                ]
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = 
                [
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                ]
            }
        };

        // Fills _currentCode before the first render; otherwise the code pane would start empty.
        UpdateSnippets();
    }

    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown Id changes no field, but the snippets are still rebuilt. A null value becomes
        // empty text, except height, which falls back to "64px".
        switch (args.Id)
        {
            case "text": _text = args.Value?.ToString() ?? ""; break;
            case "height": _height = args.Value?.ToString() ?? "64px"; break;
            case "background": _background = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        
        UpdateSnippets();
    }

    /// <summary>
    /// The lambda reads the fields when it runs, not when it is created, so each playground render
    /// shows the current values.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Desktop);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenElement(0, "div");
            childBuilder.AddAttribute(1, "class", "sx-header-demo");
            childBuilder.AddAttribute(10, "b-yqa1wk9i5w");
            
            childBuilder.OpenComponent<SxHeader>(2);
            childBuilder.AddComponentParameter(3, "Height", _height);
            childBuilder.AddComponentParameter(4, "Background", _background);
            childBuilder.AddComponentParameter(5, "Id", _id);
            childBuilder.AddComponentParameter(6, "Class", _class);
            // Style goes through GetHeaderStyle, while the other fields are passed as they are.
            childBuilder.AddComponentParameter(7, "Style", GetHeaderStyle());
            childBuilder.AddComponentParameter(8, "Title", _title);
            childBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(innerBuilder =>
            {
                innerBuilder.OpenComponent<SxTypography>(0);
                innerBuilder.AddComponentParameter(1, "Variant", TypographyVariant.Subtitle1);
                innerBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    // _text is used here and as the inner line of the generated snippet.
                    titleBuilder.AddContent(0, _text);
                }));
                innerBuilder.CloseComponent();
            }));
            childBuilder.CloseComponent();
            
            childBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
        {
            // The scenario pairs the live RenderDefault output with the _defaultCode text; both
            // use the same height and background literals.
            childBuilder.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
            childBuilder.AddComponentParameter(1, "Title", "默认用法");
            childBuilder.AddComponentParameter(2, "Effect", RenderDefault);
            childBuilder.AddComponentParameter(3, "Code", _defaultCode);
            childBuilder.AddComponentParameter(4, "Language", "razor");
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Uses literals only, so inspector edits never affect this example.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxHeader>(0);
        builder.AddComponentParameter(1, "Height", "64px");
        builder.AddComponentParameter(2, "Background", "var(--sx-colorNeutralBackground1)");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<SxTypography>(0);
            childBuilder.AddComponentParameter(1, "Variant", TypographyVariant.Subtitle1);
            childBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(innerBuilder =>
            {
                innerBuilder.AddMarkupContent(0, "应用标题");
            }));
            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Treats whitespace-only style as empty. For "   " the preview gets "", but UpdateSnippets
    /// uses IsNullOrEmpty and still writes Style="   " into the snippet.
    /// </summary>
    private string GetHeaderStyle()
    {
        if (!string.IsNullOrWhiteSpace(_style)) return _style;
        return "";
    }

    /// <summary>
    /// Each attribute fragment carries its own leading space, so omitted attributes leave no gaps.
    /// </summary>
    private void UpdateSnippets()
    {
        // HTML Snippet
        _htmlSnippet = "";

        // Config Snippet
        _configSnippet = "No additional config preview.";

        // Current Code (Razor)
        var heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        // With the initial values only Height and Background are non-empty, giving `<SxHeader
        // Height="64px" Background="var(--sx-colorNeutralBackground1)">`.
        var bgAttr = string.IsNullOrEmpty(_background) ? "" : $" Background=\"{_background}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Field values are inserted without escaping, so any quote typed in the inspector appears
        // in the markup exactly as entered.
        _currentCode = $"""
<SxHeader{heightAttr}{bgAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxTypography>{_text}</SxTypography>
</SxHeader>
""";
    }
}

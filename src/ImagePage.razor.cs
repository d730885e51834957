/*
 * Renders the documentation page for SxImage: a header, then a playground fed with a live preview,
 * a scenario showcase, a generated markup snippet and property inspector groups. OnInitialized
 * seeds the inspector groups from the page's fields and builds the first snippet. After that,
 * every inspector edit arrives in HandleUpdate, which writes one field and rebuilds the snippet.
 * Because the callback is bound to this page, Blazor re-renders it after each edit.
 * BuildRenderTree then passes the new snippet strings, and the preview fragments, which read the
 * fields only when they run, show the new values.
 */
using BrinoRex.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Makes the component routable, so the Blazor router serves this page at the given path.
/// </summary>
[Route("/components/SxImage")]
public class ImagePage : ComponentBase
{
    /// <summary>
    /// Each RenderFragment lambda writes to its own builder, so sequence numbers only have to be
    /// unique and increasing within one lambda and stay the same on every render for Blazor's diff
    /// to match frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxImage 图片");
        builder.AddComponentParameter(2, "Description", "增强型图片组件，提供加载占位符与多种填充模式。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.Widget);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.Widget);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxImage");
                // Showcase and BlazorPreview receive property getters, and each access builds a
                // new delegate. The delegates read _src and the other fields when the playground
                // invokes them, not at this point.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // These strings and the list are passed as they are at render time. They show the
                // current state only because HandleUpdate reassigns them and a re-render follows.
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor call
                // StateHasChanged on the page after HandleUpdate returns, and that is what re-runs
                // BuildRenderTree with the rebuilt snippet.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    // --- Page state ---
    private string _src = "https://images.unsplash.com/photo-1461749280684-dccba630e2f6?q=80&w=1000";
    private string _alt = "Code Editor";
    /// <summary>
    /// UpdateSnippets leaves Fit out only when it equals Cover, so the snippet for this starting
    /// value has no Fit attribute.
    /// </summary>
    private ObjectFit _fit = ObjectFit.Cover;
    private bool _disabled = false;

    /// <summary>
    /// An empty string means not set. UpdateSnippets skips any of these four when it is empty,
    /// while the live preview still passes it to SxImage as an empty value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized; the empty list only covers the time before that.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Never reassigned in this class, so the current code is always labelled as razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// The verbatim literal starts with a line break so the markup sits on its own source line;
    /// Trim removes it, which leaves a single line.
    /// </summary>
    private readonly string _defaultCode = @"
<SxImage Src=""https://..."" Alt=""Preview"" />".Trim();

    private readonly string _fitCode = @"
<SxImage Src=""https://..."" Fit=""ObjectFit.Cover"" />
<SxImage Src=""https://..."" Fit=""ObjectFit.Contain"" />
<SxImage Src=""https://..."" Fit=""ObjectFit.Fill"" />
<SxImage Src=""https://..."" Fit=""ObjectFit.None"" />
<SxImage Src=""https://..."" Fit=""ObjectFit.ScaleDown"" />".Trim();

    protected override void OnInitialized()
    {
        // Each Value is copied from its field at this moment. HandleUpdate writes the fields, not
        // these items, so the items keep the starting values. Each Id must equal a case label in
        // HandleUpdate for an edit to take effect.
        _inspectorGroups =
        [
            new SxPropertyInspector.PropertyResultGroup
            {
                // The Fit options come from Enum.GetNames, so every choice the inspector offers is
                // a name that Enum.Parse in HandleUpdate accepts.
                Title = "配置",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "src", Label = "图片地址 (Src)", Type = SxPropertyInspector.PropertyType.String, Value = _src },
                    new SxPropertyInspector.PropertyItem { Id = "alt", Label = "替代文本 (Alt)", Type = SxPropertyInspector.PropertyType.String, Value = _alt },
                    new SxPropertyInspector.PropertyItem { Id = "fit", Label = "填充模式 (Fit)", Type = SxPropertyInspector.PropertyType.Enum, Value = _fit.ToString(), Options = Enum.GetNames<ObjectFit>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled }
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                ]
            }
        ];

        // Builds the first snippet before the first render. With the starting values it gives
        // <SxImage Src="..." Alt="Code Editor" />: Fit is Cover, Disabled is false and the base
        // attributes are empty, so all of those are dropped.
        UpdateSnippets();
    }


    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An id with no case, such as the read-only additionalAttributes row, changes no field,
        // yet the snippet is still rebuilt below.
        switch (args.Id)
        {
            case "src": _src = args.Value?.ToString() ?? ""; break;
            case "alt": _alt = args.Value?.ToString() ?? ""; break;
            // A null value falls back to Cover. A string that is not an exact, case-sensitive
            // ObjectFit name makes Enum.Parse throw ArgumentException.
            case "fit": _fit = Enum.Parse<ObjectFit>(args.Value?.ToString() ?? "Cover"); break;
            // Unboxing requires a boxed bool. Null becomes false, and a value of any other type
            // throws InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every id, so _currentCode always matches the fields after an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// The only fragment that forwards all eight fields, which makes it the live view of the
    /// inspector state.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.MaxWidth);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(3, "div");
            board.AddAttribute(4, "class", "sx-image-preview");
            board.OpenComponent<SxImage>(5);
            board.AddComponentParameter(6, "Src", _src);
            board.AddComponentParameter(7, "Alt", _alt);
            board.AddComponentParameter(8, "Fit", _fit);
            board.AddComponentParameter(9, "Disabled", _disabled);
            board.AddComponentParameter(10, "Id", _id);
            board.AddComponentParameter(11, "Class", _class);
            board.AddComponentParameter(12, "Style", _style);
            board.AddComponentParameter(13, "Title", _title);
            board.CloseComponent();
            board.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups, each pairing a fixed code string with a fragment that renders
    /// the same case.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Section);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "默认用法");
            stack.AddComponentParameter(6, "Effect", RenderDefault);
            stack.AddComponentParameter(7, "Code", _defaultCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(9);
            stack.AddComponentParameter(10, "Title", "适应模式");
            stack.AddComponentParameter(11, "Effect", RenderFit);
            stack.AddComponentParameter(12, "Code", _fitCode);
            stack.AddComponentParameter(13, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Alt is fixed to "Preview" to match _defaultCode, but Src follows the field, so this scenario
    /// changes when the source is edited.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-image-preview");
        builder.OpenComponent<SxImage>(2);
        builder.AddComponentParameter(3, "Src", _src);
        builder.AddComponentParameter(4, "Alt", "Preview");
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Each of the five images pins its own Fit and ignores _fit, so all five modes always show
    /// side by side with the current source. Alt carries the mode name.
    /// </summary>
    private RenderFragment RenderFit => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Wrap", true);
        builder.AddComponentParameter(3, "Gap", ControlSize.Element);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            // All five wrappers share one builder, so every frame keeps its own sequence number (5
            // to 37). A reused number would let Blazor's diff match the wrong frames.
            stack.OpenElement(5, "div");
            stack.AddAttribute(6, "class", "sx-image-preview");
            stack.OpenComponent<SxImage>(7);
            stack.AddComponentParameter(8, "Src", _src);
            stack.AddComponentParameter(9, "Alt", "Cover");
            stack.AddComponentParameter(10, "Fit", ObjectFit.Cover);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(11, "div");
            stack.AddAttribute(12, "class", "sx-image-preview");
            stack.OpenComponent<SxImage>(13);
            stack.AddComponentParameter(14, "Src", _src);
            stack.AddComponentParameter(15, "Alt", "Contain");
            stack.AddComponentParameter(16, "Fit", ObjectFit.Contain);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(17, "div");
            stack.AddAttribute(18, "class", "sx-image-preview");
            stack.OpenComponent<SxImage>(19);
            stack.AddComponentParameter(20, "Src", _src);
            stack.AddComponentParameter(21, "Alt", "Fill");
            stack.AddComponentParameter(22, "Fit", ObjectFit.Fill);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(23, "div");
            stack.AddAttribute(24, "class", "sx-image-preview");
            stack.OpenComponent<SxImage>(25);
            stack.AddComponentParameter(26, "Src", _src);
            stack.AddComponentParameter(27, "Alt", "None");
            stack.AddComponentParameter(28, "Fit", ObjectFit.None);
            stack.CloseComponent();
            stack.CloseElement();

            stack.OpenElement(29, "div");
            stack.AddAttribute(30, "class", "sx-image-preview");
            stack.OpenComponent<SxImage>(31);
            stack.AddComponentParameter(32, "Src", _src);
            stack.AddComponentParameter(33, "Alt", "ScaleDown");
            stack.AddComponentParameter(34, "Fit", ObjectFit.ScaleDown);
            stack.CloseComponent();
            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds _currentCode from one fragment per attribute. Each fragment is either empty or a
    /// leading space plus Name="value", so dropped attributes leave no stray spaces.
    /// </summary>
    private void UpdateSnippets()
    {
        // Only _currentCode depends on the fields; the HTML and config previews always get these
        // fixed texts.
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        var srcP = string.IsNullOrEmpty(_src) ? "" : $" Src=\"{_src}\"";
        var altP = string.IsNullOrEmpty(_alt) ? "" : $" Alt=\"{_alt}\"";
        // Prints the qualified enum name: Contain gives Fit="ObjectFit.Contain", and Cover gives
        // nothing.
        var fitP = _fit != ObjectFit.Cover ? $" Fit=\"ObjectFit.{_fit}\"" : "";
        var disP = _disabled ? " Disabled=\"true\"" : "";

        var idP = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var clsP = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styP = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titP = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Example: Src "a.png", Alt empty, Fit Contain, Disabled true and Class "round" give
        // <SxImage Src="a.png" Fit="ObjectFit.Contain" Disabled="true" Class="round" />. Values are
        // inserted exactly as typed.
        _currentCode = $"<SxImage{srcP}{altP}{fitP}{disP}{idP}{clsP}{styP}{titP} />";
    }
}

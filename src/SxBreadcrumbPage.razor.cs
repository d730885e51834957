/*
 * Builds a breadcrumb demo page entirely in C# render-tree code: a header section, then a
 * playground that receives a showcase of fixed scenarios, a live preview, code snippets and
 * property-inspector groups. OnInitialized seeds the inspector groups and the snippets. When the
 * inspector reports an edit, HandleUpdate stores the new value in one of the page's fields and
 * rebuilds the snippet text. The live preview and the snippet both read those same fields, so they
 * agree after each edit, and the callback's receiver being this page makes it re-render and hand
 * the playground fresh values. The showcase scenarios ignore those fields and always show the same
 * trails.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxBreadcrumb")]
public class SxBreadcrumbPage : ComponentBase
{
    /// <summary>
    /// Shared sample trail handed to every breadcrumb on the page, the live preview and all
    /// showcase scenarios alike. The third entry has no Href and the last is marked disabled, so
    /// the trail shows link, non-link and disabled items together.
    /// </summary>
    private List<BreadcrumbItem> _items = new()
    {
        new BreadcrumbItem { Text = "首页", Href = "/" },
        new BreadcrumbItem { Text = "组件库", Href = "/components" },
        new BreadcrumbItem { Text = "导航组件" },
        new BreadcrumbItem { Text = "面包屑", IsDisabled = true }
    };

    /// <summary>
    /// Toggled by the inspector's separator switch and read by both RenderBlazor and
    /// UpdateSnippets, so the preview and the generated code agree.
    /// </summary>
    private bool _useCustomSeparator = false;

    /// <summary>
    /// Inspector-edited attributes. An empty string leaves the attribute out of the generated
    /// snippet, while the live preview still passes the empty value to the component.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized and passed to the playground on every render.
    /// </summary>
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Rewritten by UpdateSnippets; these are the texts the playground shows beside the live
    /// preview.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Code texts shown beside each Blazor showcase scenario, paired by position with the
    /// Render...Effect fragments.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxBreadcrumb Items="_items" />
""".Trim();

    private readonly string _blazorStateCode = """
<SxBreadcrumb Items="_items" Separator="@<span>/</span>" />
""".Trim();

    private readonly string _blazorAdvancedCode = """
<SxBreadcrumb Items="_items" OnItemClick="HandleClick" />
""".Trim();

    /// <summary>
    /// The same placeholder text is used for all three HTML scenarios, and UpdateSnippets also
    /// reuses it as the HTML preview.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxBreadcrumb -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxBreadcrumb -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxBreadcrumb -->";

    /// <summary>
    /// Renders two sections: a header with a title and a description, then a filling body that
    /// holds the playground. Sequence numbers are fixed literals at each call site so Blazor's diff
    /// can match frames across renders. Each nested RenderFragment writes to its own builder, so
    /// its numbers only need to be unique within that builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(4);
            header.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            header.AddAttribute(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                box.AddAttribute(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "SxBreadcrumb (面包屑)")));
                box.CloseComponent();

                box.OpenComponent<SxTypography>(12);
                box.AddComponentParameter(13, "Variant", TypographyVariant.Body2);
                box.AddAttribute(14, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(15, "显示当前页面在导航层级中的位置。遵循 Fluent UI Blazor API 规格。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxPageBox>(21);
            body.AddComponentParameter(22, "Fill", true);
            body.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            body.AddComponentParameter(24, "EnableSafeArea", false);
            body.AddAttribute(25, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(26);
                box.AddComponentParameter(27, "ComponentName", "SxBreadcrumb");
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These three values come from fields that UpdateSnippets rewrites, so the
                // playground receives updated snippets on the re-render that follows an inspector
                // edit.
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so Blazor re-renders the
                // page after HandleUpdate finishes; that re-render is what pushes the new snippet
                // and preview values down.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            body.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Entries are seeded from the fields' starting values. Read-only entries only describe
        // parameters the inspector cannot edit, and HandleUpdate has no case for their ids.
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
            {
                Title = "数据配置",
                Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                {
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "items", Label = "Items", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "BreadcrumbItem[]", IsReadOnly = true },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "separator", Label = "自定义分隔符 (Separator)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _useCustomSeparator }
                }
            },
            new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem>
                {
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title },
                    
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "accessKey", Label = "AccessKey", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                    new BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem { Id = "onItemClick", Label = "OnItemClick", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = "EventCallback", IsReadOnly = true }
                }
            }
        };

        // Builds the initial snippets so the playground's first render already has code to show.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit to a field by its Id. Ids without a case, such as the read-only ones,
    /// leave every field unchanged, but the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value counts as false. Any other non-bool value makes the unboxing cast throw
            // InvalidCastException.
            case "separator": _useCustomSeparator = (bool)(args.Value ?? false); break;
            // Null becomes an empty string, which UpdateSnippets treats as an absent attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview that reads the fields each time it renders, so it shows the latest inspector
    /// values. Separator gets null when the switch is off, and Id, Class, Style and Title are
    /// passed even when empty.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(0);
        __builder.AddComponentParameter(1, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.AddComponentParameter(2, "Separator", _useCustomSeparator ? RenderCustomSeparator : null);
        __builder.AddComponentParameter(3, "Id", _id);
        __builder.AddComponentParameter(4, "Class", _class);
        __builder.AddComponentParameter(5, "Style", _style);
        __builder.AddComponentParameter(6, "Title", _title);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed slash separator with a custom class. The live preview uses it when the switch is on,
    /// and the state scenario always uses it.
    /// </summary>
    private RenderFragment RenderCustomSeparator => __builder =>
    {
        __builder.AddMarkupContent(0, "<span class=\"sx-breadcrumb-custom-separator\">/</span>");
    };

    /// <summary>
    /// Two tabs with the same three scenario slots. The Blazor tab pairs each razor snippet with a
    /// live breadcrumb, and the HTML tab pairs the placeholder texts with a placeholder notice.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(4);
            stack.AddComponentParameter(5, "Appearance", TabsAppearance.Subtle);
            stack.AddAttribute(6, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(7);
                tabs.AddComponentParameter(8, "Id", "blazor-group");
                tabs.AddComponentParameter(9, "Label", "Blazor");
                tabs.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(11, "ChildContent", RenderScenarioStack(
                    (_blazorBasicCode, RenderBlazorBasicEffect),
                    (_blazorStateCode, RenderBlazorStateEffect),
                    (_blazorAdvancedCode, RenderBlazorAdvancedEffect),
                    "razor"));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(12);
                tabs.AddComponentParameter(13, "Id", "html-group");
                tabs.AddComponentParameter(14, "Label", "HTML");
                tabs.AddComponentParameter(15, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(16, "ChildContent", RenderScenarioStack(
                    (_htmlBasicCode, RenderHtmlBasicEffect),
                    (_htmlStateCode, RenderHtmlStateEffect),
                    (_htmlAdvancedCode, RenderHtmlAdvancedEffect),
                    "html"));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Wraps three code/effect pairs in a vertical stack, one scenario group each, and applies the
    /// given language to all three.
    /// </summary>
    private static RenderFragment RenderScenarioStack(
        (string Code, RenderFragment Effect) basic,
        (string Code, RenderFragment Effect) state,
        (string Code, RenderFragment Effect) advanced,
        string language) => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // Each RenderScenario call uses five sequence numbers from its start, so starts of 5,
            // 10 and 15 cover 5–9, 10–14 and 15–19 without overlap. A further call would need a
            // start of at least 20.
            RenderScenario(stack, 5, "基础使用场景", basic.Effect, basic.Code, language);
            RenderScenario(stack, 10, "状态与异常场景", state.Effect, state.Code, language);
            RenderScenario(stack, 15, "组合与高级场景", advanced.Effect, advanced.Code, language);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Writes one scenario group onto the caller's builder. The caller chooses the starting
    /// sequence, and this method uses sequence through sequence + 4.
    /// </summary>
    private static void RenderScenario(RenderTreeBuilder __builder, int sequence, string title, RenderFragment effect, string code, string language)
    {
        __builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        __builder.AddComponentParameter(sequence + 1, "Title", title);
        __builder.AddComponentParameter(sequence + 2, "Effect", effect);
        __builder.AddComponentParameter(sequence + 3, "Code", code);
        __builder.AddComponentParameter(sequence + 4, "Language", language);
        __builder.CloseComponent();
    }

    /// <summary>
    /// Scenario effects use only the shared items, plus the custom separator in the state scenario;
    /// none of them read the inspector fields.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(0);
        __builder.AddComponentParameter(1, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.CloseComponent();
    };

    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(0);
        __builder.AddComponentParameter(1, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.AddComponentParameter(2, "Separator", RenderCustomSeparator);
        __builder.CloseComponent();
    };

    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(0);
        __builder.AddComponentParameter(1, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.CloseComponent();
    };

    /// <summary>
    /// All three HTML effects return the same notice fragment.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => RenderHtmlUnavailable;
    private RenderFragment RenderHtmlStateEffect => RenderHtmlUnavailable;
    private RenderFragment RenderHtmlAdvancedEffect => RenderHtmlUnavailable;

    private static RenderFragment RenderHtmlUnavailable => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(3, "HTML preview is not available for SxBreadcrumb.")));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Regenerates the snippet texts from the current field values. Each optional attribute
    /// contributes either a fragment with a leading space or nothing, always in the order
    /// separator, Id, Class, Style, Title.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        var sepAttr = _useCustomSeparator ? " Separator=\"@<span>/</span>\"" : "";
        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cls = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var st = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var title = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Example: with the separator on, Class set to "nav" and the rest empty, this gives
        // <SxBreadcrumb Items="_items" Separator="@<span>/</span>" Class="nav" />. With everything
        // off or empty, it is just <SxBreadcrumb Items="_items" />.
        _currentCode = $"<SxBreadcrumb Items=\"_items\"{sepAttr}{id}{cls}{st}{title} />";
    }
}

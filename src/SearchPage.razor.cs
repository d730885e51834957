/*
 * Hosts an interactive showcase page for the SxSearch control. The page keeps the control's
 * settings in private fields. OnInitialized seeds the property inspector from those fields and
 * builds the first code snippet. BuildRenderTree hands the playground a live preview, five fixed
 * example scenarios and the snippet strings. Each inspector edit reaches HandleUpdate, which
 * writes one field and then rebuilds the snippet. Because the callback's receiver is this page,
 * Blazor then re-renders it, so the live preview and the code text pick up the new value together.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxSearch")]
public class SearchPage : ComponentBase
{
    // 组件内部状态
    private string _value = "";
    /// <summary>
    /// These defaults are copied into the inspector items once, in OnInitialized. After that,
    /// HandleUpdate is the only thing that changes them.
    /// </summary>
    private string _label = "全局搜索";
    private string _placeholder = "搜索关键词...";
    /// <summary>
    /// UpdateSnippets leaves Appearance out of the generated markup while it is Outline, so this
    /// starting value yields no Appearance attribute.
    /// </summary>
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    /// <summary>
    /// Likewise, Shape is left out of the snippet while it is Rounded.
    /// </summary>
    private SxInputShape _shape = SxInputShape.Rounded;
    private bool _hideIcon = false;
    /// <summary>
    /// The snippet writes Clearable only when this is false.
    /// </summary>
    private bool _clearable = true;
    private bool _disabled = false;

    /// <summary>
    /// The inherited base attributes start empty. UpdateSnippets skips an attribute whose value is
    /// null or empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built in OnInitialized. Each item's Id must match a case label in HandleUpdate, or edits to
    /// that item change nothing but still rebuild the snippet.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Rebuilt by UpdateSnippets and passed to the playground on every render. It must be refreshed
    /// before the re-render that follows an edit.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Language tag for the playground's code view. Nothing in this class changes it.
    /// </summary>
    private string _codeLang = "razor";

    // --- 场景代码块 ---
    private readonly string _basicCode = """
                                         <SxSearch Placeholder="搜索文档..." />
                                         """;

    /// <summary>
    /// Each scenario string is display text for one Render* fragment and is kept in step by hand.
    /// For example, this one mirrors RenderFilled.
    /// </summary>
    private readonly string _filledCode = """
                                          <SxSearch Appearance="SxInputAppearance.Filled" Placeholder="搜索..." />
                                          """;

    /// <summary>
    /// Mirrors the three stacked controls in RenderShapes.
    /// </summary>
    private readonly string _shapesCode = """
                                          <SxSearch Shape="SxInputShape.Rounded" Placeholder="Rounded（默认）" />
                                          <SxSearch Shape="SxInputShape.Capsule" Placeholder="Capsule 胶囊" />
                                          <SxSearch Shape="SxInputShape.Square" Placeholder="Square 直角" />
                                          """;

    /// <summary>
    /// Mirrors the two controls in RenderFilledShapes.
    /// </summary>
    private readonly string _filledShapesCode = """
                                                <SxSearch Appearance="SxInputAppearance.Filled" Shape="SxInputShape.Capsule" Placeholder="Filled + Capsule" />
                                                <SxSearch Appearance="SxInputAppearance.Filled" Shape="SxInputShape.Square" Placeholder="Filled + Square" />
                                                """;

    /// <summary>
    /// Mirrors RenderHideIcon.
    /// </summary>
    private readonly string _hideIconCode = """
                                            <SxSearch HideIcon="true" Placeholder="无图标搜索..." />
                                            """;

    /// <summary>
    /// Lays out the page as a header, then a section holding a page box that holds the playground.
    /// The sequence numbers are fixed literals that are distinct across the page's builders, which
    /// lets Blazor's diff match each frame between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxSearch (搜索框)");
        __builder.AddComponentParameter(2, "Description", "用于执行搜索操作的专用输入框。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddComponentParameter(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxSearch");
                // Showcase and BlazorPreview are passed as fragments, so they read the current
                // fields each time the playground renders them.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Builds two inspector groups: the search-specific settings and the inherited base attributes.
    /// It then runs UpdateSnippets, so the first render already has code text.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                    new() { Id = "placeholder", Label = "占位符 (Placeholder)", Type = SxPropertyInspector.PropertyType.String, Value = _placeholder },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Enum, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                    new() { Id = "shape", Label = "形状 (Shape)", Type = SxPropertyInspector.PropertyType.Enum, Value = _shape.ToString(), Options = Enum.GetNames<SxInputShape>().ToList() },
                    new() { Id = "hideIcon", Label = "隐藏图标 (HideIcon)", Type = SxPropertyInspector.PropertyType.Bool, Value = _hideIcon },
                    new() { Id = "clearable", Label = "可清除 (Clearable)", Type = SxPropertyInspector.PropertyType.Bool, Value = _clearable },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto its field by Id and always rebuilds the snippet afterwards,
    /// even for an unmatched Id.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which drops the Label attribute from the
            // snippet.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // A null value falls back to the default name, for example "Outline". A name that is
            // not an enum member makes Enum.Parse throw.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            case "shape": _shape = Enum.Parse<SxInputShape>(args.Value?.ToString() ?? "Rounded"); break;
            // A null value becomes false. Any value that is not a boxed bool makes the cast throw
            // InvalidCastException.
            case "hideIcon": _hideIcon = (bool)(args.Value ?? false); break;
            case "clearable": _clearable = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs before the re-render that the callback triggers, so the refreshed _currentCode is
        // what the playground receives.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview: one SxSearch stretched inside an artboard and fed every field on each
    /// render.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Stretch);
        __builder.AddComponentParameter(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxSearch>(26);
            __builder2.AddComponentParameter(27, "Label", _label);
            __builder2.AddComponentParameter(28, "Placeholder", _placeholder);
            __builder2.AddComponentParameter(29, "Appearance", _appearance);
            __builder2.AddComponentParameter(30, "Shape", _shape);
            __builder2.AddComponentParameter(31, "HideIcon", _hideIcon);
            __builder2.AddComponentParameter(32, "Clearable", _clearable);
            __builder2.AddComponentParameter(33, "Disabled", _disabled);
            __builder2.AddComponentParameter(34, "Id", _id);
            __builder2.AddComponentParameter(35, "Class", _class);
            __builder2.AddComponentParameter(36, "Style", _style);
            __builder2.AddComponentParameter(37, "Title", _title);
            // Value and ValueChanged together form a two-way binding. Typing calls the lambda,
            // which stores the text in _value, and the next render passes it back in.
            __builder2.AddComponentParameter(38, "Value", _value);
            __builder2.AddComponentParameter(39, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the five fixed scenarios vertically. Unlike the live preview, none of them read the
    /// page's fields.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(40);
        __builder.AddComponentParameter(41, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(42, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(43, "ChildContent", (RenderFragment)(__builder2 =>
        {
            // Each AddScenario call uses five sequence numbers, from its start to start plus four.
            // Starts are spaced six apart: 44 covers 44 to 48, and the next call starts at 50. The
            // last call covers 68 to 72, so RenderBasic starts at 73 without overlap.
            AddScenario(__builder2, 44, "基础用法", RenderBasic, _basicCode);
            AddScenario(__builder2, 50, "填充样式", RenderFilled, _filledCode);
            AddScenario(__builder2, 56, "形状变体", RenderShapes, _shapesCode);
            AddScenario(__builder2, 62, "填充 + 形状组合", RenderFilledShapes, _filledShapesCode);
            AddScenario(__builder2, 68, "隐藏图标", RenderHideIcon, _hideIconCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Wraps one example in a scenario group. The group receives a title, the rendered effect, its
    /// source text and a fixed razor language tag.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// The basic example, which sets only a placeholder.
    /// </summary>
    private RenderFragment RenderBasic => __builder =>
    {
        __builder.OpenComponent<SxSearch>(73);
        __builder.AddComponentParameter(74, "Placeholder", "搜索文档...");
        __builder.CloseComponent();
    };

    private RenderFragment RenderFilled => __builder =>
    {
        __builder.OpenComponent<SxSearch>(75);
        __builder.AddComponentParameter(76, "Appearance", SxInputAppearance.Filled);
        __builder.AddComponentParameter(77, "Placeholder", "搜索...");
        __builder.CloseComponent();
    };

    /// <summary>
    /// Each control gets its own sequence block so the diff keeps the three controls apart.
    /// </summary>
    private RenderFragment RenderShapes => __builder =>
    {
        __builder.OpenComponent<SxStack>(78);
        __builder.AddComponentParameter(79, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(80, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(81, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxSearch>(82);
            __builder2.AddComponentParameter(83, "Shape", SxInputShape.Rounded);
            __builder2.AddComponentParameter(84, "Placeholder", "Rounded（默认）");
            __builder2.CloseComponent();
            __builder2.OpenComponent<SxSearch>(86);
            __builder2.AddComponentParameter(87, "Shape", SxInputShape.Capsule);
            __builder2.AddComponentParameter(88, "Placeholder", "Capsule 胶囊");
            __builder2.CloseComponent();
            __builder2.OpenComponent<SxSearch>(90);
            __builder2.AddComponentParameter(91, "Shape", SxInputShape.Square);
            __builder2.AddComponentParameter(92, "Placeholder", "Square 直角");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Combines the Filled appearance with the two non-default shapes.
    /// </summary>
    private RenderFragment RenderFilledShapes => __builder =>
    {
        __builder.OpenComponent<SxStack>(93);
        __builder.AddComponentParameter(94, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(95, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(96, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxSearch>(97);
            __builder2.AddComponentParameter(98, "Appearance", SxInputAppearance.Filled);
            __builder2.AddComponentParameter(99, "Shape", SxInputShape.Capsule);
            __builder2.AddComponentParameter(100, "Placeholder", "Filled + Capsule");
            __builder2.CloseComponent();
            __builder2.OpenComponent<SxSearch>(102);
            __builder2.AddComponentParameter(103, "Appearance", SxInputAppearance.Filled);
            __builder2.AddComponentParameter(104, "Shape", SxInputShape.Square);
            __builder2.AddComponentParameter(105, "Placeholder", "Filled + Square");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHideIcon => __builder =>
    {
        __builder.OpenComponent<SxSearch>(106);
        __builder.AddComponentParameter(107, "HideIcon", true);
        __builder.AddComponentParameter(108, "Placeholder", "无图标搜索...");
        __builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        var lbl = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        var ph = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        // Enum values are written with their type prefix, for example
        // Appearance="SxInputAppearance.Filled".
        var app = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        var sh = _shape != SxInputShape.Rounded ? $" Shape=\"SxInputShape.{_shape}\"" : "";
        var hid = _hideIcon ? " HideIcon=\"true\"" : "";
        var clr = !_clearable ? " Clearable=\"false\"" : "";
        var dis = _disabled ? " Disabled=\"true\"" : "";

        var id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var cl = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var st = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var ti = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The fragments are joined in a fixed order with no separator, because each fragment
        // brings its own leading space. The bound variable name is literal text.
        _currentCode = $"<SxSearch @bind-Value=\"_value\"{lbl}{ph}{app}{sh}{hid}{clr}{dis}{id}{cl}{st}{ti} />";

        // Both previews are constant text, reassigned on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxSearch -->";
        _configSnippet = "No additional config preview.";
    }
}

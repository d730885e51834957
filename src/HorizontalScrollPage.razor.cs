/*
 * Holds the playground state: scroll settings and base attributes live in fields that are copied
 * into two inspector groups at start-up. When the inspector reports an edit, HandleUpdate writes
 * the matching field and rebuilds the code snippet. The live preview reads the fields directly
 * each time it renders. The showcase shows a fixed default example that ignores all inspector
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

public partial class HorizontalScrollPage : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to the demo wrapper and to every item in both previews, so
    /// every demo element carries the same marker.
    /// </summary>
    private const string ScopeAttribute = "b-qa0gtbfmz6";

    /// <summary>
    /// 600 also appears as the null fallback in HandleUpdate and as the value UpdateSnippets leaves
    /// out of the snippet; changing one without the others makes them disagree.
    /// </summary>
    private int _speed = 600;
    /// <summary>
    /// Starts at the enum's zero value; UpdateSnippets omits Easing only when it equals
    /// ScrollEasing.Linear.
    /// </summary>
    private ScrollEasing _easing;
    private HorizontalScrollView _view;
    private bool _flippersHiddenFromAtia;

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized; each item's Value is a snapshot taken then, and HandleUpdate
    /// never writes back into these items.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    protected override void OnInitialized()
    {
        // Each item Id must equal a case label in HandleUpdate, and the selector options are the
        // exact enum names, so whatever is chosen can be parsed back by Enum.Parse.
        _inspectorGroups = new()
        {
            new PropertyResultGroup
            {
                Title = "行为配置",
                Properties = new()
                {
                    new PropertyItem { Id = "speed", Label = "Speed (ms)", Type = PropertyType.Number, Value = _speed },
                    new PropertyItem { Id = "easing", Label = "Easing", Type = PropertyType.Selector, Value = _easing.ToString(), Options = System.Enum.GetNames<ScrollEasing>().ToList() },
                    new PropertyItem { Id = "view", Label = "View", Type = PropertyType.Selector, Value = _view.ToString(), Options = System.Enum.GetNames<HorizontalScrollView>().ToList() },
                    new PropertyItem { Id = "flippersHiddenFromAtia", Label = "Hide Flippers (A11y)", Type = PropertyType.Boolean, Value = _flippersHiddenFromAtia }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Builds the snippet once here so the first render already shows code that matches the
        // initial field values.
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // An Id with no matching case, such as "additionalAttributes", changes no state, yet the
        // snippet is still rebuilt.
        switch (args.Id)
        {
            // Convert.ToInt32 takes a boxed number or a numeric string: 750.0 becomes 750 and
            // "800" becomes 800, a non-numeric string throws FormatException, and null falls back
            // to 600.
            case "speed": _speed = System.Convert.ToInt32(args.Value ?? 600); break;
            // Enum.Parse is case-sensitive and throws ArgumentException for a name outside the
            // enum; null falls back to the literal name given here.
            case "easing": _easing = System.Enum.Parse<ScrollEasing>(args.Value?.ToString() ?? "Linear"); break;
            case "view": _view = System.Enum.Parse<HorizontalScrollView>(args.Value?.ToString() ?? "Default"); break;
            // A direct unboxing cast, so the value must be a boxed bool; a string such as "true"
            // throws InvalidCastException.
            case "flippersHiddenFromAtia": _flippersHiddenFromAtia = (bool)(args.Value ?? false); break;
            // Null becomes an empty string, which UpdateSnippets treats as unset and leaves out.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Wraps the component in an artboard in Fit mode and passes every field as a parameter, so
    /// each inspector edit appears on the next render.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(26, "div");
            __builder2.AddAttribute(27, "class", "sx-horizontal-scroll-demo");
            __builder2.AddAttribute(28, ScopeAttribute);
            __builder2.OpenComponent<SxHorizontalScroll>(29);
            __builder2.AddComponentParameter(30, "Speed", _speed);
            __builder2.AddComponentParameter(31, "Easing", _easing);
            __builder2.AddComponentParameter(32, "View", _view);
            __builder2.AddComponentParameter(33, "FlippersHiddenFromAtia", _flippersHiddenFromAtia);
            __builder2.AddComponentParameter(34, "Id", _id);
            __builder2.AddComponentParameter(35, "Class", _class);
            __builder2.AddComponentParameter(36, "Style", _style);
            __builder2.AddComponentParameter(37, "Title", _title);
            __builder2.AddAttribute(38, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // Renders Item 1 to Item 12. The sequence numbers repeat on every pass, which is
                // allowed for frames produced inside a loop.
                for (int i = 1; i <= 12; i++)
                {
                    __builder3.OpenElement(39, "div");
                    __builder3.AddAttribute(40, "class", "sx-horizontal-scroll-item");
                    __builder3.AddAttribute(41, ScopeAttribute);
                    __builder3.AddContent(42, "Item ");
                    __builder3.AddContent(43, i);
                    __builder3.CloseElement();
                }
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(44);
        __builder.AddComponentParameter(45, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(46, "Gap", ControlSize.Large);
        __builder.AddAttribute(47, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(48);
            __builder2.AddComponentParameter(49, "Title", "默认用法");
            // RenderDefault takes no parameters from the page fields, so this example looks the
            // same whatever the inspector holds.
            __builder2.AddComponentParameter(50, "Effect", RenderDefault);
            __builder2.AddComponentParameter(51, "Code", _defaultCode);
            __builder2.AddComponentParameter(52, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// In a raw string literal, each line loses the indentation of the closing quotes; Trim then
    /// removes any whitespace left at the ends.
    /// </summary>
    private readonly string _defaultCode = """
        <SxHorizontalScroll>
            <div class="sx-horizontal-scroll-item">Item 1</div>
            <div class="sx-horizontal-scroll-item">Item 2</div>
            <div class="sx-horizontal-scroll-item">Item 3</div>
        </SxHorizontalScroll>
        """.Trim();

    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenElement(53, "div");
        __builder.AddAttribute(54, "class", "sx-horizontal-scroll-demo");
        __builder.AddAttribute(55, ScopeAttribute);
        __builder.OpenComponent<SxHorizontalScroll>(56);
        __builder.AddAttribute(57, "ChildContent", (RenderFragment)(__builder2 =>
        {
            // Renders Item 1 to Item 8 with the same wrapper, item class and marker attribute as
            // the live preview.
            for (int i = 1; i <= 8; i++)
            {
                __builder2.OpenElement(58, "div");
                __builder2.AddAttribute(59, "class", "sx-horizontal-scroll-item");
                __builder2.AddAttribute(60, ScopeAttribute);
                __builder2.AddContent(61, "Item ");
                __builder2.AddContent(62, i);
                __builder2.CloseElement();
            }
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The HTML and config previews are fixed texts; only the Razor code depends on state.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxHorizontalScroll -->";
        _configSnippet = "No additional config preview.";

        // An attribute is written only when its value differs from its default or is non-empty.
        // For example, speed 800, easing Linear, view Default and id "a" give <SxHorizontalScroll
        // Speed="800" Id="a">.
        string speedStr = _speed != 600 ? $" Speed=\"{_speed}\"" : "";
        string easingStr = _easing != ScrollEasing.Linear ? $" Easing=\"ScrollEasing.{_easing}\"" : "";
        string viewStr = _view != HorizontalScrollView.Default ? $" View=\"HorizontalScrollView.{_view}\"" : "";
        string hideStr = _flippersHiddenFromAtia ? " FlippersHiddenFromAtia=\"true\"" : "";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed here, and the body is always one placeholder item, whatever
        // the preview renders.
        _currentCode = $"<SxHorizontalScroll{speedStr}{easingStr}{viewStr}{hideStr}{idStr}{classStr}{styleStr}{titleStr}>\n    <div class=\"sx-horizontal-scroll-item\">Item</div>\n</SxHorizontalScroll>";
    }
}

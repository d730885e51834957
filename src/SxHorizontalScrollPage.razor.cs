/*
 * Serves the gallery page for the horizontal scroll component: a tinted header, then a playground
 * with a live editable preview, a tabbed showcase of fixed scenarios, and generated markup. Eight
 * private fields hold the editable state. OnInitialized seeds the inspector from them,
 * HandleUpdate writes each edit back by property id, and UpdateSnippets rebuilds the markup text.
 * The preview fragment reads those fields on every render, while the showcase fragments use fixed
 * values and fixed code strings. Any path that changes a field must call UpdateSnippets before the
 * next render, or the displayed code lags behind the preview.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route takes no parameters, so each instance starts from the field initializers below.
/// </summary>
[Route("/components/SxHorizontalScroll")]
public class SxHorizontalScrollPage : ComponentBase
{
    /// <summary>
    /// Behaviour state for the live preview. The initial values 600, Linear, Default and false are
    /// also the null fallbacks in HandleUpdate and the values UpdateSnippets treats as defaults and
    /// omits, so changing one default means changing it in all three places.
    /// </summary>
    private int _speed = 600;
    private ScrollEasing _easing = ScrollEasing.Linear;
    private HorizontalScrollView _view = HorizontalScrollView.Default;
    private bool _flippersHiddenFromAtia = false;

    /// <summary>
    /// Inherited base attributes. An empty string leaves the attribute out of the generated markup,
    /// though RenderBlazor still passes it to the component as a parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Starts empty and is replaced wholesale in OnInitialized; the playground receives whichever
    /// list is current at render time.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";

    /// <summary>
    /// Derived strings written only by UpdateSnippets, so they stay empty until OnInitialized runs
    /// it.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Fixed source text for the three Blazor showcase scenarios, with Trim dropping the leading
    /// newline so each code block starts at the tag. The text matches its effect fragment only in
    /// attributes: the fragments render eight items or six cards where the text shows one item, one
    /// card or none.
    /// </summary>
    private readonly string _blazorBasicCode = @"
<SxHorizontalScroll>
    <div class=""sx-horizontal-scroll-item"">Item</div>
</SxHorizontalScroll>".Trim();

    private readonly string _blazorStateCode = @"
<SxHorizontalScroll View=""HorizontalScrollView.Mobile""
                   FlippersHiddenFromAtia=""true"" />".Trim();

    private readonly string _blazorAdvancedCode = @"
<SxHorizontalScroll Speed=""900"" Easing=""ScrollEasing.EaseInOut"">
    <SxCard Class=""sx-horizontal-scroll-card"">Card</SxCard>
</SxHorizontalScroll>".Trim();

    /// <summary>
    /// The same placeholder serves as code for all three HTML scenarios, and _htmlBasicCode also
    /// becomes the playground's HTML preview.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxHorizontalScroll -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxHorizontalScroll -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxHorizontalScroll -->";

    /// <summary>
    /// Builds a tinted header section holding a title and a description, then a filling section
    /// whose page box holds the playground. The integer arguments are Blazor sequence numbers used
    /// for diffing; each nested fragment restarts at zero, and each must stay a fixed literal per
    /// call site.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(header =>
        {
            header.OpenComponent<SxPageBox>(0);
            header.AddComponentParameter(1, "PaddingSize", ControlSize.Small);
            header.AddAttribute(2, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(0);
                box.AddComponentParameter(1, "Variant", TypographyVariant.H3);
                box.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "SxHorizontalScroll 横向滚动")));
                box.CloseComponent();

                box.OpenComponent<SxTypography>(3);
                box.AddComponentParameter(4, "Variant", TypographyVariant.Body2);
                box.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "用于横向展示溢出内容，提供翻页按钮与触摸滑动。")));
                box.CloseComponent();
            }));
            header.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(body =>
        {
            body.OpenComponent<SxPageBox>(0);
            body.AddComponentParameter(1, "Fill", true);
            body.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            body.AddComponentParameter(3, "EnableSafeArea", false);
            body.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxHorizontalScroll");
                // Reading these fragment properties here hands the playground fresh delegates on
                // every render, so the preview sees the fields as they are at that moment.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These strings are passed as they stand; they match the fields only because
                // UpdateSnippets ran after the last edit.
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // With this page as the receiver, Blazor re-renders the page after HandleUpdate
                // returns, carrying the new fields and snippets down to the playground.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            body.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render: builds the two inspector groups from the current field
    /// values, then computes the snippets.
    /// </summary>
    protected override void OnInitialized()
    {
        // Select options are the enum member names, so any option the inspector sends back parses
        // unchanged with Enum.Parse in HandleUpdate.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // Each Id must match a case label in HandleUpdate to change anything.
                // additionalAttributes has no case and is read-only with a fixed display value, so
                // it only informs the user.
                Title = "行为配置",
                Properties = new()
                {
                    new() { Id = "speed", Label = "Speed (ms)", Type = SxPropertyInspector.PropertyType.Number, Value = _speed },
                    new() { Id = "easing", Label = "Easing", Type = SxPropertyInspector.PropertyType.Select, Value = _easing.ToString(), Options = Enum.GetNames<ScrollEasing>().ToList() },
                    new() { Id = "view", Label = "View", Type = SxPropertyInspector.PropertyType.Select, Value = _view.ToString(), Options = Enum.GetNames<HorizontalScrollView>().ToList() },
                    new() { Id = "flippersHiddenFromAtia", Label = "Hide Flippers (A11y)", Type = SxPropertyInspector.PropertyType.Switch, Value = _flippersHiddenFromAtia }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Must come after the fields are set; without it _currentCode would be empty on the first
        // render.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit to one field by its id, then rebuilds the snippets.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Convert.ToInt32 accepts a boxed number or a numeric string, and null falls back to
            // 600. A double is rounded to the nearest integer, so 750.4 becomes 750, while a
            // non-numeric string throws FormatException.
            case "speed": _speed = Convert.ToInt32(args.Value ?? 600); break;
            // Enum.Parse here is case-sensitive and throws on a name that is not a member; null
            // becomes Linear.
            case "easing": _easing = Enum.Parse<ScrollEasing>(args.Value?.ToString() ?? nameof(ScrollEasing.Linear)); break;
            case "view": _view = Enum.Parse<HorizontalScrollView>(args.Value?.ToString() ?? nameof(HorizontalScrollView.Default)); break;
            // Expects a boxed bool; null is read as false, matching the initial state.
            case "flippersHiddenFromAtia": _flippersHiddenFromAtia = (bool)(args.Value ?? false); break;
            // Null becomes the empty string, which UpdateSnippets then drops from the markup.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every id, including additionalAttributes and any id without a case, so the
        // snippets are rebuilt even when nothing changed.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview built from the current fields, wrapped in a demo div. Its child content is
    /// twelve items numbered 1 to 12, whereas the generated markup shows a single placeholder item.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-horizontal-scroll-demo");
        builder.OpenComponent<SxHorizontalScroll>(2);
        builder.AddComponentParameter(3, "Speed", _speed);
        builder.AddComponentParameter(4, "Easing", _easing);
        builder.AddComponentParameter(5, "View", _view);
        builder.AddComponentParameter(6, "FlippersHiddenFromAtia", _flippersHiddenFromAtia);
        builder.AddComponentParameter(7, "Id", _id);
        builder.AddComponentParameter(8, "Class", _class);
        builder.AddComponentParameter(9, "Style", _style);
        builder.AddComponentParameter(10, "Title", _title);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)(items =>
        {
            // The same sequence numbers repeat on each pass, which Blazor allows inside a loop. c
            // is read immediately within this pass rather than in a later lambda, so it needs no
            // copy.
            for (var c = 1; c <= 12; c++)
            {
                items.OpenElement(0, "div");
                items.AddAttribute(1, "class", "sx-horizontal-scroll-item");
                items.AddContent(2, "Item ");
                items.AddContent(3, c);
                items.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Fixed showcase with a transparent tab strip holding a Blazor tab and an HTML tab. Each tab
    /// holds three scenario groups with matching titles, and each group pairs an effect fragment
    /// with its code text. None of it reads the editable fields, so inspector edits never change
    /// it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTabs>(0);
            stack.AddComponentParameter(1, "Appearance", TabsAppearance.Transparent);
            stack.AddAttribute(2, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<SxTabPanel>(0);
                tabs.AddComponentParameter(1, "Id", "blazor-group");
                tabs.AddComponentParameter(2, "Label", "Blazor");
                tabs.AddComponentParameter(3, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(4, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(0);
                    panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
                    panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                    {
                        groups.OpenComponent<WorkbenchScenarioGroup>(0);
                        groups.AddComponentParameter(1, "Title", "基础使用场景");
                        groups.AddComponentParameter(2, "Effect", RenderBlazorBasicEffect);
                        groups.AddComponentParameter(3, "Code", _blazorBasicCode);
                        groups.AddComponentParameter(4, "Language", "razor");
                        groups.CloseComponent();

                        groups.OpenComponent<WorkbenchScenarioGroup>(5);
                        groups.AddComponentParameter(6, "Title", "状态与异常场景");
                        groups.AddComponentParameter(7, "Effect", RenderBlazorStateEffect);
                        groups.AddComponentParameter(8, "Code", _blazorStateCode);
                        groups.AddComponentParameter(9, "Language", "razor");
                        groups.CloseComponent();

                        groups.OpenComponent<WorkbenchScenarioGroup>(10);
                        groups.AddComponentParameter(11, "Title", "组合与高级场景");
                        groups.AddComponentParameter(12, "Effect", RenderBlazorAdvancedEffect);
                        groups.AddComponentParameter(13, "Code", _blazorAdvancedCode);
                        groups.AddComponentParameter(14, "Language", "razor");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<SxTabPanel>(5);
                tabs.AddComponentParameter(6, "Id", "html-group");
                tabs.AddComponentParameter(7, "Label", "HTML");
                tabs.AddComponentParameter(8, "ContentPadding", "var(--sx-spacing-md) 0");
                tabs.AddAttribute(9, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenComponent<SxStack>(0);
                    panel.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                    panel.AddComponentParameter(2, "Gap", ControlSize.Medium);
                    panel.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panel.AddAttribute(4, "ChildContent", (RenderFragment)(groups =>
                    {
                        // The HTML scenarios only show a notice as their effect and the shared
                        // placeholder as their code.
                        groups.OpenComponent<WorkbenchScenarioGroup>(0);
                        groups.AddComponentParameter(1, "Title", "基础使用场景");
                        groups.AddComponentParameter(2, "Effect", RenderHtmlBasicEffect);
                        groups.AddComponentParameter(3, "Code", _htmlBasicCode);
                        groups.AddComponentParameter(4, "Language", "html");
                        groups.CloseComponent();

                        groups.OpenComponent<WorkbenchScenarioGroup>(5);
                        groups.AddComponentParameter(6, "Title", "状态与异常场景");
                        groups.AddComponentParameter(7, "Effect", RenderHtmlStateEffect);
                        groups.AddComponentParameter(8, "Code", _htmlStateCode);
                        groups.AddComponentParameter(9, "Language", "html");
                        groups.CloseComponent();

                        groups.OpenComponent<WorkbenchScenarioGroup>(10);
                        groups.AddComponentParameter(11, "Title", "组合与高级场景");
                        groups.AddComponentParameter(12, "Effect", RenderHtmlAdvancedEffect);
                        groups.AddComponentParameter(13, "Code", _htmlAdvancedCode);
                        groups.AddComponentParameter(14, "Language", "html");
                        groups.CloseComponent();
                    }));
                    panel.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Eight items with every parameter left at its default, matching the attribute-free tag in
    /// _blazorBasicCode.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-horizontal-scroll-demo");
        builder.OpenComponent<SxHorizontalScroll>(2);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(items =>
        {
            for (var c = 1; c <= 8; c++)
            {
                items.OpenElement(0, "div");
                items.AddAttribute(1, "class", "sx-horizontal-scroll-item");
                items.AddContent(2, "Item ");
                items.AddContent(3, c);
                items.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Sets View to Mobile and FlippersHiddenFromAtia to true, the two attributes _blazorStateCode
    /// shows.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-horizontal-scroll-demo");
        builder.OpenComponent<SxHorizontalScroll>(2);
        builder.AddComponentParameter(3, "View", HorizontalScrollView.Mobile);
        builder.AddComponentParameter(4, "FlippersHiddenFromAtia", true);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(items =>
        {
            for (var c = 1; c <= 8; c++)
            {
                items.OpenElement(0, "div");
                items.AddAttribute(1, "class", "sx-horizontal-scroll-item");
                items.AddContent(2, "Item ");
                items.AddContent(3, c);
                items.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Speed 900 and EaseInOut, as _blazorAdvancedCode shows, applied to six cards.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-horizontal-scroll-demo");
        builder.OpenComponent<SxHorizontalScroll>(2);
        builder.AddComponentParameter(3, "Speed", 900);
        builder.AddComponentParameter(4, "Easing", ScrollEasing.EaseInOut);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(cards =>
        {
            for (var i = 1; i <= 6; i++)
            {
                // The card's ChildContent lambda runs later, when the card renders, and a for loop
                // shares one variable across all passes. Copying it gives each card its own
                // number; without the copy every card would read i after the loop ends, 7, and
                // show Card 7.
                var cardNumber = i;
                cards.OpenComponent<SxCard>(0);
                cards.AddComponentParameter(1, "Class", "sx-horizontal-scroll-card");
                cards.AddAttribute(2, "ChildContent", (RenderFragment)(card =>
                {
                    card.OpenComponent<SxTypography>(0);
                    card.AddComponentParameter(1, "Variant", TypographyVariant.Subtitle2);
                    card.AddAttribute(2, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddContent(0, "Card ");
                        text.AddContent(1, cardNumber);
                    }));
                    card.CloseComponent();

                    card.OpenComponent<SxTypography>(3);
                    card.AddComponentParameter(4, "Variant", TypographyVariant.Caption);
                    card.AddAttribute(5, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Description text")));
                    card.CloseComponent();
                }));
                cards.CloseComponent();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// All three HTML effect fragments render the same notice text.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxHorizontalScroll.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxHorizontalScroll.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Body2);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(text => text.AddContent(0, "HTML preview is not available for SxHorizontalScroll.")));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the playground snippets from the current fields. The HTML and config previews are
    /// fixed texts.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";

        // Behaviour attributes appear only when they differ from the initial values. For example,
        // speed 900 and easing EaseInOut with the rest at their defaults give the opening tag
        // <SxHorizontalScroll Speed="900" Easing="ScrollEasing.EaseInOut">.
        var speedAttr = _speed != 600 ? $" Speed=\"{_speed}\"" : "";
        var easingAttr = _easing != ScrollEasing.Linear ? $" Easing=\"ScrollEasing.{_easing}\"" : "";
        var viewAttr = _view != HorizontalScrollView.Default ? $" View=\"HorizontalScrollView.{_view}\"" : "";
        var hideFlippersAttr = _flippersHiddenFromAtia ? " FlippersHiddenFromAtia=\"true\"" : "";

        // Base attributes appear only when non-empty, and their values are inserted exactly as
        // typed, with no escaping of quotes.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";

        // Attributes always come out in this fixed order. The body is always the one placeholder
        // item, whatever the preview renders.
        _currentCode = $"<SxHorizontalScroll{speedAttr}{easingAttr}{viewAttr}{hideFlippersAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>\n    <div class=\"sx-horizontal-scroll-item\">Item</div>\n</SxHorizontalScroll>";
    }
}

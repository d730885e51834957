/*
 * A routed Blazor page that demonstrates the listbox component. It renders a header section, then
 * a playground that receives several inputs: a live preview, a tabbed showcase of fixed scenarios,
 * generated code, and property inspector groups. OnInitialized builds the inspector groups from
 * the current field values and then generates the first code snippet. HandleUpdate takes each
 * inspector edit by Id, writes the matching field and regenerates the snippet. The preview
 * fragments read the fields each time they run, so edits and selection changes show up on the next
 * render of the page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System;
using System.Linq;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Services;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page answers at this path. Because the class derives from ComponentBase directly, it builds
/// its whole UI in BuildRenderTree below.
/// </summary>
[Route("/components/SxListbox")]
public class SxListboxPage : ComponentBase
{
    /// <summary>
    /// Sample items shared by the live preview and by all three Blazor scenario effects, so
    /// changing this list changes every listbox on the page.
    /// </summary>
    private IEnumerable<string> _items = new List<string> { "Item 1", "Item 2", "Item 3", "Item 4", "Item 5" };
    /// <summary>
    /// Single value bound two-way in RenderBlazor through a ValueChanged lambda. UpdateSnippets
    /// never writes it into the generated code.
    /// </summary>
    private string _value = "Item 1";
    /// <summary>
    /// Current multi-selection. The live preview writes it back through
    /// HandleSelectedOptionsChanged, and the advanced scenario reads the same field.
    /// </summary>
    private IEnumerable<string> _selectedOptions = new List<string> { "Item 2" };

                                /// <summary>
                                /// The inspector-editable fields below each pair with one property
                                /// Id in OnInitialized and one case in HandleUpdate, so a new
                                /// property needs all three.
                                /// </summary>
                                private string _label = "基础选择";
/// <summary>
/// Outline is the value UpdateSnippets treats as the default and leaves out of the generated code.
/// </summary>
private SxInputAppearance _appearance = SxInputAppearance.Outline;
private bool _multiple = false;
private bool _disabled = false;
/// <summary>
/// Height and width are passed through as raw CSS length strings. An empty string drops the
/// attribute from the snippet but is still passed to the preview.
/// </summary>
private string _height = "200px";
private string _width = "280px";
/// <summary>
/// The inherited base attributes start empty, so none of them appear in the first generated
/// snippet.
/// </summary>
private string _id = "";
private string _class = "";
private string _style = "";
private string _title = "";

    /// <summary>
    /// Holds an empty list until OnInitialized replaces it. The playground therefore never receives
    /// null.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Fixed to razor in this file, because UpdateSnippets only produces Razor markup.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// These three strings are rewritten only by UpdateSnippets and are handed to the playground on
    /// each render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Static snippets that mirror the three Blazor scenario effects parameter for parameter. Trim
    /// drops any surrounding whitespace from the raw literals.
    /// </summary>
    private readonly string _blazorBasicCode = """
<SxListbox TValue="string" Items="_items" />
""".Trim();
    private readonly string _blazorStateCode = """
<SxListbox TValue="string" Disabled="true" Items="_items" />
""".Trim();
    private readonly string _blazorAdvancedCode = """
<SxListbox TValue="string" Multiple="true" Items="_items" />
""".Trim();
    /// <summary>
    /// Placeholder comments shown in the HTML tab. UpdateSnippets also copies the basic one into
    /// _htmlSnippet.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxListbox -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxListbox -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxListbox -->";

    /// <summary>
    /// Builds two sections: a title/description header and a filling section that holds the
    /// playground. Sequence numbers are literals, unique within each builder scope, so Blazor's
    /// diff can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        // The CSS custom property is passed as a plain string and is resolved by the browser.
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Nested builders (__builder2, __builder3…) are separate RenderFragment lambdas, so their
        // sequence numbers only need to be stable within their own fragment.
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(4);
            __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Small);
            __builder2.AddComponentParameter(6, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTypography>(7);
                __builder3.AddComponentParameter(8, "Variant", TypographyVariant.Title);
                __builder3.AddComponentParameter(9, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(10, "SxListbox 列表框");
                }));
                __builder3.CloseComponent();
                __builder3.OpenComponent<SxTypography>(11);
                __builder3.AddComponentParameter(12, "Variant", TypographyVariant.Body);
                __builder3.AddComponentParameter(13, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(14, "静态可见的选项列表选择器。");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(15);
        __builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        // Fill is set on both the section and the page box, so the playground can take the
        // remaining height.
        __builder.AddComponentParameter(17, "Fill", true);
        __builder.AddComponentParameter(18, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(19);
            __builder2.AddComponentParameter(20, "Fill", true);
            __builder2.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            __builder2.AddComponentParameter(22, "EnableSafeArea", false);
            __builder2.AddComponentParameter(23, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(24);
                __builder3.AddComponentParameter(25, "ComponentName", "SxListbox");
                // Showcase and BlazorPreview receive fresh delegates that capture this. Field
                // values are therefore read when the playground renders them, not at this point.
                __builder3.AddComponentParameter(26, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                // The snippet strings are the values at render time. After HandleUpdate runs, this
                // page re-renders and passes the regenerated strings.
                __builder3.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(30, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(31, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. That re-render is what pushes the new snippets and
                // preview down.
                __builder3.AddComponentParameter(33, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. Each Value is a snapshot of its field, so later field
    /// changes are not copied back into these items.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
                new() {
                    Title = "配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                            new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.Text, Value = _label },
                            new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.DropDown, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                            new() { Id = "multiple", Label = "多选模式 (Multiple)", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _multiple },
                            new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Checkbox, Value = _disabled },
                            new() { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.Text, Value = _height },
                            new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Text, Value = _width }
                    }
                },
                new() {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                            new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                            new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                            new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                            new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                            new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                    }
                }
        };

        // Fills _currentCode and the other snippets before the first render; without this call
        // they would start empty.
        UpdateSnippets();
    }

    /// <summary>
    /// Ids without a case fall through silently, and UpdateSnippets runs after every update either
    /// way.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets then omits from the code.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // A null value falls back to Outline. Enum.Parse throws ArgumentException for a name
            // the enum lacks.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            // The unboxing cast expects a boxed bool; any other boxed type throws
            // InvalidCastException. Null becomes false.
            case "multiple": _multiple = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "height": _height = args.Value?.ToString() ?? ""; break;
            case "width": _width = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview bound to every inspector field, plus two-way SelectedOptions and Value. Its
    /// class wrapper matches the scenario effects.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-listbox-preview");
        __builder.OpenComponent<SxListbox<string>>(2);
        __builder.AddComponentParameter(3, "Items", _items);
        __builder.AddComponentParameter(4, "Label", _label);
        __builder.AddComponentParameter(5, "Appearance", _appearance);
        __builder.AddComponentParameter(6, "Multiple", _multiple);
        __builder.AddComponentParameter(7, "Disabled", _disabled);
        __builder.AddComponentParameter(8, "SelectedOptions", _selectedOptions);
        // The callback stores the new selection, and because the receiver is this page, the page
        // re-renders with it.
        __builder.AddComponentParameter(9, "SelectedOptionsChanged", EventCallback.Factory.Create<IEnumerable<string>>(this, HandleSelectedOptionsChanged));
        __builder.AddComponentParameter(10, "Height", _height);
        __builder.AddComponentParameter(11, "Width", _width);
        __builder.AddComponentParameter(12, "Id", _id);
        __builder.AddComponentParameter(13, "Class", _class);
        __builder.AddComponentParameter(14, "Style", _style);
        __builder.AddComponentParameter(15, "Title", _title);
        __builder.AddComponentParameter(16, "Value", _value);
        // Writes the chosen value back to _value. The receiver is this page, so it re-renders
        // afterwards.
        __builder.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Two underline tabs, Blazor and HTML, each stacking three scenario groups. Each group pairs
    /// an effect fragment with its code string and language.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxTabs>(4);
            __builder2.AddComponentParameter(5, "Appearance", TabsAppearance.Underline);
            __builder2.AddComponentParameter(6, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTabPanel>(7);
                __builder3.AddComponentParameter(8, "Id", "blazor-group");
                __builder3.AddComponentParameter(9, "Label", "Blazor");
                __builder3.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddComponentParameter(11, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxStack>(12);
                    __builder4.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(14, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddComponentParameter(16, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        // The three groups cover basic, state and advanced cases, in that order.
                        // Each group's Effect and Code come from the matching fields and
                        // fragments.
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(17);
                        __builder5.AddComponentParameter(18, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(19, "Effect", RenderBlazorBasicEffect);
                        __builder5.AddComponentParameter(20, "Code", _blazorBasicCode);
                        __builder5.AddComponentParameter(21, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(22);
                        __builder5.AddComponentParameter(23, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(24, "Effect", RenderBlazorStateEffect);
                        __builder5.AddComponentParameter(25, "Code", _blazorStateCode);
                        __builder5.AddComponentParameter(26, "Language", "razor");
                        __builder5.CloseComponent();
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(27);
                        __builder5.AddComponentParameter(28, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(29, "Effect", RenderBlazorAdvancedEffect);
                        __builder5.AddComponentParameter(30, "Code", _blazorAdvancedCode);
                        __builder5.AddComponentParameter(31, "Language", "razor");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.OpenComponent<SxTabPanel>(32);
                __builder3.AddComponentParameter(33, "Id", "html-group");
                __builder3.AddComponentParameter(34, "Label", "HTML");
                __builder3.AddComponentParameter(35, "ContentPadding", "var(--sx-spacing-md) 0");
                __builder3.AddComponentParameter(36, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxStack>(37);
                    __builder4.AddComponentParameter(38, "Orientation", StackOrientation.Vertical);
                    __builder4.AddComponentParameter(39, "Gap", ControlSize.Medium);
                    __builder4.AddComponentParameter(40, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    __builder4.AddComponentParameter(41, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        // The HTML groups use the placeholder comments as code and the placeholder
                        // text effects below.
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(42);
                        __builder5.AddComponentParameter(43, "Title", "基础使用场景");
                        __builder5.AddComponentParameter(44, "Effect", RenderHtmlBasicEffect);
                        __builder5.AddComponentParameter(45, "Code", _htmlBasicCode);
                        __builder5.AddComponentParameter(46, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(47);
                        __builder5.AddComponentParameter(48, "Title", "状态与异常场景");
                        __builder5.AddComponentParameter(49, "Effect", RenderHtmlStateEffect);
                        __builder5.AddComponentParameter(50, "Code", _htmlStateCode);
                        __builder5.AddComponentParameter(51, "Language", "html");
                        __builder5.CloseComponent();
                        __builder5.OpenComponent<WorkbenchScenarioGroup>(52);
                        __builder5.AddComponentParameter(53, "Title", "组合与高级场景");
                        __builder5.AddComponentParameter(54, "Effect", RenderHtmlAdvancedEffect);
                        __builder5.AddComponentParameter(55, "Code", _htmlAdvancedCode);
                        __builder5.AddComponentParameter(56, "Language", "html");
                        __builder5.CloseComponent();
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Bare listbox with only Items, matching _blazorBasicCode.
    /// </summary>
    private RenderFragment RenderBlazorBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-listbox-preview");
        __builder.OpenComponent<SxListbox<string>>(2);
        __builder.AddComponentParameter(3, "Items", _items);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Disabled listbox, matching _blazorStateCode.
    /// </summary>
    private RenderFragment RenderBlazorStateEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-listbox-preview");
        __builder.OpenComponent<SxListbox<string>>(2);
        __builder.AddComponentParameter(3, "Disabled", true);
        __builder.AddComponentParameter(4, "Items", _items);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Multi-select listbox. It also receives _selectedOptions, which the static code string leaves
    /// out.
    /// </summary>
    private RenderFragment RenderBlazorAdvancedEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-listbox-preview");
        __builder.OpenComponent<SxListbox<string>>(2);
        __builder.AddComponentParameter(3, "Multiple", true);
        __builder.AddComponentParameter(4, "Items", _items);
        // No SelectedOptionsChanged is passed here, so selections made in this scenario are not
        // written back to _selectedOptions.
        __builder.AddComponentParameter(5, "SelectedOptions", _selectedOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// The three HTML effects render the same body-text placeholder instead of a listbox.
    /// </summary>
    private RenderFragment RenderHtmlBasicEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddContent(3, "HTML preview is not available for SxListbox.");
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddContent(3, "HTML preview is not available for SxListbox.");
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => __builder =>
    {
        __builder.OpenComponent<SxTypography>(0);
        __builder.AddComponentParameter(1, "Variant", TypographyVariant.Body);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.AddContent(3, "HTML preview is not available for SxListbox.");
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// A null selection is stored as an empty array, so later reads of _selectedOptions never see
    /// null.
    /// </summary>
    private void HandleSelectedOptionsChanged(IEnumerable<string> value)
    {
        _selectedOptions = value ?? Array.Empty<string>();
    }

    /// <summary>
    /// Rebuilds all three snippets from the fields. Each optional attribute carries its own leading
    /// space, or is empty, so the pieces can be concatenated directly.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = _htmlBasicCode;
        // The config preview is a fixed message for this component.
        _configSnippet = "No additional config preview.";

        // With the defaults, label, height and width produce text; id, class, style and title are
        // empty and vanish.
        var labelAttr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        // Appearance is written only when it differs from Outline. For example, choosing Filled
        // (if the enum has it) yields Appearance="SxInputAppearance.Filled".
        var appearanceAttr = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        var multipleAttr = _multiple ? " Multiple=\"true\"" : "";
        var disabledAttr = _disabled ? " Disabled=\"true\"" : "";
        var heightAttr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        var widthAttr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed, and Items is always present. With the initial fields plus
        // Multiple on, this gives <SxListbox TValue="string" Items="_items" Label="基础选择"
        // Multiple="true" Height="200px" Width="280px" />.
        _currentCode = $"<SxListbox TValue=\"string\" Items=\"_items\"{labelAttr}{appearanceAttr}{multipleAttr}{disabledAttr}{heightAttr}{widthAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}

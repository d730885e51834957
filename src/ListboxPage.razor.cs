/*
 * Builds a gallery page for the list-box component by assembling the render tree by hand: a
 * header, then a playground that receives a live preview, a fixed showcase example, generated
 * markup and property-inspector groups. OnInitialized builds the inspector groups from the fields'
 * starting values and then generates the markup, so the first render already has code to show.
 * Each inspector edit reaches HandleUpdate, which writes one field and regenerates the markup. The
 * preview fragment reads the same fields on every render, so preview and markup stay in step.
 * Selection and value changes coming from the preview are stored back into fields but are not
 * reflected in the generated markup.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxListbox")]
public class ListboxPage : ComponentBase
{
    /// <summary>
    /// Bound two-way to the preview through Value and ValueChanged, and left out of the generated
    /// markup.
    /// </summary>
    private string _value = "Item 1";

    /// <summary>
    /// Feeds both the live preview and the showcase example. The generated markup refers to it by
    /// the name _items, so a copied snippet expects a field with that name.
    /// </summary>
    private IEnumerable<string> _items = new List<string> { "Item 1", "Item 2", "Item 3", "Item 4", "Item 5" };
    /// <summary>
    /// Replaced as a whole by HandleSelectedOptionsChanged and never changed in place.
    /// </summary>
    private IEnumerable<string> _selectedOptions = new List<string> { "Item 2" };

    /// <summary>
    /// Outline counts as the default: UpdateSnippets omits the Appearance attribute for it, and
    /// HandleUpdate falls back to it on a null value.
    /// </summary>
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    private string _label = "基础选择";
    private string _height = "200px";
    private string _width = "280px";
    private bool _multiple = false;
    private bool _disabled = false;

    // Props
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized from the fields' values at that moment. HandleUpdate writes only
    /// to the page fields, not back into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Empty until OnInitialized calls UpdateSnippets, then regenerated after every inspector edit.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Mirrors RenderDefault, which passes only Items.
    /// </summary>
    private readonly string _defaultCode = @"<SxListbox TValue=""string"" Items=""_items"" />"
        .Trim();

    /// <summary>
    /// Sequence numbers 0 to 22 are used here, 23 to 41 in RenderBlazor and 42 to 52 in the
    /// showcase fragments. Blazor diffs renders by these numbers, so each call site needs a fixed
    /// literal that does not change between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxListbox 列表框");
        builder.AddComponentParameter(2, "Description", "静态可见的选项列表选择器。");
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
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxListbox");
                // The fragment properties create a fresh delegate on each access; the playground
                // decides where to render them.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The strings are read at render time. Because UpdateSnippets runs inside the
                // event handler, before the re-render that follows it, the playground always
                // receives fresh text.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver makes the page re-render once HandleUpdate
                // finishes.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Id must match a case label in HandleUpdate. Ids without a case, such as
        // additionalAttributes, are ignored there.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.Text, Value = _label },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Select, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                    new() { Id = "multiple", Label = "多选模式 (Multiple)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _multiple },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _disabled },
                    new() { Id = "height", Label = "高度 (Height)", Type = SxPropertyInspector.PropertyType.Text, Value = _height },
                    new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.Text, Value = _width },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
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
        // Must run after the fields have their starting values; without it the code view stays
        // empty until the first edit.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Unmatched Ids change no field, but the snippets are still regenerated.
        switch (args.Id)
        {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // The inspector offers exactly the names from Enum.GetNames. Enum.Parse throws on any
            // string that is not one of them, and a null value falls back to Outline.
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            // Unboxes the value, so a value that is not a bool throws InvalidCastException; null
            // becomes false.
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
    /// Reads the fields each time it renders, so every re-render of the page shows the current
    /// settings.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.LayoutElement);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxListbox<string>>(26);
            artboardBuilder.AddComponentParameter(27, "Items", _items);
            artboardBuilder.AddComponentParameter(28, "Label", _label);
            artboardBuilder.AddComponentParameter(29, "Appearance", _appearance);
            artboardBuilder.AddComponentParameter(30, "Multiple", _multiple);
            artboardBuilder.AddComponentParameter(31, "Disabled", _disabled);
            // Selection is bound two-way: the preview raises SelectedOptionsChanged, the page
            // stores the new set, and the next render passes it back down.
            artboardBuilder.AddComponentParameter(32, "SelectedOptions", _selectedOptions);
            artboardBuilder.AddComponentParameter(33, "SelectedOptionsChanged",
                EventCallback.Factory.Create<IEnumerable<string>>(this, HandleSelectedOptionsChanged));
            artboardBuilder.AddComponentParameter(34, "Height", _height);
            artboardBuilder.AddComponentParameter(35, "Width", _width);
            artboardBuilder.AddComponentParameter(36, "Id", _id);
            artboardBuilder.AddComponentParameter(37, "Class", _class);
            artboardBuilder.AddComponentParameter(38, "Style", _style);
            artboardBuilder.AddComponentParameter(39, "Title", _title);
            artboardBuilder.AddComponentParameter(40, "Value", _value);
            // Only stores the new value; nothing else on the page depends on it.
            artboardBuilder.AddComponentParameter(41, "ValueChanged",
                EventCallback.Factory.Create<string>(this, newValue => _value = newValue));
            artboardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(42);
        builder.AddComponentParameter(43, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(44, "Gap", ControlSize.Large);
        builder.AddAttribute(45, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(46);
            stackBuilder.AddComponentParameter(47, "Title", "默认用法");
            stackBuilder.AddComponentParameter(48, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(49, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(50, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Sets only Items, so the showcase shows the component's own defaults, and its selection is
    /// not stored anywhere on the page.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxListbox<string>>(51);
        builder.AddComponentParameter(52, "Items", _items);
        builder.CloseComponent();
    };

    private void HandleSelectedOptionsChanged(IEnumerable<string>? value)
    {
        // A null set becomes an empty array, so the preview never receives null for
        // SelectedOptions.
        _selectedOptions = value ?? Array.Empty<string>();
    }

    private void UpdateSnippets()
    {
        // Both placeholders are fixed and rewritten identically on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxListbox -->";
        _configSnippet = "No additional config preview.";


        // Each attribute becomes a fragment that starts with a space, or an empty string when its
        // value is empty or the default. With the starting fields, only Label, Height="200px" and
        // Width="280px" appear, because Appearance is Outline and both toggles are false.
        string labelStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string appearanceStr = _appearance != SxInputAppearance.Outline ? $" Appearance=\"SxInputAppearance.{_appearance}\"" : "";
        string multipleStr = _multiple ? " Multiple=\"true\"" : "";
        string disabledStr = _disabled ? " Disabled=\"true\"" : "";
        string heightStr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        string widthStr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // Attributes always appear in this fixed order, whatever order the edits were made in.
        // TValue and Items are always present.
        _currentCode = $"<SxListbox TValue=\"string\" Items=\"_items\"{labelStr}{appearanceStr}{multipleStr}{disabledStr}{heightStr}{widthStr}{idStr}{classStr}{styleStr}{titleStr} />";
    }
}

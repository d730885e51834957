/*
 * Renders a workbench page that demonstrates the combobox component. The page has a heading
 * section, then a playground with a live, configurable instance, fixed scenario examples and
 * generated markup. OnInitialized seeds a property inspector from the private fields. Each
 * inspector edit arrives in HandleUpdate, which writes the matching field and calls UpdateSnippets
 * to rebuild the code text. The live instance in RenderBlazor reads the same fields and reports
 * value and open-state changes back through callbacks that also refresh the snippets. Every
 * callback is created with this page as receiver, so Blazor re-renders the page after each one and
 * the preview and code text follow the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.App.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The page is a plain ComponentBase that builds its render tree by hand, so every element,
/// parameter and sequence number below is written explicitly.
/// </summary>
[Route("/components/SxCombobox")]
public class SxComboboxPage : ComponentBase
{
    /// <summary>
    /// The current selection of the live combobox. Only its ValueChanged callback sets it, not the
    /// inspector, and it is printed into the generated code whenever it is non-empty.
    /// </summary>
    private string _value = "Apple";
    /// <summary>
    /// Comma-separated source text for the option list. It is stored raw and parsed again by Items
    /// on each read, so an inspector edit here changes the options on the next render.
    /// </summary>
    private string _itemsInput = "Apple,Banana,Cherry,Date,Elderberry";
    private string _label = "水果选择";
    private string _placeholder = "请选择或输入...";
    private SxInputAppearance _appearance = SxInputAppearance.Outline;
    private bool _disabled = false;
    private bool _readOnly = false;
    private bool _required = false;
    /// <summary>
    /// A two-way value: both the inspector's "open" entry and the combobox's OpenChanged callback
    /// write it.
    /// </summary>
    private bool _open = false;
    /// <summary>
    /// An empty string in any optional text field means "leave it out": UpdateSnippets omits the
    /// attribute for a null or empty field, though the live instance still receives the empty
    /// string.
    /// </summary>
    private string _height = "";
    private string _width = "300px";
    private bool _autofocus = false;
    private string _ariaLabel = "";

    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized from the field values at that moment, then handed to the
    /// playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These three strings fill the playground's HTML, config and code panes. Only UpdateSnippets
    /// assigns them, so they stay empty until OnInitialized has run it.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Recomputed on every access, so each render, and each of the three fragments that read it,
    /// gets a fresh parse of _itemsInput. For example, "Apple, ,Banana" yields Apple and Banana.
    /// </summary>
    private IEnumerable<string> Items => ParseItems(_itemsInput);

    /// <summary>
    /// Fixed records for the advanced scenario, which shows the combobox with a non-string item
    /// type. Nothing in this class changes the list after construction.
    /// </summary>
    private readonly List<TestItem> _advancedItems =
    [
        new() { Id = 1, Name = "Almond" },
        new() { Id = 2, Name = "Blueberry" },
        new() { Id = 3, Name = "Coconut" },
    ];

    /// <summary>
    /// Emits two sections in order: a header with a title and caption, then a filling section that
    /// holds the playground. Sequence numbers are fixed literals so Blazor's diff can match frames
    /// between renders; computing them at runtime would defeat that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        // Each ChildContent is a lambda cast to RenderFragment. Inside it, the lambda's own
        // builder (sectionBuilder, boxBuilder and so on) must be used, not the outer builder,
        // because the nested fragment runs later with its own builder.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(4);
            sectionBuilder.AddComponentParameter(5, "PaddingSize", ControlSize.Sm);
            sectionBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxTypography>(7);
                boxBuilder.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                boxBuilder.AddAttribute(9, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddMarkupContent(10, "SxCombobox 组合框")));
                boxBuilder.CloseComponent();

                boxBuilder.OpenComponent<SxTypography>(11);
                boxBuilder.AddComponentParameter(12, "Variant", TypographyVariant.Caption);
                boxBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(textBuilder =>
                    textBuilder.AddMarkupContent(14, "可输入的下拉选择器。允许用户从列表中选择，或直接输入自定义文本。")));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(15);
        builder.AddComponentParameter(16, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(17, "Fill", true);
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(19);
            sectionBuilder.AddComponentParameter(20, "Fill", true);
            sectionBuilder.AddComponentParameter(21, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(22, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(23, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                // The playground receives two render fragments and the current snippet strings.
                // The strings are read at render time, so new snippets reach it only when the page
                // re-renders, which the callbacks with this page as receiver trigger.
                boxBuilder.OpenComponent<SxComponentPlayground>(24);
                boxBuilder.AddComponentParameter(25, "ComponentName", "SxCombobox");
                boxBuilder.AddComponentParameter(26, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(27, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(28, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(29, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(30, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(31, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(32, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this page, so after HandleUpdate returns Blazor
                // re-renders the page and passes the changed fields and snippets down to the
                // playground and preview.
                boxBuilder.AddComponentParameter(33, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It builds two inspector groups: twelve editable entries,
    /// then seven inherited ones. The four editable inherited entries (id, class, style and title)
    /// have a matching case in HandleUpdate. The three entries marked IsReadOnly have no case
    /// there.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // The appearance options come from Enum.GetNames, so the choices offered are
                // exactly the enum names that HandleUpdate turns back into a value with
                // Enum.Parse.
                Title = "配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                    new() { Id = "placeholder", Label = "占位文本 (Placeholder)", Type = SxPropertyInspector.PropertyType.String, Value = _placeholder },
                    new() { Id = "items", Label = "备选项 (Items)", Type = SxPropertyInspector.PropertyType.String, Value = _itemsInput, Hint = "Use comma to separate items." },
                    new() { Id = "appearance", Label = "风格 (Appearance)", Type = SxPropertyInspector.PropertyType.Options, Value = _appearance.ToString(), Options = Enum.GetNames<SxInputAppearance>().ToList() },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "required", Label = "必填 (Required)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _required },
                    new() { Id = "open", Label = "面板打开 (Open)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _open },
                    new() { Id = "height", Label = "面板高度 (Height)", Type = SxPropertyInspector.PropertyType.String, Value = _height },
                    new() { Id = "width", Label = "宽度 (Width)", Type = SxPropertyInspector.PropertyType.String, Value = _width },
                    new() { Id = "autofocus", Label = "Autofocus", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autofocus },
                    new() { Id = "ariaLabel", Label = "AriaLabel", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel },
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
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = "Not implemented", IsReadOnly = true },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // Fills the snippet fields before the first render; without this call the code pane would
        // start blank until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector entry Id to its field. A null string value becomes "" and a null boolean
    /// becomes false, but a non-null boolean value that is not a bool throws InvalidCastException.
    /// For appearance, a null value falls back to "Outline", and a name that matches no enum member
    /// makes Enum.Parse throw. Ids with no case, such as the read-only entries, change nothing.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "placeholder": _placeholder = args.Value?.ToString() ?? ""; break;
            // Only the raw text is kept; Items parses it when the next render reads it.
            case "items": _itemsInput = args.Value?.ToString() ?? ""; break;
            case "appearance": _appearance = Enum.Parse<SxInputAppearance>(args.Value?.ToString() ?? "Outline"); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "required": _required = (bool)(args.Value ?? false); break;
            case "open": _open = (bool)(args.Value ?? false); break;
            case "height": _height = args.Value?.ToString() ?? ""; break;
            case "width": _width = args.Value?.ToString() ?? ""; break;
            case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs after every update, including Ids that matched no case, so the code pane always
        // reflects the current fields.
        UpdateSnippets();
    }

    /// <summary>
    /// The live instance, wrapped in a div. Every parameter is read from a field when the fragment
    /// runs, so a re-render after any edit passes the new values in. The Value/ValueChanged and
    /// Open/OpenChanged pairs wire up two-way binding by hand.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-combobox-demo");
        // An attribute added by name with no value; the same name appears on each demo wrapper div
        // in this page.
        builder.AddAttribute(2, "b-ixi5hvphuj");
        builder.OpenComponent<SxCombobox<string>>(3);
        builder.AddComponentParameter(4, "Items", Items);
        builder.AddComponentParameter(5, "Label", _label);
        builder.AddComponentParameter(6, "Placeholder", _placeholder);
        builder.AddComponentParameter(7, "Appearance", _appearance);
        builder.AddComponentParameter(8, "Disabled", _disabled);
        builder.AddComponentParameter(9, "ReadOnly", _readOnly);
        builder.AddComponentParameter(10, "Required", _required);
        builder.AddComponentParameter(11, "Height", _height);
        builder.AddComponentParameter(12, "Width", _width);
        builder.AddComponentParameter(13, "Autofocus", _autofocus);
        builder.AddComponentParameter(14, "AriaLabel", _ariaLabel);
        builder.AddComponentParameter(15, "Id", _id);
        builder.AddComponentParameter(16, "Class", _class);
        builder.AddComponentParameter(17, "Style", _style);
        builder.AddComponentParameter(18, "Title", _title);
        builder.AddComponentParameter(19, "Value", _value);
        // Stores the new selection and rebuilds the code. Because the receiver is this page, a
        // re-render follows, which hands the stored Value back to the combobox.
        builder.AddComponentParameter(20, "ValueChanged",
            EventCallback.Factory.Create<string>(this, new Action<string>(value => { _value = value; UpdateSnippets(); })));
        builder.AddComponentParameter(21, "Open", _open);
        // Same pattern for the panel: opening or closing it directly updates _open, so the
        // generated code gains or loses Open="true" to match.
        builder.AddComponentParameter(22, "OpenChanged",
            EventCallback.Factory.Create<bool>(this, new Action<bool>(value => { _open = value; UpdateSnippets(); })));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// A vertical stack with two tabs, each holding three scenario groups. Each group pairs an
    /// effect fragment with the code string shown beside it, and both tabs use the same three
    /// titles. The Blazor tab's effects render live components; the HTML tab's effects only show a
    /// notice.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Lg);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<SxTabs>(4);
            stackBuilder.AddComponentParameter(5, "Appearance", TabsAppearance.Normal);
            stackBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                tabsBuilder.OpenComponent<SxTabPanel>(7);
                tabsBuilder.AddComponentParameter(8, "Id", "blazor-group");
                tabsBuilder.AddComponentParameter(9, "Label", "Blazor");
                tabsBuilder.AddComponentParameter(10, "ContentPadding", "var(--sx-spacing-md) 0");
                tabsBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(panelBuilder =>
                {
                    panelBuilder.OpenComponent<SxStack>(12);
                    panelBuilder.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                    panelBuilder.AddComponentParameter(14, "Gap", ControlSize.Md);
                    panelBuilder.AddComponentParameter(15, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panelBuilder.AddAttribute(16, "ChildContent", (RenderFragment)(groupBuilder =>
                    {
                        // Each group's Code is a fixed string, so changing an effect fragment
                        // below does not update the code shown with it.
                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(17);
                        groupBuilder.AddComponentParameter(18, "Title", "基础使用场景");
                        groupBuilder.AddComponentParameter(19, "Effect", RenderBlazorBasicEffect);
                        groupBuilder.AddComponentParameter(20, "Code", _blazorBasicCode);
                        groupBuilder.AddComponentParameter(21, "Language", "razor");
                        groupBuilder.CloseComponent();

                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(22);
                        groupBuilder.AddComponentParameter(23, "Title", "状态与异常场景");
                        groupBuilder.AddComponentParameter(24, "Effect", RenderBlazorStateEffect);
                        groupBuilder.AddComponentParameter(25, "Code", _blazorStateCode);
                        groupBuilder.AddComponentParameter(26, "Language", "razor");
                        groupBuilder.CloseComponent();

                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(27);
                        groupBuilder.AddComponentParameter(28, "Title", "组合与高级场景");
                        groupBuilder.AddComponentParameter(29, "Effect", RenderBlazorAdvancedEffect);
                        groupBuilder.AddComponentParameter(30, "Code", _blazorAdvancedCode);
                        groupBuilder.AddComponentParameter(31, "Language", "razor");
                        groupBuilder.CloseComponent();
                    }));
                    panelBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();

                tabsBuilder.OpenComponent<SxTabPanel>(32);
                tabsBuilder.AddComponentParameter(33, "Id", "html-group");
                tabsBuilder.AddComponentParameter(34, "Label", "HTML");
                tabsBuilder.AddComponentParameter(35, "ContentPadding", "var(--sx-spacing-md) 0");
                tabsBuilder.AddAttribute(36, "ChildContent", (RenderFragment)(panelBuilder =>
                {
                    panelBuilder.OpenComponent<SxStack>(37);
                    panelBuilder.AddComponentParameter(38, "Orientation", StackOrientation.Vertical);
                    panelBuilder.AddComponentParameter(39, "Gap", ControlSize.Md);
                    panelBuilder.AddComponentParameter(40, "HorizontalAlignment", HorizontalAlignment.Stretch);
                    panelBuilder.AddAttribute(41, "ChildContent", (RenderFragment)(groupBuilder =>
                    {
                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(42);
                        groupBuilder.AddComponentParameter(43, "Title", "基础使用场景");
                        groupBuilder.AddComponentParameter(44, "Effect", RenderHtmlBasicEffect);
                        groupBuilder.AddComponentParameter(45, "Code", _htmlBasicCode);
                        groupBuilder.AddComponentParameter(46, "Language", "html");
                        groupBuilder.CloseComponent();

                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(47);
                        groupBuilder.AddComponentParameter(48, "Title", "状态与异常场景");
                        groupBuilder.AddComponentParameter(49, "Effect", RenderHtmlStateEffect);
                        groupBuilder.AddComponentParameter(50, "Code", _htmlStateCode);
                        groupBuilder.AddComponentParameter(51, "Language", "html");
                        groupBuilder.CloseComponent();

                        groupBuilder.OpenComponent<WorkbenchScenarioGroup>(52);
                        groupBuilder.AddComponentParameter(53, "Title", "组合与高级场景");
                        groupBuilder.AddComponentParameter(54, "Effect", RenderHtmlAdvancedEffect);
                        groupBuilder.AddComponentParameter(55, "Code", _htmlAdvancedCode);
                        groupBuilder.AddComponentParameter(56, "Language", "html");
                        groupBuilder.CloseComponent();
                    }));
                    panelBuilder.CloseComponent();
                }));
                tabsBuilder.CloseComponent();
            }));
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // --- Blazor Effects ---

    private RenderFragment RenderBlazorBasicEffect => builder =>
    {
        // The basic scenario sets only items and a placeholder. It shares the option list with the
        // live instance but keeps its own, unbound value.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-combobox-showcase");
        builder.AddAttribute(2, "b-ixi5hvphuj");
        builder.OpenComponent<SxCombobox<string>>(3);
        // Because this reads Items, editing the inspector's items text changes this scenario's
        // options as well.
        builder.AddComponentParameter(4, "Items", Items);
        builder.AddComponentParameter(5, "Placeholder", "请选择或输入...");
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderBlazorStateEffect => builder =>
    {
        // Stacks a disabled instance and a read-only instance with a small gap; both read the
        // shared option list.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-combobox-showcase");
        builder.AddAttribute(2, "b-ixi5hvphuj");
        builder.OpenComponent<SxStack>(3);
        builder.AddComponentParameter(4, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(5, "Gap", ControlSize.Xs);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<SxCombobox<string>>(7);
            stackBuilder.AddComponentParameter(8, "Items", Items);
            stackBuilder.AddComponentParameter(9, "Disabled", true);
            stackBuilder.AddComponentParameter(10, "Placeholder", "禁用");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<SxCombobox<string>>(11);
            stackBuilder.AddComponentParameter(12, "Items", Items);
            stackBuilder.AddComponentParameter(13, "ReadOnly", true);
            stackBuilder.AddComponentParameter(14, "Placeholder", "只读");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderBlazorAdvancedEffect => builder =>
    {
        // Uses TestItem as the item type. LabelSelector supplies the text for each item, and
        // OptionTemplate renders each option row.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-combobox-showcase");
        builder.AddAttribute(2, "b-ixi5hvphuj");
        builder.OpenComponent<SxCombobox<TestItem>>(3);
        builder.AddComponentParameter(4, "Items", (IEnumerable<TestItem>)_advancedItems);
        builder.AddComponentParameter(5, "Label", "自定义渲染");
        builder.AddComponentParameter(6, "LabelSelector", new Func<TestItem, string>(item => item.Name));
        // The template maps each item to a fragment. Its sequence numbers only need to be unique
        // and fixed within that fragment's own builder.
        builder.AddAttribute(7, "OptionTemplate", (RenderFragment<TestItem>)(item => optionBuilder =>
        {
            optionBuilder.OpenComponent<SxTypography>(8);
            optionBuilder.AddComponentParameter(9, "Variant", TypographyVariant.Body2);
            optionBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(textBuilder =>
                textBuilder.AddContent(11, item.Name)));
            optionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    // --- HTML Effects ---

    private RenderFragment RenderHtmlBasicEffect => builder =>
    {
        // Each of the three HTML effects renders only this caption, matching the three HTML code
        // strings below.
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder =>
            textBuilder.AddContent(3, "HTML preview is not available for SxCombobox.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlStateEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder =>
            textBuilder.AddContent(3, "HTML preview is not available for SxCombobox.")));
        builder.CloseComponent();
    };

    private RenderFragment RenderHtmlAdvancedEffect => builder =>
    {
        builder.OpenComponent<SxTypography>(0);
        builder.AddComponentParameter(1, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(textBuilder =>
            textBuilder.AddContent(3, "HTML preview is not available for SxCombobox.")));
        builder.CloseComponent();
    };

    // --- Code Snippets ---

    private readonly string _blazorBasicCode = @"
<SxCombobox TValue=""string""
            Items=""_items""
            @bind-Value=""_value""
            Placeholder=""请选择或输入..."" />".Trim();

    /// <summary>
    /// Like the other verbatim snippets, doubled quotes stand for one quote, and Trim drops the
    /// newline after the opening quote. These strings are display text only; nothing compiles or
    /// checks them against the effects.
    /// </summary>
    private readonly string _blazorStateCode = @"
<SxCombobox TValue=""string"" Items=""_items"" Disabled=""true"" />
<SxCombobox TValue=""string"" Items=""_items"" ReadOnly=""true"" />".Trim();

    private readonly string _blazorAdvancedCode = @"
<SxCombobox TValue=""TestItem""
            Items=""_advancedItems""
            LabelSelector=""i => i.Name"">
    <OptionTemplate Context=""item"">
        <SxTypography>@item.Name</SxTypography>
    </OptionTemplate>
</SxCombobox>".Trim();

    /// <summary>
    /// Each is shown in its HTML scenario group, and UpdateSnippets also copies the basic one into
    /// the playground's HTML pane.
    /// </summary>
    private readonly string _htmlBasicCode = "<!-- HTML preview not available for SxCombobox -->";
    private readonly string _htmlStateCode = "<!-- HTML preview not available for SxCombobox -->";
    private readonly string _htmlAdvancedCode = "<!-- HTML preview not available for SxCombobox -->";

    /// <summary>
    /// Builds a single-line tag for the live instance. Each optional piece is either empty or a
    /// leading space followed by Name="value", so joining them yields single spaces. With the
    /// starting fields, the tag contains Value="Apple", the label and placeholder texts,
    /// Appearance="SxInputAppearance.Outline" and Width="300px", and nothing else optional.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config panes get fixed text no matter what the fields hold.
        _htmlSnippet = _htmlBasicCode;
        _configSnippet = "No additional config preview.";
        string valStr = string.IsNullOrEmpty(_value) ? "" : $" Value=\"{_value}\"";
        string labelStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string phStr = string.IsNullOrEmpty(_placeholder) ? "" : $" Placeholder=\"{_placeholder}\"";
        // Appearance has no empty case, so this attribute is always present, even at its starting
        // value.
        string appStr = $" Appearance=\"SxInputAppearance.{_appearance}\"";
        // Boolean attributes appear only when true; false is never written.
        string disStr = _disabled ? " Disabled=\"true\"" : "";
        string roStr = _readOnly ? " ReadOnly=\"true\"" : "";
        string reqStr = _required ? " Required=\"true\"" : "";
        string openStr = _open ? " Open=\"true\"" : "";
        string hStr = string.IsNullOrEmpty(_height) ? "" : $" Height=\"{_height}\"";
        string wStr = string.IsNullOrEmpty(_width) ? "" : $" Width=\"{_width}\"";
        string afStr = _autofocus ? " Autofocus=\"true\"" : "";
        string ariaStr = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        
        // Base params
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        // The inherited parameters follow the same rule: left out when null or empty.
        string classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Items="Items" is literal text naming a property, not the parsed list. Field values are
        // inserted exactly as stored.
        _currentCode = $"<SxCombobox TValue=\"string\" Items=\"Items\"{valStr}{labelStr}{phStr}{appStr}{disStr}{roStr}{reqStr}{openStr}{hStr}{wStr}{afStr}{ariaStr}{idStr}{classStr}{styleStr}{titleStr} />";
    }

    /// <summary>
    /// Returns an empty array for null, empty or whitespace-only input. Otherwise it splits on
    /// commas, trims each piece and drops any piece that is empty after trimming, so " Fig ,,Kiwi "
    /// yields Fig and Kiwi. Duplicates are kept.
    /// </summary>
    private static IEnumerable<string> ParseItems(string raw)
    {
        if (string.IsNullOrWhiteSpace(raw)) return Array.Empty<string>();
        return raw.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// The item type for the advanced scenario. Name defaults to "" so the label selector and
    /// template never read null from a default-constructed item.
    /// </summary>
    private sealed class TestItem
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
    }
}

/*
 * Builds a developer gallery page that pairs an editable SxRadioGroup preview with three fixed
 * sample usages. BuildRenderTree passes the page's fields, fragments and inspector groups into
 * SxComponentPlayground, which reports edits back through HandleUpdate. HandleUpdate writes the
 * edited value into the matching field and calls UpdateSnippets to rebuild the code text. Because
 * the callback is bound to this page, the page then re-renders and the playground receives the new
 * preview and snippet. OnInitialized must fill the inspector groups and snippets before the first
 * render, or the playground starts with an empty panel and empty code.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxRadioGroup")]
public class RadioGroupPage : ComponentBase
{
    // 状态
    private string _value = "apple";
    private string _label = "水果选择";
    /// <summary>
    /// UpdateSnippets leaves out the Orientation attribute while this stays Horizontal, so the
    /// starting snippet has none.
    /// </summary>
    private Orientation _orientation = Orientation.Horizontal;
    private bool _disabled = false;

    /// <summary>
    /// These base attributes start empty. The preview always receives them, but UpdateSnippets
    /// writes each one into the code only when it is non-empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Built once in OnInitialized and then handed to the playground on every render.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// These snippets are written only by UpdateSnippets and read at render time, so they show the
    /// state as of the last update.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";

    private string _codeLang = "razor";

    /// <summary>
    /// The sequence numbers are fixed constants at each call site because Blazor's diffing matches
    /// frames by them across renders, so they must not be computed or reused within one builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxRadioGroup 单选框组");
        builder.AddComponentParameter(2, "Description", "用于互斥选项选择。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxRadioGroup");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These pass the current string values, so changes reach the playground only
                // through a re-render after UpdateSnippets.
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as the receiver makes Blazor re-render the page
                // after HandleUpdate returns, which pushes the fresh snippets down.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. Each item's Value takes the field's value at this moment,
    /// and the orientation options come from Enum.GetNames so they are the exact names that
    /// Enum.Parse accepts in HandleUpdate.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "分组配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "label", Label = "组标题 (Label)", Type = PropertyType.Input, Value = _label },
                    new PropertyItem { Id = "orientation", Label = "排列方向 (Orientation)", Type = PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames(typeof(Orientation)).ToList() },
                    new PropertyItem { Id = "disabled", Label = "禁用全组 (Disabled)", Type = PropertyType.Toggle, Value = _disabled }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Input, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Input, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Input, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Input, Value = _title },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Input, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the inspector item Id. An Id with no case, such as additionalAttributes,
    /// changes nothing, but UpdateSnippets still runs.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which also removes the attribute from the
            // generated code.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // Enum.Parse is case-sensitive and throws on a name that is not an Orientation member.
            // A null value falls back to Horizontal.
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            // The value is unboxed directly, so a null becomes false and a value that is not a
            // bool throws InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // The snippets are rebuilt after every update, including updates that changed no field.
        UpdateSnippets();
    }

    // 预览: Blazor 工作区
    private RenderFragment RenderBlazor => builder =>
    {
        // The property returns a new fragment on each access, and the lambda reads the fields when
        // it runs, so each render shows the current inspector values.
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fit);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxRadioGroup<string>>(26);
            artboard.AddComponentParameter(27, "Orientation", _orientation);
            artboard.AddComponentParameter(28, "Disabled", _disabled);
            artboard.AddComponentParameter(29, "Label", _label);
            artboard.AddComponentParameter(30, "Id", _id);
            artboard.AddComponentParameter(31, "Class", _class);
            artboard.AddComponentParameter(32, "Style", _style);
            artboard.AddComponentParameter(33, "Title", _title);
            // Value plus ValueChanged is the pair that @bind-Value expands to. Clicking a radio
            // stores its value in _value, and the callback's receiver re-renders the page.
            artboard.AddComponentParameter(34, "Value", _value);
            artboard.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<string>(this, value => _value = value));
            artboard.AddAttribute(36, "ChildContent", (RenderFragment)(group =>
            {
                // The preview offers three options, apple, banana and orange, each with a fixed
                // label.
                group.OpenComponent<SxRadio<string>>(37);
                group.AddComponentParameter(38, "Value", "apple");
                group.AddComponentParameter(39, "Label", "苹果");
                group.CloseComponent();
                // These whitespace frames reproduce the spacing of the markup between the radios.
                group.AddMarkupContent(40, "\n                ");
                group.OpenComponent<SxRadio<string>>(41);
                group.AddComponentParameter(42, "Value", "banana");
                group.AddComponentParameter(43, "Label", "香蕉");
                group.CloseComponent();
                group.AddMarkupContent(44, "\n                ");
                group.OpenComponent<SxRadio<string>>(45);
                group.AddComponentParameter(46, "Value", "orange");
                group.AddComponentParameter(47, "Label", "橙子");
                group.CloseComponent();
            }));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    // Showcase 预览
    private RenderFragment RenderShowcase => builder =>
    {
        // Stacks three scenario blocks vertically. Each block pairs a fixed preview fragment with
        // its literal code string, so inspector edits never affect them.
        builder.OpenComponent<SxStack>(48);
        builder.AddComponentParameter(49, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(50, "Gap", ControlSize.Large);
        builder.AddAttribute(51, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<Components.WorkbenchScenarioGroup>(52);
            stack.AddComponentParameter(53, "Title", "默认用法");
            stack.AddComponentParameter(54, "Effect", RenderDefault);
            stack.AddComponentParameter(55, "Code", _defaultCode);
            stack.AddComponentParameter(56, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(57, "\n            ");
            stack.OpenComponent<Components.WorkbenchScenarioGroup>(58);
            stack.AddComponentParameter(59, "Title", "水平排列");
            stack.AddComponentParameter(60, "Effect", RenderHorizontal);
            stack.AddComponentParameter(61, "Code", _horizontalCode);
            stack.AddComponentParameter(62, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(63, "\n            ");
            stack.OpenComponent<Components.WorkbenchScenarioGroup>(64);
            stack.AddComponentParameter(65, "Title", "禁用状态");
            stack.AddComponentParameter(66, "Effect", RenderDisabled);
            stack.AddComponentParameter(67, "Code", _disabledCode);
            stack.AddComponentParameter(68, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The default sample sets only a label, and gives no Value or ValueChanged, so the page does
    /// not track its selection.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxRadioGroup<string>>(69);
        builder.AddComponentParameter(70, "Label", "水果选择");
        builder.AddAttribute(71, "ChildContent", (RenderFragment)(group =>
        {
            group.OpenComponent<SxRadio<string>>(72);
            group.AddComponentParameter(73, "Value", "apple");
            group.AddComponentParameter(74, "Label", "苹果");
            group.CloseComponent();
            group.AddMarkupContent(75, "\n            ");
            group.OpenComponent<SxRadio<string>>(76);
            group.AddComponentParameter(77, "Value", "banana");
            group.AddComponentParameter(78, "Label", "香蕉");
            group.CloseComponent();
            group.AddMarkupContent(79, "\n            ");
            group.OpenComponent<SxRadio<string>>(80);
            group.AddComponentParameter(81, "Value", "orange");
            group.AddComponentParameter(82, "Label", "橙子");
            group.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The horizontal sample sets Orientation explicitly and offers two options.
    /// </summary>
    private RenderFragment RenderHorizontal => builder =>
    {
        builder.OpenComponent<SxRadioGroup<string>>(83);
        builder.AddComponentParameter(84, "Orientation", Orientation.Horizontal);
        builder.AddAttribute(85, "ChildContent", (RenderFragment)(group =>
        {
            group.OpenComponent<SxRadio<string>>(86);
            group.AddComponentParameter(87, "Value", "apple");
            group.AddComponentParameter(88, "Label", "苹果");
            group.CloseComponent();
            group.AddMarkupContent(89, "\n            ");
            group.OpenComponent<SxRadio<string>>(90);
            group.AddComponentParameter(91, "Value", "banana");
            group.AddComponentParameter(92, "Label", "香蕉");
            group.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Disabled is set to true for the whole group, so neither radio can be chosen.
    /// </summary>
    private RenderFragment RenderDisabled => builder =>
    {
        builder.OpenComponent<SxRadioGroup<string>>(93);
        builder.AddComponentParameter(94, "Disabled", true);
        builder.AddAttribute(95, "ChildContent", (RenderFragment)(group =>
        {
            group.OpenComponent<SxRadio<string>>(96);
            group.AddComponentParameter(97, "Value", "apple");
            group.AddComponentParameter(98, "Label", "苹果");
            group.CloseComponent();
            group.AddMarkupContent(99, "\n            ");
            group.OpenComponent<SxRadio<string>>(100);
            group.AddComponentParameter(101, "Value", "banana");
            group.AddComponentParameter(102, "Label", "香蕉");
            group.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Trim removes the leading newline, which only lets the literal start on its own line. The
    /// sample strings are built once per page instance.
    /// </summary>
    private readonly string _defaultCode = "\n<SxRadioGroup TValue=\"string\" Label=\"水果选择\">\n    <SxRadio Value=\"apple\" Label=\"苹果\" />\n    <SxRadio Value=\"banana\" Label=\"香蕉\" />\n    <SxRadio Value=\"orange\" Label=\"橙子\" />\n</SxRadioGroup>".Trim();

    private readonly string _horizontalCode = "\n<SxRadioGroup TValue=\"string\" Orientation=\"Orientation.Horizontal\">\n    <SxRadio Value=\"apple\" Label=\"苹果\" />\n    <SxRadio Value=\"banana\" Label=\"香蕉\" />\n</SxRadioGroup>".Trim();
    private readonly string _disabledCode = "\n<SxRadioGroup TValue=\"string\" Disabled=\"true\">\n    <SxRadio Value=\"apple\" Label=\"苹果\" />\n    <SxRadio Value=\"banana\" Label=\"香蕉\" />\n</SxRadioGroup>".Trim();

    private void UpdateSnippets()
    {
        var labelStr = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        // The enum name is written as Orientation.Name so that the snippet reads as a C#
        // expression in Razor.
        var orientationStr = _orientation == Orientation.Horizontal ? "" : $" Orientation=\"Orientation.{_orientation}\"";
        var disabledStr = _disabled ? " Disabled=\"true\"" : "";

        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The @bind-Value text names the _value field literally. The option list written into the
        // code is fixed and does not depend on state.
        _currentCode = $"<SxRadioGroup TValue=\"string\" @bind-Value=\"_value\"{labelStr}{orientationStr}{disabledStr}{idStr}{classStr}{styleStr}{titleStr}>\n    <SxRadio Value=\"apple\" Label=\"苹果\" />\n    <SxRadio Value=\"banana\" Label=\"香蕉\" />\n    <SxRadio Value=\"orange\" Label=\"橙子\" />\n</SxRadioGroup>";

        // These two previews are constant and are reassigned unchanged on every call.
        _htmlSnippet = "<!-- HTML preview not available for SxRadioGroup -->";
        _configSnippet = "No additional config preview.";
    }
}

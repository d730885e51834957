/*
 * Builds a demo page for the switch component by hand-writing its render tree. A header and a
 * playground are shown, with four fixed scenarios pairing a live switch with its markup, plus a
 * configurable preview. The property inspector's edits come back through HandleUpdate, which
 * writes the matching private field and then calls UpdateSnippets to rebuild the generated code
 * text. The next render passes the updated fields and snippet strings to the playground. The field
 * _value is shared by the preview and two scenario switches, so toggling any of them moves all
 * three.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Blazor routing maps this path to the page, and its output comes only from the BuildRenderTree
/// override below.
/// </summary>
[Route("/components/SxSwitch")]
public class SwitchPage : ComponentBase
{
    // 当前状态变量
    private bool _value = true;
    private bool _disabled = false;
    private bool _readOnly = false;
    
    // 开关文本
    private string _label = "开启通知";
    private string _labelOn = "ON";
    private string _labelOff = "OFF";
    
    // 基础属性
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced in OnInitialized, and the item values are taken from the fields as they stand at
    /// that moment.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Always rebuilt as a whole by UpdateSnippets, and never edited in place.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// In a verbatim string a doubled quote yields one quote character, so this text reads as
    /// ordinary Razor markup with single quotes.
    /// </summary>
    private readonly string _defaultCode = $@"<SxSwitch @bind-Value=""_value"" Label=""开启通知"" />".Trim();
    private readonly string _checkedCode = $@"<SxSwitch Value=""true"" Label=""已开启"" />".Trim();
    /// <summary>
    /// The literal starts with a newline, and Trim removes it so the displayed code begins at the
    /// first tag.
    /// </summary>
    private readonly string _disabledCode = "\n<SxSwitch Value=\"true\" Disabled=\"true\" Label=\"禁用（开）\" />\n<SxSwitch Value=\"false\" Disabled=\"true\" Label=\"禁用（关）\" />".Trim();
    private readonly string _labelPositionCode = $@"<SxSwitch @bind-Value=""_value"" LabelOn=""ON"" LabelOff=""OFF"" />".Trim();

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Sequence numbers are fixed literals so Blazor's diff can match frames between renders,
        // and they must not be computed or reordered.
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxSwitch 开关");
        __builder.AddComponentParameter(2, "Description", "用于两种状态之间的切换。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxSwitch");
                // The fragment properties are handed over as delegates, and the playground decides
                // when to invoke them.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read at render time, so they show whatever the latest
                // UpdateSnippets produced.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes ComponentBase re-render
                // the page after HandleUpdate returns, which pushes the new snippets down.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item Id must match a case string in HandleUpdate, or edits to it change no field.
        // The additionalAttributes item is marked read-only and has no case.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "基础配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                    new() { Id = "labelOn", Label = "开启文本 (LabelOn)", Type = SxPropertyInspector.PropertyType.String, Value = _labelOn },
                    new() { Id = "labelOff", Label = "关闭文本 (LabelOff)", Type = SxPropertyInspector.PropertyType.String, Value = _labelOff },
                    new() { Id = "value", Label = "当前状态 (Value)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _value }
                }
            },
            new()
            {
                Title = "状态配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readonly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly }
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
        // OnInitialized runs before the first render, so calling this here keeps the code panel
        // from starting empty.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Unknown ids match no case, so nothing changes except that the snippets are rebuilt.
        switch (args.Id)
        {
            // A null value becomes an empty string, which UpdateSnippets then treats as an omitted
            // attribute.
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "labelOn": _labelOn = args.Value?.ToString() ?? ""; break;
            case "labelOff": _labelOff = args.Value?.ToString() ?? ""; break;
            // The boxed value must be a bool for this unboxing cast to succeed, and null is read
            // as false.
            case "value": _value = (bool)(args.Value ?? false); break;
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readonly": _readOnly = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Only the inspector path reaches this call, and it rebuilds the code from all fields,
        // whichever one changed.
        UpdateSnippets();
    }

    /// <summary>
    /// Target of the preview's and the scenarios' ValueChanged: stores the state, shows it in the
    /// inspector's value item and regenerates the code.
    /// </summary>
    private void HandleValueChanged(bool value)
    {
        _value = value;
        _inspectorGroups.SelectMany(g => g.Properties).First(p => p.Id == "value").Value = value;
        UpdateSnippets();
    }

    /// <summary>
    /// Each access builds a new delegate that reads the fields when it runs, so the preview always
    /// reflects current state.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxSwitch>(3);
            artboardBuilder.AddComponentParameter(4, "Label", _label);
            artboardBuilder.AddComponentParameter(5, "LabelOn", _labelOn);
            artboardBuilder.AddComponentParameter(6, "LabelOff", _labelOff);
            artboardBuilder.AddComponentParameter(7, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(8, "ReadOnly", _readOnly);
            artboardBuilder.AddComponentParameter(9, "Id", _id);
            artboardBuilder.AddComponentParameter(10, "Class", _class);
            artboardBuilder.AddComponentParameter(11, "Style", _style);
            artboardBuilder.AddComponentParameter(12, "Title", _title);
            // Passing Value together with ValueChanged forms two-way binding. A toggle in the
            // preview writes _value and the page re-renders.
            artboardBuilder.AddComponentParameter(13, "Value", _value);
            artboardBuilder.AddComponentParameter(14, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleValueChanged));
            artboardBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Four scenario groups are stacked vertically, and each pairs a live Effect fragment with the
    /// static code string that describes it.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(4);
            stackBuilder.AddComponentParameter(5, "Title", "默认用法");
            stackBuilder.AddComponentParameter(6, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(7, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(8, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(9, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(10);
            stackBuilder.AddComponentParameter(11, "Title", "选中状态");
            stackBuilder.AddComponentParameter(12, "Effect", RenderChecked);
            stackBuilder.AddComponentParameter(13, "Code", _checkedCode);
            stackBuilder.AddComponentParameter(14, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(15, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(16);
            stackBuilder.AddComponentParameter(17, "Title", "禁用状态");
            stackBuilder.AddComponentParameter(18, "Effect", RenderDisabled);
            stackBuilder.AddComponentParameter(19, "Code", _disabledCode);
            stackBuilder.AddComponentParameter(20, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(21, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(22);
            stackBuilder.AddComponentParameter(23, "Title", "标签位置");
            stackBuilder.AddComponentParameter(24, "Effect", RenderLabelPosition);
            stackBuilder.AddComponentParameter(25, "Code", _labelPositionCode);
            stackBuilder.AddComponentParameter(26, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxSwitch>(0);
        __builder.AddComponentParameter(1, "Label", "开启通知");
        __builder.AddComponentParameter(2, "Value", _value);
        // This switch shares _value with the preview, so toggling it also flips the configurable
        // switch.
        __builder.AddComponentParameter(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleValueChanged));
        __builder.CloseComponent();
    };

    private RenderFragment RenderChecked => __builder =>
    {
        __builder.OpenComponent<SxSwitch>(0);
        // No ValueChanged is supplied, so this switch is not tied to any page field and always
        // renders with Value set to true.
        __builder.AddComponentParameter(1, "Value", true);
        __builder.AddComponentParameter(2, "Label", "已开启");
        __builder.CloseComponent();
    };

    private RenderFragment RenderDisabled => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            // Both switches are disabled, one on and one off, to show the disabled look in each
            // state.
            stackBuilder.OpenComponent<SxSwitch>(4);
            stackBuilder.AddComponentParameter(5, "Value", true);
            stackBuilder.AddComponentParameter(6, "Disabled", true);
            stackBuilder.AddComponentParameter(7, "Label", "禁用（开）");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(8, "\n            ");
            stackBuilder.OpenComponent<SxSwitch>(9);
            stackBuilder.AddComponentParameter(10, "Value", false);
            stackBuilder.AddComponentParameter(11, "Disabled", true);
            stackBuilder.AddComponentParameter(12, "Label", "禁用（关）");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderLabelPosition => __builder =>
    {
        __builder.OpenComponent<SxSwitch>(0);
        __builder.AddComponentParameter(1, "LabelOn", "ON");
        __builder.AddComponentParameter(2, "LabelOff", "OFF");
        // This also binds to the shared _value, while its ON and OFF texts stay fixed whatever the
        // inspector sets.
        __builder.AddComponentParameter(3, "Value", _value);
        __builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleValueChanged));
        __builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        // These two previews are fixed texts and do not depend on any field.
        _htmlSnippet = $"<!-- HTML preview not available for SxSwitch -->";
        _configSnippet = "No additional config preview.";

        // Value is always emitted, even when false, so the snippet states the switch position
        // explicitly.
        string valParam = _value ? " Value=\"true\"" : " Value=\"false\"";
        // String attributes appear only when non-empty. Field text is inserted exactly as typed.
        string lblParam = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        string lblOnParam = string.IsNullOrEmpty(_labelOn) ? "" : $" LabelOn=\"{_labelOn}\"";
        string lblOffParam = string.IsNullOrEmpty(_labelOff) ? "" : $" LabelOff=\"{_labelOff}\"";
        // Boolean flags appear only when true, matching the component's defaults of false.
        string disParam = _disabled ? " Disabled=\"true\"" : "";
        string roParam = _readOnly ? " ReadOnly=\"true\"" : "";
        string idParam = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classParam = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleParam = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleParam = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the initial fields this yields <SxSwitch Value="true" Label="开启通知" LabelOn="ON"
        // LabelOff="OFF" />. Turning on Disabled appends Disabled="true" after LabelOff.
        _currentCode = $"<SxSwitch{valParam}{lblParam}{lblOnParam}{lblOffParam}{disParam}{roParam}{idParam}{classParam}{styleParam}{titleParam} />".Trim();
    }
}

/*
 * Runs a live demo page for the color picker, driven by a set of private fields that hold the
 * picker's current settings. OnInitialized seeds the property inspector's groups from those fields
 * and builds the example code before the first render. Each inspector edit reaches HandleUpdate,
 * which writes the matching field and rebuilds the code. BuildRenderTree hands the fields,
 * snippets and render fragments to the playground. The live preview and the default sample both
 * read and write the same _value, so they always show one color.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxColorPicker")]
public class ColorPickerPage : ComponentBase {
    /// <summary>
    /// Shared by the live preview, the default sample, the inspector's initial value and the
    /// generated code; HandleUpdate keeps it starting with "#".
    /// </summary>
    private string _value = "#0078d4";
    private string _label = "主题颜色";
    private bool _disabled = false;
    private bool _readOnly = false;
    private bool _autofocus = false;
    private string _ariaLabel = "";
    /// <summary>
    /// Null means no tab index, and UpdateSnippets then leaves the TabIndex attribute out of the
    /// code.
    /// </summary>
    private int? _tabIndex = null;
    private string _accessKey = "";
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Filled once in OnInitialized, so each property's Value is the field's value at that moment.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim drops the newline that follows the opening quote of the verbatim string, so the sample
    /// starts at the tag; the doubled quotes become single quotes in the text.
    /// </summary>
    private readonly string _defaultCode = @"
<SxColorPicker @bind-Value=""_value"" Label=""主题颜色"" />".Trim();

    /// <summary>
    /// Sequence numbers 0 to 52 are unique across the page's fragments and must stay fixed for each
    /// call site so the renderer can diff between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxColorPicker 颜色选择器");
        __builder.AddComponentParameter(2, "Description", "用于通过原生颜色选择面板选取十六进制颜色值。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder => {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder => {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxColorPicker");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read at render time, so the playground shows whatever
                // UpdateSnippets last wrote.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback's receiver is this page, so after HandleUpdate runs the page
                // re-renders with the new field values and snippets.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// The groups are built before UpdateSnippets so that both are ready when the first render
    /// reads them.
    /// </summary>
    protected override void OnInitialized() {
        _inspectorGroups = new() {
            new() { 
                // Each property Id must match a case in HandleUpdate; "additionalAttributes" is
                // marked read-only and has no case there.
                Title = "配置", 
                Properties = new() {
                    new() { Id = "label", Label = "标签 (Label)", Type = SxPropertyInspector.PropertyType.String, Value = _label },
                    new() { Id = "value", Label = "颜色值 (Value)", Type = SxPropertyInspector.PropertyType.String, Value = _value },
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "autofocus", Label = "Autofocus", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autofocus },
                    new() { Id = "ariaLabel", Label = "AriaLabel", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _tabIndex },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _accessKey }
                }
            },
            new() { 
                Title = "基础属性 (继承)",
                Properties = new() {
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
    /// Dispatches on the property Id. An unmatched Id changes no field, but the snippets are still
    /// rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args) {
        switch (args.Id) {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            case "value": 
                // Null becomes "#000000", and a missing "#" is prefixed. For example, "ff0000"
                // becomes "#ff0000", "#abc" is kept, and an empty string becomes "#".
                var val = args.Value?.ToString() ?? "#000000";
                _value = val.StartsWith("#", StringComparison.Ordinal) ? val : "#" + val; 
                break;
            // Null counts as false; any value that is not a boxed bool makes the unboxing cast
            // throw InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 accepts numeric types and numeric strings and rounds to the nearest
            // even integer, so 2.5 becomes 2 and 3.5 becomes 4; null clears the tab index.
            case "tabIndex": _tabIndex = args.Value != null ? Convert.ToInt32(args.Value) : null; break;
            case "accessKey": _accessKey = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Each access returns a new fragment that reads the fields when it runs, so every render of
    /// the playground shows the current settings.
    /// </summary>
    private RenderFragment RenderBlazor => __builder => {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Contain);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder => {
            artboardBuilder.OpenComponent<SxColorPicker>(26);
            artboardBuilder.AddComponentParameter(27, "Label", _label);
            artboardBuilder.AddComponentParameter(28, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(29, "ReadOnly", _readOnly);
            artboardBuilder.AddComponentParameter(30, "Autofocus", _autofocus);
            artboardBuilder.AddComponentParameter(31, "AriaLabel", _ariaLabel);
            artboardBuilder.AddComponentParameter(32, "TabIndex", _tabIndex);
            artboardBuilder.AddComponentParameter(33, "AccessKey", _accessKey);
            artboardBuilder.AddComponentParameter(34, "Id", _id);
            artboardBuilder.AddComponentParameter(35, "Class", _class);
            artboardBuilder.AddComponentParameter(36, "Style", _style);
            artboardBuilder.AddComponentParameter(37, "Title", _title);
            artboardBuilder.AddComponentParameter(38, "Value", _value);
            // Writes the picked color back to _value so it survives re-renders; RenderDefault
            // reads the same field, so its picker follows along.
            artboardBuilder.AddComponentParameter(39, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _value = value; UpdateSnippets(); }));
            artboardBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Holds a single scenario whose Effect renders live while its Code shows the fixed
    /// _defaultCode text.
    /// </summary>
    private RenderFragment RenderShowcase => __builder => {
        __builder.OpenComponent<SxStack>(40);
        __builder.AddComponentParameter(41, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(42, "Gap", ControlSize.Small);
        __builder.AddAttribute(43, "ChildContent", (RenderFragment)(stackBuilder => {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(44);
            stackBuilder.AddComponentParameter(45, "Title", "默认用法");
            stackBuilder.AddComponentParameter(46, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(47, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(48, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The label is fixed to match _defaultCode; only Value is bound to the shared field.
    /// </summary>
    private RenderFragment RenderDefault => __builder => {
        __builder.OpenComponent<SxColorPicker>(49);
        __builder.AddComponentParameter(50, "Label", "主题颜色");
        __builder.AddComponentParameter(51, "Value", _value);
        __builder.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { _value = value; UpdateSnippets(); }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Builds _currentCode by joining optional attribute parts in a fixed order; the HTML preview
    /// is cleared and the config preview is fixed text.
    /// </summary>
    private void UpdateSnippets() {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";
        
        // Each part starts with a space, so empty parts leave no gaps. With the defaults, the
        // result is <SxColorPicker Value="#0078d4" Label="主题颜色" />.
        var valuePart = string.IsNullOrEmpty(_value) ? "" : $" Value=\"{_value}\"";
        var labelPart = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        // Booleans appear only when true; false is the component default here and is omitted.
        var disabledPart = _disabled ? " Disabled=\"true\"" : "";
        var readOnlyPart = _readOnly ? " ReadOnly=\"true\"" : "";
        var autofocusPart = _autofocus ? " Autofocus=\"true\"" : "";
        var ariaPart = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        // HasValue rather than a truthiness test, so a tab index of 0 still yields TabIndex="0".
        var tabPart = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex}\"" : "";
        var keyPart = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";
        var idPart = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var clsPart = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var stlPart = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var ttlPart = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attribute order is fixed by this template, whatever order the settings were edited in.
        _currentCode = $"<SxColorPicker{valuePart}{labelPart}{disabledPart}{readOnlyPart}{autofocusPart}{ariaPart}{tabPart}{keyPart}{idPart}{clsPart}{stlPart}{ttlPart} />";
    }
}

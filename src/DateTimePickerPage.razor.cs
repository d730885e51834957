/*
 * Renders a component gallery page by hand. A header sits above a section and box that host a
 * playground. The playground receives a fixed showcase, a live preview fragment, the current
 * markup snippet and the property inspector groups. OnInitialized seeds the inspector from the
 * field values and builds the first snippet. Each inspector edit goes through HandleUpdate, which
 * sets one field and rebuilds the snippet. The preview fragment reads the same fields when it
 * renders, so the preview and the code follow the same state. The picker's own value changes only
 * update _value and do not rebuild the snippet.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxDateTimePicker")]
public class DateTimePickerPage : ComponentBase
{
    /// <summary>
    /// Starts at the current local time. Only the live picker's ValueChanged callback changes it
    /// afterwards.
    /// </summary>
    private DateTime? _value = DateTime.Now;
    private string _label = "预约时间";
    private bool _disabled;
    private bool _readOnly;
    private bool _autofocus;
    private string _ariaLabel = "";
    /// <summary>
    /// Null means no tab index. The snippet then leaves TabIndex out and the preview passes null.
    /// </summary>
    private int? _tabIndex;
    private string _accessKey = "";
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized. HandleUpdate changes the page fields but never writes back
    /// into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// Each nested RenderFragment lambda starts its own sequence numbering at 0. The numbers are
    /// fixed literals so that Blazor's diffing matches the same frame on every render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDateTimePicker 日期时间选择");
        builder.AddComponentParameter(2, "Description", "同时选择日期和精确的时间点。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(0);
            sectionBuilder.AddComponentParameter(1, "Fill", true);
            sectionBuilder.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(3, "EnableSafeArea", false);
            sectionBuilder.AddComponentParameter(4, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(0);
                boxBuilder.AddComponentParameter(1, "ComponentName", "SxDateTimePicker");
                boxBuilder.AddComponentParameter(2, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These snippet strings are read at render time. The playground therefore sees
                // whatever the most recent UpdateSnippets call produced.
                boxBuilder.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(6, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(7, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so the page re-renders after
                // HandleUpdate and passes the rebuilt snippet down.
                boxBuilder.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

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
                    new() { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                    new() { Id = "readOnly", Label = "只读 (ReadOnly)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _readOnly },
                    new() { Id = "autofocus", Label = "Autofocus", Type = SxPropertyInspector.PropertyType.Boolean, Value = _autofocus },
                    new() { Id = "ariaLabel", Label = "AriaLabel", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel },
                    new() { Id = "tabIndex", Label = "TabIndex", Type = SxPropertyInspector.PropertyType.Number, Value = _tabIndex },
                    new() { Id = "accessKey", Label = "AccessKey", Type = SxPropertyInspector.PropertyType.String, Value = _accessKey }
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

        // This call must run before the first render, or _currentCode would stay empty until the
        // first inspector edit.
        UpdateSnippets();
    }

    /// <summary>
    /// The switch keys must match the Ids given in OnInitialized. An Id with no case, such as the
    /// read-only additionalAttributes row, changes nothing, but the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "label": _label = args.Value?.ToString() ?? ""; break;
            // A null value maps to false. A non-null value that is not a boxed bool makes the cast
            // throw InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "readOnly": _readOnly = (bool)(args.Value ?? false); break;
            case "autofocus": _autofocus = (bool)(args.Value ?? false); break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            // Convert.ToInt32 accepts any numeric type or numeric string. Fractional values are
            // rounded to even, so 2.5 becomes 2 and 3.5 becomes 4. Null clears the tab index.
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
    /// An expression-bodied property, so each access yields a new fragment. That fragment reads the
    /// fields when it runs, not when it was created.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.CenterVisible);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxDateTimePicker>(0);
            artboardBuilder.AddComponentParameter(1, "Label", _label);
            artboardBuilder.AddComponentParameter(2, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(3, "ReadOnly", _readOnly);
            artboardBuilder.AddComponentParameter(4, "Autofocus", _autofocus);
            artboardBuilder.AddComponentParameter(5, "AriaLabel", _ariaLabel);
            artboardBuilder.AddComponentParameter(6, "TabIndex", _tabIndex);
            artboardBuilder.AddComponentParameter(7, "AccessKey", _accessKey);
            artboardBuilder.AddComponentParameter(8, "Id", _id);
            artboardBuilder.AddComponentParameter(9, "Class", _class);
            artboardBuilder.AddComponentParameter(10, "Style", _style);
            artboardBuilder.AddComponentParameter(11, "Title", _title);
            artboardBuilder.AddComponentParameter(12, "Value", _value);
            // Writing _value here keeps the preview picker's chosen value across re-renders,
            // because the next render passes it back as Value; the code is rebuilt to show it.
            artboardBuilder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, newValue => { _value = newValue; UpdateSnippets(); }));
            artboardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The showcase is fixed and does not depend on any inspector setting.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            stackBuilder.AddComponentParameter(1, "Title", "默认用法");
            stackBuilder.AddComponentParameter(2, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(3, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(4, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// No Value is passed here, so this sample picker starts from its own default value.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenComponent<SxDateTimePicker>(0);
        builder.AddComponentParameter(1, "Label", "预约时间");
        builder.CloseComponent();
    };

    /// <summary>
    /// Trim drops the leading newline that the verbatim string starts with.
    /// </summary>
    private readonly string _defaultCode = @"
<SxDateTimePicker @bind-Value=""_value"" Label=""预约时间"" />".Trim();

    /// <summary>
    /// Each attribute fragment is either empty or begins with one space, so joining them yields a
    /// tag with single spaces and no gaps. For example, label "A", disabled true and everything
    /// else unset, with a null value, produce &lt;SxDateTimePicker Label="A" Disabled="true" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "";
        _configSnippet = "No additional config preview.";

        // The value is written to the minute as a DateTime constructor call, since the parameter
        // takes a C# expression; seconds never appear in the snippet.
        var s_value = _value.HasValue ? $" Value=\"@(new DateTime({_value.Value.Year}, {_value.Value.Month}, {_value.Value.Day}, {_value.Value.Hour}, {_value.Value.Minute}, 0))\"" : "";
        // Strings are inserted exactly as entered, and an empty string leaves the attribute out.
        var s_label = string.IsNullOrEmpty(_label) ? "" : $" Label=\"{_label}\"";
        var s_disabled = _disabled ? " Disabled=\"true\"" : "";
        var s_readOnly = _readOnly ? " ReadOnly=\"true\"" : "";
        var s_autofocus = _autofocus ? " Autofocus=\"true\"" : "";
        var s_ariaLabel = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        // HasValue is tested rather than the number itself, so a tab index of 0 still produces
        // TabIndex="0".
        var s_tabIndex = _tabIndex.HasValue ? $" TabIndex=\"{_tabIndex.Value}\"" : "";
        var s_accessKey = string.IsNullOrEmpty(_accessKey) ? "" : $" AccessKey=\"{_accessKey}\"";
        var s_id = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var s_class = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var s_style = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var s_title = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attributes always appear in this fixed order, whatever order the inspector edits came
        // in.
        _currentCode = $"<SxDateTimePicker{s_value}{s_label}{s_disabled}{s_readOnly}{s_autofocus}{s_ariaLabel}{s_tabIndex}{s_accessKey}{s_id}{s_class}{s_style}{s_title} />";
    }
}

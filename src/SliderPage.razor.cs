/*
 * Renders an interactive playground page for the SxSlider component, building its tree in code
 * through BuildRenderTree instead of Razor markup. A set of private fields holds the slider's
 * current settings. OnInitialized seeds the property inspector from these fields, HandleUpdate
 * writes inspector edits back into them, and UpdateSnippets rebuilds the generated Razor snippet
 * from them. The live preview and the five fixed showcase examples read the fields each time they
 * render. Every slider writes its dragged value into the one shared _value field, so moving any
 * slider moves all the others. UpdateSnippets must run after fields change so that the next render
 * hands the playground a matching _currentCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// Routable page component. Everything it shows comes from the fields below and is rebuilt on each
/// render.
/// </summary>
[Route("/components/SxSlider")]
public class SliderPage : ComponentBase
{
    /// <summary>
    /// 0, 100 and 1 are the values UpdateSnippets treats as implicit and the values HandleUpdate
    /// falls back to on a null edit. While they stay unchanged, the generated snippet carries no
    /// Min, Max or Step attribute.
    /// </summary>
    private double _min = 0;
    private double _max = 100;
    private double _step = 1;
    /// <summary>
    /// Shared by the live preview, its value label and all five showcase sliders, since each
    /// slider's ValueChanged callback writes here. A null inspector edit sets it to 0, not to this
    /// starting 50.
    /// </summary>
    private double _value = 50;
    private string _ariaLabel = "Slider value";
    private bool _disabled = false;
    private Orientation _orientation = Orientation.Horizontal;
    /// <summary>
    /// An empty string means the attribute is left out of the generated snippet.
    /// </summary>
    private string _id = "", _class = "", _style = "", _title = "";

    /// <summary>
    /// Built once in OnInitialized. Each item's Id must equal a case label in HandleUpdate, or
    /// edits to it change nothing.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    
    /// <summary>
    /// UpdateSnippets sets these two to fixed text. Only _currentCode is derived from the settings.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Display text for the showcase groups, paired with RenderDefault, RenderRange and the other
    /// fixed fragments. The _value it names is the reader's own field, not this class's.
    /// </summary>
    private readonly string _defaultCode = """
        <SxSlider TValue="double" @bind-Value="_value" />
        """.Trim();

    private readonly string _rangeCode = """
        <SxSlider TValue="double" Min="0" Max="100" @bind-Value="_value" />
        """.Trim();

    private readonly string _stepCode = """
        <SxSlider TValue="double" Min="0" Max="100" Step="10" @bind-Value="_value" />
        """.Trim();

    private readonly string _verticalCode = """
        <SxSlider TValue="double" Orientation="Orientation.Vertical" @bind-Value="_value" />
        """.Trim();

    private readonly string _disabledCode = """
        <SxSlider TValue="double" Disabled="true" @bind-Value="_value" />
        """.Trim();

    /// <summary>
    /// Sequence numbers are fixed literals so the render-tree diff can match frames between
    /// renders. Each call site must keep the same number on every render, so never compute them at
    /// runtime.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxSlider 滑块");
        builder.AddComponentParameter(2, "Description", "用于在范围内拖动选择数值。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // This lambda runs when SxSection renders its content, so it reads the fields as they are
        // at that moment.
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddComponentParameter(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxSlider");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are passed by their current value. A re-render after HandleUpdate
                // is what gives the playground the new snippet.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // With this page as the receiver, the page re-renders after HandleUpdate returns,
                // which pushes the changed fields to the playground and the previews.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It seeds every inspector item with the matching field's
    /// starting value, then builds the first snippet so _currentCode is never empty when the page
    /// first renders.
    /// </summary>
    protected override void OnInitialized()
    {
        // The orientation options come from Enum.GetNames, so the select offers exactly the names
        // Enum.Parse in HandleUpdate accepts. The additionalAttributes item is read-only and has
        // no case in HandleUpdate.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "范围配置",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "min", Label = "最小值 (Min)", Type = SxPropertyInspector.PropertyType.Number, Value = _min },
                    new SxPropertyInspector.PropertyItem { Id = "max", Label = "最大值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max },
                    new SxPropertyInspector.PropertyItem { Id = "step", Label = "步长 (Step)", Type = SxPropertyInspector.PropertyType.Number, Value = _step },
                    new SxPropertyInspector.PropertyItem { Id = "value", Label = "当前值 (Value)", Type = SxPropertyInspector.PropertyType.Number, Value = _value }
                }
            },
            new()
            {
                Title = "外观配置",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "orientation", Label = "方向 (Orientation)", Type = SxPropertyInspector.PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<Orientation>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "ariaLabel", Label = "无障碍标签 (AriaLabel)", Type = SxPropertyInspector.PropertyType.String, Value = _ariaLabel },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "禁用 (Disabled)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };

        // With the starting fields this yields <SxSlider TValue="double" Value="50"
        // AriaLabel="Slider value" />. Min, Max, Step and Orientation are left out because they
        // hold their defaults, and Disabled is left out because it is false.
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the item Id and writes one field. An unknown Id matches no case and changes
    /// nothing, but the snippet is still rebuilt. The inspector items' own Value properties are not
    /// touched here.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
            case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
            case "step": _step = Convert.ToDouble(args.Value ?? 1); break;
            case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
            // Enum.Parse is case-sensitive and throws on a name that is not an Orientation member.
            // A null value falls back to Horizontal.
            case "orientation": _orientation = Enum.Parse<Orientation>(args.Value?.ToString() ?? "Horizontal"); break;
            case "ariaLabel": _ariaLabel = args.Value?.ToString() ?? ""; break;
            // The unboxing cast needs a boxed bool. A string such as "true" would throw
            // InvalidCastException.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs on every edit so the code tab keeps matching the fields that the next render passes
        // to the preview.
        UpdateSnippets();
    }

    /// <summary>
    /// Each get returns a new delegate. Its body reads the fields only when SxArtboard renders the
    /// content, so it always shows the latest settings.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Grow);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(3, "div");
            // Adds the vertical modifier class when Orientation is Vertical, giving the preview
            // container a different layout.
            artboardBuilder.AddAttribute(4, "class", GetPreviewClass());
            artboardBuilder.OpenComponent<SxSlider<double>>(5);
            artboardBuilder.AddComponentParameter(6, "Min", _min);
            artboardBuilder.AddComponentParameter(7, "Max", _max);
            artboardBuilder.AddComponentParameter(8, "Step", _step);
            artboardBuilder.AddComponentParameter(9, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(10, "Orientation", _orientation);
            artboardBuilder.AddComponentParameter(11, "AriaLabel", _ariaLabel);
            artboardBuilder.AddComponentParameter(12, "Id", _id);
            artboardBuilder.AddComponentParameter(13, "Class", _class);
            artboardBuilder.AddComponentParameter(14, "Style", _style);
            artboardBuilder.AddComponentParameter(15, "Title", _title);
            artboardBuilder.AddComponentParameter(16, "Value", _value);
            // Writes the dragged value straight into _value. Because this page is the receiver,
            // the page then re-renders and the value span below, along with every showcase slider,
            // picks up the new number.
            artboardBuilder.AddComponentParameter(17, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
            artboardBuilder.CloseComponent();
            artboardBuilder.AddMarkupContent(18, "\n            ");
            artboardBuilder.OpenElement(19, "span");
            artboardBuilder.AddAttribute(20, "class", "sx-slider-value");
            // Shows the raw double in the current culture's default format, with no rounding to
            // the step.
            artboardBuilder.AddContent(21, _value);
            artboardBuilder.CloseElement();
            artboardBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks five scenario groups vertically. Each group pairs a fixed render fragment with the
    /// code string that describes it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Md);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(4);
            stackBuilder.AddComponentParameter(5, "Title", "默认用法");
            stackBuilder.AddComponentParameter(6, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(7, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(8, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(9, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(10);
            stackBuilder.AddComponentParameter(11, "Title", "范围");
            stackBuilder.AddComponentParameter(12, "Effect", RenderRange);
            stackBuilder.AddComponentParameter(13, "Code", _rangeCode);
            stackBuilder.AddComponentParameter(14, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(15, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(16);
            stackBuilder.AddComponentParameter(17, "Title", "步进");
            stackBuilder.AddComponentParameter(18, "Effect", RenderStep);
            stackBuilder.AddComponentParameter(19, "Code", _stepCode);
            stackBuilder.AddComponentParameter(20, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(21, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(22);
            stackBuilder.AddComponentParameter(23, "Title", "垂直");
            stackBuilder.AddComponentParameter(24, "Effect", RenderVertical);
            stackBuilder.AddComponentParameter(25, "Code", _verticalCode);
            stackBuilder.AddComponentParameter(26, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(27, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(28);
            stackBuilder.AddComponentParameter(29, "Title", "禁用状态");
            stackBuilder.AddComponentParameter(30, "Effect", RenderDisabled);
            stackBuilder.AddComponentParameter(31, "Code", _disabledCode);
            stackBuilder.AddComponentParameter(32, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Binds only Value, so every other parameter takes SxSlider's own default.
    /// </summary>
    private RenderFragment RenderDefault => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-slider-preview");
        builder.OpenComponent<SxSlider<double>>(2);
        builder.AddComponentParameter(3, "Value", _value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderRange => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-slider-preview");
        builder.OpenComponent<SxSlider<double>>(2);
        // The bounds use double literals (0d) because TValue is double. A plain 0 would be boxed
        // as an int and fail the parameter's type when assigned.
        builder.AddComponentParameter(3, "Min", 0d);
        builder.AddComponentParameter(4, "Max", 100d);
        builder.AddComponentParameter(5, "Value", _value);
        builder.AddComponentParameter(6, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// A step of 10 over 0 to 100 gives 11 reachable positions: 0, 10 and so on up to 100.
    /// </summary>
    private RenderFragment RenderStep => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-slider-preview");
        builder.OpenComponent<SxSlider<double>>(2);
        builder.AddComponentParameter(3, "Min", 0d);
        builder.AddComponentParameter(4, "Max", 100d);
        builder.AddComponentParameter(5, "Step", 10d);
        builder.AddComponentParameter(6, "Value", _value);
        builder.AddComponentParameter(7, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderVertical => builder =>
    {
        builder.OpenElement(0, "div");
        // Hard-codes the same vertical class string that GetPreviewClass returns for Vertical.
        builder.AddAttribute(1, "class", "sx-slider-preview sx-slider-preview--vertical");
        builder.OpenComponent<SxSlider<double>>(2);
        builder.AddComponentParameter(3, "Orientation", Orientation.Vertical);
        builder.AddComponentParameter(4, "Value", _value);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderDisabled => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "sx-slider-preview");
        builder.OpenComponent<SxSlider<double>>(2);
        // Disabled is fixed to true, but ValueChanged is still wired so the binding pattern
        // matches the other examples.
        builder.AddComponentParameter(3, "Disabled", true);
        builder.AddComponentParameter(4, "Value", _value);
        builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<double>(this, newValue => { _value = newValue; UpdateSnippets(); }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds all three preview strings from the current fields. Only _currentCode depends on
    /// them.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxSlider -->";
        _configSnippet = "No additional config preview.";
        
        // Each attribute is emitted only when it differs from its default, and Value is always
        // emitted. For example, Min 0, Max 50, Step 5 and Value 20 give the fragment Max="50"
        // Step="5" Value="20". The numbers are formatted in the invariant culture.
        string minStr = _min != 0 ? FormattableString.Invariant($" Min=\"{_min}\"") : "";
        string maxStr = _max != 100 ? FormattableString.Invariant($" Max=\"{_max}\"") : "";
        string stepStr = _step != 1 ? FormattableString.Invariant($" Step=\"{_step}\"") : "";
        string valStr = FormattableString.Invariant($" Value=\"{_value}\"");
        string oriStr = _orientation != Orientation.Horizontal ? $" Orientation=\"Orientation.{_orientation}\"" : "";
        // Empty strings are left out. Any non-empty text is inserted between quotes exactly as
        // typed.
        string ariaStr = string.IsNullOrEmpty(_ariaLabel) ? "" : $" AriaLabel=\"{_ariaLabel}\"";
        string disStr = _disabled ? " Disabled=\"true\"" : "";
        string idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string cssStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // The attribute order is fixed, whatever order the edits arrived in.
        _currentCode = $"<SxSlider TValue=\"double\"{minStr}{maxStr}{stepStr}{valStr}{oriStr}{ariaStr}{disStr}{idStr}{cssStr}{styleStr}{titleStr} />";
    }

    /// <summary>
    /// Chooses the live preview's container class from the current orientation. The vertical string
    /// is the same one RenderVertical uses.
    /// </summary>
    private string GetPreviewClass() 
    {
        return _orientation == Orientation.Vertical ? "sx-slider-preview sx-slider-preview--vertical" : "sx-slider-preview";
    }
}

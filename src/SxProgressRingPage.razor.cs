/*
 * Builds a documentation and playground page for the progress ring at a fixed route: a header
 * section, then a playground with two fixed scenarios, a live preview and a property inspector.
 * The editable settings live in private fields. OnInitialized seeds the inspector groups from
 * those fields and builds the first code snippet. Each inspector edit arrives in HandleUpdate,
 * which writes the matching field and rebuilds the snippet; because the callback is bound to this
 * component, the page then re-renders. RenderBlazor reads the same fields at render time, so the
 * live preview and the generated markup stay in step.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System.Collections.Generic;
using BrinoRex.Workbench.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxProgressRing")]
public class SxProgressRingPage : ComponentBase
{
    /// <summary>
    /// Null is what the indeterminate scenario passes. The live preview starts at 50, and inspector
    /// edits only ever store a number here.
    /// </summary>
    private double? _value = 50;
    /// <summary>
    /// UpdateSnippets treats the defaults 0 and 100 as unset: when Min or Max holds that value, it
    /// is left out of the generated markup.
    /// </summary>
    private double _min = 0;
    private double _max = 100;
    private bool _paused = false;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// The inspector shows these items and reports edits back by their Id strings, which must match
    /// the case labels in HandleUpdate.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();

    /// <summary>
    /// Trim removes the verbatim literal's leading newline, so the displayed code starts directly
    /// with the tag.
    /// </summary>
    private readonly string _determinateCode = @"
<SxProgressRing Value=""60"" />".Trim();

    private readonly string _indeterminateCode = @"
<SxProgressRing Value=""@null"" />".Trim();

    /// <summary>
    /// UpdateSnippets rebuilds this after initialization and after every edit, and the playground
    /// receives all three snippet fields on each render.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    protected override void OnInitialized()
    {
        // The items' starting values copy the fields. Value uses _value ?? 0 because a number
        // editor needs a concrete number.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "进度配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "value", Label = "当前值 (Value)", Type = PropertyType.Number, Value = _value ?? 0 },
                    new() { Id = "min", Label = "最小值 (Min)", Type = PropertyType.Number, Value = _min },
                    new() { Id = "max", Label = "最大值 (Max)", Type = PropertyType.Number, Value = _max },
                    new() { Id = "paused", Label = "暂停动画", Type = PropertyType.Bool, Value = _paused },
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new() { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };

        // Without this call, _currentCode would still be empty on the first render.
        UpdateSnippets();
    }

    private void HandleUpdate(PropertyUpdateArgs args)
    {
        // An Id with no case, such as the read-only additionalAttributes item, changes no field
        // but still regenerates the snippets.
        switch (args.Id)
        {
            case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
            case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
            case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
            // A null Paused value becomes false.
            case "paused": _paused = (bool)(args.Value ?? false); break;
            // A null string becomes empty, and UpdateSnippets then omits the empty attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// The sequence numbers from 0 to 66 are constants, each tied to one position in this file, so
    /// Blazor's diff can match frames between renders. Keep them unique and fixed to their
    /// positions when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.Small);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(4);
            __builder2.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            __builder2.AddAttribute(6, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxTypography>(7);
                __builder3.AddComponentParameter(8, "Variant", TypographyVariant.Title2Strong);
                __builder3.AddAttribute(9, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddMarkupContent(10, "SxProgressRing (环形进度条)");
                }));
                __builder3.CloseComponent();

                __builder3.AddMarkupContent(11, "\n        ");

                __builder3.OpenComponent<SxTypography>(12);
                __builder3.AddComponentParameter(13, "Variant", TypographyVariant.Body1);
                __builder3.AddAttribute(14, "ChildContent", (RenderFragment)((__builder4) =>
                {
                    __builder4.AddMarkupContent(15, "用于展示环形进度或加载状态。");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.AddMarkupContent(16, "\n\n");

        __builder.OpenComponent<SxSection>(17);
        __builder.AddComponentParameter(18, "GutterSize", ControlSize.Small);
        __builder.AddComponentParameter(19, "Fill", true);
        __builder.AddAttribute(20, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<SxPageBox>(21);
            __builder2.AddComponentParameter(22, "Fill", true);
            __builder2.AddComponentParameter(23, "PaddingSize", ControlSize.Small);
            __builder2.AddComponentParameter(24, "EnableSafeArea", false);
            __builder2.AddAttribute(25, "ChildContent", (RenderFragment)((__builder3) =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(26);
                __builder3.AddComponentParameter(27, "ComponentName", "SxProgressRing");
                // RenderShowcase and RenderBlazor are properties that return a new fragment on
                // each access. Their lambdas read the fields when they are invoked, not when they
                // are created.
                __builder3.AddComponentParameter(28, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                __builder3.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(32, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(33, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate, which is how the new snippet and preview reach the screen.
                __builder3.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// All eight settings are passed on, including empty strings for Id, Class, Style and Title;
    /// the snippet, by contrast, drops the empty ones.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(36, "div");
        __builder.AddAttribute(37, "class", "sx-progress-ring-preview");
        __builder.AddAttribute(38, "b-n5vdz79vga");

        __builder.OpenComponent<SxProgressRing>(39);
        __builder.AddComponentParameter(40, "Value", _value);
        __builder.AddComponentParameter(41, "Min", _min);
        __builder.AddComponentParameter(42, "Max", _max);
        __builder.AddComponentParameter(43, "Paused", _paused);
        __builder.AddComponentParameter(44, "Id", _id);
        __builder.AddComponentParameter(45, "Class", _class);
        __builder.AddComponentParameter(46, "Style", _style);
        __builder.AddComponentParameter(47, "Title", _title);
        __builder.CloseComponent();

        __builder.CloseElement();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(48);
        __builder.AddComponentParameter(49, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(50, "Gap", ControlSize.Large);
        __builder.AddAttribute(51, "ChildContent", (RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(52);
            __builder2.AddComponentParameter(53, "Title", "确定进度");
            __builder2.AddComponentParameter(54, "Effect", RenderDeterminate);
            __builder2.AddComponentParameter(55, "Code", _determinateCode);
            __builder2.AddComponentParameter(56, "Language", "razor");
            __builder2.CloseComponent();

            __builder2.AddMarkupContent(57, "\n            ");

            __builder2.OpenComponent<WorkbenchScenarioGroup>(58);
            __builder2.AddComponentParameter(59, "Title", "不确定进度");
            __builder2.AddComponentParameter(60, "Effect", RenderIndeterminate);
            __builder2.AddComponentParameter(61, "Code", _indeterminateCode);
            __builder2.AddComponentParameter(62, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed at 60 regardless of inspector state, matching the text in _determinateCode.
    /// </summary>
    private RenderFragment RenderDeterminate => __builder =>
    {
        __builder.OpenComponent<SxProgressRing>(63);
        __builder.AddComponentParameter(64, "Value", (double?)60.0);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Always passes a null Value, matching the text in _indeterminateCode.
    /// </summary>
    private RenderFragment RenderIndeterminate => __builder =>
    {
        __builder.OpenComponent<SxProgressRing>(65);
        __builder.AddComponentParameter(66, "Value", (double?)null);
        __builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        var attrs = new List<string>();
        // Invariant formatting keeps the decimal separator a dot in every culture, so 12.5 prints
        // as "12.5" rather than "12,5".
        string valStr = _value.HasValue ? FormattableString.Invariant($" Value=\"{_value}\"") : " Value=\"@null\"";
        attrs.Add(valStr);
        // Only values that differ from the field defaults are written, which keeps the snippet
        // minimal.
        if (_min != 0) attrs.Add(FormattableString.Invariant($" Min=\"{_min}\""));
        if (_max != 100) attrs.Add(FormattableString.Invariant($" Max=\"{_max}\""));
        if (_paused) attrs.Add(" Paused=\"true\"");
        
        // Inherited
        if (!string.IsNullOrEmpty(_id)) attrs.Add($" Id=\"{_id}\"");
        // The string settings are inserted exactly as entered, and empty or null ones are skipped.
        if (!string.IsNullOrEmpty(_class)) attrs.Add($" Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($" Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($" Title=\"{_title}\"");

        // Each fragment begins with its own space, so they are joined with no separator. For
        // example, with _value 75, _max 200, _paused true and everything else at its default, the
        // result is <SxProgressRing Value="75" Max="200" Paused="true" />.
        _currentCode = $"<SxProgressRing{string.Join("", attrs)} />";
        // The HTML and config previews are fixed placeholder texts that do not depend on any
        // setting.
        _htmlSnippet = "<!-- HTML preview not available for SxProgressRing -->";
        _configSnippet = "No additional config preview.";
    }
}

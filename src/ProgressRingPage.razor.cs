/*
 * Renders a demo page for the progress ring: a page header, then a playground with two fixed
 * showcase examples, a live ring bound to page fields, and the markup those fields produce.
 * OnInitialized seeds the inspector panel from the fields. Each edit comes back through
 * HandleUpdate, which writes one field and rebuilds the snippet with UpdateSnippets. Because the
 * callback is created with this page as receiver, the page re-renders after every edit, so the
 * live ring and the snippet always read the same field values. The snippet strings must exist
 * before the first render, since BuildRenderTree passes them straight through.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;

namespace BrinoRex.Workbench.Pages;

[Microsoft.AspNetCore.Components.Route("/components/SxProgressRing")]
public class ProgressRingPage : Microsoft.AspNetCore.Components.ComponentBase
{
    /// <summary>
    /// Starts at 50 within the default 0 to 100 range; the edits in HandleUpdate never set it back
    /// to null.
    /// </summary>
    private double? _value = 50;
    private double _min = 0;
    /// <summary>
    /// 0 and 100 are the values UpdateSnippets treats as defaults and leaves out of the markup.
    /// </summary>
    private double _max = 100;
    private bool _paused = false;

    /// <summary>
    /// Empty means unset: UpdateSnippets omits each of these attributes while it is empty, though
    /// the live ring still receives the empty string.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized and handed to the playground on every render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Filled only by UpdateSnippets; BuildRenderTree reads these, so they stay stale until that
    /// method runs.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";
    
    /// <summary>
    /// The verbatim literal begins with a newline that Trim removes, so the shown code starts at
    /// the tag; it must be kept in step with RenderDeterminate by hand.
    /// </summary>
    private readonly string _determinateCode = @"
<SxProgressRing Value=""60"" />".Trim();

    private readonly string _indeterminateCode = @"
<SxProgressRing Value=""@null"" />".Trim();

    /// <summary>
    /// The integer on each builder call is the sequence number Blazor uses to match frames between
    /// renders, so each must stay a fixed literal rather than a computed value.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxProgressRing (环形进度条)");
        __builder.AddComponentParameter(2, "Description", "用于展示环形进度或加载状态。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        // The nested lambdas run only when SxSection and SxPageBox render their child content, not
        // while this method runs.
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxProgressRing");
                // These getters return new fragments that read the fields when invoked, so the
                // playground always shows current values.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // With this page as receiver, Blazor re-renders the page after HandleUpdate
                // returns, which pushes the new snippet and refreshes the live ring.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item's Id is the key HandleUpdate switches on, so a new property needs a matching
        // case there; Value copies the field once, and a null _value would appear as 0.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "进度配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "value", Label = "当前值 (Value)", Type = SxPropertyInspector.PropertyType.Number, Value = _value.GetValueOrDefault() },
                    new() { Id = "min", Label = "最小值 (Min)", Type = SxPropertyInspector.PropertyType.Number, Value = _min },
                    new() { Id = "max", Label = "最大值 (Max)", Type = SxPropertyInspector.PropertyType.Number, Value = _max },
                    new() { Id = "paused", Label = "暂停动画", Type = SxPropertyInspector.PropertyType.Boolean, Value = _paused }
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

        // Runs before the first render so the code pane is filled from the start.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown id changes nothing but still rebuilds the snippet. A null value falls back to
        // 0 for value and min, 100 for max, false and empty otherwise, so clearing min or max
        // drops its attribute, while clearing value yields Value="0".
        switch (args.Id)
        {
            case "value": _value = Convert.ToDouble(args.Value ?? 0); break;
            case "min": _min = Convert.ToDouble(args.Value ?? 0); break;
            case "max": _max = Convert.ToDouble(args.Value ?? 100); break;
            // A direct cast, so for this id the inspector must send a boxed bool.
            case "paused": _paused = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        
        UpdateSnippets();
    }

    /// <summary>
    /// The live ring sits in a centered artboard, and every field is passed as a parameter.
    /// </summary>
    private Microsoft.AspNetCore.Components.RenderFragment RenderBlazor
    {
        get
        {
            return __builder =>
            {
                __builder.OpenComponent<SxArtboard>(23);
                __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Centered);
                __builder.AddAttribute(25, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(artboardBuilder =>
                {
                    artboardBuilder.OpenElement(26, "div");
                    artboardBuilder.AddAttribute(27, "class", "sx-progress-ring-preview");
                    artboardBuilder.AddAttribute(28, "b-be6dyy6324");
                    artboardBuilder.OpenComponent<SxProgressRing>(29);
                    // _value is already double?, matching the nullable Value the fixed examples
                    // also pass.
                    artboardBuilder.AddComponentParameter(30, "Value", _value);
                    artboardBuilder.AddComponentParameter(31, "Min", _min);
                    artboardBuilder.AddComponentParameter(32, "Max", _max);
                    artboardBuilder.AddComponentParameter(33, "Paused", _paused);
                    artboardBuilder.AddComponentParameter(34, "Id", _id);
                    artboardBuilder.AddComponentParameter(35, "Class", _class);
                    artboardBuilder.AddComponentParameter(36, "Style", _style);
                    artboardBuilder.AddComponentParameter(37, "Title", _title);
                    artboardBuilder.CloseComponent();
                    artboardBuilder.CloseElement();
                }));
                __builder.CloseComponent();
            };
        }
    }
    
    /// <summary>
    /// Stacks the two fixed examples vertically, each pairing its rendered effect with the code
    /// string shown for it.
    /// </summary>
    private Microsoft.AspNetCore.Components.RenderFragment RenderShowcase
    {
        get
        {
            return __builder =>
            {
                __builder.OpenComponent<SxStack>(38);
                __builder.AddComponentParameter(39, "Orientation", StackOrientation.Vertical);
                __builder.AddComponentParameter(40, "Gap", ControlSize.Lg);
                __builder.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<WorkbenchScenarioGroup>(42);
                    stackBuilder.AddComponentParameter(43, "Title", "确定进度");
                    stackBuilder.AddComponentParameter(44, "Effect", RenderDeterminate);
                    stackBuilder.AddComponentParameter(45, "Code", _determinateCode);
                    stackBuilder.AddComponentParameter(46, "Language", "razor");
                    stackBuilder.CloseComponent();
                    stackBuilder.AddMarkupContent(47, "\n            ");
                    stackBuilder.OpenComponent<WorkbenchScenarioGroup>(48);
                    stackBuilder.AddComponentParameter(49, "Title", "不确定进度");
                    stackBuilder.AddComponentParameter(50, "Effect", RenderIndeterminate);
                    stackBuilder.AddComponentParameter(51, "Code", _indeterminateCode);
                    stackBuilder.AddComponentParameter(52, "Language", "razor");
                    stackBuilder.CloseComponent();
                }));
                __builder.CloseComponent();
            };
        }
    }

    /// <summary>
    /// Fixed at 60 whatever the inspector holds; _determinateCode shows the same value.
    /// </summary>
    private Microsoft.AspNetCore.Components.RenderFragment RenderDeterminate
    {
        get
        {
            return __builder =>
            {
                __builder.OpenComponent<SxProgressRing>(53);
                __builder.AddComponentParameter(54, "Value", (double?)60);
                __builder.CloseComponent();
            };
        }
    }

    private Microsoft.AspNetCore.Components.RenderFragment RenderIndeterminate
    {
        get
        {
            return __builder =>
            {
                __builder.OpenComponent<SxProgressRing>(55);
                // The cast gives the null a type, so the ring receives a null Value, the case the
                // indeterminate example demonstrates.
                __builder.AddComponentParameter(56, "Value", (double?)null);
                __builder.CloseComponent();
            };
        }
    }

    /// <summary>
    /// Builds the markup one attribute at a time, each with a leading space and omitted at its
    /// default, except Value, which is always written. For _value 75, _min 10, _max 100, _paused
    /// true and empty strings it yields &lt;SxProgressRing Value="75" Min="10" Paused="true" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        string valAttr = _value.HasValue ? FormattableString.Invariant($" Value=\"{_value}\"") : " Value=\"@null\"";
        string minAttr = _min != 0 ? FormattableString.Invariant($" Min=\"{_min}\"") : "";
        string maxAttr = _max != 100 ? FormattableString.Invariant($" Max=\"{_max}\"") : "";
        string pausedAttr = _paused ? " Paused=\"true\"" : "";
        string idAttr = string.IsNullOrEmpty(_id) ? "" : " Id=\"" + _id + "\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : " Class=\"" + _class + "\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : " Style=\"" + _style + "\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : " Title=\"" + _title + "\"";

        // The attribute order is fixed here regardless of which property was edited last.
        _currentCode = $"<SxProgressRing{valAttr}{minAttr}{maxAttr}{pausedAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // These two previews are fixed texts and do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxProgressRing -->";
        _configSnippet = "No additional config preview.";
    }
}

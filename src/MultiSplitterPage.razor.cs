/*
 * Renders a gallery page for the multi-panel splitter: a playground with an editable live preview,
 * a generated markup snippet and two fixed examples. OnInitialized seeds the property inspector
 * from the field defaults and builds the first snippet. Each inspector edit arrives in
 * HandleUpdate, which overwrites one field and rebuilds the snippet strings. The page then
 * re-renders, and the RenderBlazor fragment reads the same fields, so the preview and the snippet
 * stay in step. The showcase examples use hard-coded values and never read the editable fields.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Globalization;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxMultiSplitter")]
public class MultiSplitterPage : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute on each preview wrapper div, so the live preview and both
    /// examples carry the same marker.
    /// </summary>
    private const string ScopeAttribute = "b-056yihg0a4";

    /// <summary>
    /// These defaults feed both the inspector's initial values and the first render. They are
    /// stored as raw text and passed on unchecked, for example "220px".
    /// </summary>
    private string _leftSize = "220px";
    private string _rightSize = "240px";
    private string _minSize = "160px";
    /// <summary>
    /// Comma-separated text that ParsePositions turns into numbers on every render: the default
    /// "25, 70" becomes { 25, 70 }.
    /// </summary>
    private string _positions = "25, 70";
    /// <summary>
    /// An empty value leaves the matching attribute out of the snippet, but the preview still
    /// receives the empty string as a parameter.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Horizontal is treated as the default, so UpdateSnippets writes no Orientation attribute for
    /// it.
    /// </summary>
    private StackOrientation _orientation = StackOrientation.Horizontal;

    /// <summary>
    /// Built once in OnInitialized. The item Values are snapshots of the fields at that moment and
    /// are not refreshed by HandleUpdate.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Derived output that only UpdateSnippets writes. Any code that changes a field must call
    /// UpdateSnippets afterwards, or the shown code falls behind the preview.
    /// </summary>
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Display text for the horizontal example. Trim drops the newline that opens the verbatim
    /// string. The sizes must be kept equal to the values in RenderHorizontal by hand.
    /// </summary>
    private readonly string _horizontalCode = @"
<SxMultiSplitter>
    <SxMultiSplitterPanel Size=""220px"">左侧</SxMultiSplitterPanel>
    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>
    <SxMultiSplitterPanel Size=""240px"">右侧</SxMultiSplitterPanel>
</SxMultiSplitter>".Trim();

    /// <summary>
    /// Display text for the vertical example, paired with RenderVertical in the same way.
    /// </summary>
    private readonly string _verticalCode = @"
<SxMultiSplitter Orientation=""StackOrientation.Vertical"">
    <SxMultiSplitterPanel Size=""120px"">上方</SxMultiSplitterPanel>
    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>
    <SxMultiSplitterPanel Size=""160px"">下方</SxMultiSplitterPanel>
</SxMultiSplitter>".Trim();

    /// <summary>
    /// The render tree is written by hand. Each sequence number must stay a fixed literal per call
    /// site, because Blazor uses them to diff frames between renders. Numbering restarts at 0
    /// inside each nested fragment because every fragment writes its own frame range.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxMultiSplitter (多栏分割)");
        __builder.AddComponentParameter(2, "Description", "支持多栏区域的自定义布局组合。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(0);
            sectionBuilder.AddComponentParameter(1, "Fill", true);
            sectionBuilder.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(3, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(0);
                boxBuilder.AddComponentParameter(1, "ComponentName", "SxMultiSplitter");
                // RenderShowcase and RenderBlazor are properties, so each render passes a new
                // delegate. That delegate reads the fields when it runs, so it always reflects the
                // current state.
                boxBuilder.AddComponentParameter(2, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // The snippet strings are passed as they stood after the last UpdateSnippets call.
                boxBuilder.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(6, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(7, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // Binding the callback to this page means the component re-renders after
                // HandleUpdate returns, which makes the edited values appear.
                boxBuilder.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Each item Id must match a case in HandleUpdate. "additionalAttributes" is read-only and
        // has no case, so it is never written back.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "分割布局配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "orientation", Label = "方向 (Orientation)", Type = SxPropertyInspector.PropertyType.Select, Value = _orientation.ToString(), Options = Enum.GetNames<StackOrientation>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "positions", Label = "分割位置 (Positions)", Type = SxPropertyInspector.PropertyType.String, Value = _positions, Hint = "Comma-separated percentages." },
                    new SxPropertyInspector.PropertyItem { Id = "leftSize", Label = "左侧尺寸 (Size)", Type = SxPropertyInspector.PropertyType.String, Value = _leftSize },
                    new SxPropertyInspector.PropertyItem { Id = "rightSize", Label = "右侧尺寸 (Size)", Type = SxPropertyInspector.PropertyType.String, Value = _rightSize },
                    new SxPropertyInspector.PropertyItem { Id = "minSize", Label = "最小尺寸 (MinSize)", Type = SxPropertyInspector.PropertyType.String, Value = _minSize },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.String, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." },
                }
            }
        };
        // Builds the snippet before the first render, so the code panel is not empty on load.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps the edited property Id to its field. An unknown Id changes nothing, but the snippet is
    /// still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Enum.Parse throws for text that is not a StackOrientation name. The Select options
            // come from Enum.GetNames, so choices made there always parse. A null value falls back
            // to Horizontal.
            case "orientation": _orientation = Enum.Parse<StackOrientation>(args.Value?.ToString() ?? "Horizontal"); break;
            // A null value is stored as an empty string, so later checks such as
            // IsNullOrWhiteSpace only ever see a string.
            case "positions": _positions = args.Value?.ToString() ?? ""; break;
            case "leftSize": _leftSize = args.Value?.ToString() ?? ""; break;
            case "rightSize": _rightSize = args.Value?.ToString() ?? ""; break;
            case "minSize": _minSize = args.Value?.ToString() ?? ""; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Builds each root attribute as a leading-space fragment, or as an empty string when the value
    /// is empty or at its default. The fragments are then joined directly after the tag name.
    /// </summary>
    private void UpdateSnippets()
    {
        // For example, Vertical yields ` Orientation="StackOrientation.Vertical"`.
        var orientationAttr = _orientation == StackOrientation.Horizontal ? "" : $" Orientation=\"StackOrientation.{_orientation}\"";
        // The doubled braces produce literal braces, so "25, 70" yields ` Positions="new double[]
        // { 25, 70 }"`. Text that is not whitespace but holds no entries, such as ",", still emits
        // the attribute with an empty array body.
        var positionsAttr = string.IsNullOrWhiteSpace(_positions) ? "" : $" Positions=\"new double[] {{ {ParsePositionsForSnippet()} }}\"";
        // Values are inserted exactly as typed, with no escaping.
        var idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        // Unlike the root attributes, both outer panels always carry Size and MinSize. An empty
        // leftSize therefore appears as Size="".
        _currentCode = $@"<SxMultiSplitter{orientationAttr}{positionsAttr}{idAttr}{classAttr}{styleAttr}{titleAttr}>
    <SxMultiSplitterPanel Size=""{_leftSize}"" MinSize=""{_minSize}"">左侧</SxMultiSplitterPanel>
    <SxMultiSplitterPanel>中间</SxMultiSplitterPanel>
    <SxMultiSplitterPanel Size=""{_rightSize}"" MinSize=""{_minSize}"">右侧</SxMultiSplitterPanel>
</SxMultiSplitter>";

        // Fixed placeholder texts that do not depend on any field.
        _htmlSnippet = "<!-- HTML preview not available for SxMultiSplitter -->";
        _configSnippet = "No additional config preview.";
    }

    /// <summary>
    /// The live preview mirrors the snippet but passes every value, including empty strings.
    /// Positions are parsed again on each render.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Interactive);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(0, "div");
            artboardBuilder.AddAttribute(1, "class", "sx-multi-splitter-preview");
            // A name with no value adds a bare attribute to the div.
            artboardBuilder.AddAttribute(2, ScopeAttribute);
            // The component shares the div's builder, so its sequence numbers continue from the
            // div's (3 to 10) instead of restarting.
            artboardBuilder.OpenComponent<SxMultiSplitter>(3);
            artboardBuilder.AddComponentParameter(4, "Orientation", _orientation);
            artboardBuilder.AddComponentParameter(5, "Positions", ParsePositions());
            artboardBuilder.AddComponentParameter(6, "Id", _id);
            artboardBuilder.AddComponentParameter(7, "Class", _class);
            artboardBuilder.AddComponentParameter(8, "Style", _style);
            artboardBuilder.AddComponentParameter(9, "Title", _title);
            artboardBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(splitterBuilder =>
            {
                // Only the two outer panels get Size and MinSize. The middle panel gets neither.
                splitterBuilder.OpenComponent<SxMultiSplitterPanel>(0);
                splitterBuilder.AddComponentParameter(1, "Size", _leftSize);
                splitterBuilder.AddComponentParameter(2, "MinSize", _minSize);
                splitterBuilder.AddComponentParameter(3, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
                splitterBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "左侧")));
                splitterBuilder.CloseComponent();

                splitterBuilder.OpenComponent<SxMultiSplitterPanel>(5);
                splitterBuilder.AddComponentParameter(6, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
                splitterBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "中间")));
                splitterBuilder.CloseComponent();

                splitterBuilder.OpenComponent<SxMultiSplitterPanel>(8);
                splitterBuilder.AddComponentParameter(9, "Size", _rightSize);
                splitterBuilder.AddComponentParameter(10, "MinSize", _minSize);
                splitterBuilder.AddComponentParameter(11, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
                splitterBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "右侧")));
                splitterBuilder.CloseComponent();
            }));
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Pairs each fixed example fragment with its display code inside a vertical stack.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Base);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            stackBuilder.AddComponentParameter(1, "Title", "水平布局");
            stackBuilder.AddComponentParameter(2, "Effect", RenderHorizontal);
            stackBuilder.AddComponentParameter(3, "Code", _horizontalCode);
            stackBuilder.AddComponentParameter(4, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(5);
            stackBuilder.AddComponentParameter(6, "Title", "垂直布局");
            stackBuilder.AddComponentParameter(7, "Effect", RenderVertical);
            stackBuilder.AddComponentParameter(8, "Code", _verticalCode);
            stackBuilder.AddComponentParameter(9, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses no Orientation or Positions, so the splitter's own defaults apply. The panel sizes
    /// match _horizontalCode.
    /// </summary>
    private RenderFragment RenderHorizontal => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-multi-splitter-preview");
        __builder.AddAttribute(2, ScopeAttribute);
        __builder.OpenComponent<SxMultiSplitter>(3);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(splitterBuilder =>
        {
            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(0);
            splitterBuilder.AddComponentParameter(1, "Size", "220px");
            splitterBuilder.AddComponentParameter(2, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
            splitterBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "左侧")));
            splitterBuilder.CloseComponent();

            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(4);
            splitterBuilder.AddComponentParameter(5, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
            splitterBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "中间")));
            splitterBuilder.CloseComponent();

            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(7);
            splitterBuilder.AddComponentParameter(8, "Size", "240px");
            splitterBuilder.AddComponentParameter(9, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
            splitterBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "右侧")));
            splitterBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Adds a vertical modifier class to the wrapper and reuses the left and right panel classes
    /// for the top and bottom panels.
    /// </summary>
    private RenderFragment RenderVertical => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-multi-splitter-preview sx-multi-splitter-preview--vertical");
        __builder.AddAttribute(2, ScopeAttribute);
        __builder.OpenComponent<SxMultiSplitter>(3);
        __builder.AddComponentParameter(4, "Orientation", StackOrientation.Vertical);
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(splitterBuilder =>
        {
            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(0);
            splitterBuilder.AddComponentParameter(1, "Size", "120px");
            splitterBuilder.AddComponentParameter(2, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--left");
            splitterBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "上方")));
            splitterBuilder.CloseComponent();

            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(4);
            splitterBuilder.AddComponentParameter(5, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--center");
            splitterBuilder.AddAttribute(6, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "中间")));
            splitterBuilder.CloseComponent();

            splitterBuilder.OpenComponent<SxMultiSplitterPanel>(7);
            splitterBuilder.AddComponentParameter(8, "Size", "160px");
            splitterBuilder.AddComponentParameter(9, "Class", "sx-multi-splitter-panel-demo sx-multi-splitter-panel--right");
            splitterBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(panel => panel.AddMarkupContent(0, "下方")));
            splitterBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Splits on commas, trims each entry and drops empty ones, then parses each entry. An entry
    /// that fails to parse becomes 0, so "25, x, 70" gives { 25, 0, 70 }. double.TryParse uses the
    /// current culture, so the accepted decimal separator depends on it.
    /// </summary>
    private double[] ParsePositions()
    {
        if (string.IsNullOrWhiteSpace(_positions))
        {
            return Array.Empty<double>();
        }

        return _positions
            .Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
            .Select(value => double.TryParse(value, out var v) ? v : 0)
            .ToArray();
    }

    private string ParsePositionsForSnippet()
    {
        // Parses through the same path as the preview, so the snippet shows exactly the numbers
        // the splitter receives.
        var values = ParsePositions();
        // Invariant formatting keeps every digit and always uses a dot: 25 becomes "25" and
        // 33.33 stays "33.33".
        return values.Length == 0 ? "" : string.Join(", ", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
    }
}

/*
 * Renders the demo page for the sankey chart: a header, then a playground that hosts three fixed
 * scenario examples, a resizable live preview and a property inspector. Five fields hold the
 * inspector's values. When the inspector reports a change, HandleUpdate writes the matching field
 * and calls UpdateSnippets, which rebuilds the usage snippet the playground displays.
 * OnInitialized must run before the first render, because it builds the inspector groups from the
 * field defaults and fills the snippet fields that BuildRenderTree passes down. The preview
 * fragment reads the same fields on every render, so an edit reaches the live chart as well as the
 * snippet.
 */
#pragma warning disable BL0005
using BrinoRex.Blazor.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Net.Http;
using System.IO;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route takes no parameters, so all page state lives in the fields below and starts from their
/// defaults whenever the component is created.
/// </summary>
[Route("/components/SxSankeyChart")]
public class SankeyChartPage : ComponentBase
{
    /// <summary>
    /// An empty string means "not set" wherever these strings are read: UpdateSnippets leaves the
    /// attribute out, and the preview passes null for Id, Class and Title.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Starts false, so the snippet has no Disabled attribute until the inspector switches it on.
    /// </summary>
    private bool _disabled = false;

    /// <summary>
    /// OnInitialized replaces this list; the empty list only exists until that call.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Nothing on this page reassigns it, so the playground always labels CurrentCode as razor.
    /// </summary>
    private string _codeLang = "razor";
    /// <summary>
    /// These three are written only by UpdateSnippets and read by BuildRenderTree on each render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The sample code strings are display text shown beside their matching effect fragment and are
    /// never run; the doubled quotes inside them are verbatim-string escapes for a single quote.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxSankeyChart />

// 默认显示示例桑基图数据";

    private readonly string _blazorEnergyCode = @"<SxSankeyChart Options=""@energyOptions"" />

@code {
    private object energyOptions = new {
        series = new[] { new {
            type = ""sankey"",
            emphasis = new { focus = ""adjacency"" },
            data = new[] {
                new { name = ""Coal"" },
                new { name = ""Gas"" },
                new { name = ""Oil"" },
                new { name = ""Power Plant"" },
                new { name = ""Industry"" },
                new { name = ""Transport"" }
            },
            links = new[] {
                new { source = ""Coal"", target = ""Power Plant"", value = 25 },
                new { source = ""Gas"", target = ""Power Plant"", value = 20 },
                new { source = ""Oil"", target = ""Transport"", value = 30 },
                new { source = ""Power Plant"", target = ""Industry"", value = 35 }
            }
        } }
    };
}";

    /// <summary>
    /// The literal starts with a line break right after the opening quote, so the displayed code
    /// begins with an empty line.
    /// </summary>
    private readonly string _blazorVerticalCode = @"
<!-- 垂直桑基图 - 使用 orient = ""vertical"" -->
<SxSankeyChart Options=""@verticalOptions"" ChartTitle=""垂直桑基图"" />

@code {
    private object verticalOptions = new {
        series = new[] { new {
            type = ""sankey"",
            orient = ""vertical"",
            emphasis = new { focus = ""adjacency"" },
            data = new[] {
                new { name = ""访问"" },
                new { name = ""浏览"" },
                new { name = ""加购"" },
                new { name = ""下单"" },
                new { name = ""支付"" }
            },
            links = new[] {
                new { source = ""访问"", target = ""浏览"", value = 100 },
                new { source = ""浏览"", target = ""加购"", value = 60 },
                new { source = ""加购"", target = ""下单"", value = 40 },
                new { source = ""下单"", target = ""支付"", value = 30 }
            },
            lineStyle = new { color = ""gradient"", curveness = 0.5 }
        } }
    };
}";

    /// <summary>
    /// The sequence numbers passed to the builder let Blazor's diff match frames between renders;
    /// keep them in increasing order and unchanged when editing this tree.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxSankeyChart 桑基图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的桑基图组件，用于展示流量或能量的流动关系。桑基图常用于能源分析、用户行为流等场景。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");

        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", BrinoRex.Blazor.Components.ControlSize.Medium);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", BrinoRex.Blazor.Components.ControlSize.Medium);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) =>
            {
                // The showcase and preview arguments read the fragment properties, so each render
                // hands the playground a new delegate that captures the current field values.
                __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxSankeyChart");
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These string arguments are read at render time, so they always reflect the most
                // recent UpdateSnippets call.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver. After HandleUpdate
                // returns, Blazor re-renders the page, and the re-render pushes the new snippet
                // and the new preview down to the playground.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>((object)this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render and builds one inspector group with the five editable
    /// properties.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                }
            }
        };
        // Fills the snippet fields before the first render, so the playground first shows
        // "<SxSankeyChart />".
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector change onto one field by its property Id, then regenerates the snippet.
    /// Ids that match no case change nothing.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes an empty string, which the rest of the page treats as unset.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a real bool is accepted. Any other value, such as the string "true", leaves
            // _disabled as it was.
            case "disabled": if (args.Value is bool boolVal) _disabled = boolVal; break;
        }
        // Runs even for an unrecognized Id; in that case it produces the same snippet again.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: a resizable artboard holding one chart whose parameters follow the inspector
    /// fields.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxArtboard>(23);
        // The artboard starts at 600 by 320 and cannot shrink below 50 in either direction; the
        // sizes are passed as doubles.
        __builder.AddComponentParameter(24, "DefaultWidth", 600d);
        __builder.AddComponentParameter(25, "DefaultHeight", 320d);
        __builder.AddComponentParameter(26, "MinWidth", 50d);
        __builder.AddComponentParameter(27, "MinHeight", 50d);
        __builder.AddComponentParameter(28, "ContentMode", BrinoRex.Blazor.Components.ArtboardContentMode.Auto);
        __builder.AddAttribute(29, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<BrinoRex.Blazor.Components.SxSankeyChart>(30);
            // Empty strings become null, so the chart receives no value rather than an empty one;
            // Class and Title follow the same rule.
            __builder2.AddComponentParameter(31, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddComponentParameter(32, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // A fixed style makes the chart fill the artboard. The inspector's Style value appears
            // only in the generated snippet.
            __builder2.AddComponentParameter(33, "Style", "width: 100%; height: 100%;");
            __builder2.AddComponentParameter(34, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddComponentParameter(35, "Disabled", _disabled);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the three scenario groups vertically with extra-large gaps. Each group pairs a live
    /// effect fragment with its display code string.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxStack>(36);
        __builder.AddComponentParameter(37, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        __builder.AddComponentParameter(38, "Gap", BrinoRex.Blazor.Components.ControlSize.XLarge);
        __builder.AddAttribute(39, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) =>
        {
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(40);
            __builder2.AddComponentParameter(41, "Title", "基础桑基图");
            __builder2.AddComponentParameter(42, "Effect", RenderBasicEffect);
            __builder2.AddComponentParameter(43, "Code", _blazorBasicCode);
            __builder2.AddComponentParameter(44, "Language", "razor");
            __builder2.CloseComponent();
            // Whitespace markup between groups; it has no effect on layout logic.
            __builder2.AddMarkupContent(45, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(46);
            __builder2.AddComponentParameter(47, "Title", "能源流向图");
            __builder2.AddComponentParameter(48, "Effect", RenderEnergyEffect);
            __builder2.AddComponentParameter(49, "Code", _blazorEnergyCode);
            __builder2.AddComponentParameter(50, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(51, "\n            ");
            __builder2.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(52);
            __builder2.AddComponentParameter(53, "Title", "垂直桑基图");
            __builder2.AddComponentParameter(54, "Effect", RenderVerticalEffect);
            __builder2.AddComponentParameter(55, "Code", _blazorVerticalCode);
            __builder2.AddComponentParameter(56, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Basic scenario: the chart gets no parameters, so it shows whatever it renders by default.
    /// The wrapper div only sets its height to 300px and its width to full.
    /// </summary>
    private RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(57, "div");
        __builder.AddAttribute(58, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSankeyChart>(59);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderEnergyEffect => __builder =>
    {
        // The options object is rebuilt each time this fragment runs. Every link names its source
        // and target by a node name from data, and the values balance at the hub: Power Plant
        // receives 25 + 20 + 15 = 60 and sends 35 + 25 = 60.
        object energyOptions = new
        {
            tooltip = new { trigger = "item", triggerOn = "mousemove" },
            series = new[] { new
            {
                type = "sankey",
                emphasis = new { focus = "adjacency" },
                nodeAlign = "left",
                data = new object[]
               {
                new { name = "Coal" },
                new { name = "Natural Gas" },
                new { name = "Oil" },
                new { name = "Nuclear" },
                new { name = "Power Plant" },
                new { name = "Industry" },
                new { name = "Transport" },
                new { name = "Residential" }
            },
                links = new object[]
               {
                new { source = "Coal", target = "Power Plant", value = 25 },
                new { source = "Natural Gas", target = "Power Plant", value = 20 },
                new { source = "Nuclear", target = "Power Plant", value = 15 },
                new { source = "Oil", target = "Transport", value = 30 },
                new { source = "Power Plant", target = "Industry", value = 35 },
                new { source = "Power Plant", target = "Residential", value = 25 },
                new { source = "Natural Gas", target = "Residential", value = 10 }
            },
                lineStyle = new { color = "gradient", curveness = 0.5 }
            } }
        };
        // The taller 400px wrapper leaves room for the eight nodes of this scenario.
        __builder.OpenElement(60, "div");
        __builder.AddAttribute(61, "style", "height: 400px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSankeyChart>(62);
        __builder.AddComponentParameter(63, "Options", energyOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderVerticalEffect => __builder =>
    {
        // Same structure as the energy options, with orient set to vertical. The values shrink
        // along the chain, 100 to 60 to 40 to 30, so each band is narrower than the one before it.
        object verticalOptions = new
        {
            tooltip = new { trigger = "item", triggerOn = "mousemove" },
            series = new object[] { new
            {
                type = "sankey",
                orient = "vertical",
                emphasis = new { focus = "adjacency" },
                data = new object[]
               {
                new { name = "访问" },
                new { name = "浏览" },
                new { name = "加购" },
                new { name = "下单" },
                new { name = "支付" }
            },
                links = new object[]
               {
                new { source = "访问", target = "浏览", value = 100 },
                new { source = "浏览", target = "加购", value = 60 },
                new { source = "加购", target = "下单", value = 40 },
                new { source = "下单", target = "支付", value = 30 }
            },
                lineStyle = new { color = "gradient", curveness = 0.5 }
            } }
        };
        // The 450px wrapper suits the vertical layout, and ChartTitle is passed here in addition
        // to Options.
        __builder.OpenElement(64, "div");
        __builder.AddAttribute(65, "style", "height: 450px; width: 100%;");
        __builder.OpenComponent<BrinoRex.Blazor.Components.SxSankeyChart>(66);
        __builder.AddComponentParameter(67, "Options", verticalOptions);
        __builder.AddComponentParameter(68, "ChartTitle", "垂直桑基图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the three snippet strings from the current fields. Called from OnInitialized and
    /// after every inspector update.
    /// </summary>
    private void UpdateSnippets()
    {
        // The HTML and config previews are fixed texts that do not depend on any field.
        _htmlSnippet = "<!-- WebComponent 暂不支持 -->";
        _configSnippet = "{}";
        // Attributes are added in a fixed order (Id, Class, Style, Title, Disabled), and only when
        // set. Field values are inserted as they are, inside double quotes.
        var attrs = new List<string>();
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");
        // For example, _id "c1" with _disabled true gives <SxSankeyChart Id="c1" Disabled="true"
        // />. With nothing set, the result is the bare self-closing tag.
        _currentCode = attrs.Count > 0 ? $"<SxSankeyChart {string.Join(" ", attrs)} />" : "<SxSankeyChart />";
    }
}

/*
 * Renders a showcase page for the SxChart component through hand-built render trees: a header,
 * then a playground that holds a resizable live preview, a property inspector, a generated markup
 * snippet and four fixed sample charts. The private fields are the shared state. OnInitialized
 * seeds the inspector groups from them, HandleUpdate writes an edited value back into them, and
 * UpdateSnippets rebuilds the snippet strings from them. BuildRenderTree and the preview fragment
 * read the same fields, so after an edit the preview and the snippet show the same values.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxChart")]
public class ChartPage : ComponentBase
{
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Starting chart configuration. It holds seven categories on a category x-axis and seven
    /// values in one bar series, and it seeds both the inspector field and the first preview.
    /// </summary>
    private string _optionJson = "{\"xAxis\":{\"type\":\"category\",\"data\":[\"Mon\",\"Tue\",\"Wed\",\"Thu\",\"Fri\",\"Sat\",\"Sun\"]},\"yAxis\":{\"type\":\"value\"},\"series\":[{\"data\":[120,200,150,80,70,110,130],\"type\":\"bar\"}]}";
    private bool _disabled;

    /// <summary>
    /// Replaced as a whole in OnInitialized. The items in it carry only the starting values; edits
    /// reach the fields through HandleUpdate, not through this list.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    private string _configSnippet = "";
    private string _currentCode = "";

    /// <summary>
    /// The sample code strings are verbatim literals, so each doubled quote prints as one quote.
    /// The quadrupled quotes therefore show up as doubled quotes, which keeps the displayed snippet
    /// valid C# verbatim-string syntax.
    /// </summary>
    private readonly string _blazorBarCode = @"<SxChart OptionJson=""@barOption"" />

@code {
    private string barOption = @""{
        """"tooltip"""": { """"trigger"""": """"axis"""" },
        """"xAxis"""": { """"type"""": """"category"""", """"data"""": [""""周一"""",""""周二"""",""""周三"""",""""周四"""",""""周五""""] },
        """"yAxis"""": { """"type"""": """"value"""" },
        """"series"""": [{ """"type"""": """"bar"""", """"data"""": [120,200,150,80,70] }]
    }"";
}";

    private readonly string _blazorLineCode = @"<SxChart OptionJson=""@lineOption"" />

@code {
    private string lineOption = @""{
        """"tooltip"""": { """"trigger"""": """"axis"""" },
        """"xAxis"""": { """"type"""": """"category"""", """"data"""": [""""1月"""",""""2月"""",""""3月"""",""""4月"""",""""5月"""",""""6月""""] },
        """"yAxis"""": { """"type"""": """"value"""" },
        """"series"""": [{ """"type"""": """"line"""", """"smooth"""": true, """"data"""": [820,932,901,934,1290,1330] }]
    }"";
}";

    private readonly string _blazorPieCode = @"<SxChart OptionJson=""@pieOption"" />

@code {
    private string pieOption = @""{
        """"tooltip"""": { """"trigger"""": """"item"""" },
        """"legend"""": { """"orient"""": """"vertical"""", """"left"""": """"left"""" },
        """"series"""": [{
            """"type"""": """"pie"""",
            """"radius"""": """"50%"""",
            """"data"""": [
                { """"value"""": 1048, """"name"""": """"搜索引擎"""" },
                { """"value"""": 735, """"name"""": """"直接访问"""" },
                { """"value"""": 580, """"name"""": """"邮件营销"""" },
                { """"value"""": 484, """"name"""": """"联盟广告"""" }
            ]
        }]
    }"";
}";

    private readonly string _blazorMixedCode = @"<SxChart OptionJson=""@mixedOption"" />

@code {
    private string mixedOption = @""{
        """"tooltip"""": { """"trigger"""": """"axis"""" },
        """"legend"""": { """"data"""": [""""销量"""",""""增长率""""] },
        """"xAxis"""": { """"type"""": """"category"""", """"data"""": [""""Q1"""",""""Q2"""",""""Q3"""",""""Q4""""] },
        """"yAxis"""": [
            { """"type"""": """"value"""", """"name"""": """"销量"""" },
            { """"type"""": """"value"""", """"name"""": """"增长率"""", """"axisLabel"""": { """"formatter"""": """"{value}%"""" } }
        ],
        """"series"""": [
            { """"name"""": """"销量"""", """"type"""": """"bar"""", """"data"""": [320,332,301,334] },
            { """"name"""": """"增长率"""", """"type"""": """"line"""", """"yAxisIndex"""": 1, """"data"""": [10,15,-5,12] }
        ]
    }"";
}";

    /// <summary>
    /// Sequence numbers are fixed per call site, as the render tree diff needs. Each nested
    /// RenderFragment gets its own builder, so the numbering inside it may overlap the outer
    /// numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxChart 基础图表");
        builder.AddComponentParameter(2, "Description", "集成 Apache ECharts，支持丰富的图表类型。通过传递 OptionJson 直接控制图表展现，适用于需要完全自定义配置的场景。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxChart");
                // Showcase and BlazorPreview are properties that return fresh lambdas. The fields
                // are read when the playground renders them, not when this parameter is set.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(16, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(17, "CurrentCode", _currentCode);
                box.AddComponentParameter(18, "CodeLanguage", _codeLang);
                box.AddComponentParameter(19, "InspectorGroups", _inspectorGroups);
                // An EventCallback created with this page as receiver makes Blazor re-render the
                // page after HandleUpdate returns. That is why the preview and snippet refresh
                // without an explicit StateHasChanged.
                box.AddComponentParameter(20, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first BuildRenderTree, so the inspector and snippets already hold values on
    /// the first render.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "图表配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "optionJson", Label = "OptionJson", Type = SxPropertyInspector.PropertyType.Multiline, Value = _optionJson, Hint = "ECharts 配置 JSON" },
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                }
            }
        };

        // Without this call the code panel would stay empty until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Unknown ids fall through the switch with no change, and the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value becomes "{}", an empty option object, so the chart never receives a
            // null JSON string from here.
            case "optionJson": _optionJson = args.Value?.ToString() ?? "{}"; break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a real boolean true turns this on; a string "true" or null gives false.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Preview shown inside a resizable artboard that starts at 600 by 320 and cannot shrink below
    /// 50 in either direction.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "DefaultWidth", 600d);
        builder.AddComponentParameter(2, "DefaultHeight", 320d);
        builder.AddComponentParameter(3, "MinWidth", 50d);
        builder.AddComponentParameter(4, "MinHeight", 50d);
        builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Center);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxChart>(7);
            artboard.AddComponentParameter(8, "OptionJson", _optionJson);
            // Empty text becomes null, so SxChart receives no value instead of an empty attribute.
            artboard.AddComponentParameter(9, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(10, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The preview always fills the artboard with this fixed style. The inspector's Style
            // value shows up only in the generated snippet.
            artboard.AddComponentParameter(11, "Style", "width: 100%; height: 100%;");
            artboard.AddComponentParameter(12, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(13, "Disabled", _disabled);
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each scenario pairs a rendered effect with its sample code string, and all are stacked
    /// vertically with a large gap.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Lg);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            // Each RenderScenario call uses five sequence numbers, from start to start + 4.
            // Stepping the start by 6 (4, 10, 16, 22) keeps the ranges from colliding; for
            // example, 4 uses 4 through 8, and the next call starts at 10.
            RenderScenario(stack, 4, "柱状图示例", RenderBarEffect, _blazorBarCode);
            RenderScenario(stack, 10, "折线图示例", RenderLineEffect, _blazorLineCode);
            RenderScenario(stack, 16, "饼图示例", RenderPieEffect, _blazorPieCode);
            RenderScenario(stack, 22, "混合图表", RenderMixedEffect, _blazorMixedCode);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Callers must leave at least five free sequence numbers after sequence.
    /// </summary>
    private static void RenderScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// The wrapping div gives the chart a definite 300px height and full width to size itself
    /// against. The fixed sequence numbers are safe because each effect fragment uses its own
    /// builder.
    /// </summary>
    private static void RenderChartBox(RenderTreeBuilder builder, string option)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
        builder.OpenComponent<SxChart>(2);
        builder.AddComponentParameter(3, "OptionJson", option);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private RenderFragment RenderBarEffect => builder =>
    {
        // The raw string literal keeps the JSON quotes unescaped. The chart receives this option
        // JSON as-is.
        const string barOption = """{"tooltip":{"trigger":"axis"},"xAxis":{"type":"category","data":["周一","周二","周三","周四","周五"]},"yAxis":{"type":"value"},"series":[{"type":"bar","data":[120,200,150,80,70],"itemStyle":{"color":"#5470c6"}}]}""";
        RenderChartBox(builder, barOption);
    };

    private RenderFragment RenderLineEffect => builder =>
    {
        const string lineOption = """{"tooltip":{"trigger":"axis"},"xAxis":{"type":"category","data":["1月","2月","3月","4月","5月","6月"]},"yAxis":{"type":"value"},"series":[{"type":"line","smooth":true,"data":[820,932,901,934,1290,1330],"areaStyle":{"opacity":0.3}}]}""";
        RenderChartBox(builder, lineOption);
    };

    private RenderFragment RenderPieEffect => builder =>
    {
        const string pieOption = """{"tooltip":{"trigger":"item"},"legend":{"orient":"vertical","left":"left"},"series":[{"type":"pie","radius":"50%","data":[{"value":1048,"name":"搜索引擎"},{"value":735,"name":"直接访问"},{"value":580,"name":"邮件营销"},{"value":484,"name":"联盟广告"}]}]}""";
        RenderChartBox(builder, pieOption);
    };

    private RenderFragment RenderMixedEffect => builder =>
    {
        // The second series sets yAxisIndex 1, so the line is plotted against the second y-axis,
        // whose labels carry a percent sign. The bars use the first y-axis.
        const string mixedOption = """{"tooltip":{"trigger":"axis"},"legend":{"data":["销量","增长率"]},"xAxis":{"type":"category","data":["Q1","Q2","Q3","Q4"]},"yAxis":[{"type":"value","name":"销量"},{"type":"value","name":"增长率","axisLabel":{"formatter":"{value}%"}}],"series":[{"name":"销量","type":"bar","data":[320,332,301,334]},{"name":"增长率","type":"line","yAxisIndex":1,"data":[10,15,-5,12]}]}""";
        RenderChartBox(builder, mixedOption);
    };

    /// <summary>
    /// Derives both code panels from the current fields. It must run after every field change, or
    /// the snippets fall behind the preview.
    /// </summary>
    private void UpdateSnippets()
    {
        // The config panel shows the raw JSON unchanged.
        _configSnippet = _optionJson;

        var parts = new List<string>();
        // Double quotes inside the JSON are turned into &quot; so the attribute value does not end
        // at the first inner quote. For example, {"a":1} becomes OptionJson="{&quot;a&quot;:1}".
        // OptionJson is always emitted, even when it holds "{}".
        parts.Add($"OptionJson=\"{_optionJson.Replace("\"", "&quot;")}\"");
        // The other values are inserted without escaping and only when non-empty. Disabled appears
        // only when true, so the default state gives a minimal tag.
        if (!string.IsNullOrEmpty(_id)) parts.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) parts.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) parts.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) parts.Add($"Title=\"{_title}\"");
        if (_disabled) parts.Add("Disabled=\"true\"");

        // Attributes keep a fixed order joined by single spaces. With only the JSON set, for
        // example, the result is <SxChart OptionJson="..." />.
        _currentCode = $"<SxChart {string.Join(" ", parts)} />";
    }
}

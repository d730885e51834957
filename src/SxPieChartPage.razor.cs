/*
 * Renders the documentation page for the pie chart: a header section, then a playground section
 * that hosts a live chart, two fixed example charts, generated code snippets and a property
 * inspector. The private fields hold the live chart's settings and are read on every render.
 * OnInitialized seeds the inspector groups from those fields and builds the first snippets. Each
 * inspector edit reaches HandleUpdate, which writes one field and rebuilds the snippets, so the
 * next render shows the new chart and code together.
 */
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPieChart")]
public class SxPieChartPage : ComponentBase
{
    /// <summary>
    /// The starting values match the three-category example, so the live chart and that example
    /// look the same until the user edits them.
    /// </summary>
    private List<double> _data = new() { 40, 30, 30 };
    private List<string> _labels = new() { "A", "B", "C" };
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Trim removes the leading newline, so the displayed code starts directly with the tag.
    /// </summary>
    private readonly string _defaultCode = "\n<SxPieChart Data=\"@new double[] { 60, 40 }\" Labels=\"@new[] { \"A\", \"B\" }\" />".Trim();
    private readonly string _threeCode = "\n<SxPieChart Data=\"@new double[] { 40, 30, 30 }\" Labels=\"@new[] { \"A\", \"B\", \"C\" }\" />".Trim();
    /// <summary>
    /// These static arrays are shared by every instance of the page and are passed unchanged to the
    /// two example charts, so they must not be modified.
    /// </summary>
    private static readonly double[] _defaultData = new double[] { 60, 40 };
    private static readonly string[] _defaultLabels = new string[] { "A", "B" };
    private static readonly double[] _threeData = new double[] { 40, 30, 30 };
    private static readonly string[] _threeLabels = new string[] { "A", "B", "C" };

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Each builder lambda numbers its own frames from 0. The numbers only have to stay fixed
        // in source order for render diffing, which is why this second top-level component
        // continues at 4.
        __builder.OpenComponent<SxSection>(0);
        __builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        __builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(headerSection =>
        {
            headerSection.OpenComponent<SxPageBox>(0);
            headerSection.AddComponentParameter(1, "PaddingSize", ControlSize.Medium);
            headerSection.AddComponentParameter(2, "ChildContent", (RenderFragment)(headerBox =>
            {
                headerBox.OpenComponent<SxTypography>(0);
                headerBox.AddComponentParameter(1, "Variant", TypographyVariant.Title);
                headerBox.AddComponentParameter(2, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "SxPieChart 饼图")));
                headerBox.CloseComponent();
                headerBox.OpenComponent<SxTypography>(3);
                headerBox.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                headerBox.AddComponentParameter(5, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, "用于展示分类占比。")));
                headerBox.CloseComponent();
            }));
            headerSection.CloseComponent();
        }));
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(playgroundSection =>
        {
            playgroundSection.OpenComponent<SxPageBox>(0);
            playgroundSection.AddComponentParameter(1, "Fill", true);
            playgroundSection.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            playgroundSection.AddComponentParameter(3, "EnableSafeArea", false);
            playgroundSection.AddComponentParameter(4, "ChildContent", (RenderFragment)(playgroundBox =>
            {
                playgroundBox.OpenComponent<SxComponentPlayground>(0);
                playgroundBox.AddComponentParameter(1, "ComponentName", "SxPieChart");
                playgroundBox.AddComponentParameter(2, "Showcase", RenderShowcase);
                playgroundBox.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // These strings are read at render time, so changes made by UpdateSnippets appear
                // only after the page renders again.
                playgroundBox.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                playgroundBox.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                playgroundBox.AddComponentParameter(6, "CurrentCode", _currentCode);
                playgroundBox.AddComponentParameter(7, "CodeLanguage", _codeLang);
                playgroundBox.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                playgroundBox.AddComponentParameter(9, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                playgroundBox.CloseComponent();
            }));
            playgroundSection.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "sx-piechart-preview");
        __builder.OpenComponent<SxPieChart>(2);
        // ToArray hands the chart a fresh snapshot on every render, so later changes to the lists
        // do not reach an already-rendered chart.
        __builder.AddComponentParameter(3, "Data", _data.ToArray());
        __builder.AddComponentParameter(4, "Labels", _labels.ToArray());
        __builder.AddComponentParameter(5, "Id", _id);
        __builder.AddComponentParameter(6, "Class", _class);
        __builder.AddComponentParameter(7, "Style", _style);
        __builder.AddComponentParameter(8, "Title", _title);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "默认分布");
            stack.AddComponentParameter(2, "Effect", RenderDefault);
            stack.AddComponentParameter(3, "Code", _defaultCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "三分类");
            stack.AddComponentParameter(7, "Effect", RenderThree);
            stack.AddComponentParameter(8, "Code", _threeCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxPieChart>(0);
        __builder.AddComponentParameter(1, "Data", _defaultData);
        __builder.AddComponentParameter(2, "Labels", _defaultLabels);
        __builder.CloseComponent();
    };

    private RenderFragment RenderThree => __builder =>
    {
        __builder.OpenComponent<SxPieChart>(0);
        __builder.AddComponentParameter(1, "Data", _threeData);
        __builder.AddComponentParameter(2, "Labels", _threeLabels);
        __builder.CloseComponent();
    };

    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "数据配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem
                    {
                        // Numbers are shown as a list of strings, for example 40 becomes "40", and
                        // are parsed back into numbers in ParseNumberList.
                        Id = "data", Label = "数据 (Data)",
                        Type = SxPropertyInspector.PropertyType.TextList,
                        Value = _data.Select(v => v.ToString()).ToList(),
                        Hint = "用逗号分隔数值"
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "labels", Label = "标签 (Labels)",
                        Type = SxPropertyInspector.PropertyType.TextList,
                        Value = _labels
                    }
                }
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = SxPropertyInspector.PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint = "Inspector does not support dictionary editing." }
                }
            }
        };
        // The snippets must be built before the first render, or the playground would receive the
        // empty initial strings.
        UpdateSnippets();
    }

    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids with no case, such as the read-only additionalAttributes, leave every field
        // unchanged but still rebuild the snippets.
        switch (args.Id)
        {
            case "data":
                // Values that cannot be parsed become 0 rather than being dropped, so the number
                // of slices stays the same.
                _data = ParseNumberList(args.Value); break;
            case "labels":
                // A null value becomes an empty list. The Labels attribute is then left out of the
                // generated code.
                _labels = (List<string>)(args.Value ?? new List<string>()); break;
            case "id":
                // A null value becomes an empty string, and UpdateSnippets then leaves the
                // attribute out of the code.
                _id = args.Value?.ToString() ?? ""; break;
            case "class":
                _class = args.Value?.ToString() ?? ""; break;
            case "style":
                _style = args.Value?.ToString() ?? ""; break;
            case "title":
                _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// Accepts either a list of strings from the inspector or one comma-separated string. Any other
    /// input type, including null, gives an empty list.
    /// </summary>
    private List<double> ParseNumberList(object value)
    {
        if (value is List<string> strings)
        {
            // Each entry is parsed on its own, for example ["40", "x", "30"] gives [40, 0, 30].
            return strings.Select(v => double.TryParse(v, out var n) ? n : 0).ToList();
        }
        if (value is string s)
        {
            // Empty pieces are removed and spaces are trimmed before parsing, for example "40,
            // 30,,30" gives [40, 30, 30].
            return s.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(v => double.TryParse(v, out var n) ? n : 0).ToList();
        }
        // An empty list renders a chart with no data and leaves the Data attribute out of the
        // snippet.
        return new List<double>();
    }

    private void UpdateSnippets()
    {
        // Doubled braces print literal braces, for example [40, 30, 30] gives ` Data="@new
        // double[] { 40, 30, 30 }"`.
        string dataAttr = _data.Count > 0 ? $" Data=\"@new double[] {{ {string.Join(", ", _data)} }}\"" : "";
        // Joining with a quote, comma, space and quote puts each label in its own quotes, for
        // example A, B, C gives `{ "A", "B", "C" }`.
        string labelsAttr = _labels.Count > 0 ? $" Labels=\"@new[] {{ \"{string.Join("\", \"", _labels)}\" }}\"" : "";
        // Empty base properties are left out, so the code lists only the settings the user
        // actually changed.
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // With the starting values and no base properties, this produces the three-category
        // markup: the Data and Labels attributes inside a self-closing SxPieChart tag.
        _currentCode = $"<SxPieChart{dataAttr}{labelsAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
        // The HTML and config previews are fixed text and are reset to the same values on every
        // update.
        _htmlSnippet = "<!-- HTML preview not available for SxPieChart -->";
        _configSnippet = "No additional config preview.";
    }
}

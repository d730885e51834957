/*
 * Builds its page layout by hand in C#, without Razor markup: a header, then a playground that
 * receives a live preview, a showcase of three scenarios, generated markup and a property
 * inspector. Five fields hold the editable preview properties. OnInitialized seeds the inspector
 * from them, and HandleUpdate writes edits back into them; both end with UpdateSnippets, so the
 * generated markup matches the fields. RenderBlazor reads the same fields on every render, so the
 * preview and the code stay in step. The scenario fragments rebuild their chart options on each
 * render, and the large dataset uses a fixed seed so it draws the same lines each time.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// SxParallelChart 平行坐标图文档页面。
/// </summary>
[Route("/components/SxParallelChart")]
public class ParallelChartPage : ComponentBase
{
    #region State

    /// <summary>
    /// These five fields are the single source for the preview properties. An empty string means
    /// unset: the preview gets null for it, and the generated markup leaves it out.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private bool _disabled = false;

    /// <summary>
    /// Built once in OnInitialized with item values copied from the fields at that moment;
    /// HandleUpdate changes only the fields, never these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    // IDE 状态
    private string _codeLang = "razor";
    /// <summary>
    /// UpdateSnippets always sets this to "{}".
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Holds the markup produced by UpdateSnippets for the current field values.
    /// </summary>
    private string _currentCode = "";

    #endregion

    #region Code Snippets

    /// <summary>
    /// Verbatim strings shown to readers as code, never executed; doubled quotes are escapes for a
    /// single quote.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxParallelChart />

// 默认显示示例平行坐标图数据";

    /// <summary>
    /// A shorter form of the options built in RenderProductEffect: three data rows instead of five,
    /// no tooltip, and axis names without units.
    /// </summary>
    private readonly string _blazorProductCode = @"<SxParallelChart Options=""@productOptions"" />

@code {
    private object productOptions = new {
        parallelAxis = new[] {
            new { dim = 0, name = ""Price"" },
            new { dim = 1, name = ""Weight"" },
            new { dim = 2, name = ""Performance"" },
            new { dim = 3, name = ""Battery"" },
            new { dim = 4, name = ""Rating"" }
        },
        series = new[] { new {
            type = ""parallel"",
            lineStyle = new { width = 2 },
            data = new[] {
                new[] { 999, 150, 85, 4000, 4.5 },
                new[] { 1299, 180, 92, 5000, 4.8 },
                new[] { 799, 130, 78, 3500, 4.2 }
            }
        } }
    };
}";

    private readonly string _blazorLargeDataCode = @"
<!-- 大数据量平行坐标图 - 使用 visualMap 映射颜色 -->
<SxParallelChart Options=""@largeDataOptions"" ChartTitle=""大数据量平行坐标"" />

@code {
    private object largeDataOptions = new {
        visualMap = new {
            min = 0, max = 100,
            dimension = 4,  // 按第5个维度映射颜色
            inRange = new { color = new[] { ""#50a3ba"", ""#eac736"", ""#d94e5d"" } }
        },
        parallelAxis = new[] {
            new { dim = 0, name = ""CPU"" },
            new { dim = 1, name = ""内存"" },
            new { dim = 2, name = ""磁盘"" },
            new { dim = 3, name = ""网络"" },
            new { dim = 4, name = ""得分"" }
        },
        series = new[] { new {
            type = ""parallel"",
            lineStyle = new { width = 1, opacity = 0.5 },
            data = GenerateLargeData()
        } }
    };
}";

    #endregion

    /// <summary>
    /// 页面布局。
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are literal constants so Blazor's diff can match frames between
        // renders; keep each one fixed to its call site when editing.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxParallelChart 平行坐标图");
        builder.AddComponentParameter(2, "Description", "基于 ECharts 的平行坐标图组件，用于展示多维度数据。平行坐标图常用于数据对比和模式发现。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // Child content is a lambda with its own builder parameter; frames inside it must be added
        // to that parameter, not to the outer builder.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxParallelChart");
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These values are read at render time, so each re-render after HandleUpdate
                // passes the latest strings.
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as receiver, so ComponentBase re-renders
                // the page after HandleUpdate returns.
                box.AddComponentParameter(21, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// 页面初始化。
    /// </summary>
    protected override void OnInitialized()
    {
        // Each property Id must match a case label in HandleUpdate, or edits to that property are
        // ignored. The values start as empty strings and false.
        _inspectorGroups = new()
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text,
                            Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text,
                            Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text,
                            Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text,
                            Value = _title },
                    new() { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean,
                            Value = _disabled }
                }
            }
        };

        // All fields are empty at this point, so the first generated code is the bare
        // "<SxParallelChart />".
        UpdateSnippets();
    }

    /// <summary>
    /// 处理属性更新事件。
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown Id changes no field, but UpdateSnippets still runs and rebuilds the same
        // code.
        switch (args.Id)
        {
            case "id":
                // A null value becomes an empty string, which the rest of the page treats as
                // unset.
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
            case "disabled":
                // Only an actual bool is taken; null, or a string such as "true", sets false.
                _disabled = args.Value is bool bv ? bv : false;
                break;
        }
        UpdateSnippets();
    }

    #region RenderFragments

    /// <summary>
    /// The preview's Style is always the fixed fill rule, so the chart fills the artboard; _style
    /// appears only in the generated code. Empty id, class and title are passed as null.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(22);
        builder.AddComponentParameter(23, "DefaultWidth", 600d);
        builder.AddComponentParameter(24, "DefaultHeight", 320d);
        builder.AddComponentParameter(25, "MinWidth", 50d);
        builder.AddComponentParameter(26, "MinHeight", 50d);
        // The artboard starts at 600 by 320 and can be resized down to 50 by 50; the content
        // scales with it.
        builder.AddComponentParameter(27, "ContentMode", ArtboardContentMode.Scale);
        builder.AddAttribute(28, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxParallelChart>(29);
            artboard.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(32, "Style", "width: 100%; height: 100%;");
            artboard.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(34, "Disabled", _disabled);
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks three scenario groups vertically; each pairs a live effect fragment with the code
    /// string shown beside it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(35);
        builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(37, "Gap", ControlSize.Large);
        builder.AddAttribute(38, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(39);
            stack.AddComponentParameter(40, "Title", "基础平行坐标图");
            stack.AddComponentParameter(41, "Effect", RenderBasicEffect);
            stack.AddComponentParameter(42, "Code", _blazorBasicCode);
            stack.AddComponentParameter(43, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(44, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(45);
            stack.AddComponentParameter(46, "Title", "产品参数对比");
            stack.AddComponentParameter(47, "Effect", RenderProductEffect);
            stack.AddComponentParameter(48, "Code", _blazorProductCode);
            stack.AddComponentParameter(49, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(50, "\n            ");
            stack.OpenComponent<WorkbenchScenarioGroup>(51);
            stack.AddComponentParameter(52, "Title", "大数据量平行坐标");
            stack.AddComponentParameter(53, "Effect", RenderLargeDataEffect);
            stack.AddComponentParameter(54, "Code", _blazorLargeDataCode);
            stack.AddComponentParameter(55, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderBasicEffect => builder =>
    {
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "style", "height: 300px; width: 100%;");
        // Passes no parameters, so the chart shows its own default sample data.
        builder.OpenComponent<SxParallelChart>(58);
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderProductEffect => builder =>
    {
        // Anonymous types act as a plain options tree. Each data row lists values in axis order
        // dim 0 to 4; for example, the first row is price 999, weight 150, performance 85, battery
        // 4000 and rating 4.5.
        var productOptions = new
        {
            tooltip = new { show = true },
            parallelAxis = new object[]
            {
                new { dim = 0, name = "Price ($)" },
                new { dim = 1, name = "Weight (g)" },
                new { dim = 2, name = "Performance" },
                new { dim = 3, name = "Battery (mAh)" },
                new { dim = 4, name = "Rating" }
            },
            series = new[] { new
            {
                type = "parallel",
                lineStyle = new { width = 2, opacity = 0.7 },
                data = new object[]
                {
                    new double[] { 999, 150, 85, 4000, 4.5 },
                    new double[] { 1299, 180, 92, 5000, 4.8 },
                    new double[] { 799, 130, 78, 3500, 4.2 },
                    new double[] { 1099, 165, 88, 4500, 4.6 },
                    new double[] { 899, 145, 82, 3800, 4.4 }
                }
            } }
        };

        builder.OpenElement(59, "div");
        builder.AddAttribute(60, "style", "height: 350px; width: 100%;");
        builder.OpenComponent<SxParallelChart>(61);
        builder.AddComponentParameter(62, "Options", productOptions);
        builder.CloseComponent();
        builder.CloseElement();
    };

    private RenderFragment RenderLargeDataEffect => builder =>
    {
        // With a fixed seed, every render produces the same 50 rows. Without it, the lines would
        // change each time the page re-renders, for instance after any property edit.
        var random = new Random(42);
        // Random.Next excludes its upper bound, so the first value of each row lies in 50 to 99
        // and the last in 0 to 99. That gives 50 rows of five integers each.
        var largeData = Enumerable.Range(0, 50).Select(_ => new object[]
        {
            random.Next(50, 100),
            random.Next(40, 90),
            random.Next(30, 80),
            random.Next(60, 95),
            random.Next(0, 100)
        }).ToArray();

        // With visualMap dimension 4, each line is coloured by its fifth value, the score, across
        // the range 0 to 100 through the three listed colours. A score near 0 takes the first
        // colour and one near 99 the last.
        var largeDataOptions = new
        {
            visualMap = new
            {
                min = 0,
                max = 100,
                dimension = 4,
                inRange = new { color = new[] { "#50a3ba", "#eac736", "#d94e5d" } }
            },
            parallelAxis = new object[]
            {
                new { dim = 0, name = "CPU" },
                new { dim = 1, name = "内存" },
                new { dim = 2, name = "磁盘" },
                new { dim = 3, name = "网络" },
                new { dim = 4, name = "得分" }
            },
            series = new object[] { new
            {
                type = "parallel",
                lineStyle = new { width = 1, opacity = 0.5 },
                data = largeData
            } }
        };

        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "style", "height: 380px; width: 100%;");
        builder.OpenComponent<SxParallelChart>(65);
        builder.AddComponentParameter(66, "Options", largeDataOptions);
        // ChartTitle is passed in addition to the options; it is a separate parameter from the
        // Title used by the preview.
        builder.AddComponentParameter(67, "ChartTitle", "大数据量平行坐标");
        builder.CloseComponent();
        builder.CloseElement();
    };

    #endregion
    #region Helpers

    /// <summary>
    /// Rebuilds the shown markup from the fields, always in the order Id, Class, Style, Title,
    /// Disabled, and inserts values exactly as typed. For example, _id "a" with _disabled true
    /// gives &lt;SxParallelChart Id="a" Disabled="true" /&gt;.
    /// </summary>
    private void UpdateSnippets()
    {
        _configSnippet = "{}";

        var attrs = new List<string>();
        if (!string.IsNullOrEmpty(_id)) attrs.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) attrs.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) attrs.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) attrs.Add($"Title=\"{_title}\"");
        if (_disabled) attrs.Add("Disabled=\"true\"");
        
        // With no attributes set, the tag has no extra space before the closing slash.
        _currentCode = attrs.Count > 0 
            ? $"<SxParallelChart {string.Join(" ", attrs)} />" 
            : "<SxParallelChart />";
    }

    #endregion
}

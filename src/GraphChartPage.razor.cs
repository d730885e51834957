/*
 * Renders a documentation page for the graph chart by building its render tree in code instead of
 * markup. The tree has a header, then a playground that receives five showcase scenarios, a live
 * preview and a code snippet. The five scenarios each pair a live chart with a display-only code
 * string. The preview and the snippet share the private fields edited through the property
 * inspector. OnInitialized seeds the inspector and the snippet before the first render. After
 * that, each inspector edit runs HandleUpdate, which rewrites the fields and regenerates the
 * snippet, and the component re-renders.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route makes this component a routable page; the rest of the page tree is built by hand in
/// BuildRenderTree.
/// </summary>
[Route("/components/SxGraphChart")]
public class GraphChartPage : ComponentBase
{
    /// <summary>
    /// Backing values for the live preview and the snippet. Empty strings mean "not set": the
    /// preview passes them as null, and the snippet leaves them out.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private bool _disabled;

    /// <summary>
    /// Built once in OnInitialized; HandleUpdate changes the fields, not these items, so the item
    /// values stay at their initial empty/false values.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Always "razor"; it is handed to the playground as the language of _currentCode.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// UpdateSnippets always sets this to "{}", so the config preview never reflects the inspector
    /// values.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Snippet text for the current inspector values; it stays "" until UpdateSnippets first runs
    /// in OnInitialized.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// The showcase only displays these code strings and never compiles them. In verbatim strings,
    /// a doubled quote ("") stands for one quote character in the shown markup.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxGraphChart />

// 默认显示示例关系图数据，支持力导向布局";

    /// <summary>
    /// Shows three nodes in a triangle, while RenderCircularEffect draws six nodes with an extra
    /// chord, so the text and the live chart differ.
    /// </summary>
    private readonly string _blazorCircularCode = @"<SxGraphChart Options=""@circularOptions"" />

@code {
    private object circularOptions = new {
        series = new[] { new {
            type = ""graph"",
            layout = ""circular"",
            circular = new { rotateLabel = true },
            roam = true,
            label = new { show = true },
            data = new[] {
                new { name = ""Node 1"", symbolSize = 50 },
                new { name = ""Node 2"", symbolSize = 30 },
                new { name = ""Node 3"", symbolSize = 40 }
            },
            links = new[] {
                new { source = ""Node 1"", target = ""Node 2"" },
                new { source = ""Node 2"", target = ""Node 3"" },
                new { source = ""Node 3"", target = ""Node 1"" }
            }
        } }
    };
}";

    /// <summary>
    /// The helper calls named in this text are display text only; the live version builds its nodes
    /// and links inline in RenderForceEffect.
    /// </summary>
    private readonly string _blazorForceCode = @"
<!-- 力导向布局 - 节点可拖拽 -->
<SxGraphChart Options=""@forceOptions"" ChartTitle=""力导向布局"" />

@code {
    private object forceOptions = new {
        series = new[] { new {
            type = ""graph"",
            layout = ""force"",
            roam = true,
            draggable = true,
            label = new { show = true },
            force = new { repulsion = 100, edgeLength = 50 },
            data = GenerateForceNodes(),
            links = GenerateForceLinks()
        } }
    };
}";

    private readonly string _blazorCategoryCode = @"
<!-- 分类节点 - 不同类别不同颜色 -->
<SxGraphChart Options=""@categoryOptions"" ChartTitle=""分类节点"" />

@code {
    private object categoryOptions = new {
        legend = new { data = new[] { ""类别A"", ""类别B"", ""类别C"" } },
        series = new[] { new {
            type = ""graph"",
            layout = ""force"",
            roam = true,
            categories = new[] {
                new { name = ""类别A"" },
                new { name = ""类别B"" },
                new { name = ""类别C"" }
            },
            data = GenerateCategoryNodes(),
            links = GenerateCategoryLinks()
        } }
    };
}";

    private readonly string _blazorLesMiserablesCode = @"
<!-- 人物关系图示例 -->
<SxGraphChart Options=""@miserablesOptions"" ChartTitle=""人物关系图"" />

@code {
    // 简化版人物关系数据
    private object miserablesOptions = new {
        series = new[] { new {
            type = ""graph"",
            layout = ""force"",
            roam = true,
            label = new { show = true, position = ""right"" },
            force = new { repulsion = 150 },
            data = GetCharacterNodes(),
            links = GetCharacterLinks()
        } }
    };
}";

    /// <summary>
    /// Sequence numbers must be literal and stable between renders, because Blazor diffs frames by
    /// them. Each nested ChildContent lambda gets its own builder, so its numbers only need to be
    /// ordered within that lambda.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxGraphChart 关系图");
        builder.AddComponentParameter(2, "Description", "基于 ECharts 的关系图组件，用于展示节点之间的关联关系。关系图常用于社交网络、知识图谱等场景。");
        builder.CloseComponent();
        // A literal whitespace markup frame between the header and the section; it carries no
        // layout meaning in code.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // ChildContent is passed through AddAttribute as a RenderFragment lambda, so the nested
        // components are built only when the section renders its content.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxGraphChart");
                // RenderShowcase and RenderBlazor are properties that build a new delegate on each
                // access. The delegates read the fields when they run, so they always see the
                // latest inspector values.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These three values are read from the fields at render time. UpdateSnippets must
                // therefore finish before the re-render for new snippet text to reach the
                // playground.
                boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this component as receiver makes Blazor re-render
                // this page after HandleUpdate returns, which pushes the updated fields back down
                // into the playground.
                boxBuilder.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render, so the inspector and _currentCode are ready when
    /// BuildRenderTree first passes them on.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new SxPropertyInspector.PropertyResultGroup
            {
                // The Id values of the items below are the keys that HandleUpdate switches on;
                // renaming one without the matching case makes that edit silently ignored.
                Title = "基础属性",
                Properties = new()
                {
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title },
                    new SxPropertyInspector.PropertyItem { Id = "disabled", Label = "Disabled", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled },
                }
            }
        };

        // Without this call, the first render would show an empty snippet instead of
        // "<SxGraphChart />".
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit back onto its field, then rebuilds the snippet; the re-render that
    /// follows comes from the EventCallback.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An unknown Id matches no case and changes nothing, but the snippet is still regenerated.
        switch (args.Id)
        {
            // A null value becomes "", which the preview and the snippet both treat as unset.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Only a boxed true enables it; null, false or any non-bool value leaves _disabled
            // false.
            case "disabled": _disabled = args.Value is bool b && b; break;
        }
        // Always runs after the switch, so _currentCode matches the fields before the callback's
        // re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: an artboard 600 by 320 wide and high by default, resizable down to 50 by 50,
    /// that holds one chart fed from the inspector fields.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "DefaultWidth", 600.0);
        builder.AddComponentParameter(2, "DefaultHeight", 320.0);
        builder.AddComponentParameter(3, "MinWidth", 50.0);
        builder.AddComponentParameter(4, "MinHeight", 50.0);
        // Fit mode is passed so the artboard fits its content. The chart below is given a
        // full-size style so it tracks the artboard size.
        builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Fit);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(innerBuilder =>
        {
            innerBuilder.OpenComponent<SxGraphChart>(0);
            // Empty inputs are passed as null rather than "" for Id, Class and Title.
            innerBuilder.AddComponentParameter(1, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            innerBuilder.AddComponentParameter(2, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // The style is fixed here and ignores _style; the edited style appears only in the
            // generated snippet.
            innerBuilder.AddComponentParameter(3, "Style", "width: 100%; height: 100%;");
            innerBuilder.AddComponentParameter(4, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            innerBuilder.AddComponentParameter(5, "Disabled", _disabled);
            innerBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the five scenarios vertically, each a scenario group with a title, a live effect
    /// fragment and the matching code string, all labelled "razor".
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        // Numbering starts at 35, but this fragment has its own builder, so only the increasing
        // order inside it matters.
        builder.OpenComponent<SxStack>(35);
            builder.AddComponentParameter(36, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(37, "Gap", ControlSize.Large);
            builder.AddAttribute(38, "ChildContent", (RenderFragment)(childBuilder =>
            {
                // The whitespace markup frames between groups are text only and do not affect the
                // diff.
                childBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(39);
                childBuilder.AddComponentParameter(40, "Title", "基础关系图");
                childBuilder.AddComponentParameter(41, "Effect", RenderBasicEffect);
                childBuilder.AddComponentParameter(42, "Code", _blazorBasicCode);
                childBuilder.AddComponentParameter(43, "Language", "razor");
                childBuilder.CloseComponent();

                childBuilder.AddMarkupContent(44, "\n            ");
                childBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(45);
                childBuilder.AddComponentParameter(46, "Title", "环形布局");
                childBuilder.AddComponentParameter(47, "Effect", RenderCircularEffect);
                childBuilder.AddComponentParameter(48, "Code", _blazorCircularCode);
                childBuilder.AddComponentParameter(49, "Language", "razor");
                childBuilder.CloseComponent();

                childBuilder.AddMarkupContent(50, "\n            ");
                childBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(51);
                childBuilder.AddComponentParameter(52, "Title", "力导向布局");
                childBuilder.AddComponentParameter(53, "Effect", RenderForceEffect);
                childBuilder.AddComponentParameter(54, "Code", _blazorForceCode);
                childBuilder.AddComponentParameter(55, "Language", "razor");
                childBuilder.CloseComponent();

                childBuilder.AddMarkupContent(56, "\n            ");
                childBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(57);
                childBuilder.AddComponentParameter(58, "Title", "分类节点");
                childBuilder.AddComponentParameter(59, "Effect", RenderCategoryEffect);
                childBuilder.AddComponentParameter(60, "Code", _blazorCategoryCode);
                childBuilder.AddComponentParameter(61, "Language", "razor");
                childBuilder.CloseComponent();

                childBuilder.AddMarkupContent(62, "\n            ");
                childBuilder.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(63);
                childBuilder.AddComponentParameter(64, "Title", "人物关系图");
                childBuilder.AddComponentParameter(65, "Effect", RenderLesMiserablesEffect);
                childBuilder.AddComponentParameter(66, "Code", _blazorLesMiserablesCode);
                childBuilder.AddComponentParameter(67, "Language", "razor");
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
    };

    /// <summary>
    /// Basic case: no Options are passed, so the chart shows whatever it renders by default inside
    /// a 300px-high wrapper.
    /// </summary>
    private RenderFragment RenderBasicEffect => effectBuilder =>
    {
        effectBuilder.OpenElement(0, "div");
        effectBuilder.AddAttribute(1, "style", "height: 300px; width: 100%;");
        // The div wrapper sets the height, because the chart gets no style of its own here.
        effectBuilder.OpenComponent<SxGraphChart>(2);
        effectBuilder.CloseComponent();
        effectBuilder.CloseElement();
    };

    /// <summary>
    /// A circular layout of six nodes: the links Node 1→2→3→4→5→6→1 close a ring, and Node 1→Node 4
    /// adds one chord across it.
    /// </summary>
    private RenderFragment RenderCircularEffect => effectBuilder =>
    {
        // This anonymous object is rebuilt each time the fragment runs; its member names such as
        // type, layout, data and links are the keys the chart receives inside the Options object.
        var circularOptions = new {
            tooltip = new { },
            series = new[] { new {
                // Each link's source and target must match a node name in data exactly; a misspelt
                // name would point at a node that does not exist.
                type = "graph",
                layout = "circular",
                circular = new { rotateLabel = true },
                roam = true,
                label = new { show = true },
                data = new object[] {
                    new { name = "Node 1", symbolSize = 50 },
                    new { name = "Node 2", symbolSize = 30 },
                    new { name = "Node 3", symbolSize = 40 },
                    new { name = "Node 4", symbolSize = 35 },
                    new { name = "Node 5", symbolSize = 45 },
                    new { name = "Node 6", symbolSize = 25 }
                },
                links = new object[] {
                    new { source = "Node 1", target = "Node 2" },
                    new { source = "Node 2", target = "Node 3" },
                    new { source = "Node 3", target = "Node 4" },
                    new { source = "Node 4", target = "Node 5" },
                    new { source = "Node 5", target = "Node 6" },
                    new { source = "Node 6", target = "Node 1" },
                    new { source = "Node 1", target = "Node 4" }
                }
            } }
        };
        // The wrapper height of 350px sizes this chart; the other effects use their own fixed
        // heights.
        effectBuilder.OpenElement(0, "div");
        effectBuilder.AddAttribute(1, "style", "height: 350px; width: 100%;");
        effectBuilder.OpenComponent<SxGraphChart>(2);
        effectBuilder.AddComponentParameter(3, "Options", circularOptions);
        effectBuilder.CloseComponent();
        effectBuilder.CloseElement();
    };

    /// <summary>
    /// A force layout drawn as a tree: 中心 links to three nodes, and those link on to four leaves,
    /// so there are 8 nodes and 7 links with no cycle.
    /// </summary>
    private RenderFragment RenderForceEffect => effectBuilder =>
    {
        // These are object[] because the first element has an extra itemStyle member, so the
        // anonymous types differ and no single element type could be inferred for the array.
        var nodes = new object[] {
            new { name = "中心", symbolSize = 60, itemStyle = new { color = "#c23531" } },
            new { name = "节点A", symbolSize = 40 },
            new { name = "节点B", symbolSize = 40 },
            new { name = "节点C", symbolSize = 40 },
            new { name = "节点D", symbolSize = 30 },
            new { name = "节点E", symbolSize = 30 },
            new { name = "节点F", symbolSize = 30 },
            new { name = "节点G", symbolSize = 25 }
        };
        // Endpoints refer to nodes by name, so renaming a node means updating every link that
        // names it.
        var links = new object[] {
            new { source = "中心", target = "节点A" },
            new { source = "中心", target = "节点B" },
            new { source = "中心", target = "节点C" },
            new { source = "节点A", target = "节点D" },
            new { source = "节点A", target = "节点E" },
            new { source = "节点B", target = "节点F" },
            new { source = "节点C", target = "节点G" }
        };
        // Compared with the snippet text, repulsion and edgeLength here are larger (200 and 80
        // against 100 and 50), and curveness 0.2 bends the edges.
        var forceOptions = new {
            tooltip = new { },
            series = new object[] { new {
                // draggable is set only in this scenario.
                type = "graph",
                layout = "force",
                roam = true,
                draggable = true,
                label = new { show = true },
                force = new { repulsion = 200, edgeLength = 80 },
                data = nodes,
                links = links,
                lineStyle = new { curveness = 0.2 }
            } }
        };
        effectBuilder.OpenElement(0, "div");
        effectBuilder.AddAttribute(1, "style", "height: 400px; width: 100%;");
        effectBuilder.OpenComponent<SxGraphChart>(2);
        effectBuilder.AddComponentParameter(3, "Options", forceOptions);
        effectBuilder.AddComponentParameter(4, "ChartTitle", "力导向布局");
        effectBuilder.CloseComponent();
        effectBuilder.CloseElement();
    };

    /// <summary>
    /// A categorised force graph with three categories of three nodes each, linked from the first
    /// group through the second to the third.
    /// </summary>
    private RenderFragment RenderCategoryEffect => effectBuilder =>
    {
        // The position of a category in this array is the index that each node's category value
        // refers to.
        var categories = new object[] {
            new { name = "前端" },
            new { name = "后端" },
            new { name = "数据库" }
        };
        // category 0, 1 and 2 choose the first, second and third entries of categories; an index
        // of 3 would refer to no category.
        var nodes = new object[] {
            new { name = "Vue", symbolSize = 40, category = 0 },
            new { name = "React", symbolSize = 45, category = 0 },
            new { name = "Angular", symbolSize = 35, category = 0 },
            new { name = "Node.js", symbolSize = 40, category = 1 },
            new { name = "Python", symbolSize = 50, category = 1 },
            new { name = "Java", symbolSize = 45, category = 1 },
            new { name = "MySQL", symbolSize = 40, category = 2 },
            new { name = "MongoDB", symbolSize = 35, category = 2 },
            new { name = "Redis", symbolSize = 30, category = 2 }
        };
        // The links run only between groups, never inside one; for example Node.js links to two
        // nodes of the third group.
        var links = new object[] {
            new { source = "Vue", target = "Node.js" },
            new { source = "React", target = "Node.js" },
            new { source = "Angular", target = "Node.js" },
            new { source = "Node.js", target = "MySQL" },
            new { source = "Node.js", target = "MongoDB" },
            new { source = "Python", target = "MySQL" },
            new { source = "Python", target = "Redis" },
            new { source = "Java", target = "MySQL" },
            new { source = "Java", target = "Redis" }
        };
        // The legend strings repeat the category names exactly, so the legend entries line up with
        // the categories.
        var categoryOptions = new {
            tooltip = new { },
            legend = new { data = new[] { "前端", "后端", "数据库" } },
            series = new object[] { new {
                type = "graph",
                layout = "force",
                roam = true,
                label = new { show = true },
                categories = categories,
                data = nodes,
                links = links,
                force = new { repulsion = 150, edgeLength = 100 }
            } }
        };
        effectBuilder.OpenElement(0, "div");
        effectBuilder.AddAttribute(1, "style", "height: 400px; width: 100%;");
        effectBuilder.OpenComponent<SxGraphChart>(2);
        effectBuilder.AddComponentParameter(3, "Options", categoryOptions);
        effectBuilder.AddComponentParameter(4, "ChartTitle", "分类节点");
        effectBuilder.CloseComponent();
        effectBuilder.CloseElement();
    };

    /// <summary>
    /// Character network: nine nodes and nine weighted links, and the first node is enlarged and
    /// coloured like the force example's centre.
    /// </summary>
    private RenderFragment RenderLesMiserablesEffect => effectBuilder =>
    {
        // object[] again because the first element carries itemStyle and the others do not.
        var nodes = new object[] {
            new { name = "冉阿让", symbolSize = 60, itemStyle = new { color = "#c23531" } },
            new { name = "芳汀", symbolSize = 40 },
            new { name = "珂赛特", symbolSize = 45 },
            new { name = "马吕斯", symbolSize = 40 },
            new { name = "沙威", symbolSize = 50 },
            new { name = "德纳第", symbolSize = 35 },
            new { name = "艾潘妮", symbolSize = 30 },
            new { name = "加弗洛什", symbolSize = 25 },
            new { name = "主教", symbolSize = 35 }
        };
        // Each link carries a value weight (from 3 to 10 here) alongside its two endpoints; only
        // this scenario sets one.
        var links = new object[] {
            new { source = "冉阿让", target = "芳汀", value = 5 },
            new { source = "冉阿让", target = "珂赛特", value = 10 },
            new { source = "冉阿让", target = "沙威", value = 8 },
            new { source = "冉阿让", target = "主教", value = 3 },
            new { source = "芳汀", target = "珂赛特", value = 6 },
            new { source = "珂赛特", target = "马吕斯", value = 7 },
            new { source = "马吕斯", target = "艾潘妮", value = 4 },
            new { source = "德纳第", target = "艾潘妮", value = 5 },
            new { source = "德纳第", target = "加弗洛什", value = 3 }
        };
        // label position "right" places names beside the nodes, and curveness 0.3 bends edges more
        // than the force example.
        var miserablesOptions = new {
            tooltip = new { },
            series = new object[] { new {
                // On emphasis, focus is set to "adjacency" and the line width to 5.
                type = "graph",
                layout = "force",
                roam = true,
                label = new { show = true, position = "right" },
                force = new { repulsion = 200, edgeLength = 100 },
                data = nodes,
                links = links,
                lineStyle = new { curveness = 0.3 },
                emphasis = new { focus = "adjacency", lineStyle = new { width = 5 } }
            } }
        };
        effectBuilder.OpenElement(0, "div");
        effectBuilder.AddAttribute(1, "style", "height: 450px; width: 100%;");
        effectBuilder.OpenComponent<SxGraphChart>(2);
        effectBuilder.AddComponentParameter(3, "Options", miserablesOptions);
        effectBuilder.AddComponentParameter(4, "ChartTitle", "人物关系图");
        effectBuilder.CloseComponent();
        effectBuilder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the snippet from the current fields in a fixed attribute order: Id, Class, Style,
    /// Title, Disabled.
    /// </summary>
    private void UpdateSnippets()
    {
        // This resets to "{}" on every call, whatever the inspector holds.
        _configSnippet = "{}";

        // Only non-empty values are added, so cleared fields drop out of the snippet.
        var props = new List<string>();
        if (!string.IsNullOrEmpty(_id)) props.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) props.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) props.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) props.Add($"Title=\"{_title}\"");
        // Disabled is written only when true; false gives no attribute.
        if (_disabled) props.Add("Disabled=\"true\"");

        // For example, _id "g1" with _disabled true gives <SxGraphChart Id="g1" Disabled="true"
        // />, and with nothing set it gives <SxGraphChart />.
        _currentCode = props.Count > 0 ? $"<SxGraphChart {string.Join(" ", props)} />" : "<SxGraphChart />";
    }
}

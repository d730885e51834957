/*
 * Renders the documentation page for SxTreeChart and keeps its editable preview and its markup
 * snippet in step. OnInitialized seeds the property inspector from the private fields and builds
 * the first snippet. When the inspector reports an edit, HandleUpdate writes it into the matching
 * field and rebuilds the snippet. BuildRenderTree then hands the fields and snippet strings to
 * SxComponentPlayground. The playground gets two fragments: RenderBlazor draws a single chart from
 * the current field values, and RenderShowcase lists four fixed examples, each pairing a live
 * chart with its stored Razor code string.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route string is the page's address in the gallery, so links to this page must use this exact
/// path.
/// </summary>
[Route("/components/SxTreeChart")]
public class TreeChartPage : ComponentBase
{
    /// <summary>
    /// These five fields back both the live preview and the generated snippet. An empty string
    /// means "not set": the preview then passes null and the snippet omits the attribute.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    private bool _disabled = false;
    /// <summary>
    /// Built once in OnInitialized. Each item's Id must match a case label in HandleUpdate, or
    /// edits to that item are ignored.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    private string _codeLang = "razor";
    /// <summary>
    /// UpdateSnippets always sets this to "{}", since the page has no configuration form of its
    /// own.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// This is the one-line markup that UpdateSnippets rebuilds after every inspector edit.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// The sequence numbers are fixed literals so Blazor's diff can match frames from one render to
    /// the next. Edits should keep them constant and unique within each builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxTreeChart 树图");
        __builder.AddComponentParameter(2, "Description", "基于 ECharts 的树图组件，用于展示层级结构数据。树图常用于组织架构、决策树等场景。");
        __builder.CloseComponent();
        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        // The child content runs inside SxSection's own render, so its sequence numbers form a
        // separate space from the outer builder.
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxTreeChart");
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // The strings are passed as they are at render time, so the playground only sees a
                // new snippet after this component renders again.
                box.AddComponentParameter(16, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(17, "CurrentCode", _currentCode);
                box.AddComponentParameter(18, "CodeLanguage", _codeLang);
                box.AddComponentParameter(19, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so once HandleUpdate
                // returns, Blazor re-renders the page and the rebuilt _currentCode reaches the
                // playground.
                box.AddComponentParameter(20, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so the inspector and both snippets are ready when
    /// BuildRenderTree first reads them.
    /// </summary>
    protected override void OnInitialized()
    {
        // Each item's Value is copied from a field's initial value. At this point these are empty
        // strings and false.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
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
        // This must run after the fields are final, or the first render would show an empty
        // snippet instead of the bare tag.
        UpdateSnippets();
    }

    /// <summary>
    /// Called for every inspector edit. It updates at most one field, then always rebuilds the
    /// snippets, even when the Id is unknown.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // An Id that no case matches falls through and changes nothing.
        switch (args.Id)
        {
            // A null value becomes an empty string, which later drops the attribute from both the
            // preview and the snippet.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
            // Anything other than a real bool, including null or the string "true", resets
            // Disabled to false.
            case "disabled": _disabled = args.Value is bool db ? db : false; break;
        }
        // Rebuilding here, before the automatic re-render, makes the preview and the snippet show
        // the same state.
        UpdateSnippets();
    }


    /// <summary>
    /// Verbatim strings shown as example code only. Doubled quotes inside them become single quotes
    /// in the displayed text.
    /// </summary>
    private readonly string _blazorBasicCode = @"<SxTreeChart />

// 默认显示示例树图数据，支持展开/折叠";

    /// <summary>
    /// This is the displayed code for the radial example. The live chart in RenderRadialEffect is
    /// built separately, so the two must be edited together.
    /// </summary>
    private readonly string _blazorRadialCode = @"<SxTreeChart Options=""@radialOptions"" />

@code {
    private object radialOptions = new {
        series = new[] { new {
            type = ""tree"",
            layout = ""radial"",
            data = new[] { new {
                name = ""Root"",
                children = new[] {
                    new { name = ""Branch A"", children = new[] { new { name = ""Leaf A1"" }, new { name = ""Leaf A2"" } } },
                    new { name = ""Branch B"", children = new[] { new { name = ""Leaf B1"" } } }
                }
            } },
            label = new { position = ""radial"" }
        } }
    };
}";

    /// <summary>
    /// This is the displayed code for the collapsible example. Its option values mirror the object
    /// built in RenderCollapsibleEffect.
    /// </summary>
    private readonly string _blazorCollapsibleCode = @"
<!-- 可折叠树图 - 点击节点展开/折叠 -->
<SxTreeChart Options=""@collapsibleOptions"" ChartTitle=""可折叠树图"" />

@code {
    private object collapsibleOptions = new {
        series = new[] { new {
            type = ""tree"",
            data = GetOrgData(),
            top = ""1%"",
            left = ""7%"",
            bottom = ""1%"",
            right = ""20%"",
            symbolSize = 7,
            label = new {
                position = ""left"",
                verticalAlign = ""middle"",
                align = ""right"",
                fontSize = 12
            },
            leaves = new {
                label = new {
                    position = ""right"",
                    verticalAlign = ""middle"",
                    align = ""left""
                }
            },
            emphasis = new { focus = ""descendant"" },
            expandAndCollapse = true,
            animationDuration = 550,
            animationDurationUpdate = 750
        } }
    };
}";

    /// <summary>
    /// This is the displayed code for the top-to-bottom example. It mirrors the options built in
    /// RenderVerticalEffect.
    /// </summary>
    private readonly string _blazorVerticalCode = @"
<!-- 垂直布局树图 - 从上到下展示 -->
<SxTreeChart Options=""@verticalOptions"" ChartTitle=""垂直布局树图"" />

@code {
    private object verticalOptions = new {
        series = new[] { new {
            type = ""tree"",
            orient = ""TB"",  // Top to Bottom
            data = GetDepartmentData(),
            top = ""5%"",
            left = ""10%"",
            bottom = ""5%"",
            right = ""10%"",
            symbolSize = 10,
            label = new { position = ""top"", fontSize = 12 },
            expandAndCollapse = true
        } }
    };
}";

    /// <summary>
    /// Draws the live preview from the current fields. The chart sits in a resizable artboard that
    /// starts at 600 by 320 and cannot shrink below 50 by 50. Stretch mode makes the chart follow
    /// the artboard's size.
    /// </summary>
    RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "DefaultWidth", 600d);
        __builder.AddComponentParameter(2, "DefaultHeight", 320d);
        __builder.AddComponentParameter(3, "MinWidth", 50d);
        __builder.AddComponentParameter(4, "MinHeight", 50d);
        __builder.AddComponentParameter(5, "ContentMode", ArtboardContentMode.Stretch);
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxTreeChart>(7);
            // Empty strings are passed as null, so the chart receives "unset" rather than an empty
            // Id, Class or Title.
            artboard.AddComponentParameter(8, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(9, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            // Style is always the fill rule so the chart tracks the artboard. The inspector's
            // Style value appears only in the snippet.
            artboard.AddComponentParameter(10, "Style", "width: 100%; height: 100%;");
            artboard.AddComponentParameter(11, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(12, "Disabled", _disabled);
            artboard.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the four examples vertically. Each WorkbenchScenarioGroup pairs a live Effect
    /// fragment with the code string shown beside it.
    /// </summary>
    RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(stack =>
        {
            // Each group uses its own block of sequence numbers (4–8, 9–13, and so on), so adding
            // a group means picking numbers that are not yet used.
            stack.OpenComponent<WorkbenchScenarioGroup>(4);
            stack.AddComponentParameter(5, "Title", "基础树图");
            stack.AddComponentParameter(6, "Effect", RenderBasicEffect);
            stack.AddComponentParameter(7, "Code", _blazorBasicCode);
            stack.AddComponentParameter(8, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(9);
            stack.AddComponentParameter(10, "Title", "径向树图");
            stack.AddComponentParameter(11, "Effect", RenderRadialEffect);
            stack.AddComponentParameter(12, "Code", _blazorRadialCode);
            stack.AddComponentParameter(13, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(14);
            stack.AddComponentParameter(15, "Title", "可折叠树图");
            stack.AddComponentParameter(16, "Effect", RenderCollapsibleEffect);
            stack.AddComponentParameter(17, "Code", _blazorCollapsibleCode);
            stack.AddComponentParameter(18, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(19);
            stack.AddComponentParameter(20, "Title", "垂直布局树图");
            stack.AddComponentParameter(21, "Effect", RenderVerticalEffect);
            stack.AddComponentParameter(22, "Code", _blazorVerticalCode);
            stack.AddComponentParameter(23, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// With no Options, the chart falls back to whatever default data SxTreeChart supplies. The
    /// wrapping div gives it a fixed 300px height to draw into.
    /// </summary>
    RenderFragment RenderBasicEffect => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 300px; width: 100%;");
        __builder.OpenComponent<SxTreeChart>(2);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // 径向树图 - 直接写死数据
    RenderFragment RenderRadialEffect => __builder =>
    {
        // Rebuilt on every render. The keys follow ECharts tree-series option names: layout
        // "radial" arranges nodes in a circle around the root, and focus "descendant" highlights a
        // hovered node's subtree.
        var radialOptions = new {
            tooltip = new { trigger = "item", triggerOn = "mousemove" },
            series = new[] { new {
                type = "tree",
                layout = "radial",
                data = new[] { new {
                    name = "Root",
                    children = new[] {
                        new { name = "Branch A", children = new[] { new { name = "Leaf A1" }, new { name = "Leaf A2" }, new { name = "Leaf A3" } } },
                        new { name = "Branch B", children = new[] { new { name = "Leaf B1" }, new { name = "Leaf B2" } } },
                        new { name = "Branch C", children = new[] { new { name = "Leaf C1" } } }
                    }
                } },
                label = new { rotate = 0 },
                leaves = new { label = new { rotate = 0 } },
                emphasis = new { focus = "descendant" },
                expandAndCollapse = true
            } }
        };
        // The radial and collapsible charts get 400px so their wider trees have room. The basic
        // and vertical examples use 300px and 350px.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 400px; width: 100%;");
        __builder.OpenComponent<SxTreeChart>(2);
        // The cast selects the object overload, so SxTreeChart receives the anonymous options
        // object unchanged.
        __builder.AddComponentParameter(3, "Options", radialOptions);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // 可折叠树图
    RenderFragment RenderCollapsibleEffect => __builder =>
    {
        // The arrays are typed object[] because sibling nodes differ in shape: some have children
        // and some do not, so new[] could not infer a common element type.
        var collapsibleData = new object[] {
            new {
                name = "CEO",
                children = new object[] {
                    new {
                        name = "技术总监",
                        children = new object[] {
                            new { name = "前端组", children = new object[] { new { name = "工程师A" }, new { name = "工程师B" } } },
                            new { name = "后端组", children = new object[] { new { name = "工程师C" }, new { name = "工程师D" }, new { name = "工程师E" } } },
                            new { name = "测试组", children = new object[] { new { name = "测试A" } } }
                        }
                    },
                    new {
                        name = "产品总监",
                        children = new object[] {
                            new { name = "产品经理A" },
                            new { name = "产品经理B" }
                        }
                    },
                    new {
                        name = "运营总监",
                        children = new object[] {
                            new { name = "市场组" },
                            new { name = "客服组" }
                        }
                    }
                }
            }
        };
        // The percentage margins leave 20% free on the right for leaf labels. Labels on inner
        // nodes sit to the left, right-aligned, while leaves override this to sit to the right.
        // expandAndCollapse lets a click fold a subtree.
        var collapsibleOptions = new {
            tooltip = new { trigger = "item", triggerOn = "mousemove" },
            series = new[] { new {
                type = "tree",
                data = collapsibleData,
                top = "1%", left = "7%", bottom = "1%", right = "20%",
                symbolSize = 7,
                label = new { position = "left", verticalAlign = "middle", align = "right", fontSize = 12 },
                leaves = new { label = new { position = "right", verticalAlign = "middle", align = "left" } },
                emphasis = new { focus = "descendant" },
                expandAndCollapse = true,
                animationDuration = 550,
                animationDurationUpdate = 750
            } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 400px; width: 100%;");
        __builder.OpenComponent<SxTreeChart>(2);
        __builder.AddComponentParameter(3, "Options", collapsibleOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "可折叠树图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    // 垂直布局树图 - 直接写死数据
    RenderFragment RenderVerticalEffect => __builder =>
    {
        // Here too object[] is needed, because the last department has no children while its
        // siblings do.
        var verticalData = new object[] {
            new {
                name = "公司",
                children = new object[] {
                    new {
                        name = "技术部",
                        children = new object[] {
                            new { name = "研发组" },
                            new { name = "运维组" }
                        }
                    },
                    new {
                        name = "市场部",
                        children = new object[] {
                            new { name = "销售组" },
                            new { name = "推广组" }
                        }
                    },
                    new { name = "人事部" }
                }
            }
        };
        // orient "TB" lays the tree out from top to bottom, so labels are placed above each node,
        // with equal 10% side margins.
        var verticalOptions = new {
            tooltip = new { trigger = "item", triggerOn = "mousemove" },
            series = new[] { new {
                type = "tree",
                orient = "TB",
                data = verticalData,
                top = "5%", left = "10%", bottom = "5%", right = "10%",
                symbolSize = 10,
                label = new { position = "top", fontSize = 12 },
                expandAndCollapse = true,
                emphasis = new { focus = "descendant" }
            } }
        };
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 350px; width: 100%;");
        __builder.OpenComponent<SxTreeChart>(2);
        __builder.AddComponentParameter(3, "Options", verticalOptions);
        __builder.AddComponentParameter(4, "ChartTitle", "垂直布局树图");
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Builds the snippet from the fields. Attributes always appear in the order Id, Class, Style,
    /// Title, Disabled, and only those with a value are included.
    /// </summary>
    void UpdateSnippets()
    {
        _configSnippet = "{}";

        var parts = new List<string>();
        // Values are inserted as typed, inside double quotes.
        if (!string.IsNullOrEmpty(_id)) parts.Add($"Id=\"{_id}\"");
        if (!string.IsNullOrEmpty(_class)) parts.Add($"Class=\"{_class}\"");
        if (!string.IsNullOrEmpty(_style)) parts.Add($"Style=\"{_style}\"");
        if (!string.IsNullOrEmpty(_title)) parts.Add($"Title=\"{_title}\"");
        // Disabled is written only when true, since false is left as the default.
        if (_disabled) parts.Add($"Disabled=\"true\"");

        // For example, with _id "tree1" and _disabled true, the parts are [Id="tree1",
        // Disabled="true"], giving <SxTreeChart Id="tree1" Disabled="true" />. With nothing set,
        // the result is the bare tag.
        _currentCode = parts.Count > 0 ? $"<SxTreeChart {string.Join(" ", parts)} />" : "<SxTreeChart />";
    }
}

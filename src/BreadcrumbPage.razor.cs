/*
 * Runs an interactive breadcrumb demo. The property inspector sends edits to HandleUpdate, which
 * writes them into the page's fields. UpdateSnippets then rebuilds the code text from those same
 * fields. Each render, BuildRenderTree passes the current fields and snippets to the playground.
 * The live preview (RenderBlazor) reads the fields directly, and the showcase shows three fixed
 * scenarios, each pairing a render fragment with a code string.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Models;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxBreadcrumb")]
public class BreadcrumbPage : ComponentBase
{
    /// <summary>
    /// Items for the live preview and the default and separator scenarios. The third item has no
    /// Href and the last is marked IsDisabled, so the sample shows both cases.
    /// </summary>
    private List<BreadcrumbItem> _items = new()
    {
        new() { Text = "首页", Href = "/" },
        new() { Text = "组件库", Href = "/components" },
        new() { Text = "导航组件" },
        new() { Text = "面包屑", IsDisabled = true }
    };

    /// <summary>
    /// An empty string means "not set": UpdateSnippets leaves the attribute out of the code text,
    /// but RenderBlazor still passes the empty value to the component.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// Chooses between a null Separator and RenderCustomSeparator, in both the preview and the
    /// generated snippet.
    /// </summary>
    private bool _useCustomSeparator = false;

    /// <summary>
    /// Filled in OnInitialized. The snippet fields below stay empty until UpdateSnippets first runs
    /// there.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Always "razor": nothing in this class reassigns it.
    /// </summary>
    private string _codeLang = "razor";

    private readonly string _defaultCode = """
        <SxBreadcrumb Items="_items" />
        """.Trim();

    /// <summary>
    /// Shown in the scenario that renders RenderSize, so its markup must match the separator that
    /// RenderSize passes.
    /// </summary>
    private readonly string _sizeCode = """
        <!-- 自定义分隔符 -->
        <SxBreadcrumb Items="_items" Separator="@<span>/</span>" />
        """.Trim();

    /// <summary>
    /// Display text that repeats _overflowItems. Edit both together, or the shown code will no
    /// longer match the rendered example.
    /// </summary>
    private readonly string _overflowCode = """
        @code {
            private List<BreadcrumbItem> _manyItems = new()
            {
                new() { Text = "首页", Href = "/" },
                new() { Text = "产品中心", Href = "/products" },
                new() { Text = "电子产品", Href = "/products/electronics" },
                new() { Text = "手机", Href = "/products/electronics/phones" },
                new() { Text = "智能手机", Href = "/products/electronics/phones/smart" },
                new() { Text = "详情" }
            };
        }
        <SxBreadcrumb Items="_manyItems" />
        """.Trim();

    /// <summary>
    /// Static and never changed, so all page instances share one list.
    /// </summary>
    private static readonly List<BreadcrumbItem> _overflowItems = new()
    {
        new() { Text = "首页", Href = "/" },
        new() { Text = "产品中心", Href = "/products" },
        new() { Text = "电子产品", Href = "/products/electronics" },
        new() { Text = "手机", Href = "/products/electronics/phones" },
        new() { Text = "智能手机", Href = "/products/electronics/phones/smart" },
        new() { Text = "详情" }
    };

    /// <summary>
    /// The numeric arguments are Blazor sequence numbers used when diffing renders. Each must stay
    /// unique and fixed for its call site, even inside the nested lambdas.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "SxBreadcrumb (面包屑)");
        __builder.AddComponentParameter(2, "Description", "显示当前页面在导航层级中的位置。遵循 Fluent UI Blazor API 规格。");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxBreadcrumb");
                // Showcase and BlazorPreview are passed as fragments, so they read the fields when
                // they render rather than now.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this page as receiver, the page re-renders
                // after HandleUpdate, handing the playground the snippets it just rebuilt.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render, so the playground never sees empty snippets.
    /// </summary>
    protected override void OnInitialized()
    {
        // 1. 初始化 Inspector 面板数据结构
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                // Each PropertyItem Id must match a case in HandleUpdate for edits to take effect.
                // Read-only entries have no case and only display text.
                Title = "数据配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "items", Label = "Items", Type = PropertyType.Text, Value = "BreadcrumbItem[]", IsReadOnly = true },
                    new PropertyItem { Id = "separator", Label = "自定义分隔符 (Separator)", Type = PropertyType.Switch, Value = _useCustomSeparator }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                    new PropertyItem { Id = "tabIndex", Label = "TabIndex", Type = PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new PropertyItem { Id = "accessKey", Label = "AccessKey", Type = PropertyType.Text, Value = "Not implemented", IsReadOnly = true },
                    new PropertyItem { Id = "additionalAttributes", Label = "AdditionalAttributes", Type = PropertyType.Text, Value = "Dictionary", IsReadOnly = true, Hint="Inspector does not support dictionary editing." },
                    new PropertyItem { Id = "onItemClick", Label = "OnItemClick", Type = PropertyType.Text, Value = "EventCallback", IsReadOnly = true }
                }
            }
        };

        UpdateSnippets();
    }

    /// <summary>
    /// Ids outside the switch, such as the read-only entries, change nothing. UpdateSnippets still
    /// runs for them and yields the same text.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Unboxes the value directly, so the switch must send a boxed bool. Null counts as
            // off.
            case "separator": _useCustomSeparator = (bool)(args.Value ?? false); break;
            // A null value becomes an empty string, which drops Id from the snippet. For example,
            // clearing an Id of "nav" turns Id="nav" back into no attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    /// <summary>
    /// A property, so each access returns a new delegate. Once rendered, that delegate reads the
    /// fields as they are at that moment.
    /// </summary>
    RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Default);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxBreadcrumb>(26);
            artboardBuilder.AddComponentParameter(27, "Items", (IEnumerable<BreadcrumbItem>)_items);
            // Null when the switch is off, so the preview and the snippet agree on whether a
            // separator is set.
            artboardBuilder.AddComponentParameter(28, "Separator", _useCustomSeparator ? RenderCustomSeparator : null);
            artboardBuilder.AddComponentParameter(29, "Id", _id);
            artboardBuilder.AddComponentParameter(30, "Class", _class);
            artboardBuilder.AddComponentParameter(31, "Style", _style);
            artboardBuilder.AddComponentParameter(32, "Title", _title);
            artboardBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shared by the live preview and RenderSize. The CSS class gives the span a styling hook.
    /// </summary>
    RenderFragment RenderCustomSeparator => __builder =>
    {
        __builder.AddMarkupContent(33, "<span class=\"sx-breadcrumb-custom-separator\">/</span>");
    };

    /// <summary>
    /// Builds a vertical stack of three scenario groups. Each group pairs an Effect fragment with
    /// the code string describing it.
    /// </summary>
    RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(34);
        __builder.AddComponentParameter(35, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(36, "Gap", ControlSize.Small);
        __builder.AddAttribute(37, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(38);
            stackBuilder.AddComponentParameter(39, "Title", "默认用法");
            stackBuilder.AddComponentParameter(40, "Effect", RenderDefault);
            stackBuilder.AddComponentParameter(41, "Code", _defaultCode);
            stackBuilder.AddComponentParameter(42, "Language", "razor");
            stackBuilder.CloseComponent();
            // Whitespace markup between the groups, carrying their separate sequence numbers.
            stackBuilder.AddMarkupContent(43, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(44);
            stackBuilder.AddComponentParameter(45, "Title", "尺寸");
            stackBuilder.AddComponentParameter(46, "Effect", RenderSize);
            stackBuilder.AddComponentParameter(47, "Code", _sizeCode);
            stackBuilder.AddComponentParameter(48, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(49, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(50);
            stackBuilder.AddComponentParameter(51, "Title", "溢出");
            stackBuilder.AddComponentParameter(52, "Effect", RenderOverflow);
            stackBuilder.AddComponentParameter(53, "Code", _overflowCode);
            stackBuilder.AddComponentParameter(54, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the shared _items but none of the inspector fields, so it looks the same whatever the
    /// panel holds.
    /// </summary>
    RenderFragment RenderDefault => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(55);
        __builder.AddComponentParameter(56, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.CloseComponent();
    };

    RenderFragment RenderSize => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(57);
        __builder.AddComponentParameter(58, "Items", (IEnumerable<BreadcrumbItem>)_items);
        __builder.AddComponentParameter(59, "Separator", RenderCustomSeparator);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the static six-item list, giving a longer path than the other examples.
    /// </summary>
    RenderFragment RenderOverflow => __builder =>
    {
        __builder.OpenComponent<SxBreadcrumb>(60);
        __builder.AddComponentParameter(61, "Items", (IEnumerable<BreadcrumbItem>)_overflowItems);
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds all three snippet fields from the current state. It must run after every field
    /// change, or the code shown falls out of step with the preview.
    /// </summary>
    private void UpdateSnippets()
    {
        _htmlSnippet = "<!-- HTML preview not available for SxBreadcrumb -->";
        _configSnippet = "No additional config preview.";

        // Each optional attribute begins with a space, so unset ones collapse to nothing and leave
        // no stray spaces.
        var sepAttr = _useCustomSeparator ? " Separator=\"@<span>/</span>\"" : "";
        // Values are inserted verbatim with no escaping. A quote typed into the panel appears
        // unchanged inside the generated attribute.
        string idAttr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        string classAttr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        string styleAttr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        string titleAttr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";

        // Attributes always appear in the fixed order separator, id, class, style, title. With the
        // separator on, _id "nav" and the rest empty, the result is <SxBreadcrumb Items="_items"
        // Separator="@<span>/</span>" Id="nav" />.
        _currentCode = $"<SxBreadcrumb Items=\"_items\"{sepAttr}{idAttr}{classAttr}{styleAttr}{titleAttr} />";
    }
}

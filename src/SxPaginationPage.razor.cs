/*
 * Builds, by hand with RenderTreeBuilder, a routed page with a header and a playground for
 * SxPagination. The private fields hold the live pagination settings. OnInitialized seeds the
 * inspector groups from those fields and builds the first code snippet. Each inspector edit goes
 * through HandleUpdate, which writes the matching field and rebuilds the snippets. The rerender
 * that follows passes the new values to the live preview fragment and the playground parameters,
 * while the showcase fragments render fixed literal values.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPagination")]
public class SxPaginationPage : ComponentBase
{
    // 基础配置
    private int _totalItems = 50;
    /// <summary>
    /// Held at 1 or more by HandleUpdate, whatever number the inspector sends.
    /// </summary>
    private int _itemsPerPage = 10;
    /// <summary>
    /// Zero-based page index. It is written both by the inspector and by the live pagination's
    /// change callback, and the preview caption shows it plus one.
    /// </summary>
    private int _selectedIndex;
    private bool _disabled;
    /// <summary>
    /// An empty string in any of these four fields means UpdateSnippets leaves that attribute out
    /// of the generated code.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // 属性检查器状态
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    
    // 动态生成的代码片段
    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Passed as CodeLanguage so the playground treats _currentCode as Razor markup.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Shows the same 50/10 values that RenderBasic renders, so editing one without the other makes
    /// the shown code disagree with the rendered example.
    /// </summary>
    private readonly string _basicCode = """
    <SxPagination TotalItems="50" ItemsPerPage="10" @bind-SelectedPageIndex="_page" />
    """.Trim();
    
    /// <summary>
    /// Holds the 200/20 values that RenderLarge renders, kept in step by hand in the same way.
    /// </summary>
    private readonly string _largeCode = """
    <SxPagination TotalItems="200" ItemsPerPage="20" @bind-SelectedPageIndex="_page" />
    """.Trim();

    /// <summary>
    /// Sequence numbers are constant literals tied to their call sites, so Blazor's diff can match
    /// frames across renders. Each number must stay fixed to its position and not be computed or
    /// reused in a loop.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxSection>(0);
        builder.AddComponentParameter(1, "Background", "var(--sx-colorNeutralBackground2)");
        builder.AddComponentParameter(2, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(4);
            section.AddComponentParameter(5, "PaddingSize", ControlSize.Medium);
            section.AddComponentParameter(6, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxTypography>(7);
                box.AddComponentParameter(8, "Variant", TypographyVariant.H2);
                box.AddComponentParameter(9, "ChildContent", (RenderFragment)(text => text.AddContent(10, "SxPagination (分页器)")));
                box.CloseComponent();
                box.AddMarkupContent(11, "\n");
                box.OpenComponent<SxTypography>(12);
                box.AddComponentParameter(13, "Variant", TypographyVariant.Body);
                box.AddComponentParameter(14, "ChildContent", (RenderFragment)(text => text.AddContent(15, "用于在列表或表格中进行分页导航。")));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\n");
        builder.OpenComponent<SxSection>(17);
        builder.AddComponentParameter(18, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(19, "Fill", true);
        builder.AddComponentParameter(20, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(21);
            section.AddComponentParameter(22, "Fill", true);
            section.AddComponentParameter(23, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(24, "EnableSafeArea", false);
            section.AddComponentParameter(25, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(26);
                box.AddComponentParameter(27, "ComponentName", "SxPagination");
                box.AddComponentParameter(28, "Showcase", RenderShowcase);
                box.AddComponentParameter(29, "BlazorPreview", RenderBlazor);
                // These values are read from the fields on every render, so snippets rebuilt by
                // HandleUpdate reach the playground on the next render.
                box.AddComponentParameter(30, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(31, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(32, "CurrentCode", _currentCode);
                box.AddComponentParameter(33, "CodeLanguage", _codeLang);
                box.AddComponentParameter(34, "InspectorGroups", _inspectorGroups);
                // Because the callback is created with this as receiver, Blazor rerenders this
                // page after HandleUpdate returns. That rerender is what pushes the new field
                // values into the preview.
                box.AddComponentParameter(35, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. Each inspector item's Value starts from the current
    /// field, so the panel opens at 50, 10, 0 and false. UpdateSnippets is called last so the first
    /// render already has code to show.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "分页配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "total", Label = "总条目数", Type = SxPropertyInspector.PropertyType.Number, Value = _totalItems },
                    new() { Id = "pageSize", Label = "每页数量", Type = SxPropertyInspector.PropertyType.Number, Value = _itemsPerPage },
                    new() { Id = "selected", Label = "当前页索引", Type = SxPropertyInspector.PropertyType.Number, Value = _selectedIndex },
                    new() { Id = "disabled", Label = "禁用", Type = SxPropertyInspector.PropertyType.Bool, Value = _disabled },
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

        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector property Id to its field, then rebuilds the snippets. Ids with no case,
    /// such as the read-only additionalAttributes, change no field.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "total":
                // A null value falls back to the default. Convert.ToInt32 accepts boxed numbers
                // and numeric strings, but it throws FormatException for text that is not a
                // number.
                _totalItems = Convert.ToInt32(args.Value ?? 50);
                break;
            case "pageSize":
                // The clamp turns 0 or -3 into 1, so the pagination never gets a page size below
                // one.
                _itemsPerPage = Math.Max(1, Convert.ToInt32(args.Value ?? 10));
                break;
            case "selected":
                // There is no range check against the page count here, so the value goes to
                // SxPagination as it is.
                _selectedIndex = Convert.ToInt32(args.Value ?? 0);
                break;
            case "disabled":
                // This is a direct unboxing cast, so a non-bool value throws InvalidCastException
                // instead of being converted.
                _disabled = (bool)(args.Value ?? false);
                break;
            // Null becomes the empty string, which UpdateSnippets treats as no attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        
        // Runs after every update, including Ids that matched no case.
        UpdateSnippets();
    }

    /// <summary>
    /// The property returns a new delegate on each access, and that delegate reads the fields only
    /// when Blazor invokes it.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "sx-pagination-preview");
        builder.OpenComponent<SxPagination>(38);
        builder.AddComponentParameter(39, "TotalItems", _totalItems);
        builder.AddComponentParameter(40, "ItemsPerPage", _itemsPerPage);
        builder.AddComponentParameter(41, "Disabled", _disabled);
        builder.AddComponentParameter(42, "Id", _id);
        builder.AddComponentParameter(43, "Class", _class);
        builder.AddComponentParameter(44, "Style", _style);
        builder.AddComponentParameter(45, "Title", _title);
        builder.AddComponentParameter(46, "SelectedPageIndex", _selectedIndex);
        // Writing the field straight from the pagination keeps the caption below in step with
        // clicks. It does not call UpdateSnippets, which never reads the index anyway.
        builder.AddComponentParameter(47, "SelectedPageIndexChanged", EventCallback.Factory.Create<int>(this, value => _selectedIndex = value));
        builder.CloseComponent();
        builder.AddMarkupContent(48, "\n");
        builder.OpenComponent<SxTypography>(49);
        builder.AddComponentParameter(50, "Variant", TypographyVariant.Caption);
        builder.AddComponentParameter(51, "ChildContent", (RenderFragment)(text =>
        {
            text.AddContent(52, "当前显示第 ");
            // The stored index is zero-based, so index 0 is shown as page 1 and index 4 as page 5.
            text.AddContent(53, _selectedIndex + 1);
            text.AddContent(54, " 页");
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Both scenarios pass static code strings and fixed-value fragments, so inspector edits never
    /// change them.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(55);
        builder.AddComponentParameter(56, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(57, "Gap", ControlSize.Large);
        builder.AddComponentParameter(58, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(59);
            stack.AddComponentParameter(60, "Title", "基础分页");
            stack.AddComponentParameter(61, "Effect", RenderBasic);
            stack.AddComponentParameter(62, "Code", _basicCode);
            stack.AddComponentParameter(63, "Language", "razor");
            stack.CloseComponent();
            stack.AddMarkupContent(64, "\n");
            stack.OpenComponent<WorkbenchScenarioGroup>(65);
            stack.AddComponentParameter(66, "Title", "大数据量");
            stack.AddComponentParameter(67, "Effect", RenderLarge);
            stack.AddComponentParameter(68, "Code", _largeCode);
            stack.AddComponentParameter(69, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Renders with no SelectedPageIndex binding, unlike the code shown for it in _basicCode.
    /// </summary>
    private RenderFragment RenderBasic => builder => 
    {
        builder.OpenComponent<SxPagination>(70);
        builder.AddComponentParameter(71, "TotalItems", 50);
        builder.AddComponentParameter(72, "ItemsPerPage", 10);
        builder.CloseComponent();
    };

    private RenderFragment RenderLarge => builder => 
    {
        builder.OpenComponent<SxPagination>(73);
        builder.AddComponentParameter(74, "TotalItems", 200);
        builder.AddComponentParameter(75, "ItemsPerPage", 20);
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the shown code from the fields. The HTML and config previews are fixed placeholder
    /// text.
    /// </summary>
    private void UpdateSnippets()
    {
        // Each optional attribute becomes a string with a leading space, or an empty string, so
        // the attributes join without extra spacing.
        var idStr = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var clsStr = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleStr = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleStr = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        var disStr = _disabled ? " Disabled=\"true\"" : "";
        
        // Attribute order is fixed. For example, the defaults give TotalItems="50"
        // ItemsPerPage="10" @bind-SelectedPageIndex="_page" />, and disabled with Id "p1" appends
        // Disabled="true" Id="p1" before the closing tag. The selected index never appears because
        // the binding names _page.
        _currentCode = $"<SxPagination TotalItems=\"{_totalItems}\" ItemsPerPage=\"{_itemsPerPage}\" @bind-SelectedPageIndex=\"_page\"{disStr}{idStr}{clsStr}{styleStr}{titleStr} />";
        _htmlSnippet = "<!-- HTML preview not available for SxPagination -->";
        _configSnippet = "No additional config preview.";
    }
}

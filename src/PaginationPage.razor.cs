/*
 * Hand-built Blazor page that drives a live SxPagination preview, a generated markup snippet and
 * two fixed sample usages from one set of private fields. OnInitialized seeds the inspector groups
 * from those fields' starting values and then calls UpdateSnippets so the first render already has
 * code to show. Each inspector edit goes through HandleUpdate, which writes a field and
 * regenerates the snippet. BuildRenderTree then passes the current fields and snippets to
 * SxComponentPlayground. The preview also writes _selectedIndex back through its two-way
 * SelectedPageIndex callback, so that field changes from two directions.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages;

[Route("/components/SxPagination")]
public class PaginationPage : ComponentBase
{
    /// <summary>
    /// Live preview state: the preview, the snippet text and the inspector's starting values all
    /// read these fields, and HandleUpdate is the only inspector path that writes them.
    /// </summary>
    private int _totalItems = 50;
    private int _itemsPerPage = 10;
    private int _selectedIndex;
    private bool _disabled;

    /// <summary>
    /// An empty string here means the attribute is left out of the generated snippet.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized, and each item's Value is a copy of a field at that moment;
    /// later changes to the fields, including page clicks in the preview, are never written back
    /// into these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    private string _currentCode = "";
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Display-only text for the first scenario; its numbers must be kept in step with RenderBasic
    /// by hand, because nothing links the two.
    /// </summary>
    private readonly string _basicCode = """
        <SxPagination TotalItems="50" ItemsPerPage="10" @bind-SelectedPageIndex="_page" />
        """.Trim();

    private readonly string _largeCode = """
        <SxPagination TotalItems="200" ItemsPerPage="20" @bind-SelectedPageIndex="_page" />
        """.Trim();

    /// <summary>
    /// Sequence numbers are literal constants and are unique across every fragment in the class, so
    /// Blazor's diff can match frames between renders; don't compute them or reuse them when adding
    /// frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxPagination (分页器)");
        builder.AddComponentParameter(2, "Description", "用于在列表或表格中进行分页导航。");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxPagination");
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These are snapshots taken when this render runs, so the playground only sees new
                // snippets after this page re-renders.
                boxBuilder.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(19, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(20, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render the page
                // after HandleUpdate finishes, which pushes the regenerated snippet down.
                boxBuilder.AddComponentParameter(22, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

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
                    new() { Id = "disabled", Label = "禁用", Type = SxPropertyInspector.PropertyType.Boolean, Value = _disabled }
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
    /// Maps an inspector item Id to its field. Ids with no case, such as the read-only
    /// additionalAttributes, change nothing but still regenerate the snippet.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to the field's starting default. Convert.ToInt32 rounds
            // non-integer numbers to the nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4.
            case "total": _totalItems = Convert.ToInt32(args.Value ?? 50); break;
            // Only the page size is clamped. Typing 0 or -3 stores 1, while the total and the
            // selected index are stored exactly as converted.
            case "pageSize": _itemsPerPage = Math.Max(1, Convert.ToInt32(args.Value ?? 10)); break;
            case "selected": _selectedIndex = Convert.ToInt32(args.Value ?? 0); break;
            // This is an unboxing cast, so the inspector must send a real bool; any other non-null
            // type throws here.
            case "disabled": _disabled = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        UpdateSnippets();
    }

    /// <summary>
    /// A new delegate is built on each access and reads the fields only when it runs, so every
    /// render shows the current state.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Normal);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(26, "div");
            artboardBuilder.AddAttribute(27, "class", "sx-pagination-preview");
            artboardBuilder.OpenComponent<SxPagination>(29);
            artboardBuilder.AddComponentParameter(30, "TotalItems", _totalItems);
            artboardBuilder.AddComponentParameter(31, "ItemsPerPage", _itemsPerPage);
            artboardBuilder.AddComponentParameter(32, "Disabled", _disabled);
            artboardBuilder.AddComponentParameter(33, "Id", _id);
            artboardBuilder.AddComponentParameter(34, "Class", _class);
            artboardBuilder.AddComponentParameter(35, "Style", _style);
            artboardBuilder.AddComponentParameter(36, "Title", _title);
            artboardBuilder.AddComponentParameter(37, "SelectedPageIndex", _selectedIndex);
            // The preview writes the chosen page straight into _selectedIndex. Because this page
            // is the receiver, the caption below re-renders, but the snippet is not regenerated,
            // since it never includes the index.
            artboardBuilder.AddComponentParameter(38, "SelectedPageIndexChanged",
                EventCallback.Factory.Create<int>(this, (int i) => _selectedIndex = i));
            artboardBuilder.CloseComponent();
            artboardBuilder.AddMarkupContent(39, "\n            ");
            artboardBuilder.OpenComponent<SxTypography>(40);
            artboardBuilder.AddComponentParameter(41, "Variant", TypographyVariant.Body1);
            artboardBuilder.AddAttribute(42, "ChildContent", (RenderFragment)(textBuilder =>
            {
                textBuilder.AddMarkupContent(43, "当前显示第 ");
                // The index is zero-based and is shown one-based, so index 2 displays as page 3.
                textBuilder.AddContent(44, _selectedIndex + 1);
                textBuilder.AddMarkupContent(45, " 页");
            }));
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The two scenarios use fixed values and ignore the inspector state entirely.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(46);
        builder.AddComponentParameter(47, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(48, "Gap", ControlSize.Small);
        builder.AddAttribute(49, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(50);
            stackBuilder.AddComponentParameter(51, "Title", "默认用法");
            stackBuilder.AddComponentParameter(52, "Effect", RenderBasic);
            stackBuilder.AddComponentParameter(53, "Code", _basicCode);
            stackBuilder.AddComponentParameter(54, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(55, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(56);
            stackBuilder.AddComponentParameter(57, "Title", "尺寸");
            stackBuilder.AddComponentParameter(58, "Effect", RenderLarge);
            stackBuilder.AddComponentParameter(59, "Code", _largeCode);
            stackBuilder.AddComponentParameter(60, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Uses the same numbers as _basicCode but sets no SelectedPageIndex binding of its own.
    /// </summary>
    private RenderFragment RenderBasic => builder =>
    {
        builder.OpenComponent<SxPagination>(61);
        builder.AddComponentParameter(62, "TotalItems", 50);
        builder.AddComponentParameter(63, "ItemsPerPage", 10);
        builder.CloseComponent();
    };

    /// <summary>
    /// Mirrors the 200-item, 20-per-page sample text in _largeCode.
    /// </summary>
    private RenderFragment RenderLarge => builder =>
    {
        builder.OpenComponent<SxPagination>(64);
        builder.AddComponentParameter(65, "TotalItems", 200);
        builder.AddComponentParameter(66, "ItemsPerPage", 20);
        builder.CloseComponent();
    };

    private void UpdateSnippets()
    {
        var idSnip = string.IsNullOrEmpty(_id) ? "" : $" Id=\"{_id}\"";
        var classSnip = string.IsNullOrEmpty(_class) ? "" : $" Class=\"{_class}\"";
        var styleSnip = string.IsNullOrEmpty(_style) ? "" : $" Style=\"{_style}\"";
        var titleSnip = string.IsNullOrEmpty(_title) ? "" : $" Title=\"{_title}\"";
        var disabledSnip = _disabled ? " Disabled=\"true\"" : "";

        _currentCode = $"<SxPagination TotalItems=\"{_totalItems}\" ItemsPerPage=\"{_itemsPerPage}\" @bind-SelectedPageIndex=\"_page\"{disabledSnip}{idSnip}{classSnip}{styleSnip}{titleSnip} />";

        // The HTML and config previews are fixed placeholder text and never depend on the fields.
        _htmlSnippet = "<!-- HTML preview not available for SxPagination -->";

        _configSnippet = "No additional config preview.";
    }
}

/*
 * Renders a playground page for an SxDataGrid with a select column, where an inspector panel edits
 * grid and selection settings live. OnInitialized generates the sample rows, builds the inspector
 * groups from the field defaults, fills the code snippets and caches the two render fragments
 * handed to SxComponentPlayground. Each inspector edit arrives in HandleUpdate, which updates one
 * field, clears the selection when the rows or select mode change, and rebuilds the snippets. The
 * cached fragments read the fields whenever they render, so the live grid, the selection summary
 * and the previews follow the latest state. In Remote mode, LoadDataAsync sorts and pages the same
 * row list on request.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Models;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// Workbench page for DataGrid selection testing.
/// Tests selection modes and row selection behavior.
/// </summary>
[Route("/components/SxDataGrid/Selection")]
public class DataGridSelectionPage : ComponentBase
{
    // Data State
    private List<DataGridPersonData> _items = new();
    /// <summary>
    /// Current selection, shown in the summary above the live grid and passed back into its select
    /// column. It is reset to empty whenever the data source, row count or select mode changes, so
    /// rows from a replaced list or an earlier mode are not carried over.
    /// </summary>
    private IEnumerable<DataGridPersonData> _selectedItems = Enumerable.Empty<DataGridPersonData>();
    /// <summary>
    /// "Local" passes the rows to the grid as Items, and "Remote" passes the provider instead; any
    /// other string passes neither.
    /// </summary>
    private string _dataSource = "Local";
    /// <summary>
    /// Number of generated sample rows; the rows are regenerated only when an edit changes this
    /// count.
    /// </summary>
    private int _dataCount = 100;
    /// <summary>
    /// Artificial wait in milliseconds before each LoadDataAsync page; zero or below skips the
    /// wait. It is read on every request, so a change applies to the next page load without
    /// rebuilding the provider.
    /// </summary>
    private int _loadDelayMs = 200;

    // Virtualization
    private bool _virtualize = false;
    /// <summary>
    /// Passed straight to the live grid's OverscanCount; HandleUpdate falls back to 3 when the
    /// inspector sends null.
    /// </summary>
    private int _overscanCount = 3;

    // Selection
    private DataGridSelectMode _selectMode = DataGridSelectMode.Multiple;
    /// <summary>
    /// Passed to the live grid's select column; unlike a select mode change, toggling it keeps the
    /// current selection.
    /// </summary>
    private bool _selectFromEntireRow = false;

    // DataGrid Features
    private bool _showHover = true;
    /// <summary>
    /// These appearance and column settings go unchanged to the live grid, and changing them never
    /// resets the data or the selection.
    /// </summary>
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    // Common Properties
    private string _id = "";
    /// <summary>
    /// Empty strings in these four fields are turned into null when passed to the grid.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Inspector State
    private List<PropertyResultGroup> _inspectorGroups = new();

    // Code Preview
    private string _htmlSnippet = "";
    /// <summary>
    /// The config snippet and the current code are rebuilt from the fields by UpdateSnippets on
    /// init and after every inspector edit.
    /// </summary>
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Language tag for CurrentCode; the shown code never changes it from razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Lays out a page header, then a filling section and page box that hold the playground. The
    /// playground gets the cached fragments rather than fresh ones from RenderBlazor or
    /// RenderShowcase, plus the current snippets and inspector groups. Sequence numbers are fixed
    /// constants, so every render produces the same tree shape for Blazor's diff.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Single/Multi Select 单选/多选");
        builder.AddComponentParameter(2, "Description", "使用 SxSelectColumn 实现单选和多选功能");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<SxPageBox>(8);
            builder2.AddComponentParameter(9, "Fill", true);
            builder2.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            builder2.AddComponentParameter(11, "EnableSafeArea", false);
            builder2.AddAttribute(12, "ChildContent", (RenderFragment)((builder3) =>
            {
                builder3.OpenComponent<SxComponentPlayground>(13);
                builder3.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                builder3.AddComponentParameter(15, "Showcase", _cachedRenderShowcase);
                builder3.AddComponentParameter(16, "BlazorPreview", _cachedRenderBlazor);
                builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so after HandleUpdate returns the page
                // re-renders and the playground receives the updated snippet strings.
                builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                builder3.CloseComponent();
            }));
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Rows are generated before the provider and queryable are built, because both read
        // _items.
        _items = DataGridSampleDataGenerator.Generate(_dataCount);
        // The provider and queryable are created once and stored, so each render passes the same
        // references. _cachedItems is replaced only when the row count changes, and the provider
        // always reads the current _items.
        _cachedItemsProvider = new SxGridItemsProvider<DataGridPersonData>(LoadDataAsync);
        _cachedItems = _items.AsQueryable();

        // Each property's Value is copied from the field defaults only here; HandleUpdate updates
        // the fields but never writes back into these groups. Property Ids must match the case
        // labels in HandleUpdate exactly. Enum options come from Enum.GetNames, so every offered
        // choice parses back there.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "数据源配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "dataSource", Label = "数据源类型", Type = PropertyType.Select, Value = _dataSource, Options = new List<string> { "Local", "Remote" }, Hint = "Local: IQueryable, Remote: ItemsProvider" },
                    new() { Id = "dataCount", Label = "数据量", Type = PropertyType.Number, Value = _dataCount, Hint = "生成的测试数据条数" },
                    new() { Id = "loadDelayMs", Label = "模拟加载延迟 (ms)", Type = PropertyType.Number, Value = _loadDelayMs, Hint = "仅 Remote 模式有效" },
                }
            },
            new()
            {
                Title = "虚拟滚动配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "virtualize", Label = "启用虚拟滚动 (Virtualize)", Type = PropertyType.Boolean, Value = _virtualize },
                    new() { Id = "overscanCount", Label = "预渲染行数 (OverscanCount)", Type = PropertyType.Number, Value = _overscanCount, Hint = "虚拟滚动时预先渲染的额外行数" },
                }
            },
            new()
            {
                Title = "选择配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "selectMode", Label = "选择模式 (SelectMode)", Type = PropertyType.Select, Value = _selectMode.ToString(), Options = Enum.GetNames<DataGridSelectMode>().ToList() },
                    new() { Id = "selectFromEntireRow", Label = "点击整行选择 (SelectFromEntireRow)", Type = PropertyType.Boolean, Value = _selectFromEntireRow },
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    // DataGrid Features
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Select, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    
                    // Header & Resize
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Select, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Select, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                }
            }
        };

        // Snippets are filled before the first render, so the previews never start empty.
        UpdateSnippets();

        // Each read of RenderBlazor or RenderShowcase builds a new delegate, so one of each is
        // stored here to keep the parameter references stable across renders. The delegates read
        // the fields when invoked, so they still show the current state. Both are set before the
        // first BuildRenderTree, which runs after OnInitialized.
        _cachedRenderBlazor = RenderBlazor;
        _cachedRenderShowcase = RenderShowcase;
    }

    /// <summary>
    /// Applies one inspector change, keyed by property Id. A null value falls back to the field's
    /// initial default. An Id that matches no case changes nothing but still refreshes the
    /// snippets. Bool cases unbox directly and need a boxed bool, numeric cases use
    /// Convert.ToInt32, and enum cases use Enum.Parse, which throws on a name the enum lacks.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "dataSource":
                _dataSource = args.Value?.ToString() ?? "Local";
                // Switching between Items and ItemsProvider clears the selection. The rows need no
                // reload, since both modes read _items.
                _selectedItems = Enumerable.Empty<DataGridPersonData>();
                break;
            case "dataCount":
                // Convert.ToInt32 accepts numbers or numeric strings, and an unchanged count keeps
                // the existing rows and selection. Example: going from 100 to 250 regenerates 250
                // rows, replaces the queryable and empties the selection, while sending 100 again
                // does nothing.
                var newCount = Convert.ToInt32(args.Value ?? 100);
                if (newCount != _dataCount)
                {
                    _dataCount = newCount;
                    _items = DataGridSampleDataGenerator.Generate(_dataCount);
                    _cachedItems = _items.AsQueryable();
                    _selectedItems = Enumerable.Empty<DataGridPersonData>();
                }
                break;
            case "loadDelayMs":
                _loadDelayMs = Convert.ToInt32(args.Value ?? 200);
                break;
            case "virtualize":
                // The cast unboxes, so a value of another type, such as the string "true", throws
                // InvalidCastException; the other bool cases below follow the same rule.
                _virtualize = (bool)(args.Value ?? false);
                break;
            case "overscanCount":
                _overscanCount = Convert.ToInt32(args.Value ?? 3);
                break;
            case "selectMode":
                // A mode change also starts over from an empty selection; the same parse rule
                // applies to the other enum cases.
                _selectMode = Enum.Parse<DataGridSelectMode>(args.Value?.ToString() ?? "Multiple");
                _selectedItems = Enumerable.Empty<DataGridPersonData>();
                break;
            case "selectFromEntireRow":
                _selectFromEntireRow = (bool)(args.Value ?? false);
                break;
            case "showHover":
                _showHover = (bool)(args.Value ?? true);
                break;
            case "striped":
                _striped = (bool)(args.Value ?? false);
                break;
            case "rowSize":
                _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small");
                break;
            case "generateHeader":
                _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky");
                break;
            case "resizableColumns":
                _resizableColumns = (bool)(args.Value ?? false);
                break;
            case "resizeType":
                _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete");
                break;
            case "resizeOnAllRows":
                _resizeOnAllRows = (bool)(args.Value ?? false);
                break;
            case "showColumnOptions":
                _showColumnOptions = (bool)(args.Value ?? false);
                break;
            case "id":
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
        }

        // Runs for every Id, so the code and config previews always reflect the fields after any
        // edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Serves pages to the grid in Remote mode. It optionally waits, sorts the whole list by the
    /// request's sorting, counts it, and returns the requested window together with the total.
    /// Example: with 100 rows, StartIndex 40 and Count 20 return rows 40 to 59 of the sorted list
    /// and a totalCount of 100. With Count null, it takes up to 50 rows.
    /// </summary>
    private async ValueTask<SxGridItemsProviderResult<DataGridPersonData>> LoadDataAsync(
        SxGridItemsProviderRequest<DataGridPersonData> request)
    {
        if (_loadDelayMs > 0)
        {
            // The wait observes the request's token, so a cancelled request ends here with a
            // TaskCanceledException before any querying.
            await Task.Delay(_loadDelayMs, request.CancellationToken);
        }

        // Building a fresh queryable from _items on each call picks up regenerated rows without
        // rebuilding the provider.
        var queryable = _items.AsQueryable();
        queryable = request.ApplySorting(queryable);

        // Counted after sorting but before Skip and Take, so the total covers the whole list, not
        // just the page.
        int totalCount = queryable.Count();
        var resultItems = queryable
            .Skip(request.StartIndex)
            .Take(request.Count ?? 50)
            .ToList();

        return SxGridItemsProviderResult<DataGridPersonData>.From(resultItems, totalCount);
    }

    private void OnSelectedItemsChanged(IEnumerable<DataGridPersonData> items)
    {
        _selectedItems = items;
        StateHasChanged();
    }

    /// <summary>
    /// Assigned in OnInitialized before any render; null! only silences nullable warnings until
    /// then.
    /// </summary>
    private SxGridItemsProvider<DataGridPersonData> _cachedItemsProvider = null!;
    private IQueryable<DataGridPersonData> _cachedItems = null!;

    /// <summary>
    /// Cached once in OnInitialized from RenderBlazor and RenderShowcase, and passed as
    /// BlazorPreview and Showcase.
    /// </summary>
    private RenderFragment _cachedRenderBlazor = null!;
    private RenderFragment _cachedRenderShowcase = null!;

    /// <summary>
    /// Builds the live demo: an artboard holding a vertical stack, with a selection summary on top
    /// and the configurable grid below in a scrolling, flex-filling container. Every parameter is
    /// read from the fields at render time, so a single cached instance of this fragment follows
    /// all inspector edits.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", BrinoRex.Blazor.Components.ArtboardContentMode.Fit);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<SxStack>(26);
            builder2.AddComponentParameter(27, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
            builder2.AddComponentParameter(28, "Gap", BrinoRex.Blazor.Components.ControlSize.Medium);
            builder2.AddComponentParameter(29, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Stretch);
            builder2.AddComponentParameter(30, "Style", "height: 100%;");
            builder2.AddAttribute(31, "ChildContent", (RenderFragment)((builder3) =>
            {
                builder3.OpenComponent<SxTypography>(32);
                builder3.AddComponentParameter(33, "Variant", BrinoRex.Blazor.Components.TypographyVariant.BodyMedium);
                builder3.AddAttribute(34, "ChildContent", (RenderFragment)((builder4) =>
                {
                    builder4.AddMarkupContent(35, "\n                    已选择: ");
                    // The summary shows the count, then up to five names, then an ellipsis when
                    // more are selected. Example: seven selected rows show 7, then the first five
                    // names joined by commas, then the ellipsis. Three rows show just those three
                    // names. No selection shows 0 and no list.
                    builder4.AddContent(36, _selectedItems.Count());
                    builder4.AddMarkupContent(37, " 项\n");
                    if (_selectedItems.Any())
                    {
                        builder4.AddContent(38, " - ");
                        builder4.AddContent(39, string.Join(", ", _selectedItems.Take(5).Select(x => x.Name)));
                        builder4.AddContent(40, _selectedItems.Count() > 5 ? "..." : "");
                    }
                }));
                // The key attaches to the typography just opened. The other SetKey calls do the
                // same for their element or component, keeping each one's identity across renders.
                builder3.SetKey("selection-count");
                builder3.CloseComponent();
                builder3.AddMarkupContent(41, "\n                ");
                builder3.OpenElement(42, "div");
                builder3.AddAttribute(43, "style", "flex: 1; overflow: auto;");
                builder3.SetKey("selection-grid-container");
                builder3.OpenComponent<SxDataGrid<DataGridPersonData>>(44);
                // Exactly one of Items and ItemsProvider is non-null when the source is Local or
                // Remote; the other receives null.
                builder3.AddComponentParameter(45, "Items", _dataSource == "Local" ? _cachedItems : null);
                builder3.AddComponentParameter(46, "ItemsProvider", _dataSource == "Remote" ? _cachedItemsProvider : null);
                builder3.AddComponentParameter(47, "Virtualize", _virtualize);
                builder3.AddComponentParameter(48, "OverscanCount", _overscanCount);
                builder3.AddComponentParameter(49, "ShowHover", _showHover);
                builder3.AddComponentParameter(50, "Striped", _striped);
                builder3.AddComponentParameter(51, "RowSize", _rowSize);
                builder3.AddComponentParameter(52, "GenerateHeader", _generateHeader);
                builder3.AddComponentParameter(53, "ResizableColumns", _resizableColumns);
                builder3.AddComponentParameter(54, "ResizeType", _resizeType);
                builder3.AddComponentParameter(55, "ResizeOnAllRows", _resizeOnAllRows);
                builder3.AddComponentParameter(56, "ShowColumnOptions", _showColumnOptions);
                // Empty strings become null, so clearing an inspector field removes the value
                // instead of passing an empty string.
                builder3.AddComponentParameter(57, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                builder3.AddComponentParameter(58, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                builder3.AddComponentParameter(59, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                builder3.AddComponentParameter(60, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                builder3.AddAttribute(61, "ChildContent", (RenderFragment)((builder4) =>
                {
                    builder4.OpenComponent<SxSelectColumn<DataGridPersonData>>(62);
                    builder4.AddComponentParameter(63, "SelectMode", _selectMode);
                    builder4.AddComponentParameter(64, "SelectFromEntireRow", _selectFromEntireRow);
                    // This works as a two-way binding. The selection flows in through
                    // SelectedItems, and the callback writes the grid's new selection back into
                    // _selectedItems. Because the callback is bound to this component, the summary
                    // count re-renders.
                    builder4.AddComponentParameter(65, "SelectedItems", _selectedItems);
                    builder4.AddComponentParameter(66, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DataGridPersonData>>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => _selectedItems = value, _selectedItems)));
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(67, "\n                            ");
                    builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(68);
                    // Each property column gets a typed lambda that selects one field of the row.
                    // The column's second type argument must match that field's type: int for Id
                    // and string for the others.
                    builder4.AddComponentParameter(69, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, int>>)(p => p.Id));
                    builder4.AddComponentParameter(70, "Title", "ID");
                    builder4.AddComponentParameter(71, "Width", "60px");
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(72, "\n                            ");
                    builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(73);
                    builder4.AddComponentParameter(74, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Name));
                    builder4.AddComponentParameter(75, "Title", "姓名");
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(76, "\n                            ");
                    builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(77);
                    builder4.AddComponentParameter(78, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Department));
                    builder4.AddComponentParameter(79, "Title", "部门");
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(80, "\n                            ");
                    builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(81);
                    builder4.AddComponentParameter(82, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Status));
                    builder4.AddComponentParameter(83, "Title", "状态");
                    builder4.CloseComponent();
                }));
                builder3.AddAttribute(84, "LoadingContent", (RenderFragment)((builder4) =>
                {
                    builder4.OpenElement(85, "div");
                    builder4.AddAttribute(86, "style", "display: flex; align-items: center; gap: 8px; padding: 16px; justify-content: center;");
                    builder4.OpenComponent<SxProgressRing>(87);
                    builder4.AddComponentParameter(88, "Size", ControlSize.Small);
                    builder4.CloseComponent();
                    builder4.AddMarkupContent(89, "\n                                ");
                    builder4.AddMarkupContent(90, "<span>Loading data...</span>");
                    builder4.CloseElement();
                }));
                builder3.SetKey("selection-grid");
                builder3.CloseComponent();
                builder3.CloseElement();
            }));
            builder2.SetKey("selection-stack");
            builder2.CloseComponent();
        }));
        builder.SetKey("selection-artboard");
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks three fixed scenario groups, each pairing a live grid fragment with its matching code
    /// string shown as razor. None of them depends on inspector state except through the first five
    /// generated rows.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(91);
        builder.AddComponentParameter(92, "Orientation", BrinoRex.Blazor.Components.StackOrientation.Vertical);
        builder.AddComponentParameter(93, "Gap", BrinoRex.Blazor.Components.ControlSize.Large);
        builder.AddComponentParameter(94, "HorizontalAlignment", BrinoRex.Blazor.Components.HorizontalAlignment.Stretch);
        builder.AddAttribute(95, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<WorkbenchScenarioGroup>(96);
            builder2.AddComponentParameter(97, "Title", "单选模式");
            // Effect receives a fresh delegate from the property on each render, unlike the cached
            // top-level fragments.
            builder2.AddComponentParameter(98, "Effect", RenderSingleSelect);
            builder2.AddComponentParameter(99, "Code", _singleSelectCode);
            builder2.AddComponentParameter(100, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddMarkupContent(101, "\n            ");
            builder2.OpenComponent<WorkbenchScenarioGroup>(102);
            builder2.AddComponentParameter(103, "Title", "多选模式");
            builder2.AddComponentParameter(104, "Effect", RenderMultiSelect);
            builder2.AddComponentParameter(105, "Code", _multiSelectCode);
            builder2.AddComponentParameter(106, "Language", "razor");
            builder2.CloseComponent();
            builder2.AddMarkupContent(107, "\n            ");
            builder2.OpenComponent<WorkbenchScenarioGroup>(108);
            builder2.AddComponentParameter(109, "Title", "点击整行选择");
            builder2.AddComponentParameter(110, "Effect", RenderRowSelect);
            builder2.AddComponentParameter(111, "Code", _rowSelectCode);
            builder2.AddComponentParameter(112, "Language", "razor");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Minimal single-select grid over the first five rows. No SelectedItems is bound, so its
    /// selection never reaches _selectedItems or the summary. Regenerating the rows with a new
    /// count changes which five rows appear.
    /// </summary>
    private RenderFragment RenderSingleSelect => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(113);
        builder.AddComponentParameter(114, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(115, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<SxSelectColumn<DataGridPersonData>>(116);
            builder2.AddComponentParameter(117, "SelectMode", BrinoRex.Blazor.Components.DataGridSelectMode.Single);
            builder2.CloseComponent();
            builder2.AddMarkupContent(118, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(119);
            builder2.AddComponentParameter(120, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Name));
            builder2.AddComponentParameter(121, "Title", "姓名");
            builder2.CloseComponent();
            builder2.AddMarkupContent(122, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(123);
            builder2.AddComponentParameter(124, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Department));
            builder2.AddComponentParameter(125, "Title", "部门");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Same as the single-select demo but in Multiple mode, matching _multiSelectCode.
    /// </summary>
    private RenderFragment RenderMultiSelect => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(126);
        builder.AddComponentParameter(127, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(128, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<SxSelectColumn<DataGridPersonData>>(129);
            builder2.AddComponentParameter(130, "SelectMode", BrinoRex.Blazor.Components.DataGridSelectMode.Multiple);
            builder2.CloseComponent();
            builder2.AddMarkupContent(131, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(132);
            builder2.AddComponentParameter(133, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Name));
            builder2.AddComponentParameter(134, "Title", "姓名");
            builder2.CloseComponent();
            builder2.AddMarkupContent(135, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(136);
            builder2.AddComponentParameter(137, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Department));
            builder2.AddComponentParameter(138, "Title", "部门");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderRowSelect => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(139);
        builder.AddComponentParameter(140, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(141, "ChildContent", (RenderFragment)((builder2) =>
        {
            builder2.OpenComponent<SxSelectColumn<DataGridPersonData>>(142);
            builder2.AddComponentParameter(143, "SelectMode", BrinoRex.Blazor.Components.DataGridSelectMode.Multiple);
            builder2.AddComponentParameter(144, "SelectFromEntireRow", true);
            builder2.CloseComponent();
            builder2.AddMarkupContent(145, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(146);
            builder2.AddComponentParameter(147, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Name));
            builder2.AddComponentParameter(148, "Title", "姓名");
            builder2.CloseComponent();
            builder2.AddMarkupContent(149, "\n            ");
            builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(150);
            builder2.AddComponentParameter(151, "Property", (System.Linq.Expressions.Expression<System.Func<BrinoRex.Workbench.Models.DataGridPersonData, string>>)(p => p.Department));
            builder2.AddComponentParameter(152, "Title", "部门");
            builder2.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Each literal quote is doubled inside the verbatim string. Trim drops the leading newline
    /// after the opening quote, so the preview starts at the first tag.
    /// </summary>
    private readonly string _singleSelectCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxSelectColumn TGridItem=""Person""
                    SelectMode=""DataGridSelectMode.Single""
                    @bind-SelectedItems=""selectedItems"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>

@code {
    private IEnumerable<Person> selectedItems = Enumerable.Empty<Person>();
}".Trim();

    private readonly string _multiSelectCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxSelectColumn TGridItem=""Person""
                    SelectMode=""DataGridSelectMode.Multiple""
                    @bind-SelectedItems=""selectedItems"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>

@code {
    private IEnumerable<Person> selectedItems = Enumerable.Empty<Person>();
}".Trim();

    private readonly string _rowSelectCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxSelectColumn TGridItem=""Person""
                    SelectMode=""DataGridSelectMode.Multiple""
                    SelectFromEntireRow=""true""
                    @bind-SelectedItems=""selectedItems"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Rebuilds the current-code and config previews from the fields, then requests a re-render.
    /// Booleans are lowercased because bool.ToString gives True or False. Example: Remote with
    /// virtualization on and Single mode gives ItemsProvider="LoadDataAsync", Virtualize="true" and
    /// SelectMode="DataGridSelectMode.Single".
    /// </summary>
    private void UpdateSnippets()
    {
        var dataSourceAttr = _dataSource == "Remote"
            ? "ItemsProvider=\"LoadDataAsync\""
            : "Items=\"people.AsQueryable()\"";

        // Only the data source, virtualization, select mode and whole-row flag appear in this
        // code; appearance and common settings are left out.
        _currentCode = $@"<SxDataGrid TGridItem=""Person""
            {dataSourceAttr}
            Virtualize=""{_virtualize.ToString().ToLower()}"">
    <SxSelectColumn TGridItem=""Person""
                    SelectMode=""DataGridSelectMode.{_selectMode}""
                    SelectFromEntireRow=""{_selectFromEntireRow.ToString().ToLower()}""
                    @bind-SelectedItems=""selectedItems"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>";

        // The HTML preview is a fixed sample and never reflects the current settings.
        _htmlSnippet = @"<!-- SxSelectColumn 渲染为复选框列 -->
<div class=""sx-datagrid"">
    <div class=""sx-datagrid-row"">
        <div class=""sx-datagrid-cell sx-datagrid-select-cell"">
            <input type=""checkbox"" class=""sx-checkbox"" />
        </div>
        <div class=""sx-datagrid-cell"">Name</div>
    </div>
</div>";

        // Doubled braces in the interpolated verbatim string emit literal braces around the
        // JSON-like body, and numbers and booleans are written unquoted. Example with the
        // defaults: dataSource Local, dataCount 100, virtualize false, selectMode Multiple,
        // selectFromEntireRow false.
        _configSnippet = $@"{{
  ""dataSource"": ""{_dataSource}"",
  ""dataCount"": {_dataCount},
  ""virtualize"": {_virtualize.ToString().ToLower()},
  ""selectMode"": ""{_selectMode}"",
  ""selectFromEntireRow"": {_selectFromEntireRow.ToString().ToLower()}
}}";

        // Requests a render so the playground receives the new strings; when called from
        // HandleUpdate, the bound event callback triggers one as well.
        StateHasChanged();
    }
}

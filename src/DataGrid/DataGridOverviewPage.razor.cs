/*
 * Renders a live playground for SxDataGrid. Every grid option lives in a private field on this
 * page, and those same fields drive the property inspector, the live grid and the code, HTML and
 * config snippets. OnInitialized generates the sample rows, then builds the inspector groups and
 * the snippets. After that, each inspector edit arrives in HandleUpdate, which changes one field
 * and calls UpdateSnippets, and that call also asks for a re-render. RenderBlazor chooses between
 * an IQueryable grid (Local) and an ItemsProvider grid (Remote, served by LoadDataAsync), and both
 * use the column set from RenderColumns. RenderShowcase shows three fixed examples built from the
 * first rows of the same _allData list, so every view reads one shared list of rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// Both routes open the same page, so the bare component URL and its /Overview subpath show
/// identical content.
/// </summary>
[Route("/components/SxDataGrid")]
[Route("/components/SxDataGrid/Overview")]
public class DataGridOverviewPage : ComponentBase
{
    /// <summary>
    /// The one list of rows shared by the main grid, the remote provider and the three showcase
    /// grids. Replacing it on a dataCount change, or removing a row in HandleDelete, changes what
    /// every view shows on its next render.
    /// </summary>
    private List<DataGridPersonData> _allData = new();
    /// <summary>
    /// Holds the rows chosen in the select column, written back through its SelectedItemsChanged
    /// callback. It is reset to empty when selection is toggled or the select mode changes, so a
    /// multi-row selection never carries over into another mode.
    /// </summary>
    private IEnumerable<DataGridPersonData> _selectedItems = Enumerable.Empty<DataGridPersonData>();

    // Loading configuration
    private string _dataSource = "Local";
    /// <summary>
    /// Number of rows passed to DataGridSampleDataGenerator.Generate. The list is only rebuilt when
    /// an edit supplies a different number.
    /// </summary>
    private int _dataCount = 500;
    /// <summary>
    /// Milliseconds awaited before each remote page is served. Zero or a negative value skips the
    /// delay completely.
    /// </summary>
    private int _loadDelayMs = 300;

    // Configuration
    private bool _enableSelection = true;
    /// <summary>
    /// The initial mode offered by the select column. A change clears _selectedItems, so no stale
    /// rows stay selected under the new mode.
    /// </summary>
    private DataGridSelectMode _selectMode = DataGridSelectMode.Multiple;
    private bool _selectFromEntireRow;
    private bool _virtualize = true;
    /// <summary>
    /// Passed straight to the grid's OverscanCount with no clamping, so any integer the inspector
    /// sends reaches the grid unchanged.
    /// </summary>
    private int _overscanCount = 3;
    private bool _showHover = true;
    private bool _striped;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = true;
    /// <summary>
    /// No initializer, so this starts at DataGridResizeType's zero value until the inspector sends
    /// a member name.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows;
    private bool _showColumnOptions = true;
    private bool _enableSorting = true;
    /// <summary>
    /// When false, the grid receives a null FilterState and the filterable columns get
    /// Filterable=false. The _filterState object itself is kept, so earlier filter input is still
    /// there if filtering is switched back on.
    /// </summary>
    private bool _enableFiltering = true;

    // Filter state
    private SxFilterState _filterState = new();

    // Base properties
    private string _id = "";
    /// <summary>
    /// An empty string means "not set". The render code turns empty values into null, so the grid
    /// gets no attribute rather than an empty one.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Inspector
    private List<PropertyResultGroup> _inspectorGroups = new();

    // Snippets
    private string _htmlSnippet = "";
    /// <summary>
    /// JSON-style summary of the current options, shown in the playground's config pane and rebuilt
    /// by UpdateSnippets.
    /// </summary>
    private string _configSnippet = "";
    /// <summary>
    /// Razor markup matching the current options, rebuilt by UpdateSnippets after every inspector
    /// edit.
    /// </summary>
    private string _currentCode = "";
    /// <summary>
    /// No code in this class reassigns this value, so the code pane always highlights the snippet
    /// as razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Display text for the first showcase example. The verbatim string starts with a newline,
    /// which Trim removes so the code pane begins at the opening tag. The live grid beside it is
    /// built separately in RenderBasicGrid, so a change to one must be copied to the other by hand.
    /// </summary>
    private readonly string _basicCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Width=""60px"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Display text for the actions example, with the same Trim on the leading newline. The live
    /// grid beside it is built separately in RenderActionsGrid.
    /// </summary>
    private readonly string _actionsCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""操作"" Width=""120px"">
        <SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.ExtraSmall"">
            <SxButton IconStart=""pencil"" Size=""ControlSize.Small"" Appearance=""ButtonAppearance.Stealth"" OnClick=""@(() => Edit(context))"" />
            <SxButton IconStart=""delete"" Size=""ControlSize.Small"" Appearance=""ButtonAppearance.Stealth"" OnClick=""@(() => Delete(context))"" />
        </SxStack>
    </SxTemplateColumn>
</SxDataGrid>".Trim();

    /// <summary>
    /// Display text for the selection and filtering example. The live grid beside it is built
    /// separately in RenderSelectionFilterGrid.
    /// </summary>
    private readonly string _selectionFilterCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" ShowColumnOptions=""true"">
    <SxSelectColumn TGridItem=""Person"" SelectMode=""DataGridSelectMode.Multiple"" @bind-SelectedItems=""selected"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" Filterable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" Filterable=""true"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Builds the page shell in this order: header, section, page box, then the playground. The
    /// playground gets render fragments, which run when it renders them and so always read the
    /// current fields. The snippet strings, by contrast, are passed as their values at this render,
    /// which is why UpdateSnippets must update them before the render that follows an edit.
    /// Blazor's diff matches frames by these constant sequence numbers, so each call site keeps its
    /// own number.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "Overview 总览");
        __builder.AddComponentParameter(2, "Description", "SxDataGrid 的完整功能演示，包含所有可配置属性");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", ControlSize.ExtraSmall);
        __builder.AddComponentParameter(6, "Fill", true);
        __builder.AddAttribute(7, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", true);
            __builder2.AddComponentParameter(10, "PaddingSize", ControlSize.ExtraSmall);
            __builder2.AddComponentParameter(11, "EnableSafeArea", false);
            __builder2.AddAttribute(12, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                // Passed as property getters that build a new fragment each time. No render output
                // is cached, and every render reflects the fields as they are then.
                __builder3.AddComponentParameter(15, "Showcase", RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // These strings are read fresh on every render, so the panes show whatever the
                // last UpdateSnippets call produced.
                __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // The callback is created with this page as its receiver, so Blazor re-renders the
                // page after HandleUpdate returns, on top of the render UpdateSnippets already
                // requests.
                __builder3.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Order matters: the rows must exist before the first render, because the showcase grids take
    /// their first rows from _allData. BuildInspectorGroups and UpdateSnippets both read the field
    /// defaults, so they run after every field has its initial value.
    /// </summary>
    protected override void OnInitialized()
    {
        _allData = DataGridSampleDataGenerator.Generate(_dataCount);
        BuildInspectorGroups();
        UpdateSnippets();
    }

    /// <summary>
    /// Copies the current field values into seven inspector groups. Each item's Id is the key
    /// HandleUpdate switches on, so renaming an Id needs the matching case renamed too. In the
    /// shown code this runs only from OnInitialized, so these Values are the initial ones, and
    /// later edits are not written back into the items.
    /// </summary>
    private void BuildInspectorGroups()
    {
        // Enum-typed items use Enum.GetNames for their options and ToString for their value, so
        // the inspector always sends back a member name that Enum.Parse in HandleUpdate accepts.
        // The read-only "events" item has no case in HandleUpdate, so editing it would change
        // nothing.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            // 数据源配置
            new()
            {
                Title = "数据源配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "dataSource", Label = "数据源类型", Type = PropertyType.Enum, Value = _dataSource, Options = new List<string> { "Local", "Remote" }, Hint = "Local: IQueryable, Remote: ItemsProvider" },
                    new() { Id = "dataCount", Label = "数据量", Type = PropertyType.Number, Value = _dataCount, Hint = "生成的测试数据条数" },
                    new() { Id = "loadDelayMs", Label = "模拟加载延迟 (ms)", Type = PropertyType.Number, Value = _loadDelayMs, Hint = "仅 Remote 模式有效" }
                }
            },
            // 选择配置
            new()
            {
                Title = "选择配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "enableSelection", Label = "启用选择列", Type = PropertyType.Boolean, Value = _enableSelection },
                    new() { Id = "selectMode", Label = "选择模式 (SelectMode)", Type = PropertyType.Enum, Value = _selectMode.ToString(), Options = Enum.GetNames<DataGridSelectMode>().ToList() },
                    new() { Id = "selectFromEntireRow", Label = "点击整行选择 (SelectFromEntireRow)", Type = PropertyType.Boolean, Value = _selectFromEntireRow }
                }
            },
            // 虚拟滚动配置
            new()
            {
                Title = "虚拟滚动配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "virtualize", Label = "启用虚拟滚动 (Virtualize)", Type = PropertyType.Boolean, Value = _virtualize },
                    new() { Id = "overscanCount", Label = "预渲染行数 (OverscanCount)", Type = PropertyType.Number, Value = _overscanCount, Hint = "虚拟滚动时预先渲染的额外行数" }
                }
            },
            // 显示配置
            new()
            {
                Title = "显示配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "斑马纹 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() }
                }
            },
            // 列宽调整
            new()
            {
                Title = "列宽调整配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "调整类型 (ResizeType)", Type = PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "显示列菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            // 排序与筛选
            new()
            {
                Title = "排序与筛选",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "enableSorting", Label = "启用排序", Type = PropertyType.Boolean, Value = _enableSorting, Hint = "列头显示排序按钮" },
                    new() { Id = "enableFiltering", Label = "启用筛选", Type = PropertyType.Boolean, Value = _enableFiltering, Hint = "列头显示筛选按钮" }
                }
            },
            // 基础属性
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title },
                    new() { Id = "events", Label = "事件回调", Type = PropertyType.String, Value = "OnRowClick, OnRowDoubleClick, OnCellClick, OnRowFocus, OnSortChanged, OnFilterChanged", IsReadOnly = true }
                }
            }
        };
    }

    /// <summary>
    /// Applies one inspector edit, chosen by Id, and falls back to a fixed default when Value is
    /// null. An Id with no case falls through the switch and only refreshes the snippets. Boolean
    /// cases use a direct cast, which throws InvalidCastException if the value is not a boxed bool.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Any non-null value is stored as its ToString text. Only "Remote" switches the grid
            // to the provider path, and every other text keeps the local grid.
            case "dataSource": _dataSource = args.Value?.ToString() ?? "Local"; break;
            case "dataCount":
                // Convert.ToInt32 accepts any IConvertible value. For example, a boxed double
                // 1000.0 gives 1000, and a non-numeric string throws FormatException. A null value
                // becomes 500.
                var newCount = Convert.ToInt32(args.Value ?? 500);
                // The list is regenerated only when the count really changes. Sending 500 again
                // keeps the existing list, including any deletions made through HandleDelete,
                // while a new count replaces it and brings back deleted rows.
                if (newCount != _dataCount) { _dataCount = newCount; _allData = DataGridSampleDataGenerator.Generate(_dataCount); }
                break;
            // Stored as is. LoadDataAsync reads it on each request, so the new delay applies from
            // the next page fetch.
            case "loadDelayMs": _loadDelayMs = Convert.ToInt32(args.Value ?? 300); break;
            // Clearing the selection here keeps the summary caption from listing rows picked while
            // the select column was present.
            case "enableSelection": _enableSelection = (bool)(args.Value ?? true); _selectedItems = Enumerable.Empty<DataGridPersonData>(); break;
            // Enum.Parse is case-sensitive by default, so it throws ArgumentException for a name
            // that is not a DataGridSelectMode member. The selection is cleared because rows
            // picked under one mode may not be valid in the other.
            case "selectMode": _selectMode = Enum.Parse<DataGridSelectMode>(args.Value?.ToString() ?? "Multiple"); _selectedItems = Enumerable.Empty<DataGridPersonData>(); break;
            case "selectFromEntireRow": _selectFromEntireRow = (bool)(args.Value ?? false); break;
            case "virtualize": _virtualize = (bool)(args.Value ?? true); break;
            // There is no range check here. A negative or very large count is passed on to the
            // grid as received.
            case "overscanCount": _overscanCount = Convert.ToInt32(args.Value ?? 3); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // The member name comes from the inspector's option list, and the fallback name
            // applies only when the value is null.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            case "enableSorting": _enableSorting = (bool)(args.Value ?? true); break;
            case "enableFiltering": _enableFiltering = (bool)(args.Value ?? true); break;
            // 基础属性
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // This runs for every Id, known or not, so the snippets and the render request always
        // follow an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Serves one page to the remote grid from the in-memory list. Filters are applied first, then
    /// sorting, and the count is taken before paging, so totalCount is the filtered total. For
    /// example, with 500 rows, a filter leaving 120, StartIndex 100 and Count 50, totalCount is 120
    /// and rows 100 to 119 (20 items) come back. A null Count gives a page of 50.
    /// </summary>
    private async ValueTask<SxGridItemsProviderResult<DataGridPersonData>> LoadDataAsync(SxGridItemsProviderRequest<DataGridPersonData> request)
    {
        // The request's token is passed to Task.Delay, so a cancelled request ends with
        // TaskCanceledException before any data is touched. That exception goes back to the grid.
        if (_loadDelayMs > 0) await Task.Delay(_loadDelayMs, request.CancellationToken);

        // The query is rebuilt over _allData on every call, so rows deleted from the list drop out
        // of the next page and the next total.
        var filtered = _allData.AsQueryable();
        filtered = request.ApplyFilters(filtered);
        filtered = request.ApplySorting(filtered);
        // Count and the later Skip/Take each enumerate the filtered, sorted query on their own.
        // With LINQ to Objects this runs the filtering twice per request.
        var totalCount = filtered.Count();

        return SxGridItemsProviderResult<DataGridPersonData>.From(
            filtered.Skip(request.StartIndex).Take(request.Count ?? 50).ToList(),
            totalCount
        );
    }

    /// <summary>
    /// Only writes the row's Name to the console, and changes no state.
    /// </summary>
    private void HandleEdit(DataGridPersonData item) => Console.WriteLine($"Edit: {item.Name}");
    /// <summary>
    /// List.Remove uses the default equality comparer and returns false without error when the row
    /// is no longer in the list. StateHasChanged makes the local grid and the showcase grids read
    /// the shorter list, so the showcase grids shift up to the next rows.
    /// </summary>
    private void HandleDelete(DataGridPersonData item)
    {
        _allData.Remove(item);
        StateHasChanged();
    }
    private void HandleView(DataGridPersonData item) => Console.WriteLine($"View: {item.Name}");

    /// <summary>
    /// Builds the live preview: an optional selection caption above a flexible box holding one
    /// grid. The outer div is a flex column at full height, and the inner div gets flex: 1 with
    /// min-height: 0 so the grid can shrink and scroll inside the artboard instead of growing it.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(26, "div");
            __builder2.AddAttribute(27, "style", "height: 100%; display: flex; flex-direction: column; gap: 8px;");
            // Shown only when selection is enabled and at least one row is chosen. With 7 rows
            // selected, the caption shows 7, the first five names joined by commas, and a trailing
            // "...". With 5 or fewer, no ellipsis is shown.
            if (_enableSelection && _selectedItems.Any())
            {
                __builder2.OpenComponent<SxTypography>(28);
                __builder2.AddComponentParameter(29, "Variant", TypographyVariant.Caption);
                __builder2.AddComponentParameter(30, "Style", "flex-shrink: 0;");
                __builder2.AddAttribute(31, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.AddMarkupContent(32, "\n                        已选择: ");
                    // Count() enumerates the selection. It is evaluated twice per render here,
                    // once for the number and once for the ellipsis check.
                    __builder3.AddContent(33, _selectedItems.Count());
                    __builder3.AddMarkupContent(34, " 项 - ");
                    __builder3.AddContent(35, string.Join(", ", _selectedItems.Take(5).Select(x => x.Name)));
                    __builder3.AddContent(36, _selectedItems.Count() > 5 ? "..." : "");
                }));
                __builder2.CloseComponent();
            }
            __builder2.OpenElement(37, "div");
            __builder2.AddAttribute(38, "style", "flex: 1; min-height: 0; overflow: hidden;");
            // The two branches use different sequence numbers, so Blazor's diff treats them as
            // different components. Switching the data source drops one grid instance, with its
            // internal paging and scroll state, and creates the other.
            if (_dataSource == "Remote")
            {
                __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(39);
                // A new provider wrapping LoadDataAsync is created every time this fragment
                // renders.
                __builder2.AddComponentParameter(40, "ItemsProvider", new SxGridItemsProvider<DataGridPersonData>(LoadDataAsync));
                __builder2.AddComponentParameter(41, "Virtualize", _virtualize);
                __builder2.AddComponentParameter(42, "OverscanCount", _overscanCount);
                __builder2.AddComponentParameter(43, "ShowHover", _showHover);
                __builder2.AddComponentParameter(44, "Striped", _striped);
                __builder2.AddComponentParameter(45, "RowSize", _rowSize);
                __builder2.AddComponentParameter(46, "GenerateHeader", _generateHeader);
                __builder2.AddComponentParameter(47, "ResizableColumns", _resizableColumns);
                __builder2.AddComponentParameter(48, "ResizeType", _resizeType);
                __builder2.AddComponentParameter(49, "ResizeOnAllRows", _resizeOnAllRows);
                __builder2.AddComponentParameter(50, "ShowColumnOptions", _showColumnOptions);
                // The same _filterState instance is passed on every render and in both branches,
                // so filter input survives re-renders and data source switches. A null value turns
                // filtering off for the grid.
                __builder2.AddComponentParameter(51, "FilterState", _enableFiltering ? _filterState : null);
                // Empty base properties become null, so the grid sees them as unset rather than as
                // empty strings.
                __builder2.AddComponentParameter(52, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __builder2.AddComponentParameter(53, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                __builder2.AddComponentParameter(54, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                __builder2.AddComponentParameter(55, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                __builder2.AddAttribute(56, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.AddContent(57, RenderColumns);
                }));
                // The loading and empty placeholders exist only in the Remote branch. The local
                // grid gets neither fragment.
                __builder2.AddAttribute(58, "LoadingContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenElement(59, "div");
                    __builder3.AddAttribute(60, "style", "display: flex; align-items: center; gap: 8px; padding: 16px; justify-content: center;");
                    __builder3.OpenComponent<SxProgressRing>(61);
                    __builder3.AddComponentParameter(62, "Size", ControlSize.Small);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(63, "\n                                    ");
                    __builder3.AddMarkupContent(64, "<span>Loading data...</span>");
                    __builder3.CloseElement();
                }));
                __builder2.AddAttribute(65, "EmptyContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenElement(66, "div");
                    __builder3.AddAttribute(67, "style", "display: flex; flex-direction: column; align-items: center; gap: 8px; padding: 24px;");
                    __builder3.OpenComponent<SxIcon>(68);
                    __builder3.AddComponentParameter(69, "Name", "database");
                    __builder3.AddComponentParameter(70, "Size", IconSize.ExtraLarge);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(71, "\n                                    ");
                    __builder3.AddMarkupContent(72, "<span>No data</span>");
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
            }
            else
            {
                __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(73);
                // AsQueryable wraps the live list without copying it, so each render shows the
                // list as it stands, including deletions.
                __builder2.AddComponentParameter(74, "Items", _allData.AsQueryable());
                __builder2.AddComponentParameter(75, "Virtualize", _virtualize);
                __builder2.AddComponentParameter(76, "OverscanCount", _overscanCount);
                __builder2.AddComponentParameter(77, "ShowHover", _showHover);
                __builder2.AddComponentParameter(78, "Striped", _striped);
                __builder2.AddComponentParameter(79, "RowSize", _rowSize);
                __builder2.AddComponentParameter(80, "GenerateHeader", _generateHeader);
                __builder2.AddComponentParameter(81, "ResizableColumns", _resizableColumns);
                __builder2.AddComponentParameter(82, "ResizeType", _resizeType);
                __builder2.AddComponentParameter(83, "ResizeOnAllRows", _resizeOnAllRows);
                __builder2.AddComponentParameter(84, "ShowColumnOptions", _showColumnOptions);
                __builder2.AddComponentParameter(85, "FilterState", _enableFiltering ? _filterState : null);
                __builder2.AddComponentParameter(86, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __builder2.AddComponentParameter(87, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                __builder2.AddComponentParameter(88, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                __builder2.AddComponentParameter(89, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                __builder2.AddAttribute(90, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.AddContent(91, RenderColumns);
                }));
                __builder2.CloseComponent();
            }
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Column set shared by the local and remote grids. The select column comes first, and only
    /// while selection is enabled. Sorting applies to every property column, while filtering
    /// applies only to Name, Age and Department. Changing a column here changes both grids
    /// together.
    /// </summary>
    private RenderFragment RenderColumns => __builder =>
    {
        if (_enableSelection)
        {
            __builder.OpenComponent<SxSelectColumn<DataGridPersonData>>(92);
            __builder.AddComponentParameter(93, "SelectMode", _selectMode);
            __builder.AddComponentParameter(94, "SelectFromEntireRow", _selectFromEntireRow);
            __builder.AddComponentParameter(95, "SelectedItems", _selectedItems);
            // Only writes the field. Because the callback's receiver is this page, Blazor
            // re-renders it afterwards and the selection caption updates, but the snippets are not
            // rebuilt, since they do not depend on the selection.
            __builder.AddComponentParameter(96, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<DataGridPersonData>>(this, value => _selectedItems = value));
            __builder.CloseComponent();
        }
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(97);
        __builder.AddComponentParameter(98, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
        __builder.AddComponentParameter(99, "Title", "ID");
        __builder.AddComponentParameter(100, "Width", "70px");
        __builder.AddComponentParameter(101, "Sortable", (bool?)_enableSorting);
        __builder.CloseComponent();
        __builder.AddMarkupContent(102, "\n        ");
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(103);
        __builder.AddComponentParameter(104, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
        __builder.AddComponentParameter(105, "Title", "姓名");
        __builder.AddComponentParameter(106, "Sortable", (bool?)_enableSorting);
        __builder.AddComponentParameter(107, "Filterable", _enableFiltering);
        __builder.CloseComponent();
        __builder.AddMarkupContent(108, "\n        ");
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(109);
        __builder.AddComponentParameter(110, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
        __builder.AddComponentParameter(111, "Title", "年龄");
        __builder.AddComponentParameter(112, "Width", "80px");
        __builder.AddComponentParameter(113, "Align", DataGridAlign.End);
        __builder.AddComponentParameter(114, "Sortable", (bool?)_enableSorting);
        __builder.AddComponentParameter(115, "Filterable", _enableFiltering);
        __builder.CloseComponent();
        __builder.AddMarkupContent(116, "\n        ");
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(117);
        __builder.AddComponentParameter(118, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
        __builder.AddComponentParameter(119, "Title", "邮箱");
        __builder.AddComponentParameter(120, "Sortable", (bool?)_enableSorting);
        __builder.CloseComponent();
        __builder.AddMarkupContent(121, "\n        ");
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(122);
        __builder.AddComponentParameter(123, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
        __builder.AddComponentParameter(124, "Title", "部门");
        __builder.AddComponentParameter(125, "Sortable", (bool?)_enableSorting);
        __builder.AddComponentParameter(126, "Filterable", _enableFiltering);
        __builder.CloseComponent();
        __builder.AddMarkupContent(127, "\n        ");
        __builder.OpenComponent<SxPropertyColumn<DataGridPersonData, decimal>>(128);
        __builder.AddComponentParameter(129, "Property", (Expression<Func<DataGridPersonData, decimal>>)(p => p.Salary));
        __builder.AddComponentParameter(130, "Title", "薪资");
        __builder.AddComponentParameter(131, "Width", "100px");
        __builder.AddComponentParameter(132, "Align", DataGridAlign.End);
        __builder.AddComponentParameter(133, "Sortable", (bool?)_enableSorting);
        // The standard C0 format is the current culture's currency format with no decimals. For
        // example, 12345.6 shows as 12,346 with that culture's currency symbol.
        __builder.AddComponentParameter(134, "Format", "C0");
        __builder.CloseComponent();
        __builder.AddMarkupContent(135, "\n        ");
        __builder.OpenComponent<SxTemplateColumn<DataGridPersonData>>(136);
        __builder.AddComponentParameter(137, "Title", "状态");
        __builder.AddComponentParameter(138, "Width", "90px");
        __builder.AddAttribute(139, "ChildContent", (RenderFragment<DataGridPersonData>)(context => __builder2 =>
        {
            __builder2.OpenComponent<SxTag>(140);
            // Only an exact, case-sensitive "Active" gets the filled tag. Any other status,
            // including null, gets the outline tag.
            __builder2.AddComponentParameter(141, "Appearance", context.Status == "Active" ? TagAppearance.Filled : TagAppearance.Outline);
            __builder2.AddComponentParameter(142, "Size", ControlSize.Small);
            __builder2.AddAttribute(143, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddContent(144, context.Status);
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(145, "\n        ");
        __builder.OpenComponent<SxTemplateColumn<DataGridPersonData>>(146);
        __builder.AddComponentParameter(147, "Title", "操作");
        __builder.AddComponentParameter(148, "Width", "120px");
        __builder.AddComponentParameter(149, "Align", DataGridAlign.Start);
        // The template runs once per row. context is that row, and each button's lambda captures
        // it, so a click acts on the row it was drawn in.
        __builder.AddAttribute(150, "ChildContent", (RenderFragment<DataGridPersonData>)(context => __builder2 =>
        {
            __builder2.OpenComponent<SxStack>(151);
            __builder2.AddComponentParameter(152, "Orientation", StackOrientation.Horizontal);
            __builder2.AddComponentParameter(153, "Gap", ControlSize.ExtraSmall);
            __builder2.AddAttribute(154, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxButton>(155);
                __builder3.AddComponentParameter(156, "IconStart", "eye");
                __builder3.AddComponentParameter(157, "Size", ControlSize.Small);
                __builder3.AddComponentParameter(158, "Appearance", ButtonAppearance.Stealth);
                __builder3.AddComponentParameter(159, "Title", "查看");
                // Both View and Edit only log to the console. Delete is the only action that
                // changes data.
                __builder3.AddComponentParameter(160, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleView(context)));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(161, "\n                ");
                __builder3.OpenComponent<SxButton>(162);
                __builder3.AddComponentParameter(163, "IconStart", "pencil");
                __builder3.AddComponentParameter(164, "Size", ControlSize.Small);
                __builder3.AddComponentParameter(165, "Appearance", ButtonAppearance.Stealth);
                __builder3.AddComponentParameter(166, "Title", "编辑");
                __builder3.AddComponentParameter(167, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleEdit(context)));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(168, "\n                ");
                __builder3.OpenComponent<SxButton>(169);
                __builder3.AddComponentParameter(170, "IconStart", "delete");
                __builder3.AddComponentParameter(171, "Size", ControlSize.Small);
                __builder3.AddComponentParameter(172, "Appearance", ButtonAppearance.Stealth);
                __builder3.AddComponentParameter(173, "Title", "删除");
                // Goes through HandleDelete, which removes the row from the shared list and
                // re-renders, so the row also disappears from the showcase grids if it was among
                // their first rows.
                __builder3.AddComponentParameter(174, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDelete(context)));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the three fixed examples. Each scenario group pairs a live grid fragment with its
    /// display code string and does not depend on any inspector option.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(175);
        __builder.AddComponentParameter(176, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(177, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(178, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(179, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(180);
            __builder2.AddComponentParameter(181, "Title", "基础用法");
            __builder2.AddComponentParameter(182, "Effect", RenderBasicGrid);
            __builder2.AddComponentParameter(183, "Code", _basicCode);
            __builder2.AddComponentParameter(184, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(185, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(186);
            __builder2.AddComponentParameter(187, "Title", "带操作列");
            __builder2.AddComponentParameter(188, "Effect", RenderActionsGrid);
            __builder2.AddComponentParameter(189, "Code", _actionsCode);
            __builder2.AddComponentParameter(190, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(191, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(192);
            __builder2.AddComponentParameter(193, "Title", "选择与筛选");
            __builder2.AddComponentParameter(194, "Effect", RenderSelectionFilterGrid);
            __builder2.AddComponentParameter(195, "Code", _selectionFilterCode);
            __builder2.AddComponentParameter(196, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the first five rows of the shared list, or fewer if dataCount is below five. The rows
    /// therefore change when the count is changed or a row is deleted.
    /// </summary>
    private RenderFragment RenderBasicGrid => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(197);
        __builder.AddComponentParameter(198, "Items", _allData.Take(5).AsQueryable());
        __builder.AddAttribute(199, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(200);
            __builder2.AddComponentParameter(201, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            __builder2.AddComponentParameter(202, "Title", "ID");
            __builder2.AddComponentParameter(203, "Width", "60px");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(204, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(205);
            __builder2.AddComponentParameter(206, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            __builder2.AddComponentParameter(207, "Title", "姓名");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(208, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(209);
            __builder2.AddComponentParameter(210, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            __builder2.AddComponentParameter(211, "Title", "邮箱");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(212, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(213);
            __builder2.AddComponentParameter(214, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            __builder2.AddComponentParameter(215, "Title", "部门");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Same first five rows as the basic example, plus a template column that draws two stealth
    /// icon buttons per row. Unlike RenderColumns, these buttons get no OnClick.
    /// </summary>
    private RenderFragment RenderActionsGrid => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(216);
        __builder.AddComponentParameter(217, "Items", _allData.Take(5).AsQueryable());
        __builder.AddAttribute(218, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(219);
            __builder2.AddComponentParameter(220, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            __builder2.AddComponentParameter(221, "Title", "ID");
            __builder2.AddComponentParameter(222, "Width", "60px");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(223, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(224);
            __builder2.AddComponentParameter(225, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            __builder2.AddComponentParameter(226, "Title", "姓名");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(227, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(228);
            __builder2.AddComponentParameter(229, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            __builder2.AddComponentParameter(230, "Title", "部门");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(231, "\n            ");
            __builder2.OpenComponent<SxTemplateColumn<DataGridPersonData>>(232);
            __builder2.AddComponentParameter(233, "Title", "操作");
            __builder2.AddComponentParameter(234, "Width", "120px");
            __builder2.AddAttribute(235, "ChildContent", (RenderFragment<DataGridPersonData>)(context => __builder3 =>
            {
                __builder3.OpenComponent<SxStack>(236);
                __builder3.AddComponentParameter(237, "Orientation", StackOrientation.Horizontal);
                __builder3.AddComponentParameter(238, "Gap", ControlSize.ExtraSmall);
                __builder3.AddAttribute(239, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxButton>(240);
                    __builder4.AddComponentParameter(241, "IconStart", "pencil");
                    __builder4.AddComponentParameter(242, "Size", ControlSize.Small);
                    __builder4.AddComponentParameter(243, "Appearance", ButtonAppearance.Stealth);
                    __builder4.AddComponentParameter(244, "Title", "编辑");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(245, "\n                    ");
                    __builder4.OpenComponent<SxButton>(246);
                    __builder4.AddComponentParameter(247, "IconStart", "delete");
                    __builder4.AddComponentParameter(248, "Size", ControlSize.Small);
                    __builder4.AddComponentParameter(249, "Appearance", ButtonAppearance.Stealth);
                    __builder4.AddComponentParameter(250, "Title", "删除");
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the first eight rows and always shows column options, whatever the inspector says. The
    /// select column has no SelectedItems binding, so any selection here stays inside this grid and
    /// never reaches _selectedItems or the caption.
    /// </summary>
    private RenderFragment RenderSelectionFilterGrid => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(251);
        __builder.AddComponentParameter(252, "Items", _allData.Take(8).AsQueryable());
        __builder.AddComponentParameter(253, "ShowColumnOptions", true);
        __builder.AddAttribute(254, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxSelectColumn<DataGridPersonData>>(255);
            __builder2.AddComponentParameter(256, "SelectMode", DataGridSelectMode.Multiple);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(257, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(258);
            __builder2.AddComponentParameter(259, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            __builder2.AddComponentParameter(260, "Title", "ID");
            __builder2.AddComponentParameter(261, "Width", "60px");
            __builder2.AddComponentParameter(262, "Sortable", (bool?)true);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(263, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(264);
            __builder2.AddComponentParameter(265, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            __builder2.AddComponentParameter(266, "Title", "姓名");
            __builder2.AddComponentParameter(267, "Sortable", (bool?)true);
            __builder2.AddComponentParameter(268, "Filterable", true);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(269, "\n            ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(270);
            __builder2.AddComponentParameter(271, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            __builder2.AddComponentParameter(272, "Title", "部门");
            __builder2.AddComponentParameter(273, "Sortable", (bool?)true);
            __builder2.AddComponentParameter(274, "Filterable", true);
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds all three snippet strings from the current fields, then requests a render. The data
    /// source line in a raw string literal ends with a space so that the attribute's closing quote
    /// does not sit against the literal's delimiter, and Trim then removes that space.
    /// </summary>
    private void UpdateSnippets()
    {
        var dataSource = _dataSource == "Remote" ? """ItemsProvider="LoadDataAsync" """.Trim() : """Items="people.AsQueryable()" """.Trim();
        // bool.ToString() gives "True" or "False", and ToLower turns these into Razor and JSON
        // literals. The select column line, with its own newline and indent, appears only while
        // selection is enabled, so disabling it leaves a blank indented line. Enum fields are
        // written as their member names after the type prefix, for example DataGridRowSize.Small.
        _currentCode = $@"<SxDataGrid TGridItem=""Person""
            {dataSource}
            Virtualize=""{_virtualize.ToString().ToLower()}""
            ShowHover=""{_showHover.ToString().ToLower()}""
            Striped=""{_striped.ToString().ToLower()}""
            RowSize=""DataGridRowSize.{_rowSize}""
            GenerateHeader=""GenerateHeaderOption.{_generateHeader}""
            ResizableColumns=""{_resizableColumns.ToString().ToLower()}""
            ShowColumnOptions=""{_showColumnOptions.ToString().ToLower()}"">
    {(_enableSelection ? "<SxSelectColumn TGridItem=\"Person\" SelectMode=\"DataGridSelectMode." + _selectMode + "\" />\n    " : "")}
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Sortable=""{_enableSorting.ToString().ToLower()}"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""{_enableSorting.ToString().ToLower()}"" Filterable=""{_enableFiltering.ToString().ToLower()}"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""操作"">
        <SxButton IconStart=""pencil"" Size=""ControlSize.Small"" OnClick=""@(() => Edit(context))"" />
        <SxButton IconStart=""delete"" Size=""ControlSize.Small"" OnClick=""@(() => Delete(context))"" />
    </SxTemplateColumn>
</SxDataGrid>";

        // Fixed sample markup with two sample rows and ellipses. It is rebuilt on every call but
        // does not read any of the option fields.
        _htmlSnippet = @"<div class=""sx-datagrid sx-datagrid--virtualize sx-datagrid--hover"">
    <div class=""sx-datagrid-header"">
        <div class=""sx-datagrid-header-row"">
            <div class=""sx-datagrid-cell sx-datagrid-header-cell"">ID</div>
            <div class=""sx-datagrid-cell sx-datagrid-header-cell"">姓名</div>
            ...
        </div>
    </div>
    <div class=""sx-datagrid-body"">
        <div class=""sx-datagrid-row sx-datagrid-data-row"">
            <div class=""sx-datagrid-cell"">1</div>
            <div class=""sx-datagrid-cell"">Alice</div>
            ...
        </div>
    </div>
</div>";

        // In this interpolated verbatim string, doubled braces give the literal JSON braces,
        // booleans use the lowercase form, and enum values appear as quoted member names. For
        // example, a count of 1000 with Remote data gives "dataSource": "Remote" and "dataCount":
        // 1000.
        _configSnippet = $@"{{
  ""dataSource"": ""{_dataSource}"",
  ""dataCount"": {_dataCount},
  ""virtualize"": {_virtualize.ToString().ToLower()},
  ""enableSelection"": {_enableSelection.ToString().ToLower()},
  ""selectMode"": ""{_selectMode}"",
  ""showHover"": {_showHover.ToString().ToLower()},
  ""striped"": {_striped.ToString().ToLower()},
  ""rowSize"": ""{_rowSize}"",
  ""resizableColumns"": {_resizableColumns.ToString().ToLower()},
  ""showColumnOptions"": {_showColumnOptions.ToString().ToLower()},
  ""enableSorting"": {_enableSorting.ToString().ToLower()},
  ""enableFiltering"": {_enableFiltering.ToString().ToLower()}
}}";
        // Requests a render so the playground gets the new strings. This also runs during
        // OnInitialized, where it queues a render before the first one has happened.
        StateHasChanged();
    }
}

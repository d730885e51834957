/*
 * Builds a demo page for a data grid that loads its rows asynchronously. OnInitialized generates
 * 500 sample records, builds the property-inspector groups and fills the code snippets. Every grid
 * on the page pulls rows through LoadDataAsync, which waits a configurable delay and then filters,
 * sorts, counts and pages the in-memory list. The render hands a playground component three
 * things: a showcase of fixed example grids, a live preview grid whose options come from the
 * private fields, and the snippet strings. Inspector edits arrive in HandleUpdate, which sets one
 * field, rebuilds the snippets and re-renders. The delay field is shared by all grids, because
 * LoadDataAsync reads it on every request.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// The route attribute makes the router serve this component at that fixed path; it is the only way
/// the page is reached in the shown code, so renaming the path changes the page's URL.
/// </summary>
[Route("/components/SxDataGrid/RemoteData")]
public class DataGridRemoteDataPage : ComponentBase
{
    #region 状态

    /// <summary>
    /// Replaced once in OnInitialized with 500 generated records and never modified afterwards.
    /// LoadDataAsync only reads it through AsQueryable, so every request sees the same full set
    /// before filtering.
    /// </summary>
    private List<DataGridPersonData> _allData = new();

    // 远程数据相关
    private int _loadDelayMs = 500;
    /// <summary>
    /// Paired with _loadDelayMs: both start at the values the inspector shows first and are
    /// rewritten by HandleUpdate. This flag reaches the page only through the config snippet, where
    /// it is printed as a lowercase JSON boolean.
    /// </summary>
    private bool _showLoadingIndicator = true;

    // 基础属性
    private bool _showHover = true;
    /// <summary>
    /// These display options are passed only to the preview grid in RenderBlazor; the showcase
    /// grids use their own fixed values.
    /// </summary>
    private bool _striped = false;
    /// <summary>
    /// The default must be a valid DataGridRowSize name when converted with ToString, because that
    /// text becomes the inspector's initial Select value and is later parsed back with Enum.Parse.
    /// </summary>
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    /// <summary>
    /// Sticky is also the fallback HandleUpdate uses when the inspector sends a null value for
    /// generateHeader.
    /// </summary>
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;

    // 列调整属性
    private bool _resizableColumns = false;
    /// <summary>
    /// Discrete is the same default HandleUpdate falls back to on null, so a cleared select
    /// restores the starting mode.
    /// </summary>
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    /// <summary>
    /// Along with _resizableColumns and _showColumnOptions, these start false, and HandleUpdate's
    /// null fallbacks are false as well.
    /// </summary>
    private bool _resizeOnAllRows = false;
    /// <summary>
    /// Feeds only the ShowColumnOptions parameter of the preview grid.
    /// </summary>
    private bool _showColumnOptions = false;

    // 继承属性
    private string _id = "";
    /// <summary>
    /// These inherited-attribute fields and _id start empty. RenderBlazor turns an empty value into
    /// null before passing it to the grid, so an empty inspector box and an untouched one send the
    /// same thing.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Inspector
    private List<PropertyResultGroup> _inspectorGroups = new();

    // Snippets
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    /// <summary>
    /// Rebuilt by UpdateSnippets from the current delay value, whereas _codeLang stays "razor" for
    /// the playground's code viewer.
    /// </summary>
    private string _currentCode = "";
    private string _codeLang = "razor";

    // Scenario Groups
    private readonly string _filterSortCode = """
    // SxGridItemsProviderRequest<T> 包含以下属性：
    public readonly struct SxGridItemsProviderRequest<TGridItem>
    {
        public int StartIndex { get; }                    // 起始索引
        public int? Count { get; }                        // 请求数量
        public SxColumnBase<TGridItem>? SortByColumn { get; }  // 排序列
        public bool SortByAscending { get; }              // 是否升序
        public IReadOnlyList<SxFilterDescriptor>? Filters { get; }  // 过滤器
        public CancellationToken CancellationToken { get; }  // 取消令牌

        // 辅助方法
        public IQueryable<TGridItem> ApplyFilters(IQueryable<TGridItem> source);
        public IQueryable<TGridItem> ApplySorting(IQueryable<TGridItem> source);
    }

    // SxFilterDescriptor 包含：
    public abstract class SxFilterDescriptor
    {
        public string PropertyName { get; }   // 属性名，如 "Name"
        public string? FilterValue { get; }   // 用户输入的值
        public bool IsEnabled { get; }        // 是否启用
    }

    // 返回结果
    public static SxGridItemsProviderResult<T> From(
        ICollection<T> items,   // 当前页数据
        int totalItemCount      // 总数（用于虚拟滚动计算）
    );
    """.Trim();

    /// <summary>
    /// Display text only: the ItemsProvider sample, including the second approach inside a block
    /// comment, is shown verbatim in the showcase and never compiled. Trim removes the leading and
    /// trailing whitespace the raw literal leaves.
    /// </summary>
    private readonly string _asyncGridCode = """
    @* 使用 ItemsProvider 委托异步加载数据，支持服务端过滤和排序 *@
    <SxDataGrid TGridItem="Person"
                ItemsProvider="LoadDataAsync"
                Virtualize="true"
                ShowColumnOptions="true">
        <SxPropertyColumn Property="@(p => p.Id)" Title="ID" />
        <SxPropertyColumn Property="@(p => p.Name)" Title="姓名" Sortable="true" />
        <SxPropertyColumn Property="@(p => p.Age)" Title="年龄" Sortable="true" />
        <SxPropertyColumn Property="@(p => p.Department)" Title="部门" />
    </SxDataGrid>

    @code {
        private async ValueTask<SxGridItemsProviderResult<Person>> LoadDataAsync(
            SxGridItemsProviderRequest<Person> request)
        {
            // ========== 方式一：客户端过滤/排序（适用于数据量较小的场景） ==========
            var query = _allData.AsQueryable();

            // 应用过滤 - request.ApplyFilters 会自动根据用户输入构建 LINQ 表达式
            // 支持的过滤语法：
            //   文本: "alice" (包含), "=Alice" (精确), "ali*" (开头), "*son" (结尾)
            //   数字: "30" (等于), ">30" (大于), ">=30", "<30", "20-40" (范围)
            //   布尔: "true"/"yes"/"1" 或 "false"/"no"/"0"
            query = request.ApplyFilters(query);

            // 应用排序 - 根据用户点击的列和排序方向
            query = request.ApplySorting(query);

            var totalCount = query.Count();
            var items = query.Skip(request.StartIndex).Take(request.Count ?? 20).ToList();

            return SxGridItemsProviderResult<Person>.From(items, totalCount);

            // ========== 方式二：服务端过滤/排序（适用于大数据量或真实 API） ==========
            // 从 request 中提取过滤和排序信息，传递给后端 API
            /*
            var url = $"/api/people?skip={request.StartIndex}&take={request.Count}";

            // 添加排序参数
            if (request.SortByColumn != null)
            {
                var sortField = request.SortByColumn.Title;  // 或使用自定义属性
                var sortDir = request.SortByAscending ? "asc" : "desc";
                url += $"&sortBy={sortField}&sortDir={sortDir}";
            }

            // 添加过滤参数
            if (request.Filters?.Count > 0)
            {
                foreach (var filter in request.Filters.Where(f => f.IsEnabled))
                {
                    // filter.PropertyName - 属性名如 "Name", "Age"
                    // filter.FilterValue - 用户输入的原始值
                    url += $"&filter_{filter.PropertyName}={filter.FilterValue}";
                }
            }

            var response = await Http.GetFromJsonAsync<ApiResponse>(url);
            return SxGridItemsProviderResult<Person>.From(response.Items, response.TotalCount);
            */
        }
    }
    """.Trim();

    /// <summary>
    /// Shown as code next to RenderCustomStatesGrid, which builds the equivalent loading, empty and
    /// error templates in C#; the two are kept in step by hand.
    /// </summary>
    private readonly string _customStatesCode = """
    @* 自定义加载、空数据和错误状态的显示 *@
    <SxDataGrid TGridItem="Person"
                ItemsProvider="LoadDataAsync"
                Virtualize="true">
        <LoadingContent>
            <div class="custom-loading">
                <SxProgressRing Size="ControlSize.Medium" />
                <span>Fetching data from server...</span>
            </div>
        </LoadingContent>
        <EmptyContent>
            <div class="custom-empty">
                <SxIcon Name="database" Size="IconSize.Size32" />
                <span>No records found</span>
            </div>
        </EmptyContent>
        <ErrorContent Context="exception">
            <div class="custom-error">
                <SxIcon Name="error-circle" Size="IconSize.Size32" />
                <span>Error: @exception.Message</span>
            </div>
        </ErrorContent>
        <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
        <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    </SxDataGrid>
    """.Trim();

    #endregion

    #region 生命周期

    /// <summary>
    /// Fills the data and inspector model before the first render, then produces the initial
    /// snippet text so the playground never receives empty snippets.
    /// </summary>
    protected override void OnInitialized()
    {
        // Generation happens once per component instance, so every grid on the page and every
        // later request share one 500-row list.
        _allData = DataGridSampleDataGenerator.Generate(500);
        // Each PropertyItem Id must equal a case label in HandleUpdate; an Id with no matching
        // case still triggers UpdateSnippets but changes no field. Initial Values are read from
        // the fields here, so the inspector starts in sync with what RenderBlazor renders.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                // Select items take their Options from Enum.GetNames, so every choice the
                // inspector can send is an exact enum name that Enum.Parse in HandleUpdate
                // accepts.
                Title = "远程数据配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "loadDelayMs", Label = "模拟加载延迟 (ms)", Type = PropertyType.Number, Value = _loadDelayMs, Hint = "模拟网络延迟的毫秒数" },
                    new() { Id = "showLoadingIndicator", Label = "显示加载指示器", Type = PropertyType.Boolean, Value = _showLoadingIndicator },
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Select, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Select, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Select, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions },
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title },
                }
            }
        };

        // Must run after the fields hold their initial values, because the snippets interpolate
        // _loadDelayMs and _showLoadingIndicator.
        UpdateSnippets();
    }

    #endregion

    #region 页面

    /// <summary>
    /// Written directly against RenderTreeBuilder. The literal sequence numbers must stay fixed per
    /// call site so the renderer can match frames between renders; computing them at runtime would
    /// break that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The header has static text only and does not depend on any field.
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "Remote Data 远程数据");
        __builder.AddComponentParameter(2, "Description", "使用 ItemsProvider 异步加载远程数据");
        __builder.CloseComponent();

        // The section and page box are layout wrappers: Fill plus zero gutter and padding give the
        // playground the whole content area.
        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        // The lambda parameter is a separate builder for the child fragment, which is why its
        // sequence numbers can continue from 7 without clashing with the outer ones.
        __builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                // The playground receives everything the page produces: fragments for the showcase
                // and live preview, the three snippet strings, the inspector groups, and the
                // update callback.
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are read as properties here, so each render
                // creates fresh fragments that capture the current field values.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // Snippet strings are passed by value at render time, so new snippet text reaches
                // the playground only after a re-render, which UpdateSnippets requests.
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as the receiver makes Blazor re-render this
                // component after HandleUpdate finishes, in addition to the explicit
                // StateHasChanged in UpdateSnippets.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    #endregion

    #region 事件

    /// <summary>
    /// Applies one inspector change per call by matching args.Id against the Ids defined in
    /// OnInitialized, then rebuilds the snippets. Each case has a null fallback equal to that
    /// field's initial value. Non-null values must already be of the expected kind: a boolean for
    /// the casts, and an exact enum name for Enum.Parse, which is case-sensitive here and throws on
    /// anything else.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Convert.ToInt32 accepts a boxed number of any numeric type or a numeric string. For
            // example, a boxed double 750.0 becomes 750, and null becomes 500. The new delay
            // applies to the next LoadDataAsync call on every grid.
            case "loadDelayMs": _loadDelayMs = Convert.ToInt32(args.Value ?? 500); break;
            case "showLoadingIndicator": _showLoadingIndicator = (bool)(args.Value ?? true); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Enum.Parse reads the option text back into the enum. For example, the Select value
            // "Small" round-trips to DataGridRowSize.Small, the same text ToString produced in
            // OnInitialized.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text properties keep an empty string instead of null, so the IsNullOrEmpty checks in
            // RenderBlazor are the single place where empty becomes null.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every Id, including unknown ones, so the snippets and the re-render always
        // follow an update.
        UpdateSnippets();
    }

    /// <summary>
    /// 异步数据加载委托：支持服务端过滤、排序和分页
    /// </summary>
    private async ValueTask<SxGridItemsProviderResult<DataGridPersonData>> LoadDataAsync(
        SxGridItemsProviderRequest<DataGridPersonData> request)
    {
        // 模拟网络延迟
        await Task.Delay(_loadDelayMs, request.CancellationToken);

        // AsQueryable over the in-memory list lets the request's ApplyFilters and ApplySorting
        // compose on an IQueryable, while execution stays in memory.
        var query = _allData.AsQueryable();

        // 应用过滤
        query = request.ApplyFilters(query);

        // 应用排序
        query = request.ApplySorting(query);

        // Count runs the filtered, sorted query once; the page below runs it again, so both use
        // the same filter state from this request.
        var totalCount = query.Count();
        // Skip must follow ApplySorting so that consecutive pages come from one consistent order.
        // When the request gives no Count, 20 rows are taken, and Skip past the end simply yields
        // an empty list.
        var items = query.Skip(request.StartIndex).Take(request.Count ?? 20).ToList();

        // The result carries the page and the filtered total separately; the grid can use the
        // total to size its virtualized scroll area.
        return SxGridItemsProviderResult<DataGridPersonData>.From(items, totalCount);
    }

    #endregion

    #region Snippets

    /// <summary>
    /// Builds the live preview grid from the current fields on each render, so inspector changes
    /// appear as soon as HandleUpdate triggers a re-render. The fixed-height wrapper div with
    /// hidden overflow lets the virtualized grid scroll inside the artboard.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(3, "div");
            artboard.AddAttribute(4, "style", "height: 100%; overflow: hidden;");
            artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(5);
            // A new provider delegate wrapping LoadDataAsync is created on each render, so the
            // preview shares the delay and data of the showcase grids.
            artboard.AddComponentParameter(6, "ItemsProvider", new SxGridItemsProvider<DataGridPersonData>(LoadDataAsync));
            artboard.AddComponentParameter(7, "Virtualize", true);
            artboard.AddComponentParameter(8, "ShowHover", _showHover);
            artboard.AddComponentParameter(9, "Striped", _striped);
            artboard.AddComponentParameter(10, "RowSize", _rowSize);
            artboard.AddComponentParameter(11, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(12, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(13, "ResizeType", _resizeType);
            artboard.AddComponentParameter(14, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddComponentParameter(15, "ShowColumnOptions", _showColumnOptions);
            // IsNullOrEmpty turns both null and "" into null for the grid, so an empty inspector
            // box sends null rather than an empty string.
            artboard.AddComponentParameter(16, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(17, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(18, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(19, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(20, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(21);
                // The explicit Expression cast fixes the lambda's type to what
                // SxPropertyColumn<DataGridPersonData, int> expects; without it the untyped lambda
                // could not be boxed as a component parameter.
                grid.AddComponentParameter(22, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                grid.AddComponentParameter(23, "Title", "ID");
                grid.AddComponentParameter(24, "Width", "80px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(25);
                grid.AddComponentParameter(26, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(27, "Title", "姓名");
                // Sortable is boxed as bool? to match a nullable parameter. Only Name, Age and
                // Department are marked sortable in this grid, while ID and Email pass no Sortable
                // value.
                grid.AddComponentParameter(28, "Sortable", (bool?)true);
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(29);
                grid.AddComponentParameter(30, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                grid.AddComponentParameter(31, "Title", "年龄");
                grid.AddComponentParameter(32, "Sortable", (bool?)true);
                grid.AddComponentParameter(33, "Width", "80px");
                grid.AddComponentParameter(34, "Align", DataGridAlign.Center);
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(35);
                grid.AddComponentParameter(36, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                grid.AddComponentParameter(37, "Title", "邮箱");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(38);
                grid.AddComponentParameter(39, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                grid.AddComponentParameter(40, "Title", "部门");
                grid.AddComponentParameter(41, "Sortable", (bool?)true);
                grid.CloseComponent();

                // A template column renders its own cell from each row instead of reading one
                // property.
                grid.OpenComponent<SxTemplateColumn<DataGridPersonData>>(42);
                grid.AddComponentParameter(43, "Title", "状态");
                // The outer lambda receives the row and returns the fragment that renders that
                // row's cell.
                grid.AddComponentParameter(44, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                {
                    cell.OpenComponent<SxTag>(45);
                    // The comparison is exact and case-sensitive: only the status text "Active"
                    // gets the Brand appearance, and every other value, including null, gets
                    // Neutral.
                    cell.AddComponentParameter(46, "Appearance", context.Status == "Active" ? TagAppearance.Brand : TagAppearance.Neutral);
                    // AddContent writes the status as encoded text, so any markup in the data is
                    // shown literally.
                    cell.AddComponentParameter(47, "ChildContent", (RenderFragment)(tag => tag.AddContent(48, context.Status)));
                    cell.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            // Only a loading template is given to the preview grid, unlike the custom-states
            // example, which also supplies empty and error templates.
            artboard.AddComponentParameter(49, "LoadingContent", (RenderFragment)(loading =>
            {
                loading.OpenElement(50, "div");
                loading.AddAttribute(51, "style", "display: flex; align-items: center; gap: 8px; padding: 16px; justify-content: center;");
                loading.OpenComponent<SxProgressRing>(52);
                loading.AddComponentParameter(53, "Size", ControlSize.Small);
                loading.CloseComponent();
                // AddMarkupContent inserts its string as raw HTML, which is why the span tags
                // render as an element instead of text.
                loading.AddMarkupContent(54, "<span>Loading data...</span>");
                loading.CloseElement();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks three scenario groups vertically. Each group pairs a rendered effect with the raw
    /// code string shown beside it, and the code strings are fixed text that does not follow the
    /// inspector.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Left);
        __builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "使用 ItemsProvider 异步加载");
            // The Effect fragments are read here on each render, so the showcase grids are rebuilt
            // along with the page.
            stack.AddComponentParameter(7, "Effect", RenderAsyncGrid);
            stack.AddComponentParameter(8, "Code", _asyncGridCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "自定义加载和错误状态");
            stack.AddComponentParameter(12, "Effect", RenderCustomStatesGrid);
            stack.AddComponentParameter(13, "Code", _customStatesCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(15);
            stack.AddComponentParameter(16, "Title", "过滤和排序参考");
            // The third group's effect is static reference text rather than a grid, but it is
            // still paired with the _filterSortCode listing.
            stack.AddComponentParameter(17, "Effect", RenderFilterSortReference);
            stack.AddComponentParameter(18, "Code", _filterSortCode);
            stack.AddComponentParameter(19, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// An example grid with fixed options that ignores the inspector except for the load delay,
    /// which LoadDataAsync reads on every request. The 350px wrapper gives the virtualized grid a
    /// bounded viewport to scroll within.
    /// </summary>
    private RenderFragment RenderAsyncGrid => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 350px; overflow: hidden;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(2);
        // Shares LoadDataAsync and _allData with the other grids, so filtering or sorting here
        // runs the same query steps on the same 500 rows.
        __builder.AddComponentParameter(3, "ItemsProvider", new SxGridItemsProvider<DataGridPersonData>(LoadDataAsync));
        __builder.AddComponentParameter(4, "Virtualize", true);
        __builder.AddComponentParameter(5, "RowSize", DataGridRowSize.Small);
        __builder.AddComponentParameter(6, "GenerateHeader", GenerateHeaderOption.Sticky);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(8);
            grid.AddComponentParameter(9, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            grid.AddComponentParameter(10, "Title", "ID");
            grid.AddComponentParameter(11, "Width", "80px");
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(12);
            grid.AddComponentParameter(13, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            grid.AddComponentParameter(14, "Title", "姓名");
            // Name is the only sortable column in this example; Age sets Width and Align but no
            // Sortable value.
            grid.AddComponentParameter(15, "Sortable", (bool?)true);
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(16);
            grid.AddComponentParameter(17, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
            grid.AddComponentParameter(18, "Title", "年龄");
            grid.AddComponentParameter(19, "Width", "80px");
            grid.AddComponentParameter(20, "Align", DataGridAlign.Center);
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(21);
            grid.AddComponentParameter(22, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            grid.AddComponentParameter(23, "Title", "部门");
            grid.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Shows the three replaceable state templates on a grid that uses the same provider as the
    /// other grids. The empty and error templates are supplied even though the shown provider
    /// always returns generated data.
    /// </summary>
    private RenderFragment RenderCustomStatesGrid => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 350px; overflow: hidden;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(2);
        __builder.AddComponentParameter(3, "ItemsProvider", new SxGridItemsProvider<DataGridPersonData>(LoadDataAsync));
        __builder.AddComponentParameter(4, "Virtualize", true);
        __builder.AddComponentParameter(5, "RowSize", DataGridRowSize.Small);
        __builder.AddComponentParameter(6, "GenerateHeader", GenerateHeaderOption.Sticky);
        __builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(8);
            grid.AddComponentParameter(9, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            grid.AddComponentParameter(10, "Title", "ID");
            grid.AddComponentParameter(11, "Width", "80px");
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(12);
            grid.AddComponentParameter(13, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            grid.AddComponentParameter(14, "Title", "姓名");
            grid.AddComponentParameter(15, "Sortable", (bool?)true);
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(16);
            grid.AddComponentParameter(17, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            grid.AddComponentParameter(18, "Title", "部门");
            grid.CloseComponent();
        }));
        // LoadingContent is a plain fragment and receives no context.
        __builder.AddComponentParameter(19, "LoadingContent", (RenderFragment)(loading =>
        {
            loading.OpenElement(20, "div");
            loading.AddAttribute(21, "style", "display: flex; flex-direction: column; align-items: center; gap: 12px; padding: 24px;");
            loading.OpenComponent<SxProgressRing>(22);
            loading.AddComponentParameter(23, "Size", ControlSize.Medium);
            loading.CloseComponent();
            loading.OpenComponent<SxTypography>(24);
            loading.AddComponentParameter(25, "Variant", TypographyVariant.Body2);
            loading.AddComponentParameter(26, "ChildContent", (RenderFragment)(text => text.AddContent(27, "Fetching data from server...")));
            loading.CloseComponent();
            loading.CloseElement();
        }));
        __builder.AddComponentParameter(28, "EmptyContent", (RenderFragment)(empty =>
        {
            empty.OpenElement(29, "div");
            empty.AddAttribute(30, "style", "display: flex; flex-direction: column; align-items: center; gap: 12px; padding: 24px;");
            empty.OpenComponent<SxIcon>(31);
            empty.AddComponentParameter(32, "Name", "database");
            empty.AddComponentParameter(33, "Size", IconSize.Size32);
            empty.CloseComponent();
            empty.OpenComponent<SxTypography>(34);
            empty.AddComponentParameter(35, "Variant", TypographyVariant.Body2);
            empty.AddComponentParameter(36, "ChildContent", (RenderFragment)(text => text.AddContent(37, "No records found")));
            empty.CloseComponent();
            empty.CloseElement();
        }));
        // ErrorContent is a RenderFragment<Exception>: the outer lambda receives the exception,
        // and the inner fragment renders it.
        __builder.AddComponentParameter(38, "ErrorContent", (RenderFragment<Exception>)(exception => error =>
        {
            error.OpenElement(39, "div");
            // The color comes from a CSS custom property, so the error color follows the
            // stylesheet's theme values.
            error.AddAttribute(40, "style", "display: flex; flex-direction: column; align-items: center; gap: 12px; padding: 24px; color: var(--sx-colorStatusDangerForeground1);");
            error.OpenComponent<SxIcon>(41);
            error.AddComponentParameter(42, "Name", "error-circle");
            error.AddComponentParameter(43, "Size", IconSize.Size32);
            error.CloseComponent();
            error.OpenComponent<SxTypography>(44);
            error.AddComponentParameter(45, "Variant", TypographyVariant.Body2);
            error.AddComponentParameter(46, "ChildContent", (RenderFragment)(text =>
            {
                text.AddContent(47, "Error: ");
                // The message is added with AddContent, so it is HTML-encoded and cannot inject
                // markup, unlike the AddMarkupContent calls elsewhere on this page.
                text.AddContent(48, exception.Message);
            }));
            error.CloseComponent();
            error.CloseElement();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Renders the request and filter reference as formatted text in a card. Every body string goes
    /// through AddMarkupContent, so the code and br tags render as markup, and the comparison signs
    /// are written as &amp;gt; and &amp;lt; entities to survive as text.
    /// </summary>
    private RenderFragment RenderFilterSortReference => __builder =>
    {
        __builder.OpenComponent<SxCard>(0);
        __builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(2);
            card.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(4, "Gap", ControlSize.Medium);
            card.AddComponentParameter(5, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenElement(6, "div");
                stack.OpenComponent<SxTypography>(7);
                stack.AddComponentParameter(8, "Variant", TypographyVariant.Subtitle2);
                stack.AddComponentParameter(9, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(10, "ItemsProvider 请求结构")));
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(11);
                stack.AddComponentParameter(12, "Variant", TypographyVariant.Body2);
                // The embedded newlines after each br tag only affect the HTML source; the line
                // breaks shown come from the br tags.
                stack.AddComponentParameter(13, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(14,
                    "<code>request.StartIndex</code> - 起始索引（用于分页/虚拟滚动）<br>\n" +
                    "<code>request.Count</code> - 请求数量<br>\n" +
                    "<code>request.SortByColumn</code> - 排序列（null 表示未排序）<br>\n" +
                    "<code>request.SortByAscending</code> - 是否升序<br>\n" +
                    "<code>request.Filters</code> - 过滤器集合<br>\n" +
                    "<code>request.CancellationToken</code> - 取消令牌\n")));
                stack.CloseComponent();
                stack.CloseElement();

                stack.OpenElement(15, "div");
                stack.OpenComponent<SxTypography>(16);
                stack.AddComponentParameter(17, "Variant", TypographyVariant.Subtitle2);
                stack.AddComponentParameter(18, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(19, "内置辅助方法")));
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(20);
                stack.AddComponentParameter(21, "Variant", TypographyVariant.Body2);
                stack.AddComponentParameter(22, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(23,
                    "<code>request.ApplyFilters(query)</code> - 自动应用过滤条件到 IQueryable<br>\n" +
                    "<code>request.ApplySorting(query)</code> - 自动应用排序到 IQueryable\n")));
                stack.CloseComponent();
                stack.CloseElement();

                stack.OpenElement(24, "div");
                stack.OpenComponent<SxTypography>(25);
                stack.AddComponentParameter(26, "Variant", TypographyVariant.Subtitle2);
                stack.AddComponentParameter(27, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(28, "过滤语法（用户输入）")));
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(29);
                stack.AddComponentParameter(30, "Variant", TypographyVariant.Body2);
                // The entities in this string are decoded by the browser, so the user sees >30,
                // >=30 and <30.
                stack.AddComponentParameter(31, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(32,
                    "<strong>文本:</strong> <code>alice</code> (包含), <code>=Alice</code> (精确), <code>ali*</code> (开头), <code>*son</code> (结尾)<br>\n" +
                    "<strong>数字:</strong> <code>30</code> (等于), <code>&gt;30</code> (大于), <code>&gt;=30</code>, <code>&lt;30</code>, <code>20-40</code> (范围)<br>\n" +
                    "<strong>布尔:</strong> <code>true</code>/<code>yes</code>/<code>1</code> 或 <code>false</code>/<code>no</code>/<code>0</code>")));
                stack.CloseComponent();
                stack.CloseElement();

                stack.OpenElement(33, "div");
                stack.OpenComponent<SxTypography>(34);
                stack.AddComponentParameter(35, "Variant", TypographyVariant.Subtitle2);
                stack.AddComponentParameter(36, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(37, "数据流")));
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(38);
                stack.AddComponentParameter(39, "Variant", TypographyVariant.Body2);
                // Plain text with arrows passed as markup; it describes the call cycle in the
                // shown LoadDataAsync, where each request returns one page plus the filtered
                // total.
                stack.AddComponentParameter(40, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(41,
                    "\n用户操作（排序/过滤/滚动）→ ItemsProvider 被调用 → 返回数据和总数 → 表格更新\n")));
                stack.CloseComponent();
                stack.CloseElement();
            }));
            card.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Recomputes all three snippet strings from the current fields and asks for a re-render. It is
    /// called from OnInitialized and after every inspector update, so the displayed code always
    /// matches the fields.
    /// </summary>
    private void UpdateSnippets()
    {
        // The $$ raw literal reads only double-brace holes as interpolation, which lets the single
        // braces of the sample code stay literal. For example, with _loadDelayMs at 800, the text
        // shows Task.Delay(800, request.CancellationToken).
        _currentCode = $$"""
            <SxDataGrid TGridItem="Person"
                        ItemsProvider="LoadDataAsync"
                        Virtualize="true">
                <LoadingContent>
                    <div class="loading">
                        <SxProgressRing />
                        <span>Loading...</span>
                    </div>
                </LoadingContent>
                <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" Sortable="true" />
            </SxDataGrid>

            @code {
                private async ValueTask<SxGridItemsProviderResult<Person>> LoadDataAsync(
                    SxGridItemsProviderRequest<Person> request)
                {
                    // 模拟网络延迟
                    await Task.Delay({{_loadDelayMs}}, request.CancellationToken);

                    // 从服务器获取数据...
                    return SxGridItemsProviderResult<Person>.From(items, totalCount);
                }
            }
            """;

        // Fixed markup sample with no interpolation, so it is the same after every update.
        _htmlSnippet = """
            <!-- 使用 ItemsProvider 时，数据按需加载 -->
            <div class="sx-datagrid sx-datagrid--virtualize">
                <div class="sx-datagrid-header">
                    <!-- Header cells -->
                </div>
                <div class="sx-datagrid-body">
                    <!-- 加载状态 -->
                    <div class="sx-datagrid-loading-row">
                        <div class="sx-datagrid-loading-cell">
                            <div class="sx-datagrid-loading-default">
                                <span class="sx-spinner"></span>
                                <span>Loading...</span>
                            </div>
                        </div>
                    </div>
                </div>
            </div>
            """;

        // Builds a small JSON object. bool.ToString gives "True" or "False", and ToLower turns
        // that into the JSON literal true or false; the delay is printed as a bare number.
        _configSnippet = $$"""
            {
              "itemsProvider": "async delegate",
              "loadDelayMs": {{_loadDelayMs}},
              "showLoadingIndicator": {{_showLoadingIndicator.ToString().ToLower()}}
            }
            """;

        // Requests a re-render so the new snippet strings reach the playground, since they are
        // passed as plain values in BuildRenderTree.
        StateHasChanged();
    }

    #endregion
}

/*
 * Renders a component playground page for the data grid and runs three separate grid demos, each
 * with its own item list, captured grid reference and handlers. The main demo keeps
 * inspector-bound settings that HandleUpdate writes and RenderBlazor reads on the next render.
 * HandleRefresh, HandleAddItem and HandleRemoveItem change the main list and then call
 * RefreshDataAsync on the grid reference captured during rendering. UpdateSnippets rebuilds the
 * config text from the refresh fields and row count, and UpdateInspectorValues copies the refresh
 * status into the first inspector group. The showcase and operations demos change their own lists
 * and then refresh in the same order, with fixed grid settings.
 */
namespace BrinoRex.Workbench.Pages.DataGrid
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using BrinoRex.Blazor.Components;
    using BrinoRex.Workbench.Components;
    using BrinoRex.Workbench.Models;

    /// <summary>
    /// Registers the page at this route so the router renders it for that path; the component takes
    /// no parameters, so all of its state lives in the private fields below.
    /// </summary>
    [Microsoft.AspNetCore.Components.RouteAttribute("/components/SxDataGrid/ManualGrid")]
    public class DataGridManualGridPage : ComponentBase
    {
        /// <summary>
        /// Builds the outer layout: a page header, then a filled section and page box that hold the
        /// playground. The integer passed with each frame is a sequence number the renderer uses to
        /// match frames between renders, so each must stay unique within this method and unchanged
        /// across renders; a new frame needs a new number rather than a reused one.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "Manual Grid 手动网格");
            __builder.AddComponentParameter(2, "Description", "手动控制数据刷新和网格更新");
            __builder.CloseComponent();

            __builder.AddMarkupContent(3, "\n\n");
            __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxSection>(4);
            __builder.AddComponentParameter(5, "GutterSize", default(ControlSize));
            __builder.AddComponentParameter(6, "Fill", true);
            __builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxPageBox>(8);
                __builder2.AddComponentParameter(9, "Fill", true);
                __builder2.AddComponentParameter(10, "PaddingSize", default(ControlSize));
                __builder2.AddComponentParameter(11, "EnableSafeArea", false);
                __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::BrinoRex.App.Components.SxComponentPlayground>(13);
                    __builder3.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                    // Both fragments are passed as delegates, so they run when the playground
                    // renders them and read the fields as they stand at that time, not when this
                    // line runs.
                    __builder3.AddComponentParameter(15, "Showcase", this.RenderShowcase);
                    __builder3.AddComponentParameter(16, "BlazorPreview", this.RenderBlazor);
                    // The snippet strings are read on each render, so text rebuilt by
                    // UpdateSnippets reaches the playground on the next render of this page.
                    __builder3.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                    __builder3.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                    __builder3.AddComponentParameter(19, "CurrentCode", _currentCode);
                    __builder3.AddComponentParameter(20, "CodeLanguage", _codeLang);
                    __builder3.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                    // Creating the callback with this page as receiver makes Blazor re-render the
                    // page after HandleUpdate returns, so an edited inspector value reaches the
                    // grid parameters in RenderBlazor.
                    __builder3.AddComponentParameter(22, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }

    /// <summary>
    /// Rows of the main grid; HandleRefresh replaces the whole list, while the add and remove
    /// handlers change it in place, and RenderBlazor passes it to the grid as a queryable on each
    /// render.
    /// </summary>
    private List<DataGridPersonData> _items = new();
    
    // ==========================================
    // Property Inspector State
    // ==========================================
    private string _lastRefreshTime = "Never";
    /// <summary>
    /// Initial settings of the main grid; OnInitialized copies them into the inspector entries and
    /// RenderBlazor passes them to the grid, so changing a default here changes both places.
    /// </summary>
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;

    // Base properties
    private string _id = "";
    /// <summary>
    /// Base attributes typed into the inspector; RenderBlazor turns an empty value into null, so
    /// the grid gets no value for it rather than an empty string.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Configuration
    private List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

    // Snippets
    private string _htmlSnippet = ""; 
    /// <summary>
    /// Text for the config preview, rebuilt by UpdateSnippets from the refresh state and the main
    /// row count.
    /// </summary>
    private string _configSnippet = ""; 
    /// <summary>
    /// Code preview text, set by UpdateSnippets to the same markup on every call.
    /// </summary>
    private string _currentCode = "";
    /// <summary>
    /// Language tag passed with CurrentCode to the playground.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Runs once before the first render: fills the main grid with 20 generated rows, builds the
    /// inspector groups from the current field values, and fills the snippets. The order of groups
    /// and entries matters, because UpdateInspectorValues writes the first group's first three
    /// entries by position.
    /// </summary>
    protected override void OnInitialized()
    {
        _items = DataGridSampleDataGenerator.Generate(20);
        // Each entry's Value is a snapshot of its field at this moment; later field changes reach
        // the inspector only where UpdateInspectorValues copies them.
        _inspectorGroups = new List<BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup>
        {
            new() {
                // The read-only status entries come in the order count, time, refreshing flag;
                // UpdateInspectorValues relies on this order, so reordering or inserting entries
                // here shifts what it writes.
                Title = "手动刷新状态",
                Properties = new()
                {
                    new() { Id = "refreshCount", Label = "刷新次数", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Number, Value = _refreshCount, IsReadOnly = true },
                    new() { Id = "lastRefreshTime", Label = "上次刷新时间", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _lastRefreshTime, IsReadOnly = true },
                    new() { Id = "isRefreshing", Label = "正在刷新", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _isRefreshing, IsReadOnly = true }
                }
            },
            new() {
                Title = "通用配置",
                Properties = new()
                {
                    new() { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            new() {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.String, Value = _title }
                }
            }
        };

        // Fills the preview strings before the first render; at this point the config shows a
        // count of 0, "Never", false and 20 rows.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit to the field matching its Id, then rebuilds the snippets. It does
    /// not write the new value back into the inspector entries.
    /// </summary>
    private void HandleUpdate(BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs args)
    {
        // The cases must use the same Ids as OnInitialized. The read-only status Ids have no case,
        // so an update for one of them would only rebuild the snippets.
        switch (args.Id)
        {
            case "showHover":
                // A null value falls back to the field's initial default (true for hover, false
                // for the other flags); a non-null value must be a boxed bool, because the
                // unboxing cast throws for any other type.
                _showHover = (bool)(args.Value ?? true);
                break;
            case "striped":
                _striped = (bool)(args.Value ?? false);
                break;
            case "rowSize":
                // Enum.Parse needs a member name; a null value falls back to "Small", the initial
                // member, and a name that is not a member throws. The inspector entry lists the
                // enum's own names as its options.
                _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small");
                break;
            case "generateHeader":
                // Same parsing rule, with "Sticky" as the fallback for a null value.
                _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky");
                break;
            case "resizableColumns":
                _resizableColumns = (bool)(args.Value ?? false);
                break;
            case "resizeType":
                // Same parsing rule, with "Discrete" as the fallback, matching the field's initial
                // value.
                _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete");
                break;
            case "resizeOnAllRows":
                _resizeOnAllRows = (bool)(args.Value ?? false);
                break;
            case "showColumnOptions":
                _showColumnOptions = (bool)(args.Value ?? false);
                break;
            case "id":
                // Any value is stored in its string form; null becomes an empty string, which
                // RenderBlazor then passes to the grid as null.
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
        
        // UpdateSnippets also calls StateHasChanged, so the previews show the new settings.
        UpdateSnippets();
    }

    /// <summary>
    /// Replaces the main grid's rows with a new generated list and asks the grid to reload,
    /// updating the status fields around the wait. It returns at once if the grid has not been
    /// captured yet or a refresh is already running, so clicks made during the wait start no second
    /// refresh.
    /// </summary>
    private async Task HandleRefresh()
    {
        if (_gridRef == null || _isRefreshing) return;

        _isRefreshing = true;
        // Re-renders before the wait so the refresh button shows its Loading state while the task
        // is paused.
        StateHasChanged();

        // Holds the loading state for 800 ms before the data changes; other events can run during
        // the wait, which is why the _isRefreshing guard above is needed.
        await Task.Delay(800);
        // Random.Shared.Next(10) returns 0 to 9, so the new list has 20 to 29 rows; a draw of 4
        // gives 24. This is a new list instance, and the grid receives it through its Items
        // parameter when RenderBlazor runs again.
        _items = DataGridSampleDataGenerator.Generate(20 + Random.Shared.Next(10));
        // Awaited before the counters change, so the count and time describe a reload that has
        // finished.
        await _gridRef.RefreshDataAsync();

        _refreshCount++;
        // Local time as 24-hour hours, minutes and seconds, such as 14:05:09; it replaces the
        // initial "Never".
        _lastRefreshTime = DateTime.Now.ToString("HH:mm:ss");
        _isRefreshing = false;
        // The status goes into the inspector after the flag is reset, the snippets are rebuilt
        // from the same values, and the last render shows the new rows, the button out of its
        // loading state and the updated panels.
        UpdateInspectorValues();
        UpdateSnippets();
        StateHasChanged();
    }

    /// <summary>
    /// Writes the three status fields into the first inspector group by index, so it depends on the
    /// entry order set in OnInitialized; indexing throws if that group has fewer than three
    /// entries.
    /// </summary>
    private void UpdateInspectorValues()
    {
        _inspectorGroups[0].Properties[0].Value = _refreshCount;
        _inspectorGroups[0].Properties[1].Value = _lastRefreshTime;
        _inspectorGroups[0].Properties[2].Value = _isRefreshing;
    }

    /// <summary>
    /// Appends one row to the main list and reloads the grid. The Id and the number in the name
    /// come from the current row count: with 24 rows the new row gets Id 25 and the name "New User
    /// 25". Age is drawn from 22 to 59, because the upper bound of Random.Next is exclusive.
    /// </summary>
    private async Task HandleAddItem()
    {
        var newPerson = new DataGridPersonData
        {
            Id = _items.Count + 1,
            Name = $"New User {_items.Count + 1}",
            Age = Random.Shared.Next(22, 60),
            Email = $"newuser{_items.Count + 1}@example.com",
            Department = "Engineering",
            Status = "Active",
            JoinDate = DateTime.Today
        };
        // The list is changed in place rather than replaced.
        _items.Add(newPerson);
        // The reference is null until the grid has rendered once and been captured; in that case
        // the row is still added and appears on the next render.
        if (_gridRef != null)
        {
            await _gridRef.RefreshDataAsync();
        }
        UpdateSnippets();
        // Re-renders so the row count caption and the remove button's Disabled state follow the
        // new count.
        StateHasChanged();
    }

    /// <summary>
    /// Removes the last row and reloads the grid; it does nothing on an empty list, in line with
    /// the remove button that RenderBlazor disables at zero rows.
    /// </summary>
    private async Task HandleRemoveItem()
    {
        if (_items.Count > 0)
        {
            _items.RemoveAt(_items.Count - 1);
            if (_gridRef != null)
            {
                await _gridRef.RefreshDataAsync();
            }
            UpdateSnippets();
            StateHasChanged();
        }
    }

    /// <summary>
    /// Builds the main demo for the playground's Blazor preview: a toolbar with refresh, add and
    /// remove buttons and a row count, above the grid configured from the inspector fields. It is a
    /// property that returns a new delegate, so it reads the fields each time the playground
    /// renders it.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(23);
        __builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.Grid);
        __builder.AddAttribute(25, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(26, "div");
            // A column flex layout in which the grid container has flex 1, so the grid fills the
            // height left below the toolbar.
            __builder2.AddAttribute(27, "style", "height: 100%; display: flex; flex-direction: column; gap: 16px; padding: 16px;");
            __builder2.OpenComponent<SxStack>(28);
            __builder2.AddComponentParameter(29, "Orientation", StackOrientation.Horizontal);
            __builder2.AddComponentParameter(30, "Gap", ControlSize.Small);
            __builder2.AddAttribute(31, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxButton>(32);
                __builder3.AddComponentParameter(33, "Appearance", ButtonAppearance.Primary);
                __builder3.AddComponentParameter(34, "IconStart", "arrow-sync");
                // Ties the button's loading indicator to the flag that HandleRefresh sets around
                // its wait.
                __builder3.AddComponentParameter(35, "Loading", _isRefreshing);
                // Handlers created with this page as receiver make Blazor re-render the page when
                // they finish.
                __builder3.AddComponentParameter(36, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRefresh));
                __builder3.AddAttribute(37, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(38, "\n                        刷新数据\n                    ");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(39, "\n                    ");
                __builder3.OpenComponent<SxButton>(40);
                __builder3.AddComponentParameter(41, "Appearance", ButtonAppearance.Secondary);
                __builder3.AddComponentParameter(42, "IconStart", "add");
                __builder3.AddComponentParameter(43, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddItem));
                __builder3.AddAttribute(44, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(45, "\n                        添加行\n                    ");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(46, "\n                    ");
                __builder3.OpenComponent<SxButton>(47);
                __builder3.AddComponentParameter(48, "Appearance", ButtonAppearance.Secondary);
                __builder3.AddComponentParameter(49, "IconStart", "subtract");
                __builder3.AddComponentParameter(50, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveItem));
                // Disabled at zero rows, matching the guard in HandleRemoveItem.
                __builder3.AddComponentParameter(51, "Disabled", _items.Count == 0);
                __builder3.AddAttribute(52, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(53, "\n                        删除行\n                    ");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(54, "\n                    ");
                __builder3.OpenComponent<SxTypography>(55);
                __builder3.AddComponentParameter(56, "Variant", TypographyVariant.Caption);
                // An automatic left margin pushes the count caption to the far end of the
                // horizontal stack.
                __builder3.AddComponentParameter(57, "Style", "margin-left: auto; align-self: center;");
                __builder3.AddAttribute(58, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(59, "\n                        共 ");
                    // The count is read at render time, so it changes on the render after an add,
                    // remove or refresh.
                    __builder4.AddContent(60, _items.Count);
                    __builder4.AddMarkupContent(61, " 条记录\n                    ");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(62, "\n                ");
            __builder2.OpenElement(63, "div");
            __builder2.AddAttribute(64, "style", "flex: 1; overflow: hidden;");
            __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(65);
            // A new queryable over the current list is passed on each render; after HandleRefresh
            // swaps the list, this is where the grid receives the new one.
            __builder2.AddComponentParameter(66, "Items", _items.AsQueryable());
            __builder2.AddComponentParameter(67, "ShowHover", _showHover);
            __builder2.AddComponentParameter(68, "Striped", _striped);
            __builder2.AddComponentParameter(69, "RowSize", _rowSize);
            __builder2.AddComponentParameter(70, "GenerateHeader", _generateHeader);
            __builder2.AddComponentParameter(71, "ResizableColumns", _resizableColumns);
            __builder2.AddComponentParameter(72, "ResizeType", _resizeType);
            __builder2.AddComponentParameter(73, "ResizeOnAllRows", _resizeOnAllRows);
            __builder2.AddComponentParameter(74, "ShowColumnOptions", _showColumnOptions);
            // An empty inspector value becomes null, so the grid receives no Id instead of an
            // empty one; Class, Style and Title below follow the same rule.
            __builder2.AddComponentParameter(75, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddComponentParameter(76, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            __builder2.AddComponentParameter(77, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            __builder2.AddComponentParameter(78, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddAttribute(79, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(80);
                // Columns bind to row properties through expressions; only the Name column below
                // is sortable.
                __builder3.AddComponentParameter(81, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                __builder3.AddComponentParameter(82, "Title", "ID");
                __builder3.AddComponentParameter(83, "Width", "80px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(84, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(85);
                __builder3.AddComponentParameter(86, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                __builder3.AddComponentParameter(87, "Title", "姓名");
                __builder3.AddComponentParameter(88, "Sortable", (bool?)true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(89, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(90);
                __builder3.AddComponentParameter(91, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                __builder3.AddComponentParameter(92, "Title", "年龄");
                __builder3.AddComponentParameter(93, "Width", "80px");
                // End alignment for the numeric Age column.
                __builder3.AddComponentParameter(94, "Align", DataGridAlign.End);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(95, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(96);
                __builder3.AddComponentParameter(97, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                __builder3.AddComponentParameter(98, "Title", "部门");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(99, "\n                        ");
                __builder3.OpenComponent<SxTemplateColumn<DataGridPersonData>>(100);
                __builder3.AddComponentParameter(101, "Title", "状态");
                // The template column receives each row as context. A Status of exactly "Active"
                // gives a Success tag, and any other value gives a Warning tag; the status text is
                // shown inside the tag.
                __builder3.AddAttribute(102, "ChildContent", (RenderFragment<DataGridPersonData>)(context => __builder4 =>
                {
                    __builder4.OpenComponent<SxTag>(103);
                    __builder4.AddComponentParameter(104, "Appearance", context.Status == "Active" ? TagAppearance.Success : TagAppearance.Warning);
                    __builder4.AddAttribute(105, "ChildContent", (RenderFragment)(__builder5 =>
                    {
                        __builder5.AddContent(106, context.Status);
                    }));
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
            }));
            // Stores the grid instance after it renders; the handlers check it for null because it
            // is unset before the first render.
            __builder2.AddComponentReferenceCapture(107, value => _gridRef = (SxDataGrid<DataGridPersonData>)value);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Declared non-null with default!, but it stays null until the reference capture in
    /// RenderBlazor runs, hence the null checks in the handlers.
    /// </summary>
    private SxDataGrid<DataGridPersonData> _gridRef = default!;
    /// <summary>
    /// Counts completed main refreshes; only HandleRefresh changes it, always by adding one.
    /// </summary>
    private int _refreshCount = 0;
    /// <summary>
    /// True only while HandleRefresh waits and reloads; it blocks a second refresh and drives the
    /// button's Loading state.
    /// </summary>
    private bool _isRefreshing = false;
    private bool _striped = false;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;
    /// <summary>
    /// The showcase list is created with 15 rows when the page is constructed, separate from
    /// _items; only HandleShowcaseRefresh replaces it.
    /// </summary>
    private List<DataGridPersonData> _showcaseItems = DataGridSampleDataGenerator.Generate(15);
    private SxDataGrid<DataGridPersonData> _showcaseGridRef = default!;
    /// <summary>
    /// Re-entry guard and loading flag for the showcase refresh button.
    /// </summary>
    private bool _showcaseRefreshing = false;
    
    /// <summary>
    /// Follows the same order as HandleRefresh for the showcase grid: guard, render the loading
    /// state, wait 600 ms, replace the rows, reload, clear the flag and render. It changes no
    /// counters, inspector entries or snippets.
    /// </summary>
    private async Task HandleShowcaseRefresh()
    {
        if (_showcaseGridRef == null || _showcaseRefreshing) return;
        
        _showcaseRefreshing = true;
        StateHasChanged();
        
        await Task.Delay(600);
        // Next(5) returns 0 to 4, so the new list has 15 to 19 rows.
        _showcaseItems = DataGridSampleDataGenerator.Generate(15 + Random.Shared.Next(5));
        
        await _showcaseGridRef.RefreshDataAsync();
        _showcaseRefreshing = false;
        StateHasChanged();
    }

    /// <summary>
    /// Two scenario groups, each pairing a live fragment as Effect with a fixed code text shown as
    /// razor.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(108);
        __builder.AddComponentParameter(109, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(110, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(111, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(112, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(113);
            __builder2.AddComponentParameter(114, "Title", "手动刷新数据");
            // The fragments are passed as delegates and run when the scenario group renders them.
            __builder2.AddComponentParameter(115, "Effect", RenderManualRefreshGrid);
            __builder2.AddComponentParameter(116, "Code", _manualRefreshCode);
            __builder2.AddComponentParameter(117, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(118, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(119);
            __builder2.AddComponentParameter(120, "Title", "数据操作与刷新");
            __builder2.AddComponentParameter(121, "Effect", RenderDataOperationsGrid);
            __builder2.AddComponentParameter(122, "Code", _dataOperationsCode);
            __builder2.AddComponentParameter(123, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The showcase demo is a refresh button bound to the showcase flag, above a grid with small
    /// rows, a sticky header and four columns. None of the inspector settings apply to it.
    /// </summary>
    private RenderFragment RenderManualRefreshGrid => __builder =>
    {
        __builder.OpenComponent<SxStack>(124);
        __builder.AddComponentParameter(125, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(126, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(127, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(128, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxButton>(129);
            __builder2.AddComponentParameter(130, "Appearance", ButtonAppearance.Primary);
            __builder2.AddComponentParameter(131, "IconStart", "arrow-sync");
            __builder2.AddComponentParameter(132, "Loading", _showcaseRefreshing);
            __builder2.AddComponentParameter(133, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleShowcaseRefresh));
            __builder2.AddAttribute(134, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(135, "\n                刷新数据\n            ");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(136, "\n            ");
            __builder2.OpenElement(137, "div");
            // A fixed 300 px height with overflow hidden keeps the grid at a set size inside the
            // scenario group.
            __builder2.AddAttribute(138, "style", "height: 300px; overflow: hidden;");
            __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(139);
            __builder2.AddComponentParameter(140, "Items", _showcaseItems.AsQueryable());
            __builder2.AddComponentParameter(141, "RowSize", DataGridRowSize.Small);
            __builder2.AddComponentParameter(142, "GenerateHeader", GenerateHeaderOption.Sticky);
            __builder2.AddAttribute(143, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(144);
                __builder3.AddComponentParameter(145, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                __builder3.AddComponentParameter(146, "Title", "ID");
                __builder3.AddComponentParameter(147, "Width", "80px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(148, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(149);
                __builder3.AddComponentParameter(150, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                __builder3.AddComponentParameter(151, "Title", "姓名");
                __builder3.AddComponentParameter(152, "Sortable", (bool?)true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(153, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(154);
                __builder3.AddComponentParameter(155, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                __builder3.AddComponentParameter(156, "Title", "年龄");
                __builder3.AddComponentParameter(157, "Width", "80px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(158, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(159);
                __builder3.AddComponentParameter(160, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                __builder3.AddComponentParameter(161, "Title", "部门");
                __builder3.CloseComponent();
            }));
            // Captures the showcase grid; until this runs, HandleShowcaseRefresh returns at once.
            __builder2.AddComponentReferenceCapture(162, value => _showcaseGridRef = (SxDataGrid<DataGridPersonData>)value);
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };
    
    /// <summary>
    /// Appends a row to the operations list and reloads its grid; the Id and name number come from
    /// the current count, so 10 rows give Id 11 and "User 11". There is no explicit StateHasChanged
    /// call: the page re-renders because the click callback was created with this page as receiver,
    /// which updates the count caption.
    /// </summary>
    private async Task HandleOperationsAdd()
    {
        var newItem = new DataGridPersonData
        {
            Id = _operationsItems.Count + 1,
            Name = $"User {_operationsItems.Count + 1}",
            Age = Random.Shared.Next(22, 60),
            Email = $"user{_operationsItems.Count + 1}@example.com",
            Department = "Engineering",
            Status = "Active",
            JoinDate = DateTime.Today
        };
        _operationsItems.Add(newItem);
        if (_operationsGridRef != null)
        {
            await _operationsGridRef.RefreshDataAsync();
        }
    }
    
    /// <summary>
    /// Removes the last operations row and reloads its grid; an empty list is left unchanged. The
    /// re-render again comes from the callback receiver.
    /// </summary>
    private async Task HandleOperationsRemove()
    {
        if (_operationsItems.Count > 0)
        {
            _operationsItems.RemoveAt(_operationsItems.Count - 1);
            if (_operationsGridRef != null)
            {
                await _operationsGridRef.RefreshDataAsync();
            }
        }
    }

    /// <summary>
    /// Add and remove buttons with a count caption, above a 250 px grid bound to _operationsItems;
    /// its Id column is 60 px wide here, not 80 px.
    /// </summary>
    private RenderFragment RenderDataOperationsGrid => __builder =>
    {
        __builder.OpenComponent<SxStack>(163);
        __builder.AddComponentParameter(164, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(165, "Gap", ControlSize.Medium);
        __builder.AddComponentParameter(166, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(167, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxStack>(168);
            __builder2.AddComponentParameter(169, "Orientation", StackOrientation.Horizontal);
            __builder2.AddComponentParameter(170, "Gap", ControlSize.Small);
            __builder2.AddAttribute(171, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxButton>(172);
                __builder3.AddComponentParameter(173, "Appearance", ButtonAppearance.Secondary);
                __builder3.AddComponentParameter(174, "IconStart", "add");
                __builder3.AddComponentParameter(175, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOperationsAdd));
                __builder3.AddAttribute(176, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(177, "添加");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(178, "\n                ");
                __builder3.OpenComponent<SxButton>(179);
                __builder3.AddComponentParameter(180, "Appearance", ButtonAppearance.Secondary);
                __builder3.AddComponentParameter(181, "IconStart", "subtract");
                __builder3.AddComponentParameter(182, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOperationsRemove));
                // Disabled at zero rows, matching the guard in HandleOperationsRemove.
                __builder3.AddComponentParameter(183, "Disabled", _operationsItems.Count == 0);
                __builder3.AddAttribute(184, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(185, "删除");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(186, "\n                ");
                __builder3.OpenComponent<SxTypography>(187);
                __builder3.AddComponentParameter(188, "Variant", TypographyVariant.Caption);
                __builder3.AddComponentParameter(189, "Style", "margin-left: auto; align-self: center;");
                __builder3.AddAttribute(190, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(191, "共 ");
                    __builder4.AddContent(192, _operationsItems.Count);
                    __builder4.AddMarkupContent(193, " 条");
                }));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(194, "\n            ");
            __builder2.OpenElement(195, "div");
            __builder2.AddAttribute(196, "style", "height: 250px; overflow: hidden;");
            __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(197);
            __builder2.AddComponentParameter(198, "Items", _operationsItems.AsQueryable());
            __builder2.AddComponentParameter(199, "RowSize", DataGridRowSize.Small);
            __builder2.AddComponentParameter(200, "GenerateHeader", GenerateHeaderOption.Sticky);
            __builder2.AddAttribute(201, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(202);
                __builder3.AddComponentParameter(203, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                __builder3.AddComponentParameter(204, "Title", "ID");
                __builder3.AddComponentParameter(205, "Width", "60px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(206, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(207);
                __builder3.AddComponentParameter(208, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                __builder3.AddComponentParameter(209, "Title", "姓名");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(210, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(211);
                __builder3.AddComponentParameter(212, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                __builder3.AddComponentParameter(213, "Title", "部门");
                __builder3.CloseComponent();
            }));
            // Captures the operations grid; until this runs, the add and remove handlers change
            // the list without reloading the grid.
            __builder2.AddComponentReferenceCapture(214, value => _operationsGridRef = (SxDataGrid<DataGridPersonData>)value);
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };
    
    /// <summary>
    /// Code text for the manual refresh scenario; doubled quotes in the verbatim string become
    /// single quotes, and Trim drops the line break after the opening quote. It is display text
    /// only and is never run.
    /// </summary>
    private readonly string _manualRefreshCode = @"
@* 使用 @ref 获取 SxDataGrid 引用，然后调用 RefreshDataAsync *@
<SxButton OnClick=""HandleRefresh"" Loading=""@isRefreshing"">
    刷新数据
</SxButton>

<SxDataGrid @ref=""gridRef""
            TGridItem=""Person""
            Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
</SxDataGrid>

@code {
    private SxDataGrid<Person>? gridRef;
    private List<Person> people = new();
    private bool isRefreshing = false;

    private async Task HandleRefresh()
    {
        if (gridRef == null || isRefreshing) return;

        isRefreshing = true;

        // 重新加载数据
        people = await LoadDataFromServer();

        // 刷新网格显示
        await gridRef.RefreshDataAsync();

        isRefreshing = false;
    }
}".Trim();
    
    /// <summary>
    /// Code text for the data operations scenario, with the same quoting and trimming.
    /// </summary>
    private readonly string _dataOperationsCode = @"
@* 在添加或删除数据后调用 RefreshDataAsync 更新显示 *@
<SxButton OnClick=""HandleAdd"">添加</SxButton>
<SxButton OnClick=""HandleRemove"">删除</SxButton>

<SxDataGrid @ref=""gridRef""
            TGridItem=""Person""
            Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
</SxDataGrid>

@code {
    private SxDataGrid<Person>? gridRef;
    private List<Person> people = new();

    private async Task HandleAdd()
    {
        people.Add(new Person { Id = people.Count + 1, Name = ""New User"" });

        // 数据变更后刷新网格
        if (gridRef != null)
        {
            await gridRef.RefreshDataAsync();
        }
    }

    private async Task HandleRemove()
    {
        if (people.Count > 0)
        {
            people.RemoveAt(people.Count - 1);
            await gridRef?.RefreshDataAsync();
        }
    }
}".Trim();

    /// <summary>
    /// Starts with 10 generated rows when the page is constructed, and only the add and remove
    /// handlers change it, in place.
    /// </summary>
    private List<DataGridPersonData> _operationsItems = DataGridSampleDataGenerator.Generate(10);
    /// <summary>
    /// Null until the reference capture in RenderDataOperationsGrid runs.
    /// </summary>
    private SxDataGrid<DataGridPersonData> _operationsGridRef = default!;

    /// <summary>
    /// Rebuilds the three preview strings; only the config text depends on state, and the code and
    /// HTML texts are the same on every call.
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode = @"<SxButton OnClick=""HandleRefresh"" Loading=""@isRefreshing"" IconStart=""arrow-sync"">
    刷新数据
</SxButton>

<SxDataGrid @ref=""gridRef""
            TGridItem=""Person""
            Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
</SxDataGrid>

@code {
    private SxDataGrid<Person>? gridRef;

    private async Task HandleRefresh()
    {
        // 重新加载数据...
        await gridRef?.RefreshDataAsync();
    }
}";

        _htmlSnippet = @"<!-- 手动刷新通过组件引用调用 RefreshDataAsync 方法 -->
<button onclick=""handleRefresh()"">刷新数据</button>

<div class=""sx-datagrid"">
    <div class=""sx-datagrid-header"">...</div>
    <div class=""sx-datagrid-body"">
        <!-- 数据行会在 RefreshDataAsync 调用后更新 -->
    </div>
</div>";

        // In this interpolated verbatim string, doubled braces give literal braces. bool.ToString
        // gives "True" or "False", which is lowered to a JSON literal. After two refreshes at
        // 14:05:09 with 23 rows, the result holds refreshCount 2, lastRefreshTime "14:05:09",
        // isRefreshing false and itemCount 23.
        _configSnippet = $@"{{
  ""refreshCount"": {_refreshCount},
  ""lastRefreshTime"": ""{_lastRefreshTime}"",
  ""isRefreshing"": {_isRefreshing.ToString().ToLower()},
  ""itemCount"": {_items.Count}
}}";

        // Requests a render so the new text appears; when this runs from OnInitialized, the first
        // render follows anyway.
        StateHasChanged();
    }
    }
}

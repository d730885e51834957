/*
 * Renders a demo page for a data grid whose column headers carry drop-down menus. A generated
 * staff list is narrowed by department and status through a property inspector or through buttons
 * in the grid's header menus. BuildRenderTree hands the playground a live grid (RenderBlazor), a
 * showcase of two fixed examples (RenderShowcase), and code, HTML and config text kept in fields.
 * Every filter or option change goes through the same order: set the field, then ApplyFilters,
 * then UpdateInspectorValues, then UpdateSnippets, which finally requests a re-render. The
 * showcase grid keeps its own separate data and department filter.
 */
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// The page has no markup file; its whole UI is emitted by hand in BuildRenderTree and in the
/// RenderFragment properties below.
/// </summary>
[Route("/components/SxDataGrid/MenuHeader")]
public class DataGridMenuHeaderPage : ComponentBase
{
    /// <summary>
    /// _items is the full list, filled once in OnInitialized. _filteredItems is always rebuilt from
    /// it by ApplyFilters and never edited in place. The live grid, the count text, the inspector's
    /// count entry and the config snippet all read _filteredItems.
    /// </summary>
    private List<DataGridPersonData> _items = new();
    private List<DataGridPersonData> _filteredItems = new();

    /// <summary>
    /// "All" is a sentinel meaning no filter on that field. ApplyFilters, the clear-button check
    /// and the header menus compare against this exact string.
    /// </summary>
    private string _departmentFilter = "All";
    private string _statusFilter = "All";
    /// <summary>
    /// These lists feed both the inspector's select options and the buttons in the header menus.
    /// Each entry other than "All" takes part in an ordinal string equality test against the
    /// record's field, so a spelling or case difference matches no rows.
    /// </summary>
    private readonly List<string> _departments = ["All", "Engineering", "Marketing", "Sales", "HR", "Finance", "Operations"];
    private readonly List<string> _statuses = ["All", "Active", "Inactive", "On Leave"];

    // DataGrid 属性
    private bool _showHover = true;
    /// <summary>
    /// These grid option fields mirror the "通用配置" inspector entries one to one. HandleUpdate writes
    /// them, and RenderBlazor passes their current values to the grid on every render.
    /// </summary>
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    /// <summary>
    /// No initializer, so this starts at the enum's zero value. The inspector shows that value's
    /// name through ToString.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    /// <summary>
    /// An empty string means "not set". RenderBlazor turns each of these into null before passing
    /// it to the grid.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Built once in OnInitialized. UpdateInspectorValues reaches into it by index, so the order of
    /// groups and properties there is part of its contract.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = [];
    /// <summary>
    /// These three strings are rewritten by UpdateSnippets. They are passed to the playground as
    /// plain values on each render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Always "razor"; nothing in this class changes it.
    /// </summary>
    private string _codeLang = "razor";

    // Showcase 相关
    private List<DataGridPersonData> _showcaseItems = DataGridSampleDataGenerator.Generate(30);
    /// <summary>
    /// Starts empty and is first filled by OnParametersSet. It is a subset or the whole of
    /// _showcaseItems, a separate 30-row set that the main filters never touch.
    /// </summary>
    private List<DataGridPersonData> _showcaseFilteredItems = new();
    /// <summary>
    /// Only decides which showcase menu button is highlighted. The showcase rows themselves come
    /// from _showcaseFilteredItems.
    /// </summary>
    private string _showcaseDeptFilter = "All";

    // 预览代码
    private readonly string _filterMenuCode = @"
@* 使用 ColumnOptions 在表头添加筛选菜单 *@
<SxDataGrid TGridItem=""Person"" Items=""filteredPeople.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"">
        <ColumnOptions>
            <div class=""filter-menu"">
                <span>筛选部门:</span>
                @foreach (var dept in departments)
                {
                    <SxButton Appearance=""@(selectedDept == dept ? ButtonAppearance.Accent : ButtonAppearance.Lightweight)""
                              OnClick=""@(() => FilterByDepartment(dept))"">
                        @dept
                    </SxButton>
                }
            </div>
        </ColumnOptions>
    </SxPropertyColumn>
</SxDataGrid>

@code {
    private string selectedDept = ""All"";
    private List<string> departments = new() { ""All"", ""Engineering"", ""Marketing"", ""Sales"" };

    private void FilterByDepartment(string dept)
    {
        selectedDept = dept;
        // 应用筛选逻辑...
    }
}".Trim();

    /// <summary>
    /// Both example sources are verbatim strings, so a doubled quote yields a single quote in the
    /// text. Trim drops the newline that follows the opening @" and the whitespace at the end.
    /// </summary>
    private readonly string _actionMenuCode = @"
@* 使用 ColumnOptions 在表头添加操作菜单 *@
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""操作"">
        <ColumnOptions>
            <div class=""action-menu"">
                <SxButton IconStart=""edit"">编辑列</SxButton>
                <SxButton IconStart=""eye-off"">隐藏列</SxButton>
                <SxDivider />
                <SxButton IconStart=""arrow-sort"">排序</SxButton>
            </div>
        </ColumnOptions>
        <ChildContent Context=""item"">
            <SxButton IconStart=""more-horizontal"" />
        </ChildContent>
    </SxTemplateColumn>
</SxDataGrid>".Trim();

    /// <summary>
    /// Builds header, section, page box and playground as nested components. Each ChildContent is a
    /// lambda that receives its own builder, so inner content is written into the child's fragment
    /// rather than into this builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals tied to each source position. The diffing step
        // relies on a position keeping the same number across renders, so they must stay constants
        // and never be computed.
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Menu Header 菜单表头");
        builder.AddComponentParameter(2, "Description", "使用 ColumnOptions 在表头添加下拉菜单");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are properties that return a new lambda on every
                // read. Each fragment therefore reads the page's fields at the moment it runs, not
                // when it was created.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // These strings are evaluated on each render of this component. After
                // UpdateSnippets reassigns them and requests a render, the next render passes the
                // new text.
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Passing this as the receiver makes the callback run through the page's own event
                // handling. ComponentBase then re-renders the page after HandleUpdate returns.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The order matters here. The data must exist before filtering, filtering must run before the
    /// inspector is built so the count entry gets a real number, and the snippets come last because
    /// the config text reads both counts.
    /// </summary>
    protected override void OnInitialized()
    {
        // Fifty rows for the live grid; with no filters set, _filteredItems also holds 50.
        _items = DataGridSampleDataGenerator.Generate(50);
        ApplyFilters();

        // Three groups, in a fixed order: the filter settings, the grid options, and the inherited
        // base attributes. In the first group, the third entry is the read-only result count that
        // UpdateInspectorValues rewrites at position [0].Properties[2].
        _inspectorGroups =
        [
            new PropertyResultGroup
            {
                Title = "筛选配置",
                Properties =
                [
                    new PropertyItem { Id = "departmentFilter", Label = "部门筛选", Type = PropertyType.Select, Value = _departmentFilter, Options = _departments },
                    new PropertyItem { Id = "statusFilter", Label = "状态筛选", Type = PropertyType.Select, Value = _statusFilter, Options = _statuses },
                    new PropertyItem { Id = "filteredCount", Label = "筛选结果数", Type = PropertyType.Number, Value = _filteredItems.Count, IsReadOnly = true }
                ]
            },
            new PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new PropertyItem { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Bool, Value = _showHover },
                    new PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Bool, Value = _striped },
                    new PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Select, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Select, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Bool, Value = _resizableColumns },
                    new PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Select, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Bool, Value = _resizeOnAllRows },
                    new PropertyItem { Id = "showColumnOptions", Label = "列菜单 (ShowColumnOptions)", Type = PropertyType.Bool, Value = _showColumnOptions }
                ]
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title }
                ]
            }
        ];

        // Runs after the inspector exists. Its StateHasChanged asks for a render of the state
        // built above.
        UpdateSnippets();
    }

    /// <summary>
    /// Combines the two filters with AND, and each filter is skipped when it equals "All". For
    /// example, department "Sales" with status "All" keeps every Sales row, while adding status
    /// "Active" keeps only rows that are both Sales and Active.
    /// </summary>
    private void ApplyFilters()
    {
        // On a List, AsQueryable runs the Where clauses in memory. Building the query step by step
        // lets each filter be added only when it is active.
        var query = _items.AsQueryable();

        if (_departmentFilter != "All")
            query = query.Where(p => p.Department == _departmentFilter);

        if (_statusFilter != "All")
            query = query.Where(p => p.Status == _statusFilter);

        // The Where lambdas read the filter fields when ToList runs here. The result is a fresh
        // list, so earlier references to _filteredItems keep their old contents.
        _filteredItems = query.ToList();
    }

    /// <summary>
    /// Receives every inspector edit and dispatches on the entry's Id. The Id strings must match
    /// the Id values given in OnInitialized exactly; an unmatched Id changes nothing but still
    /// triggers the refresh below.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "departmentFilter":
                // A null value resets the filter to the "All" sentinel.
                _departmentFilter = args.Value?.ToString() ?? "All";
                break;
            case "statusFilter":
                _statusFilter = args.Value?.ToString() ?? "All";
                break;
            case "showHover":
                // The cast expects a boxed bool. A null value falls back to the field's initial
                // default, and a value of any other type would throw InvalidCastException.
                _showHover = (bool)(args.Value ?? true);
                break;
            case "striped":
                _striped = (bool)(args.Value ?? false);
                break;
            case "rowSize":
                // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not
                // in the enum. The select options come from Enum.GetNames, so any name chosen
                // there parses back.
                _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small");
                break;
            case "generateHeader":
                _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky");
                break;
            case "resizableColumns":
                _resizableColumns = (bool)(args.Value ?? false);
                break;
            case "resizeType":
                // On null this parses the name "Discrete" rather than keeping the field's initial
                // zero value.
                _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete");
                break;
            case "resizeOnAllRows":
                _resizeOnAllRows = (bool)(args.Value ?? false);
                break;
            case "showColumnOptions":
                _showColumnOptions = (bool)(args.Value ?? false);
                break;
            // A null value becomes an empty string, which RenderBlazor later treats as "not set".
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every Id, including the grid options, so the count and the config text stay in
        // step even when a change does not affect filtering.
        ApplyFilters();
        UpdateInspectorValues();
        UpdateSnippets();
    }

    private void UpdateInspectorValues()
    {
        // Only the read-only count entry is written back here. The index depends on the group and
        // property order built in OnInitialized, so reordering that list means this index must
        // change too.
        _inspectorGroups[0].Properties[2].Value = _filteredItems.Count;
    }

    /// <summary>
    /// Called by the department buttons in the live grid's header menu. It follows the same refresh
    /// order as HandleUpdate, but it is reached from the grid instead of the inspector.
    /// </summary>
    private void HandleDepartmentFilterChange(string value)
    {
        _departmentFilter = value;
        ApplyFilters();
        UpdateInspectorValues();
        UpdateSnippets();
    }

    private void HandleStatusFilterChange(string value)
    {
        _statusFilter = value;
        ApplyFilters();
        UpdateInspectorValues();
        UpdateSnippets();
    }

    /// <summary>
    /// Resets both filters to "All" in one step, so the grid returns to all 50 rows with a single
    /// refresh.
    /// </summary>
    private void ClearFilters()
    {
        _departmentFilter = "All";
        _statusFilter = "All";
        ApplyFilters();
        UpdateInspectorValues();
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live grid and the status bar above it, both from the page's current fields. The
    /// outer div is a flex column: the bar takes its natural height, and the grid's wrapper takes
    /// the rest through flex: 1.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Center);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(board =>
        {
            board.OpenElement(3, "div");
            board.AddAttribute(4, "style", "height: 100%; display: flex; flex-direction: column; gap: 8px; padding: 8px;");

            board.OpenComponent<SxStack>(5);
            board.AddComponentParameter(6, "Orientation", StackOrientation.Horizontal);
            board.AddComponentParameter(7, "Gap", ControlSize.Small);
            board.AddComponentParameter(8, "VerticalAlignment", VerticalAlignment.Center);
            board.AddAttribute(9, "ChildContent", (RenderFragment)(bar =>
            {
                bar.OpenComponent<SxTypography>(10);
                bar.AddComponentParameter(11, "Variant", TypographyVariant.Body2);
                bar.AddAttribute(12, "ChildContent", (RenderFragment)(text =>
                {
                    // Fixed labels are added as markup, while the filter values and the count are
                    // added as text content. With department "Sales", status "All" and 9 matches,
                    // this reads 当前筛选: 部门=Sales, 状态=All (共 9 条).
                    text.AddMarkupContent(13, "当前筛选: 部门=");
                    text.AddContent(14, _departmentFilter);
                    text.AddMarkupContent(15, ", 状态=");
                    text.AddContent(16, _statusFilter);
                    text.AddMarkupContent(17, " (共 ");
                    text.AddContent(18, _filteredItems.Count);
                    text.AddMarkupContent(19, " 条)");
                }));
                bar.CloseComponent();

                // The clear button exists only while at least one filter differs from "All".
                // Because it is inside an if, its sequence numbers are still fixed, and it simply
                // appears or disappears between renders.
                if (_departmentFilter != "All" || _statusFilter != "All")
                {
                    bar.OpenComponent<SxButton>(20);
                    bar.AddComponentParameter(21, "Appearance", ButtonAppearance.Lightweight);
                    bar.AddComponentParameter(22, "Size", ControlSize.Small);
                    bar.AddComponentParameter(23, "IconStart", "dismiss");
                    bar.AddComponentParameter(24, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearFilters));
                    bar.AddAttribute(25, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(26, "清除筛选")));
                    bar.CloseComponent();
                }
            }));
            board.CloseComponent();

            board.OpenElement(27, "div");
            board.AddAttribute(28, "style", "flex: 1; overflow: hidden;");

            board.OpenComponent<SxDataGrid<DataGridPersonData>>(29);
            // A new queryable over the current _filteredItems is passed on each render, so the
            // grid always sees the list that ApplyFilters last built.
            board.AddComponentParameter(30, "Items", _filteredItems.AsQueryable());
            board.AddComponentParameter(31, "ShowHover", _showHover);
            board.AddComponentParameter(32, "Striped", _striped);
            board.AddComponentParameter(33, "RowSize", _rowSize);
            board.AddComponentParameter(34, "GenerateHeader", _generateHeader);
            board.AddComponentParameter(35, "ResizableColumns", _resizableColumns);
            board.AddComponentParameter(36, "ResizeType", _resizeType);
            board.AddComponentParameter(37, "ResizeOnAllRows", _resizeOnAllRows);
            board.AddComponentParameter(38, "ShowColumnOptions", _showColumnOptions);
            // Empty strings become null, so an unset inspector field reaches the grid as no value
            // rather than as an empty attribute value.
            board.AddComponentParameter(39, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            board.AddComponentParameter(40, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            board.AddComponentParameter(41, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            board.AddComponentParameter(42, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            board.AddAttribute(43, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(44);
                // AddComponentParameter takes an object, and a bare lambda has no type of its own.
                // The explicit Expression cast gives the grid an expression tree for the column's
                // property.
                grid.AddComponentParameter(45, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                grid.AddComponentParameter(46, "Title", "ID");
                grid.AddComponentParameter(47, "Width", "80px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(48);
                grid.AddComponentParameter(49, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(50, "Title", "姓名");
                grid.AddComponentParameter(51, "Sortable", (bool?)true);
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(52);
                grid.AddComponentParameter(53, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                grid.AddComponentParameter(54, "Title", "年龄");
                grid.AddComponentParameter(55, "Width", "80px");
                grid.AddComponentParameter(56, "Align", DataGridAlign.Right);
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(57);
                grid.AddComponentParameter(58, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                grid.AddComponentParameter(59, "Title", "部门");
                grid.AddComponentParameter(60, "Sortable", (bool?)true);
                grid.AddAttribute(61, "ColumnOptions", (RenderFragment)(options =>
                {
                    options.OpenComponent<SxStack>(62);
                    options.AddComponentParameter(63, "Orientation", StackOrientation.Vertical);
                    options.AddComponentParameter(64, "Gap", ControlSize.Small);
                    options.AddComponentParameter(65, "Style", "padding: 8px; min-width: 150px;");
                    options.AddAttribute(66, "ChildContent", (RenderFragment)(menu =>
                    {
                        menu.OpenComponent<SxTypography>(67);
                        menu.AddComponentParameter(68, "Variant", TypographyVariant.Body2);
                        menu.AddAttribute(69, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(70, "筛选部门:")));
                        menu.CloseComponent();

                        // One button is added per department, and every iteration reuses the same
                        // sequence numbers, 71 to 77. That is the usual pattern for loops, because
                        // the numbers identify the source position, not the item.
                        foreach (var dept in _departments)
                        {
                            menu.OpenComponent<SxButton>(71);
                            // The button for the active filter gets the Accent look and all the
                            // others get Lightweight. On the first render that is the "All"
                            // button.
                            menu.AddComponentParameter(72, "Appearance", _departmentFilter == dept ? ButtonAppearance.Accent : ButtonAppearance.Lightweight);
                            menu.AddComponentParameter(73, "Size", ControlSize.Small);
                            menu.AddComponentParameter(74, "Fluid", true);
                            // Since C# 5, each foreach iteration has its own dept variable, so
                            // every button's lambda captures its own department.
                            menu.AddComponentParameter(75, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleDepartmentFilterChange(dept)));
                            menu.AddAttribute(76, "ChildContent", (RenderFragment)(label => label.AddContent(77, dept)));
                            menu.CloseComponent();
                        }
                    }));
                    options.CloseComponent();
                }));
                grid.CloseComponent();

                // A template column has no Property. Its cells come from the ChildContent template
                // below, and its header carries the status filter menu.
                grid.OpenComponent<SxTemplateColumn<DataGridPersonData>>(78);
                grid.AddComponentParameter(79, "Title", "状态");
                grid.AddAttribute(80, "ColumnOptions", (RenderFragment)(options =>
                {
                    options.OpenComponent<SxStack>(81);
                    options.AddComponentParameter(82, "Orientation", StackOrientation.Vertical);
                    options.AddComponentParameter(83, "Gap", ControlSize.Small);
                    options.AddComponentParameter(84, "Style", "padding: 8px; min-width: 120px;");
                    options.AddAttribute(85, "ChildContent", (RenderFragment)(menu =>
                    {
                        menu.OpenComponent<SxTypography>(86);
                        menu.AddComponentParameter(87, "Variant", TypographyVariant.Body2);
                        menu.AddAttribute(88, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(89, "筛选状态:")));
                        menu.CloseComponent();

                        foreach (var status in _statuses)
                        {
                            menu.OpenComponent<SxButton>(90);
                            menu.AddComponentParameter(91, "Appearance", _statusFilter == status ? ButtonAppearance.Accent : ButtonAppearance.Lightweight);
                            menu.AddComponentParameter(92, "Size", ControlSize.Small);
                            menu.AddComponentParameter(93, "Fluid", true);
                            menu.AddComponentParameter(94, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleStatusFilterChange(status)));
                            menu.AddAttribute(95, "ChildContent", (RenderFragment)(label => label.AddContent(96, status)));
                            menu.CloseComponent();
                        }
                    }));
                    options.CloseComponent();
                }));
                // RenderFragment<T> takes the row item and returns a fragment, so the template is
                // run once per row with that row's data.
                grid.AddAttribute(97, "ChildContent", (RenderFragment<DataGridPersonData>)(item => cell =>
                {
                    cell.OpenComponent<SxTag>(98);
                    // Only the exact string "Active" gets the Optimized appearance. Every other
                    // status, including "On Leave", gets Lightweight.
                    cell.AddComponentParameter(99, "Appearance", item.Status == "Active" ? TagAppearance.Optimized : TagAppearance.Lightweight);
                    cell.AddAttribute(100, "ChildContent", (RenderFragment)(label => label.AddContent(101, item.Status)));
                    cell.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            board.CloseComponent();

            board.CloseElement();
            board.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Assigns the whole showcase list (the same reference, not a copy). This runs after
    /// OnInitialized on the first render and again each time the page receives parameters.
    /// </summary>
    protected override void OnParametersSet()
    {
        _showcaseFilteredItems = _showcaseItems;
    }

    /// <summary>
    /// Called by the showcase header menu. It filters the 30 showcase rows by exact department
    /// match, or restores the full list for "All". For example, "HR" keeps only HR rows in a new
    /// list, while _showcaseItems stays untouched.
    /// </summary>
    private void HandleShowcaseDeptFilter(string value)
    {
        _showcaseDeptFilter = value;
        if (value == "All")
            _showcaseFilteredItems = _showcaseItems;
        else
            _showcaseFilteredItems = _showcaseItems.Where(p => p.Department == value).ToList();
    }

    /// <summary>
    /// Stacks two example groups. Each one pairs a live grid fragment with its source string, shown
    /// as Razor.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "表头筛选菜单");
            // Effect receives the fragment property, so the example grid is built from current
            // state each time the group renders.
            stack.AddComponentParameter(7, "Effect", RenderFilterMenuGrid);
            stack.AddComponentParameter(8, "Code", _filterMenuCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "表头操作菜单");
            stack.AddComponentParameter(12, "Effect", RenderActionMenuGrid);
            stack.AddComponentParameter(13, "Code", _actionMenuCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the showcase filter example: a hint line, then a 300px-high grid whose department
    /// header menu filters the showcase rows.
    /// </summary>
    private RenderFragment RenderFilterMenuGrid => builder =>
    {
        // If the showcase list is empty, the full showcase list is assigned back during render.
        // This covers both the empty list before OnParametersSet and a department that has no
        // showcase rows, so the grid is never drawn with zero rows.
        if (_showcaseFilteredItems.Count == 0)
            _showcaseFilteredItems = _showcaseItems;

        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTypography>(5);
            stack.AddComponentParameter(6, "Variant", TypographyVariant.Body2);
            stack.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(8, "点击\"部门\"列表头查看筛选菜单")));
            stack.CloseComponent();

            stack.OpenElement(9, "div");
            stack.AddAttribute(10, "style", "height: 300px; overflow: hidden;");

            stack.OpenComponent<SxDataGrid<DataGridPersonData>>(11);
            // Reads _showcaseFilteredItems, not _filteredItems, so the inspector filters never
            // affect this grid.
            stack.AddComponentParameter(12, "Items", _showcaseFilteredItems.AsQueryable());
            stack.AddComponentParameter(13, "RowSize", DataGridRowSize.Small);
            stack.AddComponentParameter(14, "GenerateHeader", GenerateHeaderOption.Sticky);
            stack.AddAttribute(15, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(16);
                grid.AddComponentParameter(17, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                grid.AddComponentParameter(18, "Title", "ID");
                grid.AddComponentParameter(19, "Width", "80px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(20);
                grid.AddComponentParameter(21, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(22, "Title", "姓名");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(23);
                grid.AddComponentParameter(24, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                grid.AddComponentParameter(25, "Title", "部门");
                grid.AddAttribute(26, "ColumnOptions", (RenderFragment)(options =>
                {
                    options.OpenComponent<SxStack>(27);
                    options.AddComponentParameter(28, "Orientation", StackOrientation.Vertical);
                    options.AddComponentParameter(29, "Gap", ControlSize.Small);
                    options.AddComponentParameter(30, "Style", "padding: 8px; min-width: 140px;");
                    options.AddAttribute(31, "ChildContent", (RenderFragment)(menu =>
                    {
                        menu.OpenComponent<SxTypography>(32);
                        menu.AddComponentParameter(33, "Variant", TypographyVariant.Body2);
                        menu.AddAttribute(34, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(35, "筛选部门:")));
                        menu.CloseComponent();

                        foreach (var dept in _departments)
                        {
                            menu.OpenComponent<SxButton>(36);
                            // The highlight follows _showcaseDeptFilter, which
                            // HandleShowcaseDeptFilter sets.
                            menu.AddComponentParameter(37, "Appearance", _showcaseDeptFilter == dept ? ButtonAppearance.Accent : ButtonAppearance.Lightweight);
                            menu.AddComponentParameter(38, "Size", ControlSize.Small);
                            menu.AddComponentParameter(39, "Fluid", true);
                            // As in the live grid, each closure captures its own per-iteration
                            // dept.
                            menu.AddComponentParameter(40, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => HandleShowcaseDeptFilter(dept)));
                            menu.AddAttribute(41, "ChildContent", (RenderFragment)(label => label.AddContent(42, dept)));
                            menu.CloseComponent();
                        }
                    }));
                    options.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            stack.CloseComponent();

            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the action-menu example: a 250px-high grid whose "操作" column header opens a fixed
    /// menu of three buttons split by a divider.
    /// </summary>
    private RenderFragment RenderActionMenuGrid => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxTypography>(5);
            stack.AddComponentParameter(6, "Variant", TypographyVariant.Body2);
            stack.AddAttribute(7, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(8, "点击\"操作\"列表头查看操作菜单")));
            stack.CloseComponent();

            stack.OpenElement(9, "div");
            stack.AddAttribute(10, "style", "height: 250px; overflow: hidden;");

            stack.OpenComponent<SxDataGrid<DataGridPersonData>>(11);
            // Take(10) shows only the first ten showcase rows. This grid has no filter, so it
            // always shows those same rows.
            stack.AddComponentParameter(12, "Items", _showcaseItems.Take(10).AsQueryable());
            stack.AddComponentParameter(13, "RowSize", DataGridRowSize.Small);
            stack.AddComponentParameter(14, "GenerateHeader", GenerateHeaderOption.Sticky);
            stack.AddAttribute(15, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(16);
                grid.AddComponentParameter(17, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                grid.AddComponentParameter(18, "Title", "ID");
                grid.AddComponentParameter(19, "Width", "60px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(20);
                grid.AddComponentParameter(21, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(22, "Title", "姓名");
                grid.CloseComponent();

                grid.OpenComponent<SxTemplateColumn<DataGridPersonData>>(23);
                grid.AddComponentParameter(24, "Title", "操作");
                grid.AddComponentParameter(25, "Width", "100px");
                // The menu content here depends on no page state, so it renders identically every
                // time.
                grid.AddAttribute(26, "ColumnOptions", (RenderFragment)(options =>
                {
                    options.OpenComponent<SxStack>(27);
                    options.AddComponentParameter(28, "Orientation", StackOrientation.Vertical);
                    options.AddComponentParameter(29, "Gap", ControlSize.Small);
                    options.AddComponentParameter(30, "Style", "padding: 4px; min-width: 120px;");
                    options.AddAttribute(31, "ChildContent", (RenderFragment)(menu =>
                    {
                        menu.OpenComponent<SxButton>(32);
                        menu.AddComponentParameter(33, "Appearance", ButtonAppearance.Lightweight);
                        menu.AddComponentParameter(34, "Size", ControlSize.Small);
                        menu.AddComponentParameter(35, "Fluid", true);
                        menu.AddComponentParameter(36, "IconStart", "edit");
                        menu.AddAttribute(37, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(38, "编辑列")));
                        menu.CloseComponent();

                        menu.OpenComponent<SxButton>(39);
                        menu.AddComponentParameter(40, "Appearance", ButtonAppearance.Lightweight);
                        menu.AddComponentParameter(41, "Size", ControlSize.Small);
                        menu.AddComponentParameter(42, "Fluid", true);
                        menu.AddComponentParameter(43, "IconStart", "eye-off");
                        menu.AddAttribute(44, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(45, "隐藏列")));
                        menu.CloseComponent();

                        menu.OpenComponent<SxDivider>(46);
                        menu.CloseComponent();

                        menu.OpenComponent<SxButton>(47);
                        menu.AddComponentParameter(48, "Appearance", ButtonAppearance.Lightweight);
                        menu.AddComponentParameter(49, "Size", ControlSize.Small);
                        menu.AddComponentParameter(50, "Fluid", true);
                        menu.AddComponentParameter(51, "IconStart", "arrow-sort");
                        menu.AddAttribute(52, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(53, "排序")));
                        menu.CloseComponent();
                    }));
                    options.CloseComponent();
                }));
                // Each row gets an icon-only button in the action column, built once per row by
                // the item template.
                grid.AddAttribute(54, "ChildContent", (RenderFragment<DataGridPersonData>)(item => cell =>
                {
                    cell.OpenComponent<SxButton>(55);
                    cell.AddComponentParameter(56, "Appearance", ButtonAppearance.Lightweight);
                    cell.AddComponentParameter(57, "Size", ControlSize.Small);
                    cell.AddComponentParameter(58, "IconStart", "more-horizontal");
                    cell.CloseComponent();
                }));
                grid.CloseComponent();
            }));
            stack.CloseComponent();

            stack.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Regenerates the three preview texts and then asks for a render. Every state-changing path
    /// calls it last, after the filtering and count update, because the config text reads the
    /// counts.
    /// </summary>
    private void UpdateSnippets()
    {
        // The interpolated verbatim string has no holes. Doubled braces become the single braces
        // of the foreach body, and doubled quotes become single quotes, so the text is the same on
        // every call.
        _currentCode = $@"<SxDataGrid TGridItem=""Person"" Items=""filteredPeople.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"">
        <ColumnOptions>
            @* 点击表头时显示的下拉菜单内容 *@
            <SxStack Orientation=""StackOrientation.Vertical"" Gap=""ControlSize.Small"">
                <SxTypography>筛选部门:</SxTypography>
                @foreach (var dept in departments)
                {{
                    <SxButton OnClick=""@(() => FilterByDepartment(dept))"">
                        @dept
                    </SxButton>
                }}
            </SxStack>
        </ColumnOptions>
    </SxPropertyColumn>
</SxDataGrid>";

        // Contains no interpolated values and no braces, so it is the same fixed markup outline
        // every time.
        _htmlSnippet = $@"<!-- ColumnOptions 内容会在点击表头时以下拉菜单形式显示 -->
<div class=""sx-datagrid"">
    <div class=""sx-datagrid-header"">
        <div class=""sx-datagrid-row sx-datagrid-header-row"">
            <div class=""sx-datagrid-cell sx-datagrid-header-cell"">
                <div class=""sx-datagrid-cell-content"">部门</div>
                <button class=""sx-datagrid-column-options-trigger"">
                    <!-- 点击触发下拉菜单 -->
                </button>
            </div>
        </div>
    </div>
    <div class=""sx-datagrid-body"">
        <!-- Data rows -->
    </div>
</div>";

        // Emits JSON with the two filters and both counts. With department "Sales", status "All"
        // and 9 matches out of 50, it yields departmentFilter "Sales", statusFilter "All",
        // filteredCount 9 and totalCount 50. The outer doubled braces produce the object's literal
        // braces.
        _configSnippet = $@"{{
  ""departmentFilter"": ""{_departmentFilter}"",
  ""statusFilter"": ""{_statusFilter}"",
  ""filteredCount"": {_filteredItems.Count},
  ""totalCount"": {_items.Count}
}}";

        // Requests a re-render so the grid, the count text and the snippets show the new state.
        // For handlers invoked through an EventCallback, ComponentBase also re-renders afterwards.
        StateHasChanged();
    }
}

/*
 * Renders a component playground page with one live data grid whose department column sorts by a
 * chained key, plus two fixed example grids with chained sorts. Option values live in private
 * fields. OnInitialized seeds the inspector panel from those fields and builds the first sample
 * markup. Each inspector edit reaches HandleUpdate, which writes the matching field and
 * regenerates the markup; the page then re-renders, and BuildRenderTree hands the new values to
 * the playground. The live preview reads every option field, but the markup reflects only the sort
 * direction, and the two example grids never change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages.DataGrid;

[Route("/components/SxDataGrid/CustomGridSort")]
public class DataGridCustomGridSortPage : ComponentBase
{
    /// <summary>
    /// Thirty sample rows are built once per page instance and shared by all three grids. Each
    /// render wraps the same list in a fresh IQueryable, so every grid sees the same rows.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(30);

    /// <summary>
    /// These fields hold the live option state for the preview grid. Their initial values also seed
    /// the inspector in OnInitialized. They match the fallbacks HandleUpdate uses when an update
    /// carries a null value.
    /// </summary>
    private SortDirection _initialSortDirection = SortDirection.Ascending;
    private bool _showHover = true;
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    /// <summary>
    /// These are inherited base attributes edited as free text. An empty value means unset, and
    /// RenderBlazor turns it into null before passing it on.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// The inspector layout and the current preview markup are both handed to the playground on
    /// every render. Only UpdateSnippets rewrites _currentCode.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    private string _currentCode = "";

    /// <summary>
    /// Builds the page by hand with RenderTreeBuilder: a header, then a section and a page box that
    /// wrap the playground. Sequence numbers restart at zero inside each nested RenderFragment
    /// lambda because each builder keeps its own sequence. Within one builder they must stay fixed
    /// literals so the diff can match frames across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Custom GridSort 自定义排序");
        builder.AddComponentParameter(2, "Description", "使用 SxGridSort 构建器实现复杂排序");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxDataGrid");
                // Showcase and BlazorPreview receive the property getters' values. Each read
                // builds a new delegate that captures this, so the fragments read the current
                // field values whenever they run.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "CurrentCode", _currentCode);
                box.AddComponentParameter(5, "CodeLanguage", "razor");
                box.AddComponentParameter(6, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as the receiver makes Blazor re-render this page
                // after HandleUpdate returns. That re-render is how the new _currentCode and
                // option fields reach the playground.
                box.AddComponentParameter(7, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each PropertyItem Id must match a case label in HandleUpdate; otherwise an edit to it
    /// changes no field but still regenerates the markup. Enum options come from Enum.GetNames, so
    /// the names offered are exactly those Enum.Parse accepts.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "排序配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "initialSortDirection", Label = "初始排序方向 (InitialSortDirection)", Type = PropertyType.Enum, Value = _initialSortDirection.ToString(), Options = Enum.GetNames<SortDirection>().ToList() }
                }
            },
            new PropertyResultGroup
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new PropertyItem { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title }
                }
            }
        };

        // Builds the first markup so the code view is already filled on the first render instead
        // of holding an empty string.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector edit onto its field by Id, then regenerates the markup. An Id with no case
    /// falls through and changes nothing. A null value takes the field's initial default. A
    /// non-null boolean value must arrive as a boxed bool, or the cast throws InvalidCastException.
    /// An enum name outside the enum makes Enum.Parse throw ArgumentException.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "initialSortDirection": _initialSortDirection = Enum.Parse<SortDirection>(args.Value?.ToString() ?? "Ascending"); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // This runs for every Id, although only initialSortDirection appears in the generated
        // markup; the other options change the preview alone.
        UpdateSnippets();
    }

    /// <summary>
    /// The live preview is an artboard holding a scrolling div, with the grid bound to every
    /// inspector field. Of the five columns declared, only the department column is sortable with a
    /// custom key chain.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Adapt);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(0, "div");
            artboard.AddAttribute(1, "class", "sx-datagrid-preview");
            artboard.AddAttribute(2, "style", "height: 100%; overflow: auto;");
            // The grid's type argument fixes each row as DataGridPersonData, so every column below
            // must use the same item type.
            artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(3);
            artboard.AddComponentParameter(4, "Items", _items.AsQueryable());
            artboard.AddComponentParameter(5, "ShowHover", _showHover);
            artboard.AddComponentParameter(6, "Striped", _striped);
            artboard.AddComponentParameter(7, "RowSize", _rowSize);
            artboard.AddComponentParameter(8, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(9, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(10, "ResizeType", _resizeType);
            artboard.AddComponentParameter(11, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddComponentParameter(12, "ShowColumnOptions", _showColumnOptions);
            // string.IsNullOrEmpty folds both null and a cleared text field into null. An emptied
            // inspector entry therefore passes null rather than an empty string.
            artboard.AddComponentParameter(13, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(14, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(15, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(16, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddAttribute(17, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
                // AddComponentParameter takes object, so the lambda needs this cast to become an
                // expression tree of the exact column type. Without the cast the lambda has no
                // target type and the code does not compile.
                grid.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                grid.AddComponentParameter(2, "Title", "ID");
                grid.AddComponentParameter(3, "Width", "60px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
                grid.AddComponentParameter(5, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(6, "Title", "姓名");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(7);
                grid.AddComponentParameter(8, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                grid.AddComponentParameter(9, "Title", "部门+年龄 (Multi-Sort)");
                grid.AddComponentParameter(10, "Sortable", (bool?)true);
                // The chain makes department the primary key and age the secondary key. Read as
                // named, rows (Sales,30), (IT,25) and (Sales,40) come out as IT/25, Sales/40,
                // Sales/30: rows that tie on department fall back to age, largest first.
                grid.AddComponentParameter(11, "SortBy", SxGridSort<DataGridPersonData>.ByAscending(p => p.Department)
                                                                                  .ThenDescending(p => p.Age));
                // This is the only sort parameter tied to the inspector. It is also the only
                // inspector value that UpdateSnippets writes into the markup.
                grid.AddComponentParameter(12, "InitialSortDirection", _initialSortDirection);
                // No other column in this grid sets IsDefaultSortColumn, so this is the single
                // column flagged for the default sort.
                grid.AddComponentParameter(13, "IsDefaultSortColumn", true);
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(14);
                grid.AddComponentParameter(15, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                grid.AddComponentParameter(16, "Title", "年龄");
                grid.AddComponentParameter(17, "Width", "80px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<DataGridPersonData, decimal>>(18);
                grid.AddComponentParameter(19, "Property", (Expression<Func<DataGridPersonData, decimal>>)(p => p.Salary));
                grid.AddComponentParameter(20, "Title", "薪资");
                // As a .NET standard format string, C0 means currency with no decimal places; the
                // symbol and separators follow the current culture.
                grid.AddComponentParameter(21, "Format", "C0");
                grid.AddComponentParameter(22, "Width", "120px");
                grid.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Lists the two fixed examples, each pairing a rendered grid with its constant markup. Neither
    /// reads any inspector field, so inspector edits leave them unchanged.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "多列排序 (Department ASC, then Age DESC)");
            stack.AddComponentParameter(2, "Effect", RenderMultiColumnSort);
            stack.AddComponentParameter(3, "Code", _multiColumnSortCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "复合排序 (Status ASC, then Salary DESC)");
            stack.AddComponentParameter(7, "Effect", RenderCompoundSort);
            stack.AddComponentParameter(8, "Code", _compoundSortCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Uses the same department-then-age chain as the preview, but without InitialSortDirection or
    /// any display options, so only the grid's own defaults apply.
    /// </summary>
    private RenderFragment RenderMultiColumnSort => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        __builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            grid.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            grid.AddComponentParameter(2, "Title", "ID");
            grid.AddComponentParameter(3, "Width", "60px");
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
            grid.AddComponentParameter(5, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            grid.AddComponentParameter(6, "Title", "部门 (Multi-Sort)");
            grid.AddComponentParameter(7, "Sortable", (bool?)true);
            grid.AddComponentParameter(8, "SortBy", SxGridSort<DataGridPersonData>.ByAscending(p => p.Department)
                                                                             .ThenDescending(p => p.Age));
            grid.AddComponentParameter(9, "IsDefaultSortColumn", true);
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(10);
            grid.AddComponentParameter(11, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
            grid.AddComponentParameter(12, "Title", "年龄");
            grid.AddComponentParameter(13, "Width", "80px");
            grid.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// In the second fixed example, salary is both a displayed column and the secondary sort key of
    /// the status column.
    /// </summary>
    private RenderFragment RenderCompoundSort => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        __builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            grid.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            grid.AddComponentParameter(2, "Title", "ID");
            grid.AddComponentParameter(3, "Width", "60px");
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
            grid.AddComponentParameter(5, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            grid.AddComponentParameter(6, "Title", "姓名");
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(7);
            grid.AddComponentParameter(8, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Status));
            grid.AddComponentParameter(9, "Title", "状态 (Multi-Sort)");
            grid.AddComponentParameter(10, "Sortable", (bool?)true);
            // Status is the primary key and salary breaks ties. Read as named, rows (Active,5000),
            // (Active,8000) and (Inactive,3000) come out as Active/8000, Active/5000,
            // Inactive/3000.
            grid.AddComponentParameter(11, "SortBy", SxGridSort<DataGridPersonData>.ByAscending(p => p.Status)
                                                                              .ThenDescending(p => p.Salary));
            grid.AddComponentParameter(12, "IsDefaultSortColumn", true);
            grid.CloseComponent();

            grid.OpenComponent<SxPropertyColumn<DataGridPersonData, decimal>>(13);
            grid.AddComponentParameter(14, "Property", (Expression<Func<DataGridPersonData, decimal>>)(p => p.Salary));
            grid.AddComponentParameter(15, "Title", "薪资");
            grid.AddComponentParameter(16, "Format", "C0");
            grid.AddComponentParameter(17, "Width", "120px");
            grid.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the preview markup from the current state. The verbatim interpolated string doubles
    /// every quote to escape it. Only {_initialSortDirection} is interpolated, and it renders as
    /// its qualified enum name, for example SortDirection.Descending. Any literal brace added to
    /// this text must be doubled.
    /// The Razor comment block at the end travels inside the markup as notes on the fluent sort
    /// API.
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode = $@"<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string""
                      Property=""@(p => p.Department)""
                      Title=""部门 (Multi-Sort)""
                      Sortable=""true""
                      SortBy=""@(SxGridSort<Person>.ByAscending(p => p.Department).ThenDescending(p => p.Age))""
                      InitialSortDirection=""SortDirection.{_initialSortDirection}""
                      IsDefaultSortColumn=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" />
</SxDataGrid>

@* SxGridSort Fluent API:
   - SxGridSort<T>.ByAscending(expr) - Start with ascending sort
   - SxGridSort<T>.ByDescending(expr) - Start with descending sort
   - .ThenAscending(expr) - Add secondary ascending sort
   - .ThenDescending(expr) - Add secondary descending sort
   - All methods accept optional IComparer<TProp> parameter
*@";
    }

    /// <summary>
    /// Fixed markup for the multi-column example, mirroring RenderMultiColumnSort except that the
    /// ID column is left out. Trim drops the newline after the opening quote so the code starts at
    /// the grid tag. The field is readonly and set at construction, so it never tracks inspector
    /// state.
    /// </summary>
    private readonly string _multiColumnSortCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string""
                      Property=""@(p => p.Department)""
                      Title=""部门""
                      Sortable=""true""
                      SortBy=""@(SxGridSort<Person>.ByAscending(p => p.Department).ThenDescending(p => p.Age))""
                      IsDefaultSortColumn=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Uses the same pattern for the compound example, mirroring RenderCompoundSort except that the
    /// ID and name columns are left out.
    /// </summary>
    private readonly string _compoundSortCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string""
                      Property=""@(p => p.Status)""
                      Title=""状态""
                      Sortable=""true""
                      SortBy=""@(SxGridSort<Person>.ByAscending(p => p.Status).ThenDescending(p => p.Salary))""
                      IsDefaultSortColumn=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""decimal"" Property=""@(p => p.Salary)"" Title=""薪资"" Format=""C0"" />
</SxDataGrid>".Trim();
}

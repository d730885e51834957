/*
 * Renders a documentation page for a paged data grid: a header, then a playground that hosts a
 * live preview, two fixed examples and a property inspector. OnInitialized builds the inspector
 * groups from the current field values and creates the first code sample. Each inspector edit
 * arrives in HandleUpdate, which writes one field, rebuilds the sample text and lets the
 * playground re-render. RenderBlazor reads those fields when it is invoked, so the preview shows
 * the latest edit. The preview grid and its paginator share one pagination state, and each example
 * pair shares its own, so paging in one place moves only that grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using PropertyResultGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using PropertyItem = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem;
using PropertyType = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType;
using PropertyUpdateArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;

namespace BrinoRex.Workbench.Pages.DataGrid;

[Route("/components/SxDataGrid/CustomPaging")]
public class DataGridCustomPagingPage : ComponentBase
{
    /// <summary>
    /// These grid options have no initializer, so they start at the type defaults: false, and the
    /// zero value of DataGridResizeType. The other options are initialized in the field block at
    /// the end of the class.
    /// </summary>
    private bool _striped;
    private bool _resizableColumns;
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows;
    private bool _showColumnOptions;
    /// <summary>
    /// Nests the header, section, page box and playground. The integer passed to each builder call
    /// is a sequence number that the renderer uses to match frames between renders, so each one
    /// must stay constant at its position and must never be computed at run time.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<global::BrinoRex.Blazor.Components.SxPageHeader>(0);
        __builder.AddAttribute(1, "Title", "Custom Paging 自定义分页");
        __builder.AddAttribute(2, "Description", "使用 SxPaginationState 和 SxPaginator 实现分页");
        __builder.CloseComponent();

__builder.AddMarkupContent(3, "\n\n");__builder.OpenComponent<global::BrinoRex.Blazor.Components.SxSection>(4);
__builder.AddAttribute(5, "GutterSize", global::BrinoRex.Blazor.Components.ControlSize.None);
__builder.AddAttribute(6, "Fill", true);
__builder.AddAttribute(7, "ChildContent", (RenderFragment)((__builder2) => {__builder2.OpenComponent<global::BrinoRex.Blazor.Components.SxPageBox>(8);
__builder2.AddAttribute(9, "Fill", true);
__builder2.AddAttribute(10, "PaddingSize", global::BrinoRex.Blazor.Components.ControlSize.None);
__builder2.AddAttribute(11, "EnableSafeArea", false);
__builder2.AddAttribute(12, "ChildContent", (RenderFragment)((__builder3) => {__builder3.OpenComponent<global::BrinoRex.App.Components.SxComponentPlayground>(13);
__builder3.AddAttribute(14, "ComponentName", "SxDataGrid");
// Showcase and BlazorPreview receive the properties' delegates. Because those lambdas read fields
// when they are invoked rather than when they are created, the playground draws the current
// values.
__builder3.AddAttribute(15, "Showcase", RenderShowcase);
__builder3.AddAttribute(16, "BlazorPreview", RenderBlazor);
__builder3.AddAttribute(17, "CurrentCode", _currentCode);
__builder3.AddAttribute(18, "CodeLanguage", "razor");
__builder3.AddAttribute(19, "InspectorGroups", _inspectorGroups);
// Creating the callback with this as receiver makes Blazor re-render this component after
// HandleUpdate returns, which is why HandleUpdate never calls StateHasChanged itself.
__builder3.AddAttribute(20, "OnPropertyUpdate", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
__builder3.CloseComponent();
}
));
__builder2.CloseComponent();
}
));
__builder.CloseComponent();
    }

    /// <summary>
    /// Runs after every field initializer, so each backing field already holds its default when its
    /// value is copied into the inspector items.
    /// </summary>
    protected override void OnInitialized()
    {
        // Replaces the state built by the field initializer with one sized from _itemsPerPage;
        // both are 10 per page at start.
        _pagination = new(_itemsPerPage);
        // Each PropertyItem Id must equal a case label in HandleUpdate, or edits to that item fall
        // through the switch and change no field. Enum items list the names from Enum.GetNames and
        // show Value via ToString, so any picked string is one that Enum.Parse in HandleUpdate
        // accepts.
        _inspectorGroups =
        [
            new PropertyResultGroup
            {
                Title = "分页配置",
                Properties =
                [
                    new PropertyItem { Id = "itemsPerPage", Label = "每页数量 (ItemsPerPage)", Type = PropertyType.Number, Value = _itemsPerPage }
                ]
            },
            new PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new PropertyItem { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Enum, Value = _rowSize.ToString(), Options = [.. Enum.GetNames<DataGridRowSize>()] },
                    new PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Enum, Value = _generateHeader.ToString(), Options = [.. Enum.GetNames<GenerateHeaderOption>()] },
                    new PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Enum, Value = _resizeType.ToString(), Options = [.. Enum.GetNames<DataGridResizeType>()] },
                    new PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new PropertyItem { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions }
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
        // Builds the first code sample so the code view has text on the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches one inspector edit by its Id, stores the converted value in the matching field,
    /// then rebuilds the sample. The re-render that follows, triggered by the event callback,
    /// passes the new field values to the preview grid.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Converts with Convert.ToInt32 and clamps to at least 1: null gives 10, 0 or -3 gives
            // 1, and 25 stays 25. A new state object is then made from that size alone, so the
            // grid and paginator bind to it on the next render and nothing held by the old object
            // carries over.
            case "itemsPerPage": _itemsPerPage = Math.Max(1, Convert.ToInt32(args.Value ?? 10)); _pagination = new(_itemsPerPage); break;
            // A null value falls back to each switch's initial default: true for hover and false
            // for the other switches.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // A null value falls back to the initial enum name; Enum.Parse throws on a name that
            // is not in the enum.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text fields store an empty string for null; RenderBlazor later turns an empty string
            // into null before passing it to the grid.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every edit, including an unknown Id, so the sample text is always rebuilt.
        UpdateSnippets();
    }

    private void UpdateSnippets()
    {
        // The text interpolates only _itemsPerPage. Doubled braces give literal braces and doubled
        // quotes give one quote, so 25 per page yields a line ending in new
        // SxPaginationState(25);.
        _currentCode = $@"@code {{
    private SxPaginationState _pagination = new SxPaginationState({_itemsPerPage});
}}

<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" Pagination=""_pagination"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" />
</SxDataGrid>
<SxPaginator State=""_pagination"" />";
    }

    /// <summary>
    /// Each read of this property returns a new delegate, and its body reads the option fields at
    /// the moment the playground invokes it.
    /// </summary>
    RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(21);
        __builder.AddAttribute(22, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddAttribute(23, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(24, "div");
            __builder2.AddAttribute(25, "class", "sx-datagrid-preview");
            // Column flex layout: the grid's wrapper takes the remaining height with flex 1 and
            // scrolls on its own, so the paginator below it stays in view.
            __builder2.AddAttribute(26, "style", "display: flex; flex-direction: column; height: 100%;");
            __builder2.OpenElement(27, "div");
            __builder2.AddAttribute(28, "style", "flex: 1; overflow: auto;");
            __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(29);
            __builder2.AddAttribute(30, "Items", _items.AsQueryable());
            // The same _pagination object goes to the paginator further down. This shared instance
            // is what ties page changes in the paginator to the rows the grid shows.
            __builder2.AddAttribute(31, "Pagination", _pagination);
            __builder2.AddAttribute(32, "ShowHover", _showHover);
            __builder2.AddAttribute(33, "Striped", _striped);
            __builder2.AddAttribute(34, "RowSize", _rowSize);
            __builder2.AddAttribute(35, "GenerateHeader", _generateHeader);
            __builder2.AddAttribute(36, "ResizableColumns", _resizableColumns);
            __builder2.AddAttribute(37, "ResizeType", _resizeType);
            __builder2.AddAttribute(38, "ResizeOnAllRows", _resizeOnAllRows);
            __builder2.AddAttribute(39, "ShowColumnOptions", _showColumnOptions);
            // Empty strings become null, so an unset text field passes null rather than an empty
            // string.
            __builder2.AddAttribute(40, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            __builder2.AddAttribute(41, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            __builder2.AddAttribute(42, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            __builder2.AddAttribute(43, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            __builder2.AddAttribute(44, "ChildContent", (RenderFragment)(__builder3 =>
            {
                // Columns bind by expression. Only Name and Age set Sortable, and only ID and Age
                // set a fixed Width.
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(45);
                __builder3.AddAttribute(46, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                __builder3.AddAttribute(47, "Title", "ID");
                __builder3.AddAttribute(48, "Width", "60px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(49, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(50);
                __builder3.AddAttribute(51, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                __builder3.AddAttribute(52, "Title", "姓名");
                __builder3.AddAttribute(53, "Sortable", (bool?)true);
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(54, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(55);
                __builder3.AddAttribute(56, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                __builder3.AddAttribute(57, "Title", "年龄");
                __builder3.AddAttribute(58, "Sortable", (bool?)true);
                __builder3.AddAttribute(59, "Width", "80px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(60, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(61);
                __builder3.AddAttribute(62, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                __builder3.AddAttribute(63, "Title", "部门");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(64, "\n                        ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(65);
                __builder3.AddAttribute(66, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Status));
                __builder3.AddAttribute(67, "Title", "状态");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(68, "\n                ");
            __builder2.OpenElement(69, "div");
            __builder2.AddAttribute(70, "style", "padding: 12px; border-top: 1px solid var(--sx-colorNeutralStroke1);");
            __builder2.OpenComponent<SxPaginator>(71);
            __builder2.AddAttribute(72, "State", _pagination);
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the two fixed examples vertically. Each WorkbenchScenarioGroup gets a render fragment
    /// for the live example and a fixed code string to display beside it.
    /// </summary>
    RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(73);
        __builder.AddAttribute(74, "Orientation", StackOrientation.Vertical);
        __builder.AddAttribute(75, "Gap", ControlSize.Medium);
        __builder.AddAttribute(76, "HorizontalAlignment", HorizontalAlignment.Center);
        __builder.AddAttribute(77, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(78);
            __builder2.AddAttribute(79, "Title", "带分页器的数据网格");
            __builder2.AddAttribute(80, "Effect", RenderPaginatedGrid);
            __builder2.AddAttribute(81, "Code", _paginatedGridCode);
            __builder2.AddAttribute(82, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(83, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(84);
            __builder2.AddAttribute(85, "Title", "自定义每页数量选项");
            __builder2.AddAttribute(86, "Effect", RenderCustomPerPage);
            __builder2.AddAttribute(87, "Code", _customPerPageCode);
            __builder2.AddAttribute(88, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// The grid and paginator both take _showcasePagination1, which is separate from the preview
    /// state and from the second example, so paging here leaves the others untouched. With 100 rows
    /// at 5 per page there are 20 pages.
    /// </summary>
    RenderFragment RenderPaginatedGrid => __builder =>
    {
        __builder.OpenElement(89, "div");
        __builder.AddAttribute(90, "style", "display: flex; flex-direction: column; gap: 12px;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(91);
        __builder.AddAttribute(92, "Items", _items.AsQueryable());
        __builder.AddAttribute(93, "Pagination", _showcasePagination1);
        __builder.AddAttribute(94, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(95);
            __builder2.AddAttribute(96, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            __builder2.AddAttribute(97, "Title", "ID");
            __builder2.AddAttribute(98, "Width", "60px");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(99, "\n                ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(100);
            __builder2.AddAttribute(101, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            __builder2.AddAttribute(102, "Title", "姓名");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(103, "\n                ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(104);
            __builder2.AddAttribute(105, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            __builder2.AddAttribute(106, "Title", "邮箱");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(107, "\n            ");
        __builder.OpenComponent<SxPaginator>(108);
        __builder.AddAttribute(109, "State", _showcasePagination1);
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Same pattern with _showcasePagination2. This paginator also shows a page-size picker limited
    /// to 5, 10, 25 and 50, and the state starts at 10, which is one of those options.
    /// </summary>
    RenderFragment RenderCustomPerPage => __builder =>
    {
        __builder.OpenElement(110, "div");
        __builder.AddAttribute(111, "style", "display: flex; flex-direction: column; gap: 12px;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(112);
        __builder.AddAttribute(113, "Items", _items.AsQueryable());
        __builder.AddAttribute(114, "Pagination", _showcasePagination2);
        __builder.AddAttribute(115, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(116);
            __builder2.AddAttribute(117, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            __builder2.AddAttribute(118, "Title", "ID");
            __builder2.AddAttribute(119, "Width", "60px");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(120, "\n                ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(121);
            __builder2.AddAttribute(122, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            __builder2.AddAttribute(123, "Title", "姓名");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(124, "\n                ");
            __builder2.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(125);
            __builder2.AddAttribute(126, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            __builder2.AddAttribute(127, "Title", "部门");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.AddMarkupContent(128, "\n            ");
        __builder.OpenComponent<SxPaginator>(129);
        __builder.AddAttribute(130, "State", _showcasePagination2);
        __builder.AddAttribute(131, "ShowItemsPerPage", true);
        __builder.AddAttribute(132, "ItemsPerPageOptions", new[] { 5, 10, 25, 50 });
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// One list of 100 generated rows feeds the preview and both examples. Each AsQueryable call
    /// wraps this same list on every render.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(100);
    /// <summary>
    /// Overwritten in OnInitialized; this initializer keeps the field non-null before then.
    /// </summary>
    private SxPaginationState _pagination = new(10);
    /// <summary>
    /// Kept at 1 or more, because HandleUpdate clamps every edit before storing it.
    /// </summary>
    private int _itemsPerPage = 10;
    /// <summary>
    /// These initial values match the fallbacks HandleUpdate uses when an edit arrives with a null
    /// value.
    /// </summary>
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled in OnInitialized; the empty initial list keeps the parameter non-null before then.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = [];
    private string _currentCode = "";

    /// <summary>
    /// Per-example states, created once with the page sizes that their code strings show, 5 and 10.
    /// HandleUpdate never replaces them.
    /// </summary>
    private SxPaginationState _showcasePagination1 = new(5);
    private SxPaginationState _showcasePagination2 = new(10);

    private readonly string _paginatedGridCode = @"
@code {
    private SxPaginationState _pagination = new SxPaginationState(5);
}

<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" Pagination=""_pagination"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
</SxDataGrid>
<SxPaginator State=""_pagination"" />".Trim();

    private readonly string _customPerPageCode = @"
@code {
    private SxPaginationState _pagination = new SxPaginationState(10);
}

<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" Pagination=""_pagination"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
</SxDataGrid>
<SxPaginator State=""_pagination""
             ShowItemsPerPage=""true""
             ItemsPerPageOptions=""new[] { 5, 10, 25, 50 }"" />".Trim();
}

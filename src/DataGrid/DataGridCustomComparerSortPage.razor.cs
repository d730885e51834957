/*
 * Renders a gallery page for the data grid by building its render tree in C# rather than from
 * markup: a header, then a playground that receives a live preview grid, a showcase of three
 * smaller grids, the current sample code and the property groups for the inspector. OnInitialized
 * builds the inspector groups from the field defaults and then the sample code. After that,
 * HandleUpdate writes each edited property back into a field and regenerates the code, and the
 * preview reads those fields on its next render. The showcase grids ignore the inspector.
 * AddColumn is the shared helper that emits one property column with only the parameters a caller
 * supplies.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using System.Linq.Expressions;

namespace BrinoRex.Workbench.Pages.DataGrid;

[Route("/components/SxDataGrid/CustomComparerSort")]
public class DataGridCustomComparerSortPage : ComponentBase
{
    /// <summary>
    /// One list backs all four grids on the page; each render wraps it in a fresh AsQueryable view
    /// rather than copying it per grid.
    /// </summary>
    private List<CountryMedals> _items = CountryMedalsGenerator.GetOlympicMedals();
    /// <summary>
    /// The preview grid and the paginator under it share this state object, so paging in the
    /// paginator moves that grid; it starts at 10 rows per page, and the paginator offers 5, 10 and
    /// 15.
    /// </summary>
    private SxPaginationState _pagination = new SxPaginationState(10);
    /// <summary>
    /// Separate state for the custom-pagination showcase at 5 rows per page, so paging there leaves
    /// the preview grid where it is.
    /// </summary>
    private SxPaginationState _showcasePagination = new SxPaginationState(5);

    private bool _showHover = true;
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = true;
    /// <summary>
    /// Has no initializer, so it starts at the enum's default value; HandleUpdate falls back to the
    /// name Discrete only when the inspector sends null.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;
    /// <summary>
    /// An empty string means unset: RenderBlazor passes null to the grid for any of these four
    /// strings that is empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    /// <summary>
    /// One comparer instance serves both the preview's Name column and the string-length showcase
    /// column; its comparison, by string length only, appears in the sample text.
    /// </summary>
    private readonly StringLengthComparer _stringLengthComparer = new StringLengthComparer();
    /// <summary>
    /// Built once in OnInitialized from the field values at that moment; HandleUpdate changes only
    /// the fields, never these items.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    /// <summary>
    /// Rewritten by UpdateSnippets after initialization and after every inspector update, then
    /// handed to the playground as CurrentCode on each render.
    /// </summary>
    private string _currentCode = "";

    // Code snippets for different scenarios
    private readonly string _stringLengthCode = @"
// StringLengthComparer - 按字符串长度排序
public class StringLengthComparer : IComparer<string>
{
    public int Compare(string? x, string? y)
    {
        if (x == null && y == null) return 0;
        if (x == null) return -1;
        if (y == null) return 1;
        return x.Length.CompareTo(y.Length);
    }
}

@code {
    private readonly StringLengthComparer _stringLengthComparer = new();
}

<SxDataGrid TGridItem=""Country"" Items=""countries.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Country"" TProp=""string""
                      Property=""@(c => c.Name)""
                      Title=""Name (sort by length)""
                      Sortable=""true""
                      Comparer=""_stringLengthComparer"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Fixed sample text for the rank scenario, matching RenderRankSort, including the default
    /// descending sort on Rank; doubled quotes are verbatim-string escapes and come out as single
    /// quotes.
    /// </summary>
    private readonly string _rankSortCode = @"
@code {
    // GridSort - 多列排序（金牌 > 银牌 > 铜牌）
    private SxGridSort<Country> RankSort => SxGridSort<Country>
        .ByDescending(c => c.Gold)
        .ThenDescending(c => c.Silver)
        .ThenDescending(c => c.Bronze);
}

<SxDataGrid TGridItem=""Country"" Items=""countries.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Gold)""
                      Title=""Gold"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Silver)""
                      Title=""Silver"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Bronze)""
                      Title=""Bronze"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Gold)""
                      Title=""Rank""
                      Sortable=""true""
                      SortBy=""RankSort""
                      InitialSortDirection=""SortDirection.Descending""
                      IsDefaultSortColumn=""true"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Fixed sample text for the pagination scenario, matching RenderCustomPagination with its page
    /// size of 5 and its four icon buttons.
    /// </summary>
    private readonly string _customPaginationCode = @"
@code {
    private SxPaginationState _pagination = new SxPaginationState(5);
}

<SxDataGrid TGridItem=""Country"" Items=""countries.AsQueryable()"" Pagination=""_pagination"">
    <SxPropertyColumn TGridItem=""Country"" TProp=""string"" Property=""@(c => c.Name)"" Title=""Name"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int"" Property=""@(c => c.Total)"" Title=""Total"" />
</SxDataGrid>

<SxPaginator State=""_pagination"" ShowPageNumbers=""true"" ShowFirstLastButtons=""true"">
    <FirstButtonContent>
        <SxIcon Name=""chevron-double-left"" Size=""IconSize.Size16"" />
    </FirstButtonContent>
    <PreviousButtonContent>
        <SxIcon Name=""chevron-left"" Size=""IconSize.Size16"" />
    </PreviousButtonContent>
    <NextButtonContent>
        <SxIcon Name=""chevron-right"" Size=""IconSize.Size16"" />
    </NextButtonContent>
    <LastButtonContent>
        <SxIcon Name=""chevron-double-right"" Size=""IconSize.Size16"" />
    </LastButtonContent>
</SxPaginator>".Trim();

    // GridSort based on multiple columns
    private SxGridSort<CountryMedals> RankSort => SxGridSort<CountryMedals>
        .ByDescending(c => c.Gold)
        .ThenDescending(c => c.Silver)
        .ThenDescending(c => c.Bronze);

    /// <summary>
    /// Sequence numbers form one rising series of constants, even inside nested fragments; the
    /// renderer diffs renders by them, so they must stay literal and must not be computed or
    /// reordered.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Custom Comparer Sort 自定义比较器");
        builder.AddComponentParameter(2, "Description", "使用自定义 IComparer 实现特殊排序逻辑（如按字符串长度、多列排名等）");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        // Passes the enum's default value explicitly rather than leaving the parameter unset.
        builder.AddComponentParameter(4, "GutterSize", default(ControlSize));
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", default(ControlSize));
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddAttribute(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // Showcase and BlazorPreview are properties that return a new delegate on each
                // read; the delegates read the fields when they run, so changed values show on the
                // next render.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // The text is passed by value at render time, so a new snippet reaches the
                // playground only when this page renders again.
                box.AddComponentParameter(16, "CurrentCode", _currentCode);
                box.AddComponentParameter(17, "CodeLanguage", "razor");
                box.AddComponentParameter(18, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this page as receiver makes Blazor re-render the page
                // after HandleUpdate returns, which carries the new fields and code to the
                // playground.
                box.AddComponentParameter(19, "OnPropertyUpdate",
                    EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Every item Id must equal a case label in HandleUpdate; an Id with no matching case is
    /// silently ignored.
    /// </summary>
    protected override void OnInitialized()
    {
        // Enum options come from Enum.GetNames, so the inspector hands back a member name that
        // HandleUpdate turns back into a value with Enum.Parse.
        _inspectorGroups = [
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem
                    {
                        // The Value here is only the starting value; later edits reach the field
                        // through HandleUpdate, not through this item.
                        Id = "showHover",
                        Label = "鼠标悬停效果 (ShowHover)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _showHover
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "striped",
                        Label = "隔行变色 (Striped)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _striped
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "rowSize",
                        Label = "行高 (RowSize)",
                        Type = SxPropertyInspector.PropertyType.Enum,
                        Value = _rowSize.ToString(),
                        Options = Enum.GetNames<DataGridRowSize>().ToList()
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "generateHeader",
                        Label = "表头模式 (GenerateHeader)",
                        Type = SxPropertyInspector.PropertyType.Enum,
                        Value = _generateHeader.ToString(),
                        Options = Enum.GetNames<GenerateHeaderOption>().ToList()
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "resizableColumns",
                        Label = "可调整列宽 (ResizableColumns)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _resizableColumns
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "resizeType",
                        Label = "列宽调整模式 (ResizeType)",
                        Type = SxPropertyInspector.PropertyType.Enum,
                        Value = _resizeType.ToString(),
                        Options = Enum.GetNames<DataGridResizeType>().ToList()
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "resizeOnAllRows",
                        Label = "所有行显示调整手柄 (ResizeOnAllRows)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _resizeOnAllRows
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "showColumnOptions",
                        Label = "列操作菜单 (ShowColumnOptions)",
                        Type = SxPropertyInspector.PropertyType.Boolean,
                        Value = _showColumnOptions
                    },
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem
                    {
                        // The four inherited properties are plain strings; an empty one reaches
                        // the grid as null.
                        Id = "id",
                        Label = "Id",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _id
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "class",
                        Label = "Class",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _class
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "style",
                        Label = "Style",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _style
                    },
                    new SxPropertyInspector.PropertyItem
                    {
                        Id = "title",
                        Label = "Title",
                        Type = SxPropertyInspector.PropertyType.String,
                        Value = _title
                    }
                ]
            }
        ];

        // Fills _currentCode before the first render so the playground opens with code that
        // matches the defaults.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto its field by Id; unknown Ids fall through the switch and change
    /// nothing.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // The cast unboxes the value, so a null Value falls back to the field's initial
            // default and a value that is not a bool makes the cast throw.
            case "showHover": _showHover = (bool?)args.Value ?? true; break;
            case "striped": _striped = (bool?)args.Value ?? false; break;
            // Enum.Parse is case-sensitive and throws on an unknown name; the fallback name
            // applies only when Value is null. For example "Small" parses to
            // DataGridRowSize.Small.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool?)args.Value ?? true; break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool?)args.Value ?? false; break;
            case "showColumnOptions": _showColumnOptions = (bool?)args.Value ?? false; break;
            // A null value becomes an empty string here, and RenderBlazor turns an empty string
            // back into null when it passes it to the grid.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every update, even when the changed property, such as ShowHover or Striped,
        // does not appear in the generated text.
        UpdateSnippets();
    }

    /// <summary>
    /// TProp is inferred from the property lambda, for example string for c =&gt; c.Name and int
    /// for c =&gt; c.Gold. Each optional parameter is added only when the caller supplies it, so
    /// the column keeps its own default for any that are left out.
    /// </summary>
    private static void AddColumn<TProp>(RenderTreeBuilder builder, int sequence,
        Expression<Func<CountryMedals, TProp>> property, string title,
        string? width = null, DataGridAlign? align = null, bool sortable = false,
        IComparer<TProp>? comparer = null, SxGridSort<CountryMedals>? sortBy = null,
        SortDirection? initialSortDirection = null, bool isDefaultSortColumn = false)
    {
        // The region gives each call its own sequence space, so the inner numbers 0 to 9 repeat
        // safely across columns while the caller's sequence tells sibling columns apart.
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxPropertyColumn<CountryMedals, TProp>>(0);
        builder.AddComponentParameter(1, "Property", property);
        builder.AddComponentParameter(2, "Title", title);
        if (width != null) builder.AddComponentParameter(3, "Width", width);
        if (align.HasValue) builder.AddComponentParameter(4, "Align", align.Value);
        if (sortable) builder.AddComponentParameter(5, "Sortable", (bool?)true);
        if (comparer != null) builder.AddComponentParameter(6, "Comparer", comparer);
        // The sort is passed as the RankSort object itself.
        if (sortBy != null) builder.AddComponentParameter(7, "SortBy", sortBy);
        if (initialSortDirection.HasValue) builder.AddComponentParameter(8, "InitialSortDirection", initialSortDirection.Value);
        // Added only when true, so every other column is left at the grid's own default-sort
        // setting.
        if (isDefaultSortColumn) builder.AddComponentParameter(9, "IsDefaultSortColumn", true);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The live preview and the only grid that reads the inspector fields; the paginator below it
    /// shares _pagination with it.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Default);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "div");
            content.AddAttribute(4, "class", "sx-datagrid-preview");
            // A column flex layout in which the grid area grows and scrolls while the paginator
            // strip keeps its height at the bottom.
            content.AddAttribute(5, "style", "display: flex; flex-direction: column; height: 100%;");

            content.OpenElement(6, "div");
            content.AddAttribute(7, "style", "flex: 1; overflow: auto;");
            content.OpenComponent<SxDataGrid<CountryMedals>>(8);
            content.AddComponentParameter(9, "Items", _items.AsQueryable());
            content.AddComponentParameter(10, "Pagination", _pagination);
            content.AddComponentParameter(11, "ShowHover", _showHover);
            content.AddComponentParameter(12, "Striped", _striped);
            content.AddComponentParameter(13, "RowSize", _rowSize);
            content.AddComponentParameter(14, "GenerateHeader", _generateHeader);
            content.AddComponentParameter(15, "ResizableColumns", _resizableColumns);
            content.AddComponentParameter(16, "ResizeType", _resizeType);
            content.AddComponentParameter(17, "ResizeOnAllRows", _resizeOnAllRows);
            content.AddComponentParameter(18, "ShowColumnOptions", _showColumnOptions);
            // Empty strings become null so the grid treats these as unset rather than receiving
            // empty attributes.
            content.AddComponentParameter(19, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            content.AddComponentParameter(20, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            content.AddComponentParameter(21, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            content.AddComponentParameter(22, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            content.AddAttribute(23, "ChildContent", (RenderFragment)(columns =>
            {
                AddColumn(columns, 24, c => c.Code, "Flag", width: "60px", align: DataGridAlign.Center);
                // Sorts by text length alone: ascending, "Chad" (4) comes before "Brazil" (6); two
                // names of equal length compare as 0, so their relative order is left to the sort.
                AddColumn(columns, 25, c => c.Name, "Name (by length)", sortable: true, comparer: _stringLengthComparer);
                AddColumn(columns, 26, c => c.Gold, "Gold", width: "80px", align: DataGridAlign.Right, sortable: true);
                AddColumn(columns, 27, c => c.Silver, "Silver", width: "80px", align: DataGridAlign.Right, sortable: true);
                AddColumn(columns, 28, c => c.Bronze, "Bronze", width: "80px", align: DataGridAlign.Right, sortable: true);
                AddColumn(columns, 29, c => c.Total, "Total", width: "80px", align: DataGridAlign.Right, sortable: true);
                // Displays the Gold value but is sorted through RankSort; the RankSort
                // property orders by gold, then silver, then bronze, all descending. For example,
                // 10/5/2 and 10/7/1 tie on gold, so 10/7/1 ranks first on silver.
                AddColumn(columns, 30, c => c.Gold, "Rank", width: "80px", align: DataGridAlign.Right, sortable: true,
                    sortBy: RankSort);
            }));
            content.CloseComponent();
            content.CloseElement();

            content.OpenElement(31, "div");
            content.AddAttribute(32, "style", "padding: 12px; border-top: 1px solid var(--sx-colorNeutralStroke1);");
            content.OpenComponent<SxPaginator>(33);
            content.AddComponentParameter(34, "State", _pagination);
            content.AddComponentParameter(35, "ShowItemsPerPage", true);
            // These page sizes apply to the shared _pagination, so choosing 5 also shrinks the
            // preview grid's page.
            content.AddComponentParameter(36, "ItemsPerPageOptions", new[] { 5, 10, 15 });
            content.CloseComponent();
            content.CloseElement();

            content.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the three scenarios; each pairs a rendered grid with its fixed sample text, and none
    /// of them reads the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Size160);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // Scenario 1: StringLengthComparer
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "按字符串长度排序 (StringLengthComparer)");
            stack.AddComponentParameter(7, "Effect", RenderStringLengthSort);
            stack.AddComponentParameter(8, "Code", _stringLengthCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            // Scenario 2: GridSort (Multi-column)
            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "多列排序 (GridSort for Rank)");
            stack.AddComponentParameter(12, "Effect", RenderRankSort);
            stack.AddComponentParameter(13, "Code", _rankSortCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();

            // Scenario 3: Custom Pagination
            stack.OpenComponent<WorkbenchScenarioGroup>(15);
            stack.AddComponentParameter(16, "Title", "自定义分页按钮");
            stack.AddComponentParameter(17, "Effect", RenderCustomPagination);
            stack.AddComponentParameter(18, "Code", _customPaginationCode);
            stack.AddComponentParameter(19, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Gets no Pagination parameter; only the Name column is sortable, through the length comparer.
    /// </summary>
    private RenderFragment RenderStringLengthSort => builder =>
    {
        builder.OpenComponent<SxDataGrid<CountryMedals>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn(columns, 3, c => c.Code, "Flag", width: "60px");
            AddColumn(columns, 4, c => c.Name, "Name (sort by length)", sortable: true, comparer: _stringLengthComparer);
            AddColumn(columns, 5, c => c.Total, "Total", width: "80px");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The Rank column is the only sortable column and the default sort column, starting
    /// descending, so the grid opens already ranked.
    /// </summary>
    private RenderFragment RenderRankSort => builder =>
    {
        builder.OpenComponent<SxDataGrid<CountryMedals>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn(columns, 3, c => c.Code, "Flag", width: "60px");
            AddColumn(columns, 4, c => c.Name, "Name");
            AddColumn(columns, 5, c => c.Gold, "Gold", width: "80px", align: DataGridAlign.Right);
            AddColumn(columns, 6, c => c.Silver, "Silver", width: "80px", align: DataGridAlign.Right);
            AddColumn(columns, 7, c => c.Bronze, "Bronze", width: "80px", align: DataGridAlign.Right);
            AddColumn(columns, 8, c => c.Gold, "Rank", width: "80px", align: DataGridAlign.Right, sortable: true,
                sortBy: RankSort,
                initialSortDirection: SortDirection.Descending,
                isDefaultSortColumn: true);
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// The grid and the paginator share _showcasePagination; the four fragments below swap the
    /// paginator's first, previous, next and last button contents for icons.
    /// </summary>
    private RenderFragment RenderCustomPagination => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "display: flex; flex-direction: column; gap: 12px;");

        builder.OpenComponent<SxDataGrid<CountryMedals>>(2);
        builder.AddComponentParameter(3, "Items", _items.AsQueryable());
        builder.AddComponentParameter(4, "Pagination", _showcasePagination);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn(columns, 6, c => c.Code, "Flag", width: "60px");
            AddColumn(columns, 7, c => c.Name, "Name");
            AddColumn(columns, 8, c => c.Total, "Total", width: "80px");
        }));
        builder.CloseComponent();

        // Sequence numbers continue from the grid above because both sit under the same wrapper
        // div.
        builder.OpenComponent<SxPaginator>(9);
        builder.AddComponentParameter(10, "State", _showcasePagination);
        builder.AddComponentParameter(11, "ShowPageNumbers", true);
        builder.AddComponentParameter(12, "ShowFirstLastButtons", true);
        builder.AddAttribute(13, "FirstButtonContent", (RenderFragment)(icon =>
        {
            icon.OpenComponent<SxIcon>(14);
            icon.AddComponentParameter(15, "Name", "chevron-double-left");
            icon.AddComponentParameter(16, "Size", IconSize.Size16);
            icon.CloseComponent();
        }));
        builder.AddAttribute(17, "PreviousButtonContent", (RenderFragment)(icon =>
        {
            icon.OpenComponent<SxIcon>(18);
            icon.AddComponentParameter(19, "Name", "chevron-left");
            icon.AddComponentParameter(20, "Size", IconSize.Size16);
            icon.CloseComponent();
        }));
        builder.AddAttribute(21, "NextButtonContent", (RenderFragment)(icon =>
        {
            icon.OpenComponent<SxIcon>(22);
            icon.AddComponentParameter(23, "Name", "chevron-right");
            icon.AddComponentParameter(24, "Size", IconSize.Size16);
            icon.CloseComponent();
        }));
        builder.AddAttribute(25, "LastButtonContent", (RenderFragment)(icon =>
        {
            icon.OpenComponent<SxIcon>(26);
            icon.AddComponentParameter(27, "Name", "chevron-double-right");
            icon.AddComponentParameter(28, "Size", IconSize.Size16);
            icon.CloseComponent();
        }));
        builder.CloseComponent();

        builder.CloseElement();
    };

    /// <summary>
    /// Only four fields are interpolated into the text; doubled braces are escapes in the
    /// interpolated verbatim string. A bool prints as True or False, so a true _resizableColumns
    /// gives ResizableColumns="True", and a resize type named Discrete gives
    /// ResizeType="DataGridResizeType.Discrete".
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode = $@"@code {{
    // StringLengthComparer - 按字符串长度排序而非字母顺序
    public class StringLengthComparer : IComparer<string>
    {{
        public int Compare(string? x, string? y)
        {{
            if (x == null && y == null) return 0;
            if (x == null) return -1;
            if (y == null) return 1;
            return x.Length.CompareTo(y.Length);
        }}
    }}

    private readonly StringLengthComparer _stringLengthComparer = new();
    private SxPaginationState _pagination = new SxPaginationState(10);

    // GridSort - 排名使用多列排序：金牌 → 银牌 → 铜牌
    private SxGridSort<Country> RankSort => SxGridSort<Country>
        .ByDescending(c => c.Gold)
        .ThenDescending(c => c.Silver)
        .ThenDescending(c => c.Bronze);
}}

<SxDataGrid TGridItem=""Country""
            Items=""countries.AsQueryable()""
            Pagination=""_pagination""
            ResizableColumns=""{_resizableColumns}""
            ResizeType=""DataGridResizeType.{_resizeType}""
            ResizeOnAllRows=""{_resizeOnAllRows}""
            ShowColumnOptions=""{_showColumnOptions}"">
    <SxPropertyColumn TGridItem=""Country"" TProp=""string""
                      Property=""@(c => c.Code)""
                      Title=""Flag"" Width=""60px"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""string""
                      Property=""@(c => c.Name)""
                      Title=""Name (by length)""
                      Sortable=""true""
                      Comparer=""_stringLengthComparer"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Gold)""
                      Title=""Gold"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Silver)""
                      Title=""Silver"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Bronze)""
                      Title=""Bronze"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Total)""
                      Title=""Total"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Country"" TProp=""int""
                      Property=""@(c => c.Gold)""
                      Title=""Rank""
                      Sortable=""true""
                      SortBy=""RankSort"" />
</SxDataGrid>
<SxPaginator State=""_pagination"" ShowItemsPerPage=""true"" />";
    }
}

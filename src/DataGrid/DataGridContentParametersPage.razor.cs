/*
 * Renders the documentation page for the data grid's loading, empty and error templates at a fixed
 * route, and builds its whole render tree in C#. BuildRenderTree gives a playground component two
 * fragments. One is a showcase of three fixed scenarios, each paired with a static razor snippet.
 * The other is a live preview that reads the page's private fields on every render. The inspector
 * groups built in OnInitialized send edits back through HandleUpdate, which writes the matching
 * field and then calls UpdateSnippets to refresh the code text and request a re-render.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using static BrinoRex.Blazor.Components.SxPropertyInspector;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>DataGrid 内容参数演示（动态预览）。</summary>
[Route("/components/SxDataGrid/ContentParameters")]
public class DataGridContentParametersPage : ComponentBase
{
    /// <summary>
    /// Ten sample rows generated once per page instance; the live grid shows them whenever the
    /// empty toggle is off.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(10);
    /// <summary>
    /// Never filled in the shown code, so both the live grid under the empty toggle and the fixed
    /// empty scenario always receive zero rows; both also supply an EmptyContent template for that
    /// case.
    /// </summary>
    private List<DataGridPersonData> _emptyItems = new();
    /// <summary>
    /// The three state toggles. In the preview, loading wins over error, and either one replaces
    /// the grid entirely, so the empty toggle only shows while both are off.
    /// </summary>
    private bool _showLoading;
    private bool _showEmpty;
    private bool _showError;
    /// <summary>
    /// Hover starts on, matching the true fallback HandleUpdate uses when the inspector sends a
    /// null value for it.
    /// </summary>
    private bool _showHover = true;
    private bool _striped;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns;
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows;
    private bool _showColumnOptions;
    /// <summary>
    /// Inherited attribute values are kept as empty strings; the preview turns an empty value into
    /// null before passing it to the grid.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized; HandleUpdate changes only the backing fields, never the Value
    /// entries held here.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Razor text shown in the playground's code pane; UpdateSnippets rebuilds it after every
    /// inspector change.
    /// </summary>
    private string _currentCode = "";
    /// <summary>
    /// Fixed snippet shown beside the empty scenario. The raw literal keeps the markup verbatim,
    /// including double quotes and the @ lambdas, without escaping, and Trim drops any surrounding
    /// whitespace.
    /// </summary>
    private readonly string _emptyCode = """
        <SxDataGrid TGridItem="Person" Items="emptyList.AsQueryable()">
            <EmptyContent>
                <SxStack Orientation="StackOrientation.Vertical" HorizontalAlignment="HorizontalAlignment.Center" Gap="ControlSize.Medium">
                    <SxIcon Name="inbox" Size="IconSize.Size48" />
                    <SxTypography Variant="TypographyVariant.BodyStrong">No records found</SxTypography>
                    <SxTypography Variant="TypographyVariant.Caption">Try adjusting your filters</SxTypography>
                </SxStack>
            </EmptyContent>
            <ChildContent>
                <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
            </ChildContent>
        </SxDataGrid>
        """.Trim();

    /// <summary>
    /// Fixed snippet for the loading scenario; its column list is elided with an ellipsis, so it is
    /// a partial example rather than complete markup.
    /// </summary>
    private readonly string _loadingCode = """
        <SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
            <LoadingContent>
                <SxStack Orientation="StackOrientation.Vertical" HorizontalAlignment="HorizontalAlignment.Center" Gap="ControlSize.Medium">
                    <SxProgressRing />
                    <SxTypography Variant="TypographyVariant.Body">Loading data...</SxTypography>
                </SxStack>
            </LoadingContent>
            <ChildContent>
                ...
            </ChildContent>
        </SxDataGrid>
        """.Trim();

    private readonly string _errorCode = """
        <SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
            <ErrorContent Context="exception">
                <SxStack Orientation="StackOrientation.Vertical" HorizontalAlignment="HorizontalAlignment.Center" Gap="ControlSize.Medium">
                    <SxIcon Name="circle-exclamation" Size="IconSize.Size48" />
                    <SxTypography Variant="TypographyVariant.BodyStrong">Error: @exception.Message</SxTypography>
                    <SxButton Appearance="ButtonAppearance.Outline">Retry</SxButton>
                </SxStack>
            </ErrorContent>
            <ChildContent>
                ...
            </ChildContent>
        </SxDataGrid>
        """.Trim();

    /// <summary>
    /// Builds the page as a header, then a filling section, then a page box hosting the playground.
    /// Sequence numbers restart at zero inside each nested fragment because every RenderFragment
    /// lambda gets its own builder. Within one builder they must stay fixed per call site so the
    /// diff can match frames across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Content Parameters 内容参数");
        builder.AddComponentParameter(2, "Description", "自定义 LoadingContent、EmptyContent 和 ErrorContent 模板");
        builder.CloseComponent();
        // Literal line breaks between the header and the section, emitted as markup at their own
        // sequence number.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are properties, so each render gets fresh
                // lambdas that read the current field values when the playground invokes them.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                // Passed by value at render time; the playground sees a new snippet only after
                // UpdateSnippets has replaced the string and the page re-renders.
                box.AddComponentParameter(4, "CurrentCode", _currentCode);
                box.AddComponentParameter(5, "CodeLanguage", "razor");
                box.AddComponentParameter(6, "InspectorGroups", _inspectorGroups);
                // Binds inspector edits to HandleUpdate with this page as receiver, so the
                // callback runs in the page's component context.
                box.AddComponentParameter(7, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the inspector from the current field defaults, then produces the first code snippet,
    /// so the first render already has both.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                // Each property Id must equal a case label in HandleUpdate; an Id without a case
                // only refreshes the snippet. Enum options come from Enum.GetNames and values from
                // ToString, so every value the inspector offers is a name Enum.Parse accepts.
                Title = "状态切换",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "showLoading", Label = "显示加载状态", Type = PropertyType.Bool, Value = _showLoading },
                    new() { Id = "showEmpty", Label = "显示空状态", Type = PropertyType.Bool, Value = _showEmpty },
                    new() { Id = "showError", Label = "显示错误状态", Type = PropertyType.Bool, Value = _showError }
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Bool, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Bool, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Bool, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Bool, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = PropertyType.Bool, Value = _showColumnOptions }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title }
                ]
            }
        };
        // Fills _currentCode before the first render, so the code pane never starts with an empty
        // string.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit by Id, then refreshes the snippet and requests a re-render.
    /// Boolean entries expect a boxed bool or null: null falls back to the flag's starting value,
    /// and a value of another type makes the unboxing cast throw. Enum entries parse the value's
    /// name and use a fixed name when the value is null; an undefined name makes Enum.Parse throw.
    /// Unknown Ids change no field.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "showLoading": _showLoading = (bool)(args.Value ?? false); break;
            case "showEmpty": _showEmpty = (bool)(args.Value ?? false); break;
            case "showError": _showError = (bool)(args.Value ?? false); break;
            // Unlike the other flags, a null here restores true, the starting value hover has.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Example: the inspector sends the string "Small", and Enum.Parse matches it
            // case-sensitively to DataGridRowSize.Small. A null value takes the same "Small" path.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            // A null value parses the fixed name "Discrete", which must be defined in
            // DataGridResizeType or this line throws.
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text entries store null as an empty string; the preview later passes any empty value
            // as null.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every Id, including ones no case matched, so any edit triggers a re-render.
        UpdateSnippets();
    }

    /// <summary>
    /// Chooses the rows for the live grid: the empty list when the empty toggle is on, otherwise
    /// the ten sample rows. Both are returned as IQueryable wrappers over the lists, the form the
    /// grid's Items parameter takes here.
    /// </summary>
    private IQueryable<DataGridPersonData> GetCurrentItems()
    {
        if (_showEmpty) return _emptyItems.AsQueryable();
        return _items.AsQueryable();
    }

    /// <summary>
    /// Wraps plain text as a fragment and is used for every ChildContent that is just a caption.
    /// Sequence 0 is enough because the fragment holds a single frame.
    /// </summary>
    private static RenderFragment Text(string text) => b => b.AddContent(0, text);

    /// <summary>
    /// Live preview inside a fluid artboard. Only one branch renders per pass: the loading panel,
    /// then the error panel, each ending with return, or else the grid. The branches use separate
    /// sequence ranges (0 to 6, 10 to 16, 20 to 35), so switching between them gives the diff
    /// distinct frames. Example: with loading and error both on, only the loading panel shows.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Fluid);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(board =>
        {
            // Draws the loading look as a plain div holding a ring and a caption; no grid is
            // created in this branch.
            if (_showLoading)
            {
                board.OpenElement(0, "div");
                board.AddAttribute(1, "class", "sx-datagrid-demo-state");
                board.OpenComponent<SxStack>(2);
                board.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
                board.AddComponentParameter(4, "HorizontalAlignment", HorizontalAlignment.Center);
                board.AddComponentParameter(5, "Gap", ControlSize.Medium);
                board.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxProgressRing>(0);
                    stack.CloseComponent();
                    stack.OpenComponent<SxTypography>(1);
                    stack.AddComponentParameter(2, "Variant", TypographyVariant.Body);
                    stack.AddAttribute(3, "ChildContent", Text("Loading data..."));
                    stack.CloseComponent();
                }));
                board.CloseComponent();
                board.CloseElement();
                // Ends the fragment so the error panel and the grid are skipped.
                return;
            }

            // Reached only while loading is off; draws the error look with the extra error
            // modifier class instead of passing an ErrorContent template to a grid.
            if (_showError)
            {
                board.OpenElement(10, "div");
                board.AddAttribute(11, "class", "sx-datagrid-demo-state sx-datagrid-demo-state--error");
                board.OpenComponent<SxStack>(12);
                board.AddComponentParameter(13, "Orientation", StackOrientation.Vertical);
                board.AddComponentParameter(14, "HorizontalAlignment", HorizontalAlignment.Center);
                board.AddComponentParameter(15, "Gap", ControlSize.Medium);
                board.AddAttribute(16, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(0);
                    stack.AddComponentParameter(1, "Name", "circle-exclamation");
                    stack.AddComponentParameter(2, "Size", IconSize.Size48);
                    stack.CloseComponent();
                    stack.OpenComponent<SxTypography>(3);
                    stack.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                    stack.AddAttribute(5, "ChildContent", Text("Failed to load data"));
                    stack.CloseComponent();
                    stack.OpenComponent<SxButton>(6);
                    stack.AddComponentParameter(7, "Appearance", ButtonAppearance.Outline);
                    stack.AddAttribute(8, "ChildContent", Text("Retry"));
                    stack.CloseComponent();
                }));
                board.CloseComponent();
                board.CloseElement();
                return;
            }

            // The grid is generic over the row type, so the closed type
            // SxDataGrid<DataGridPersonData> is opened here rather than inferred from Items.
            board.OpenComponent<SxDataGrid<DataGridPersonData>>(20);
            // Rows come from GetCurrentItems; with the empty toggle on, the grid gets zero rows
            // alongside the EmptyContent template below.
            board.AddComponentParameter(21, "Items", GetCurrentItems());
            board.AddComponentParameter(22, "ShowHover", _showHover);
            board.AddComponentParameter(23, "Striped", _striped);
            board.AddComponentParameter(24, "RowSize", _rowSize);
            board.AddComponentParameter(25, "GenerateHeader", _generateHeader);
            board.AddComponentParameter(26, "ResizableColumns", _resizableColumns);
            board.AddComponentParameter(27, "ResizeType", _resizeType);
            board.AddComponentParameter(28, "ResizeOnAllRows", _resizeOnAllRows);
            board.AddComponentParameter(29, "ShowColumnOptions", _showColumnOptions);
            // Empty inspector text becomes null, so an unset Id, Class, Style or Title is passed
            // as null rather than as an empty string.
            board.AddComponentParameter(30, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            board.AddComponentParameter(31, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            board.AddComponentParameter(32, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            board.AddComponentParameter(33, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            // Template for zero rows: a padded vertical stack with an inbox icon and a caption.
            board.AddAttribute(34, "EmptyContent", (RenderFragment)(empty =>
            {
                empty.OpenComponent<SxStack>(0);
                empty.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
                empty.AddComponentParameter(2, "HorizontalAlignment", HorizontalAlignment.Center);
                empty.AddComponentParameter(3, "Gap", ControlSize.Medium);
                empty.AddComponentParameter(4, "Style", "padding: 40px;");
                empty.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
                {
                    stack.OpenComponent<SxIcon>(0);
                    stack.AddComponentParameter(1, "Name", "inbox");
                    stack.AddComponentParameter(2, "Size", IconSize.Size48);
                    stack.CloseComponent();
                    stack.OpenComponent<SxTypography>(3);
                    stack.AddComponentParameter(4, "Variant", TypographyVariant.Body);
                    stack.AddAttribute(5, "ChildContent", Text("No data available"));
                    stack.CloseComponent();
                }));
                empty.CloseComponent();
            }));
            // Column definitions. Each SxPropertyColumn's second type argument must match the
            // selected property's type: int for Id and string for the rest.
            board.AddAttribute(35, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
                // The explicit cast is required because AddComponentParameter takes an object,
                // which gives a bare lambda no target type. The cast also makes it an expression
                // tree rather than a delegate.
                columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                columns.AddComponentParameter(2, "Title", "ID");
                // Only the ID column gets a fixed width; the others are left to the grid.
                columns.AddComponentParameter(3, "Width", "60px");
                columns.CloseComponent();
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
                columns.AddComponentParameter(5, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(6, "Title", "姓名");
                columns.CloseComponent();
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(7);
                columns.AddComponentParameter(8, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                columns.AddComponentParameter(9, "Title", "邮箱");
                columns.CloseComponent();
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(10);
                columns.AddComponentParameter(11, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columns.AddComponentParameter(12, "Title", "部门");
                columns.CloseComponent();
            }));
            board.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed showcase: three scenario groups stacked vertically, each pairing a rendered effect
    /// with its static snippet. None of it reads the inspector fields, so it looks the same
    /// whatever the toggles are set to.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.XXL);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // Sequence numbers run on across the three groups (0 to 4, 5 to 9, 10 to 14) because
            // they share one builder.
            stack.OpenComponent<WorkbenchScenarioGroup>(0);
            stack.AddComponentParameter(1, "Title", "空状态 (EmptyContent)");
            stack.AddComponentParameter(2, "Effect", RenderEmptyState);
            stack.AddComponentParameter(3, "Code", _emptyCode);
            stack.AddComponentParameter(4, "Language", "razor");
            stack.CloseComponent();
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "加载状态 (LoadingContent)");
            stack.AddComponentParameter(7, "Effect", RenderLoadingState);
            stack.AddComponentParameter(8, "Code", _loadingCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();
            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "错误状态 (ErrorContent)");
            stack.AddComponentParameter(12, "Effect", RenderErrorState);
            stack.AddComponentParameter(13, "Code", _errorCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A real grid bound to the always-empty list, so it shows EmptyContent through the grid
    /// itself, with the same two columns as the snippet in _emptyCode.
    /// </summary>
    private RenderFragment RenderEmptyState => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        // Shares the list used by GetCurrentItems, so both grids see the same zero rows.
        builder.AddComponentParameter(1, "Items", _emptyItems.AsQueryable());
        builder.AddAttribute(2, "EmptyContent", (RenderFragment)(empty =>
        {
            empty.OpenComponent<SxStack>(0);
            empty.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            empty.AddComponentParameter(2, "HorizontalAlignment", HorizontalAlignment.Center);
            empty.AddComponentParameter(3, "Gap", ControlSize.Medium);
            empty.AddComponentParameter(4, "Style", "padding: 40px;");
            empty.AddAttribute(5, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<SxIcon>(0);
                stack.AddComponentParameter(1, "Name", "inbox");
                stack.AddComponentParameter(2, "Size", IconSize.Size48);
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(3);
                stack.AddComponentParameter(4, "Variant", TypographyVariant.BodyStrong);
                stack.AddAttribute(5, "ChildContent", Text("No records found"));
                stack.CloseComponent();
                stack.OpenComponent<SxTypography>(6);
                stack.AddComponentParameter(7, "Variant", TypographyVariant.Caption);
                stack.AddAttribute(8, "ChildContent", Text("Try adjusting your filters or add new data"));
                stack.CloseComponent();
            }));
            empty.CloseComponent();
        }));
        // Column types follow the same rule as the live grid: int for Id, string for Name, each
        // with an explicit expression cast.
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columns.AddComponentParameter(2, "Title", "ID");
            columns.CloseComponent();
            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(3);
            columns.AddComponentParameter(4, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columns.AddComponentParameter(5, "Title", "姓名");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Draws the loading look as a styled div with a progress ring and a caption; no grid is
    /// involved. The inline style takes its background and corner radius from the library's CSS
    /// variables.
    /// </summary>
    private RenderFragment RenderLoadingState => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "padding: 40px; text-align: center; background: var(--sx-colorNeutralBackground1); border-radius: var(--sx-borderRadiusMedium);");
        builder.OpenComponent<SxStack>(2);
        builder.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(4, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(5, "Gap", ControlSize.Medium);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxProgressRing>(0);
            stack.CloseComponent();
            stack.OpenComponent<SxTypography>(1);
            stack.AddComponentParameter(2, "Variant", TypographyVariant.Body);
            stack.AddAttribute(3, "ChildContent", Text("Loading data from server..."));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Draws the error look the same way, with the danger background variable, a tinted icon, a
    /// heading, a caption and a small outline Retry button.
    /// </summary>
    private RenderFragment RenderErrorState => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "padding: 40px; text-align: center; background: var(--sx-colorStatusDangerBackground1); border-radius: var(--sx-borderRadiusMedium);");
        builder.OpenComponent<SxStack>(2);
        builder.AddComponentParameter(3, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(4, "HorizontalAlignment", HorizontalAlignment.Center);
        builder.AddComponentParameter(5, "Gap", ControlSize.Medium);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<SxIcon>(0);
            stack.AddComponentParameter(1, "Name", "circle-exclamation");
            stack.AddComponentParameter(2, "Size", IconSize.Size48);
            stack.AddComponentParameter(3, "Style", "color: var(--sx-colorStatusDangerForeground1);");
            stack.CloseComponent();
            stack.OpenComponent<SxTypography>(4);
            stack.AddComponentParameter(5, "Variant", TypographyVariant.BodyStrong);
            stack.AddAttribute(6, "ChildContent", Text("Error loading data"));
            stack.CloseComponent();
            stack.OpenComponent<SxTypography>(7);
            stack.AddComponentParameter(8, "Variant", TypographyVariant.Caption);
            stack.AddAttribute(9, "ChildContent", Text("Network connection failed"));
            stack.CloseComponent();
            stack.OpenComponent<SxButton>(10);
            stack.AddComponentParameter(11, "Appearance", ButtonAppearance.Outline);
            stack.AddComponentParameter(12, "Size", ControlSize.Small);
            stack.AddAttribute(13, "ChildContent", Text("Retry"));
            stack.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the playground's code text and requests a re-render. Only the state label in the
    /// leading comment depends on the fields; the template markup is fixed and does not reflect
    /// hover, striping, row size or the other inspector options.
    /// </summary>
    private void UpdateSnippets()
    {
        // The first true flag wins, in the order Loading, Error, Empty, as in the preview. Example:
        // loading and error both on gives "Loading", and all three off gives "Normal".
        string state = _showLoading ? "Loading" : _showError ? "Error" : _showEmpty ? "Empty" : "Normal";
        // Single-$ interpolated raw string, so only {state} is substituted; the razor @ signs and
        // parenthesised lambdas inside pass through as written.
        _currentCode = $"""
            <!-- Current state: {state} -->
            <SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
                <EmptyContent>
                    <SxStack Orientation="StackOrientation.Vertical" HorizontalAlignment="HorizontalAlignment.Center">
                        <SxIcon Name="inbox" Size="IconSize.Size48" />
                        <SxTypography>No data available</SxTypography>
                    </SxStack>
                </EmptyContent>
                <LoadingContent>
                    <SxProgressRing />
                    <SxTypography>Loading...</SxTypography>
                </LoadingContent>
                <ErrorContent Context="ex">
                    <SxTypography>Error: @ex.Message</SxTypography>
                </ErrorContent>
                <ChildContent>
                    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
                    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
                </ChildContent>
            </SxDataGrid>
            """;
        // Queues a re-render so the playground receives the new CurrentCode and the preview
        // re-reads the fields.
        StateHasChanged();
    }
}

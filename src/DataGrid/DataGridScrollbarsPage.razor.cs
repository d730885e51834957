/*
 * Builds a component-gallery page in code through a hand-written BuildRenderTree, with no Razor
 * markup. OnInitialized fills the property-inspector groups from the option fields and produces
 * the first code snippet. The playground then shows the showcase and the live preview side by
 * side. When the user edits a property, HandleUpdate writes the new value into the matching field
 * and rebuilds the snippet; because the callback targets this component, the page re-renders and
 * RenderBlazor reads the changed fields. The two showcase grids ignore the option fields and
 * always use fixed header modes over the same shared rows.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// DataGrid 滚动条测试示例（代码驱动模式）
/// </summary>
[Route("/components/SxDataGrid/Scrollbars")]
public class DataGridScrollbarsPage : ComponentBase
{
    /// <summary>
    /// Fifty sample rows, generated once per page instance. The preview and both showcase grids
    /// read this same list, so all three show identical data.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(50);
    /// <summary>
    /// These option fields start with the values the inspector first shows, and RenderBlazor reads
    /// them on every render. In the shown code, HandleUpdate is the only method that changes them
    /// after initialization.
    /// </summary>
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    /// <summary>
    /// Sticky is the starting header mode, and UpdateSnippets writes this field's enum name into
    /// the live snippet.
    /// </summary>
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _striped = false;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    /// <summary>
    /// Empty means unset for these four fields: RenderBlazor passes null to the grid instead of an
    /// empty string.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Replaced as a whole in OnInitialized. It starts as an empty list so the field is never null
    /// before that.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Holds the live snippet the playground displays. It is first set in OnInitialized and rebuilt
    /// after every property update.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Fixed code shown beside the sticky showcase. Trim removes the newline after the opening
    /// quote, so the text starts at the div tag.
    /// </summary>
    private readonly string _fixedHeightStickyCode = @"
<div style=""height: 300px; overflow: auto;"">
    <SxDataGrid TGridItem=""Person""
                Items=""people.AsQueryable()""
                GenerateHeader=""GenerateHeaderOption.Sticky"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    </SxDataGrid>
</div>".Trim();

    /// <summary>
    /// Identical to the sticky snippet except for the GenerateHeader value; it is shown beside the
    /// default-header showcase.
    /// </summary>
    private readonly string _fixedHeightDefaultCode = @"
<div style=""height: 300px; overflow: auto;"">
    <SxDataGrid TGridItem=""Person""
                Items=""people.AsQueryable()""
                GenerateHeader=""GenerateHeaderOption.Default"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    </SxDataGrid>
</div>".Trim();

    /// <summary>
    /// Writes the page by hand: a page header, then a filling section holding a page box that hosts
    /// the playground. The integers are Blazor sequence numbers. They are unique across every
    /// fragment of this class and must stay fixed constants between renders, so the renderer's diff
    /// can match frames.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "Table with Scrollbars 滚动条表格");
        __builder.AddComponentParameter(2, "Description", "固定高度的表格带滚动条");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        // ChildContent goes through AddAttribute with an explicit RenderFragment, which nests the
        // page box inside the section.
        __builder.AddAttribute(6, "ChildContent", new RenderFragment(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(7);
            sectionBuilder.AddComponentParameter(8, "Fill", true);
            sectionBuilder.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(10, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(11, "ChildContent", new RenderFragment(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(12);
                boxBuilder.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are properties that build a new delegate on each
                // access. The delegates read the fields when they run, not when they are handed to
                // the playground.
                boxBuilder.AddComponentParameter(14, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // Read at render time, so a snippet rebuilt by HandleUpdate reaches the playground
                // on the next render.
                boxBuilder.AddComponentParameter(16, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(17, "CodeLanguage", "razor");
                boxBuilder.AddComponentParameter(18, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. That re-render is what pushes new field values into
                // the preview and the code panel.
                boxBuilder.AddComponentParameter(19, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Builds the three inspector groups from the current field values, so each editor opens on the
    /// value the preview is using. Each Id here must match a case label in HandleUpdate, or edits
    /// to that property change nothing.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                Title = "滚动配置",
                Properties = new()
                {
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new()
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new()
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title }
                }
            }
        };

        // Needed because _currentCode starts empty; without this call the code panel would stay
        // blank until the first edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps an inspector property id to its field, then rebuilds the snippet. A null value falls
    /// back to that field's initial default; for example, a null rowSize becomes Small. A non-null
    /// value of the wrong type makes the bool cast throw InvalidCastException, and an unknown enum
    /// name makes Enum.Parse throw ArgumentException. An unknown id matches no case and changes no
    /// field, but the snippet is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // For example, when the inspector sends false for showHover, the cast unboxes it and
            // the next render passes ShowHover false to the preview grid.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // String properties store the value's ToString. Null becomes empty, which RenderBlazor
            // later turns back into null.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every case, so the code panel always follows the latest header mode.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: every inspector option is passed to the grid, so any field changed by
    /// HandleUpdate shows up here after the re-render.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(20);
        __builder.AddComponentParameter(21, "ContentMode", ArtboardContentMode.Fill);
        __builder.AddAttribute(22, "ChildContent", new RenderFragment(artboardBuilder =>
        {
            artboardBuilder.OpenElement(23, "div");
            artboardBuilder.AddAttribute(24, "class", "sx-datagrid-preview");
            // Height 100% with overflow auto makes this div scroll the rows within the artboard's
            // area instead of growing with them.
            artboardBuilder.AddAttribute(25, "style", "height: 100%; overflow: auto;");
            artboardBuilder.OpenComponent<SxDataGrid<DataGridPersonData>>(26);
            // AsQueryable wraps the shared list as the IQueryable that the Items parameter
            // receives, and it does so on each render.
            artboardBuilder.AddComponentParameter(27, "Items", _items.AsQueryable());
            artboardBuilder.AddComponentParameter(28, "ShowHover", _showHover);
            artboardBuilder.AddComponentParameter(29, "Striped", _striped);
            artboardBuilder.AddComponentParameter(30, "RowSize", _rowSize);
            artboardBuilder.AddComponentParameter(31, "GenerateHeader", _generateHeader);
            artboardBuilder.AddComponentParameter(32, "ResizableColumns", _resizableColumns);
            artboardBuilder.AddComponentParameter(33, "ResizeType", _resizeType);
            artboardBuilder.AddComponentParameter(34, "ResizeOnAllRows", _resizeOnAllRows);
            artboardBuilder.AddComponentParameter(35, "ShowColumnOptions", _showColumnOptions);
            // For example, _id starts empty, so null is passed; after the user types grid1, the
            // grid receives grid1.
            artboardBuilder.AddComponentParameter(36, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboardBuilder.AddComponentParameter(37, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboardBuilder.AddComponentParameter(38, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboardBuilder.AddComponentParameter(39, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            // Six columns, each tied to a row property by an expression. ID, age and status get
            // fixed widths, and name and age are marked sortable.
            artboardBuilder.AddAttribute(40, "ChildContent", new RenderFragment(gridBuilder =>
            {
                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(41);
                // The explicit Expression cast is required because AddComponentParameter takes
                // object, and a bare lambda has no type it can convert to.
                gridBuilder.AddComponentParameter(42, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                gridBuilder.AddComponentParameter(43, "Title", "ID");
                gridBuilder.AddComponentParameter(44, "Width", "60px");
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(45);
                gridBuilder.AddComponentParameter(46, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                gridBuilder.AddComponentParameter(47, "Title", "姓名");
                gridBuilder.AddComponentParameter(48, "Sortable", (bool?)true);
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(49);
                gridBuilder.AddComponentParameter(50, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                gridBuilder.AddComponentParameter(51, "Title", "年龄");
                gridBuilder.AddComponentParameter(52, "Sortable", (bool?)true);
                gridBuilder.AddComponentParameter(53, "Width", "80px");
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(54);
                gridBuilder.AddComponentParameter(55, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                gridBuilder.AddComponentParameter(56, "Title", "邮箱");
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(57);
                gridBuilder.AddComponentParameter(58, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                gridBuilder.AddComponentParameter(59, "Title", "部门");
                gridBuilder.CloseComponent();

                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(60);
                gridBuilder.AddComponentParameter(61, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Status));
                gridBuilder.AddComponentParameter(62, "Title", "状态");
                gridBuilder.AddComponentParameter(63, "Width", "100px");
                gridBuilder.CloseComponent();
            }));
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Showcase: a vertical, stretched stack holding two scenario groups, each pairing a rendered
    /// grid with its fixed snippet.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(64);
        __builder.AddComponentParameter(65, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(66, "Gap", ControlSize.Large);
        __builder.AddComponentParameter(67, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(68, "ChildContent", new RenderFragment(stackBuilder =>
        {
            // Each scenario group receives its effect fragment, its snippet string and razor as
            // the snippet's language.
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(69);
            stackBuilder.AddComponentParameter(70, "Title", "固定高度容器 (Sticky Header)");
            stackBuilder.AddComponentParameter(71, "Effect", RenderFixedHeightSticky);
            // Fixed text; it does not change with the inspector settings.
            stackBuilder.AddComponentParameter(72, "Code", _fixedHeightStickyCode);
            stackBuilder.AddComponentParameter(73, "Language", "razor");
            stackBuilder.CloseComponent();

            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(74);
            stackBuilder.AddComponentParameter(75, "Title", "普通滚动 (Default Header)");
            stackBuilder.AddComponentParameter(76, "Effect", RenderFixedHeightDefault);
            stackBuilder.AddComponentParameter(77, "Code", _fixedHeightDefaultCode);
            stackBuilder.AddComponentParameter(78, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Three-column grid inside a 300px container with overflow auto and a themed border, so
    /// content taller than the box scrolls within it while the header uses Sticky mode.
    /// </summary>
    private RenderFragment RenderFixedHeightSticky => __builder =>
    {
        __builder.OpenElement(79, "div");
        __builder.AddAttribute(80, "style", "height: 300px; overflow: auto; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: 4px;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(81);
        __builder.AddComponentParameter(82, "Items", _items.AsQueryable());
        // Hard-coded Sticky: this showcase does not follow the inspector's header mode.
        __builder.AddComponentParameter(83, "GenerateHeader", GenerateHeaderOption.Sticky);
        __builder.AddAttribute(84, "ChildContent", new RenderFragment(gridBuilder =>
        {
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(85);
            gridBuilder.AddComponentParameter(86, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            gridBuilder.AddComponentParameter(87, "Title", "ID");
            gridBuilder.AddComponentParameter(88, "Width", "60px");
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(89);
            gridBuilder.AddComponentParameter(90, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            gridBuilder.AddComponentParameter(91, "Title", "姓名");
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(92);
            gridBuilder.AddComponentParameter(93, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            gridBuilder.AddComponentParameter(94, "Title", "部门");
            gridBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Same markup as RenderFixedHeightSticky except for the header mode and its own sequence
    /// numbers, so the two scrolling behaviours can be compared directly.
    /// </summary>
    private RenderFragment RenderFixedHeightDefault => __builder =>
    {
        __builder.OpenElement(95, "div");
        __builder.AddAttribute(96, "style", "height: 300px; overflow: auto; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: 4px;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(97);
        __builder.AddComponentParameter(98, "Items", _items.AsQueryable());
        // Hard-coded Default header mode, independent of the inspector.
        __builder.AddComponentParameter(99, "GenerateHeader", GenerateHeaderOption.Default);
        __builder.AddAttribute(100, "ChildContent", new RenderFragment(gridBuilder =>
        {
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(101);
            gridBuilder.AddComponentParameter(102, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            gridBuilder.AddComponentParameter(103, "Title", "ID");
            gridBuilder.AddComponentParameter(104, "Width", "60px");
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(105);
            gridBuilder.AddComponentParameter(106, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            gridBuilder.AddComponentParameter(107, "Title", "姓名");
            gridBuilder.CloseComponent();

            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(108);
            gridBuilder.AddComponentParameter(109, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            gridBuilder.AddComponentParameter(110, "Title", "部门");
            gridBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Rebuilds the live snippet, and _generateHeader is the one inspector setting interpolated
    /// into it. The enum's ToString supplies the name: with Default chosen, the text reads
    /// GenerateHeader="GenerateHeaderOption.Default".
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode = $@"<div style=""height: 400px; overflow: auto;"">
    <SxDataGrid TGridItem=""Person""
                Items=""people.AsQueryable()""
                GenerateHeader=""GenerateHeaderOption.{_generateHeader}"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    </SxDataGrid>
</div>";
    }
}

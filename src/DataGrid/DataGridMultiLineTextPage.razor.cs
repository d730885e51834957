/*
 * Renders a SxDataGrid playground page whose preview grid shows five sample articles, with the
 * description column wrapping long text. The private fields hold the grid settings.
 * BuildRenderTree passes them to SxComponentPlayground through RenderBlazor, and the property
 * panel sends each edit to HandleUpdate, which writes the matching field and rebuilds the code
 * snippet. A showcase tab adds two fixed scenario grids, each paired with a static markup string.
 * OnInitialized must run before the first render, because it fills the rows, the inspector groups
 * and the first snippet.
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

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// With no markup file, the page builds its whole tree in code by overriding BuildRenderTree, and
/// this attribute gives it its URL.
/// </summary>
[Route("/components/SxDataGrid/MultiLineText")]
public class DataGridMultiLineTextPage : ComponentBase
{
    /// <summary>
    /// Row model for every grid on the page. The columns read only Id, Title, Description and
    /// Author, so CreatedAt is filled but never displayed.
    /// </summary>
    private sealed class MultiLineData
    {
        public int Id { get; set; }
        public string Title { get; set; } = "";
        public string Description { get; set; } = "";
        public string Author { get; set; } = "";
        public DateTime CreatedAt { get; set; }
    }

    /// <summary>
    /// Filled in OnInitialized. The same list backs the preview grid and both scenario grids.
    /// </summary>
    private List<MultiLineData> _items = [];
    /// <summary>
    /// Each of these fields is edited by one inspector item. Their defaults also set the panel's
    /// starting values, because OnInitialized copies them into the items.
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
    /// An empty string means the attribute is unset. RenderBlazor turns empty values into null
    /// before passing them to the grid.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    /// <summary>
    /// Stays empty until OnInitialized calls UpdateSnippets, and is rebuilt after every panel edit.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Markup shown beside RenderMultiLineGrid, written for a reader's own Article type. It is
    /// display text only and is never compiled against MultiLineData.
    /// </summary>
    private readonly string _multiLineCode = """
        <SxDataGrid TGridItem="Article" Items="articles.AsQueryable()" RowSize="DataGridRowSize.Large">
            <SxPropertyColumn TGridItem="Article" TProp="string" Property="@(p => p.Title)" Title="标题" />
            <SxTemplateColumn TGridItem="Article" Title="描述" CellClass="sx-datagrid-cell--wrap">
                <div style="white-space: pre-wrap;">@context.Description</div>
            </SxTemplateColumn>
        </SxDataGrid>
        """.Trim();

    /// <summary>
    /// Markup shown beside RenderTemplateWrap, with the same Article naming as the snippet above.
    /// </summary>
    private readonly string _templateWrapCode = """
        <SxDataGrid TGridItem="Article" Items="articles.AsQueryable()" RowSize="DataGridRowSize.Medium">
            <SxPropertyColumn TGridItem="Article" TProp="int" Property="@(p => p.Id)" Title="ID" Width="60px" />
            <SxTemplateColumn TGridItem="Article" Title="内容">
                <div style="display: flex; flex-direction: column; gap: 4px; padding: 4px 0;">
                    <strong>@context.Title</strong>
                    <span style="color: var(--sx-colorNeutralForeground2); font-size: 0.85em;">@context.Description</span>
                </div>
            </SxTemplateColumn>
        </SxDataGrid>
        """.Trim();

    /// <summary>
    /// Nests header, section, page box and playground, and each ChildContent lambda gets its own
    /// builder. The sequence numbers are constant literals that rise in source order, which
    /// Blazor's diff matches on, so they must not be computed or reused when parameters are added.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Multi Line Text 多行文本");
        builder.AddComponentParameter(2, "Description", "在单元格中显示多行文本内容");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        builder.AddComponentParameter(6, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(7);
            section.AddComponentParameter(8, "Fill", true);
            section.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(10, "EnableSafeArea", false);
            section.AddComponentParameter(11, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(12);
                box.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // Passed as delegates, so the playground invokes them at its own render time, and
                // they read the fields as they are then.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // _currentCode is read on each page render, so the re-render after HandleUpdate
                // hands the playground the refreshed snippet.
                box.AddComponentParameter(16, "CurrentCode", _currentCode);
                box.AddComponentParameter(17, "CodeLanguage", "razor");
                box.AddComponentParameter(18, "InspectorGroups", _inspectorGroups);
                // Uses this page as the receiver, so ComponentBase re-renders the page after
                // HandleUpdate returns, and the preview reflects the new field values without an
                // explicit StateHasChanged.
                box.AddComponentParameter(19, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds all state synchronously before the first render, so no render ever sees an empty grid
    /// or panel.
    /// </summary>
    protected override void OnInitialized()
    {
        _items =
        [
            new MultiLineData
            {
                Id = 1,
                Title = "Introduction to Blazor",
                Description = "Learn the fundamentals of Blazor framework including components, data binding, and event handling. This comprehensive guide covers everything you need to get started.",
                Author = "Alice Johnson",
                CreatedAt = DateTime.Today.AddDays(-10)
            },
            new MultiLineData
            {
                Id = 2,
                Title = "Advanced C# Patterns",
                Description = "Explore advanced design patterns in C# including Factory, Observer, and Strategy patterns. Each pattern is explained with practical examples and best practices.",
                Author = "Bob Smith",
                CreatedAt = DateTime.Today.AddDays(-5)
            },
            new MultiLineData
            {
                Id = 3,
                Title = "Building REST APIs",
                Description = "A step-by-step guide to building RESTful APIs with ASP.NET Core. Covers routing, authentication, validation, and documentation.",
                Author = "Charlie Brown",
                CreatedAt = DateTime.Today.AddDays(-3)
            },
            new MultiLineData
            {
                Id = 4,
                Title = "Database Optimization",
                Description = "Tips and techniques for optimizing database performance including indexing strategies, query optimization, and caching mechanisms.",
                Author = "Diana Ross",
                CreatedAt = DateTime.Today.AddDays(-1)
            },
            new MultiLineData
            {
                Id = 5,
                Title = "Frontend Development",
                Description = "Modern frontend development practices with focus on responsive design, accessibility, and performance optimization techniques.",
                Author = "Eve Wilson",
                CreatedAt = DateTime.Today
            }
        ];

        // Every item Id here must equal a case label in HandleUpdate. An Id with no matching case
        // would still reach HandleUpdate but change no field.
        _inspectorGroups =
        [
            new SxPropertyInspector.PropertyResultGroup
            {
                // Each Value is copied from its field at this point, so the panel opens showing
                // the same defaults the preview grid starts with.
                Title = "通用配置",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new SxPropertyInspector.PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new SxPropertyInspector.PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new SxPropertyInspector.PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new SxPropertyInspector.PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new SxPropertyInspector.PropertyItem { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title }
                ]
            }
        ];

        // Builds the first snippet after the fields hold their defaults, so it shows
        // RowSize="DataGridRowSize.Small".
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one panel edit onto its field by matching args.Id. The page then re-renders through the
    /// event callback.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to each field's initial default. A non-bool value makes the
            // unboxing cast throw InvalidCastException.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Example: choosing Large sends "Large", Enum.Parse returns DataGridRowSize.Large, and
            // the snippet then reads RowSize="DataGridRowSize.Large". A name outside the enum makes
            // Enum.Parse throw ArgumentException.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Null becomes an empty string here, and RenderBlazor later turns that back into null
            // for the grid.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }

        // Runs for every Id, matched or not. Only _rowSize feeds the snippet, so the other options
        // change the preview without changing the shown code.
        UpdateSnippets();
    }

    /// <summary>
    /// An expression-bodied property, so each access returns a fresh delegate that reads the
    /// current field values when the playground invokes it.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Natural);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(3, "div");
            artboard.AddAttribute(4, "class", "sx-datagrid-preview");
            // Full height plus overflow auto lets tall wrapped rows scroll inside the artboard
            // instead of stretching it.
            artboard.AddAttribute(5, "style", "height: 100%; overflow: auto;");
            artboard.OpenComponent<SxDataGrid<MultiLineData>>(6);
            // AsQueryable wraps the existing list, so all three grids enumerate the same row
            // objects.
            artboard.AddComponentParameter(7, "Items", _items.AsQueryable());
            artboard.AddComponentParameter(8, "ShowHover", _showHover);
            artboard.AddComponentParameter(9, "Striped", _striped);
            artboard.AddComponentParameter(10, "RowSize", _rowSize);
            artboard.AddComponentParameter(11, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(12, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(13, "ResizeType", _resizeType);
            artboard.AddComponentParameter(14, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddComponentParameter(15, "ShowColumnOptions", _showColumnOptions);
            // Empty strings become null, so a field cleared in the panel reaches the grid as unset
            // rather than as an empty attribute value.
            artboard.AddComponentParameter(16, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(17, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(18, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(19, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(20, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<MultiLineData, int>>(21);
                // The cast gives the lambda an expression-tree type. AddComponentParameter takes
                // object, so without the cast the lambda has no target type and will not compile.
                grid.AddComponentParameter(22, "Property", (Expression<Func<MultiLineData, int>>)(p => p.Id));
                grid.AddComponentParameter(23, "Title", "ID");
                grid.AddComponentParameter(24, "Width", "60px");
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<MultiLineData, string>>(25);
                grid.AddComponentParameter(26, "Property", (Expression<Func<MultiLineData, string>>)(p => p.Title));
                grid.AddComponentParameter(27, "Title", "标题");
                grid.AddComponentParameter(28, "Width", "180px");
                grid.CloseComponent();

                grid.OpenComponent<SxTemplateColumn<MultiLineData>>(29);
                grid.AddComponentParameter(30, "Title", "描述");
                // The wrap class on the cell, together with the inline pre-wrap and break-word
                // styles on the inner div, lets long descriptions break across lines within the
                // column.
                grid.AddComponentParameter(31, "CellClass", "sx-datagrid-cell--wrap");
                // A curried fragment: the grid supplies each row as context and gets back a
                // RenderFragment that writes that row's description.
                grid.AddComponentParameter(32, "ChildContent", (RenderFragment<MultiLineData>)(context => cell =>
                {
                    cell.OpenElement(33, "div");
                    cell.AddAttribute(34, "style", "white-space: pre-wrap; word-break: break-word; line-height: 1.4;");
                    cell.AddContent(35, context.Description);
                    cell.CloseElement();
                }));
                grid.CloseComponent();

                grid.OpenComponent<SxPropertyColumn<MultiLineData, string>>(36);
                grid.AddComponentParameter(37, "Property", (Expression<Func<MultiLineData, string>>)(p => p.Author));
                grid.AddComponentParameter(38, "Title", "作者");
                grid.AddComponentParameter(39, "Width", "120px");
                grid.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups, each pairing a live grid from its own fragment with its static
    /// snippet.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.ExtraLarge);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "多行文本显示");
            stack.AddComponentParameter(7, "Effect", RenderMultiLineGrid);
            stack.AddComponentParameter(8, "Code", _multiLineCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "使用 TemplateColumn 自定义换行");
            stack.AddComponentParameter(12, "Effect", RenderTemplateWrap);
            stack.AddComponentParameter(13, "Code", _templateWrapCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// RowSize is fixed at Large here and ignores the panel, so this scenario always matches
    /// _multiLineCode.
    /// </summary>
    private RenderFragment RenderMultiLineGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<MultiLineData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddComponentParameter(2, "RowSize", DataGridRowSize.Large);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<MultiLineData, string>>(4);
            grid.AddComponentParameter(5, "Property", (Expression<Func<MultiLineData, string>>)(p => p.Title));
            grid.AddComponentParameter(6, "Title", "标题");
            grid.CloseComponent();

            grid.OpenComponent<SxTemplateColumn<MultiLineData>>(7);
            grid.AddComponentParameter(8, "Title", "描述");
            grid.AddComponentParameter(9, "CellClass", "sx-datagrid-cell--wrap");
            grid.AddComponentParameter(10, "ChildContent", (RenderFragment<MultiLineData>)(context => cell =>
            {
                cell.OpenElement(11, "div");
                cell.AddAttribute(12, "style", "white-space: pre-wrap;");
                cell.AddContent(13, context.Description);
                cell.CloseElement();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Medium row size with a two-line cell that shows the title above a smaller description,
    /// matching _templateWrapCode.
    /// </summary>
    private RenderFragment RenderTemplateWrap => builder =>
    {
        builder.OpenComponent<SxDataGrid<MultiLineData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddComponentParameter(2, "RowSize", DataGridRowSize.Medium);
        builder.AddComponentParameter(3, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<MultiLineData, int>>(4);
            grid.AddComponentParameter(5, "Property", (Expression<Func<MultiLineData, int>>)(p => p.Id));
            grid.AddComponentParameter(6, "Title", "ID");
            grid.AddComponentParameter(7, "Width", "60px");
            grid.CloseComponent();

            // This column sets no CellClass. The stacking comes from the flex column div inside
            // the cell template.
            grid.OpenComponent<SxTemplateColumn<MultiLineData>>(8);
            grid.AddComponentParameter(9, "Title", "内容");
            grid.AddComponentParameter(10, "ChildContent", (RenderFragment<MultiLineData>)(context => cell =>
            {
                cell.OpenElement(11, "div");
                cell.AddAttribute(12, "style", "display: flex; flex-direction: column; gap: 4px; padding: 4px 0;");
                cell.OpenElement(13, "strong");
                cell.AddContent(14, context.Title);
                cell.CloseElement();
                cell.OpenElement(15, "span");
                cell.AddAttribute(16, "style", "color: var(--sx-colorNeutralForeground2); font-size: 0.85em; line-height: 1.3;");
                cell.AddContent(17, context.Description);
                cell.CloseElement();
                cell.CloseElement();
            }));
            grid.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the playground's code text from current state. It reads only _rowSize, so it must
    /// run after any change to that field.
    /// </summary>
    private void UpdateSnippets()
    {
        // A single $ makes {_rowSize} an interpolation hole, while quotes and @ stay literal.
        // Example: _rowSize Medium yields RowSize="DataGridRowSize.Medium".
        _currentCode = $"""
            <SxDataGrid TGridItem="Article" Items="articles.AsQueryable()" RowSize="DataGridRowSize.{_rowSize}">
                <SxPropertyColumn TGridItem="Article" TProp="int" Property="@(p => p.Id)" Title="ID" />
                <SxPropertyColumn TGridItem="Article" TProp="string" Property="@(p => p.Title)" Title="标题" />
                <SxTemplateColumn TGridItem="Article" Title="描述" CellClass="sx-datagrid-cell--wrap">
                    <div style="white-space: pre-wrap;">@context.Description</div>
                </SxTemplateColumn>
            </SxDataGrid>
            """;
    }
}

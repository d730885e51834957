/*
 * Builds a showcase page for column filtering in the SxDataGrid component entirely in C# through a
 * RenderTreeBuilder, with no Razor markup. OnInitialized seeds a product list from a fixed-seed
 * random generator, builds the property panel groups from the current field values and fills the
 * code snippets. BuildRenderTree then hands the playground the showcase scenarios, a live grid,
 * the snippets and the panel groups. Each panel edit reaches HandleUpdate, which writes one field
 * and calls UpdateSnippets, so the live grid and the generated code follow the panel. The panel
 * item Ids and the switch cases in HandleUpdate are one shared key set and must stay identical.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// SxDataGrid 列筛选特性演练场页面
/// </summary>
[Route("/components/SxDataGrid/Filter")]
public class DataGridFilterPage : ComponentBase
{
    #region 测试数据

    /// <summary>
    /// Fifty person rows are created once, when the page instance is constructed. All three person
    /// grids read this same list through AsQueryable, so a change made to it in place would show in
    /// each of them.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(50);

    /// <summary>筛选演示数据 - 包含多种类型</summary>
    private List<FilterDemoItem> _multiTypeItems = new();

    /// <summary>数据分类</summary>
    public enum ItemCategory
    {
        /// <summary>
        /// The members are declared in order, so they have the values 0 to 3. OnInitialized casts
        /// random.Next(4) to this type. The syntax reference lets users filter by either the name
        /// or that number, so 1 matches Clothing.
        /// </summary>
        Electronics,
        Clothing,
        Food,
        Books
    }

    /// <summary>筛选演示数据项</summary>
    public class FilterDemoItem
    {
        /// <summary>
        /// Rows for the multi-type grid. Each property has a different type (int, string, double,
        /// bool, enum), so each column shows the filter syntax for its own type.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public double Price { get; set; }
        public int Quantity { get; set; }
        public bool IsActive { get; set; }
        public ItemCategory Category { get; set; }
    }

    #endregion

    #region 属性状态

    // SxDataGrid 特有属性
    private bool _showColumnOptionsFilter = false;
    /// <summary>
    /// These defaults match the null fallbacks in HandleUpdate. OnInitialized copies them into the
    /// panel items, so the panel, the live grid and the code start out agreeing.
    /// </summary>
    private bool _showHover = true;
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    /// <summary>
    /// There is no initializer, so this starts as the enum's zero value. HandleUpdate falls back to
    /// the name Discrete when the panel sends null.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    // 基础属性
    private string _id = "";
    /// <summary>
    /// An empty string means unset. RenderBlazor turns each of these into null before passing it,
    /// so the grid gets no empty Id, Class, Style or Title.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // 控制面板
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// UpdateSnippets rebuilds both snippets, and BuildRenderTree passes them to the playground on
    /// every render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _currentCode = "";

    #endregion

    /// <summary>
    /// Lays out the page header, then a full-height section holding a box that holds the
    /// playground. Each nested ChildContent lambda gets its own builder, so its sequence numbers
    /// restart at 0. The OnPropertyUpdate callback is bound to this component, so after
    /// HandleUpdate runs, the component re-renders and the playground gets the refreshed snippets
    /// and grid parameters.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Column Filtering 列筛选");
        builder.AddComponentParameter(2, "Description", "使用内置筛选功能过滤数据，支持文本、数字、布尔等类型");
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
                // RenderShowcase and RenderBlazor are properties that build a new delegate each
                // time they are read. The delegates read the fields when they run, not when they
                // are passed.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "CurrentCode", _currentCode);
                box.AddComponentParameter(6, "CodeLanguage", "razor");
                box.AddComponentParameter(7, "InspectorGroups", _inspectorGroups);
                box.AddComponentParameter(8, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // 初始化多类型筛选演示数据
        var random = new Random(42);
        // The fixed seed 42 makes the 30 generated items identical on every load, so the filter
        // examples give repeatable results.
        for (int i = 1; i <= 30; i++)
        {
            // Price is NextDouble scaled by 1000 and rounded to two places, so 0.12345 becomes
            // 123.45. Quantity uses an exclusive upper bound, so it lies in 1 to 99. Next(2) gives
            // 0 or 1, so IsActive is true about half the time. Next(4) picks one of the four
            // categories.
            _multiTypeItems.Add(new FilterDemoItem
            {
                Id = i,
                Name = $"Item {i}",
                Price = Math.Round(random.NextDouble() * 1000, 2),
                Quantity = random.Next(1, 100),
                IsActive = random.Next(2) == 1,
                Category = (ItemCategory)random.Next(4)
            });
        }

        // Each item Id must equal a case label in HandleUpdate, or edits to that control change
        // nothing. Value is read from the fields, so the panel opens at the current state. Choice
        // options come from Enum.GetNames, so any name the user picks parses in HandleUpdate.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            // ============================================================
            // Filter 特有
            // ============================================================
            new()
            {
                // UpdateSnippets writes only this toggle and the general ShowColumnOptions one
                // into the generated code.
                Title = "筛选配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "showColumnOptionsFilter", Label = "列菜单模式 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _showColumnOptionsFilter },
                }
            },

            // ============================================================
            // 通用配置
            // ============================================================
            new()
            {
                Title = "通用配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Choice, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Choice, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Choice, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Toggle, Value = _showColumnOptions },
                }
            },

            // ============================================================
            // 基础属性
            // ============================================================
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title },
                }
            }
        };
        // Fills _currentCode and _htmlSnippet before the first render, so the playground never
        // starts with empty snippets.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one panel edit to the matching field, then regenerates the snippets. An unknown Id
    /// matches no case and leaves every field unchanged, but the snippets are still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A null value falls back to the field's declared default. A non-null value is cast
            // straight to bool, so a toggle has to send a boxed bool.
            case "showColumnOptionsFilter": _showColumnOptionsFilter = (bool)(args.Value ?? false); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Enum.Parse gets the exact names offered in the Choice options. A null value falls
            // back to the default name, Small here.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text fields store null as an empty string, which RenderBlazor treats as unset.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        UpdateSnippets();
    }

    #region Render Fragments

    /// <summary>
    /// The live preview driven by the panel. It is one person grid whose parameters come from the
    /// current fields each time the fragment runs, with the same five columns as the basic
    /// scenario.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Vertical);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            artboard.AddComponentParameter(1, "Items", _items.AsQueryable());
            artboard.AddComponentParameter(2, "ShowColumnOptions", _showColumnOptionsFilter || _showColumnOptions);
            artboard.AddComponentParameter(3, "ShowHover", _showHover);
            artboard.AddComponentParameter(4, "Striped", _striped);
            artboard.AddComponentParameter(5, "RowSize", _rowSize);
            artboard.AddComponentParameter(6, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(7, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(8, "ResizeType", _resizeType);
            artboard.AddComponentParameter(9, "ResizeOnAllRows", _resizeOnAllRows);
            // Empty text becomes null, so clearing a panel field removes the value instead of
            // passing an empty string.
            artboard.AddComponentParameter(10, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(11, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(12, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(13, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddAttribute(14, "ChildContent", (RenderFragment)(columns =>
            {
                // Each AddColumn call wraps its column in a region keyed by this sequence number,
                // so the column's inner numbers 0 to 4 don't clash with the other columns.
                AddColumn<DataGridPersonData, int>(columns, 0, p => p.Id, "ID", width: "60px");
                AddColumn<DataGridPersonData, string>(columns, 1, p => p.Name, "姓名");
                AddColumn<DataGridPersonData, int>(columns, 2, p => p.Age, "年龄", width: "80px");
                AddColumn<DataGridPersonData, string>(columns, 3, p => p.Department, "部门");
                AddColumn<DataGridPersonData, string>(columns, 4, p => p.Status, "状态");
            }));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks four titled scenarios vertically. Each scenario pairs a grid fragment with its fixed
    /// code snippet.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        // The syntax reference has no code to show, so it passes an empty snippet and the text
        // language.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
        {
            // 基础筛选
            AddScenario(stack, 0, "基础筛选 - 使用三点菜单", RenderBasicFilter, _basicFilterCode, "razor");

            // ShowColumnOptions 模式
            AddScenario(stack, 1, "ShowColumnOptions 模式", RenderColumnOptionsFilter, _columnOptionsCode, "razor");

            // 多类型筛选
            AddScenario(stack, 2, "多类型筛选", RenderMultiTypeFilter, _multiTypeCode, "razor");

            // 筛选语法参考
            AddScenario(stack, 3, "筛选语法参考", RenderSyntaxReference, "", "text");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A grid without ShowColumnOptions over the shared person rows. The inline height gives it the
    /// same fixed size as the other scenario grids.
    /// </summary>
    private RenderFragment RenderBasicFilter => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddComponentParameter(2, "Style", "height: 400px;");
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn<DataGridPersonData, int>(columns, 0, p => p.Id, "ID", width: "60px");
            AddColumn<DataGridPersonData, string>(columns, 1, p => p.Name, "姓名");
            AddColumn<DataGridPersonData, int>(columns, 2, p => p.Age, "年龄", width: "80px");
            AddColumn<DataGridPersonData, string>(columns, 3, p => p.Department, "部门");
            AddColumn<DataGridPersonData, string>(columns, 4, p => p.Status, "状态");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Same data as the basic scenario, but with ShowColumnOptions on and four columns, matching
    /// _columnOptionsCode.
    /// </summary>
    private RenderFragment RenderColumnOptionsFilter => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddComponentParameter(2, "ShowColumnOptions", true);
        builder.AddComponentParameter(3, "Style", "height: 400px;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn<DataGridPersonData, int>(columns, 0, p => p.Id, "ID", width: "60px");
            AddColumn<DataGridPersonData, string>(columns, 1, p => p.Name, "姓名");
            AddColumn<DataGridPersonData, int>(columns, 2, p => p.Age, "年龄", width: "80px");
            AddColumn<DataGridPersonData, string>(columns, 3, p => p.Department, "部门");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Uses the FilterDemoItem rows so each column type offers its own filter. Price is shown with
    /// the C2 currency format string.
    /// </summary>
    private RenderFragment RenderMultiTypeFilter => builder =>
    {
        builder.OpenComponent<SxDataGrid<FilterDemoItem>>(0);
        builder.AddComponentParameter(1, "Items", _multiTypeItems.AsQueryable());
        builder.AddComponentParameter(2, "ShowColumnOptions", true);
        builder.AddComponentParameter(3, "Style", "height: 400px;");
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(columns =>
        {
            AddColumn<FilterDemoItem, int>(columns, 0, p => p.Id, "ID", width: "60px");
            AddColumn<FilterDemoItem, string>(columns, 1, p => p.Name, "名称");
            AddColumn<FilterDemoItem, double>(columns, 2, p => p.Price, "价格", width: "100px", format: "C2");
            AddColumn<FilterDemoItem, int>(columns, 3, p => p.Quantity, "数量", width: "80px");
            AddColumn<FilterDemoItem, bool>(columns, 4, p => p.IsActive, "启用", width: "80px");
            AddColumn<FilterDemoItem, ItemCategory>(columns, 5, p => p.Category, "分类", width: "100px");
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A static card listing the filter syntax for each value type. The strings are HTML rendered
    /// as markup, so the comparison signs are written as the &amp;gt; and &amp;lt; entities.
    /// </summary>
    private RenderFragment RenderSyntaxReference => builder =>
    {
        builder.OpenComponent<SxCard>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(card =>
        {
            card.OpenComponent<SxStack>(0);
            card.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            card.AddComponentParameter(2, "Gap", ControlSize.Medium);
            card.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
            {
                AddSyntaxBlock(stack, 0, "文本筛选",
                    "<code>alice</code> - 包含 \"alice\"<br>\n" +
                    "<code>=Alice</code> - 精确等于 \"Alice\"<br>\n" +
                    "<code>ali*</code> - 以 \"ali\" 开头<br>\n" +
                    "<code>*son</code> - 以 \"son\" 结尾\n");
                AddSyntaxBlock(stack, 1, "数字筛选",
                    "<code>30</code> - 等于 30<br>\n" +
                    "<code>&gt;30</code> - 大于 30<br>\n" +
                    "<code>&gt;=30</code> - 大于等于 30<br>\n" +
                    "<code>&lt;30</code> - 小于 30<br>\n" +
                    "<code>20-40</code> - 范围 20 到 40\n");
                AddSyntaxBlock(stack, 2, "布尔筛选",
                    "<code>true</code> / <code>yes</code> / <code>1</code> - 真<br>\n" +
                    "<code>false</code> / <code>no</code> / <code>0</code> - 假\n");
                AddSyntaxBlock(stack, 3, "枚举筛选",
                    "<code>Electronics</code> - 按名称匹配<br>\n" +
                    "<code>1</code> - 按数字值匹配\n");
            }));
            card.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Adds one SxPropertyColumn inside a region opened at the caller's sequence, so every column
    /// can reuse the same inner numbers. Format and Width are set only when given. Their sequence
    /// numbers stay fixed at 3 and 4 even when one is skipped, which keeps the numbering stable
    /// between renders. For example, the Price column passes both, while the Name column sets only
    /// Property and Title.
    /// </summary>
    private static void AddColumn<TItem, TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TItem, TValue>> property, string title, string? width = null, string? format = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<SxPropertyColumn<TItem, TValue>>(0);
        builder.AddComponentParameter(1, "Property", property);
        builder.AddComponentParameter(2, "Title", title);
        if (format != null)
        {
            builder.AddComponentParameter(3, "Format", format);
        }
        if (width != null)
        {
            builder.AddComponentParameter(4, "Width", width);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps one WorkbenchScenarioGroup in a region at the caller's sequence, so several scenarios
    /// can be added from one parent fragment while each uses inner numbers from 0.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code, string language)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<WorkbenchScenarioGroup>(0);
        builder.AddComponentParameter(1, "Title", title);
        builder.AddComponentParameter(2, "Effect", effect);
        builder.AddComponentParameter(3, "Code", code);
        builder.AddComponentParameter(4, "Language", language);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a heading and a caption inside a div. The caption uses AddMarkupContent, so the code
    /// and br tags in the text render as HTML. The callers here pass only fixed literal strings.
    /// </summary>
    private static void AddSyntaxBlock(RenderTreeBuilder builder, int sequence, string heading, string markup)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<SxTypography>(1);
        builder.AddComponentParameter(2, "Variant", TypographyVariant.H5);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(0, heading)));
        builder.CloseComponent();
        builder.OpenComponent<SxTypography>(4);
        builder.AddComponentParameter(5, "Variant", TypographyVariant.Caption);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(0, markup)));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion

    #region 代码片段

    /// <summary>
    /// Each verbatim string starts with a newline after the opening quote. Trim removes it, so the
    /// shown code begins at its first tag. Doubled quotes produce single quote characters.
    /// </summary>
    private readonly string _basicFilterCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn Property=""@(p => p.Age)"" Title=""年龄"" />
    <SxPropertyColumn Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>

<!-- 点击列标题右侧的三点菜单，打开筛选面板 -->".Trim();

    private readonly string _columnOptionsCode = @"
<SxDataGrid TGridItem=""Person""
            Items=""people.AsQueryable()""
            ShowColumnOptions=""true"">
    <SxPropertyColumn Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn Property=""@(p => p.Age)"" Title=""年龄"" />
</SxDataGrid>

<!-- 启用 ShowColumnOptions 后，点击列标题打开菜单 -->".Trim();

    /// <summary>
    /// Lists the same six columns and the C2 format as RenderMultiTypeFilter, without the widths.
    /// </summary>
    private readonly string _multiTypeCode = @"
<SxDataGrid TGridItem=""Item""
            Items=""items.AsQueryable()""
            ShowColumnOptions=""true"">
    <SxPropertyColumn Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn Property=""@(p => p.Name)"" Title=""名称"" />
    <SxPropertyColumn Property=""@(p => p.Price)"" Title=""价格"" Format=""C2"" />
    <SxPropertyColumn Property=""@(p => p.Quantity)"" Title=""数量"" />
    <SxPropertyColumn Property=""@(p => p.IsActive)"" Title=""启用"" />
    <SxPropertyColumn Property=""@(p => p.Category)"" Title=""分类"" />
</SxDataGrid>

<!-- 不同数据类型自动使用对应的筛选语法 -->".Trim();

    #endregion

    /// <summary>
    /// Rebuilds both preview strings and then asks for a re-render. Only the two ShowColumnOptions
    /// toggles are interpolated, joined by OR as the live grid gets them. A bool formats as True or
    /// False, so with both toggles off the code reads ShowColumnOptions="False".
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode = $@"<SxDataGrid TGridItem=""Person""
            Items=""people.AsQueryable()""
            ShowColumnOptions=""{_showColumnOptionsFilter || _showColumnOptions}"">
    <SxPropertyColumn Property=""@(p => p.Id)"" Title=""ID"" Width=""60px"" />
    <SxPropertyColumn Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn Property=""@(p => p.Age)"" Title=""年龄"" Width=""80px"" />
    <SxPropertyColumn Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>

<!-- 筛选语法:
    文本: 'alice' (包含), '=Alice' (等于), 'ali*' (开头), '*son' (结尾)
    数字: '30' (等于), '>30' (大于), '20-40' (范围)
    布尔: 'true'/'yes'/'1' 或 'false'/'no'/'0'
-->";

        // Constant text that does not depend on any field. It is reassigned on every call all the
        // same.
        _htmlSnippet = @"<!-- 筛选后的表格会自动更新显示过滤后的数据 -->
<div class=""sx-datagrid"">
    <div class=""sx-datagrid-header-row"">
        <div class=""sx-datagrid-cell"">
            <span>姓名</span>
            <!-- 筛选图标 (当有筛选时显示) -->
            <span class=""sx-datagrid-filter-icon"">🔍</span>
            <!-- 三点菜单 -->
            <button class=""sx-datagrid-menu-trigger"">⋮</button>
        </div>
    </div>
</div>";
        // Queues a re-render so the playground picks up the new strings.
        StateHasChanged();
    }
}

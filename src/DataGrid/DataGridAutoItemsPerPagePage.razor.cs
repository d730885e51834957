/*
 * Renders a showcase page for SxDataGrid in which the number of rows shown is derived from a
 * chosen container height and row size, so the grid fills its fixed-height box without scrolling.
 * The page tree gives a component playground a live preview, a static showcase of two scenarios, a
 * generated code sample and inspector groups. Inspector edits come back through HandleUpdate,
 * which writes one private field and then calls UpdateSnippets to rebuild the sample from the same
 * fields and request a re-render. The preview and the sample both read CalculatedItemsPerPage, so
 * they always report the same row count.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using BrinoRex.Blazor.Components;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// Routable at this path. Every frame below is added with an explicit sequence number, which Blazor
/// uses to match frames between renders. Each number must stay unique within its builder method and
/// fixed for a given position, so inserting an element means choosing new numbers rather than
/// shifting existing ones.
/// </summary>
[Route("/components/SxDataGrid/AutoItemsPerPage")]
public class DataGridAutoItemsPerPagePage : ComponentBase
{
    /// <summary>
    /// Sample people, requested with 100 from the generator and shared by the live preview and all
    /// showcase grids. Each grid takes a prefix with Take, so none of them alter the list, and a
    /// shorter list simply yields fewer rows.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(100);
    /// <summary>
    /// Height in pixels of the preview's clipping box. HandleUpdate clamps inspector edits to
    /// 200–600, which keeps (height - 40) positive, and the starting value 300 already lies in that
    /// range.
    /// </summary>
    private int _containerHeight = 300;
    /// <summary>
    /// CalculatedItemsPerPage and the message bar use its integer value as the row height in
    /// pixels, so that value must be positive for the division to work.
    /// </summary>
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private bool _showHover = true;
    private bool _striped = false;
    private bool _resizableColumns = false;
    /// <summary>
    /// Left at the enum's default member until the inspector sets it; its name seeds the select
    /// control in OnInitialized.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _showColumnOptions = false;

    /// <summary>
    /// Empty means unset. The preview passes null instead of an empty string for each of these
    /// four, and HandleUpdate maps a null inspector value back to empty.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled once in OnInitialized. Each property's Id is the key HandleUpdate switches on, so an
    /// Id renamed on only one side makes its edits have no effect.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Generated sample shown by the playground. It stays empty until OnInitialized runs
    /// UpdateSnippets and is rebuilt after every inspector edit.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// Wraps the playground in a section and a page box with no gutter or padding that fill the
    /// available space. The playground receives the two render fragments, the current code text and
    /// the inspector groups. Its OnPropertyUpdate callback is bound to HandleUpdate with this
    /// component as the receiver, so an edit runs HandleUpdate on this instance.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", 
            @"Auto Items Per Page 自动分页");
        __builder.AddComponentParameter(2, "Description", 
            @"根据容器高度自动计算每页显示的项数");
        __builder.CloseComponent();
        __builder.AddMarkupContent(3, "\n\n");
        __builder.OpenComponent<SxSection>(4);
        __builder.AddComponentParameter(5, "GutterSize", 
            global::BrinoRex.Blazor.Components.ControlSize.None);
        __builder.AddComponentParameter(6, "Fill", 
                true);
        // ChildContent is passed as a lambda that writes through its own builder parameter. Each
        // nesting level uses a fresh builder name, so inner frames go into the child fragment and
        // not into the outer tree.
        __builder.AddAttribute(7, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<SxPageBox>(8);
            __builder2.AddComponentParameter(9, "Fill", 
                    true);
            __builder2.AddComponentParameter(10, "PaddingSize", global::BrinoRex.Blazor.Components.ControlSize.None);
            __builder2.AddComponentParameter(11, "EnableSafeArea", 
                    false);
            __builder2.AddAttribute(12, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<BrinoRex.App.Components.SxComponentPlayground>(13);
                __builder3.AddComponentParameter(14, "ComponentName", @"SxDataGrid");
                __builder3.AddComponentParameter(15, "Showcase", this.RenderShowcase);
                __builder3.AddComponentParameter(16, "BlazorPreview", this.RenderBlazor);
                __builder3.AddComponentParameter(17, "CurrentCode", 
                                    _currentCode);
                __builder3.AddComponentParameter(18, "CodeLanguage", @"razor");
                __builder3.AddComponentParameter(19, "InspectorGroups", 
                                    _inspectorGroups);
                __builder3.AddComponentParameter(20, "OnPropertyUpdate", 
                                    global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<global::BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    /// <summary>
    /// Live preview driven by the inspector fields. It is re-evaluated on each render, so
    /// CalculatedItemsPerPage and every grid parameter reflect the latest HandleUpdate.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(21);
        __builder.AddComponentParameter(22, "ContentMode", ArtboardContentMode.Fit);
        __builder.AddAttribute(23, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxStack>(24);
            __builder2.AddComponentParameter(25, "Orientation", StackOrientation.Vertical);
            __builder2.AddComponentParameter(26, "Gap", ControlSize.Large);
            __builder2.AddComponentParameter(27, "Style", "height: 100%;");
            __builder2.AddAttribute(28, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxMessageBar>(29);
                __builder3.AddComponentParameter(30, "Intent", MessageIntent.Info);
                __builder3.AddAttribute(31, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    // Reports the inputs and the result of the formula. It applies the same
                    // integer cast of _rowSize as CalculatedItemsPerPage, so the row height shown
                    // matches the one divided by.
                    __builder4.AddMarkupContent(32, "\n                    容器高度: ");
                    __builder4.AddContent(33, _containerHeight);
                    __builder4.AddMarkupContent(34, "px | 行高: ");
                    __builder4.AddContent(35, (int)_rowSize);
                    __builder4.AddMarkupContent(36, "px | 计算显示行数: ");
                    __builder4.AddContent(37, CalculatedItemsPerPage);
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(38, "\n                ");
                __builder3.OpenElement(39, "div");
                // The box is exactly _containerHeight pixels tall and clips overflow. The rows
                // chosen by CalculatedItemsPerPage plus the header are meant to fill it rather
                // than scroll.
                __builder3.AddAttribute(40, "style", $"height: {_containerHeight}px; overflow: hidden; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium);");
                __builder3.OpenComponent<SxDataGrid<DataGridPersonData>>(41);
                // Only the first CalculatedItemsPerPage people reach the grid; if the list holds
                // fewer, Take returns all of them without error. AsQueryable wraps the in-memory
                // sequence as an IQueryable for the Items parameter.
                __builder3.AddComponentParameter(42, "Items", _items.Take(CalculatedItemsPerPage).AsQueryable());
                __builder3.AddComponentParameter(43, "ShowHover", _showHover);
                __builder3.AddComponentParameter(44, "Striped", _striped);
                __builder3.AddComponentParameter(45, "RowSize", _rowSize);
                __builder3.AddComponentParameter(46, "GenerateHeader", _generateHeader);
                __builder3.AddComponentParameter(47, "ResizableColumns", _resizableColumns);
                __builder3.AddComponentParameter(48, "ResizeType", _resizeType);
                __builder3.AddComponentParameter(49, "ResizeOnAllRows", _resizeOnAllRows);
                __builder3.AddComponentParameter(50, "ShowColumnOptions", _showColumnOptions);
                // When the inspector field is blank, the grid receives null rather than an empty
                // string.
                __builder3.AddComponentParameter(51, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                __builder3.AddComponentParameter(52, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                __builder3.AddComponentParameter(53, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                __builder3.AddComponentParameter(54, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                // Each column's second type argument must match the type its Property expression
                // returns: int for Id and string for the text columns.
                __builder3.AddAttribute(55, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(56);
                    __builder4.AddComponentParameter(57, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                    __builder4.AddComponentParameter(58, "Title", "ID");
                    __builder4.AddComponentParameter(59, "Width", "60px");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(60, "\n                        ");
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(61);
                    __builder4.AddComponentParameter(62, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    __builder4.AddComponentParameter(63, "Title", "姓名");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(64, "\n                        ");
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(65);
                    __builder4.AddComponentParameter(66, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    __builder4.AddComponentParameter(67, "Title", "部门");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(68, "\n                        ");
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(69);
                    __builder4.AddComponentParameter(70, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Status));
                    __builder4.AddComponentParameter(71, "Title", "状态");
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Counts the rows that fit below a 40-pixel header, using integer division so any partial row
    /// is dropped. For example, with the default 300 and a row size whose integer value is 32: (300
    /// - 40) / 32 = 260 / 32 = 8 rows, with 4 pixels left unused. At the clamp limits, 200 gives
    /// 160 / 32 = 5 and 600 gives 560 / 32 = 17. This 40 must stay equal to headerHeight in the
    /// generated sample, which repeats it.
    /// </summary>
    private int CalculatedItemsPerPage => (_containerHeight - 40) / (int)_rowSize;

    /// <summary>
    /// Builds the inspector in three groups and seeds each entry's Value from the current field, so
    /// the controls start in step with the preview. Select entries list every enum name through
    /// Enum.GetNames, which lets HandleUpdate turn the chosen name back into a member with
    /// Enum.Parse. The containerHeight entry is a text field carrying a string, so HandleUpdate
    /// parses it.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new() { 
                Title = "容器与行高设置", 
                Properties = new() {
                    new() { Id = "containerHeight", Label = "容器高度 (px)", Type = SxPropertyInspector.PropertyType.Text, Value = _containerHeight.ToString(), Hint = "200-600 范围" },
                }
            },
            new() { 
                Title = "通用配置", 
                Properties = new() {
                    new() { Id = "showHover", Label = "鼠标悬停效果 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Select, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Select, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Select, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            new() { 
                Title = "基础属性 (继承)",
                Properties = new() { 
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id }, 
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class }, 
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style }, 
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title }
                }
            }
        };
        // Fills _currentCode before the first render, so the playground never shows an empty
        // sample.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit by its Id, then always regenerates the sample. An Id that matches
    /// no case leaves every field unchanged, but the sample is still rebuilt.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Text that does not parse as an integer leaves the height unchanged. A number outside
            // the range is clamped, so 1000 becomes 600 and 50 becomes 200, which keeps
            // CalculatedItemsPerPage positive.
            case "containerHeight": if (int.TryParse(args.Value?.ToString(), out var cH)) _containerHeight = Math.Clamp(cH, 200, 600); break;
            // Boolean entries expect a boxed bool. A null value falls back to each field's
            // starting default: true here and false for the other switches.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Select entries arrive as member names. A null value falls back to the name given
            // here, which for rowSize and generateHeader matches the field's starting value.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text entries turn null into the empty string, which the preview then passes on as
            // null.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every Id, so _currentCode keeps tracking the values the preview reads.
        UpdateSnippets();
    }

    /// <summary>
    /// Static showcase with two fixed scenarios. Unlike the preview it reads none of the inspector
    /// fields, only _items.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(72);
        __builder.AddComponentParameter(73, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(74, "Gap", ControlSize.XLarge);
        __builder.AddComponentParameter(75, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(76, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<WorkbenchScenarioGroup>(77);
            __builder2.AddComponentParameter(78, "Title", "动态计算每页项数");
            // Each scenario pairs a rendered effect with a fixed code string. The effect is passed
            // as a fragment value, so the group decides where to render it.
            __builder2.AddComponentParameter(79, "Effect", RenderDynamicItemsDemo);
            __builder2.AddComponentParameter(80, "Code", _dynamicItemsCode);
            __builder2.AddComponentParameter(81, "Language", "razor");
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(82, "\n            ");
            __builder2.OpenComponent<WorkbenchScenarioGroup>(83);
            __builder2.AddComponentParameter(84, "Title", "不同容器高度对比");
            __builder2.AddComponentParameter(85, "Effect", RenderHeightComparison);
            __builder2.AddComponentParameter(86, "Code", _heightComparisonCode);
            __builder2.AddComponentParameter(87, "Language", "razor");
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Fixed example of the formula: a 200px box with Small rows shows 5 people. That count matches
    /// its caption's 40px header and 32px row, since (200 - 40) / 32 = 5.
    /// </summary>
    private RenderFragment RenderDynamicItemsDemo => __builder =>
    {
        __builder.OpenComponent<SxStack>(88);
        __builder.AddComponentParameter(89, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(90, "Gap", ControlSize.Large);
        __builder.AddAttribute(91, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxTypography>(92);
            __builder2.AddComponentParameter(93, "Variant", TypographyVariant.Caption1);
            __builder2.AddAttribute(94, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(95, "\n                根据容器高度和行高自动计算每页显示的项数：<br>\n                ");
                // Added as raw markup content, so the code tag and the line break render as HTML
                // rather than as escaped text.
                __builder3.AddMarkupContent(96, "<code>itemsPerPage = (containerHeight - headerHeight) / rowHeight</code>");
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(97, "\n            ");
            __builder2.OpenElement(98, "div");
            __builder2.AddAttribute(99, "style", "height: 200px; overflow: hidden; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium);");
            __builder2.OpenComponent<SxDataGrid<DataGridPersonData>>(100);
            // The count is written in by hand rather than computed, so changing this box's height
            // or row size means updating this Take and the caption below together.
            __builder2.AddComponentParameter(101, "Items", _items.Take(5).AsQueryable());
            __builder2.AddComponentParameter(102, "RowSize", DataGridRowSize.Small);
            __builder2.AddAttribute(103, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(104);
                __builder3.AddComponentParameter(105, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                __builder3.AddComponentParameter(106, "Title", "ID");
                __builder3.AddComponentParameter(107, "Width", "60px");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(108, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(109);
                __builder3.AddComponentParameter(110, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                __builder3.AddComponentParameter(111, "Title", "姓名");
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(112, "\n                    ");
                __builder3.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(113);
                __builder3.AddComponentParameter(114, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                __builder3.AddComponentParameter(115, "Title", "部门");
                __builder3.CloseComponent();
            }));
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(116, "\n            ");
            __builder2.OpenComponent<SxTypography>(117);
            __builder2.AddComponentParameter(118, "Variant", TypographyVariant.Caption2Strong);
            __builder2.AddAttribute(119, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.AddMarkupContent(120, "\n                容器: 200px | 表头: 40px | 行高: 32px | 显示: 5 行\n            ");
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Two boxes side by side, each at least 300px wide, that wrap onto separate lines when the
    /// stack is narrower. They show how the row count follows the container height.
    /// </summary>
    private RenderFragment RenderHeightComparison => __builder =>
    {
        __builder.OpenComponent<SxStack>(121);
        __builder.AddComponentParameter(122, "Orientation", StackOrientation.Horizontal);
        __builder.AddComponentParameter(123, "Gap", ControlSize.XLarge);
        __builder.AddComponentParameter(124, "Style", "flex-wrap: wrap;");
        __builder.AddAttribute(125, "ChildContent", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenComponent<SxStack>(126);
            __builder2.AddComponentParameter(127, "Orientation", StackOrientation.Vertical);
            __builder2.AddComponentParameter(128, "Gap", ControlSize.Default);
            __builder2.AddComponentParameter(129, "Style", "flex: 1; min-width: 300px;");
            __builder2.AddAttribute(130, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTypography>(131);
                __builder3.AddComponentParameter(132, "Variant", TypographyVariant.Caption2);
                __builder3.AddAttribute(133, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(134, "小容器 (160px) - 3 行");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(135, "\n                ");
                __builder3.OpenElement(136, "div");
                __builder3.AddAttribute(137, "style", "height: 160px; overflow: hidden; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium);");
                __builder3.OpenComponent<SxDataGrid<DataGridPersonData>>(138);
                // Hard-coded from the same formula: (160 - 40) / 32 = 120 / 32 = 3.75, truncated
                // to 3 rows.
                __builder3.AddComponentParameter(139, "Items", _items.Take(3).AsQueryable());
                __builder3.AddComponentParameter(140, "RowSize", DataGridRowSize.Small);
                __builder3.AddAttribute(141, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(142);
                    __builder4.AddComponentParameter(143, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                    __builder4.AddComponentParameter(144, "Title", "ID");
                    __builder4.AddComponentParameter(145, "Width", "60px");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(146, "\n                        ");
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(147);
                    __builder4.AddComponentParameter(148, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    __builder4.AddComponentParameter(149, "Title", "姓名");
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(150, "\n\n            ");
            __builder2.OpenComponent<SxStack>(151);
            __builder2.AddComponentParameter(152, "Orientation", StackOrientation.Vertical);
            __builder2.AddComponentParameter(153, "Gap", ControlSize.Default);
            __builder2.AddComponentParameter(154, "Style", "flex: 1; min-width: 300px;");
            __builder2.AddAttribute(155, "ChildContent", (RenderFragment)(__builder3 =>
            {
                __builder3.OpenComponent<SxTypography>(156);
                __builder3.AddComponentParameter(157, "Variant", TypographyVariant.Caption2);
                __builder3.AddAttribute(158, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.AddMarkupContent(159, "大容器 (280px) - 7 行");
                }));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(160, "\n                ");
                __builder3.OpenElement(161, "div");
                __builder3.AddAttribute(162, "style", "height: 280px; overflow: hidden; border: 1px solid var(--sx-colorNeutralStroke1); border-radius: var(--sx-borderRadiusMedium);");
                __builder3.OpenComponent<SxDataGrid<DataGridPersonData>>(163);
                // (280 - 40) / 32 = 240 / 32 = 7.5, truncated to 7 rows. Like the 3 above, it must
                // be kept in step with its box height and label by hand.
                __builder3.AddComponentParameter(164, "Items", _items.Take(7).AsQueryable());
                __builder3.AddComponentParameter(165, "RowSize", DataGridRowSize.Small);
                __builder3.AddAttribute(166, "ChildContent", (RenderFragment)(__builder4 =>
                {
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(167);
                    __builder4.AddComponentParameter(168, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                    __builder4.AddComponentParameter(169, "Title", "ID");
                    __builder4.AddComponentParameter(170, "Width", "60px");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(171, "\n                        ");
                    __builder4.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(172);
                    __builder4.AddComponentParameter(173, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    __builder4.AddComponentParameter(174, "Title", "姓名");
                    __builder4.CloseComponent();
                }));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }));
            __builder2.CloseComponent();
        }));
        __builder.CloseComponent();
    };

    private readonly string _dynamicItemsCode = @"
@code {
    private int containerHeight = 300;
    private DataGridRowSize rowSize = DataGridRowSize.Small;
    private int headerHeight = 40;

    // Auto calculate items per page
    private int ItemsPerPage => (containerHeight - headerHeight) / (int)rowSize;
}

<div style=""height: @(containerHeight)px; overflow: hidden;"">
    <SxDataGrid TGridItem=""Person""
                Items=""allPeople.Take(ItemsPerPage).AsQueryable()""
                RowSize=""@rowSize"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    </SxDataGrid>
</div>".Trim();

    /// <summary>
    /// Mirrors the two boxes of RenderHeightComparison. The ellipses are literal text in the
    /// displayed sample.
    /// </summary>
    private readonly string _heightComparisonCode = @"
<!-- Small container: fits 3 rows -->
<div style=""height: 160px; overflow: hidden;"">
    <SxDataGrid TGridItem=""Person"" Items=""people.Take(3).AsQueryable()"" RowSize=""DataGridRowSize.Small"">
        ...
    </SxDataGrid>
</div>

<!-- Large container: fits 7 rows -->
<div style=""height: 280px; overflow: hidden;"">
    <SxDataGrid TGridItem=""Person"" Items=""people.Take(7).AsQueryable()"" RowSize=""DataGridRowSize.Small"">
        ...
    </SxDataGrid>
</div>".Trim();

    /// <summary>
    /// Regenerates the displayed sample from the current container height and row size. It writes
    /// the evaluated formula into a comment line inside the sample, then requests a re-render so
    /// the playground receives the new CurrentCode.
    /// </summary>
    private void UpdateSnippets()
    {
        // Interpolated verbatim string: doubled braces produce the literal braces of the Razor
        // @code block, and @(containerHeight) stays as sample text instead of being filled in. The
        // comment line uses the same cast and CalculatedItemsPerPage as the preview, so with the
        // defaults it reads (300 - 40) / row height = the preview's count.
        _currentCode = $@"@code {{
    private int containerHeight = {_containerHeight};
    private DataGridRowSize rowSize = DataGridRowSize.{_rowSize};
    private int headerHeight = 40;

    // Calculated: ({_containerHeight} - 40) / {(int)_rowSize} = {CalculatedItemsPerPage} rows
    private int ItemsPerPage => (containerHeight - headerHeight) / (int)rowSize;
}}

<div style=""height: @(containerHeight)px; overflow: hidden;"">
    <SxDataGrid TGridItem=""Person""
                Items=""allPeople.Take(ItemsPerPage).AsQueryable()""
                RowSize=""@rowSize"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Width=""60px"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    </SxDataGrid>
</div>";
        // The sample is a field read during rendering, so a re-render is needed for the change to
        // show. This call also runs from OnInitialized, before the first render.
        StateHasChanged();
    }
}

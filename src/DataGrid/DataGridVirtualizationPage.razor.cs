/*
 * Builds a playground page in which one SxDataGrid over 10,000 generated people is driven by a
 * property inspector, plus a showcase of a fixed virtualized grid and a fixed non-virtualized
 * grid, each next to its source text. OnInitialized generates the rows, describes the inspector
 * groups from the starting field values and fills the snippet strings. Each inspector edit reaches
 * HandleUpdate, which writes one private field and calls UpdateSnippets. The next render of
 * BuildRenderTree then hands the playground fresh fragments and strings, all read from those same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using static BrinoRex.Blazor.Components.SxPropertyInspector;


namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// The Route attribute on a ComponentBase subclass makes this component a routable page at this
/// path. The tree is built by hand rather than from Razor markup.
/// </summary>
[Route("/components/SxDataGrid/Virtualization")]
public class DataGridVirtualizationPage : ComponentBase
{
    /// <summary>
    /// Starts empty and is replaced once in OnInitialized. The live grid and the virtualized
    /// showcase grid both read this same list, and nothing later regenerates it.
    /// </summary>
    private List<DataGridPersonData> _items = new();

    // Scenario & Parameters
    private bool _virtualize = true;
    /// <summary>
    /// Sent to the live grid and written into both the code snippet and the config snippet. Only
    /// HandleUpdate changes it, and nothing here clamps it to a range.
    /// </summary>
    private int _overscanCount = 3;
    /// <summary>
    /// Read only in OnInitialized and in the config snippet. HandleUpdate has no case for
    /// "itemCount", and the inspector marks that item read-only, so the row count stays at its
    /// starting value.
    /// </summary>
    private int _itemCount = 10000;
    private bool _showHover = true;
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    
    /// <summary>
    /// These four resize and column-menu settings reach the live grid only. UpdateSnippets never
    /// writes them into the code or config text.
    /// </summary>
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;
    
    // Inherited Parameters
    private string _id = "";
    /// <summary>
    /// Together with _id, these hold inspector text. An empty string means unset, and RenderBlazor
    /// passes null in place of an empty one.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Playground State
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These four strings are read only when BuildRenderTree runs. They must therefore be refreshed
    /// by UpdateSnippets before a render for the playground to show the current settings.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Builds the page header, then a section holding a page box, which in turn holds the
    /// playground. Blazor compares frames by their sequence numbers, so each number here must stay
    /// a constant literal in source order and must not be computed at run time.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Virtualized Grid 虚拟滚动");
        builder.AddComponentParameter(2, "Description", "使用虚拟滚动优化大数据量渲染性能");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // The lambda parameter names the nested builder that Blazor supplies when it renders the
        // child content. Frames inside it must be added to that builder, not to the outer one.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(8);
            section.AddComponentParameter(9, "Fill", true);
            section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(11, "EnableSafeArea", false);
            section.AddAttribute(12, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(13);
                box.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are expression-bodied properties. Each access
                // builds a new delegate that closes over this instance, so the fragments always
                // read the current field values.
                box.AddComponentParameter(15, "Showcase", RenderShowcase);
                box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(17, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(18, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(19, "CurrentCode", _currentCode);
                box.AddComponentParameter(20, "CodeLanguage", _codeLang);
                box.AddComponentParameter(21, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor re-render this page
                // after HandleUpdate returns. Each edit therefore reaches the grid and the
                // snippets.
                box.AddComponentParameter(22, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render. It generates the rows, describes the inspector, and then
    /// fills the snippets so the first render already has code, markup and config text.
    /// </summary>
    protected override void OnInitialized()
    {
        _items = DataGridSampleDataGenerator.Generate(_itemCount);
        
        // Each PropertyItem copies its field's value at this moment. HandleUpdate later changes
        // only the fields, not these items. Enum options are the member names from Enum.GetNames,
        // so any edit sends back one of those names for Enum.Parse.
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "虚拟滚动配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "virtualize", Label = "启用虚拟滚动 (Virtualize)", Type = PropertyType.Boolean, Value = _virtualize },
                    new() { Id = "overscanCount", Label = "预渲染行数 (OverscanCount)", Type = PropertyType.Number, Value = _overscanCount, Hint = "为平滑滚动预先渲染的额外行数" },
                    new() { Id = "itemCount", Label = "数据量", Type = PropertyType.Number, Value = _itemCount, Hint = "演示数据的数量", IsReadOnly = true }
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames(typeof(DataGridRowSize)).ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames(typeof(GenerateHeaderOption)).ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames(typeof(DataGridResizeType)).ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列菜单 (ShowColumnOptions)", Type = PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.String, Value = _title }
                }
            }
        };

        // Without this call, the three snippet strings and _currentCode would still be empty on
        // the first render.
        UpdateSnippets();
    }

    /// <summary>
    /// Dispatches on the inspector item Id and writes exactly one field. An Id that matches no case
    /// changes nothing, but UpdateSnippets still runs. A null value falls back to the field's
    /// starting default.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // The unboxing cast expects a boxed bool. A value of any other type throws
            // InvalidCastException instead of being converted.
            case "virtualize": _virtualize = (bool)(args.Value ?? true); break;
            // Convert.ToInt32 accepts any convertible number or numeric string, so a double such
            // as 4.6 becomes 5 under its rounding. A non-numeric string throws FormatException.
            case "overscanCount": _overscanCount = Convert.ToInt32(args.Value ?? 3); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Enum.Parse is case-sensitive by default and throws for a name outside
            // DataGridRowSize. The inspector options come from the same enum's names, which
            // matches that rule.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Null becomes an empty string, so these four fields never hold null. RenderBlazor
            // turns the empty string back into null for the grid.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs after every edit, including edits that do not change any snippet text, so the
        // strings always reflect the current fields.
        UpdateSnippets();
    }

    /// <summary>
    /// Renders the live grid inside an artboard. Every grid option comes from the fields that
    /// HandleUpdate writes, and the six columns are fixed.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(23);
        builder.AddComponentParameter(24, "ContentMode", ArtboardContentMode.None);
        builder.AddAttribute(25, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenElement(26, "div");
            artboard.AddAttribute(27, "style", "height: 100%; overflow: hidden;");
            artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(28);
            // AsQueryable wraps the same list in a new IQueryable on every render, so no rows are
            // copied.
            artboard.AddComponentParameter(29, "Items", _items.AsQueryable());
            artboard.AddComponentParameter(30, "Virtualize", _virtualize);
            artboard.AddComponentParameter(31, "OverscanCount", _overscanCount);
            artboard.AddComponentParameter(32, "ShowHover", _showHover);
            artboard.AddComponentParameter(33, "Striped", _striped);
            artboard.AddComponentParameter(34, "RowSize", _rowSize);
            artboard.AddComponentParameter(35, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(36, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(37, "ResizeType", _resizeType);
            artboard.AddComponentParameter(38, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddComponentParameter(39, "ShowColumnOptions", _showColumnOptions);
            // Passes null instead of an empty string. The grid therefore receives no value when
            // the inspector text box is empty.
            artboard.AddComponentParameter(40, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(41, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(42, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(43, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddAttribute(44, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(45);
                // AddComponentParameter takes object, and a lambda cannot convert to object on its
                // own. The explicit Expression type gives the compiler a target, producing an
                // expression tree rather than a delegate.
                columns.AddComponentParameter(46, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                columns.AddComponentParameter(47, "Title", "ID");
                columns.AddComponentParameter(48, "Width", "80px");
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(50);
                columns.AddComponentParameter(51, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(52, "Title", "姓名");
                columns.AddComponentParameter(53, "Sortable", (bool?)true);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(55);
                columns.AddComponentParameter(56, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                columns.AddComponentParameter(57, "Title", "年龄");
                columns.AddComponentParameter(58, "Sortable", (bool?)true);
                columns.AddComponentParameter(59, "Width", "80px");
                columns.AddComponentParameter(60, "Align", DataGridAlign.Right);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(62);
                columns.AddComponentParameter(63, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                columns.AddComponentParameter(64, "Title", "邮箱");
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(66);
                columns.AddComponentParameter(67, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columns.AddComponentParameter(68, "Title", "部门");
                columns.AddComponentParameter(69, "Sortable", (bool?)true);
                columns.CloseComponent();

                // ChildContent here is a RenderFragment<DataGridPersonData>. The outer lambda
                // receives each row as context and returns the fragment that draws that row's
                // status tag.
                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(71);
                columns.AddComponentParameter(72, "Title", "状态");
                columns.AddAttribute(73, "ChildContent", (RenderFragment<DataGridPersonData>)(context => tag =>
                {
                    tag.OpenComponent<SxTag>(74);
                    // Ordinal, case-sensitive comparison: only a Status of exactly "Active" gets
                    // the filled tag. Any other value, including "active" or null, gets the
                    // outline tag.
                    tag.AddComponentParameter(75, "Appearance", context.Status == "Active" ? TagAppearance.Filled : TagAppearance.Outline);
                    tag.AddAttribute(76, "ChildContent", (RenderFragment)(content => content.AddContent(77, context.Status)));
                    tag.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            artboard.CloseComponent();
            artboard.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups vertically. Each pairs a rendered grid with the source text shown
    /// beside it, and neither depends on the inspector fields.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(78);
        builder.AddComponentParameter(79, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(80, "Gap", ControlSize.Md);
        builder.AddComponentParameter(81, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(82, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<WorkbenchScenarioGroup>(83);
            stack.AddComponentParameter(84, "Title", "虚拟滚动 (10,000+ 行数据)");
            stack.AddComponentParameter(85, "Effect", RenderVirtualizedGrid);
            // The code shown is a separate literal string, not text generated from
            // RenderVirtualizedGrid. Edits to one do not change the other.
            stack.AddComponentParameter(86, "Code", _virtualizedGridCode);
            stack.AddComponentParameter(87, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<WorkbenchScenarioGroup>(89);
            stack.AddComponentParameter(90, "Title", "非虚拟滚动 (常规渲染)");
            stack.AddComponentParameter(91, "Effect", RenderNonVirtualizedGrid);
            stack.AddComponentParameter(92, "Code", _nonVirtualizedGridCode);
            stack.AddComponentParameter(93, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A fixed demo over the same 10,000-row list with virtualization on. The wrapper gives the
    /// grid a bounded 400px height, and because of overflow hidden the wrapper itself never
    /// scrolls.
    /// </summary>
    private RenderFragment RenderVirtualizedGrid => builder =>
    {
        builder.OpenElement(94, "div");
        builder.AddAttribute(95, "style", "height: 400px; overflow: hidden;");
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(96);
        builder.AddComponentParameter(97, "Items", _items.AsQueryable());
        builder.AddComponentParameter(98, "Virtualize", true);
        // Hard-coded to 5 here, while the live grid uses _overscanCount.
        builder.AddComponentParameter(99, "OverscanCount", 5);
        builder.AddComponentParameter(100, "RowSize", DataGridRowSize.Small);
        builder.AddComponentParameter(101, "GenerateHeader", GenerateHeaderOption.Sticky);
        builder.AddAttribute(102, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(103);
            columns.AddComponentParameter(104, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columns.AddComponentParameter(105, "Title", "ID");
            columns.AddComponentParameter(106, "Width", "80px");
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(108);
            columns.AddComponentParameter(109, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columns.AddComponentParameter(110, "Title", "姓名");
            columns.AddComponentParameter(111, "Sortable", (bool?)true);
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(113);
            columns.AddComponentParameter(114, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
            columns.AddComponentParameter(115, "Title", "年龄");
            columns.AddComponentParameter(116, "Width", "80px");
            columns.AddComponentParameter(117, "Align", DataGridAlign.Right);
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(119);
            columns.AddComponentParameter(120, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            columns.AddComponentParameter(121, "Title", "部门");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// The field initializer runs when the component is constructed, before OnInitialized. The 50
    /// rows exist before the first render and are never regenerated.
    /// </summary>
    private List<DataGridPersonData> _smallItems = DataGridSampleDataGenerator.Generate(50);

    /// <summary>
    /// Renders all 50 small rows with virtualization off. Here the wrapper has overflow auto, so
    /// the wrapper div scrolls instead.
    /// </summary>
    private RenderFragment RenderNonVirtualizedGrid => builder =>
    {
        builder.OpenElement(122, "div");
        builder.AddAttribute(123, "style", "height: 300px; overflow: auto;");
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(124);
        builder.AddComponentParameter(125, "Items", _smallItems.AsQueryable());
        builder.AddComponentParameter(126, "Virtualize", false);
        builder.AddComponentParameter(127, "RowSize", DataGridRowSize.Small);
        builder.AddComponentParameter(128, "GenerateHeader", GenerateHeaderOption.Sticky);
        builder.AddAttribute(129, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(130);
            columns.AddComponentParameter(131, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columns.AddComponentParameter(132, "Title", "ID");
            columns.AddComponentParameter(133, "Width", "80px");
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(135);
            columns.AddComponentParameter(136, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columns.AddComponentParameter(137, "Title", "姓名");
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(139);
            columns.AddComponentParameter(140, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
            columns.AddComponentParameter(141, "Title", "年龄");
            columns.AddComponentParameter(142, "Width", "80px");
            columns.AddComponentParameter(143, "Align", DataGridAlign.Right);
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(145);
            columns.AddComponentParameter(146, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            columns.AddComponentParameter(147, "Title", "部门");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    };

    /// <summary>
    /// A verbatim string, so doubled quotes yield single quotes in the text. Trim removes the
    /// leading newline that follows the opening quote and any trailing whitespace.
    /// </summary>
    private readonly string _virtualizedGridCode = @"
@* 虚拟滚动适用于大数据量场景，仅渲染可见区域内的行 *@
<div style=""height: 400px; overflow: hidden;"">
    <SxDataGrid TGridItem=""Person""
                Items=""people.AsQueryable()""
                Virtualize=""true""
                OverscanCount=""5""
                RowSize=""DataGridRowSize.Small""
                GenerateHeader=""GenerateHeaderOption.Sticky"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Width=""80px"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" Width=""80px"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    </SxDataGrid>
</div>

@code {
    // 10000+ 条数据也能流畅滚动
    private List<Person> people = GenerateLargeDataset(10000);
}".Trim();

    /// <summary>
    /// Shown as text only; it is never compiled or rendered as a component here.
    /// </summary>
    private readonly string _nonVirtualizedGridCode = @"
@* 非虚拟滚动适用于小数据量场景，所有行都会渲染 *@
<div style=""height: 300px; overflow: auto;"">
    <SxDataGrid TGridItem=""Person""
                Items=""people.AsQueryable()""
                Virtualize=""false""
                RowSize=""DataGridRowSize.Small"">
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
        <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" />
    </SxDataGrid>
</div>

@code {
    // 小数据量时不需要虚拟滚动
    private List<Person> people = GenerateSmallDataset(50);
}".Trim();

    /// <summary>
    /// Rebuilds the live code and config strings from the current fields and resets the markup
    /// string to the same fixed text. It then asks for a re-render so the playground receives them.
    /// </summary>
    private void UpdateSnippets()
    {
        // bool.ToString gives "True" or "False", and ToLower turns that into the "true" or "false"
        // form used in the markup. For example, virtualize off with overscan 3 yields
        // Virtualize="false" OverscanCount="3".
        _currentCode = $@"<SxDataGrid TGridItem=""Person""
            Items=""people.AsQueryable()""
            Virtualize=""{_virtualize.ToString().ToLower()}""
            OverscanCount=""{_overscanCount}"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" />
</SxDataGrid>";

        // Constant text: no field is interpolated, so it looks the same whatever the inspector
        // holds.
        _htmlSnippet = @"<!-- 虚拟滚动由 Blazor Virtualize 组件提供支持 -->
<div class=""sx-datagrid sx-datagrid--virtualize sx-datagrid--sticky-header"">
    <div class=""sx-datagrid-header"">
        <!-- Header cells -->
    </div>
    <div class=""sx-datagrid-body"">
        <!-- 仅渲染可见区域内的行 -->
        <div class=""sx-datagrid-row"">...</div>
    </div>
</div>";

        // Doubled braces in an interpolated verbatim string produce literal braces. With
        // virtualize on, overscan 3 and 10,000 items, the text is { "virtualize": true,
        // "overscanCount": 3, "itemCount": 10000 } spread over five lines.
        _configSnippet = $@"{{
  ""virtualize"": {_virtualize.ToString().ToLower()},
  ""overscanCount"": {_overscanCount},
  ""itemCount"": {_itemCount}
}}";

        // Queues a render of this component so the changed strings reach the playground. It is
        // also reached from OnInitialized, before the first render has happened.
        StateHasChanged();
    }
}

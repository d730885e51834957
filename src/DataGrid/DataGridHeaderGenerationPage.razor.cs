/*
 * Builds an interactive demo page for the SxDataGrid header modes. OnInitialized seeds the
 * property inspector from the private fields and calls UpdateSnippets. Each inspector change comes
 * back through HandleUpdate, which writes one field and then calls UpdateSnippets again.
 * BuildRenderTree gives the playground two render fragments: RenderBlazor, a live grid bound to
 * every field, and RenderShowcase, three fixed grids that always use None, Default and Sticky. The
 * code, HTML and JSON previews are plain strings rebuilt only by UpdateSnippets, and they depend
 * on _generateHeader alone.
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
using PropertyItem = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyItem;
using PropertyResultGroup = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyResultGroup;
using PropertyUpdateArgs = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyUpdateArgs;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// DataGrid - HeaderGeneration 页面
/// </summary>
[Route("/components/SxDataGrid/HeaderGeneration")]
public class DataGridHeaderGenerationPage : ComponentBase
{
    /// <summary>
    /// Switch values start false, which matches both the inspector items built from them in
    /// OnInitialized and the null fallbacks in HandleUpdate.
    /// </summary>
    private bool _striped = false;
    private bool _resizableColumns = false;
    /// <summary>
    /// Left at the enum's default value, which OnInitialized shows as the initial inspector
    /// selection through ToString.
    /// </summary>
    private BrinoRex.Blazor.Components.DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    /// <summary>
    /// Renders a page header above a full-height section whose playground receives the live grid,
    /// the fixed scenarios, the preview strings and the inspector groups; the strings are read at
    /// each render, so they show whatever UpdateSnippets last stored.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<SxPageHeader>(0);
        __builder.AddComponentParameter(1, "Title", "Header Generation 表头生成");
        __builder.AddComponentParameter(2, "Description", "控制表头的生成方式：无表头、默认、粘性");
        __builder.CloseComponent();

        __builder.OpenComponent<SxSection>(3);
        __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        __builder.AddComponentParameter(5, "Fill", true);
        __builder.AddAttribute(6, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(7);
            sectionBuilder.AddComponentParameter(8, "Fill", true);
            sectionBuilder.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(10, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(12);
                boxBuilder.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                boxBuilder.AddComponentParameter(14, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                boxBuilder.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                boxBuilder.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxBuilder.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxBuilder.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component as its receiver, so after HandleUpdate
                // runs Blazor re-renders this page and the playground receives the updated fields.
                boxBuilder.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // Built once from the current field values; each item Id must match a case label in
        // HandleUpdate, or edits to that item change nothing.
        _inspectorGroups = new()
        {
            new PropertyResultGroup
            {
                // Select options come from Enum.GetNames, so the string the inspector sends back
                // is an exact member name that Enum.Parse in HandleUpdate accepts.
                Title = "表头配置",
                Properties =
                [
                    new PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _generateHeader.ToString(), Options = [.. Enum.GetNames(typeof(GenerateHeaderOption))] }
                ]
            },
            new PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new PropertyItem { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _showHover },
                    new PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _striped },
                    new PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _rowSize.ToString(), Options = [.. Enum.GetNames(typeof(DataGridRowSize))] },
                    new PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _resizableColumns },
                    new PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Select, Value = _resizeType.ToString(), Options = [.. Enum.GetNames(typeof(DataGridResizeType))] },
                    new PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _resizeOnAllRows },
                    new PropertyItem { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Switch, Value = _showColumnOptions },
                ]
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new PropertyItem { Id = "id", Label = "Id", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = BrinoRex.Blazor.Components.SxPropertyInspector.PropertyType.Text, Value = _title },
                ]
            }
        };
        // Fills the preview strings before the first render; without this call the playground
        // would start with empty code, HTML and JSON.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit by matching its Id to a field, then regenerates the previews; the
    /// inspector groups themselves are not touched here.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // Switch values are unboxed with a cast, so a Value that is not a bool throws
            // InvalidCastException; a null Value falls back to the same default the field starts
            // with, here true.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
            // member; a null Value parses the fallback name instead, for example null gives
            // DataGridRowSize.Small.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text fields store an empty string for null, which RenderBlazor later turns into a
            // null parameter.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every Id, including unknown ones, so the previews are rebuilt even when no
        // field changed.
        UpdateSnippets();
    }

    /// <summary>
    /// The live grid passes every inspector field as a parameter and uses five columns over the
    /// full sample list.
    /// </summary>
    private RenderFragment RenderBlazor => __builder =>
    {
        __builder.OpenComponent<SxArtboard>(0);
        __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Original);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenElement(3, "div");
            // The wrapper fills the artboard and scrolls, which gives a Sticky header a scroll
            // container to stay pinned in; all twenty items are passed so the grid can overflow
            // it.
            artboardBuilder.AddAttribute(4, "style", "height: 100%; overflow: auto;");
            artboardBuilder.OpenComponent<SxDataGrid<DataGridPersonData>>(5);
            artboardBuilder.AddComponentParameter(6, "Items", _items.AsQueryable());
            artboardBuilder.AddComponentParameter(7, "ShowHover", _showHover);
            artboardBuilder.AddComponentParameter(8, "Striped", _striped);
            artboardBuilder.AddComponentParameter(9, "RowSize", _rowSize);
            artboardBuilder.AddComponentParameter(10, "GenerateHeader", _generateHeader);
            artboardBuilder.AddComponentParameter(11, "ResizableColumns", _resizableColumns);
            artboardBuilder.AddComponentParameter(12, "ResizeType", _resizeType);
            artboardBuilder.AddComponentParameter(13, "ResizeOnAllRows", _resizeOnAllRows);
            artboardBuilder.AddComponentParameter(14, "ShowColumnOptions", _showColumnOptions);
            // Empty inspector text is sent as null rather than as an empty string.
            artboardBuilder.AddComponentParameter(15, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboardBuilder.AddComponentParameter(16, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboardBuilder.AddComponentParameter(17, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboardBuilder.AddComponentParameter(18, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboardBuilder.AddAttribute(19, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                // Column sequences step by 10 because AddColumn uses up to four numbers from its
                // start: the ID column takes 20 to 23, so the next one starts at 30.
                AddColumn(gridBuilder, 20, p => p.Id, "ID", "60px");
                AddColumn(gridBuilder, 30, p => p.Name, "姓名");
                AddColumn(gridBuilder, 40, p => p.Age, "年龄", "80px");
                AddColumn(gridBuilder, 50, p => p.Department, "部门");
                AddColumn(gridBuilder, 60, p => p.Status, "状态");
            }));
            artboardBuilder.CloseComponent();
            artboardBuilder.CloseElement();
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Stacks the three header-mode scenarios vertically; they ignore the inspector settings and
    /// always show the same three modes.
    /// </summary>
    private RenderFragment RenderShowcase => __builder =>
    {
        __builder.OpenComponent<SxStack>(0);
        __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        __builder.AddComponentParameter(2, "Gap", ControlSize.XLarge);
        __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            // AddScenario uses sequence through sequence+4, so starts of 10, 20 and 30 never
            // overlap.
            AddScenario(stackBuilder, 10, "无表头 (None)", RenderNoHeader, _noHeaderCode);
            AddScenario(stackBuilder, 20, "默认表头 (Default)", RenderDefaultHeader, _defaultHeaderCode);
            AddScenario(stackBuilder, 30, "粘性表头 (Sticky)", RenderStickyHeader, _stickyHeaderCode);
        }));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Shows only five rows with no height limit, since without a header there is nothing to keep
    /// pinned while scrolling.
    /// </summary>
    private RenderFragment RenderNoHeader => __builder =>
    {
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        __builder.AddComponentParameter(1, "Items", _items.Take(5).AsQueryable());
        __builder.AddComponentParameter(2, "GenerateHeader", GenerateHeaderOption.None);
        __builder.AddAttribute(3, "ChildContent", (RenderFragment)(AddSampleColumns));
        __builder.CloseComponent();
    };

    /// <summary>
    /// Puts ten rows in a 200px scrolling box, so scrolling shows the header moving away with the
    /// rows.
    /// </summary>
    private RenderFragment RenderDefaultHeader => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 200px; overflow: auto;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(2);
        __builder.AddComponentParameter(3, "Items", _items.Take(10).AsQueryable());
        __builder.AddComponentParameter(4, "GenerateHeader", GenerateHeaderOption.Default);
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(AddSampleColumns));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Uses the same box and rows as RenderDefaultHeader, so the header mode is the only difference
    /// between the two scenarios.
    /// </summary>
    private RenderFragment RenderStickyHeader => __builder =>
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "style", "height: 200px; overflow: auto;");
        __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(2);
        __builder.AddComponentParameter(3, "Items", _items.Take(10).AsQueryable());
        __builder.AddComponentParameter(4, "GenerateHeader", GenerateHeaderOption.Sticky);
        __builder.AddAttribute(5, "ChildContent", (RenderFragment)(AddSampleColumns));
        __builder.CloseComponent();
        __builder.CloseElement();
    };

    /// <summary>
    /// Static so it can be passed as a RenderFragment method group; sequences 0, 10 and 20 leave
    /// room for the up to four numbers that each AddColumn call takes.
    /// </summary>
    private static void AddSampleColumns(RenderTreeBuilder builder)
    {
        AddColumn(builder, 0, p => p.Name, "姓名");
        AddColumn(builder, 10, p => p.Department, "部门");
        AddColumn(builder, 20, p => p.Status, "状态");
    }

    /// <summary>
    /// Adds one SxPropertyColumn whose TProp is inferred from the lambda, for example p =&gt; p.Age
    /// types the column to the Age property's type; Property, Title and Width take sequence+1 to
    /// sequence+3.
    /// </summary>
    private static void AddColumn<TProp>(RenderTreeBuilder builder, int sequence, Expression<Func<DataGridPersonData, TProp>> property, string title, string? width = null)
    {
        builder.OpenComponent<SxPropertyColumn<DataGridPersonData, TProp>>(sequence);
        builder.AddComponentParameter(sequence + 1, "Property", property);
        builder.AddComponentParameter(sequence + 2, "Title", title);
        // When width is null the Width parameter is left out, so the column gets no width from
        // this call and sequence+3 stays unused.
        if (width != null)
        {
            builder.AddComponentParameter(sequence + 3, "Width", width);
        }
        builder.CloseComponent();
    }

    /// <summary>
    /// Wraps one demo fragment and its sample markup in a WorkbenchScenarioGroup, always labelled
    /// with the razor language.
    /// </summary>
    private static void AddScenario(RenderTreeBuilder builder, int sequence, string title, RenderFragment effect, string code)
    {
        builder.OpenComponent<WorkbenchScenarioGroup>(sequence);
        builder.AddComponentParameter(sequence + 1, "Title", title);
        builder.AddComponentParameter(sequence + 2, "Effect", effect);
        builder.AddComponentParameter(sequence + 3, "Code", code);
        builder.AddComponentParameter(sequence + 4, "Language", "razor");
        builder.CloseComponent();
    }

    /// <summary>
    /// Twenty generated records shared by the live grid and the scenarios; the scenarios take only
    /// the first five or ten.
    /// </summary>
    private readonly List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(20);
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    /// <summary>
    /// Starts as Sticky, the same value HandleUpdate falls back to when the header mode comes back
    /// null.
    /// </summary>
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private List<PropertyResultGroup> _inspectorGroups = new();
    
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";
    
    /// <summary>
    /// Preview strings start empty and are filled by UpdateSnippets, first when OnInitialized calls
    /// it.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Not reassigned anywhere in this class, so the code preview is always labelled razor.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Raw string literals drop the indentation up to the closing quotes; Trim then removes any
    /// leading or trailing whitespace that remains.
    /// </summary>
    private readonly string _noHeaderCode = """
        <SxDataGrid TGridItem="Person"
                    Items="people.AsQueryable()"
                    GenerateHeader="GenerateHeaderOption.None">
            <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
            <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
        </SxDataGrid>

        @* 不生成表头行，适用于卡片式布局或自定义表头 *@
        """.Trim();

    private readonly string _defaultHeaderCode = """
        <div style="height: 200px; overflow: auto;">
            <SxDataGrid TGridItem="Person"
                        Items="people.AsQueryable()"
                        GenerateHeader="GenerateHeaderOption.Default">
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
            </SxDataGrid>
        </div>

        @* 默认表头，滚动时会随内容一起滚动 *@
        """.Trim();

    private readonly string _stickyHeaderCode = """
        <div style="height: 200px; overflow: auto;">
            <SxDataGrid TGridItem="Person"
                        Items="people.AsQueryable()"
                        GenerateHeader="GenerateHeaderOption.Sticky">
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
            </SxDataGrid>
        </div>

        @* 粘性表头，滚动时始终保持在顶部可见 *@
        """.Trim();

    /// <summary>
    /// Rebuilds the three preview strings from _generateHeader alone, so the other settings never
    /// appear in any preview.
    /// </summary>
    private void UpdateSnippets()
    {
        // Interpolates the enum name, for example Sticky gives
        // GenerateHeader="GenerateHeaderOption.Sticky".
        _currentCode = $"""
            <SxDataGrid TGridItem="Person"
                        Items="people.AsQueryable()"
                        GenerateHeader="GenerateHeaderOption.{_generateHeader}">
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
            </SxDataGrid>
            """;

        // A value outside the three named members leaves the HTML preview empty.
        _htmlSnippet = _generateHeader switch
        {
            GenerateHeaderOption.None => """
                <!-- 无表头模式 -->
                <div class="sx-datagrid">
                    <div class="sx-datagrid-body">
                        <!-- 只有数据行，没有表头行 -->
                    </div>
                </div>
                """,
            GenerateHeaderOption.Default => """
                <!-- 默认表头模式 -->
                <div class="sx-datagrid">
                    <div class="sx-datagrid-header">
                        <div class="sx-datagrid-row sx-datagrid-header-row">...</div>
                    </div>
                    <div class="sx-datagrid-body">...</div>
                </div>
                """,
            GenerateHeaderOption.Sticky => """
                <!-- 粘性表头模式 -->
                <div class="sx-datagrid sx-datagrid--sticky-header">
                    <div class="sx-datagrid-header sx-datagrid-header--sticky">
                        <div class="sx-datagrid-row sx-datagrid-header-row">...</div>
                    </div>
                    <div class="sx-datagrid-body">...</div>
                </div>
                """,
            _ => ""
        };

        // With $$, single braces stay literal JSON braces and only double braces interpolate; for
        // Default this produces a generateHeader of Default together with the matching
        // description.
        _configSnippet = $$"""
            {
              "generateHeader": "{{_generateHeader}}",
              "description": "{{GetHeaderDescription()}}"
            }
            """;
        // Requests a re-render so the playground receives the new strings.
        StateHasChanged();
    }

    /// <summary>
    /// Returns the description used in the JSON preview, or an empty string for an enum value that
    /// has no name.
    /// </summary>
    private string GetHeaderDescription()
    {
        return _generateHeader switch
        {
            GenerateHeaderOption.None => "不生成表头行",
            GenerateHeaderOption.Default => "标准表头，随内容滚动",
            GenerateHeaderOption.Sticky => "粘性表头，始终可见",
            _ => ""
        };
    }
}

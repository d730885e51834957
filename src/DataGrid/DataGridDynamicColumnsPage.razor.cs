/*
 * Renders a data grid demo page whose columns and grid options come from property inspector edits,
 * plus two fixed scenario grids. OnInitialized builds the inspector groups from the field defaults
 * and then produces the preview strings. Each inspector edit goes through HandleUpdate, which
 * writes one field and rebuilds the strings. BuildRenderTree gives the playground two fragments.
 * RenderBlazor reads the fields on every render to decide which columns to open, and
 * RenderShowcase sets the conditional and loop examples side by side with their displayed code.
 * The fields are the only shared state, so the strings must be rebuilt after every field change
 * for the previews to match the live grid.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.Blazor.Components;
using BrinoRex.App.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// Makes the component reachable at this path. There is no markup, so all output comes from the
/// BuildRenderTree override below.
/// </summary>
[Route("/components/SxDataGrid/DynamicColumns")]
public class DataGridDynamicColumnsPage : ComponentBase
{
    /// <summary>
    /// Built once when the page instance is created and shared by all three grids. The two scenario
    /// grids show only the first five items through Take(5), while the inspector-driven grid shows
    /// the whole list.
    /// </summary>
    private readonly List<Models.DataGridPersonData> _items = Models.DataGridSampleDataGenerator.Generate(8);

    // ─── Inspector State ──────────────────────────────────────────────

    private bool _showId = true;
    /// <summary>
    /// These initial values seed both the inspector entries built in OnInitialized and the first
    /// render. Later, only HandleUpdate changes them, one field per edit.
    /// </summary>
    private bool _showName = true;
    private bool _showAge = true;
    private bool _showEmail = false;
    private bool _showDepartment = true;
    private bool _showStatus = false;
    private bool _showJoinDate = false;
    /// <summary>
    /// Grid-wide options that RenderBlazor passes straight through as SxDataGrid parameters, with
    /// no translation.
    /// </summary>
    private bool _showHover = true;
    private bool _striped = false;
    /// <summary>
    /// Enum-typed options travel through the inspector as member-name strings. OnInitialized writes
    /// them with ToString, and HandleUpdate reads them back with Enum.Parse.
    /// </summary>
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    // Common
    private string _id = "";
    /// <summary>
    /// An empty string means "not set" here. RenderBlazor passes an empty value on as null rather
    /// than as an empty string.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // ─── Inspector UI ─────────────────────────────────────────────────

    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    /// <summary>
    /// Written only by UpdateSnippets. They stay empty until OnInitialized runs it, and they are
    /// passed to the playground as plain strings on each render.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Fixed language tag for the CurrentCode preview. It never changes, although the showcase
    /// scenarios pass their own "razor" tag separately.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Builds the page by hand with RenderTreeBuilder. Each sequence number is a fixed literal tied
    /// to its source position, so Blazor's diff can match frames between renders. Reusing or
    /// reordering a number would disturb that matching.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Dynamic Columns 动态列");
        builder.AddComponentParameter(2, "Description", "运行时动态添加或移除列");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // The nested fragment lambdas capture this page, so each render of the section and box
        // reads the current field values rather than values copied earlier.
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
                // RenderShowcase and RenderBlazor are expression-bodied properties, so each access
                // creates a new fragment delegate that reads the fields only when it is invoked.
                box.AddComponentParameter(14, "Showcase", RenderShowcase);
                box.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // These strings are read at the moment of rendering. UpdateSnippets must therefore
                // run before a render for the previews to reflect the latest edit.
                box.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(18, "CurrentCode", _currentCode);
                box.AddComponentParameter(19, "CodeLanguage", _codeLang);
                box.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // The callback's receiver is this page, so after HandleUpdate returns, Blazor also
                // re-renders this component.
                box.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the inspector groups from the current field values, then produces the first preview
    /// strings. Every property Id below must match a case label in HandleUpdate, or edits to that
    /// entry are silently ignored by the switch.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "列显示控制",
                Properties =
                [
                    new() { Id = "showId", Label = "显示 ID 列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showId },
                    new() { Id = "showName", Label = "显示姓名列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showName },
                    new() { Id = "showAge", Label = "显示年龄列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showAge },
                    new() { Id = "showEmail", Label = "显示邮箱列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showEmail },
                    new() { Id = "showDepartment", Label = "显示部门列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showDepartment },
                    new() { Id = "showStatus", Label = "显示状态列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showStatus },
                    new() { Id = "showJoinDate", Label = "显示入职日期列", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showJoinDate },
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions },
                ]
            },
            new SxPropertyInspector.PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new() { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.String, Value = _id },
                    new() { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.String, Value = _class },
                    new() { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.String, Value = _style },
                    new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.String, Value = _title }
                ]
            }
        ];

        // Runs after the fields are final so the first render already has filled previews instead
        // of the empty initial strings.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto one field by its Id. Unknown Ids fall through the switch with
    /// no field change, but the previews are still rebuilt. A null Value takes the literal fallback
    /// written in that case, which is not always the field's initial value.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // A hard cast: a non-null Value that is not a boxed bool throws InvalidCastException
            // instead of falling back.
            case "showId": _showId = (bool)(args.Value ?? true); break;
            case "showName": _showName = (bool)(args.Value ?? true); break;
            case "showAge": _showAge = (bool)(args.Value ?? false); break;
            case "showEmail": _showEmail = (bool)(args.Value ?? false); break;
            case "showDepartment": _showDepartment = (bool)(args.Value ?? true); break;
            case "showStatus": _showStatus = (bool)(args.Value ?? false); break;
            case "showJoinDate": _showJoinDate = (bool)(args.Value ?? false); break;
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // Enum.Parse is case-sensitive here and throws ArgumentException for text that is not
            // a member name. For example, "Small" parses, while "small" or "" throws.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // String fields turn a null Value into an empty string, which RenderBlazor later turns
            // into a null parameter.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Rebuilt on every edit, because the code and config previews list the visible columns.
        UpdateSnippets();
    }

    /// <summary>
    /// The live grid driven by the inspector. Each column is opened only when its flag is set, so
    /// switching a flag off removes that column's component from the tree, and switching it on adds
    /// a new one.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Center);
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxDataGrid<Models.DataGridPersonData>>(3);
            // The grid takes an IQueryable, so the in-memory list is wrapped with AsQueryable on
            // each render.
            artboard.AddComponentParameter(4, "Items", _items.AsQueryable());
            artboard.AddComponentParameter(5, "ShowHover", _showHover);
            artboard.AddComponentParameter(6, "Striped", _striped);
            artboard.AddComponentParameter(7, "RowSize", _rowSize);
            artboard.AddComponentParameter(8, "GenerateHeader", _generateHeader);
            artboard.AddComponentParameter(9, "ResizableColumns", _resizableColumns);
            artboard.AddComponentParameter(10, "ResizeType", _resizeType);
            artboard.AddComponentParameter(11, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddComponentParameter(12, "ShowColumnOptions", _showColumnOptions);
            // Keeps unset Id, Class, Style and Title as null, so an empty inspector field does not
            // reach the grid as an empty-string value.
            artboard.AddComponentParameter(13, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddComponentParameter(14, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddComponentParameter(15, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddComponentParameter(16, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboard.AddComponentParameter(17, "ChildContent", (RenderFragment)(grid =>
            {
                // Columns appear in this fixed order whatever order the flags were toggled in.
                // Each block keeps its own sequence numbers, so removing one column does not shift
                // the numbers of the others.
                if (_showId)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, int>>(18);
                    // Passed as an expression tree, not a compiled delegate, because the Property
                    // parameter is typed as Expression<Func<...>>. The second type argument of
                    // SxPropertyColumn must match the property's type: int here, string for Name,
                    // DateTime for JoinDate.
                    grid.AddComponentParameter(19, "Property", (Expression<Func<Models.DataGridPersonData, int>>)(p => p.Id));
                    grid.AddComponentParameter(20, "Title", "ID");
                    grid.AddComponentParameter(21, "Width", "60px");
                    grid.CloseComponent();
                }
                if (_showName)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(22);
                    grid.AddComponentParameter(23, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Name));
                    grid.AddComponentParameter(24, "Title", "姓名");
                    grid.CloseComponent();
                }
                if (_showAge)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, int>>(25);
                    grid.AddComponentParameter(26, "Property", (Expression<Func<Models.DataGridPersonData, int>>)(p => p.Age));
                    grid.AddComponentParameter(27, "Title", "年龄");
                    grid.AddComponentParameter(28, "Width", "80px");
                    grid.CloseComponent();
                }
                if (_showEmail)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(29);
                    grid.AddComponentParameter(30, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Email));
                    grid.AddComponentParameter(31, "Title", "邮箱");
                    grid.CloseComponent();
                }
                if (_showDepartment)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(32);
                    grid.AddComponentParameter(33, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Department));
                    grid.AddComponentParameter(34, "Title", "部门");
                    grid.CloseComponent();
                }
                if (_showStatus)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(35);
                    grid.AddComponentParameter(36, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Status));
                    grid.AddComponentParameter(37, "Title", "状态");
                    grid.CloseComponent();
                }
                if (_showJoinDate)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, DateTime>>(38);
                    grid.AddComponentParameter(39, "Property", (Expression<Func<Models.DataGridPersonData, DateTime>>)(p => p.JoinDate));
                    grid.AddComponentParameter(40, "Title", "入职日期");
                    // A .NET date format string. A date such as March 5, 2024 would be shown as
                    // 2024-03-05.
                    grid.AddComponentParameter(41, "Format", "yyyy-MM-dd");
                    grid.CloseComponent();
                }
            }));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Places the two scenario groups side by side. Each group pairs a live Effect fragment with
    /// the fixed source text shown beside it.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(stack =>
        {
            stack.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(5);
            stack.AddComponentParameter(6, "Title", "条件渲染列");
            stack.AddComponentParameter(7, "Effect", RenderConditionalColumns);
            // The displayed source is a constant string, so editing the live fragments does not
            // change what this group shows.
            stack.AddComponentParameter(8, "Code", _conditionalColumnsCode);
            stack.AddComponentParameter(9, "Language", "razor");
            stack.CloseComponent();

            stack.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(10);
            stack.AddComponentParameter(11, "Title", "循环生成列");
            stack.AddComponentParameter(12, "Effect", RenderLoopColumns);
            stack.AddComponentParameter(13, "Code", _loopColumnsCode);
            stack.AddComponentParameter(14, "Language", "razor");
            stack.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Demo-only flags, separate from the inspector fields. They are changed only by the checkboxes
    /// in RenderConditionalColumns and never appear in the previews.
    /// </summary>
    private bool _showAgeDemo = true;
    private bool _showEmailDemo = false;

    /// <summary>
    /// Shows that columns can be toggled by plain if blocks. The Name column is always present, and
    /// Age and Email follow their checkbox flags.
    /// </summary>
    private RenderFragment RenderConditionalColumns => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
        builder.AddComponentParameter(2, "Gap", ControlSize.Small);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddComponentParameter(4, "ChildContent", (RenderFragment)(outer =>
        {
            outer.OpenComponent<SxStack>(5);
            outer.AddComponentParameter(6, "Orientation", StackOrientation.Vertical);
            outer.AddComponentParameter(7, "Gap", ControlSize.ExtraSmall);
            outer.AddComponentParameter(8, "ChildContent", (RenderFragment)(options =>
            {
                options.OpenComponent<SxCheckbox>(9);
                options.AddComponentParameter(10, "Label", "显示年龄");
                options.AddComponentParameter(11, "Checked", _showAgeDemo);
                // Writes the flag only. The callback's receiver is this page, so Blazor re-renders
                // it afterward, and the grid's if blocks then see the new value.
                options.AddComponentParameter(12, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { _showAgeDemo = value; }));
                options.CloseComponent();

                options.OpenComponent<SxCheckbox>(13);
                options.AddComponentParameter(14, "Label", "显示邮箱");
                options.AddComponentParameter(15, "Checked", _showEmailDemo);
                options.AddComponentParameter(16, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => { _showEmailDemo = value; }));
                options.CloseComponent();
            }));
            outer.CloseComponent();

            outer.OpenComponent<SxDataGrid<Models.DataGridPersonData>>(17);
            // A new five-item queryable is built on each render of this fragment.
            outer.AddComponentParameter(18, "Items", _items.Take(5).AsQueryable());
            outer.AddComponentParameter(19, "ChildContent", (RenderFragment)(grid =>
            {
                grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(20);
                grid.AddComponentParameter(21, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Name));
                grid.AddComponentParameter(22, "Title", "姓名");
                grid.CloseComponent();
                if (_showAgeDemo)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, int>>(23);
                    grid.AddComponentParameter(24, "Property", (Expression<Func<Models.DataGridPersonData, int>>)(p => p.Age));
                    grid.AddComponentParameter(25, "Title", "年龄");
                    grid.AddComponentParameter(26, "Width", "80px");
                    grid.CloseComponent();
                }
                if (_showEmailDemo)
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(27);
                    grid.AddComponentParameter(28, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Email));
                    grid.AddComponentParameter(29, "Title", "邮箱");
                    grid.CloseComponent();
                }
            }));
            outer.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Pairs a property name with a header title for the loop example. Property is matched as exact
    /// text in RenderLoopColumns.
    /// </summary>
    private class ColumnDef
    {
        public string Property { get; set; } = "";
        public string Title { get; set; } = "";
    }
    /// <summary>
    /// The loop renders columns in list order. An entry whose Property is not Name, Department or
    /// Status produces no column.
    /// </summary>
    private List<ColumnDef> _columnDefs = new()
    {
        new() { Property = "Name", Title = "姓名" },
        new() { Property = "Department", Title = "部门" },
        new() { Property = "Status", Title = "状态" }
    };

    /// <summary>
    /// Emits a fixed ID column, then one column per ColumnDef. Each name is mapped to a typed
    /// expression by explicit comparison, because the property name alone does not give an
    /// expression.
    /// </summary>
    private RenderFragment RenderLoopColumns => builder =>
    {
        builder.OpenComponent<SxDataGrid<Models.DataGridPersonData>>(0);
        builder.AddComponentParameter(1, "Items", _items.Take(5).AsQueryable());
        builder.AddComponentParameter(2, "ChildContent", (RenderFragment)(grid =>
        {
            grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, int>>(3);
            grid.AddComponentParameter(4, "Property", (Expression<Func<Models.DataGridPersonData, int>>)(p => p.Id));
            grid.AddComponentParameter(5, "Title", "ID");
            grid.AddComponentParameter(6, "Width", "60px");
            grid.CloseComponent();
            // Each branch reuses its own sequence numbers on every pass. Two entries with the same
            // Property would therefore emit frames with identical sequence numbers.
            foreach (var c in _columnDefs)
            {
                // Comparison is ordinal and case-sensitive, so "name" would match no branch.
                if (c.Property == "Name")
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(7);
                    grid.AddComponentParameter(8, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Name));
                    grid.AddComponentParameter(9, "Title", c.Title);
                    grid.CloseComponent();
                }
                else if (c.Property == "Department")
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(10);
                    grid.AddComponentParameter(11, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Department));
                    grid.AddComponentParameter(12, "Title", c.Title);
                    grid.CloseComponent();
                }
                else if (c.Property == "Status")
                {
                    grid.OpenComponent<SxPropertyColumn<Models.DataGridPersonData, string>>(13);
                    grid.AddComponentParameter(14, "Property", (Expression<Func<Models.DataGridPersonData, string>>)(p => p.Status));
                    grid.AddComponentParameter(15, "Title", c.Title);
                    grid.CloseComponent();
                }
            }
        }));
        builder.CloseComponent();
    };
    /// <summary>
    /// Source text shown in the conditional scenario group. Trim removes the leading and trailing
    /// whitespace of the raw string literal.
    /// </summary>
    private readonly string _conditionalColumnsCode = """
        <SxStack Orientation="StackOrientation.Horizontal" Gap="ControlSize.Small">
            <SxCheckbox @bind-Checked="showAge" Label="显示年龄" />
            <SxCheckbox @bind-Checked="showEmail" Label="显示邮箱" />
        </SxStack>

        <SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
            <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
            @if (showAge)
            {
                <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Age)" Title="年龄" />
            }
            @if (showEmail)
            {
                <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" />
            }
        </SxDataGrid>

        @code {
            private bool showAge = true;
            private bool showEmail = false;
        }
        """.Trim();

    /// <summary>
    /// Source text shown in the loop scenario group. It is only displayed, never compiled or run by
    /// this page.
    /// </summary>
    private readonly string _loopColumnsCode = """
        <SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
            @foreach (var col in columnDefinitions)
            {
                <SxPropertyColumn TGridItem="Person"
                                  TProp="string"
                                  Property="GetPropertyExpression(col.Property)"
                                  Title="@col.Title" />
            }
        </SxDataGrid>

        @code {
            private List<ColumnDef> columnDefinitions = new()
            {
                new() { Property = "Name", Title = "姓名" },
                new() { Property = "Department", Title = "部门" }
            };
        }
        """.Trim();

    // ─── Snippets ─────────────────────────────────────────────────────

    private void UpdateSnippets()
    {
        // Collects visible column names in the same fixed order RenderBlazor uses, so the previews
        // list columns as the grid shows them.
        var visibleCols = new List<string>();
        if (_showId) visibleCols.Add("Id");
        if (_showName) visibleCols.Add("Name");
        if (_showAge) visibleCols.Add("Age");
        if (_showEmail) visibleCols.Add("Email");
        if (_showDepartment) visibleCols.Add("Department");
        if (_showStatus) visibleCols.Add("Status");
        if (_showJoinDate) visibleCols.Add("JoinDate");

        // Uses $$ raw strings, so only double braces interpolate, and the single braces of the
        // Razor @if blocks stay literal. With the default flags, the comment line reads "Id, Name,
        // Age, Department".
        _currentCode = $$"""
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    @* 当前显示的列: {{string.Join(", ", visibleCols)}} *@
    @if (showId)
    {
        <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
    }
    @if (showName)
    {
        <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    }
    @* ... 其他列 *@
</SxDataGrid>
""";

        // This preview is the same text on every call. Only the code and config previews depend on
        // the flags.
        _htmlSnippet = $$"""
<!-- 动态列通过条件渲染实现 -->
<div class="sx-datagrid">
    <!-- 列数量根据条件动态变化 -->
</div>
""";

        // Each name is wrapped in quotes to form a JSON array. With the defaults this gives ["Id",
        // "Name", "Age", "Department"]. The total of 7 is a constant that matches the seven column
        // flags.
        _configSnippet = $$"""
{
  "visibleColumns": [{{string.Join(", ", visibleCols.Select(c => $"\"{c}\""))}}],
  "totalColumns": 7
}
""";

        // Queues a re-render so the playground receives the new preview strings, including on
        // calls made outside an event callback.
        StateHasChanged();
    }
}

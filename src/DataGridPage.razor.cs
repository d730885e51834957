/*
 * Renders the demo page for SxDataGrid by building the Blazor render tree by hand instead of from
 * Razor markup. A playground shows a live preview grid, code, HTML and settings panes, and an
 * inspector whose items are created in OnInitialized. When the viewer edits a property,
 * HandleUpdate changes the matching field and calls UpdateSnippets. UpdateSnippets rebuilds the
 * text panes and requests a render, and the preview grid then reads the new field values. A
 * showcase beside the preview holds a basic grid and a sortable grid, each paired with fixed razor
 * source text. All three grids read the same sample list.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BrinoRex.Workbench.Pages;

/// <summary>
/// The route attribute makes this class the page at /components/SxDataGrid, and BuildRenderTree
/// below supplies all of its markup.
/// </summary>
[Route("/components/SxDataGrid")]
public class DataGridPage : ComponentBase
{
    /// <summary>
    /// These two flags and the hover, row size and header fields further down are the live
    /// settings. HandleUpdate writes them, and both RenderBlazor and UpdateSnippets read them.
    /// </summary>
    private bool _virtualize = false;
    private bool _resizableColumns = false;

    // ================================================================
    // 实体模型：DataGrid 展示数据
    // ================================================================
    private class PersonData
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public int Age { get; set; }
        public string Email { get; set; } = "";
        public string Department { get; set; } = "";
        public string Status { get; set; } = "";
    }

    /// <summary>
    /// Sample rows shared by the preview grid and both showcase grids. Every render wraps this same
    /// list with AsQueryable for the grid's Items parameter.
    /// </summary>
    private readonly List<PersonData> _items = new()
    {
        new PersonData { Id = 1, Name = "Alice Johnson", Age = 28, Email = "alice@example.com", Department = "Engineering", Status = "Active" },
        new PersonData { Id = 2, Name = "Bob Smith", Age = 35, Email = "bob@example.com", Department = "Marketing", Status = "Active" },
        new PersonData { Id = 3, Name = "Charlie Brown", Age = 42, Email = "charlie@example.com", Department = "Sales", Status = "Inactive" },
        new PersonData { Id = 4, Name = "Diana Ross", Age = 31, Email = "diana@example.com", Department = "Engineering", Status = "Active" },
        new PersonData { Id = 5, Name = "Eve Wilson", Age = 26, Email = "eve@example.com", Department = "HR", Status = "Active" },
        new PersonData { Id = 6, Name = "Frank Miller", Age = 45, Email = "frank@example.com", Department = "Finance", Status = "Inactive" },
        new PersonData { Id = 7, Name = "Grace Lee", Age = 29, Email = "grace@example.com", Department = "Engineering", Status = "Active" },
        new PersonData { Id = 8, Name = "Henry Chen", Age = 38, Email = "henry@example.com", Department = "Marketing", Status = "Active" }
    };

    // ================================================================
    // 实时调音台绑定属性
    // ================================================================
    private bool _showHover = true;
    /// <summary>
    /// These defaults are also the inspector's starting values, because OnInitialized reads them
    /// when it builds the property items. They match the fallbacks HandleUpdate uses when an update
    /// carries a null value.
    /// </summary>
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;

    /// <summary>
    /// Filled once in OnInitialized and passed to the playground on every render. The Id of each
    /// item is the key that HandleUpdate switches on.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// These strings fill the playground's text panes. UpdateSnippets rewrites the HTML, config and
    /// code strings on each change, while _codeLang keeps "razor".
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    private string _codeLang = "razor";

    /// <summary>
    /// Sequence numbers are literal constants in increasing source order, so Blazor's diff can
    /// match frames between renders. Moving or renumbering a call shifts how later frames are
    /// matched.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "SxDataGrid 数据网格");
        builder.AddComponentParameter(2, "Description", "高性能数据网格组件，支持虚拟滚动、排序、分页、选择和列调整等功能。探索左侧子菜单了解各项功能的详细用法。");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(5, "Fill", true);
        // The explicit RenderFragment cast gives the lambda a delegate type, because AddAttribute
        // takes the value as an object.
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(sectionContent =>
        {
            sectionContent.OpenComponent<SxPageBox>(7);
            sectionContent.AddComponentParameter(8, "Fill", true);
            sectionContent.AddComponentParameter(9, "PaddingSize", ControlSize.None);
            sectionContent.AddComponentParameter(10, "EnableSafeArea", false);
            sectionContent.AddAttribute(11, "ChildContent", (RenderFragment)(boxContent =>
            {
                boxContent.OpenComponent<SxComponentPlayground>(12);
                boxContent.AddComponentParameter(13, "ComponentName", "SxDataGrid");
                // Each read of a fragment property creates a new delegate that captures this page.
                // The fragments therefore read the fields' current values whenever the playground
                // invokes them.
                boxContent.AddComponentParameter(14, "Showcase", RenderShowcase);
                boxContent.AddComponentParameter(15, "BlazorPreview", RenderBlazor);
                // These strings are handed over at render time, so the playground sees new text
                // only after UpdateSnippets changes them and the page renders again.
                boxContent.AddComponentParameter(16, "HtmlPreview", _htmlSnippet);
                boxContent.AddComponentParameter(17, "ConfigPreview", _configSnippet);
                boxContent.AddComponentParameter(18, "CurrentCode", _currentCode);
                boxContent.AddComponentParameter(19, "CodeLanguage", _codeLang);
                boxContent.AddComponentParameter(20, "InspectorGroups", _inspectorGroups);
                // Creating the callback with this as receiver routes the playground's property
                // edits into HandleUpdate on this page.
                boxContent.AddComponentParameter(21, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxContent.CloseComponent();
            }));
            sectionContent.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once before the first render, so the inspector items and the snippet strings exist
    /// before BuildRenderTree passes them on.
    /// </summary>
    protected override void OnInitialized()
    {
        // 1. 初始化检查器面板属性组
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new PropertyResultGroup
            {
                Title = "数据网格配置",
                Properties = new List<PropertyItem>
                {
                    new()
                    {
                        // Each Id string must equal a case label in HandleUpdate. Enum items list
                        // their choices with Enum.GetNames and hold the current member name from
                        // ToString, so the text sent back can be parsed with Enum.Parse.
                        Id = "showHover",
                        Label = "悬停高亮 (ShowHover)",
                        Type = PropertyType.Boolean,
                        Value = _showHover
                    },
                    new()
                    {
                        Id = "rowSize",
                        Label = "行高 (RowSize)",
                        Type = PropertyType.Enum,
                        Value = _rowSize.ToString(),
                        Options = System.Enum.GetNames(typeof(DataGridRowSize)).ToList()
                    },
                    new()
                    {
                        Id = "generateHeader",
                        Label = "表头模式 (GenerateHeader)",
                        Type = PropertyType.Enum,
                        Value = _generateHeader.ToString(),
                        Options = System.Enum.GetNames(typeof(GenerateHeaderOption)).ToList()
                    },
                    new()
                    {
                        Id = "virtualize",
                        Label = "虚拟滚动 (Virtualize)",
                        Type = PropertyType.Boolean,
                        Value = _virtualize
                    },
                    new()
                    {
                        Id = "resizableColumns",
                        Label = "可调列宽 (ResizableColumns)",
                        Type = PropertyType.Boolean,
                        Value = _resizableColumns
                    }
                }
            }

        };

        // 2. 底部生成配置文本 (Dynamic Sync)
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit: the Id selects the field, and the value is cast or parsed into
    /// that field's type. UpdateSnippets then rebuilds the panes and requests a render, so the
    /// preview grid receives the new setting.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "showHover":
                // A null value falls back to true, the initial state. A non-null value that is not
                // a bool makes the unboxing cast throw InvalidCastException.
                _showHover = (bool)(args.Value ?? true);
                break;
            case "rowSize":
                // For example, "Small" parses to DataGridRowSize.Small. A null value falls back to
                // "Small", and text that names no member makes Enum.Parse throw ArgumentException.
                _rowSize = System.Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small");
                break;
            case "generateHeader":
                // Follows the same rule as rowSize, with "Sticky" as the fallback for a null
                // value, matching the field's initial value.
                _generateHeader = System.Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky");
                break;
            case "virtualize":
                // Virtualize and resizable columns fall back to false, their initial state, when
                // the value is null.
                _virtualize = (bool)(args.Value ?? false);
                break;
            case "resizableColumns":
                _resizableColumns = (bool)(args.Value ?? false);
                break;
        }
        // Runs after every case, including an Id that matches no case, in which case no field
        // changes but the snippets are still rebuilt.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview: one grid inside a free-layout artboard, with its five settings
    /// taken from the fields as they are at render time.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Free);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboardContent =>
        {
            artboardContent.OpenElement(3, "div");
            artboardContent.AddAttribute(4, "class", "sx-datagrid-preview");

            artboardContent.OpenComponent<SxDataGrid<PersonData>>(5);
            artboardContent.AddComponentParameter(6, "Items", _items.AsQueryable());
            artboardContent.AddComponentParameter(7, "ShowHover", _showHover);
            artboardContent.AddComponentParameter(8, "RowSize", _rowSize);
            artboardContent.AddComponentParameter(9, "GenerateHeader", _generateHeader);
            artboardContent.AddComponentParameter(10, "Virtualize", _virtualize);
            artboardContent.AddComponentParameter(11, "ResizableColumns", _resizableColumns);
            // The columns are child content of the grid, declared in a fixed order: ID, name, age,
            // department, status.
            artboardContent.AddAttribute(12, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<PersonData, int>>(13);
                // The cast gives the lambda an expression-tree type. Without it the lambda would
                // have no target type when passed as an object, and the code would not compile.
                columns.AddComponentParameter(14, "Property", (Expression<Func<PersonData, int>>)(p => p.Id));
                columns.AddComponentParameter(15, "Title", "ID");
                columns.AddComponentParameter(16, "Width", "60px");
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<PersonData, string>>(17);
                columns.AddComponentParameter(18, "Property", (Expression<Func<PersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(19, "Title", "姓名");
                // Only the name and age columns set Sortable, so the other columns in the preview
                // get the grid's default.
                columns.AddComponentParameter(20, "Sortable", (bool?)true);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<PersonData, int>>(21);
                columns.AddComponentParameter(22, "Property", (Expression<Func<PersonData, int>>)(p => p.Age));
                columns.AddComponentParameter(23, "Title", "年龄");
                columns.AddComponentParameter(24, "Sortable", (bool?)true);
                columns.AddComponentParameter(25, "Width", "80px");
                // Age has a fixed width and is aligned to the end of its cell, while department
                // and name take their width from the grid.
                columns.AddComponentParameter(26, "Align", DataGridAlign.End);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<PersonData, string>>(27);
                columns.AddComponentParameter(28, "Property", (Expression<Func<PersonData, string>>)(p => p.Department));
                columns.AddComponentParameter(29, "Title", "部门");
                columns.CloseComponent();

                // The status column uses a template instead of a property expression, so each cell
                // is built from the PersonData row passed in as context.
                columns.OpenComponent<SxTemplateColumn<PersonData>>(30);
                columns.AddComponentParameter(31, "Title", "状态");
                columns.AddAttribute(32, "ChildContent", (RenderFragment<PersonData>)(context => cell =>
                {
                    cell.OpenComponent<SxTag>(33);
                    // Exact, case-sensitive match: Alice's "Active" gets a Filled tag, and
                    // Charlie's "Inactive" gets an Outline tag.
                    cell.AddComponentParameter(34, "Appearance", context.Status == "Active" ? TagAppearance.Filled : TagAppearance.Outline);
                    cell.AddAttribute(35, "ChildContent", (RenderFragment)(tagContent =>
                    {
                        tagContent.AddContent(36, context.Status);
                    }));
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            artboardContent.CloseComponent();

            artboardContent.CloseElement();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups vertically. Each group pairs a rendered grid (Effect) with razor
    /// source text (Code) describing the same columns, so changing one without the other makes them
    /// disagree.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(2, "Gap", ControlSize.Large);
        builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(stackContent =>
        {
            stackContent.OpenComponent<WorkbenchScenarioGroup>(5);
            stackContent.AddComponentParameter(6, "Title", "基础数据网格");
            stackContent.AddComponentParameter(7, "Effect", RenderBasicGrid);
            stackContent.AddComponentParameter(8, "Code", _basicGridCode);
            stackContent.AddComponentParameter(9, "Language", "razor");
            stackContent.CloseComponent();

            stackContent.OpenComponent<WorkbenchScenarioGroup>(10);
            stackContent.AddComponentParameter(11, "Title", "带排序的数据网格");
            stackContent.AddComponentParameter(12, "Effect", RenderSortableGrid);
            stackContent.AddComponentParameter(13, "Code", _sortableGridCode);
            stackContent.AddComponentParameter(14, "Language", "razor");
            stackContent.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Plain grid with ID, name and email columns. No column sets Sortable, and no settings fields
    /// are read here.
    /// </summary>
    private RenderFragment RenderBasicGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<PersonData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxPropertyColumn<PersonData, int>>(3);
            columns.AddComponentParameter(4, "Property", (Expression<Func<PersonData, int>>)(p => p.Id));
            columns.AddComponentParameter(5, "Title", "ID");
            columns.AddComponentParameter(6, "Width", "60px");
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<PersonData, string>>(7);
            columns.AddComponentParameter(8, "Property", (Expression<Func<PersonData, string>>)(p => p.Name));
            columns.AddComponentParameter(9, "Title", "姓名");
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<PersonData, string>>(10);
            columns.AddComponentParameter(11, "Property", (Expression<Func<PersonData, string>>)(p => p.Email));
            columns.AddComponentParameter(12, "Title", "邮箱");
            columns.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// All three columns are sortable. Age also sets IsDefaultSortColumn, marking it as the grid's
    /// default sort column.
    /// </summary>
    private RenderFragment RenderSortableGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<PersonData>>(0);
        builder.AddComponentParameter(1, "Items", _items.AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
        {
            columns.OpenComponent<SxPropertyColumn<PersonData, string>>(3);
            columns.AddComponentParameter(4, "Property", (Expression<Func<PersonData, string>>)(p => p.Name));
            columns.AddComponentParameter(5, "Title", "姓名");
            columns.AddComponentParameter(6, "Sortable", (bool?)true);
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<PersonData, int>>(7);
            columns.AddComponentParameter(8, "Property", (Expression<Func<PersonData, int>>)(p => p.Age));
            columns.AddComponentParameter(9, "Title", "年龄");
            columns.AddComponentParameter(10, "Sortable", (bool?)true);
            columns.AddComponentParameter(11, "IsDefaultSortColumn", true);
            columns.CloseComponent();

            columns.OpenComponent<SxPropertyColumn<PersonData, string>>(12);
            columns.AddComponentParameter(13, "Property", (Expression<Func<PersonData, string>>)(p => p.Department));
            columns.AddComponentParameter(14, "Title", "部门");
            columns.AddComponentParameter(15, "Sortable", (bool?)true);
            columns.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the code, HTML and config panes from the current fields. It is called from
    /// OnInitialized and after every inspector edit.
    /// </summary>
    private void UpdateSnippets()
    {
        // Interpolated values go through ToString, so booleans print as "True" or "False" and
        // enums print with their type name, for example RowSize="DataGridRowSize.Small".
        _currentCode = $"<SxDataGrid TGridItem=\"Person\"\n" +
                       $"            Items=\"people.AsQueryable()\"\n" +
                       $"            ShowHover=\"{_showHover}\"\n" +
                       $"            RowSize=\"DataGridRowSize.{_rowSize}\"\n" +
                       $"            GenerateHeader=\"GenerateHeaderOption.{_generateHeader}\"\n" +
                       $"            Virtualize=\"{_virtualize}\"\n" +
                       $"            ResizableColumns=\"{_resizableColumns}\">\n" +
                       $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"string\" Property=\"@(p => p.Name)\" Title=\"姓名\" Sortable=\"true\" />\n" +
                       $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"int\" Property=\"@(p => p.Age)\" Title=\"年龄\" />\n" +
                       $"</SxDataGrid>";

        // This text has no interpolated values, so every call produces the same string.
        _htmlSnippet = $"<!-- SxDataGrid renders as a CSS Grid table -->\n" +
                       $"<div class=\"sx-datagrid sx-datagrid--hover sx-datagrid--sticky-header sx-datagrid--row-small\">\n" +
                       $"    <div class=\"sx-datagrid-header\">\n" +
                       $"        <div class=\"sx-datagrid-row sx-datagrid-header-row\">\n" +
                       $"            <div class=\"sx-datagrid-cell sx-datagrid-header-cell\">Name</div>\n" +
                       $"            <div class=\"sx-datagrid-cell sx-datagrid-header-cell\">Age</div>\n" +
                       $"        </div>\n" +
                       $"    </div>\n" +
                       $"    <div class=\"sx-datagrid-body\">\n" +
                       $"        <div class=\"sx-datagrid-row sx-datagrid-data-row\">\n" +
                       $"            <div class=\"sx-datagrid-cell sx-datagrid-data-cell\">Alice</div>\n" +
                       $"            <div class=\"sx-datagrid-cell sx-datagrid-data-cell\">28</div>\n" +
                       $"        </div>\n" +
                       $"    </div>\n" +
                       $"</div>";

        // Doubled braces become literal { and }. bool.ToString gives "True", which ToLower turns
        // into the JSON literal true, so a line reads "showHover": true. Enum values are quoted,
        // as in "rowSize": "Small".
        _configSnippet = $"{{\n" +
                         $"  \"showHover\": {_showHover.ToString().ToLower()},\n" +
                         $"  \"rowSize\": \"{_rowSize}\",\n" +
                         $"  \"generateHeader\": \"{_generateHeader}\",\n" +
                         $"  \"virtualize\": {_virtualize.ToString().ToLower()},\n" +
                         $"  \"resizableColumns\": {_resizableColumns.ToString().ToLower()}\n" +
                         $"}}";

        // Queues a render so the playground receives the new strings. When called from
        // OnInitialized, the first render follows in any case.
        StateHasChanged();
    }

    /// <summary>
    /// Verbatim string, where "" stands for one quote. Trim removes the newline after @", so the
    /// shown code starts at &lt;SxDataGrid.
    /// </summary>
    private readonly string _basicGridCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Width=""60px"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
</SxDataGrid>".Trim();

    private readonly string _sortableGridCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" Sortable=""true"" IsDefaultSortColumn=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" Sortable=""true"" />
</SxDataGrid>".Trim();
}

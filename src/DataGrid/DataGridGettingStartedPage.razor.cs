/*
 * Renders a documentation page for the SxDataGrid component, building its whole render tree by
 * hand in C# instead of from markup. A playground component receives a live grid, a showcase of
 * two fixed scenarios, the current markup snippet and a set of inspector property groups. When the
 * inspector reports an edit, HandleUpdate writes the value into one private field, and
 * UpdateSnippets rebuilds the snippet and asks for a re-render. On that render the live grid reads
 * the same fields, so the preview and the printed code change together. OnInitialized must run
 * first to seed the inspector and the first snippet.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// The route attribute makes the page reachable at this path; because there is no markup file,
/// BuildRenderTree below is the only source of output.
/// </summary>
[Route("/components/SxDataGrid/GettingStarted")]
public class DataGridGettingStartedPage : ComponentBase
{
    /// <summary>
    /// Generated once per page instance, so every render and both scenarios show the same 20 rows
    /// until the page is rebuilt.
    /// </summary>
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(count: 20);

    /// <summary>
    /// These option fields are the single state shared by the inspector seed values, the live grid
    /// parameters and the generated snippet.
    /// </summary>
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Medium;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;

    /// <summary>
    /// An empty string means unset: RenderBlazor turns it into null before handing it to the grid.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Filled in OnInitialized and passed by reference to the playground on every render.
    /// </summary>
    private List<PropertyResultGroup> _inspectorGroups = [];

    /// <summary>
    /// Holds the markup that matches the live grid; it only changes inside UpdateSnippets.
    /// </summary>
    private string _currentCode = "";

    /// <summary>
    /// In a verbatim string a doubled quote is one quote character, and Trim drops the leading line
    /// break that the opening @" line leaves in.
    /// </summary>
    private readonly string _minimalCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Static text for the second scenario; it must be kept in step with RenderMoreColumnsGrid by
    /// hand, since nothing links the two.
    /// </summary>
    private readonly string _moreColumnsCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Id)"" Title=""ID"" Width=""60px"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" Width=""80px"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// These start at their type defaults: false, and the zero value of DataGridResizeType.
    /// </summary>
    private bool _striped;
    private bool _resizableColumns;
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows;
    private bool _showColumnOptions = false;

    /// <summary>
    /// Sequence numbers are fixed literals, unique across the class, so the renderer can match
    /// frames between renders; renumbering or reusing them makes the diff rebuild or mismatch
    /// components.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "Getting Started 快速上手");
        builder.AddComponentParameter(2, "Description", "学习如何快速集成 SxDataGrid 组件，展示基础数据列表");
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(8);
            sectionBuilder.AddComponentParameter(9, "Fill", true);
            sectionBuilder.AddComponentParameter(10, "PaddingSize", ControlSize.None);
            sectionBuilder.AddComponentParameter(11, "EnableSafeArea", false);
            sectionBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(13);
                boxBuilder.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are properties, so each access yields a new
                // delegate that reads the fields only when the playground actually renders it.
                boxBuilder.AddComponentParameter(15, "Showcase", RenderShowcase);
                boxBuilder.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                // The string is passed by value at render time, so a new snippet reaches the
                // playground only after another render, which is why UpdateSnippets ends with
                // StateHasChanged.
                boxBuilder.AddComponentParameter(17, "CurrentCode", _currentCode);
                boxBuilder.AddComponentParameter(18, "CodeLanguage", "razor");
                boxBuilder.AddComponentParameter(19, "InspectorGroups", _inspectorGroups);
                // The callback is bound to this component, so an inspector edit runs HandleUpdate
                // on this instance.
                boxBuilder.AddComponentParameter(20, "OnPropertyUpdate", EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Each item's Id is the key HandleUpdate switches on; its Value is taken from the matching
    /// field at this moment.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups =
        [
            new PropertyResultGroup
            {
                Title = "通用配置",
                Properties =
                [
                    new PropertyItem { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = PropertyType.Toggle, Value = _showHover },
                    new PropertyItem { Id = "striped", Label = "斑马纹 (Striped)", Type = PropertyType.Toggle, Value = _striped },
                    new PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = PropertyType.Choice, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = PropertyType.Choice, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = PropertyType.Toggle, Value = _resizableColumns },
                    new PropertyItem { Id = "resizeType", Label = "调整类型 (ResizeType)", Type = PropertyType.Choice, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = PropertyType.Toggle, Value = _resizeOnAllRows },
                    new PropertyItem { Id = "showColumnOptions", Label = "显示列菜单 (ShowColumnOptions)", Type = PropertyType.Toggle, Value = _showColumnOptions },
                ]
            },
            new PropertyResultGroup
            {
                Title = "基础属性 (继承)",
                Properties =
                [
                    new PropertyItem { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new PropertyItem { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new PropertyItem { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new PropertyItem { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title }
                ]
            }
        ];
        // Without this call the first render would show an empty code panel, because _currentCode
        // starts empty.
        UpdateSnippets();
    }

    /// <summary>
    /// Maps one inspector edit onto its backing field by Id; Ids not listed here leave every field
    /// as it was.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            // The value must be a boxed bool or null; null falls back to a fixed literal, not to
            // the field's current value.
            case "showHover": _showHover = (bool)(args.Value ?? true); break;
            case "striped": _striped = (bool)(args.Value ?? false); break;
            // The string must match an enum member name exactly; for example "Large" parses only
            // if DataGridRowSize declares Large.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
            case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
            // Text fields keep an empty string for null, which RenderBlazor later turns into null.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // This runs after every case, including an unknown Id, so the snippet and a render request
        // always follow an edit.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the live preview: the grid inside a stretched artboard, with every option field
    /// passed as a parameter on each render.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(21);
        builder.AddComponentParameter(22, "ContentMode", ArtboardContentMode.Stretch);
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(artboardBuilder =>
        {
            artboardBuilder.OpenComponent<SxDataGrid<DataGridPersonData>>(24);
            // AsQueryable wraps the same list each time, so the grid sees all 20 rows without a
            // copy of the data.
            artboardBuilder.AddComponentParameter(25, "Items", _items.AsQueryable());
            artboardBuilder.AddComponentParameter(26, "ShowHover", _showHover);
            artboardBuilder.AddComponentParameter(27, "Striped", _striped);
            artboardBuilder.AddComponentParameter(28, "RowSize", _rowSize);
            artboardBuilder.AddComponentParameter(29, "GenerateHeader", _generateHeader);
            artboardBuilder.AddComponentParameter(30, "ResizableColumns", _resizableColumns);
            artboardBuilder.AddComponentParameter(31, "ResizeType", _resizeType);
            artboardBuilder.AddComponentParameter(32, "ResizeOnAllRows", _resizeOnAllRows);
            artboardBuilder.AddComponentParameter(33, "ShowColumnOptions", _showColumnOptions);
            // An empty text is sent as null rather than as an empty string, so the grid gets no
            // value for that attribute.
            artboardBuilder.AddComponentParameter(34, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboardBuilder.AddComponentParameter(35, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboardBuilder.AddComponentParameter(36, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboardBuilder.AddComponentParameter(37, "Title", string.IsNullOrEmpty(_title) ? null : _title);
            artboardBuilder.AddAttribute(38, "ChildContent", (RenderFragment)(gridBuilder =>
            {
                // The column types must match the property types in the expressions, for example
                // int for Id and string for Name, or the parameter casts will not compile.
                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(39);
                gridBuilder.AddComponentParameter(40, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                gridBuilder.AddComponentParameter(41, "Title", "ID");
                gridBuilder.AddComponentParameter(42, "Width", "60px");
                gridBuilder.CloseComponent();
                // Whitespace markup only mirrors what markup would emit between the columns; it
                // has no effect on the grid.
                gridBuilder.AddMarkupContent(43, "\n                ");
                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(44);
                gridBuilder.AddComponentParameter(45, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                gridBuilder.AddComponentParameter(46, "Title", "姓名");
                gridBuilder.CloseComponent();
                gridBuilder.AddMarkupContent(47, "\n                ");
                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(48);
                gridBuilder.AddComponentParameter(49, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                gridBuilder.AddComponentParameter(50, "Title", "邮箱");
                gridBuilder.CloseComponent();
                gridBuilder.AddMarkupContent(51, "\n                ");
                gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(52);
                gridBuilder.AddComponentParameter(53, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                gridBuilder.AddComponentParameter(54, "Title", "部门");
                gridBuilder.CloseComponent();
            }));
            artboardBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Stacks two scenario groups vertically, each pairing a rendered effect with its static code
    /// string.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(55);
        builder.AddComponentParameter(56, "Orientation", StackOrientation.Vertical);
        builder.AddComponentParameter(57, "Gap", ControlSize.S);
        builder.AddComponentParameter(58, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(59, "ChildContent", (RenderFragment)(stackBuilder =>
        {
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(60);
            stackBuilder.AddComponentParameter(61, "Title", "最简用法");
            // The effect is passed as a fragment, so the scenario group decides when to render it.
            stackBuilder.AddComponentParameter(62, "Effect", RenderMinimalGrid);
            stackBuilder.AddComponentParameter(63, "Code", _minimalCode);
            stackBuilder.AddComponentParameter(64, "Language", "razor");
            stackBuilder.CloseComponent();
            stackBuilder.AddMarkupContent(65, "\n            ");
            stackBuilder.OpenComponent<WorkbenchScenarioGroup>(66);
            stackBuilder.AddComponentParameter(67, "Title", "添加更多列");
            stackBuilder.AddComponentParameter(68, "Effect", RenderMoreColumnsGrid);
            stackBuilder.AddComponentParameter(69, "Code", _moreColumnsCode);
            stackBuilder.AddComponentParameter(70, "Language", "razor");
            stackBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderMinimalGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(71);
        // Take(5) shows only the first five generated people, which keeps the sample small;
        // RenderMoreColumnsGrid uses the same subset.
        builder.AddComponentParameter(72, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(73, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(74);
            gridBuilder.AddComponentParameter(75, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            gridBuilder.AddComponentParameter(76, "Title", "ID");
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(77, "\n            ");
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(78);
            gridBuilder.AddComponentParameter(79, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            gridBuilder.AddComponentParameter(80, "Title", "姓名");
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    private RenderFragment RenderMoreColumnsGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(81);
        builder.AddComponentParameter(82, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(83, "ChildContent", (RenderFragment)(gridBuilder =>
        {
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(84);
            gridBuilder.AddComponentParameter(85, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            gridBuilder.AddComponentParameter(86, "Title", "ID");
            gridBuilder.AddComponentParameter(87, "Width", "60px");
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(88, "\n            ");
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(89);
            gridBuilder.AddComponentParameter(90, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            gridBuilder.AddComponentParameter(91, "Title", "姓名");
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(92, "\n            ");
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(93);
            gridBuilder.AddComponentParameter(94, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
            gridBuilder.AddComponentParameter(95, "Title", "年龄");
            gridBuilder.AddComponentParameter(96, "Width", "80px");
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(97, "\n            ");
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(98);
            gridBuilder.AddComponentParameter(99, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            gridBuilder.AddComponentParameter(100, "Title", "邮箱");
            gridBuilder.CloseComponent();
            gridBuilder.AddMarkupContent(101, "\n            ");
            gridBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(102);
            gridBuilder.AddComponentParameter(103, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            gridBuilder.AddComponentParameter(104, "Title", "部门");
            gridBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the markup snippet from the current fields and requests a render so the playground
    /// shows it.
    /// </summary>
    private void UpdateSnippets()
    {
        _currentCode =
            $"<SxDataGrid TGridItem=\"Person\"\n" +
            $"            Items=\"people.AsQueryable()\"\n" +
            $"            ShowHover=\"{_showHover.ToString().ToLower()}\"\n" +
            $"            Striped=\"{_striped.ToString().ToLower()}\"\n" +
            $"            RowSize=\"DataGridRowSize.{_rowSize}\"\n" +
            $"            GenerateHeader=\"GenerateHeaderOption.{_generateHeader}\"\n" +
            $"            ResizableColumns=\"{_resizableColumns.ToString().ToLower()}\"\n" +
            $"            ResizeType=\"DataGridResizeType.{_resizeType}\"\n" +
            $"            ResizeOnAllRows=\"{_resizeOnAllRows.ToString().ToLower()}\"\n" +
            $"            ShowColumnOptions=\"{_showColumnOptions.ToString().ToLower()}\"" +
            (string.IsNullOrEmpty(_id) ? "" : $"\n            Id=\"{_id}\"") +
            (string.IsNullOrEmpty(_class) ? "" : $"\n            Class=\"{_class}\"") +
            (string.IsNullOrEmpty(_style) ? "" : $"\n            Style=\"{_style}\"") +
            (string.IsNullOrEmpty(_title) ? "" : $"\n            Title=\"{_title}\"") +
            ">\n" +
            $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"int\" Property=\"@(p => p.Id)\" Title=\"ID\" Width=\"60px\" />\n" +
            $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"string\" Property=\"@(p => p.Name)\" Title=\"姓名\" />\n" +
            $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"string\" Property=\"@(p => p.Email)\" Title=\"邮箱\" />\n" +
            $"    <SxPropertyColumn TGridItem=\"Person\" TProp=\"string\" Property=\"@(p => p.Department)\" Title=\"部门\" />\n" +
            $"</SxDataGrid>";
        // Calling this from OnInitialized or from an event handler only queues a render, so it is
        // allowed at both call sites.
        StateHasChanged();
    }
}

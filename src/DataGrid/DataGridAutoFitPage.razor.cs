/*
 * Renders a documentation page for a data grid with two areas, both handed to a playground
 * component. One is a live grid driven by private fields that a property inspector edits. The
 * other is a stack of four fixed examples, each pairing a small grid with its sample markup.
 * OnInitialized builds the inspector groups from the field defaults and then produces the markup
 * snippet. Each inspector edit arrives in HandleUpdate, which writes one field and regenerates the
 * snippet. BuildRenderTree and the preview fragment read those fields on every render, so a change
 * shows only after a re-render is requested.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using static BrinoRex.Blazor.Components.SxPropertyInspector;
using BrinoRex.Workbench.Models;

namespace BrinoRex.Workbench.Pages.DataGrid;

/// <summary>
/// The router finds this page through this attribute, because the class derives from ComponentBase;
/// its render tree is written by hand in BuildRenderTree.
/// </summary>
[Route("/components/SxDataGrid/AutoFit")]
public class DataGridAutoFitPage : ComponentBase
{
    // Real-time preview state
    private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(15);
    /// <summary>
    /// Five space-separated tracks, one per preview column, in the order ID, name, email,
    /// department, status. Applied as a CSS grid-template-columns value in a 1000px grid, 60px and
    /// 120px stay fixed and minmax grows to its 200px cap before the fr tracks share the rest. That
    /// leaves 1000 − 380 = 620px, or 310px for each 1fr track. HandleUpdate restores this same
    /// string when it receives a null value.
    /// </summary>
    private string _gridTemplateColumns = "60px 1fr 1fr minmax(100px, 200px) 120px";
    /// <summary>
    /// Defaults for the live preview. HandleUpdate falls back to these same values when an update
    /// carries null, and OnInitialized copies them into the inspector items so the panel starts out
    /// matching the preview.
    /// </summary>
    private bool _showHover = true;
    private bool _striped = false;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;

    // Grid General Fields
    private string _id = "";
    /// <summary>
    /// Blank means unset: for each of these four fields the preview passes null instead of an empty
    /// string, so they reach the grid only once the user types something.
    /// </summary>
    private string _class = "";
    private string _style = "";
    private string _title = "";

    // Sandbox Properties
    private List<PropertyResultGroup> _inspectorGroups = new();
    /// <summary>
    /// Holds the markup shown in the code panel. It stays empty until OnInitialized calls
    /// UpdateSnippets, and only the grid template is ever interpolated into it.
    /// </summary>
    private string _currentCode = "";

    // Showcase Code Constants
    private readonly string _fixedWidthCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" Width="60px" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" Width="150px" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" Width="200px" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Status)" Title="状态" Width="100px" />
</SxDataGrid>
""".Trim();

    /// <summary>
    /// Sample markup for the flexible-width example. The raw literal's closing quotes sit at column
    /// zero, so lines keep their written indentation, and Trim only strips outer whitespace. Within
    /// this class these strings are only passed as Code, and the live example beside each is built
    /// separately in its own fragment, so both must be edited together to stay matching.
    /// </summary>
    private readonly string _flexWidthCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" Width="60px" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />  <!-- default: 1fr -->
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" Width="2fr" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Status)" Title="状态" Width="100px" />
</SxDataGrid>
""".Trim();

    /// <summary>
    /// Markup for the minmax example. RenderMinMaxGrid uses the same three minmax widths and the
    /// same ID width, so a change here needs the same change there.
    /// </summary>
    private readonly string _minmaxCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" Width="60px" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" Width="minmax(100px, 200px)" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" Width="minmax(150px, 1fr)" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" Width="minmax(80px, 150px)" />
</SxDataGrid>
""".Trim();

    /// <summary>
    /// repeat(3, 1fr) expands to three equal tracks, so together with 50px and 100px the template
    /// has five tracks for the five listed columns, none of which sets Width.
    /// RenderCustomTemplateGrid mirrors this markup.
    /// </summary>
    private readonly string _customTemplateCode = """
<!-- Override the entire grid template -->
<SxDataGrid TGridItem="Person"
            Items="people.AsQueryable()"
            GridTemplateColumns="50px repeat(3, 1fr) 100px">
    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Status)" Title="状态" />
</SxDataGrid>
""".Trim();

    /// <summary>
    /// Builds the page frame by hand: a header, then a section holding a page box that holds the
    /// playground. Nested content is passed as RenderFragment lambdas, each with its own builder
    /// and sequence numbers starting at zero, since sequence numbers only need to rise within one
    /// builder.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        // nameof ties each parameter name to the component property at compile time, so renaming
        // that property breaks the build instead of failing when parameters are set at runtime.
        builder.AddComponentParameter(1, nameof(SxPageHeader.Title), "Auto Fit 自动适配");
        builder.AddComponentParameter(2, nameof(SxPageHeader.Description), "列宽自动适配与 CSS Grid 模板配置");
        builder.CloseComponent();

        builder.OpenComponent<SxSection>(3);
        builder.AddComponentParameter(4, nameof(SxSection.GutterSize), ControlSize.None);
        builder.AddComponentParameter(5, nameof(SxSection.Fill), true);
        builder.AddAttribute(6, nameof(SxSection.ChildContent), (RenderFragment)(sectionBuilder =>
        {
            sectionBuilder.OpenComponent<SxPageBox>(0);
            sectionBuilder.AddComponentParameter(1, nameof(SxPageBox.Fill), true);
            sectionBuilder.AddComponentParameter(2, nameof(SxPageBox.PaddingSize), ControlSize.None);
            sectionBuilder.AddComponentParameter(3, nameof(SxPageBox.EnableSafeArea), false);
            sectionBuilder.AddAttribute(4, nameof(SxPageBox.ChildContent), (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<SxComponentPlayground>(0);
                boxBuilder.AddComponentParameter(1, nameof(SxComponentPlayground.ComponentName), "SxDataGrid");
                // RenderShowcase and RenderBlazor are expression-bodied properties. Each access
                // returns a new lambda that reads the current fields when the playground invokes
                // it, not when this line runs.
                boxBuilder.AddComponentParameter(2, nameof(SxComponentPlayground.Showcase), RenderShowcase);
                boxBuilder.AddComponentParameter(3, nameof(SxComponentPlayground.BlazorPreview), RenderBlazor);
                // _currentCode is read on every render, so the code panel changes only after
                // UpdateSnippets rewrites the field and a render follows.
                boxBuilder.AddComponentParameter(4, nameof(SxComponentPlayground.CurrentCode), _currentCode);
                boxBuilder.AddComponentParameter(5, nameof(SxComponentPlayground.CodeLanguage), "razor");
                boxBuilder.AddComponentParameter(6, nameof(SxComponentPlayground.InspectorGroups), _inspectorGroups);
                // Creating the callback with this as receiver makes Blazor call StateHasChanged on
                // this page after HandleUpdate returns, so the preview re-renders with the new
                // field values.
                boxBuilder.AddComponentParameter(7, nameof(SxComponentPlayground.OnPropertyUpdate), EventCallback.Factory.Create<PropertyUpdateArgs>(this, HandleUpdate));
                boxBuilder.CloseComponent();
            }));
            sectionBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds three inspector groups: the grid template, the general grid switches and the
    /// inherited base attributes. Each item's Id is the key HandleUpdate switches on, and each
    /// Value is copied once from the matching field here; later edits change the fields, not these
    /// items.
    /// </summary>
    protected override void OnInitialized()
    {
        _inspectorGroups = new List<PropertyResultGroup>
        {
            new()
            {
                Title = "Grid Template",
                Properties = new List<PropertyItem>
                {
                    new()
                    {
                        // This id must match a case label in HandleUpdate. The switch has no
                        // default branch, so an id without a matching case changes nothing, though
                        // the snippet is still regenerated.
                        Id = "gridTemplateColumns",
                        Label = "GridTemplateColumns",
                        Type = PropertyType.Text,
                        Value = _gridTemplateColumns,
                        Hint = "CSS grid-template-columns value"
                    }
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<PropertyItem>
                {
                    new()
                    {
                        // Boolean items hand back a value that HandleUpdate casts to bool. The
                        // select items below list Enum.GetNames, so any chosen option is a name
                        // that Enum.Parse accepts exactly, case included.
                        Id = "showHover",
                        Label = "悬停高亮 (ShowHover)",
                        Type = PropertyType.Boolean,
                        Value = _showHover
                    },
                    new()
                    {
                        Id = "striped",
                        Label = "隔行变色 (Striped)",
                        Type = PropertyType.Boolean,
                        Value = _striped
                    },
                    new()
                    {
                        Id = "rowSize",
                        Label = "行高 (RowSize)",
                        Type = PropertyType.Select,
                        Value = _rowSize.ToString(),
                        Options = Enum.GetNames<DataGridRowSize>().ToList()
                    },
                    new()
                    {
                        Id = "generateHeader",
                        Label = "表头模式 (GenerateHeader)",
                        Type = PropertyType.Select,
                        Value = _generateHeader.ToString(),
                        Options = Enum.GetNames<GenerateHeaderOption>().ToList()
                    },
                    new()
                    {
                        Id = "resizableColumns",
                        Label = "可调整列宽 (ResizableColumns)",
                        Type = PropertyType.Boolean,
                        Value = _resizableColumns
                    },
                    new()
                    {
                        Id = "resizeType",
                        Label = "列宽调整模式 (ResizeType)",
                        Type = PropertyType.Select,
                        Value = _resizeType.ToString(),
                        Options = Enum.GetNames<DataGridResizeType>().ToList()
                    },
                    new()
                    {
                        Id = "resizeOnAllRows",
                        Label = "所有行显示调整手柄 (ResizeOnAllRows)",
                        Type = PropertyType.Boolean,
                        Value = _resizeOnAllRows
                    },
                    new()
                    {
                        Id = "showColumnOptions",
                        Label = "列操作菜单 (ShowColumnOptions)",
                        Type = PropertyType.Boolean,
                        Value = _showColumnOptions
                    }
                }
            },
            new()
            {
                Title = "基础属性 (继承)",
                Properties = new List<PropertyItem>
                {
                    new() { Id = "id", Label = "Id", Type = PropertyType.Text, Value = _id },
                    new() { Id = "class", Label = "Class", Type = PropertyType.Text, Value = _class },
                    new() { Id = "style", Label = "Style", Type = PropertyType.Text, Value = _style },
                    new() { Id = "title", Label = "Title", Type = PropertyType.Text, Value = _title }
                }
            }
        };

        // Generates the snippet before the first render so the code panel has content when the
        // page first appears.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies one inspector edit: the Id picks the field, the Value is converted to that field's
    /// type, and a null Value falls back to the field's starting default. UpdateSnippets then runs
    /// for every edit, matched or not.
    /// </summary>
    private void HandleUpdate(PropertyUpdateArgs args)
    {
        switch (args.Id)
        {
            case "gridTemplateColumns":
                // Only null restores the default template. An empty string passes through ToString
                // unchanged and becomes both the grid's template and the snippet's attribute
                // value.
                _gridTemplateColumns = args.Value?.ToString() ?? "60px 1fr 1fr minmax(100px, 200px) 120px";
                break;
            case "showHover":
                // Null maps to true here, matching this field's starting value, while the other
                // switches map null to false.
                _showHover = (bool)(args.Value ?? true);
                break;
            case "striped":
                // Null is first replaced by a boxed false, then unboxed to bool? and compared with
                // true. For example, null gives false, and a boxed true gives true.
                _striped = (bool?)(args.Value ?? false) == true;
                break;
            case "rowSize":
                // Enum.Parse is case-sensitive by default and throws on a name outside the enum,
                // so the fallback "Small" must remain a member name of DataGridRowSize.
                _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small");
                break;
            case "generateHeader":
                _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky");
                break;
            case "resizableColumns":
                _resizableColumns = (bool?)(args.Value ?? false) == true;
                break;
            case "resizeType":
                // As with row size, the fallback "Discrete" must stay a member name of
                // DataGridResizeType, or a null value would throw here.
                _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete");
                break;
            case "resizeOnAllRows":
                _resizeOnAllRows = (bool?)(args.Value ?? false) == true;
                break;
            case "showColumnOptions":
                _showColumnOptions = (bool?)(args.Value ?? false) == true;
                break;
            case "id":
                // A null text value becomes an empty string, which the preview later turns back
                // into null before passing it to the grid.
                _id = args.Value?.ToString() ?? "";
                break;
            case "class":
                _class = args.Value?.ToString() ?? "";
                break;
            case "style":
                _style = args.Value?.ToString() ?? "";
                break;
            case "title":
                _title = args.Value?.ToString() ?? "";
                break;
        }

        // Runs even when no case matched. The snippet depends only on the template, so for every
        // other id it rebuilds the same text.
        UpdateSnippets();
    }

    /// <summary>
    /// Live preview: one grid over all fifteen generated rows, with every inspector-controlled
    /// field applied. The fragment reads the fields when it runs rather than when it is created, so
    /// each render shows the latest values.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddComponentParameter(1, nameof(SxArtboard.ContentMode), ArtboardContentMode.Fill);
        builder.AddAttribute(2, nameof(SxArtboard.ChildContent), (RenderFragment)(childBuilder =>
        {
            childBuilder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            childBuilder.AddComponentParameter(1, nameof(SxDataGrid<DataGridPersonData>.Items), _items.AsQueryable());
            // The five columns below set no Width, so in this preview the template alone decides
            // column widths; see the worked numbers on the template field.
            childBuilder.AddComponentParameter(2, nameof(SxDataGrid<DataGridPersonData>.GridTemplateColumns), _gridTemplateColumns);
            childBuilder.AddComponentParameter(3, nameof(SxDataGrid<DataGridPersonData>.ShowHover), _showHover);
            childBuilder.AddComponentParameter(4, nameof(SxDataGrid<DataGridPersonData>.Striped), _striped);
            childBuilder.AddComponentParameter(5, nameof(SxDataGrid<DataGridPersonData>.RowSize), _rowSize);
            childBuilder.AddComponentParameter(6, nameof(SxDataGrid<DataGridPersonData>.GenerateHeader), _generateHeader);
            childBuilder.AddComponentParameter(7, nameof(SxDataGrid<DataGridPersonData>.ResizableColumns), _resizableColumns);
            childBuilder.AddComponentParameter(8, nameof(SxDataGrid<DataGridPersonData>.ResizeType), _resizeType);
            childBuilder.AddComponentParameter(9, nameof(SxDataGrid<DataGridPersonData>.ResizeOnAllRows), _resizeOnAllRows);
            childBuilder.AddComponentParameter(10, nameof(SxDataGrid<DataGridPersonData>.ShowColumnOptions), _showColumnOptions);

            // Apply Optional Attributes
            childBuilder.AddComponentParameter(11, nameof(SxDataGrid<DataGridPersonData>.Id), string.IsNullOrEmpty(_id) ? null : _id);
            // As with Id just above, a blank Class, Style or Title is sent as null rather than an
            // empty string, so a cleared box and an untouched box reach the grid the same way.
            childBuilder.AddComponentParameter(12, nameof(SxDataGrid<DataGridPersonData>.Class), string.IsNullOrEmpty(_class) ? null : _class);
            childBuilder.AddComponentParameter(13, nameof(SxDataGrid<DataGridPersonData>.Style), string.IsNullOrEmpty(_style) ? null : _style);
            childBuilder.AddComponentParameter(14, nameof(SxDataGrid<DataGridPersonData>.Title), string.IsNullOrEmpty(_title) ? null : _title);

            // Sequence 20 leaves a gap after 14; Blazor only requires sequence numbers to increase
            // within this builder, not to be consecutive.
            childBuilder.AddAttribute(20, nameof(SxDataGrid<DataGridPersonData>.ChildContent), (RenderFragment)(columnBuilder =>
            {
                // Column order Id, Name, Email, Department, Status matches the order of the
                // template's five tracks. When the template is applied as CSS grid tracks and
                // lists a different number of tracks, CSS grid either leaves tracks empty or
                // places extra cells in implicit tracks.
                columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
                // AddComponentParameter takes object, so the lambda needs an explicit target type.
                // Casting to Expression<Func<...>> makes the compiler build an expression tree
                // instead of a delegate, and the int type argument must match the property's type.
                columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, int>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, int>.Title), "ID");
                columnBuilder.CloseComponent();

                columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "姓名");
                columnBuilder.CloseComponent();

                columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
                columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "邮箱");
                columnBuilder.CloseComponent();

                columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "部门");
                columnBuilder.CloseComponent();

                columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Status));
                columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "状态");
                columnBuilder.CloseComponent();
            }));

            childBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Builds the showcase: a vertical stack with large gaps whose children stretch to full width,
    /// holding four scenario groups. Each group gets a title, a live grid fragment as Effect and
    /// the matching constant snippet as Code, so every example shows its result next to its markup.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddComponentParameter(1, nameof(SxStack.Orientation), StackOrientation.Vertical);
        builder.AddComponentParameter(2, nameof(SxStack.Gap), ControlSize.Large);
        builder.AddComponentParameter(3, nameof(SxStack.HorizontalAlignment), HorizontalAlignment.Stretch);
        builder.AddAttribute(4, nameof(SxStack.ChildContent), (RenderFragment)(innerContent =>
        {
            innerContent.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            innerContent.AddComponentParameter(1, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "固定宽度列 (Fixed Width)");
            // Passes the fragment property itself. The grid is built when the scenario group
            // renders that fragment, not when this line runs.
            innerContent.AddComponentParameter(2, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Effect), RenderFixedWidthGrid);
            innerContent.AddComponentParameter(3, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _fixedWidthCode);
            innerContent.AddComponentParameter(4, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            innerContent.CloseComponent();

            innerContent.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            innerContent.AddComponentParameter(1, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "弹性宽度列 (Flexible Width)");
            innerContent.AddComponentParameter(2, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Effect), RenderFlexWidthGrid);
            innerContent.AddComponentParameter(3, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _flexWidthCode);
            innerContent.AddComponentParameter(4, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            innerContent.CloseComponent();

            innerContent.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            innerContent.AddComponentParameter(1, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "使用 minmax() 约束");
            innerContent.AddComponentParameter(2, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Effect), RenderMinMaxGrid);
            innerContent.AddComponentParameter(3, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _minmaxCode);
            innerContent.AddComponentParameter(4, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            innerContent.CloseComponent();

            innerContent.OpenComponent<BrinoRex.Workbench.Components.WorkbenchScenarioGroup>(0);
            innerContent.AddComponentParameter(1, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Title), "自定义 GridTemplateColumns");
            innerContent.AddComponentParameter(2, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Effect), RenderCustomTemplateGrid);
            innerContent.AddComponentParameter(3, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Code), _customTemplateCode);
            innerContent.AddComponentParameter(4, nameof(BrinoRex.Workbench.Components.WorkbenchScenarioGroup.Language), "razor");
            innerContent.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Fixed example: four pixel-width columns totalling 60 + 150 + 200 + 100 = 510px. As fixed CSS
    /// tracks, that total does not depend on the container's width.
    /// </summary>
    private RenderFragment RenderFixedWidthGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        // All four examples take the first five of the fifteen generated items, so they show the
        // same rows. Take runs lazily over the list each time the query is enumerated.
        builder.AddComponentParameter(1, nameof(SxDataGrid<DataGridPersonData>.Items), _items.Take(5).AsQueryable());
        builder.AddAttribute(2, nameof(SxDataGrid<DataGridPersonData>.ChildContent), (RenderFragment)(columnBuilder =>
        {
            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, int>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, int>.Title), "ID");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, int>.Width), "60px");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "姓名");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "150px");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "邮箱");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "200px");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Status));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "状态");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "100px");
            columnBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Flexible example: two fixed tracks and two fr tracks. In a 760px grid the fixed tracks take
    /// 160px and the remaining 600px splits 1:2, giving name 200px and email 400px, provided the
    /// unsized name column resolves to 1fr as its title says.
    /// </summary>
    private RenderFragment RenderFlexWidthGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddComponentParameter(1, nameof(SxDataGrid<DataGridPersonData>.Items), _items.Take(5).AsQueryable());
        builder.AddAttribute(2, nameof(SxDataGrid<DataGridPersonData>.ChildContent), (RenderFragment)(columnBuilder =>
        {
            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, int>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, int>.Title), "ID");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, int>.Width), "60px");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "姓名 (1fr)");
            // No Width is set here, so this column takes whatever default the column component
            // supplies; the title only labels it.
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "邮箱 (2fr)");
            // 2fr claims two shares of the leftover space for every one share a 1fr column
            // receives.
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "2fr");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Status));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "状态");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "100px");
            columnBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// minmax example: every track except ID has a lower and an upper bound. In an 800px grid the
    /// capped tracks grow to 200px and 150px before the fr track expands, so email gets 800 − 60 −
    /// 200 − 150 = 390px; it never shrinks below its 150px minimum.
    /// </summary>
    private RenderFragment RenderMinMaxGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddComponentParameter(1, nameof(SxDataGrid<DataGridPersonData>.Items), _items.Take(5).AsQueryable());
        builder.AddAttribute(2, nameof(SxDataGrid<DataGridPersonData>.ChildContent), (RenderFragment)(columnBuilder =>
        {
            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, int>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, int>.Title), "ID");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, int>.Width), "60px");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "姓名");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "minmax(100px, 200px)");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "邮箱");
            // A pixel minimum with an fr maximum lets this column absorb extra width while the
            // other bounded columns stop at their caps.
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "minmax(150px, 1fr)");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "部门");
            columnBuilder.AddComponentParameter(3, nameof(SxPropertyColumn<DataGridPersonData, string>.Width), "minmax(80px, 150px)");
            columnBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Custom template example: the grid-level template sets every width, so none of the five
    /// columns sets Width.
    /// </summary>
    private RenderFragment RenderCustomTemplateGrid => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddComponentParameter(1, nameof(SxDataGrid<DataGridPersonData>.Items), _items.Take(5).AsQueryable());
        // In a 650px grid, 50 + 100 = 150px is fixed, and the remaining 500px is split three ways,
        // about 166.7px for each middle column.
        builder.AddComponentParameter(2, nameof(SxDataGrid<DataGridPersonData>.GridTemplateColumns), "50px repeat(3, 1fr) 100px");
        builder.AddAttribute(3, nameof(SxDataGrid<DataGridPersonData>.ChildContent), (RenderFragment)(columnBuilder =>
        {
            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, int>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, int>>)(p => p.Id));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, int>.Title), "ID");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "姓名");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "邮箱");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "部门");
            columnBuilder.CloseComponent();

            columnBuilder.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            columnBuilder.AddComponentParameter(1, nameof(SxPropertyColumn<DataGridPersonData, string>.Property), (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Status));
            columnBuilder.AddComponentParameter(2, nameof(SxPropertyColumn<DataGridPersonData, string>.Title), "状态");
            columnBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Rebuilds the code-panel snippet from the current template and requests a render. Only the
    /// template is interpolated; hover, striping, row size and the other settings the preview
    /// applies never appear in the snippet.
    /// </summary>
    private void UpdateSnippets()
    {
        // A single $ on the raw literal makes the braces interpolate, and the template text is
        // inserted exactly as typed inside the attribute quotes.
        _currentCode = $"""
<SxDataGrid TGridItem="Person"
            Items="people.AsQueryable()"
            GridTemplateColumns="{_gridTemplateColumns}">
    <SxPropertyColumn TGridItem="Person" TProp="int" Property="@(p => p.Id)" Title="ID" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Email)" Title="邮箱" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Department)" Title="部门" />
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Status)" Title="状态" />
</SxDataGrid>
""";
        // Requests a re-render so BuildRenderTree passes the new text to the playground. When
        // called from HandleUpdate, the event callback also requests a render afterwards, and
        // ComponentBase ignores that request while a render is already queued.
        StateHasChanged();
    }
}

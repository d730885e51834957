/*
 * Builds a catalogue page for template columns in the data grid: a playground with a grid the user
 * can configure, four fixed example grids, and text previews. BuildRenderTree passes the
 * playground two fragments, three preview strings and the inspector groups. OnInitialized fills
 * the inspector from the fields' starting values and then calls UpdateSnippets. Each inspector
 * edit reaches HandleUpdate, which writes one field and calls UpdateSnippets to request a render,
 * and that render rebuilds the live grid from the fields. The fields are the only shared state,
 * and only the live grid in RenderBlazor reads the settings fields.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Models;
using Microsoft.AspNetCore.Components.Rendering;
using System;

namespace BrinoRex.Workbench.Pages.DataGrid;

[Route("/components/SxDataGrid/MoreTemplateColumns")]
public class DataGridMoreTemplateColumnsPage : ComponentBase
{

/// <summary>
/// Eight sample records are generated once for each page instance. The live grid shows all of them
/// and every example grid takes the first five, so all views draw on the same records.
/// </summary>
private readonly List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(8);
    /// <summary>
    /// Settings for the live grid. Each starting value here is copied into the inspector by
    /// OnInitialized, and HandleUpdate overwrites the field when the user edits the property with
    /// the same id.
    /// </summary>
    private bool _showHover = true;
    private DataGridRowSize _rowSize = DataGridRowSize.Small;
    private bool _striped = false;
    private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
    private bool _resizableColumns = false;
    /// <summary>
    /// This field has no initializer, so it starts at the enum's default value, and OnInitialized
    /// shows that value's name. The "Discrete" fallback in HandleUpdate applies only when an update
    /// arrives with a null value.
    /// </summary>
    private DataGridResizeType _resizeType;
    private bool _resizeOnAllRows = false;
    private bool _showColumnOptions = false;
    /// <summary>
    /// The base attributes start as empty strings. RenderBlazor turns an empty value into null
    /// before passing it to the grid, so an empty inspector field sends no value.
    /// </summary>
    private string _id = "";
    private string _class = "";
    private string _style = "";
    private string _title = "";

    /// <summary>
    /// Starts empty and is replaced in OnInitialized before the first render. The playground
    /// receives whichever list this field holds at each render.
    /// </summary>
    private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = [];
    /// <summary>
    /// UpdateSnippets fills these preview strings, and OnInitialized calls it before the first
    /// render, so the playground never receives them empty.
    /// </summary>
    private string _htmlSnippet = "";
    private string _configSnippet = "";
    private string _currentCode = "";
    /// <summary>
    /// Language tag for _currentCode. No shown code assigns it again.
    /// </summary>
    private string _codeLang = "razor";

    /// <summary>
    /// Sample markup shown beside the persona example. It is a verbatim string with doubled quotes,
    /// and Trim drops the leading line break. The text is only displayed and never compiled, so the
    /// names used inside it do not have to exist in this class.
    /// </summary>
    private readonly string _personaCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" RowSize=""DataGridRowSize.Medium"">
    <SxTemplateColumn TGridItem=""Person"" Title=""用户"" Width=""220px"">
        <SxPersona Name=""@context.Name""
                   SecondaryText=""@context.Email""
                   ImageSize=""32""
                   Image=""@GetAvatarUrl(context.Id)"" />
    </SxTemplateColumn>
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
</SxDataGrid>

@code {
    private string GetAvatarUrl(int id) => $""https://i.pravatar.cc/40?img={id}"";
}".Trim();

    /// <summary>
    /// Display text for the progress example. RenderProgressColumn builds the running version of
    /// this layout by hand.
    /// </summary>
    private readonly string _progressCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""任务进度"" Width=""180px"">
        <SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.Small"" VerticalAlignment=""VerticalAlignment.Center"">
            <SxProgress Value=""@context.Progress"" Max=""100"" style=""flex: 1;"" />
            <span style=""min-width: 40px; text-align: right;"">@context.Progress%</span>
        </SxStack>
    </SxTemplateColumn>
</SxDataGrid>".Trim();

    /// <summary>
    /// Display text for the avatar example: an untitled 50px column holding only the avatar,
    /// followed by the name and email columns.
    /// </summary>
    private readonly string _avatarCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxTemplateColumn TGridItem=""Person"" Title="""" Width=""50px"">
        <SxAvatar Name=""@context.Name""
                  Src=""@GetAvatarUrl(context.Id)""
                  CustomSize=""28"" />
    </SxTemplateColumn>
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Email)"" Title=""邮箱"" />
</SxDataGrid>".Trim();

    /// <summary>
    /// Display text for the actions example. The handler calls written in it exist only as text and
    /// are never run.
    /// </summary>
    private readonly string _fullActionsCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""操作"" Width=""200px"">
        <SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.Small"">
            <SxButton Appearance=""ButtonAppearance.Accent"" Size=""ControlSize.Small"" OnClick=""@(() => View(context))"">
                查看
            </SxButton>
            <SxButton Appearance=""ButtonAppearance.Outline"" Size=""ControlSize.Small"" OnClick=""@(() => Edit(context))"">
                编辑
            </SxButton>
            <SxMenuButton Appearance=""ButtonAppearance.Stealth"" Size=""ControlSize.Small"">
                <ButtonContent>
                    <SxIcon Name=""SxIconName.MoreHorizontal"" />
                </ButtonContent>
                <MenuContent>
                    <SxMenuItem OnClick=""@(() => Delete(context))"">删除</SxMenuItem>
                    <SxMenuItem OnClick=""@(() => Archive(context))"">归档</SxMenuItem>
                </MenuContent>
            </SxMenuButton>
        </SxStack>
    </SxTemplateColumn>
</SxDataGrid>".Trim();

    /// <summary>
    /// Builds the page by hand as a header, then a section, a box inside the section, and the
    /// playground inside the box. Every playground parameter is read from a field or property at
    /// render time, so the next render after HandleUpdate passes the new strings and a freshly
    /// built RenderBlazor fragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SxPageHeader>(0);
        builder.AddComponentParameter(1, "Title", "More Template Columns 更多模板列");
        builder.AddComponentParameter(2, "Description", "模板列的高级用法：操作按钮、进度条、图片等");
        builder.CloseComponent();
        // Adds the whitespace between the header and the section as literal markup, matching what
        // Razor markup would emit.
        builder.AddMarkupContent(3, "\n\n");
        builder.OpenComponent<SxSection>(4);
        builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
        builder.AddComponentParameter(6, "Fill", true);
        // Each ChildContent is a nested lambda with its own builder parameter (section, box).
        // Sequence numbering restarts at 0 inside each fragment, and the numbers are fixed
        // constants so the diff can match frames from one render to the next.
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(section =>
        {
            section.OpenComponent<SxPageBox>(0);
            section.AddComponentParameter(1, "Fill", true);
            section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
            section.AddComponentParameter(3, "EnableSafeArea", false);
            section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
            {
                box.OpenComponent<SxComponentPlayground>(0);
                box.AddComponentParameter(1, "ComponentName", "SxDataGrid");
                // RenderShowcase and RenderBlazor are properties that create a new delegate each
                // time they are read. The delegates capture this, so they read the fields when the
                // playground renders them, not when they are passed here.
                box.AddComponentParameter(2, "Showcase", RenderShowcase);
                box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                box.AddComponentParameter(6, "CurrentCode", _currentCode);
                box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                // The callback is created with this as its receiver, so Blazor re-renders this
                // component after HandleUpdate returns. The live grid therefore refreshes after
                // each edit, in addition to the StateHasChanged call in UpdateSnippets.
                box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                box.CloseComponent();
            }));
            section.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs once, before the first render. Each PropertyItem copies the current value of its field,
    /// so the panel opens in step with the grid. The Id strings must match the case labels in
    /// HandleUpdate, or edits to that property change nothing.
    /// </summary>
    protected override void OnInitialized()
    {
        // Three groups: a read-only note, the grid settings, and the inherited base attributes.
        // Select options come from Enum.GetNames, and HandleUpdate parses them back with
        // Enum.Parse. For example, picking "Medium" for rowSize returns the string "Medium", which
        // parses to DataGridRowSize.Medium.
        _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
        {
            new()
            {
                // The note's id "info" has no case in HandleUpdate, so an update carrying it would
                // only trigger the refresh.
                Title = "高级模板说明",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "info", Label = "提示", Type = SxPropertyInspector.PropertyType.Text, Value = "模板列可以渲染任意 Blazor 组件和 HTML", IsReadOnly = true }
                }
            },
            new()
            {
                Title = "通用配置",
                Properties = new List<SxPropertyInspector.PropertyItem>
                {
                    new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                    new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                    new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Select, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                    new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Select, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                    new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                    new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Select, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
                    new() { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                    new() { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                }
            },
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
        // Fills the three preview strings before the first render, so the playground never starts
        // with empty previews.
        UpdateSnippets();
    }

    /// <summary>
    /// Applies a single inspector edit to the field named by args.Id, then refreshes the view. An
    /// id with no case, such as "info", skips the switch and only triggers the refresh.
    /// </summary>
    private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
    {
        // Ids are matched exactly and case-sensitively, and each one touches a single field.
        switch (args.Id)
        {
            // The boolean cases unbox through bool?. A null value falls back to the field's
            // starting default: true for showHover and false for the others. A non-null value of
            // another type throws InvalidCastException.
            case "showHover": _showHover = (bool?)args.Value ?? true; break;
            case "striped": _striped = (bool?)args.Value ?? false; break;
            // The select cases turn the value into a string and parse it as an enum name, falling
            // back to the name written here when the value is null. The options were built from
            // Enum.GetNames, so any offered choice parses. A name that is not in the enum makes
            // Enum.Parse throw ArgumentException, and the field is left unchanged.
            case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
            case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
            case "resizableColumns": _resizableColumns = (bool?)args.Value ?? false; break;
            case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
            case "resizeOnAllRows": _resizeOnAllRows = (bool?)args.Value ?? false; break;
            case "showColumnOptions": _showColumnOptions = (bool?)args.Value ?? false; break;
            // The text cases turn null into an empty string, which is the fields' starting value.
            // RenderBlazor then passes null to the grid for that attribute.
            case "id": _id = args.Value?.ToString() ?? ""; break;
            case "class": _class = args.Value?.ToString() ?? ""; break;
            case "style": _style = args.Value?.ToString() ?? ""; break;
            case "title": _title = args.Value?.ToString() ?? ""; break;
        }
        // Runs for every id, including ids with no case.
        UpdateSnippets();
    }

    /// <summary>
    /// Builds the configurable grid inside an artboard, reading every grid setting from the fields
    /// at render time. It defines five columns in this order: persona, department, progress, status
    /// tag and an actions column of icon buttons. Only this fragment reacts to the inspector.
    /// </summary>
    private RenderFragment RenderBlazor => builder =>
    {
        builder.OpenComponent<SxArtboard>(0);
        builder.AddAttribute(1, "ContentMode", ArtboardContentMode.Top);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
        {
            artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            // AsQueryable wraps the same list on every render, without copying or filtering it, so
            // all eight records appear as rows.
            artboard.AddAttribute(1, "Items", _items.AsQueryable());
            artboard.AddAttribute(2, "ShowHover", _showHover);
            artboard.AddAttribute(3, "Striped", _striped);
            artboard.AddAttribute(4, "RowSize", _rowSize);
            artboard.AddAttribute(5, "GenerateHeader", _generateHeader);
            artboard.AddAttribute(6, "ResizableColumns", _resizableColumns);
            artboard.AddAttribute(7, "ResizeType", _resizeType);
            artboard.AddAttribute(8, "ResizeOnAllRows", _resizeOnAllRows);
            artboard.AddAttribute(9, "ShowColumnOptions", _showColumnOptions);
            // IsNullOrEmpty maps "" to null, so a cleared inspector field sends no id, class,
            // style or title.
            artboard.AddAttribute(10, "Id", string.IsNullOrEmpty(_id) ? null : _id);
            artboard.AddAttribute(11, "Class", string.IsNullOrEmpty(_class) ? null : _class);
            artboard.AddAttribute(12, "Style", string.IsNullOrEmpty(_style) ? null : _style);
            artboard.AddAttribute(13, "Title", string.IsNullOrEmpty(_title) ? null : _title);

            // The column components form the grid's child content, and their order here is the
            // order of the columns on screen.
            artboard.AddAttribute(14, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(0);
                columns.AddAttribute(1, "Title", "用户");
                columns.AddAttribute(2, "Width", "200px");
                // A RenderFragment<T> template that the grid calls once per row, passing that
                // row's record as context. For example, a record with Id 3 gets GetAvatarUrl(3) as
                // its image and its own name and email as the text.
                columns.AddAttribute(3, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
                {
                    rowBuilder.OpenComponent<SxPersona>(0);
                    rowBuilder.AddAttribute(1, "Name", context.Name);
                    rowBuilder.AddAttribute(2, "SecondaryText", context.Email);
                    rowBuilder.AddAttribute(3, "ImageSize", "32");
                    rowBuilder.AddAttribute(4, "Image", GetAvatarUrl(context.Id));
                    rowBuilder.CloseComponent();
                }));
                columns.CloseComponent();

                // Sequence numbers keep rising (4, 7, 11, 14) within this columns fragment, so
                // each column's frames hold distinct, fixed positions.
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
                // Property must be an expression tree rather than a delegate. The explicit cast is
                // needed because AddAttribute takes object and cannot infer the lambda's type on
                // its own.
                columns.AddAttribute(5, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columns.AddAttribute(6, "Title", "部门");
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(7);
                columns.AddAttribute(8, "Title", "完成度");
                columns.AddAttribute(9, "Width", "150px");
                columns.AddAttribute(10, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
                {
                    rowBuilder.OpenComponent<SxProgress>(0);
                    // GetProgress derives the value from Id alone, so a row's bar stays the same
                    // across renders. Max is written as 100.0 so it has the same double type as
                    // the value.
                    rowBuilder.AddAttribute(1, "Value", GetProgress(context.Id));
                    rowBuilder.AddAttribute(2, "Max", 100.0);
                    rowBuilder.CloseComponent();
                }));
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(11);
                columns.AddAttribute(12, "Title", "状态");
                columns.AddAttribute(13, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
                {
                    rowBuilder.OpenComponent<SxTag>(0);
                    // GetStatusAppearance chooses the tag style from the status string.
                    rowBuilder.AddAttribute(1, "Appearance", GetStatusAppearance(context.Status));
                    // The tag's content is a nested fragment that writes the raw status string as
                    // text. A status with no matching style is still shown as written.
                    rowBuilder.AddAttribute(2, "ChildContent", (RenderFragment)(tagBuilder => tagBuilder.AddContent(0, context.Status)));
                    rowBuilder.CloseComponent();
                }));
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(14);
                columns.AddAttribute(15, "Title", "操作");
                columns.AddAttribute(16, "Width", "150px");
                // Builds a horizontal stack of three small stealth buttons, each holding only an
                // icon, with a small gap between them.
                columns.AddAttribute(17, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
                {
                    rowBuilder.OpenComponent<SxStack>(0);
                    rowBuilder.AddAttribute(1, "Orientation", StackOrientation.Horizontal);
                    rowBuilder.AddAttribute(2, "Gap", ControlSize.Small);
                    rowBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
                    {
                        stackBuilder.OpenComponent<SxButton>(0);
                        stackBuilder.AddAttribute(1, "Appearance", ButtonAppearance.Stealth);
                        stackBuilder.AddAttribute(2, "Size", ControlSize.Small);
                        stackBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(bb =>
                        {
                            bb.OpenComponent<SxIcon>(0);
                            bb.AddAttribute(1, "Name", "SxIconName.Eye");
                            bb.CloseComponent();
                        }));
                        stackBuilder.CloseComponent();

                        stackBuilder.OpenComponent<SxButton>(5);
                        stackBuilder.AddAttribute(6, "Appearance", ButtonAppearance.Stealth);
                        stackBuilder.AddAttribute(7, "Size", ControlSize.Small);
                        stackBuilder.AddAttribute(8, "ChildContent", (RenderFragment)(bb =>
                        {
                            bb.OpenComponent<SxIcon>(0);
                            bb.AddAttribute(1, "Name", "SxIconName.Edit");
                            bb.CloseComponent();
                        }));
                        stackBuilder.CloseComponent();

                        stackBuilder.OpenComponent<SxButton>(10);
                        stackBuilder.AddAttribute(11, "Appearance", ButtonAppearance.Stealth);
                        stackBuilder.AddAttribute(12, "Size", ControlSize.Small);
                        stackBuilder.AddAttribute(13, "ChildContent", (RenderFragment)(bb =>
                        {
                            bb.OpenComponent<SxIcon>(0);
                            bb.AddAttribute(1, "Name", "SxIconName.Delete");
                            bb.CloseComponent();
                        }));
                        stackBuilder.CloseComponent();
                    }));
                    rowBuilder.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            artboard.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Puts the record id into the query string of a fixed image address, so the same record always
    /// gets the same image. For example, id 7 gives an address ending in img=7.
    /// </summary>
    private string GetAvatarUrl(int id) => $"https://i.pravatar.cc/40?img={id}";
    /// <summary>
    /// Derives a repeatable fake progress value from the id. For example, id 1 gives (13 + 17) %
    /// 100 = 30, id 5 gives (65 + 17) % 100 = 82, and id 7 gives (91 + 17) % 100 = 8. For
    /// non-negative ids the result is always between 0 and 99, so no bar is ever full.
    /// </summary>
    private double GetProgress(int id) => (id * 13 + 17) % 100;
    /// <summary>
    /// Exact, case-sensitive matches on the three known status strings. Any other value, including
    /// null or "active" in lower case, falls to Standard, which is the same style as "Inactive".
    /// </summary>
    private TagAppearance GetStatusAppearance(string status) => status switch
    {
        "Active" => TagAppearance.Filled,
        "Inactive" => TagAppearance.Standard,
        "On Leave" => TagAppearance.Outline,
        _ => TagAppearance.Standard
    };

    /// <summary>
    /// Stacks the four examples vertically. Each group pairs a live fragment (Effect) with its
    /// display code. None of these fragments read the settings fields, so they stay the same while
    /// the inspector is edited.
    /// </summary>
    private RenderFragment RenderShowcase => builder =>
    {
        builder.OpenComponent<SxStack>(0);
        builder.AddAttribute(1, "Orientation", StackOrientation.Vertical);
        builder.AddAttribute(2, "Gap", ControlSize.Large);
        builder.AddAttribute(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(p =>
        {
            // The groups start at sequence numbers 0, 10, 20 and 30, which leaves room for each
            // group's five attribute frames so that no numbers collide.
            p.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(0);
            p.AddAttribute(1, "Title", "用户信息 (Persona)");
            p.AddAttribute(2, "Effect", RenderPersonaColumn);
            p.AddAttribute(3, "Code", _personaCode);
            p.AddAttribute(4, "Language", "razor");
            p.CloseComponent();

            p.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(10);
            p.AddAttribute(11, "Title", "进度条列");
            p.AddAttribute(12, "Effect", RenderProgressColumn);
            p.AddAttribute(13, "Code", _progressCode);
            p.AddAttribute(14, "Language", "razor");
            p.CloseComponent();

            p.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(20);
            p.AddAttribute(21, "Title", "头像列");
            p.AddAttribute(22, "Effect", RenderAvatarColumn);
            p.AddAttribute(23, "Code", _avatarCode);
            p.AddAttribute(24, "Language", "razor");
            p.CloseComponent();

            p.OpenComponent<Workbench.Components.WorkbenchScenarioGroup>(30);
            p.AddAttribute(31, "Title", "完整操作列");
            p.AddAttribute(32, "Effect", RenderFullActionsColumn);
            p.AddAttribute(33, "Code", _fullActionsCode);
            p.AddAttribute(34, "Language", "razor");
            p.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A fixed grid of two columns: a persona template and the department property. Medium row size
    /// is written in directly and ignores _rowSize.
    /// </summary>
    private RenderFragment RenderPersonaColumn => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        // Take(5) shows the first five of the eight records. With fewer records it would return
        // those that exist, without throwing.
        builder.AddAttribute(1, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(2, "RowSize", DataGridRowSize.Medium);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(cols =>
        {
            cols.OpenComponent<SxTemplateColumn<DataGridPersonData>>(0);
            cols.AddAttribute(1, "Title", "用户");
            cols.AddAttribute(2, "Width", "220px");
            cols.AddAttribute(3, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
            {
                rowBuilder.OpenComponent<SxPersona>(0);
                rowBuilder.AddAttribute(1, "Name", context.Name);
                rowBuilder.AddAttribute(2, "SecondaryText", context.Email);
                rowBuilder.AddAttribute(3, "ImageSize", "32");
                rowBuilder.AddAttribute(4, "Image", GetAvatarUrl(context.Id));
                rowBuilder.CloseComponent();
            }));
            cols.CloseComponent();

            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
            cols.AddAttribute(5, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            cols.AddAttribute(6, "Title", "部门");
            cols.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// A name column and a progress column whose cells lay out a bar and a percentage label side by
    /// side.
    /// </summary>
    private RenderFragment RenderProgressColumn => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddAttribute(1, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cols =>
        {
            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            cols.AddAttribute(1, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            cols.AddAttribute(2, "Title", "姓名");
            cols.CloseComponent();

            cols.OpenComponent<SxTemplateColumn<DataGridPersonData>>(3);
            cols.AddAttribute(4, "Title", "任务进度");
            cols.AddAttribute(5, "Width", "180px");
            // The bar and the label each call GetProgress with the same id, so they always agree.
            // For example, id 3 gives (39 + 17) % 100 = 56, so the bar shows 56 of 100 and the
            // label reads "56%".
            cols.AddAttribute(6, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
            {
                rowBuilder.OpenComponent<SxStack>(0);
                rowBuilder.AddAttribute(1, "Orientation", StackOrientation.Horizontal);
                rowBuilder.AddAttribute(2, "Gap", ControlSize.Small);
                rowBuilder.AddAttribute(3, "VerticalAlignment", VerticalAlignment.Center);
                rowBuilder.AddAttribute(4, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<SxProgress>(0);
                    stackBuilder.AddAttribute(1, "Value", GetProgress(context.Id));
                    stackBuilder.AddAttribute(2, "Max", 100.0);
                    // This style string is passed to SxProgress as its Style parameter. The sample
                    // markup sets the same declaration as a plain style attribute.
                    stackBuilder.AddAttribute(3, "Style", "flex: 1;");
                    stackBuilder.CloseComponent();

                    // Literal whitespace between the bar and the label, copying the layout of the
                    // sample markup.
                    stackBuilder.AddMarkupContent(4, "\n                    ");
                    stackBuilder.OpenElement(5, "span");
                    // The label is at least 40px wide and right-aligned, so one-digit and
                    // two-digit percentages line up from row to row.
                    stackBuilder.AddAttribute(6, "style", "min-width: 40px; text-align: right;");
                    // The number and the percent sign are two separate text frames. GetProgress
                    // returns whole values, so the text has no decimals, as in "8%".
                    stackBuilder.AddContent(7, GetProgress(context.Id));
                    stackBuilder.AddContent(8, "%");
                    stackBuilder.CloseElement();
                }));
                rowBuilder.CloseComponent();
            }));
            cols.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// An untitled 50px column holding only the avatar, followed by name and email property
    /// columns.
    /// </summary>
    private RenderFragment RenderAvatarColumn => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddAttribute(1, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cols =>
        {
            cols.OpenComponent<SxTemplateColumn<DataGridPersonData>>(0);
            cols.AddAttribute(1, "Title", "");
            cols.AddAttribute(2, "Width", "50px");
            cols.AddAttribute(3, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
            {
                rowBuilder.OpenComponent<SxAvatar>(0);
                rowBuilder.AddAttribute(1, "Name", context.Name);
                rowBuilder.AddAttribute(2, "Src", GetAvatarUrl(context.Id));
                // The size is passed as the int 28, the same value as in the sample markup.
                rowBuilder.AddAttribute(3, "CustomSize", 28);
                rowBuilder.CloseComponent();
            }));
            cols.CloseComponent();

            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
            cols.AddAttribute(5, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            cols.AddAttribute(6, "Title", "姓名");
            cols.CloseComponent();

            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(7);
            cols.AddAttribute(8, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Email));
            cols.AddAttribute(9, "Title", "邮箱");
            cols.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Name and department columns, followed by an actions column with an accent "查看" button, an
    /// outline "编辑" button and an icon-only stealth button.
    /// </summary>
    private RenderFragment RenderFullActionsColumn => builder =>
    {
        builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
        builder.AddAttribute(1, "Items", _items.Take(5).AsQueryable());
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(cols =>
        {
            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
            cols.AddAttribute(1, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Name));
            cols.AddAttribute(2, "Title", "姓名");
            cols.CloseComponent();

            cols.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(3);
            cols.AddAttribute(4, "Property", (System.Linq.Expressions.Expression<Func<DataGridPersonData, string>>)(p => p.Department));
            cols.AddAttribute(5, "Title", "部门");
            cols.CloseComponent();

            cols.OpenComponent<SxTemplateColumn<DataGridPersonData>>(6);
            cols.AddAttribute(7, "Title", "操作");
            cols.AddAttribute(8, "Width", "200px");
            cols.AddAttribute(9, "ChildContent", (RenderFragment<DataGridPersonData>)(context => rowBuilder =>
            {
                rowBuilder.OpenComponent<SxStack>(0);
                rowBuilder.AddAttribute(1, "Orientation", StackOrientation.Horizontal);
                rowBuilder.AddAttribute(2, "Gap", ControlSize.Small);
                rowBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<SxButton>(0);
                    stackBuilder.AddAttribute(1, "Appearance", ButtonAppearance.Accent);
                    stackBuilder.AddAttribute(2, "Size", ControlSize.Small);
                    // The button label is added as markup, including the line breaks and
                    // indentation around the text, so it copies the layout of the sample markup.
                    stackBuilder.AddAttribute(3, "ChildContent", (RenderFragment)(bb => bb.AddMarkupContent(0, "\n                        查看\n                    ")));
                    stackBuilder.CloseComponent();

                    stackBuilder.OpenComponent<SxButton>(4);
                    stackBuilder.AddAttribute(5, "Appearance", ButtonAppearance.Outline);
                    stackBuilder.AddAttribute(6, "Size", ControlSize.Small);
                    stackBuilder.AddAttribute(7, "ChildContent", (RenderFragment)(bb => bb.AddMarkupContent(0, "\n                        编辑\n                    ")));
                    stackBuilder.CloseComponent();

                    stackBuilder.OpenComponent<SxButton>(8);
                    stackBuilder.AddAttribute(9, "Appearance", ButtonAppearance.Stealth);
                    stackBuilder.AddAttribute(10, "Size", ControlSize.Small);
                    stackBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(bb =>
                    {
                        bb.OpenComponent<SxIcon>(0);
                        bb.AddAttribute(1, "Name", "SxIconName.MoreHorizontal");
                        bb.CloseComponent();
                    }));
                    stackBuilder.CloseComponent();
                }));
                rowBuilder.CloseComponent();
            }));
            cols.CloseComponent();
        }));
        builder.CloseComponent();
    };

    /// <summary>
    /// Assigns the three preview strings and then requests a render. The strings are fixed text
    /// that uses no field, so they read the same after every update; the render request is what
    /// carries new settings into the live grid.
    /// </summary>
    private void UpdateSnippets()
    {
        // Display markup for a combined grid with persona, progress and action columns.
        _currentCode = @"<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    @* Persona 用户信息列 *@
    <SxTemplateColumn TGridItem=""Person"" Title=""用户"" Width=""200px"">
        <SxPersona Name=""@context.Name""
                   SecondaryText=""@context.Email""
                   ImageSize=""32""
                   Image=""@GetAvatarUrl(context.Id)"" />
    </SxTemplateColumn>

    @* 进度条列 *@
    <SxTemplateColumn TGridItem=""Person"" Title=""进度"" Width=""150px"">
        <SxProgress Value=""@context.Progress"" Max=""100"" />
    </SxTemplateColumn>

    @* 操作按钮列 *@
    <SxTemplateColumn TGridItem=""Person"" Title=""操作"" Width=""150px"">
        <SxStack Orientation=""StackOrientation.Horizontal"" Gap=""ControlSize.Small"">
            <SxButton Size=""ControlSize.Small"" OnClick=""@(() => View(context))"">
                <SxIcon Name=""SxIconName.Eye"" />
            </SxButton>
            <SxButton Size=""ControlSize.Small"" OnClick=""@(() => Edit(context))"">
                <SxIcon Name=""SxIconName.Edit"" />
            </SxButton>
        </SxStack>
    </SxTemplateColumn>
</SxDataGrid>";

        // Hand-written HTML showing one grid row with a persona cell and a progress cell. It is
        // not produced from the live grid.
        _htmlSnippet = @"<!-- 高级模板列渲染复杂组件 -->
<div class=""sx-datagrid"">
    <div class=""sx-datagrid-row"">
        <!-- Persona 组件 -->
        <div class=""sx-datagrid-cell"">
            <div class=""sx-persona"">
                <img class=""sx-avatar"" src=""..."" />
                <div class=""sx-persona-details"">
                    <div class=""sx-persona-name"">Alice Johnson</div>
                    <div class=""sx-persona-secondary"">alice@example.com</div>
                </div>
            </div>
        </div>
        <!-- Progress 组件 -->
        <div class=""sx-datagrid-cell"">
            <div class=""sx-progress"">
                <div class=""sx-progress-bar"" style=""width: 75%""></div>
            </div>
        </div>
    </div>
</div>";

        // JSON text listing the component kinds used inside templates. It is shown as written and
        // never parsed here.
        _configSnippet = @"{
  ""advancedTemplates"": [
    ""SxPersona - 用户信息展示"",
    ""SxAvatar - 头像展示"",
    ""SxProgress - 进度条"",
    ""SxButton/SxMenuButton - 操作按钮"",
    ""SxTag/SxBadge - 状态标签""
  ]
}";
        // Queues a re-render, so the playground receives the current strings and RenderBlazor is
        // rebuilt from the current fields.
        StateHasChanged();
    }
}

/*
 * Renders a showcase page for the data grid's template columns. BuildRenderTree nests a playground
 * inside a section and a page box, and hands it two fragments. RenderShowcase stacks three fixed
 * scenario grids, each paired with a code string. RenderBlazor is a live grid whose parameters
 * come from the private setting fields. The inspector items built in OnInitialized carry property
 * ids; an edit raises OnPropertyUpdate, HandleUpdate writes the field with the matching id, and
 * UpdateSnippets re-renders so RenderBlazor picks up the new value. OnInitialized fills the
 * inspector list and the preview strings before the first render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Components;
using BrinoRex.Workbench.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System;

namespace BrinoRex.Workbench.Pages.DataGrid
{
    /// <summary>
    /// The route makes this component a page reachable at that path. It declares no route
    /// parameters, so all of its state lives in the private fields below.
    /// </summary>
    [Route("/components/SxDataGrid/TemplateColumns")]
    public class DataGridTemplateColumnsPage : ComponentBase
    {
        /// <summary>
        /// Generate is called once, with a count of 8, when the page is constructed. The readonly
        /// list is shared: the live grid shows all of it, and each showcase grid shows its first
        /// five through Take(5), so every grid lists the same people in the same order.
        /// </summary>
        private readonly List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(8);

        /// <summary>
        /// These eight fields hold the live grid's settings. Their initial values also seed the
        /// inspector items in OnInitialized, and they match the fallbacks HandleUpdate uses when an
        /// update carries a null value; for example, a null for showHover restores true and a null
        /// for rowSize restores Small.
        /// </summary>
        private bool _showHover = true;
        private bool _striped = false;
        private DataGridRowSize _rowSize = DataGridRowSize.Small;
        private GenerateHeaderOption _generateHeader = GenerateHeaderOption.Sticky;
        private bool _resizableColumns = false;
        private DataGridResizeType _resizeType = DataGridResizeType.Discrete;
        private bool _resizeOnAllRows = false;
        private bool _showColumnOptions = false;

        /// <summary>
        /// The base attributes are kept as strings that start empty. RenderBlazor turns an empty
        /// one into null before passing it to the grid, so they never need to be null here.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Built in OnInitialized and passed to the playground on every render. HandleUpdate writes
        /// only the backing fields and never changes these items' Value.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();

        /// <summary>
        /// These are the texts for the playground's HTML, config and code tabs, and UpdateSnippets
        /// assigns all three. _codeLang stays "razor" because nothing reassigns it.
        /// </summary>
        private string _htmlSnippet = "";
        private string _configSnippet = "";
        private string _currentCode = "";
        private string _codeLang = "razor";

        /// <summary>
        /// The three sample sources are shown as text next to the matching showcase grids in
        /// RenderShowcase. They are never compiled, so the grid fragments must be edited separately
        /// to keep each text and its grid in step. Trim removes any whitespace around the raw
        /// literal's content.
        /// </summary>
        private readonly string _statusBadgeCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxTemplateColumn TGridItem="Person" Title="状态">
        <SxTag Appearance="@GetStatusAppearance(context.Status)">
            @context.Status
        </SxTag>
    </SxTemplateColumn>
</SxDataGrid>

@code {
    private TagAppearance GetStatusAppearance(string status) => status switch
    {
        "Active" => TagAppearance.Brand,
        "Inactive" => TagAppearance.Neutral,
        _ => TagAppearance.Neutral
    };
}
""".Trim();

        /// <summary>
        /// This is shown next to RenderCustomFormat, and the date and currency format strings
        /// quoted here are the same ones that fragment passes to ToString.
        /// </summary>
        private readonly string _customFormatCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxTemplateColumn TGridItem="Person" Title="入职日期">
        <span style="color: var(--sx-colorNeutralForeground2);">
            @context.JoinDate.ToString("yyyy年MM月dd日")
        </span>
    </SxTemplateColumn>
    <SxTemplateColumn TGridItem="Person" Title="薪资" Align="DataGridAlign.End">
        <strong style="color: var(--sx-colorBrandForeground1);">
            @context.Salary.ToString("C0")
        </strong>
    </SxTemplateColumn>
</SxDataGrid>
""".Trim();

        private readonly string _actionButtonsCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxTemplateColumn TGridItem="Person" Title="操作" Width="120px">
        <SxStack Orientation="StackOrientation.Horizontal" Gap="ControlSize.Smaller">
            <SxButton Appearance="ButtonAppearance.Subtle" Size="ControlSize.Small" OnClick="@(() => Edit(context))">
                <SxIcon Name="SxIconName.Edit" />
            </SxButton>
            <SxButton Appearance="ButtonAppearance.Subtle" Size="ControlSize.Small" OnClick="@(() => Delete(context))">
                <SxIcon Name="SxIconName.Delete" />
            </SxButton>
        </SxStack>
    </SxTemplateColumn>
</SxDataGrid>
""".Trim();

        /// <summary>
        /// Each builder call uses a fixed sequence number so Blazor's diff can match frames between
        /// renders. Each nested RenderFragment lambda receives its own builder, which is why
        /// numbering restarts at 0 inside the section and the box. Keep the numbers literal and
        /// increasing within one builder, rather than computed at runtime.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<SxPageHeader>(0);
            __builder.AddComponentParameter(1, "Title", "Template Columns 模板列");
            __builder.AddComponentParameter(2, "Description", "使用 SxTemplateColumn 自定义单元格渲染");
            __builder.CloseComponent();

            // The section has no gutter and fills the space. Its content is a page box with no
            // padding and with EnableSafeArea off, and the playground is its only child.
            __builder.OpenComponent<SxSection>(3);
            __builder.AddComponentParameter(4, "GutterSize", ControlSize.None);
            __builder.AddComponentParameter(5, "Fill", true);
            __builder.AddAttribute(6, "ChildContent", (RenderFragment)(section =>
            {
                section.OpenComponent<SxPageBox>(0);
                section.AddComponentParameter(1, "Fill", true);
                section.AddComponentParameter(2, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(3, "EnableSafeArea", false);
                section.AddAttribute(4, "ChildContent", (RenderFragment)(box =>
                {
                    // RenderShowcase and RenderBlazor are properties that build a new lambda each
                    // time they are read. The strings and the inspector list are the field values
                    // at this render, so a change made by HandleUpdate reaches the playground only
                    // through another render.
                    box.OpenComponent<SxComponentPlayground>(0);
                    box.AddComponentParameter(1, "ComponentName", "SxDataGrid");
                    box.AddComponentParameter(2, "Showcase", RenderShowcase);
                    box.AddComponentParameter(3, "BlazorPreview", RenderBlazor);
                    box.AddComponentParameter(4, "HtmlPreview", _htmlSnippet);
                    box.AddComponentParameter(5, "ConfigPreview", _configSnippet);
                    box.AddComponentParameter(6, "CurrentCode", _currentCode);
                    box.AddComponentParameter(7, "CodeLanguage", _codeLang);
                    box.AddComponentParameter(8, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this component as its receiver. Blazor
                    // therefore re-renders the page after HandleUpdate completes, on top of the
                    // StateHasChanged call made in UpdateSnippets.
                    box.AddComponentParameter(9, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        /// <summary>
        /// Builds the inspector groups once from the current field values so the controls start out
        /// matching the live grid, then fills the preview strings. Each item's Id is the key
        /// HandleUpdate switches on, so adding a setting means adding a field, an item here, a case
        /// there and a parameter in RenderBlazor. Enum items take their options from Enum.GetNames
        /// and their value from ToString, so the selected value is always one of the listed names
        /// and parses back in HandleUpdate.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new()
                {
                    // The first group holds one read-only text item. Its id "info" has no case in
                    // HandleUpdate, so an update for it changes no state.
                    Title = "模板列说明",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "info", Label = "提示", Type = SxPropertyInspector.PropertyType.Text, Value = "SxTemplateColumn 使用 ChildContent 渲染自定义内容", IsReadOnly = true }
                    }
                },
                new()
                {
                    Title = "通用配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new() { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                        new() { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                        new() { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Enum, Value = _rowSize.ToString(), Options = Enum.GetNames<DataGridRowSize>().ToList() },
                        new() { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Enum, Value = _generateHeader.ToString(), Options = Enum.GetNames<GenerateHeaderOption>().ToList() },
                        new() { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                        new() { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Enum, Value = _resizeType.ToString(), Options = Enum.GetNames<DataGridResizeType>().ToList() },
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
                        new() { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title }
                    }
                }
            };

            // Calling UpdateSnippets here fills the preview strings before the first render. Its
            // StateHasChanged only queues a render.
            UpdateSnippets();
        }

        /// <summary>
        /// Maps one inspector change onto the field with the same id, then refreshes. A null value
        /// falls back to that field's initial default. The boolean cases unbox with a cast, so a
        /// value that is not a bool throws InvalidCastException.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            // Ids are matched exactly and case-sensitively. An unknown id matches no case, so no
            // field changes, but the snippets are still rebuilt and a render is still queued.
            switch (args.Id)
            {
                case "showHover": _showHover = (bool)(args.Value ?? true); break;
                case "striped": _striped = (bool)(args.Value ?? false); break;
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name the
                // enum does not define. The inspector's options come from Enum.GetNames, so they
                // parse; for example, "Small" becomes DataGridRowSize.Small.
                case "rowSize": _rowSize = Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
                case "generateHeader": _generateHeader = Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
                case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
                case "resizeType": _resizeType = Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
                case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
                case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
                // Text values are stored through ToString, with null mapped to an empty string.
                // RenderBlazor later maps that empty string back to null.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            UpdateSnippets();
        }

        /// <summary>
        /// Builds the live preview grid over all the sample rows. Every parameter is read from the
        /// fields at render time, so a re-render after HandleUpdate is all the grid needs to
        /// reflect a change.
        /// </summary>
        private RenderFragment RenderBlazor => __builder =>
        {
            __builder.OpenComponent<SxArtboard>(0);
            __builder.AddComponentParameter(1, "ContentMode", ArtboardContentMode.Component);
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(artboard =>
            {
                artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
                // The grid's Items parameter is queryable, so the list is wrapped with AsQueryable
                // on each render.
                artboard.AddComponentParameter(1, "Items", _items.AsQueryable());
                artboard.AddComponentParameter(2, "ShowHover", _showHover);
                artboard.AddComponentParameter(3, "Striped", _striped);
                artboard.AddComponentParameter(4, "RowSize", _rowSize);
                artboard.AddComponentParameter(5, "GenerateHeader", _generateHeader);
                artboard.AddComponentParameter(6, "ResizableColumns", _resizableColumns);
                artboard.AddComponentParameter(7, "ResizeType", _resizeType);
                artboard.AddComponentParameter(8, "ResizeOnAllRows", _resizeOnAllRows);
                artboard.AddComponentParameter(9, "ShowColumnOptions", _showColumnOptions);
                // Empty strings are passed as null. For example, an _id of "" sends a null Id,
                // while "grid1" is passed through unchanged.
                artboard.AddComponentParameter(10, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                artboard.AddComponentParameter(11, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                artboard.AddComponentParameter(12, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                artboard.AddComponentParameter(13, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                // Columns appear in the grid's ChildContent in display order: three property
                // columns, then the status and action template columns. Their sequence numbers
                // keep rising from 0 to 16 across this single builder.
                artboard.AddAttribute(14, "ChildContent", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(0);
                    // The explicit Expression cast is needed because AddComponentParameter takes
                    // an object, and a lambda has no type of its own to convert from.
                    columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                    columns.AddComponentParameter(2, "Title", "ID");
                    columns.AddComponentParameter(3, "Width", "60px");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(4);
                    columns.AddComponentParameter(5, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    columns.AddComponentParameter(6, "Title", "姓名");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(7);
                    columns.AddComponentParameter(8, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    columns.AddComponentParameter(9, "Title", "部门");
                    columns.CloseComponent();

                    // 模板列 - 状态（带 Tag）
                    columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(10);
                    columns.AddComponentParameter(11, "Title", "状态");
                    // context 参数访问当前行数据
                    columns.AddAttribute(12, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                    {
                        // The grid calls this template with a row as context, and the outer lambda
                        // returns a new fragment for that row. The tag's look comes from
                        // GetStatusAppearance, and its text is the same status string.
                        cell.OpenComponent<SxTag>(0);
                        cell.AddComponentParameter(1, "Appearance", GetStatusAppearance(context.Status));
                        cell.AddAttribute(2, "ChildContent", (RenderFragment)(tag => tag.AddContent(0, context.Status)));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();

                    // 模板列 - 操作按钮
                    columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(13);
                    columns.AddComponentParameter(14, "Title", "操作");
                    columns.AddComponentParameter(15, "Width", "100px");
                    columns.AddAttribute(16, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                    {
                        cell.OpenComponent<SxButton>(0);
                        cell.AddComponentParameter(1, "Appearance", ButtonAppearance.Subtle);
                        cell.AddComponentParameter(2, "Size", ControlSize.Small);
                        // The callback's receiver is this component, so the page re-renders after
                        // OnViewClick runs. The lambda captures context, so each button passes its
                        // own row.
                        cell.AddComponentParameter(3, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnViewClick(context)));
                        cell.AddAttribute(4, "ChildContent", (RenderFragment)(button =>
                        {
                            button.OpenComponent<SxIcon>(0);
                            button.AddComponentParameter(1, "Name", "SxIconName.Eye");
                            button.CloseComponent();
                        }));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();
                }));
                artboard.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        private void OnViewClick(DataGridPersonData item) { }

        /// <summary>
        /// Picks a tag appearance by exact, case-sensitive comparison: "Active" gives Brand and "On
        /// Leave" gives Warning. "Inactive", null and any other text reach Neutral, because
        /// constant string patterns never match null and only the discard arm does.
        /// </summary>
        private TagAppearance GetStatusAppearance(string status) => status switch
        {
            "Active" => TagAppearance.Brand,
            "Inactive" => TagAppearance.Neutral,
            "On Leave" => TagAppearance.Warning,
            _ => TagAppearance.Neutral
        };

        /// <summary>
        /// Stacks three scenario groups vertically, each pairing a grid fragment (Effect) with its
        /// sample source text (Code). None of these fragments reads the inspector fields, so the
        /// scenarios look the same whatever the user changes.
        /// </summary>
        private RenderFragment RenderShowcase => __builder =>
        {
            __builder.OpenComponent<SxStack>(0);
            __builder.AddComponentParameter(1, "Orientation", StackOrientation.Vertical);
            __builder.AddComponentParameter(2, "Gap", ControlSize.Medium);
            __builder.AddComponentParameter(3, "HorizontalAlignment", HorizontalAlignment.Stretch);
            __builder.AddAttribute(4, "ChildContent", (RenderFragment)(stack =>
            {
                stack.OpenComponent<WorkbenchScenarioGroup>(0);
                stack.AddComponentParameter(1, "Title", "状态标签模板");
                stack.AddComponentParameter(2, "Effect", RenderStatusBadge);
                stack.AddComponentParameter(3, "Code", _statusBadgeCode);
                stack.AddComponentParameter(4, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(5);
                stack.AddComponentParameter(6, "Title", "自定义格式化");
                stack.AddComponentParameter(7, "Effect", RenderCustomFormat);
                stack.AddComponentParameter(8, "Code", _customFormatCode);
                stack.AddComponentParameter(9, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(10);
                stack.AddComponentParameter(11, "Title", "操作按钮模板");
                stack.AddComponentParameter(12, "Effect", RenderActionButtons);
                stack.AddComponentParameter(13, "Code", _actionButtonsCode);
                stack.AddComponentParameter(14, "Language", "razor");
                stack.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Shows the first five rows with a name column and a status tag column. It uses the same
        /// GetStatusAppearance as the live grid, so a status gets the same appearance in both
        /// places.
        /// </summary>
        private RenderFragment RenderStatusBadge => __builder =>
        {
            __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            __builder.AddComponentParameter(1, "Items", _items.Take(5).AsQueryable());
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(2, "Title", "姓名");
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(3);
                columns.AddComponentParameter(4, "Title", "状态");
                columns.AddAttribute(5, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                {
                    cell.OpenComponent<SxTag>(0);
                    cell.AddComponentParameter(1, "Appearance", GetStatusAppearance(context.Status));
                    cell.AddAttribute(2, "ChildContent", (RenderFragment)(tag => tag.AddContent(0, context.Status)));
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Shows the first five rows with a name column and two template columns that format values
        /// themselves, instead of relying on a property column's default text.
        /// </summary>
        private RenderFragment RenderCustomFormat => __builder =>
        {
            __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            __builder.AddComponentParameter(1, "Items", _items.Take(5).AsQueryable());
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(2, "Title", "姓名");
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(3);
                columns.AddComponentParameter(4, "Title", "入职日期");
                columns.AddAttribute(5, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                {
                    cell.OpenElement(0, "span");
                    cell.AddAttribute(1, "style", "color: var(--sx-colorNeutralForeground2);");
                    // Characters that are not format specifiers are copied as they stand, so the
                    // three CJK characters act as separators. MM and dd pad to two digits; for
                    // example, month 3 and day 7 print as 03 and 07.
                    cell.AddContent(2, context.JoinDate.ToString("yyyy年MM月dd日"));
                    cell.CloseElement();
                }));
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(6);
                columns.AddComponentParameter(7, "Title", "薪资");
                // End alignment applies to this salary column only. The other columns use the
                // grid's default alignment.
                columns.AddComponentParameter(8, "Align", DataGridAlign.End);
                columns.AddAttribute(9, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                {
                    cell.OpenElement(0, "strong");
                    cell.AddAttribute(1, "style", "color: var(--sx-colorBrandForeground1);");
                    // "C0" formats the value as currency for the current culture with no decimal
                    // places, rounding it. For example, 12345.6 becomes 12,346 with that culture's
                    // currency symbol and separators, so the output varies with the culture.
                    cell.AddContent(2, context.Salary.ToString("C0"));
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Shows the first five rows with name and department columns and an action column. The
        /// action column's template puts two small, subtle icon buttons side by side in a
        /// horizontal stack.
        /// </summary>
        private RenderFragment RenderActionButtons => __builder =>
        {
            __builder.OpenComponent<SxDataGrid<DataGridPersonData>>(0);
            __builder.AddComponentParameter(1, "Items", _items.Take(5).AsQueryable());
            __builder.AddAttribute(2, "ChildContent", (RenderFragment)(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(0);
                columns.AddComponentParameter(1, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(2, "Title", "姓名");
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(3);
                columns.AddComponentParameter(4, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columns.AddComponentParameter(5, "Title", "部门");
                columns.CloseComponent();

                columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(6);
                columns.AddComponentParameter(7, "Title", "操作");
                columns.AddComponentParameter(8, "Width", "120px");
                columns.AddAttribute(9, "ChildContent", (RenderFragment<DataGridPersonData>)(context => cell =>
                {
                    // Each row gets its own stack, and the numbering inside the stack runs 0 to 7
                    // across both buttons, because they share one builder.
                    cell.OpenComponent<SxStack>(0);
                    cell.AddComponentParameter(1, "Orientation", StackOrientation.Horizontal);
                    cell.AddComponentParameter(2, "Gap", ControlSize.Small);
                    cell.AddAttribute(3, "ChildContent", (RenderFragment)(stack =>
                    {
                        stack.OpenComponent<SxButton>(0);
                        stack.AddComponentParameter(1, "Appearance", ButtonAppearance.Subtle);
                        stack.AddComponentParameter(2, "Size", ControlSize.Small);
                        stack.AddAttribute(3, "ChildContent", (RenderFragment)(button =>
                        {
                            button.OpenComponent<SxIcon>(0);
                            button.AddComponentParameter(1, "Name", "SxIconName.Edit");
                            button.CloseComponent();
                        }));
                        stack.CloseComponent();

                        stack.OpenComponent<SxButton>(4);
                        stack.AddComponentParameter(5, "Appearance", ButtonAppearance.Subtle);
                        stack.AddComponentParameter(6, "Size", ControlSize.Small);
                        stack.AddAttribute(7, "ChildContent", (RenderFragment)(button =>
                        {
                            button.OpenComponent<SxIcon>(0);
                            button.AddComponentParameter(1, "Name", "SxIconName.Delete");
                            button.CloseComponent();
                        }));
                        stack.CloseComponent();
                    }));
                    cell.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            __builder.CloseComponent();
        };

        /// <summary>
        /// Assigns the three preview strings and queues a render. The texts are constant and read
        /// no setting field, so after an inspector change the previews stay the same and only the
        /// live grid changes.
        /// </summary>
        private void UpdateSnippets()
        {
            // The closing quotes of this raw literal sit at column zero, so every line keeps the
            // indentation written here. Only the newlines right after the opening quotes and
            // before the closing quotes are dropped.
            _currentCode = """
<SxDataGrid TGridItem="Person" Items="people.AsQueryable()">
    <SxPropertyColumn TGridItem="Person" TProp="string" Property="@(p => p.Name)" Title="姓名" />
    <SxTemplateColumn TGridItem="Person" Title="状态">
        @* 使用 context 访问当前行数据 *@
        <SxTag Appearance="@GetStatusAppearance(context.Status)">
            @context.Status
        </SxTag>
    </SxTemplateColumn>
    <SxTemplateColumn TGridItem="Person" Title="操作">
        <SxButton OnClick="@(() => Edit(context))">编辑</SxButton>
    </SxTemplateColumn>
</SxDataGrid>
""";

            _htmlSnippet = """
<!-- SxTemplateColumn 渲染自定义内容 -->
<div class="sx-datagrid">
    <div class="sx-datagrid-row">
        <div class="sx-datagrid-cell">Name</div>
        <div class="sx-datagrid-cell">
            <!-- 模板内容直接渲染 -->
            <span class="sx-tag sx-tag--brand">Active</span>
        </div>
        <div class="sx-datagrid-cell">
            <button class="sx-button">编辑</button>
        </div>
    </div>
</div>
""";

            // In this verbatim @ string, each doubled quote yields a single quote, so the
            // resulting text is JSON that lists the template column's parameter names with
            // descriptive values.
            _configSnippet = @"{
  ""templateColumn"": {
    ""title"": ""自定义列标题"",
    ""width"": ""可选的固定宽度"",
    ""align"": ""Start | Center | End"",
    ""childContent"": ""RenderFragment<TGridItem>""
  }
}";
            
            // Queues a render so the playground receives the current fields and strings. Without
            // it, a call that did not come through the component's EventCallback would leave the
            // screen stale.
            StateHasChanged();
        }
    }
}

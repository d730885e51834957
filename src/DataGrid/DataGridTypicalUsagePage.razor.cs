/*
 * Renders a playground page for a generic data grid: a live grid of 30 generated person records, a
 * property inspector whose edits change that grid, and a markup snippet that follows the current
 * settings. Each inspector edit enters through the playground's update callback into HandleUpdate.
 * HandleUpdate writes the matching private field, then UpdateSnippets rebuilds the snippet text
 * and asks for a re-render. RenderBlazor reads those same fields each time it runs. OnInitialized
 * must run before the first render so that the inspector groups and the first snippet exist by
 * then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using BrinoRex.App.Components;
using BrinoRex.Blazor.Components;
using BrinoRex.Workbench.Models;
using BrinoRex.Workbench.Components;

namespace BrinoRex.Workbench.Pages.DataGrid
{
    /// <summary>
    /// Routable page component that builds its whole tree in C# through BuildRenderTree instead of
    /// Razor markup.
    /// </summary>
    [Route("/components/SxDataGrid/TypicalUsage")]
    public class DataGridTypicalUsagePage : ComponentBase
    {
        /// <summary>
        /// One list built when the component is created and shared by every grid on the page; the
        /// smaller demos show prefixes of it through Take, so all grids display the same first
        /// records.
        /// </summary>
        private List<DataGridPersonData> _items = DataGridSampleDataGenerator.Generate(30);

        /// <summary>
        /// These defaults do three jobs: they are the grid's first state, they seed the inspector
        /// values in OnInitialized, and they mirror the fallbacks HandleUpdate uses when an update
        /// arrives with a null value.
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
        /// An empty string means unset; RenderBlazor turns it into null before passing it to the
        /// grid, so the grid never receives an empty Id, Class, Style or Title.
        /// </summary>
        private string _id = "";
        private string _class = "";
        private string _style = "";
        private string _title = "";

        /// <summary>
        /// Stays an empty list until OnInitialized replaces it with the two populated groups.
        /// </summary>
        private List<SxPropertyInspector.PropertyResultGroup> _inspectorGroups = new();
        /// <summary>
        /// Filled by UpdateSnippets in OnInitialized, which runs before the first render, so the
        /// playground never shows this empty value.
        /// </summary>
        private string _currentCode = "";

        /// <summary>
        /// Builds the outer layout of page header, section, page box and playground, and hands the
        /// playground two fragments plus the inspector wiring. Reading RenderShowcase and
        /// RenderBlazor here only obtains delegates; the grids inside them are built later, when
        /// the playground renders those fragments, and they read the fields as they are at that
        /// moment.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SxPageHeader>(0);
            builder.AddComponentParameter(1, "Title", "Typical Grid Usage 典型用法");
            builder.AddComponentParameter(2, "Description", "展示 DataGrid 的典型使用场景和常见配置");
            builder.CloseComponent();

            builder.OpenComponent<SxSection>(4);
            builder.AddComponentParameter(5, "GutterSize", ControlSize.None);
            builder.AddComponentParameter(6, "Fill", true);
            builder.AddAttribute(7, "ChildContent", new RenderFragment(section =>
            {
                section.OpenComponent<SxPageBox>(8);
                section.AddComponentParameter(9, "Fill", true);
                section.AddComponentParameter(10, "PaddingSize", ControlSize.None);
                section.AddComponentParameter(11, "EnableSafeArea", false);
                section.AddAttribute(12, "ChildContent", new RenderFragment(box =>
                {
                    box.OpenComponent<SxComponentPlayground>(13);
                    box.AddComponentParameter(14, "ComponentName", "SxDataGrid");
                    box.AddComponentParameter(15, "Showcase", RenderShowcase);
                    box.AddComponentParameter(16, "BlazorPreview", RenderBlazor);
                    // This passes the string value as it stands during this render. A new snippet
                    // therefore reaches the playground only on the next render, which
                    // UpdateSnippets requests.
                    box.AddComponentParameter(17, "CurrentCode", _currentCode);
                    box.AddComponentParameter(18, "CodeLanguage", "razor");
                    box.AddComponentParameter(19, "InspectorGroups", _inspectorGroups);
                    // The callback is created with this component as receiver, so the runtime
                    // treats the component as the event target whenever the playground reports an
                    // inspector edit.
                    box.AddComponentParameter(20, "OnPropertyUpdate", EventCallback.Factory.Create<SxPropertyInspector.PropertyUpdateArgs>(this, HandleUpdate));
                    box.CloseComponent();
                }));
                section.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Builds the inspector model from the current field values, then produces the first
        /// snippet.
        /// </summary>
        protected override void OnInitialized()
        {
            _inspectorGroups = new List<SxPropertyInspector.PropertyResultGroup>
            {
                new SxPropertyInspector.PropertyResultGroup
                {
                    // Every property Id here must exactly match a case label in HandleUpdate; an
                    // Id with no case is ignored there. Dropdown options come from Enum.GetNames,
                    // so a chosen value is an enum member name that Enum.Parse in HandleUpdate
                    // turns back into the enum. The Value entries are copies taken once, here.
                    Title = "通用配置",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "showHover", Label = "悬停高亮 (ShowHover)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showHover },
                        new SxPropertyInspector.PropertyItem { Id = "striped", Label = "隔行变色 (Striped)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _striped },
                        new SxPropertyInspector.PropertyItem { Id = "rowSize", Label = "行高 (RowSize)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _rowSize.ToString(), Options = System.Enum.GetNames<DataGridRowSize>().ToList() },
                        new SxPropertyInspector.PropertyItem { Id = "generateHeader", Label = "表头模式 (GenerateHeader)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _generateHeader.ToString(), Options = System.Enum.GetNames<GenerateHeaderOption>().ToList() },
                        new SxPropertyInspector.PropertyItem { Id = "resizableColumns", Label = "可调整列宽 (ResizableColumns)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizableColumns },
                        new SxPropertyInspector.PropertyItem { Id = "resizeType", Label = "列宽调整模式 (ResizeType)", Type = SxPropertyInspector.PropertyType.Dropdown, Value = _resizeType.ToString(), Options = System.Enum.GetNames<DataGridResizeType>().ToList() },
                        new SxPropertyInspector.PropertyItem { Id = "resizeOnAllRows", Label = "所有行显示调整手柄 (ResizeOnAllRows)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _resizeOnAllRows },
                        new SxPropertyInspector.PropertyItem { Id = "showColumnOptions", Label = "列操作菜单 (ShowColumnOptions)", Type = SxPropertyInspector.PropertyType.Boolean, Value = _showColumnOptions }
                    }
                },
                new SxPropertyInspector.PropertyResultGroup
                {
                    Title = "基础属性 (继承)",
                    Properties = new List<SxPropertyInspector.PropertyItem>
                    {
                        new SxPropertyInspector.PropertyItem { Id = "id", Label = "Id", Type = SxPropertyInspector.PropertyType.Text, Value = _id },
                        new SxPropertyInspector.PropertyItem { Id = "class", Label = "Class", Type = SxPropertyInspector.PropertyType.Text, Value = _class },
                        new SxPropertyInspector.PropertyItem { Id = "style", Label = "Style", Type = SxPropertyInspector.PropertyType.Text, Value = _style },
                        new SxPropertyInspector.PropertyItem { Id = "title", Label = "Title", Type = SxPropertyInspector.PropertyType.Text, Value = _title }
                    }
                }
            };

            // Runs after the groups exist so the initial snippet reflects the same defaults the
            // inspector shows.
            UpdateSnippets();
        }

        /// <summary>
        /// Routes one inspector edit to its field by property Id, then regenerates the snippet. An
        /// Id no case handles changes no field, but the snippet is still rebuilt and a render still
        /// requested.
        /// </summary>
        private void HandleUpdate(SxPropertyInspector.PropertyUpdateArgs args)
        {
            switch (args.Id)
            {
                // The value must arrive boxed as a bool for this cast; a null value falls back to
                // the same default as the field initializer, here true.
                case "showHover": _showHover = (bool)(args.Value ?? true); break;
                case "striped": _striped = (bool)(args.Value ?? false); break;
                // Dropdown values arrive as enum member names such as "Medium", which Enum.Parse
                // maps to DataGridRowSize.Medium; a null value falls back to the default name
                // "Small".
                case "rowSize": _rowSize = System.Enum.Parse<DataGridRowSize>(args.Value?.ToString() ?? "Small"); break;
                case "generateHeader": _generateHeader = System.Enum.Parse<GenerateHeaderOption>(args.Value?.ToString() ?? "Sticky"); break;
                case "resizableColumns": _resizableColumns = (bool)(args.Value ?? false); break;
                case "resizeType": _resizeType = System.Enum.Parse<DataGridResizeType>(args.Value?.ToString() ?? "Discrete"); break;
                case "resizeOnAllRows": _resizeOnAllRows = (bool)(args.Value ?? false); break;
                case "showColumnOptions": _showColumnOptions = (bool)(args.Value ?? false); break;
                // Text fields accept any object through ToString; null becomes the empty string,
                // which RenderBlazor treats as unset.
                case "id": _id = args.Value?.ToString() ?? ""; break;
                case "class": _class = args.Value?.ToString() ?? ""; break;
                case "style": _style = args.Value?.ToString() ?? ""; break;
                case "title": _title = args.Value?.ToString() ?? ""; break;
            }
            // Called after every edit so the snippet and the preview grid change together on the
            // next render.
            UpdateSnippets();
        }

        /// <summary>
        /// A new delegate is returned on each read of this property; it closes over the component,
        /// so each time it runs it builds the preview grid from the current field values.
        /// </summary>
        private RenderFragment RenderBlazor => builder =>
        {
            builder.OpenComponent<SxArtboard>(21);
            builder.AddComponentParameter(22, "ContentMode", ArtboardContentMode.Fill);
            builder.AddAttribute(23, "ChildContent", new RenderFragment(artboard =>
            {
                artboard.OpenComponent<SxDataGrid<DataGridPersonData>>(24);
                // The whole shared list is handed to the grid as an IQueryable over the in-memory
                // list.
                artboard.AddComponentParameter(25, "Items", _items.AsQueryable());
                artboard.AddComponentParameter(26, "ShowHover", _showHover);
                artboard.AddComponentParameter(27, "Striped", _striped);
                artboard.AddComponentParameter(28, "RowSize", _rowSize);
                artboard.AddComponentParameter(29, "GenerateHeader", _generateHeader);
                artboard.AddComponentParameter(30, "ResizableColumns", _resizableColumns);
                artboard.AddComponentParameter(31, "ResizeType", _resizeType);
                artboard.AddComponentParameter(32, "ResizeOnAllRows", _resizeOnAllRows);
                artboard.AddComponentParameter(33, "ShowColumnOptions", _showColumnOptions);
                // An empty or null text value becomes null, so clearing the inspector box removes
                // the attribute rather than setting it to an empty string.
                artboard.AddComponentParameter(34, "Id", string.IsNullOrEmpty(_id) ? null : _id);
                artboard.AddComponentParameter(35, "Class", string.IsNullOrEmpty(_class) ? null : _class);
                artboard.AddComponentParameter(36, "Style", string.IsNullOrEmpty(_style) ? null : _style);
                artboard.AddComponentParameter(37, "Title", string.IsNullOrEmpty(_title) ? null : _title);
                artboard.AddAttribute(38, "ChildContent", new RenderFragment(columns =>
                {
                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(39);
                    // The explicit Expression cast makes the compiler build an expression tree
                    // rather than a delegate; without it the lambda could not be passed as an
                    // object at all.
                    columns.AddComponentParameter(40, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Id));
                    columns.AddComponentParameter(41, "Title", "ID");
                    columns.AddComponentParameter(42, "Width", "60px");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(44);
                    columns.AddComponentParameter(45, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    columns.AddComponentParameter(46, "Title", "姓名");
                    // Name, Age and Department are marked sortable; the ID column is not, and has
                    // only a fixed 60px width.
                    columns.AddComponentParameter(47, "Sortable", (bool?)true);
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(49);
                    columns.AddComponentParameter(50, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                    columns.AddComponentParameter(51, "Title", "年龄");
                    columns.AddComponentParameter(52, "Sortable", (bool?)true);
                    columns.AddComponentParameter(53, "Width", "80px");
                    columns.AddComponentParameter(54, "Align", DataGridAlign.End);
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(56);
                    columns.AddComponentParameter(57, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    columns.AddComponentParameter(58, "Title", "部门");
                    columns.AddComponentParameter(59, "Sortable", (bool?)true);
                    columns.CloseComponent();

                    // The status column is rendered per row by a template instead of by a property
                    // expression.
                    columns.OpenComponent<SxTemplateColumn<DataGridPersonData>>(61);
                    columns.AddComponentParameter(62, "Title", "状态");
                    // RenderFragment of DataGridPersonData: the grid calls the outer lambda with
                    // each row's record as context, and the inner lambda writes that row's cell.
                    columns.AddAttribute(63, "ChildContent", new RenderFragment<DataGridPersonData>(context => cell =>
                    {
                        cell.OpenComponent<SxTag>(64);
                        // Only the exact, case-sensitive status "Active" gets the Brand
                        // appearance; any other status, including null, gets Neutral.
                        cell.AddComponentParameter(65, "Appearance", context.Status == "Active" ? TagAppearance.Brand : TagAppearance.Neutral);
                        cell.AddAttribute(66, "ChildContent", new RenderFragment(tag =>
                        {
                            tag.AddContent(67, context.Status);
                        }));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();
                }));
                artboard.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Static examples shown beside the live preview: a vertical stack of two scenario groups,
        /// each pairing a rendered effect with a fixed code string.
        /// </summary>
        private RenderFragment RenderShowcase => builder =>
        {
            builder.OpenComponent<SxStack>(68);
            builder.AddComponentParameter(69, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(70, "Gap", ControlSize.XXL);
            builder.AddComponentParameter(71, "HorizontalAlignment", HorizontalAlignment.Start);
            builder.AddAttribute(72, "ChildContent", new RenderFragment(stack =>
            {
                stack.OpenComponent<WorkbenchScenarioGroup>(73);
                stack.AddComponentParameter(74, "Title", "带排序的数据网格");
                stack.AddComponentParameter(75, "Effect", RenderSortableGrid);
                // The code shown here is the fixed _sortableCode text and never changes with the
                // inspector settings, unlike CurrentCode.
                stack.AddComponentParameter(76, "Code", _sortableCode);
                stack.AddComponentParameter(77, "Language", "razor");
                stack.CloseComponent();

                stack.OpenComponent<WorkbenchScenarioGroup>(79);
                stack.AddComponentParameter(80, "Title", "不同行高对比");
                stack.AddComponentParameter(81, "Effect", RenderRowSizeComparison);
                stack.AddComponentParameter(82, "Code", _rowSizeCode);
                stack.AddComponentParameter(83, "Language", "razor");
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Sortable demo over at most the first 8 shared records; Take returns fewer when the list
        /// is shorter.
        /// </summary>
        private RenderFragment RenderSortableGrid => builder =>
        {
            builder.OpenComponent<SxDataGrid<DataGridPersonData>>(84);
            builder.AddComponentParameter(85, "Items", _items.Take(8).AsQueryable());
            builder.AddAttribute(86, "ChildContent", new RenderFragment(columns =>
            {
                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(87);
                columns.AddComponentParameter(88, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                columns.AddComponentParameter(89, "Title", "姓名");
                columns.AddComponentParameter(90, "Sortable", (bool?)true);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, int>>(92);
                columns.AddComponentParameter(93, "Property", (Expression<Func<DataGridPersonData, int>>)(p => p.Age));
                columns.AddComponentParameter(94, "Title", "年龄");
                columns.AddComponentParameter(95, "Sortable", (bool?)true);
                // Age is flagged as the column the grid sorts by when it first appears.
                columns.AddComponentParameter(96, "IsDefaultSortColumn", true);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(98);
                columns.AddComponentParameter(99, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                columns.AddComponentParameter(100, "Title", "部门");
                columns.AddComponentParameter(101, "Sortable", (bool?)true);
                columns.CloseComponent();

                columns.OpenComponent<SxPropertyColumn<DataGridPersonData, decimal>>(103);
                columns.AddComponentParameter(104, "Property", (Expression<Func<DataGridPersonData, decimal>>)(p => p.Salary));
                columns.AddComponentParameter(105, "Title", "薪资");
                columns.AddComponentParameter(106, "Sortable", (bool?)true);
                // "C0" is the standard .NET currency format with no decimals, so 12345.67 shows as
                // $12,346 under en-US; symbol and separators follow the current culture.
                columns.AddComponentParameter(107, "Format", "C0");
                columns.AddComponentParameter(108, "Align", DataGridAlign.End);
                columns.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Three grids over the same first 3 records with identical Name and Department columns,
        /// differing only in RowSize, each under a caption.
        /// </summary>
        private RenderFragment RenderRowSizeComparison => builder =>
        {
            builder.OpenComponent<SxStack>(109);
            builder.AddComponentParameter(110, "Orientation", StackOrientation.Vertical);
            builder.AddComponentParameter(111, "Gap", ControlSize.L);
            builder.AddAttribute(112, "ChildContent", new RenderFragment(stack =>
            {
                stack.OpenComponent<SxTypography>(113);
                stack.AddComponentParameter(114, "Variant", TypographyVariant.Overline);
                stack.AddAttribute(115, "ChildContent", new RenderFragment(text =>
                {
                    // The pixel heights in the captions are literal text; nothing here reads them
                    // from the grid, so they must be kept in step by hand with the grid's row
                    // sizes.
                    text.AddContent(116, "Small (32px)");
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxDataGrid<DataGridPersonData>>(118);
                // Each of the three grids calls Take(3) on its own, so all three show the same
                // rows.
                stack.AddComponentParameter(119, "Items", _items.Take(3).AsQueryable());
                stack.AddComponentParameter(120, "RowSize", DataGridRowSize.Small);
                stack.AddAttribute(121, "ChildContent", new RenderFragment(columns =>
                {
                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(122);
                    columns.AddComponentParameter(123, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    columns.AddComponentParameter(124, "Title", "姓名");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(126);
                    columns.AddComponentParameter(127, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    columns.AddComponentParameter(128, "Title", "部门");
                    columns.CloseComponent();
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxTypography>(130);
                stack.AddComponentParameter(131, "Variant", TypographyVariant.Overline);
                stack.AddAttribute(132, "ChildContent", new RenderFragment(text =>
                {
                    text.AddContent(133, "Medium (40px)");
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxDataGrid<DataGridPersonData>>(135);
                stack.AddComponentParameter(136, "Items", _items.Take(3).AsQueryable());
                stack.AddComponentParameter(137, "RowSize", DataGridRowSize.Medium);
                stack.AddAttribute(138, "ChildContent", new RenderFragment(columns =>
                {
                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(139);
                    columns.AddComponentParameter(140, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    columns.AddComponentParameter(141, "Title", "姓名");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(143);
                    columns.AddComponentParameter(144, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    columns.AddComponentParameter(145, "Title", "部门");
                    columns.CloseComponent();
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxTypography>(147);
                stack.AddComponentParameter(148, "Variant", TypographyVariant.Overline);
                stack.AddAttribute(149, "ChildContent", new RenderFragment(text =>
                {
                    text.AddContent(150, "Large (48px)");
                }));
                stack.CloseComponent();

                stack.OpenComponent<SxDataGrid<DataGridPersonData>>(152);
                stack.AddComponentParameter(153, "Items", _items.Take(3).AsQueryable());
                stack.AddComponentParameter(154, "RowSize", DataGridRowSize.Large);
                stack.AddAttribute(155, "ChildContent", new RenderFragment(columns =>
                {
                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(156);
                    columns.AddComponentParameter(157, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Name));
                    columns.AddComponentParameter(158, "Title", "姓名");
                    columns.CloseComponent();

                    columns.OpenComponent<SxPropertyColumn<DataGridPersonData, string>>(160);
                    columns.AddComponentParameter(161, "Property", (Expression<Func<DataGridPersonData, string>>)(p => p.Department));
                    columns.AddComponentParameter(162, "Title", "部门");
                    columns.CloseComponent();
                }));
                stack.CloseComponent();
            }));
            builder.CloseComponent();
        };

        /// <summary>
        /// Rebuilds CurrentCode from the current settings and requests a render. It runs both
        /// during initialization and after every inspector edit.
        /// </summary>
        private void UpdateSnippets()
        {
            // Placeholder indexes follow the argument list: {0} is _showHover, {2} the row size
            // name and {3} the header option name. With ShowHover on and RowSize Medium this
            // yields ShowHover="True" and RowSize="DataGridRowSize.Medium", since bool formats as
            // True or False. The Replace runs on the template before formatting, so line endings
            // are plain newlines whatever the source file used. Any literal brace added to this
            // template must be doubled, or string.Format throws a FormatException.
            _currentCode = string.Format(@"<SxDataGrid TGridItem=""Person""
            Items=""people.AsQueryable()""
            ShowHover=""{0}""
            RowSize=""DataGridRowSize.{2}""
            GenerateHeader=""GenerateHeaderOption.{3}"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" />
    <SxTemplateColumn TGridItem=""Person"" Title=""状态"">
        <SxTag Appearance=""@(context.Status == ""Active"" ? TagAppearance.Brand : TagAppearance.Neutral)"">@context.Status</SxTag>
    </SxTemplateColumn>
</SxDataGrid>".Replace("\r\n", "\n"),
                _showHover, _striped, _rowSize.ToString(), _generateHeader.ToString());

            // Queues a re-render so the playground receives the new CurrentCode and RenderBlazor
            // reruns with the updated fields.
            StateHasChanged();
        }

        /// <summary>
        /// Fixed markup for the sortable scenario, written to match RenderSortableGrid column for
        /// column. Trim removes the leading newline that follows the opening quote of the verbatim
        /// literal.
        /// </summary>
        private readonly string _sortableCode = @"
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"">
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Name)"" Title=""姓名"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""int"" Property=""@(p => p.Age)"" Title=""年龄"" Sortable=""true"" IsDefaultSortColumn=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""string"" Property=""@(p => p.Department)"" Title=""部门"" Sortable=""true"" />
    <SxPropertyColumn TGridItem=""Person"" TProp=""decimal"" Property=""@(p => p.Salary)"" Title=""薪资"" Sortable=""true"" Format=""C0"" Align=""DataGridAlign.End"" />
</SxDataGrid>".Trim();
        /// <summary>
        /// Fixed markup for the row-size scenario. The column lists are abbreviated to "..." and
        /// the pixel heights in its comments are literal text, to be kept matching the captions in
        /// RenderRowSizeComparison.
        /// </summary>
        private readonly string _rowSizeCode = @"
<!-- Small: 32px row height -->
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" RowSize=""DataGridRowSize.Small"">
    ...
</SxDataGrid>

<!-- Medium: 40px row height -->
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" RowSize=""DataGridRowSize.Medium"">
    ...
</SxDataGrid>

<!-- Large: 48px row height -->
<SxDataGrid TGridItem=""Person"" Items=""people.AsQueryable()"" RowSize=""DataGridRowSize.Large"">
    ...
</SxDataGrid>".Trim();
    }
}
